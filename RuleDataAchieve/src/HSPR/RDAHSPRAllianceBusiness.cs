/*
 * Builds stored-procedure calls for one alliance-business record. A caller fills Item, then asks
 * SQLParamters for an Insert, Update, Delete or Filter command. The returned DbParamters holds the
 * procedure name, the parameter names that procedure takes, and values for every field of Item.
 * For Filter, GetFilterFields first turns Item's ID and its SQLEx text into one condition string,
 * sent as @SQLEx. Both methods read Item as it is at call time.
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
    /// 业务层：对应后台AllianceBusiness
    /// </summary>
    public class RDAHSPRAllianceBusiness
    {
        /// <summary>
        /// The one record both methods read. The constructor gives it a new record, so the methods
        /// can run before a caller assigns Item.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRAllianceBusiness mItem;
        public RDAHSPRAllianceBusiness()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRAllianceBusiness();
        }
        /// <summary>
        /// 获取设置属性
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRAllianceBusiness Item
        {
            get { return mItem; }
            // If null is assigned here, the next SQLParamters call throws when it reads mItem's
            // fields.
            set { mItem = value; }
        }

        //创建存储过程
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbFields = new StringBuilder("");
            DbParamters DbParam = new DbParamters();
            string txtFields = "";
            // The switch only picks the procedure and the list of names it takes. The values are
            // added after the switch.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    DbParam.CommandText = "Proc_HSPR_AllianceBusiness_Insert";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    // Insert lists no @ABID, while Update and Delete name the row by @ABID.
                    DbParam.ProcParamters = "@ABName,@ABImgUrl,@ABTelePhone,@ABAddress,@ABLinkMan,@ABMemo";
                    break;
                case DbParamtersEnum.Update:
                    DbParam.CommandText = "Proc_HSPR_AllianceBusiness_Update";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@ABID,@ABName,@ABImgUrl,@ABTelePhone,@ABAddress,@ABLinkMan,@ABMemo";
                    break;
                case DbParamtersEnum.Delete:
                    DbParam.CommandText = "Proc_HSPR_AllianceBusiness_Delete";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@ABID";
                    break;
                case DbParamtersEnum.Filter:
                    DbParam.CommandText = "Proc_HSPR_AllianceBusiness_Filter";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    // Filter is the only case that adds a value inside the switch: the
                    // GetFilterFields text, under SQLEx with 1000.
                    DbParam.ProcParamters = "@SQLEx";
                    //获取搜索条件
                    txtFields = GetFilterFields();
                    DbParam.Add("SQLEx", txtFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // All seven values are added whatever Type was chosen. Delete still receives them all,
            // though its list names only @ABID.
            DbParam.Add("ABID", mItem.ABID, SqlDbType.BigInt);
            DbParam.Add("ABName", mItem.ABName, 100);
            DbParam.Add("ABImgUrl", mItem.ABImgUrl, 100);
            DbParam.Add("ABTelePhone", mItem.ABTelePhone, 100);
            DbParam.Add("ABAddress", mItem.ABAddress, 100);
            DbParam.Add("ABLinkMan", mItem.ABLinkMan, 100);
            DbParam.Add("ABMemo", mItem.ABMemo, 500);

            return DbParam;
        }

        //创建过滤条件
        private string GetFilterFields()
        {
            // Each piece begins with " And" so pieces can be chained. Example: ABID 12 with SQLEx
            // " And ABName like 'A%'" gives " And ABID='12' And ABName like 'A%'". ABID 0 with
            // SQLEx null gives "".
            StringBuilder sbFields = new StringBuilder("");
            if (mItem.ABID != 0)
            {
                sbFields.Append(" And ABID='" + mItem.ABID.ToString() + "'");
            }
            // SQLEx follows the ID term as given, so callers write extra conditions with their own
            // leading " And".
            if (mItem.SQLEx != null)
            {
                sbFields.Append(mItem.SQLEx.ToString());
            }
            return sbFields.ToString();
        }
    }

}
