/*
 * Applies an approved plan change (Tb_Plan_Change) to its plan list detail row, and keeps the
 * change record's AuditingState in step with each approval hook. Each hook builds its own BLL and
 * model objects, loads the change record by Id, sets a fixed state string and writes it back.
 * Complete also copies seven Change* fields onto the detail row found through DetailId, then calls
 * UpdatePlanData for the change's PlanId.
 */
namespace Libraries
{
    public class PlanCallBack : OACallBack
    {
        BasePage Bp = new BasePage();

        #region 方法
        /// <summary>
        /// 审核不通过
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string CheckNoPass(string Id)
        {
            return "";
        }


        /// <summary>
        /// 通过
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string CheckPass(string Id)
        {
            ELBELIA.BLL.Plan.Bll_Tb_Plan_Change Bpc = new  ELBELIA.BLL.Plan.Bll_Tb_Plan_Change();
            ELBELIA.Model.Plan.Tb_Plan_Change mode = new ELBELIA.Model.Plan.Tb_Plan_Change();
            mode = Bpc.GetModel(Id.ToString());
            mode.AuditingState = "审核不通过";
            Bpc.Update(mode);
            return "true";
        }

        /// <summary>
        /// 同意
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Complete(string Id)
        {
            string result = "true";

            ELBELIA.BLL.Plan.Bll_Tb_Plan_Change Bpc = new ELBELIA.BLL.Plan.Bll_Tb_Plan_Change();
            ELBELIA.Model.Plan.Tb_Plan_Change mode = new ELBELIA.Model.Plan.Tb_Plan_Change();

            ELBELIA.BLL.Plan.Bll_Tb_Plan_PlanListDetail Bppld = new ELBELIA.BLL.Plan.Bll_Tb_Plan_PlanListDetail();
            ELBELIA.Model.Plan.Tb_Plan_PlanListDetail modeld = new ELBELIA.Model.Plan.Tb_Plan_PlanListDetail();


            ELBELIA.BLL.Plan.Bll_Tb_Plan_PlanListDetail Bppr = new ELBELIA.BLL.Plan.Bll_Tb_Plan_PlanListDetail();
            
            // The change record must exist: a null result makes mode.DetailId throw
            // NullReferenceException before anything is written.
            mode = Bpc.GetModel(Id.ToString());

            // Loads the target detail row by the change's DetailId, then overwrites its start
            // time, end time, content, explanation, target, cost and node with the proposed
            // Change* values.
            modeld = Bppld.GetModel(mode.DetailId);
            modeld.PlanStartTime = mode.ChangePlanStartTime;
            modeld.PlanEndTime = mode.ChangePlanEndTime;
            modeld.PlanContent = mode.ChangePlanContent;
            modeld.PlanExplain = mode.ChangePlanExplain;
            modeld.Target = mode.ChangeTarget;
            modeld.PlanCost = mode.ChangePlanCost;
            modeld.PlanNode = mode.ChangePlanNode;
            mode.AuditingState = "已审核";

            // The detail row is saved before the change record is marked 已审核 (reviewed), so if
            // this update throws, the change record keeps its previous state.
            Bppld.Update(modeld);

            //更新变更表状态
            Bpc.Update(mode);
            #region 更新前后时间
            // Runs last, after both the detail row and the change record have been saved, and
            // receives the PlanId stored on the change record.
            Bppr.UpdatePlanData(mode.PlanId);
            #endregion
            result = "true";
            return result;
        }
        /// <summary>
        /// 拒绝
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Reject(string Id)
        {
            ELBELIA.BLL.Plan.Bll_Tb_Plan_Change Bpc = new ELBELIA.BLL.Plan.Bll_Tb_Plan_Change();
            ELBELIA.Model.Plan.Tb_Plan_Change mode = new ELBELIA.Model.Plan.Tb_Plan_Change();
            mode = Bpc.GetModel(Id.ToString());
            mode.AuditingState = "未审核";
            Bpc.Update(mode);
            return "true";
        }

        public override string Start(string Id)
        {
            ELBELIA.BLL.Plan.Bll_Tb_Plan_Change Bpc = new ELBELIA.BLL.Plan.Bll_Tb_Plan_Change();
            ELBELIA.Model.Plan.Tb_Plan_Change mode = new ELBELIA.Model.Plan.Tb_Plan_Change();
            mode = Bpc.GetModel(Id.ToString());
            // Start skips the update when no change record exists for Id, and still returns
            // "true".
            if (mode != null)
            {
                mode.AuditingState = "审核中";
                Bpc.Update(mode);
            }
            return "true";
        }
        #endregion
    }
}
