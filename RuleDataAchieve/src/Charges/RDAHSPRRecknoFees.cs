/*
 * Builds the stored-procedure call for one reckoning record: amounts, counts, a date range and an
 * IsDelete flag. SQLParamters picks the procedure and its ordered name list by operation, adds
 * @SQLEx from GetFilterFields for Filter and GetMaxNum, then adds a typed parameter for every
 * field of Item. GetFilterFields joins a quoted RecknoID clause with Item.SQLEx. Every value comes
 * from Item, so it must be filled before SQLParamters is called.
 */
using DBComTables;
using DBComTables.Charges;
using KernelDev.DataAccess;
using System.Data;
using System.Data.SqlClient;

namespace RuleDataAchieve.Charges
{
    public class RDAHSPRRecknoFees
    {
        #region 对表的操作实现

        /// <summary>
        /// Backing field for Item; GetFilterFields reads it directly.
        /// </summary>
        private TbHSPRRecknoFees mItem = null;

        public RDAHSPRRecknoFees()
        {    //定义实体
            // Creates an empty entity so parameters can be built at once; a null Item makes
            // SQLParamters throw NullReferenceException.
            Item = new TbHSPRRecknoFees();
        }

        /// <summary>
        /// 表实体
        /// </summary>
        public TbHSPRRecknoFees Item
        {    //属性实体
            get { return this.mItem; }
            set { this.mItem = value; }
        }

        #endregion 对表的操作实现

        #region 其他

        /// <summary>
        /// 获取DbParamters实例
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder StrWhere = new System.Text.StringBuilder("");
            DbParamters Parameters = new DbParamters();
            string SQLEx = "";
            // Only the procedure name, name list and filter text depend on Type; the field
            // parameters after the switch are added for every Type.
            switch (Type)
            {
                case DbParamtersEnum.Insert:

                    Parameters.CommandText = "Proc_HSPR_RecknoFees_Insert";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share one list that begins with RecknoID and ends with
                    // IsDelete, so both procedures receive the whole record.
                    Parameters.ProcParamters = "@RecknoID,@CommID,@RecknoStateDate,@RecknoEndDate,@DueAmount,@DebtsAmount,@WaivAmount,@PrecAmount,@PaidAmount,@RefundAmount,@SurplusAmount,@RoomCount,@CustCount,@LeaseCount,@CustTempCount,@UserCode,@RecknoDate,@RepealDate,@IsDelete";
                    break;

                case DbParamtersEnum.Update:

                    Parameters.CommandText = "Proc_HSPR_RecknoFees_Update";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    Parameters.ProcParamters = "@RecknoID,@CommID,@RecknoStateDate,@RecknoEndDate,@DueAmount,@DebtsAmount,@WaivAmount,@PrecAmount,@PaidAmount,@RefundAmount,@SurplusAmount,@RoomCount,@CustCount,@LeaseCount,@CustTempCount,@UserCode,@RecknoDate,@RepealDate,@IsDelete";
                    break;

                case DbParamtersEnum.Delete:
                    Parameters.CommandText = "Proc_HSPR_RecknoFees_Delete";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    // Delete names only RecknoID, so only that field of Item matters here.
                    Parameters.ProcParamters = "@RecknoID";
                    break;

                case DbParamtersEnum.Filter:
                    Parameters.CommandText = "Proc_HSPR_RecknoFees_Filter";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    Parameters.ProcParamters = "@SQLEx";
                    // With RecknoID 0 and SQLEx null the filter is an empty string.
                    SQLEx = GetFilterFields();
                    Parameters.Add("SQLEx", SQLEx, 1000);
                    break;

                case DbParamtersEnum.GetMaxNum:
                    Parameters.CommandText = "Proc_HSPR_RecknoFees_GetMaxNum";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    // This call names @CommID before @SQLEx, so Item.CommID has to be set along
                    // with the filter fields.
                    Parameters.ProcParamters = "@CommID,@SQLEx";
                    SQLEx = GetFilterFields();
                    Parameters.Add("SQLEx", SQLEx, 1000);
                    break;

                case DbParamtersEnum.UpdateState:

                    break;
            }
            // Every field is added whatever the Type, whether or not the chosen list names it.
            Parameters.Add("RecknoID", Item.RecknoID, SqlDbType.BigInt);
            Parameters.Add("CommID", Item.CommID, SqlDbType.Int);
            Parameters.Add("RecknoStateDate", Item.RecknoStateDate, SqlDbType.DateTime);
            Parameters.Add("RecknoEndDate", Item.RecknoEndDate, SqlDbType.DateTime);
            // Amounts are sent as Decimal and the four counts below as Int.
            Parameters.Add("DueAmount", Item.DueAmount, SqlDbType.Decimal);
            Parameters.Add("DebtsAmount", Item.DebtsAmount, SqlDbType.Decimal);
            Parameters.Add("WaivAmount", Item.WaivAmount, SqlDbType.Decimal);
            Parameters.Add("PrecAmount", Item.PrecAmount, SqlDbType.Decimal);
            Parameters.Add("PaidAmount", Item.PaidAmount, SqlDbType.Decimal);
            Parameters.Add("RefundAmount", Item.RefundAmount, SqlDbType.Decimal);
            Parameters.Add("SurplusAmount", Item.SurplusAmount, SqlDbType.Decimal);
            Parameters.Add("RoomCount", Item.RoomCount, SqlDbType.Int);
            Parameters.Add("CustCount", Item.CustCount, SqlDbType.Int);
            Parameters.Add("LeaseCount", Item.LeaseCount, SqlDbType.Int);
            Parameters.Add("CustTempCount", Item.CustTempCount, SqlDbType.Int);
            Parameters.Add("UserCode", Item.UserCode, 20);
            Parameters.Add("RecknoDate", Item.RecknoDate, SqlDbType.DateTime);
            Parameters.Add("RepealDate", Item.RepealDate, SqlDbType.DateTime);
            Parameters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);

            return Parameters;
        }

        /// <summary>
        /// 获取动态表达式
        /// </summary>
        private string GetFilterFields()
        {
            // Builds the condition from an optional id clause followed by SQLEx, each piece
            // bringing its own leading " And".
            System.Text.StringBuilder StrWhere = new System.Text.StringBuilder("");
            if (mItem.RecknoID != 0)
            {
                // Unlike the tax-record filters, the id is quoted: RecknoID 7 gives " And
                // RecknoID='7'", the number becoming text through string concatenation; RecknoID 0
                // adds nothing.
                StrWhere.Append(" And RecknoID='" + mItem.RecknoID + "'");
            }

            // Null is skipped; any other value is appended as its ToString text, unchanged.
            if (mItem.SQLEx != null)
            {
                StrWhere.Append(mItem.SQLEx.ToString());
            }
            return StrWhere.ToString();
        }

        #endregion 其他
    }
}
