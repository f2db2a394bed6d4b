/*
 * Assembles the stored-procedure parameters for a social-insurance detail row stored in Item,
 * keyed by InfoId. SQLParamters picks the insert, update, delete or filter procedure and sets the
 * stored-procedure command type. Whatever the case, it adds six parameters taken from Item. For
 * filtering, GetFilterFields combines an InfoId clause with the free-form SQLEx text, and the
 * result becomes the SQLEx parameter.
 */
using System;
using System.Data;
using System.Text;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 规则类：社保明细
    /// </summary>
    public class RDAPersonnelInsuranceDetail
    {
        /// <summary>
        /// Single record read by both SQLParamters, through Item, and GetFilterFields.
        /// </summary>
        private TbPersonnelInsuranceDetail mItem;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAPersonnelInsuranceDetail()
        {
            // Gives Item a blank record up front; assigning null later makes the field reads in
            // SQLParamters throw.
            Item = new TbPersonnelInsuranceDetail();
        }

        /// <summary>
        /// 获取或设置 TbPersonnelInsuranceDetail项
        /// </summary>
        public TbPersonnelInsuranceDetail Item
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
                    Paramters.CommandText = "Proc_Personnel_InsuranceDetail_Insert";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    // The key here is @InfoId rather than an IID; Delete below passes only that
                    // name.
                    Paramters.ProcParamters = "@InfoId,@UserFilesCode,@InsuranceTypeCode,@AccountingDate,@Money,@CompanyMoney";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_Personnel_InsuranceDetail_Update";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoId,@UserFilesCode,@InsuranceTypeCode,@AccountingDate,@Money,@CompanyMoney";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_Personnel_InsuranceDetail_Delete";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_Personnel_InsuranceDetail_Filter";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    // Built from the current Item, so InfoId and SQLEx must be set before this
                    // call.
                    Fields = GetFilterFields();
                    Paramters.Add("SQLEx", Fields, 1000);
                    break;
                // UpdateState and other values produce parameters with no command text.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // InfoId is sent as int; all six fields are added for every operation.
            Paramters.Add("InfoId", Item.InfoId, SqlDbType.Int);
            Paramters.Add("UserFilesCode", Item.UserFilesCode, 50);
            // Unlike the type record, the insurance type code here uses the numeric-argument
            // overload rather than uniqueidentifier, and so does AccountingDate.
            Paramters.Add("InsuranceTypeCode", Item.InsuranceTypeCode, 50);
            Paramters.Add("AccountingDate", Item.AccountingDate, 20);
            Paramters.Add("Money", Item.Money, SqlDbType.Decimal);
            Paramters.Add("CompanyMoney", Item.CompanyMoney, SqlDbType.Decimal);
            return Paramters;
        }

        /// <summary>
        /// 获取筛选字段信息
        /// </summary>
        /// <returns>SQL表达式</returns>
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");
            // An InfoId of zero means no key clause is written.
            if (mItem.InfoId != 0)
            {
                // The column is qualified with the table name, so InfoId 12 gives " And
                // Tb_Personnel_InsuranceDetail.InfoId='12'".
                SQLString.Append(" And Tb_Personnel_InsuranceDetail.InfoId='" + mItem.InfoId + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Extra conditions in SQLEx are appended as given, after the InfoId clause.
                SQLString.Append(mItem.SQLEx.ToString());
            }
            // Returns an empty string when InfoId is 0 and SQLEx is null.
            return SQLString.ToString();
        }
    }
}
