/*
 * Runs the empty-room fee income report as a queued job and pages its output. StartTask inserts or
 * resets the user's Tb_Task row, then ExecuteStat collects the optional filters, turns list
 * filters into doubled-quote lists with SplitStr, and hands Proc_Job_Begin the finished
 * Proc_Statistics_EmptyRoomFeesIncome command. TakeProgress returns the task row for polling, and
 * LoadData pages Tb_StatisReport_EmptyRoomFeesIncome for the login's user code. The house-transfer
 * methods take another route. One runs Proc_Statistics_PropertySignStatistics synchronously on the
 * main connection and pages its table. The other two go through the Task helpers.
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
using DBComTables.Charges;

namespace Libraries
{
    /// <summary>
    /// 空置房物业服务费收入情况表
    /// Tb_StatisReport_EmptyRoomFeesIncome
    /// </summary>
    public class FinalEmptyRoomIncomeReport : PubInfo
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
            // Dispatches three OpType values, and any other value returns an empty string. Rows[0]
            // above still needs at least one row.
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
            }
            return strRsb;
        }

        #region 执行统计

        /// <summary>
        /// Computes and returns the sign statistics in one call: the procedure runs first with
        /// Year, Month and QueryType, then its table is paged. StartDate must contain '-', so 'A-B'
        /// or 'A-B-C' gives Year 'A' and Month 'B'. A value without '-' makes Ds[1] throw.
        /// </summary>
        private string LoadHouseTransferData(DataTable dt)
        {
            int pageCount;
            int recordCount = 100000;
            System.Data.DataSet set = null;
            string strJson;
            DataRow r = dt.Rows[0];

            //年
            var Year = "";
            //月
            var Month = "";
            var QueryType = "";

            if (!string.IsNullOrEmpty(r["StartDate"].ToString()))
            {
                var Ds = r["StartDate"].ToString().Split('-');
                Year = Ds[0];
                Month = Ds[1];
            }
            if (!string.IsNullOrEmpty(r["QueryType"].ToString()))
            {
                QueryType = r["QueryType"].ToString();
            }
            //先执行统计
            using (System.Data.IDbConnection db = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr))
            {
                DynamicParameters parm = new DynamicParameters();
                parm.Add("@UserCode", Bp.LoginUserCode);
                parm.Add("@Year", Year);
                parm.Add("@Month", Month);
                parm.Add("@QueryType", QueryType);
                // PropertyType and RoleCode are always sent empty from here.
                parm.Add("@PropertyType", "");
                parm.Add("@RoleCode", "");
                db.Execute("Proc_Statistics_PropertySignStatistics", parm, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }
            // Reads through LoginSQLConnStr, the same connection the procedure ran on, not the
            // report connection used elsewhere in this class. Rows are filtered by user code, and
            // sorted and keyed on xh.
            set = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, "  usercode='" + Bp.LoginUserCode + "'", Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "xh", 0, "Tb_Property_SignStatistics_byg", "xh");//查询                
            strJson = JSONHelper.ToEasyUiGrid(set);//将查询的表转换为json
            return strJson;
        }

        /// <summary>
        /// 进度条
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string TakeHouseTransferProgress(DataTable Data)
        {
            DataRow r = Data.Rows[0];
            // Only the user code and task name identify the task. The lookup itself is left to
            // Task.TakeTaskProgress.
            Tb_Task Model = new Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = System.DateTime.Now;
            Model.TaskName = "空置房物业服务费收入情况表";
            var strJson = Task.TakeTaskProgress(Model);
            return strJson;
        }

        /// <summary>
        /// 启动任务
        /// </summary>
        public string StartHouseTransferTask(DataTable Data)
        {
            DataRow r = Data.Rows[0];
            Tb_Task Model = new Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = System.DateTime.Now;
            Model.TaskName = "空置房物业服务费收入情况表";
            Model.MessageInfo = "初始化报表";
            Model.SqlEx = "";
            Model.Amount = 100;
            Model.Curr = 0;
            // The task record is started before ExecuteStat queues the job. The JSON from
            // Task.StartTask is returned unless ExecuteStat throws.
            var strJson = Task.StartTask(Model);
            this.ExecuteStat(Data);
            return strJson;
        }
        #endregion

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow r = Data.Rows[0];
            string ViewHierarchy = "";
            string Strsql = "";
            //查询条件
            if (r.Table.Columns.Contains("ViewHierarchy") && !string.IsNullOrEmpty(r["ViewHierarchy"].ToString()))
            {
                ViewHierarchy = r["ViewHierarchy"].ToString();
            }
            // ViewHierarchy narrows rows by region name: one choice keeps rows whose region name
            // contains the total marker, the other keeps those with the subtotal marker. A missing
            // column, an empty value or any other choice adds no filter, so every row of the user
            // is paged.
            if (ViewHierarchy == "按总公司")
            {
                Strsql = "AND 区域名称 like '%总计%'";
            }
            if (ViewHierarchy == "按区域")
            {
                Strsql = "AND 区域名称 like '%小计%'";
            }

            // Ordered by region name, then sequence number, and keyed on Id. Only the current
            // user's rows are paged.
            System.Data.DataSet set2 = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, " and usercode='" + Bp.LoginUserCode + "'" + Strsql, Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), " 区域名称,序号 ", 0, "Tb_StatisReport_EmptyRoomFeesIncome", "Id");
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
            Tb_Task Model = new Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = System.DateTime.Now;
            Model.TaskName = "空置房物业服务费收入情况表";
            // Only reads the row; unlike the aging report, nothing here calls Proc_Job_End when
            // progress reaches 100.
            System.Data.DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + Model.UserCode.ToString() + "' AND TaskName='" + Model.TaskName.ToString() + "'").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// 启动任务
        /// </summary>
        private string StartTask(DataTable Data)
        {
            BasePage bp = new BasePage();
            DataRow r = Data.Rows[0];
            Tb_Task Model = new Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = bp.LoginUserCode.ToString();
            Model.StartDate = System.DateTime.Now;
            Model.TaskName = "空置房物业服务费收入情况表";
            Model.MessageInfo = "初始化报表";
            // SqlEx stays empty because no command is stored for this report; ExecuteStat starts
            // the job directly at the end.
            Model.SqlEx = "";
            Model.Amount = 100;
            Model.Curr = 0;

            System.Data.IDbConnection cn = new System.Data.SqlClient.SqlConnection(bp.LoginSQLRpConnStr);
            string strRsb = "true";
            System.Data.DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + Model.UserCode.ToString() + "' AND TaskName='" + Model.TaskName.ToString() + "'").Tables[0];
            // With no row for this user and task name, the prepared model is inserted with Curr 0
            // of Amount 100.
            if (dt.Rows.Count <= 0)//没有 插入
            {
                cn.Insert<Tb_Task>(Model);
                strRsb = "true";
            }
            else//有你存在,修改
            {
                string SQL = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // Reloads the existing row by Id and resets only Curr, IsComplete and MessageInfo.
                // StartDate, SqlEx and the other columns keep their earlier values.
                Tb_Task modelTask = cn.Query<Tb_Task>(SQL, new { Id = dt.Rows[0]["Id"].ToString() }, null).SingleOrDefault();
                modelTask.Curr = 0;
                modelTask.IsComplete = 0;
                modelTask.MessageInfo = "初始化报表";
                cn.Update(modelTask);
            }
            //获取所有条件生成sql

            this.ExecuteStat(Data);
            // ExecuteStat runs after either branch, so each call both records the task and queues
            // a new job. The "true" result says nothing about how the job went.
            return strRsb;
        }


        /// <summary>
        /// 分割字符串 符合Proc_Statistics_EmptyRoomFeesIncome存储过程参数
        /// 例如:1,2,3 => ''1'',''2'',''3''
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        public string SplitStr(string Str)
        {
            // Null or empty input is returned unchanged. Empty pieces are dropped, and each quote
            // inside a piece becomes four; for example, "a'b,,c" gives ''a''''b'',''c''. If every
            // piece is empty, as for ",,", the input comes back unchanged.
            if (!string.IsNullOrEmpty(Str))
            {
                string temp = "";
                //分割参数  如果数组大于0则生成新的数组
                string[] Ps = Str.Split(',');

                foreach (var a in Ps)
                {
                    if (!string.IsNullOrEmpty(a))
                        temp = temp + ",''" + a.Replace("'", "''''") + "''";
                }
                //符合参数类型
                if (temp.Length > 0)
                {
                    // Substring(1, Length - 1) drops only the leading comma. The doubled quotes
                    // are needed because ExecuteStat pastes the result unescaped inside a
                    // single-quoted argument, where '' reads as one quote, so the procedure
                    // receives '1','2','3'.
                    Str = temp.Substring(1, temp.Length - 1);

                }
            }
            return Str;

        }


        /// <summary>
        /// Same rule as in the aging report: trimmed entries that parse as a long, rejoined with
        /// commas. For example, "5, ,x,7" gives "5,7".
        /// </summary>
        private static string JoinNumericIds(string ids)
        {
            return string.Join(",", (ids ?? "").Split(',').Select(s => s.Trim()).Where(s => { long n; return long.TryParse(s, out n); }));
        }

        /// <summary>
        ///执行报表统计
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            // Every filter starts empty and is filled only if its column exists and is non-empty,
            // so a missing filter reaches the procedure as ''.
            DataRow Rs = Data.Rows[0];
            string Year = "";
            string Month = "";
            string PropertyType = "";
            string RoleCode = "";
            string QueryType = "";
            string Wyyt = "";
            string ServiesType = "";
            string KfMain = "";
            string CommStatu = "";
            string SfType = "";
            string Jgsc = "";
            string NozzleArea = "";
            string Sfbz = "";
            string Jgfs = "";
            string Province = "";
            // CorpCostIDs, and hCommID below, are read without a Contains check, so the request
            // must carry both columns.
            string CorpCostIDs = Rs["CorpCostIDs"].ToString();
            #region 参数初始化

            if (Rs.Table.Columns.Contains("StartDate") && !string.IsNullOrEmpty(Rs["StartDate"].ToString()))
            {
                // StartDate is split on '-': the first part becomes Year and the second Month. A
                // value with no '-' throws when Ds[1] is read.
                var Ds = Rs["StartDate"].ToString().Split('-');
                Year = Ds[0];
                Month = Ds[1];
            }
            if (Rs.Table.Columns.Contains("QueryType") && !string.IsNullOrEmpty(Rs["QueryType"].ToString()))
            {
                QueryType = Rs["QueryType"].ToString();
            }
            if (Rs.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Rs["CommIDs"].ToString()))
            {
                // The request's CommIDs is passed on as @RoleCode.
                RoleCode = Rs["CommIDs"].ToString();
            }
            if (Rs.Table.Columns.Contains("ServiesType") && !string.IsNullOrEmpty(Rs["ServiesType"].ToString()))
            {
                ServiesType = Rs["ServiesType"].ToString();
                // Five list filters (ServiesType, Wyyt, KfMain, CommStatu, SfType) go through
                // SplitStr. The rest stay plain strings and have their quotes doubled when the
                // command is built.
                ServiesType = this.SplitStr(ServiesType);
            }
            if (Rs.Table.Columns.Contains("Wyyt") && !string.IsNullOrEmpty(Rs["Wyyt"].ToString()))
            {
                Wyyt = Rs["Wyyt"].ToString();
                Wyyt = this.SplitStr(Wyyt);
            }
            if (Rs.Table.Columns.Contains("PropertyType") && !string.IsNullOrEmpty(Rs["PropertyType"].ToString()))
            {
                PropertyType = Rs["PropertyType"].ToString();
            }
            if (Rs.Table.Columns.Contains("KfMain") && !string.IsNullOrEmpty(Rs["KfMain"].ToString()))
            {
                KfMain = Rs["KfMain"].ToString();
                KfMain = this.SplitStr(KfMain);
            }
            if (Rs.Table.Columns.Contains("CommStatu") && !string.IsNullOrEmpty(Rs["CommStatu"].ToString()))
            {
                CommStatu = Rs["CommStatu"].ToString();
                CommStatu = this.SplitStr(CommStatu);
            }
            if (Rs.Table.Columns.Contains("SfType") && !string.IsNullOrEmpty(Rs["SfType"].ToString()))
            {
                SfType = Rs["SfType"].ToString();
                SfType = this.SplitStr(SfType);
            }
            if (Rs.Table.Columns.Contains("Jgsc") && !string.IsNullOrEmpty(Rs["Jgsc"].ToString()))
            {
                Jgsc = Rs["Jgsc"].ToString();
            }
            if (Rs.Table.Columns.Contains("NozzleArea") && !string.IsNullOrEmpty(Rs["NozzleArea"].ToString()))
            {
                NozzleArea = Rs["NozzleArea"].ToString();
            }
            if (Rs.Table.Columns.Contains("Sfbz") && !string.IsNullOrEmpty(Rs["Sfbz"].ToString()))
            {
                Sfbz = Rs["Sfbz"].ToString();
            }
            if (Rs.Table.Columns.Contains("Jgfs") && !string.IsNullOrEmpty(Rs["Jgfs"].ToString()))
            {
                Jgfs = Rs["Jgfs"].ToString();
            }
            if (Rs.Table.Columns.Contains("Province") && !string.IsNullOrEmpty(Rs["Province"].ToString()))
            {
                // The literal '请选择' counts as no province and leaves Province empty.
                if (Rs["Province"].ToString() != "请选择")
                {
                    Province = Rs["Province"].ToString();
                }
            }

            #endregion
            //是否是互联网抄表的
            if (Rs["hCommID"].ToString() != "")
            {
                TbHSPRCostItem dtFeesTemp = new TbHSPRCostItem();
                // CorpCostIDs is remapped only when hCommID is set and at least one entry is
                // numeric. Matching CostID rows supply their CorpCostID values, comma-joined, and
                // with no match the request value stays.
                if (JoinNumericIds(CorpCostIDs) != "")
                {
                    dtFeesTemp.SQLEx = " and CostID in(" + JoinNumericIds(CorpCostIDs) + ") ";
                    VelneRo busin = new VelneRo(Bp.ContionString_Burst_Charge_Read);
                    System.Data.DataTable dt = new System.Data.DataTable();
                    dt = busin.HSPR_CostItem_Base_Filter(ref dtFeesTemp);
                    if (dt.Rows.Count > 0)
                    {
                        string it = "";
                        for (int k = 0; k < dt.Rows.Count; k++)
                        {
                            it = it + dt.Rows[k]["CorpCostID"].ToString() + ",";
                        }
                        // Drops the trailing comma left by the loop, which ran at least once.
                        it = it.Substring(0, it.Length - 1);
                        CorpCostIDs = it;
                    }
                }
            }


            using (System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters param = new DynamicParameters();
                // The procedure name is prefixed with the database name returned for "Rts", so the
                // exec text names the procedure in that database.
                string dbname = ELBELIA.DBUtility.PubConstant.GetDbServerName("Rts");
                // Plain filters have their quotes doubled here. SplitStr lists are inserted as
                // they are, since their quotes are already doubled. UserCode comes from the login,
                // not the request.
                string Sql = "exec " + dbname + ".dbo.Proc_Statistics_EmptyRoomFeesIncome @UserCode='" + Bp.LoginUserCode + "',@Year='" + Year.Replace("'", "''") + "',@Month='" + Month.Replace("'", "''") + "',@PropertyType='" + PropertyType.Replace("'", "''") + "',@RoleCode='" + RoleCode.Replace("'", "''") + "',@Wyyt='" + Wyyt + "',@ServiesType='" + ServiesType + "',@KfMain='" + KfMain + "',@CommStatu='" + CommStatu + "',@SfType='" + SfType + "',@Jgsc='" + Jgsc.Replace("'", "''") + "',@CorpCostIDs='" + CorpCostIDs.Replace("'", "''") + "',@NozzleArea='" + NozzleArea.Replace("'", "''") + "',@Sfbz='" + Sfbz.Replace("'", "''") + "',@Jgfs='" + Jgfs.Replace("'", "''") + "',@Province='" + Province.Replace("'", "''") + "',@QueryType='" + QueryType.Replace("'", "''") + "'";
                param = new DynamicParameters();
                param.Add("@UserCode", Bp.LoginUserCode);
                param.Add("@ReportName", "空置房物业服务费收入情况表");
                // The exec text travels as a bound parameter, so unlike the aging report it is not
                // wrapped in another quoted literal. Proc_Job_Begin gets a 120-second timeout.
                param.Add("@ExecuteSQL", Sql);
                conn.Execute("Proc_Job_Begin", param, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }
        }

    }
}
