/*
 * Queues a per-room receivables aging report as a background job and serves its results. StartTask
 * saves the request's columns to Tb_Sys_LineUpParameter, builds the job command through
 * ExecuteStatStr, and inserts or resets the user's Tb_Task row with that command in SqlEx.
 * TakeProgress polls that row and calls Proc_Job_End once Curr reaches 100. LoadData pages
 * Tb_StatisReport_FeesDueAgingForRoomStatic_New, filtered by the login. LoadLineUpParameter
 * returns the saved parameters so a form can be refilled. The Tb_Task row is matched by user code
 * plus task name, so repeated runs by one user reuse the first matching row rather than adding
 * another.
 */
using System;
using System.Data;
using Dapper;
using System.Linq;
using DapperExtensions;
using System.Transactions;
using ELBELIA.Model.Task;
using BusinessRule;
using System.Text;
using System.Dynamic;
using DBComTables;
using DBComTables.Charges;

namespace Libraries
{
    /// <summary>
    /// 应收账款账龄分析(按房间统计)
    /// </summary>
    public class FeesDueAgingForRoomStatic : PubInfo
    {
        /// <summary>
        /// 提供分页数据
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strRsb = "";
            EasyUiTree model = new EasyUiTree();
            DataSet set = new DataSet();
            DataRow r = Data.Rows[0];
            StringBuilder Strsql = new StringBuilder();
            // Dispatches on OpType, and any other value returns an empty string. Data.Rows[0]
            // above still throws when Data has no rows, even for an unmatched OpType.
            switch (OpType)
            {
                case "LoadData":          //加载数据
                    strRsb = LoadData(Data);
                    break;
                case "StartTask":
                    strRsb = StartTask(Data);
                    break;
                case "TakeProgress":
                    strRsb = TakeProgress(Data);
                    break;
                case "LoadLineUpParameter":
                    strRsb = LoadLineUpParameter(Data);
                    break;
            }
            return strRsb;
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            int pageCount = 0, recordCount = 0;
            DataRow r = Data.Rows[0];
            //查询条件    区域和公司条件
            string Ban_where = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  ";
            // Every filter starts with the login's user code, so a user only pages rows produced
            // under that code. When the organ code is not "01", a login with a positive community
            // ID is limited to ViewType 'Comm'. Otherwise the request's ViewType is used together
            // with the login's OrganCode. With organ code "01", only the requested ViewType is
            // added.
            if (Bp.LoginOrganCode != "01")
            {
                if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
                {
                    Ban_where += " and ViewType = 'Comm'  ";
                }
                else
                {
                    Ban_where = Ban_where + " and ViewType = '" + r["ViewType"].ToString().Replace("'", "''") + "' and OrganCode='" + Bp.LoginOrganCode + "'  ";
                }
            }
            else
            {
                Ban_where = Ban_where + " and ViewType = '" + r["ViewType"].ToString().Replace("'", "''") + "'  ";
            }
            // Checked apart from the branch above: any non-zero community ID also narrows the rows
            // to that CommID, including in the "01" branch.
            if (AppGlobal.StrToInt(Bp.LoginCommID) != 0)
            {
                Ban_where = Ban_where + " and CommID  = '" + Bp.LoginCommID + "' ";
            }
            // An empty SelStyle or SelAge puts no restriction on that column. Quotes in request
            // values are doubled so they stay inside the SQL literal.
            if (r["SelStyle"].ToString() != "")
            {
                Ban_where = Ban_where + " and [类型] = '" + r["SelStyle"].ToString().Replace("'", "''") + "'  ";
            }
            if (r["SelAge"].ToString() != "")
            {
                Ban_where = Ban_where + " and [账龄] = '" + r["SelAge"].ToString().Replace("'", "''") + "'  ";
            }
           
