/*
 * Prepares stored-procedure parameters for an employee insurance record that is held in Item.
 * SQLParamters sets the procedure name and command type for insert, update, delete or filter. It
 * then always adds the seven field parameters read from Item. In the filter case, GetFilterFields
 * first builds a condition string from IID and SQLEx, and that string goes out as the SQLEx
 * parameter.
 */
using System;
using System.Data;
using System.Text;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 规则类：员工险种
    /// </summary>
    public class RDAPersonnelInsurance
    {
        /// <summary>
        /// Shared by the Item property and GetFilterFields; whatever record the caller assigns is
        /// the one both read.
        /// </summary>
        private TbPersonnelInsurance mItem;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAPersonnelInsurance()
        {
            // A fresh blank record means calls made before any assignment still find an object; a
            // null set through Item later makes the field reads throw.
            Item = new TbPersonnelInsurance();
        }

        /// <summary>
        /// 获取或设置 TbPersonnelInsurance项
        /// </summary>
        public TbPersonnelInsurance Item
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
                    Paramters.CommandText = "Proc_Personnel_Insurance_Insert";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update name seven parameters in this order; Delete names only
                    // @IID.
                    Paramters.ProcParamters = "@IID,@UserCode,@InsuranceTypeCode,@StartDate,@EndDate,@SingerMoney,@CompanyMoney";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_Personnel_Insurance_Update";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@IID,@UserCode,@InsuranceTypeCode,@StartDate,@EndDate,@SingerMoney,@CompanyMoney";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_Personnel_Insurance_Delete";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_Personnel_Insurance_Filter";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    // Filter text is computed from the current Item, so set IID or SQLEx before
                    // calling.
                    Fields = GetFilterFields();
                    Paramters.Add("SQLEx", Fields, 1000);
                    break;
                // UpdateState and unknown values leave CommandText unset and only gather the field
                // parameters.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // These Add calls follow the switch, so every operation gets all seven values,
            // including a filter call.
            Paramters.Add("IID", Item.IID, SqlDbType.BigInt);
            Paramters.Add("UserCode", Item.UserCode, 20);
            // The insurance type code goes out as a uniqueidentifier, and the two dates as
            // smalldatetime.
            Paramters.Add("InsuranceTypeCode", Item.InsuranceTypeCode, SqlDbType.UniqueIdentifier);
            Paramters.Add("StartDate", Item.StartDate, SqlDbType.SmallDateTime);
            Paramters.Add("EndDate", Item.EndDate, SqlDbType.SmallDateTime);
            Paramters.Add("SingerMoney", Item.SingerMoney, SqlDbType.Decimal);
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
            // Zero IID skips the key clause.
            if (mItem.IID != 0)
            {
                // IID 7 yields " And IID='7'"; the leading " And " lets SQLEx be appended straight
                // after it.
                SQLString.Append(" And IID='" + mItem.IID + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is added unchanged, after any IID clause.
                SQLString.Append(mItem.SQLEx.ToString());
            }
            return SQLString.ToString();
        }
    }
}
