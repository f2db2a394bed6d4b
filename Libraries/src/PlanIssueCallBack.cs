/*
 * Handles the workflow callbacks for a plan issue approval. Each callback loads the
 * Tb_Plan_IssueList record for the given issue ID, sets its AuditStatus to a fixed text for that
 * outcome and saves the record back. Start marks the record as under review, and the other three
 * write the pass, fail or reject status. All four return the string "true".
 */
namespace Libraries
{
    /// <summary>
    /// 计划下发审批(Plan/PlanIssueDetail)的流程回调：按下发单号(IssueId)更新 Tb_Plan_IssueList 的审核状态
    /// </summary>
    public class PlanIssueCallBack : OACallBack
    {
        /// <summary>
        /// The BLL object and the model are shared fields, so each callback replaces M_Issue with
        /// the record it has just loaded before changing it.
        /// </summary>
        ELBELIA.BLL.Plan.Bll_Tb_Plan_IssueList B_Issue = new ELBELIA.BLL.Plan.Bll_Tb_Plan_IssueList();
        ELBELIA.Model.Plan.Tb_Plan_IssueList M_Issue = new ELBELIA.Model.Plan.Tb_Plan_IssueList();

        #region 方法
        /// <summary>
        /// 审核不通过
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string CheckNoPass(string Id)
        {
            M_Issue = B_Issue.GetModel(Id.ToString());
            M_Issue.AuditStatus = "审批不通过";
            B_Issue.Update(M_Issue);
            return "true";
        }

        /// <summary>
        /// 同意
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Complete(string Id)
        {
            M_Issue = B_Issue.GetModel(Id.ToString());
            M_Issue.AuditStatus = "已审核";
            B_Issue.Update(M_Issue);
            return "true";
        }

        /// <summary>
        /// 拒绝
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Reject(string Id)
        {
            M_Issue = B_Issue.GetModel(Id.ToString());
            M_Issue.AuditStatus = "已驳回";
            B_Issue.Update(M_Issue);
            return "true";
        }

        public override string Start(string Id)
        {
            M_Issue = B_Issue.GetModel(Id.ToString());
            // Start writes only when a record exists for Id; when none is found it still returns
            // "true" without updating anything.
            if (M_Issue != null)
            {
                M_Issue.AuditStatus = "审核中";
                B_Issue.Update(M_Issue);
            }
            return "true";
        }
        #endregion
    }
}
