/*
 * Builds the stored-procedure call for one charge-standard row held in Item. SQLParamters maps the
 * requested operation to a procedure and @-name list for writes, a delete, a filter and two number
 * lookups. Filter and GetMaxNum call GetFilterFields, which turns StanID and SQLEx into the @SQLEx
 * condition string. After the switch all 22 columns of Item are added as typed parameters for any
 * operation, so Item must hold the values the chosen list names.
 */
using System;
using System.Text;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 表名： TbHSPRCostStandard 描述： 收费标准表 
    /// </summary>
    public class RDAHSPRCostStandard
    {
        /// <summary>
        /// Row read by SQLParamters and GetFilterFields; the constructor starts it as an empty row.
        /// </summary>
        private DBComTables.Charges.TbHSPRCostStandard mItem;

        public RDAHSPRCostStandard()
        {
            Item = new DBComTables.Charges.TbHSPRCostStandard();
        }

        /// <summary>
        /// 属性
        /// </summary>
        public DBComTables.Charges.TbHSPRCostStandard Item
        {
            // Null is accepted; the next SQLParamters call then throws on the first field it
            // reads.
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
                    lstDbParamters.CommandText = "Proc_HSPR_CostStandard_Insert";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update send the same 22 names, each matched by a column parameter
                    // added after the switch.
                    lstDbParamters.ProcParamters = "@StanID,@CommID,@CostID,@StanSign,@StanName,@StanExplain,@StanFormula,@StanAmount,@StanStartDate,@StanEndDate,@IsCondition,@ConditionField,@DelinRates,@DelinDelay,@IsDelete,@IsStanRange,@ChargeCycle,@ManageFeesStyle,@ManageFeesAmount,@AmountRounded,@DelinType,@DelinDay";
                    break;
                case DbParamtersEnum.Update:
                    lstDbParamters.CommandText = "Proc_HSPR_CostStandard_Update";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    lstDbParamters.ProcParamters = "@StanID,@CommID,@CostID,@StanSign,@StanName,@StanExplain,@StanFormula,@StanAmount,@StanStartDate,@StanEndDate,@IsCondition,@ConditionField,@DelinRates,@DelinDelay,@IsDelete,@IsStanRange,@ChargeCycle,@ManageFeesStyle,@ManageFeesAmount,@AmountRounded,@DelinType,@DelinDay";
                    break;
                case DbParamtersEnum.Delete:
                    lstDbParamters.CommandText = "Proc_HSPR_CostStandard_Delete";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete keys the row on StanID only; every column value is still added below.
                    lstDbParamters.ProcParamters = "@StanID";
                    break;
                case DbParamtersEnum.Filter:
                    lstDbParamters.CommandText = "Proc_HSPR_CostStandard_Filter";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    lstDbParamters.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();

                    lstDbParamters.Add("SQLEx", FilterFields, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    lstDbParamters.CommandText = "Proc_HSPR_CostStandard_GetMaxNum";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // GetMaxNum sends CommID and the filter string; CommID comes from the column
                    // parameters added after the switch.
                    lstDbParamters.ProcParamters = "@CommID,@SQLEx";
                    FilterFields = GetFilterFields();

                    lstDbParamters.Add("SQLEx", FilterFields, 1000);
                    break;
                case DbParamtersEnum.GetSNum:
                    lstDbParamters.CommandText = "Proc_HSPR_CostStandard_GetSNum";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // GetSNum needs only CommID, which Item must carry before this operation is
                    // requested.
                    lstDbParamters.ProcParamters = "@CommID";
                    break;
            }
            // Added for every operation; text columns such as StanName use a numeric third
            // argument where numeric columns use a SqlDbType.
            lstDbParamters.Add("StanID", Item.StanID, System.Data.SqlDbType.BigInt);
            lstDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            lstDbParamters.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt);
            lstDbParamters.Add("StanSign", Item.StanSign, 20);
            lstDbParamters.Add("StanName", Item.StanName, 30);
            lstDbParamters.Add("StanExplain", Item.StanExplain, 30);
            lstDbParamters.Add("StanFormula", Item.StanFormula, 20);
            lstDbParamters.Add("StanAmount", Item.StanAmount, System.Data.SqlDbType.Decimal);
            lstDbParamters.Add("StanStartDate", Item.StanStartDate, System.Data.SqlDbType.DateTime);
            lstDbParamters.Add("StanEndDate", Item.StanEndDate, System.Data.SqlDbType.DateTime);
            lstDbParamters.Add("IsCondition", Item.IsCondition, System.Data.SqlDbType.SmallInt);
            lstDbParamters.Add("ConditionField", Item.ConditionField, 20);
            lstDbParamters.Add("DelinRates", Item.DelinRates, System.Data.SqlDbType.Decimal);
            lstDbParamters.Add("DelinDelay", Item.DelinDelay, System.Data.SqlDbType.Int);
            lstDbParamters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            lstDbParamters.Add("IsStanRange", Item.IsStanRange, System.Data.SqlDbType.SmallInt);
            lstDbParamters.Add("ChargeCycle", Item.ChargeCycle, System.Data.SqlDbType.Int);
            lstDbParamters.Add("ManageFeesStyle", Item.ManageFeesStyle, System.Data.SqlDbType.SmallInt);
            lstDbParamters.Add("ManageFeesAmount", Item.ManageFeesAmount, System.Data.SqlDbType.Decimal);
            // AmountRounded goes as Decimal, like StanAmount and ManageFeesAmount, while
            // ManageFeesStyle goes as SmallInt.
            lstDbParamters.Add("AmountRounded", Item.AmountRounded, System.Data.SqlDbType.Decimal);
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
            // StanID 0 adds no condition; with SQLEx null as well the filter string is empty.
            if (mItem.StanID != 0)
            {
                // The value is quoted: StanID 15 gives " And StanID='15'".
                strSql.Append(" And StanID='" + mItem.StanID + "'");
            }
            //扩展SQL
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended unchanged, so StanID 15 with SQLEx " And CommID=3" gives " And
                // StanID='15' And CommID=3".
                strSql.Append(mItem.SQLEx.ToString());
            }
            return strSql.ToString();
        }
    }
}
