/*
 * Builds the stored-procedure call for one charge-standard condition row held in Item.
 * SQLParamters picks the procedure and its @-name list for Insert, Update, Delete or Filter, then
 * adds all six columns of Item as typed parameters for any operation. Filter first calls
 * GetFilterFields, which joins an IID condition and the free SQLEx text into @SQLEx. Item must be
 * non-null before the call; the constructor supplies an empty row.
 */
using System;
using System.Text;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 表名： TbHSPRCostStanCondition 描述： 收费标准条件表 
    /// </summary>
    public class RDAHSPRCostStanCondition
    {
        /// <summary>
        /// Row read by SQLParamters and GetFilterFields; replacing it through Item changes what
        /// both produce.
        /// </summary>
        private DBComTables.Charges.TbHSPRCostStanCondition mItem;

        public RDAHSPRCostStanCondition()
        {
            Item = new DBComTables.Charges.TbHSPRCostStanCondition();
        }

        /// <summary>
        /// 属性
        /// </summary>
        public DBComTables.Charges.TbHSPRCostStanCondition Item
        {
            // Null is accepted and makes the next SQLParamters call throw when it reads the row.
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
                    lstDbParamters.CommandText = "Proc_HSPR_CostStanCondition_Insert";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update send the same six names, each matched by a column
                    // parameter added after the switch.
                    lstDbParamters.ProcParamters = "@IID,@StanID,@StartCondition,@EndCondition,@CondStanAmount,@IsFix";
                    break;
                case DbParamtersEnum.Update:
                    lstDbParamters.CommandText = "Proc_HSPR_CostStanCondition_Update";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    lstDbParamters.ProcParamters = "@IID,@StanID,@StartCondition,@EndCondition,@CondStanAmount,@IsFix";
                    break;
                case DbParamtersEnum.Delete:
                    lstDbParamters.CommandText = "Proc_HSPR_CostStanCondition_Delete";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete keys the row on IID only, though all column values are still added.
                    lstDbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    lstDbParamters.CommandText = "Proc_HSPR_CostStanCondition_Filter";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    lstDbParamters.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();

                    // The filter string is added inside the case, ahead of the column parameters,
                    // with a numeric third argument of 1000.
                    lstDbParamters.Add("SQLEx", FilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Runs for every operation, including UpdateState, which sets no command text;
            // StartCondition, EndCondition and CondStanAmount go as Decimal.
            lstDbParamters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            lstDbParamters.Add("StanID", Item.StanID, System.Data.SqlDbType.BigInt);
            lstDbParamters.Add("StartCondition", Item.StartCondition, System.Data.SqlDbType.Decimal);
            lstDbParamters.Add("EndCondition", Item.EndCondition, System.Data.SqlDbType.Decimal);
            lstDbParamters.Add("CondStanAmount", Item.CondStanAmount, System.Data.SqlDbType.Decimal);
            lstDbParamters.Add("IsFix", Item.IsFix, System.Data.SqlDbType.SmallInt);
            return lstDbParamters;
        }
        /// <summary>
        /// 获取筛选字符串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder strSql = new StringBuilder();
            // IID 0 adds nothing. Here the value is written inside quotes: IID 12 gives " And
            // IID='12'".
            if (mItem.IID != 0)
            {
                strSql.Append(" And IID='" + mItem.IID + "'");
            }
            //扩展SQL
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended as given, so with IID 12 and SQLEx " And StanID=4" the result
                // is " And IID='12' And StanID=4".
                strSql.Append(mItem.SQLEx.ToString());
            }
            return strSql.ToString();
        }
    }
}
