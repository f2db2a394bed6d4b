/*
 * Prepares stored-procedure calls for one fee-audit batch record held in Item. The record carries
 * the audit type, the creator, the generation range, year and month values, and the audit status.
 * SQLParamters picks the procedure and parameter-name list for the operation, then adds all
 * seventeen record fields. Filter and GetMaxNum first add a condition string that GetFilterFields
 * builds from AuditID and Item.SQLEx. DeleteMain calls a separate procedure that names only
 * CommID.
 */
using System;
using System.Linq;
using System.Text;
using DBComTables.Charges;
using KernelDev.DataAccess;
using System.Data;
using System.Data.SqlClient;

namespace RuleDataAchieve.Charges
{
    public class RDAHSPRAuditingFees
    {
        private TbHSPRAuditingFees mItem;

        public RDAHSPRAuditingFees()
        {
            // Starts from an empty record, so fields the caller leaves unset are sent at their
            // defaults.
            Item = new TbHSPRAuditingFees();
        }

        public TbHSPRAuditingFees Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }
        //填充参数
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters mPorc = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mPorc.CommandText = "Proc_HSPR_AuditingFees_Insert";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share one name list. Besides CreYear and CreMonth, it
                    // includes the pairs CreYear1/CreMonth1 and CreYear2/CreMonth2.
                    mPorc.ProcParamters = "@AuditID,@CommID,@AuditType,@BCreUserCode,@BCreDate,@BCreRange,@CreYear,@CreMonth,@CostID,@AuditUserCode,@AuditDate,@IsAuditing,@CreateType,@CreYear1,@CreMonth1,@CreYear2,@CreMonth2";
                    break;
                case DbParamtersEnum.Update:
                    mPorc.CommandText = "Proc_HSPR_AuditingFees_Update";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    mPorc.ProcParamters = "@AuditID,@CommID,@AuditType,@BCreUserCode,@BCreDate,@BCreRange,@CreYear,@CreMonth,@CostID,@AuditUserCode,@AuditDate,@IsAuditing,@CreateType,@CreYear1,@CreMonth1,@CreYear2,@CreMonth2";
                    break;
                case DbParamtersEnum.Delete:
                    mPorc.CommandText = "Proc_HSPR_AuditingFees_Delete";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    // Delete picks one batch by AuditID.
                    mPorc.ProcParamters = "@AuditID";
                    break;
                case DbParamtersEnum.Filter:
                    mPorc.CommandText = "Proc_HSPR_AuditingFees_Filter";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    mPorc.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    mPorc.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    mPorc.CommandText = "Proc_HSPR_AuditingFees_GetMaxNum";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum sends CommID together with the same condition text that Filter
                    // uses.
                    mPorc.ProcParamters = "@CommID,@SQLEx";
                    SQLEx = GetFilterFields();
                    mPorc.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.DeleteMain:
                    mPorc.CommandText = "Proc_HSPR_AuditingFees_DelHis";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    // DeleteMain's only named input is CommID rather than AuditID, so the call is
                    // scoped to a project value and not to one batch ID.
                    mPorc.ProcParamters = "@CommID";
                    break;
                // Any other operation sets no procedure name but still receives the field
                // parameters below.
                default:
                    break;
            }
            // These adds run for every operation, including DeleteMain and Delete.
            mPorc.Add("AuditID", Item.AuditID, System.Data.SqlDbType.BigInt); //明细ID
            mPorc.Add("CommID", Item.CommID, System.Data.SqlDbType.Int); //项目ID
            mPorc.Add("AuditType", Item.AuditType, System.Data.SqlDbType.SmallInt); //账单类型 租金1调整2押金3物业管理费4补差价7能耗协议费
            mPorc.Add("BCreUserCode", Item.BCreUserCode, 20); //生成人代码
            mPorc.Add("BCreDate", Item.BCreDate, System.Data.SqlDbType.DateTime); //生成日期
            mPorc.Add("BCreRange", Item.BCreRange, 500); //生成范围
            mPorc.Add("CreYear", Item.CreYear, System.Data.SqlDbType.Int); //生成年
            mPorc.Add("CreMonth", Item.CreMonth, System.Data.SqlDbType.Int); //生成月
            mPorc.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt); //费用性质ID
            mPorc.Add("AuditUserCode", Item.AuditUserCode, 20); //审核人代码
            mPorc.Add("AuditDate", Item.AuditDate, System.Data.SqlDbType.DateTime); //审核日期
            mPorc.Add("IsAuditing", Item.IsAuditing, System.Data.SqlDbType.SmallInt); //是否审核1已审核0未审核
            // The two extra year-month pairs are plain Int parameters, like CreYear and CreMonth.
            mPorc.Add("CreYear1", Item.CreYear1, System.Data.SqlDbType.Int); //年1
            mPorc.Add("CreMonth1", Item.CreMonth1, System.Data.SqlDbType.Int); //月1
            mPorc.Add("CreYear2", Item.CreYear2, System.Data.SqlDbType.Int); //年2
            mPorc.Add("CreMonth2", Item.CreMonth2, System.Data.SqlDbType.Int); //月2
            // CreateType is added last, although it comes before CreYear1 in the name lists above.
            mPorc.Add("CreateType", Item.CreateType, System.Data.SqlDbType.SmallInt); //费用生成类型1租金生成2费用生成
            return mPorc;
        }
        //生成查询字段
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            if (mItem.AuditID != 0)
            {
                // Like the receipts class, the ID is quoted: AuditID 12 gives " And AuditID='12'".
                sb.Append(" And AuditID='" + mItem.AuditID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended directly, so AuditID 12 with SQLEx " And CommID=5" gives " And
                // AuditID='12' And CommID=5". A zero ID with a null SQLEx gives "".
                sb.Append(mItem.SQLEx.ToString());
            }
            return sb.ToString();
        }
    }
}
