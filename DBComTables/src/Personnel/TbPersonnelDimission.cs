/*
 * Holds one record about a user, a handover and the person taking it over, all as text in the
 * inherited key-value store keyed by property name. A missing or empty value reads as null, and
 * every setter stores the given string unchanged. Deserialization fills the store through the
 * inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelDimission : ExtensibleObjectBase
    {
        public TbPersonnelDimission()
        {
        }

        public TbPersonnelDimission(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string DimissionCode
        {
            get { if (GetValue("DimissionCode") != null && GetValue("DimissionCode") != "") return GetValue("DimissionCode"); else return null; }
            set { SetValue("DimissionCode", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string HandoverCode
        {
            get { if (GetValue("HandoverCode") != null && GetValue("HandoverCode") != "") return GetValue("HandoverCode"); else return null; }
            set { SetValue("HandoverCode", value); }
        }

        /// <summary>
        /// Long text is stored as given; this type applies no length check.
        /// </summary>
        public string HandoverContent
        {
            get { if (GetValue("HandoverContent") != null && GetValue("HandoverContent") != "") return GetValue("HandoverContent"); else return null; }
            set { SetValue("HandoverContent", value); }
        }

        /// <summary>
        /// BurdenUserCode and UserCode are independent strings; nothing here checks that they
        /// differ or that either names an existing record.
        /// </summary>
        public string BurdenUserCode
        {
            get { if (GetValue("BurdenUserCode") != null && GetValue("BurdenUserCode") != "") return GetValue("BurdenUserCode"); else return null; }
            set { SetValue("BurdenUserCode", value); }
        }

        /// <summary>
        /// HandoverDate is raw text with no date parsing, so its format is whatever the writer
        /// stored and invalid dates are not rejected.
        /// </summary>
        public string HandoverDate
        {
            get { if (GetValue("HandoverDate") != null && GetValue("HandoverDate") != "") return GetValue("HandoverDate"); else return null; }
            set { SetValue("HandoverDate", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
