/*
 * Handles three jobs for person records: saving and clearing salary templates, importing job-level
 * salary grades from Excel, and importing and listing shift attendance details. Excel sheets are
 * read through OLE DB into a DataTable. Level rows are written straight into the level tables one
 * sheet row at a time. Attendance rows go first into a shared temp table by bulk copy and are then
 * moved into the main table for a chosen year and month inside a transaction, so GetKqmxcxTempData
 * must run before GetKqmxcxImportData. Paged lists go through the Proc_System_TurnPage procedure,
 * which returns page and row counts in output parameters. Several methods set the static
 * DbHelperSQL connection string from the login, and the static Query and ExecuteSql calls here
 * rely on it.
 */
using System;
using System.Web.Services;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using ELBELIA.DBUtility;
using Dapper;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace Libraries
{
    /// <summary>
    /// 人员档案管理类
    /// </summary>
    public partial class CSPerson:PubInfo
    {

        #region 人员薪资设置
        /// <summary>
        /// 创建人管理人员薪酬模板
        /// </summary>
        /// <param name="Row"></param>
        public void SavePersonSalaryTempAll(DataRow Row)
        {
            //插入查询条件
            string[,] strKey = new string[,]
            { 
                { "RoleName", "string" },
                { "WorkSign", "string" },
                { "Name", "string" },
                { "Sex", "string" },
                { "StartAge", "minint" },
                { "EndAge", "maxint" },
                { "Education", "string" },
                { "PersonType", "string" },
                { "StartEntryDate", "mindate" },
                { "EndEntryDate", "maxdate" },
                { "StartFormalDate", "mindate" },
                { "EndFormalDate", "maxdate" },
                { "StartDimissionDate", "mindate" },
                { "EndDimissionDate", "maxdate" },
                { "UserSourceName", "stringIn" },
                { "SalaryTemplateCode","stringIn"}
           
            };
            // Builds the base filter from the listed fields. The type tags pair with them, such as
            // minint/maxint for the age range and mindate/maxdate for the date ranges.
            string StrWhere = BaseFun.ConvertSearchSql(Row, strKey);
            // Each comma-separated department code becomes a prefix LIKE, and the LIKEs are joined
            // with OR.
            if (Row.Table.Columns.Contains("SortDepCode") && Row["SortDepCode"].ToString() != "")
            {
                string[] depcodes = Row["SortDepCode"].ToString().Split(',');
                StrWhere += " AND (";
                for (int i = 0; i < depcodes.Length; i++)
                {
                    StrWhere += " SortDepCode" + " like '" + AppGlobal.CutSqlStr(depcodes[i]) + "%' OR";
                }
                // Drops the trailing "OR" left by the loop. For "01,02" the filter ends as " AND (
                // SortDepCode like '01%' OR SortDepCode like '02%' )".
                StrWhere = StrWhere.Substring(0, StrWhere.Length - 2);
                StrWhere += ")";
            }
            // Keeps the filter before any state or date conditions, so each lx branch below can
            // rebuild from it instead of adding to the default conditions.
            string SearchWhere = StrWhere;
            //取当前年 前三月
            var dateNow = DateTime.Now;
            // The window starts on the first day of the month three months back. A run in May
            // gives the first of February as firstDay.
            var threeMonthTime = dateNow.AddMonths(-3);
            var thisYear = threeMonthTime.Year.ToString();
            var thisMonth = threeMonthTime.Month.ToString();
            var firstDay = thisYear + "-" + thisMonth + "-" + "01";
            // Adding two months and going back one day gives the last day of the second month of
            // the window. For a February start that is the last day of March.
            var lastDay = Convert.ToDateTime(firstDay).AddMonths(2).AddDays(-1).ToString("d");

            // Default case when lx matches none of the branches: rows that are not deleted and
            // that either have no dimission date or left on or after firstDay. This covers current
            // staff plus people who left within the window.
            StrWhere += " AND  ISNULL(IsDelete,0)=0    ";
            //在职和离职人员
            StrWhere += $" AND (ISNULL(DimissionDate,'')='' OR  DimissionDate >='{firstDay}'  ) ";
            // lx 1 replaces the default with rows whose salary change takes effect on or after
            // firstDay.
            if (Row["lx"].ToString() == "1")//调薪人员
            {
                StrWhere = SearchWhere + " AND  ISNULL(IsDelete,0)=0 ";
                StrWhere += $" AND  EffectDate >='{firstDay}' ";
            }
            else if (Row["lx"].ToString() == "2")//离职人员
            {
                // lx 2 keeps only people who left on or after firstDay.
                StrWhere = SearchWhere + " AND ISNULL(IsDelete,0)=0 ";
                StrWhere += $" AND DimissionDate >='{firstDay}' ";
            }
            else if (Row["lx"].ToString() == "3") //在职人员
            {
                // lx 3 keeps only people who have no salary template name.
                StrWhere = SearchWhere + " AND ISNULL(IsDelete,0)=0 ";
                StrWhere += " AND  ISNULL(SalaryTemplateName,'')='' ";
            }

            // These two permission filters apply in every branch. They limit rows to departments
            // and child roles granted to the roles of the login.
            StrWhere += $" AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN ({Bp.LoginRoles})) )";
            StrWhere += $" AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN ({Bp.LoginRoles}))  )";
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // The procedure receives the finished WHERE text and the selected person ids, template
            // id and flag taken from the row.
            SqlParameter[] param = new SqlParameter[]
                {
                    new SqlParameter("@SqlStrWhere", SqlDbType.VarChar,4000),
                    new SqlParameter("@PersonIds", SqlDbType.VarChar,4000),
                    new SqlParameter("@SalaryTemplateId", SqlDbType.VarChar,500),
                    new SqlParameter("@Flag",SqlDbType.Int)
                };
            param[0].Value = StrWhere;
            param[1].Value = Row["PersonIds"].ToString();
            param[2].Value = Row["SalaryTemplateId"].ToString();
            param[3].Value = Row["Flag"].ToString();
            DbHelperSQLP dbhp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // The stored procedure does the actual save. The returned dataset is not used.
            dbhp.RunProcedure("Proc_Personnel_SavePersonSalaryTempAll", param, "RetDataSet");
        }

        /// <summary>
        /// 人员列表取消薪资模板方法
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string setSalaryTemplate(DataRow row)
        {
            // PersonIds is a comma-separated list of person row ids.
            string[] PersonIdArray = row["PersonIds"].ToString().Split(',');
            if (PersonIdArray.Length == 0)
            {
                return "修改失败，请选择修改人员!";
            }
            string Ids = string.Empty;

            foreach (var PersonId in PersonIdArray)
            {
                // Quotes each id and doubles any single quote in it. For "a,b" this builds
                // ",'a','b'".
                Ids += string.Format(",'{0}'", PersonId.Replace("'", "''"));
            }
            // Removes the leading comma, giving "'a','b'" for the IN list.
            Ids = Ids.Remove(0, 1);
            string psql = string.Format("  update Tb_Pm_PersonList set\r\n                                                SalaryTemplateCode=''\r\n                                                where id in ({0})",Ids);
            ELBELIA.DBUtility.DbHelperSQLP dbhp = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            // The number of person rows whose template code was cleared decides the result.
            int i = dbhp.ExecuteSql(psql);
            // Also removes the per-person template items for the same ids. Its row count does not
            // affect the return value.
            string sql = string.Format(" DELETE dbo.Tb_Pm_PersonSalaryTemplateItem WHERE PersonId in ({0})", Ids);
            new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql);
            // Returns "true" when at least one person row was updated; otherwise it returns a
            // message with the count, for example when none of the ids match.
            if (i > 0)
            {
                return "true";
            }
            return "设置失败影响行数为" + i.ToString();
        }

        /// <summary>
        /// 根据薪酬模板ID修改薪酬项，
        /// </summary>
        /// <param name="Row"></param>
        public void UpdatePersonSalaryTemplate(DataRow Row)
        {
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] param = new SqlParameter[]
                {
                    new SqlParameter("@SalaryTemplateId", SqlDbType.VarChar,500)
                };
            // Only the template id is passed; the procedure applies that template's items to the
            // people who use it.
            param[0].Value = Row["SalaryTemplateId"].ToString();
            DbHelperSQLP dbhp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            dbhp.RunProcedure("Proc_Personnel_UpdatePersonSalaryTemplate", param, "RetDataSet");
        }
        #endregion
        /// <summary>
        /// 获取云附件
        /// </summary>
        /// <param name="MarkID"></param>
        /// <returns></returns>
        public DataSet PersonlDocumentImport(string MarkID)
        {
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] param = new SqlParameter[]
                {
                    new SqlParameter("@MarkID", SqlDbType.VarChar,50)
                };
            // MarkID is passed as VarChar(50) and the procedure's result set is returned as is.
            param[0].Value = MarkID;
            DbHelperSQLP dbhp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            return dbhp.RunProcedure("Proc_PersonlDocumentImport", param, "RetDataSet");
        }
        /// <summary>
        ///取消云附件
        /// </summary>
        /// <param name="MarkID"></param>
        /// <returns></returns>
        public DataSet PersonlCertificateImport(string MarkID)
        {
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] param = new SqlParameter[]
                {
                    new SqlParameter("@MarkID", SqlDbType.VarChar,50)
                };
            // Same call shape as PersonlDocumentImport, with a different procedure.
            param[0].Value = MarkID;
            DbHelperSQLP dbhp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            return dbhp.RunProcedure("Proc_PersonlCertificateImport", param, "RetDataSet");
        }
        #region 职级薪级导入
        /// <summary>
        /// 获取职级模糊查询的薪级项目名称
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public DataSet GetZJXJColumns(DataRow Row)
        {
            string Name = "";
            // Name is optional. When it is missing or empty, the LIKE becomes '%%' and every
            // non-deleted level matches.
            if (Row.Table.Columns.Contains("Name") && !string.IsNullOrEmpty(Row["Name"].ToString()))
            {
                Name = Row["Name"].ToString().Replace("'", "''");
            }
            StringBuilder sb = new StringBuilder();
            // Joins levels to their items and on to the item definitions to get the item names.
            sb.Append("SELECT si.[Name] FROM Tb_Pm_PersonLevel pl LEFT JOIN Tb_Pm_PersonLevelSalaryItem psi ON pl.Id = psi.PersonLevelId ");
            sb.Append(@"LEFT JOIN Tb_Pm_SalaryItem si ON psi.SalaryId = si.Id WHERE   pl.[Name] LIKE '%" + Name + @"%' AND isnull(pl.IsDelete, 0) = 0 ");
            // GROUP BY returns each item name once, and IS NOT NULL drops levels that have no
            // items. ZJXGImportData uses this list as the set of sheet columns to read.
            sb.Append(@"AND si.[Name] IS NOT NULL GROUP BY si.[Name]; ");
            return ELBELIA.DBUtility.DbHelperSQL.Query(sb.ToString());
        }

        /// <summary>
        /// 获取职级薪级临时数据
        /// </summary>
        /// <returns></returns>
        public string ZJXJGetTempData(DataRow Row)
        {
            string str = "";
            // With no file path, it returns an empty string instead of JSON.
            if (string.IsNullOrEmpty(Row["FilePath"].ToString())) return str;
            DataTable table = new DataTable();
            string strCon = "";
            string file = Row["FilePath"].ToString();
            strCon = AppGlobal.ACE_ConnStr(file);
            OleDbConnection myCon = new OleDbConnection(strCon);
            myCon.Open();
            //读取状态下的workbook
            DataTable myTable = myCon.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            string tableSpaceName = "";
            // Uses the first sheet the schema returns. If there are no sheets, the command text
            // stays empty and Fill throws.
            if (myTable.Rows.Count > 0)
            {
                tableSpaceName = string.Format("SELECT * FROM [{0}]", myTable.Rows[0]["TABLE_NAME"].ToString());
            }

            OleDbDataAdapter myAdapter = new OleDbDataAdapter();
            myAdapter.SelectCommand = new OleDbCommand();
            myAdapter.SelectCommand.Connection = myCon;
            myAdapter.SelectCommand.CommandText = tableSpaceName;
            myAdapter.Fill(table);
            // The sheet's rows go back as grid JSON for preview; nothing is written to the
            // database.
            return JSONHelper.DataTableToEasyUiJson(table);
        }

        /// <summary>
        /// 批量导入
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ZJXGImportData(DataRow Row)
        {
            string Info = "";
            #region 读取上传的Excel
            DataTable table = new DataTable();
            // Reads the first sheet the same way as ZJXJGetTempData. Any failure here returns the
            // read error with a prefix, and no database change is made.
            try
            {
                string file = Row["FilePath"].ToString();
                string strCon = AppGlobal.ACE_ConnStr(file);
                OleDbConnection myCon = new OleDbConnection(strCon);
                myCon.Open();
                //读取状态下的workbook
                DataTable myTable = myCon.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                string tableSpaceName = "";
                if (myTable.Rows.Count > 0)
                {
                    tableSpaceName = string.Format("SELECT * FROM [{0}]", myTable.Rows[0]["TABLE_NAME"].ToString());
                }

                OleDbDataAdapter myAdapter = new OleDbDataAdapter();
                myAdapter.SelectCommand = new OleDbCommand();
                myAdapter.SelectCommand.Connection = myCon;
                myAdapter.SelectCommand.CommandText = tableSpaceName;
                myAdapter.Fill(table);
            }
            catch (Exception ex)
            {
                Info = "绑定上传的Excel错误." + ex.Message.ToString();
                return Info;
            }
            #endregion

            //判断从Excel中读取的职级名称 与编码  是否和数据库对应上了，不对上的话就返回
            //如果都有对应 则更新职级薪级数据，不存在则添加   直接从Excel中读取数据自行拼接SQL  减少连服务器上的操作数注
            BasePage bp = new BasePage();
            try
            {
                // An empty sheet leaves Info as an empty string, so the caller gets "" rather than
                // "true".
                if (table.Rows.Count > 0)
                {
                    //所有薪级项目
                    DataTable allTable = GetZJXJColumns(Row).Tables[0];
                    //数据保存为一个批量更新的SQL       
                    foreach (DataRow TabRow in table.Rows)
                    {
                        // Each sheet row must carry a level code and a level name column. Rows
                        // where either is blank are skipped.
                        string levelCode = TabRow["职级薪级代码"].ToString().Replace("'", "''");
                        string levelName = TabRow["职级薪级名称"].ToString().Replace("'", "''");
                        if (string.IsNullOrEmpty(levelCode) || string.IsNullOrEmpty(levelName)) continue;
                        // Finds the level with exactly this name and code, together with its
                        // active items. The item-side deleted checks treat a missing join as not
                        // deleted.
                        string pSql = @"select pl.[Name] as PeronLevelName,pl.Code as PersonLevelCode,pl.Id as PersonLevelID, pls.BaseValue,pls.SalaryId,sl.[Name] as SalaryName from dbo.Tb_Pm_PersonLevel pl left ";
                        pSql += @"join dbo.Tb_Pm_PersonLevelSalaryItem pls on pl.Id = pls.PersonLevelId left join dbo.Tb_Pm_SalaryItem sl on pls.SalaryId = sl.Id where pl.[Name] = '" + levelName + @"' and pl.code='" + levelCode + @"' and isnull(pl.isdelete ,0)= 0 ";
                        pSql += @"and isnull(pls.isdelete ,0)= 0 and isnull(sl.isdelete ,0)= 0";
                        DataTable pTable = DbHelperSQL.Query(pSql).Tables[0];
                        // A row comes back when the level exists and has at least one active item,
                        // or has no items at all. A level whose items are all deleted returns
                        // nothing and goes to the else branch.
                        if (pTable.Rows.Count > 0)
                        {
                            string pId = pTable.Rows[0]["PersonLevelID"].ToString();//职级ID
                                                                                    //先在Excel中读取 知否 职级存在，存在则修改  insert into dbo.Tb_Pm_PersonLevelSalaryItem 
                            string pSql1 = @"update dbo.Tb_Pm_PersonLevelSalaryItem set isdelete=1,UpdateDate=getdate(),UpdateUser='" + bp.LoginUserCode + @"' where PersonLevelId='" + pId + @"' and isnull(isdelete,0)=0; ";
                            for (int index = 0; index < pTable.Rows.Count; index++)
                            {
                                // The item name is also the sheet column to read. If the sheet
                                // lacks that column, the indexer throws, the catch returns its
                                // message, and rows already processed stay written.
                                string colName = pTable.Rows[index]["SalaryName"].ToString();
                                decimal colValue;
                                // Blank or non-numeric cells become 0. Numbers are written with
                                // invariant culture so the SQL literal always uses a dot, so
                                // "3500.5" stays 3500.5 and "abc" becomes 0.
                                string baseValue = decimal.TryParse(TabRow[colName].ToString(), out colValue) ? colValue.ToString(CultureInfo.InvariantCulture) : "0";
                                pSql1 += @"insert into Tb_Pm_PersonLevelSalaryItem(Id,PersonLevelId,SalaryId,BaseValue,IsDelete,AddDate,AddUser,UpdateDate,UpdateUser) ";
                                pSql1 += @" values( newid(),'" + pId + @"','" + pTable.Rows[index]["SalaryId"].ToString() + @"'," + baseValue + @",0,getdate(),'" + bp.LoginUserCode + @"',getdate(),'" + bp.LoginUserCode + @"' )";
                            }
                            DbHelperSQL.ExecuteSql(pSql1);
                        }
                        else//不存在就职级，先添加职级，再添加数据  insert into
                        {
                            // Checks again for the level alone, which catches a level that exists
                            // but whose items are all deleted.
                            string pSql2 = @"select * from dbo.Tb_Pm_PersonLevel pl where pl.[name]='" + levelName + @"' and pl.code='" + levelCode + @"' and isnull(pl.isdelete,0)=0; ";
                            DataTable psTable = DbHelperSQL.Query(pSql2).Tables[0];
                            string sql = "";
                            string pId = "";
                            if (psTable.Rows.Count == 0)//是否存在职级
                            {
                                // A new level gets a 32-character hex id (Guid format "N") and
                                // sort value 0, and is inserted in the same batch as its items.
                                pId = Guid.NewGuid().ToString("N");
                                sql = @"insert into Tb_Pm_PersonLevel(Id,[Name],Code,Sort,IsDelete)values('" + pId + @"','" + levelName + @"','" + levelCode + @"','0',0); ";
                            }
                            else
                            {
                                // Reuses the existing level id, so only item rows are added.
                                pId = psTable.Rows[0]["Id"].ToString();
                            }
                            //Excel中的那一列数据即是 哪一个职级的薪级项目  避免在Excel中列名不一致  但对应的薪级项目名称是一致的，
                            for (int i = 0; i < allTable.Rows.Count; i++)
                            {
                                string columnName = allTable.Rows[i]["Name"].ToString();
                                decimal colValue;
                                string baseValue = decimal.TryParse(TabRow[columnName].ToString(), out colValue) ? colValue.ToString(CultureInfo.InvariantCulture) : "0";
                                sql += @"insert into Tb_Pm_PersonLevelSalaryItem(Id,PersonLevelId,SalaryId,BaseValue,IsDelete,AddDate,AddUser,UpdateDate,UpdateUser) ";
                                // Uses INSERT ... SELECT on the item name. A name with no active
                                // item inserts nothing, and a name shared by several active items
                                // inserts one row for each.
                                sql += @" select newid(),'" + pId + @"',t.Id," + baseValue + @",0,getdate(),'" + bp.LoginUserCode + @"',getdate(),'" + bp.LoginUserCode + @"' from dbo.Tb_Pm_SalaryItem t where t.[Name] = '" + allTable.Rows[i]["Name"].ToString().Replace("'", "''") + @"' and isnull(t.isdelete,0)=0;";
                            }
                            DbHelperSQL.ExecuteSql(sql);
                        }

                    }

                    // Set only after every sheet row has been processed without an exception.
                    Info = "true";
                }
            }
            catch (Exception ex)
            {
                // Any failure returns the exception message. Rows already written before the
                // failure are not rolled back.
                Info = ex.Message.ToString();
                return Info;
            }
            return Info;
        }

        public string ZJXJChangeData(DataRow Row)
        {
            int PageCount = 0;
            int Counts = 0;
            // Always limits the view to rows with a count above zero; the optional filters are
            // added after it.
            string strCondition = " and [count]>0 ";
            if (Row.Table.Columns.Contains("Name") && !string.IsNullOrEmpty(Row["Name"].ToString()))
            {
                strCondition += " And PeronLevelName like '%" + Row["Name"].ToString().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("PersonLevelCode") && !string.IsNullOrEmpty(Row["PersonLevelCode"].ToString()))
            {
                strCondition += " And PersonLevelCode like '%" + Row["PersonLevelCode"].ToString().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("BeginDate") && Row["BeginDate"].ToString() != "")
            {
                // UpdateDate is converted with style 23 to a yyyy-mm-dd string, so BeginDate and
                // EndDate are compared as text and must use the same format for the range to work.
                strCondition += " AND CONVERT(varchar(100), UpdateDate, 23) >= '" + Row["BeginDate"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("EndDate") && Row["EndDate"].ToString() != "")
            {
                strCondition += " AND CONVERT(varchar(100), UpdateDate, 23) <= '" + Row["EndDate"].ToString().Replace("'", "''") + "'";
            }
            // Page number and page size come from the row's page and rows values; the list is
            // sorted on UpdateDate.
            DataSet ds = GetZJXJChangeList(out PageCount, out Counts, strCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "UpdateDate", 0); //排序新增日期
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        //获取供查看的职级薪级列表
        public DataSet GetZJXJChangeList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] param = new SqlParameter[]
                {
                    new SqlParameter("@FldName", SqlDbType.VarChar,255),
                    new SqlParameter("@PageSize", SqlDbType.Int),
                    new SqlParameter("@PageIndex", SqlDbType.Int),
                    new SqlParameter("@FldSort", SqlDbType.VarChar,1000),
                    new SqlParameter("@Sort", SqlDbType.Int),
                    new SqlParameter("@StrCondition", SqlDbType.VarChar,8000),
                    new SqlParameter("@Id", SqlDbType.VarChar,50),
                    new SqlParameter("@PageCount", SqlDbType.Int,4, ParameterDirection.Output, false, 0, 0,
                        string.Empty, DataRowVersion.Default, null),
                    new SqlParameter("@Counts", SqlDbType.Int,4, ParameterDirection.Output, false, 0, 0,
                        string.Empty, DataRowVersion.Default, null)
                };
            // "*" selects all columns, Id is the key column for paging, and the full query text
            // goes in as the condition.
            param[0].Value = "*";
            param[1].Value = PageSize;
            param[2].Value = PageIndex;
            param[3].Value = SortField;
            param[4].Value = Sort;
            // Prepends the view query, so StrCondition must begin with " and" or be empty.
            param[5].Value = "SELECT * FROM View_Pm_PeronLevelChangeData_Filter WHERE 1=1 "
                + StrCondition;
            param[6].Value = "Id";
            DbHelperSQLP dbhp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet dt = dbhp.RunProcedure("Proc_System_TurnPage", param, "RetDataSet");
            // The output parameters are filled only after the procedure has run, so they are read
            // after RunProcedure.
            PageCount = Convert.ToInt32(param[7].Value);
            Counts = Convert.ToInt32(param[8].Value);
            return dt;
        }
        #endregion

        #region 考勤明细查询
        public DataTable GetKqmxcxColumns(DataRow Row)
        {
            // Only the column aliases matter here; they are the attendance display titles.
            string sql = @"SELECT 
                                         [CheckWorkAttendance] as 日期
                                        ,[Shift] as 班次
                                        ,[ClockStartTime] as 上班1
                                        ,[CloCkEndTime] as 下班1
                                        ,[AttendanceDays] as 出勤天数
                                        ,[RestDays] as 休息天数
                                        ,[WorkingHours] as '工作时长（分钟）'
                                        ,[Tardiness] as 迟到次数
                                        ,[LateWhenLong] as '迟到时长（分钟）'
                                        ,[SevereTardiness] as 严重迟到次数
                                        ,[SeriousLateness] as '严重迟到时长（分钟）'
                                        ,[LateDaysForAbsenteeism] as 旷工迟到天数
                                        ,[LeaveEarlyFrequency] as 早退次数
                                        ,[LeaveEarlyWhenLong] as '早退时长（分钟）'
                                        ,[SBQKFrequency] as 上班缺卡次数
                                        ,[XBQKFrequency] as 下班缺卡次数
                                        ,[AbsenteeismDays] as 旷工天数
                             FROM [dbo].[Tb_Pm_PersonCheckWorkDetailed]
                             GO";
            DataTable dt = DbHelperSQL.Query(sql).Tables[0];
            //行列换置
            DataTable dtNew = new DataTable();
            DataRow dr = null;
            DataColumn dc = null;
            dc = dtNew.Columns.Add("TitleName", Type.GetType("System.String"));
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                dr = dtNew.NewRow();
                dr["TitleName"] = dt.Columns[i].ColumnName;
                dtNew.Rows.Add(dr);
            }
            return dtNew;
        }



        /// <summary>
        /// 获取文件附件的临时数据
        /// </summary>
        /// <returns></returns>
        public string GetKqmxcxTempData(DataRow Row)
        {
            string str = "";
            // With no file path, it returns an empty string.
            if (string.IsNullOrEmpty(Row["FilePath"].ToString())) return str;
            DataTable table = new DataTable();
            // Always reads the sheet named Sheet1, unlike the level import, which takes the first
            // sheet.
            string sheetName = "SELECT * FROM [Sheet1$]";
            string strCon = "";
            string province;
            string file = Row["FilePath"].ToString();
            province = AppGlobal.ChkStr(file);
            // HDR=YES uses the first sheet row as column names, and IMEX=1 makes the provider read
            // mixed-type columns as text.
            strCon = "Provider=Microsoft.ACE.OLEDB.12.0; Data Source=" + province + @";" + "Extended Properties='Excel 8.0;HDR=YES;IMEX=1;'";
            OleDbConnection myCon = new OleDbConnection(strCon);
            OleDbDataAdapter myAdapter = new OleDbDataAdapter(sheetName, myCon);
            // Fill opens the closed connection itself and closes it again afterwards.
            myAdapter.Fill(table);
            //这里开始删除无用行
            table.Rows.Remove(table.Rows[0]);//删除标题行---1空行
            table.Rows.Remove(table.Rows[0]);//删除标题行---2标题行---导出时要修改
            table.Rows.Remove(table.Rows[0]);//删除标题行---3年月
            //这里存入临时表
            //批量插入
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            // Clears the temp table before loading, so it only ever holds the latest upload.
            // GetKqmxcxImportData later copies from it.
            conn.Execute("delete Tb_Pm_PersonCheckWorkDetailed_Temp");
            // Columns are mapped by position, so the sheet layout must match
            // SqlBulkCopyByDatatable.
            SqlBulkCopyByDatatable(Bp.LoginSQLConnStr, "Tb_Pm_PersonCheckWorkDetailed_Temp", table);
            int PageCount = 0;
            int Counts = 0;
            //导入的时候 查询临时表
            string strCon1 = @"SELECT     Id
                                        ,[PersonId]
                                        ,[ImportYear]
                                        ,[ImportMonth]
                                        ,[PersonName] as 姓名
                                        ,[DepName] as 部门
                                        ,[WorkSign] as 工号
                                        ,[CheckWorkAttendance] as 日期
                                        ,[Shift] as 班次
                                        ,[ClockStartTime] as 上班1
                                        ,[CloCkEndTime] as 下班1
                                        ,[AttendanceDays] as 出勤天数
                                        ,[RestDays] as 休息天数
                                        ,[WorkingHours] as '工作时长（分钟）'
                                        ,[Tardiness] as 迟到次数
                                        ,[LateWhenLong] as '迟到时长（分钟）'
                                        ,[SevereTardiness] as 严重迟到次数
                                        ,[SeriousLateness] as '严重迟到时长（分钟）'
                                        ,[LateDaysForAbsenteeism] as 旷工迟到天数
                                        ,[LeaveEarlyFrequency] as 早退次数
                                        ,[LeaveEarlyWhenLong] as '早退时长（分钟）'
                                        ,[SBQKFrequency] as 上班缺卡次数
                                        ,[XBQKFrequency] as 下班缺卡次数
                                        ,[AbsenteeismDays] as 旷工天数
                             FROM[dbo].[Tb_Pm_PersonCheckWorkDetailed_Temp]
                             GO";
            DataSet retDs1 = GetKqmxList(out PageCount, out Counts, strCon1, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "姓名", 0);
            //返回前台
            str = JSONHelper.ToEasyUiGrid(retDs1);
            return str;
        }

        /// <summary>
        /// 获取考勤查询
        /// </summary>
        /// <returns></returns>
        public string GetKqmxcxList(DataRow Row)
        {
            int PageCount = 0;
            int Counts = 0;
            string ConditionStr = "";
            // PersonName is the only key-based filter; departments are handled below.
            string[,] strKey = new string[,]{{"PersonName", "stringNotNull" } };
            ConditionStr = BaseFun.ConvertSearchSql(Row, strKey);
            // Each comma-separated department name becomes a prefix LIKE joined with OR. The
            // trailing "OR" is removed the same way as in SavePersonSalaryTempAll.
            if (Row.Table.Columns.Contains("DepName") && Row["DepName"].ToString() != "")
            {
                string[] depcodes = Row["DepName"].ToString().Split(',');
                ConditionStr += " AND (";
                for (int i = 0; i < depcodes.Length; i++)
                {
                    ConditionStr += " DepName" + " like '" + depcodes[i].Replace("'", "''") + "%' OR";
                }
                ConditionStr = ConditionStr.Substring(0, ConditionStr.Length - 2);
                ConditionStr += ")";
            }
            // Pages the main attendance table sorted by PersonName.
            DataSet ds = GetList(out PageCount, out Counts, ConditionStr, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Tb_Pm_PersonCheckWorkDetailed", "PersonName", 0);
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }
        /// <summary>
        /// 班次考勤导入到主表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetKqmxcxImportData(DataRow Row)
        {
            string Info = "";
            //删除对应月份 插入月考勤记录
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            using (conn)
            {
                conn.Open();
                IDbTransaction trans = conn.BeginTransaction();//回滚操作
                try
                {
                    // A KqYear or KqMonth that is not numeric throws inside the try, so the
                    // transaction is rolled back and the message is returned.
                    int kqYear = Convert.ToInt32(Row["KqYear"].ToString());
                    int kqMonth = Convert.ToInt32(Row["KqMonth"].ToString());
                    // Deleting the month first makes a re-import replace that month instead of
                    // adding duplicates.
                    string sql1 = "Delete Tb_Pm_PersonCheckWorkDetailed WHERE ImportYear = " + kqYear + " AND ImportMonth = " + kqMonth;
                    // The insert has no column list, so the main table's column order must be: id,
                    // an empty PersonId, year and month, then the temp columns in the order
                    // listed.
                    string sql2 = "insert into Tb_Pm_PersonCheckWorkDetailed select NEWID(),''," + kqYear + "," + kqMonth + ",[PersonName],[DepName],[WorkSign],[CheckWorkAttendance],[Shift],[ClockStartTime] ,[CloCkEndTime],[AttendanceDays],[RestDays],[WorkingHours],[Tardiness],[LateWhenLong],[SevereTardiness],[SeriousLateness],[LateDaysForAbsenteeism],[LeaveEarlyFrequency],[LeaveEarlyWhenLong],[SBQKFrequency],[XBQKFrequency],[AbsenteeismDays] from Tb_Pm_PersonCheckWorkDetailed_Temp";
                    // Both statements share the transaction, so the month is either fully replaced
                    // or left unchanged.
                    conn.Execute(sql1, null, trans);
                    conn.Execute(sql2, null, trans);
                    trans.Commit();
                    Info = "true";
                }
                catch (Exception e)
                {
                    trans.Rollback();
                    Info = e.Message.ToString();
                    return Info;
                }

                return Info;
            }
        }


        /// <summary>
        /// Copies the sheet columns by position into the named table, using UseInternalTransaction
        /// for the write.
        /// </summary>
        private void SqlBulkCopyByDatatable(string connectionString, string TableName, DataTable dt)
        {
            using (SqlConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                using (SqlBulkCopy sqlBC = new SqlBulkCopy(Bp.LoginSQLConnStr, SqlBulkCopyOptions.UseInternalTransaction))
                {
                    try
                    {
                        //设置批量插入的表名  
                        sqlBC.DestinationTableName = TableName;
                        //设置列映射  姓名
                        sqlBC.ColumnMappings.Add(dt.Columns[0].ColumnName, "PersonName");
                        sqlBC.ColumnMappings.Add(dt.Columns[1].ColumnName, "DepName");
                        sqlBC.ColumnMappings.Add(dt.Columns[2].ColumnName, "WorkSign");
                        sqlBC.ColumnMappings.Add(dt.Columns[4].ColumnName, "CheckWorkAttendance");
                        sqlBC.ColumnMappings.Add(dt.Columns[5].ColumnName, "Shift");
                        sqlBC.ColumnMappings.Add(dt.Columns[6].ColumnName, "ClockStartTime");
                        sqlBC.ColumnMappings.Add(dt.Columns[8].ColumnName, "CloCkEndTime");
                        sqlBC.ColumnMappings.Add(dt.Columns[15].ColumnName, "AttendanceDays");
                        sqlBC.ColumnMappings.Add(dt.Columns[16].ColumnName, "RestDays");
                        sqlBC.ColumnMappings.Add(dt.Columns[17].ColumnName, "WorkingHours");
                        sqlBC.ColumnMappings.Add(dt.Columns[18].ColumnName, "Tardiness");
                        sqlBC.ColumnMappings.Add(dt.Columns[19].ColumnName, "LateWhenLong");
                        sqlBC.ColumnMappings.Add(dt.Columns[20].ColumnName, "SevereTardiness");
                        sqlBC.ColumnMappings.Add(dt.Columns[21].ColumnName, "SeriousLateness");
                        sqlBC.ColumnMappings.Add(dt.Columns[22].ColumnName, "LateDaysForAbsenteeism");
                        sqlBC.ColumnMappings.Add(dt.Columns[23].ColumnName, "LeaveEarlyFrequency");
                        sqlBC.ColumnMappings.Add(dt.Columns[24].ColumnName, "LeaveEarlyWhenLong");
                        sqlBC.ColumnMappings.Add(dt.Columns[25].ColumnName, "SBQKFrequency");
                        sqlBC.ColumnMappings.Add(dt.Columns[26].ColumnName, "XBQKFrequency");
                        sqlBC.ColumnMappings.Add(dt.Columns[27].ColumnName, "AbsenteeismDays");

                        // With the default batch size every row goes in one batch, so the internal
                        // transaction rolls back the whole write if any row fails.
                        sqlBC.WriteToServer(dt);

                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
        }


        /// <summary>
        /// Same paging call as GetZJXJChangeList, except that StrCondition must already be a
        /// complete SELECT.
        /// </summary>
        public DataSet GetKqmxList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] param = new SqlParameter[]
                {
                    new SqlParameter("@FldName", SqlDbType.VarChar,255),
                    new SqlParameter("@PageSize", SqlDbType.Int),
                    new SqlParameter("@PageIndex", SqlDbType.Int),
                    new SqlParameter("@FldSort", SqlDbType.VarChar,1000),
                    new SqlParameter("@Sort", SqlDbType.Int),
                    new SqlParameter("@StrCondition", SqlDbType.VarChar,8000),
                    new SqlParameter("@Id", SqlDbType.VarChar,50),
                    new SqlParameter("@PageCount", SqlDbType.Int,4, ParameterDirection.Output, false, 0, 0,
                        string.Empty, DataRowVersion.Default, null),
                    new SqlParameter("@Counts", SqlDbType.Int,4, ParameterDirection.Output, false, 0, 0,
                        string.Empty, DataRowVersion.Default, null)
                };
            param[0].Value = "*";
            param[1].Value = PageSize;
            param[2].Value = PageIndex;
            param[3].Value = SortField;
            param[4].Value = Sort;
            param[5].Value = StrCondition;
            param[6].Value = "Id";
            DbHelperSQLP dbhp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet dt = dbhp.RunProcedure("Proc_System_TurnPage", param, "RetDataSet");
            // The page count and total rows come from the output parameters once the procedure has
            // run.
            PageCount = Convert.ToInt32(param[7].Value);
            Counts = Convert.ToInt32(param[8].Value);
            return dt;
        }
        #endregion

    }



}
