/*
 * Handles approval-workflow events for budget adjustments. Each override loads the
 * Tb_Budget_Change record by Id, sets AuditingState to the state for that event, and saves the
 * record. Complete first runs Budget.BudgetChangeUpdate for the change and only then saves the
 * approved state. If the save then fails, the budget changes are already applied. Only Start
 * checks for a missing record, and every override returns "true".
 */
using ELBELIA.BLL.Budget;
using System.Data.SqlClient;

namespace Libraries
{
    /// <summary>
    /// 预算调整状态
    /// </summary>
    public class BudgetChangeCallBack : OACallBack
    {
        /// <summary>
        /// This model field is overwritten by each callback, so one instance holds the state of the
        /// most recent call.
        /// </summary>
        private ELBELIA.Model.Budget.Tb_Budget_Change M_Change = new ELBELIA.Model.Budget.Tb_Budget_Change();

        private ELBELIA.BLL.Budget.Bll_Tb_Budget_Change B_Change = new ELBELIA.BLL.Budget.Bll_Tb_Budget_Change();

        private ELBELIA.Model.Budget.Tb_Budget_ChangeDetail M_ChangeDetail = new ELBELIA.Model.Budget.Tb_Budget_ChangeDetail();

        private ELBELIA.BLL.Budget.Bll_Tb_Budget_ChangeDetail B_ChangeDetail = new ELBELIA.BLL.Budget.Bll_Tb_Budget_ChangeDetail();

        public override string CheckNoPass(string Id)
        {
            M_Change = B_Change.GetModel(Id.ToString());

            M_Change.AuditingState = "审批不通过";

            B_Change.Update(M_Change);
            return "true";
        }

        public override string Complete(string Id)
        {
            M_Change = B_Change.GetModel(Id.ToString());

            M_Change.AuditingState = "已审核";
            // The new Budget instance is used only to run the stored procedure, with the ChangeID
            // read from the loaded record.
            new Budget().BudgetChangeUpdate( M_Change.ChangeID);
            B_Change.Update(M_Change);

            return "true";
        }

        public override string Reject(string Id)
        {
            M_Change = B_Change.GetModel(Id.ToString());

            M_Change.AuditingState = "已驳回";

            B_Change.Update(M_Change);
            return "true";
        }

        public override string Start(string Id)
        {
            M_Change = B_Change.GetModel(Id.ToString());
            if (M_Change!=null)
            {
                M_Change.AuditingState = "审核中";
                B_Change.Update(M_Change);
            }

            return "true";

        }
    }
}
