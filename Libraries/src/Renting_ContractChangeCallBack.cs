/*
 * Handles approval-workflow callbacks for contract changes by moving
 * Tb_Renting_ContractChange.AuditStatus: Start sets 审核中, CheckNoPass 审核不通过, Reject 已驳回, and
 * Complete 已审核 after its procedure. Each callback answers with the string true or false, and IDs
 * are quote-escaped before being placed in SQL.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ELBELIA.DBUtility;
using Model.SystemBase;
using Common.SystemBase;

namespace Libraries
{
    public class Renting_ContractChangeCallBack : OACallBack
    {
        /// <summary>
        /// Supplies the login user code and the connection string used by every callback.
        /// </summary>
        private BasePage Bp = new BasePage();
        //驳回
        public override string CheckNoPass(string Id)
        {
            //1.更改单据状态为"审核不通过"
            string sqlCheckNoPass = string.Format(@"UPDATE Tb_Renting_ContractChange SET
                                          AuditStatus = '{1}', UpdateUserId = '{2}', UpdateTime = GETDATE()
                                          WHERE ID = '{0}'", (Id ?? "").Replace("'", "''"), "审核不通过", Bp.LoginUserCode);
            int execNum = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlCheckNoPass);
            // Zero updated rows, as with an unknown ID, is reported as false.
            if (execNum == 0)
            {
                return "false";
            }
            return "true";
        }

        //完成
        public override string Complete(string Id)
        {            
            //更改单据状态为"已审核"

            try
            {
                // The procedure runs first; if it throws, false is returned and the status is left
                // unchanged. The status update afterwards is not checked, so true is returned even
                // if no row matched.
                SqlParameter[] sqlParams = new SqlParameter[] {
                          new SqlParameter("@ID",SqlDbType.VarChar,50),
                          new SqlParameter("@UserCode",SqlDbType.VarChar,50)};
                sqlParams[0].Value = Id;
                sqlParams[1].Value = Bp.LoginUserCode;
                new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_Tb_Renting_ContractChange_OAComplete", sqlParams, "RetDataSet");
            }
            catch
            {
                return "false";
            }
            string sqlCheckNoPass = string.Format(@"UPDATE Tb_Renting_ContractChange SET
                                      AuditStatus = '{1}', UpdateUserId = '{2}', UpdateTime = GETDATE()
                                      WHERE ID = '{0}'", (Id ?? "").Replace("'", "''"), "已审核", Bp.LoginUserCode);
            new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlCheckNoPass);

            return "true";
        }       

        //未知意图行为-reject
        public override string Reject(string Id)
        {
            //1.更改单据状态为"已驳回"
            string sqlCheckNoPass = string.Format(@"UPDATE Tb_Renting_ContractChange SET
                                          AuditStatus = '{1}', UpdateUserId = '{2}', UpdateTime = GETDATE()
                                          WHERE ID = '{0}'", (Id ?? "").Replace("'", "''"), "已驳回", Bp.LoginUserCode);
            int execNum = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlCheckNoPass);
            if (execNum == 0)
            {
                return "false";
            }
            return "true";
        }

        //发起
        public override string Start(string Id)
        {
            // Start records only the update time, not UpdateUserId.
            string sqlStart = string.Format(@"UPDATE Tb_Renting_ContractChange SET
                                          AuditStatus = '{1}', UpdateTime = getdate()
                                          WHERE ID = '{0}'", (Id ?? "").Replace("'", "''"), "审核中");
            int execNum = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlStart);
            if (execNum == 0)
            {
                return "false";
            }
            return "true";
        }
    }
}
