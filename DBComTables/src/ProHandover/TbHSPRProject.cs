/*
 * Exposes one record as typed properties stored under same-named keys in the inherited
 * ExtensibleObjectBase store. InfoID and UnitID are long, CommID is int, and each reads as 0 when
 * the stored text is null or empty. The text fields read as null in that case. The serialization
 * constructor hands restoration to the base Deserialize, after which the getters see the restored
 * values.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.ProHandover
{
    [Serializable]
    public class TbHSPRProject : ExtensibleObjectBase
    {
        public TbHSPRProject()
        {
        }

        public TbHSPRProject(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoID
        {
            // Convert.ToInt64 parses the stored text: "15" gives 15, and "" gives 0. Text that is
            // not a whole number, such as "1.5", throws FormatException.
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public long UnitID
        {
            get { if (GetValue("UnitID") != null && GetValue("UnitID") != "") return Convert.ToInt64(GetValue("UnitID")); else return 0; }
            set { SetValue("UnitID", value.ToString()); }
        }

        public int CommID
        {
            // Only CommID is 32-bit here, so a value above 2147483647 stored under this key throws
            // OverflowException on read.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string ProjCode
        {
            get { if (GetValue("ProjCode") != null && GetValue("ProjCode") != "") return GetValue("ProjCode"); else return null; }
            set { SetValue("ProjCode", value); }
        }

        public string ProjName
        {
            get { if (GetValue("ProjName") != null && GetValue("ProjName") != "") return GetValue("ProjName"); else return null; }
            set { SetValue("ProjName", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string Fax
        {
            get { if (GetValue("Fax") != null && GetValue("Fax") != "") return GetValue("Fax"); else return null; }
            set { SetValue("Fax", value); }
        }

        /// <summary>
        /// TelPhone and Fax are free text returned unchanged, with empty becoming null.
        /// </summary>
        public string TelPhone
        {
            get { if (GetValue("TelPhone") != null && GetValue("TelPhone") != "") return GetValue("TelPhone"); else return null; }
            set { SetValue("TelPhone", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
