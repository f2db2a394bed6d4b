/*
 * Reads which database a report uses from Tb_Report_DBReport, and asks the stored procedure
 * Proc_System_CheckPowerNodeRight whether a role holds a given power node. DBReport does the
 * report lookup, and CheckPowerNodeRight does the role check through two static methods.
 */
using BusinessRule;
using System;
using System.Linq;
using System.Data;

namespace Libraries
{
    public class DBReport : PubInfo
    {
        /// <summary>
        /// Returns an empty string for every OpType and Data and does no work.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            return "";
        }

        /// <summary>
        /// 根据报表名获取数据连接
        /// </summary>
        public string GetReportDBName(string ReportName)
        {
            string Result = "";
            // Null becomes an empty name, and each single quote is doubled, so a name like O'Neil
            // matches the stored text literally.
            DataTable tb = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("select DBName from Tb_Report_DBReport where ReportName='" + (ReportName ?? "").Replace("'", "''") + "'").Tables[0];
            // Only the first matching row is used; with no match the result stays empty.
            if (tb.Rows.Count > 0)
            {
                Result = tb.Rows[0]["DBName"].ToString();
            }
            return Result;
        }
    }

    public class CheckPowerNodeRight
    {
        /// <summary>
        /// 检查角色是否拥有权限节点
        /// </summary>
        public static int IsRight(string LoginSQLConnStr, string RoleCode, string PowerNode)
        {

            int Result = 0;

            // IsRight hands the arguments straight to IsRightProc and returns its 0 or 1.
            Result = IsRightProc(LoginSQLConnStr, RoleCode, PowerNode);
            return Result;
        }
        public static int IsRightProc(string LoginSQLConnStr, string RoleCode, string PowerNode)
        {

            // Quotes are stripped, not escaped, so "a'b" is sent as "ab"; a null RoleCode throws a
            // NullReferenceException here.
            RoleCode = RoleCode.Replace("'", "");
            // Sets a static, process-wide setting that every other user of DbHelperSQL also sees.
            BusinessRule.DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            System.Data.SqlClient.SqlParameter[] MyParameter = new System.Data.SqlClient.SqlParameter[]{
                new System.Data.SqlClient.SqlParameter("@RoleCode", System.Data.SqlDbType.VarChar,36),
                new System.Data.SqlClient.SqlParameter("@PNodeCode", System.Data.SqlDbType.VarChar,36),
                };
            MyParameter[0].Value = RoleCode;
            MyParameter[1].Value = PowerNode;
            DataTable myTable = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_System_CheckPowerNodeRight", MyParameter, "RetDataSet").Tables[0];
            if (myTable.Rows.Count > 0)
            {
                DataRow MyRow = myTable.Rows[0];

                // Only the text "1" in the first row's IsRight column grants the right; any other
                // value, including DBNull (which gives ""), or an empty result, gives 0.
                if (MyRow["IsRight"].ToString() == "1")
                {
                    return 1;
                }
                else
                { return 0; }
            }
            else
            { return 0; }

        }
        public CheckPowerNodeRight()
        { }
    }
}
