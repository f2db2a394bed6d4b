/*
 * Handles approval-workflow events for budget plans. Each override loads the Tb_Budget_Plan record
 * by Id, sets AuditingState and saves it. Complete then calls Budget_UpdateImplementData with the
 * plan's company and year. Only Start checks for a missing record.
 */
using ELBELIA.BLL.Budget;

namespace Libraries
{
    /// <summary>
    /// 预算计划状态
    /// </summary>
    public class BudgetPlanCallBack : OACallBack
    {
        private BasePage Bp = new BasePage();

        private ELBELIA.BLL.Budget.Bll_Tb_Budget_Plan B_Budget = new Bll_Tb_Budget_Plan();

        private ELBELIA.Model.Budget.Tb_Budget_Plan M_Budget = new ELBELIA.Model.Budget.Tb_Budget_Plan();


        public override string CheckNoPass(string Id)
        {
            M_Budget = B_Budget.GetModel(Id.ToString());

            M_Budget.AuditingState = "审批不通过";

            B_Budget.Update(M_Budget);
            return "true";
        }

        public override string Complete(string Id)
        {
            M_Budget = B_Budget.GetModel(Id.ToString());

            M_Budget.AuditingState = "已审核";

            B_Budget.Update(M_Budget);
            // Runs only after the approved state has been saved, using BudgetCompany and
            // BudgetYear from the loaded plan.
            new Budget().Budget_UpdateImplementData(M_Budget.BudgetCompany, M_Budget.BudgetYear);

            return "true";

        }

        public override string Reject(string Id)
        {
            M_Budget = B_Budget.GetModel(Id.ToString());

            M_Budget.AuditingState = "已驳回";

            B_Budget.Update(M_Budget);
            return "true";
        }

        public override string Start(string Id)
        {
            M_Budget = B_Budget.GetModel(Id.ToString());
            if (M_Budget != null)
            {
                M_Budget.AuditingState = "审核中";
                B_Budget.Update(M_Budget);
            }

            return "true";

        }
    }
}
