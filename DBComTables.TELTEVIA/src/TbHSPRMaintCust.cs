/*
 * Presents a large set of keyed values from the inherited store as properties: IDs, many text
 * fields for names, dates and states, decimal amounts and a few integer flags. Every getter goes
 * through GetValue. Numbers become 0 and text becomes null when the value is missing or empty.
 * Every setter writes a string through SetValue. The class runs no checks across properties, so
 * dates, amounts and flags are stored as given.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRMaintCust : ExtensibleObjectBase
    {
        public TbHSPRMaintCust()
        {
        }

        /// <summary>
        /// Restores state through the inherited Deserialize; the getters below read whatever values
        /// that call put back.
        /// </summary>
        public TbHSPRMaintCust(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // Read as int. The same key is read as long in another class here, so very large
            // stored values throw OverflowException only on this path.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long MainID
        {
            get { if (GetValue("MainID") != null && GetValue("MainID") != "") return Convert.ToInt64(GetValue("MainID")); else return 0; }
            set { SetValue("MainID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string MaintCustSign
        {
            // Kept as plain text and returned unchanged; the class gives it no meaning beyond
            // storage.
            get { if (GetValue("MaintCustSign") != null && GetValue("MaintCustSign") != "") return GetValue("MaintCustSign"); else return null; }
            set { SetValue("MaintCustSign", value); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public string MaintType
        {
            get { if (GetValue("MaintType") != null && GetValue("MaintType") != "") return GetValue("MaintType"); else return null; }
            set { SetValue("MaintType", value); }
        }

        public string RepairDate
        {
            // All date-like properties in this class are strings with no parsing. Ordering such as
            // start before end is not checked here.
            get { if (GetValue("RepairDate") != null && GetValue("RepairDate") != "") return GetValue("RepairDate"); else return null; }
            set { SetValue("RepairDate", value); }
        }

        public string InfoSource
        {
            get { if (GetValue("InfoSource") != null && GetValue("InfoSource") != "") return GetValue("InfoSource"); else return null; }
            set { SetValue("InfoSource", value); }
        }

        public string MobilePhone
        {
            // Stored and returned as entered; no format check is applied to the text.
            get { if (GetValue("MobilePhone") != null && GetValue("MobilePhone") != "") return GetValue("MobilePhone"); else return null; }
            set { SetValue("MobilePhone", value); }
        }

        public string MainContent
        {
            get { if (GetValue("MainContent") != null && GetValue("MainContent") != "") return GetValue("MainContent"); else return null; }
            set { SetValue("MainContent", value); }
        }

        public string AppoRepDate
        {
            get { if (GetValue("AppoRepDate") != null && GetValue("AppoRepDate") != "") return GetValue("AppoRepDate"); else return null; }
            set { SetValue("AppoRepDate", value); }
        }

        public string AdmiMan
        {
            // Each text setter passes its value straight to SetValue, so a null assignment reaches
            // the store as null.
            get { if (GetValue("AdmiMan") != null && GetValue("AdmiMan") != "") return GetValue("AdmiMan"); else return null; }
            set { SetValue("AdmiMan", value); }
        }

        public string AdmiDate
        {
            get { if (GetValue("AdmiDate") != null && GetValue("AdmiDate") != "") return GetValue("AdmiDate"); else return null; }
            set { SetValue("AdmiDate", value); }
        }

        public string DispMan
        {
            get { if (GetValue("DispMan") != null && GetValue("DispMan") != "") return GetValue("DispMan"); else return null; }
            set { SetValue("DispMan", value); }
        }

        public string DispDate
        {
            get { if (GetValue("DispDate") != null && GetValue("DispDate") != "") return GetValue("DispDate"); else return null; }
            set { SetValue("DispDate", value); }
        }

        public string MainMan
        {
            get { if (GetValue("MainMan") != null && GetValue("MainMan") != "") return GetValue("MainMan"); else return null; }
            set { SetValue("MainMan", value); }
        }

        public string MainStartDate
        {
            get { if (GetValue("MainStartDate") != null && GetValue("MainStartDate") != "") return GetValue("MainStartDate"); else return null; }
            set { SetValue("MainStartDate", value); }
        }

        public string MainEndDate
        {
            get { if (GetValue("MainEndDate") != null && GetValue("MainEndDate") != "") return GetValue("MainEndDate"); else return null; }
            set { SetValue("MainEndDate", value); }
        }

        public string CustComments
        {
            get { if (GetValue("CustComments") != null && GetValue("CustComments") != "") return GetValue("CustComments"); else return null; }
            set { SetValue("CustComments", value); }
        }

        public string ReplyMan
        {
            get { if (GetValue("ReplyMan") != null && GetValue("ReplyMan") != "") return GetValue("ReplyMan"); else return null; }
            set { SetValue("ReplyMan", value); }
        }

        public string ReplyDate
        {
            get { if (GetValue("ReplyDate") != null && GetValue("ReplyDate") != "") return GetValue("ReplyDate"); else return null; }
            set { SetValue("ReplyDate", value); }
        }

        public string SatisState
        {
            get { if (GetValue("SatisState") != null && GetValue("SatisState") != "") return GetValue("SatisState"); else return null; }
            set { SetValue("SatisState", value); }
        }

        public decimal WorkHour
        {
            // Decimal text parsed with Convert.ToDecimal. Example: "1.5" reads as 1.5 where "." is
            // the decimal separator. Missing or "" reads as 0.
            get { if (GetValue("WorkHour") != null && GetValue("WorkHour") != "") return Convert.ToDecimal(GetValue("WorkHour")); else return 0; }
            set { SetValue("WorkHour", value.ToString()); }
        }

        public decimal ManualFee
        {
            // ManualFee and MaterialFee are separate keys; no total is derived from them or from
            // WorkHour in this class.
            get { if (GetValue("ManualFee") != null && GetValue("ManualFee") != "") return Convert.ToDecimal(GetValue("ManualFee")); else return 0; }
            set { SetValue("ManualFee", value.ToString()); }
        }

        public decimal MaterialFee
        {
            get { if (GetValue("MaterialFee") != null && GetValue("MaterialFee") != "") return Convert.ToDecimal(GetValue("MaterialFee")); else return 0; }
            set { SetValue("MaterialFee", value.ToString()); }
        }

        public string IsRework
        {
            // Here IsRework is text, while TbHSPRMaintPublic stores the same key name as an int.
            // Code that copies between the two must convert it.
            get { if (GetValue("IsRework") != null && GetValue("IsRework") != "") return GetValue("IsRework"); else return null; }
            set { SetValue("IsRework", value); }
        }

        public int IsSubmit
        {
            // Integer flag parsed with Convert.ToInt32. Non-numeric text such as "true" throws
            // FormatException instead of reading as 1.
            get { if (GetValue("IsSubmit") != null && GetValue("IsSubmit") != "") return Convert.ToInt32(GetValue("IsSubmit")); else return 0; }
            set { SetValue("IsSubmit", value.ToString()); }
        }

        public string IsReply
        {
            // Unlike IsSubmit, these Is* values are text, so they come back as stored and become
            // null when empty.
            get { if (GetValue("IsReply") != null && GetValue("IsReply") != "") return GetValue("IsReply"); else return null; }
            set { SetValue("IsReply", value); }
        }

        public string IsHandling
        {
            get { if (GetValue("IsHandling") != null && GetValue("IsHandling") != "") return GetValue("IsHandling"); else return null; }
            set { SetValue("IsHandling", value); }
        }

        public string IsMediation
        {
            get { if (GetValue("IsMediation") != null && GetValue("IsMediation") != "") return GetValue("IsMediation"); else return null; }
            set { SetValue("IsMediation", value); }
        }
    }
}
