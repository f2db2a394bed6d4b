/*
 * Presents one record of the inherited key-value store as typed properties, each bound to the key
 * spelled like its name. The int properties (CommID, VisitSNum, VisitCarSNum, IsDelete) and the
 * long VisitID are parsed from stored text on every read and written with ToString. Everything
 * else, including VisitDate, EntryTime and OutTime, is kept as raw text. Missing or empty values
 * read as 0 or null, and no property's value is derived from another's.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRVisit : ExtensibleObjectBase
    {
        public TbHSPRVisit()
        {
        }

        /// <summary>
        /// Called through the ISerializable constructor convention; its only step is handing info
        /// and context to the inherited Deserialize.
        /// </summary>
        public TbHSPRVisit(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// Stored as 64-bit text, so "9000000000" reads back intact. "" and a missing value both
        /// read as 0.
        /// </summary>
        public long VisitID
        {
            get { if (GetValue("VisitID") != null && GetValue("VisitID") != "") return Convert.ToInt64(GetValue("VisitID")); else return 0; }
            set { SetValue("VisitID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// The date is kept as text; nothing checks its format or compares it with EntryTime or
        /// OutTime.
        /// </summary>
        public string VisitDate
        {
            get { if (GetValue("VisitDate") != null && GetValue("VisitDate") != "") return GetValue("VisitDate"); else return null; }
            set { SetValue("VisitDate", value); }
        }

        public string VisitName
        {
            get { if (GetValue("VisitName") != null && GetValue("VisitName") != "") return GetValue("VisitName"); else return null; }
            set { SetValue("VisitName", value); }
        }

        public string PaperName
        {
            get { if (GetValue("PaperName") != null && GetValue("PaperName") != "") return GetValue("PaperName"); else return null; }
            set { SetValue("PaperName", value); }
        }

        public string PaperCode
        {
            get { if (GetValue("PaperCode") != null && GetValue("PaperCode") != "") return GetValue("PaperCode"); else return null; }
            set { SetValue("PaperCode", value); }
        }

        public string VisitUnits
        {
            get { if (GetValue("VisitUnits") != null && GetValue("VisitUnits") != "") return GetValue("VisitUnits"); else return null; }
            set { SetValue("VisitUnits", value); }
        }

        /// <summary>
        /// Any int is stored as given, negative numbers included; "3" reads as 3.
        /// </summary>
        public int VisitSNum
        {
            get { if (GetValue("VisitSNum") != null && GetValue("VisitSNum") != "") return Convert.ToInt32(GetValue("VisitSNum")); else return 0; }
            set { SetValue("VisitSNum", value.ToString()); }
        }

        /// <summary>
        /// Nothing ties this count to CarSigns; setting one leaves the other unchanged.
        /// </summary>
        public int VisitCarSNum
        {
            get { if (GetValue("VisitCarSNum") != null && GetValue("VisitCarSNum") != "") return Convert.ToInt32(GetValue("VisitCarSNum")); else return 0; }
            set { SetValue("VisitCarSNum", value.ToString()); }
        }

        public string CarSigns
        {
            get { if (GetValue("CarSigns") != null && GetValue("CarSigns") != "") return GetValue("CarSigns"); else return null; }
            set { SetValue("CarSigns", value); }
        }

        public string BeVisitUnits
        {
            get { if (GetValue("BeVisitUnits") != null && GetValue("BeVisitUnits") != "") return GetValue("BeVisitUnits"); else return null; }
            set { SetValue("BeVisitUnits", value); }
        }

        public string BeVisitPerson
        {
            get { if (GetValue("BeVisitPerson") != null && GetValue("BeVisitPerson") != "") return GetValue("BeVisitPerson"); else return null; }
            set { SetValue("BeVisitPerson", value); }
        }

        public string VisitMemo
        {
            get { if (GetValue("VisitMemo") != null && GetValue("VisitMemo") != "") return GetValue("VisitMemo"); else return null; }
            set { SetValue("VisitMemo", value); }
        }

        public string PassSign
        {
            get { if (GetValue("PassSign") != null && GetValue("PassSign") != "") return GetValue("PassSign"); else return null; }
            set { SetValue("PassSign", value); }
        }

        /// <summary>
        /// EntryTime and OutTime are independent strings, so OutTime may be null while EntryTime is
        /// set.
        /// </summary>
        public string EntryTime
        {
            get { if (GetValue("EntryTime") != null && GetValue("EntryTime") != "") return GetValue("EntryTime"); else return null; }
            set { SetValue("EntryTime", value); }
        }

        public string OutTime
        {
            get { if (GetValue("OutTime") != null && GetValue("OutTime") != "") return GetValue("OutTime"); else return null; }
            set { SetValue("OutTime", value); }
        }

        public string OnDutyStaff
        {
            get { if (GetValue("OnDutyStaff") != null && GetValue("OnDutyStaff") != "") return GetValue("OnDutyStaff"); else return null; }
            set { SetValue("OnDutyStaff", value); }
        }

        public string Remarks
        {
            get { if (GetValue("Remarks") != null && GetValue("Remarks") != "") return GetValue("Remarks"); else return null; }
            set { SetValue("Remarks", value); }
        }

        /// <summary>
        /// Stored as "0", "1" or any other int text. A missing value reads as 0, the same as an
        /// explicit 0.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
