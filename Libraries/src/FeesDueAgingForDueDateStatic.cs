/*
 * Serves the aging report grouped by charge-item period through an Operate dispatcher with four
 * operations: LoadData, StartTask, TakeProgress and LoadLineUpParameter. StartTask saves the
 * request filters and creates or resets the user's Tb_Task row with a Proc_Job_Begin statement
 * from ExecuteStatStr. It then calls ExecuteStat, which runs Proc_Job_Begin directly. Both
 * builders first replace the requested cost IDs through a charge-item lookup when hCommID is set,
 * using ToIdList to normalise the list. LoadData reads
 * Tb_StatisReport_FeesDueAgingForDueDateStatic_New, adding optional type and age conditions to the
 * user, view and project filters.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web;
using Dapper;
using DapperExtensions;
using ELBELIA.Model.Task;
using ELBELIA.DBUtility;
using System.Web.SessionState;
namespace Libraries
{
    /// <summary>
    /// 应收账款账龄分析(按费项年限统计)
    /// </summary>
    public class FeesDueAgingForDueDateStatic : PubInfo
    {
        /// <summary>
        /// Every path reads Data.Rows[0], so Data must hold at least one row. An unknown OpType
        /// returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree menus = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    result = LoadData(Data);
                    break;
                case "StartTask":
                    result = StartTask(Data);
                    break;
                case "TakeProgress":
                    result = TakeProgress(Data);
                    break;
                case "LoadLineUpParameter":
                    result = LoadLineUpParameter(Data);
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// SQL 字符串转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubles single quotes for use inside a quoted SQL literal, e.g. O'Hara becomes
            // O''Hara. Null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 费项ID列表规范化(逗号分隔的数字)
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToIdList(string value)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Splits on commas, trims each entry, drops blanks and parses each as a long before
            // rejoining. For example, " 12, 7,,30" becomes "12,7,30". Any entry that is not a
            // whole number, such as "7a", makes long.Parse throw, so only digits reach the IN
            // list.
            return string.Join(",", value.Split(',').Select(s => s.Trim()).Where(s => s != "").Select(s => long.Parse(s)));
        }

        /// <summary>
        /// 
        /// 加载数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            int pageCous;
            int rowsCous;
            DataRow dr = Data.Rows[0];

            // Rows are always limited to the logged-in user's results.
            string strWhere = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  ";

            // Outside organ "01", a login with a positive CommID is forced to 'Comm'. A login
            // without one uses the requested ViewType plus its own OrganCode. Under "01", the
            // requested ViewType applies with no organ condition.
            if (Bp.LoginOrganCode != "01")
            {
                //在项目权限添加
                if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
                {
                    strWhere += " and ViewType = 'Comm'  ";
                }
                else
                {
                    strWhere += " and ViewType = '" + SqlEscape(dr["ViewType"].ToString()) + "' and OrganCode='" + Bp.LoginOrganCode + "'  ";
                }
            }
            else
            {
                strWhere += " and ViewType = '" + SqlEscape(dr["ViewType"].ToString()) + "'  ";
            }
            // A CommID that converts to 0 adds no project condition.
            if(AppGlobal.StrToInt(Bp.LoginCommID)!=0)
            {
                strWhere += " and CommID  = '"+Bp.LoginCommID+"' ";
            }
            //按费项年限统计查询需要
            if (dr["SelStyle"].ToString() != "")
            {
                strWhere += " and [类型] = '"+SqlEscape(dr["SelStyle"].ToString())+"'  ";
            }
            if (dr["SelAge"].ToString() != "")
            {
                strWhere += " and [账龄] = '" + SqlEscape(dr["SelAge"].ToString()) + "'  ";
            }
            // Assigned before the query, so Bp.LoginExcelSQL holds the same filter as the page
            // returned.
            Bp.LoginExcelSQL = strWhere;

            // Fetches one page, with page number and page size from the request, ordering by
            // SortID and IID as the key column.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCous, out rowsCous
                , strWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "SortID ", 0, "Tb_StatisReport_FeesDueAgingForDueDateStatic_New", "IID");
            string rs = JSONHelper.ToEasyUiGrid(ds);
            return rs;
        }

        /// <summary>
        /// 获取计算任务进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "应收账款账龄分析(按费项时间统计)";  //任务名称

            // The lookup depends on this exact task name, including its suffix. StartTask writes
            // the same name, and it also forms the Proc_Job_End job name below.
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];

            if (dt.Rows.Count > 0)
            {
                // Only a finished task, with Curr equal to 100 out of an Amount of 100, triggers
                // Proc_Job_End.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {

                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        var param2 = new DynamicParameters();
                        // The job name is the user code, an underscore and the task name. The call
                        // has a 120-second timeout.
                        string JobName2 = Bp.LoginUserCode + "_" + "应收账款账龄分析(按费项时间统计)";
                        param2.Add("@UserCode", Bp.LoginUserCode, dbType: DbType.String);
                        param2.Add("@JobName", JobName2, dbType: DbType.String);
                        conn.Execute("Proc_Job_End", param2, null, 120, commandType: CommandType.StoredProcedure);
                    }

                }
            }

            // The task row is returned as JSON whether or not the job was ended, or an empty table
            // if no task exists.
            return JSONHelper.FromDataTable(dt);
        }
        /// <summary>
        /// 启动统计任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            // Login values come from a new BasePage instance here, while the other methods use Bp.
            BasePage bp = new BasePage();
            DataRow dr = Data.Rows[0];
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "应收账款账龄分析(按费项时间统计)";  //任务名称
            model.MessageInfo = "请稍后,正在进入报表统计通道...";
            model.SqlEx = ExecuteStatStr(Data);//查询参数值
            model.Amount = 100;
            model.Curr = 0;
            // Removes the previous run's saved parameters for this user, project, organ and
            // report, so only the new set remains.
            new DbHelperSQLP(bp.LoginSQLRpConnStr).ExecuteSql("delete Tb_Sys_LineUpParameter where UserCode='" + bp.LoginUserCode + "' and CommID=" + bp.LoginCommID + " and OgrinCode='" + bp.LoginOrganCode + "' and FunctionName='FeesDueAgingForDueDateStatic' ");

            // Saves each request column except METHOD, CLASS and COMMAND (case-insensitive) as a
            // KeyName/ValueStr pair from the first row.
            for (int i = 0; i < Data.Columns.Count; i++)
            {
                if (Data.Columns[i].ColumnName.ToUpper() == "METHOD" || Data.Columns[i].ColumnName.ToUpper() == "CLASS" || Data.Columns[i].ColumnName.ToUpper() == "COMMAND")
                {
                    continue;
                }
                string InsertStr = " insert into Tb_Sys_LineUpParameter(IID,OgrinCode,CommID,FunctionName,UserCode,KeyName,ValueStr) ";
                InsertStr += " values(newid(),'" + bp.LoginOrganCode + "'," + bp.LoginCommID + ",'FeesDueAgingForDueDateStatic'";
                InsertStr += " ,'" + bp.LoginUserCode + "','" + SqlEscape(Data.Columns[i].ColumnName) + "','" + SqlEscape(Data.Rows[0][i].ToString()) + "')";
                new DbHelperSQLP(bp.LoginSQLRpConnStr).ExecuteSql(InsertStr);
            }

            string strFlagY;
            // PipeCode is 2 for the organ code equal to TypeRule.GardaLio.BlocCode and 1
            // otherwise. The update branch repeats this choice.
            if (bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
            {
                model.PipeCode = 2;
            }
            else
            {
                model.PipeCode = 1;
            }
            IDbConnection conn = new SqlConnection(bp.LoginSQLRpConnStr);
            strFlagY = "true";
            DataTable dt = new DbHelperSQLP(bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];

            // A missing row is inserted with Curr 0 and Amount 100. An existing row is reloaded by
            // Id and reset to zero progress with the new SqlEx, start date and message.
            if (!(dt.Rows.Count > 0))
            {
                DapperExtensions.DapperExtensions.Insert<Tb_Task>(conn, model);
                strFlagY = "true";
            }
            else
            {
                var qr5 = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task baseFd = conn.Query<Tb_Task>(qr5, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                baseFd.Curr = 0;
                baseFd.IsComplete = 0;
                baseFd.SqlEx = ExecuteStatStr(Data);//查询参数值
                baseFd.StartDate = DateTime.Now;
                baseFd.IsDelete = 0;
                if (bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
                {
                    baseFd.PipeCode = 2;
                }
                else
                {
                    baseFd.PipeCode = 1;
                }
                baseFd.MessageInfo = "请稍后,正在进入报表统计通道...";
                conn.Update<Tb_Task>(baseFd);  //更新任务
            }
            // Runs only after the task row has been inserted or reset, passing the statistics call
            // straight to Proc_Job_Begin. The SqlEx stored above holds a separately built,
            // ToJobSql-wrapped copy of the same call.
            ExecuteStat(Data);
            return strFlagY;
        }

        /// <summary>
        /// 查询参数值
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string ExecuteStatStr(DataTable Data)
        {
            string RunSqlStr = "";
            DataRow dr = Data.Rows[0];
            string CommIDs = SqlEscape(dr["CommIDs"].ToString());
            string UserCode = Bp.LoginUserCode;
            string CorpCostIDs = SqlEscape(dr["CorpCostIDs"].ToString());
            string FeesEndDate = SqlEscape(dr["FeesEndDate"].ToString());
            string PaymentsDate = SqlEscape(dr["PaymentsDate"].ToString());

            //处理分类费项 开始
            if (dr["hCommID"].ToString() != "")
            {
                // When hCommID is non-empty, the requested cost IDs are swapped for the CorpCostID
                // values of matching charge items. For example, a request of "12, 30" filters
                // CostID in(12,30), and rows with CorpCostID 5 and 9 turn CorpCostIDs into "5,9".
                // With no matching rows the request value is kept.
                DBComTables.Charges.TbHSPRCostItem TbHSPRCostItemWhere = new DBComTables.Charges.TbHSPRCostItem();
                TbHSPRCostItemWhere.SQLEx = " and CostID in(" + ToIdList(CorpCostIDs) + ") ";
                DataTable dibHCostItem = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_CostItem_Base_Filter(ref TbHSPRCostItemWhere);
                if (dibHCostItem.Rows.Count > 0)
                {
                    string strbCostIDs = "";
                    foreach (DataRow rowF in dibHCostItem.Rows)
                    {
                        strbCostIDs += rowF["CorpCostID"].ToString() + ",";
                    }
                    // The loop leaves a trailing comma, as in "5,9,", which is cut here. This
                    // branch only runs with at least one row, so the string is never empty at this
                    // point.
                    strbCostIDs = strbCostIDs.Substring(0, strbCostIDs.Length - 1);
                    CorpCostIDs = SqlEscape(strbCostIDs);
                }
            }
            //处理分类费项 结束

            //查询参数值 开始
            string ExecuteSQL = "exec Proc_Statistics_FeesDueAgingForDueDateStaticNew @CommIDs='" + CommIDs
                + "',@UserCode='" + UserCode + "',@CorpCostIDs='" + CorpCostIDs + "',@FeesEndDate='" + FeesEndDate + "'"
                + ",@PaymentsDate='" + PaymentsDate + "'";
            // Passes the inner statistics call through BaseFun.ToJobSql before it is quoted into
            // the Proc_Job_Begin statement stored as SqlEx.
            ExecuteSQL = BaseFun.ToJobSql(ExecuteSQL);
            RunSqlStr = " exec Proc_Job_Begin @UserCode='" + Bp.LoginUserCode + "',@ReportName='应收账款账龄分析(按费项时间统计)',@ExecuteSQL='" + ExecuteSQL + "' ";
            return RunSqlStr;
        }

        /// <summary>
        /// 执行统计
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            // Repeats the cost-ID mapping of ExecuteStatStr. Both must be changed together to keep
            // SqlEx and the started job built from the same IDs.
            DataRow dr = Data.Rows[0];
            string CommIDs = SqlEscape(dr["CommIDs"].ToString());
            string UserCode = Bp.LoginUserCode;
            string CorpCostIDs = SqlEscape(dr["CorpCostIDs"].ToString());
            string FeesEndDate = SqlEscape(dr["FeesEndDate"].ToString());
            string PaymentsDate = SqlEscape(dr["PaymentsDate"].ToString());

            //处理分类费项 开始
            if (dr["hCommID"].ToString() != "")
            {
                DBComTables.Charges.TbHSPRCostItem TbHSPRCostItemWhere = new DBComTables.Charges.TbHSPRCostItem();
                TbHSPRCostItemWhere.SQLEx = " and CostID in(" + ToIdList(CorpCostIDs) + ") ";
                DataTable dibHCostItem = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_CostItem_Base_Filter(ref TbHSPRCostItemWhere);
                if (dibHCostItem.Rows.Count > 0)
                {
                    string strbCostIDs = "";
                    foreach (DataRow rowF in dibHCostItem.Rows)
                    {
                        strbCostIDs += rowF["CorpCostID"].ToString() + ",";
                    }
                    strbCostIDs = strbCostIDs.Substring(0, strbCostIDs.Length - 1);
                    CorpCostIDs = SqlEscape(strbCostIDs);
                }
            }
            //处理分类费项 结束

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                //查询参数值 开始
                string ExecuteSQL = "exec Proc_Statistics_FeesDueAgingForDueDateStaticNew @CommIDs='" + CommIDs
                    + "',@UserCode='" + UserCode + "',@CorpCostIDs='" + CorpCostIDs + "',@FeesEndDate='" + FeesEndDate + "'"
                    + ",@PaymentsDate='" + PaymentsDate + "'";
                //查询参数值 结束

                //插入任务 开始
                var param = new DynamicParameters();
                param = new DynamicParameters();
                param.Add("@UserCode", Bp.LoginUserCode, dbType: DbType.String);
                param.Add("@ReportName", "应收账款账龄分析(按费项时间统计)", dbType: DbType.String);
                param.Add("@ExecuteSQL", ExecuteSQL, dbType: DbType.String);
                // Unlike ExecuteStatStr, the statement is passed as a typed string parameter
                // without BaseFun.ToJobSql. The stored procedure call uses a 120-second command
                // timeout.
                conn.Execute("Proc_Job_Begin", param, null, 120, commandType: CommandType.StoredProcedure);
                //插入任务 结束
            }
        }

        /// <summary>
        /// 返回上次统计参数
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadLineUpParameter(DataTable Data)
        {
            // Returns the KeyName/ValueStr pairs StartTask saved under FunctionName
            // 'FeesDueAgingForDueDateStatic' for this user, project and organ. If StartTask has
            // not run, the table is empty.
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("select KeyName,ValueStr from Tb_Sys_LineUpParameter where UserCode='" + Bp.LoginUserCode + "' and CommID=" + Bp.LoginCommID + " and OgrinCode='" + Bp.LoginOrganCode + "' and FunctionName='FeesDueAgingForDueDateStatic' ").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }
    }
 
}
