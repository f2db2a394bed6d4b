/*
 * Wraps a record keyed by IID and CommID with the text values DsignSeq, DsignName and SQLEx. All
 * of them are kept as strings in ExtensibleObjectBase and reached by key through GetValue and
 * SetValue.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbUFDsign : ExtensibleObjectBase
    {
        public TbUFDsign()
        {
        }

        /// <summary>
        /// Rebuilds an instance from serialized data by handing info and context to the base
        /// class's Deserialize; the parameterless constructor adds no values of its own.
        /// </summary>
        public TbUFDsign(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string DsignSeq
        {
            // DsignSeq is text, not a number: "007" comes back as "007", and an empty string comes
            // back as null.
            get { if (GetValue("DsignSeq") != null && GetValue("DsignSeq") != "") return GetValue("DsignSeq"); else return null; }
            set { SetValue("DsignSeq", value); }
        }

        public string DsignName
        {
            get { if (GetValue("DsignName") != null && GetValue("DsignName") != "") return GetValue("DsignName"); else return null; }
            set { SetValue("DsignName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
