/*
 * Carries one record of many named fields through the inherited string value store, with every
 * property reading and writing the key of its own name. Numeric properties (the int flags, the
 * long ShareID, and the decimal hours and fees) convert with Convert on read and ToString on
 * write, and return 0 for a missing or empty entry. Text properties, including all the dates, pass
 * strings through and return null for an empty entry. The fields are independent: setting one
 * never changes another, and nothing checks that the dates or fees agree.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRMaintShare : ExtensibleObjectBase
    {
        public TbHSPRMaintShare()
        {
        }

        /// <summary>
        /// The base's Deserialize fills the store from the serialization data; this class has no
        /// fields of its own to restore.
        /// </summary>
        public TbHSPRMaintShare(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // CommID is int while ShareID is long. A stored CommID above 2147483647 makes
            // Convert.ToInt32 throw OverflowException, whereas ShareID would still read.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long ShareID
        {
            // ShareID has the same key and long type in TbHSPRMaintShareReply, so a value can move
            // between the two objects without conversion.
            get { if (GetValue("ShareID") != null && GetValue("ShareID") != "") return Convert.ToInt64(GetValue("ShareID")); else return 0; }
            set { SetValue("ShareID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string AcceptanceAdvice
        {
            get { if (GetValue("AcceptanceAdvice") != null && GetValue("AcceptanceAdvice") != "") return GetValue("AcceptanceAdvice"); else return null; }
            set { SetValue("AcceptanceAdvice", value); }
        }

        public int IsHandling
        {
            // The flag properties store an int as text: IsHandling = 1 writes "1" and reads back
            // 1. Any int is accepted, and nothing limits the flags to 0 and 1.
            get { if (GetValue("IsHandling") != null && GetValue("IsHandling") != "") return Convert.ToInt32(GetValue("IsHandling")); else return 0; }
            set { SetValue("IsHandling", value.ToString()); }
        }

        public int IsReply
        {
            get { if (GetValue("IsReply") != null && GetValue("IsReply") != "") return Convert.ToInt32(GetValue("IsReply")); else return 0; }
            set { SetValue("IsReply", value.ToString()); }
        }

        public int IsMediation
        {
            get { if (GetValue("IsMediation") != null && GetValue("IsMediation") != "") return Convert.ToInt32(GetValue("IsMediation")); else return 0; }
            set { SetValue("IsMediation", value.ToString()); }
        }

        public int IsDelete
        {
            // IsDelete is only a stored number here; setting it removes nothing, and it reads back
            // like the other flags.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string MaintSign
        {
            get { if (GetValue("MaintSign") != null && GetValue("MaintSign") != "") return GetValue("MaintSign"); else return null; }
            set { SetValue("MaintSign", value); }
        }

        public string MaintSector
        {
            get { if (GetValue("MaintSector") != null && GetValue("MaintSector") != "") return GetValue("MaintSector"); else return null; }
            set { SetValue("MaintSector", value); }
        }

        public string MaintMan
        {
            get { if (GetValue("MaintMan") != null && GetValue("MaintMan") != "") return GetValue("MaintMan"); else return null; }
            set { SetValue("MaintMan", value); }
        }

        public string MaintDate
        {
            // Dates are strings with no parsing, so a caller comparing MaintDate values compares
            // text; an empty string reads back as null.
            get { if (GetValue("MaintDate") != null && GetValue("MaintDate") != "") return GetValue("MaintDate"); else return null; }
            set { SetValue("MaintDate", value); }
        }

        public string MaintPhone
        {
            get { if (GetValue("MaintPhone") != null && GetValue("MaintPhone") != "") return GetValue("MaintPhone"); else return null; }
            set { SetValue("MaintPhone", value); }
        }

        public string MaintItem
        {
            get { if (GetValue("MaintItem") != null && GetValue("MaintItem") != "") return GetValue("MaintItem"); else return null; }
            set { SetValue("MaintItem", value); }
        }

        public string MaintContent
        {
            get { if (GetValue("MaintContent") != null && GetValue("MaintContent") != "") return GetValue("MaintContent"); else return null; }
            set { SetValue("MaintContent", value); }
        }

        public string AcceptMan
        {
            get { if (GetValue("AcceptMan") != null && GetValue("AcceptMan") != "") return GetValue("AcceptMan"); else return null; }
            set { SetValue("AcceptMan", value); }
        }

        public string AcceptDate
        {
            get { if (GetValue("AcceptDate") != null && GetValue("AcceptDate") != "") return GetValue("AcceptDate"); else return null; }
            set { SetValue("AcceptDate", value); }
        }

        /// <summary>
        /// Like every getter and setter pair here, the key text matches the property name exactly,
        /// including the AppoMentDate spelling.
        /// </summary>
        public string AppoMentDate
        {
            get { if (GetValue("AppoMentDate") != null && GetValue("AppoMentDate") != "") return GetValue("AppoMentDate"); else return null; }
            set { SetValue("AppoMentDate", value); }
        }

        public string DispDate
        {
            get { if (GetValue("DispDate") != null && GetValue("DispDate") != "") return GetValue("DispDate"); else return null; }
            set { SetValue("DispDate", value); }
        }

        public string DispMan
        {
            get { if (GetValue("DispMan") != null && GetValue("DispMan") != "") return GetValue("DispMan"); else return null; }
            set { SetValue("DispMan", value); }
        }

        public string MaintUnit
        {
            get { if (GetValue("MaintUnit") != null && GetValue("MaintUnit") != "") return GetValue("MaintUnit"); else return null; }
            set { SetValue("MaintUnit", value); }
        }

        public string UnitName
        {
            get { if (GetValue("UnitName") != null && GetValue("UnitName") != "") return GetValue("UnitName"); else return null; }
            set { SetValue("UnitName", value); }
        }

        public string RepairSector
        {
            get { if (GetValue("RepairSector") != null && GetValue("RepairSector") != "") return GetValue("RepairSector"); else return null; }
            set { SetValue("RepairSector", value); }
        }

        public string RepairMan
        {
            get { if (GetValue("RepairMan") != null && GetValue("RepairMan") != "") return GetValue("RepairMan"); else return null; }
            set { SetValue("RepairMan", value); }
        }

        public string ContactMan
        {
            get { if (GetValue("ContactMan") != null && GetValue("ContactMan") != "") return GetValue("ContactMan"); else return null; }
            set { SetValue("ContactMan", value); }
        }

        public string ContactPhone
        {
            get { if (GetValue("ContactPhone") != null && GetValue("ContactPhone") != "") return GetValue("ContactPhone"); else return null; }
            set { SetValue("ContactPhone", value); }
        }

        public string MainStartDate
        {
            // MainStartDate and MainEndDate are stored separately with no ordering check, so an
            // end date before the start date is kept as given.
            get { if (GetValue("MainStartDate") != null && GetValue("MainStartDate") != "") return GetValue("MainStartDate"); else return null; }
            set { SetValue("MainStartDate", value); }
        }

        public string MainEndDate
        {
            get { if (GetValue("MainEndDate") != null && GetValue("MainEndDate") != "") return GetValue("MainEndDate"); else return null; }
            set { SetValue("MainEndDate", value); }
        }

        public int IsRework
        {
            // IsRework reads 0 both when it is unset and when it is set to 0.
            get { if (GetValue("IsRework") != null && GetValue("IsRework") != "") return Convert.ToInt32(GetValue("IsRework")); else return 0; }
            set { SetValue("IsRework", value.ToString()); }
        }

        public decimal WorkHour
        {
            // WorkHour = 2.5m is written as "2.5" under a dot-decimal culture. Both the write and
            // Convert.ToDecimal follow the current culture, so read the value under the culture
            // that wrote it.
            get { if (GetValue("WorkHour") != null && GetValue("WorkHour") != "") return Convert.ToDecimal(GetValue("WorkHour")); else return 0; }
            set { SetValue("WorkHour", value.ToString()); }
        }

        public decimal ManualFee
        {
            // ManualFee and MaterialFee are independent decimals, and no property here totals
            // them.
            get { if (GetValue("ManualFee") != null && GetValue("ManualFee") != "") return Convert.ToDecimal(GetValue("ManualFee")); else return 0; }
            set { SetValue("ManualFee", value.ToString()); }
        }

        public decimal MaterialFee
        {
            get { if (GetValue("MaterialFee") != null && GetValue("MaterialFee") != "") return Convert.ToDecimal(GetValue("MaterialFee")); else return 0; }
            set { SetValue("MaterialFee", value.ToString()); }
        }

        public string SatisState
        {
            // SatisState is text here and in TbHSPRMaintShareReply, under the same key name.
            get { if (GetValue("SatisState") != null && GetValue("SatisState") != "") return GetValue("SatisState"); else return null; }
            set { SetValue("SatisState", value); }
        }
    }
}
