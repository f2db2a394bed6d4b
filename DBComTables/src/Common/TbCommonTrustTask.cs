/*
 * Holds a trust task's IID, Title, Content and SQLEx as text in the inherited store, filled either
 * through the setters or in one pass by ToModel from a DataRow.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Common
{
    [Serializable]
    public class TbCommonTrustTask : ExtensibleObjectBase
    {
        public TbCommonTrustTask()
        {
        }

        public TbCommonTrustTask(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Each column value lands under its column name, DBNull as null and anything else through
        /// ToString. An IID column holding 15 becomes "15" and reads back as 15.
        /// </summary>
        public static TbCommonTrustTask ToModel(DataRow row)
        {
            TbCommonTrustTask model = new TbCommonTrustTask();
            foreach (DataColumn col in row.Table.Columns)
                model.SetValue(col.ColumnName, row[col] is DBNull ? null : row[col].ToString());
            return model;
        }

        public long IID
        {
            // A missing or empty IID reads as 0, so a model built from a row whose IID is DBNull
            // looks like a fresh one.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string Content
        {
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        public string Title
        {
            get { if (GetValue("Title") != null && GetValue("Title") != "") return GetValue("Title"); else return null; }
            set { SetValue("Title", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
