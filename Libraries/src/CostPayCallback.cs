/*
 * Updates the Statue of a payment approval as approval events arrive and, on completion, runs two
 * stored procedures keyed by the payment Id. Each override reloads the model through the business
 * object, so the model field carries nothing between calls. Only Start checks for a missing
 * record, and it returns "true" whether or not one was found.
 */
using System.Data;
using ELBELIA.DBUtility;
using System.Data.SqlClient;

namespace Libraries
{
    public class CostPayCallback : OACallBack
    {
        BasePage Bp = new BasePage();
        ELBELIA.BLL.Cost.Bll_Tb_CM_PayApproval B_PayApproval = new ELBELIA.BLL.Cost.Bll_Tb_CM_PayApproval();
        ELBELIA.Model.Cost.Tb_CM_PayApproval M_PayApproval = new ELBELIA.Model.Cost.Tb_CM_PayApproval();
    	public CostPayCallback()
    	{
         
    	}

        public override  string CheckNoPass(string Id)
        {
            M_PayApproval = B_PayApproval.GetModel(Id.ToString());
            // Only this outcome records the logged-in user as Transactor before saving.
            M_PayApproval.Transactor = Bp.LoginUserCode;
            M_PayApproval.Statue = "审核不通过";
            B_PayApproval.Update(M_PayApproval);
            return "true";
        }

        public override  string Complete(string Id)
        {
            M_PayApproval = B_PayApproval.GetModel(Id.ToString());
            M_PayApproval.Statue = "已审核";
            B_PayApproval.Update(M_PayApproval);

            // Points the shared static DbHelperSQL connection string at the login database, while
            // the procedures below run through DbHelperSQLP on the private connection string.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] parameters ={  new SqlParameter("@PayId", SqlDbType.VarChar, 100)};
            parameters[0].Value = Id.ToString();
            // Runs after the status update is saved and before the plan procedure, with the Id
            // text as PayId.
            new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_CM_UpdateContractAndCharge", parameters, "RetDataSet");

            // A new parameter array is needed, because a SqlParameter already added to one
            // command's collection cannot be added to another.
            SqlParameter[] parameters1 = { new SqlParameter("@PayId", SqlDbType.VarChar, 100) };
           
            parameters1[0].Value = Id.ToString();
            new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_CM_UpdatePlanPayedMoney", parameters1, "RetDataSet");
           
            return "true";
        }
        
        public override  string Reject(string Id)
        {
            M_PayApproval = B_PayApproval.GetModel(Id.ToString());
            M_PayApproval.Statue = "已驳回";
            B_PayApproval.Update(M_PayApproval);
            return "true";
        }

        public override  string Start(string Id)
        {
            M_PayApproval = B_PayApproval.GetModel(Id.ToString());
            if (M_PayApproval != null) {
                M_PayApproval.Statue = "审核中";
                B_PayApproval.Update(M_PayApproval);
            }
            return "true";
        }
    }
}
