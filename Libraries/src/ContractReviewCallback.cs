/*
 * Moves a contract record through review states as workflow callbacks arrive. Each override loads
 * the record by Id through Bll_Tb_CM_Contract, writes a fixed status text into Statue, saves it
 * and returns "true". The instance field M_Contract is overwritten by every lookup, so it holds
 * only the most recently loaded record.
 */
using ELBELIA.BLL.Cost;
using ELBELIA.Model.Cost;

namespace Libraries
{
    public class ContractReviewCallback : OACallBack
    {
        BasePage Bp = new BasePage();
        Bll_Tb_CM_Contract B_Contract = new Bll_Tb_CM_Contract();
        Tb_CM_Contract M_Contract = new Tb_CM_Contract();

        /// <summary>
        /// 审核中
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Start(string Id)
        {
            M_Contract = B_Contract.GetModel(Id.ToString());
            M_Contract.Statue = "审核中";
            B_Contract.Update(M_Contract);
            return "true";
         
        }

        /// <summary>
        /// 合同评审完成
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Complete(string Id)
        {
            M_Contract = B_Contract.GetModel(Id.ToString());
            M_Contract.Statue = "已审核";
            B_Contract.Update(M_Contract);
            return "true";
        }

        /// <summary>
        /// 合同评审审核不通过
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string CheckNoPass(string Id)
        {
            M_Contract = B_Contract.GetModel(Id.ToString());
            M_Contract.Statue = "审核不通过";
            B_Contract.Update(M_Contract);
            return "true";
        }

        /// <summary>
        /// 合同评审审核驳回
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Reject(string Id)
        {
            M_Contract = B_Contract.GetModel(Id.ToString());
            // A rejection writes "未审核" (not reviewed), the same text as a contract not yet sent
            // for review. The plan and borrow callbacks instead use a separate rejected status.
            M_Contract.Statue = "未审核";
            B_Contract.Update(M_Contract);
            return "true";
        }

    }
}
