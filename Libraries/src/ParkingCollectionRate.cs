/*
 * Serves the parking property fee collection rate report through three operations chosen in
 * Operate. StartCorpTask resets or creates the user's Tb_Task progress row. It then calls
 * ExecuteCorpStat, which narrows the chosen communities by the filter fields and hands a built
 * exec statement to Proc_Job_Begin, so the statistics are computed outside this request.
 * TakeCorpProgress returns that task row for polling, and LoadCorpData pages through the finished
 * rows in Tb_HSPR_ParkingCollectionRate_BRATAREN for the login user. The task name in
 * StartCorpTask and TakeCorpProgress and the report name in ExecuteCorpStat are the same text, and
 * that text is what ties progress lookups to the queued job.
 */
using ELBELIA.DBUtility;
using ELBELIA.Model;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;

using System.Data.SqlClient;//引用为了操作存储过程
using Dapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DapperExtensions;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using ICSharpCode.SharpZipLib.Zip;
using ELBELIA.Model.Task;
using System.Transactions;

using System.Data.SqlClient;
using Dapper;
using ELBELIA.DBUtility;
using Model;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Text;

using System.Linq;

namespace Libraries
{
    /// <summary>
	/// 车位物业服务费收缴率
	/// </summary>
    public class ParkingCollectionRate: PubInfo
    {

        /// <summary>
        /// Data must hold at least one row, because Rows[0] is read before the switch; an OpType
        /// that matches no case returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";

            EasyUiTree EasyUiTree = new EasyUiTree();
            DataSet ds = new DataSet();

            DataRow dr = Data.Rows[0];

            StringBuilder SBSQL = new StringBuilder();



            switch (OpType)
            {
                case "TakeCorpProgress":
                    result = TakeCorpProgress(Data);
                    break;

                case "LoadCorpData":
                    result = LoadCorpData(Data);
                    break;

                case "StartCorpTask":
                    result = StartCorpTask(Data);
                    break;
          

            }

            return result;

        }

        /// <summary>
        /// 加载车位物业服务费收缴率报表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadCorpData(DataTable Data)
        {
            int pageCount;
            int recordCount;

            DataRow DR = Data.Rows[0];


            // The user code filter limits the grid to rows written for this user; every later
            // condition is appended to it, except in the hiIsSQLData case, which replaces it.
            string sqlWhere = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  ";

            if (DR["hiIsSQLData"].ToString() == "-1")
            {
                // A hiIsSQLData value of -1 swaps the whole clause for a condition that is never
                // true, so the grid comes back empty, none of the other request fields are read,
                // and LoginExcelSQL keeps its earlier value.
                sqlWhere = " and 1<0";
            }
            else
            {
                    // 显示类型

                    if (Bp.LoginOrganCode != "01")
                    {
                        // Only login organ code 01 may pick the ViewType from the request, with
                        // its quotes doubled; any other organ is held to Comm.
                        sqlWhere += " and ViewType = 'Comm'  ";
                    }
                    else {
                            sqlWhere = sqlWhere + " and ViewType = '" + DR["ViewType"].ToString().Replace("'", "''") + "'  ";
                    }
                 
                


                // 登录账号所属的小区
            if (AppGlobal.StrToInt(Bp.LoginCommID) != 0)
                {
                    // A login community that converts to a nonzero number limits rows to that
                    // community; zero adds no community condition.
                    sqlWhere = sqlWhere + " and CommID  = '" + Bp.LoginCommID + "' ";
                }
              

                    // 结束月份
                sqlWhere = sqlWhere + " and  ( StatMonth <= " + int.Parse(DR["EndMonth"].ToString().Trim()).ToString() + "  or StatMonth= 13 )";


                    // 校验写日志
                Bp.LoginExcelSQL = sqlWhere;
            }

                                   // Outside the -1 case, the clause reaching here keeps months up
                                   // to the parsed EndMonth plus StatMonth 13, so EndMonth 6 gives
                                   // StatMonth <= 6 or StatMonth = 13; a non-numeric EndMonth
                                   // throws in int.Parse before any read. page and rows choose the
                                   // page, SortID orders it and IID is the key column.
                                   DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount,//数据获取及分页:        
                                   sqlWhere.ToString(),
                                   Convert.ToInt32(DR["page"]), Convert.ToInt32(DR["rows"].ToString()), "SortID", 0, "Tb_HSPR_ParkingCollectionRate_BRATAREN", "IID");//IID为主键
                                  string json = JSONHelper.ToEasyUiGrid(ds);

