/*
 * Builds stored-procedure call descriptions for evaluation rows, which hold a department score and
 * a company score for a year and month. The caller fills Item and calls SQLParamters with an
 * operation kind. Update writes the department side. UpdateDown calls a separate procedure that
 * writes only the company score and its user code. Every field is added as a parameter for every
 * operation. For Filter, GetFilterFields builds a condition from IID and SQLEx.
 */
using System;
using DBComTables;
using System.Text;
using DBComTables.Sys;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    /// 系统标头信息表 数据访问类
	/// 创建于 2016/05/07  
    /// </summary>
	public class RDASysEvaluation 
	{
        #region  字段属性

        /// <summary>
		/// 系统标头信息表_字段属性类
		/// </summary>
        private TbSysEvaluation mItem;

        /// <summary>
        /// 构造函数
        /// </summary>
        public RDASysEvaluation()
        {
            // Item is created here, and both methods use it with no null check.
            this.Item = new TbSysEvaluation();
        }

        /// <summary>
        /// 系统标头信息表_字段属性
        /// </summary>
        public TbSysEvaluation Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }

        #endregion

        #region 数据库操作


        /// <summary>
        /// 生成用于执行数据库操作的参数
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strWhere = new StringBuilder("");
            DbParamters Para = new DbParamters();
            String SQLEx = "";
            // UpdateState, and values without a case, leave the command unset while all field
            // parameters are still added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Para.CommandText = "Proc_Sys_Evaluation_Insert";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    Para.ProcParamters = "@InnEstID,@DepCode,@RoleCode,@UserCode,@EvaluationYear,@EvaluationMonth,@EvaluationMemo,@DepartmentScores,@DepartmentUserCode";
                    break;
                case DbParamtersEnum.Update:
                    Para.CommandText = "Proc_Sys_Evaluation_Update";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    // Update lists DepartmentScores and DepartmentUserCode but neither
                    // CompanyScore nor CompanyUserCode. Those two are written only through
                    // UpdateDown.
                    Para.ProcParamters = "@IID,@InnEstID,@DepCode,@RoleCode,@UserCode,@EvaluationYear,@EvaluationMonth,@EvaluationMemo,@DepartmentScores,@DepartmentUserCode";
                    break;
                // UpdateDown targets the company-score procedure, keyed by IID with the year and
                // month.
                case DbParamtersEnum.UpdateDown:
                    Para.CommandText = "Proc_Sys_Evaluation_UpdateCompanyScore";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    Para.ProcParamters = "@IID,@EvaluationYear,@EvaluationMonth,@CompanyScore,@CompanyUserCode";
                    break;
                case DbParamtersEnum.Delete:
                    Para.CommandText = "Proc_Sys_Evaluation_Delete";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete is keyed on IID alone.
                    Para.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    Para.CommandText = "Proc_Sys_Evaluation_Filter";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    Para.ProcParamters = "@SQLEx";
                    // The filter condition is added before the field parameters, bounded at 1000.
                    SQLEx = GetFilterFields();
                    Para.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // All twelve fields are added for every operation, both scores included. DepCode,
            // RoleCode and UserCode are bounded at 50 here.
            Para.Add("IID", Item.IID,System.Data.SqlDbType.BigInt);
            Para.Add("InnEstID", Item.InnEstID,System.Data.SqlDbType.BigInt);
            Para.Add("DepCode", Item.DepCode,50);
            Para.Add("RoleCode", Item.RoleCode,50);
            Para.Add("UserCode", Item.UserCode,50);
            Para.Add("EvaluationYear", Item.EvaluationYear,System.Data.SqlDbType.Int);
            Para.Add("EvaluationMonth", Item.EvaluationMonth,System.Data.SqlDbType.Int);
            Para.Add("EvaluationMemo", Item.EvaluationMemo,200);
            // Both scores are sent as Decimal.
            Para.Add("DepartmentScores", Item.DepartmentScores,System.Data.SqlDbType.Decimal);
            Para.Add("CompanyScore", Item.CompanyScore,System.Data.SqlDbType.Decimal);
            Para.Add("DepartmentUserCode", Item.DepartmentUserCode,20);
            Para.Add("CompanyUserCode", Item.CompanyUserCode,20);
            return Para;
        }

        /// <summary>
        /// 获得一个过滤用的SQL
        /// </summary>
        private string GetFilterFields()
        {
			StringBuilder strWhere = new StringBuilder("");
            // An IID of zero adds no key condition. Example: IID 5 gives " And IID='5'", with the
            // number placed inside quotes.
            if (mItem.IID!=0)
            {
                strWhere.Append(" And IID='" + mItem.IID.ToString() + "'");
            }

            // SQLEx is appended verbatim after any IID condition, so it must start with And.
            if (mItem.SQLEx != null)
            {
                strWhere.Append(mItem.SQLEx.ToString());
            }
            return (strWhere.ToString());
        }
        #endregion
	}
}
