/*
 * Builds the stored-procedure call for one cost-item row held in Item. SQLParamters maps the
 * requested operation to a procedure name and an @-name list, covering plain writes, a filter,
 * number lookups and duplicate checks. After the switch it adds all 22 columns of Item as typed
 * parameters, so each operation's names are found among them. Filter and GetMaxNum also call
 * GetFilterFields, which builds a condition string from CostID and SQLEx. Item must hold the
 * values an operation names before SQLParamters is called.
 */
using System;
using System.Text;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 表名： TbHSPRCostItem
    /// </summary>
    public class RDAHSPRCostItem
    {
        /// <summary>
        /// Row that both SQLParamters and GetFilterFields read; the constructor fills it with an
        /// empty row so the first call has something to read.
        /// </summary>
        private DBComTables.Charges.TbHSPRCostItem mItem;

        public RDAHSPRCostItem()
        {
            Item = new DBComTables.Charges.TbHSPRCostItem();
        }

        /// <summary>
        /// 属性
        /// </summary>
        public DBComTables.Charges.TbHSPRCostItem Item
        {
            // A null assignment is accepted, after which any SQLParamters call throws on the first
            // field read.
            set { mItem = value; }
            get { return mItem; }
        }
        /// <summary>
        /// 返回 数据库参数 类
        /// </summary>
        /// <param name="Type">用于标示生成SQL参数的类型</param>
        /// <returns>返回 数据库参数 类</returns>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strSQLParamters = new StringBuilder("");
            KernelDev.DataAccess.DbParamters lstDbParamters = new KernelDev.DataAccess.DbParamters();
            string FilterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    lstDbParamters.CommandText = "Proc_HSPR_CostItem_Insert";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update send the same 22 names, and each one matches a column
                    // parameter added after the switch.
                    lstDbParamters.ProcParamters = "@CostID,@CommID,@CostSNum,@CostName,@CostType,@CostGeneType,@CollUnitID,@DueDate,@AccountsSign,@AccountsName,@ChargeCycle,@RoundingNum,@IsBank,@DelinDelay,@DelinRates,@PreCostSign,@Memo,@IsDelete,@SysCostSign,@DuePlotDate,@DelinType,@DelinDay";
                    break;
                case DbParamtersEnum.Update:
                    lstDbParamters.CommandText = "Proc_HSPR_CostItem_Update";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    lstDbParamters.ProcParamters = "@CostID,@CommID,@CostSNum,@CostName,@CostType,@CostGeneType,@CollUnitID,@DueDate,@AccountsSign,@AccountsName,@ChargeCycle,@RoundingNum,@IsBank,@DelinDelay,@DelinRates,@PreCostSign,@Memo,@IsDelete,@SysCostSign,@DuePlotDate,@DelinType,@DelinDay";
                    break;
                case DbParamtersEnum.Delete:
                    lstDbParamters.CommandText = "Proc_HSPR_CostItem_Delete";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete keys the row on CostID alone; the other column parameters are still
                    // added below.
                    lstDbParamters.ProcParamters = "@CostID";
                    break;
                case DbParamtersEnum.Filter:
                    lstDbParamters.CommandText = "Proc_HSPR_CostItem_Filter";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    lstDbParamters.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();

                    // Here @SQLEx is added without the numeric third argument that GetMaxNum
                    // passes below.
                    lstDbParamters.Add("SQLEx", FilterFields);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    lstDbParamters.CommandText = "Proc_HSPR_CostItem_GetMaxNum";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // GetMaxNum sends CommID together with the filter string; CommID is not added
                    // in this case but comes from the column parameters after the switch.
                    lstDbParamters.ProcParamters = "@CommID,@SQLEx";
                    FilterFields = GetFilterFields();

                    lstDbParamters.Add("SQLEx", FilterFields, 1000);
                    break;
                case DbParamtersEnum.GetSNum:
                    lstDbParamters.CommandText = "Proc_HSPR_CostItem_GetSNum";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // GetSNum needs only CommID, which Item must carry when this operation is
                    // requested.
                    lstDbParamters.ProcParamters = "@CommID";
                    break;
                case DbParamtersEnum.CheckSNum:
                    lstDbParamters.CommandText = "Proc_HSPR_CostItem_CheckSNum";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // CheckSNum and CheckName both send CommID and CostID plus the value being
                    // checked, CostSNum or CostName, all read from Item below.
                    lstDbParamters.ProcParamters = "@CommID,@CostID,@CostSNum";
                    break;
                case DbParamtersEnum.CheckName:
                    lstDbParamters.CommandText = "Proc_HSPR_CostItem_CheckName";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    lstDbParamters.ProcParamters = "@CommID,@CostID,@CostName";
                    break;
            }
            // Added for every operation; text columns use a numeric third argument, such as 30 for
            // CostName and 100 for Memo, where numeric columns use a SqlDbType.
            lstDbParamters.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt);
            lstDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            lstDbParamters.Add("CostSNum", Item.CostSNum, System.Data.SqlDbType.Int);
            lstDbParamters.Add("CostName", Item.CostName, 30);
            lstDbParamters.Add("CostType", Item.CostType, System.Data.SqlDbType.SmallInt);
            lstDbParamters.Add("CostGeneType", Item.CostGeneType, System.Data.SqlDbType.SmallInt);
            lstDbParamters.Add("CollUnitID", Item.CollUnitID, System.Data.SqlDbType.BigInt);
            lstDbParamters.Add("DueDate", Item.DueDate, System.Data.SqlDbType.Int);
            lstDbParamters.Add("AccountsSign", Item.AccountsSign, 20);
            lstDbParamters.Add("AccountsName", Item.AccountsName, 30);
            lstDbParamters.Add("ChargeCycle", Item.ChargeCycle, System.Data.SqlDbType.Int);
            lstDbParamters.Add("RoundingNum", Item.RoundingNum, System.Data.SqlDbType.SmallInt);
            lstDbParamters.Add("IsBank", Item.IsBank, System.Data.SqlDbType.SmallInt);
            lstDbParamters.Add("DelinDelay", Item.DelinDelay, System.Data.SqlDbType.Int);
            lstDbParamters.Add("DelinRates", Item.DelinRates, System.Data.SqlDbType.Decimal);
            lstDbParamters.Add("PreCostSign", Item.PreCostSign, 20);
            lstDbParamters.Add("Memo", Item.Memo, 100);
            lstDbParamters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            lstDbParamters.Add("SysCostSign", Item.SysCostSign, 20);
            lstDbParamters.Add("DuePlotDate", Item.DuePlotDate, System.Data.SqlDbType.Int);
            lstDbParamters.Add("DelinType", Item.DelinType, System.Data.SqlDbType.SmallInt);
            lstDbParamters.Add("DelinDay", Item.DelinDay, System.Data.SqlDbType.Int);
            return lstDbParamters;
        }
        /// <summary>
        /// 获取筛选字符串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder strSql = new StringBuilder();
            // A CostID of 0 adds no condition; if SQLEx is also null the filter string is empty.
            if (mItem.CostID != 0)
            {
                // The condition ends with a space, so CostID 7 with SQLEx "And CommID=3" gives "
                // And CostID=7 And CommID=3".
                strSql.Append(" And CostID=" + mItem.CostID + " ");
            }
            //扩展SQL
            if (mItem.SQLEx != null)
            {
                // SQLEx text is copied through unchanged after any CostID condition.
                strSql.Append(mItem.SQLEx.ToString());
            }
            return strSql.ToString();
        }
    }
}
