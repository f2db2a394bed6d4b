/*
 * Loads, updates and deletes Tb_Plan_Evaluation rows keyed on EvaId through TableSql, and copies a
 * state value onto the Tb_Plan_PlanImplement rows that share that EvaId. EvaluationUpdate sets
 * EvaluationState on every such row and returns DbHelperSQL's result as is. A null EvaId is sent
 * as DBNull, which an = test matches on no row.
 */
using System;
using System.Data.SqlClient;
using ELBELIA.Common;
using ELBELIA.DBUtility;
using ELBELIA.Model.Plan;

namespace ELBELIA.BLL.Plan
{
    /// <summary>Rows of table Tb_Plan_Evaluation (see TableSql).</summary>
    public class Bll_Tb_Plan_Evaluation
    {
        public Tb_Plan_Evaluation GetModel(string EvaId) { return TableSql.GetModel<Tb_Plan_Evaluation>("EvaId", EvaId); }
        public bool Update(Tb_Plan_Evaluation model) { return TableSql.Update(model, "EvaId") > 0; }
        public bool Delete(string EvaId) { return TableSql.Delete<Tb_Plan_Evaluation>("EvaId", EvaId) > 0; }
        /// <summary>Carries the evaluation's audit result onto its plan implementations.</summary>
        public int EvaluationUpdate(string EvaId, string State) { return DbHelperSQL.ExecuteSql("UPDATE Tb_Plan_PlanImplement SET EvaluationState=@State WHERE EvaId=@EvaId", new SqlParameter("@State", (object)State ?? DBNull.Value), new SqlParameter("@EvaId", (object)EvaId ?? DBNull.Value)); }
    }
}
