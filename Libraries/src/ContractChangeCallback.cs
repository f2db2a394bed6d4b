/*
 * Updates the Statue text of a contract change record as approval events arrive: start,
 * completion, rejection and failed check. Each override loads the model by Id, sets the status,
 * saves it through the business object and returns "true".
 */
namespace Libraries
{
    public class ContractChangeCallBack : OACallBack
    {
        BasePage Bp = new BasePage();
        ELBELIA.BLL.Cost.Bll_Tb_CM_ContractChange B_ContractChange = new ELBELIA.BLL.Cost.Bll_Tb_CM_ContractChange();
        /// <summary>
        /// Replaced by the loaded model on every call, so it carries nothing from one callback to
        /// the next.
        /// </summary>
        ELBELIA.Model.Cost.Tb_CM_ContractChange M_ContractChange = new ELBELIA.Model.Cost.Tb_CM_ContractChange();
    	public ContractChangeCallBack()
    	{
         
    	}

        /// <summary>
        /// Sets the same status text as Reject, so the two outcomes cannot be told apart by Statue.
        /// </summary>
        public override  string CheckNoPass(string Id)
        {
            M_ContractChange = B_ContractChange.GetModel(Id.ToString());
            M_ContractChange.Statue = "未审核";
            B_ContractChange.Update(M_ContractChange);
            return "true";
        }

        public override  string Complete(string Id)
        {
            M_ContractChange = B_ContractChange.GetModel(Id.ToString());
            M_ContractChange.Statue = "已审核";
            B_ContractChange.Update(M_ContractChange);
            return "true";
        }

        public override  string Reject(string Id)
        {
            M_ContractChange = B_ContractChange.GetModel(Id.ToString());
            M_ContractChange.Statue = "未审核";
            B_ContractChange.Update(M_ContractChange);
            return "true";
        }

        /// <summary>
        /// Marks the record as under review when the approval flow begins.
        /// </summary>
        public override  string Start(string Id)
        {
            M_ContractChange = B_ContractChange.GetModel(Id.ToString());
            M_ContractChange.Statue ="审核中";
            B_ContractChange.Update(M_ContractChange);
            return "true";
        }
    }
}
