/*
 * Handles workflow callbacks for one contract commission record and moves its AuditStatus through
 * ContractAuditStatus values: 审核中 on Start, 已审核 on Complete, 已驳回 on Reject and 审核不通过 on
 * CheckNoPass. Each method takes the record's primary key and answers with the string "true" or
 * "false". Complete first runs a stored procedure and throws when it returns "false", so the
 * status is changed only after that procedure reports success. The user code and connection string
 * come from a BasePage instance held in a field.
 */
using ELBELIA.DBUtility;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;


namespace Libraries
{
    public class Renting_ContractRoyaltyCallBack : OACallBack
    {
        
        /// <summary>
        /// Every callback uses this field for the logged-in user code and the connection string.
        /// </summary>
        BasePage Bp = new BasePage();
        /// <summary>
        /// 审核不通过回调
        /// </summary>
        /// <param name="Id">表主键</param>
        /// <returns></returns>
        public override string CheckNoPass(string Id)
        {
            // A null Id becomes an empty string, and quotes are doubled. If no row matches,
            // ExecuteSql returns 0 and the method returns false.
            string sql = string.Format(@"UPDATE Tb_Renting_ContractRoyalty SET
                                          AuditStatus = '{1}', UpdateUserId = '{2}', UpdateTime = GETDATE()
                                          WHERE ID = '{0}'",
                                          (Id ?? "").Replace("'", "''"), ELBELIA.Model.Renting.ContractAuditStatus.审核不通过, Bp.LoginUserCode);
            int ex = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            // A zero row count is the only false case. Database errors propagate to the caller.
            if (ex == 0)
            {
                return "false";
            }    

            return "true";
        }

        /// <summary>
        /// 审核完成回调
        /// </summary>
        /// <param name="Id">表主键</param>
        /// <returns></returns>
        public override string Complete(string Id)
        {
            SqlParameter[] parameters = new SqlParameter[] 
              { 
                     new SqlParameter("@ID", SqlDbType.VarChar,50),    
                     new SqlParameter("@UserCode", SqlDbType.VarChar,50)    
                     };

            parameters[0].Value = Id;
            parameters[1].Value = Bp.LoginUserCode;
            string returnStr;
            DbHelperSQLP dbH = new DbHelperSQLP(Bp.LoginSQLConnStr);
            // The first cell of the first table is read. If the procedure returns no rows,
            // indexing Rows[0] throws.
            returnStr = dbH.RunProcedure("Proc_Tb_Renting_ContractRoyalty_OAComplete", parameters, "RetDataSet").Tables[0].Rows[0][0].ToString();

            // Only the exact string false counts as failure; any other value goes on to the status
            // update.
            if (returnStr == "false")
            {
                throw new Exception("回调数据异常！");
            }
            string sql = string.Format(@"UPDATE Tb_Renting_ContractRoyalty SET
                                      AuditStatus = '{1}', UpdateUserId = '{2}', UpdateTime = GETDATE()
                                      WHERE ID = '{0}'",
                                      (Id ?? "").Replace("'", "''"), ELBELIA.Model.Renting.ContractAuditStatus.已审核, Bp.LoginUserCode);
             // The row count of this update is not checked, unlike in the other callbacks, so
             // Complete returns true even if no row matched.
             new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            

            return "true";
        }
       
        /// <summary>
        /// 审核驳回回调
        /// </summary>
        /// <param name="Id">表主键</param>
        /// <returns></returns>
        public override string Reject(string Id)
        {
            string sql = string.Format(@"UPDATE Tb_Renting_ContractRoyalty SET
                                          AuditStatus = '{1}', UpdateUserId = '{2}', UpdateTime = GETDATE()
                                          WHERE ID = '{0}'",
                                          (Id ?? "").Replace("'", "''"), ELBELIA.Model.Renting.ContractAuditStatus.已驳回, Bp.LoginUserCode);
            int ex = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            if (ex == 0)
            {
                return "false";
            } 
            return "true";
        }

        /// <summary>
        /// 审核开始回调
        /// </summary>
        /// <param name="Id">表主键</param>
        /// <returns></returns>
        public override string Start(string Id)
        {
            // Start sets only the status and the update time; UpdateUserId is left as it was.
            string sql = string.Format(@"UPDATE Tb_Renting_ContractRoyalty SET
                                          AuditStatus = '{1}', UpdateTime = getdate()
                                          WHERE ID = '{0}'",
                                          (Id ?? "").Replace("'", "''"), ELBELIA.Model.Renting.ContractAuditStatus.审核中);
            int ex = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            if (ex == 0)
            {
                return "false";
            }   
            return "true";
        }
    }
}
