/*
 * Builds paged salary and staff-level queries for a grid front end. Each public method that takes
 * a DataRow reads filter values and the page and rows columns from it, assembles a SQL condition
 * string, and hands it to a matching paging method. The paging methods wrap the condition in a
 * SELECT over one table or view and pass it, with page size, page index and sort text, to the
 * stored procedure Proc_System_TurnPage. They then read the page count and total row count back
 * from its two output parameters. Results are returned as JSON, either in the EasyUI grid shape or
 * as a plain table, and two level-rule methods also append a SUM total row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using ELBELIA.DBUtility;
using Dapper;
using DapperExtensions;
using DataConversion=Dapper.DataConversion;
namespace Libraries
{
    /// <summary>
    /// 主表
    /// </summary>
    public partial class CSPerson : PubInfo
    {
        #region 工资管理

        /// <summary>
        /// 获取工资项目分类分页数据
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="StrCondition"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="SortField"></param>
        /// <param name="Sort"></param>
        /// <returns></returns>
        public DataSet GetPrintSalaryItemList1(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // Whatever the caller passes as StrCondition becomes the whole @StrCondition value;
            // unlike the other paging methods, no SELECT is prepended. The static DbHelperSQL
            // connection string is set from the login connection, while the procedure itself runs
            // through a DbHelperSQLP built on PubConstant.PrivateConnectionString.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // The array order matters: the values below are assigned by index, and indexes 7 and 8
            // are the output parameters read back after the call.
            SqlParameter[] _Param = {
									new SqlParameter("@FldName",SqlDbType.VarChar,255),
									new SqlParameter("@PageSize",SqlDbType.Int),
									new SqlParameter("@PageIndex",SqlDbType.Int),
									new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
									new SqlParameter("@Sort",SqlDbType.Int),
									new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
									new SqlParameter("@Id",SqlDbType.VarChar,50),
									new SqlParameter("@PageCount", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
									new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)};
            // @FldName is "*", so every column of the query in @StrCondition comes back, and @Id
            // is given the column name Id.
            _Param[0].Value = "*";
            _Param[1].Value = PageSize;
            _Param[2].Value = PageIndex;
            // SortField goes to @FldSort as text. This lets callers pass expressions such as "
            // convert(int,Sort),code " rather than a single column name.
            _Param[3].Value = SortField;
            _Param[4].Value = Sort;
            _Param[5].Value = StrCondition;
            _Param[6].Value = "Id";
            //执行数据参照
            DataSet DataSet = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", _Param, "RetDataSet");
            //----------------返回值设置---------
            PageCount = Convert.ToInt32(_Param[7].Value);
            // The output values are read only after RunProcedure returns, so these assignments
            // must stay after the call.
            Counts = Convert.ToInt32(_Param[8].Value);
            return DataSet;
        }

        /// <summary>
        /// 获取工资项目分类分页数据
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="StrCondition"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="SortField"></param>
        /// <param name="Sort"></param>
        /// <returns></returns>
        public DataSet GetSalaryItemList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // Same paging call as above, but the query is fixed to four columns of
            // Tb_Pm_SalaryItem. The caller's condition is appended after WHERE 1=1, so it must be
            // empty or begin with AND.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] _Param = {
									new SqlParameter("@FldName",SqlDbType.VarChar,255),
									new SqlParameter("@PageSize",SqlDbType.Int),
									new SqlParameter("@PageIndex",SqlDbType.Int),
									new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
									new SqlParameter("@Sort",SqlDbType.Int),
									new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
									new SqlParameter("@Id",SqlDbType.VarChar,50),
									new SqlParameter("@PageCount", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
									new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)};
            _Param[0].Value = "*";
            _Param[1].Value = PageSize;
            _Param[2].Value = PageIndex;
            _Param[3].Value = SortField;
            _Param[4].Value = Sort;
            _Param[5].Value = "SELECT Id,Name,Sort,IsDelete FROM Tb_Pm_SalaryItem WHERE 1=1 " + StrCondition;
            _Param[6].Value = "Id";
            //执行数据参照
            DataSet DataSet = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", _Param, "RetDataSet");
            //----------------返回值设置---------
            PageCount = Convert.ToInt32(_Param[7].Value);
            Counts = Convert.ToInt32(_Param[8].Value);
            return DataSet;
        }

        /// <summary>
        /// 获取工资项表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetSalaryItemList(DataRow Row)
        {
            int PageCount;
            int Counts;
            // Always excludes soft-deleted items, with a NULL IsDelete counted as 0. The page and
            // rows columns are required: a missing column throws from the DataRow indexer, and
            // non-numeric text throws on conversion.
            string StrCondition = "AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("Name") && !string.IsNullOrEmpty(Row["Name"].ToString()))
            {
                // The name passes through AppGlobal.CutSqlStr and is placed inside a LIKE pattern;
                // for example, Name "bonus" adds and Name LIKE '%bonus%'.
                StrCondition += " and Name LIKE '%" + AppGlobal.CutSqlStr(Row["Name"].ToString()) + "%' ";
            }
            // Ordered by the Sort column. PageCount and Counts are received, but only the DataSet
            // is serialised.
            DataSet ds = GetSalaryItemList(out PageCount, out   Counts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0);
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// 获取门店人员工资列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPersonSalaryRecordList(DataRow Row)
        {
            int PageCount;
            int Counts;
            // With no PersonId the condition stays empty and every salary record is paged;
            // otherwise records are limited to those whose PId equals it.
            string StrCondition = "";
            if (Row.Table.Columns.Contains("PersonId") && !string.IsNullOrEmpty(Row["PersonId"].ToString()))
            {
                StrCondition += " and PId = '" + AppGlobal.CutSqlStr(Row["PersonId"].ToString()) + "' ";
            }
            // Records are ordered by AddDate and returned in the grid format.
            DataSet ds = GetPersonSalaryRecordList(out PageCount, out   Counts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddDate", 0);
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// 获取门店人员工资详情
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPersonSalaryRecordModel(DataRow Row)
        {

            int PageCount;
            int Counts;
            // Fetches page 1 with up to 100 records filtered by PsId. If PsId is absent or empty,
            // no filter is added and the first 100 records by AddDate come back.
            string StrCondition = "";
            if (Row.Table.Columns.Contains("PsId") && !string.IsNullOrEmpty(Row["PsId"].ToString()))
            {
                StrCondition += " and PsId = '" + AppGlobal.CutSqlStr(Row["PsId"].ToString()) + "' ";
            }
            DataTable dt = GetPersonSalaryRecordList(out PageCount, out Counts, StrCondition, 1, 100, "AddDate", 0).Tables[0];
            // Serialised with FromDataTable, not the grid format used by the list methods, so no
            // total count is included.
            string result = JSONHelper.FromDataTable(dt);
            return result;
        }

        /// <summary>
        /// 获取门店人员工资表
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="StrCondition"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="SortField"></param>
        /// <param name="Sort"></param>
        /// <returns></returns>
        public DataSet GetPersonSalaryRecordList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // Pages over VIEW_Pm_PersonSalaryRecordList. Here the column name passed as @Id is
            // PsId rather than Id.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] _Param = {
									new SqlParameter("@FldName",SqlDbType.VarChar,255),
									new SqlParameter("@PageSize",SqlDbType.Int),
									new SqlParameter("@PageIndex",SqlDbType.Int),
									new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
									new SqlParameter("@Sort",SqlDbType.Int),
									new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
									new SqlParameter("@Id",SqlDbType.VarChar,50),
									new SqlParameter("@PageCount", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
									new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)};
            _Param[0].Value = "*";
            _Param[1].Value = PageSize;
            _Param[2].Value = PageIndex;
            _Param[3].Value = SortField;
            _Param[4].Value = Sort;
            _Param[5].Value = "SELECT * FROM VIEW_Pm_PersonSalaryRecordList WHERE 1=1 " + StrCondition;
            _Param[6].Value = "PsId";
            //执行数据参照
            DataSet DataSet = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", _Param, "RetDataSet");
            //----------------返回值设置---------
            PageCount = Convert.ToInt32(_Param[7].Value);
            Counts = Convert.ToInt32(_Param[8].Value);
            return DataSet;
        }

     
       /// <summary>
        /// 获取固定金额的工资项目表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetSalaryFixItemList(DataRow Row)
        {
            int PageCount;
            int Counts;
            // Keeps only undeleted salary items whose Id appears as an ItemCode with CalRule 固定金额
            // (fixed amount) in a template item of a template that is itself not deleted. Apart
            // from paging, no user filters apply.
            string StrCondition = "AND ISNULL(IsDelete,0)=0 AND ID in (SELECT DISTINCT ItemCode  FROM dbo.View_Tb_Pm_SalaryTemplateItem_Filter WHERE CalRule ='固定金额' AND pid IN (SELECT id FROM dbo.Tb_Pm_SalaryTemplate WHERE ISNULL(IsDelete,0)=0) )";
            DataSet ds = GetSalaryItemList(out PageCount, out   Counts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0);
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }


        /// <summary>
        /// 获取人员级别规则表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPersonLevelSalaryTemplateItemList(DataRow Row)
        {
            int PageCount;
            int Counts;
            // PersonLevelId is read without a Contains check, so the column is required and a
            // missing one throws. Soft-deleted rows are always excluded.
            string StrCondition = "AND PersonLevelId='" + AppGlobal.CutSqlStr(Row["PersonLevelId"].ToString())+ "' AND ISNULL(IsDelete,0)=0";

            if (Row.Table.Columns.Contains("SalaryName") && Row["SalaryName"].ToString() != "")
            {
                StrCondition += " AND SalaryName like'%" + AppGlobal.CutSqlStr(Row["SalaryName"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("StartBaseValue") && Row["StartBaseValue"].ToString() != "")
            {
                // ToSqlNumber reparses the text as an invariant-culture decimal, so only a plain
                // number is placed in the condition; for example, " 1,500.5 " becomes 1500.5 and
                // "abc" throws FormatException.
                StrCondition += " AND BaseValue >= " + ToSqlNumber(Row["StartBaseValue"].ToString());
            }

            if (Row.Table.Columns.Contains("EndBaseValue") && Row["EndBaseValue"].ToString() != "")
            {
                StrCondition += " AND BaseValue <=" + ToSqlNumber(Row["EndBaseValue"].ToString());
            }

            // The page query and the total below share the same StrCondition, so both reflect the
            // same filters.
            DataSet ds = GetPersonLevelSalaryTemplateItemList(out PageCount, out   Counts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0);
            // The total is taken without paging, so it sums BaseValue over every matching row, not
            // just the rows on the page shown.
            var sql = "SELECT SUM(BaseValue) AS BaseValue FROM [View_Tb_Pm_PersonLevelSalaryItem_Filter] WHERE 1=1 " + StrCondition;
            var conn = new SqlConnection(Bp.LoginSQLConnStr);
            // Runs on a new SqlConnection built from the login connection string through Dapper's
            // ExecuteReader. The reader is converted to a DataSet whose first table holds the
            // single SUM row.
            DataTable dt = DataConversion.ToDataSet(conn.ExecuteReader(sql)).Tables[0];
            // The total row uses the page table's schema, so that table must contain BaseValue and
            // SalaryName columns; its other columns stay at their defaults. Because it is added
            // after the page rows, it comes last in the JSON.
            DataRow dr = ds.Tables[0].NewRow();
            // When no rows match, SUM yields NULL, so the total row's BaseValue is DBNull.
            dr["BaseValue"] = dt.Rows[0]["BaseValue"];
            dr["SalaryName"] = "合计";
            ds.Tables[0].Rows.Add(dr);
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        /// <summary>
        /// 获取人员级别规则表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPersonLevelSalaryTemplateItemListData(DataRow Row)
        {
            int PageCount;
            int Counts;
            // Same filters and total row as GetPersonLevelSalaryTemplateItemList, but paging is
            // fixed and the page and rows columns are not read.
            string StrCondition = "AND PersonLevelId='" + AppGlobal.CutSqlStr(Row["PersonLevelId"].ToString()) + "' AND ISNULL(IsDelete,0)=0";

            if (Row.Table.Columns.Contains("SalaryName") && Row["SalaryName"].ToString() != "")
            {
                StrCondition += " AND SalaryName like'%" + AppGlobal.CutSqlStr(Row["SalaryName"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("StartBaseValue") && Row["StartBaseValue"].ToString() != "")
            {
                StrCondition += " AND BaseValue >= " + ToSqlNumber(Row["StartBaseValue"].ToString());
            }

            if (Row.Table.Columns.Contains("EndBaseValue") && Row["EndBaseValue"].ToString() != "")
            {
                StrCondition += " AND BaseValue <=" + ToSqlNumber(Row["EndBaseValue"].ToString());
            }

            // Only the first 200 rows are returned, yet the SUM below still includes any rows
            // beyond them.
            DataSet ds = GetPersonLevelSalaryTemplateItemList(out PageCount, out   Counts, StrCondition, 1, 200, "Sort", 0);
            var sql = "SELECT SUM(BaseValue) AS BaseValue FROM [View_Tb_Pm_PersonLevelSalaryItem_Filter] WHERE 1=1 " + StrCondition;
            var conn = new SqlConnection(Bp.LoginSQLConnStr);
            DataTable dt = DataConversion.ToDataSet(conn.ExecuteReader(sql)).Tables[0];
            DataRow dr = ds.Tables[0].NewRow();
            dr["BaseValue"] = dt.Rows[0]["BaseValue"];
            dr["SalaryName"] = "合计";
            ds.Tables[0].Rows.Add(dr);
            // Returns the plain table, total row included, rather than the grid format.
            string result = JSONHelper.FromDataTable(ds.Tables[0]);
            return result;
        }

        /// <summary>
        /// 获取人员级别规则表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SelectPersonLevelCode(DataRow Row)
        {

            int PageCount;
            int Counts;
            // Only the level and deletion filters apply. The first 200 rows are returned with no
            // total row appended.
            string StrCondition = "AND PersonLevelId='" + AppGlobal.CutSqlStr(Row["PersonLevelId"].ToString()) + "' AND ISNULL(IsDelete,0)=0";
            DataSet ds = GetPersonLevelSalaryTemplateItemList(out PageCount, out   Counts, StrCondition, 1, 200, "Sort", 0);
            string result = JSONHelper.FromDataTable(ds.Tables[0]);
            return result;
        }

        /// <summary>
        /// 获取人员级别规则表
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="StrCondition"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="SortField"></param>
        /// <param name="Sort"></param>
        /// <returns></returns>
        public DataSet GetPersonLevelSalaryTemplateItemList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // Pages over View_Tb_Pm_PersonLevelSalaryItem_Filter with Id as the @Id column;
            // callers supply a condition that starts with AND.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] _Param = {
									new SqlParameter("@FldName",SqlDbType.VarChar,255),
									new SqlParameter("@PageSize",SqlDbType.Int),
									new SqlParameter("@PageIndex",SqlDbType.Int),
									new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
									new SqlParameter("@Sort",SqlDbType.Int),
									new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
									new SqlParameter("@Id",SqlDbType.VarChar,50),
									new SqlParameter("@PageCount", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
									new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)};
            _Param[0].Value = "*";
            _Param[1].Value = PageSize;
            _Param[2].Value = PageIndex;
            _Param[3].Value = SortField;
            _Param[4].Value = Sort;
            _Param[5].Value = "SELECT * FROM View_Tb_Pm_PersonLevelSalaryItem_Filter WHERE 1=1 " + StrCondition;
            _Param[6].Value = "Id";
            //执行数据参照
            DataSet DataSet = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", _Param, "RetDataSet");
            //----------------返回值设置---------
            PageCount = Convert.ToInt32(_Param[7].Value);
            Counts = Convert.ToInt32(_Param[8].Value);
            return DataSet;
        }

        /// <summary>
        /// 获取人员级别表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPersonLevelList(DataRow Row)
        {
            int PageCount;
            int Counts;
            // The sort text converts Sort to int before ordering by code. A Sort value that is not
            // an integer string therefore makes SQL Server raise a conversion error.
            string StrCondition = " AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("Name") && !string.IsNullOrEmpty(Row["Name"].ToString()))
            {
                StrCondition += "and Name LIKE '%" + AppGlobal.CutSqlStr(Row["Name"].ToString()) + "%'";
            }
            DataSet ds = GetPersonLevelList(out PageCount, out   Counts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), " convert(int,Sort),code ", 0);
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// 获取人员级别表--按权限
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPersonLevelListByRole(DataRow Row)
        {
            int PageCount;
            int Counts;
            // Same as GetPersonLevelList, plus a restriction to levels linked through
            // Tb_Sys_RoleLevelPope to any of the logged-in user's roles.
            string StrCondition = " AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("Name") && !string.IsNullOrEmpty(Row["Name"].ToString()))
            {
                StrCondition += " and Name LIKE '%" + AppGlobal.CutSqlStr(Row["Name"].ToString()) + "%'";
            }
            // Bp.LoginRoles is inserted inside IN (...) as it stands, so it must already be valid
            // text for a SQL value list; an empty value would give IN () and the query would fail.
            StrCondition += " AND (Id IN(SELECT ClevelCode FROM Tb_Sys_RoleLevelPope WHERE RoleCode IN (" + Bp.LoginRoles + ")))";
            DataSet ds = GetPersonLevelList(out PageCount, out   Counts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), " convert(int,Sort),code ", 0);
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// 获取人员级别表
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="StrCondition"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="SortField"></param>
        /// <param name="Sort"></param>
        /// <returns></returns>
        public DataSet GetPersonLevelList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // Pages over Tb_Pm_PersonLevel with Id as the @Id column.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] _Param = {
									new SqlParameter("@FldName",SqlDbType.VarChar,255),
									new SqlParameter("@PageSize",SqlDbType.Int),
									new SqlParameter("@PageIndex",SqlDbType.Int),
									new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
									new SqlParameter("@Sort",SqlDbType.Int),
									new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
									new SqlParameter("@Id",SqlDbType.VarChar,50),
									new SqlParameter("@PageCount", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
									new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)};
            _Param[0].Value = "*";
            _Param[1].Value = PageSize;
            _Param[2].Value = PageIndex;
            _Param[3].Value = SortField;
            _Param[4].Value = Sort;
            _Param[5].Value = "SELECT * FROM Tb_Pm_PersonLevel WHERE 1=1 " + StrCondition;
            _Param[6].Value = "Id";
            //执行数据参照
            DataSet DataSet = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", _Param, "RetDataSet");
            //----------------返回值设置---------
            PageCount = Convert.ToInt32(_Param[7].Value);
            Counts = Convert.ToInt32(_Param[8].Value);
            return DataSet;
        }

        /// <summary>
        /// 获取工资整体调整数据--已经生成工资数据的
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetGzztbdJeList(DataRow Row)
        {
            int PageCount;
            int Counts;

            // Each pair gives a row column and a condition type (string, minint/maxint,
            // mindate/maxdate, stringIn). The pairs are handed to BaseFun.ConvertSearchSql, which
            // builds the starting condition from the row.
            string[,] _SearchField = 
			            {
                          { "DepName", "string" }, 
                          { "RoleName", "string" },
                          { "WorkSign", "string" },
                          { "PersonName", "string" },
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
                          { "UserSourceName", "stringIn" }
			            };
            string StrCondition = BaseFun.ConvertSearchSql(Row, _SearchField);


            // Only people with a non-empty salary template name are listed.
            StrCondition += " AND ISNULL(SalaryTemplateName,'')<>''   ";
           
            //查上月初起在职的人员
            DateTime nowDate = DateTime.Now;
            // The cut-off is the first day of last month, and AddMonths(-1) also rolls the year
            // back when run in January. The month is not zero-padded, so a March cut-off is
            // written as year-3-01.
            DateTime lastDate = nowDate.AddMonths(-1);
            string startDate = lastDate.Year.ToString() + "-" + lastDate.Month.ToString() + "-01";

            //在职的增加日期和离职日期的约束条件：避免离职的人员出现
            StrCondition += "  AND (ISNULL(EntryDate,'')<>''  OR  ISNULL(FormalDate,'')<>'')  ";
            // A person must have an EntryDate or a FormalDate. Someone who left on or after the
            // cut-off still appears, and an empty or NULL DimissionDate counts as still employed.
            StrCondition += " AND (ISNULL(DimissionDate,'')='' OR  DimissionDate >='" + startDate + "' ) "; 
            

            // Department and role permissions come from the login roles. A person with an empty or
            // NULL DepCode or RoleCode passes these checks, unlike in GetGzztbdList.
            StrCondition += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
            StrCondition += " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(RoleCode,'')='')";
            
            
            // Ordered by DepSort converted to int, then by WorkSign.
            DataSet ds = GetGzztbdJeList_Page(out PageCount, out   Counts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), " convert(int, DepSort) Asc ,WorkSign ", 0);
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// 获取工资整体调整分页数据
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="StrCondition"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="SortField"></param>
        /// <param name="Sort"></param>
        /// <returns></returns>
        public DataSet GetGzztbdJeList_Page(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {

            // Pages over View_Tb_Pm_SalaryTemplateItemValue_Filter_New with PersonId as the @Id
            // column.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] _Param = {
									new SqlParameter("@FldName",SqlDbType.VarChar,255),
									new SqlParameter("@PageSize",SqlDbType.Int),
									new SqlParameter("@PageIndex",SqlDbType.Int),
									new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
									new SqlParameter("@Sort",SqlDbType.Int),
									new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
									new SqlParameter("@Id",SqlDbType.VarChar,50),
									new SqlParameter("@PageCount", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
									new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)};
            _Param[0].Value = "*";
            _Param[1].Value = PageSize;
            _Param[2].Value = PageIndex;
            _Param[3].Value = SortField;
            _Param[4].Value = Sort;
            _Param[5].Value = "SELECT * FROM View_Tb_Pm_SalaryTemplateItemValue_Filter_New WHERE 1=1 " + StrCondition;
            _Param[6].Value = "PersonId";
            //执行数据参照
            DataSet DataSet = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", _Param, "RetDataSet");
            //----------------返回值设置---------
            PageCount = Convert.ToInt32(_Param[7].Value);
            Counts = Convert.ToInt32(_Param[8].Value);
            return DataSet;
        }

        /// <summary>
        /// 工资整体列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetGzztbdList(DataRow Row)
        {
            int PageCount;
            int Counts;

            // Similar search pairs to GetGzztbdJeList, but with Name instead of PersonName, no
            // DepName, and SalaryTemplateCode added as an in-list.
            string[,] _SearchField = 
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
                          { "SalaryTemplateCode", "stringIn" } 
			            };
            string StrCondition = BaseFun.ConvertSearchSql(Row, _SearchField);

            if (Row.Table.Columns.Contains("SortDepCode") && Row["SortDepCode"].ToString() != "")
            {
                // Each comma-separated code becomes a prefix match joined by OR, and the Substring
                // drops the trailing OR. For "01,02" the added text is AND ( SortDepCode like
                // '01%' OR SortDepCode like '02%' ).
                string[] depNamestrArr = Row["SortDepCode"].ToString().Split(',');
                StrCondition += " AND (";
                for (int i = 0; i < depNamestrArr.Length; i++)
                {
                    StrCondition = StrCondition + " SortDepCode like '" + AppGlobal.CutSqlStr(depNamestrArr[i]) + "%' OR";
                }
                StrCondition = StrCondition.Substring(0, StrCondition.Length - 2);
                StrCondition += ")";
            }
            // SearchCondition keeps only the user filters, so the lx branches below replace the
            // default date rules instead of adding to them.
            string SearchCondition = StrCondition;
           //三个月前月初起在职的人员
            DateTime nowDate =DateTime.Now;
            // The default window starts on the first day of the month three months back; the month
            // is not zero-padded.
            DateTime lastDate = nowDate.AddMonths(-3);
            string startDate =lastDate.Year.ToString()+"-"+lastDate.Month.ToString()+"-01";

            StrCondition += " AND  ISNULL(IsDelete,0)=0    ";
            // By default, the list shows undeleted people who are still employed or who left on or
            // after that cut-off.
            StrCondition += " AND (ISNULL(DimissionDate,'')='' OR  DimissionDate >='" + startDate + "'  ) ";

            // lx is read without a Contains check, so the column is required. Value 1 lists people
            // with an EffectDate on or after the cut-off, 2 only those who left on or after it,
            // and 3 those with no salary template; any other value keeps the default. At most one
            // branch runs.
            if (Row["lx"].ToString()== "1")
            {
                StrCondition = SearchCondition + " AND  ISNULL(IsDelete,0)=0 ";
                StrCondition += " AND  EffectDate >='" + startDate + "' ";
            }
            if (Row["lx"].ToString() == "2")
            {
                StrCondition = SearchCondition + " AND ISNULL(IsDelete,0)=0 ";
                StrCondition += " AND DimissionDate >='" + startDate + "' "; 
            }
            if (Row["lx"].ToString() == "3")
            {
                StrCondition = SearchCondition + " AND ISNULL(IsDelete,0)=0 ";
                StrCondition += " AND  ISNULL(SalaryTemplateName,'')='' ";
            }

            // Permission checks are added in every case. A NULL DepCode or RoleCode makes IN
            // evaluate to unknown, so such people are excluded here.
            StrCondition += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) )";
            StrCondition += " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + "))  )";

            // Ordered by SortDepCode, then by WorkSign.
            DataSet ds = GetPersonGzztList(out PageCount, out   Counts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "  SortDepCode Asc ,WorkSign ", 0);
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        /// <summary>
        /// 工资整体列表数据
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="StrCondition"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="SortField"></param>
        /// <param name="Sort"></param>
        /// <returns></returns>
        public DataSet GetPersonGzztList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {

            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] _Param = {
									new SqlParameter("@FldName",SqlDbType.VarChar,255),
									new SqlParameter("@PageSize",SqlDbType.Int),
									new SqlParameter("@PageIndex",SqlDbType.Int),
									new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
									new SqlParameter("@Sort",SqlDbType.Int),
									new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
									new SqlParameter("@Id",SqlDbType.VarChar,50),
									new SqlParameter("@PageCount", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
									new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)};
            _Param[0].Value = "*";
            _Param[1].Value = PageSize;
            _Param[2].Value = PageIndex;
            _Param[3].Value = SortField;
            _Param[4].Value = Sort;
            // Each row also gets a parentDepName column computed by
            // dbo.fun_tb_pm_parant_depnameNew from its SortDepCode. Id is the @Id column.
            _Param[5].Value = "SELECT dbo.fun_tb_pm_parant_depnameNew(SortDepCode) as parentDepName ,* FROM View_Tb_Pm_PersonGzztList_Filter WHERE 1=1 " + StrCondition;
            _Param[6].Value = "Id";
            //执行数据参照
            DataSet DataSet = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", _Param, "RetDataSet");
            //----------------返回值设置---------
            PageCount = Convert.ToInt32(_Param[7].Value);
            Counts = Convert.ToInt32(_Param[8].Value);
            return DataSet;
        }
        
        /// <summary>
        /// --判断公式是否正确
        /// </summary>
        /// <param name="Pid"></param>
        /// <param name="Formula"></param>
        /// <returns></returns>
        private string SalaryRuleCheck(string Pid, string Formula)
        {
            // Asks Proc_Pm_CheckFormulaIsRight to check a formula for the given Pid and returns
            // the Result column of its first row. Any exception, including an empty result table,
            // is caught and reported as the string "error". The method does not set
            // DbHelperSQL.ConnectionString itself.
            try
            {
                SqlParameter[] _Param = 
                {
                    new SqlParameter("@Pid",SqlDbType.VarChar,36),
                    new SqlParameter("@Formula",SqlDbType.VarChar,3000) 
                };
                _Param[0].Value = Pid;
                _Param[1].Value = Formula;

                DataTable myDt=new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Pm_CheckFormulaIsRight", _Param, "RetDataSet").Tables[0];

                string result = myDt.Rows[0]["Result"].ToString();
                return result;

            }
            catch
            {
                return "error";
            }
        }

        /// <summary>
        /// 将数值文本转换为SQL数值字面量
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSqlNumber(string value)
        {
            // NumberStyles.Number accepts surrounding white space, a leading or trailing sign,
            // thousands separators and a decimal point, but no exponent or currency symbol. The
            // decimal keeps its scale when printed, so "12.50" returns 12.50 and "-1,000" returns
            // -1000. A null value throws on Trim, and a value outside the decimal range throws
            // OverflowException.
            return decimal.Parse(value.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        #endregion


    }

}
