/*
 * Exposes one record's named text values as typed properties over the inherited GetValue and
 * SetValue. The ids are parsed to numbers on each read and read as 0 when their entry is missing
 * or empty. The text fields read as null in that case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRPersonnelChange : ExtensibleObjectBase
    {
        public TbHSPRPersonnelChange()
        {
        }

        /// <summary>
        /// Deserialization constructor: it passes the data straight to the inherited Deserialize
        /// and sets nothing itself.
        /// </summary>
        public TbHSPRPersonnelChange(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long ChangeID
        {
            // Written as the number's text and parsed back with Convert.ToInt64. Absent or empty
            // text reads as 0, and non-numeric text throws FormatException.
            get { if (GetValue("ChangeID") != null && GetValue("ChangeID") != "") return Convert.ToInt64(GetValue("ChangeID")); else return 0; }
            set { SetValue("ChangeID", value.ToString()); }
        }

        public long PerID
        {
            get { if (GetValue("PerID") != null && GetValue("PerID") != "") return Convert.ToInt64(GetValue("PerID")); else return 0; }
            set { SetValue("PerID", value.ToString()); }
        }

        public int CommID
        {
            // Int32 parse, so text outside int range throws OverflowException when read.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string ChangePost
        {
            get { if (GetValue("ChangePost") != null && GetValue("ChangePost") != "") return GetValue("ChangePost"); else return null; }
            set { SetValue("ChangePost", value); }
        }

        public string ChangeDate
        {
            // Kept and returned as raw text with no date parsing or format check, unlike a
            // DateTime property. An empty value reads as null.
            get { if (GetValue("ChangeDate") != null && GetValue("ChangeDate") != "") return GetValue("ChangeDate"); else return null; }
            set { SetValue("ChangeDate", value); }
        }

        public string Remark
        {
            get { if (GetValue("Remark") != null && GetValue("Remark") != "") return GetValue("Remark"); else return null; }
            set { SetValue("Remark", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
