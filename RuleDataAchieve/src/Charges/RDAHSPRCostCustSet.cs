/*
 * Builds the stored-procedure call for one customer cost-setting row held in Item. SQLParamters
 * picks a procedure name and its @-name list from the requested operation, then adds every column
 * of Item as a typed parameter whatever the operation. For Filter it first calls GetFilterFields,
 * which turns Item's IID and its SQLEx text into one condition string sent as @SQLEx. Item must be
 * non-null when SQLParamters runs; the constructor starts it as an empty row.
 */
using System;
using System.Text;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 表名： TbHSPRCostCustSet
    /// </summary>
    public class RDAHSPRCostCustSet
    {
        /// <summary>
        /// Backing field read by both Item and GetFilterFields, so the row assigned through Item is
        /// the one the filter text is built from.
        /// </summary>
        private DBComTables.Charges.TbHSPRCostCustSet mItem;

        public RDAHSPRCostCustSet()
        {
            Item = new DBComTables.Charges.TbHSPRCostCustSet();
        }

        /// <summary>
        /// 属性
        /// </summary>
        public DBComTables.Charges.TbHSPRCostCustSet Item
        {
            // Null is not rejected here; SQLParamters and GetFilterFields would then throw when
            // they read the row's fields.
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
                    lstDbParamters.CommandText = "Proc_HSPR_CostCustSet_Insert";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Each name in this list is added as a parameter after the switch, so a new
                    // column has to be added in both places.
                    lstDbParamters.ProcParamters = "@IID,@CommID,@CustID,@RoomID,@CostID,@DueDate,@ChargeCycle,@IsBank,@NoticeDay";
                    break;
                case DbParamtersEnum.Update:
                    lstDbParamters.CommandText = "Proc_HSPR_CostCustSet_Update";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    lstDbParamters.ProcParamters = "@IID,@CommID,@CustID,@RoomID,@CostID,@DueDate,@ChargeCycle,@IsBank,@NoticeDay";
                    break;
                case DbParamtersEnum.Delete:
                    lstDbParamters.CommandText = "Proc_HSPR_CostCustSet_Delete";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    lstDbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    lstDbParamters.CommandText = "Proc_HSPR_CostCustSet_Filter";
                    lstDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    lstDbParamters.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();

                    // Added inside the case, before the column parameters, so the filter call
                    // carries @SQLEx as well as every column value.
                    lstDbParamters.Add("SQLEx", FilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Reached for every operation, including UpdateState, which sets no command text: the
            // same nine column values are always added, whatever names the chosen list holds.
            lstDbParamters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            lstDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            lstDbParamters.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt);
            lstDbParamters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            lstDbParamters.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt);
            lstDbParamters.Add("DueDate", Item.DueDate, System.Data.SqlDbType.Int);
            lstDbParamters.Add("ChargeCycle", Item.ChargeCycle, System.Data.SqlDbType.Int);
            lstDbParamters.Add("IsBank", Item.IsBank, System.Data.SqlDbType.SmallInt);
            lstDbParamters.Add("NoticeDay", Item.NoticeDay, System.Data.SqlDbType.Int);
            return lstDbParamters;
        }
        /// <summary>
        /// 获取筛选字符串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder strSql = new StringBuilder();
            // Zero counts as no IID. Example: IID 5 with SQLEx null gives " And IID=5"; IID 0 with
            // SQLEx null gives an empty string.
            if (mItem.IID != 0)
            {
                strSql.Append(" And IID=" + mItem.IID + "");
            }
            //扩展SQL
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended verbatim with no separator, so it must bring its own leading
                // space and conjunction: IID 5 and SQLEx " And CommID=3" give " And IID=5 And
                // CommID=3".
                strSql.Append(mItem.SQLEx.ToString());
            }
            return strSql.ToString();
        }
    }
}
