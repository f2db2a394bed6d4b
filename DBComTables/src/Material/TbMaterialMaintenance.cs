/*
 * Maps one maintenance entry onto the key/value store of ExtensibleObjectBase, with one string
 * entry per property. IID is the only numeric field: it is parsed with Convert.ToInt64 and
 * defaults to 0. MaintainDate, the two state fields and the rest are plain text returned as null
 * when empty. The serialization constructor passes its arguments to the base Deserialize, and the
 * parameterless one assigns nothing.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Material
{
    [Serializable]
    public class TbMaterialMaintenance : ExtensibleObjectBase
    {
        public TbMaterialMaintenance()
        {
        }

        public TbMaterialMaintenance(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // A missing IID and a stored "0" both read as 0; text outside the long range throws an
            // OverflowException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string MaterialCode
        {
            get { if (GetValue("MaterialCode") != null && GetValue("MaterialCode") != "") return GetValue("MaterialCode"); else return null; }
            set { SetValue("MaterialCode", value); }
        }

        public string MaintainDate
        {
            // MaintainDate is not parsed, so any string, including one that is not a date, is
            // stored and returned unchanged.
            get { if (GetValue("MaintainDate") != null && GetValue("MaintainDate") != "") return GetValue("MaintainDate"); else return null; }
            set { SetValue("MaintainDate", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string Rehear
        {
            get { if (GetValue("Rehear") != null && GetValue("Rehear") != "") return GetValue("Rehear"); else return null; }
            set { SetValue("Rehear", value); }
        }

        public string Assessor
        {
            get { if (GetValue("Assessor") != null && GetValue("Assessor") != "") return GetValue("Assessor"); else return null; }
            set { SetValue("Assessor", value); }
        }

        public string ForwardState
        {
            // ForwardState and RearwardState are independent entries, and setting one does not
            // touch the other.
            get { if (GetValue("ForwardState") != null && GetValue("ForwardState") != "") return GetValue("ForwardState"); else return null; }
            set { SetValue("ForwardState", value); }
        }

        public string RearwardState
        {
            get { if (GetValue("RearwardState") != null && GetValue("RearwardState") != "") return GetValue("RearwardState"); else return null; }
            set { SetValue("RearwardState", value); }
        }

        public string UseTools
        {
            get { if (GetValue("UseTools") != null && GetValue("UseTools") != "") return GetValue("UseTools"); else return null; }
            set { SetValue("UseTools", value); }
        }

        public string WorkContent
        {
            // WorkContent, like every string here, reads back as null when set to an empty string.
            get { if (GetValue("WorkContent") != null && GetValue("WorkContent") != "") return GetValue("WorkContent"); else return null; }
            set { SetValue("WorkContent", value); }
        }

        public string SQLEx
        {
            // SQLEx is stored under its own key with the same null-for-empty rule.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
