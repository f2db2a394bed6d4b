/*
 * Builds stored-procedure call settings for evaluator setting rows from the TbEvaluationSetting
 * held in Item. A caller sets Item's fields and then calls SQLParamters with an operation kind.
 * The switch selects the procedure name and the parameter-name list, and then every field is added
 * as a named value. For Filter, GetFilterFields builds a condition string from IID and Item.SQLEx.
 * Delete is keyed by a pair of evaluation codes rather than by IID.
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
    /// 类名：RDAEvaluationSetting
    /// 描述：考评者设置表
    /// </summary>
    public class RDAEvaluationSetting
    {
        #region 字段、构造方法、属性

        /// <summary>
        /// Read by both methods, directly here and through Item in SQLParamters.
        /// </summary>
        private TbEvaluationSetting mItem;

        public RDAEvaluationSetting()
        {
            // Gives Item a starting entity so both methods can run at once; a null Item later
            // makes them throw NullReferenceException.
            this.Item = new TbEvaluationSetting();
        }

        /// <summary>
        /// 考评者设置表
        /// </summary>
        public TbEvaluationSetting Item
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
            // A kind with no case falls to default: no procedure is named, but the field values
            // are still added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    oDbParamters.CommandText = "Proc_Evaluation_Setting_Insert";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@DepCode,@RoleCode,@UserCode,@Memo,@IsDelete,@EvaluationDepCode,@EvaluationRoleCode";
                    break;
                case DbParamtersEnum.Update:
                    oDbParamters.CommandText = "Proc_Evaluation_Setting_Update";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // Update names IID first and then the same seven fields as Insert, in the same
                    // order.
                    oDbParamters.ProcParamters = "@IID,@DepCode,@RoleCode,@UserCode,@Memo,@IsDelete,@EvaluationDepCode,@EvaluationRoleCode";
                    break;
                case DbParamtersEnum.Delete:
                    oDbParamters.CommandText = "Proc_Evaluation_Setting_Delete";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // Delete names EvaluationDepCode and EvaluationRoleCode rather than IID, so
                    // one call covers every row matching that pair.
                    oDbParamters.ProcParamters = "@EvaluationDepCode,@EvaluationRoleCode";
                    break;
                case DbParamtersEnum.Filter:
                    oDbParamters.CommandText = "Proc_Evaluation_Setting_Filter";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@SQLEx";
                    SQLExValues = GetFilterFields();
                    // Only Filter adds SQLEx, and it does so before the shared field values.
                    oDbParamters.Add("SQLEx", SQLExValues, 1000);
                	break;
                default:
                    break;
            }
            // Every kind receives all eight field values; IsDelete is the only Int-typed field
            // besides IID, and the code fields use the numeric third argument.
            oDbParamters.Add("IID", this.Item.IID, SqlDbType.BigInt);
            oDbParamters.Add("DepCode", this.Item.DepCode, 50);
            oDbParamters.Add("RoleCode", this.Item.RoleCode, 50);
            oDbParamters.Add("UserCode", this.Item.UserCode, 50);
            oDbParamters.Add("Memo", this.Item.Memo, 200);
            oDbParamters.Add("IsDelete", this.Item.IsDelete, SqlDbType.Int);
            // The two evaluation codes come last, matching their place at the end of the Insert
            // and Update lists.
            oDbParamters.Add("EvaluationDepCode", this.Item.EvaluationDepCode, 50);
            oDbParamters.Add("EvaluationRoleCode", this.Item.EvaluationRoleCode, 50);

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
            // IID 0 adds nothing; IID 3 gives " And IID='3'", and any SQLEx text follows
            // unchanged.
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
