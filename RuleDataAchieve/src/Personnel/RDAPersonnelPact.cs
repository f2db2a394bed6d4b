/*
 * Prepares stored-procedure parameters for a contract record held in Item, keyed by the bigint
 * PactID. SQLParamters sets the insert, update, delete or filter procedure. It then adds ten
 * contract fields for every operation: user file code, organ code, type, days, start and end
 * dates, memo, delete flag and number. For a filter, GetFilterFields builds an unquoted PactID
 * clause plus SQLEx, and that string goes out as SQLEx.
 */
using System;
using System.Data;
using System.Text;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 规则类：合同
    /// </summary>
    public class RDAPersonnelPact
    {
        /// <summary>
        /// The single contract record that both Item and GetFilterFields read.
        /// </summary>
        private TbPersonnelPact mItem;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAPersonnelPact()
        {
            // A blank contract is created so reads never begin on null; null assigned later makes
            // the field reads throw.
            Item = new TbPersonnelPact();
        }

        /// <summary>
        /// 获取或设置 TbPersonnelPact项
        /// </summary>
        public TbPersonnelPact Item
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
                    Paramters.CommandText = "Proc_Personnel_Pact_Insert";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update name ten parameters; Delete uses @PactID alone.
                    Paramters.ProcParamters = "@PactID,@UserFilesCode,@OrganCode,@PactType,@PactDays,@PactStartDate,@PactEndDate,@PactMemo,@IsDelete,@PactNum";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_Personnel_Pact_Update";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@PactID,@UserFilesCode,@OrganCode,@PactType,@PactDays,@PactStartDate,@PactEndDate,@PactMemo,@IsDelete,@PactNum";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_Personnel_Pact_Delete";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@PactID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_Personnel_Pact_Filter";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    // Built from the current Item, so PactID and SQLEx must be set first.
                    Fields = GetFilterFields();
                    Paramters.Add("SQLEx", Fields, 1000);
                    break;
                // UpdateState and unknown values return the field parameters with no command.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // All ten field parameters are added whatever the operation.
            Paramters.Add("PactID", Item.PactID, SqlDbType.BigInt);
            Paramters.Add("UserFilesCode", Item.UserFilesCode, 20);
            Paramters.Add("OrganCode", Item.OrganCode, 20);
            Paramters.Add("PactType", Item.PactType, 50);
            // PactDays is added through the numeric-argument overload, like the text fields,
            // rather than with a SqlDbType.
            Paramters.Add("PactDays", Item.PactDays, 50);
            // Both contract dates go out as smalldatetime, and IsDelete goes out as smallint.
            Paramters.Add("PactStartDate", Item.PactStartDate, SqlDbType.SmallDateTime);
            Paramters.Add("PactEndDate", Item.PactEndDate, SqlDbType.SmallDateTime);
            Paramters.Add("PactMemo", Item.PactMemo, 300);
            Paramters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            Paramters.Add("PactNum", Item.PactNum, 300);

            return Paramters;
        }

        /// <summary>
        /// 获取筛选字段信息
        /// </summary>
        /// <returns>SQL表达式</returns>
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");
            // A PactID of zero writes no key clause.
            if (mItem.PactID != 0)
            {
                // The number is unquoted and a space is added after it: PactID 9 gives " And
                // PactID=9 ".
                SQLString.Append(" And PactID=" + mItem.PactID + " ");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended straight after that trailing space.
                SQLString.Append(mItem.SQLEx.ToString());
            }
            // Returns an empty string when PactID is 0 and SQLEx is null.
            return SQLString.ToString();
        }
    }
}
