/*
 * Prepares stored-procedure calls for a payment-configuration record held in Item, covering
 * insert, update, delete and filter. SQLParamters sets the procedure name and parameter names for
 * the operation, then adds Id, CommID and Config from Item; for Filter it also adds a condition
 * string from GetFilterFields. Here a filter can be narrowed by CommID as well as by Id.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 物业缴费设置 RDA
    /// </summary>
    public class RDAHSPRPaymentConfig
    {
        /// <summary>
        /// Record read by both methods at call time; set it through Item before calling
        /// SQLParamters.
        /// </summary>
        private DBComTables.TELTEVIA.TbPaymentConfig mItem;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRPaymentConfig()
        {
            Item = new DBComTables.TELTEVIA.TbPaymentConfig();
        }
        
        /// <summary>
        /// 数据对象
        /// </summary>
        /// <value>The item.</value>
        public DBComTables.TELTEVIA.TbPaymentConfig Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        
        /// <summary>
        /// 根据操作类型形成操作参数
        /// </summary>
        /// <param name="Type">操作类型</param>
        /// <returns></returns>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder sb = new StringBuilder("");
            KernelDev.DataAccess.DbParamters rdbPara = new KernelDev.DataAccess.DbParamters();
            string strFilterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    rdbPara.CommandText = "Proc_HSPR_PaymentConfig_Insert";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@Id,@CommID,@Config";
                    break;
                case DbParamtersEnum.Update:
                    rdbPara.CommandText = "Proc_HSPR_PaymentConfig_Update";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@Id,@CommID,@Config";
                    break;
                case DbParamtersEnum.Delete:
                    rdbPara.CommandText = "Proc_HSPR_PaymentConfig_Delete";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete lists only @Id, though CommID and Config are still added after the
                    // switch.
                    rdbPara.ProcParamters = "@Id";
                    break;
                case DbParamtersEnum.Filter:
                    rdbPara.CommandText = "Proc_HSPR_PaymentConfig_Filter";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@SQLEx";
                    strFilterFields = this.GetFilterFields();
                    // The filter text is added first, then the three field values.
                    rdbPara.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // Id and CommID go as Int; Config uses the numeric overload with 2000, the largest
            // figure in this record.
            rdbPara.Add("Id", Item.Id, SqlDbType.Int);
            rdbPara.Add("CommID", Item.CommID, SqlDbType.Int);
            rdbPara.Add("Config", Item.Config, 2000);
            return rdbPara;
        }

        /// <summary>
        /// 获得过滤条件
        /// </summary>
        /// <returns>过滤条件的SQL</returns>
        private string GetFilterFields()
        {
            System.Text.StringBuilder sb = new StringBuilder("");
            // Each nonzero key adds one clause: Id 0 with CommID 5 gives " And CommID='5'", while
            // Id 3 with CommID 5 gives " And Id='3' And CommID='5'".
            if (mItem.Id != 0)
            {
                sb.Append(" And Id='" + mItem.Id.ToString() + "'");
            }
            if (mItem.CommID != 0)
            {
                // Columns are unqualified here, unlike the table-prefixed keys in the patrol
                // classes.
                sb.Append(" And CommID='" + mItem.CommID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx comes last, after both key clauses, and is appended unchanged.
                sb.Append(mItem.SQLEx.ToString());
            }
            return sb.ToString();
        }


    }
}
