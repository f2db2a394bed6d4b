/*
 * Looks up a single TempID string for a receipt head by running one of several stored procedures,
 * each method calling its own procedure. Operate reads the first row of the incoming table and,
 * for the PurchaseList operation, passes that row's ReceiptHead to GetReceiptSign together with
 * Bp.LoginSQLConnStr. The methods that take a connection string share one pattern. They set
 * DbHelperSQL.ConnectionString, bind ReceiptHead as a VarChar parameter of size 36, run the
 * procedure through DbHelperSQLP, and read TempID from the first row of the first result table.
 * The overload that takes a SqlConnection instead runs through Dapper on the caller's connection
 * and transaction.
 */
using ELBELIA.DBUtility;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace Libraries
{
    /// <summary>
    /// 收款单审核
    /// </summary>
    public class ReceiptSign : PubInfo
    {
        private BasePage Bp = new BasePage();
        /// <summary>
        /// 具体处理方法
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string ret = "";
            EasyUiTree mt = new EasyUiTree();
            DataSet ds = new DataSet();
            // Data must hold at least one row; an empty table throws IndexOutOfRangeException
            // here, before OpType is even checked.
            DataRow dr = Data.Rows[0];

            StringBuilder sb = new StringBuilder();
            // Only "PurchaseList" is handled; any other OpType leaves ret as the empty string.
            switch (OpType)
            {
                case "PurchaseList": //采购单列表页面显示
                    // The row must have a ReceiptHead column, otherwise the DataRow indexer throws
                    // ArgumentException.
                    ret = GetReceiptSign(Bp.LoginSQLConnStr, dr["ReceiptHead"].ToString());
                    break;
            }
            return ret;
        }
        public static string GetReceiptSign(string LoginSQLConnStr, string ReceiptHead)
        {
            DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] parameters ={ new SqlParameter("@ReceiptHead", SqlDbType.VarChar, 36)};
            parameters[0].Value = ReceiptHead;

            DataTable table;
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // The procedure runs through a helper built on PubConstant.PrivateConnectionString,
            // and only the first table of the returned DataSet is read.
            table = helper.RunProcedure("Proc_Mt_GetReceiptSign", parameters, "RetDataSet").Tables[0];
            // The result needs at least one row with a TempID column; an empty result throws
            // IndexOutOfRangeException, while a NULL TempID comes back as "" because
            // DBNull.ToString() returns an empty string.
            return table.Rows[0]["TempID"].ToString();
        }
        public static string GetReceiptSign(SqlConnection LoginSQLConnStr, string ReceiptHead,IDbTransaction transaction)
        {
 
            var dp = new Dapper.DynamicParameters();
            dp.Add("@ReceiptHead", ReceiptHead);
            // Runs the same procedure inside the caller's transaction; the caller owns the
            // connection and the transaction, and this method does not commit or roll back. It
            // returns the first column of the first row whatever its name, and if no row comes
            // back ExecuteScalar yields null, so ToString throws NullReferenceException.
            return Dapper.SqlMapper.ExecuteScalar(LoginSQLConnStr, "Proc_Mt_GetReceiptSign",dp,transaction, null, System.Data.CommandType.StoredProcedure).ToString();

        }

        /// <summary>
        /// 预算单审核总单ID临时表返回
        /// </summary>
        /// <param name="LoginSQLConnStr"></param>
        /// <param name="ReceiptHead"></param>
        /// <returns></returns>
        public static string GetReceiptBudgetSign(string LoginSQLConnStr, string ReceiptHead)
        {
            DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] parameters ={ new SqlParameter("@ReceiptHead", SqlDbType.VarChar, 36)};
            parameters[0].Value = ReceiptHead;

            DataTable table;
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // Same steps and first-row TempID rule as GetReceiptSign, but through
            // Proc_Budget_GetReceiptSign.
            table = helper.RunProcedure("Proc_Budget_GetReceiptSign", parameters, "RetDataSet").Tables[0];
            return table.Rows[0]["TempID"].ToString();
        }
        /// <summary>
        /// 融资单总单ID临时表返回
        /// </summary>
        /// <param name="LoginSQLConnStr"></param>
        /// <param name="ReceiptHead"></param>
        /// <returns></returns>
        public static string GetReceiptFundSign(string LoginSQLConnStr, string ReceiptHead)
        {
            DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] parameters ={ new SqlParameter("@ReceiptHead", SqlDbType.VarChar, 36)};
            parameters[0].Value = ReceiptHead;

            DataTable table;
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // Same steps and first-row TempID rule as GetReceiptSign, but through
            // Proc_CM_FundManagement.
            table = helper.RunProcedure("Proc_CM_FundManagement", parameters, "RetDataSet").Tables[0];
            return table.Rows[0]["TempID"].ToString();
        }
        /// <summary>
        /// 计划单总单ID临时表返回
        /// </summary>
        /// <param name="LoginSQLConnStr"></param>
        /// <param name="ReceiptHead"></param>
        /// <returns></returns>
        public static string GetReceiptPlanSign(string LoginSQLConnStr, string ReceiptHead)
        {
            DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] parameters ={ new SqlParameter("@ReceiptHead", SqlDbType.VarChar, 36)};
            parameters[0].Value = ReceiptHead;

            DataTable table;
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // Same steps and first-row TempID rule as GetReceiptSign, but through
            // Proc_Plan_GetReceiptSign.
            table = helper.RunProcedure("Proc_Plan_GetReceiptSign", parameters, "RetDataSet").Tables[0];
            return table.Rows[0]["TempID"].ToString();
        }
        /// <summary>
        /// 合同单总单ID临时表返回
        /// </summary>
        /// <param name="LoginSQLConnStr"></param>
        /// <param name="ReceiptHead"></param>
        /// <returns></returns>
        public static string GetReceiptCMSign(string LoginSQLConnStr, string ReceiptHead)
        {
            DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] parameters ={ new SqlParameter("@ReceiptHead", SqlDbType.VarChar, 36)};
            parameters[0].Value = ReceiptHead;

            DataTable table;
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // Same steps and first-row TempID rule as GetReceiptSign, but through
            // Proc_CM_GetReceiptSign.
            table = helper.RunProcedure("Proc_CM_GetReceiptSign", parameters, "RetDataSet").Tables[0];
            return table.Rows[0]["TempID"].ToString();
        }
    }
}
