/*
 * Moves an amortization record through its audit workflow. The Start, Reject, CheckNoPass and
 * Complete hooks each write a fixed AuditStatus text, the login user code and the server time onto
 * the Tb_CM_Amortization row with the given id. Complete also adds the record's amortization
 * amount to the linked payment approval, so it changes money totals as well as status. Every value
 * spliced into the SQL goes through SqlText first.
 */
using BusinessRule;
using System;
using System.Text;

namespace Libraries
{
    public class AmortizationCallBack : OACallBack
    {
        /// <summary>
        /// Supplies LoginUserCode and LoginSQLConnStr for every statement; one instance is created
        /// per callback object.
        /// </summary>
        private BasePage Bp = new BasePage();
        public AmortizationCallBack()
        {

        }



        public override string CheckNoPass(string Id)
        {
            StringBuilder Sql = new StringBuilder();
            Sql.AppendFormat(@"UPDATE Tb_CM_Amortization set AuditStatus='审核不通过',UpdateUserCode='" + SqlText(Bp.LoginUserCode) + "',UpdateDelTime=getdate() where AmortizationID='" + SqlText(Id) + "'"); ;
            new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(Sql.ToString());
            // Returns "true" without checking how many rows changed, so an unknown id still
            // reports success; Reject and Start do the same.
            return "true";
        }

        public override string CheckPass(string Id)
        {
            throw new NotImplementedException();
        }

        public override string Complete(string Id)
        {
            StringBuilder Sql = new StringBuilder();
            Sql.AppendFormat(@"UPDATE Tb_CM_Amortization set AuditStatus='已审核',UpdateUserCode='" + SqlText(Bp.LoginUserCode) + "',UpdateDelTime=getdate() where AmortizationID='" + SqlText(Id) + "'  ");
            // 更新已摊销金额
            Sql.AppendFormat($@"
                                        update Tb_CM_PayApproval set 
                                        HasSpreadMoney +=
                                         (select isnull(AmortizationMoney, 0) from Tb_CM_Amortization where AmortizationID = '{SqlText(Id)}')
                                        where PayId = (select BusinessId from Tb_CM_Amortization where AmortizationID = '{SqlText(Id)}')");
            // Both UPDATEs go to the database as one batch in a single ExecuteSql call, with the
            // status change first. The amount is added rather than assigned, so completing the
            // same id twice adds it twice. A null AmortizationMoney adds 0.
            new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(Sql.ToString());
            return "true";
        }

        public override string Reject(string Id)
        {
            StringBuilder Sql = new StringBuilder();
            Sql.AppendFormat(@"UPDATE Tb_CM_Amortization set AuditStatus='已驳回',UpdateUserCode='" + SqlText(Bp.LoginUserCode) + "',UpdateDelTime=getdate() where AmortizationID='" + SqlText(Id) + "'"); ;
            new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(Sql.ToString());
            return "true";
        }

        public override string Start(string Id)
        {
            StringBuilder Sql = new StringBuilder();
            Sql.AppendFormat(@"UPDATE Tb_CM_Amortization set AuditStatus='审核中',UpdateUserCode='" + SqlText(Bp.LoginUserCode) + "',UpdateDelTime=getdate() where AmortizationID='" + SqlText(Id) + "'");
            new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(Sql.ToString());
            return "true";
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL literal, e.g. it's
        /// becomes it''s; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
