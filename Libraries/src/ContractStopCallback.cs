/*
 * Updates the Statue text of a contract stop record as approval events arrive: start, completion,
 * rejection and failed check. Each override loads the model by Id, sets the status, saves it and
 * returns "true".
 */
namespace Libraries
{
    public class ContractStopCallBack : OACallBack
    {
        BasePage Bp = new BasePage();
        ELBELIA.BLL.Cost.Bll_Tb_CM_ContractStop B_ContractStop = new ELBELIA.BLL.Cost.Bll_Tb_CM_ContractStop();
        /// <summary>
        /// Overwritten by GetModel on every call, so it holds no state between callbacks.
        /// </summary>
        ELBELIA.Model.Cost.Tb_CM_ContractStop M_ContractStop = new ELBELIA.Model.Cost.Tb_CM_ContractStop();
    	public ContractStopCallBack()
    	{
         
    	}

        /// <summary>
        /// Writes the same status text as Reject, so Statue does not show which of the two outcomes
        /// happened.
        /// </summary>
        public override  string CheckNoPass(string Id)
        {
            M_ContractStop = B_ContractStop.GetModel(Id.ToString());
            M_ContractStop.Statue = "未审核";
            B_ContractStop.Update(M_ContractStop);
            return "true";
        }

        public override  string Complete(string Id)
        {
            M_ContractStop = B_ContractStop.GetModel(Id.ToString());
            M_ContractStop.Statue = "已审核";
            B_ContractStop.Update(M_ContractStop);
            return "true";
        }

        public override  string Reject(string Id)
        {
            M_ContractStop = B_ContractStop.GetModel(Id.ToString());
            M_ContractStop.Statue = "未审核";
            B_ContractStop.Update(M_ContractStop);
            return "true";
        }

        public override  string Start(string Id)
        {
            M_ContractStop = B_ContractStop.GetModel(Id.ToString());
            M_ContractStop.Statue = "审核中";
            B_ContractStop.Update(M_ContractStop);
            return "true";
        }
    }
}
