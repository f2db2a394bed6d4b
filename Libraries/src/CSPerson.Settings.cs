/*
 * Backs the people-management settings screens: paged lists, EasyUI tree and grid JSON, a holiday
 * calendar, and department-role authority links, all stored in SQL Server. Most paged readers
 * build a SELECT over a fixed or caller-named table or view, append a caller-supplied condition,
 * and pass that text to the Proc_System_TurnPage stored procedure. They then read the page count
 * and row total back from its two output parameters. The public methods that take a DataRow read
 * request fields from it, double any single quotes in text they splice into SQL, and return JSON
 * strings or status messages. Several methods first assign the static DbHelperSQL.ConnectionString
 * from the login connection string, a process-wide value, while their queries run through
 * DbHelperSQLP on PubConstant.PrivateConnectionString.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using ELBELIA.DBUtility;
using ELBELIA.Model.Pm;
using ELBELIA.Model.Sys;
using ELBELIA.BLL.Pm;
using BusinessRule;
using ICSharpCode.SharpZipLib.Zip;
using Dapper;
using ELBELIA.BLL.Sys;

namespace Libraries
{
    /// <summary>
    /// 人员类.
    /// </summary>
    public partial class CSPerson : PubInfo
    {

        #region 项目-分包-任务
        /// <summary>
        /// 获得分包数据.
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="StrCondition"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="SortField"></param>
        /// <param name="Sort"></param>
        /// <returns></returns>
        public DataSet GetAllocationList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // The query below runs through DbHelperSQLP on PubConstant.PrivateConnectionString,
            // not through this static value, so this assignment only changes the shared static
            // setting.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // The output parameters are read back by position 7 and 8, so adding or reordering
            // entries in this array would shift those reads onto the wrong values.
            SqlParameter[] PMSqlParam ={
                                            new SqlParameter("@FldName",SqlDbType.VarChar,255),
                                            new SqlParameter("@PageSize",SqlDbType.Int),
                                            new SqlParameter("@PageIndex", SqlDbType.Int),
                                            new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
                                            new SqlParameter("@Sort",SqlDbType.Int),
                                            new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
                                            new SqlParameter("@Id",SqlDbType.VarChar,50),
                                            new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                                            new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
                                        };
            PMSqlParam[0].Value = "*";
            PMSqlParam[1].Value = PageSize;
            PMSqlParam[2].Value = PageIndex;
            PMSqlParam[3].Value = SortField;
            PMSqlParam[4].Value = Sort;
            // StrCondition is appended as-is after "WHERE 1=1", so it must begin with AND or OR
            // and arrive already escaped; for example " AND DepCode='01'" yields "SELECT * FROM
            // View_Tb_Pm_Allocation_Filter WHERE 1=1  AND DepCode='01'".
            PMSqlParam[5].Value = "SELECT * FROM View_Tb_Pm_Allocation_Filter WHERE 1=1 " + StrCondition;
            // Names the key column the paging procedure uses; it must exist in the view above.
            PMSqlParam[6].Value = "Id";
            DataSet PMdsDataList = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", PMSqlParam, "RetDataSet");
            // The outputs hold values only after the procedure has run; if the procedure leaves
            // one NULL, Convert.ToInt32 on DBNull throws InvalidCastException.
            PageCount = Convert.ToInt32(PMSqlParam[7].Value);
            Counts = Convert.ToInt32(PMSqlParam[8].Value);
            return PMdsDataList;
        }

        /// <summary>
        /// 组织Tree.
        /// </summary>
        /// <returns></returns>
        private string GetRoleSetEasyUiTree()
        {
            Bll_Tb_Sys_Department Bapply = new Bll_Tb_Sys_Department();
            Tb_Sys_Department tb_Sys_Department = new Tb_Sys_Department();
            // Loads department rows with a single space as the filter argument; the result feeds
            // the tree builder directly.
            DataTable dtMenu = new VelneRo(new BasePage().LoginSQLConnStr).Person_Department_Post_FilterCount(" ");
            EasyUiTree StreeTree = new EasyUiTree();
            // Passes column names for node id (SortDepCode), label (DepName) and parent link
            // (PrentDepCode), plus a comma list of extra columns, DepCode and AllocationCount, to
            // carry on each node.
            string strSubRef = StreeTree.GetTreeJsonByTable(dtMenu, "SortDepCode", "DepName", "PrentDepCode", "", "DepCode,AllocationCount");
            return strSubRef;
        }
        #endregion

        #region  人员岗位工作-菜单-树组织

        /// <summary>
        /// Runs Proc_Pm_GetPersonRoleCode for one code and returns SortCode from the first row of
        /// the first table; an empty result makes Rows[0] throw IndexOutOfRangeException.
        /// </summary>
        private string GetPersonRoleCode(string Code)
        {
            SqlParameter[] param ={
                                    new SqlParameter("@Code",SqlDbType.VarChar,36),
                                  };
            param[0].Value = Code;
            string str = "";
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Pm_GetPersonRoleCode", param, "RetDataSet").Tables[0];
            str = dt.Rows[0]["SortCode"].ToString();


            return str;
        }


        /// <summary>
        /// Runs Proc_Pm_DelPersonRoleCode for the code; the DataSet it returns is discarded, and
        /// nothing is reported back to the caller.
        /// </summary>
        private void DelPersonRoleCode(string Code)
        {
            SqlParameter[] param ={
                                    new SqlParameter("@Code",SqlDbType.VarChar,36),
                                  };
            param[0].Value = Code;
            new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Pm_DelPersonRoleCode", param, "RetDataSet");


        }
        /// <summary>
        /// 组织Tree.
        /// </summary>
        /// <returns></returns>
        private string GetEasyUiTree()
        {
            Bll_Tb_Pm_PersonRole Bapply = new Bll_Tb_Pm_PersonRole();
            // A NULL IsDelete counts as not deleted; the ORDER BY clause travels inside the
            // condition text handed to GetList, so rows arrive sorted by Sort and then SortCode.
            DataTable dtMenu = Bapply.GetList("ISNULL(IsDelete,0)=0 Order by Sort,SortCode ").Tables[0];
            EasyUiTree StreeTree = new EasyUiTree();
            // Builds tree JSON with SortCode as node id, TypeName as label and SortParentCode as
            // parent, carrying Code on each node.
            string strSubRef = StreeTree.GetTreeJsonByTable(dtMenu, "SortCode", "TypeName", "SortParentCode", "", "Code");
            return strSubRef;
        }

        /// <summary>
        /// Filters the role tree by one department code or a comma list of them, matched as
        /// prefixes of SortDepCode.
        /// </summary>
        private string GetEasyUiTree(string depcode)
        {
            Bll_Tb_Pm_PersonRole Bapply = new Bll_Tb_Pm_PersonRole();
            string strwhere = "ISNULL(IsDelete,0)=0 ";
            // An empty depcode adds no department filter, so every non-deleted row is returned; a
            // null depcode passes this test and then throws at IndexOutOfRange calls below.
            if (depcode != "")
            {
                Tb_Sys_Department dep = new Tb_Sys_Department();
                // With a single code, the department model is looked up so that its stored
                // SortDepCode can be used as the prefix.
                if (depcode.IndexOf(',') < 0)
                {
                    Bll_Tb_Sys_Department Ddep = new Bll_Tb_Sys_Department();
                    dep = Ddep.GetModel(depcode);
                }
                // With a comma list, each code becomes a LIKE prefix joined by OR: "01,02" builds
                // " AND ( SortDepCode like '01%' OR SortDepCode like '02%' ) ".
                if (depcode.IndexOf(',') > -1)
                {
                    string[] depArr = depcode.Split(',');
                    string Strdep = " AND (";
                    for (int i = 0; i < depArr.Length; i++)
                    {
                        Strdep = Strdep + " SortDepCode like '" + depArr[i].Replace("'", "''") + "%' OR";
                    }
                    // Drops the trailing "OR" left by the loop, keeping the space before it.
                    Strdep = Strdep.Substring(0, Strdep.Length - 2);
                    Strdep = Strdep + ") ";
                    strwhere = strwhere + Strdep;
                }
                else
                {
                    // If no department model came back for the code, the raw code itself serves as
                    // the prefix; otherwise the department's trimmed SortDepCode does.
                    if (dep == null)
                    {
                        strwhere = strwhere + "   AND ISNULL(SortDepCode,'')  LIKE '" + depcode.Replace("'", "''") + "%' ";
                    }
                    else
                    {
                        strwhere = strwhere + "   AND ISNULL(SortDepCode,'')  LIKE '" + dep.SortDepCode.Trim() + "%' ";
                    }
                }
            }
            DbHelperSQLP DHelper = new DbHelperSQLP(PubConstant.PrivateConnectionString);

            // Rows come back ordered by SortCode, which the tree builder receives unchanged.
            DataTable dtMenu = DHelper.Query("SELECT * FROM View_View_Tb_Pm_Allocation_Filter where " + strwhere + " Order by SortCode ").Tables[0];
            EasyUiTree StreeTree = new EasyUiTree();
            // Uses the GetTreeJsonByTableChange variant, with RoleName as the label and RoleCode
            // carried on each node.
            string strSubRef = StreeTree.GetTreeJsonByTableChange(dtMenu, "SortCode", "RoleName", "SortParentCode", "", "RoleCode");
            return strSubRef;
        }

        #endregion

        #region [ GetMonthTemplateList  ]
        /// <summary>
        /// 获取节假日设置列表
        /// </summary>      
        /// <returns></returns>
        public string GetMonthTemplateList(DataRow Row)
        {
            string RestType = string.Empty;
            // DType is optional; without it RestType stays empty, which matches the rows
            // InsertMonthTemplate writes with an empty TemplatelTypeID.
            if (Row.Table.Columns.Contains("DType"))
            {
                RestType = Row["DType"].ToString();
            }

            DataTable dtmTemplate = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(string.Format(@"select * FROM tb_pm_Template WHERE TemplatelTypeID = '{0}' and State = 0", RestType.Replace("'", "''"))).Tables[0];
            string Year = "[";
            // Each active row (State 0) becomes one calendar event with id, title, start and
            // allDay true; the title adds the formatted ChangeDate only when that column is
            // non-empty.
            foreach (DataRow dr in dtmTemplate.Rows)
            {
                if (dr["ChangeDate"].ToString() != "")
                {
                    Year = Year + "{\"id\":\"" + dr["MonthTemplateID"].ToString() + "\",\"title\": \"已设置为节假日考勤读取时间:" + AppGlobal.StrDateToDate(dr["ChangeDate"].ToString()) + "\",\"start\":\"" + dr["TemplateDate"].ToString() + "\",\"allDay\": true},";
                }
                else
                {
                    Year = Year + "{\"id\":\"" + dr["MonthTemplateID"].ToString() + "\",\"title\": \"已设置为节假日\",\"start\":\"" + dr["TemplateDate"].ToString() + "\",\"allDay\": true},";
                }
            }
            if (Year != "[")//如果不为“[”则去掉最后一个逗号“,”
                Year = Year.Substring(0, Year.Length - 1);
            // Two rows give "[{...},{...}]"; no rows give "[]".
            Year = Year + "]";
            return Year;
        }

        /// <summary>
        /// 设置节假日
        /// </summary>      
        /// <returns></returns>
        public string InsertMonthTemplate(DataRow Row)
        {

            // Drops the time part so that both the duplicate check and the insert work on the date
            // at midnight; a missing or unparsable TemplateDate throws here.
            DateTime MonthTemplate = Convert.ToDateTime(Row["TemplateDate"]).Date;
            // The DateTime is written into the SQL text using the current culture's default
            // format, so SQL Server must be able to parse that form.
            DataTable dtmTemplate = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(string.Format(@"select day(TemplateDate) as Days,MONTH(TemplateDate) as Months FROM tb_pm_Template WHERE TemplateDate = '{0}' and State = 0", MonthTemplate)).Tables[0];
            // An active row already present for the date returns a message and inserts nothing,
            // keeping at most one active row per date through this path.
            if (dtmTemplate.Rows.Count > 0)
                return string.Format(@"{0}已设置为休假,请及时刷新界面!", MonthTemplate);


            // Writes a new id, the date, an empty type id, the current time, the login user as
            // InputOperID and State 0.
            string SQLStr = string.Format(@"insert into tb_pm_Template
                                            (MonthTemplateID, TemplateDate, TemplatelTypeID, InputTime, InputOperID, State)
                                            values
                                            (newid(), '{0}', '{1}', '{2}', '{3}', '{4}')", MonthTemplate, "", DateTime.Now, Bp.LoginUserCode, 0);
            int IResult = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(SQLStr);
            // ExecuteSql's return value is taken as the affected row count; one or more rows
            // counts as success.
            if (IResult >= 1) return "设置成功!";
            return "设置失败!";

        }

        /// <summary>
        /// Marks every active row for the date as State -1 with invalidation time and user rather
        /// than deleting it; because reads and the duplicate check filter on State 0, the date can
        /// be set again afterwards.
        /// </summary>
        public string UpdateMonthTemplateInvalid(DataRow Row)
        {

            DateTime MonthTemplate = Convert.ToDateTime(Row["TemplateDate"]).Date; ;
            string SQLStr = string.Format(@"update tb_pm_Template set
                                            State=-1,InvalidTime='{1}',InvalidOperID='{2}'
                                            where TemplateDate = '{0}' and State = 0", MonthTemplate, DateTime.Now, Bp.LoginUserCode);
            int IResult = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(SQLStr);
            // Zero rows updated, meaning no active row existed for the date, reports failure.
            if (IResult >= 1) return "设置成功!";
            return "设置失败!";

        }
        #endregion

        #region 系统设置
        /// <summary>
        /// Builds the dictionary grid: non-deleted entries excluding the '任务类别' type, with optional
        /// exact DType and substring Name filters.
        /// </summary>
        public string GetDictionaryList(DataRow Row)
        {
            int PageCount, Counts;
            string filter = " AND ISNULL(IsDelete,0)=0 AND Dtype <>'任务类别' ";
            // With DType "A" and Name "b", the filter ends " And DType='A' and Name LIKE '%b%'".
            if (Row.Table.Columns.Contains("DType") && !string.IsNullOrEmpty(Row["DType"].ToString()))
            {
                filter = filter + " And DType='" + Row["DType"].ToString().Replace("'", "''") + "'";
            }

            if (Row.Table.Columns.Contains("Name") && !string.IsNullOrEmpty(Row["Name"].ToString()))
            {
                filter = filter + " and Name LIKE '%" + Row["Name"].ToString().Replace("'", "''") + "%'";
            }

            // page and rows must be present and numeric, or Convert.ToInt32 throws; results are
            // sorted by the sort column with Sort value 0.
            DataSet ds = GetDictionaryList(out PageCount, out Counts, filter, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), " sort ", 0);
            // Converts the paged DataSet into EasyUI grid JSON.
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;

        }
        /// <summary>
        /// 字典
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="StrCondition"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="SortField"></param>
        /// <param name="Sort"></param>
        /// <returns></returns>
        public DataSet GetDictionaryList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] PMSqlParam ={
                                            new SqlParameter("@FldName",SqlDbType.VarChar,255),
                                            new SqlParameter("@PageSize",SqlDbType.Int),
                                            new SqlParameter("@PageIndex", SqlDbType.Int),
                                            new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
                                            new SqlParameter("@Sort",SqlDbType.Int),
                                            new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
                                            new SqlParameter("@Id",SqlDbType.VarChar,50),
                                            new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                                            new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
                                        };
            PMSqlParam[0].Value = "*";
            PMSqlParam[1].Value = PageSize;
            PMSqlParam[2].Value = PageIndex;
            PMSqlParam[3].Value = SortField;
            PMSqlParam[4].Value = Sort;
            // The same paging pattern as GetAllocationList, fixed to Tb_Pm_Dictionary;
            // StrCondition must begin with AND or OR.
            PMSqlParam[5].Value = "SELECT * FROM Tb_Pm_Dictionary WHERE 1=1 " + StrCondition;
            PMSqlParam[6].Value = "Id";
            DataSet PMdsDataList = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", PMSqlParam, "RetDataSet");
            PageCount = Convert.ToInt32(PMSqlParam[7].Value);
            Counts = Convert.ToInt32(PMSqlParam[8].Value);
            return PMdsDataList;
        }

        /// <summary>
        /// Pages any table or view named by the caller, returning all columns keyed by Id.
        /// </summary>
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string ViewName, string SortField, int Sort)
        {
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] PMSqlParam ={
                                            new SqlParameter("@FldName",SqlDbType.VarChar,255),
                                            new SqlParameter("@PageSize",SqlDbType.Int),
                                            new SqlParameter("@PageIndex", SqlDbType.Int),
                                            new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
                                            new SqlParameter("@Sort",SqlDbType.Int),
                                            new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
                                            new SqlParameter("@Id",SqlDbType.VarChar,50),
                                            new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                                            new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
                                        };
            PMSqlParam[0].Value = "*";
            PMSqlParam[1].Value = PageSize;
            PMSqlParam[2].Value = PageIndex;
            PMSqlParam[3].Value = SortField;
            PMSqlParam[4].Value = Sort;
            // ViewName is placed straight after FROM with no escaping, so it must be a plain
            // object name.
            PMSqlParam[5].Value = "SELECT * FROM " + ViewName + " WHERE 1=1 " + StrCondition;
            PMSqlParam[6].Value = "Id";
            DataSet PMdsDataList = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", PMSqlParam, "RetDataSet");
            PageCount = Convert.ToInt32(PMSqlParam[7].Value);
            Counts = Convert.ToInt32(PMSqlParam[8].Value);
            return PMdsDataList;
        }

        /// <summary>
        /// 查询工资数据
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="StrCondition"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="ViewName"></param>
        /// <param name="SortField"></param>
        /// <param name="Sort"></param>
        /// <returns></returns>
        public DataSet GetListSalary(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string ViewName, string SortField, int Sort)
        {
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] PMSqlParam ={
                                            new SqlParameter("@FldName",SqlDbType.VarChar,255),
                                            new SqlParameter("@PageSize",SqlDbType.Int),
                                            new SqlParameter("@PageIndex", SqlDbType.Int),
                                            new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
                                            new SqlParameter("@Sort",SqlDbType.Int),
                                            new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
                                            new SqlParameter("@Id",SqlDbType.VarChar,50),
                                            new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                                            new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
                                        };
            // The outer field list sent to the procedure is fixed to PersonId and Name.
            PMSqlParam[0].Value = " PersonId,Name ";
            PMSqlParam[1].Value = PageSize;
            PMSqlParam[2].Value = PageIndex;
            PMSqlParam[3].Value = SortField;
            PMSqlParam[4].Value = Sort;
            // SortField serves both as the inner SELECT column list and as the @FldSort value, so
            // the same text must work in both places.
            PMSqlParam[5].Value = "SELECT "+ SortField + " FROM View_Pm_SalaryData_Filter_NEW WHERE 1=1 " + StrCondition;
            PMSqlParam[6].Value = "PersonId";
            DataSet PMdsDataList = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", PMSqlParam, "RetDataSet");
            PageCount = Convert.ToInt32(PMSqlParam[7].Value);
            Counts = Convert.ToInt32(PMSqlParam[8].Value);
            return PMdsDataList;
        }


        /// <summary>
        /// Like GetListSalary but selects all view columns, with PersonId as the key.
        /// </summary>
        public DataSet GetListSalary2(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] PMSqlParam ={
                                            new SqlParameter("@FldName",SqlDbType.VarChar,255),
                                            new SqlParameter("@PageSize",SqlDbType.Int),
                                            new SqlParameter("@PageIndex", SqlDbType.Int),
                                            new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
                                            new SqlParameter("@Sort",SqlDbType.Int),
                                            new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
                                            new SqlParameter("@Id",SqlDbType.VarChar,50),
                                            new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                                            new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
                                        };
            PMSqlParam[0].Value = "*";
            PMSqlParam[1].Value = PageSize;
            PMSqlParam[2].Value = PageIndex;
            PMSqlParam[3].Value = SortField;
            PMSqlParam[4].Value = Sort;
            PMSqlParam[5].Value = "SELECT * FROM " + "View_Pm_SalaryData_Filter_NEW" + " WHERE 1=1 " + StrCondition;
            PMSqlParam[6].Value = "PersonId";
            DataSet PMdsDataList = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", PMSqlParam, "RetDataSet");
            PageCount = Convert.ToInt32(PMSqlParam[7].Value);
            Counts = Convert.ToInt32(PMSqlParam[8].Value);
            return PMdsDataList;
        }

        /// <summary>
        /// The fully general pager: the caller supplies the column list, source and key column.
        /// </summary>
        private DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string strFile, string SQLParaKey)
        {
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();


            SqlParameter[] PMSqlParam ={
                                            new SqlParameter("@FldName",SqlDbType.VarChar,255),
                                            new SqlParameter("@PageSize",SqlDbType.Int),
                                            new SqlParameter("@PageIndex", SqlDbType.Int),
                                            new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
                                            new SqlParameter("@Sort",SqlDbType.Int),
                                            new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
                                            new SqlParameter("@Id",SqlDbType.VarChar,50),
                                            new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                                            new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
                                        };
            PMSqlParam[0].Value = strFile;
            PMSqlParam[1].Value = PageSize;
            PMSqlParam[2].Value = PageIndex;
            PMSqlParam[3].Value = SortField;
            PMSqlParam[4].Value = Sort;
            // For example, strFile "Id,Name" and SQLView "Tb_Pm_Dictionary" give "SELECT Id,Name
            // FROM Tb_Pm_Dictionary WHERE 1=1 " followed by StrCondition.
            PMSqlParam[5].Value = "SELECT " + strFile + " FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            PMSqlParam[6].Value = SQLParaKey;
            DataSet PMdsDataList = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", PMSqlParam, "RetDataSet");
            PageCount = Convert.ToInt32(PMSqlParam[7].Value);
            Counts = Convert.ToInt32(PMSqlParam[8].Value);
            return PMdsDataList;
        }

        #endregion 系统设置

        #region 岗位权限设置

        /// <summary>
        /// 保存数据到视图Tb_Sys_DepartmentRolePope中
        /// 改表是用于给菜单找持有角色数据的。不是维护一个独立的关系表,Tb_Sys_DepartmentRolePope
        /// 如果有新的多对多关系表视图数据，需要调用这个程序,并连接菜单表视图
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SavePersonAuthority(DataRow Row)
        {
            // SelRoleMenuList is a comma list of "RoleCode_SortDepCode_Flag" entries;
            // "R01_0101_1,R02_0101_0" adds R01 and removes R02 for the department whose
            // SortDepCode is 0101.
            string SRoleMenu = Row["SelRoleMenuList"].ToString();
            if (SRoleMenu != "")
            {
                DataTable dtdep = null;
                string[] SplitRow = SRoleMenu.Split(new char[] { ',' });
                IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
                DynamicParameters ww = new DynamicParameters();
                ww = new DynamicParameters();
                ww.Add("@Where", " AND ISNULL(IsDelete,0)=0 ");
                // Loads all non-deleted departments once, to map each SortDepCode to its DepCode
                // inside the loop.
                var r = conn.ExecuteReader("Proc_View_Sys_Department_Filter_Id", ww, null, null, CommandType.StoredProcedure);
                // The reader is closed only after its contents have been copied into a DataSet.
                dtdep = r.ToDataSet().Tables[0];
                r.Close();
                try
                {
                    foreach (string SRow in SplitRow)
                    {
                        // An entry with fewer than three parts throws IndexOutOfRangeException on
                        // SRows[1] or SRows[2]; the catch turns that into the returned message.
                        string[] SRows = SRow.Split(new char[] { '_' });
                        if (dtdep != null)
                        {
                            // Quotes are doubled because DataTable.Select parses the filter as an
                            // expression with quoted string literals.
                            DataRow[] drcomcode = dtdep.Select(" SortDepCode='" + SRows[1].Replace("'", "''") + "'");
                            // Entries whose SortDepCode matches no department are skipped without
                            // notice.
                            if (drcomcode.Length != 0)
                            {
                                SRows[1] = drcomcode[0]["DepCode"].ToString();
                                // Flag "1" adds the department-role link through VelneRo; any
                                // other flag deletes it with a parameterized DELETE.
                                if (SRows[2].ToString() == "1")
                                {
                                    new VelneRo(Bp.LoginSQLConnStr).Sys_DepartmentRole_Add(SRows[1], SRows[0]);
                                }
                                else
                                {
                                    conn.Execute("DELETE FROM Tb_Sys_DepartmentRolePope WHERE Depcode = @DepCode AND RoleCode=@RoleCode ", new { DepCode = SRows[1], RoleCode = SRows[0] });
                                }
                            }
                        }
                    }


                }
                catch (Exception exp)
                {
                    // Processing stops at the first failure; entries already applied before it are
                    // not rolled back here.
                    return exp.Message.ToString();
                }

            }
            // The string "true" is returned both on success and when the list is empty.
            return "true";
        }
        /// <summary>
        /// 加载机构对应角色信息
        /// </summary>
        /// <returns></returns>
        public string BindPersonAuthority(DataRow Row)
        {
            string strWhere = " AND ISNULL(IsDelete,0)=0 ";
            // SelRoleCode is a comma list whose items hold a role code before an optional tab:
            // "R01\tAdmin,R02\tUser" builds SqlEx "R01,R02".
            string Scode = Row["SelRoleCode"].ToString();
            string SqlEx = "";
            if (Scode != "")
            {
                string[] ArrRole = Scode.Split(',');
                foreach (string item in ArrRole)
                {
                    string[] ite = item.Split('\t');
                    SqlEx = SqlEx + "," + AppGlobal.CutSqlStr(ite[0]);
                }
                // Drops the leading comma added by the loop.
                SqlEx = SqlEx.Substring(1);
            }
            // A DepCode shorter than four characters makes Substring(0, 4) throw
            // ArgumentOutOfRangeException.
            if (Row.Table.Columns.Contains("DepCode") && !string.IsNullOrEmpty(Row["DepCode"].ToString()) && Row["DepCode"].ToString().Trim() != "")
            {
                // Only the first four characters of DepCode are used as the SortDepCode prefix.
                strWhere = strWhere + " AND SortDepCode LIKE '" + AppGlobal.CutSqlStr(Row["DepCode"].ToString().Substring(0, 4)) + "%'";
            }

            // The procedure receives the condition fragment and the role code list and returns the
            // department-role table the tree is built from.
            DataTable SqlDtdep = BuildView(strWhere, SqlEx);
            //树
            EasyUiTree StreeTree = new EasyUiTree();
            string sortidsfield = "SortDepCode";
            // The role codes are passed to the tree builder as extra field names after
            // SortDepCode, for example "SortDepCode,R01,R02".
            if (SqlEx != "")
            {
                sortidsfield = sortidsfield + "," + SqlEx;
            }

            string strSubRef = StreeTree.GetTreeJsonByTable(SqlDtdep, "SortDepCode", "DepName", "ParentCode", "", sortidsfield);
            return strSubRef;
        }
        /// <summary>
        /// 生成机构角色视图
        /// </summary>
        /// <returns></returns>
        private DataTable BuildView(string strSQL, string RoleCode)
        {
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            // Both inputs are VarChar(3999); SqlParameter cuts input values that are longer than
            // the declared Size.
            SqlParameter[] PMSqlParam ={
                                            new SqlParameter("@SQLEx",SqlDbType.VarChar,3999),
                                            new SqlParameter("@RoleCode",SqlDbType.VarChar,3999)
            };
            PMSqlParam[0].Value = strSQL;
            PMSqlParam[1].Value = RoleCode;
            DataTable PMdsDataList = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Sys_DepartmentRolePope_BuildRoleView", PMSqlParam, "RetDataSet").Tables[0];
            return PMdsDataList;
        }
        #endregion 岗位权限设置
        #region 角色信息

        public string GetLoadRoleData(DataRow Row)
        {
            string where = "";
            // A missing SortDepCode column throws ArgumentException; a DBNull value gives "" from
            // ToString, so it falls through with no filter.
            if (Row["SortDepCode"] != null && Row["SortDepCode"].ToString() != "")
            {
                where = " AND (SORTDEPCODE LIKE '" + AppGlobal.CutSqlStr(Row["SortDepCode"].ToString()) + "%') ";
            }
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            // Returns every role when no prefix is given, or those whose SortDepCode starts with
            // it.
            DataTable dtrole = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(" SELECT * FROM VIEW_Tb_Sys_Role WHERE 1 =1 " + where).Tables[0];
            return JSONHelper.FromDataTable(dtrole);
        }
        #endregion
        #region  台帐 
        /// <summary>
        /// 获取门禁考勤系统数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ZKEcoCheckWorkSyncData(DataRow Row)
        {
            string StrFrom = "";
            string StrEnd = "";
            string StrName = "";
            System.Text.StringBuilder SBSQL = new System.Text.StringBuilder();
            if (Row.Table.Columns.Contains("DateBegin") && !string.IsNullOrEmpty(Row["DateBegin"].ToString()))
            {
                // The procedure receives the begin date with its dashes removed (yyyy-MM-dd
                // becomes yyyyMMdd); the filter instead compares the original text with SyncTime
                // rendered in CONVERT style 23, which is yyyy-mm-dd.
                StrFrom = Row["DateBegin"].ToString().Replace("-", "");
                SBSQL.Append(" and CONVERT(varchar(100), SyncTime, 23)>= '" + Row["DateBegin"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("DateEnd") && !string.IsNullOrEmpty(Row["DateEnd"].ToString()))
            {
                StrEnd = Row["DateEnd"].ToString().Replace("-", "");
                SBSQL.Append(" and CONVERT(varchar(100), SyncTime, 23)<= '" + Row["DateEnd"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("PersonName") && !string.IsNullOrEmpty(Row["PersonName"].ToString()))
            {
                StrName = Row["DateEnd"].ToString().Replace("-", "");
                // Name is matched as a prefix of the trimmed, quote-escaped PersonName.
                SBSQL.Append(" and Name like '" + Row["PersonName"].ToString().Trim().Replace("'", "''") + "%'");
            }

            //如果是主动读，那么触发存储过程更新数据
            if (Row.Table.Columns.Contains("Flag") && Row["Flag"].ToString() == "1")
            {
                // Flag "1" runs Proc_pm_SyncDataByZKEcoCheckWork before the read, so the page
                // below reflects the sync; its result table is not used.
                ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
                SqlParameter[] PMSqlParam ={
                                            new SqlParameter("@DateBegin",SqlDbType.VarChar,50),
                                            new SqlParameter("@DateEnd",SqlDbType.VarChar,50),
                                            new SqlParameter("@UserCode",SqlDbType.VarChar,50)
                                        };
                PMSqlParam[0].Value = StrFrom;
                PMSqlParam[1].Value = StrEnd;
                PMSqlParam[2].Value = bp.LoginUserCode;
                DataTable PRetDataSet = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_pm_SyncDataByZKEcoCheckWork", PMSqlParam, "RetDataSet").Tables[0];
            }

            // Pages Tb_pm_ZKEcoSyncData keyed by IID and sorted by ZKEcoPersonNumber then
            // SyncTime; the counts are written to the PageCount and Counts fields, not to locals,
            // and page and rows must be numeric.
            DataSet dsY = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, SBSQL.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ZKEcoPersonNumber,SyncTime", 0, "Tb_pm_ZKEcoSyncData", "IID");
            string JsonList = JSONHelper.ToEasyUiGrid(dsY);
            return JsonList;
        }
        #endregion

    }
}
