/*
 * Prepares stored-procedure calls for one rent charge-standard record held in Item. SQLParamters
 * picks the procedure and parameter-name list for insert, update, delete, Filter, GetMaxNum or
 * GetSNum. For Filter and GetMaxNum it first builds an SQLEx condition through GetFilterFields. It
 * then adds all twenty-four column values from Item, so the returned object holds the whole record
 * whatever operation was asked for.
 */
using System;
using System.Linq;
using System.Text;

using KernelDev.DataAccess;

using DBComTables;
using DBComTables.Charges;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// An instance wraps a single record. Set Item's fields, or assign another record, before each
    /// SQLParamters call, because the values are read only at that time.
    /// </summary>
    public class RDAHSPRCorpCostStandard
    {
        TbHSPRCorpCostStandard mItem;

        /// <summary>
        /// 初始化 RDAHSPRCorpCostStandard 的实例
        /// </summary>
        public RDAHSPRCorpCostStandard()
        {
            // Item starts as an empty record, so it is not null unless a caller assigns null.
            Item = new TbHSPRCorpCostStandard();
        }

        /// <summary>
        /// 获取或设置 租金收费标准表(Tl_HSPR_CorpCostStandard)实例
        /// </summary>
        public TbHSPRCorpCostStandard Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 获取 租金收费标准表(Tl_HSPR_CorpCostStandard)Sql参数类
        /// </summary>
        /// <param name="Type">SQL参数类型</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder BusWhere = new StringBuilder("");
            DbParamters DbHelperParms = new DbParamters();

            string FilterFields = "";
            // Type decides only the procedure name, the command type and the listed names. A Type
            // without a case here gets none of them but still receives the column parameters.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostStandard_Insert";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update list the same twenty-four names, in the same order as the
                    // column parameters added after the switch.
                    DbHelperParms.ProcParamters = "@CorpStanID,@CorpCostID,@StanSign,@StanName,@StanExplain,@StanFormula,@StanAmount,@StanStartDate,@StanEndDate,@IsCondition,@ConditionField,@DelinRates,@DelinDelay,@IsDelete,@IsStanRange,@ChargeCycle,@ManageFeesStyle,@ManageFeesAmount,@AmountRounded,@Modulus,@DelinType,@DelinDay,@UserCode,@IsCanUpdate";
                    break;
                case DbParamtersEnum.Update:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostStandard_Update";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@CorpStanID,@CorpCostID,@StanSign,@StanName,@StanExplain,@StanFormula,@StanAmount,@StanStartDate,@StanEndDate,@IsCondition,@ConditionField,@DelinRates,@DelinDelay,@IsDelete,@IsStanRange,@ChargeCycle,@ManageFeesStyle,@ManageFeesAmount,@AmountRounded,@Modulus,@DelinType,@DelinDay,@UserCode,@IsCanUpdate";
                    break;
                case DbParamtersEnum.Delete:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostStandard_Delete";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@CorpStanID";
                    break;
                case DbParamtersEnum.Filter:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostStandard_Filter";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();
                    DbHelperParms.Add("SQLEx", FilterFields, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostStandard_GetMaxNum";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    // GetMaxNum uses the same condition text as Filter and lists no other
                    // parameter.
                    DbHelperParms.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();
                    DbHelperParms.Add("SQLEx", FilterFields, 1000);
                    break;
                case DbParamtersEnum.GetSNum:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostStandard_GetSNum";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    // GetSNum lists no parameters, but the column values are added anyway.
                    DbHelperParms.ProcParamters = "";
                    break;
            }
            // Strings carry a length: 20 for the sign, formula, condition field and UserCode, 30
            // for the name, and 50 for the explanation. Amounts, rates, AmountRounded and Modulus
            // are decimals and the dates are DateTime. IsCanUpdate is an Int, while the other
            // flags are SmallInt.
            DbHelperParms.Add("CorpStanID", Item.CorpStanID, System.Data.SqlDbType.BigInt);
            DbHelperParms.Add("CorpCostID", Item.CorpCostID, System.Data.SqlDbType.BigInt);
            DbHelperParms.Add("StanSign", Item.StanSign, 20);
            DbHelperParms.Add("StanName", Item.StanName, 30);
            DbHelperParms.Add("StanExplain", Item.StanExplain, 50);
            DbHelperParms.Add("StanFormula", Item.StanFormula, 20);
            DbHelperParms.Add("StanAmount", Item.StanAmount, System.Data.SqlDbType.Decimal);
            DbHelperParms.Add("StanStartDate", Item.StanStartDate, System.Data.SqlDbType.DateTime);
            DbHelperParms.Add("StanEndDate", Item.StanEndDate, System.Data.SqlDbType.DateTime);
            DbHelperParms.Add("IsCondition", Item.IsCondition, System.Data.SqlDbType.SmallInt);
            DbHelperParms.Add("ConditionField", Item.ConditionField, 20);
            DbHelperParms.Add("DelinRates", Item.DelinRates, System.Data.SqlDbType.Decimal);
            DbHelperParms.Add("DelinDelay", Item.DelinDelay, System.Data.SqlDbType.Int);
            DbHelperParms.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            DbHelperParms.Add("IsStanRange", Item.IsStanRange, System.Data.SqlDbType.SmallInt);
            DbHelperParms.Add("ChargeCycle", Item.ChargeCycle, System.Data.SqlDbType.Int);
            DbHelperParms.Add("ManageFeesStyle", Item.ManageFeesStyle, System.Data.SqlDbType.SmallInt);
            DbHelperParms.Add("ManageFeesAmount", Item.ManageFeesAmount, System.Data.SqlDbType.Decimal);
            DbHelperParms.Add("AmountRounded", Item.AmountRounded, System.Data.SqlDbType.Decimal);
            DbHelperParms.Add("Modulus", Item.Modulus, System.Data.SqlDbType.Decimal);
            DbHelperParms.Add("DelinType", Item.DelinType, System.Data.SqlDbType.SmallInt);
            DbHelperParms.Add("DelinDay", Item.DelinDay, System.Data.SqlDbType.Int);
            DbHelperParms.Add("UserCode", Item.UserCode, 20);
            DbHelperParms.Add("IsCanUpdate", Item.IsCanUpdate, System.Data.SqlDbType.Int);
            return DbHelperParms;
        }
        /// <summary>
        /// 获得查询函数 租金收费标准表(Tl_HSPR_CorpCostStandard)数据列表
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder BusWhere = new StringBuilder("");
            // Adds the key test only for a non-zero CorpStanID, and ends it with a space. Example:
            // CorpStanID 15 with SQLEx "And IsDelete=0" gives " And CorpStanID=15 And IsDelete=0".
            // A zero key with a null SQLEx yields an empty string.
            if (mItem.CorpStanID != 0)
            {
                BusWhere.Append(" And CorpStanID=" + mItem.CorpStanID.ToString() + " ");
            }
            if (mItem.SQLEx != null)
            {
                // Whatever SQLEx holds is copied as is, so it must supply its own connector to the
                // key test.
                BusWhere.Append(mItem.SQLEx.ToString());
            }
            return BusWhere.ToString();
        }
    }
}
