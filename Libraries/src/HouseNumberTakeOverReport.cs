/*
 * Pages rows of Tb_Report_HouseholdNumberTakeOver for the current login and starts or polls the
 * job that fills them. Operate routes requests by OpType. StartTask makes sure one Tb_Task row
 * exists for the user and the fixed task-name literal, and resets its progress to 0. Only after
 * that does ExecuteStat queue the report procedure through Proc_Job_Begin. TakeProgress reads the
 * same Tb_Task row back, so StartTask and TakeProgress must use an identical task-name literal.
 */
#region

using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Common;
using ELBELIA.DBUtility;
using Dapper;
using DapperExtensions;
using ELBELIA.Model;
using ELBELIA.Model.Task;
using System.Linq;
#endregion

namespace Libraries
{
    public class HouseNumberTakeOverReport:PubInfo
    {
        /// <summary>
        /// Dispatches on OpType, and an unknown value returns an empty string. An empty Data table
        /// throws IndexOutOfRangeException at Rows[0] before any branch runs.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strRet = "";
            EasyUiTree EasyUI = new EasyUiTree();
            DataSet ds = new DataSet();

            DataRow row = Data.Rows[0];

            StringBuilder SqlStr = new StringBuilder();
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
            }
            return strRet;
        }

        /// <summary>
        /// Builds a WHERE suffix that always starts with the user filter. Organ "01" uses the
        /// requested ViewType alone. Any other organ with a positive LoginCommID is forced to
        /// ViewType 'Comm'; otherwise it gets the requested ViewType plus its own OrganCode.
        /// Example: organ "02" with CommID "5" gives " AND UserCode='…' and ViewType = 'Comm' and
        /// CommID = '5'".
        /// </summary>
        private string LoadData(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow row = Data.Rows[0];

            string SqlStr = ""; 
            SqlStr += " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  ";

            if (Bp.LoginOrganCode != "01")
            {
                if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
                {
                    SqlStr += " and ViewType = 'Comm'  ";
                }
                else
                {
                    // Doubling each single quote keeps the ViewType value inside its SQL string
                    // literal.
                    SqlStr += " and ViewType = '" + row["ViewType"].ToString().Replace("'", "''") + "' and OrganCode='" + Bp.LoginOrganCode+ "'  ";
                }

            }
            else
            {
                SqlStr += " and ViewType = '" + row["ViewType"].ToString().Replace("'", "''") + "'  ";
            }
            // Any nonzero LoginCommID also narrows the rows by community, including on the organ
            // "01" branch.
            if (AppGlobal.StrToInt(Bp.LoginCommID) != 0)
            {
                SqlStr += " and CommID  = '" + Bp.LoginCommID + "' ";
            }
            Bp.LoginExcelSQL = SqlStr;
            // The page and rows values come from the request row, and Convert.ToInt32 throws on
            // non-numeric text. Rows are sorted by SortID and keyed on HID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, SqlStr.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "SortID ", 0, "Tb_Report_HouseholdNumberTakeOver", "HID");
            string strRet = JSONHelper.ToEasyUiGrid(ds);
            return strRet;
        }

        /// <summary>
        /// Returns as JSON every Tb_Task row whose UserCode and TaskName match what StartTask
        /// writes, so the caller can compare Curr against the Amount of 100.
        /// </summary>
        private string TakeProgress(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            Tb_Task model = new Tb_Task();
            model.Id = System.Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = System.DateTime.Now;
            model.TaskName = "接管物业户数面积年度统计表";
            DataTable taskProgress =
                new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(
                        "SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" +
                        model.TaskName.ToString() + "'")
                    .Tables[0];
            return JSONHelper.FromDataTable(taskProgress);
        }

        /// <summary>
        /// Inserts the task row on the first run; on later runs it resets the existing row, and
        /// either path returns "true". The reset must come before ExecuteStat, so that a progress
        /// read right after the start sees Curr 0 rather than the previous run's value.
        /// </summary>
        private string StartTask(DataTable Data)
        {
            BasePage Bp = new BasePage();

            DataRow row = Data.Rows[0];
            Tb_Task model = new Tb_Task();
            model.Id = System.Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = System.DateTime.Now;
            model.TaskName = "接管物业户数面积年度统计表";
            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            model.Amount = 100;
            model.Curr = 0;
            string status = "true";
            using (IDbConnection db = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DataTable taskProgress =
                    new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(
                            "SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" +
                            model.TaskName.ToString() + "'")
                        .Tables[0];
                if (taskProgress.Rows.Count <= 0)
                {
                    db.Insert(model);
                    status = "true";
                }
                else
                {
                    string _refsql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                    // Reloads the first matching row by Id so DapperExtensions can update the
                    // whole entity. SingleOrDefault throws if more than one row shares that Id.
                    var _task =
                        db.Query<Tb_Task>(_refsql, new { Id = taskProgress.Rows[0]["Id"].ToString() }, null, true)
                            .SingleOrDefault();
                    _task.Curr = 0;
                    _task.IsComplete = 0;
                    _task.MessageInfo = "初始化报表";
                    db.Update(_task);
                }
            }
            ExecuteStat(Data);

            return status;
        }

        private void ExecuteStat(DataTable Data)
        {
            //统计年
            DataRow row = Data.Rows[0];
            string CommIDs = row["CommIDs"].ToString().Replace("'", "''");
            string UserCode = Bp.LoginUserCode;
            string Years =row["StaticYear"].ToString().Replace("'", "''");
            using (var conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                var exesql = $"exec Proc_Report_HouseholdNumberTakeOver_Exec @CommIDs='{CommIDs}',@UserCode='{UserCode}',@Years='{Years}'";

                var _taskParam = new DynamicParameters();
                _taskParam.Add("@UserCode", Bp.LoginUserCode);
                _taskParam.Add("@ReportName", "接管物业户数面积年度统计表");
                _taskParam.Add("@ExecuteSQL", exesql);
                conn.Execute("Proc_Job_Begin", _taskParam, commandType: CommandType.StoredProcedure, commandTimeout: 120);
            }
        }
    }
}
