/*
 * Moves a purchase request's State as its approval workflow advances. Each override except
 * CheckPass loads the Tb_Mt_Purchase record by Id through Bll_Tb_Mt_Purchase, assigns a dic state
 * and saves it back, returning "true". Start sets dic.审核中, Complete dic.已审核, CheckNoPass dic.审核不通过
 * and Reject dic.未启动. CheckPass changes nothing and returns an empty string.
 */
using ELBELIA.Common;
using ELBELIA.DBUtility;
using ELBELIA.Model.Mt;
using ELBELIA.BLL.Mt;

namespace Libraries
{
    /// <summary>
    /// 请购CallBack
    /// </summary>
    public class PurchaseCallBack:OACallBack
    {
        private BasePage Bp = new BasePage();

        /// <summary>
        /// 审批通过
        /// </summary>
        /// <param name="Id">表Id</param>
        /// <returns></returns>
        public override string CheckPass(string Id)
        {
            
            // A passed approval step leaves State unchanged; only Complete marks the request
            // dic.已审核.
            return "";
        }

        /// <summary>
        /// 审批不通过
        /// </summary>
        /// <param name="Id">表Id</param>
        /// <returns></returns>
        public override string CheckNoPass(string Id)
        {
            Bll_Tb_Mt_Purchase bPurchase = new Bll_Tb_Mt_Purchase();
            Tb_Mt_Purchase purchase = new Tb_Mt_Purchase();
            purchase = bPurchase.GetModel(Id.ToString());
            purchase.State = dic.审核不通过.ToString();
            bPurchase.Update(purchase);
            return "true";
        }

        /// <summary>
        /// 启动工作流
        /// </summary>
        /// <param name="Id">表Id</param>
        /// <returns></returns>
        public override string Start(string Id)
        {
            Bll_Tb_Mt_Purchase bPurchase = new Bll_Tb_Mt_Purchase();
            Tb_Mt_Purchase purchase = new Tb_Mt_Purchase();
            purchase = bPurchase.GetModel(Id.ToString());
            purchase.State = dic.审核中.ToString();
            bPurchase.Update(purchase);
            return  "true";
        }

        /// <summary>
        /// 审批完成
        /// </summary>
        /// <param name="Id">表Id</param>
        /// <returns></returns>
        public override string Complete(string Id)
        {
            Bll_Tb_Mt_Purchase bPurchase = new Bll_Tb_Mt_Purchase();
            Tb_Mt_Purchase purchase = new Tb_Mt_Purchase();
            purchase = bPurchase.GetModel(Id.ToString());
            purchase.State = dic.已审核.ToString();
            bPurchase.Update(purchase);
            return "true";
        }

        /// <summary>
        /// 审批驳回
        /// </summary>
        /// <param name="Id">表Id</param>
        /// <returns></returns>
        public override string Reject(string Id)
        {

            Bll_Tb_Mt_Purchase bPurchase = new Bll_Tb_Mt_Purchase();
            Tb_Mt_Purchase purchase = new Tb_Mt_Purchase();
            purchase = bPurchase.GetModel(Id.ToString());
            // A rejection sends the request back to dic.未启动, the state it had before Start,
            // instead of recording dic.审核不通过 as CheckNoPass does.
            purchase.State = dic.未启动.ToString();
            bPurchase.Update(purchase);
            return "true";
        }
    }
}
