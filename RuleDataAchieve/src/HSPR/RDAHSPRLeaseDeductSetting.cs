/*
 * Builds a KernelDev DbParamters object that sends the rent-reduction setting held in Item to the
 * Proc_HSPR_LeaseDeductSetting Insert, Update, Delete or Filter procedure. A caller fills Item and
 * calls SQLParamters with a DbParamtersEnum value. The switch picks the procedure and its listed
 * names, and all thirteen columns of Item are then added for every value. For Filter,
 * GetFilterFields first reads DeductSetID and SQLEx from the same Item to build the SQLEx text.
 * The key, DeductSetID, is text rather than a number, which shapes both the parameter and the
 * filter clause.
 */
using System;
using System.Linq;
using System.Text;
using DBComTables.TELTEVIA;
using KernelDev;
using KernelDev.DataAccess;
using System.Data;


namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRLeaseDeductSetting
    {
        /// <summary>
        /// Read through Item by SQLParamters and directly by GetFilterFields.
        /// </summary>
        private TbHSPRLeaseDeductSetting mItem;

        public RDAHSPRLeaseDeductSetting()
        {
            // Keeps Item non-null after construction. A later null assignment makes both methods
            // throw.
            Item = new TbHSPRLeaseDeductSetting();
        }

        public TbHSPRLeaseDeductSetting Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sSQLEx = new StringBuilder("");
            DbParamters dbParamters = new DbParamters();
            string fSQLEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParamters.CommandText = "Proc_HSPR_LeaseDeductSetting_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list the same thirteen names, one for each column added
                    // after the switch.
                    dbParamters.ProcParamters = "@DeductSetID,@ContID,@CommID,@CustID,@RoomID,@CostID,@BeginDate,@EndDate,@DeductType,@DeductRate,@PaulEndAmount,@IsCondition,@Memo";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_HSPR_LeaseDeductSetting_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@DeductSetID,@ContID,@CommID,@CustID,@RoomID,@CostID,@BeginDate,@EndDate,@DeductType,@DeductRate,@PaulEndAmount,@IsCondition,@Memo";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_HSPR_LeaseDeductSetting_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by the text DeductSetID.
                    dbParamters.ProcParamters = "@DeductSetID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_HSPR_LeaseDeductSetting_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    // Built from the current Item, so filter values must already be on it.
                    fSQLEx = GetFilterFields();
                    // Goes into the collection before the columns, first in the Filter case.
                    dbParamters.Add("SQLEx", fSQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
                default:
                    break;
            }


            // Added for every Type. DeductSetID and Memo are text and pass a number (20 and 50)
            // instead of an SqlDbType.
            dbParamters.Add("DeductSetID", Item.DeductSetID, 20); //  递减设置ID 
            dbParamters.Add("ContID", Item.ContID, SqlDbType.BigInt); //  合同ID 
            dbParamters.Add("CommID", Item.CommID, SqlDbType.Int); //  公司ID 
            dbParamters.Add("CustID", Item.CustID, SqlDbType.BigInt); //  客户编号 
            dbParamters.Add("RoomID", Item.RoomID, SqlDbType.BigInt); //  房屋编号 
            dbParamters.Add("CostID", Item.CostID, SqlDbType.BigInt); //  费用编号 
            dbParamters.Add("BeginDate", Item.BeginDate, SqlDbType.DateTime); //  起租日期 
            dbParamters.Add("EndDate", Item.EndDate, SqlDbType.DateTime); //  合同结束日期 
            dbParamters.Add("DeductType", Item.DeductType, SqlDbType.SmallInt); //  递减类型 
            // Rate and amount are both sent as Decimal, and DeductType and IsCondition as
            // SmallInt.
            dbParamters.Add("DeductRate", Item.DeductRate, SqlDbType.Decimal); //  递减比例 
            dbParamters.Add("PaulEndAmount", Item.PaulEndAmount, SqlDbType.Decimal); //  达到该条件后的金额（投资递减） 
            dbParamters.Add("IsCondition", Item.IsCondition, SqlDbType.SmallInt); //  达到该条件后取消以后次数递减 
            dbParamters.Add("Memo", Item.Memo, 50); //  备注 
            return dbParamters;
        }

        /// <summary>
        /// Returns a DeductSetID clause then SQLEx. If both are null, the result is an empty
        /// string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strWhere = new StringBuilder("");
            // Because the key is a string, null rather than 0 marks "no ID".
            if (mItem.DeductSetID != null)
            {
                // Single quotes are doubled to keep the value inside its literal: D'2 gives " And
                // DeductSetID='D''2'".
                strWhere.Append(" And DeductSetID='" + mItem.DeductSetID.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Appended verbatim with no separator.
                strWhere.Append(mItem.SQLEx.ToString());
            }
            return strWhere.ToString();
        }
     
    }
}
