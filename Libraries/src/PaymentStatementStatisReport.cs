/*
 * Handles requests for a per-user statistics report stored in Tb_StatisReport_PaymentStatement.
 * Operate copies the filter values from the first request row into instance fields and then
 * dispatches by operation name. StartTask creates or resets the user's Tb_Task row for this
 * report, and ExecuteStat then narrows the requested communities by their attributes and submits
 * the statistics procedure call as text to Proc_Job_Begin. LettersLedger reads that task row back,
 * and LoadData pages the user's result rows using the same filter fields. Because LoadData and
 * ExecuteStat read the fields that Operate sets, they depend on Operate having run first on the
 * same instance.
 */
using System;
using System.Linq;
using System.Text;
using Model;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Common;
using Dapper;

namespace Libraries
{
    /// <summary>
    /// 代房产缴物业服务费信息
    /// </summary>
    public class PaymentStatementStatisReport : PubInfo
    {
        /// <summary>
        /// An empty value in any of these fields adds no condition in LoadData, while ExecuteStat
        /// passes it to the procedure as an empty string.
        /// </summary>
        string WaivReason = string.Empty;
        string ComPanyNameID = string.Empty;
        string StateName = string.Empty;
        //综合查询分类
        string SearchViewType = string.Empty;
        string ComPanyName = string.Empty;
        #region 公共
        public override string Operate(string OpType, DataTable Data)
        {
            string r = "";
            EasyUiTree uitree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow Row = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            // Every one of these columns must exist in the request row, or the DataRow indexer
            // throws before any operation runs, even for operations that do not use the value.
            WaivReason = Row["WaivReason"].ToString();
            ComPanyNameID = Row["ComPanyNameID"].ToString();
            ComPanyName = Row["ComPanyName"].ToString();
            StateName = Row["StateName"].ToString();
            SearchViewType = Row["SearchViewType"].ToString();
            // An operation name not listed here leaves r empty, so the caller gets an empty
            // string.
            switch (OpType)
            {
                case "LoadData":
                    r = LoadData(Data);
                    break;
                case "StartTask"://开启任务
                    r = StartTask(Data);
                    break;
                case "LettersLedger"://函证台账获取
                    r = LettersLedger(Data);
                    break;

            }

            return r;
        }
        /// <summary>
        /// 数据加载
        /// 代房产缴物业服务费收缴情况
        /// </summary>
        /// <returns></returns>
        private string LoadData(System.Data.DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow row = Data.Rows[0];
            // Every query begins with the logged-in user's code, so a user sees only rows stored
            // under that code; each later condition is appended with a leading and.
            string sWhere = " and UserCode='" + Bp.LoginUserCode + "' ";
            //如果是综合查询
            if (!string.IsNullOrEmpty(SearchViewType))
            {
                // SearchViewType "0" filters by the logged-in community when LoginCommID converts
                // to a non-zero number, and falls back to StatisType=0 otherwise. Any other value,
                // for example "2", becomes " and StatisType=2 ".
                if (SearchViewType == "0")
                {
                    if (AppGlobal.StrToInt(Bp.LoginCommID) != 0)
                    {
                        sWhere += " and CommID=" + Bp.LoginCommID + " ";
                    }
                    else
                    {
                        sWhere += " and StatisType=" + AppGlobal.StrToInt(SearchViewType) + " ";
                    }
                }
                else
                {
                    sWhere += " and StatisType=" + AppGlobal.StrToInt(SearchViewType) + " ";
                }
            }
            if (!string.IsNullOrEmpty(WaivReason))
            {
                // The text filters are exact matches with each single quote doubled, so a value
                // such as O'Neil is compared as O'Neil.
                sWhere += " and 代付物业服务费原因='" + WaivReason.Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(ComPanyName))
            {
                sWhere += " and 代付房产公司名称='" + ComPanyName.Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(StateName))
            {
                sWhere += " and 协议有效状态='" + StateName.Replace("'", "''") + "' ";
            }
            // The page number and page size come from the page and rows columns, which must
            // convert to integers. Rows are ordered by OrderCode, and the DataSet is turned into
            // EasyUI grid JSON.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, sWhere, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), " OrderCode ", 0, "Tb_StatisReport_PaymentStatement", "PID");
            string sJson = JSONHelper.ToEasyUiGrid(ds);
            return sJson;
        }
        /// <summary>
        /// 获取
        /// 代房产缴物业服务费收缴情况表
        /// 函证台账数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LettersLedger(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            // Only UserCode and TaskName from this model reach the query, so the result is the
            // task row or rows this user has under this report name.
            ELBELIA.Model.Task.Tb_Task M_Task = new ELBELIA.Model.Task.Tb_Task();
            M_Task.Id = System.Guid.NewGuid().ToString();
            M_Task.UserCode = Bp.LoginUserCode.ToString();
            M_Task.StartDate = DateTime.Now;
            M_Task.TaskName = "房产代付物业服务费收缴情况表";

            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + M_Task.UserCode.ToString() + "' AND TaskName='" + M_Task.TaskName.ToString() + "'").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }

        #region 报表统计
        /// <summary>
        /// 开启报表任务
        /// 代房产缴物业服务费收缴情况表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            BasePage Bp = new BasePage();
            DataRow row = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task M_Task = new ELBELIA.Model.Task.Tb_Task();
            M_Task.Id = System.Guid.NewGuid().ToString();
            M_Task.UserCode = Bp.LoginUserCode.ToString();
            M_Task.StartDate = DateTime.Now;
            M_Task.TaskName = "房产代付物业服务费收缴情况表";
            // A new task starts at Curr 0 out of Amount 100 with an empty SqlEx.
            M_Task.MessageInfo = "初始化报表";
            M_Task.SqlEx = "";
            M_Task.Amount = 100;
            M_Task.Curr = 0;
            //使用Dapper开始任务
            IDbConnection Conn = new SqlConnection(Bp.LoginSQLRpConnStr);
            string r = "true";
            // Task rows are keyed by user code plus report name. A row is inserted only when none
            // exists; otherwise the first row found is reset.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + M_Task.UserCode.ToString() + "' AND TaskName='" + M_Task.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count <= 0)
            {
                DapperExtensions.DapperExtensions.Insert<ELBELIA.Model.Task.Tb_Task>(Conn, M_Task);
                r = "true";
            }
            else
            {
                string Sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // The existing row is reloaded by Id as a typed object for the DapperExtensions
                // update. Only Curr, IsComplete and MessageInfo are reset, leaving its other
                // columns, such as StartDate, as they were.
                ELBELIA.Model.Task.Tb_Task M_Task1 = Conn.Query<ELBELIA.Model.Task.Tb_Task>(Sql, new { Id = dt.Rows[0]["Id"].ToString() }, null, true, null, null).SingleOrDefault();
                M_Task1.Curr = 0;
                M_Task1.IsComplete = 0;
                M_Task1.MessageInfo = "初始化报表";
                DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Task.Tb_Task>(Conn, M_Task1);
            }
            //开启数据统计
            ExecuteStat(Data);
            return r;
        }

        /// <summary>
        /// 房产代付物业服务费收缴情况表统计数据
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            string CommIDs = row["CommIDs"].ToString();
            string UserCode = Bp.LoginUserCode;
            string ChargeStartDate = row["ChargeStartDate"].ToString();
            string ChargeEndDate = row["ChargeEndDate"].ToString();
            //开发主体
            string DevelopmentSubject = row["DevelopmentSubject"].ToString();
            //开发状态
            string DevelopmentState = row["DevelopmentState"].ToString();
            //常规收费项目计费方式
            string ConventionalCharges = row["ConventionalCharges"].ToString();
            //常规性服务收费项目计费方式
            string ConventionalService = row["ConventionalService"].ToString();
            //物业形态
            string PropertyForm = row["PropertyForm"].ToString();

            string NewCommIds = string.Empty;
            using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                Dapper.DynamicParameters paramdic = new Dapper.DynamicParameters();
                // Starting from 1 = 1 lets each non-empty attribute filter be appended with and;
                // when all five are empty, every community row is returned.
                string where = " 1 = 1";
                if (!string.IsNullOrEmpty(DevelopmentSubject))
                {
                    where += " and DevelopmentSubject = '" + DevelopmentSubject.Replace("'", "''") + "' ";
                }
                if (!string.IsNullOrEmpty(DevelopmentState))
                {
                    where += " and DevelopmentState = '" + DevelopmentState.Replace("'", "''") + "' ";
                }
                if (!string.IsNullOrEmpty(ConventionalCharges))
                {
                    where += " and ConventionalCharges = '" + ConventionalCharges.Replace("'", "''") + "' ";
                }
                if (!string.IsNullOrEmpty(ConventionalService))
                {
                    where += " and ConventionalService = '" + ConventionalService.Replace("'", "''") + "' ";
                }
                if (!string.IsNullOrEmpty(PropertyForm))
                {
                    where += " and PropertyForm = '" + PropertyForm.Replace("'", "''") + "' ";
                }
                //查询满足条件的小区信息
                DataSet DS = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_BasicInfo().GetList(where);
                DataTable dtComs = DS.Tables[0];
                if (DS.Tables.Count > 0)
                {
                    if (DS.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DS.Tables[0].Rows)
                        {
                            // A community is kept only if it also appears in the comma-separated
                            // CommIDs request value, with the requested entries trimmed before
                            // comparison. Example: CommIDs "101, 102" with matching communities
                            // 102 and 104 gives NewCommIds "102,", trailing comma kept. If none
                            // match, NewCommIds stays empty.
                            if (CommIDs.Split(',').Select(s => s.Trim()).Contains(dr["CommID"].ToString()))
                            {
                                NewCommIds += dr["CommID"].ToString() + ",";
                            }
                        }
                    }
                }
                // The procedure call is assembled as SQL text, with the date range and the filter
                // fields set by Operate as quoted arguments, rather than executed here.
                string ExecuteSQL = "exec Proc_StatisReport_PaymentStatement_Exec @CommIDs='" + NewCommIds + "',@UserCode='" + UserCode + "',@ChargeStartDate='" + ChargeStartDate.Replace("'", "''") + "',@ChargeEndDate='" + ChargeEndDate.Replace("'", "''") + "'"
                                        + ",@WaivReason='" + WaivReason.Replace("'", "''") + "',@ComPanyNameID='" + ComPanyNameID.Replace("'", "''") + "',@StateName='" + StateName.Replace("'", "''") + "'";
                paramdic = new Dapper.DynamicParameters();
                paramdic.Add("@UserCode", Bp.LoginUserCode);
                paramdic.Add("@ReportName", "房产代付物业服务费收缴情况表");
                paramdic.Add("@ExecuteSQL", ExecuteSQL);
                // Proc_Job_Begin receives the user code, the report name and that text, with a
                // 120-second command timeout; this code never calls the statistics procedure
                // itself.
                Conn.Execute("Proc_Job_Begin", paramdic, null, 120, CommandType.StoredProcedure);
            }
        }
        #endregion
        #endregion
    }
}
