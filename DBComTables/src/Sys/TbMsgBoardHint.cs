/*
 * Holds a record over ExtensibleObjectBase with an Int64 HintID; integer CommID, HintType, HintObj
 * and IsUsed; text Subject, Content, PostDate, RunDate and SQLEx; and five separate integer
 * fields, HintYear through HintMinute. Each property reads and writes the base entry of its own
 * name as a string. A missing or empty entry reads as 0 for a number and null for text. A
 * non-numeric stored number throws from Convert on read.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbMsgBoardHint : ExtensibleObjectBase
    {
        public TbMsgBoardHint()
        {
        }

        public TbMsgBoardHint(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long HintID
        {
            get { if (GetValue("HintID") != null && GetValue("HintID") != "") return Convert.ToInt64(GetValue("HintID")); else return 0; }
            set { SetValue("HintID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public int HintType
        {
            get { if (GetValue("HintType") != null && GetValue("HintType") != "") return Convert.ToInt32(GetValue("HintType")); else return 0; }
            set { SetValue("HintType", value.ToString()); }
        }

        public int HintObj
        {
            get { if (GetValue("HintObj") != null && GetValue("HintObj") != "") return Convert.ToInt32(GetValue("HintObj")); else return 0; }
            set { SetValue("HintObj", value.ToString()); }
        }

        public string Subject
        {
            get { if (GetValue("Subject") != null && GetValue("Subject") != "") return GetValue("Subject"); else return null; }
            set { SetValue("Subject", value); }
        }

        public string Content
        {
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        public string PostDate
        {
            get { if (GetValue("PostDate") != null && GetValue("PostDate") != "") return GetValue("PostDate"); else return null; }
            set { SetValue("PostDate", value); }
        }

        /// <summary>
        /// HintYear, HintMonth, HintDay, HintHour and HintMinute are stored separately without
        /// validation, so a combination such as month 2 with day 30 is accepted. Nothing here
        /// combines them into a DateTime.
        /// </summary>
        public int HintYear
        {
            get { if (GetValue("HintYear") != null && GetValue("HintYear") != "") return Convert.ToInt32(GetValue("HintYear")); else return 0; }
            set { SetValue("HintYear", value.ToString()); }
        }

        public int HintMonth
        {
            get { if (GetValue("HintMonth") != null && GetValue("HintMonth") != "") return Convert.ToInt32(GetValue("HintMonth")); else return 0; }
            set { SetValue("HintMonth", value.ToString()); }
        }

        public int HintDay
        {
            get { if (GetValue("HintDay") != null && GetValue("HintDay") != "") return Convert.ToInt32(GetValue("HintDay")); else return 0; }
            set { SetValue("HintDay", value.ToString()); }
        }

        /// <summary>
        /// An unset HintHour and an explicit 0 both read as 0, so the two cannot be told apart
        /// through this property.
        /// </summary>
        public int HintHour
        {
            get { if (GetValue("HintHour") != null && GetValue("HintHour") != "") return Convert.ToInt32(GetValue("HintHour")); else return 0; }
            set { SetValue("HintHour", value.ToString()); }
        }

        public int HintMinute
        {
            get { if (GetValue("HintMinute") != null && GetValue("HintMinute") != "") return Convert.ToInt32(GetValue("HintMinute")); else return 0; }
            set { SetValue("HintMinute", value.ToString()); }
        }

        /// <summary>
        /// IsUsed accepts any integer and reads as 0 when the entry is missing or empty.
        /// </summary>
        public int IsUsed
        {
            get { if (GetValue("IsUsed") != null && GetValue("IsUsed") != "") return Convert.ToInt32(GetValue("IsUsed")); else return 0; }
            set { SetValue("IsUsed", value.ToString()); }
        }

        /// <summary>
        /// RunDate and PostDate are independent strings, and neither is computed from the other or
        /// from the five Hint time fields.
        /// </summary>
        public string RunDate
        {
            get { if (GetValue("RunDate") != null && GetValue("RunDate") != "") return GetValue("RunDate"); else return null; }
            set { SetValue("RunDate", value); }
        }

        /// <summary>
        /// Like the other text getters, SQLEx returns null for an empty entry, so an empty string
        /// cannot be read back.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
