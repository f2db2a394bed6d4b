/*
 * Wraps one compensation record (TbIncidentCompensate) and builds a stored-procedure call
 * description for it in the Proc_Incident_Compensate_* procedures. A caller fills Item, then calls
 * SQLParamters with a DbParamtersEnum value. The switch chooses the procedure name and its
 * parameter-name list, and then every record field is added as a parameter, whatever the type. For
 * Filter, GetFilterFields first builds the SQLEx text from Item.SQLEx. The only state is Item, so
 * one instance can serve several calls by reassigning Item between them.
 */
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Incident
{
    /// <summary>
    /// 补偿单表 
    /// </summary>
    public class RDAIncidentCompensate
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly, so it must not be null when
        /// SQLParamters runs.
        /// </summary>
        private DBComTables.Incident.TbIncidentCompensate mItem;

        /// <summary>
        /// 对象初始化
        /// </summary>
        public RDAIncidentCompensate()
        {
            // Starts with an empty record, so both methods can run before the caller assigns Item.
            Item = new DBComTables.Incident.TbIncidentCompensate();
        }

        /// <summary>
        /// 补偿单表 
        /// </summary>
        public DBComTables.Incident.TbIncidentCompensate Item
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

        /// <summary>
        /// 获取对应Sql命令 
        /// </summary>
        /// <param name="Type">取Sql命令类型</param>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLString = new StringBuilder("");
            KernelDev.DataAccess.DbParamters DbParams = new KernelDev.DataAccess.DbParamters();
            string FilterFields = "";

            // Only the command part depends on Type. The field parameters after the switch are the
            // same for every case.
            switch (Type)
            {
                case DbParamtersEnum.Insert:

                    // Insert and Update name the same nineteen parameters in the same order. Only
                    // the procedure name differs.
                    DbParams.CommandText = "Proc_Incident_Compensate_Insert";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@CompensateCode,@Num,@CommID,@CompensateReason,@ExpertsView,@ReasonAnalysis," +
                                                            "@Result,@Calculate,@BigReasonCode,@Money,@IsDesign,@Operator,@SubmitDate,@Docs," +
                                                            "@CostNum,@CostState,@CostOverDate,@CostPayDate,@IsDelete";

                    break;

                case DbParamtersEnum.Update:

                    DbParams.CommandText = "Proc_Incident_Compensate_Update";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@CompensateCode,@Num,@CommID,@CompensateReason,@ExpertsView,@ReasonAnalysis," +
                                                            "@Result,@Calculate,@BigReasonCode,@Money,@IsDesign,@Operator,@SubmitDate,@Docs,@CostNum,@CostState,@CostOverDate,@CostPayDate,@IsDelete";

                    break;

                case DbParamtersEnum.Delete:

                    // Delete names only the key, but the other field parameters are still added
                    // below.
                    DbParams.CommandText = "Proc_Incident_Compensate_Delete";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@CompensateCode";

                    break;

                case DbParamtersEnum.Filter:

                    DbParams.CommandText = "Proc_Incident_Compensate_Filter";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@SQLEx";

                    // SQLEx is added before the field parameters, with the number 1000. When
                    // Item.SQLEx is null it is an empty string.
                    FilterFields = GetFilterFields();
                    DbParams.Add("SQLEx", FilterFields, 1000);

                    break;

                case DbParamtersEnum.UpdateState:

                    // UpdateState sets no command text, type or parameter list, so the result
                    // carries only the field parameters added below.
                    break;
            }

            // Text fields are added with a number (36 for codes, 3999 for long text, 2 for
            // IsDesign). CommID, Money, SubmitDate and IsDelete are added with an explicit
            // SqlDbType instead.
            DbParams.Add("CompensateCode", Item.CompensateCode, 36);
            DbParams.Add("Num", Item.Num, 36);
            DbParams.Add("CommID", Item.CommID, System.Data.SqlDbType.BigInt);
            DbParams.Add("CompensateReason", Item.CompensateReason, 3999);
            DbParams.Add("ExpertsView", Item.ExpertsView, 3999);
            DbParams.Add("ReasonAnalysis", Item.ReasonAnalysis, 3999);
            DbParams.Add("Result", Item.Result, 3999);
            DbParams.Add("Calculate", Item.Calculate, 3999);
            DbParams.Add("BigReasonCode", Item.BigReasonCode, 36);
            DbParams.Add("Money", Item.Money, System.Data.SqlDbType.Decimal);
            DbParams.Add("IsDesign", Item.IsDesign, 2);
            DbParams.Add("Operator", Item.Operator, 36);
            DbParams.Add("SubmitDate", Item.SubmitDate, System.Data.SqlDbType.DateTime);
            DbParams.Add("Docs", Item.Docs, 3999);
            DbParams.Add("CostNum", Item.CostNum, 36);
            DbParams.Add("CostState", Item.CostState, 36);
            DbParams.Add("CostOverDate", Item.CostOverDate, 36);
            DbParams.Add("CostPayDate", Item.CostPayDate, 36);
            DbParams.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.Int);


            return DbParams;
        }

        /// <summary>
        /// 获取过滤条件 
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");

          

            // With SQLEx null the result is an empty string, never null. Otherwise it is SQLEx's
            // ToString text, with no prefix or clause of its own added.
            if (mItem.SQLEx != null)
            {
                SQLString.Append(mItem.SQLEx.ToString());
            }

            return SQLString.ToString();
        }
    }
}
