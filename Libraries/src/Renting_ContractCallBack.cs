/*
 * Handles workflow audit callbacks for renting contracts by setting
 * Tb_Renting_Contract.AuditStatus. Start sets 审核中, Reject sets 已驳回, CheckNoPass sets 审核不通过, and
 * Complete sets 已审核 once its completion procedure succeeds. Each method answers "true" or "false"
 * as text, using the connection string and user code of a shared BasePage. 审核中 and 已审核 are the
 * statuses Renting_Contract.ValidateContractRoom counts as holding rooms.
 */
using System;
using Model;
using System.Data;
using System.Data.SqlClient;

namespace Libraries
{
    /// <summary>
    /// OA流程审核回调
    /// </summary>
    public class Renting_ContractCallBack : OACallBack
    {
        /// <summary>
        /// Created with the callback, this instance supplies LoginSQLConnStr and LoginUserCode to
        /// every update.
        /// </summary>
        BasePage Bp = new BasePage();

        public Renting_ContractCallBack()
        {

        }

        /// <summary>
        /// 审核开始
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Start(string Id)
        {
            // A null Id becomes empty and its quotes are doubled before splicing. Unlike the other
            // transitions, this one does not record UpdateUserId.
            var sql = string.Format(@"UPDATE Tb_Renting_Contract SET
                                          AuditStatus = '{1}', UpdateTime = getdate()
                                          WHERE ID = '{0}'", (Id ?? "").Replace("'", "''"), "审核中");

            var result = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            // Answers "false" when no contract row matched the Id.
            if (result == 0)
            {
                return "false";
            }
            return "true";
        }

        /// <summary>
        /// 审核驳回
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Reject(string Id)
        {
            var sql = string.Format(@"UPDATE Tb_Renting_Contract SET
                                          AuditStatus = '{1}', UpdateUserId = '{2}', UpdateTime = GETDATE()
                                          WHERE ID = '{0}'", (Id ?? "").Replace("'", "''"), "已驳回", Bp.LoginUserCode);

            var result = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            if (result == 0)
            {
                return "false";
            }
            return "true";
        }

        /// <summary>
        /// 审核通过
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Complete(string Id)
        {
            try
            {
                SqlParameter[] parameters =
                {
                    new SqlParameter("@ID", SqlDbType.VarChar,50),
                    new SqlParameter("@UserCode", SqlDbType.VarChar,50)
                 };
                parameters[0].Value = Id;
                parameters[1].Value = Bp.LoginUserCode;
                // Completion runs the procedure first; if it throws, "false" is returned and the
                // status is left unchanged.
                new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_Tb_Renting_Contract_OAComplete", parameters, "RetDataSet");
            }
            catch
            {
                return "false";
            }

            var sql = string.Format(@"UPDATE Tb_Renting_Contract SET
                                      AuditStatus = '{1}', UpdateUserId = '{2}', UpdateTime = GETDATE()
                                      WHERE ID = '{0}'", (Id ?? "").Replace("'", "''"), "已审核", Bp.LoginUserCode);

            // The status update follows, and "true" is returned whatever count ExecuteSql reports.
            var result = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            return "true";
        }

        /// <summary>
        /// 驳回之后再次审核
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string CheckNoPass(string Id)
        {
            var sql = string.Format(@"UPDATE Tb_Renting_Contract SET
                                          AuditStatus = '{1}', UpdateUserId = '{2}', UpdateTime = GETDATE()
                                          WHERE ID = '{0}'", (Id ?? "").Replace("'", "''"), "审核不通过", Bp.LoginUserCode);
            var result = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            // Answers "false" when no contract row matched the Id, as Start and Reject do.
            if (result == 0)
            {
                return "false";
            }
            return "true";
        }
    }
}
