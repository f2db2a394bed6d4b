/*
 * Prepares stored-procedure calls for one charge-item record in Item, including lookups over codes
 * whose prefix marks their parent. SQLParamters first measures CostCode, then selects the
 * procedure and parameter list for the requested operation. The operations are plain insert,
 * update and delete; Filter and GetMaxNum with SQLEx from GetFilterFields; CostSNum and CostName
 * checks; and a child-node query whose SQLEx is built from CostCode alone. After the switch it
 * adds all twenty-nine column values from Item, whatever the operation.
 */
using System;
using System.Linq;
using System.Text;

using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Charges;


namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// Each instance wraps one record. To use it for another record, assign Item or change its
    /// fields before the next SQLParamters call.
    /// </summary>
    public class RDAHSPRCorpCostItem
    {
        TbHSPRCorpCostItem mItem;

        /// <summary>
        /// 初始化 RDAHSPRCorpCostItem 的实例
        /// </summary>
        public RDAHSPRCorpCostItem()
        {
            Item = new TbHSPRCorpCostItem();
        }

        /// <summary>
        /// 获取或设置 租金收费科目(Tb_HSPR_CorpCostItem)实例
        /// </summary>
        public TbHSPRCorpCostItem Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 获取 租金收费科目(Tb_HSPR_CorpCostItem)Sql参数类
        /// </summary>
        /// <param name="Type">SQL参数类型</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder BusWhere = new StringBuilder("");
            StringBuilder BusWhere1 = new StringBuilder("");
            DbParamters DbHelperParms = new DbParamters();

            string FilterFields = "";
            // InputMaxLength is the length of the parent code and InputLength the length a direct
            // child code must have. Only the GetTreeNodeMaxChildNum case uses them.
            int InputLength = 0;
            int InputMaxLength = 0;
            // A null CostCode counts as length 0 instead of throwing on Length.
            if (Item.CostCode == null)
            {
                InputMaxLength = 0;
            }
            else
            {
                InputMaxLength = Item.CostCode.Length;
            }
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostItem_Insert";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@CorpCostID,@CostCode,@CostSNum,@CostName,@CostType,@CostGeneType,@CollUnitID,@DueDate,@AccountsSign,@AccountsName,@ChargeCycle,@RoundingNum,@IsBank,@DelinDelay,@DelinRates,@PreCostSign,@Memo,@IsDelete,@IsTreeRoot,@SysCostSign,@DuePlotDate,@CostBigType,@DelinType,@DelinDay,@IsSealed,@BillType,@BillCode,@MaxDelinRate,@IsRealEstateLeasing";
                    break;
                case DbParamtersEnum.Update:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostItem_Update";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@CorpCostID,@CostCode,@CostSNum,@CostName,@CostType,@CostGeneType,@CollUnitID,@DueDate,@AccountsSign,@AccountsName,@ChargeCycle,@RoundingNum,@IsBank,@DelinDelay,@DelinRates,@PreCostSign,@Memo,@IsDelete,@IsTreeRoot,@SysCostSign,@DuePlotDate,@CostBigType,@DelinType,@DelinDay,@IsSealed,@BillType,@BillCode,@MaxDelinRate,@IsRealEstateLeasing";
                    break;
                case DbParamtersEnum.Delete:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostItem_Delete";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@CorpCostID";
                    break;
                case DbParamtersEnum.Filter:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostItem_Filter";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();
                    // Filter and GetMaxNum share the same SQLEx text from GetFilterFields; only
                    // the procedure name differs.
                    DbHelperParms.Add("SQLEx", FilterFields, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostItem_GetMaxNum";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();
                    DbHelperParms.Add("SQLEx", FilterFields, 1000);
                    break;
                case DbParamtersEnum.GetSNum:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostItem_GetSNum";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    // GetSNum passes an empty parameter list, yet the column values below are
                    // still added.
                    DbHelperParms.ProcParamters = "";
                    break;
                case DbParamtersEnum.CheckSNum:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostItem_CheckSNum";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    // CheckSNum and CheckName each list CorpCostID next to the value being tested.
                    // Both values come from the column parameters added after the switch.
                    DbHelperParms.ProcParamters = "@CorpCostID,@CostSNum";
                    break;
                case DbParamtersEnum.CheckName:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostItem_CheckName";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@CorpCostID,@CostName";
                    break;
                case DbParamtersEnum.GetTreeNodeMaxChildNum:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostItem_GetMaxChildNum";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@SQLEx";
                    // A direct child is taken to be four characters longer than its parent.
                    // Example: CostCode "0102" gives InputMaxLength 4 and InputLength 8, so the
                    // text is " And (SUBSTRING(CostCode,1,4) = '0102') AND (LEN(CostCode) = 8)".
                    // With a null CostCode, the length test becomes 4.
                    InputLength = InputMaxLength + 4;
                    // Single quotes in CostCode are doubled so the code stays inside its SQL
                    // string literal; for example, a'b becomes a''b. Unlike Filter, this case
                    // ignores CorpCostID and Item.SQLEx.
                    FilterFields =
                           " And (SUBSTRING(CostCode,1," + InputMaxLength.ToString() + ") = '" + (Item.CostCode ?? "").Replace("'", "''") +
                           "') AND (LEN(CostCode) = " + InputLength.ToString() + ")";
                    BusWhere1.Append(FilterFields);
                    DbHelperParms.Add("SQLEx", BusWhere1.ToString(), 1000);
                    break;
            }
            // Every Type gets these parameters. Most strings carry a length: 20 for codes and
            // signs, 30 for names, 100 for Memo. BillType and BillCode are instead given
            // SqlDbType.NVarChar and no length.
            DbHelperParms.Add("CorpCostID", Item.CorpCostID, System.Data.SqlDbType.BigInt);
            DbHelperParms.Add("CostCode", Item.CostCode, 20);
            DbHelperParms.Add("CostSNum", Item.CostSNum, System.Data.SqlDbType.Int);
            DbHelperParms.Add("CostName", Item.CostName, 30);
            DbHelperParms.Add("CostType", Item.CostType, System.Data.SqlDbType.SmallInt);
            DbHelperParms.Add("CostGeneType", Item.CostGeneType, System.Data.SqlDbType.SmallInt);
            DbHelperParms.Add("CollUnitID", Item.CollUnitID, System.Data.SqlDbType.BigInt);
            DbHelperParms.Add("DueDate", Item.DueDate, System.Data.SqlDbType.Int);
            DbHelperParms.Add("AccountsSign", Item.AccountsSign, 20);
            DbHelperParms.Add("AccountsName", Item.AccountsName, 30);
            DbHelperParms.Add("ChargeCycle", Item.ChargeCycle, System.Data.SqlDbType.Int);
            DbHelperParms.Add("RoundingNum", Item.RoundingNum, System.Data.SqlDbType.SmallInt);
            DbHelperParms.Add("IsBank", Item.IsBank, System.Data.SqlDbType.SmallInt);
            DbHelperParms.Add("DelinDelay", Item.DelinDelay, System.Data.SqlDbType.Int);
            DbHelperParms.Add("DelinRates", Item.DelinRates, System.Data.SqlDbType.Decimal);
            DbHelperParms.Add("PreCostSign", Item.PreCostSign, 20);
            DbHelperParms.Add("Memo", Item.Memo, 100);
            DbHelperParms.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            DbHelperParms.Add("IsTreeRoot", Item.IsTreeRoot , System.Data.SqlDbType.SmallInt);
            DbHelperParms.Add("SysCostSign", Item.SysCostSign, 20);
            DbHelperParms.Add("DuePlotDate", Item.DuePlotDate, System.Data.SqlDbType.Int);
            DbHelperParms.Add("CostBigType", Item.CostBigType, System.Data.SqlDbType.SmallInt);
            DbHelperParms.Add("DelinType", Item.DelinType, System.Data.SqlDbType.SmallInt);
            DbHelperParms.Add("DelinDay", Item.DelinDay, System.Data.SqlDbType.Int);
            DbHelperParms.Add("IsSealed", Item.IsSealed, System.Data.SqlDbType.SmallInt);
            DbHelperParms.Add("BillType", Item.BillType, System.Data.SqlDbType.NVarChar);
            DbHelperParms.Add("BillCode", Item.BillCode, System.Data.SqlDbType.NVarChar);
            DbHelperParms.Add("MaxDelinRate", Item.MaxDelinRate, System.Data.SqlDbType.Decimal);
            DbHelperParms.Add("IsRealEstateLeasing", Item.IsRealEstateLeasing, System.Data.SqlDbType.SmallInt);
            
            return DbHelperParms;
        }
        /// <summary>
        /// 获得查询函数 租金收费科目(Tb_HSPR_CorpCostItem)数据列表
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder BusWhere = new StringBuilder("");
            // Adds the key test only when CorpCostID is non-zero, and ends it with a space.
            // Example: CorpCostID 9 with SQLEx "And IsDelete=0" gives " And CorpCostID=9 And
            // IsDelete=0". A zero key with a null SQLEx gives an empty string.
            if (mItem.CorpCostID != 0)
            {
                BusWhere.Append(" And CorpCostID=" + mItem.CorpCostID.ToString() + " ");
            }
            if (mItem.SQLEx != null)
            {
                // Anything in SQLEx follows verbatim and must supply its own connector.
                BusWhere.Append(mItem.SQLEx.ToString());
            }
            return BusWhere.ToString();
        }
    }
}
