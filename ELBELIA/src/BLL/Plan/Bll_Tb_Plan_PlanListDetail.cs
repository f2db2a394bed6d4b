/*
 * Loads, updates, lists and adds Tb_Plan_PlanListDetail rows keyed on DetailId through TableSql.
 * It also rolls a plan's detail times up into its Tb_Plan_PlanList row. UpdatePlanData reads the
 * stored details, so it has to run after detail writes. For example, details with starts 5 and 2
 * and ends 9 and 12 give the plan 2 and 12, and a plan with no details gets NULL for both.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Common;
using ELBELIA.DBUtility;
using ELBELIA.Model.Plan;

namespace ELBELIA.BLL.Plan
{
    /// <summary>Rows of table Tb_Plan_PlanListDetail (see TableSql).</summary>
    public class Bll_Tb_Plan_PlanListDetail
    {
        public Tb_Plan_PlanListDetail GetModel(string DetailId) { return TableSql.GetModel<Tb_Plan_PlanListDetail>("DetailId", DetailId); }
        public bool Update(Tb_Plan_PlanListDetail model) { return TableSql.Update(model, "DetailId") > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Plan_PlanListDetail>(strWhere); }
        public bool Add(Tb_Plan_PlanListDetail model) { return TableSql.Insert(model) > 0; }
        /// <summary>Sets the plan's start and end to the earliest start and latest end of its details.</summary>
        public int UpdatePlanData(string PlanId) { return DbHelperSQL.ExecuteSql("UPDATE Tb_Plan_PlanList SET PlanStartTime=(SELECT MIN(PlanStartTime) FROM Tb_Plan_PlanListDetail WHERE PlanId=@PlanId), PlanEndTime=(SELECT MAX(PlanEndTime) FROM Tb_Plan_PlanListDetail WHERE PlanId=@PlanId) WHERE Id=@PlanId", new SqlParameter("@PlanId", (object)PlanId ?? DBNull.Value)); }
        /// <summary>
        /// GetDetailAllList and GetLotSizePlanDetail make the same TableSql.Select call as GetList.
        /// </summary>
        public DataSet GetDetailAllList(string strWhere) { return TableSql.Select<Tb_Plan_PlanListDetail>(strWhere); }
        public DataSet GetLotSizePlanDetail(string strWhere) { return TableSql.Select<Tb_Plan_PlanListDetail>(strWhere); }
    }
}