                                  return json;
        }



        /// <summary>
        /// Makes sure a task row with zero progress exists for this user and report name before the
        /// job is queued, then returns the literal true; a failure in the lookup, the write or the
        /// queue call surfaces as an exception rather than as a different string.
        /// </summary>
        public string StartCorpTask(DataTable Data)
        {

            DataRow DR = Data.Rows[0];

            #region 准备数据
            // This new row is written only when no row for the user and name exists yet; Amount
            // 100 and Curr 0 are its starting values.
            ELBELIA.Model.Task.Tb_Task Task = new ELBELIA.Model.Task.Tb_Task();

          
            Task.Id = Guid.NewGuid().ToString();
            Task.UserCode = Bp.LoginUserCode.ToString();
            Task.StartDate = DateTime.Now;
            // This name must stay identical to the one in TakeCorpProgress and to the @ReportName
            // given to Proc_Job_Begin, since rows are found by user code plus this text.
            Task.TaskName = "车位物业服务费收缴率报表";
            Task.MessageInfo = "初始化报表";
            Task.SqlEx = "";
            Task.Amount = 100;
            Task.Curr = 0;



            IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr);
            #endregion

            #region 删除和插入报表任务表

            string TaskSuccess = "true";

            String sqlCheckUserTask = "SELECT  * FROM Tb_Task WHERE UserCode='" + Task.UserCode.ToString() + "' AND TaskName='" + Task.TaskName.ToString() + "'";

            DbHelperSQLP DbHelperSQLP = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            DataTable dt = DbHelperSQLP.Query(sqlCheckUserTask).Tables[0];
            // The first matching row is reloaded by its Id and reused, so a rerun resets its Curr,
            // IsComplete and MessageInfo instead of adding another row.
            if (dt.Rows.Count > 0)
            {
                string sqlSelect = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task IncomeStat = conn.Query<Tb_Task>(sqlSelect, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();


                IncomeStat.Curr = 0;
                IncomeStat.IsComplete = 0;
                IncomeStat.MessageInfo = "初始化报表";

                conn.Update<Tb_Task>(IncomeStat);
            }
            else
            {
                conn.Insert<Tb_Task>(Task);
            }

            #endregion

            // Queuing comes after the task row is ready, so a progress request made right after
            // the start sees zeroed values rather than those of the previous run.
            ExecuteCorpStat(Data);

             return TaskSuccess;
         
        }

        /// <summary>
        /// Only the user code and task name of this Tb_Task are used; its Guid and start date are
        /// never written. Every row that matches both is returned as JSON, which is an empty table
        /// when StartCorpTask has not run for this user.
        /// </summary>
        public string TakeCorpProgress(DataTable Data)
        {

            DataRow DR = Data.Rows[0];

            ELBELIA.Model.Task.Tb_Task Task = new ELBELIA.Model.Task.Tb_Task();

            Task.Id = Guid.NewGuid().ToString();
            Task.UserCode = Bp.LoginUserCode.ToString();
            Task.StartDate = DateTime.Now;
            Task.TaskName = "车位物业服务费收缴率报表";

            String sqlCheckUserTask = "SELECT  * FROM Tb_Task WHERE UserCode='" + Task.UserCode.ToString() + "' AND TaskName='" + Task.TaskName.ToString() + "'";
            DbHelperSQLP DbHelperSQLP = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            DataTable dt = DbHelperSQLP.Query(sqlCheckUserTask).Tables[0];
            string json = JSONHelper.FromDataTable(dt);

            return json;

        }

       


        /// <summary>
        /// Normalises a comma list of numeric IDs for an IN clause: pieces are trimmed, blank ones
        /// dropped and each is parsed as a long, so " 12, 7,,03" becomes "12,7,3". A non-numeric
        /// piece throws FormatException, a piece beyond the long range throws OverflowException,
        /// and an input with no pieces gives an empty string.
        /// </summary>
        private static string JoinIdList(string ids)
        {
            return string.Join(",", ids.Split(',')
                .Select(s => s.Trim())
                .Where(s => s.Length > 0)
                .Select(s => long.Parse(s).ToString()));
        }

        /// <summary>
        /// 生成报表
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteCorpStat(DataTable Data)
        {

            // Builds the statement text for the report procedure and passes it to Proc_Job_Begin;
            // nothing here reads report rows.
            DataRow DR = Data.Rows[0];
            string CostIDs = DR["CorpCostIDs"].ToString();
            string EndMonth = DR["EndMonth"].ToString();

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {



                DynamicParameters Dynamicparameters = new DynamicParameters();
                string Wyyt = "";
                string KfMain = "";
                string CommStatu = "";
                string SfType = "";
                string ServiesType = "";
                string Pjdj = "";
                string Jgsc = "";

                // Each filter is taken only when it is non-empty, with single quotes doubled
                // because it is placed inside a quoted literal; an empty filter adds no condition
                // below.
                if (!string.IsNullOrEmpty(DR["Wyyt"].ToString()))
                { Wyyt = DR["Wyyt"].ToString().Replace("'", "''"); }

                if (!string.IsNullOrEmpty(DR["KfMain"].ToString()))
                { KfMain = DR["KfMain"].ToString().Replace("'", "''"); }

                if (!string.IsNullOrEmpty(DR["CommStatu"].ToString()))
                { CommStatu = DR["CommStatu"].ToString().Replace("'", "''"); }

                if (!string.IsNullOrEmpty(DR["SfType"].ToString()))
                { SfType = DR["SfType"].ToString().Replace("'", "''"); }

                if (!string.IsNullOrEmpty(DR["ServiesType"].ToString()))
                { ServiesType = DR["ServiesType"].ToString().Replace("'", "''"); }

                if (!string.IsNullOrEmpty(DR["Pjdj"].ToString()))
                { Pjdj = DR["Pjdj"].ToString(); }

                if (!string.IsNullOrEmpty(DR["Jgsc"].ToString()))
                { Jgsc = DR["Jgsc"].ToString(); }

                // The requested community IDs always filter; each non-empty field ANDs one more
                // condition on a BasicInfo column.
                string strwhere = " and a.CommID in(" + JoinIdList(DR["CommIDs"].ToString()) + ")";

                if (KfMain != "")
                {
                    strwhere += " and b.DevelopmentSubject  = '" + KfMain + "'";
                }

                if (Wyyt != "")
                {
                    strwhere += " and b.PropertyForm  = '" + Wyyt + "'";
                }

                if (ServiesType != "")
                {
                    strwhere += " and b.SalesFieldService  = '" + ServiesType + "'";
                }


                if (CommStatu != "")
                {
                    strwhere += " and b.StateProperty  = '" + CommStatu + "'";
                }

                if (SfType != "")
                {
                    strwhere += " and b.ConventionalCharges  = '" + SfType + "'";
                }

                string CommIDS = "";

                // BasicInfo is read from the database named by
                // PubConstant.DbName_Hm_wygl_new_1853, joined only on its rows with isdelete 0;
                // WHERE 1>0 lets every appended condition start with and.
                string sqlTempTable = "SELECT  A.CommID FROM Tb_HSPR_Community as a  left join " + PubConstant.DbName_Hm_wygl_new_1853 + ".dbo.Tb_HSPR_BasicInfo b on a.CommId =  b.CommId and b.isdelete=0  WHERE 1>0" + strwhere;


                DbHelperSQLP DbHelperSQLP = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Read);
                DataTable dt = DbHelperSQLP.Query(sqlTempTable).Tables[0];



                // The remaining IDs are joined with commas and the trailing comma is cut, so rows
                // 5 and 9 give "5,9"; with no rows CommIDS stays empty.
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        CommIDS += dr["CommID"].ToString() + ",";
                    }

                    CommIDS = CommIDS.Substring(0, CommIDS.Length - 1);

                }




                #region
                // This exec text is not run here but becomes the @ExecuteSQL input below, so each
                // value sits inside it as a quoted literal and request values get their quotes
                // doubled. StartDate goes in as @StaticDate, and the cost ID, result flags and
                // property type are fixed literals.
                string SQL = @"exec Proc_HSPR_ParkingCollectionRate_Brataren_ForJob @UserCode='" + Bp.LoginUserCode + "',"
                             + "@CommIDs='" + CommIDS + "',"
                             + "@CorpCostIDs='" + "100000299" + "',"
                             + "@CorpStanIDs='" + DR["CorpStanIDs"].ToString().Replace("'", "''") + "',"
                             + "@StaticDate='" + DR["StartDate"].ToString().Replace("'", "''") + "',"
                             + "@ResultType='" + "0" + "', @BuildType = '',"
                             + "@SelResult='" + "0" + "' ,"
                             + "@EndMonth='" + DR["EndMonth"].ToString().Replace("'", "''") + "',"
                              + "@PropertyType='" + "车位" + "' ";

                #endregion 



                Dynamicparameters = new DynamicParameters();
                Dynamicparameters.Add("@UserCode", Bp.LoginUserCode, DbType.String, ParameterDirection.Input);
                Dynamicparameters.Add("@ReportName", "车位物业服务费收缴率报表", DbType.String, ParameterDirection.Input);
                Dynamicparameters.Add("@ExecuteSQL", SQL, DbType.String, ParameterDirection.Input);
                // Proc_Job_Begin receives the user code, the report name and the exec text; the
                // 120-second timeout covers only this hand-over call.
                conn.Execute("Proc_Job_Begin",
                    Dynamicparameters, null, commandTimeout: 120, commandType: CommandType.StoredProcedure);



            }
        }


    }
    
}
