/*
 * Builds stored-procedure calls for a community-activity notice keyed by InfoID. A caller sets
 * Item and chooses a command type. SQLParamters assigns the matching procedure and name list, then
 * adds all nine field values. For Filter it first adds the condition from GetFilterFields, which
 * combines an InfoID test with the caller's SQLEx text.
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
    /// 业务层：对应后台CommunityActivities
    /// </summary>
    public class RDAHSPRCommunityActivities
    {
        /// <summary>
        /// The record both methods read. The constructor gives it a new record.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRCommunityActivities mItem;
        public RDAHSPRCommunityActivities()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRCommunityActivities();
        }
        /// <summary>
        /// 获取设置属性
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRCommunityActivities Item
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
                    DbParam.CommandText = "Proc_HSPR_CommunityActivities_Insert";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    // Insert has no @InfoID. Update and Delete use @InfoID to pick the row.
                    DbParam.ProcParamters = "@CommID,@ActHeading,@ActPlace,@Moderator,@ActDate,@ActPeople,@IsAudit,@ActContent";
                    break;
                case DbParamtersEnum.Update:
                    DbParam.CommandText = "Proc_HSPR_CommunityActivities_Update";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@InfoID,@CommID,@ActHeading,@ActPlace,@Moderator,@ActDate,@ActPeople,@IsAudit,@ActContent";
                    break;
                case DbParamtersEnum.Delete:
                    DbParam.CommandText = "Proc_HSPR_CommunityActivities_Delete";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@InfoID";
                    break;
                case DbParamtersEnum.Filter:
                    DbParam.CommandText = "Proc_HSPR_CommunityActivities_Filter";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@SQLEx";
                    //获取搜索条件
                    txtFields = GetFilterFields();
                    // The condition text from GetFilterFields is added under SQLEx with 1000, for
                    // Filter only.
                    DbParam.Add("SQLEx", txtFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // All nine values are added for every Type. ActDate is added with 30, in the same form
            // as the text fields, not as DateTime. ActContent uses NText, and IsAudit goes as
            // SmallInt.
            DbParam.Add("InfoID", mItem.InfoID, SqlDbType.BigInt);
            DbParam.Add("CommID", mItem.CommID, SqlDbType.Int);
            DbParam.Add("ActHeading", mItem.ActHeading, 50);
            DbParam.Add("ActPlace", mItem.ActPlace, 50);
            DbParam.Add("Moderator", mItem.Moderator, 20);
            DbParam.Add("ActDate", mItem.ActDate, 30);
            DbParam.Add("ActPeople", mItem.ActPeople, 200);
            DbParam.Add("IsAudit", mItem.IsAudit, SqlDbType.SmallInt);
            DbParam.Add("ActContent", mItem.ActContent, SqlDbType.NText);

            return DbParam;
        }

        //创建过滤条件
        private string GetFilterFields()
        {
            StringBuilder sbFields = new StringBuilder("");
            // InfoID 0 means no ID term. Otherwise the ID is quoted: 15 gives " And InfoID='15'".
            // With SQLEx " And IsAudit=1" added, the result is " And InfoID='15' And IsAudit=1".
            if (mItem.InfoID != 0)
            {
                sbFields.Append(" And InfoID='" + mItem.InfoID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                sbFields.Append(mItem.SQLEx.ToString());
            }
            return sbFields.ToString();
        }
    }

}
