/*
 * Records, through the OACallBack overrides, the audit-status changes that an approval workflow
 * reports for a rental-subscription contract. Start sets 审核中, CheckNoPass sets 审核不通过, Reject sets
 * 已驳回, and Complete runs Proc_Tb_Renting_RentalContract_OAComplete before setting 已审核. Each
 * returns the string true or false. All of them take the connection string from Bp, and all but
 * Start record Bp's user code as the updater.
 */
using Common.SystemBase;
using ELBELIA.DBUtility;
using Libraries.SystemBase;
using System.Data;
using System.Data.SqlClient;

namespace Libraries
{
    public class Renting_RentalContractCallBack : OACallBack
    {


        private BasePage Bp = new BasePage();
        public override string CheckNoPass(string Id)
        {
            string sql = @"UPDATE Tb_Renting_RentalContract SET
                                          AuditStatus = @AuditStatus, UpdateUserId = @UserCode, UpdateTime = GETDATE()
                                          WHERE ID = @ID";
            int result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql,
                new SqlParameter("@ID", Id),
                new SqlParameter("@AuditStatus", "审核不通过"),
                new SqlParameter("@UserCode", Bp.LoginUserCode));
            // A zero count means no contract row has this ID, which is reported as false.
            if (result == 0)
            {
                return "false";
            }
            return "true";
        }

        public override string Complete(string Id)
        {
            try
            {
                SqlParameter[] sqlParams =
                        {
                                new SqlParameter("@ID", SqlDbType.VarChar,50),
                                new SqlParameter("@UserCode", SqlDbType.VarChar,50)
                        };
                sqlParams[0].Value = Id;
                sqlParams[1].Value = Bp.LoginUserCode;
                //调存储过程生成租赁合同
                DataSet ds = new DbHelperSQLP(Bp.LoginSQLConnStr)
                .RunProcedure("Proc_Tb_Renting_RentalContract_OAComplete", sqlParams, "RetDataSet");
            }
            catch
            {
                // If the procedure throws, Complete returns false before AuditStatus is touched,
                // so the contract keeps its earlier status.
                return "false";
            }
            string sql = @"UPDATE Tb_Renting_RentalContract SET
                                      AuditStatus = @AuditStatus, UpdateUserId = @UserCode, UpdateTime = GETDATE()
                                      WHERE ID = @ID";
            // The row count of this update is not checked, so once the procedure has succeeded,
            // Complete returns true.
            new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql,
                new SqlParameter("@ID", Id),
                new SqlParameter("@AuditStatus", "已审核"),
                new SqlParameter("@UserCode", Bp.LoginUserCode));

            return "true";
        }

        public override string Reject(string Id)
        {
            string sql = @"UPDATE Tb_Renting_RentalContract SET
                                          AuditStatus = @AuditStatus, UpdateUserId = @UserCode, UpdateTime = GETDATE()
                                          WHERE ID = @ID";
            int result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql,
                new SqlParameter("@ID", Id),
                new SqlParameter("@AuditStatus", "已驳回"),
                new SqlParameter("@UserCode", Bp.LoginUserCode));
            if (result == 0)
            {
                return "false";
            }
            return "true";
        }


        /// <summary>
        /// 流程发起的时候回调本方法
        /// </summary>
        /// <param name="Id">主键ID</param>
        /// <returns></returns>
        public override string Start(string Id)
        {
            // Start writes only AuditStatus and UpdateTime and leaves UpdateUserId as it was.
            string sql = @"UPDATE Tb_Renting_RentalContract SET
                                          AuditStatus = @AuditStatus, UpdateTime = getdate()
                                          WHERE ID = @ID";
            int result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql,
                new SqlParameter("@ID", Id),
                new SqlParameter("@AuditStatus", "审核中"));
            if (result == 0)
            {
                return "false";
            }
            return "true";
        }
    }
}
