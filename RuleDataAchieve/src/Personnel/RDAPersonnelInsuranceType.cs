/*
 * Produces stored-procedure parameters for a social-insurance type definition held in Item, keyed
 * by InsuranceTypeCode. SQLParamters sets the procedure name for insert, update, delete or filter.
 * After the switch it adds the type's fields, which are base money, company and personal rates,
 * append money and matching settings. A filter call first asks GetFilterFields for a condition
 * built from InsuranceTypeCode and SQLEx, and passes it as SQLEx.
 */
using System;
using System.Data;
using System.Text;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 规则类：社保类型
    /// </summary>
    public class RDAPersonnelInsuranceType
    {
        /// <summary>
        /// Backing field for Item; GetFilterFields reads it directly, so both see the same type
        /// record.
        /// </summary>
        private TbPersonnelInsuranceType mItem;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAPersonnelInsuranceType()
        {
            // A blank record is created so reads never start from null; null assigned through Item
            // later makes SQLParamters throw on its first field read.
            Item = new TbPersonnelInsuranceType();
        }

        /// <summary>
        /// 获取或设置 TbPersonnelInsuranceType项
        /// </summary>
        public TbPersonnelInsuranceType Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 获取数据库参数
        /// </summary>
        /// <param name="Type">类型</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters Paramters = new DbParamters();
            string Fields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_Personnel_InsuranceType_Insert";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update name eleven parameters, from the type code through the
                    // three matching fields.
                    Paramters.ProcParamters = "@InsuranceTypeCode,@InsuranceTypeName,@TypeAttribute,@BaseMoney,@CompanyRate,@PersonalRate,@JobTypeCode,@AppendMoney,@MatchingState,@MatchingBase,@MatchingDetail";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_Personnel_InsuranceType_Update";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InsuranceTypeCode,@InsuranceTypeName,@TypeAttribute,@BaseMoney,@CompanyRate,@PersonalRate,@JobTypeCode,@AppendMoney,@MatchingState,@MatchingBase,@MatchingDetail";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_Personnel_InsuranceType_Delete";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by the type code alone.
                    Paramters.ProcParamters = "@InsuranceTypeCode";
                    break;
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_Personnel_InsuranceType_Filter";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    // The filter string reflects Item at the moment of the call.
                    Fields = GetFilterFields();
                    Paramters.Add("SQLEx", Fields, 1000);
                    break;
                // UpdateState and unknown values set no procedure, so only field parameters come
                // back.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // These Add calls run for every operation, including delete and filter.
            Paramters.Add("OrganCode", Item.OrganCode, 20);
            // The key goes out as a uniqueidentifier.
            Paramters.Add("InsuranceTypeCode", Item.InsuranceTypeCode, SqlDbType.UniqueIdentifier);
            Paramters.Add("InsuranceTypeName", Item.InsuranceTypeName, 30);
            Paramters.Add("TypeAttribute", Item.TypeAttribute, 20);
            // Money and the two rates are sent as decimal values.
            Paramters.Add("BaseMoney", Item.BaseMoney, SqlDbType.Decimal);
            Paramters.Add("CompanyRate", Item.CompanyRate, SqlDbType.Decimal);
            Paramters.Add("PersonalRate", Item.PersonalRate, SqlDbType.Decimal);
            Paramters.Add("JobTypeCode", Item.JobTypeCode, 20);
            Paramters.Add("AppendMoney", Item.AppendMoney, SqlDbType.Decimal);
            Paramters.Add("MatchingState", Item.MatchingState, 50);
            Paramters.Add("MatchingBase", Item.MatchingBase, 50);
            Paramters.Add("MatchingDetail", Item.MatchingDetail, 50);
            return Paramters;
        }

        /// <summary>
        /// 获取筛选字段信息
        /// </summary>
        /// <returns>SQL表达式</returns>
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");
            // The key clause is written only when InsuranceTypeCode is not null.
            if (mItem.InsuranceTypeCode != null)
            {
                // The code's string form is wrapped in quotes, and the clause starts with " And "
                // so that SQLEx can follow directly.
                SQLString.Append(" And InsuranceTypeCode='" + mItem.InsuranceTypeCode + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended verbatim after the key clause.
                SQLString.Append(mItem.SQLEx.ToString());
            }
            // Returns an empty string when there is neither a key nor SQLEx.
            return SQLString.ToString();
        }
    }
}
