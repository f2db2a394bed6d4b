/*
 * Turns a cleaning-setting record into a stored-procedure call. SQLParamters reads the record in
 * Item, picks one procedure by command type along with its list of parameter names, and adds
 * values for all six fields. The Filter case also sends the text from GetFilterFields as @SQLEx.
 * Both methods read Item directly, so the record must be set before the call.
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
    /// 业务层：对应后台CleanSet
    /// </summary>
    public class RDAHSPRCleanSet
    {
        /// <summary>
        /// The one record this class works on. The constructor fills it with a new record.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRCleanSet mItem;
        public RDAHSPRCleanSet()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRCleanSet();
        }
        /// <summary>
        /// 获取设置属性
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRCleanSet Item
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
                    DbParam.CommandText = "Proc_HSPR_CleanSet_Insert";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    // Insert lists five names without @SetID. Update and Delete start with @SetID
                    // to name the row.
                    DbParam.ProcParamters = "@CommID,@CleanRegional,@CleanProject,@CleanContent,@CleanRemarks";
                    break;
                case DbParamtersEnum.Update:
                    DbParam.CommandText = "Proc_HSPR_CleanSet_Update";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@SetID,@CommID,@CleanRegional,@CleanProject,@CleanContent,@CleanRemarks";
                    break;
                case DbParamtersEnum.Delete:
                    DbParam.CommandText = "Proc_HSPR_CleanSet_Delete";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@SetID";
                    break;
                case DbParamtersEnum.Filter:
                    DbParam.CommandText = "Proc_HSPR_CleanSet_Filter";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@SQLEx";
                    //获取搜索条件
                    txtFields = GetFilterFields();
                    DbParam.Add("SQLEx", txtFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // All six values are added for any Type, even where the list names fewer of them, as
            // in Delete. CleanContent is added with 200, the other text fields with 50 or 100.
            DbParam.Add("SetID", mItem.SetID, SqlDbType.BigInt);
            DbParam.Add("CommID", mItem.CommID, SqlDbType.Int);
            DbParam.Add("CleanRegional", mItem.CleanRegional, 50);
            DbParam.Add("CleanProject", mItem.CleanProject, 50);
            DbParam.Add("CleanContent", mItem.CleanContent, 200);
            DbParam.Add("CleanRemarks", mItem.CleanRemarks, 100);

            return DbParam;
        }

        //创建过滤条件
        private string GetFilterFields()
        {
            StringBuilder sbFields = new StringBuilder("");
            // SetID 0 counts as no ID. Example: SetID 4 with SQLEx null gives " And SetID=4", and
            // SetID 0 with SQLEx null gives "".
            if (mItem.SetID != 0)
            {
                sbFields.Append(" And SetID=" + mItem.SetID.ToString());
            }
            if (mItem.SQLEx != null)
            {
                sbFields.Append(mItem.SQLEx.ToString());
            }
            return sbFields.ToString();
        }
    }

}
