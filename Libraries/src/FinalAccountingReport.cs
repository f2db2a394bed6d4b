/*
 * Serves one report page: Operate routes each request by OpType to load the finished report rows
 * as a tree, queue a report job, poll its progress, or reload the parameters saved with the last
 * request. StartTask saves every request field except the routing ones in Tb_Sys_LineUpParameter.
 * It then creates or resets the user's Tb_Task row for this report, storing in SqlEx a
 * Proc_Job_Begin statement built by ExecuteStatStr. TakeProgress reads the same Tb_Task row,
 * matched on user code and task name, and calls Proc_Job_End once Curr reaches 100. LoadData and
 * LoadLineUpParameter only read what the job and StartTask have written for the logged-in user.
 */
using System;
using System.Text;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using ELBELIA.DBUtility;
using System.Linq;
using Common;
using System.Data.SqlClient;
using DapperExtensions;
using ELBELIA.Model.Task;
using Dapper;


namespace Libraries
{
    public class FinalAccountingReport : PubInfo
    {
        /// <summary>
        /// Reads Data.Rows[0] before the switch, so an empty table throws even for a known OpType.
        /// An OpType that matches no case returns an empty string.
        /// </summary>
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            string strRet = "";
            EasyUiTree eut = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();

            switch (OpType)
            {
                case "LoadData":
                    strRet = LoadData(Data);
                    break;
                case "StartTask":
                    strRet = StartTask(Data);
                    break;
                case "TakeProgress":
                    strRet = TakeProgress(Data);
                    break;
                case "LoadLineUpParameter"://加载排队记录
                    strRet = LoadLineUpParameter(Data);
                    break;
            }
            return strRet;
        }