            //设置传递Excel的查询条件
            Bp.LoginExcelSQL = Ban_where;
            // Pages the requested page and row count, ordered by SortID with IID as key. GetList
            // fills pageCount and recordCount, but only the data set is turned into the returned
            // JSON.
            DataSet set2 = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, Ban_where, Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "SortID ", 0, "Tb_StatisReport_FeesDueAgingForRoomStatic_New", "IID");
            string strJson = JSONHelper.ToEasyUiGrid(set2);
            return strJson;
        }

       
        /// <summary>
        /// 进度条
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow r = Data.Rows[0];
            // Only UserCode and TaskName of this model matter, as the lookup key. The new Id and
            // StartDate are never used.
            Tb_Task Model = new Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = System.DateTime.Now;
            Model.TaskName = "应收账款账龄分析(按房间统计)";
            // Reads every Tb_Task row for this user and task name, the same key StartTask writes
            // under.
            System.Data.DataTable dtTask = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + Model.UserCode.ToString() + "' AND TaskName='" + Model.TaskName.ToString() + "'").Tables[0];
            if (dtTask.Rows.Count > 0)
            {
                //判断任务是否已经完成 完成后执行任务完成的存储过程
                //Proc_Job_End
                if (AppGlobal.StrToInt(dtTask.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        string JobName = Bp.LoginUserCode + "_应收账款账龄分析(按房间统计)";
                        DynamicParameters param = new DynamicParameters();
                        param.Add("@UserCode", Bp.LoginUserCode);
                        param.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", param, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                    }
                }
            }
            // The JSON holds the rows read before Proc_Job_End ran, so any change that procedure
            // makes shows up only on the next poll.
            return JSONHelper.FromDataTable(dtTask);
        }

        /// <summary>
        /// 启动任务
        /// 生成insert语句
        /// </summary>
        private string StartTask(DataTable Data)
        {
            BasePage bp = new BasePage();
            DataRow r = Data.Rows[0];
            Tb_Task Model = new Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = bp.LoginUserCode.ToString();
            Model.StartDate = System.DateTime.Now;
            Model.TaskName = "应收账款账龄分析(按房间统计)";
            Model.MessageInfo = "请稍后,正在进入报表统计通道...";
            // Only stores the full Proc_Job_Begin command text built by ExecuteStatStr. This
            // method itself never executes it.
            Model.SqlEx = this.ExecuteStatStr(Data);
            Model.Amount = 100;
            Model.Curr = 0;

            //在启动之前清理之前存储的参数
            new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLRpConnStr).ExecuteSql("delete Tb_Sys_LineUpParameter where UserCode='" + bp.LoginUserCode + "' and CommID=" + bp.LoginCommID + " and OgrinCode='" + bp.LoginOrganCode + "' and FunctionName='FeesDueAgingForRoomStatic' ");
            for (int i = 0; i < Data.Columns.Count; i++)
            {
                // Column names are compared upper-cased, so 'method', 'Method' and 'METHOD' are
                // all skipped. Each other column becomes one KeyName/ValueStr row, taken from the
                // first data row.
                if (Data.Columns[i].ColumnName.ToUpper() == "METHOD" || Data.Columns[i].ColumnName.ToUpper() == "CLASS" || Data.Columns[i].ColumnName.ToUpper() == "COMMAND") { continue; }
                else
                {
                    string sql = " insert into Tb_Sys_LineUpParameter(IID,OgrinCode,CommID,FunctionName,UserCode,KeyName,ValueStr) ";
                    sql += " values(newid(),'" + bp.LoginOrganCode + "'," + bp.LoginCommID + ",'FeesDueAgingForRoomStatic'";
                    sql += " ,'" + bp.LoginUserCode + "','" + Data.Columns[i].ColumnName.Replace("'", "''") + "','" + Data.Rows[0][i].ToString().Replace("'", "''") + "')";
                    new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLRpConnStr).ExecuteSql(sql);
                }
            }

            //判断是集团还是其他公司
            if (bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
            {
                // PipeCode is 2 when the organ code equals TypeRule.GardaLio.BlocCode and 1
                // otherwise. The update branch below repeats the same rule.
                Model.PipeCode = 2;
            }
            else
            {
                Model.PipeCode = 1;
            }

            System.Data.IDbConnection cn = new System.Data.SqlClient.SqlConnection(bp.LoginSQLRpConnStr);
            string strRsb = "true";

            System.Data.DataTable dtTask = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + Model.UserCode.ToString() + "' AND TaskName='" + Model.TaskName.ToString() + "'").Tables[0];
            // With no row for this user and task name, the prepared model is inserted as it is,
            // with Curr 0 of Amount 100.
            if (dtTask.Rows.Count <= 0)//没有 插入
            {
                cn.Insert<Tb_Task>(Model);
                strRsb = "true";
            }
            else//有你存在,修改
            {
                string SQL = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // The existing row is reloaded by Id so its other columns are kept when Update
                // writes it back. Only progress, completion, command, start time, delete flag,
                // pipe code and message are reset.
                Tb_Task modelTask = cn.Query<Tb_Task>(SQL, new { Id = dtTask.Rows[0]["Id"].ToString() }, null).SingleOrDefault();
                modelTask.Curr = 0;
                modelTask.IsComplete = 0;
                // ExecuteStatStr is called again here instead of reusing Model.SqlEx, so the
                // cost-item lookup runs a second time.
                modelTask.SqlEx = this.ExecuteStatStr(Data);
                modelTask.StartDate = System.DateTime.Now;
                modelTask.IsDelete = 0;

                //判断是集团还是其他公司
                if (bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
                {
                    modelTask.PipeCode = 2;
                }
                else
                {
                    modelTask.PipeCode = 1;
                }

                modelTask.MessageInfo = "请稍后,正在进入报表统计通道...";
                cn.Update(modelTask);
            }
            // Returns "true" from both branches, so failures surface only as exceptions.
            return strRsb;
        }

        private string ExecuteStatStr(DataTable Data)
        {
            string SqlEx = "";
            DataRow Rs = Data.Rows[0];
            #region 参数初始化

            string CommIDs = Rs["CommIDs"].ToString();
            string UserCode = Bp.LoginUserCode;
            string CorpCostIDs = Rs["CorpCostIDs"].ToString();
            string FeesEndDate = Rs["FeesEndDate"].ToString();


            #endregion

            //最终的sql语句
            string FinalSQL = "";

            //是否是互联网抄表的
            if (Rs["hCommID"].ToString() != "" && JoinNumericIds(CorpCostIDs) != "")
            {
                // Reached only when hCommID is set and CorpCostIDs has at least one numeric entry.
                // Those IDs are matched as CostID values and replaced by each matching row's
                // CorpCostID, comma-joined. If nothing matches, the request's CorpCostIDs are
                // kept.
                TbHSPRCostItem costItem = new TbHSPRCostItem();
                costItem.SQLEx = " and CostID in(" + JoinNumericIds(CorpCostIDs) + ") ";
                System.Data.DataTable costTable = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_CostItem_Base_Filter(ref costItem);
                if (costTable.Rows.Count > 0)
                {
                    string ids = "";
                    foreach (DataRow costRow in costTable.Rows)
                    {
                        ids += costRow["CorpCostID"].ToString() + ",";
                    }
                    // Drops the trailing comma. The loop ran at least once, so there is always one
                    // to drop.
                    ids = ids.Substring(0, ids.Length - 1);
                    CorpCostIDs = ids;
                }
            }


            // Quotes in request values are doubled here for the inner exec literal.
            FinalSQL = "exec Proc_Statistics_FeesDueAgingForRoomStatic @CommIDs='" + CommIDs.Replace("'", "''") + "',@UserCode='" + UserCode + "',@CorpCostIDs='" + CorpCostIDs.Replace("'", "''") + "',@FeesEndDate='" + FeesEndDate.Replace("'", "''") + "'";
            //替换Sql语句中单引号
            FinalSQL = BaseFun.ToJobSql(FinalSQL);
            // The whole inner exec text becomes the quoted @ExecuteSQL literal, which is why it
            // went through ToJobSql first. The result is returned for StartTask to store.
            SqlEx = " exec Proc_Job_Begin @UserCode='" + Bp.LoginUserCode + "',@ReportName='应收账款账龄分析(按房间统计)',@ExecuteSQL='" + FinalSQL + "' ";
            return SqlEx;
        }

        /// <summary>
        ///执行报表统计
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {

            // Reads the same inputs as ExecuteStatStr but starts the job at once. The inner exec
            // text goes to Proc_Job_Begin as a bound @ExecuteSQL parameter, so it gets no second
            // round of quote handling.
            DataRow Rs = Data.Rows[0];
            #region 参数初始化

            string CommIDs = Rs["CommIDs"].ToString();
            string UserCode = Bp.LoginUserCode;
            string CorpCostIDs = Rs["CorpCostIDs"].ToString();
            string FeesEndDate = Rs["FeesEndDate"].ToString();


            #endregion

            //是否是互联网抄表的
            if (Rs["hCommID"].ToString() != "")
            {
                // Unlike ExecuteStatStr, this lookup runs whenever hCommID is set, without first
                // checking that any CorpCostIDs entry is numeric.
                TbHSPRCostItem dtFeesTemp = new TbHSPRCostItem();
                dtFeesTemp.SQLEx = " and CostID in(" + JoinNumericIds(CorpCostIDs) + ") ";
                VelneRo busin = new VelneRo(Bp.ContionString_Burst_Charge_Read);
                System.Data.DataTable dt = new System.Data.DataTable();
                dt = busin.HSPR_CostItem_Base_Filter(ref dtFeesTemp);
                if (dt.Rows.Count > 0)
                {
                    string it = "";
                    for (int k = 0; k < dt.Rows.Count; k++)
                    {
                        it += dt.Rows[k]["CorpCostID"].ToString() + ",";
                    }
                    it = it.Substring(0, it.Length - 1);
                    CorpCostIDs = it;
                }
            }


            using (System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters param = new DynamicParameters();

                string Sql = "exec Proc_Statistics_FeesDueAgingForRoomStatic @CommIDs='" + CommIDs.Replace("'", "''") + "',@UserCode='" + UserCode + "',@CorpCostIDs='" + CorpCostIDs.Replace("'", "''") + "',@FeesEndDate='" + FeesEndDate.Replace("'", "''") + "'";
                param = new DynamicParameters();
                param.Add("@UserCode", Bp.LoginUserCode);
                param.Add("@ReportName", "应收账款账龄分析(按房间统计)");
                param.Add("@ExecuteSQL", Sql);
                // Runs on the report connection with a 120-second command timeout.
                conn.Execute("Proc_Job_Begin", param, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }
        }



        /// <summary>
        /// Keeps the comma-separated entries that parse as a long after trimming and rejoins them
        /// with commas; for example, " 12, x ,-3,," gives "12,-3". Null or empty input gives an
        /// empty string.
        /// </summary>
        private static string JoinNumericIds(string ids)
        {
            return string.Join(",", (ids ?? "").Split(',').Select(s => s.Trim()).Where(s => { long n; return long.TryParse(s, out n); }));
        }

        /// <summary>
        /// 加载排队参数数据
        /// </summary>
        /// <returns></returns>
        private string LoadLineUpParameter(DataTable Data)
        {
            // Returns the KeyName/ValueStr pairs StartTask saved for the same user, community,
            // organ and function name. There are no rows until StartTask has stored some.
            System.Data.DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("select KeyName,ValueStr from Tb_Sys_LineUpParameter where UserCode='" + Bp.LoginUserCode + "' and CommID=" + Bp.LoginCommID + " and OgrinCode='" + Bp.LoginOrganCode + "' and FunctionName='FeesDueAgingForRoomStatic' ").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }
    }
}
