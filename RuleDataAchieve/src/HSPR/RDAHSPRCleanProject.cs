/*
 * Prepares stored-procedure calls for a cleaning-project record. The caller fills Item and chooses
 * Insert, Update, Delete or Filter. SQLParamters then returns a DbParamters with the procedure
 * name, the names that procedure takes, and values for all nine fields of Item. Filter
 * additionally passes the condition text that GetFilterFields builds from ClPjID and SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

//调用公共命名空间
using KernelDev.DataAccess;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 业务层：对应后台CleanProject
    /// </summary>
    public class RDAHSPRCleanProject
    {
        /// <summary>
        /// The record both methods read. It holds a new record from construction onward unless a
        /// caller assigns another.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRCleanProject mItem;
        public RDAHSPRCleanProject()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRCleanProject();
        }
        /// <summary>
        /// 获取设置属性
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRCleanProject Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        //创建存储过程
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbFields = new StringBuilder("");
            DbParamters DbParam = new DbParamters();
            string txtFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    DbParam.CommandText = "Proc_HSPR_CleanProject_Insert";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@CommID,@CleanPlace,@CleanStatTime,@CleanEndTime,@CleanHours,@CleanArea,@CleanMan,@CleanMemo";
                    break;
                case DbParamtersEnum.Update:
                    DbParam.CommandText = "Proc_HSPR_CleanProject_Update";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    // Update puts @ClPjID in front of the Insert list to name the row being
                    // changed. Delete takes @ClPjID alone.
                    DbParam.ProcParamters = "@ClPjID,@CommID,@CleanPlace,@CleanStatTime,@CleanEndTime,@CleanHours,@CleanArea,@CleanMan,@CleanMemo";
                    break;
                case DbParamtersEnum.Delete:
                    DbParam.CommandText = "Proc_HSPR_CleanProject_Delete";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@ClPjID";
                    break;
                case DbParamtersEnum.Filter:
                    DbParam.CommandText = "Proc_HSPR_CleanProject_Filter";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@SQLEx";
                    //获取搜索条件
                    txtFields = GetFilterFields();
                    // Only Filter builds and adds this condition text, under SQLEx with 1000.
                    DbParam.Add("SQLEx", txtFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // All nine values are added after the switch, for each Type. CleanHours and CleanArea
            // are added with the number 50, in the same form as the text fields, rather than with
            // a SqlDbType. The two times go as DateTime.
            DbParam.Add("ClPjID", mItem.ClPjID, SqlDbType.BigInt);
            DbParam.Add("CleanPlace", mItem.CleanPlace, 50);
            DbParam.Add("CommID", mItem.CommID, SqlDbType.Int);
            DbParam.Add("CleanStatTime", mItem.CleanStatTime, SqlDbType.DateTime);
            DbParam.Add("CleanEndTime", mItem.CleanEndTime, SqlDbType.DateTime);
            DbParam.Add("CleanHours", mItem.CleanHours, 50);
            DbParam.Add("CleanArea", mItem.CleanArea, 50);
            DbParam.Add("CleanMan", mItem.CleanMan, 50);
            DbParam.Add("CleanMemo", mItem.CleanMemo, 100);

            return DbParam;
        }

        //创建过滤条件
        private string GetFilterFields()
        {
            StringBuilder sbFields = new StringBuilder("");
            // A ClPjID of 0 counts as no ID and adds nothing. Example: ClPjID 3 with SQLEx " And
            // CommID=10" gives " And ClPjID=3 And CommID=10".
            if (mItem.ClPjID != 0)
            {
                sbFields.Append(" And ClPjID=" + mItem.ClPjID.ToString());
            }
            if (mItem.SQLEx != null)
            {
                sbFields.Append(mItem.SQLEx.ToString());
            }
            return sbFields.ToString();
        }
    }

}