        #region 加载数据
        private string LoadData(System.Data.DataTable Data)
        {
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            // Only rows of the logged-in user are read. Page 1 with a page size of 9999 brings
            // them back in a single page, ordered by StatCode.
            string strWhere = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'";
            System.Data.DataTable dt = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strWhere.ToString(), 1, 9999,
             "StatCode", 0, "View_Tb_StatisReport_FinalAccounting_Filter", "Id").Tables[0];
            EasyUiTree eut = new EasyUiTree();
            // Nests the rows by linking each row's ParentStatCode to another row's StatCode, with
            // StatName as node text. The long list names the fields carried into each node, so a
            // column added to the view must also be added here to reach the page.
            string strRow = eut.GetTreeJsonByTableDirect(dt, "StatCode", "StatName", "ParentStatCode", "", "Id,UserCode,StatCode,StatName,CostName,CorpCostID,RateCorpCostID,Sort,统计类别,是否代付,产权类别,产权性质,房屋状态,客户类别,开始月份,结束月份,收款形式,期初累欠含增值税,期初累欠增值税,期初累欠不含增值税,减免往年物业调账含增值税,减免往年物业调账不含增值税,减免往年物业调账增值税,期初累欠本年含增值税,期初累欠本年增值税,期初累欠本年不含增值税,减免本年物业调账含增值税,减免本年物业调账不含增值税,减免本年物业调账增值税,期初累欠本年含增值税小计,期初累欠往年含增值税小计,期初累欠含增值税小计,本期应收含增值税,本期应收增值税,本期应收不含增值税,本期应收减免物业调账含增值税,本期应收减免物业调账不含增值税,本期应收减免物业调账增值税,本期实收,本期预收冲抵,本期减免,本期减免物业代付,本期小计,本期增值税,本期不含增值税,本年往期应收,本年往期应收不含增值税,本年往期实收,本年往期预收冲抵,本年往期减免,本年往期减免物业代付,本年往期小计,本年往期增值税,本年往期不含增值税,往年应收,往年应收不含增值税,往年实收,往年预收冲抵,往年减免,往年减免物业代付,往年小计,往年增值税,往年不含增值税,截止本期欠款,截止本年往期,截止往年,截止小计,截止增值税,截止不含增值税,截止本期累欠增值税,截止本年往期累欠增值税,截止往年累欠增值税,截止本期累欠不含增值税,截止本年往期累欠不含增值税,截止往年累欠不含增值税,分公司考核数,板块考核数,手工调整数,收往年累欠数,已结算分公司考核数,已结算板块考核数");
            return strRow;
        }
        #endregion

        #region 任务询问进度
        /// <summary>
        /// 采取进度调度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(System.Data.DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            Tb_Task dn = new Tb_Task();
            // This object only supplies UserCode and TaskName for the lookup below. Its Id and
            // StartDate are never stored.
            dn.Id = Guid.NewGuid().ToString();
            dn.UserCode = Bp.LoginUserCode.ToString();
            dn.StartDate = DateTime.Now;
            dn.TaskName = "经营决算报表";
            // StartTask keeps one Tb_Task row per user and task name, so the first row is the one
            // whose progress is checked.
            System.Data.DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + dn.UserCode.ToString() + "' AND TaskName='" + dn.TaskName.ToString() + "'").Tables[0];
            /**
             * 任务完成则释放锁
             * */
            if (dt.Rows.Count > 0)
            {
                // Curr reaches 100 when it equals the Amount set by StartTask. Every poll made
                // after completion calls Proc_Job_End again, not just the first one.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // The job name is the user code, an underscore and the task name, e.g.
                        // user U01 gives U01_ followed by the task name.
                        string JobName = Bp.LoginUserCode + "_经营决算报表";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", JobName);
                        Conn.Execute("Proc_Job_End", p, commandTimeout: 120, commandType: System.Data.CommandType.StoredProcedure);
                    }
                }
            }
            // Returns the task rows as JSON whether or not Proc_Job_End ran, so the page can read
            // Curr and MessageInfo.
            return JSONHelper.FromDataTable(dt);
        }
        #endregion

        #region 开始处理任务
        /// <summary>
        /// 开始处理调度任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(System.Data.DataTable Data)
        {
            // Login values come from a fresh BasePage here, not from Bp as in the other methods.
            BasePage bp = new BasePage();
            DataRow dr = Data.Rows[0];
            Tb_Task dn = new Tb_Task();
            dn.Id = Guid.NewGuid().ToString();
            dn.UserCode = bp.LoginUserCode.ToString();
            dn.StartDate = DateTime.Now;
            dn.TaskName = "经营决算报表";
            dn.MessageInfo = "请稍后,正在进入报表统计通道...";
            // SqlEx receives the complete Proc_Job_Begin statement as text. This method only
            // stores it and does not execute it.
            dn.SqlEx = ExecuteStatStr(Data);
            // Amount 100 and Curr 0 set the progress scale that TakeProgress compares against.
            dn.Amount = 100;
            dn.Curr = 0;



            /**
             * 加入排队通道
             * */
            new DbHelperSQLP(bp.LoginSQLRpConnStr).ExecuteSql("delete Tb_Sys_LineUpParameter where UserCode='"+ bp.LoginUserCode +"' and CommID="+ bp.LoginCommID +" and OgrinCode='"+ bp.LoginOrganCode +"' and FunctionName='FinalAccountingReport' ");
            // The preceding delete removed earlier saved parameters for the same user, community,
            // organ code and function. After this loop, only the latest request's fields remain,
            // one row per column.
            for (int i= 0;i< Data.Columns.Count;i++ )
            {
                // Skips the routing fields METHOD, CLASS and COMMAND in any letter case. Every
                // other column is saved as a KeyName and ValueStr pair taken from the first row.
                if (Data.Columns[i].ColumnName.ToUpper()== "METHOD"|| Data.Columns[i].ColumnName.ToUpper() == "CLASS"|| Data.Columns[i].ColumnName.ToUpper() == "COMMAND")
                {
                    continue;
                }
                string sql = " insert into Tb_Sys_LineUpParameter(IID,OgrinCode,CommID,FunctionName,UserCode,KeyName,ValueStr) ";
                sql += " values(newid(),@OgrinCode,@CommID,'FinalAccountingReport'";
                sql += " ,@UserCode,@KeyName,@ValueStr)";

                // Each column gets its own connection and insert, with its values passed as
                // parameters.
                using (IDbConnection lineUpConn = new SqlConnection(bp.LoginSQLRpConnStr))
                {
                    lineUpConn.Execute(sql, new { OgrinCode = bp.LoginOrganCode, CommID = bp.LoginCommID, UserCode = bp.LoginUserCode, KeyName = Data.Columns[i].ColumnName, ValueStr = Data.Rows[0][i].ToString() });
                }
            }
            /**
              * 插入队列通道类型
              * */
            if (bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
            {
                // Logins whose organ code equals TypeRule.GardaLio.BlocCode use pipe 2; all others
                // use pipe 1. The update branch below repeats the same rule.
                dn.PipeCode = 2;
            }
            else
            {
                dn.PipeCode = 1;
            }


            using (IDbConnection Conn = new SqlConnection(bp.LoginSQLRpConnStr))
            {
                string Result = "true";
                // An existing row for this user and task name is reset rather than duplicated,
                // which keeps the single-row lookup in TakeProgress valid.
                System.Data.DataTable dt = new DbHelperSQLP(bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + dn.UserCode.ToString() + "' AND TaskName='" + dn.TaskName.ToString() + "'").Tables[0];
                if (dt.Rows.Count > 0)
                {
                    string strSql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                    var m = Conn.Query<Tb_Task>(strSql, new { Id = dt.Rows[0]["Id"].ToString() }, buffered: true, commandTimeout: new int?(), commandType: System.Data.CommandType.Text).SingleOrDefault();
                    // Clears progress and completion, regenerates SqlEx from the current request,
                    // restarts the date and clears the delete flag. The row's Id and UserCode are
                    // kept.
                    m.Curr = 0;
                    m.IsComplete = 0;
                    m.SqlEx = ExecuteStatStr(Data);
                    m.StartDate = DateTime.Now;
                    m.IsDelete = 0;
                    if (bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
                    {
                        m.PipeCode = 2;
                    }
                    else
                    {
                        m.PipeCode = 1;
                    }
                    m.MessageInfo = "请稍后,正在进入报表统计通道...";
                    Conn.Update<Tb_Task>(m);
                    Result = "true";
                     
                }
                else
                {
                     // A new row is inserted with the fresh GUID and the fields set above.
                     Conn.Insert<Tb_Task>(dn);
                     Result = "true";
                    
                }
                // Both branches return "true"; a database failure surfaces as an exception
                // instead.
                return Result;
            }
        }
        #endregion

        #region ExecuteStat提交执行SQL
        /// <summary>
        /// Builds the same report command as ExecuteStatStr but passes it to Proc_Job_Begin as a
        /// typed parameter instead of returning it as text.
        /// </summary>
        private void ExecuteStat(System.Data.DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {

                // The name returned for "Rts" is placed before .dbo, so the report procedure is
                // called with that server or database prefix.
                string sql = ELBELIA.DBUtility.PubConstant.GetDbServerName("Rts");
                // Single quotes in the request values are doubled so that each value stays inside
                // its quoted literal.
                string Sql = "exec " + sql + ".dbo.Proc_StatisReport_FinalAccounting_Exec @UserCode='" + Bp.LoginUserCode + "'"
                                   + ",@ChargeStartDate='" + dr["ChargeStartDate"].ToString().Replace("'", "''") + "',@ChargeEndDate='" + dr["ChargeEndDate"].ToString().Replace("'", "''") + "'"
                                   + ",@CommIDs='" + dr["CommIDs"].ToString().Replace("'", "''") + "'";
                var p = new DynamicParameters();
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "经营决算报表");
                p.Add("@ExecuteSQL", Sql);
                conn.Execute("Proc_Job_Begin", p, commandTimeout: 120, commandType: System.Data.CommandType.StoredProcedure);
            }
        }
        #endregion

        #region ExecuteStatStr执行SQL语句


        private string ExecuteStatStr(System.Data.DataTable Data)
        {
            string SQLExStr = "";
            DataRow dr = Data.Rows[0];
            string sql = ELBELIA.DBUtility.PubConstant.GetDbServerName("Rts");
            string Sql = "exec " + sql + ".dbo.Proc_StatisReport_FinalAccounting_Exec @UserCode='" + Bp.LoginUserCode + "'"
                               + ",@ChargeStartDate='" + EscapeJobValue(dr["ChargeStartDate"].ToString()) + "',@ChargeEndDate='" + EscapeJobValue(dr["ChargeEndDate"].ToString()) + "'"
                               + ",@CommIDs='" + EscapeJobValue(dr["CommIDs"].ToString()) + "'";

            // Every single quote in the inner command becomes *9*, so the command can sit inside
            // the outer quoted literal. EscapeJobValue has already removed asterisks from the
            // request values, so they cannot form *9* on their own. For example, a'b*c becomes
            // a''bc and then a*9**9*bc.
            Sql = Sql.Replace("'", "*9*");
            SQLExStr = " exec Proc_Job_Begin @UserCode='" + Bp.LoginUserCode + "',@ReportName='经营决算报表',@ExecuteSQL='"+Sql+"' ";
            return SQLExStr;

        }

        private static string EscapeJobValue(string value)
        {
            // A null value becomes an empty string. Asterisks are removed before quotes are
            // doubled.
            return (value ?? "").Replace("*", "").Replace("'", "''");
        }


        #endregion


        #region 加载排队记录
        /// <summary>
        /// 加载排队记录    
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadLineUpParameter(System.Data.DataTable Data)
        {
            // Returns the KeyName and ValueStr pairs that StartTask saved for the same user,
            // community and organ code, so the page can refill its last request.
            System.Data.DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("select KeyName,ValueStr from Tb_Sys_LineUpParameter where UserCode='" + Bp.LoginUserCode + "' and CommID=" + Bp.LoginCommID + " and OgrinCode='" + Bp.LoginOrganCode + "' and FunctionName='FinalAccountingReport' ").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }
        #endregion
    }
}
