/*
 * Handles approval-workflow events for budget implementation records. Each override loads the
 * Tb_Budget_Implement record by Id, sets AuditingState and saves it. Complete also runs
 * Proc_Budget_ImplementCompleteUpdatePlan with the record's ImplementID, after the approved state
 * has been saved. Only Start guards against a missing record, and every override returns "true".
 */
using Libraries;
using ELBELIA.BLL.Budget;
using System.Data.SqlClient;
using System.Data;
using  ELBELIA.DBUtility;
using BusinessRule;

namespace Libraries
{
    public class BudgetImplementCallBack : OACallBack
    {
        private BasePage Bp = new BasePage();

        private ELBELIA.BLL.Budget.Bll_Tb_Budget_Implement B_Budget = new Bll_Tb_Budget_Implement();

        private ELBELIA.Model.Budget.Tb_Budget_Implement M_Budget = new ELBELIA.Model.Budget.Tb_Budget_Implement();


        public override string CheckNoPass(string Id)
        {
            M_Budget = B_Budget.GetModel(Id.ToString());

            M_Budget.AuditingState = "审批不通过";

            B_Budget.Update(M_Budget);
            return "true";
        }

        public override string Complete(string Id)
        {
            M_Budget = B_Budget.GetModel(Id.ToString());

            M_Budget.AuditingState = "已审核";

            B_Budget.Update(M_Budget);

            // Assigns the shared static BusinessRule.DbHelperSQL.ConnectionString. The
            // RunProcedure call below is still given PrivateConnectionString.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] parameters ={
                                          
                        new SqlParameter("@ImplementID",SqlDbType.VarChar,50)
                                      };
            // ImplementID comes from the reloaded record and is sent as VarChar(50).
            parameters[0].Value = M_Budget.ImplementID;

            DataSet ds = ELBELIA.DBUtility.DbHelperSQLP.RunProcedure(ELBELIA.DBUtility.PubConstant.PrivateConnectionString, "Proc_Budget_ImplementCompleteUpdatePlan", parameters, "RetDataSet");

            return "true";

        }

        public override string Reject(string Id)
        {
            M_Budget = B_Budget.GetModel(Id.ToString());

            M_Budget.AuditingState = "已驳回";

            B_Budget.Update(M_Budget);
            return "true";
        }

        public override string Start(string Id)
        {
            M_Budget = B_Budget.GetModel(Id.ToString());
            if (M_Budget != null)
            {
                M_Budget.AuditingState = "审核中";
                B_Budget.Update(M_Budget);
            }

            return "true";

        }
    }
}
