/*
 * Adds to the equipment partial class the handlers that take one DataRow of request fields and
 * return a string, mostly JSON, for location records, equipment reports and audit settings.
 * Location save, soft delete and delete checks build SQL text in code and run it on the login
 * user's connection. The report methods turn optional dates into a query range, pack SqlParameters
 * and run a stored procedure through RunProcedureEQ, then convert the result to grid JSON or a
 * plain JSON array. The connection string is Bp.LoginSQLConnStr,
 * PubConstant.PrivateConnectionString or the per-community string from bp.GetBurstConnection,
 * depending on the method. The audit-setting methods insert, update, soft-delete and page through
 * rows of Tb_Eq_AuditingSet and its view.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using NPOI.HSSF.UserModel;
using Common;
using ELBELIA.DBUtility;
using System.Web.UI.HtmlControls;
using Newtonsoft.Json;
using System.Transactions;
using ELBELIA.BLL.HSPR;
using BusinessRule;
using DBComTables.TELTEVIA;

namespace Libraries
{
    /// <summary>
    /// 设备管理
    /// </summary>
    public partial class CsEquipment : PubInfo
    {
        #region 位置管理=====================================================
        /// <summary>
        /// 保存位置
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string SaveSpace(DataRow row)
        {
            // Holds the row count returned by ExecuteSql; it stays 0 when a duplicate check fails
            // or anything throws, and ResultMsg then reports failure.
            int insert = 0;
            string msg = "";
            string sql = string.Empty;
            try
            {

                // FillModel copies the row's columns into the model, then SpaceId is set from the
                // "ID" column whatever FillModel put there, so an empty ID always means a new
                // record.
                ELBELIA.Model.Eq.Tb_EQ_Space model = new ELBELIA.Model.Eq.Tb_EQ_Space();
                AppGlobal.FillModel(row, model);
                model.SpaceId = row["ID"].ToString();//ID为主键字段
                // Both duplicate checks return "true" or "false" as text, parsed with bool.Parse.
                // The sort-number check runs first and the code check second, and either "false"
                // returns before any SQL is built. Any other text makes bool.Parse throw, which
                // the catch below turns into the failure message.
                if (!bool.Parse(GetIsSortRepeatSpace(row, 1)))
                {
                    return string.Format(_resultMsgTemplate, "false", "序号重复,请从新填写新的序号!", "");
                }
                if (!bool.Parse(GetIsNoRepeatSpace(row, 1)))
                {
                    return string.Format(_resultMsgTemplate, "false", "编码重复,请从新填写新的编码!", "");
                }

                // An empty key selects the insert branch: a new GUID string becomes SpaceId and
                // the add user and time are stamped; a non-empty key updates the row with that
                // SpaceId.
                if (string.IsNullOrEmpty(model.SpaceId))
                {
                    //新增
                    model.SpaceId = Guid.NewGuid().ToString();
                    model.AddUserId = bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    sql = SqlBuilderHelper.GetInsertSql(model, "Tb_EQ_Space");
                }
                else
                {
                    //更新
                    model.OperationUserId = bp.LoginUserCode;
                    model.OperationTime = DateTime.Now;
                    // The update is keyed on SpaceId, and the column list passed here names the
                    // soft-delete flag and the add and delete stamps so that the helper can treat
                    // them apart from the edited fields.
                    sql = SqlBuilderHelper.GetUpdateSql(model, "Tb_EQ_Space", "SpaceId", "IsDelete,AddUserId,AddTime,DelUserId,DelTime", "");
                }
                // Both branches run on the login user's connection; an update whose SpaceId
                // matches no row returns 0 and is reported as a failure.
                insert = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);




            }
            catch (Exception)
            {
                // Any exception, including a failed parse of a duplicate-check answer, is caught
                // here; insert keeps its last value, normally 0, so the result reports failure
                // with this message.
                msg = "程序异常!";
            }

            // Success means at least one row was written; msg is empty unless the catch ran.
            return ResultMsg(insert > 0, msg);

        }


        /// <summary>
        /// 删除位置
        /// </summary>
        /// <param name="row">行信息</param>
        /// <returns></returns>
        public string DelSpace(DataRow row)
        {
            // Number of rows the soft delete touched; 0 on exception or when no ID matched.
            int affectedRows = 0;
            string msg = "";
            string sql = "";
            try
            {
                // Builds the body of a quoted IN list: quotes are doubled, stray commas at either
                // end are trimmed, then the parts are joined with "','". Example: "a,b,c," becomes
                // "a','b','c", which the SQL wraps as IN('a','b','c'). An empty idList yields
                // IN(''), which matches no key.
                string idList = string.Join("','", row["idList"].ToString().Replace("'", "''").Trim(',').Split(','));  //获得主键ID列表
                //删除
                sql = " UPDATE [Tb_EQ_Space] SET IsDelete=1,DelTime=GETDATE(),DelUserId='" + bp.LoginUserCode + "' WHERE SpaceId IN('" + idList + "')";

                // Runs on the login connection, the same one SaveSpace writes to.
                affectedRows = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            }
            catch (Exception)
            {
                msg = "程序异常!";
            }

            // Reports success only when at least one of the listed spaces was flagged.
            return ResultMsg(affectedRows > 0, msg);
        }

        /// <summary>
        /// 能否删除位置
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string CanDelSpace(DataRow row)
        {
            // Ends up holding either the JSON table of counts or, on exception, a plain message
            // that is not JSON, so callers must tell the two apart.
            string retJson = "";
            string sql = "";
            try
            {
                // Same ID-list building as DelSpace: "x,y" becomes "x','y" for the IN clause.
                string idList = string.Join("','", row["idList"].ToString().Replace("'", "''").Trim(',').Split(','));  //获得主键ID列表
                // Three counts joined with UNION ALL, each without GROUP BY, so the result always
                // has exactly three rows in this order: live equipment in the spaces, audited and
                // enabled inspection templates, and audited and enabled maintenance templates. A
                // row with num 0 means nothing of that kind refers to the spaces. The method only
                // reports the counts; it does not block DelSpace itself.
                sql = @"SELECT COUNT(1) num,'设备' typename FROM dbo.Tb_Eq_Equipment WHERE ISNULL(IsDelete,0)=0 AND SpaceId IN('" + idList + @"')
UNION ALL SELECT COUNT(1) num,'启用的巡检模板' typename FROM dbo.Tb_Eq_Plan_Inspection WHERE ISNULL(IsDelete,0)=0 AND ISNULL(IsAuditing,0)=1 and ISNULL(IsEnable,0)=1 AND SpaceId IN('" + idList + @"')
UNION ALL SELECT COUNT(1) num,'启用的维保模板' typename FROM dbo.Tb_Eq_Plan_Maintenance WHERE ISNULL(IsDelete,0)=0 AND ISNULL(IsAuditing,0)=1 and ISNULL(IsEnable,0)=1 AND SpaceId IN('" + idList + "')";

                // Queries the login connection and takes the first table, which holds the three
                // rows.
                System.Data.DataTable data2 = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                retJson = JSONHelper.FromDataTable(data2);
            }
            catch (Exception)
            {
                // Any exception is reported as plain text in place of JSON.
                retJson = "程序异常!";
            }

            return retJson;
        }

        #region 设备安全监控功能
        /// <summary>
        /// 取得社区下所有区域
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetIncidentArea(DataRow Row)
        {
            // Stays empty when CommID is blank, so the caller gets an empty string and no query
            // runs.
            string strJson = "";
            if (Row["CommID"].ToString().Trim() == "")
                return strJson;
            TbHSPRIncidentRegional model = new TbHSPRIncidentRegional();
            // Extra condition text for the filter: only regions not soft-deleted and belonging to
            // the trimmed CommID, with quotes doubled.
            model.SQLEx = " AND ISNULL(IsDelete,0)=0 AND CommID='" + Row["CommID"].ToString().Trim().Replace("'", "''") + "'";
            DataTable dtData = new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentRegional_Filter(ref model);
            // The filtered table is returned as a JSON array.
            strJson = JSONHelper.FromDataTable(dtData);
            return strJson;
        }

        /// <summary>
        /// 获取社区地址
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetCommAddress(DataRow Row)
        {
            // The community is looked up by the InPopedom column; a blank value gives the
            // condition CommID = '' and the returned JSON holds the matching rows, if any.
            Bll_Tb_HSPR_Community commbll = new Bll_Tb_HSPR_Community();
            DataTable dt = commbll.GetList("CommID = '" + Row["InPopedom"].ToString().Replace("'", "''") + "'").Tables[0];
            string retJson = JSONHelper.FromDataTable(dt);
            return retJson;
        }


        /// <summary>
        /// 设备故障统计
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetEpquipmentReportList(DataRow Row)
        {
            // Default range used when BeginTime or EndTime is missing from the row's table or
            // empty. Both the column check and the emptiness check are needed, because a row
            // without the column would throw on indexing.
            DateTime d1 = DateTime.Parse("2000-01-01");
            DateTime d2 = DateTime.Parse("2099-12-31");
            if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
            {
                d1 = DateTime.Parse(Row["BeginTime"].ToString());
            }
            if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
            {
                // The end date is moved forward one day so that the whole of the chosen last day
                // falls before the bound: an end date of day D becomes midnight at the start of
                // D+1. The default end is not shifted. DateTime.Parse throws on text it cannot
                // read, and with no catch here the exception reaches the caller.
                d2 = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);//结束时间增加一天
            }
            // page and rows must be present and numeric, since Convert.ToInt32 throws otherwise;
            // they go to the procedure unchanged as page index and page size. CommId, SystemId and
            // RankId are trimmed and passed as text, empty strings included.
            System.Data.SqlClient.SqlParameter[] parameter = new System.Data.SqlClient.SqlParameter[] { 
            
                          new System.Data.SqlClient.SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@SystemId", Row["SystemId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@RankId", Row["RankId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@BeginTime", d1),
                          new System.Data.SqlClient.SqlParameter("@EndTime", d2),
                          new System.Data.SqlClient.SqlParameter("@PageIndex", Convert.ToInt32(Row["page"].ToString())),
                          new System.Data.SqlClient.SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
                      
                      };
            // Runs on the private connection, not the login one, and the resulting DataSet is
            // converted to the grid's JSON shape.
            DataSet data = new DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Eq_GetEpquipmentReportList", parameter, "RetDataSet");
            string retStr = JSONHelper.ToEasyUiGrid(data);
            return retStr;
        }

        /// <summary>
        /// 巡检报表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskReport_Inspection(DataRow Row)
        {
            // Same optional range with defaults as the failure report; only CommId and the paging
            // fields are added as filters.
            DateTime d1 = DateTime.Parse("2000-01-01");
            DateTime d2 = DateTime.Parse("2099-12-31");
            if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
            {
                d1 = DateTime.Parse(Row["BeginTime"].ToString());
            }
            if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
            {
                // Moving the end one day forward keeps the last chosen day inside the range.
                d2 = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);//结束时间增加一天
            }
            System.Data.SqlClient.SqlParameter[] parameter = new System.Data.SqlClient.SqlParameter[] { 
            
                          new System.Data.SqlClient.SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@BeginTime", d1),
                          new System.Data.SqlClient.SqlParameter("@EndTime", d2),
                          new System.Data.SqlClient.SqlParameter("@PageIndex", Convert.ToInt32(Row["page"].ToString())),
                          new System.Data.SqlClient.SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
                      
                      };
            // The inspection report procedure on the private connection; its result is turned into
            // grid JSON.
            DataSet data = new DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Eq_GetTaskReport_Inspection", parameter, "RetDataSet");
            string retStr = JSONHelper.ToEasyUiGrid(data);
            return retStr;
        }

        /// <summary>
        /// 设备维护
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskReport_Maintenance(DataRow Row)
        {
            // Same range handling as the inspection report; the two methods differ only in the
            // procedure they call.
            DateTime d1 = DateTime.Parse("2000-01-01");
            DateTime d2 = DateTime.Parse("2099-12-31");
            if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
            {
                d1 = DateTime.Parse(Row["BeginTime"].ToString());
            }
            if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
            {
                // The end bound is midnight after the chosen end day.
                d2 = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);//结束时间增加一天
            }
            System.Data.SqlClient.SqlParameter[] parameter = new System.Data.SqlClient.SqlParameter[] { 
            
                          new System.Data.SqlClient.SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@BeginTime", d1),
                          new System.Data.SqlClient.SqlParameter("@EndTime", d2),
                          new System.Data.SqlClient.SqlParameter("@PageIndex", Convert.ToInt32(Row["page"].ToString())),
                          new System.Data.SqlClient.SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
                      
                      };
            // The maintenance report procedure on the private connection, returned as grid JSON.
            DataSet data = new DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Eq_GetTaskReport_Maintenance", parameter, "RetDataSet");
            string retStr = JSONHelper.ToEasyUiGrid(data);
            return retStr;
        }

        #region V1.5.2.1 引入 设备统计=====
        /// <summary>
        ///设备故障统计表(分系统)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string EquipmentFailureRateStatisticsSysList(DataRow Row)
        {
            // The failure statistics by system take the same range, filters and paging as the
            // equipment failure report.
            DateTime d1 = DateTime.Parse("2000-01-01");
            DateTime d2 = DateTime.Parse("2099-12-31");
            if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
            {
                d1 = DateTime.Parse(Row["BeginTime"].ToString());
            }
            if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
            {
                // The end date becomes the start of the following day.
                d2 = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);//结束时间增加一天
            }
            System.Data.SqlClient.SqlParameter[] parameter = new System.Data.SqlClient.SqlParameter[] {                           
                          new System.Data.SqlClient.SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@SystemId", Row["SystemId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@RankId", Row["RankId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@BeginTime", d1),
                          new System.Data.SqlClient.SqlParameter("@EndTime", d2),
                          new System.Data.SqlClient.SqlParameter("@PageIndex", Convert.ToInt32(Row["page"].ToString())),
                          new System.Data.SqlClient.SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
                      };
            // Its only difference from the by-level method below is the procedure name.
            DataSet data = new DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Eq_GetEquipmentFailureRateStatisticsSysList", parameter, "RetDataSet");
            string retStr = JSONHelper.ToEasyUiGrid(data);
            return retStr;
        }

        /// <summary>
        /// 设备故障统计表(分级别)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string EquipmentFailureRateStatisticsLevelList(DataRow Row)
        {
            // Parameters are built exactly as in the by-system statistics.
            DateTime d1 = DateTime.Parse("2000-01-01");
            DateTime d2 = DateTime.Parse("2099-12-31");
            if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
            {
                d1 = DateTime.Parse(Row["BeginTime"].ToString());
            }
            if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
            {
                // Same one-day shift of the end date.
                d2 = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);//结束时间增加一天
            }
            System.Data.SqlClient.SqlParameter[] parameter = new System.Data.SqlClient.SqlParameter[] {                           
                          new System.Data.SqlClient.SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@SystemId", Row["SystemId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@RankId", Row["RankId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@BeginTime", d1),
                          new System.Data.SqlClient.SqlParameter("@EndTime", d2),
                          new System.Data.SqlClient.SqlParameter("@PageIndex", Convert.ToInt32(Row["page"].ToString())),
                          new System.Data.SqlClient.SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
                      };
            // The by-level failure procedure on the private connection.
            DataSet data = new DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Eq_GetEquipmentFailureRateStatisticsLevelList", parameter, "RetDataSet");
            string retStr = JSONHelper.ToEasyUiGrid(data);
            return retStr;
        }

        /// <summary>
        /// 设备完好率(分系统)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetEquipmentIntactRateStatisticsSysList(DataRow Row)
        {
            // The intact-rate report uses one reference date rather than a range; it defaults to
            // the current date and time, and no day is added when one is given.
            DateTime d1 = DateTime.Now;
            if (Row.Table.Columns.Contains("StatisticsDate") && !string.IsNullOrEmpty(Row["StatisticsDate"].ToString()))
            {
                d1 = DateTime.Parse(Row["StatisticsDate"].ToString());
            }
            // CommId, SystemId and RankId are passed as trimmed text together with the reference
            // date and paging.
            System.Data.SqlClient.SqlParameter[] parameter = new System.Data.SqlClient.SqlParameter[] {                           
                          new System.Data.SqlClient.SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@SystemId", Row["SystemId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@RankId", Row["RankId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@StatisticsDate", d1),
                          new System.Data.SqlClient.SqlParameter("@PageIndex", Convert.ToInt32(Row["page"].ToString())),
                          new System.Data.SqlClient.SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
                      };
            // The intact-rate by-system procedure on the private connection, returned as grid
            // JSON.
            DataSet data = new DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Eq_GetEquipmentIntactRateStatisticsSysList", parameter, "RetDataSet");
            string retStr = JSONHelper.ToEasyUiGrid(data);
            return retStr;
        }

        /// <summary>
        /// 设备完好率(分级别)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetEquipmentIntactRateStatisticsLevelList(DataRow Row)
        {
            // As in the by-system version, the date defaults to now when StatisticsDate is absent
            // or empty.
            DateTime d1 = DateTime.Now;
            if (Row.Table.Columns.Contains("StatisticsDate") && !string.IsNullOrEmpty(Row["StatisticsDate"].ToString()))
            {
                d1 = DateTime.Parse(Row["StatisticsDate"].ToString());
            }
            System.Data.SqlClient.SqlParameter[] parameter = new System.Data.SqlClient.SqlParameter[] {                           
                          new System.Data.SqlClient.SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@SystemId", Row["SystemId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@RankId", Row["RankId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@StatisticsDate", d1),
                          new System.Data.SqlClient.SqlParameter("@PageIndex", Convert.ToInt32(Row["page"].ToString())),
                          new System.Data.SqlClient.SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
                      };
            // Only the procedure name differs from the by-system intact-rate method.
            DataSet data = new DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Eq_GetEquipmentIntactRateStatisticsLevelList", parameter, "RetDataSet");
            string retStr = JSONHelper.ToEasyUiGrid(data);
            return retStr;
        }
        #endregion 设备统计=======

        #endregion

        #region 按位置统计--巡检/维修=======
        /// <summary>
        /// 巡检按位置统计--详细
        /// Row[]有关键字：BeginTime,EndTime,CommId,SpaceId,page,rows 
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskSpaceLine_ReportList_Inspection(DataRow Row)

        {
            // Defaults to the whole range when no dates are sent, like the other reports.
            DateTime d1 = DateTime.Parse("2000-01-01");
            DateTime d2 = DateTime.Parse("2099-12-31");
            if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
            {
                d1 = DateTime.Parse(Row["BeginTime"].ToString());
            }
            if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
            {
                // The end bound becomes the start of the next day.
                d2 = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);//结束时间增加一天
            }

            string conn = "";
            // This group reads from the connection string bp.GetBurstConnection returns for the
            // row's CommId with "EQ" and "Read", not the private connection used by the reports
            // above.
            conn = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Read");
            System.Data.SqlClient.SqlParameter[] parameter = new System.Data.SqlClient.SqlParameter[] {                           
                          new System.Data.SqlClient.SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@SpaceId", Row["SpaceId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@BeginTime", d1),
                          new System.Data.SqlClient.SqlParameter("@EndTime", d2),
                          new System.Data.SqlClient.SqlParameter("@PageIndex", Convert.ToInt32(Row["page"].ToString())),
                          new System.Data.SqlClient.SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
                      };
            // The detail rows for each location come back as paged grid JSON.
            DataSet data = new DbHelperSQLP(conn).RunProcedureEQ("Proc_Eq_TaskSpaceLine_Report_Inspection", parameter, "RetDataSet");
            string retStr = JSONHelper.ToEasyUiGrid(data);
            return retStr;
        }


        /// <summary>
        /// 维保按位置统计--详细
        /// Row[]有关键字：BeginTime,EndTime,CommId,SpaceId,page,rows 
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskSpaceLine_ReportList_Maintenance(DataRow Row)
        {
            // Same date defaults as the inspection detail method.
            DateTime d1 = DateTime.Parse("2000-01-01");
            DateTime d2 = DateTime.Parse("2099-12-31");
            if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
            {
                d1 = DateTime.Parse(Row["BeginTime"].ToString());
            }
            if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
            {
                d2 = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);//结束时间增加一天
            }
            string conn = "";
            // Same per-community "EQ" "Read" connection lookup.
            conn = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Read");
            System.Data.SqlClient.SqlParameter[] parameter = new System.Data.SqlClient.SqlParameter[] {                           
                          new System.Data.SqlClient.SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@SpaceId", Row["SpaceId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@BeginTime", d1),
                          new System.Data.SqlClient.SqlParameter("@EndTime", d2),
                          new System.Data.SqlClient.SqlParameter("@PageIndex", Convert.ToInt32(Row["page"].ToString())),
                          new System.Data.SqlClient.SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
                      };
            // Maintenance detail by location, returned as paged grid JSON.
            DataSet data = new DbHelperSQLP(conn).RunProcedureEQ("Proc_Eq_TaskSpaceLine_Report_Maintenance", parameter, "RetDataSet");
            string retStr = JSONHelper.ToEasyUiGrid(data);
            return retStr;
        }

        /// <summary>
        /// 按位置统计--位置列表--巡检
        /// Row[]有关键字：BeginTime,EndTime,CommId,SpaceId 
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskSpaceLine_Report_TitleList_Inspection(DataRow Row)
        {
            // Takes the same filters as the detail method but no paging fields, so page and rows
            // need not be in the row.
            DateTime d1 = DateTime.Parse("2000-01-01");
            DateTime d2 = DateTime.Parse("2099-12-31");
            if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
            {
                d1 = DateTime.Parse(Row["BeginTime"].ToString());
            }
            if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
            {
                d2 = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);//结束时间增加一天
            }
            string conn = "";
            // The connection string comes from the same per-community lookup used by the detail
            // methods.
            conn = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Read");
            System.Data.SqlClient.SqlParameter[] parameter = new System.Data.SqlClient.SqlParameter[] {                           
                          new System.Data.SqlClient.SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@SpaceId", Row["SpaceId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@BeginTime", d1),
                          new System.Data.SqlClient.SqlParameter("@EndTime", d2)
                      };
            DataSet data = new DbHelperSQLP(conn).RunProcedureEQ("Proc_Eq_TaskSpaceLine_Report_Title_Inspection", parameter, "RetDataSet");
            // Only the first table is used and it is returned as a plain JSON array, not in grid
            // form.
            string retStr = JSONHelper.FromDataTable(data.Tables[0]);
            return retStr;
        }

        /// <summary>
        /// 按位置统计--位置列表--维保
        /// Row[]有关键字：BeginTime,EndTime,CommId,SpaceId 
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskSpaceLine_Report_TitleList_Maintenance(DataRow Row)
        {
            // Mirrors the inspection title list, with the maintenance procedure.
            DateTime d1 = DateTime.Parse("2000-01-01");
            DateTime d2 = DateTime.Parse("2099-12-31");
            if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
            {
                d1 = DateTime.Parse(Row["BeginTime"].ToString());
            }
            if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
            {
                d2 = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);//结束时间增加一天
            }
            string conn = "";
            // The per-community read connection again.
            conn = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Read");
            System.Data.SqlClient.SqlParameter[] parameter = new System.Data.SqlClient.SqlParameter[] {                           
                          new System.Data.SqlClient.SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@SpaceId", Row["SpaceId"].ToString().Trim()),
                          new System.Data.SqlClient.SqlParameter("@BeginTime", d1),
                          new System.Data.SqlClient.SqlParameter("@EndTime", d2)
                      };
            DataSet data = new DbHelperSQLP(conn).RunProcedureEQ("Proc_Eq_TaskSpaceLine_Report_Title_Maintenance", parameter, "RetDataSet");
            // The first table is returned as a plain JSON array.
            string retStr = JSONHelper.FromDataTable(data.Tables[0]);
            return retStr;
        }

        #region 审核设置

        /// <summary>
        /// Returns the text "true" after the SQL runs, or the exception message when it fails, not
        /// JSON. An OpType of "edit" updates the row with that AuditID; any other value inserts a
        /// new row.
        /// </summary>
        private string SaveAuditSet(DataRow Row)
        {
            try
            {
                string AuditId = Row["AuditID"].ToString().Replace("'", "''");
                string OrderId = Row["OrderId"].ToString().Replace("'", "''");
                string AuditType = Row["AuditType"].ToString().Replace("'", "''");
                string RoleCode = Row["RoleCode"].ToString().Replace("'", "''");
                if (Row["OpType"].ToString() == "edit")
                {
                    // Editing changes only OrderId, RoleCode and the update stamps; AuditType is
                    // kept as stored. A missing AuditID updates nothing and still returns "true",
                    // since the row count is not read.
                    string SqlText = "update Tb_Eq_AuditingSet set OrderId='" + OrderId + "',RoleCode='" + RoleCode + "',UpdateUserCode='" + bp.LoginUserCode + "',UpdateTime=getdate() where AuditID='" + AuditId + "'";
                    DbHelperSQLP DB = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                    DB.ExecuteSql(SqlText);
                }
                else
                {
                    // The new key comes from newid() in SQL, so any AuditID sent with an insert is
                    // not used; new rows start with IsDelete 0.
                    string SqlText = "insert into Tb_Eq_AuditingSet(AuditID,OrderId,AuditType,RoleCode,IsDelete,AddUserCode,AddTime) values(newid(),'" + OrderId + "','" + AuditType + "','" + RoleCode + "',0,'" + bp.LoginUserCode + "',getdate()) ";
                    DbHelperSQLP DB = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                    DB.ExecuteSql(SqlText);
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }

        /// <summary>
        /// 获取审核设置详细信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetAuditSetDetail(DataRow Row)
        {
            try
            {
                // Reads one setting from the view by AuditID; an unknown ID yields an empty JSON
                // array.
                string SqlText = "select * from View_Eq_AuditingSet where  AuditID='" + Row["AuditID"].ToString().Replace("'", "''") + "'";
                DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(SqlText).Tables[0];
                string retStr = JSONHelper.FromDataTable(dt);
                return retStr;
            }
            catch
            {
                // Errors are rethrown unchanged, unlike the save and delete methods, which return
                // the message.
                throw;
            }
        }

        private string DelAdutiSeting(DataRow Row)
        {
            try
            {
                // Soft delete: the row stays with IsDelete=1 and the delete user and time, which
                // GetAuditSetList excludes through its IsDelete filter.
                string SqlText = "update Tb_Eq_AuditingSet set IsDelete=1,DeleteUserCode='" + bp.LoginUserCode + "',DeleteTime=getdate() where AuditID ='" + Row["AuditID"].ToString().Replace("'", "''") + "'";
                DbHelperSQLP DB = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                DB.ExecuteSql(SqlText);
            }
            catch (Exception ex)
            {
                // The caller receives the exception text in place of "true".
                return ex.Message.ToString();
            }
            return "true";
        }

        private string GetAuditSetList(DataRow Row)
        {
            string SqlText = "";
            // The filter text starts with " And" because GetList appends it to its own condition;
            // it keeps one audit type and only rows not soft-deleted.
            SqlText = SqlText + " And AuditType = '" + Row["AuditType"].ToString().Replace("'", "''") + "' AND ISNULL(IsDelete,0)=0 ";
            if (Row["RoleName"].ToString().Trim() != "")
            {
                // The role-name filter is added only for a non-blank name and matches any role
                // name containing the text after FilteSQLStr.
                SqlText = SqlText + " And RoleName like '%" + Common.DataSecurity.FilteSQLStr(Row["RoleName"].ToString().Trim()) + "%'";
            }           
            // Pages through View_Eq_AuditingSet ordered by OrderId with AuditID as key. PageCount
            // and Counts are class fields filled through out, so this call overwrites them for
            // later use on the same instance.
            DataSet Ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, SqlText.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), " OrderId", 0, "View_Eq_AuditingSet", "AuditID");
            string retStr = JSONHelper.ToEasyUiGrid(Ds);
            return retStr;
        }
        #endregion
        #endregion

        #endregion 位置管理
    }
}
