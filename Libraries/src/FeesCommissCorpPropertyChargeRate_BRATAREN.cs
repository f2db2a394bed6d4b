/*
 * Serves a report of property service fee receivables and collection rates, working from
 * parameters in the first row of the table passed to Operate, which picks a handler by operation
 * name. StartCorpTask saves the request's columns to Tb_Sys_LineUpParameter and inserts or resets
 * one Tb_Task row per user and report name, storing in SqlEx a Proc_Job_Begin statement built by
 * ExecuteCorpStatStr. TakeCorpProgress reads that task row back and LoadLineUpParameter reads the
 * saved parameters back. LoadCorpData pages the summary table, and LoadDataDetail,
 * LoadDataDetailSum and LoadCorpDataDetail page or total detail rows. Every read is filtered by
 * the login user code, which keeps one user's rows apart from another's. CheckIdList throws on any
 * non-integer item in a comma list before that list is placed into SQL text.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Model;
using BusinessRule;
using System.Security.Cryptography;
using ELBELIA.DBUtility;
using DBComTables;
using Model;
using System.Text;
using Dapper;
using System.Web.UI;
using System.Web.Script.Serialization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using Common;
using System.Transactions;
using DBComTables.Common;
using ELBELIA.Model.Task;
using System.Linq.Expressions;
using ICSharpCode.SharpZipLib.Zip;
using NPOI.SS.UserModel;
using Font = System.Drawing.Font;
using DapperExtensions;
using DBComTables.Charges;



namespace Libraries
{
    /// <summary>
    /// Report handler that inherits PubInfo and overrides Operate; the login user, organ, community
    /// and connection strings all come from Bp.
    /// </summary>
    public class FeesCommissCorpPropertyChargeRate_BRATAREN : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            // An OpType that matches no case leaves this empty string as the result.
            string strResult = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ds1 = new DataSet();
            // Data must hold at least one row, or this line throws before any operation is
            // dispatched.
            DataRow _Row = Data.Rows[0];
            StringBuilder strPara = new StringBuilder();
            switch (OpType)
            {
                case "TakeCorpProgress":
                    strResult = TakeCorpProgress(Data);
                    break;
                case "LoadCorpData":
                    strResult = LoadCorpData(Data);
                    break;
                case "LoadCorpDataDetail":
                    strResult = LoadCorpDataDetail(Data);
                    break;
                case "StartCorpTask":
                    strResult = StartCorpTask(Data);
                    break;
                case "LoadDataDetail":
                    strResult = LoadDataDetail(Data);
                    break;
                case "LoadDataDetailSum":
                    strResult = LoadDataDetailSum(Data);
                    break;
                case "LoadLineUpParameter":
                    strResult = LoadLineUpParameter(Data);
                    break;
            }
            return strResult;
        }



        /// <summary>
        /// 加载集团数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadCorpData(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow _Row = Data.Rows[0];

            // A value of "-1" replaces the filter with a condition that is always false, so the
            // grid comes back empty, no procedure runs and LoginExcelSQL keeps its earlier value.
            string hiIsSQLData = _Row["hiIsSQLData"].ToString();
            // The user code is the base filter, and every later condition is appended with AND.
            string sqlWhere = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  ";
            if (hiIsSQLData == "-1")
            {
                sqlWhere = " and 1<0";
            }
            else
            {
                using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                {
                    DynamicParameters parameter = new DynamicParameters();
                    parameter.Add("@UserCode", Bp.LoginUserCode);

                    // Runs this procedure with the user code and a 120-second timeout before the
                    // page read, so the read below sees the table as the procedure leaves it.
                    conn.Execute("Proc_HSPR_FeesCommissCorpPropertyChargeRate_Brataren_End", parameter, null, 120, CommandType.StoredProcedure);

                }

                // Organ code "01" adds only the requested ViewType. Any other organ is filtered by
                // community id or by its own OrganCode.
                if (Bp.LoginOrganCode != "01")//集团账号不增加条件
                {
                    // A positive community id forces ViewType 'Comm' and ignores the requested
                    // view. Zero or a non-numeric id uses the requested view and the login organ
                    // code instead.
                    if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)//判断社区账号需要过滤"合计"数据
                    {
                        sqlWhere += " and ViewType = 'Comm'  ";
                    }
                    else
                    {
                        sqlWhere += " and ViewType = '" + _Row["ViewType"].ToString().Replace("'", "''") + "' and OrganCode='" + Bp.LoginOrganCode + "'  ";
                    }
                }
                else
                {
                    sqlWhere += " and ViewType = '" + _Row["ViewType"].ToString().Replace("'", "''") + "'  ";

                }
                // Any nonzero community id, even a negative one, also adds a CommID filter; for
                // example, LoginCommID "1024" appends " and CommID = '1024' ".
                if (AppGlobal.StrToInt(Bp.LoginCommID) != 0)
                {
                    sqlWhere += " and CommID  = '"+ Bp.LoginCommID + "' ";
                }
                // int.Parse throws if EndMonth is not an integer. EndMonth "6" keeps StatMonth 1
                // to 6, and rows with StatMonth 13 are kept whatever EndMonth is.
                sqlWhere += " and  ( StatMonth <= " + int.Parse(_Row["EndMonth"].ToString()) +"  or StatMonth= 13 )";
                // Stores the finished filter in Bp.LoginExcelSQL, so later readers of that
                // property apply the same conditions as this grid.
                Bp.LoginExcelSQL = sqlWhere;
            }

            // page and rows choose the page number and page size; rows are ordered by SortID and
            // keyed on IID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, sqlWhere.ToString(), Convert.ToInt32(_Row["page"]), Convert.ToInt32(_Row["rows"].ToString()),
                          "SortID", 0, "Tb_HSPR_FeesCommissCorpPropertyChargeRate_BRATAREN", "IID");

            string strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }


        /// <summary>
        /// 加载集团数据--物业管理费,房产税,契税
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadDataDetail(DataTable Data)
        {
            DataRow _Row = Data.Rows[0];
            string iid = _Row["IID"].ToString();
            string dataType = _Row["DataType"].ToString();
            string isActualSub = _Row["IsActualSub"].ToString();
            // Throws if any comma-separated item is not an integer; the list is later placed
            // inside an IN(...) clause.
            string CorpCostIDs = CheckIdList(_Row["CorpCostIDs"].ToString());
            int pageCount, recordCount;

            // For a community login, each requested CostID is swapped for the CorpCostID of its
            // cost item. If the lookup finds no rows, the list passes through unchanged.
            if (AppGlobal.StrToInt(Bp.LoginCommID) != 0)
            {
                TbHSPRCostItem item = new TbHSPRCostItem();
                item.SQLEx = " and CostID in(" + CorpCostIDs + ") ";
                DataTable filterDt = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_CostItem_Base_Filter(ref item);
                if (filterDt.Rows.Count > 0)
                {
                    string costIds = "";
                    foreach (DataRow row in filterDt.Rows)
                    {
                        costIds += row["CorpCostID"].ToString() + ",";
                    }
                    // Rows.Count > 0 guarantees at least one trailing comma to drop; for example,
                    // rows with CorpCostID 3 and 7 give "3,7," and then "3,7".
                    costIds = costIds.Substring(0, costIds.Length - 1);
                    CorpCostIDs = costIds;
                }
            }

            // Dapper opens this closed connection for the Execute call and closes it afterwards.
            var o = new SqlConnection(Bp.LoginSQLRpConnStr);
            // Only "1" refills the user's detail table. Any other value pages whatever an earlier
            // call left there for this user.
            if (_Row["hiIsSQLData"].ToString() == "1")
            {
                var r = new DynamicParameters();
                r.Add("@CommID", Bp.LoginCommID);
                r.Add("@UserCode", Bp.LoginUserCode);
                r.Add("@IID", iid);
                r.Add("@CorpCostIDs", CorpCostIDs);
                r.Add("@DataType", dataType);
                r.Add("@IsActualSub", isActualSub);
                // The procedure gets community, user, summary row IID, mapped cost ids, data type
                // and the actual-sub flag, with a 60-second timeout.
                o.Execute("Proc_HSPR_FeesCommissCorpPropertyChargeRateDetail_BRATAREN_Init", r, null, 60,
                CommandType.StoredProcedure);
            }

            // Reads only rows tagged with the login user code, ordered by FeesDueDate, so the
            // result depends on the last Init run for that user.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, " and UserCode = '" + Bp.LoginUserCode + "' ", Convert.ToInt32(_Row["page"]), Convert.ToInt32(_Row["rows"].ToString()),
                         "FeesDueDate", 0, "Tb_HSPR_FeesCommissCorpPropertyChargeRateDetail_BRATAREN", "IID");


            string strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }
        /// <summary>
        /// 加载集团数据--求和
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadDataDetailSum(DataTable Data)
        {
            int pageCount, recordCount;
            // Sums DealAmount over all of the user's detail rows, not just one page; Data is not
            // read. Page 1 of size 1 returns the single aggregate row, and with no rows SQL SUM
            // yields NULL.
            DataSet ds = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, 1, 1, "DealAmount", 0, "select sum(DealAmount) as DealAmount from Tb_HSPR_FeesCommissCorpPropertyChargeRateDetail_BRATAREN where 1=1 and UserCode = '" + Bp.LoginUserCode + "'", "DealAmount");
            string strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }

        /// <summary>
        /// 加载集团数据--物业服务费
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadCorpDataDetail(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow _Row = Data.Rows[0];
            // Quotes are doubled so the user code stays inside its string literal.
            string sqlWhere = " AND UserCode='" + Bp.LoginUserCode.ToString().Replace("'", "''") + "'";
            // Prefix match with LIKE: OrganCode "0102" also matches child codes such as "010201".
            sqlWhere += " and OrganCode like '" + _Row["OrganCode"].ToString().Replace("'", "''") + "%'";

            // Year and Month go through int.Parse, so non-numeric input throws before the query
            // runs.
            sqlWhere += " and [Year] = " + int.Parse(_Row["Year"].ToString());

            sqlWhere += "   and [Month] = " + int.Parse(_Row["Month"].ToString());
            // Only rows whose HousingType equals this fixed literal are returned.
            sqlWhere += " and HousingType = '综合' ";
            // Reads from the filter view rather than a table, paged and ordered by SortID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, sqlWhere.ToString(), Convert.ToInt32(_Row["page"]), Convert.ToInt32(_Row["rows"].ToString()),
                          "SortID", 0, "View_HSPR_FeesCommissCorpChargeRateDetail_BRATAREN_Filter", "IID");

            string strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }


        /// <summary>
        /// 开始集团统计
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string StartCorpTask(DataTable Data)
        {
            DataRow _Row = Data.Rows[0];
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "物业服务费应收收入及收缴率";
            model.MessageInfo = "请稍后,正在进入报表统计通道...";
            // The job statement is built now, and this step runs the community lookup queries in
            // ExecuteCorpStatStr.
            model.SqlEx = ExecuteCorpStatStr(Data);
            // Progress starts at Curr 0 against Amount 100; TakeCorpProgress returns these columns
            // as they are stored.
            model.Amount = 100;
            model.Curr = 0;
            // Clears this user's earlier saved parameters for this function, scoped by user,
            // community, organ (OgrinCode) and function name, so the inserts below replace them
            // rather than add to them.
            new DbHelperSQLP(Bp.LoginSQLRpConnStr).ExecuteSql("delete Tb_Sys_LineUpParameter where UserCode='" + Bp.LoginUserCode + "' and CommID=" + Bp.LoginCommID.ToString() + " and OgrinCode='" + Bp.LoginOrganCode.ToString() + "' and FunctionName='FeesCommissCorpPropertyChargeRate_BRATAREN' ");
            // Saves each request column as a KeyName/ValueStr pair taken from the first row.
            // Columns named METHOD, CLASS or COMMAND, in any letter case, are skipped.
            for (int n = 0; n < Data.Columns.Count; n++)
            {
                if (Data.Columns[n].ColumnName.ToUpper() == "METHOD" || Data.Columns[n].ColumnName.ToUpper() == "CLASS" || Data.Columns[n].ColumnName.ToUpper() == "COMMAND")
                { }
                else
                {
                    string sql = " insert into Tb_Sys_LineUpParameter(IID,OgrinCode,CommID,FunctionName,UserCode,KeyName,ValueStr) ";
                    sql += " values(newid(),'" + Bp.LoginOrganCode.ToString() + "'," + Bp.LoginCommID.ToString() + ",'FeesCommissCorpPropertyChargeRate_BRATAREN'";
                    sql += " ,'" + Bp.LoginUserCode + "','" + Data.Columns[n].ColumnName.ToString().Replace("'", "''") + "','" + Data.Rows[0][n].ToString().Replace("'", "''") + "')";
                    new DbHelperSQLP(Bp.LoginSQLRpConnStr).ExecuteSql(sql);
                }
            }
            // The organ matching TypeRule.GardaLio.BlocCode gets PipeCode 2 and every other organ
            // gets 1; the update branch below repeats this rule.
            if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
            {
                model.PipeCode = 2;
            }
            else
            {
                model.PipeCode = 1;
            }
            var o = new SqlConnection(Bp.LoginSQLRpConnStr);
            string json = "true";
            // Tasks are keyed by user code plus the fixed report name, so each user has one task
            // row that is reused across runs.
            DataTable oldDt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            // With no existing row, the new model with a fresh Guid is inserted. Otherwise the
            // first row's Id is reused and only its state fields are reset.
            if (!(oldDt.Rows.Count > 0))
            {
                o.Insert<Tb_Task>(model);
            }
            else
            {
                string SQL = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task dbModel = o.Query<Tb_Task>(SQL, new { Id = oldDt.Rows[0]["Id"].ToString() }, null, true).SingleOrDefault();
                // Resets progress, completion and delete flags, the job statement, start time,
                // pipe code and message, so the old row looks like a freshly queued task.
                dbModel.Curr = 0;
                dbModel.IsComplete = 0;
                dbModel.SqlEx = ExecuteCorpStatStr(Data);
                dbModel.StartDate = DateTime.Now;
                dbModel.IsDelete = 0;
                if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
                {
                    dbModel.PipeCode = 2;
                }
                else
                {
                    dbModel.PipeCode = 1;
                }
                dbModel.MessageInfo = "请稍后,正在进入报表统计通道...";
                o.Update<Tb_Task>(dbModel);
            }

            // Returns "true" whenever no exception was raised; it does not reflect whether the job
            // ran.
            return json;
        }

        /// <summary>
        /// 获取集团统计进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string TakeCorpProgress(DataTable Data)
        {
            // Only UserCode and TaskName of this model feed the query below.
            DataRow _Row = Data.Rows[0];
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "物业服务费应收收入及收缴率";
            DataTable oldDt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            // Returns every Tb_Task row for this user and report name; there are no rows if
            // StartCorpTask has never run for the user.
            string json = JSONHelper.FromDataTable(oldDt);

            return json;
        }

        /// <summary>
        /// Builds the same procedure call as ExecuteCorpStatStr but executes it at once, first
        /// through the _begin procedure with the call text and then the _RunJob procedure, both
        /// keyed by user code.
        /// </summary>
        private void ExecuteCorpStat(DataTable Data)
        {
            DataRow _Row = Data.Rows[0];
            string CorpCostIDs = CheckIdList(_Row["CorpCostIDs"].ToString());
            string EndMonth = _Row["EndMonth"].ToString();
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters parameter = new DynamicParameters();

                // Cost-id mapping here depends on a non-empty hCommID in the request, not on the
                // login community id that LoadDataDetail checks.
                if (_Row["hCommID"].ToString() != "")
                {
                    TbHSPRCostItem item = new TbHSPRCostItem();
                    item.SQLEx = " and CostID in(" + CorpCostIDs + ") ";
                    DataTable filterDt = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_CostItem_Base_Filter(ref item);
                    if (filterDt.Rows.Count > 0)
                    {
                        string costIds = "";
                        foreach (DataRow row in filterDt.Rows)
                        {
                            costIds += row["CorpCostID"].ToString() + ",";
                        }
                        costIds = costIds.Substring(0, costIds.Length - 1);
                        CorpCostIDs = costIds;
                    }
                }

                // Each optional filter stays empty unless its column has text, and an empty filter
                // adds no condition below.
                string wyytform = "";//物业与态
                string propertyform = "";//物业类型

                string kfmainform = "";//开发类型
                string commstatu = "";//小区状态
                string sftype = "";//收费类型
                string serviestype = "";//服务类型
                string pjdj = "";//均价单价
                string jgsc ="";//竣工时长
                if (!String.IsNullOrEmpty(_Row["Wyyt"].ToString())) 
                {
                    wyytform = _Row["Wyyt"].ToString().Replace("'", "''");
                }
                if (!String.IsNullOrEmpty(_Row["PropertyType"].ToString()))
                {
                    propertyform = _Row["PropertyType"].ToString().Replace("'", "''");
                }
                if (!String.IsNullOrEmpty(_Row["KfMain"].ToString()))
                {
                    kfmainform = _Row["KfMain"].ToString().Replace("'", "''");
                }
                if (!String.IsNullOrEmpty(_Row["CommStatu"].ToString()))
                {
                    commstatu = _Row["CommStatu"].ToString().Replace("'", "''");
                }
                if (!String.IsNullOrEmpty(_Row["SfType"].ToString()))
                {
                    sftype = _Row["SfType"].ToString().Replace("'", "''");
                }
                if (!String.IsNullOrEmpty(_Row["ServiesType"].ToString()))
                {
                    serviestype = _Row["ServiesType"].ToString().Replace("'", "''");
                }
                if (!String.IsNullOrEmpty(_Row["Pjdj"].ToString()))
                {
                    pjdj = _Row["Pjdj"].ToString().Replace("'", "''");
                }

                if (!String.IsNullOrEmpty(_Row["Jgsc"].ToString()))
                {
                    jgsc = _Row["Jgsc"].ToString().Replace("'", "''");
                }
                // Starts from the requested community ids, and each non-empty filter then narrows
                // them against Tb_HSPR_BasicInfo through the left join alias b.
                string searchcondition = " and a.CommID in(" + CheckIdList(_Row["CommIDs"].ToString()) + ")";
                if (kfmainform != "")
                {
                    searchcondition += " and b.DevelopmentSubject  = '" +kfmainform+"'";
                }
                if (wyytform != "")
                {
                    searchcondition += " and b.PropertyForm  = '" + wyytform + "'";
                }
                if (serviestype != "")
                {
                    searchcondition += " and b.SalesFieldService  = '" + serviestype + "'";
                }
                if (commstatu != "")
                {
                    searchcondition += " and b.StateProperty  = '" + commstatu + "'";
                }
                if (sftype != "")
                {
                    searchcondition += " and b.ConventionalCharges  = '" + sftype + "'";
                }
                // Pjdj is "start-end" split on '-': "5000-8000" keeps communities whose HousePrice
                // or CommercialPrice is at least 5000 and below 8000. A value without '-' throws
                // IndexOutOfRangeException.
                if (pjdj != "")
                {
                    string start = pjdj.Split('-')[0];
                    string end = pjdj.Split('-')[1];
                    searchcondition += " and ((b.HousePrice >= '" + start + "' and b.HousePrice < '" +end+ "') or (b.CommercialPrice >= '" + start + "' and b.CommercialPrice < '" + end + "')) ";
                }
                // Jgsc uses the same "start-end" form on whole years since ActualProperty, and
                // DATEDIFF(year) counts calendar year boundaries crossed. "0-5" keeps results from
                // 0 through 4.
                if (jgsc != "")
                {
                    string start = jgsc.Split('-')[0];
                    string end = jgsc.Split('-')[1];
                    searchcondition += " and DATEDIFF(year,ActualProperty,getdate())  >= '" +start+ "' and DATEDIFF(year,ActualProperty,getdate())  < '" +end+ "' ";
                }
                string commrecomm = "";
                // The community query runs on the read connection, joining the database named by
                // PubConstant.DbName_Hm_wygl_new_1853. If nothing matches, commrecomm stays "" and
                // the procedure receives @CommIDs=''.
                DataTable dt = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Read).Query("SELECT  A.CommID FROM Tb_HSPR_Community as a  left join "+PubConstant.DbName_Hm_wygl_new_1853+".dbo.Tb_HSPR_BasicInfo b on a.CommId =  b.CommId   WHERE 1>0" + searchcondition).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        commrecomm += dr["CommID"].ToString() + ",";
                    }
                    commrecomm = commrecomm.Substring(0, commrecomm.Length - 1);  
                }

                // This exec text uses the filtered community list and mapped cost ids; the other
                // values come from the request with quotes doubled.
                string sql = "exec Proc_HSPR_FeesCommissCorpPropertyChargeRate_Brataren_ForJob @UserCode='" + Bp.LoginUserCode + "',@CommIDs='" + commrecomm + "',@CorpCostIDs='" + CorpCostIDs + "',@CorpStanIDs='" + _Row["CorpStanIDs"].ToString().Replace("'", "''") + "',@StaticDate='" + _Row["StartDate"].ToString().Replace("'", "''") + "',@ResultType='" + _Row["ResultType"].ToString().Replace("'", "''") + "', @BuildType = '" + _Row["BuildType"].ToString().Replace("'", "''") + "',@SelResult='" + _Row["SelResult"].ToString().Replace("'", "''") + "' ,@EndMonth='" + _Row["EndMonth"].ToString().Replace("'", "''") + "',@PropertyType='" + propertyform + "' ";
                parameter = new DynamicParameters();
                parameter.Add("@UserCode", Bp.LoginUserCode);
                parameter.Add("@ReportName", "物业服务费应收收入及收缴率");
                parameter.Add("@ExecuteSQL", sql);
                // _begin receives the exec text as @ExecuteSQL and must run before _RunJob, which
                // gets only the user code.
                conn.Execute("Proc_HSPR_FeesCommissCorpPropertyChargeRate_Brataren_begin", parameter, null, 120,
                CommandType.StoredProcedure);
                parameter = new DynamicParameters();
                parameter.Add("@UserCode", Bp.LoginUserCode);
                conn.Execute("Proc_HSPR_FeesCommissCorpPropertyChargeRate_Brataren_RunJob", parameter, null, 120,
                CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// Repeats the community filtering in ExecuteCorpStat but only returns a Proc_Job_Begin
        /// statement, which StartCorpTask stores in Tb_Task.SqlEx; nothing here executes the
        /// report.
        /// </summary>
        private string ExecuteCorpStatStr(DataTable Data)
        {
            DataRow _Row = Data.Rows[0];
            string strRet = "";
            string CorpCostIDs = CheckIdList(_Row["CorpCostIDs"].ToString());
            string EndMonth = _Row["EndMonth"].ToString();
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters parameter = new DynamicParameters();

                // Same hCommID-gated swap of CostIDs for CorpCostIDs as in ExecuteCorpStat.
                if (_Row["hCommID"].ToString() != "")
                {
                    TbHSPRCostItem item = new TbHSPRCostItem();
                    item.SQLEx = " and CostID in(" + CorpCostIDs + ") ";
                    DataTable filterDt = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_CostItem_Base_Filter(ref item);
                    if (filterDt.Rows.Count > 0)
                    {
                        string costIds = "";
                        foreach (DataRow row in filterDt.Rows)
                        {
                            costIds += row["CorpCostID"].ToString() + ",";
                        }
                        costIds = costIds.Substring(0, costIds.Length - 1);
                        CorpCostIDs = costIds;
                    }
                }



                string wyytform = "";
                string propertyform = "";
                string kfmainform = "";
                string commstatu = "";
                string sftype = "";
                string serviestype = "";
                string pjdj = "";
                string jgsc="";
                if (!String.IsNullOrEmpty(_Row["Wyyt"].ToString()))
                {
                    wyytform = _Row["Wyyt"].ToString().Replace("'", "''");
                }
                if (!String.IsNullOrEmpty(_Row["PropertyType"].ToString()))
                {
                    propertyform = _Row["PropertyType"].ToString().Replace("'", "''");
                }
                if (!String.IsNullOrEmpty(_Row["KfMain"].ToString()))
                {
                    kfmainform = _Row["KfMain"].ToString().Replace("'", "''");
                }
                if (!String.IsNullOrEmpty(_Row["CommStatu"].ToString()))
                {
                    commstatu = _Row["CommStatu"].ToString().Replace("'", "''");
                }
                if (!String.IsNullOrEmpty(_Row["SfType"].ToString()))
                {
                    sftype = _Row["SfType"].ToString().Replace("'", "''");
                }
                if (!String.IsNullOrEmpty(_Row["ServiesType"].ToString()))
                {
                    serviestype = _Row["ServiesType"].ToString().Replace("'", "''");
                }
                if (!String.IsNullOrEmpty(_Row["Pjdj"].ToString()))
                {
                    pjdj = _Row["Pjdj"].ToString().Replace("'", "''");
                }

                if (!String.IsNullOrEmpty(_Row["Jgsc"].ToString()))
                {
                    jgsc = _Row["Jgsc"].ToString().Replace("'", "''");
                }
                // The filter chain below matches ExecuteCorpStat step for step, so any change to
                // one should be made in both.
                string searchcondition = " and a.CommID in(" + CheckIdList(_Row["CommIDs"].ToString()) + ")";
                if (kfmainform != "")
                {
                    searchcondition += " and b.DevelopmentSubject  = '" + kfmainform + "'";
                }
                if (wyytform != "")
                {
                    searchcondition += " and b.PropertyForm  = '" + wyytform + "'";
                }
                if (serviestype != "")
                {
                    searchcondition += " and b.SalesFieldService  = '" + serviestype + "'";
                }
                if (commstatu != "")
                {
                    searchcondition += " and b.StateProperty  = '" + commstatu + "'";
                }
                if (sftype != "")
                {
                    searchcondition += " and b.ConventionalCharges  = '" + sftype + "'";
                }
                if (pjdj != "")
                {
                    string start = pjdj.Split('-')[0];
                    string end = pjdj.Split('-')[1];
                    searchcondition += " and ((b.HousePrice >= '" + start + "' and b.HousePrice < '" + end + "') or (b.CommercialPrice >= '" + start + "' and b.CommercialPrice < '" + end + "')) ";
                }
                if (jgsc != "")
                {
                    string start = jgsc.Split('-')[0];
                    string end = jgsc.Split('-')[1];
                    searchcondition += " and DATEDIFF(year,ActualProperty,getdate())  >= '" + start + "' and DATEDIFF(year,ActualProperty,getdate())  < '" + end + "' ";
                }
                string commrecomm = "";
                // Comma-joined community ids from this query become @CommIDs, and no match leaves
                // the list empty.
                DataTable dt = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Read).Query("SELECT  A.CommID FROM Tb_HSPR_Community as a  left join "+PubConstant.DbName_Hm_wygl_new_1853 + ".dbo.Tb_HSPR_BasicInfo b on a.CommId =  b.CommId   WHERE 1>0" + searchcondition).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        commrecomm += dr["CommID"].ToString() + ",";
                    }
                    commrecomm = commrecomm.Substring(0, commrecomm.Length - 1);
                }
                string sql = "exec Proc_HSPR_FeesCommissCorpPropertyChargeRate_Brataren_ForJob @UserCode='" + Bp.LoginUserCode + "',@CommIDs='" + commrecomm + "',@CorpCostIDs='" + CorpCostIDs + "',@CorpStanIDs='" + _Row["CorpStanIDs"].ToString().Replace("'", "''") + "',@StaticDate='" + _Row["StartDate"].ToString().Replace("'", "''") + "',@ResultType='" + _Row["ResultType"].ToString().Replace("'", "''") + "', @BuildType = '" + _Row["BuildType"].ToString().Replace("'", "''") + "',@SelResult='" + _Row["SelResult"].ToString().Replace("'", "''") + "' ,@EndMonth='" + _Row["EndMonth"].ToString().Replace("'", "''") + "',@PropertyType='" + propertyform + "' ";
                // The inner exec text passes through BaseFun.ToJobSql before it sits between the
                // quotes of @ExecuteSQL; the text it produces is what ends up in SqlEx.
                sql = BaseFun.ToJobSql(sql);
                // The report name here must equal the TaskName used by StartCorpTask and
                // TakeCorpProgress.
                strRet = " exec Proc_Job_Begin @UserCode='" + Bp.LoginUserCode + "',@ReportName='物业服务费应收收入及收缴率',@ExecuteSQL='" + sql + "' ";
                return strRet;
            }

        }

        private string LoadLineUpParameter(DataTable Data)
        {
            // Returns the KeyName/ValueStr pairs StartCorpTask saved under the same user,
            // community, organ and function name.
            DataTable dtPar = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("select KeyName,ValueStr from Tb_Sys_LineUpParameter where UserCode='" + Bp.LoginUserCode + "' and CommID=" + Bp.LoginCommID.ToString() + " and OgrinCode='" + Bp.LoginOrganCode.ToString() + "' and FunctionName='FeesCommissCorpPropertyChargeRate_BRATAREN' ").Tables[0];
            return JSONHelper.FromDataTable(dtPar);
        }

        private static string CheckIdList(string ids)
        {
            // Blank items are skipped and each other trimmed item must parse as a long. A
            // non-numeric item throws FormatException and one out of range throws
            // OverflowException.
            foreach (string id in ids.Split(','))
            {
                if (id.Trim() != "")
                {
                    long.Parse(id.Trim());
                }
            }
            // Returns the input unchanged: "3, 7,," passes and comes back as "3, 7,,", while "3,a"
            // throws.
            return ids;
        }
    }
}
