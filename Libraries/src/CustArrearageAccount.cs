/*
 * Serves the customer arrearage aging report as a background job. Operate dispatches on OpType to
 * load a page of results, start a run or poll its progress. StartTask creates or resets the
 * current user's Tb_Task row for the report title. ExecuteStat then builds an EXEC statement for
 * Proc_HSPR_CustArrearageAccount_Start from the request row and passes it to Proc_Job_Begin rather
 * than running it. TakeProgress reads the same Tb_Task row and calls Proc_Job_End once Curr
 * reaches 100, while LoadData pages through Tb_HSPR_CustArrearageAccount rows for the logged-in
 * user's code.
 */
using System;
using System.Data;
using System.Linq;
using Dapper;
using DapperExtensions;
using System.Data.SqlClient;
using Common;
using System.Text;
using Libraries;

namespace Libraries
{
    public class CustArrearageAccount : PubInfo
    {
        /// <summary>
        /// Data must hold at least one row, because Data.Rows[0] is read before dispatch and an
        /// empty table throws there. An OpType other than the three handled cases returns an empty
        /// string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            EasyUiTree EasyUi = new EasyUiTree();
            DataSet DsGrid = new DataSet();
            DataRow Dr = Data.Rows[0];
            StringBuilder StrSql = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    Result = LoadData(Data);
                    break;
                case "StartTask":
                    Result = StartTask(Data);
                    break;
                case "TakeProgress":
                    Result = TakeProgress(Data);
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, and turns
        /// null into an empty string. For example, a'b becomes a''b.
        /// </summary>
        private static string EscapeSql(string Value)
        {
            return (Value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// The request row's page and rows columns give the page number and page size. Only rows
        /// with IsDetail=2 for the current user are read, ordered by CommID, CustID and RoomID. The
        /// page and record counts from GetList are discarded, and the DataSet comes back as EasyUI
        /// grid JSON.
        /// </summary>
        private string LoadData(DataTable Data)
        {
            int pageindex = Convert.ToInt32(Data.Rows[0]["page"]);
            int pagesize = Convert.ToInt32(Data.Rows[0]["rows"]);

            DataSet DsGrid = BaseGetData.GetList(Bp.LoginSQLConnStr, out int Pages, out int Count, " AND [IsDetail]=2 and UserCode='" + EscapeSql(Bp.LoginUserCode) + "' ",
                pageindex, pagesize, "CommID,CustID,RoomID", 0, "Tb_HSPR_CustArrearageAccount", "ID");
            return JSONHelper.ToEasyUiGrid(DsGrid);
        }

        /// <summary>
        /// 统计进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            // Model only supplies the user code and title for the lookup, and its new Id and
            // StartDate are never saved. When Curr reads 100, the job named user code + '_' +
            // title is ended through Proc_Job_End with a 120-second timeout. This happens again on
            // every poll that sees 100. The task rows are returned as JSON either way, so an empty
            // result means no task row exists yet.
            DataRow Dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task Model = new ELBELIA.Model.Task.Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = DateTime.Now;
            Model.TaskName = "客户欠费账龄查询报表";
            DataTable Dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + EscapeSql(Model.UserCode.ToString()) + "' AND TaskName='" + Model.TaskName.ToString() + "'").Tables[0];
            if (Dt.Rows.Count > 0)
            {
                if (AppGlobal.StrToInt(Dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string JobName = Bp.LoginUserCode + "_客户欠费账龄查询报表";
                        DynamicParameters Para = new DynamicParameters();
                        Para.Add("@UserCode", Bp.LoginUserCode);
                        Para.Add("@JobName", JobName);
                        Conn.Execute("Proc_Job_End", Para, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            return JSONHelper.FromDataTable(Dt);
        }

        /// <summary>
        /// Keeps one Tb_Task row per user and report title. The first run inserts Model with Amount
        /// 100 and Curr 0, and later runs reset the existing row's Curr, IsComplete and message
        /// instead of adding another. Progress is measured against 100, the value TakeProgress
        /// treats as finished. The job is queued afterwards on both paths and the method returns
        /// "true" on both, so failures surface only as exceptions.
        /// </summary>
        private string StartTask(DataTable Data)
        {
            BasePage Bp = new BasePage();
            DataRow Dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task Model = new ELBELIA.Model.Task.Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = DateTime.Now;
            Model.TaskName = "客户欠费账龄查询报表";
            Model.MessageInfo = "初始化报表";
            Model.SqlEx = "";
            Model.Amount = 100;
            Model.Curr = 0;
            IDbConnection Conn = new SqlConnection(Bp.LoginSQLConnStr);
            string Result = "true";
            DataTable Dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + EscapeSql(Model.UserCode.ToString()) + "' AND TaskName='" + Model.TaskName.ToString() + "'").Tables[0];
            if (Dt.Rows.Count <= 0)
            {
                Conn.Insert(Model);
                Result = "true";
            }
            else
            {
                string SqlTask = "SELECT * "
                            + "FROM [Tb_Task] A WHERE Id=@Id";
                // The row is reloaded by the Id found above so that the DapperExtensions Update
                // writes back a complete entity with only the three reset fields changed.
                ELBELIA.Model.Task.Tb_Task ModelTask = Conn.Query<ELBELIA.Model.Task.Tb_Task>(SqlTask, new { Id = Dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                ModelTask.Curr = 0;
                ModelTask.IsComplete = 0;
                ModelTask.MessageInfo = "初始化报表";
                Conn.Update(ModelTask);
            }
            ExecuteStat(Data);
            return Result;
        }

        private void ExecuteStat(DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            string LoginUserCode = Bp.LoginUserCode;

            // Date-only inputs are widened to whole days: a day value D becomes 'D 0:00:00' for
            // the start and 'D 23:59:59' for the end, so the last day is included. A column that
            // is present but empty still yields ' 0:00:00' or ' 23:59:59'.
            string FeeDueDate1 = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                FeeDueDate1 = Dr["EditBeginDate"].ToString() + " 0:00:00";
            }
            string FeeDueDate2 = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                FeeDueDate2 = Dr["EditEndDate"].ToString() + " 23:59:59";
            }
            string CutEndDate = "";
            if (Data.Columns.Contains("CutEndDate"))
            {
                CutEndDate = Dr["CutEndDate"].ToString() + " 23:59:59";
            }
            // FeesDateType stays 1 when the column is missing; otherwise AppGlobal.StrToInt parses
            // the sent text.
            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                FeesDateType = AppGlobal.StrToInt(Dr["FeesDateType"].ToString());
            }
            string BuildSNums = "";
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = Dr["BuildSNums"].ToString();
            }
            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = Dr["RegionSNums"].ToString();
            }
            // The IDs are parsed with AppGlobal.StrToLong, so placeholders {8} to {10}, like {5},
            // hold only numbers and are written without quotes. A missing column leaves 0.
            long CustTypeID = 0;
            if (Data.Columns.Contains("CustTypeID"))
            {
                CustTypeID = AppGlobal.StrToLong(Dr["CustTypeID"].ToString());
            }
            long CustID = 0;
            if (Data.Columns.Contains("CustID"))
            {
                CustID = AppGlobal.StrToLong(Dr["CustID"].ToString());
            }
            long RoomID = 0;
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = AppGlobal.StrToLong(Dr["RoomID"].ToString());
            }
            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs"))
            {
                CarparkIDs = Dr["CarparkIDs"].ToString();
            }
            string ParkIDs = "";
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs = Dr["ParkIDs"].ToString();
            }
            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = Dr["CostIDs"].ToString();
            }
            using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                // Text values are escaped with EscapeSql and wrapped in quotes. List inputs such
                // as BuildSNums and CostIDs each go in as one quoted string, in whatever separated
                // form the client sent.
                string ExecSqlTemp =
                            String.Format(@"
                    EXEC Proc_HSPR_CustArrearageAccount_Start @CommID = '{0}',
                                            @UserCode = '{1}',
                                            @FeeDueDate1 = '{2}',
                                            @FeeDueDate2 = '{3}',
                                            @CutEndDate = '{4}',
                                            @FeesDateType = {5},
										    @BuildSNum = '{6}',
                                            @RegionSNum = '{7}',
                                            @CustTypeID={8},
                                            @CustID={9},
                                            @RoomID={10},
                                            @CarparkID='{11}',
                                            @ParkID='{12}',
                                            @CostID='{13}'",
                                Bp.LoginCommID, EscapeSql(Bp.LoginUserCode), EscapeSql(FeeDueDate1), EscapeSql(FeeDueDate2)
                                , EscapeSql(CutEndDate), FeesDateType, EscapeSql(BuildSNums), EscapeSql(RegionSNums), CustTypeID, CustID, RoomID, EscapeSql(CarparkIDs), EscapeSql(ParkIDs), EscapeSql(CostIDs)
                            );
                // Proc_Job_Begin receives the corp, the user, the report title and the corp's
                // database name alongside the EXEC text. The title here matches the suffix
                // TakeProgress uses when it builds the job name for Proc_Job_End.
                DynamicParameters Para = new DynamicParameters();
                Para = new DynamicParameters();
                Para.Add("@CorpID", Bp.LoginCorpID);
                Para.Add("@UserCode", Bp.LoginUserCode);
                Para.Add("@ReportName", "客户欠费账龄查询报表");
                Para.Add("@ExecuteSQL", "" + ExecSqlTemp.ToString() + "");
                Para.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                Conn.Execute("Proc_Job_Begin", Para, null, 120, CommandType.StoredProcedure);
            }
        }
    }
}
