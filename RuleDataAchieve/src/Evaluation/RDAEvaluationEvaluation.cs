/*
 * Builds stored-procedure call settings for evaluation index rows from the TbEvaluationEvaluation
 * held in Item. Callers fill Item's fields and then call SQLParamters with an operation kind. The
 * switch picks the procedure and its parameter-name list, including a score-only update under
 * UpdateDown. Every field of Item is then added as a named value. For Filter, GetFilterFields
 * merges IID and Item.SQLEx into one condition string, which is passed as SQLEx.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Common;
using DBComTables.Evaluation;

namespace RuleDataAchieve.Evaluation
{
    /// <summary>
    /// 类名：RDAEvaluationEvaluation
    /// 描述：考评指标表
    /// </summary>
    public class RDAEvaluationEvaluation
    {
        #region 字段、构造方法、属性

        /// <summary>
        /// Shared state for both methods; GetFilterFields reads it directly and SQLParamters
        /// through Item.
        /// </summary>
        private TbEvaluationEvaluation mItem;

        public RDAEvaluationEvaluation()
        {
            // Item starts as an empty entity so fields can be read at once; setting it to null
            // makes both methods throw NullReferenceException.
            this.Item = new TbEvaluationEvaluation();
        }

        /// <summary>
        /// 考评指标表
        /// </summary>
        public TbEvaluationEvaluation Item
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

        #region 公共方法
        /// <summary>
        /// 存储过程参数
        /// </summary>
        /// <param name="Type">参数类型</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder oStr = new StringBuilder("");
            DbParamters oDbParamters = new DbParamters();
            string SQLExValues = "";
            // An unhandled kind reaches default, leaving CommandText and ProcParamters unset while
            // all field values are still added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    oDbParamters.CommandText = "Proc_Evaluation_Evaluation_Insert";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@EvaluationYear,@EvaluationMonth,@UserCode,@WorkingCategories,@WorkingType,@IndexName,@PlanStandard,@PlanDate,@ActualStandard,@ActualDate,@WeightDivided,@Score,@Memo,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    oDbParamters.CommandText = "Proc_Evaluation_Evaluation_Update";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // Update differs from Insert only by naming IID first, so the row to change is
                    // identified by IID.
                    oDbParamters.ProcParamters = "@IID,@EvaluationYear,@EvaluationMonth,@UserCode,@WorkingCategories,@WorkingType,@IndexName,@PlanStandard,@PlanDate,@ActualStandard,@ActualDate,@WeightDivided,@Score,@Memo,@IsDelete";
                    break;
                case DbParamtersEnum.UpdateDown:
                    oDbParamters.CommandText = "Proc_Evaluation_Evaluation_UpdateScore";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // UpdateDown maps to the score-only procedure and names just IID and Score;
                    // the other field values are still added below.
                    oDbParamters.ProcParamters = "@IID,@Score";
                    break;
                case DbParamtersEnum.Delete:
                    oDbParamters.CommandText = "Proc_Evaluation_Evaluation_Delete";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // Delete names IID alone.
                    oDbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    oDbParamters.CommandText = "Proc_Evaluation_Evaluation_Filter";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@SQLEx";
                    SQLExValues = GetFilterFields();
                    // SQLEx is added inside the switch, before the shared values, and only for
                    // Filter.
                    oDbParamters.Add("SQLEx", SQLExValues, 1000);
                	break;
                default:
                    break;
            }
            // These adds run for every kind, so each result carries every field value. Only the
            // switch settings, and the SQLEx value for Filter, differ between kinds.
            oDbParamters.Add("IID", this.Item.IID, SqlDbType.BigInt);
            oDbParamters.Add("EvaluationYear", this.Item.EvaluationYear, SqlDbType.Int);
            oDbParamters.Add("EvaluationMonth", this.Item.EvaluationMonth, SqlDbType.Int);
            oDbParamters.Add("UserCode", this.Item.UserCode, 50);
            oDbParamters.Add("WorkingCategories", this.Item.WorkingCategories, 50);
            oDbParamters.Add("WorkingType", this.Item.WorkingType, SqlDbType.Int);
            oDbParamters.Add("IndexName", this.Item.IndexName, 200);
            oDbParamters.Add("PlanStandard", this.Item.PlanStandard, 50);

            // PlanDate and ActualDate pass the numeric third argument 50, as the text fields do,
            // rather than SqlDbType.DateTime, which other classes use for dates.
            oDbParamters.Add("PlanDate", this.Item.PlanDate, 50);


            oDbParamters.Add("ActualStandard", this.Item.ActualStandard, 50);


            oDbParamters.Add("ActualDate", this.Item.ActualDate, 50);


            // WeightDivided and Score are both Decimal; Score is also the one value the UpdateDown
            // name list uses besides IID.
            oDbParamters.Add("WeightDivided", this.Item.WeightDivided, SqlDbType.Decimal);
            oDbParamters.Add("Score", this.Item.Score, SqlDbType.Decimal);

            oDbParamters.Add("Memo", this.Item.Memo, 200);
            // IsDelete goes in as Int and appears in both the Insert and Update lists, so it is
            // written on insert as well as update.
            oDbParamters.Add("IsDelete", this.Item.IsDelete, SqlDbType.Int);

            return oDbParamters;
        }

        #endregion

        #region "私有方法"

        #region 带查询条件语句
        /// <summary>
        /// 带查询条件语句
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder oStr = new StringBuilder("");
            // IID 0 adds no clause; IID 42 gives " And IID='42'", after which any SQLEx text is
            // appended unchanged.
            if (this.mItem.IID != 0)
            {
                oStr.Append(" And IID='" + this.mItem.IID.ToString() + "'");
            }
            if ((this.mItem.SQLEx) != null)
            {
                oStr.Append(this.mItem.SQLEx.ToString());
            }
            return oStr.ToString();
        }
        #endregion
        #endregion
    }
}
