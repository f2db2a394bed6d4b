/*
 * Sets the AuditingState of the Tb_Plan_PlanList row found by Id to a fixed string for each
 * approval hook: 审核中 on Start, 已审核 on Complete, 已驳回 on Reject and 审批不通过 on CheckNoPass. The loaded
 * model is stored in the M_Plan field between calls.
 */
namespace Libraries
{
    public class PlanPlaningCallBack: OACallBack
    {
        BasePage Bp = new BasePage();
        ELBELIA.BLL.Plan.Bll_Tb_Plan_PlanList B_Plan = new ELBELIA.BLL.Plan.Bll_Tb_Plan_PlanList();
        ELBELIA.Model.Plan.Tb_Plan_PlanList M_Plan = new ELBELIA.Model.Plan.Tb_Plan_PlanList();

        #region 方法
        /// <summary>
        /// 审核不通过
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string CheckNoPass(string Id)
        {
            // Assumes the plan exists: a null from GetModel makes this assignment throw
            // NullReferenceException, as in Complete and Reject.
            M_Plan = B_Plan.GetModel(Id.ToString());
            M_Plan.AuditingState = "审批不通过";
            B_Plan.Update(M_Plan);
            return "true";
        }

        /// <summary>
        /// 同意
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Complete(string Id)
        {
            
            M_Plan = B_Plan.GetModel(Id.ToString());
            M_Plan.AuditingState = "已审核";
            B_Plan.Update(M_Plan);
        
            return "true";
        }
        /// <summary>
        /// 拒绝
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Reject(string Id)
        {
            M_Plan = B_Plan.GetModel(Id.ToString());
            M_Plan.AuditingState = "已驳回";
            B_Plan.Update(M_Plan);
            return "true";
        }

        public override string Start(string Id)
        {
            M_Plan = B_Plan.GetModel(Id.ToString());
            // Only Start checks for null, so an unknown Id leaves the data unchanged and still
            // returns "true".
            if (M_Plan != null)
            {
                M_Plan.AuditingState = "审核中";
                B_Plan.Update(M_Plan);
            }
            return "true";
        }
        #endregion
    }

}
