/*
 * Prepares stored-procedure calls for one audit cost-item record held in Item. SQLParamters maps
 * the operation to a procedure name and parameter-name list, then adds all seven record fields.
 * Filter and GetMaxNum also carry a condition string from GetFilterFields, built from AuditID and
 * Item.SQLEx; GetSNum names CorpCostID only. The switch has no default branch, so an operation
 * without a case leaves the name and list unset while the fields are still added.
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
    public class RDAHSPRAuditCorpCostItem
    {
        private TbHSPRAuditCorpCostItem mItem;

        public RDAHSPRAuditCorpCostItem()
        {
            // Gives the class a record from the start, so Item can be read or filled without
            // assigning one first.
            Item = new TbHSPRAuditCorpCostItem();
        }

        public TbHSPRAuditCorpCostItem Item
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
                    mPorc.CommandText = "Proc_HSPR_AuditCorpCostItem_Insert";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    // Insert lists @AuditType, but the Update list below ends at @IsRoot.
                    // AuditType is therefore named only when inserting.
                    mPorc.ProcParamters = "@AuditID,@OrderId,@CorpCostID,@CostCode,@RoleCode,@IsRoot,@AuditType";
                    break;
                case DbParamtersEnum.Update:
                    mPorc.CommandText = "Proc_HSPR_AuditCorpCostItem_Update";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    mPorc.ProcParamters = "@AuditID,@OrderId,@CorpCostID,@CostCode,@RoleCode,@IsRoot";
                    break;
                case DbParamtersEnum.Delete:
                    mPorc.CommandText = "Proc_HSPR_AuditCorpCostItem_Delete";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    mPorc.ProcParamters = "@AuditID";
                    break;
                case DbParamtersEnum.Filter:
                    mPorc.CommandText = "Proc_HSPR_AuditCorpCostItem_Filter";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    mPorc.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    mPorc.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    mPorc.CommandText = "Proc_HSPR_AuditCorpCostItem_GetMaxNum";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum here names only @SQLEx and has no @CommID, unlike the receipts
                    // class.
                    mPorc.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    mPorc.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.GetSNum:
                    mPorc.CommandText = "Proc_HSPR_AuditCorpCostItem_GetSNum";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    // GetSNum takes CorpCostID alone and adds no filter text.
                    mPorc.ProcParamters = "@CorpCostID";
                    break;
            }
            // The field parameters are added after the switch for every operation, including
            // Delete and GetSNum.
            mPorc.Add("AuditID", Item.AuditID, System.Data.SqlDbType.BigInt); //明细ID
            mPorc.Add("OrderId", Item.OrderId, System.Data.SqlDbType.Int); //序号
            mPorc.Add("CorpCostID", Item.CorpCostID, System.Data.SqlDbType.BigInt); //费用设置ID
            mPorc.Add("CostCode", Item.CostCode, 40); //费用设置编号
            mPorc.Add("RoleCode", Item.RoleCode, 20); //操作员代码
            mPorc.Add("IsRoot", Item.IsRoot, System.Data.SqlDbType.SmallInt); //是否溯源 1是0否
            mPorc.Add("AuditType", Item.AuditType, System.Data.SqlDbType.SmallInt); //账户类型 租金1调整2押金3物业管理费4补差价7能耗协议费8
            return mPorc;
        }
        //生成查询字段
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            if (mItem.AuditID != 0)
            {
                // The ID is unquoted and has a space before the equals sign: AuditID 8 gives " And
                // AuditID =8".
                sb.Append(" And AuditID =" + mItem.AuditID.ToString());
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended directly after the ID clause. With AuditID 0 and a null SQLEx
                // the method returns an empty string.
                sb.Append(mItem.SQLEx.ToString());
            }
            return sb.ToString();
        }
    }
}
