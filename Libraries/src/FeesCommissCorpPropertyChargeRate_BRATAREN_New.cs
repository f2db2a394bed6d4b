/*
 * Runs a report of property fee receivables and collection rates: Operate sends each string OpType
 * to a handler that reads row 0 of the request DataTable. StartCorpTask saves every request column
 * as a parameter row for the user and creates or resets a Tb_Task record for the report. It then
 * calls ExecuteCorpStat, which resolves community IDs from the filters and passes an exec
 * statement for the report procedure to Proc_Job_Begin. TakeCorpProgress returns the task row and
 * calls Proc_Job_End when Curr equals 100. The Load handlers page the current user's rows from the
 * report tables as EasyUI grid JSON, and LoadLineUpParameter returns the saved parameters.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Dapper;
using DapperExtensions;
using ELBELIA.Model.Task;
using System.Linq;
using DBComTables.Charges;
using BusinessRule;
using ELBELIA.DBUtility;
namespace Libraries
{
    /// <summary>
    /// Overrides PubInfo.Operate and reads the login values from Bp in every handler.
    /// </summary>
    public class FeesCommissCorpPropertyChargeRate_BRATAREN_New : PubInfo
    {
        /// <summary>
        /// An OpType matching no case hits the default branch, and the method returns an empty
        /// string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string tempOut = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ResultDs = new DataSet();
            // Row 0 is read before the switch, so Data must hold at least one row even for
            // handlers that ignore it.
            DataRow dr = Data.Rows[0];

            StringBuilder Strb = new StringBuilder();
            switch (OpType)
            {
                case "TakeCorpProgress":
                    tempOut = TakeCorpProgress(Data);
                    break;
                case "LoadCorpData"://加载主页面表格的数据
                    tempOut = LoadCorpData(Data);
                    break;
                case "LoadCorpDataDetail"://加载主页面表格的数据
                    tempOut = LoadCorpDataDetail(Data);
                    break;
                case "StartCorpTask":
                    tempOut = StartCorpTask(Data);
                    break;

                case "LoadDataDetail"://加载收缴率明细
                    tempOut = LoadDataDetail(Data);
                    break;

                case "LoadDataDetailSum"://加载收缴率明细统计
                    tempOut = LoadDataDetailSum(Data);
                    break;

                case "LoadLineUpParameter":
                    tempOut = LoadLineUpParameter(Data);
                    break;


                default:
                    break;

            }
            return tempOut;
        }

        /// <summary>
        /// Builds a WHERE fragment that always starts with the user code. For organ code "01" it
        /// adds the requested ViewType. Other organs add 'Comm' when LoginCommID is positive, or
        /// else the requested ViewType plus OrganCode. Any non-zero CommID then adds a CommID
        /// filter. For example, organ "02" with CommID "0" gives "AND UserCode='u' and ViewType='X'
        /// and OrganCode='02'".
        /// </summary>
        private string LoadCorpData(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow dr = Data.Rows[0];

            string hiIsSQLData = dr["hiIsSQLData"].ToString();

            string execSql = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  ";

            if (hiIsSQLData == "-1")
            {
                // Assigns rather than appends, so the user code condition is replaced by a
                // condition no row meets, and an empty page is returned.
                execSql = " and 1<0";
            }
            else
            {
                if (Bp.LoginOrganCode != "01")
                {
                    if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
                    {
                        execSql += " and ViewType = 'Comm'  ";
                    }
                    else
                    {
                        execSql += " and ViewType = '" + dr["ViewType"].ToString().Replace("'", "''") + "' and OrganCode='" + Bp.LoginOrganCode + "'  ";
                    }
                }
                else
                {
                    execSql += " and ViewType = '" + dr["ViewType"].ToString().Replace("'", "''") + "'  ";
                }

                if (AppGlobal.StrToInt(Bp.LoginCommID) != 0)
                {
                    execSql += " and CommID  = '" + Bp.LoginCommID + "' ";
                }
                // Only this branch writes Bp.LoginExcelSQL, so a "-1" request leaves its earlier
                // value in place.
                Bp.LoginExcelSQL = execSql;
            }



            // Convert.ToInt32 throws FormatException when page or rows is not numeric. Rows are
            // ordered by SortID and keyed by IID.
            DataSet dt = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, execSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "SortID", 0, "Tb_HSPR_FeesCommissCorpPropertyChargeRate_BRATAREN_New", "IID");
            string ResultStr = JSONHelper.ToEasyUiGrid(dt);

            return ResultStr;
        }

        /// <summary>
        /// When the login has a non-zero CommID, the selected cost IDs are first mapped to their
        /// CorpCostID values. If hiIsSQLData is "1", the init procedure refills the user's detail
        /// rows before paging. Any other value only pages the rows already stored for the user.
        /// </summary>
        private string LoadDataDetail(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string IID = dr["IID"].ToString();

            string DataType = dr["DataType"].ToString();
            string IsActualSub = dr["IsActualSub"].ToString();
            string CorpCostIDs = dr["CorpCostIDs"].ToString();

            if (AppGlobal.StrToInt(Bp.LoginCommID) != 0)//物业公司登录
            {
                //获取所选待遇对应的物业公司待遇
                TbHSPRCostItem itemFilter = new TbHSPRCostItem();
                // For example, "5,7" becomes "'5','7'", which matches the cost items by CostID.
                itemFilter.SQLEx = " and CostID in(" + ToSqlInList(CorpCostIDs) + ") ";
                DataTable itemTb = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_CostItem_Base_Filter(ref itemFilter);
                // When no cost item matches, CorpCostIDs keeps the value from the request.
                if (itemTb.Rows.Count > 0)
                {
                    string Ids = "";
                    foreach (DataRow drI in itemTb.Rows)
                    {
                        Ids += drI["CorpCostID"].ToString() + ",";
                    }
                    // Drops the trailing comma. This is safe because the loop ran at least once.
                    Ids = Ids.Substring(0, Ids.Length - 1);
                    CorpCostIDs = Ids;
                }
            }

            IDbConnection Conn = new SqlConnection(Bp.LoginSQLRpConnStr);
            if (dr["hiIsSQLData"].ToString() == "1")
            {
                DynamicParameters dp = new DynamicParameters();
                dp.Add("@CommID", Bp.LoginCommID);
                dp.Add("@UserCode", Bp.LoginUserCode);
                dp.Add("@IID", IID);
                dp.Add("@DataType", DataType);
                dp.Add("@IsActualSub", IsActualSub);
                // The refill gets 60 seconds before the command times out.
                Conn.Execute("Proc_HSPR_FeesCommissCorpPropertyChargeRateDetail_New_BRATAREN_Init", dp, commandTimeout: 60, commandType: CommandType.StoredProcedure);
            }


            int pageCount;
            int recordCount;

            // Only the user code filters the page, so each user sees the rows that their own init
            // call wrote.
            DataSet dt = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, " and UserCode = '" + Bp.LoginUserCode + "' ", Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "FeesDueDate", 0, "Tb_HSPR_FeesCommissCorpPropertyChargeRateDetail_New_BRATAREN", "IID");

            string ResultStr = JSONHelper.ToEasyUiGrid(dt);

            return ResultStr;
        }

        /// <summary>
        /// Requests page 1 with size 1 from a single-row aggregate over the user's detail rows.
        /// With no rows, SQL SUM returns NULL.
        /// </summary>
        private string LoadDataDetailSum(DataTable Data)
        {
            int pageCount;
            int recordCount;


            DataSet dt = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, 1, 1, "DealAmount", 0, "select sum(DealAmount) as DealAmount from Tb_HSPR_FeesCommissCorpPropertyChargeRateDetail_New_BRATAREN where 1=1 and UserCode = '" + Bp.LoginUserCode + "'", "DealAmount");

            string ResultStr = JSONHelper.ToEasyUiGrid(dt);

            return ResultStr;

        }

        /// <summary>
        /// OrganCode is matched as a prefix with LIKE, so "01" also matches "0101". Year and Month
        /// must match exactly, and HousingType is fixed to one literal value.
        /// </summary>
        private string LoadCorpDataDetail(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow dr = Data.Rows[0];

            string execSql = " AND UserCode='" + Bp.LoginUserCode.ToString().Replace("'", "''") + "' and OrganCode like '" + dr["OrganCode"].ToString().Replace("'", "''") + "%' and [Year] = '" + dr["Year"].ToString().Replace("'", "''") + "'   and [Month] = '" + dr["Month"].ToString().Replace("'", "''") + "' and HousingType = '综合' ";

            DataSet dt = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, execSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "SortID", 0, "View_HSPR_FeesCommissCorpChargeRateDetail_BRATAREN_Filter", "IID");

            string ResultStr = JSONHelper.ToEasyUiGrid(dt);

            return ResultStr;
        }

        /// <summary>
        /// Steps run in this order: replace the saved parameters, create or reset the task record,
        /// then queue the job in ExecuteCorpStat. Both branches return "true".
        /// </summary>
        public string StartCorpTask(DataTable Data)
        {
            DataRow dr = Data.Rows[0];


            Tb_Task TB = new Tb_Task();
            TB.Id = Guid.NewGuid().ToString();
            TB.UserCode = Bp.LoginUserCode.ToString();
            TB.StartDate = DateTime.Now;
            // This name must match the one TakeCorpProgress searches for and the ReportName sent
            // in ExecuteCorpStat.
            TB.TaskName = "物业服务费应收收入及收缴率(新)";
            TB.MessageInfo = "初始化报表";
            TB.SqlEx = "";
            // Curr starts at 0 out of Amount 100, and TakeCorpProgress treats Curr == 100 as
            // finished.
            TB.Amount = 100;
            TB.Curr = 0;



            DbHelperSQLP SQLHelper = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            // Deleting by user, CommID, organ and function name before the inserts means only the
            // latest request's values stay saved.
            SQLHelper.ExecuteSql("delete Tb_Sys_LineUpParameter where UserCode='" + Bp.LoginUserCode + "' and CommID=" + Bp.LoginCommID + " and OgrinCode='" + Bp.LoginOrganCode + "' and FunctionName='FeesCommissCorpPropertyChargeRate_BRATAREN_New' ");
            for (int j = 0; j < Data.Columns.Count; j++)
            {
                // ToUpper makes the check for the METHOD, CLASS and COMMAND columns
                // case-insensitive, so those columns are never saved.
                if (Data.Columns[j].ColumnName.ToUpper() == "METHOD" || Data.Columns[j].ColumnName.ToUpper() == "CLASS" || Data.Columns[j].ColumnName.ToUpper() == "COMMAND")
                {
                    continue;
                }
                string sql = " insert into Tb_Sys_LineUpParameter(IID,OgrinCode,CommID,FunctionName,UserCode,KeyName,ValueStr) ";
                sql += " values(newid(),@OrganCode,@CommID,'FeesCommissCorpPropertyChargeRate_BRATAREN_New'";
                sql += " ,@UserCode,@KeyName,@ValueStr)";
                // Each column opens its own connection and disposes it after its single insert.
                using (IDbConnection ParamConn = new SqlConnection(Bp.LoginSQLRpConnStr))
                {
                    // KeyName is the column name and ValueStr is the row 0 value as text. A DBNull
                    // value is stored as an empty string.
                    ParamConn.Execute(sql, new { OrganCode = Bp.LoginOrganCode, CommID = Bp.LoginCommID, UserCode = Bp.LoginUserCode, KeyName = Data.Columns[j].ColumnName, ValueStr = Data.Rows[0][j].ToString() });
                }
            }


            IDbConnection Conn = new SqlConnection(Bp.LoginSQLRpConnStr);
            string strIsResult = "true";
            // If several tasks share the user code and name, the first returned row is the one
            // reused.
            DataTable dtJob = SQLHelper.Query(@"SELECT  * FROM Tb_Task WHERE UserCode='" + TB.UserCode.ToString() + @"' AND TaskName='" + TB.TaskName.ToString() + @"'").Tables[0];
            if (dtJob.Rows.Count <= 0)
            {
                Conn.Insert<Tb_Task>(TB, null, null);
                strIsResult = "true";
            }
            else
            {
                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // The existing record keeps its Id and StartDate. Only its progress fields are
                // reset, so polling finds the same row.
                var Mo = Conn.Query<Tb_Task>(sql, new { @Id = dtJob.Rows[0]["Id"].ToString() }).SingleOrDefault();
                Mo.Curr = 0;//状态改为进行中                
                Mo.IsComplete = 0;
                Mo.MessageInfo = "初始化报表";
                Conn.Update(Mo);
            }



            // Queues the report only after the task row exists or has been reset.
            ExecuteCorpStat(Data);

            return strIsResult;
        }

        /// <summary>
        /// TB only supplies the user code and name for the lookup. Its new Id and StartDate are
        /// never saved. Once Curr reads 100, every later poll calls Proc_Job_End again before
        /// returning the task rows.
        /// </summary>
        public string TakeCorpProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            Tb_Task TB = new Tb_Task();
            TB.Id = Guid.NewGuid().ToString();
            TB.UserCode = Bp.LoginUserCode.ToString();
            TB.StartDate = DateTime.Now;
            TB.TaskName = "物业服务费应收收入及收缴率(新)";

            DbHelperSQLP SQLHelper = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            DataTable dtJob = SQLHelper.Query(@"SELECT  * FROM Tb_Task WHERE UserCode='" + TB.UserCode.ToString() + @"' AND TaskName='" + TB.TaskName.ToString() + @"'").Tables[0];
            if (dtJob.Rows.Count > 0)
            {
                if (AppGlobal.StrToInt(dtJob.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // The job name is the user code, an underscore and the report name. For
                        // example, user "u01" gives "u01_" followed by the name.
                        string JobName = Bp.LoginUserCode + "_物业服务费应收收入及收缴率(新)";
                        DynamicParameters dp = new DynamicParameters();
                        dp.Add("@UserCode", Bp.LoginUserCode);
                        dp.Add("@JobName", JobName);
                        Conn.Execute("Proc_Job_End", dp, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                    }
                }
            }

            return JSONHelper.FromDataTable(dtJob);
        }

        /// <summary>
        /// Turns the request filters into a community query, joins the resulting CommIDs into a
        /// list, and builds the exec text for the report procedure. Proc_Job_Begin receives this
        /// text but the procedure is not run directly.
        /// </summary>
        private void ExecuteCorpStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string CorpCostIDs = dr["CorpCostIDs"].ToString();

            using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters dp = new DynamicParameters();

                // Unlike LoadDataDetail, the mapping here depends on the request's hCommID rather
                // than the login CommID.
                if (dr["hCommID"].ToString() != "")
                {
                    //获取所选待遇对应的物业公司待遇
                    TbHSPRCostItem itemFilter = new TbHSPRCostItem();
                    itemFilter.SQLEx = " and CostID in(" + ToSqlInList(CorpCostIDs) + ") ";
                    DataTable itemTb = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_CostItem_Base_Filter(ref itemFilter);
                    if (itemTb.Rows.Count > 0)
                    {
                        string Ids = "";
                        foreach (DataRow drI in itemTb.Rows)
                        {
                            Ids += drI["CorpCostID"].ToString() + ",";
                        }
                        Ids = Ids.Substring(0, Ids.Length - 1);
                        CorpCostIDs = Ids;
                    }
                }


                string Wyyt = "";
                string PropertyType = "";
                string KfMain = "";
                string CommStatu = "";
                string SfType = "";
                string Pjdj = "";
                string Jgsc = "";
                string ServiesType = "";

                // Each optional filter stays empty unless the request gives a non-empty value. An
                // empty filter adds no condition below.
                if (!string.IsNullOrEmpty(dr["Wyyt"].ToString()))
                {
                    Wyyt = dr["Wyyt"].ToString();
                }
                if (!string.IsNullOrEmpty(dr["PropertyType"].ToString()))
                {
                    PropertyType = dr["PropertyType"].ToString();
                }
                if (!string.IsNullOrEmpty(dr["KfMain"].ToString()))
                {
                    KfMain = dr["KfMain"].ToString();
                }
                if (!string.IsNullOrEmpty(dr["CommStatu"].ToString()))
                {
                    CommStatu = dr["CommStatu"].ToString();
                }
                if (!string.IsNullOrEmpty(dr["SfType"].ToString()))
                {
                    SfType = dr["SfType"].ToString();
                }
                if (!string.IsNullOrEmpty(dr["ServiesType"].ToString()))
                {
                    ServiesType = dr["ServiesType"].ToString();
                }
                if (!string.IsNullOrEmpty(dr["Pjdj"].ToString()))
                {
                    Pjdj = dr["Pjdj"].ToString();
                }

                if (!string.IsNullOrEmpty(dr["Jgsc"].ToString()))
                {
                    Jgsc = dr["Jgsc"].ToString();
                }



                // The request's CommIDs always restrict the communities, whatever other filters
                // are set.
                string _sql = " and a.CommID in(" + ToSqlInList(dr["CommIDs"].ToString()) + ")";


                if (KfMain != "")
                {
                    // The first character is dropped before splitting, so ",A,B" yields 'A','B'.
                    // Wyyt, ServiesType, CommStatu and SfType are split without this trim.
                    KfMain = KfMain.Substring(1, KfMain.Length - 1);
                    string _Kfsql = "";
                    for (int i = 0; i < KfMain.Split(',').Length; i++)
                    {
                        _Kfsql += "'" + KfMain.Split(',')[i].Replace("'", "''") + "',";
                    }
                    _Kfsql = _Kfsql.Substring(0, _Kfsql.Length - 1);
                    _sql += " and b.DevelopmentSubject  in(" + _Kfsql + ")";
                }


                // Each list filter quotes its items, doubles single quotes, and adds an IN
                // condition on one BasicInfo column.
                if (Wyyt != "")
                {
                    string _Kfsql = "";
                    for (int i = 0; i < Wyyt.Split(',').Length; i++)
                    {
                        _Kfsql += "'" + Wyyt.Split(',')[i].Replace("'", "''") + "',";
                    }
                    _Kfsql = _Kfsql.Substring(0, _Kfsql.Length - 1);
                    _sql += " and b.PropertyForm  in(" + _Kfsql + ")";
                }

                if (ServiesType != "")
                {
                    string _Kfsql = "";
                    for (int i = 0; i < ServiesType.Split(',').Length; i++)
                    {
                        _Kfsql += "'" + ServiesType.Split(',')[i].Replace("'", "''") + "',";
                    }
                    _Kfsql = _Kfsql.Substring(0, _Kfsql.Length - 1);
                    _sql += " and b.SalesFieldService  in(" + _Kfsql + ")";
                }

                if (CommStatu != "")
                {
                    string _Kfsql = "";
                    for (int i = 0; i < CommStatu.Split(',').Length; i++)
                    {
                        _Kfsql += "'" + CommStatu.Split(',')[i].Replace("'", "''") + "',";
                    }
                    _Kfsql = _Kfsql.Substring(0, _Kfsql.Length - 1);
                    _sql += " and b.StateProperty  in(" + _Kfsql + ")";
                }

                if (SfType != "")
                {
                    string _Kfsql = "";
                    for (int i = 0; i < SfType.Split(',').Length; i++)
                    {
                        _Kfsql += "'" + SfType.Split(',')[i].Replace("'", "''") + "',";
                    }
                    _Kfsql = _Kfsql.Substring(0, _Kfsql.Length - 1);
                    _sql += " and b.ConventionalCharges   in(" + _Kfsql + ")";
                }

                if (Pjdj != "")
                {
                    string _Kfsql = "";

                    // After the first character is dropped, each "low-high" item becomes a range
                    // test on HousePrice or CommercialPrice. For example, ",0-5000" gives
                    // (HousePrice >= '0' and < '5000') or the same test on CommercialPrice. An
                    // item without '-' throws at index [1].
                    Pjdj = Pjdj.Substring(1, Pjdj.Length - 1);
                    for (int i = 0; i < Pjdj.Split(',').Length; i++)
                    {
                        string a1 = Pjdj.Split(',')[i].Split('-')[0].Replace("'", "''");
                        string b1 = Pjdj.Split(',')[i].Split('-')[1].Replace("'", "''");
                        _Kfsql += "(b.HousePrice >= '" + a1 + "' and b.HousePrice < '" + b1 + "') or (b.CommercialPrice >= '" + a1 + "' and b.CommercialPrice < '" + b1 + "') or";
                    }
                    // Removes the final " or" (three characters) left by the loop.
                    _Kfsql = _Kfsql.Substring(0, _Kfsql.Length - 3);
                    _sql += " and (" + _Kfsql + ") ";
                }
                if (Jgsc != "")
                {
                    string _Kfsql = "";

                    // Ranges here count whole years from ActualProperty to now. For example,
                    // ",0-3" keeps communities with 0 to 2 years.
                    Jgsc = Jgsc.Substring(1, Jgsc.Length - 1);
                    for (int i = 0; i < Jgsc.Split(',').Length; i++)
                    {
                        string a1 = Jgsc.Split(',')[i].Split('-')[0].Replace("'", "''");
                        string b1 = Jgsc.Split(',')[i].Split('-')[1].Replace("'", "''");
                        _Kfsql += "(DATEDIFF(year,ActualProperty,getdate())  >= '" + a1 + "' and DATEDIFF(year,ActualProperty,getdate())  < '" + b1 + "' ) or";
                    }
                    _Kfsql = _Kfsql.Substring(0, _Kfsql.Length - 3);
                    _sql += " and  (" + _Kfsql + ")";
                }


                string CommIDs = "";
                // Any b.* condition rejects communities with no BasicInfo row, because NULL fails
                // both IN and range tests.
                DataTable dtComm = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Read).Query(@"SELECT  A.CommID FROM Tb_HSPR_Community as a  left join HM_wygl_new_1853.dbo.Tb_HSPR_BasicInfo b on a.CommId =  b.CommId   WHERE 1>0" + _sql).Tables[0];
                // When no community matches, CommIDs stays empty and an empty list is passed on.
                if (dtComm.Rows.Count > 0)
                {
                    foreach (DataRow dr1 in dtComm.Rows)
                    {
                        CommIDs += dr1["CommID"].ToString() + ",";
                    }
                    CommIDs = CommIDs.Substring(0, CommIDs.Length - 1);
                }



                // The request's StartDate is sent as @StaticDate. PropertyType is used only here
                // and not in the community query.
                string execSql = @"exec Proc_HSPR_FeesCommissCorpPropertyChargeRate_BRATAREN_New @UserCode='" + Bp.LoginUserCode + @"',@CommIDs='" + CommIDs.Replace("'", "''") + @"',@CorpCostIDs='" + CorpCostIDs.Replace("'", "''") + @"',@CorpStanIDs='" + dr["CorpStanIDs"].ToString().Replace("'", "''") + @"',@StaticDate='" + dr["StartDate"].ToString().Replace("'", "''") + @"',@ResultType='" + dr["ResultType"].ToString().Replace("'", "''") + "', @BuildType = '" + dr["BuildType"].ToString().Replace("'", "''") + @"',@SelResult='" + dr["SelResult"].ToString().Replace("'", "''") + @"',@PropertyType='" + PropertyType.Replace("'", "''") + @"' ";



                dp = new DynamicParameters();
                dp.Add("@UserCode", Bp.LoginUserCode);
                dp.Add("@ReportName", "物业服务费应收收入及收缴率(新)");
                dp.Add("@ExecuteSQL", execSql);

                // Begins the job under the report name with a 120-second timeout. Tb_Task is not
                // updated in this method.
                Conn.Execute("Proc_Job_Begin", dp, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// Quotes each comma-separated item without trimming, so "1, 2" gives "'1',' 2'" and an
        /// empty input gives "''".
        /// </summary>
        private static string ToSqlInList(string values)
        {
            return string.Join(",", values.Split(',').Select(v => "'" + v.Replace("'", "''") + "'"));
        }

        /// <summary>
        /// Uses the same user, CommID, organ and function key that StartCorpTask writes, and
        /// returns the KeyName/ValueStr pairs as JSON.
        /// </summary>
        private string LoadLineUpParameter(System.Data.DataTable Data)
        {
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("select KeyName,ValueStr from Tb_Sys_LineUpParameter where UserCode='" + Bp.LoginUserCode + "' and CommID=" + Bp.LoginCommID + " and OgrinCode='" + Bp.LoginOrganCode + "' and FunctionName='FeesCommissCorpPropertyChargeRate_BRATAREN_New' ").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }
    }
}
