/*
 * Applies workflow review results to a cost plan record. Each override fetches the plan by Id
 * through Bll_Tb_CM_Plan, sets its Statue text, saves it back and answers "true". The fields keep
 * contract-style names but hold plan objects.
 */
using ELBELIA.BLL.Cost;
using ELBELIA.Model.Cost;

namespace Libraries
{
    public class CostPlanCallback : OACallBack
    {
        BasePage Bp = new BasePage();
        Bll_Tb_CM_Plan B_Contract = new Bll_Tb_CM_Plan();
        Tb_CM_Plan M_Contract = new Tb_CM_Plan();

        /// <summary>
        /// 审核中
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string  Start(string Id)
        {
            M_Contract = B_Contract.GetModel(Id.ToString());
            // When no plan matches the Id, nothing is saved, yet the callback still reports
            // "true".
            if (M_Contract != null)
            {
                M_Contract.Statue = "审核中";
                B_Contract.Update(M_Contract);
            }
            return "true";
        }

        /// <summary>
        /// 完成
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string  Complete(string Id)
        {
            M_Contract = B_Contract.GetModel(Id.ToString());
            M_Contract.Statue = "已审核";
            // IsFinal is set to 1 only on completion, which marks the plan as final alongside the
            // reviewed status.
            M_Contract.IsFinal = 1;
            B_Contract.Update(M_Contract);
            return "true";
        }

        /// <summary>
        /// 审核不通过
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string  CheckNoPass(string Id)
        {
            M_Contract = B_Contract.GetModel(Id.ToString());
            // The failure text here is "审批不通过". The contract and borrow callbacks use "审核不通过"
            // instead, so any status filter must match this exact string.
            M_Contract.Statue = "审批不通过";
            B_Contract.Update(M_Contract);
            return "true";
        }

        /// <summary>
        /// 驳回
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string  Reject(string Id)
        {
            M_Contract = B_Contract.GetModel(Id.ToString());
            M_Contract.Statue = "已驳回";
            B_Contract.Update(M_Contract);
            return "true";
        }
    }
}
