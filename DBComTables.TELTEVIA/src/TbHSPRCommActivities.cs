/*
 * Maps one activity record onto a bag of string values kept by the inherited GetValue and
 * SetValue: its CommID, CustID and RoomID keys, its dates and texts, and the IsDelete and isRun
 * flags. ToModel fills an instance straight from a DataRow, column by column. The typed properties
 * then parse or format those strings on each access. The properties keep no fields of their own
 * and go through GetValue every time they are read.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCommActivities : ExtensibleObjectBase
    {
        public TbHSPRCommActivities()
        {
        }

        public TbHSPRCommActivities(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Builds a fresh instance and copies every column of the row's table into it under the
        /// column's own name, whether or not a property reads that name. Values become text through
        /// ToString. A DateTime column therefore lands in ActivitiesStartDate as culture-formatted
        /// text, and a numeric CommID of 42 is stored as "42" and read back by CommID as 42.
        /// </summary>
        public static TbHSPRCommActivities ToModel(DataRow row)
        {
            TbHSPRCommActivities model = new TbHSPRCommActivities();
            foreach (DataColumn col in row.Table.Columns)
                model.SetValue(col.ColumnName, row[col] is DBNull ? null : row[col].ToString());
            return model;
        }

        /// <summary>
        /// ActivitiesID is kept as text, not parsed, so any identifier format passes through
        /// unchanged.
        /// </summary>
        public string ActivitiesID
        {
            get { if (GetValue("ActivitiesID") != null && GetValue("ActivitiesID") != "") return GetValue("ActivitiesID"); else return null; }
            set { SetValue("ActivitiesID", value); }
        }

        public long CommID
        {
            // Empty or missing text gives 0. Text that is not a whole number throws
            // FormatException, and values beyond the long range throw OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string ActivitiesType
        {
            get { if (GetValue("ActivitiesType") != null && GetValue("ActivitiesType") != "") return GetValue("ActivitiesType"); else return null; }
            set { SetValue("ActivitiesType", value); }
        }

        public string ActivitiesTheme
        {
            get { if (GetValue("ActivitiesTheme") != null && GetValue("ActivitiesTheme") != "") return GetValue("ActivitiesTheme"); else return null; }
            set { SetValue("ActivitiesTheme", value); }
        }

        public string ActivitiesContent
        {
            get { if (GetValue("ActivitiesContent") != null && GetValue("ActivitiesContent") != "") return GetValue("ActivitiesContent"); else return null; }
            set { SetValue("ActivitiesContent", value); }
        }

        /// <summary>
        /// Dates are held as plain strings, and no parsing or format check happens here. The text
        /// is whatever ToModel or the caller stored.
        /// </summary>
        public string ActivitiesStartDate
        {
            get { if (GetValue("ActivitiesStartDate") != null && GetValue("ActivitiesStartDate") != "") return GetValue("ActivitiesStartDate"); else return null; }
            set { SetValue("ActivitiesStartDate", value); }
        }

        public string ActivitiesEndDate
        {
            get { if (GetValue("ActivitiesEndDate") != null && GetValue("ActivitiesEndDate") != "") return GetValue("ActivitiesEndDate"); else return null; }
            set { SetValue("ActivitiesEndDate", value); }
        }

        public string ActivitiesPlan
        {
            get { if (GetValue("ActivitiesPlan") != null && GetValue("ActivitiesPlan") != "") return GetValue("ActivitiesPlan"); else return null; }
            set { SetValue("ActivitiesPlan", value); }
        }

        public string CustName
        {
            get { if (GetValue("CustName") != null && GetValue("CustName") != "") return GetValue("CustName"); else return null; }
            set { SetValue("CustName", value); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public string RoomSign
        {
            get { if (GetValue("RoomSign") != null && GetValue("RoomSign") != "") return GetValue("RoomSign"); else return null; }
            set { SetValue("RoomSign", value); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public string LinkPhone
        {
            get { if (GetValue("LinkPhone") != null && GetValue("LinkPhone") != "") return GetValue("LinkPhone"); else return null; }
            set { SetValue("LinkPhone", value); }
        }

        public string ActivitiesImages
        {
            get { if (GetValue("ActivitiesImages") != null && GetValue("ActivitiesImages") != "") return GetValue("ActivitiesImages"); else return null; }
            set { SetValue("ActivitiesImages", value); }
        }

        public string IssueDate
        {
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        public int IsDelete
        {
            // A missing IsDelete reads as 0, the same as a stored "0".
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        /// <summary>
        /// The key is spelled "isRun" with a lower-case first letter, unlike IsDelete and the other
        /// keys in this class.
        /// </summary>
        public int isRun
        {
            get { if (GetValue("isRun") != null && GetValue("isRun") != "") return Convert.ToInt32(GetValue("isRun")); else return 0; }
            set { SetValue("isRun", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
