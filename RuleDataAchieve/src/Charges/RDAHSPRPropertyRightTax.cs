/*
 * Builds the stored-procedure call for one property-right tax record, taking every value from
 * Item. SQLParamters picks the procedure name and its ordered parameter-name list from the
 * requested operation, then adds a typed parameter for each field of Item. For Filter and
 * GetMaxNum it first calls GetFilterFields, which turns Item's TaxID and SQLEx into the condition
 * text sent as @SQLEx. Callers fill Item's fields before calling SQLParamters.
 */
using DBComTables;
using DBComTables.Charges;
using KernelDev.DataAccess;
using System.Data;
using System.Data.SqlClient;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 权属登记产权处理中的证书费计算规则表属性和方法
    /// </summary>
    public class RDAHSPRPropertyRightTax
    {
        /// <summary>
        /// Backing field for Item; GetFilterFields reads it directly, so both always refer to the
        /// same record.
        /// </summary>
        private TbHSPRPropertyRightTax mItem = null;
        public RDAHSPRPropertyRightTax()
        {    //定义实体
            // Starts with an empty entity so SQLParamters and GetFilterFields can read fields
            // without a null check; assigning null through the setter makes both throw
            // NullReferenceException on their first field access.
            Item = new TbHSPRPropertyRightTax();
        }
        public TbHSPRPropertyRightTax Item
        {    //属性实体
            get { return this.mItem; }
            set { this.mItem = value; }
        }
        /// <summary>
        /// 获取DbParamters实例
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder StrWhere = new System.Text.StringBuilder("");
            DbParamters Parameters = new DbParamters();
            string SQLEx = "";
            // Only the procedure name, its name list and, for the two filter-style calls, the
            // SQLEx value depend on Type; the field parameters after the switch are added the same
            // way for every Type.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Parameters.CommandText = "Proc_HSPR_PropertyRightTax_Insert";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update pass the same ordered name list, so both procedures
                    // receive the full record including TaxID; each name here must match one added
                    // after the switch.
                    Parameters.ProcParamters = "@TaxID,@CommID,@ResideType,@UserCode,@TaxDate,@CustID,@RoomID,@HandID,@SellPrice,@BuildArea,@MortgageRate,@VolumeRate,@TotalAmount,@LoanAmount,@CustNum,@CondDate,@IsFirst,@IsUnit,@TaxAmount1,@TaxAmount2,@TaxAmount3,@TaxAmount4,@TaxAmount5,@TaxAmount6,@TaxAmount7,@TaxAmount8,@TaxAmount9,@TotalTaxAmount,@FeesID1,@FeesID2,@FeesID3,@FeesID4,@FeesID5,@FeesID6,@FeesID7,@FeesID8,@FeesID9,@CalcType";
                    break;

                case DbParamtersEnum.Update:
                    Parameters.CommandText = "Proc_HSPR_PropertyRightTax_Update";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    Parameters.ProcParamters = "@TaxID,@CommID,@ResideType,@UserCode,@TaxDate,@CustID,@RoomID,@HandID,@SellPrice,@BuildArea,@MortgageRate,@VolumeRate,@TotalAmount,@LoanAmount,@CustNum,@CondDate,@IsFirst,@IsUnit,@TaxAmount1,@TaxAmount2,@TaxAmount3,@TaxAmount4,@TaxAmount5,@TaxAmount6,@TaxAmount7,@TaxAmount8,@TaxAmount9,@TotalTaxAmount,@FeesID1,@FeesID2,@FeesID3,@FeesID4,@FeesID5,@FeesID6,@FeesID7,@FeesID8,@FeesID9,@CalcType";
                    break;

                case DbParamtersEnum.Delete:
                    Parameters.CommandText = "Proc_HSPR_PropertyRightTax_Delete";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    // Delete names only the record key and the deleting user's code, so only TaxID
                    // and DelUserCode on Item matter for this call.
                    Parameters.ProcParamters = "@TaxID,@DelUserCode";
                    break;

                case DbParamtersEnum.Filter:
                    Parameters.CommandText = "Proc_HSPR_PropertyRightTax_Filter";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    Parameters.ProcParamters = "@SQLEx";
                    // The filter is built from TaxID and SQLEx before the field parameters are
                    // added; with TaxID 0 and SQLEx null it is an empty string.
                    SQLEx = GetFilterFields();
                    // The third argument is a number rather than a SqlDbType, as with the other
                    // string values in this method.
                    Parameters.Add("SQLEx", SQLEx, 1000);
                    break;

                case DbParamtersEnum.GetMaxNum:
                    Parameters.CommandText = "Proc_HSPR_PropertyRightTax_GetMaxNum";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    // This call names @CommID ahead of @SQLEx, so Item.CommID has to be set as
                    // well as the filter fields.
                    Parameters.ProcParamters = "@CommID,@SQLEx";
                    SQLEx = GetFilterFields();
                    Parameters.Add("SQLEx", SQLEx, 1000);
                    break;

                case DbParamtersEnum.UpdateState:

                    break;
            }

            // Every field of Item is added whatever the Type, whether or not the name list chosen
            // above includes it.
            Parameters.Add("TaxID", Item.TaxID, SqlDbType.BigInt);
            Parameters.Add("CommID", Item.CommID, SqlDbType.Int);
            Parameters.Add("ResideType", Item.ResideType, SqlDbType.SmallInt);
            Parameters.Add("UserCode", Item.UserCode, 20);
            Parameters.Add("TaxDate", Item.TaxDate, SqlDbType.DateTime);
            Parameters.Add("CustID", Item.CustID, SqlDbType.BigInt);
            Parameters.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            Parameters.Add("HandID", Item.HandID, SqlDbType.BigInt);
            Parameters.Add("SellPrice", Item.SellPrice, SqlDbType.Decimal);
            Parameters.Add("BuildArea", Item.BuildArea, SqlDbType.Decimal);
            Parameters.Add("MortgageRate", Item.MortgageRate, SqlDbType.Decimal);
            Parameters.Add("VolumeRate", Item.VolumeRate, SqlDbType.Decimal);
            Parameters.Add("TotalAmount", Item.TotalAmount, SqlDbType.Decimal);
            Parameters.Add("LoanAmount", Item.LoanAmount, SqlDbType.Decimal);
            Parameters.Add("CustNum", Item.CustNum, SqlDbType.Int);
            Parameters.Add("SignedDate", Item.SignedDate, SqlDbType.DateTime);
            Parameters.Add("CondDate", Item.CondDate, SqlDbType.DateTime);
            Parameters.Add("IsFirst", Item.IsFirst, SqlDbType.SmallInt);
            Parameters.Add("IsUnit", Item.IsUnit, SqlDbType.SmallInt);
            Parameters.Add("TaxAmount1", Item.TaxAmount1, SqlDbType.Decimal);
            Parameters.Add("TaxAmount2", Item.TaxAmount2, SqlDbType.Decimal);
            Parameters.Add("TaxAmount3", Item.TaxAmount3, SqlDbType.Decimal);
            Parameters.Add("TaxAmount4", Item.TaxAmount4, SqlDbType.Decimal);
            Parameters.Add("TaxAmount5", Item.TaxAmount5, SqlDbType.Decimal);
            Parameters.Add("TaxAmount6", Item.TaxAmount6, SqlDbType.Decimal);
            Parameters.Add("TaxAmount7", Item.TaxAmount7, SqlDbType.Decimal);
            Parameters.Add("TaxAmount8", Item.TaxAmount8, SqlDbType.Decimal);
            Parameters.Add("TaxAmount9", Item.TaxAmount9, SqlDbType.Decimal);
            Parameters.Add("TotalTaxAmount", Item.TotalTaxAmount, SqlDbType.Decimal);
            Parameters.Add("FeesID1", Item.FeesID1, SqlDbType.BigInt);
            Parameters.Add("FeesID2", Item.FeesID2, SqlDbType.BigInt);
            Parameters.Add("FeesID3", Item.FeesID3, SqlDbType.BigInt);
            Parameters.Add("FeesID4", Item.FeesID4, SqlDbType.BigInt);
            Parameters.Add("FeesID5", Item.FeesID5, SqlDbType.BigInt);
            Parameters.Add("FeesID6", Item.FeesID6, SqlDbType.BigInt);
            Parameters.Add("FeesID7", Item.FeesID7, SqlDbType.BigInt);
            Parameters.Add("FeesID8", Item.FeesID8, SqlDbType.BigInt);
            Parameters.Add("FeesID9", Item.FeesID9, SqlDbType.BigInt);
            Parameters.Add("CalcType", Item.CalcType, SqlDbType.SmallInt);
            Parameters.Add("DelUserCode", Item.DelUserCode, 20);
            return Parameters;
        }
        /// <summary>
        /// 获取动态表达式
        /// </summary>
        private string GetFilterFields()
        {
            // Example: TaxID 42 and SQLEx " And CommID=5" give " And TaxID=42 And CommID=5"; TaxID
            // 0 and SQLEx null give an empty string.
            System.Text.StringBuilder StrWhere = new System.Text.StringBuilder("");
            if (mItem.TaxID != 0)
            {
                // Each piece carries its own leading " And" and nothing is inserted between
                // pieces, so SQLEx text is joined straight after the id clause.
                StrWhere.Append(" And TaxID=" + mItem.TaxID);
            }
            // A null SQLEx is skipped; any other value is appended as its ToString text,
            // unchanged.
            if (mItem.SQLEx != null)
            {
                StrWhere.Append(mItem.SQLEx.ToString());
            }
            return StrWhere.ToString();
        }
    }
}
