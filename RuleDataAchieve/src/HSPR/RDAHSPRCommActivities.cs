/*
 * Builds stored-procedure calls for a community-activity record. Besides Insert, Update, Delete
 * and Filter, it has two more commands, Shield and IsRun, each naming only the activity ID.
 * SQLParamters chooses the procedure and its parameter names from the type, then adds values for
 * all seventeen fields of Item. For Filter it first adds the condition text from GetFilterFields.
 * The ID is handled as text: it is tested against null rather than zero and quoted in the filter.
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
    /// 业务层：对应后台CommActivities
    /// </summary>
    public class RDAHSPRCommActivities
    {
        /// <summary>
        /// The record both methods read. The constructor gives it a new record.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRCommActivities mItem;
        public RDAHSPRCommActivities()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRCommActivities();
        }
        /// <summary>
        /// 获取设置属性
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRCommActivities Item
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
                    DbParam.CommandText = "Proc_HSPR_CommActivities_Insert";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    // Insert and Update take the same seventeen names, starting with
                    // @ActivitiesID, so Insert also passes the ID the caller set on Item.
                    DbParam.ProcParamters = "@ActivitiesID,@CommID,@ActivitiesType,@ActivitiesTheme,@ActivitiesContent,@ActivitiesStartDate,@ActivitiesEndDate,@ActivitiesPlan,@CustName,@CustID,@RoomSign,@RoomID,@LinkPhone,@ActivitiesImages,@IssueDate,@IsDelete,@isRun";
                    break;
                case DbParamtersEnum.Update:
                    DbParam.CommandText = "Proc_HSPR_CommActivities_Update";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@ActivitiesID,@CommID,@ActivitiesType,@ActivitiesTheme,@ActivitiesContent,@ActivitiesStartDate,@ActivitiesEndDate,@ActivitiesPlan,@CustName,@CustID,@RoomSign,@RoomID,@LinkPhone,@ActivitiesImages,@IssueDate,@IsDelete,@isRun";
                    break;
                case DbParamtersEnum.Delete:
                    DbParam.CommandText = "Proc_HSPR_CommActivities_Delete";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@ActivitiesID";
                    break;
                case DbParamtersEnum.Filter:
                    DbParam.CommandText = "Proc_HSPR_CommActivities_Filter";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@SQLEx";
                    //获取搜索条件
                    txtFields = GetFilterFields();
                    // Only Filter adds a value inside the switch: the condition text, under SQLEx
                    // with 1000.
                    DbParam.Add("SQLEx", txtFields, 1000);
                    break;
                // Shield and IsRun each call their own procedure with @ActivitiesID alone. What
                // each one changes is decided inside its procedure.
                case DbParamtersEnum.Shield:
                    DbParam.CommandText = "Proc_HSPR_CommActivities_Shield";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@ActivitiesID";
                    break;
                case DbParamtersEnum.IsRun:
                    DbParam.CommandText = "Proc_HSPR_CommActivities_IsRun";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@ActivitiesID";
                    break;
            }

            // Values for all seventeen fields are added for every Type. ActivitiesID is added with
            // 50 like the text fields. CommID, CustID and RoomID go as BigInt, and IsDelete and
            // isRun go as Int. The lower-case "isRun" matches the name in the lists above.
            DbParam.Add("ActivitiesID", mItem.ActivitiesID, 50);
            DbParam.Add("CommID", mItem.CommID, SqlDbType.BigInt);
            DbParam.Add("ActivitiesType", mItem.ActivitiesType, 50);
            DbParam.Add("ActivitiesTheme", mItem.ActivitiesTheme, 200);
            DbParam.Add("ActivitiesContent", mItem.ActivitiesContent, 2000);
            DbParam.Add("ActivitiesStartDate", mItem.ActivitiesStartDate, SqlDbType.DateTime);
            DbParam.Add("ActivitiesEndDate", mItem.ActivitiesEndDate, SqlDbType.DateTime);
            DbParam.Add("ActivitiesPlan", mItem.ActivitiesPlan, 2000);
            DbParam.Add("CustName", mItem.CustName, 50);
            DbParam.Add("CustID", mItem.CustID, SqlDbType.BigInt);
            DbParam.Add("RoomSign", mItem.RoomSign, 50);
            DbParam.Add("RoomID", mItem.RoomID, SqlDbType.BigInt);
            DbParam.Add("LinkPhone", mItem.LinkPhone, 50);
            DbParam.Add("ActivitiesImages", mItem.ActivitiesImages, 2000);
            DbParam.Add("IssueDate", mItem.IssueDate, SqlDbType.DateTime);
            DbParam.Add("IsDelete", mItem.IsDelete, SqlDbType.Int);
            DbParam.Add("isRun", mItem.isRun, SqlDbType.Int);
            return DbParam;
        }

        //创建过滤条件
        private string GetFilterFields()
        {
            StringBuilder sbFields = new StringBuilder("");
            // A null ActivitiesID adds no ID term. Otherwise each single quote is doubled before
            // quoting: an ID of ab'c becomes " And ActivitiesID='ab''c'", so the quote does not
            // end the literal early.
            if (mItem.ActivitiesID != null)
            {
                sbFields.Append(" And ActivitiesID='" + mItem.ActivitiesID.ToString().Replace("'", "''") + "'");
            }
            // SQLEx follows the ID term as given.
            if (mItem.SQLEx != null)
            {
                sbFields.Append(mItem.SQLEx.ToString());
            }
            return sbFields.ToString();
        }
    }

}
