/*
 * Serves a property-fee receivable and collection-rate report by dispatching operation names to
 * handlers. StartCorpTask creates or resets the user's Tb_Task row. It then has ExecuteCorpStat
 * narrow the requested communities with the page's filters and register an exec of the _ForJob
 * procedure through Proc_Job_Begin. TakeCorpProgress returns that task row for polling.
 * LoadCorpData calls the matching _End procedure and pages the user's result rows by organisation,
 * community and month. LoadCorpDataDetail, LoadDataDetail and LoadDataDetailSum page or total the
 * related detail data, with LoadDataDetail optionally rebuilding it first through an Init
 * procedure.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Text.RegularExpressions;
using Model;
using System.Web.UI.WebControls;
using System.Web.UI;
using DapperExtensions;
using ELBELIA.Model.Task;
using ELBELIA.DBUtility;
using Dapper;



namespace Libraries
{
    public class NewFeesCommissCorpPropertyChargeRate_BRATAREN : PubInfo
    {
        /// <summary>
        /// The first request row is read before dispatch, so an empty Data table throws; an
        /// unmatched OpType returns the empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string tmpStr = "";
            EasyUiTree tmpNode = new EasyUiTree();
            DataSet tmpDs = new DataSet();
            DataRow tmpDr = Data.Rows[0];
            StringBuilder tmpSb = new StringBuilder();
            switch (OpType)
            {
                case "TakeCorpProgress":
                    tmpStr = TakeCorpProgress(Data);
                    break;
                case "LoadCorpData":
                    tmpStr = LoadCorpData(Data);
                    break;
                case "LoadCorpDataDetail":
                    tmpStr = LoadCorpDataDetail(Data);
                    break;
                case "StartCorpTask":
                    tmpStr = StartCorpTask(Data);
                    break;
                case "LoadDataDetail":
                    tmpStr = LoadDataDetail(Data);
                    break;
                case "LoadDataDetailSum":
                    tmpStr = LoadDataDetailSum(Data);
                    break;
            }
            return tmpStr;
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal; null becomes the empty
        /// string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps only digits and commas so the list can be placed inside an IN (...) clause, e.g.
        /// "12, 15;x" becomes "12,15"; null becomes the empty string.
        /// </summary>
        private static string SqlIdList(string value)
        {
            return Regex.Replace(value ?? "", @"[^0-9,]", "");
        }


        /// <summary>
        /// hiIsSQLData "-1" yields an always-false filter and skips the _End procedure, so an empty
        /// grid is returned. Otherwise _End is executed for the user before the filter is built and
        /// stored on LoginExcelSQL. The result table is then paged by SortID on key IID.
        /// </summary>
        private string LoadCorpData(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow tmpDr = Data.Rows[0];

            string flagWhere = tmpDr["hiIsSQLData"].ToString();
            string tmpSQLExc = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  ";
            if (flagWhere == "-1")
            {
                tmpSQLExc = " and 1<0";
            }
            else
            {
                #region 调用存储过程方式
                using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                {
                    var parms = new DynamicParameters();
                    parms.Add("@UserCode", Bp.LoginUserCode,
                        direction: ParameterDirection.Input);
                    Conn.Execute("Proc_HSPR_FeesCommissCorpPropertyChargeRate_New_Brataren_End", parms,
                       commandType: CommandType.StoredProcedure, commandTimeout: 120);
                }
                #endregion
                // Organisation "01" sees every organisation, filtered only by the requested
                // ViewType. Another organisation with a positive login community is forced to
                // ViewType 'Comm'. Otherwise it gets the requested ViewType restricted to its own
                // OrganCode.
                if (Bp.LoginOrganCode != "01")
                {
                    if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
                    {
                        tmpSQLExc = tmpSQLExc + " and ViewType = 'Comm'  ";
                    }
                    else
                        tmpSQLExc = tmpSQLExc + " and ViewType = '" + SqlText(tmpDr["ViewType"].ToString()) + "' and OrganCode='" + Bp.LoginOrganCode + "'  ";
                }
                else
                {
                    tmpSQLExc = tmpSQLExc + " and ViewType = '" + SqlText(tmpDr["ViewType"].ToString()) + "'  ";
                }





                // Any nonzero community id also restricts rows to that CommID; this test uses != 0
                // while the ViewType test above uses > 0.
                if (AppGlobal.StrToInt(Bp.LoginCommID) != 0)
                {
                    tmpSQLExc = tmpSQLExc + " and CommID  = '" + Bp.LoginCommID + "' ";
                }
                // EndMonth passes through StrToInt so only a number reaches the SQL; EndMonth 6
                // keeps StatMonth values up to 6 plus every row with StatMonth 13.
                tmpSQLExc = tmpSQLExc + " and  ( StatMonth <= " + AppGlobal.StrToInt(tmpDr["EndMonth"].ToString()) + "  or StatMonth= 13 )";

                Bp.LoginExcelSQL = tmpSQLExc;
            }

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, tmpSQLExc.ToString(),
                Convert.ToInt32(tmpDr["page"]), Convert.ToInt32(tmpDr["rows"].ToString()), "SortID", 0, "Tb_HSPR_FeesCommissCorpPropertyChargeRate_New_BRATAREN", "IID");

            string tmpStr = JSONHelper.ToEasyUiGrid(ds);
            return tmpStr;
        }


        /// <summary>
        /// With a nonzero login community, the requested CorpCostIDs are first mapped to the
        /// CorpCostID values of the matching cost items, keeping the original list if nothing
        /// matches. hiIsSQLData "1" then runs the Init procedure with community, user, IID, cost
        /// ids, DataType and IsActualSub. Any other value skips the Init call and pages whatever
        /// detail rows the user already has.
        /// </summary>
        private string LoadDataDetail(DataTable Data)
        {
            DataRow tmpDr = Data.Rows[0];
            string strid = tmpDr["IID"].ToString();
            string strDataType = tmpDr["DataType"].ToString();
            string strIsActualSub = tmpDr["IsActualSub"].ToString();
            string costids = tmpDr["CorpCostIDs"].ToString();

            int pageCount;
            int recordCount;
            if (AppGlobal.StrToInt(Bp.LoginCommID) != 0)
            {
                DBComTables.Charges.TbHSPRCostItem entity = new DBComTables.Charges.TbHSPRCostItem();
                entity.SQLEx = " and CostID in(" + SqlIdList(costids) + ") ";
                DataTable dt = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_CostItem_Base_Filter(ref entity);
                if (dt.Rows.Count > 0)
                {
                    string tmpcostids = "";
                    foreach (DataRow tmpDr1 in dt.Rows)
                    {
                        tmpcostids = tmpcostids + tmpDr1["CorpCostID"].ToString() + ",";
                    }
                    // The loop has added at least one id, each followed by a comma; this strips
                    // the last comma, so "7,9," becomes "7,9".
                    tmpcostids = tmpcostids.Substring(0, tmpcostids.Length - 1);
                    costids = tmpcostids;
                }
            }


            IDbConnection Conns = new SqlConnection(Bp.LoginSQLRpConnStr);
            if (tmpDr["hiIsSQLData"].ToString() == "1")
            {


                #region 调用存储过程方式

                var Parms = new DynamicParameters();
                Parms.Add("@CommID", Bp.LoginCommID,
                      direction: ParameterDirection.Input);
                Parms.Add("@UserCode", Bp.LoginUserCode,
                       direction: ParameterDirection.Input);
                Parms.Add("@IID", strid,
                       direction: ParameterDirection.Input);
                Parms.Add("@CorpCostIDs", costids,
                      direction: ParameterDirection.Input);
                Parms.Add("@DataType", strDataType,
                      direction: ParameterDirection.Input);
                Parms.Add("@IsActualSub", strIsActualSub,
                      direction: ParameterDirection.Input);
                Conns.Execute(
                     "Proc_HSPR_FeesCommissCorpPropertyChargeRateDetail_New_BRATAREN_Init",
                      Parms,
                      commandType: CommandType.StoredProcedure, commandTimeout: 60);


                #endregion
            }

            // Pages the detail table for the login user, with FeesDueDate as the sort column and
            // IID as the key.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, " and UserCode = '" + Bp.LoginUserCode + "' ",
                Convert.ToInt32(tmpDr["page"]), Convert.ToInt32(tmpDr["rows"].ToString()), "FeesDueDate", 0, "Tb_HSPR_FeesCommissCorpPropertyChargeRateDetail_New_BRATAREN", "IID");
            string tmpStr = JSONHelper.ToEasyUiGrid(ds);
            return tmpStr;




        }

        /// <summary>
        /// Returns a one-row grid (page 1, size 1) holding the summed DealAmount of the login
        /// user's detail rows; SQL SUM over no rows yields NULL.
        /// </summary>
        private string LoadDataDetailSum(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataSet ds = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, 1, 1, "DealAmount", 0
                , @"select sum(DealAmount) as DealAmount from Tb_HSPR_FeesCommissCorpPropertyChargeRateDetail_New_BRATAREN where 1=1 and UserCode = '"
                + Bp.LoginUserCode + "'", "DealAmount");
            string tmpStr = JSONHelper.ToEasyUiGrid(ds);
            return tmpStr;

        }

        /// <summary>
        /// OrganCode is matched as a prefix through LIKE, so "01" also matches "0101". Year and
        /// Month pass through StrToInt, and HousingType is fixed to 综合.
        /// </summary>
        private string LoadCorpDataDetail(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow tmpDr = Data.Rows[0];
            string tmpSQLExc = " AND UserCode='" + SqlText(Bp.LoginUserCode.ToString()) + "' and OrganCode like '" + SqlText(tmpDr["OrganCode"].ToString()) + "%' and [Year] = "
                + AppGlobal.StrToInt(tmpDr["Year"].ToString())
                + "   and [Month] = "
                + AppGlobal.StrToInt(tmpDr["Month"].ToString())
                + " and HousingType = '综合' ";


            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, tmpSQLExc.ToString(),
                Convert.ToInt32(tmpDr["page"]), Convert.ToInt32(tmpDr["rows"].ToString()), "SortID", 0, "View_HSPR_FeesCommissCorpChargeRateDetail_BRATAREN_Filter", "IID");
            string tmpStr = JSONHelper.ToEasyUiGrid(ds);
            return tmpStr;
        }

        /// <summary>
        /// Inserts a task row with Curr 0 of Amount 100 when the user has none under this task
        /// name, or resets Curr, IsComplete and MessageInfo on the first existing one. It then
        /// queues the job and returns "true".
        /// </summary>
        public string StartCorpTask(DataTable Data)
        {
            DataRow tmpDr = Data.Rows[0];
            Tb_Task task = new Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = Bp.LoginUserCode.ToString();
            task.StartDate = System.DateTime.Now;
            task.TaskName = "物业服务费应收收入及收缴率";
            task.MessageInfo = "初始化报表";
            task.SqlEx = "";
            task.Amount = 100;
            task.Curr = 0;

            IDbConnection Conn = new SqlConnection(Bp.LoginSQLRpConnStr);

            string res = "true";
            DataTable tmpDt = new DbHelperSQLP(Bp.LoginSQLRpConnStr)
                                         .Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode.ToString() + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];

            if (tmpDt.Rows.Count == 0)
            {
                Conn.Insert(task);
            }
            else
            {
                #region 更新任务状态
                string strsql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // The row is reloaded as an entity by its Id so the DapperExtensions Update writes
                // the reset fields back to it.
                Tb_Task entity = Conn.Query<Tb_Task>(strsql, new { Id = tmpDt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                entity.Curr = 0;
                entity.IsComplete = 0;
                entity.MessageInfo = "初始化报表";
                Conn.Update(entity);
                #endregion
            }

            ExecuteCorpStat(Data);
            return res;
        }
        /// <summary>
        /// Returns all of the user's task rows under this task name as JSON without changing them;
        /// the matching _End procedure is called from LoadCorpData, not here.
        /// </summary>
        public string TakeCorpProgress(DataTable Data)
        {
            DataRow tmpDr = Data.Rows[0];
            Tb_Task task = new Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = Bp.LoginUserCode.ToString();
            task.StartDate = System.DateTime.Now;
            task.TaskName = "物业服务费应收收入及收缴率";

            DataTable tmpDt = new DbHelperSQLP(Bp.LoginSQLRpConnStr)
                                         .Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode.ToString() + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];

            string boolStr = JSONHelper.FromDataTable(tmpDt);
            return boolStr;
        }

        /// <summary>
        /// When hCommID has text, cost ids are mapped to CorpCostIDs as in LoadDataDetail. Optional
        /// basic-info filters then narrow the requested CommIDs to matching communities. The
        /// resulting list and the other request values are written into an exec of the _ForJob
        /// procedure, which is registered through Proc_Job_Begin.
        /// </summary>
        private void ExecuteCorpStat(DataTable Data)
        {
            DataRow tmpDr = Data.Rows[0];

            string strCostIDs = tmpDr["CorpCostIDs"].ToString();
            string strEndMonth = tmpDr["EndMonth"].ToString();
            #region 调用存储过程方式


            using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {

                var parms = new DynamicParameters();


                if (tmpDr["hCommID"].ToString() != "")
                {
                    DBComTables.Charges.TbHSPRCostItem entity = new DBComTables.Charges.TbHSPRCostItem();
                    entity.SQLEx = " and CostID in(" + SqlIdList(strCostIDs) + ") ";
                    DataTable dt = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_CostItem_Base_Filter(ref entity);
                    if (dt.Rows.Count > 0)
                    {
                        string tmpcostids = "";
                        foreach (DataRow tmpDr1 in dt.Rows)
                        {
                            tmpcostids = tmpcostids + tmpDr1["CorpCostID"].ToString() + ",";
                        }
                        tmpcostids = tmpcostids.Substring(0, tmpcostids.Length - 1);
                        strCostIDs = tmpcostids;
                    }
                }
                string propertytype = "";
                string wytype = "";
                string dwtype = "";
                string strCommStatus = "";
                string conventstype = "";
                string esformstype = "";
                string pjprice = "";
                string jgsc = "";
                // Every filter column is read by name, so a request without Wyyt, PropertyType,
                // KfMain, CommStatu, SfType, ServiesType, Pjdj or Jgsc throws ArgumentException.
                if (!string.IsNullOrEmpty(tmpDr["Wyyt"].ToString()))
                {
                    wytype = tmpDr["Wyyt"].ToString();
                }
                if (!string.IsNullOrEmpty(tmpDr["PropertyType"].ToString()))
                {
                    propertytype = tmpDr["PropertyType"].ToString();
                }
                if (!string.IsNullOrEmpty(tmpDr["KfMain"].ToString()))
                {
                    dwtype = tmpDr["KfMain"].ToString();
                }
                if (!string.IsNullOrEmpty(tmpDr["CommStatu"].ToString()))
                {
                    strCommStatus = tmpDr["CommStatu"].ToString();
                }
                if (!string.IsNullOrEmpty(tmpDr["SfType"].ToString()))
                {
                    conventstype = tmpDr["SfType"].ToString();
                }
                if (!string.IsNullOrEmpty(tmpDr["ServiesType"].ToString()))
                {
                    esformstype = tmpDr["ServiesType"].ToString();
                }
                if (!string.IsNullOrEmpty(tmpDr["Pjdj"].ToString()))
                {
                    pjprice = tmpDr["Pjdj"].ToString();
                }
                if (!string.IsNullOrEmpty(tmpDr["Jgsc"].ToString()))
                {
                    jgsc = tmpDr["Jgsc"].ToString();
                }

                string tmpWhere = " and a.CommID in(" + SqlIdList(tmpDr["CommIDs"].ToString()) + ")";

                if (dwtype != "")
                    tmpWhere = tmpWhere + " and b.DevelopmentSubject  = '" + SqlText(dwtype) + "'";//开发主体

                if (wytype != "")
                    tmpWhere = tmpWhere + " and b.PropertyForm  = '" + SqlText(wytype) + "'";//物业形式

                if (esformstype != "")
                    tmpWhere = tmpWhere + " and b.SalesFieldService  = '" + SqlText(esformstype) + "'";//二手房形式

                if (strCommStatus != "")
                    tmpWhere = tmpWhere + " and b.StateProperty  = '" + SqlText(strCommStatus) + "'";//小区状态

                if (conventstype != "")
                    tmpWhere = tmpWhere + " and b.ConventionalCharges  = '" + SqlText(conventstype) + "'";//收费形式

                // Pjdj is a "low-high" range and keeps communities whose HousePrice or
                // CommercialPrice lies in it, low inclusive and high exclusive; "5000-8000" keeps
                // 5000 up to just under 8000. A value without '-' throws IndexOutOfRangeException
                // at Split(...)[1].
                if (pjprice != "")
                {
                    string pricestart = SqlText(pjprice.Split('-')[0]);
                    string priceend = SqlText(pjprice.Split('-')[1]);
                    tmpWhere = tmpWhere + " and ((b.HousePrice >= '" + pricestart + "' and b.HousePrice < '" + priceend + "') or "
                            + "(b.CommercialPrice >= '" + pricestart + "' and b.CommercialPrice < '" + priceend + "')) ";//均价
                }

                // Jgsc is a "low-high" range of years since ActualProperty, low inclusive and high
                // exclusive; "5-10" keeps 5 to 9. DATEDIFF(year) counts calendar-year boundaries
                // crossed, not full years.
                if (jgsc != "")
                {
                    string jgscstart = SqlText(jgsc.Split('-')[0]);
                    string jgscend = SqlText(jgsc.Split('-')[1]);
                    tmpWhere = tmpWhere + " and DATEDIFF(year,ActualProperty,getdate())  >= '" + jgscstart + "' and DATEDIFF(year,ActualProperty,getdate())  < '" + jgscend + "' ";//竣工时长
                }

                string projectids = "";
                // The left join keeps communities with no basic-info row only while no b filter is
                // set, because any b condition is false against NULL columns.
                DataTable tmpDt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Read)
                                       .Query(@"SELECT  A.CommID FROM Tb_HSPR_Community as a  left join " +
                                      PubConstant.DbName_Hm_wygl_new_1853 +
                                      @".dbo.Tb_HSPR_BasicInfo b on a.CommId =  b.CommId   WHERE 1>0" + tmpWhere).Tables[0];

                if (tmpDt.Rows.Count > 0)
                {
                    foreach (DataRow drow in tmpDt.Rows)
                    {
                        projectids = projectids + drow["CommID"].ToString() + ",";
                    }

                    // Strips the trailing comma; when no community matches, projectids stays empty
                    // and is passed as an empty @CommIDs.
                    projectids = projectids.Substring(0, projectids.Length - 1);
                }
                // The statement is stored as text for the job to run later, so every value is
                // embedded as a quoted literal rather than bound.
                string strSql = "exec Proc_HSPR_FeesCommissCorpPropertyChargeRate_New_Brataren_ForJob @UserCode='" + Bp.LoginUserCode + "',@CommIDs='" + SqlText(projectids) + "',"
                    + "@CorpCostIDs='" + SqlText(strCostIDs) + "',@CorpStanIDs='" + SqlText(tmpDr["CorpStanIDs"].ToString()) + "',"
                    + "@StaticDate='" + SqlText(tmpDr["StartDate"].ToString()) + "',@ResultType='" + SqlText(tmpDr["ResultType"].ToString()) + "', "
                    +"@BuildType = '" + SqlText(tmpDr["BuildType"].ToString()) + "',@SelResult='" + SqlText(tmpDr["SelResult"].ToString()) + "' " +
                    ",@EndMonth='" + SqlText(strEndMonth) + "',@PropertyType='" + SqlText(propertytype) + "' ";

                    parms = new DynamicParameters();
                parms.Add("@UserCode", Bp.LoginUserCode,
                      direction: ParameterDirection.Input);
                parms.Add("@ReportName", "物业服务费应收收入及收缴率新", direction: ParameterDirection.Input);
                parms.Add("@ExecuteSQL", strSql, direction: ParameterDirection.Input);
                // Registers the job under the report name 物业服务费应收收入及收缴率新, with a 120-second
                // timeout that covers only the registration call.
                Conn.Execute(
                 "Proc_Job_Begin", parms,
                 commandType: CommandType.StoredProcedure, commandTimeout: 120);

            }

            #endregion

        
        }
    }
}
