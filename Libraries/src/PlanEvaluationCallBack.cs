/*
 * Tracks approval of a plan evaluation record. Each hook loads the Tb_Plan_Evaluation row by Id,
 * sets its AuditingState and saves it. Every hook except Start then passes a status label to
 * EvaluationUpdate for the record's EvaId. The loaded model is kept in the M_Evaluation field, so
 * that field holds whichever record the last call loaded.
 */
namespace Libraries
{
    public class PlanEvaluationCallBack: OACallBack
    {
        BasePage Bp = new BasePage();
        ELBELIA.BLL.Plan.Bll_Tb_Plan_Evaluation B_Evaluation = new ELBELIA.BLL.Plan.Bll_Tb_Plan_Evaluation();
        ELBELIA.Model.Plan.Tb_Plan_Evaluation M_Evaluation = new ELBELIA.Model.Plan.Tb_Plan_Evaluation();

        #region 方法
        /// <summary>
        /// 审核不通过
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string CheckNoPass(string Id)
        {
            M_Evaluation = B_Evaluation.GetModel(Id.ToString());
            // The label passed to EvaluationUpdate here is 不通过, while AuditingState stores 审批不通过.
            // Complete and Reject pass the same string to both.
            M_Evaluation.AuditingState = "审批不通过";
            B_Evaluation.Update(M_Evaluation);
            B_Evaluation.EvaluationUpdate(M_Evaluation.EvaId,"不通过");
            return "true";
        }

        /// <summary>
        /// 同意
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Complete(string Id)
        {
            
            M_Evaluation = B_Evaluation.GetModel(Id.ToString());
            M_Evaluation.AuditingState = "已审核";
            B_Evaluation.Update(M_Evaluation);
            B_Evaluation.EvaluationUpdate(M_Evaluation.EvaId, "已审核");
            return "true";
        }
        /// <summary>
        /// 拒绝
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Reject(string Id)
        {
            M_Evaluation = B_Evaluation.GetModel(Id.ToString());
            M_Evaluation.AuditingState = "已驳回";
            B_Evaluation.Update(M_Evaluation);
            B_Evaluation.EvaluationUpdate(M_Evaluation.EvaId, "已驳回");
            return "true";
        }

        public override string Start(string Id)
        {
            M_Evaluation = B_Evaluation.GetModel(Id.ToString());
            // Only Start tolerates a missing record, and it never calls EvaluationUpdate.
            if (M_Evaluation != null)
            {
                M_Evaluation.AuditingState = "审核中";
                B_Evaluation.Update(M_Evaluation);
            }
            return "true";
        }
        #endregion
    }

}
