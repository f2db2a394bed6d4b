/*
 * Each approval hook here records a plan adjustment's review state through CsPlan, keyed by Id.
 * Start sets the adjustment to 审核中 (under review) and Reject resets it to 未审核 (not reviewed).
 * Complete also applies the adjustment, then runs a stored procedure with the adjustment Id and
 * the current user's code and name.
 */
using System.Data;

namespace Libraries
{
    public class PlanAdjustmentCallBack : OACallBack
    {
        BasePage Bp = new BasePage();
        CsPlan clplan = new CsPlan();

        public override string CheckNoPass(string Id)
        {
            return "";
        }

        public override string CheckPass(string Id)
        {
            clplan.SubmittedForReview(Id, "审核不通过"); //修改当前审批表待审核状态
            return "true";
        }

        public override string Complete(string Id)
        {
            string result = "true";
            //修改计划数据
            clplan.AuditPlanAdjustment(Id);
            //调用存储过程重新计算预算变更资金
            result = "true";
            // All three parameters are varchar with a size of 100, so a longer Id or user value is
            // cut to 100 characters when sent.
            System.Data.SqlClient.SqlParameter[] sqls ={
                                                          new System.Data.SqlClient.SqlParameter("@AdjustmentID",SqlDbType.VarChar,100),
                                                          new System.Data.SqlClient.SqlParameter("@UserCode",SqlDbType.VarChar,100),
                                                          new System.Data.SqlClient.SqlParameter("@UserName",SqlDbType.VarChar,100)};
            sqls[0].Value = Id;                                          
            sqls[1].Value = Bp.LoginUserCode;
            sqls[2].Value = Bp.LoginUserName;                                          

           // Runs only after AuditPlanAdjustment has returned for the same Id, so the procedure is
           // handed an adjustment that has already been applied.
           DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_ChangeByPlanChangeDetail", sqls, "RetDataSet");

            return result;
        }

        public override string Reject(string Id)
        {
            clplan.SubmittedForReview(Id, "未审核");
            return "true";
        }
        public override string Start(string Id)
        {
            clplan.SubmittedForReview(Id, "审核中");
            return "true";
        }
    }
}
