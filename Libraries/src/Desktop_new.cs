/*
 * Answers desktop and dashboard requests. Operate matches an OpType string against a fixed set of
 * cases and calls one private method. That method queries SQL Server through DbHelperSQL,
 * DbHelperSQLP, VelneRo, BaseGetData or a stored procedure and returns a string: usually JSON from
 * JSONHelper, but in places a bare count, a comma-joined pair, '|'-joined fields or hand-built
 * JavaScript array text. Scope comes from the login values on Bp, not from the request: a non-zero
 * Bp.LoginCommID narrows to one community, Bp.LoginOrganCode equal to GardaLio.BlocCode (or the
 * literal '01' in some methods) sees the whole set, and other logins filter by organ code.
 * Attribute is read only through its first row, for optional fields such as Type, StartDate, page
 * or rows; a present StartDate often switches the query to a _历史记录 table or view. The class
 * declares no fields; GetList, ToDataTable and GetColumnsByDataTable are helpers used inside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Data;
using ELBELIA.BLL.Pm;
using ELBELIA.DBUtility;
using DbHelperSQL = ELBELIA.DBUtility.DbHelperSQL;
using System.Data.SqlClient;
using BusinessRule;
using Common;
using TypeRule;
using System.IO;
using Dapper;
using System.Net;

namespace Libraries
{
    /// <summary>
    /// Operate is the public entry point; apart from the public static GetColumnsByDataTable, the
    /// other methods are private and reached only through Operate's switch.
    /// </summary>
    public class Desktop_new : PubInfo
    {
        /// <summary>
        /// The switch compares OpType case-sensitively. An OpType with no matching case skips every
        /// branch, so the caller gets an empty string back rather than an error.
        /// </summary>
        public override string Operate(string OpType, DataTable Attribute)
        {
            string strJSON = string.Empty;

            switch (OpType)
            {


                // HeadquartersNews and CommpanyNews both read through
                // VelneRo.Common_CommonInfo_TopNum. They differ in the Type code they filter on
                // and in whether the login's organ code narrows the result.
                case "HeadquartersNews":               //集团动态新闻
                    strJSON = OrganDynamicNews(Attribute);
                    break;
                case "CommpanyNews":                   //公司动态
                    strJSON = OrganWorkNews(Attribute);
                    break;
                case "ProjectDynamic":                 //项目动态
                    strJSON = CommDynamicList(Attribute);
                    break;
                case "Manageproject":                 //管理项目
                    strJSON = GetProject(Attribute);
                    break;

                // QualityDynamic ignores Attribute; its scope comes entirely from Bp.LoginCommID
                // and Bp.LoginOrganCorp.
                case "QualityCheckQuestionDynamic":    //品质检查问题动态
                    strJSON = QualityDynamic();
                    break;
                // QualityCQDMonth reads optional page and rows values from Attribute. It returns
                // the JSON rows followed by '|' and the total record count, so the caller must
                // split on '|'.
                case "QualityCQDMonth":    //品质工作月度统计
                    strJSON = QualityCQDMonth(Attribute);
                    break;

                // WaitWork, BusinessCheckCount, WorkPlanCount, IncidentProcessCount,
                // QualityTaskCheckCount and EquipmentTaskCheckCount return plain numbers as text,
                // some of them two numbers joined by a comma, not JSON.
                case "WaitWork":                       //待审核项
                    strJSON = WaitWork(Attribute);
                    break;
                case "BusinessCheckCount":             //业务审核数
                    strJSON = BusinessCheckCount();
                    break;
                case "WorkPlanCount":                  //工作计划数量
                    strJSON = WorkPlanCount(Attribute);
                    break;
                case "IncidentProcessCount":           //报事处理数量
                    strJSON = IncidentProcessCount(Attribute);
                    break;

                case "QualityTaskCheckCount":                  //品质任务检查数量
                    strJSON = QualityTaskCheckCount(Attribute);
                    break;

                case "EquipmentTaskCheckCount":                  //设备任务检查数量
                    strJSON = EquipmentTaskCheckCount();
                    break;
                case "CompanyStaffing":              //公司人员
                    strJSON = CompanyStaffing(Attribute);
                    break;
                case "PersonDynamic":                  //公司人员统计曲线
                    strJSON = PersonDynamic();
                    break;
                case "Manageformat":                 //人均管理面积
                    strJSON = GetManageformat(Attribute);
                    break;
                // LoadTakePicComm returns four '|'-separated fields rather than a single JSON
                // value; see the method for their order.
                case "TakePicComm":
                    strJSON = LoadTakePicComm(Attribute);
                    break;
                case "ChargeRate":
                    strJSON = LoadChargeRate();
                    break;
                case "DefaultRate":
                    strJSON = LoadDefaultRate();
                    break;
                case "kpidata":
                    strJSON = Loadkpidata(Attribute);
                    break;
                // In each "PA" pair, the PA case calls the parameterless overload, which ignores
                // Attribute and queries LoginSQLConnStr. The other case reads StartDate from
                // Attribute and queries LoginSQLRpConnStr.
                case "GetEqMsgTasktop":
                    strJSON = GetEqMsgTasktop(Attribute);
                    break;
                case "GetEqMsgTasktopPA":
                    strJSON = GetEqMsgTasktop();
                    break;
                case "ServiceTrends":
                    strJSON = LoadServiceTrends(Attribute);
                    break;
                case "ServiceTrendsPA":
                    strJSON = LoadServiceTrends();
                    break;
                case "ServiceComplaints":                  //服务投诉
                    strJSON = LoadServiceComplaints(Attribute);
                    break;
                case "ServiceComplaintsPA":
                    strJSON = LoadServiceComplaints();
                    break;
                case "CorpIncidentStaticData":
                    strJSON = CorpIncidentStaticData();
                    break;
                case "CorpIncidentStaticDataDeskTop":
                    strJSON = CorpIncidentStaticDataDeskTop();
                    break;
                case "GetBybslbData":
                    strJSON = GetBybslbData();
                    break;
                case "GetZmBybslbData":
                    strJSON = GetZmBybslbData();
                    break;
                case "Getfee":
                    strJSON = Getfee();
                    break;

                case "GetndbsmydphData":
                    strJSON = GetndbsmydphData();
                    break;
                case "GetSbztData":
                    strJSON = GetSbztData();
                    break;
                case "GetpzztData":
                    strJSON = GetpzztData();
                    break;

                case "GetMap":
                    strJSON = GetMap();
                    break;
                case "GetXrange":
                    strJSON = GetXrange();
                    break;
                case "GetMybsl":
                    strJSON = GetMybsl();
                    break;
                case "Getbs_data":
                    strJSON = Getbs_data();
                    break;
                case "Getbybsfs":
                    strJSON = Getbybsfs();
                    break;
                case "GetZmbybsfs":
                    strJSON = GetZmbybsfs();
                    break;
                case "GetBybswy":
                    strJSON = GetBybswy();
                    break;
                case "GetBybsdc":
                    strJSON = GetBybsdc();
                    break;
                case "GetBytsfx":
                    strJSON = GetBytsfx();
                    break;
                case "GetZmBytsfx":
                    strJSON = GetZmBytsfx();
                    break;
                case "GetByqybszl":
                    strJSON = GetByqybszl();
                    break;
                case "Get365Data":
                    strJSON = Get365Data();
                    break;


                // LoadIntegrityRateData and LoadequipmentFailureData read whole report tables
                // through DbHelperSQL without any login scope.
                case "LoadIntegrityRateData":
                    strJSON = LoadIntegrityRateData();
                    break;
                case "LoadequipmentFailureData":
                    strJSON = LoadequipmentFailureData();
                    break;
                case "CpSurveyProblem":
                    strJSON = CpSurveyProblem(Attribute);
                    break;
                // EquipmentIntactRate scopes by the login and switches to history tables when
                // Attribute carries a StartDate.
                case "EquipmentIntactRate":
                    strJSON = EquipmentIntactRate(Attribute);
                    break;
                case "GetArrearsCusdata":
                    strJSON = GetArrearsCusdata(Attribute);
                    break;

                #region 财务信息
                case "DPFinance":
                    strJSON = DPFinance();
                    break;
                case "DPFinanceRoomState":
                    strJSON = DPFinanceRoomState();
                    break;
                case "DPFinanceResouce":
                    strJSON = DPFinanceResouce();
                    break;
                case "DPFinanceBusiness":
                    strJSON = DPFinanceBusiness();
                    break;
                // The four charge-rate cases share DPFinanceChargeRate. The code string "1" to "4"
                // only picks which column the four returned rows are ranked by.
                case "DPFinanceChargeRateChargeRate":
                    strJSON = DPFinanceChargeRate("1");
                    break;
                case "DPFinanceChargeRateRecoveryRate":
                    strJSON = DPFinanceChargeRate("2");
                    break;
                case "DPFinanceChargeRateEnergyChargeRate":
                    strJSON = DPFinanceChargeRate("3");
                    break;
                case "DPFinanceChargeRateEnergyRecoveryRate":
                    strJSON = DPFinanceChargeRate("4");
                    break;
                case "DPFinanceParking":
                    strJSON = DPFinanceParking();
                    break;
                #endregion

                case "ServiceSource":
                    strJSON = LoadServiceSource();
                    break;

                case "EqTaskCompleteRate":      // 设备完成情况
                    strJSON = EqTaskCompleteRate();
                    break;

                case "CpSurveyTask":      // 品质现场巡点
                    strJSON = CpSurveyTask(Attribute);
                    break;



                // CpSurveyProblemPA reads Tb_App_CpProblemStatistics. CpSurveyProblem reads
                // Tb_CP_CpSurveyProblemStatistics and picks the current month's count column.
                case "CpSurveyProblemPA":
                    strJSON = CpSurveyProblemPA(Attribute);
                    break;
            }

            return strJSON;
        }


        #region 不合格问题统计
        /// <summary>
        /// 现场巡点 不合格问题统计
        /// </summary>
        private string CpSurveyProblemPA(DataTable Data)
        {
            // The initial "true" is never returned: each path below replaces it with either the
            // table JSON or "false".
            string json = "true";
            string sql = @"select ProfessionName as ProfessionalName,UnqualifiedTaskStandardNum as Num  from Tb_App_CpProblemStatistics  ";


            // The bloc-code login sees only the row whose ProfessionName is '合计'. A positive
            // community ID sees its own rows minus the CommName '合计' row. Other logins see the
            // per-profession rows filed under CommName '全部' for their organ code.
            if (Bp.LoginOrganCode == GardaLio.BlocCode)
            {
                sql += " where ProfessionName='合计' ";
            }
            else if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
            {
                // The CommID is concatenated as a bare number, so it is compared numerically
                // without quotes.
                sql += " WHERE CommName <> '合计'  AND  CommID =  " + Bp.LoginCommID;
            }
            else if (Bp.LoginOrganCode != GardaLio.BlocCode)
            {
                // The final else-if test always holds when reached, because the first branch
                // already took the bloc-code case.
                sql += " WHERE ProfessionName <> '合计' AND organcode='" + Bp.LoginOrganCode + "' AND CommName='全部'  ";
            }
            // This reads from PubConstant.PrivateConnectionString, not from the login's connection
            // string used by most other methods.
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataTable dt = helper.Query(sql).Tables[0];
            // An empty result becomes the literal "false" rather than an empty JSON array, so the
            // caller has to test for that string.
            if (dt.Rows.Count > 0)
            {
                json = JSONHelper.FromDataTable(dt);
            }
            else
            {
                json = "false";
            }
            return json;
        }
        #endregion


        #region 服务来源分析
        /// <summary>
        /// 服务来源分析
        /// </summary>
        private string LoadServiceSource()
        {
            // Sums AllAcount per IncidentMode. A community login filters by CommID, a non-bloc
            // organ login by OrganCode, and the bloc-code login applies no WHERE and so sums
            // across every row.
            string json = "[]";
            string sql = @"select IncidentMode,SUM(AllAcount) as AllAcount from Tb_Sys_TakePicIncidentTypeDeskTopIncidentMode";
            //社区登陆
            if (Bp.LoginCommID != "0")
            {
                sql += string.Format(" where CommID={0}", Bp.LoginCommID);
            }
            //公司登陆
            else
            {
                if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode)
                {
                    // The organ code is inserted without quotes, so SQL Server compares it against
                    // OrganCode as a number or by implicit conversion.
                    sql += string.Format(" where OrganCode={0}", Bp.LoginOrganCode);
                }
            }
            // The GROUP BY is appended after any WHERE clause, so the filter applies before the
            // sums are taken.
            sql += " group by IncidentMode";
            json = JSONHelper.FromDataTable(new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0]);

            return json;
        }
        #endregion


        #region 设备完成率

        /// <summary>
        /// 设备完成率
        /// </summary>
        private string EqTaskCompleteRate()
        {
            // All three values are passed to the procedure whatever the login scope, and the
            // procedure receives StatDate as the current time formatted with the thread's culture.
            // Choosing between community and organ scope is left to Proc_Desktop_EQ_CompleteRate.
            SqlParameter[] prams = {
                                       new SqlParameter("@StatDate",DateTime.Now.ToString()),
                                       new SqlParameter("@OrganCode",Bp.LoginOrganCode),
                                       new SqlParameter("@CommID",Bp.LoginCommID)
                                   };
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_Desktop_EQ_CompleteRate", prams, "RetDataSet");
            // FromDataSetNoRow serializes the whole returned DataSet rather than a single table.
            return JSONHelper.FromDataSetNoRow(ds);

        }

        #endregion


        #region 品质现场巡点

        /// <summary>
        /// Returns per-level completion, problem and rectification rates from
        /// Tb_CP_CpSurveyTaskStatistics. It is restricted to the fixed usercode in the query and
        /// excludes the '合计' level row.
        /// </summary>
        private string CpSurveyTask(DataTable Data)
        {
            string json = "true";

            string sql = @"select LevelName, 点位完成率,点位问题发生率,点位整改完成率 from Tb_CP_CpSurveyTaskStatistics where usercode='999999' and LevelName <>'合计' ";


            // The bloc-code login reads the rows whose CommName is '合计'. A positive community ID
            // reads its own community's rows. Any other login reads every row carrying its organ
            // code.
            if (Bp.LoginOrganCode == GardaLio.BlocCode)
            {
                sql += "  and CommName='合计' ";
            }
            else if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
            {
                sql += " and  CommID =  " + Bp.LoginCommID;
            }
            else if (Bp.LoginOrganCode != GardaLio.BlocCode)
            {
                sql += " and organcode='" + Bp.LoginOrganCode + "'";
            }
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataTable dt = helper.Query(sql).Tables[0];
            // As in CpSurveyProblemPA, an empty table yields "false" instead of JSON.
            if (dt.Rows.Count > 0)
            {
                json = JSONHelper.FromDataTable(dt);
            }
            else
            {
                json = "false";
            }
            return json;


        }
        #endregion



        #region   集团动态新闻
        /// <summary>
        /// 集团动态新闻
        /// </summary>
        private string OrganDynamicNews(DataTable Data)
        {
            // Builds an extra WHERE fragment that Common_CommonInfo_TopNum appends to its own
            // query. That is why each piece starts with " and ".
            string json = "false";
            string filter = "";

            // The bloc-code login sees items from every organ except the bloc code itself. Other
            // logins get a prefix match: a login organ "0102" matches "0102" and "010203" but not
            // "0103".
            if (Bp.LoginOrganCode == GardaLio.BlocCode)
            {
                filter += " and OrganCode <> '" + GardaLio.BlocCode + "' ";
            }
            else
            {
                filter += " and OrganCode like '" + Bp.LoginOrganCode.ToString() + "%' ";
            }

            // Only Type '0001' items are shown here; OrganWorkNews uses '0002'.
            filter += " and Type IN('0001')";                //公告，新闻，工作通知，工作例会等

            // Readership rule: a NULL ReadDepartCode or ReadUserCode is replaced by the login's
            // own code, which always LIKE-matches itself, so an item with no reader restriction is
            // visible. Otherwise the login's department or user code must appear as a substring of
            // the stored list. Matching either one is enough.
            filter += " and (ISNULL(ReadDepartCode,'" + Bp.LoginDepCode + "') LIKE '%" + Bp.LoginDepCode.ToString() + "%' OR ISNULL(ReadUserCode,'" + Bp.LoginUserCode + "') LIKE '%" + Bp.LoginUserCode.ToString() + "%')";
            // Asks for at most 8 items.
            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).Common_CommonInfo_TopNum(8, filter);

            // An empty result becomes "false" rather than an empty array.
            if (dt.Rows.Count > 0)
            {
                json = JSONHelper.FromDataTable(dt);
            }
            else
            {
                json = "false";
            }
            return json;
        }

        #endregion

        #region 公司动态
        /// <summary>
        /// 公司动态
        /// </summary>
        private string OrganWorkNews(DataTable Data)
        {
            // Unlike OrganDynamicNews, no organ filter is applied. The readership test alone
            // decides visibility, and an empty table is returned as whatever
            // JSONHelper.FromDataTable produces for it.
            string json = "true";
            string filter = "";

            filter += " and Type IN( '0002')";



            // Same readership rule as the group news: NULL reader lists fall back to the login's
            // own code and so always match.
            filter += " and (ISNULL(ReadDepartCode,'" + Bp.LoginDepCode + "') LIKE '%" + Bp.LoginDepCode.ToString() + "%' OR ISNULL(ReadUserCode,'" + Bp.LoginUserCode + "') LIKE '%" + Bp.LoginUserCode.ToString() + "%')";
            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).Common_CommonInfo_TopNum(8, filter);

            json = JSONHelper.FromDataTable(dt);
            return json;
        }
        #endregion

        #region 项目动态
        /// <summary>
        /// 项目动态
        /// </summary>
        private string CommDynamicList(DataTable Data)
        {
            string filter = "";                              //过滤条件
            // Prefix match on organ code, so a company login also sees items filed under its child
            // organ codes.
            filter += " and (OrganCode LIKE '" + Bp.LoginOrganCode + "%')";
            // AppGlobal.StrToInt turns Bp.LoginCommID into a number; a result of 0 means no
            // community narrowing.
            int commid = AppGlobal.StrToInt(Bp.LoginCommID);
            if (commid != 0)
            {
                // Community items are matched through DepCode, compared with the numeric community
                // ID.
                filter += " and DepCode = " + commid + " ";
            }

            // The row limit is passed as the string "8".
            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).Common_CommunityService_TopFilter("8", filter);
            return JSONHelper.FromDataTable(dt);
        }

        #endregion

        #region 管理项目
        /// <summary>
        /// 管理项目
        /// </summary>
        private string GetProject(DataTable Data)
        {
            string strSql = string.Empty;

            // Requires Attribute to have a first row with a Type column. Type "1" counts
            // communities per province; any other value sums room building area per province.
            if (Data.Rows[0]["Type"].ToString() == "1")
            {
                // SUBSTRING starting at 0 with length LEN(Province) returns the first LEN-1
                // characters, because position 0 lies before the first character. A 3-character
                // province name is therefore returned as its first 2 characters. Only undeleted
                // communities whose ManageTime has already passed are counted.
                strSql = "select SUBSTRING(Province,0,LEN(Province)) as [name] ,count(1) as [value] from Tb_HSPR_Community where isdelete = 0 and   ManageTime<=getdate() group by Province";
            }
            else
            {
                // The derived table first totals room area per community, skipping deleted rooms
                // and IsSplitUnite values 1 and 3. The left join keeps communities without rooms;
                // their NULL area is ignored by the outer SUM.
                strSql = @"select SUBSTRING(Province,0,LEN(Province)) as [name],sum(BuildArea) as [value] from Tb_HSPR_Community as c
                           left join (select commid,SUM(BuildArea) BuildArea from  Tb_HSPR_Room where IsDelete =0 and IsSplitUnite <> 1  and IsSplitUnite <> 3
                           group by CommID ) r on c.CommID=r.CommID 
                           where isdelete = 0 and  c.ManageTime<=getdate()
                           group by Province";
            }
            // Runs on the static DbHelperSQL, whose connection string is set outside this method.
            return JSONHelper.FromDataTable(DbHelperSQL.Query(strSql).Tables[0]);
        }
        #endregion

        #region 待办任务
        /// <summary>
        /// 工作待办项
        /// </summary>
        private string WaitWork(DataTable Data)
        {

            string Count = "0";
            // Requires Attribute to have a first row with Type and Key columns. StartDate is
            // optional.
            DataRow Row = Data.Rows[0];
            string StartDate = "";
            //查询时间

            if (Row.Table.Columns.Contains("StartDate") && !string.IsNullOrEmpty(Row["StartDate"].ToString()))
            {
                StartDate = Row["StartDate"].ToString();
            }

            // The work-flow query gets the login user, the checked Type and Key, the StartDate and
            // an empty final argument. Only the number of rows it returns is used.
            DataTable dt = (new TWOAWorkFlow(Bp.LoginSQLConnStr)).OAPublicWork_GetWaitWorkListNew_Filter(Bp.LoginUserCode, AppGlobal.ChkStr(Row["Type"].ToString()), AppGlobal.ChkStr(Row["Key"].ToString()), StartDate, "");

            Count = dt.Rows.Count.ToString();
            return Count;
        }
        #endregion

        #region 业务审核数
        /// <summary>
        /// 业务审核数
        /// </summary>
        private string BusinessCheckCount()
        {
            // Adds up ten pending-item counters over every row returned for the login user. One
            // row holding InsOneFeesCount 2 and WaivCount 3, with all other counters 0, gives "5".
            string Count = "";
            // The user code is wrapped in quotes and appended to Sys_TakePicWork_Filter's own
            // WHERE clause.
            string filter = " and UserCode = '" + Bp.LoginUserCode + "'  ";
            DataTable dt = new VelneRo(Bp.LoginSQLRpConnStr).Sys_TakePicWork_Filter(filter);
            int i = 0;
            foreach (DataRow row in dt.Rows)
            {
                // StrToInt is used for each counter, so a non-numeric or empty cell adds whatever
                // StrToInt returns for it rather than throwing.
                i += AppGlobal.StrToInt(row["InsBatchFeesCount"].ToString());
                i += AppGlobal.StrToInt(row["InsOneFeesCount"].ToString());
                i += AppGlobal.StrToInt(row["OffsetPrecCount"].ToString());
                i += AppGlobal.StrToInt(row["WaivCount"].ToString());
                i += AppGlobal.StrToInt(row["ReceCount"].ToString());
                i += AppGlobal.StrToInt(row["RefundCount"].ToString());
                i += AppGlobal.StrToInt(row["PrecRefundCount"].ToString());
                i += AppGlobal.StrToInt(row["LeaseContCount"].ToString());
                i += AppGlobal.StrToInt(row["ContCount"].ToString());
                i += AppGlobal.StrToInt(row["RoomStateCount"].ToString());
            }
            Count = i.ToString();
            return Count;
        }

        #endregion


        #region 巡检计划
        /// <summary>
        /// 巡检计划
        /// </summary>
        private string WorkPlanCount(DataTable Data)
        {
            // Requires Attribute to have a first row. The result is a count of Tb_Sys_UserCalendar
            // entries for the login user.
            DataRow Row = Data.Rows[0];
            string Count = "0";
            string filter = "";

            if (Row.Table.Columns.Contains("StartDate") && !string.IsNullOrEmpty(Row["StartDate"].ToString()))
            {
                // Doubling each single quote keeps the date text inside the SQL string literal it
                // is placed in.
                string dQueryDate = Row["StartDate"].ToString().Replace("'", "''");
                // With StartDate, the count covers entries starting on or before that date.
                // Without it, the branch below counts entries starting from the current moment
                // onward.
                filter = " AND UserCode='" + Bp.LoginUserCode.ToString() + "' AND StartTime<='" + dQueryDate + "'";
            }
            else
            {
                //过滤条件

                filter = " AND UserCode='" + Bp.LoginUserCode.ToString() + "' AND StartTime>='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            }
            int PageCount = 0;
            int Counts = 0;
            // Only page 1 with a page size of 99999 is fetched and the page's row count is
            // returned, so the result stops at 99999. The PageCount and Counts outputs are not
            // used.
            DataTable dt = BaseGetData.GetList(Bp.LoginSQLRpConnStr, //连接字符
                      out PageCount,     //总页数
                      out Counts, //总计录数
                      filter, 1, 99999, "UserCalendarCode", 0, //Sort排序：0表示升序,1表示降序
                      "Tb_Sys_UserCalendar", "UserCalendarCode").Tables[0];
            Count = dt.Rows.Count.ToString();

            return Count;
        }
        #endregion

        #region 公司人员
        /// <summary>
        /// 公司人员
        /// </summary>
        private string CompanyStaffing(DataTable Data)
        {
            string Sql = "";
            string type = Data.Rows[0]["Type"].ToString();
            // Type "1" reads the department view and any other value the role view. Both are read
            // whole from PrivateConnectionString with no login scope.
            if (Data.Rows[0]["Type"].ToString() == "1")
            {
                Sql = @"select * from View_Tb_Pm_DepEducation";
            }
            else
            {
                Sql =@"select * from View_Tb_Pm_RoleEducation";
            }
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(Sql).Tables[0];
            string strJSON = JSONHelper.FromDataTable(dt);
            return strJSON;
        }
        #endregion

        #region 公司人员统计曲线

        /// <summary>
        /// 公司公司人员统计曲线
        /// </summary>
        private string PersonDynamic()
        {
            // Builds two column lists for the pivot procedure. sColumn names the output columns,
            // and columnValue gives one COUNT(*) expression per person category read from
            // Bll_Tb_Pm_Dictionary.
            string sColumn = ""; string columnValue = ""; string strJson = "["; string sProcedure = @"Proc_Tb_Pm_PersonList_PersonType_Statistics";
            StringBuilder sb = new StringBuilder();
            // sb and sb1 hold the same filter and are passed as @strWhere and @strWhere1.
            sb.Append(" WHERE 1=1  and ISNULL(PersonType,'')!=''  AND ISNULL(IsDelete,0)=0 ");

            StringBuilder sb1 = new StringBuilder();
            sb1.Append(" WHERE 1=1  and ISNULL(PersonType,'')!=''  AND ISNULL(IsDelete,0)=0 ");

            // The dictionary rows are the '人员类别' entries that are not deleted, ordered by Sort
            // descending. With no entries the method returns "[]".
            DataTable dt = new Bll_Tb_Pm_Dictionary().GetList("DType='人员类别' AND ISNULL(IsDelete,'0')=0 order by Sort desc ").Tables[0];
            DataTable ydt = new DataTable();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The first loop pass also adds a '人员类别' column whose value is the constant
                    // 99999, ahead of the category columns.
                    if (i == 0)
                    {
                        sColumn += " '人员类别'=[人员类别]";
                        columnValue += " '人员类别'=99999 ";

                    }
                    // Each category adds a column named after its trimmed Name. Its value counts
                    // rows of #View_Tb_Pm_PersonList_Filter whose PersonType equals the category's
                    // Id. These expressions are evaluated inside the procedure.
                    sColumn += ",'" + dt.Rows[i]["Name"].ToString().Trim() + "'=[" + dt.Rows[i]["Name"].ToString().Trim() + "]";
                    columnValue += ",'" + dt.Rows[i]["Name"].ToString().Trim() + "'= (select COUNT(*) from #View_Tb_Pm_PersonList_Filter where  PersonType='" + dt.Rows[i]["Id"].ToString().Trim() + "') ";
                }
                // getRylbtjListProcedure returns a DataSet; only its first table is used.
                DataTable sdt = getRylbtjListProcedure(sb.ToString(), sb1.ToString(), sColumn, columnValue, sProcedure).Tables[0];
                if (sdt.Rows.Count > 0)
                {
                    Dictionary<string, int> dic = new Dictionary<string, int>();
                    for (int i = 0; i < sdt.Columns.Count; i++)
                    {
                        // Values are read from the second row (index 1), so the procedure must
                        // return at least two rows. Convert.ToInt32 throws on DBNull, and a
                        // duplicated column name would make Dictionary.Add throw.
                        dic.Add(sdt.Columns[i].ColumnName.ToString(), Convert.ToInt32(sdt.Rows[1][sdt.Columns[i].ColumnName]));
                    }
                    // Sorts the column/value pairs by value, largest first. The LINQ query is
                    // deferred and runs again in each foreach, giving the same order both times.
                    var items = from pair in dic
                                orderby pair.Value descending
                                select pair;


                    foreach (KeyValuePair<string, int> pair in items)
                    {
                        // ydt gets one column per pair in sorted order and then a single row
                        // holding the values.
                        DataColumn column = new DataColumn(pair.Key);
                        ydt.Columns.Add(column);
                    }

                    DataRow row = ydt.NewRow();
                    foreach (KeyValuePair<string, int> pair in items)
                    {
                        row[pair.Key] = pair.Value;
                    }
                    ydt.Rows.Add(row);
                    if (ydt.Rows.Count > 0)
                    {
                        decimal zSum = 0; decimal bfb = 0;
                        // Starting at j = 1 skips the first sorted column. That column is the
                        // 99999 '人员类别' column as long as 99999 exceeds every category count.
                        for (int j = 1; j < ydt.Columns.Count; j++)
                        {
                            zSum += Convert.ToDecimal(ydt.Rows[0][ydt.Columns[j].ColumnName]);
                        }
                        for (int j = 1; j < ydt.Columns.Count; j++)
                        {
                            // Each share is its count over the total times 100. Counts 30 and 10
                            // give a total of 40 and shares 75 and 25. When the total is 0, bfb
                            // keeps its last value, which starts at 0.
                            if (zSum > 0) bfb = Convert.ToDecimal(ydt.Rows[0][ydt.Columns[j].ColumnName]) / zSum * 100;
                            // Each item carries name, PersonNum as the raw count, and y as the
                            // percentage rounded to 2 decimals, written as JSON text by hand.
                            strJson += "{\"name\": \"" + ydt.Columns[j].ColumnName + "\",\"PersonNum\":" + Convert.ToDecimal(ydt.Rows[0][ydt.Columns[j].ColumnName]) + ",\"y\":" + Math.Round(bfb, 2) + "},";
                        }
                        // Drops the trailing comma after the last item and closes the array.
                        strJson = strJson.Substring(0, strJson.Length - 1) + "]";
                    }

                }
                else
                {
                    strJson = "[]";
                }
            }
            else
            {
                strJson = "[]";
            }
            return  strJson;
        }


        /// <summary>
        /// Wraps the pivot procedure call. The four strings go into VarChar parameters sized 5000,
        /// 5000, 5000 and 10000, so longer column lists would not fit those declared sizes.
        /// </summary>
        private DataSet getRylbtjListProcedure(string strWhere, string strWhere1, string strColumn, string strColumnValue, string strProcedure)
        {
            // Assigns the static DbHelperSQL.ConnectionString. The assignment remains in effect
            // after this method returns, although the procedure below runs on another connection.
            DbHelperSQL.ConnectionString = new BasePage().LoginSQLRpConnStr;
            SqlParameter[] prams = {
                                       new SqlParameter("@strWhere",SqlDbType.VarChar,5000),
                                       new SqlParameter("@strWhere1",SqlDbType.VarChar,5000),
                                       new SqlParameter("@strColumn",SqlDbType.VarChar,5000),
                                       new SqlParameter("@strColumnValue",SqlDbType.VarChar,10000)
                                   };
            prams[0].Value = strWhere;
            prams[1].Value = strWhere1;
            prams[2].Value = strColumn;
            prams[3].Value = strColumnValue;
            // The procedure runs on PubConstant.PrivateConnectionString, and its result set is
            // returned under the table name "RetDataSet".
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure(strProcedure, prams, "RetDataSet");
            
            return ds;
        }
        #endregion

        #region  管理业态
        /// <summary>
        /// 管理业态
        /// </summary>
        private string GetManageformat(DataTable Data)
        {
            string strSql = string.Empty;

            // Requires Attribute to have a first row with a Type column. Type "1" counts rooms per
            // PropertyUses value; any other value sums their BuildArea.
            if (Data.Rows[0]["Type"].ToString() == "1")
            {
                // Rooms with a NULL PropertyUses are grouped under '其它'. Only undeleted rooms
                // outside IsSplitUnite 1 and 3, in undeleted communities already under management,
                // count, and the community IDs listed in the NOT IN are excluded.
                strSql = @"select ISNULL(PropertyUses,'其它') as [name], COUNT(1) as [value] 
                          from Tb_HSPR_Room a
                           inner join Tb_HSPR_Community  b
						   on a.CommID=b.CommID
                           where a.IsDelete =0 and IsSplitUnite <> 1  and IsSplitUnite <> 3 
						   and b.IsDelete=0 and ManageTime<=getdate() and a.commid in(select CommID from tb_hspr_community where isdelete = 0 and  
                         CommId not in(132901,132919,132920,132921,132949,132950,132978)) 
                          group by ISNULL(PropertyUses,'其它')";
            }
            else
            {
                // Same filters and grouping as the count branch, but the value is the summed
                // building area.
                strSql = @"  select ISNULL(PropertyUses,'其它') as [name],
                                SUM(a.BuildArea) as [value] from Tb_HSPR_Room a
								inner join Tb_HSPR_Community  b
						   on a.CommID=b.CommID 
                           where a.IsDelete =0 and IsSplitUnite <> 1  and IsSplitUnite <> 3 
						     and b.IsDelete=0 and ManageTime<=getdate()
                  and a.commid in(select CommID from tb_hspr_community where isdelete = 0 and  
                         CommId not in(132901,132919,132920,132921,132949,132950,132978)) 
                              group by ISNULL(PropertyUses,'其它')";
            }

            return JSONHelper.FromDataTable(DbHelperSQL.Query(strSql).Tables[0]);

        }
        #endregion


        /// <summary>
        /// 报事处理数
        /// </summary>
        private string IncidentProcessCount(DataTable Data)
        {
            // Requires Attribute to have a first row. Returns two counts joined by a comma, or "0"
            // if anything inside the try block throws.
            DataRow Row = Data.Rows[0];

            string json = "0";
            string StartDate = "";
            string filterSQL = "";
            string uncomSql = "";
            int corpid = AppGlobal.StrToInt(Bp.LoginCorpID);
            int commid = AppGlobal.StrToInt(Bp.LoginCommID);
            // The organ scope below uses Bp.LoginOrganCorp, not Bp.LoginOrganCode.
            string organcode = Bp.LoginOrganCorp;


            try
            {
                // sql counts DrClass 1 incidents that are neither dispatched (DispType NULL or 0)
                // nor handled (DealState NULL or 0).
                string sql = "select count(*) from view_HSPR_TorroTix_Search_Filter where IsDelete = 0 and isnull( DispType,0)=0 and isnull(DealState,0) = 0     and DrClass = 1";
                // sql2 and sql3 select incident IDs rather than counts, so they can be combined
                // with UNION ALL below.
                string sql2 = " SELECT IncidentID FROM view_HSPR_TorroTix_Search_Filter WHERE IsDelete = 0 and DrClass = 2 And isnull(DealState,0) = 0 ";
                // sql3 takes DrClass 1 incidents that have been dispatched (DispType above 0) but
                // are still unhandled.
                string sql3 = " SELECT IncidentID FROM view_HSPR_TorroTix_Search_Filter WHERE IsDelete = 0 and DrClass = 1 AND  isnull(DispType,0) > 0  And isnull(DealState,0) = 0 ";

                if (Row.Table.Columns.Contains("StartDate") && !string.IsNullOrEmpty(Row["StartDate"].ToString()))
                {
                    // Quote-doubled StartDate limits all three queries to incidents dated on or
                    // before it.
                    StartDate = Row["StartDate"].ToString().Replace("'", "''");
                    sql = sql + "and incidentDate <='" + StartDate + "'";
                    sql2 = sql2 + "and incidentDate <='" + StartDate + "'";
                    sql3 = sql3 + "and incidentDate <='" + StartDate + "'";
                }

                if (corpid != 0)
                {
                    sql = sql + "";//公司
                    sql2 = sql2 + "";
                    sql3 = sql3 + "";
                }
                if (commid != 0)
                {
                    // A community login adds the same CommID filter to all three queries, with the
                    // ID quoted.
                    sql = sql + " and CommID = '" + commid.ToString() + "'";
                    sql2 = sql2 + " and CommID = '" + commid.ToString() + "'";
                    sql3 = sql3 + " and CommID = '" + commid.ToString() + "'";
                }


                // Only a login without a community, with an organ code other than empty or "01",
                // gets the organ's community list.
                if (commid == 0 && !string.IsNullOrEmpty(organcode) && organcode != "01")
                {
                    filterSQL = " select OrganCode from Tb_Sys_Organ where OrganCode = '" + organcode + "'";
                    // The lookup returns the organ code itself if it exists. If no row is found,
                    // ToString throws and the catch leaves the result at "0".
                    object obj = DbHelperSQL.GetSingle(filterSQL);
                    string orgC = obj.ToString();
                    uncomSql = "select CommID from tb_hspr_community where IsDelete =0 and OrganCode='" + orgC + "'";
                    DataSet uncomDs = DbHelperSQL.Query((uncomSql));
                    DataTable uncomDt = uncomDs.Tables[0];
                    StringBuilder sbUncom = new StringBuilder();
                    // Joins the community IDs with commas, with no comma before the first: IDs 5
                    // and 7 give "5,7".
                    for (int i = 0; i < uncomDt.Rows.Count; i++)
                    {

                        if (i == 0)
                        {
                            sbUncom.Append(uncomDt.Rows[i]["CommID"].ToString());
                        }
                        else
                        {
                            sbUncom.Append("," + uncomDt.Rows[i]["CommID"].ToString());
                        }
                    }
                    // An organ with no communities gets "1 = 0", which makes every count 0 instead
                    // of producing an empty IN list.
                    string commFilter = sbUncom.Length > 0 ? " and CommID in(" + sbUncom.ToString() + ")" : " and 1 = 0";
                    sql = sql + commFilter;
                    sql2 = sql2 + commFilter;
                    sql3 = sql3 + commFilter;
                }

                // UNION ALL keeps duplicate IDs, so sqlB is the row count of sql2 plus that of
                // sql3.
                string sqlAll = " select  count(*) from (" + sql2 + " union all " + sql3 + ") as A";
                // count(*) comes back as an int, which is what the cast expects.
                string sqlA = ((int)DbHelperSQL.GetSingle(sql)).ToString();
                string sqlB = ((int)DbHelperSQL.GetSingle(sqlAll)).ToString();
                // First number: unassigned DrClass 1 items. Second: DrClass 2 pending items plus
                // dispatched DrClass 1 pending items.
                json = sqlA + "," + sqlB;//待处理的报事

            }
            catch
            {

            }

            // After an exception json is still "0", a single value rather than the two-part "a,b"
            // of the success path.
            return json;
        }

        /// <summary>
        /// 品质任务检查数量
        /// </summary>
        private string QualityTaskCheckCount(DataTable Data)
        {
            // The default "0,0" is returned unchanged if either query throws.
            string json = "0,0";

            DataRow Row = Data.Rows[0];



            try
            {
                string sqlA = "";
                // Counts not-started inspection tasks in the login's community whose TaskRoleId is
                // one of the system roles linked to the user's roles.
                sqlA = @" SELECT count(1) FROM View_Qm_Phone_QualityInspectList WHERE TaskStatus='未开始' AND ItemCode='" + Bp.LoginCommID
               + "' AND TaskRoleId IN (SELECT SysRoleCode FROM Tb_Sys_Role WHERE RoleCode IN (SELECT RoleCode FROM Tb_Sys_UserRole WHERE UserCode='" + Bp.LoginUserCode + "'))  ";
                if (Row.Table.Columns.Contains("StartDate") && !string.IsNullOrEmpty(Row["StartDate"].ToString()))
                {
                    string SetStartDate = Row["StartDate"].ToString().Replace("'", "''");
                    // With StartDate, the inspection tasks counted are those ending on or after
                    // it.
                    sqlA = sqlA + "and EndDateD >='" + SetStartDate + "'";
                }
                else
                {
                    // Without StartDate, only tasks whose span covers the whole of today count:
                    // begun by today's 00:00:00 and ending no earlier than today's 23:59:59.
                    sqlA = sqlA + " AND  BeginDateD <='" + DateTime.Now.ToString("yyyy/MM/dd") + " 00:00:00'  AND EndDateD >='" + DateTime.Now.ToString("yyyy/MM/dd") + " 23:59:59' ";
                }


                string sqlA1 = ((int)DbHelperSQL.GetSingle(sqlA)).ToString();
                //整改项

                string sqlB = "";
                // Counts rectification items assigned to the user that are not yet OK. A NULL IsOk
                // is treated as '0' and so counts.
                sqlB = @" SELECT count(1) FROM View_Qm_Phone_AbarbeitungList  WHERE CheckResult='整改' AND AbarPId = '" + Bp.LoginUserCode + "' AND ISNULL(IsOk,'0')='0' ";
                sqlB = sqlB + " AND ItemCode='" + Bp.LoginCommID + "' ";
                if (Row.Table.Columns.Contains("StartDate") && !string.IsNullOrEmpty(Row["StartDate"].ToString()))
                {
                    string SetStartDate = Row["StartDate"].ToString().Replace("'", "''");
                    // sqlB gets a date limit only when StartDate is present. Without it, every
                    // open rectification item for the user in this community counts.
                    sqlB = sqlB + "and EndDateD >='" + SetStartDate + "'";
                }

                string sqlB1 = ((int)DbHelperSQL.GetSingle(sqlB)).ToString();

                // Result order: inspection tasks first, rectification items second.
                json = sqlA1 + "," + sqlB1;
            }
            catch
            {

            }

            return json;
        }

        /// <summary>
        /// 设备任务检查数量
        /// </summary>
        private string EquipmentTaskCheckCount()
        {
            // The default "0,0" survives if either count throws.
            string json = "0,0";

            try
            {
                // Counts unfinished patrol tasks in communities granted to the user's roles and
                // assigned to the user's system roles, whose BeginTime–EndTime day range includes
                // today. Style 23 yields yyyy-mm-dd text, which is compared with today in the same
                // format, so text order equals date order.
                string sqlA = "  SELECT count(1) FROM View_EQ_PatrolTaskExecList " +
                          " WHERE CommId IN (select CommID from Tb_Sys_RoleData WHERE RoleCode IN (SELECT RoleCode FROM Tb_Sys_UserRole WHERE UserCode='" + Bp.LoginUserCode + "'))" +
                          " AND RoleCode IN(SELECT SysRoleCode FROM Tb_Sys_Role" +
                          " WHERE RoleCode IN(SELECT RoleCode FROM Tb_Sys_UserRole" +
                          " WHERE UserCode = '" + Bp.LoginUserCode + "'))" +
                          " AND CONVERT(nvarchar(100), BeginTime, 23) <= '" + DateTime.Now.ToString("yyyy-MM-dd") + "'" +
                          " AND CONVERT(nvarchar(100), EndTime, 23) >= '" + DateTime.Now.ToString("yyyy-MM-dd") + "'  AND Statue = '未完成'";

                string sqlA1 = ((int)DbHelperSQL.GetSingle(sqlA)).ToString();



                // The second count runs the same conditions against View_EQ_wbPatrolTaskExecList.
                string sqlB = "  SELECT count(1) FROM View_EQ_wbPatrolTaskExecList " +
                          " WHERE CommId IN (select CommID from Tb_Sys_RoleData WHERE RoleCode IN (SELECT RoleCode FROM Tb_Sys_UserRole WHERE UserCode='" + Bp.LoginUserCode + "')) " +
                          " AND RoleCode IN(SELECT SysRoleCode FROM Tb_Sys_Role" +
                          " WHERE RoleCode IN(SELECT RoleCode FROM Tb_Sys_UserRole" +
                          " WHERE UserCode = '" + Bp.LoginUserCode + "'))" +
                          " AND CONVERT(nvarchar(100), BeginTime, 23) <= '" + DateTime.Now.ToString("yyyy-MM-dd") + "'" +
                          " AND CONVERT(nvarchar(100), EndTime, 23) >= '" + DateTime.Now.ToString("yyyy-MM-dd") + "'  AND Statue = '未完成'";

                string sqlB1 = ((int)DbHelperSQL.GetSingle(sqlB)).ToString();

                // The two counts are joined in that order: the first view, then the wb view.
                json = sqlA1 + "," + sqlB1;
            }
            catch
            {

            }



            return json;
        }

        /// <summary>
        /// 品质检查月统计
        /// </summary>
        private string QualityCQDMonth(DataTable Row)
        {
            StringBuilder filter = new StringBuilder();                              //过滤条件
            int _pagecount;                              //总页数
            int _recordsum;                              //数据库的总记录
            // Defaults are page 1 with 5 rows per page.
            int pageInde = 1,
                pageSize = 5;


            // page and rows replace the defaults only when present and non-empty. Convert.ToInt32
            // throws on non-numeric text.
            if (Row.Columns.Contains("page") && Row.Rows[0]["page"].ToString() != "")
            {
                pageInde = Convert.ToInt32(Row.Rows[0]["page"].ToString());
            }

            if (Row.Columns.Contains("rows") && Row.Rows[0]["rows"].ToString() != "")
            {
                pageSize = Convert.ToInt32(Row.Rows[0]["rows"].ToString());
            }

            StringBuilder filterFirst = new StringBuilder();
            // Rows with TaskCount 0 are excluded before paging, so every row that reaches a group
            // has a non-zero TaskCount.
            filterFirst.Append(" AND TaskCount!=0 ");

            // IsCCC "0" makes GetList read the per-role rows directly; "1" makes it aggregate the
            // rows per role across the selected communities.
            string IsCCC = "0";
            if (Bp.LoginCommID != "" && Bp.LoginCommID != "0")
            {
                filterFirst.Append(" AND ItemCode='" + Bp.LoginCommID + "' ");

            }
            else
            {
                IsCCC = "1";
                if (Bp.LoginOrganCorp != "01")
                {
                    // A company login is limited to its organ's communities. LoginOrganCorp "01"
                    // adds no ItemCode filter, so every community is aggregated.
                    filterFirst.Append(" AND ItemCode IN (SELECT CommID FROM Tb_HSPR_Community WHERE OrganCode = '" + Bp.LoginOrganCorp + "') ");

                }
            }
            // Sorting is by TaskCount, ascending as the inline note says. The paging procedure
            // fills _recordsum, which is returned after the '|'.
            DataTable dt = GetList(new BasePage().LoginSQLRpConnStr, //连接字符
                                       out _pagecount,     //总页数
                                       out _recordsum, //总计录数
                                       filterFirst.ToString(),
                                       pageInde,         //页数
                                       pageSize,         //每页数
                                       "TaskCount",   //TaskCount-任务数； ProjectGroupScore-项目组整体评价分数； InStatisticsCount-首次认知非正常情况数；HelpInfoScore-时候能提供帮助；Score-总分；ReasonCount-原因数
                                       0,                 //Sort排序：0表示升序,1表示降序
                                       "Tb_Qm_Task_Month_Desktop_Temp",       //表或视图，不带where语句
                                       "RoleCode", IsCCC).Tables[0];        //主键

            // Each added column holds the complement of a rate. TaskRate 82.5 gives TaskRateB
            // 17.5. Convert.ToDecimal throws if a rate is DBNull.
            dt.Columns.Add("TaskRateB", typeof(decimal));
            dt.Columns.Add("ProblemRateB", typeof(decimal));

            dt.Columns.Add("CompleteRateB", typeof(decimal));
            foreach (DataRow row in dt.Rows)
            {
                row["TaskRateB"] = 100 - Convert.ToDecimal(row["TaskRate"]);
                row["ProblemRateB"] = 100 - Convert.ToDecimal(row["ProblemRate"]);
                row["CompleteRateB"] = 100 - Convert.ToDecimal(row["CompleteRate"]);
            }
            string json = JSONHelper.FromDataTable(dt);



            // The caller receives "<json>|<total record count>".
            return json + "|" + _recordsum.ToString();
        }

        private string QualityDynamic()
        {
            StringBuilder filter = new StringBuilder();                              //过滤条件
            // A community login filters on its own ItemCode. A company login other than "01"
            // filters on its organ's communities, and "01" applies no filter.
            if (Bp.LoginCommID != "" && Bp.LoginCommID != "0")
            {
                filter.Append(" AND ItemCode='" + Bp.LoginCommID + "' ");
            }
            else
            {
                if (Bp.LoginOrganCorp != "01")
                {
                    filter.Append(" AND ItemCode IN (SELECT CommID FROM Tb_HSPR_Community WHERE OrganCode = '" + Bp.LoginOrganCorp + "') ");
                }
            }
            DataTable dt = new DataTable();
            SqlParameter[] prams = {
                                       new SqlParameter("@strWhere",SqlDbType.NVarChar,2000)
                                   };
            // The filter fragment reaches the procedure as the NVarChar(2000) @strWhere parameter.
            prams[0].Value = filter.ToString();

            dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Qm_TaskAbarbeitung_ProblemDistribution_Statistics", prams, "RetDataSet").Tables[0];

            DataView myDataView = new DataView(dt);
            // ToTable with distinct true over all column names removes rows that are identical in
            // every column.
            dt = myDataView.ToTable(true, GetColumnsByDataTable(dt));
            StringBuilder sb = new StringBuilder();      //构建JSON片断[{},{},{}...]
            StringBuilder sb1 = new StringBuilder();      //构建JSON片断[{},{},{}...]
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each profession adds a bar series of twelve monthly problem counts to sb and a
                // matching series of monthly passed re-checks to sb1. Each series uses its own
                // stack name.
                sb.Append("{name:'" + dt.Rows[i]["ProfessionalName"] + "-查见问题数',stack: '查见问题数',type: 'bar',data: [" + dt.Rows[i]["JanProblemCount"] + "," + dt.Rows[i]["FebProblemCount"] + ",");
                sb.Append(dt.Rows[i]["MarProblemCount"] + "," + dt.Rows[i]["AprProblemCount"] + "," + dt.Rows[i]["MayProblemCount"] + "," + dt.Rows[i]["JunProblemCount"] + "," + dt.Rows[i]["JulyProblemCount"] + "," + dt.Rows[i]["AugustProblemCount"] + "," + dt.Rows[i]["SeptemberProblemCount"] + "," + dt.Rows[i]["OctProblemCount"] + "," + dt.Rows[i]["NovProblemCount"] + "," + dt.Rows[i]["DecProblemCount"] + "]},");

                sb1.Append("{name:'" + dt.Rows[i]["ProfessionalName"] + "-复查合格数',stack:'复查合格数',type: 'bar',data: [" + dt.Rows[i]["JanProblemOkCount"] + "," + dt.Rows[i]["FebProblemOkCount"] + ",");
                sb1.Append(dt.Rows[i]["MarProblemOkCount"] + "," + dt.Rows[i]["AprProblemOkCount"] + "," + dt.Rows[i]["MayProblemOkCount"] + "," + dt.Rows[i]["JunProblemOkCount"] + "," + dt.Rows[i]["JulyProblemOkCount"] + "," + dt.Rows[i]["AugustProblemOkCount"] + "," + dt.Rows[i]["SeptemberProblemOkCount"] + "," + dt.Rows[i]["OctProblemOkCount"] + "," + dt.Rows[i]["NovProblemOkCount"] + "," + dt.Rows[i]["DecProblemOkCount"] + "]},");

            }
            // The fallback is one series with a single zero, used when the procedure returned no
            // rows.
            string json = "[{name:'查见问题数',stack: '查见问题数',type: 'bar',data: [0]}]";
            // sb and sb1 grow together, so testing sb1 is enough. Only sb1's trailing comma is
            // removed; sb's last comma separates it from the first sb1 series. One profession
            // gives "[{problem series},{re-check series}]". Keys are unquoted and strings
            // single-quoted, so the text is a JavaScript literal rather than strict JSON.
            if (sb1.ToString() != "") json = "[" + sb.ToString() + sb1.ToString().Substring(0, sb1.ToString().Length - 1) + "]";
            return json;

        }

        /// <summary>
        /// 设备信息
        /// </summary>
        private string GetEqMsgTasktop()
        {
            string json = "";

            StringBuilder filter = new StringBuilder();                              //过滤条件
            string CommID = "";//记录条件
            string OrganCode = "";//记录条件

            // A community login sends its CommID to the statistics procedure, a company login
            // other than "01" sends its organ code, and "01" sends both empty.
            if (Bp.LoginCommID != "" && Bp.LoginCommID != "0")
            {

                filter.Append(" AND CommID='" + Bp.LoginCommID + "' ");
                CommID = Bp.LoginCommID;
            }
            else
            {
                if (Bp.LoginOrganCorp != "01")
                {
                    filter.Append(" AND CommID IN (SELECT CommID FROM Tb_HSPR_Community WHERE OrganCode = '" + Bp.LoginOrganCorp + "') ");
                    OrganCode = Bp.LoginOrganCorp;

                }

            }
            double WHL = 0;//完好率
            double GZL = 0;//故障率

            SqlParameter[] prams = {
                                       new SqlParameter("@CommID",SqlDbType.VarChar,36),new SqlParameter("@OrganCode",SqlDbType.VarChar,36),
                                            new SqlParameter("@Type",SqlDbType.VarChar,36)
                                   };
            prams[0].Value = CommID;
            prams[1].Value = OrganCode;
            prams[2].Value = "WHL";

            // The procedure returns rows tagged by a Type column; the rates are picked out by that
            // tag below.
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_Eq_Statistics_Deasktop", prams, "RetDataSet").Tables[0];
            if (dt.Rows.Count > 0)
            {
                DataRow[] dr = dt.Select("Type='WHL'");
                // The rate is the first column of the first 'WHL' row. A missing tag leaves 0, and
                // the value is rounded to 2 decimals.
                if (dr.Length > 0)
                    WHL = Convert.ToDouble(dr[0][0]);
                WHL = Math.Round(WHL, 2);

                DataRow[] dr2 = dt.Select("Type='GZL'");
                if (dr2.Length > 0)
                    GZL = Convert.ToDouble(dr2[0][0]);
                GZL = Math.Round(GZL, 2);
            }

            // The task window runs from the first day of the current month to the first day of the
            // next month.
            var date1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            var date2 = date1.AddMonths(1);

            SqlParameter[] prams1 = {
                                       new SqlParameter("@date1",SqlDbType.DateTime),new SqlParameter("@date2",SqlDbType.DateTime),
                                       new SqlParameter("@ItemCode",SqlDbType.VarChar,36), new SqlParameter("@OrganCode",SqlDbType.VarChar,36)
                                   };
            prams1[0].Value = date1;
            prams1[1].Value = date2;
            prams1[2].Value = Bp.LoginCommID;
            prams1[3].Value = Bp.LoginOrganCorp;

            // The task procedure is always given LoginCommID and LoginOrganCorp, independent of
            // the scope chosen above.
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_Eq_Tasktop_Return", prams1, "RetDataSet");
            if (ds != null && ds.Tables.Count > 0)
            {
                // Success gives three fields: the intact rate, the first cell of the task result
                // and the fault rate. That task table must have at least one row.
                json = WHL + "," + ds.Tables[0].Rows[0][0] + "," + GZL;
            }
            else
            {
                // When no table comes back, fixed zeros are placed between the two rates.
                json = WHL + ",0,0,0,0," + GZL;
            }

            return json;

        }


        /// <summary>
        /// 设备信息
        /// </summary>
        private string GetEqMsgTasktop(DataTable Data)
        {
            // This overload reads from LoginSQLRpConnStr instead of LoginSQLConnStr.
            string Conn = Bp.LoginSQLRpConnStr;
            string json = "";

            StringBuilder filter = new StringBuilder();                              //过滤条件
            string CommID = "";//记录条件
            string OrganCode = "";//记录条件


            filter.Append(" AND CommID IN (SELECT CommID FROM Tb_HSPR_Community ) ");


            double WHL = 0;//完好率
            double GZL = 0;//故障率

            SqlParameter[] prams = {
                                       new SqlParameter("@CommID",SqlDbType.VarChar,36),new SqlParameter("@OrganCode",SqlDbType.VarChar,36),
                                            new SqlParameter("@Type",SqlDbType.VarChar,36)
                                   };
            // CommID and OrganCode stay empty here, so the statistics procedure gets no login
            // scope in this overload.
            prams[0].Value = CommID;
            prams[1].Value = OrganCode;
            prams[2].Value = "WHL";

            DataTable dt = new DbHelperSQLP(Conn).RunProcedure("Proc_Eq_Statistics_Deasktop", prams, "RetDataSet").Tables[0];
            if (dt.Rows.Count > 0)
            {
                DataRow[] dr = dt.Select("Type='WHL'");
                if (dr.Length > 0)
                    WHL = Convert.ToDouble(dr[0][0]);
                WHL = Math.Round(WHL, 2);

                DataRow[] dr2 = dt.Select("Type='GZL'");
                if (dr2.Length > 0)
                    GZL = Convert.ToDouble(dr2[0][0]);
                GZL = Math.Round(GZL, 2);
            }

            var date1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // Ends one second before the next month starts, which is 23:59:59 on the last day of
            // the current month.
            var date2 = date1.AddMonths(1).AddSeconds(-1);

            //查询条件
            if (Data.Rows[0].Table.Columns.Contains("StartDate") && !string.IsNullOrEmpty(Data.Rows[0]["StartDate"].ToString()))
            {
                // With StartDate the window runs from the first day of that date's month up to the
                // StartDate itself. A StartDate on the 15th covers the 1st through the 15th at
                // that time. Convert.ToDateTime throws on text it cannot parse.
                DateTime Setdt = Convert.ToDateTime(Data.Rows[0]["StartDate"].ToString());
                var date3 = new DateTime(Setdt.Year, Setdt.Month, 1);
                date1 = date3;
                date2 = Setdt;
            }



            SqlParameter[] prams1 = {
                                       new SqlParameter("@date1",SqlDbType.DateTime),new SqlParameter("@date2",SqlDbType.DateTime),
                                       new SqlParameter("@ItemCode",SqlDbType.VarChar,36), new SqlParameter("@OrganCode",SqlDbType.VarChar,36)
                                   };
            prams1[0].Value = date1;
            prams1[1].Value = date2;
            prams1[2].Value = Bp.LoginCommID;
            prams1[3].Value = Bp.LoginOrganCorp;
            DataSet ds = new DbHelperSQLP(Conn).RunProcedure("Proc_Eq_Tasktop_Return", prams1, "RetDataSet");
            if (ds != null && ds.Tables.Count > 0)
            {
                // Output format matches the parameterless overload: intact rate, first cell of the
                // task result, fault rate.
                json = WHL + "," + ds.Tables[0].Rows[0][0] + "," + GZL;
            }
            else
            {
                json = WHL + ",0,0,0,0," + GZL;
            }
            return json;
        }


        /// <summary>
        /// Returns column names in column order, or null when the table has no columns.
        /// QualityDynamic uses this to run a distinct over every column.
        /// </summary>
        public static string[] GetColumnsByDataTable(DataTable dt)
        {
            string[] Columns = null;
            if (dt.Columns.Count > 0)
            {
                int n = 0;
                n = dt.Columns.Count;
                Columns = new string[n];
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    Columns[i] = dt.Columns[i].ColumnName;
                }
            }
            return Columns;
        }

        #region 客户管理

        #region 欠费追缴

        private string GetArrearsCusdata(DataTable Data)
        {
            // Without StartDate, the current arrears view is read.
            string sql = "select * from view_Pic_ArrearsCus where 1=1 ";
            //查询条件
            if (Data.Rows[0].Table.Columns.Contains("StartDate") && !string.IsNullOrEmpty(Data.Rows[0]["StartDate"].ToString()))
            {
                // Style 120 renders Time as "yyyy-mm-dd hh:mi:ss" and the match is exact string
                // equality. StartDate must therefore be written in exactly that form, time
                // included, to match a history row.
                sql = "select * from view_Pic_ArrearsCus_历史记录 where 1=1 and  CONVERT(VARCHAR(36),Time,120)='" + Data.Rows[0]["StartDate"].ToString().Replace("'", "''") + "'";
            }
            // A community login reads its own rows. Other logins read the organ-level rows stored
            // with CommID 0 under their OrganCode.
            if (Bp.LoginCommID != "0")
            {
                sql += string.Format(" and CommID={0}", Bp.LoginCommID);
                DataTable dt = DbHelperSQL.Query(sql).Tables[0];
                return JSONHelper.FromDataTable(dt);
            }
            else
            {
                sql += string.Format("  and OrganCode='{0}' and CommID = 0 ", Bp.LoginOrganCode);
                DataTable dt = DbHelperSQL.Query(sql).Tables[0];
                return JSONHelper.FromDataTable(dt);

            }
        }
        #endregion

        #endregion


        #region 服务趋势分析
        /// <summary>
        /// 近半年来服务单趋势分析
        /// </summary>
        private string LoadServiceTrends()
        {
            // Scope is passed as two arguments. A community login sends an empty organ and its
            // numeric community ID, the bloc-code login sends an empty organ and 0, and a company
            // login sends LoginOrganCorp and 0.
            string json = "[]";
            //社区登陆
            if (Bp.LoginCommID != "0")
            {
                json = JSONHelper.FromDataTable(new VelneRo(Bp.LoginSQLConnStr).Sys_TakePic_IncidentTypeDeskTop_Filter("", AppGlobal.StrToInt(Bp.LoginCommID)));
            }
            //公司登陆
            else
            {
                //集团
                if (Bp.LoginOrganCode == GardaLio.BlocCode)
                {
                    json = JSONHelper.FromDataTable(new VelneRo(Bp.LoginSQLConnStr).Sys_TakePic_IncidentTypeDeskTop_Filter("", 0));
                }
                else
                {
                    json = JSONHelper.FromDataTable(new VelneRo(Bp.LoginSQLConnStr).Sys_TakePic_IncidentTypeDeskTop_Filter(Bp.LoginOrganCorp, 0));
                }
            }
            return json;
        }
        private string LoadServiceTrends(DataTable Data)
        {
            string json = "[]";
            // With StartDate, the _History query is used with the same three-way scope. The date
            // text goes through unchanged as the third argument.
            if (Data.Rows[0].Table.Columns.Contains("StartDate") && !string.IsNullOrEmpty(Data.Rows[0]["StartDate"].ToString()))
            {
                //社区登陆
                if (Bp.LoginCommID != "0")
                {
                    json = JSONHelper.FromDataTable(new VelneRo(Bp.LoginSQLRpConnStr).Sys_TakePic_IncidentTypeDeskTop_Filter_History("", AppGlobal.StrToInt(Bp.LoginCommID), Data.Rows[0]["StartDate"].ToString()));
                }
                //公司登陆
                else
                {
                    //集团
                    if (Bp.LoginOrganCode == GardaLio.BlocCode)
                    {
                        json = JSONHelper.FromDataTable(new VelneRo(Bp.LoginSQLRpConnStr).Sys_TakePic_IncidentTypeDeskTop_Filter_History("", 0, Data.Rows[0]["StartDate"].ToString()));
                    }
                    else
                    {
                        json = JSONHelper.FromDataTable(new VelneRo(Bp.LoginSQLRpConnStr).Sys_TakePic_IncidentTypeDeskTop_Filter_History(Bp.LoginOrganCorp, 0, Data.Rows[0]["StartDate"].ToString()));
                    }
                }
                return json;
            }
            else
            {
                //社区登陆
                if (Bp.LoginCommID != "0")
                {
                    json = JSONHelper.FromDataTable(new VelneRo(Bp.LoginSQLRpConnStr).Sys_TakePic_IncidentTypeDeskTop_Filter("", AppGlobal.StrToInt(Bp.LoginCommID)));
                }
                //公司登陆
                else
                {
                    //集团
                    if (Bp.LoginOrganCode == GardaLio.BlocCode)
                    {
                        json = JSONHelper.FromDataTable(new VelneRo(Bp.LoginSQLRpConnStr).Sys_TakePic_IncidentTypeDeskTop_Filter("", 0));
                    }
                    else
                    {
                        json = JSONHelper.FromDataTable(new VelneRo(Bp.LoginSQLRpConnStr).Sys_TakePic_IncidentTypeDeskTop_Filter(Bp.LoginOrganCorp, 0));
                    }
                }
                return json;
            }

        }
        #endregion



        #region 客户投诉
        /// <summary>
        /// 服务投诉
        /// </summary>
        private string LoadServiceComplaints()
        {
            // Same three-way scope as LoadServiceTrends, using the complaint (_Ts_) queries on
            // LoginSQLConnStr.
            string json = "[]";
            //社区登陆
            if (Bp.LoginCommID != "0")
            {
                json = JSONHelper.FromDataTable(new VelneRo(Bp.LoginSQLConnStr).Sys_TakePic_IncidentTypeDeskTop_Ts_Filter("", AppGlobal.StrToInt(Bp.LoginCommID)));
            }
            //公司登陆
            else
            {
                //集团
                if (Bp.LoginOrganCode == GardaLio.BlocCode)
                {
                    json = JSONHelper.FromDataTable(new VelneRo(Bp.LoginSQLConnStr).Sys_TakePic_IncidentTypeDeskTop_Ts_Filter("", 0));
                }
                else
                {
                    json = JSONHelper.FromDataTable(new VelneRo(Bp.LoginSQLConnStr).Sys_TakePic_IncidentTypeDeskTop_Ts_Filter(Bp.LoginOrganCorp, 0));
                }
            }
            return json;
        }



        private string LoadServiceComplaints(DataTable Data)
        {
            string json = "[]";
            // With StartDate, the complaint history query is used; without it, the current query.
            // Both run on LoginSQLRpConnStr.
            if (Data.Rows[0].Table.Columns.Contains("StartDate") && !string.IsNullOrEmpty(Data.Rows[0]["StartDate"].ToString()))
            {
                //社区登陆
                if (Bp.LoginCommID != "0")
                {
                    json = JSONHelper.FromDataTable(new VelneRo(Bp.LoginSQLRpConnStr).Sys_TakePic_IncidentTypeDeskTop_Ts_Filter_History("", AppGlobal.StrToInt(Bp.LoginCommID), Data.Rows[0]["StartDate"].ToString()));
                }
                //公司登陆
                else
                {
                    //集团
                    if (Bp.LoginOrganCode == GardaLio.BlocCode)
                    {
                        json = JSONHelper.FromDataTable(new VelneRo(Bp.LoginSQLRpConnStr).Sys_TakePic_IncidentTypeDeskTop_Ts_Filter_History("", 0, Data.Rows[0]["StartDate"].ToString()));
                    }
                    else
                    {
                        json = JSONHelper.FromDataTable(new VelneRo(Bp.LoginSQLRpConnStr).Sys_TakePic_IncidentTypeDeskTop_Ts_Filter_History(Bp.LoginOrganCorp, 0, Data.Rows[0]["StartDate"].ToString()));
                    }
                }
                return json;
            }
            else
            {
                //社区登陆
                if (Bp.LoginCommID != "0")
                {
                    json = JSONHelper.FromDataTable(new VelneRo(Bp.LoginSQLRpConnStr).Sys_TakePic_IncidentTypeDeskTop_Ts_Filter("", AppGlobal.StrToInt(Bp.LoginCommID)));
                }
                //公司登陆
                else
                {
                    //集团
                    if (Bp.LoginOrganCode == GardaLio.BlocCode)
                    {
                        json = JSONHelper.FromDataTable(new VelneRo(Bp.LoginSQLRpConnStr).Sys_TakePic_IncidentTypeDeskTop_Ts_Filter("", 0));
                    }
                    else
                    {
                        json = JSONHelper.FromDataTable(new VelneRo(Bp.LoginSQLRpConnStr).Sys_TakePic_IncidentTypeDeskTop_Ts_Filter(Bp.LoginOrganCorp, 0));
                    }
                }
                return json;
            }

        }
        #endregion


        #region 报事投诉

        #region 企业报事报修
        /// <summary>
        /// 报事
        /// </summary>
        private string CorpIncidentStaticData()
        {
            // Reads Tb_DP_IncidentKPIData whole. GetDefinitionList is asked for page 1 of up to
            // 9999 rows, sorted on DPIID descending per the inline note.
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            sbSql1.Append(@" select * from Tb_DP_IncidentKPIData ");
            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                            out PageCount,     //总页数
                            out Counts, //总计录数
                            1,         //页数 
                                       //每页数 
                            9999,
                              "DPIID",
                              1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                                sbSql1.ToString()//主键 
                                , "DPIID"
                            ).Tables[0];
            // DataTableToEasyUiJson is used here instead of FromDataTable, so the output follows
            // that helper's layout.
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }
        #endregion

        #region 房间报事报修
        /// <summary>
        /// 房间报事报修
        /// </summary>
        private string CorpIncidentStaticDataDeskTop()
        {
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // Starts from "where 1>0" so that each scope condition can be appended with " and ".
            sbSql1.Append(@" select * from Tb_DP_IncidentKPIData_DeskTop  where 1>0");
            // A community login filters on its quoted CommID. The bloc-code login reads OrganCode
            // '01' rows. A company login reads its own OrganCode rows whose CommID is 999999.
            if (Bp.LoginCommID != "0")
            {
                sbSql1.Append(" and CommID = '" + Bp.LoginCommID + "'");
            }
            else
            {
                //集团
                if (Bp.LoginOrganCode == GardaLio.BlocCode)
                {
                    sbSql1.Append(" and OrganCode = '01' ");
                }
                else
                {
                    sbSql1.Append(" and OrganCode = '" + Bp.LoginOrganCode + "' and CommID = 999999 ");
                }
            }
            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                            out PageCount,     //总页数
                            out Counts, //总计录数
                            1,         //页数 
                                       //每页数 
                            9999,
                              "DPIID",
                              1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                                sbSql1.ToString()//主键 
                                , "DPIID"
                            ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }
        #endregion

        #region 本月报事类别

        private string GetBybslbData()
        {
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // Reads Tb_DP_Bybslb whole, with no login scope, sorted on IID.
            sbSql1.Append(@" select * from Tb_DP_Bybslb ");
            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                            out PageCount,     //总页数
                            out Counts, //总计录数
                            1,         //页数 
                                       //每页数 
                            9999,
                              "IID",
                              1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                                sbSql1.ToString()//主键 
                                , "IID"
                            ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }

        private string GetZmBybslbData()
        {
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // Same three-way scope as CorpIncidentStaticDataDeskTop, applied to
            // Tb_DP_Bybslb_DeskTop.
            sbSql1.Append(@" select * from Tb_DP_Bybslb_DeskTop  where 1>0");
            if (Bp.LoginCommID != "0")
            {
                sbSql1.Append(" and CommID = '" + Bp.LoginCommID + "'");
            }
            else
            {
                //集团
                if (Bp.LoginOrganCode == GardaLio.BlocCode)
                {
                    sbSql1.Append(" and OrganCode = '01' ");
                }
                else
                {
                    sbSql1.Append(" and OrganCode = '" + Bp.LoginOrganCode + "' and CommID = 999999 ");
                }
            }
            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                            out PageCount,     //总页数
                            out Counts, //总计录数
                            1,         //页数 
                                       //每页数 
                            9999,
                              "IID",
                              1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                                sbSql1.ToString()//主键 
                                , "IID"
                            ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }
        #endregion

        #region 收费统计
        /// <summary>
        /// 收费统计
        /// </summary>
        private string Getfee()
        {
            DataTable ldt = new DataTable();
            SqlParameter[] prams = {
                                       new SqlParameter("@CurrentTime",SqlDbType.DateTime)
                                   };
            prams[0].Value = DateTime.Now;
            // The procedure is given only the current time and returns a single table. No login
            // scope is passed.
            ldt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).RunProcedure("proc_TakePic_ChargeRate_StaticNew_Filter", prams, "RetDataSet").Tables[0];
            return JSONHelper.DataTableToEasyUiJson(ldt);
        }
        #endregion

        #region 年度报事满意度排行
        /// <summary>
        /// 年度报事满意度排行
        /// </summary>
        private string GetndbsmydphData()
        {
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // Picks the five organs with the highest overall satisfaction, renaming 总体满意度 as
            // 年度报事满意度.
            sbSql1.Append(" select top 5 OrganName, 总体满意度 as 年度报事满意度 from view_HSPR_CorpStatic3_Filter  ");
            // Restricted to the fixed UserCode and typecode in the text and to the '区域合计' rows.
            sbSql1.Append("  where 1=1 and UserCode = '555555' and typecode = 'hj' and  报事类别 = '区域合计' ");
            sbSql1.Append("  order by 总体满意度 desc");
            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                            out PageCount,     //总页数
                            out Counts, //总计录数
                            1,         //页数 
                                       //每页数 
                            9999,
                              "总体满意度",
                              1, //Sort排序：0表示升序,1表示降序
                                sbSql1.ToString()
                                , "年度报事满意度"
                            ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }
        #endregion

        #region 设备状态
        /// <summary>
        /// 设备状态
        /// </summary>
        private string GetSbztData()
        {
            // Between 17:00:00 and 23:59:59 today (both bounds exclusive), it fetches fresh data
            // over HTTP and stores the text in Tb_EQ_EquipmentDP. At any other time it returns the
            // stored text.
            string json = "";
            string connStr = Global_Fun.AppWebSettings("BigDeskUrl");
            IDbConnection conn = new SqlConnection(connStr);
            if (DateTime.Now > DateTime.Parse(DateTime.Now.ToShortDateString() + " 17:00:00") && DateTime.Now < DateTime.Parse(DateTime.Now.ToShortDateString() + " 23:59:59"))
            {
                try
                {
                    string url = Bp.LoginSQLRpConnStr;
                    string postData = "token=YOUR_API_TOKEN&data={\"companyId\":\"YOUR_COMPANY_ID\"}";
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    request.Method = "POST";
                    // HttpWebRequest.Timeout is in milliseconds, so 6000000 allows up to 100
                    // minutes.
                    request.Timeout = 6000000;
                    request.ContentType = "application/x-www-form-urlencoded";
                    // ContentLength is set from the character count. ASCII encoding writes one
                    // byte per character, so the count matches the bytes sent.
                    request.ContentLength = postData.Length;
                    StreamWriter writer = new StreamWriter(request.GetRequestStream(), Encoding.ASCII);
                    writer.Write(postData);
                    writer.Flush();
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    string encoding = response.ContentEncoding;
                    // When the response names no content encoding, the body is read as UTF-8.
                    if (encoding == null || encoding.Length < 1)
                    {
                        encoding = "UTF-8";
                    }
                    StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(encoding));
                    json = reader.ReadToEnd();
                }
                catch
                {
                }
                // The UPDATE runs whether or not the request succeeded. After a failure, json
                // still holds its initial value, and that value overwrites the stored row.
                string sql = "UPDATE dbo.Tb_EQ_EquipmentDP SET retString = @retString WHERE ID = '6AA9217E-082A-46D7-A74A-496D81B6C2F8'";
                conn.Execute(sql, new { retString = json });
            }
            else
            {
                // Outside the window, the first row's retString is returned. An empty table makes
                // Rows[0] throw.
                string sql = "SELECT retString FROM Tb_EQ_EquipmentDP";
                IDataReader reader = conn.ExecuteReader(sql);
                DataTable dt = Dapper.DataConversion.ToDataSet(reader).Tables[0];
                reader.Close();
                json = dt.Rows[0]["retString"].ToString();
            }
            return json;
        }
        #endregion

        #region 品质状态
        /// <summary>
        /// 品质状态
        /// </summary>
        private string GetpzztData()
        {
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // Reads tb_DP_ByCPIncident whole, with no login scope, sorted on IID.
            sbSql1.Append(" select * from tb_DP_ByCPIncident ");
            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                            out PageCount,     //总页数
                            out Counts, //总计录数
                            1,         //页数 
                                       //每页数 
                            9999,
                              "IID",
                              1, //Sort排序：0表示升序,1表示降序
                                sbSql1.ToString()
                                , "IID"
                            ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }
        #endregion


        /// <summary>
        /// 能耗收费率
        /// </summary>
        private string LoadTakePicComm(DataTable Data)
        {
            int StartIndex = 0;
            int EndIndex = 0;
            string json = string.Empty;

            StartIndex = AppGlobal.StrToInt(Data.Rows[0]["StartIndex"].ToString());
            EndIndex = AppGlobal.StrToInt(Data.Rows[0]["EndIndex"].ToString());
            // Types selects one of four rankings: "1" and "3" rank organs by StatType 2 rows, "2"
            // and "4" rank communities by StatType 1 rows within the login organ's prefix.
            string Types = Data.Rows[0]["Types"].ToString();

            // 动态参数
            string sqlPareData = "select top 10  * from (select ROW_NUMBER() over(order by ChargeRate2 desc) as ROWINDEX,* from  view_Sys_TakePic_Filter where 1>0";
            string ssqlPareDatacopys = "select COUNT(1) from view_Sys_TakePic_Filter where 1>0";

            if (Data.Rows[0].Table.Columns.Contains("StartDate") && !string.IsNullOrEmpty(Data.Rows[0]["StartDate"].ToString()))
            {
                sqlPareData = @"select top 10  * from (select ROW_NUMBER() over(order by ChargeRate2 desc)
                                        as ROWINDEX,* from  view_Sys_TakePic_Filter_历史记录 where 1>0 and CONVERT(VARCHAR(36),StatDate,120)='" + Data.Rows[0]["StartDate"].ToString().Replace("'", "''") + "'";

                ssqlPareDatacopys = "select COUNT(1) from view_Sys_TakePic_Filter_历史记录 where 1>0 and CONVERT(VARCHAR(36),StatDate,120)='" + Data.Rows[0]["StartDate"].ToString().Replace("'", "''") + "'";


            }


            //集团
            if (Bp.LoginOrganCode == "01")
            {
                // Types "1": yesterday's StatType 2 rows (datediff of 1 day), numbered by
                // ChargeRate2 descending. ROWINDEX between 0 and 10 keeps ranks 1 to 10.
                if (Types == "1")
                {
                    sqlPareData = @"select * from (select ROW_NUMBER() over(order by ChargeRate2 desc) as ROWINDEX,* from  view_Sys_TakePic_Filter where 1>0"
                                + " and datediff(day,StatDate,getdate()) = 1 and StatType = 2) as a where a.ROWINDEX between 0 and 10 order by ChargeRate2 desc";

                    ssqlPareDatacopys = ssqlPareDatacopys + " and datediff(day,StatDate,getdate()) = 1 and StatType = 2";
                    // json becomes the number of all yesterday's StatType 2 rows, not just the ten
                    // shown.
                    json = ((int)DbHelperSQL.GetSingle(ssqlPareDatacopys)).ToString();
                }
                else if (Types == "3")
                {
                    // Types "3": among rows with a non-null ChargeRate1, keeps the ten highest row
                    // numbers, i.e. the lowest ChargeRate2, then re-sorts them ascending. With 25
                    // such rows, ranks 16 to 25 are returned.
                    sqlPareData = "select * from (select top 10 * from (select ROW_NUMBER() over(order by ChargeRate2 desc) as ROWINDEX,* from view_Sys_TakePic_Filter where 1>0"
                                + " and datediff(day,StatDate,getdate()) = 1 and StatType = 2 and ChargeRate1 is not null) as a order by ROWINDEX desc) as b order by ROWINDEX asc";

                    ssqlPareDatacopys = ssqlPareDatacopys + " and datediff(day,StatDate,getdate()) = 1 and StatType = 2";
                    json = ((int)DbHelperSQL.GetSingle(ssqlPareDatacopys)).ToString();
                }
                else if (Types == "2")
                {
                    // Types "2": the top ten StatType 1 rows whose OrganCode starts with the login
                    // organ code.
                    sqlPareData = string.Format(@"select top 10  * from (select ROW_NUMBER() over(order by ChargeRate2 desc) as ROWINDEX,* from  view_Sys_TakePic_Filter where 1>0
                                                and OrganCode like '{0}%' and datediff(day,StatDate,getdate()) = 1 and StatType = 1)as a where a.ROWINDEX between 0 and 10 order by ChargeRate2 desc", Bp.LoginOrganCode);
                    ssqlPareDatacopys = ssqlPareDatacopys + string.Format(" and OrganCode like '{0}%' and datediff(day,StatDate,getdate()) = 1 and StatType = 1", Bp.LoginOrganCode);
                    json = ((int)DbHelperSQL.GetSingle(ssqlPareDatacopys)).ToString();
                }
                else if (Types == "4")
                {
                    // Types "4": the bottom ten of those StatType 1 rows, counting only rows with
                    // a non-null ChargeRate2, shown in ascending rank order.
                    sqlPareData = string.Format(@"select * from (select top 10 * from (select ROW_NUMBER() over(order by ChargeRate2 desc) as ROWINDEX,* from  view_Sys_TakePic_Filter where 1>0
                                                and OrganCode like '{0}%' and datediff(day,StatDate,getdate()) = 1 and StatType = 1 and ChargeRate2 is not null) as a order by ROWINDEX desc) as b order by ROWINDEX asc", Bp.LoginOrganCode);
                    ssqlPareDatacopys = ssqlPareDatacopys + string.Format(" and OrganCode like '{0}%' and datediff(day,StatDate,getdate()) = 1 and StatType = 1", Bp.LoginOrganCode);
                    json = ((int)DbHelperSQL.GetSingle(ssqlPareDatacopys)).ToString();
                }
            }
            else
            {
                if (Bp.LoginCommID == "0")
                {
                    if (Types == "1")
                    {
                        sqlPareData = @"select * from (select ROW_NUMBER() over(order by ChargeRate2 desc) as ROWINDEX,* from  view_Sys_TakePic_Filter where 1>0"
                                  + " and datediff(day,StatDate,getdate()) = 1 and StatType = 2) as a where a.ROWINDEX between 0 and 10 order by ChargeRate2 desc";


                        ssqlPareDatacopys = ssqlPareDatacopys + " and datediff(day,StatDate,getdate()) = 1 and StatType = 2";
                        json = ((int)DbHelperSQL.GetSingle(ssqlPareDatacopys)).ToString();
                    }
                    else if (Types == "3")
                    {
                        sqlPareData = "select * from (select top 10 * from (select ROW_NUMBER() over(order by ChargeRate2 desc) as ROWINDEX,* from view_Sys_TakePic_Filter where 1>0"
                                    + " and datediff(day,StatDate,getdate()) = 1 and StatType = 2 and ChargeRate1 is not null) as a order by ROWINDEX desc) as b order by ROWINDEX asc";


                        ssqlPareDatacopys = ssqlPareDatacopys + " and datediff(day,StatDate,getdate()) = 1 and StatType = 2";
                        json = ((int)DbHelperSQL.GetSingle(ssqlPareDatacopys)).ToString();
                    }
                    else if (Types == "2")
                    {
                        sqlPareData = string.Format(@"select top 10  * from (select ROW_NUMBER() over(order by ChargeRate2 desc) as ROWINDEX,* from  view_Sys_TakePic_Filter where 1>0
                                                and OrganCode like '{0}%' and datediff(day,StatDate,getdate()) = 1 and StatType = 1)as a where a.ROWINDEX between 0 and 10 order by ChargeRate2 desc", Bp.LoginOrganCode);
                        ssqlPareDatacopys = ssqlPareDatacopys + string.Format(" and OrganCode like '{0}%' and datediff(day,StatDate,getdate()) = 1 and StatType = 1", Bp.LoginOrganCode);
                        json = ((int)DbHelperSQL.GetSingle(ssqlPareDatacopys)).ToString();
                    }
                    else if (Types == "4")
                    {
                        sqlPareData = string.Format(@"select * from (select top 10 * from (select ROW_NUMBER() over(order by ChargeRate2 desc) as ROWINDEX,* from  view_Sys_TakePic_Filter where 1>0
                                                and OrganCode like '{0}%' and datediff(day,StatDate,getdate()) = 1 and StatType = 1 and ChargeRate2 is not null) as a order by ROWINDEX desc) as b order by ROWINDEX asc", Bp.LoginOrganCode);
                        ssqlPareDatacopys = ssqlPareDatacopys + string.Format(" and OrganCode like '{0}%' and datediff(day,StatDate,getdate()) = 1 and StatType = 1", Bp.LoginOrganCode);
                        json = ((int)DbHelperSQL.GetSingle(ssqlPareDatacopys)).ToString();
                    }
                }
                else
                {
                    if (Types == "1")
                    {
                        sqlPareData = @"select * from (select ROW_NUMBER() over(order by ChargeRate2 desc) as ROWINDEX,* from  view_Sys_TakePic_Filter where 1>0"
                                    + " and datediff(day,StatDate,getdate()) = 1 and StatType = 2) as a where a.ROWINDEX between 0 and 10 order by ChargeRate2 desc";

                        ssqlPareDatacopys = ssqlPareDatacopys + " and datediff(day,StatDate,getdate()) = 1 and StatType = 2";
                        json = ((int)DbHelperSQL.GetSingle(ssqlPareDatacopys)).ToString();
                    }
                    else if (Types == "3")
                    {
                        sqlPareData = "select * from (select top 10 * from (select ROW_NUMBER() over(order by ChargeRate2 desc) as ROWINDEX,* from view_Sys_TakePic_Filter where 1>0"
                                   + " and datediff(day,StatDate,getdate()) = 1 and StatType = 2 and ChargeRate1 is not null) as a order by ROWINDEX desc) as b order by ROWINDEX asc";
                        ssqlPareDatacopys = ssqlPareDatacopys + " and datediff(day,StatDate,getdate()) = 1 and StatType = 2";
                        json = ((int)DbHelperSQL.GetSingle(ssqlPareDatacopys)).ToString();
                    }
                    else if (Types == "2")
                    {
                        sqlPareData = string.Format(@"select top 10  * from (select ROW_NUMBER() over(order by ChargeRate2 desc) as ROWINDEX,* from  view_Sys_TakePic_Filter where 1>0
                                                and OrganCode like '{0}%' and datediff(day,StatDate,getdate()) = 1 and StatType = 1)as a where a.ROWINDEX between 0 and 10 order by ChargeRate2 desc", Bp.LoginOrganCode);
                        ssqlPareDatacopys = ssqlPareDatacopys + string.Format(" and OrganCode like '{0}%' and datediff(day,StatDate,getdate()) = 1 and StatType = 1", Bp.LoginOrganCode);
                        json = ((int)DbHelperSQL.GetSingle(ssqlPareDatacopys)).ToString();
                    }
                    else if (Types == "4")
                    {
                        sqlPareData = string.Format(@"select * from (select top 10 * from (select ROW_NUMBER() over(order by ChargeRate2 desc) as ROWINDEX,* from  view_Sys_TakePic_Filter where 1>0
                                                    and OrganCode like '{0}%' and datediff(day,StatDate,getdate()) = 1 and StatType = 1 and ChargeRate2 is not null) as a order by ROWINDEX desc) as b order by ROWINDEX asc", Bp.LoginOrganCode);
                        ssqlPareDatacopys = ssqlPareDatacopys + string.Format(" and OrganCode like '{0}%' and datediff(day,StatDate,getdate()) = 1 and StatType = 1", Bp.LoginOrganCode);
                        json = ((int)DbHelperSQL.GetSingle(ssqlPareDatacopys)).ToString();
                    }
                }


            }



            // Runs the chosen ranking on the static DbHelperSQL.
            DataTable dt = DbHelperSQL.Query(sqlPareData).Tables[0];


            string odt = "[";
            string odt1 = "[";

            string odt2 = "[";

            foreach (DataRow item in dt.Rows)
            {

                // Organ rankings label each row with OrganName; community rankings use CommName.
                // Labels are wrapped in single quotes.
                if (Types == "1" || Types == "3")
                {
                    odt = odt + "'" + item["OrganName"].ToString() + "',";
                }
                else
                {
                    odt = odt + "'" + item["CommName"].ToString() + "',";
                }

                // Rates are written as their text form, so a NULL rate leaves an empty slot
                // between commas.
                odt1 = odt1 + item["ChargeRate1"].ToString() + ",";
                odt2 = odt2 + item["ChargeRate2"].ToString() + ",";

            }

            // Each list drops its trailing comma before its closing bracket.
            odt = odt.Substring(0, odt.Length - 1) + "]";
            odt1 = odt1.Substring(0, odt1.Length - 1) + "]";
            odt2 = odt2.Substring(0, odt2.Length - 1) + "]";


            string sss1 = odt;
            string sss2 = odt2;
            string sss3 = odt1;
            // Field order is labels | ChargeRate1 list | ChargeRate2 list | total count. Rows
            // A(80, 90) and B(70, 60) with 12 qualifying rows give "['A','B']|[80,70]|[90,60]|12".
            string strJSON = sss1 + "|" + sss3 + "|" + sss2 + "|" + json;

            return strJSON;
        }


        #region 收费率

        private string LoadChargeRate()
        {
            // Each monthly 收费率 column is also exposed under a 收缴率 name, so both names appear in
            // the output.
            string sqlchargrate = @"select   
                            *
                            ,[12月收费率] as [12月收缴率]
                            ,[11月收费率] as [11月收缴率]
                            ,[10月收费率] as [10月收缴率]
                            ,[9月收费率] as [9月收缴率]
                            ,[8月收费率] as [8月收缴率]
                            ,[7月收费率] as [7月收缴率]
                            ,[6月收费率] as [6月收缴率]
                            ,[5月收费率] as [5月收缴率]
                            ,[4月收费率] as [4月收缴率]
                            ,[3月收费率] as [3月收缴率]
                            ,[2月收费率] as  [2月收缴率]
                            ,[1月收费率] as [1月收缴率]
                  from Tb_Sys_TakePic_DeskTop收费率 where StatYear in ('{0}','{1}')";

            // The two placeholders receive last year and this year; for year N the filter is
            // StatYear in ('N-1','N').
            string sqlcref = string.Format(sqlchargrate, DateTime.Now.AddYears(-1).Year.ToString(), DateTime.Now.Year.ToString());
            // A community login filters by its CommID. Other logins read the organ-level rows
            // stored with CommID 0.
            if (Bp.LoginCommID != "0")
            {
                sqlcref += string.Format(" and CommID={0}", Bp.LoginCommID);
            }
            else
            {
                sqlcref += string.Format(" and OrganCode='{0}' and CommID = 0 ", Bp.LoginOrganCode);
            }

            DataTable crefdt = DbHelperSQL.Query(sqlcref).Tables[0];

            return JSONHelper.FromDataTable(crefdt);
        }
        #endregion

        #region 清欠率

        private string LoadDefaultRate()
        {
            // Reads the same yearly table as LoadChargeRate but lists the monthly 清欠率 columns.
            string sqlchargrate = @"select   
                            *
                            ,[12月清欠率]
                            ,[11月清欠率]
                            ,[10月清欠率]
                            ,[9月清欠率]
                            ,[8月清欠率]
                            ,[7月清欠率]
                            ,[6月清欠率]
                            ,[5月清欠率]
                            ,[4月清欠率]
                            ,[3月清欠率]
                            ,[2月清欠率]
                            ,[1月清欠率]
                  from Tb_Sys_TakePic_DeskTop收费率 where StatYear in ('{0}','{1}')";

            // Covers last year and this year, scoped the same way as LoadChargeRate.
            string sqlcref = string.Format(sqlchargrate, DateTime.Now.AddYears(-1).Year.ToString(), DateTime.Now.Year.ToString());
            if (Bp.LoginCommID != "0")
            {
                sqlcref += string.Format(" and CommID={0}", Bp.LoginCommID);
            }
            else
            {
                sqlcref += string.Format(" and OrganCode='{0}' and CommID = 0 ", Bp.LoginOrganCode);
            }

            DataTable crefdt = DbHelperSQL.Query(sqlcref).Tables[0];


            return JSONHelper.FromDataTable(crefdt);

        }
        #endregion


        #region KPI  与收费率数据  看板
        /// <summary>
        /// 数据
        /// </summary>
        private string Loadkpidata(DataTable Attribute)
        {
            // Requires Attribute to have a first row. A non-empty StartDate switches to the
            // history table and then limits it to that day.
            DataRow Row = Attribute.Rows[0];
            DateTime dta = DateTime.Now;
            dta = dta.AddYears(-1);
            string DateYear = (dta).Year.ToString();
            string sqlPareTopData = @"select * from Tb_Sys_TakePic_DeskTopKPI";

            //查询条件
            if (Row.Table.Columns.Contains("StartDate") && !string.IsNullOrEmpty(Row["StartDate"].ToString()))
            {
                sqlPareTopData = @"select * from Tb_Sys_TakePic_DeskTopKPI_历史记录";
            }

            if (Bp.LoginCommID != "0")
            {
                // A community login filters by its CommID. Other logins read the organ-level rows
                // stored with CommID 0 under their OrganCode.
                sqlPareTopData += string.Format(" where CommID={0}", Bp.LoginCommID);
            }
            else
            {
                sqlPareTopData += string.Format(" where OrganCode='{0}' and CommID  = 0 ", Bp.LoginOrganCode);
            }

            //查询条件
            if (Row.Table.Columns.Contains("StartDate") && !string.IsNullOrEmpty(Row["StartDate"].ToString()))
            {
                // varchar(10) with style 120 yields "yyyy-mm-dd", so StartDate must be a bare date
                // in that form to match.
                sqlPareTopData = sqlPareTopData + "and CONVERT(varchar(10), StatDate, 120)='" + Row["StartDate"].ToString().Replace("'", "''") + "'";
            }

            DataTable dt = DbHelperSQL.Query(sqlPareTopData).Tables[0];


            return JSONHelper.FromDataTable(dt);
        }




        #endregion

        #endregion

        #region 地图
        /// <summary>
        /// 地图
        /// </summary>
        private string GetMap()
        {
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // Sums area and households per Province and 员工数量 pair. 人均管理面积 is a 0 placeholder that
            // is recomputed below.
            sbSql1.Append("  select Province,sum(管理面积)as 管理面积,sum(管理户数)as 管理户数 ,员工数量,0 as 人均管理面积 from Tb_HSPR_Community_Count  ");
            sbSql1.Append("  where 1=1  ");
            sbSql1.Append("  group by Province,员工数量 ");
            //执行

            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                            out PageCount,     //总页数
                            out Counts, //总计录数
                            1,         //页数 
                                       //每页数
                            9999,
                              "Province",
                              1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                                sbSql1.ToString()//主键 
                                , "Province"
                            ).Tables[0];

            // The output has one row for each region in this fixed list, in this order, whether or
            // not data exists for it.
            string[] strProvince = "四川,西藏,青海,宁夏,海南,甘肃,贵州,新疆,云南,重庆,吉林,山西,天津,江西,广西,陕西,黑龙江,内蒙古,安徽,北京,福建,上海,湖北,湖南,辽宁,河北,河南,浙江,山东,江苏,广东,香港,澳门,台湾,南海诸岛".Split(',');

            // Clone copies only the column layout, so resultData starts empty.
            DataTable resultData = dtArchive.Clone();

            foreach (var item in strProvince)
            {
                // A prefix LIKE lets a stored name that carries extra trailing characters still
                // match its short region name.
                DataRow[] dr = dtArchive.Select(" Province like '" + item + "%'");
                // ToDataTable returns null when nothing matched. The row is then added with only
                // Province filled and the other columns left empty.
                DataTable dtTemp = ToDataTable(dr);
                float glmj = 0;
                float ygsl = 0;

                DataRow rts = resultData.NewRow();
                rts["Province"] = item;


                if (dtTemp != null)
                {

                    // Compute returns DBNull when every value is NULL, whose text is empty; that
                    // case becomes 0.
                    glmj = dtTemp.Compute("sum(管理面积)", "管理面积 is not null").ToString() == "" ? 0 : float.Parse(dtTemp.Compute("sum(管理面积)", "管理面积 is not null").ToString());
                    ygsl = dtTemp.Compute("sum(员工数量)", "员工数量 is not null").ToString() == "" ? 0 : float.Parse(dtTemp.Compute("sum(员工数量)", "员工数量 is not null").ToString());
                    rts["管理户数"] = dtTemp.Compute("sum(管理户数)", "管理户数 is not null").ToString() == "" ? 0 : float.Parse(dtTemp.Compute("sum(管理户数)", "管理户数 is not null").ToString());
                    rts["管理面积"] = glmj;
                    rts["员工数量"] = ygsl;
                    // Area per employee, dividing by 1 when staff is 0. Area 12000 with 40 staff
                    // gives 300.
                    rts["人均管理面积"] = glmj / (ygsl == 0 ? 1 : ygsl);
                }
                resultData.Rows.Add(rts);
            }

            return JSONHelper.DataTableToEasyUiJson(resultData);
        }
        #endregion


        #region 各区域报事量

        /// <summary>
        /// 各区域报事量
        /// </summary>
        private string GetByqybszl()
        {
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // The five organs with the largest summed 本月报事总量.
            sbSql1.Append("  select top 5 OrganName,sum(本月报事总量)as 本月报事总量 from view_HSPR_IncidentCorpStatic_JH_New_Filter  ");
            // Restricted to the fixed UserCode, rows whose 报事类别 contains '区域合计', and OrganCode
            // other than 0.
            sbSql1.Append("  where 1=1  and UserCode='999999'  and 报事类别  like '%区域合计%' and OrganCode!=0 ");
            sbSql1.Append("  group by OrganName order by 本月报事总量 desc ");
            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                            out PageCount,     //总页数
                            out Counts, //总计录数
                            1,         //页数 
                                       //每页数
                            9999,
                              "本月报事总量",
                              1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                                sbSql1.ToString()//主键 
                                , "本月报事总量"
                            ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }
        #endregion

        #region  本年度报事量
        /// <summary>
        /// 本年度报事量
        /// </summary>
        private string GetXrange()
        {
            int PageCount = 0;
            int Counts = 0;
            //取出月初和本月的时间；
            string starTime = "";//月初
            string EndTime = "";//月末

            // starTime is the first day of the current month at midnight.
            DateTime dt1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            starTime = dt1.ToString("yyyy-MM-dd 00:00:00");

            DateTime dt2 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            DateTime dt3 = dt2.AddMonths(1);
            dt3 = dt3.AddSeconds(-1);
            // EndTime is one second before the next month begins, formatted on a 24-hour clock.
            EndTime = dt3.ToString("yyyy-MM-dd HH:mm:ss"); ;

            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            sbSql1.Append("  select * from Erp_Wygl_6008.dbo.view_Tb_HSPR_IncidentAccept_Static_Filter  ");
            // ReserveDate is compared with the two bounds written as text.
            sbSql1.Append("  where 1=1 and ReserveDate >=convert(nvarchar(50),'" + starTime + "') and  ReserveDate <=convert(nvarchar(50),'" + EndTime + "')");

            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                            out PageCount,     //总页数
                            out Counts, //总计录数
                            1,         //页数 
                                       //每页数 
                            Int32.MaxValue,
                              "IncidentDealStateName",
                              1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                                sbSql1.ToString()//主键 
                                , "IncidentDealStateName"
                            ).Tables[0];

            // Only the column layout of the query result is kept. If the query returned any rows,
            // one row with the four status columns set to 0 is returned; otherwise an empty table.
            // The view must have those four columns for the assignments to succeed.
            DataTable dtNew = dtArchive.Clone();
            if (dtArchive.Rows.Count > 0)
            {
                DataRow dr = dtNew.NewRow();
                dr["未分派"] = 0;
                dr["处理中"] = 0;
                dr["已完成"] = 0;
                dr["已关闭"] = 0;
                dtNew.Rows.Add(dr);
            }



            return JSONHelper.DataTableToEasyUiJson(dtNew);
        }
        #endregion


        #region 每月报事量
        /// <summary>
        /// 每月报事量
        /// </summary>
        private string GetMybsl()
        {
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // Counts this year's incidents per calendar month.
            sbSql1.Append(" select MONTH(ReserveDate)as month,count(1)as count from Erp_Wygl_6008.dbo.Tb_HSPR_IncidentAccept ");
            // Excludes incidents whose source is '自查报事' and those carrying the FineCorpTypeCOde
            // given in the text. A NULL code is kept because ISNULL turns it into an empty string.
            sbSql1.Append("  where YEAR(ReserveDate) = '" + DateTime.Now.Year.ToString() + "' and (incidentSource <>'自查报事'and isnull(FineCorpTypeCOde,'')<>'000300040001') and IsDelete=0 group by MONTH(ReserveDate)  ");
            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                            out PageCount,     //总页数
                            out Counts, //总计录数
                            1,         //页数 
                                       //每页数 
                            9999,
                              "count",
                              1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                                sbSql1.ToString()//主键 
                                , "count"
                            ).Tables[0];

            DataTable dt = dtArchive.Copy();
            DataView dataview = dtArchive.DefaultView;
            // The paging call sorted by count, so the rows are re-sorted by month number before
            // serialising.
            dataview.Sort = "month";
            dt = dataview.ToTable();
            return JSONHelper.DataTableToEasyUiJson(dt);
        }
        #endregion



        #region  报事排名
        /// <summary>
        /// Kpi教错
        /// </summary>
        private string Getbs_data()
        {
            //取出月初和本月的时间；
            string starTime = "";//月初
            string EndTime = "";//月末

            DateTime dt1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            starTime = dt1.ToString("yyyy-MM-dd 00:00:00");

            DateTime dt2 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            DateTime dt3 = dt2.AddMonths(1);
            dt3 = dt3.AddSeconds(-1);
            EndTime = dt3.ToString("yyyy-MM-dd hh:mm:ss"); ;

            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // Returns the rate columns of Tb_DP_IncidentKPIData, sorted on DPIID.
            sbSql1.Append(" select DPIID,客户报事率,自查报事率,户内报事率,公区报事率,逾期率 from Tb_DP_IncidentKPIData ");
            sbSql1.Append("  where 1=1 ");
            //执行

            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                            out PageCount,     //总页数
                            out Counts, //总计录数
                            1,         //页数 
                                       //每页数
                            9999,
                              "DPIID",
                              1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                                sbSql1.ToString()//主键 
                                , "DPIID"
                            ).Tables[0];

            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }
        #endregion

        #region  报事方式
        /// <summary>
        /// 报事方式
        /// </summary>
        private string Getbybsfs()
        {
            int PageCount = 0;
            int Counts = 0;

            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // Reads Tb_Sys_TakePic_Bybsfs without taking shared locks (nolock).
            sbSql1.Append("  select  IncidentSource ,count  from Tb_Sys_TakePic_Bybsfs with(nolock) where 1>0 ");
            // The organ is fixed to '01' whatever the login. GetZmbybsfs is the login-scoped
            // variant.
            sbSql1.Append("   and OrganCode = '01' ");

            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                            out PageCount,     //总页数
                            out Counts, //总计录数
                            1,         //页数 
                                       //每页数 
                            9999,
                              "count",
                              1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                                sbSql1.ToString()//主键 
                                , "count"
                            ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }
        /// <summary>
        /// 自有报事方式
        /// </summary>
        private string GetZmbybsfs()
        {
            //取出月初和本月的时间；
            string starTime = "";//月初
            string EndTime = "";//月末

            DateTime dt1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            starTime = dt1.ToString("yyyy-MM-dd 00:00:00");

            DateTime dt2 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            DateTime dt3 = dt2.AddMonths(1);
            dt3 = dt3.AddSeconds(-1);
            EndTime = dt3.ToString("yyyy-MM-dd hh:mm:ss"); ;

            int PageCount = 0;
            int Counts = 0;

            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            sbSql1.Append("  select  IncidentSource ,count  from Tb_Sys_TakePic_Bybsfs with(nolock) where 1>0 ");
            // A community login filters by commid. The bloc-code login reads OrganCode '01'. A
            // company login reads its OrganCode rows whose commid is 999999.
            if (Bp.LoginCommID != "0")
            {
                sbSql1.Append("  and commid = " + Bp.LoginCommID + " ");
            }
            else
            {
                //集团
                if (Bp.LoginOrganCode == GardaLio.BlocCode)
                {
                    sbSql1.Append("   and OrganCode = '01' ");
                }
                else
                {
                    sbSql1.Append("   and OrganCode = '" + Bp.LoginOrganCode + "' and commid = 999999 ");
                }
            }

            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                            out PageCount,     //总页数
                            out Counts, //总计录数
                            1,         //页数 
                                       //每页数 
                            9999,
                              "count",
                              1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                                sbSql1.ToString()//主键 
                                , "count"
                            ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }
        #endregion

        #region  报修维修（内部）
        /// <summary>
        /// 本月报修维修类别(内部)
        /// </summary>
        private string GetBybswy()
        {
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // Reads Tb_DP_Bybslb2 whole, with no login scope.
            sbSql1.Append(" select * from Tb_DP_Bybslb2 ");
            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                           out PageCount,     //总页数
                           out Counts, //总计录数
                           1,         //页数 
                                      //每页数 
                           9999,
                             "IID",
                             1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                               sbSql1.ToString()//主键 
                               , "IID"
                           ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }
        #endregion

        #region  本月报事位置（准确性）
        /// <summary>
        /// 本月报事位置--准确性
        /// </summary>
        private string GetBybsdc()
        {
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // Reads Tb_DP_Bybslb3 whole, with no login scope.
            sbSql1.Append(" select * from Tb_DP_Bybslb3 ");
            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                           out PageCount,     //总页数
                           out Counts, //总计录数
                           1,         //页数 
                                      //每页数 
                           9999,
                             "IID",
                             1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                               sbSql1.ToString()//主键 
                               , "IID"
                           ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }
        #endregion

        #region  投诉分析
        /// <summary>
        /// 本月投诉分析--按投诉原因
        /// </summary>
        private string GetBytsfx()
        {
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // Reads Tb_DP_Bybslb4 whole, with no login scope; GetZmBytsfx is the scoped variant.
            sbSql1.Append(" select * from Tb_DP_Bybslb4 ");
            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                           out PageCount,     //总页数
                           out Counts, //总计录数
                           1,         //页数 
                                      //每页数 
                           9999,
                             "IID",
                             1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                               sbSql1.ToString()//主键 
                               , "IID"
                           ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }

        /// <summary>
        /// 本月投诉分析--按投诉原因
        /// </summary>
        private string GetZmBytsfx()
        {
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // Same three-way scope as GetZmbybsfs, applied to Tb_DP_Bybslb4_DeskTop.
            sbSql1.Append(" select * from Tb_DP_Bybslb4_DeskTop  where 1>0");
            //公司

            if (Bp.LoginCommID != "0")
            {
                sbSql1.Append("  and commid = " + Bp.LoginCommID + " ");
            }
            else
            {
                //集团
                if (Bp.LoginOrganCode == GardaLio.BlocCode)
                {
                    sbSql1.Append("   and OrganCode = '01' ");
                }
                else
                {
                    sbSql1.Append("   and OrganCode = '" + Bp.LoginOrganCode + "' and commid = 999999 ");
                }
            }
            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                           out PageCount,     //总页数
                           out Counts, //总计录数
                           1,         //页数 
                                      //每页数 
                           9999,
                             "IID",
                             1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                               sbSql1.ToString()//主键 
                               , "IID"
                           ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }
        #endregion


        #region 企业财务
        private string DPFinance()
        {

            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // Reads Tb_DP_Finance whole, with no login scope, sorted on IID.
            sbSql1.Append(" select * from Tb_DP_Finance ");
            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                           out PageCount,     //总页数
                           out Counts, //总计录数
                           1,         //页数 
                                      //每页数 
                           9999,
                             "IID",
                             1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                               sbSql1.ToString()//主键 
                               , "IID"
                           ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }

        private string DPFinanceRoomState()
        {
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            sbSql1.Append(" select * from Tb_DP_Finance_RoomState ");
            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                           out PageCount,     //总页数
                           out Counts, //总计录数
                           1,         //页数 
                                      //每页数 
                           9999,
                             "IID",
                             1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                               sbSql1.ToString()//主键 
                               , "IID"
                           ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }

        private string DPFinanceResouce()
        {
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // Only 4 rows are fetched, ranked by the sum of the three area and space columns, so
            // the four largest combined resources are returned.
            sbSql1.Append(@" select  *    from Tb_DP_Finance_Resouce  ");
            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                           out PageCount,     //总页数
                           out Counts, //总计录数
                           1,         //页数 
                                      //每页数 
                           4,
                             "(住宅面积+商业面积+车位数量)",
                             1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                               sbSql1.ToString()//主键 
                               , "IID"
                           ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }

        private string DPFinanceBusiness()
        {
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // Returns the 4 rows with the largest combined income from the three revenue columns
            // in the sort expression.
            sbSql1.Append(@" select    * from Tb_DP_Finance_Business     ");
            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                           out PageCount,     //总页数
                           out Counts, //总计录数
                           1,         //页数 
                                      //每页数 
                           4,
                             "(资源管理收入+第三方服务的服务费收入+房屋管理服务收入)",
                             1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                               sbSql1.ToString()//主键 
                               , "IID"
                           ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }

        private string DPFinanceChargeRate(string OrderRate)
        {
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            sbSql1.Append(" select * from Tb_DP_Finance_ChargeRate ");
            //执行
            string sortStr = "";
            // Codes "1" to "4" pick which rate column the rows are ranked by. Any other code
            // leaves the sort field empty.
            switch (OrderRate)
            {
                case "1":
                    sortStr = "物业费收费率";
                    break;
                case "2":
                    sortStr = "物业费追缴率";
                    break;
                case "3":
                    sortStr = "能耗收费率";
                    break;
                case "4":
                    sortStr = "能耗追缴率";
                    break;
                default:
                    break;
            }
            // Page size 4 returns only the four top-ranked rows for the chosen rate.
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                           out PageCount,     //总页数
                           out Counts, //总计录数
                           1,         //页数 
                                      //每页数 
                           4,
                            sortStr,
                             1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                               sbSql1.ToString()//主键 
                               , "IID"
                           ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }
        private string DPFinanceParking()
        {
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // Returns the 4 rows with the largest combined parking income over the three fee
            // columns.
            sbSql1.Append(@" select  * from Tb_DP_Finance_Parking   ");
            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                           out PageCount,     //总页数
                           out Counts, //总计录数
                           1,         //页数 
                                      //每页数 
                           4,
                             "(车位物管费+车位使用费+临时停车费)",
                             1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                               sbSql1.ToString()//主键 
                               , "IID"
                           ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }
        #endregion


        #region 365数据中心
        private string Get365Data()
        {
            int PageCount = 0;
            int Counts = 0;
            //Sql
            StringBuilder sbSql1 = new StringBuilder();
            // Selects the call-centre totals from Tb_DP_365Online, sorted on 本月电话呼入总量.
            sbSql1.Append(@"  select  本月电话呼入总量,
                本月电话呼出总量,
                本月ivr导航成功下单总量,
                本月电话总等待时长,
                转人工电话量,
                本月坐席成功接听量,
                接听总时长,
                在岗人数,
                评价满意,
                总评价量
            from   Tb_DP_365Online ");
            //执行
            DataTable dtArchive = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, //连接字符
                           out PageCount,     //总页数
                           out Counts, //总计录数
                           1,         //页数 
                                      //每页数 
                           9999,
                             "本月电话呼入总量",
                             1, //Sort排序：0表示升序,1表示降序 ( 最终状态 1）
                               sbSql1.ToString()//主键 
                               , "本月电话呼入总量"
                           ).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dtArchive);
        }
        #endregion


        #region 公共的方法

        /// <summary>
        /// 获取分页数据的通用方法，排序时请用表的别名tb
        /// </summary>
        private static DataSet GetList(string LoginSQLRpConnStr, out int PageCount, out int Counts, string StrCondition, int PageIndex,
                                          int PageSize, string SortField,
                                            int Sort, string SQLView, string SQLParaKey, string types)
        {

            // Builds the inner SELECT text, which the paging procedure receives as @StrCondition
            // rather than as a WHERE fragment.
            StringBuilder strsql = new StringBuilder();

            if (types == "0")
            {
                // types "0" reads the per-role rows of SQLView as stored, with the caller's filter
                // appended after WHERE 1=1.
                strsql.Append("SELECT RoleCode,RoleName,TaskCount ,TaskRate,ProblemRate,CompleteRate FROM " + SQLView + " WHERE 1=1 " + StrCondition + "");
            }
            else
            {
                // Any other types value aggregates per role. TaskRate is the sum of TaskOkCount
                // over the sum of TaskCount times 100: 3 passed of 4 gives 75.00.
                strsql.Append("SELECT RoleCode,RoleName,SUM(TaskCount) AS TaskCount,");
                // ProblemRate divides by the summed TaskAbarbeitungSaveCount, using 1 when that
                // sum is 0. TaskRate has no such guard; the caller's TaskCount!=0 filter keeps
                // zero-task rows out of each group.
                strsql.Append("(CONVERT(DECIMAL(18,2),(CONVERT(DECIMAL,sum(TaskOkCount))/CONVERT(DECIMAL,sum(TaskCount)) * 100))) AS TaskRate,  (CONVERT(DECIMAL(18, 2), (CONVERT(DECIMAL, sum(TaskAbarbeitungCount)) / CONVERT(DECIMAL,  CASE WHEN  sum(TaskAbarbeitungSaveCount) != 0 THEN sum(TaskAbarbeitungSaveCount) ELSE 1 END  ) * 100))) AS ProblemRate, ");
                // CompleteRate is passed rectifications over TaskAbarbeitungCount times 100, again
                // using 1 as the divisor when the sum is 0.
                strsql.Append(" (CONVERT(DECIMAL(18,2),(CONVERT(DECIMAL,sum(TaskAbarbeitungIsOkCount))/CONVERT(DECIMAL,    CASE WHEN  sum(TaskAbarbeitungCount) != 0 THEN sum(TaskAbarbeitungCount) ELSE 1 END   ) * 100))) AS CompleteRate");
                // The aggregated branch always reads Tb_Qm_Task_Month_Desktop_Temp; SQLView is
                // used only by the raw branch.
                strsql.Append(" FROM Tb_Qm_Task_Month_Desktop_Temp WHERE 1=1  " + StrCondition + " GROUP BY RoleCode,RoleName ");
            }

            // The last two parameters are int output values that Proc_System_TurnPage fills with
            // the page count and the total row count.
            SqlParameter[] commandParameters = new SqlParameter[] { 
                        new SqlParameter("@FldName",    SqlDbType.VarChar,255) , 
                        new SqlParameter("@PageSize",   SqlDbType.Int), 
                        new SqlParameter("@PageIndex",  SqlDbType.Int) , 
                        new SqlParameter("@FldSort",    SqlDbType.VarChar,1000) , 
                        new SqlParameter("@Sort",       SqlDbType.Int),
                        new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
                        new SqlParameter("@Id",         SqlDbType.VarChar,50) , 
                        new SqlParameter("@PageCount",  SqlDbType.Int,4,ParameterDirection.Output,false, 0, 0,string.Empty, DataRowVersion.Default,null), 
                         new SqlParameter("@Counts",    SqlDbType.Int,4,ParameterDirection.Output,false, 0, 0,string.Empty, DataRowVersion.Default,null), 
            };
            commandParameters[0].Value = "*";
            commandParameters[1].Value = PageSize;
            // A page index of 0 is sent as 1, so the first page is returned for both 0 and 1.
            commandParameters[2].Value = PageIndex == 0 ? 1 : PageIndex;
            commandParameters[3].Value = SortField;
            commandParameters[4].Value = Sort;
            commandParameters[5].Value = strsql.ToString();
            commandParameters[6].Value = SQLParaKey;

            DataSet ds = new DbHelperSQLP(LoginSQLRpConnStr).RunProcedure("Proc_System_TurnPage", commandParameters, "RetDataSet");
            // The output values are readable only after RunProcedure has executed the command.
            PageCount = Convert.ToInt32(commandParameters[7].Value);
            Counts = Convert.ToInt32(commandParameters[8].Value);
            return ds;
        }
        /// <summary>
        /// Returns null for a null or empty array. Otherwise it clones the source table's columns
        /// and imports each row with its values, so the rows can sit in a new table.
        /// </summary>
        DataTable ToDataTable(DataRow[] rows)
        {
            if (rows == null || rows.Length == 0) return null;
            DataTable tmp = rows[0].Table.Clone();  // 复制DataRow的表结构
            foreach (DataRow row in rows)
                tmp.ImportRow(row);  // 将DataRow添加到DataTable中
            return tmp;
        }
        #endregion

        #region 设备完好率


        /// <summary>
        /// 设备完好率
        /// </summary>
        private string LoadIntegrityRateData()
        {
            StringBuilder sbSql1 = new StringBuilder();
            // Reads fifteen numbered columns per RankName, with NULLs reported as 0, with no login
            // scope.
            sbSql1.Append("SELECT RankName as name,isnull([1],0) as [1],isnull([2],0) as [2],isnull([3],0) as [3],isnull([4],0) as [4],isnull([5],0) as [5],isnull([6],0) as [6],isnull([7],0) as [7],isnull([8],0) as [8],isnull([9],0) as [9],isnull([10],0) as [10],isnull([11],0) as [11],isnull([12],0) as [12],isnull([13],0) as [13],isnull([14],0) as [14],isnull([15],0) as [15] FROM [dbo].[Tb_Eq_EquipmentIntactRateStatisticsSysDP_Day]");
            DataTable dt = DbHelperSQL.Query(sbSql1.ToString()).Tables[0];
            return JSONHelper.FromDataTable(dt);
        }

        #endregion

        #region 电梯相关数据
        /// <summary>
        /// 电梯相关数据
        /// </summary>
        private string LoadequipmentFailureData()
        {
            //统计数据
            StringBuilder sbSql1 = new StringBuilder();
            // First table: twelve monthly failure-rate columns per Name, NULL shown as 0.
            sbSql1.Append(" select Name,isnull([1Y],0) as [1Y],isnull([2Y],0) as [2Y],isnull([3Y],0) as [3Y],isnull([4Y],0) as [4Y],isnull([5Y],0) as [5Y],");
            sbSql1.Append(" isnull([6Y],0) as [6Y],isnull([7Y],0) as [7Y],isnull([8Y],0) as [8Y] ");
            sbSql1.Append(" ,isnull([9Y],0) as [9Y],isnull([10Y],0) as [10Y],isnull([11Y],0) as [11Y],isnull([12Y],0) as [12Y] from Tb_Eq_EquipmentElevatorEquipmentFailureRate ");
            DataTable dt1 = DbHelperSQL.Query(sbSql1.ToString()).Tables[0];

            StringBuilder sbSql2 = new StringBuilder();
            sbSql2.Append(" select Name,isnull([Number1],0) as [Number1],isnull([Number2],0) as [Number2],isnull([Number3],0) as [Number3],isnull([Number4],0) as [Number4], ");
            sbSql2.Append(" isnull([Number5],0) as [Number5],isnull([Number6],0) as [Number6],isnull([Number7],0) as [Number7],isnull([Number8],0) as [Number8], ");
            sbSql2.Append(" isnull([Number9],0) as [Number9],isnull([Number10],0) as [Number10],isnull([Number11],0) as [Number11],isnull([Number12],0) as [Number12] ");
            // Each of the next four queries selects a single Name row (this year's failures, this
            // year's equipment count, last year's failures, last year's count) with twelve monthly
            // values.
            sbSql2.Append(" from Tb_Eq_EquipmentElevatorEquipmentFailureData where Name='今年故障次数'");
            DataTable dt2 = DbHelperSQL.Query(sbSql2.ToString()).Tables[0];


            StringBuilder sbSql3 = new StringBuilder();
            sbSql3.Append(" select Name,isnull([Number1],0) as [Number1],isnull([Number2],0) as [Number2],isnull([Number3],0) as [Number3],isnull([Number4],0) as [Number4], ");
            sbSql3.Append(" isnull([Number5],0) as [Number5],isnull([Number6],0) as [Number6],isnull([Number7],0) as [Number7],isnull([Number8],0) as [Number8], ");
            sbSql3.Append(" isnull([Number9],0) as [Number9],isnull([Number10],0) as [Number10],isnull([Number11],0) as [Number11],isnull([Number12],0) as [Number12] ");
            sbSql3.Append(" from Tb_Eq_EquipmentElevatorEquipmentFailureData where Name='今年设备数量'");
            DataTable dt3 = DbHelperSQL.Query(sbSql3.ToString()).Tables[0];

            StringBuilder sbSql4 = new StringBuilder();
            sbSql4.Append(" select Name,isnull([Number1],0) as [Number1],isnull([Number2],0) as [Number2],isnull([Number3],0) as [Number3],isnull([Number4],0) as [Number4], ");
            sbSql4.Append(" isnull([Number5],0) as [Number5],isnull([Number6],0) as [Number6],isnull([Number7],0) as [Number7],isnull([Number8],0) as [Number8], ");
            sbSql4.Append(" isnull([Number9],0) as [Number9],isnull([Number10],0) as [Number10],isnull([Number11],0) as [Number11],isnull([Number12],0) as [Number12] ");
            sbSql4.Append(" from Tb_Eq_EquipmentElevatorEquipmentFailureData where Name='去年故障次数'");
            DataTable dt4 = DbHelperSQL.Query(sbSql4.ToString()).Tables[0];

            StringBuilder sbSql5 = new StringBuilder();
            sbSql5.Append(" select Name,isnull([Number1],0) as [Number1],isnull([Number2],0) as [Number2],isnull([Number3],0) as [Number3],isnull([Number4],0) as [Number4], ");
            sbSql5.Append(" isnull([Number5],0) as [Number5],isnull([Number6],0) as [Number6],isnull([Number7],0) as [Number7],isnull([Number8],0) as [Number8], ");
            sbSql5.Append(" isnull([Number9],0) as [Number9],isnull([Number10],0) as [Number10],isnull([Number11],0) as [Number11],isnull([Number12],0) as [Number12] ");
            sbSql5.Append(" from Tb_Eq_EquipmentElevatorEquipmentFailureData where Name='去年设备数量'");
            DataTable dt5 = DbHelperSQL.Query(sbSql5.ToString()).Tables[0];


            DataSet ds = new DataSet();
            // The table names become the keys of the combined JSON, so the caller reads dTable
            // through dTable4.
            dt1.TableName = "dTable";
            dt2.TableName = "dTable1";
            dt3.TableName = "dTable2";
            dt4.TableName = "dTable3";
            dt5.TableName = "dTable4";
            // Copies are added because a DataTable that already belongs to the DataSet returned by
            // Query cannot be added to a second DataSet.
            ds.Tables.Add(dt1.Copy());
            ds.Tables.Add(dt2.Copy());
            ds.Tables.Add(dt3.Copy());
            ds.Tables.Add(dt4.Copy());
            ds.Tables.Add(dt5.Copy());

            return JSONHelper.FromDataSet(ds);
        }


        #endregion 电梯相关数据

        #region 现场巡点 不合格问题统计
        /// <summary>
        /// 现场巡点 不合格问题统计
        /// </summary>
        private string CpSurveyProblem(DataTable Data)
        {
            string json = "true";
            string filed = "";

            // Picks the count column for the current month. Month is always 1 to 12, so the
            // default case leaves filed unchanged only in theory.
            switch (System.DateTime.Now.Month)
            {
                case 1:
                    filed = "JanProblemCount";
                    break;
                case 2:
                    filed = "FebProblemCount";
                    break;
                case 3:
                    filed = "MarProblemCount";
                    break;
                case 4:
                    filed = "AprProblemCount";
                    break;
                case 5:
                    filed = "MayProblemCount";
                    break;
                case 6:
                    filed = "JunProblemCount";
                    break;
                case 7:
                    filed = "JulyProblemCount";
                    break;
                case 8:
                    filed = "AugustProblemCount";
                    break;
                case 9:
                    filed = "SeptemberProblemCount";
                    break;
                case 10:
                    filed = "OctProblemCount";
                    break;
                case 11:
                    filed = "NovProblemCount";
                    break;
                case 12:
                    filed = "DecProblemCount";
                    break;
                default:
                    break;
            }
            // Returns each profession's count for the current month as Num, excluding the '合计'
            // profession row.
            string sql = @"select ProfessionalName," + filed + " as Num  from Tb_CP_CpSurveyProblemStatistics WHERE ProfessionalName <> '合计'  ";


            // The bloc-code login reads rows whose OrganName is '全部'. A positive community ID
            // reads its own rows. Other logins read their organ's rows that have no CommId.
            if (Bp.LoginOrganCode == GardaLio.BlocCode)
            {
                sql += " AND OrganName='全部' ";

            }
            else if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
            {
                sql += " AND  CommID =  " + Bp.LoginCommID;

            }
            else if (Bp.LoginOrganCode != GardaLio.BlocCode)
            {
                sql += " AND organcode='" + Bp.LoginOrganCode + "' AND CommId IS NULL ";
            }

            // Reads from PubConstant.PrivateConnectionString.
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataTable dt = helper.Query(sql).Tables[0];

            // An empty result becomes the literal "false" instead of JSON.
            if (dt.Rows.Count > 0)
            {
                json = JSONHelper.FromDataTable(dt);
            }
            else
            {
                json = "false";
            }
            return json;
        }
        #endregion


        #region 设备完好率

        /// <summary>
        /// 设备完好率
        /// </summary>
        private string EquipmentIntactRate(DataTable Data)
        {
            string ids;
            string comwhere = "";
            DataTable dt;
            string json;

            if (Bp.LoginCommID != "0")
            {
                // A community login's ID becomes a quoted SQL literal, later assigned to @CommID.
                ids = "'" + Bp.LoginCommID + "'";
            }
            else
            {
                //集团
                if (Bp.LoginOrganCode != GardaLio.BlocCode)
                {

                    // A company login collects its organ's undeleted community IDs through Dapper
                    // on LoginSQLRpConnStr and joins them with commas; 12 and 34 become '12,34'.
                    string sql = "SELECT CommID FROM dbo.Tb_HSPR_Community WHERE OrganCode='" + Bp.LoginOrganCode + "' AND ISNULL(IsDelete,0)=0 ";
                    IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr);
                    DataSet ds = Dapper.DataConversion.ToDataSet(conn.ExecuteReader(sql));
                    string ComIDs = "";
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        ComIDs = ComIDs + ds.Tables[0].Rows[i]["CommID"]?.ToString() + ",";
                    }
                    ComIDs = ComIDs.Substring(0, ComIDs.Length - 1);
                    ids = "'" + ComIDs + "'";
                }
                else
                {
                    ids = "''";
                }
            }


            //查询条件
            if (Data.Rows[0].Table.Columns.Contains("StartDate") && !string.IsNullOrEmpty(Data.Rows[0]["StartDate"].ToString()))
            {
                // With StartDate, Proc_Desk_EquipmentIntactRate_历史记录 is run first and its result
                // set is discarded; the history table is then queried.
                IDataParameter[] prams = {
                                       new SqlParameter("@StartDate",SqlDbType.DateTime,255)
                                   };
                // Convert.ToDateTime throws if StartDate cannot be parsed.
                prams[0].Value = Convert.ToDateTime(Data.Rows[0]["StartDate"]);
                new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Desk_EquipmentIntactRate_历史记录", prams, "RetDataSet");

                // @CommID holds the ID list, and CHARINDEX keeps rows whose CommID text appears
                // inside it, unless the list has zero length. Totals are summed per RankName. The
                // intact rate is the summed intact count times 100 over the equipment count, 0
                // when there is no equipment: 45 of 50 gives 90.00.
                comwhere = "DECLARE @CommID NVARCHAR(3000)=" + ids + ";SELECT '' AS CommID,'8888888' AS OrganCode,'全部' AS OrganName,'合计' AS CommName ,'' AS EqId,RankName,  SUM(设备数量) AS 设备数量,SUM(正常数量) AS 正常数量,SUM(维修数量) AS 维修数量,SUM(维保数量) AS 维保数量,SUM(故障数量) AS 故障数量,SUM(正常停机数量) AS 正常停机数量,SUM(异常停机数量) AS 异常停机数量,SUM(暂无状态数量) AS 暂无状态数量,SUM(完好数量合计) AS 完好数量合计,case SUM(设备数量) when 0 THEN 0 else SUM(完好数量合计) * 100.00 / SUM(设备数量) end AS 设备完好率 FROM Tb_EquipmentIntactRate_Temp_历史记录 WHERE(CHARINDEX(CONVERT(nvarchar(100), CommID), @CommID) > 0 OR LEN(@CommID) = 0) GROUP BY RankName";
            }
            else
            {
                // Same aggregation as the history branch, but over the current
                // Tb_EquipmentIntactRate_Temp table.
                comwhere = "DECLARE @CommID NVARCHAR(3000)=" + ids + ";SELECT '' AS CommID,'8888888' AS OrganCode,'全部' AS OrganName,'合计' AS CommName ,'' AS EqId,RankName,  SUM(设备数量) AS 设备数量,SUM(正常数量) AS 正常数量,SUM(维修数量) AS 维修数量,SUM(维保数量) AS 维保数量,SUM(故障数量) AS 故障数量,SUM(正常停机数量) AS 正常停机数量,SUM(异常停机数量) AS 异常停机数量,SUM(暂无状态数量) AS 暂无状态数量,SUM(完好数量合计) AS 完好数量合计,case SUM(设备数量) when 0 THEN 0 else SUM(完好数量合计) * 100.00 / SUM(设备数量) end AS 设备完好率 FROM Tb_EquipmentIntactRate_Temp WHERE(CHARINDEX(CONVERT(nvarchar(100), CommID), @CommID) > 0 OR LEN(@CommID) = 0) GROUP BY RankName";
            }
            // The summary runs on PrivateConnectionString, while the community list above came
            // from LoginSQLRpConnStr.
            dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(comwhere).Tables[0];
            json = JSONHelper.FromDataTable(dt);
            return json;
        }
        #endregion

    }
}
