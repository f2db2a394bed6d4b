/*
 * Builds the stored-procedure call for one charge-standard setting row held in Item. SQLParamters
 * maps the requested operation to a procedure: writes, a delete, two filter forms, auditing or
 * cancelling one row by IID, and auditing every row a filter matches. Filter, SearchFilter and
 * AllAuditing call GetFilterFields to make the @SQLEx string from IID and SQLEx. After the switch
 * all 17 columns of Item are added as typed parameters whatever the operation, so Item must hold
 * the values the chosen list names.
 */
using System;
using System.Text;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 表名： TbHSPRCostStanSetting
    /// </summary>
    public class RDAHSPRCostStanSetting
    {
        /// <summary>
        /// Row read by SQLParamters and GetFilterFields; the constructor starts it empty.
        /// </summary>
        private DBComTables.Charges.TbHSPRCostStanSetting mItem;

        public RDAHSPRCostStanSetting()
        {
            Item = new DBComTables.Charges.TbHSPRCostStanSetting();
        }

        /// <summary>
        /// 属性
        /// </summary>
        public DBComTables.Charges.TbHSPRCostStanSetting Item
        {
            // Null is accepted, and a later SQLParamters call then throws on the first field read.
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
                    lstDbParamters.CommandText = "Proc_HSPR_CostStanSetting_Insert";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update send the same 17 names, each matched by a column parameter
                    // added after the switch.
                    lstDbParamters.ProcParamters = "@IID,@CommID,@CustID,@RoomID,@StanID,@IsInherit,@CostID,@HandID,@MeterSign,@FeesEndDate,@SetBeginDate,@SetEndDate,@CalcArea,@ChargeCycle,@CalcBeginDate,@PayType,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    lstDbParamters.CommandText = "Proc_HSPR_CostStanSetting_Update";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    lstDbParamters.ProcParamters = "@IID,@CommID,@CustID,@RoomID,@StanID,@IsInherit,@CostID,@HandID,@MeterSign,@FeesEndDate,@SetBeginDate,@SetEndDate,@CalcArea,@ChargeCycle,@CalcBeginDate,@PayType,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    lstDbParamters.CommandText = "Proc_HSPR_CostStanSetting_Delete";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    lstDbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    lstDbParamters.CommandText = "Proc_HSPR_CostStanSetting_Filter";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    lstDbParamters.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();

                    // Filter and AllAuditing add the filter string with 4000 as the numeric third
                    // argument, SearchFilter with 1000.
                    lstDbParamters.Add("SQLEx", FilterFields, 4000);
                    break;
                case DbParamtersEnum.SearchFilter:
                    lstDbParamters.CommandText = "Proc_HSPR_CostStanSetting_SearchFilter";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    lstDbParamters.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();

                    lstDbParamters.Add("SQLEx", FilterFields, 1000);
                    break;
                case DbParamtersEnum.Auditing:
                    lstDbParamters.CommandText = "Proc_HSPR_CostStanSetting_Audit";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Auditing and Cancel act on the single row named by IID, so Item.IID must be
                    // set first.
                    lstDbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Cancel:
                    lstDbParamters.CommandText = "Proc_HSPR_CostStanSetting_Cancel";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    lstDbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.AllAuditing:
                    lstDbParamters.CommandText = "Proc_HSPR_CostStanSetting_AllAudit";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // AllAuditing takes no IID list; which rows it covers comes only from the
                    // filter string built from IID and SQLEx.
                    lstDbParamters.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();

                    lstDbParamters.Add("SQLEx", FilterFields, 4000);
                    break;
            }
            lstDbParamters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            // CommID goes as BigInt here, while the cost-item and cost-standard builders send it
            // as Int.
            lstDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.BigInt);
            lstDbParamters.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt);
            lstDbParamters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            lstDbParamters.Add("StanID", Item.StanID, System.Data.SqlDbType.BigInt);
            lstDbParamters.Add("IsInherit", Item.IsInherit, System.Data.SqlDbType.SmallInt);
            lstDbParamters.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt);
            lstDbParamters.Add("HandID", Item.HandID, System.Data.SqlDbType.BigInt);
            // MeterSign is text with a numeric third argument of 10; the four date columns go as
            // DateTime.
            lstDbParamters.Add("MeterSign", Item.MeterSign, 10);
            lstDbParamters.Add("FeesEndDate", Item.FeesEndDate, System.Data.SqlDbType.DateTime);
            lstDbParamters.Add("SetBeginDate", Item.SetBeginDate, System.Data.SqlDbType.DateTime);
            lstDbParamters.Add("SetEndDate", Item.SetEndDate, System.Data.SqlDbType.DateTime);
            lstDbParamters.Add("CalcArea", Item.CalcArea, System.Data.SqlDbType.Decimal);
            lstDbParamters.Add("ChargeCycle", Item.ChargeCycle, System.Data.SqlDbType.Int);
            lstDbParamters.Add("CalcBeginDate", Item.CalcBeginDate, System.Data.SqlDbType.DateTime);
            lstDbParamters.Add("PayType", Item.PayType, System.Data.SqlDbType.SmallInt);
            lstDbParamters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            return lstDbParamters;
        }
        /// <summary>
        /// 获取筛选字符串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder strSql = new StringBuilder();
            if (mItem.IID != 0)
            {
                // IID 0 adds no condition; IID 9 gives " And IID='9'", with the value quoted.
                strSql.Append(" And IID='" + mItem.IID + "'");
            }
            //扩展SQL
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended unchanged, so it must start with its own space and
                // conjunction.
                strSql.Append(mItem.SQLEx.ToString());
            }
            return strSql.ToString();
        }
    }
}
