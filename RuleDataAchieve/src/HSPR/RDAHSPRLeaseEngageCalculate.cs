/*
 * Builds the stored-procedure call description for one TbHSPRLeaseEngageCalculate record.
 * SQLParamters picks a procedure name and a comma-separated parameter-name list for the requested
 * operation. It then adds a value for every field of Item, whatever the operation. For Filter it
 * first adds a SQLEx string that GetFilterFields composes from the record's key and Item.SQLEx.
 * Callers fill Item before calling SQLParamters, because every value is read from Item at that
 * moment.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;


namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRLeaseEngageCalculate
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly while SQLParamters reads
        /// through the property, so both work on the same object.
        /// </summary>
        private TbHSPRLeaseEngageCalculate mItem;

        /// <summary>
        /// Starts with an empty table instance so Item is not null until a caller assigns null.
        /// After that, the first access in SQLParamters or GetFilterFields throws
        /// NullReferenceException.
        /// </summary>
        public RDAHSPRLeaseEngageCalculate()
        {
            Item = new TbHSPRLeaseEngageCalculate();
        }

        /// <summary>
        /// 表 TbHSPRLeaseEngageCalculate 的实例
        /// </summary>
         public TbHSPRLeaseEngageCalculate Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 获取对象方法参数集合
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SB = new StringBuilder("");
            DbParamters paramters = new DbParamters();
            string strSQLEx = "";

            // Only this switch depends on Type. Every case, including UpdateState and any value
            // without a case, falls through to the same Add calls. For UpdateState the result
            // therefore carries field values but no CommandText set here.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                     paramters.CommandText = "Proc_HSPR_LeaseEngageCalculate_Insert";
                    paramters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share one name list, so a new column has to be added to
                    // both lists and to the Add calls below.
                    paramters.ProcParamters = "@CalculateID,@CommID,@UserCode,@ContID,@CustID,@RoomID,@CostID,@FeesDueDate,@AccountsDueDate,@FeesStartDate,@FeesEndDate,@EngageAmount,@IsSuccess,@CalculateMemo";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_HSPR_LeaseEngageCalculate_Update";
                    paramters.CommandType = CommandType.StoredProcedure;
                    paramters.ProcParamters = "@CalculateID,@CommID,@UserCode,@ContID,@CustID,@RoomID,@CostID,@FeesDueDate,@AccountsDueDate,@FeesStartDate,@FeesEndDate,@EngageAmount,@IsSuccess,@CalculateMemo";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_HSPR_LeaseEngageCalculate_Delete";
                    paramters.CommandType = CommandType.StoredProcedure;
                    // Delete names only the key, so only CalculateID needs a meaningful value on
                    // Item for a delete.
                    paramters.ProcParamters = "@CalculateID";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_HSPR_LeaseEngageCalculate_Filter";
                    paramters.CommandType = CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    // Filter adds the SQLEx parameter, with size 1000, ahead of the field values
                    // added after the switch.
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;

            }

            // Values are added in the same order as the Insert/Update name list. String fields
            // pass a size (UserCode 20, CalculateMemo 100); the others pass an SqlDbType.
            paramters.Add("CalculateID", Item.CalculateID, System.Data.SqlDbType.BigInt);
            paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.BigInt);
            paramters.Add("UserCode", Item.UserCode, 20);
            paramters.Add("ContID", Item.ContID, System.Data.SqlDbType.BigInt);
            paramters.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            paramters.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt);
            paramters.Add("FeesDueDate", Item.FeesDueDate, System.Data.SqlDbType.DateTime);
            paramters.Add("AccountsDueDate", Item.AccountsDueDate, System.Data.SqlDbType.DateTime);
            paramters.Add("FeesStartDate", Item.FeesStartDate, System.Data.SqlDbType.DateTime);
            paramters.Add("FeesEndDate", Item.FeesEndDate, System.Data.SqlDbType.DateTime);
            paramters.Add("EngageAmount", Item.EngageAmount, System.Data.SqlDbType.Decimal);
            paramters.Add("IsSuccess", Item.IsSuccess, System.Data.SqlDbType.SmallInt);
            paramters.Add("CalculateMemo", Item.CalculateMemo, 100);
            return paramters;
        }

        /// <summary>
        /// 获取SQL语句过滤条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            // Builds a fragment meant to follow an existing condition, so each appended part
            // begins with " And".
            StringBuilder outFilterFields = new StringBuilder("");
            // Zero means no key filter. Example: CalculateID 42 with SQLEx " And CommID=7" yields
            // " And CalculateID='42' And CommID=7". CalculateID 0 with a null SQLEx yields "".
            if (mItem.CalculateID != 0)
            {
                outFilterFields.Append(" And CalculateID='" + mItem.CalculateID.ToString() + "'");
            }

            // SQLEx is appended unchanged after the key clause, so to join correctly it must
            // itself start with " And".
            if (mItem.SQLEx != null)
            {
                outFilterFields.Append(mItem.SQLEx.ToString());
            }
            return outFilterFields.ToString();
        }
    }
}
