/*
 * Produces a community value-added service fee report in the background and pages its results.
 * StartTask saves the request's field values as Tb_Sys_LineUpParameter rows, then creates or
 * resets the user's Tb_Task row. That row's SqlEx holds a complete Proc_Job_Begin statement built
 * by ExecuteStatStr, and StartTask does not run it itself. TakeProgress reads the task row and
 * ends the job through Proc_Job_End when Curr reaches 100, and LoadLineUpParameter reads the saved
 * field values back. LoadData pages the user's result rows from a table in another database,
 * filtered by organisation level.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Mail;
using Model;
using DapperExtensions;
using Common;
using Dapper;

namespace Libraries
{
    #region CommunityServiceFees社区服务费统计表
    public class CommunityServiceFees : PubInfo
    {
        /// <summary>
        /// 系统系统查询
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        public override string Operate(String OpType, DataTable Data)
        {
            String ReturnValue = "";
            EasyUiTree oEasyUiTree = new EasyUiTree();
            DataSet ds = new DataSet();
            // Rows[0] is read for every op type, so the request table needs at least one row; an
            // unmatched op type returns an empty string.
            DataRow dr = Data.Rows[0];
            StringBuilder sbWhere = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    ReturnValue = LoadData(Data);
                    break;
                case "StartTask":
                    ReturnValue = StartTask(Data);
                    break;
                case "TakeProgress":
                    ReturnValue = TakeProgress(Data);
                    break;
                case "LoadLineUpParameter":
                    ReturnValue = LoadLineUpParameter(Data);
                    break;
                default:
                    break;
            }

            return ReturnValue;
        }

        string LoadData(DataTable Data)
        {
            int pages, totalCount;
            DataRow dr = Data.Rows[0];

            //所有报表，均要设置WHERE条件一开始时，加上【Usercode='操作员编号'】的条件
            string ExcelSQL = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  ";
            //小区编号与组织层次判定
            if (Bp.LoginOrganCode != "01")
            {
                // Outside organ code 01, a user with a positive community id sees the Comm view.
                // Otherwise the requested ViewType is used and limited to the user's organ code.
                if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)//下级项目看
                {
                    ExcelSQL += " and ViewType = 'Comm'  ";
                }
                else//公司
                {
                    ExcelSQL += " and ViewType = '" + dr["ViewType"].ToString().Replace("'", "''") + "' and OrganCode='" + Bp.LoginOrganCode + "'  ";
                }
            }
            else
            {
                // Organ code 01 uses the requested ViewType without any organ restriction.
                ExcelSQL += " and ViewType = '" + dr["ViewType"].ToString().Replace("'", "''") + "'  ";
            }
            // Any non-zero login community id also narrows the rows to that community.
            if (AppGlobal.StrToInt(Bp.LoginCommID) != 0)
            {
                ExcelSQL += " and CommID  = '" + Bp.LoginCommID + "' ";
            }
            // The finished filter is stored on Bp.LoginExcelSQL as well as being used for this
            // page query.
            Bp.LoginExcelSQL = ExcelSQL;


            // Results are read from Tb_StatisReport_ArrearageReport_New in the Rts_Report_7_1_1
            // database, sorted by SortID and keyed by ID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pages, out totalCount, ExcelSQL.ToString(),
                  Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "SortID", 0, "Rts_Report_7_1_1..Tb_StatisReport_ArrearageReport_New", "ID");
            string jsonStr = JSONHelper.ToEasyUiGrid(ds);
            return jsonStr;
        }

        #region 进度条
        string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task t = new ELBELIA.Model.Task.Tb_Task();
            t.Id = System.Guid.NewGuid().ToString();
            t.UserCode = Bp.LoginUserCode.ToString();
            t.StartDate = DateTime.Now;
            // Progress is read under the same task name that StartTask writes, so the
            // two must be kept in step for polling to see this job.
            t.TaskName = "社区增值服务费统计";
            string sql = "SELECT  * FROM Tb_Task WHERE UserCode='" + t.UserCode.ToString() + "" + "' AND TaskName='" + t.TaskName.ToString() + "" + "'";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(sql).Tables[0];

            if (dt.Rows.Count > 0)
            {
                // At Curr 100 the job is ended. Nothing in this method changes Curr, so each call
                // that sees 100 runs Proc_Job_End again.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)//进度完成
                {
                    using (IDbConnection AppConn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // This job name is the user code followed by an underscore and the task
                        // name, with no corp id in front; for user admin it starts with admin_.
                        string JobName = Convert.ToString(Bp.LoginUserCode + "_社区增值服务费统计");
                        var spParm = new DynamicParameters();
                        spParm.Add("@UserCode", Bp.LoginUserCode);
                        spParm.Add("@JobName", JobName);
                        AppConn.Execute("Proc_Job_End", spParm, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                    }
                }
            }
            // The task rows are returned whether or not the job was ended.
            return JSONHelper.FromDataTable(dt);
        }
        #endregion

        #region 开始统计

        #region 开始统计通过4个存储过程来处理
        string StartTask(DataTable Data)
        {
            BasePage LoginGlobal = new BasePage();
            DataRow dr = Data.Rows[0];
            //1.设置开始统计条件
            ELBELIA.Model.Task.Tb_Task t = new ELBELIA.Model.Task.Tb_Task();
            t.Id = System.Guid.NewGuid().ToString();
            t.UserCode = LoginGlobal.LoginUserCode.ToString();
            t.StartDate = DateTime.Now;
            t.TaskName = "社区增值服务费统计";
            t.MessageInfo = "请稍后,正在进入报表统计通道...";
            // SqlEx stores the full Proc_Job_Begin statement from ExecuteStatStr; the statement is
            // kept on the task row rather than executed here.
            t.SqlEx = ExecuteStatStr(Data);
            t.Amount = 100;
            t.Curr = 0;


            // 清理掉原来登录人的设置参数
            ELBELIA.DBUtility.DbHelperSQLP dbhelper = new ELBELIA.DBUtility.DbHelperSQLP(LoginGlobal.LoginSQLRpConnStr);
            // Saved parameters are keyed by user, community, organ code and the function name
            // ArrearageReport. Deleting them first leaves one row per field from the current
            // request.
            dbhelper.ExecuteSql("delete Tb_Sys_LineUpParameter where UserCode='" + LoginGlobal.LoginUserCode + "' and CommID=" + LoginGlobal.LoginCommID + " and OgrinCode='" + LoginGlobal.LoginOrganCode + "' and FunctionName='ArrearageReport' ");
            // Every column except METHOD, CLASS and COMMAND, which are compared upper-cased,
            // becomes a KeyName/ValueStr row holding its first-row value. For example, columns
            // Method, SearchDate and CommIDs save two rows.
            for (int i = 0; i < Data.Columns.Count; i++)
            {
                //方法名及类型注略
                if (Data.Columns[i].ColumnName.ToUpper() == "METHOD" || Data.Columns[i].ColumnName.ToUpper() == "CLASS"
                    || Data.Columns[i].ColumnName.ToUpper() == "COMMAND"
                   ) { continue; }

                string EasyAddSQL = " insert into Tb_Sys_LineUpParameter(IID,OgrinCode,CommID,FunctionName,UserCode,KeyName,ValueStr) ";
                EasyAddSQL += " values(newid(),'" + LoginGlobal.LoginOrganCode + "'," + LoginGlobal.LoginCommID + ",'ArrearageReport'";
                EasyAddSQL += " ,'" + LoginGlobal.LoginUserCode + "','" + Data.Columns[i].ColumnName.Replace("'", "''") + "','" + Data.Rows[0][i].ToString().Replace("'", "''") + "')";
                ELBELIA.DBUtility.DbHelperSQLP dbhelper1 = new ELBELIA.DBUtility.DbHelperSQLP(LoginGlobal.LoginSQLRpConnStr);
                dbhelper1.ExecuteSql(EasyAddSQL);
            }

            // PipeCode is 2 when the login organ code equals TypeRule.GardaLio.BlocCode and 1
            // otherwise; the rerun branch below sets it again on the reloaded row.
            if (LoginGlobal.LoginOrganCode == TypeRule.GardaLio.BlocCode)//管理集团--大管线
            {
                t.PipeCode = 2;
            }
            else //非大管线
            {
                t.PipeCode = 1;
            }
            //---------------开始统计错误处理
            IDbConnection cn = new SqlConnection(LoginGlobal.LoginSQLRpConnStr);
            string _result = "true";
            string sql = "SELECT  * FROM Tb_Task WHERE UserCode='" + t.UserCode.ToString() + "" + "' AND TaskName='" + t.TaskName.ToString() + "" + "'";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(LoginGlobal.LoginSQLRpConnStr).Query(sql).Tables[0];
            // A first run inserts t. A rerun reloads the row by Id and rewrites progress,
            // completion, SqlEx, start time, IsDelete, PipeCode and message, so the stored
            // statement reflects the current request.
            if (dt.Rows.Count <= 0)
            {
                DapperExtensions.DapperExtensions.Insert(cn, t);
            }
            else//再次启动
            {
                //注统计开始，不提示错误了
                string sqlM = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                ELBELIA.Model.Task.Tb_Task task = cn.Query<ELBELIA.Model.Task.Tb_Task>(sqlM, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                task.Curr = 0;
                task.IsComplete = 0;
                task.SqlEx = ExecuteStatStr(Data);
                task.StartDate = DateTime.Now;
                task.IsDelete = 0;
                // 设置产品大管线编号
                if (LoginGlobal.LoginOrganCode == TypeRule.GardaLio.BlocCode)//管理集团--大管线
                {
                    task.PipeCode = 2;
                }
                else //非大管线
                {
                    task.PipeCode = 1;
                }
                task.MessageInfo = "请稍后,正在进入报表统计通道...";
                DapperExtensions.DapperExtensions.Update(cn, task);
            }
            // Returns "true" on both branches.
            return _result;
        }

        void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            using (IDbConnection AppConn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                var spParm = new DynamicParameters();//传入报表统计的参数
                // Builds the same procedure call as ExecuteStatStr and passes it straight to
                // Proc_Job_Begin. SearchDate, CommIDs, CostIDs, ChargeMode and RegionSNums must be
                // columns of the request, because the DataRow indexer throws for a missing column.
                // ChargeMode goes through StrToInt, so it is sent as integer text.
                string exc = "exec Proc_StatisReport_ArrearageReport_New_Enter @UserCode='" + Bp.LoginUserCode + "',@SearchDate='"
                    + dr["SearchDate"].ToString().Replace("'", "''") + "',@CommIDs='"
                    + dr["CommIDs"].ToString().Replace("'", "''") + "',@CostIDs='"
                    + dr["CostIDs"].ToString().Replace("'", "''") + "',@ChargeMode='"
                    + AppGlobal.StrToInt(dr["ChargeMode"].ToString()).ToString() + "' ,@RegionSNum='"
                    + dr["RegionSNums"].ToString().Replace("'", "''") + "'";

                spParm = new DynamicParameters();
                spParm.Add("@UserCode", Bp.LoginUserCode);//【Tb_Task】
                spParm.Add("@ReportName", "社区增值服务费统计");///【Tb_Task】
                spParm.Add("@ExecuteSQL", exc);///【Tb_Task】
                AppConn.Execute("Proc_Job_Begin", spParm, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }
        }
        //读取放在 Tb_Task中
        string ExecuteStatStr(DataTable Data)
        {
            string exc = "";
            DataRow dr = Data.Rows[0];
            using (IDbConnection AppConn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                var spParm = new DynamicParameters();//传入报表统计的参数
                exc = "exec Proc_StatisReport_ArrearageReport_New_Enter @UserCode='" + Bp.LoginUserCode + "',@SearchDate='"
                      + dr["SearchDate"].ToString().Replace("'", "''") + "',@CommIDs='"
                      + dr["CommIDs"].ToString().Replace("'", "''") + "',@CostIDs='"
                      + dr["CostIDs"].ToString().Replace("'", "''") + "',@ChargeMode='"
                      + AppGlobal.StrToInt(dr["ChargeMode"].ToString()).ToString() + "' ,@RegionSNum='"
                      + dr["RegionSNums"].ToString().Replace("'", "''") + "'";
            }
            // The procedure call passes through BaseFun.ToJobSql and is then placed inside the
            // quoted @ExecuteSQL literal of the returned Proc_Job_Begin statement, whose
            // @ReportName matches the Tb_Task name.
            exc = BaseFun.ToJobSql(exc);
            return " exec Proc_Job_Begin @UserCode='" + Bp.LoginUserCode + "',@ReportName='社区增值服务费统计',@ExecuteSQL='" + exc + "' ";
        }
        #endregion
        #endregion

        #region 加载快速统计参数
        string LoadLineUpParameter(DataTable Data)
        {
            // Returns the KeyName/ValueStr pairs that StartTask saved under the same user,
            // community, organ code and ArrearageReport function name.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("select KeyName,ValueStr from Tb_Sys_LineUpParameter where UserCode='" + Bp.LoginUserCode + "' and CommID=" + Bp.LoginCommID + " and OgrinCode='" + Bp.LoginOrganCode + "' and FunctionName='ArrearageReport' ").Tables[0];
            return JSONHelper.FromDataTable(dt);

        }
        #endregion
    }
    #endregion


}
