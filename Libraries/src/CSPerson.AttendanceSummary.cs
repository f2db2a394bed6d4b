/*
 * Imports a monthly attendance summary from an uploaded Excel sheet into SQL Server, lists the
 * stored summaries, and manages personal shift settings and scheduling plans. The import runs in
 * two calls that share the table Tb_Pm_PersonCheckWorkMonthStatistics_Temp. GetKqhzcxTempData
 * reads Sheet1, renames columns from the sheet's header rows, empties the temp table and bulk
 * copies the person rows into it through SqlBulkCopyByDatatableMonth, then returns a page of them.
 * GetKqhzcxImportData must come after it: it runs a check procedure through
 * CheckPersonCheckWorkMonthStatistics and, in one transaction, replaces the chosen month's stored
 * rows with the temp rows. The shift and plan methods read request fields from a DataRow, call
 * stored procedures or paged queries, and return EasyUI grid JSON or a message string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.DBUtility;
using ELBELIA.BLL;
using System.Web;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using TWTools;
using System.Linq;
using DapperExtensions;
using ELBELIA.Model;
using System.Data.OleDb;
using Newtonsoft.Json;
using Dapper;
using NPOI.XSSF.UserModel;

namespace Libraries
{
    public partial class CSPerson : PubInfo
    {
        /// <summary>
        /// Builds a one-column table (TitleName) with one row per column alias of the statistics
        /// query, in select order. The 22 aliases give 22 rows, so adding or removing an alias in
        /// the SQL changes the titles callers receive.
        /// </summary>
        public DataTable GetKqhzcxColumns(DataRow Row)
        {
            string Searchsql = @"SELECT 
                                         [AttendanceDays] as 出勤天数
                                        ,[RestDays] as 休息天数
                                        ,[WorkingHours] as '工作时长'
                                        ,[Tardiness] as 迟到次数
                                        ,[LateWhenLong] as '迟到时长'
                                        ,[SeriousTardiness] as 严重迟到次数
                                        ,[SeriousLateWhenLong] as '严重迟到时长'
                                        ,[LateDaysForAbsenteeism] as 旷工迟到天数
                                        ,[LeaveEarlyFrequency] as 早退次数
                                        ,[LeaveEarlyWhenLong] as '早退时长'
                                        ,[SBQKFrequency] as 上班缺卡次数
                                        ,[XBQKFrequency] as 下班缺卡次数
                                        ,[AbsenteeismDays] as 旷工天数
                                        ,[ABusinessTravelDays] as '出差（天）'
                                        ,[CompassionateLeaveDays] as '事假（天）'
                                        ,[MaternityLeaveDays] as '产假（天）'
                                        ,[OtherDaysDays] as '其他（天）'
                                        ,[MarriageHolidayDays] as '婚假（天）'
                                        ,[AnnualLeaveDays] as '年假（天）'
                                        ,[SickLeaveDays] as '病假（天）'
                                        ,[OffDays] as '调休（天）'
                                        ,[PaternityLeaveDays] as '陪产假（天）'
                             FROM Tb_Pm_PersonCheckWorkMonthStatistics
                             GO";
            // Only the schema of the result is read. Column names come from the query's select
            // list even when the statistics table has no rows.
            DataTable dt = DbHelperSQL.Query(Searchsql.ToString()).Tables[0];
            DataTable dtResult = new DataTable();
            DataRow dr = null;
            DataColumn dc = null;
            dc = dtResult.Columns.Add("TitleName", Type.GetType("System.String"));
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                dr = dtResult.NewRow();
                dr["TitleName"] = dt.Columns[i].ColumnName;
                dtResult.Rows.Add(dr);
            }
            return dtResult;
        }


        /// <summary>
        /// Returns "" at once when FilePath is empty. Otherwise it returns a page of the freshly
        /// loaded temp table as EasyUI grid JSON. That page is what the user reviews before
        /// GetKqhzcxImportData commits the month.
        /// </summary>
        public string GetKqhzcxTempData(DataRow Row)
        {
            string EasyUiDataGridJson = "";
            if (string.IsNullOrEmpty(Row["FilePath"].ToString()))
                return EasyUiDataGridJson;
            //从本地导入EXCEL到客户端
            DataTable dt = new DataTable();
            // The workbook's sheet must be named Sheet1, or the query fails inside Fill.
            String sheetName = "SELECT * FROM [Sheet1$]";

            string strConn;
            OleDbConnection conn;
            OleDbDataAdapter ada;
            string path = AppGlobal.ChkStr(Row["FilePath"].ToString());

            OleDbConnectionStringBuilder connBuilder = new OleDbConnectionStringBuilder();
            connBuilder.Provider = "Microsoft.ACE.OLEDB.12.0";
            connBuilder.DataSource = path;
            // With HDR=YES the first sheet row becomes the DataTable column names. IMEX=1 reads
            // mixed-type columns as text, so the header rows that follow do not break numeric
            // columns.
            connBuilder["Extended Properties"] = "Excel 12.0;HDR=YES;IMEX=1;";
            strConn = connBuilder.ConnectionString;

            conn = new OleDbConnection(strConn);
            ada = new OleDbDataAdapter(sheetName, conn);


            // Fill opens and closes the closed connection itself. After this, rows 0 to 2 of dt
            // are still header rows of the sheet, not people.
            ada.Fill(dt);

            //修改表头


            for (int i = 0; i < dt.Columns.Count - 28; i++)
            {
                // Only columns before the last 28 are renamed. For example, 60 columns rename
                // indices 0 to 31, and 28 columns or fewer rename none. A non-empty cell in row 2
                // becomes the name. A row-2 cell equal to "(天)" is prefixed with the row-1 cell,
                // e.g. "出差" + "(天)" → "出差(天)". An empty row-2 cell falls back to row 1. Two
                // columns resolving to the same text make the rename throw, because DataColumn
                // names must be unique within a table.
                if (dt.Rows[2][i].ToString() != "" && dt.Rows[2][i].ToString() != null)
                {
                    dt.Columns[i].ColumnName = dt.Rows[2][i].ToString();
                    if (dt.Rows[2][i].ToString() != "" && dt.Rows[2][i].ToString() == "(天)")
                    {
                        dt.Columns[i].ColumnName = dt.Rows[1][i].ToString() + dt.Rows[2][i].ToString();
                    }
                }
                else
                {
                    dt.Columns[i].ColumnName = dt.Rows[1][i].ToString();
                }

            }


            // Three removals of index 0 drop the three header rows, so only person rows are bulk
            // copied. This must follow the rename loop, which reads those rows.
            dt.Rows.RemoveAt(0);
            dt.Rows.RemoveAt(0);
            dt.Rows.RemoveAt(0);

            // Dapper opens the closed connection for Execute and closes it again afterwards.
            IDbConnection Conn = new SqlConnection(Bp.LoginSQLConnStr);
            // The temp table is emptied so it holds only this upload. GetKqhzcxImportData copies
            // the whole table, so rows left from an earlier upload would be imported too.
            Conn.Execute("delete Tb_Pm_PersonCheckWorkMonthStatistics_Temp");
            SqlBulkCopyByDatatableMonth(Bp.LoginSQLConnStr, "Tb_Pm_PersonCheckWorkMonthStatistics_Temp", dt);
            //获取数据
            string search = @"SELECT     Id
                                        ,[PersonId]
                                        ,[ImportYear]
                                        ,[ImportMonth]
                                        ,[PersonName] as 姓名
                                        ,[DepName] as 部门
                                        ,[WorkSign] as 工号
                                        ,[AttendanceDays] as 出勤天数
                                        ,[RestDays] as 休息天数
                                        ,[WorkingHours] as '工作时长'
                                        ,[Tardiness] as 迟到次数
                                        ,[LateWhenLong] as '迟到时长'
                                        ,[SeriousTardiness] as 严重迟到次数
                                        ,[SeriousLateWhenLong] as '严重迟到时长'
                                        ,[LateDaysForAbsenteeism] as 旷工迟到天数
                                        ,[LeaveEarlyFrequency] as 早退次数
                                        ,[LeaveEarlyWhenLong] as '早退时长'
                                        ,[SBQKFrequency] as 上班缺卡次数
                                        ,[XBQKFrequency] as 下班缺卡次数
                                        ,[AbsenteeismDays] as 旷工天数
                                        ,[ABusinessTravelDays] as '出差（天）'
                                        ,[CompassionateLeaveDays] as '事假（天）'
                                        ,[MaternityLeaveDays] as '产假（天）'
                                        ,[OtherDaysDays] as '其他（天）'
                                        ,[MarriageHolidayDays] as '婚假（天）'
                                        ,[AnnualLeaveDays] as '年假（天）'
                                        ,[SickLeaveDays] as '病假（天）'
                                        ,[OffDays] as '调休（天）'
                                        ,[PaternityLeaveDays] as '陪产假（天）'
                             FROM[dbo].[Tb_Pm_PersonCheckWorkMonthStatistics_Temp]
                             GO";
            int pageCount;
            int counts;
            // page and rows come from the request and are converted with Convert.ToInt32, so
            // missing or non-numeric values throw. The query reads the temp table filled just
            // above, sorted by the 姓名 alias.
            DataSet ds = GetKqmxList(out pageCount, out counts, search, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "姓名", 0);//按条件查询
            EasyUiDataGridJson = JSONHelper.ToEasyUiGrid(ds);
            return EasyUiDataGridJson;
        }

        /// <summary>
        /// Filters the stored monthly statistics by PersonName, and optionally by department
        /// prefixes, and returns one page as EasyUI grid JSON.
        /// </summary>
        public string GetKqhzcxList(DataRow Row)
        {
            int pageCount, counts;

            string searchsql = "";


            string[,] PropertietyList = new string[,]
            {
                    {"PersonName", "stringNotNull" }
            };


            // BaseFun.ConvertSearchSql turns the listed Row fields into the base WHERE fragment.
            // The department clause below is appended to it.
            searchsql = BaseFun.ConvertSearchSql(Row, PropertietyList);

            if (Row.Table.Columns.Contains("DepName") && Row["DepName"].ToString() != "")
            {
                // DepName holds comma-separated prefixes. For example, "A,B" produces " AND (
                // DepName like 'A%' OR DepName like 'B%' )". Single quotes are doubled inside each
                // prefix.
                string[] DepNameList = Row["DepName"].ToString().Split(',');
                searchsql += " AND (";
                for (int i = 0; i < DepNameList.Length; i++)
                {
                    searchsql = searchsql + " DepName like '" + DepNameList[i].Replace("'", "''") + "%' OR";
                }
                // Drops the final two characters "OR" left by the loop, leaving "%' ", which the
                // closing parenthesis then completes.
                searchsql = searchsql.Substring(0, searchsql.Length - 2);
                searchsql += ")";
            }

            DataSet ds = GetList(out pageCount, out counts, searchsql, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Tb_Pm_PersonCheckWorkMonthStatistics", "PersonName", 0);
            string EasyUiDataGridJson = JSONHelper.ToEasyUiGrid(ds);
            return EasyUiDataGridJson;
        }


        /// <summary>
        /// Commits the uploaded month. It returns the first cell of the check procedure's result,
        /// "true" when that result has no rows, or the exception message on failure. The replace
        /// below runs whatever the check returns, so callers must read the returned text.
        /// </summary>
        public string GetKqhzcxImportData(DataRow Row)
        {
            string result = "";
            IDbConnection Conn = new SqlConnection(Bp.LoginSQLConnStr);
            using (Conn)
            {
                Conn.Open();
                IDbTransaction tx = null;
                try
                {
                    // The "N" format gives 32 hex digits without hyphens. This fits the
                    // procedure's varchar(50) parameter.
                    string markID = System.Guid.NewGuid().ToString("N");
                    var period = new { KqYear = Row["KqYear"].ToString(), KqMonth = Row["KqMonth"].ToString() };

                    // Stamps every detail row of the chosen year and month with this run's mark,
                    // so the check procedure can find them by MarkID. It runs before and outside
                    // the transaction, so the stamp stays even if the replace later rolls back.
                    string sqlStr1 = @"UPDATE Tb_Pm_PersonCheckWorkDetailed SET Id = '" + markID + "' WHERE ImportYear = @KqYear AND ImportMonth = @KqMonth";
                    Conn.Execute(sqlStr1, period);


                    DataTable dt2 = new CSPerson().CheckPersonCheckWorkMonthStatistics(markID).Tables[0];
                    if (dt2.Rows.Count > 0)
                    {
                        // A database NULL arrives as DBNull, which is not null and turns into ""
                        // here.
                        if (dt2.Rows[0][0] != null)
                        {
                            result = dt2.Rows[0][0].ToString();
                        }
                    }
                    else
                    {
                        result = "true";
                    }


                    string Sql = "Delete Tb_Pm_PersonCheckWorkMonthStatistics WHERE ImportYear = @KqYear AND ImportMonth = @KqMonth";
                    // The INSERT has no column list, so the values fill the target columns by
                    // position. The statistics table's column order must match: id, PersonId,
                    // year, month, then the listed columns. Year and month come from the request
                    // parameters, not from the temp rows.
                    string Sql1 = @"insert into Tb_Pm_PersonCheckWorkMonthStatistics select 
NEWID()
,[PersonId]
,@KqYear,@KqMonth
,[PersonName]
,[DepName]
,[WorkSign]
,[AttendanceDays]
,[RestDays]
,[WorkingHours] 
,[Tardiness]
,[LateWhenLong]
,[SeriousTardiness]
,[SeriousLateWhenLong]
,[LateDaysForAbsenteeism]
,[LeaveEarlyFrequency]
,[LeaveEarlyWhenLong]
,[SBQKFrequency]
,[XBQKFrequency]
,[AbsenteeismDays]
,[ABusinessTravelDays]
,[CompassionateLeaveDays]
,[MaternityLeaveDays]
,[OtherDaysDays] 
,[MarriageHolidayDays]
,[AnnualLeaveDays]
,[SickLeaveDays] 
,[OffDays]
,[PaternityLeaveDays] 
from Tb_Pm_PersonCheckWorkMonthStatistics_Temp";


                    // The transaction starts only here, so the delete and insert succeed or fail
                    // together. tx is still null if an earlier step throws, which is why the
                    // rollback below uses ?.
                    tx = Conn.BeginTransaction();
                    Conn.Execute(Sql, period, tx);
                    Conn.Execute(Sql1, period, tx);
                    tx.Commit();
                }
                catch (Exception ex)
                {
                    // Reports the error text instead of rethrowing, so callers see failure only
                    // through the returned string.
                    tx?.Rollback();
                    result = ex.Message.ToString();
                    return result;
                }
                return result;
            }
        }


        /// <summary>
        /// Copies the renamed sheet table into TableName by mapping source columns, by name, to
        /// destination columns. The table needs at least 27 columns, or an index lookup throws.
        /// Source indices 3 and 18 are not mapped, and neither are PersonId, ImportYear or
        /// ImportMonth, so those destination columns get their defaults.
        /// </summary>
        private void SqlBulkCopyByDatatableMonth(string connectionString, string TableName, System.Data.DataTable dt)
        {
            using (SqlConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                // With UseInternalTransaction and the default BatchSize of 0, all rows go in one
                // batch inside one transaction. A failing row leaves the temp table empty rather
                // than partly filled.
                using (SqlBulkCopy sqlbulkCopy = new SqlBulkCopy(Bp.LoginSQLConnStr, SqlBulkCopyOptions.UseInternalTransaction))
                {
                    try
                    {
                        sqlbulkCopy.DestinationTableName = TableName;

                        // Mappings go by position in the sheet. Column 0 is the name, 1 the
                        // department and 2 the work number. Inserting or reordering sheet columns
                        // shifts every mapping below.
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[0].ColumnName, "PersonName");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[1].ColumnName, "DepName");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[2].ColumnName, "WorkSign");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[4].ColumnName, "AttendanceDays");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[5].ColumnName, "RestDays");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[6].ColumnName, "WorkingHours");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[7].ColumnName, "Tardiness");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[8].ColumnName, "LateWhenLong");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[9].ColumnName, "SeriousTardiness");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[10].ColumnName, "SeriousLateWhenLong");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[11].ColumnName, "LateDaysForAbsenteeism");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[12].ColumnName, "LeaveEarlyFrequency");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[13].ColumnName, "LeaveEarlyWhenLong");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[14].ColumnName, "SBQKFrequency");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[15].ColumnName, "XBQKFrequency");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[16].ColumnName, "AbsenteeismDays");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[17].ColumnName, "ABusinessTravelDays");

                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[19].ColumnName, "CompassionateLeaveDays");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[20].ColumnName, "MaternityLeaveDays");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[21].ColumnName, "OtherDaysDays");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[22].ColumnName, "MarriageHolidayDays");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[23].ColumnName, "AnnualLeaveDays");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[24].ColumnName, "SickLeaveDays");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[25].ColumnName, "OffDays");
                        sqlbulkCopy.ColumnMappings.Add(dt.Columns[26].ColumnName, "PaternityLeaveDays");
                        sqlbulkCopy.WriteToServer(dt);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }
            }
        }

        /// <summary>
        /// Removes every carriage return and line feed, then trims the ends. For example, " a\r\nb
        /// " becomes "ab". A null input is returned as null.
        /// </summary>
        private static string ReplaceString(string sContent)
        {
            if (sContent == null)
            {
                return sContent;
            }
            sContent = System.Text.RegularExpressions.Regex.Replace(sContent, @"[\n\r]", "");
            sContent = sContent.Trim();
            return sContent;
        }



        /// +------------------------------------------------------------------------------------
        /// <summary>
        /// 检查考勤统计表
        /// </summary>
        /// <param name="MarkID">标识列id</param>
        /// <returns></returns>
        /// +------------------------------------------------------------------------------------
        public DataSet CheckPersonCheckWorkMonthStatistics(string MarkID)
        {
            // This assigns a static setting, so it changes the connection used by every later
            // DbHelperSQL call, such as the Query in GetKqhzcxColumns. The procedure below uses
            // DbHelperSQLP with PubConstant.PrivateConnectionString instead.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] param ={ 
                                   new SqlParameter("@MarkID",SqlDbType.VarChar,50) 
                                               };
            param[0].Value = MarkID;
            ELBELIA.DBUtility.DbHelperSQLP DB = new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString);
            string ProcName = "Proc_PersonlCheckWorkMonthStatistics";
            // Proc_PersonlCheckWorkMonthStatistics receives the mark stamped on the detail rows.
            // GetKqhzcxImportData reads only the first cell of its first table.
            DataSet ds = DB.RunProcedure(ProcName, param, "RetDataSet");
            return ds;
        }
        /// <summary>
        /// Creates shift-setting details for the '~'-separated people through a stored procedure
        /// and returns its result as grid JSON. PersonCount is the number of '~' entries. For
        /// example, "x~y~z" sends 3.
        /// </summary>
        private string AddShiftSetting(DataRow Row)
        {
            string[] People = Row["DepCodePersonIDList"].ToString().Split(new char[] { '~' });
            if (People.Length == 0) return "请选择机构跟人员信息!";
            SqlParameter[] param ={ 
                                   new SqlParameter("@DepCodePersonIDList",SqlDbType.VarChar),
                                   new SqlParameter("@LoginUserCode",SqlDbType.VarChar,50), 
                                   new SqlParameter("@Year",SqlDbType.VarChar,50), 
                                   new SqlParameter("@Month",SqlDbType.VarChar,50), 
                                   new SqlParameter("@isSpecial",SqlDbType.VarChar,50), 
                                   new SqlParameter("@SettingDetails",SqlDbType.VarChar),
                                   new SqlParameter("@PersonCount",SqlDbType.Int), 
                                   new SqlParameter("@HolidayStrategy",SqlDbType.VarChar,50), 
                                   new SqlParameter("@SchedulingRestRulesID",SqlDbType.VarChar,50),
                                   new SqlParameter("@ConversionDuration",SqlDbType.VarChar,50) };
            param[0].Value = Row["DepCodePersonIDList"].ToString();
            param[1].Value = bp.LoginUserCode;
            param[2].Value = Row["Year"].ToString();
            param[3].Value = Row["Month"].ToString();
            param[4].Value = Row["isSpecial"].ToString();
            param[5].Value = Row["SettingDetails"].ToString();
            param[6].Value = People.Length;
            param[7].Value = Row["HolidayStrategy"].ToString();
            param[8].Value = Row["SchedulingRestRulesID"].ToString();
            param[9].Value = Row["ConversionDuration"].ToString();
            try
            {
                ELBELIA.DBUtility.DbHelperSQLP DB = new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString);
                string ProcName = "Proc_Tb_Pm_ShiftSettingDetails_AddTemplate";
                DataSet ds = DB.RunProcedure(ProcName, param, "RetDataSet");
                string EasyUiDataGridJson = JSONHelper.ToEasyUiGrid(ds);
                return EasyUiDataGridJson;
            }
            catch (Exception ex)
            {
                // Rethrows, so procedure errors reach the caller rather than being turned into a
                // message.
                throw ex;
            }

        }
        /// <summary>
        /// 获取个人排班明细
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetShiftSettingDetailsList(DataRow Row)
        {
            // isSpecial, Year and Month must be non-empty. Otherwise a message string is returned
            // in place of JSON, and callers must tell the two apart.
            if (string.IsNullOrEmpty(Row["isSpecial"].ToString()) || string.IsNullOrEmpty(Row["Year"].ToString()) || string.IsNullOrEmpty(Row["Month"].ToString())) return "参数不全，无法进行后续操作！";

            SqlParameter[] param ={
                                   new SqlParameter("@PersonID",SqlDbType.VarChar,50),
                                   new SqlParameter("@DepCode",SqlDbType.VarChar,50),
                                   new SqlParameter("@Year",SqlDbType.VarChar,50),
                                   new SqlParameter("@Month",SqlDbType.VarChar,50),
                                   new SqlParameter("@isSpecial",SqlDbType.VarChar,50)
                    };
            param[0].Value = Row["PersonID"].ToString();
            param[1].Value = Row["DepCode"].ToString();
            param[2].Value = Row["Year"].ToString();
            param[3].Value = Row["Month"].ToString();
            param[4].Value = Row["isSpecial"].ToString();
            ELBELIA.DBUtility.DbHelperSQLP DB = new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString);
            string ProcName = "Proc_Tb_Pm_ShiftSettingDetails_GetTemplate";
            DataSet ds = DB.RunProcedure(ProcName, param, "RetDataSet");
            // Only the first result table is serialized, with FromDataTable rather than the grid
            // format used by the list methods.
            string EasyUiDataGridJson = JSONHelper.FromDataTable(ds.Tables[0]);
            return EasyUiDataGridJson;
        }

        /// <summary>
        /// Returns true when no stored shift setting has the same DepCode, PersonID, Year and
        /// Month. It loads every setting and filters in memory, and the matches are handed back
        /// through originalModel.
        /// </summary>
        private bool CanAdd(ELBELIA.Model.Pm.Tb_Pm_ShiftSetting modelToJuge, out List<ELBELIA.Model.Pm.Tb_Pm_ShiftSetting> originalModel)
        {
            List<ELBELIA.Model.Pm.Tb_Pm_ShiftSetting> allModels = Bll_Tb_Pm_ShiftSetting_Bll.GetModelList("");//所有个人班次设置
            originalModel = allModels.Where(m => m.DepCode == modelToJuge.DepCode && m.PersonID == modelToJuge.PersonID && m.Year == modelToJuge.Year && m.Month == modelToJuge.Month).ToList();
            return originalModel.Count() <= 0;
        }
        /// <summary>
        /// 检查人员当月是否已有排班计划
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string CanUpdate(DataRow Row)
        {
            // Answers "false" when a scheduling plan already exists for the same department and
            // person in the requested year and month, otherwise "true". It loads all plans as one
            // page of int.MaxValue rows and scans them. An unparsable PlanDate, Year or Month
            // throws. PageCount and Counts are class members written by the call.
            string Where = "";
            DataTable dt = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, Where, 1, int.MaxValue, "SchedulingPlanID", (int)Order.Asc, "View_Tb_Pm_SchedulingPlan", "SchedulingPlanID").Tables[0];
            //检查所排人员是否已经存在 机构 人员 年月一致 true可以排;false不可以排
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow r = dt.Rows[i];
                DateTime PlanDate = DateTime.Parse(r["PlanDate"].ToString());
                if (r["DepCode"].ToString() == Row["DepCode"].ToString() && r["PersonID"].ToString() == Row["PersonID"].ToString() && PlanDate.Year == int.Parse(Row["Year"].ToString()) && PlanDate.Month == int.Parse(Row["Month"].ToString()))
                {
                    return "false";
                }
            }
            return "true";
        }
        /// <summary>
        /// 个人排班设置列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SetShift(DataRow Row)
        {
            // An empty SortDepCode means no department filter. Otherwise departments are matched
            // by prefix, with quotes doubled.
            string SQLWhere = Row["SortDepCode"].ToString() == "" ? "" : " and SortDepCode like '" + Row["SortDepCode"].ToString().Replace("'", "''") + "%'";

            //增加角色权限限制
            SQLWhere += string.Format(" AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN ({0}))  )", Bp.LoginRoles);
            // The lines above restrict rows to departments and roles reachable from the login's
            // roles. Bp.LoginRoles is placed straight into IN (...), so it must already be a valid
            // SQL list. Deleted rows are excluded, and results sort by Year, Month, PersonID.
            SQLWhere += string.Format(" AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN ({0}))  )", Bp.LoginRoles);
            SQLWhere += " and isDelete='0'";

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, SQLWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Year,Month,PersonID", (int)Order.Asc, "View_Pm_ShiftSetting", "ShiftSettingID");
            string EasyUiDataGridJson = JSONHelper.ToEasyUiGrid(ds);
            return EasyUiDataGridJson;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DelShift(DataRow Row)
        {
            // This local instance hides the class member of the same name that CanAdd uses.
            ELBELIA.BLL.Pm.Bll_Tb_Pm_ShiftSetting Bll_Tb_Pm_ShiftSetting_Bll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_ShiftSetting();

            // The model is kept in the class field M_Pm_ShiftSetting, so it is shared with other
            // members of the class.
            M_Pm_ShiftSetting = Bll_Tb_Pm_ShiftSetting_Bll.GetModel(Row["ShiftSettingID"].ToString());

            // This is a soft delete: the row stays, marked with IsDelete "1", the time and the
            // deleting user.
            M_Pm_ShiftSetting.IsDelete = "1";
            M_Pm_ShiftSetting.DelTime = DateTime.Now; M_Pm_ShiftSetting.DelUserID = bp.LoginUserCode;
            Bll_Tb_Pm_ShiftSetting_Bll.Update(M_Pm_ShiftSetting);
            return "";
        }

        /// <summary>
        /// 删除多条个人排班记录
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DelShifts(DataRow Row)
        {
            // Unlike DelShift, this calls the business layer's Delete for each id rather than
            // flagging the row.
            ELBELIA.BLL.Pm.Bll_Tb_Pm_ShiftSetting Bll_Tb_Pm_ShiftSetting = new ELBELIA.BLL.Pm.Bll_Tb_Pm_ShiftSetting();
            string[] ids = Row["ShiftSettingIDs"].ToString().Split(',');
            for (int i = 0; i < ids.Length; i++)
            {
                // Empty ids are skipped, so "a,,b" or a trailing comma deletes only a and b.
                if (!string.IsNullOrEmpty(ids[i]))
                {
                    Bll_Tb_Pm_ShiftSetting.Delete(ids[i]);
                }
            }
            return "";
        }

        /// <summary>
        /// 设置排班计划，以某个机构为单位目前
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SetSchedulingPlanList(DataRow Row)
        {
            // Rebuilds the scheduling plans of the selected people for one year and month through
            // Proc_Tb_Pm_ShiftPlan_AddPlanAndDetails. Missing Year, Month, SortDepCode or
            // DepCodePersonIDList each return their own message before any database work.
            if (string.IsNullOrEmpty(Row["Year"].ToString()) || string.IsNullOrEmpty(Row["Month"].ToString())) return "参数异常!";

            string SqlWhere = string.Empty;
            if (Row.Table.Columns.Contains("SortDepCode") && !string.IsNullOrEmpty(Row["SortDepCode"].ToString()))
                SqlWhere += " and DepCode='" + Row["SortDepCode"].ToString() + "'";
            else
                return "请选择需要操作人员的机构信息!";


            if (!Row.Table.Columns.Contains("DepCodePersonIDList") || string.IsNullOrEmpty(Row["DepCodePersonIDList"].ToString()))
                return "请选择需要操作人员!";

            string[] list = Row["DepCodePersonIDList"].ToString().Split(new char[] { '~' });
            if (Row.Table.Columns.Contains("DepCodePersonIDList") && !string.IsNullOrEmpty(Row["DepCodePersonIDList"].ToString()))
            {
                StringBuilder strbuld = new StringBuilder();
                foreach (string str in list)
                {
                    strbuld.Append("," + str.Split(',')[0]);
                }
                SqlWhere = string.Format("and PersonID in ({0})", strbuld.Remove(0, 1));
            }
            else
            {
                return "请选择需要操作人员!";
            }

            // These conversions sit outside the try, so a non-numeric Year or Month throws to the
            // caller instead of returning a message.
            int year = Convert.ToInt32(Row["Year"]);
            int month = Convert.ToInt32(Row["Month"]);
            string SortDepCode = Row["SortDepCode"].ToString();
            string result = "修改失败!";
            try
            {
                if (list.Length == 0) return "请选择机构跟人员信息!";
                SqlParameter[] param ={ 
                                   new SqlParameter("@DepCodePersonIDList",SqlDbType.VarChar),
                                   new SqlParameter("@LoginUserCode",SqlDbType.VarChar,50), 
                                   new SqlParameter("@Year",SqlDbType.VarChar,50), 
                                   new SqlParameter("@Month",SqlDbType.VarChar,50), 
                                   new SqlParameter("@PersonCount",SqlDbType.Int) };
                param[0].Value = Row["DepCodePersonIDList"].ToString();
                param[1].Value = bp.LoginUserCode;
                param[2].Value = Row["Year"].ToString();
                param[3].Value = Row["Month"].ToString();
                // PersonCount is the number of '~'-separated entries in DepCodePersonIDList, which
                // is passed whole as the first parameter.
                param[4].Value = list.Length;
                try
                {
                    ELBELIA.DBUtility.DbHelperSQLP DB = new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString);
                    string ProcName = "Proc_Tb_Pm_ShiftPlan_AddPlanAndDetails";
                    DataSet ds = DB.RunProcedure(ProcName, param, "RetDataSet");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                // The {0} slot is filled with "", so the message names only the year and month.
                result = String.Format("此下列表[{1}年{2}月]排班计划已重置:[{0}](如有未重置成功者，请检阅班次是否设置)", "", year, month);
            }
            catch
            {
                // The inner catch rethrows into this outer catch, so any procedure error also ends
                // here as this fixed message.
                result = "修改失败,参数异常!";
            }

            return result;
        }
        /// <summary>
        /// 删除个人排班计划 isDelete=1,DelUserID
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DeleteSchedulingPlanList(DataRow Row)
        {
            // Removes the selected people's scheduling plans for a year and month through
            // Proc_Tb_Pm_ShiftPlan_DeletePlanAndDetails, with the same request checks as
            // SetSchedulingPlanList.
            if (string.IsNullOrEmpty(Row["Year"].ToString()) || string.IsNullOrEmpty(Row["Month"].ToString())) return "参数异常!";

            string SqlWhere = string.Empty;
            if (Row.Table.Columns.Contains("SortDepCode") && !string.IsNullOrEmpty(Row["SortDepCode"].ToString()))
                SqlWhere += " and DepCode='" + Row["SortDepCode"].ToString() + "'";
            else
                return "请选择需要操作人员的机构信息!";


            if (!Row.Table.Columns.Contains("DepCodePersonIDList") || string.IsNullOrEmpty(Row["DepCodePersonIDList"].ToString()))
                return "请选择需要操作人员!";

            string[] list = Row["DepCodePersonIDList"].ToString().Split(new char[] { '~' });
            if (!Row.Table.Columns.Contains("DepCodePersonIDList") && !string.IsNullOrEmpty(Row["DepCodePersonIDList"].ToString()))
                return "请选择需要操作人员!";

            int year = Convert.ToInt32(Row["Year"]);
            int month = Convert.ToInt32(Row["Month"]);
            // Only the year is compared with the current date. Any earlier year is refused, while
            // earlier months of the current year are still accepted.
            if (year < DateTime.Now.Year) return "无法操作往年数据!";
            string SortDepCode = Row["SortDepCode"].ToString();
            string result = "修改失败!";
            try
            {
                if (list.Length == 0) return "请选择机构跟人员信息!";
                SqlParameter[] param ={ 
                                   new SqlParameter("@DepCodePersonIDList",SqlDbType.VarChar),
                                   new SqlParameter("@LoginUserCode",SqlDbType.VarChar,50), 
                                   new SqlParameter("@Year",SqlDbType.VarChar,50), 
                                   new SqlParameter("@Month",SqlDbType.VarChar,50), 
                                   new SqlParameter("@PersonCount",SqlDbType.Int) };
                param[0].Value = Row["DepCodePersonIDList"].ToString();
                param[1].Value = bp.LoginUserCode;
                param[2].Value = Row["Year"].ToString();
                param[3].Value = Row["Month"].ToString();
                param[4].Value = list.Length;
                try
                {
                    ELBELIA.DBUtility.DbHelperSQLP DB = new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString);
                    string ProcName = "Proc_Tb_Pm_ShiftPlan_DeletePlanAndDetails";
                    DataSet ds = DB.RunProcedure(ProcName, param, "RetDataSet");
                }
                catch (Exception ex)
                {
                    throw ex;
                }


                result = String.Format("此下列表[{1}年{2}月]排班计划已删除)", "", year, month);
            }
            catch
            {
                // As in SetSchedulingPlanList, procedure errors and bad parameters both end as
                // this one message.
                result = "修改失败,参数异常!";
            }
            return result;
        }
        /// <summary>
        /// 班次类型列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string ListShiftType(DataRow Row)
        {
            // isnull treats a NULL isDelete as not deleted, so those shift types are listed too.
            string SQLWhere = " and isnull(isDelete,0)=0 ";
            if (Row.Table.Columns.Contains("txtShiftName") && !string.IsNullOrEmpty(Row["txtShiftName"].ToString()))
                SQLWhere += "  and ShiftName like'%" + Row["txtShiftName"].ToString().Replace("'", "''") + "%'";

            string tableName = "Tb_Pm_ShiftType";
            // Shift types are sorted newest first by AddTime, and page and rows come from the
            // request.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, SQLWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", (int)Order.Desc, tableName, "ShiftTypeID");
            string EasyUiDataGridJson = JSONHelper.ToEasyUiGrid(ds);
            return EasyUiDataGridJson;
        }
        private string GetShiftModel(DataRow Row)
        {
            // Looks up one shift setting by ShiftSettingID, with quotes doubled. page and rows are
            // still required, because the paged query is reused. Only the first result table is
            // returned, as plain JSON.
            string SQLWhere = " and ShiftSettingID='" + Row["ShiftSettingID"]?.ToString().Replace("'", "''") + "'";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, SQLWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", (int)Order.Asc, "View_Pm_ShiftSetting", "ShiftSettingID");
            string EasyUiDataGridJson = JSONHelper.FromDataTable(ds.Tables[0]);
            return EasyUiDataGridJson;
        }
    }
}
