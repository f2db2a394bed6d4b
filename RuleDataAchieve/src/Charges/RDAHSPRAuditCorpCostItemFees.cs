/*
 * Prepares stored-procedure calls for one audit cost-item-fees record held in Item. SQLParamters
 * chooses the procedure and parameter-name list for the operation, then adds the record's four
 * fields: AuditID, OrderId, AuditType and RoleCode. Filter and GetMaxNum first add a condition
 * string that GetFilterFields builds from AuditID and Item.SQLEx. GetSNum is keyed on AuditType.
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
    public class RDAHSPRAuditCorpCostItemFees
    {
        private TbHSPRAuditCorpCostItemFees mItem;

        public RDAHSPRAuditCorpCostItemFees()
        {
            // Starts with an empty record, so the four fields are sent at their defaults until the
            // caller sets them.
            Item = new TbHSPRAuditCorpCostItemFees();
        }

        public TbHSPRAuditCorpCostItemFees Item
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
                    mPorc.CommandText = "Proc_HSPR_AuditCorpCostItemFees_Insert";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share the same four-name list.
                    mPorc.ProcParamters = "@AuditID,@OrderId,@AuditType,@RoleCode";
                    break;
                case DbParamtersEnum.Update:
                    mPorc.CommandText = "Proc_HSPR_AuditCorpCostItemFees_Update";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    mPorc.ProcParamters = "@AuditID,@OrderId,@AuditType,@RoleCode";
                    break;
                case DbParamtersEnum.Delete:
                    mPorc.CommandText = "Proc_HSPR_AuditCorpCostItemFees_Delete";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    // Delete picks the row by AuditID alone.
                    mPorc.ProcParamters = "@AuditID";
                    break;
                case DbParamtersEnum.Filter:
                    mPorc.CommandText = "Proc_HSPR_AuditCorpCostItemFees_Filter";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    mPorc.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // Filter and GetMaxNum add the same condition text, and neither names @CommID.
                    mPorc.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    mPorc.CommandText = "Proc_HSPR_AuditCorpCostItemFees_GetMaxNum";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    mPorc.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    mPorc.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.GetSNum:
                    mPorc.CommandText = "Proc_HSPR_AuditCorpCostItemFees_GetSNum";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    // GetSNum names only @AuditType. The sibling cost-item classes key this call
                    // on CorpCostID instead.
                    mPorc.ProcParamters = "@AuditType";
                    break;
            }
            // All four fields are added for every operation, after any filter text.
            mPorc.Add("AuditID", Item.AuditID, System.Data.SqlDbType.BigInt); //明细ID
            mPorc.Add("OrderId", Item.OrderId, System.Data.SqlDbType.Int); //序号
            mPorc.Add("AuditType", Item.AuditType, System.Data.SqlDbType.SmallInt); //账户类型 租金1调整2押金3物业管理费4补差价7能耗协议费8
            mPorc.Add("RoleCode", Item.RoleCode, 20); //操作员代码
            return mPorc;
        }
        //生成查询字段
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            if (mItem.AuditID != 0)
            {
                // AuditID 3 gives " And AuditID =3", unquoted; a zero AuditID adds nothing.
                sb.Append(" And AuditID =" + mItem.AuditID.ToString());
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended as it is, so AuditID 3 with SQLEx " And RoleCode='A'" gives "
                // And AuditID =3 And RoleCode='A'".
                sb.Append(mItem.SQLEx.ToString());
            }
            return sb.ToString();
        }
    }
}
