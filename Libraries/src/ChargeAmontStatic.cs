/*
 * Serves a collection report as a background job and pages its results back to the caller. Operate
 * dispatches on OpType. StartTask creates or resets the caller's Tb_Task row, matched by
 * LoginUserCode and ReportName, then hands an exec statement to Proc_Job_Begin. TakeProgress
 * re-reads that row and calls Proc_Job_End once Curr reaches 100. LoadData and LoadDataTwo page
 * two result tables filtered by UserCode. The expected order is StartTask, repeated TakeProgress
 * polls, then the loads.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Common;
using ELBELIA.DBUtility;
using ELBELIA.Model.Task;
using DapperExtensions;
using Dapper;

namespace Libraries
{
    public class ChargeAmontStatic : PubInfo
    {
        //任务进度名称
        const string ReportName = "收款报表";

        /// <summary>
        /// Data must hold at least one row, because Rows[0] is read before dispatch. An OpType that
        /// matches no case returns an empty string, and matching is case-sensitive.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            EasyUiTree Tree = new EasyUiTree();
            DataSet ds = new DataSet();

            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();

            #region 根据传入的参数标识,to调用不同的方法
            switch (OpType)
            {
                case "LoadData": //加载数据
                    Result = LoadData(Data);
                    break;

                case "LoadDataTwo": //加载数据
                    Result = LoadDataTwo(Data);
                    break;

                case "StartTask":   //启动任务
                    Result = StartTask(Data);                 
                    break; 

                case "TakeProgress"://获得进度
                    Result = TakeProgress(Data);                    
                    break;                    
            }
            #endregion
            return Result;
        }

        /// <summary>
        /// Returns one page of the summary table for the current user as EasyUI grid JSON. page and
        /// rows come from the first row of Data and must convert to int, or Convert throws. Rows
        /// are sorted by organcode, commid, StatType and 收款方式, with IID as the key column.
        /// </summary>
        private string LoadData(DataTable Data)
        {
            int PageCount;
            int RecordCount;//总记录数   

            DataRow dr = Data.Rows[0];
            string strWhere = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  ";

            Bp.LoginExcelSQL = strWhere;//用来导出SQL

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr,
                out PageCount, out RecordCount,
                strWhere.ToString(),
                Convert.ToInt32(dr["page"]),
                Convert.ToInt32(dr["rows"].ToString()),
                "organcode,commid,StatType,收款方式", 0,//主键字段加在add@对象直接添加
                "PMS_Rts.dbo.Tb_HSPR_ChargeAmontStatic",
                "IID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// Same paging and user filter as LoadData, but over the proportion table sorted by 比例.
        /// PageCount and RecordCount are filled in but not returned.
        /// </summary>
        private string LoadDataTwo(DataTable Data)
        {
            int PageCount;
            int RecordCount;//总记录数   

            DataRow dr = Data.Rows[0];
            string strWhere = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  ";

            Bp.LoginExcelSQL = strWhere;//用来导出SQL

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr,
                out PageCount, out RecordCount,
                strWhere.ToString(),
                Convert.ToInt32(dr["page"]),
                Convert.ToInt32(dr["rows"].ToString()),
                "比例", 0,//主键字段加在add@对象直接添加
                "PMS_Rts.dbo.Tb_HSPR_ChargeAmontStaticChargeProportion",
                "IID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        
        /// <summary>
        /// Returns the task rows for the current user and ReportName as JSON, which is an empty
        /// table if StartTask has never run. When the first row's Curr reads 100, Proc_Job_End is
        /// called with job name LoginUserCode + "_收款报表" and a 120-second command timeout.
        /// </summary>
        public string TakeProgress(DataTable Data)
        {
            //数据行
            DataRow dr = Data.Rows[0];

            //任务表
            Tb_Task Model = new Tb_Task();
            Model.Id = System.Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = DateTime.Now;
            Model.TaskName = ReportName;

            DbHelperSQLP Db = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            string strSql = "SELECT  * FROM Tb_Task WHERE UserCode='" + Model.UserCode.ToString() +"' AND TaskName='" + Model.TaskName.ToString() + "'";
            DataTable dt = Db.Query(strSql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection DbCon = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        string strJobName = Bp.LoginUserCode + "_" + "收款报表";

                        DynamicParameters param = new DynamicParameters();
                        param.Add("@UserCode", Bp.LoginUserCode);
                        param.Add("@JobName", strJobName);

                        DbCon.Execute("Proc_Job_End", param, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// Inserts a new task row with Amount 100 and Curr 0 only when none matches. Otherwise it
        /// reloads the first match by Id and resets Curr, IsComplete and IsDelete to 0 and
        /// StartDate to now, leaving Amount and MessageInfo as stored. It then starts the job and
        /// returns the text "true".
        /// </summary>
        private string StartTask(DataTable Data)
        {
            BasePage Bp=new BasePage ();

            DataRow dr = Data.Rows[0];

            //任务表
            Tb_Task Model = new Tb_Task();
            Model.Id = System.Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = DateTime.Now;
            Model.TaskName = ReportName;
            Model.MessageInfo = "请稍后,正在准备统计.";
            Model.Amount = 100;
            Model.Curr = 0;

            //声明数据连接
            IDbConnection DbCon = new SqlConnection(Bp.LoginSQLRpConnStr);
            DbHelperSQLP Db = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            string strSql = "SELECT  * FROM Tb_Task WHERE UserCode='" + Model.UserCode.ToString() + "' AND TaskName='" + Model.TaskName.ToString() +"'";
            DataTable dt = Db.Query(strSql).Tables[0];
            if (dt.Rows.Count <= 0)
            {
                DbCon.Insert(Model);//不存在
            }
            else
            {
                //存在使用原有Id
                string strSqlTwo = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // SingleOrDefault throws if more than one row carries this Id.
                Tb_Task NewModel = DbCon.Query<Tb_Task>(strSqlTwo, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                NewModel.Curr = 0;
                NewModel.IsComplete = 0;
                NewModel.StartDate = DateTime.Now;
                NewModel.IsDelete = 0;                
                DbCon.Update(NewModel);
            }

            //调用执行
            ExecuteStat(Data);

            return "true";
        }


        private void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            using (IDbConnection DbCon = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                string strExecSQL = "";
                DynamicParameters param = new DynamicParameters();
                // Only the first four characters of ChargeYear are kept as the year. A shorter
                // value makes Substring throw ArgumentOutOfRangeException.
                string StartMonth = (dr["ChargeYear"].ToString()).Substring(0, 4);  //2017-01

                string StartDate = StartMonth + "-1" + "-1" + " " + "0:00:00";
                string EndDate;

                // The range runs from January 1 to the last second of ChargeMonth. For year Y and
                // ChargeMonth 3, dtTemp is Y-3-1 0:00:00. One month later is Y-04-01 00:00:00, and
                // one second back gives Y-03-31 23:59:59. AddMonths handles month lengths, and
                // December rolls into the next year before stepping back.
                DateTime dtTemp = AppGlobal.StrToDate(StartMonth + "-" + dr["ChargeMonth"].ToString() + "-1" + " " + "0:00:00");
                dtTemp = dtTemp.AddMonths(1);
                dtTemp = dtTemp.AddSeconds(-1);
                EndDate = dtTemp.ToString("yyyy-MM-dd HH:mm:ss");

                strExecSQL = "exec PMS_Rts.dbo.Proc_HSPR_ChargeAmontStatic_Static " +
                            "@SearchUserCode='" + Bp.LoginUserCode.ToString() + "'" +
                            ",@ChargeMode='" + dr["ChargeMode"].ToString().Replace("'", "''") + "'" +
                            ",@StartDate='" + StartDate.Replace("'", "''") + "'" +
                            ",@EndDate='" + EndDate.Replace("'", "''") + "'" +
                            ",@CommIDs='" + dr["CommIDs"].ToString().Replace("'", "''") + "'" +
                            ",@FlagKeyAll='" + dr["FlagKeyAll"].ToString().Replace("'", "''") + "'" +
                            ""; 
                // Passed as typed Dapper parameters, so @ExecuteSQL carries the exec text without
                // further escaping.
                param = new DynamicParameters();
                param.Add("@UserCode", Bp.LoginUserCode);
                param.Add("@ReportName", ReportName);
                param.Add("@ExecuteSQL", strExecSQL);
                DbCon.Execute("Proc_Job_Begin", param, null, 120, CommandType.StoredProcedure);
            }
        }

        private string ExecuteStatStr(DataTable Data)
        {

            string strSql = "";
            DataRow dr = Data.Rows[0];

            using (IDbConnection DbCon = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                string strExecSQL = "";
                DynamicParameters param = new DynamicParameters();
                strExecSQL = "exec PMS_Rts.dbo.Proc_StatisReport_ArrearageAgeReport  " +
                            "@LoginUserCode='" + Bp.LoginUserCode.ToString() + "'" +
                            ",@FeesCutDate='" + dr["FeesCutDate"].ToString().Replace("'", "''") + "'" +
                            ",@FeesStartDate='" + dr["FeesStartDate"].ToString().Replace("'", "''") + "'" +
                            ",@FeesEndDate='" + dr["FeesEndDate"].ToString().Replace("'", "''") + "'" +
                            ",@CommIDs='" + dr["CommIDs"].ToString().Replace("'", "''") + "'" +
                            ",@CostIDs='" + dr["CostIDs"].ToString().Replace("'", "''") + "'";
                strExecSQL = strExecSQL.Replace("'", "*9*");
                strSql = " exec Proc_Job_Begin " +
                         "@UserCode='" + Bp.LoginUserCode + "'" +
                         ",@ReportName='往年欠费回收率统计按账龄'" +
                         ",@ExecuteSQL='" + strExecSQL + "' ";
            }
            return strSql;
        }

    }

}
