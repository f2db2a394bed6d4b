/*
 * Builds stored-procedure call descriptions for operation-help entries. These procedures use the
 * Proc_System_ prefix instead of the Proc_Sys_ prefix used by the other record types here.
 * SQLParamters sets the procedure and parameter names for the command type, then adds every field
 * of Item. For Filter, GetFilterFields combines an IID match with SQLEx.
 */
using KernelDev.DataAccess;
using System;
using System.Text;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    /// 数据访问层：操作帮助
    /// </summary>
    public class RDSysmOperatorHelp
    {
        // 操作帮助数据集对象。
        private DBComTables.Sys.TbSysOperatorHelp mItem;

        /// <summary>
        /// 数据访问层：操作帮助类构造函数
        /// </summary>
        public RDSysmOperatorHelp()
        {
            // The empty record keeps Item usable before the caller assigns one.
            Item = new DBComTables.Sys.TbSysOperatorHelp();
        }

        /// <summary>
        /// 获取或设置操作帮助数据集对象
        /// </summary>
        public DBComTables.Sys.TbSysOperatorHelp Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 功能：根据指令类型获取对应的存储指令和参数
        /// </summary>
        /// <param name="Type">指令的类型</param>
        /// <returns>返回对应的数据存储的指令和参数</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters rValue = new DbParamters();
            string strWhere = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    rValue.CommandText = "Proc_System_OperatorHelp_Insert";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert has no @IID. Update and Delete use @IID to identify the entry.
                    rValue.ProcParamters = "@OperType,@Title,@Content,@OperTime,@IsDelete,@SNum,@SType";
                    break;

                case DbParamtersEnum.Update:
                    rValue.CommandText = "Proc_System_OperatorHelp_Update";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@IID,@OperType,@Title,@Content,@OperTime,@IsDelete,@SNum,@SType";
                    break;

                case DbParamtersEnum.Delete:
                    rValue.CommandText = "Proc_System_OperatorHelp_Delete";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@IID";
                    break;

                case DbParamtersEnum.Filter:
                    rValue.CommandText = "Proc_System_OperatorHelp_Filter";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    rValue.Add("SQLEx", strWhere, 1000);
                    break;

                // UpdateState sets no procedure, so only the field parameters are returned.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // These eight parameters are added for every command type. Content goes as NText, and
            // OperType and IsDelete go as SmallInt.
            rValue.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            rValue.Add("OperType", Item.OperType, System.Data.SqlDbType.SmallInt);
            rValue.Add("Title", Item.Title, 50);
            rValue.Add("Content", Item.Content, System.Data.SqlDbType.NText);
            rValue.Add("OperTime", Item.OperTime, System.Data.SqlDbType.DateTime);
            rValue.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            rValue.Add("SNum", Item.SNum, System.Data.SqlDbType.Int);
            rValue.Add("SType", Item.SType, 50);

            return rValue;
        }

        /// <summary>
        /// 获取过滤字段
        /// </summary>
        /// <returns>返回过滤字段</returns>
        private string GetFilterFields()
        {
            StringBuilder sbSQL = new StringBuilder("");
            // A nonzero IID gives a quoted condition, for example 7 gives " And IID='7'". Zero
            // means no key condition, and SQLEx, if set, is appended afterwards.
            if (mItem.IID != 0)
            {
                sbSQL.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                sbSQL.Append(mItem.SQLEx.ToString());
            }

            return sbSQL.ToString();
        }
    }
}
