/*
 * Builds stored-procedure calls for a tax-setting record that holds rates, fixed fees, limits,
 * four price and date conditions and nine CorpCostID slots. SQLParamters chooses the procedure and
 * ordered name list by operation, adds @SQLEx from GetFilterFields for Filter and GetMaxNum, then
 * adds a typed parameter for each field of Item. GetFilterFields combines a SetID clause with
 * Item.SQLEx. All values are read from Item when SQLParamters runs, so callers fill it first.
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
    public class RDAHSPRPropertyRightTaxSet
    {
        /// <summary>
        /// Backing field for Item; GetFilterFields reads it directly rather than through the
        /// property.
        /// </summary>
        private TbHSPRPropertyRightTaxSet mItem = null;
        public RDAHSPRPropertyRightTaxSet()
        {    //定义实体
            // An empty entity is created up front so a new instance can build parameters at once;
            // setting Item to null makes SQLParamters throw NullReferenceException.
            Item = new TbHSPRPropertyRightTaxSet();
        }
        public TbHSPRPropertyRightTaxSet Item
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
            // The switch sets only the procedure name, its name list and, for Filter and
            // GetMaxNum, the SQLEx value; the field parameters are added after it for every Type.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Parameters.CommandText = "Proc_HSPR_PropertyRightTaxSet_Insert";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share one ordered list that starts with SetID and covers
                    // every setting field, so both procedures get the whole record.
                    Parameters.ProcParamters = "@SetID,@OrganCode,@CommID,@ResideType,@MaintainFunds,@MaintainRate,@DeedRate,@DeedRate2,@StampRate,@StampFees,@StampAddFees,@RegistFees,@RegistAddFees,@TransFees,@TransRate,@MortgageRegistFees,@MortgageRegistRate,@MortgageFormFees,@MortgageProceduresRate,@LandCertFees,@LandCertAddFees,@LandCertCorpFees,@LandCertCorpAddFees,@LimitBuildArea,@LimitVolumeRate,@CondPrice1,@CondPrice2,@CondPrice3,@CondPrice4,@CondDate1,@CondDate2,@CondDate3,@CondDate4,@CorpCostID1,@CorpCostID2,@CorpCostID3,@CorpCostID4,@CorpCostID5,@CorpCostID6,@CorpCostID7,@CorpCostID8,@CorpCostID9";
                    break;

                case DbParamtersEnum.Update:
                    Parameters.CommandText = "Proc_HSPR_PropertyRightTaxSet_Update";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    Parameters.ProcParamters = "@SetID,@OrganCode,@CommID,@ResideType,@MaintainFunds,@MaintainRate,@DeedRate,@DeedRate2,@StampRate,@StampFees,@StampAddFees,@RegistFees,@RegistAddFees,@TransFees,@TransRate,@MortgageRegistFees,@MortgageRegistRate,@MortgageFormFees,@MortgageProceduresRate,@LandCertFees,@LandCertAddFees,@LandCertCorpFees,@LandCertCorpAddFees,@LimitBuildArea,@LimitVolumeRate,@CondPrice1,@CondPrice2,@CondPrice3,@CondPrice4,@CondDate1,@CondDate2,@CondDate3,@CondDate4,@CorpCostID1,@CorpCostID2,@CorpCostID3,@CorpCostID4,@CorpCostID5,@CorpCostID6,@CorpCostID7,@CorpCostID8,@CorpCostID9";
                    break;

                case DbParamtersEnum.Delete:
                    Parameters.CommandText = "Proc_HSPR_PropertyRightTaxSet_Delete";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    // Delete names only SetID, so the other fields of Item do not matter for this
                    // call.
                    Parameters.ProcParamters = "@SetID";
                    break;

                case DbParamtersEnum.Filter:
                    Parameters.CommandText = "Proc_HSPR_PropertyRightTaxSet_Filter";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    Parameters.ProcParamters = "@SQLEx";
                    // With SetID 0 and SQLEx null the filter is empty; with SetID 3 and SQLEx null
                    // it is " And SetID=3".
                    SQLEx = GetFilterFields();
                    // The third argument is a number rather than a SqlDbType, the same form used
                    // for OrganCode below.
                    Parameters.Add("SQLEx", SQLEx, 1000);
                    break;

                case DbParamtersEnum.GetMaxNum:
                    Parameters.CommandText = "Proc_HSPR_PropertyRightTaxSet_GetMaxNum";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    // This GetMaxNum list names only @SQLEx, so CommID is not in it; any
                    // restriction on CommID has to be carried in the filter text.
                    Parameters.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    Parameters.Add("SQLEx", SQLEx, 1000);
                    break;

                case DbParamtersEnum.UpdateState:

                    break;
            }
            // Every field of Item is added whatever the Type, whether or not the name list chosen
            // above includes it.
            Parameters.Add("SetID", Item.SetID, SqlDbType.BigInt);
            Parameters.Add("OrganCode", Item.OrganCode, 20);
            Parameters.Add("CommID", Item.CommID, SqlDbType.Int);
            Parameters.Add("ResideType", Item.ResideType, SqlDbType.SmallInt);
            // Rates and fixed amounts are all sent as Decimal, so they are told apart only by
            // their names.
            Parameters.Add("MaintainFunds", Item.MaintainFunds, SqlDbType.Decimal);
            Parameters.Add("MaintainRate", Item.MaintainRate, SqlDbType.Decimal);
            Parameters.Add("DeedRate", Item.DeedRate, SqlDbType.Decimal);
            Parameters.Add("DeedRate2", Item.DeedRate2, SqlDbType.Decimal);
            Parameters.Add("StampRate", Item.StampRate, SqlDbType.Decimal);
            Parameters.Add("StampFees", Item.StampFees, SqlDbType.Decimal);
            Parameters.Add("StampAddFees", Item.StampAddFees, SqlDbType.Decimal);
            Parameters.Add("RegistFees", Item.RegistFees, SqlDbType.Decimal);
            Parameters.Add("RegistAddFees", Item.RegistAddFees, SqlDbType.Decimal);
            Parameters.Add("TransFees", Item.TransFees, SqlDbType.Decimal);
            Parameters.Add("TransRate", Item.TransRate, SqlDbType.Decimal);
            Parameters.Add("MortgageRegistFees", Item.MortgageRegistFees, SqlDbType.Decimal);
            Parameters.Add("MortgageRegistRate", Item.MortgageRegistRate, SqlDbType.Decimal);
            Parameters.Add("MortgageFormFees", Item.MortgageFormFees, SqlDbType.Decimal);
            Parameters.Add("MortgageProceduresRate", Item.MortgageProceduresRate, SqlDbType.Decimal);
            Parameters.Add("LandCertFees", Item.LandCertFees, SqlDbType.Decimal);
            Parameters.Add("LandCertAddFees", Item.LandCertAddFees, SqlDbType.Decimal);
            Parameters.Add("LandCertCorpFees", Item.LandCertCorpFees, SqlDbType.Decimal);
            Parameters.Add("LandCertCorpAddFees", Item.LandCertCorpAddFees, SqlDbType.Decimal);
            Parameters.Add("LimitBuildArea", Item.LimitBuildArea, SqlDbType.Decimal);
            Parameters.Add("LimitVolumeRate", Item.LimitVolumeRate, SqlDbType.Decimal);
            // The conditions come as numbered slots 1 to 4, prices and dates separately; the name
            // lists give all four prices before all four dates, the same order used here.
            Parameters.Add("CondPrice1", Item.CondPrice1, SqlDbType.Decimal);
            Parameters.Add("CondPrice2", Item.CondPrice2, SqlDbType.Decimal);
            Parameters.Add("CondPrice3", Item.CondPrice3, SqlDbType.Decimal);
            Parameters.Add("CondPrice4", Item.CondPrice4, SqlDbType.Decimal);
            Parameters.Add("CondDate1", Item.CondDate1, SqlDbType.DateTime);
            Parameters.Add("CondDate2", Item.CondDate2, SqlDbType.DateTime);
            Parameters.Add("CondDate3", Item.CondDate3, SqlDbType.DateTime);
            Parameters.Add("CondDate4", Item.CondDate4, SqlDbType.DateTime);
            // Nine CorpCostID slots, each a BigInt, sent in order 1 to 9 as in the Insert and
            // Update lists.
            Parameters.Add("CorpCostID1", Item.CorpCostID1, SqlDbType.BigInt);
            Parameters.Add("CorpCostID2", Item.CorpCostID2, SqlDbType.BigInt);
            Parameters.Add("CorpCostID3", Item.CorpCostID3, SqlDbType.BigInt);
            Parameters.Add("CorpCostID4", Item.CorpCostID4, SqlDbType.BigInt);
            Parameters.Add("CorpCostID5", Item.CorpCostID5, SqlDbType.BigInt);
            Parameters.Add("CorpCostID6", Item.CorpCostID6, SqlDbType.BigInt);
            Parameters.Add("CorpCostID7", Item.CorpCostID7, SqlDbType.BigInt);
            Parameters.Add("CorpCostID8", Item.CorpCostID8, SqlDbType.BigInt);
            Parameters.Add("CorpCostID9", Item.CorpCostID9, SqlDbType.BigInt);
            return Parameters;
        }
        /// <summary>
        /// 获取动态表达式
        /// </summary>
        private string GetFilterFields()
        {
            // Builds the condition text from two optional pieces, the SetID clause first and then
            // SQLEx, each beginning with its own " And".
            System.Text.StringBuilder StrWhere = new System.Text.StringBuilder("");
            if (mItem.SetID != 0)
            {
                // The id is appended unquoted; SetID 0 is taken as "no id" and adds nothing.
                StrWhere.Append(" And SetID=" + mItem.SetID);
            }
            // Null is skipped; any other SQLEx value is appended as its ToString text, unchanged.
            if (mItem.SQLEx != null)
            {
                StrWhere.Append(mItem.SQLEx.ToString());
            }
            return StrWhere.ToString();
        }
    }
}
