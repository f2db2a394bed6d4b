/*
 * Reads budget implementation, execution and plan data through stored procedures and turns each
 * result into a string for a grid or tree view; one method deletes an implementation record
 * instead. Each method takes filter values from the incoming DataRow and loads them into a
 * SqlParameter array. It then runs a named procedure through a new DbHelperSQLP built on
 * PubConstant.PrivateConnectionString and serializes the first result table with
 * EasyUiTree.GetStateTreeJsonByTable_Ex or JSONHelper. Several summary reports read their tree
 * column list from the procedure's second result set and append the first cell of a third set
 * after a "~" separator, so callers must split the result on that character. Several methods also
 * assign the static DbHelperSQL.ConnectionString from Bp.LoginSQLConnStr, which is state shared by
 * every user of that class.
 */
using BusinessRule;
using Dapper;
using ELBELIA.DBUtility;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using TWTools;
using DbHelperSQL = ELBELIA.DBUtility.DbHelperSQL;

namespace Libraries
{
    public partial class Budget : PubInfo
    {
        /// <summary>
        /// 删除预算实施
        /// </summary>
        /// <param name="ImplementID"></param>
        /// <returns></returns>
        public string DelBudgetImplementData(string ImplementID)
        {
            // Changes static state that any other DbHelperSQL user sees; the procedure below runs
            // through a separate DbHelperSQLP instance constructed with
            // PubConstant.PrivateConnectionString.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] dbParameter = new SqlParameter[]
			 {
			 	new SqlParameter("@ImplementID", SqlDbType.VarChar,50)};
            dbParameter[0].Value = ImplementID;

            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // The DataSet returned by RunProcedure is discarded, so only the procedure's effect on
            // the database matters here; a SQL error surfaces as an exception from this call
            // rather than as a different return value.
            helper.RunProcedure("Proc_Budget_DelBudgetImplementData",
                dbParameter, "RetDataSet");
            // The fixed "true" means only that no exception was thrown; it does not tell the
            // caller whether any row was actually removed.
            return "true";
        }

        /// <summary>
        /// 获取预算 预算实施，预算执行情况（执行情况查询、预算实施明细表）主数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetBudgetImplementMainData(DataRow Row)
        {
            // Used once, at the end, to turn the flat procedure rows into tree JSON.
            EasyUiTree easyUiTree = new EasyUiTree();
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] dbParameter = new SqlParameter[]
			 {
			 	new SqlParameter("@ImplementID", SqlDbType.VarChar,50),
                new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                new SqlParameter("@BudgetCompany", SqlDbType.VarChar,50),
                new SqlParameter("@BudgetMonth", SqlDbType.VarChar,50)          
			 };
            // The DataRow indexer throws ArgumentException when the row lacks one of these four
            // columns, so the caller's row must carry all of them; a DBNull cell becomes an empty
            // string through ToString.
            dbParameter[0].Value = Row["ImplementID"].ToString();
            dbParameter[1].Value = Row["BudgetYear"].ToString();
            dbParameter[2].Value = Row["BudgetCompany"].ToString();
            dbParameter[3].Value = Row["BudgetMonth"].ToString();

            // Only the first result table is read; if the procedure returns no result set at all,
            // Tables[0] throws.
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_GetBudgetImplementMainData",
                dbParameter, "RetDataSet").Tables[0];
            // Passes the table with the three column names BudgetProgram, BudgetProgramName and
            // ParentId, an empty string, a fixed comma list and "open". The list holds month 1Y to
            // 12Y, quarter 1Q to 4Q, half-year and full-year budget and complete pairs, plus
            // formula, level and update fields.
            string retStr = easyUiTree.GetStateTreeJsonByTable_Ex(dt, "BudgetProgram", "BudgetProgramName", "ParentId", "", "ID,BudgetCompany,BudgetYear,BudgetProgram,BudgetValue1Y,CompleteValue1Y,BudgetValue2Y,CompleteValue2Y,BudgetValue3Y,CompleteValue3Y,BudgetValue4Y,CompleteValue4Y,BudgetValue5Y,CompleteValue5Y,BudgetValue6Y,CompleteValue6Y,BudgetValue7Y,CompleteValue7Y,BudgetValue8Y,CompleteValue8Y,BudgetValue9Y,CompleteValue9Y,BudgetValue10Y,CompleteValue10Y,BudgetValue11Y,CompleteValue11Y,BudgetValue12Y,CompleteValue12Y,BudgetValue1Q,CompleteValule1Q,BudgetValue2Q,CompleteValule2Q,BudgetValue3Q,CompleteValule3Q,BudgetValue4Q,CompleteValule4Q,FirstHalfBudgetValue,FirstHalfCompleteValue,SecondHalfBudgetValue,SecondHalfCompleteValue,AllBudgetValue,AllCompleteValue,BudgetExecuteWay,CalculationFormula,LevelNum,SubjectType,IsUpdate,ParentId,BudgetProgramName", "open");
            return retStr;
        }
        /// <summary>
        /// 预算实施情况-情况简介数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetIntroducinBusinessData(DataRow Row)
        {
                    
                   // Assigns the same shared static connection string as the other methods, ahead
                   // of a call that uses its own DbHelperSQLP instance.
                   DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] dbParameter = new SqlParameter[]
			 {
			 	new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                new SqlParameter("@BudgetCompany", SqlDbType.VarChar,50),
                new SqlParameter("@BudgetMonth", SqlDbType.VarChar,50),
                  new SqlParameter("@ImplementBeginTime", SqlDbType.DateTime),
                  new SqlParameter("@ImplementEndTime", SqlDbType.DateTime)
		
			 };
            dbParameter[0].Value = Row["BudgetYear"].ToString();
            dbParameter[1].Value = Row["BudgetCompany"].ToString();
            dbParameter[2].Value = Row["BudgetMonth"].ToString();
            // The two DateTime parameters receive the cells' string form, and a DBNull cell turns
            // into an empty string at this point.
            dbParameter[3].Value = Row["ImplementBeginTime"].ToString();
            dbParameter[4].Value = Row["ImplementEndTime"].ToString();
            DataTable dt = new DbHelperSQLP(PubConstant.
                PrivateConnectionString).RunProcedure("Proc_Budget_BudgetImplementIntroducinBusinessData", dbParameter, "RetDataSet").Tables[0];

            // Returns the rows through JSONHelper.FromDataTable rather than EasyUiTree, because no
            // parent column is passed for this data.
            return JSONHelper.FromDataTable(dt);
        }
        /// <summary>
        /// 预算执行情况-预算汇总报表数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string BudgetSummaryReport(DataRow Row)
        {
            EasyUiTree easyUiTree = new EasyUiTree();
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] dbParameter = new SqlParameter[]
			 {
			 	new SqlParameter("@BudgetCompanyList", SqlDbType.VarChar,3999),
                new SqlParameter("@BudgetBeginDate", SqlDbType.VarChar,50),
                new SqlParameter("@BudgetEndDate", SqlDbType.VarChar,50),
                  new SqlParameter("@BudgetType", SqlDbType.VarChar,50),
                  new SqlParameter("@BudgetLevel", SqlDbType.VarChar,50)
		
			 };
            // BudgetCompanyCode fills a 3999-character parameter, which leaves room for several
            // company codes packed into one string.
            dbParameter[0].Value = Row["BudgetCompanyCode"].ToString();
            // The begin and end values are taken as year-month text, and appending "-01" turns
            // each into the first day of that month, so "YYYY-MM" becomes "YYYY-MM-01"; a value
            // that already holds a day would get a second suffix.
            dbParameter[1].Value = Row["BudgetDateBegin"].ToString() + "-01";
            dbParameter[2].Value = Row["BudgetDateEnd"].ToString() + "-01";
            dbParameter[3].Value = Row["BudgetType"].ToString();
            dbParameter[4].Value = Row["BudgetLevel"].ToString();
            // The code reads three result sets from this procedure: the tree rows, a single cell
            // holding extra column names, and a single cell appended after the separator.
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_BudgetSummaryReport", dbParameter, "RetDataSet");
            string retStr = "";
            // With fewer than three tables the method returns an empty string; with three tables,
            // an empty Tables[1] or Tables[2] makes Rows[0] throw.
            if (ds.Tables.Count > 2)
            {
                // The fixed columns BudgetCompanyID, 预算单位, ParentID, 预算单位合计 and 预算单位占比 are
                // followed by the comma list read from Tables[1], so the output columns follow
                // whatever the procedure reports. For example, a cell of "A,B" gives a list ending
                // in "预算单位占比,A,B".
                retStr = easyUiTree.GetStateTreeJsonByTable_Ex(ds.Tables[0], "BudgetCompanyID", "预算单位", "ParentID", "", "BudgetCompanyID,预算单位,ParentID,预算单位合计,预算单位占比," + ds.Tables[1].Rows[0][0].ToString(), "open");
                // Joins the tree JSON and the third set's first cell with "~", so the caller has
                // to split the result at that character to get both parts.
                retStr += "~" + ds.Tables[2].Rows[0][0].ToString();
            }
            return retStr;
        }
        /// <summary>
        /// 预算执行情况-预算执行进度报表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string BudgetImplementSummaryReport(DataRow Row)
        {
            EasyUiTree easyUiTree = new EasyUiTree();
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] dbParameter = new SqlParameter[]
			 {
			 	new SqlParameter("@BudgetCompanyList", SqlDbType.VarChar,3999),
                new SqlParameter("@BudgetBeginDate", SqlDbType.VarChar,50),
                new SqlParameter("@BudgetEndDate", SqlDbType.VarChar,50),
                  new SqlParameter("@BudgetType", SqlDbType.VarChar,50),
                  new SqlParameter("@BudgetLevel", SqlDbType.VarChar,50)
		
			 };
            // Takes the same row fields as BudgetSummaryReport, including the "-01" suffix on both
            // ends of the date range.
            dbParameter[0].Value = Row["BudgetCompanyCode"].ToString();
            dbParameter[1].Value = Row["BudgetDateBegin"].ToString() + "-01";
            dbParameter[2].Value = Row["BudgetDateEnd"].ToString() + "-01";
            dbParameter[3].Value = Row["BudgetType"].ToString();
            dbParameter[4].Value = Row["BudgetLevel"].ToString();
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_ImplementSummaryReport", dbParameter, "RetDataSet");
            string retStr = "";
            // Expects the same three result sets; with fewer tables the method returns an empty
            // string.
            if (ds.Tables.Count > 2)
            {
                // No fixed columns are prepended here, unlike BudgetSummaryReport: the whole
                // column list comes from the first cell of Tables[1].
                retStr = easyUiTree.GetStateTreeJsonByTable_Ex(ds.Tables[0], "BudgetCompanyID", "预算单位", "ParentID", "", ds.Tables[1].Rows[0][0].ToString(), "open");
                retStr += "~" + ds.Tables[2].Rows[0][0].ToString();
            }
            return retStr;
        }
        /// <summary>
        /// 预算计划明细表
        /// </summary>
        /// <param name="Rows"></param>
        /// <returns></returns>
        public string BudgetPlanDetailReport(DataRow Rows)
        {
            // A filter that is blank or absent from the row stays an empty string and is sent that
            // way, not as DBNull.
            string BudgetCompany = "";
            string BudgetProgram = "";

            StringBuilder strsql = new StringBuilder();
            // Without a BudgetYearBegin value the range starts at the current calendar year, and
            // without BudgetYearEnd it runs to 2099, so by default the current and all later years
            // are included.
            int BudgetYearBegin = DateTime.Now.Year;
            int BudgetYearEnd = 2099;


            //预算单位
            if (Rows.Table.Columns.Contains("BudgetCompany") && !string.IsNullOrEmpty(Rows["BudgetCompany"].ToString()))
            {
                BudgetCompany = Rows["BudgetCompany"].ToString().Trim();
            }

            //预算年份起
            if (Rows.Table.Columns.Contains("BudgetYearBegin") && !string.IsNullOrEmpty(Rows["BudgetYearBegin"].ToString()))
            {
                // The text is trimmed first, then Convert.ToInt32 throws FormatException for
                // anything that is not a whole number, such as "abc"; that exception is not caught
                // in this method.
                BudgetYearBegin = Convert.ToInt32(Rows["BudgetYearBegin"].ToString().Trim());
            }
            //预算年份止
            if (Rows.Table.Columns.Contains("BudgetYearEnd") && !string.IsNullOrEmpty(Rows["BudgetYearEnd"].ToString()))
            {
                BudgetYearEnd = Convert.ToInt32(Rows["BudgetYearEnd"].ToString().Trim());
            }
            //预算项目
            if (Rows.Table.Columns.Contains("BudgetProgram") && !string.IsNullOrEmpty(Rows["BudgetProgram"].ToString()))
            {
                BudgetProgram = Rows["BudgetProgram"].ToString().Trim();                
            }


           

            // Company and program are sent as VarChar(36), and the two years as Int values.
            SqlParameter[] dbParameter = new SqlParameter[]
			 {
			 	new SqlParameter("@BudgetCompany", SqlDbType.VarChar,36),
                 new SqlParameter("@BudgetYearBegin", SqlDbType.Int),
                 new SqlParameter("@BudgetYearEnd", SqlDbType.Int),
                  new SqlParameter("@BudgetProgram", SqlDbType.VarChar,36)
			 };
            dbParameter[0].Value = BudgetCompany;
            dbParameter[1].Value = BudgetYearBegin;
            dbParameter[2].Value = BudgetYearEnd;
            dbParameter[3].Value = BudgetProgram;
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_PlanDetailTempReport_Statistics", dbParameter, "RetDataSet");
            EasyUiTree easyUiTree = new EasyUiTree();
            string jsonStr = "";
             
            // Only the number of tables is checked, so an empty first table still goes through the
            // serializer and gives 0 after the separator.
            if (ds.Tables.Count > 0)
            {
                // str starts with a comma so it can be appended directly after the fixed list that
                // ends in BudgetValue2Y. It adds March and April each with their change and value
                // columns, then the month names May to December, then the change and value pairs
                // for months 5 to 12.
                string str = ",March,BudgetChane3Value,BudgetValue3Y,April,BudgetChane4Value,BudgetValue4Y,May,June,July,August,September,October,November,December";
                str += ",BudgetChane5Value,BudgetValue5Y,BudgetChane6Value,BudgetValue6Y,BudgetChane7Value,BudgetValue7Y,BudgetChane8Value,BudgetValue8Y,BudgetChane9Value,BudgetValue9Y,BudgetChane10Value,BudgetValue10Y,BudgetChane11Value,BudgetValue11Y,BudgetChane12Value,BudgetValue12Y";
                 
                jsonStr = easyUiTree.GetStateTreeJsonByTable_Ex(ds.Tables[0], "CsId", "BudgetProgramName", "ParentID", "", "CsId,ParentID,BudgetProgramName,BudgetYear,BudgetValueForYear,BudgetChaneValue,AllBudgetValue,January,BudgetChane1Value,BudgetValue1Y,February,BudgetChane2Value,BudgetValue2Y" + str, "open");
                // The number after the separator is the row count of the first table, for example
                // "~17" for 17 rows, and is not read from the procedure.
                jsonStr += "~" + ds.Tables[0].Rows.Count;
            }
            return jsonStr;
        }
        /// <summary>
        /// 预算实施明细表数据（Easyui TreeGrid json格式）
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string BudgetImplementDetailReport(DataRow Row)
        {
            EasyUiTree easyUiTree = new EasyUiTree();
            string retStr = "";
            // Each non-empty filter appends a clause starting with " and ", so the procedure
            // receives text to place after an existing condition; with no filters it receives an
            // empty string.
            StringBuilder strsql = new StringBuilder();
            if (Row.Table.Columns.Contains("BudgetCompanyCode") && !string.IsNullOrEmpty(Row["BudgetCompanyCode"].ToString()))
            {
                // The value goes through ToSqlUnicodeLiteral, so the clause holds a hex literal
                // cast to nvarchar in place of the raw text. For example, code "A" gives " and
                // BudgetCompany = CAST(0x4100 AS nvarchar(4000))".
                strsql.Append(" and BudgetCompany = " + ToSqlUnicodeLiteral(Row["BudgetCompanyCode"].ToString()));
            }
            if (Row.Table.Columns.Contains("BudgetYear") && !string.IsNullOrEmpty(Row["BudgetYear"].ToString()))
            {
                // The year is embedded the same way, as an nvarchar literal rather than as a
                // number.
                strsql.Append(" and BudgetYear = " + ToSqlUnicodeLiteral(Row["BudgetYear"].ToString()));
            }
            if (Row.Table.Columns.Contains("BudgetType") && !string.IsNullOrEmpty(Row["BudgetType"].ToString()))
            {
                // A BudgetType of "2" adds no clause, so every SubjectType is included; any other
                // non-empty value limits SubjectType to exactly that value.
                if (Row["BudgetType"].ToString() == "2")
                {
                    strsql.Append("");
                }
                else
                    strsql.Append(" and SubjectType = " + ToSqlUnicodeLiteral(Row["BudgetType"].ToString()));
            }                
            // @SqlWhere holds at most 5000 characters. Each input character becomes four hex
            // digits plus the CAST wrapper, so long filter values use up that space about four
            // times faster than their own length.
            SqlParameter[] dbParameter = new SqlParameter[]
			 {
                new SqlParameter("@SqlWhere", SqlDbType.VarChar,5000)
			 };
            dbParameter[0].Value = strsql.ToString();
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_Implement_DetailReport", dbParameter, "RetDataSet").Tables[0];
            // For each month 1Y to 12Y the column list names budget, complete, proportion and
            // balance columns, after the yearly All totals.
            retStr = easyUiTree.GetStateTreeJsonByTable_Ex(dt, "CsId", "SubjectName", "ParentId", "", "CsId,SubjectName,ParentId,BudgetProgram,BudgetCompany,BudgetYear,SubjectType,AllBudgetValue,AllCompleteValue,AllProportion,AllBalance,BudgetValue1Y,CompleteValue1Y,Proportion1Y,Balance1Y,BudgetValue2Y,CompleteValue2Y,Proportion2Y,Balance2Y,BudgetValue3Y,CompleteValue3Y,Proportion3Y,Balance3Y,BudgetValue4Y,CompleteValue4Y,Proportion4Y,Balance4Y,BudgetValue5Y,CompleteValue5Y,Proportion5Y,Balance5Y,BudgetValue6Y,CompleteValue6Y,Proportion6Y,Balance6Y,BudgetValue7Y,CompleteValue7Y,Proportion7Y,Balance7Y,BudgetValue8Y,CompleteValue8Y,Proportion8Y,Balance8Y,BudgetValue9Y,CompleteValue9Y,Proportion9Y,Balance9Y,BudgetValue10Y,CompleteValue10Y,Proportion10Y,Balance10Y,BudgetValue11Y,CompleteValue11Y,Proportion11Y,Balance11Y,BudgetValue12Y,CompleteValue12Y,Proportion12Y,Balance12Y", "open");
            return retStr;
        }

        /// <summary>
        /// Encodes the text as UTF-16 little-endian bytes (Encoding.Unicode), turns them into one
        /// hex string with BitConverter and removes the dashes, then wraps the result in a CAST to
        /// nvarchar(4000). For example, "Ab" gives bytes 41-00-62-00 and returns "CAST(0x41006200
        /// AS nvarchar(4000))". Null is treated as an empty string, and no quote character from the
        /// input reaches the output.
        /// </summary>
        private static string ToSqlUnicodeLiteral(string value)
        {
            byte[] bytes = Encoding.Unicode.GetBytes(value ?? "");
            // The CAST to nvarchar(4000) limits the decoded value to 4000 characters.
            return "CAST(0x" + BitConverter.ToString(bytes).Replace("-", "") + " AS nvarchar(4000))";
        }
        /// <summary>
        /// 预算执行情况-跨年度对比报表    数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string BudgetCrossYearCompareReport(DataRow Row)
        {
            EasyUiTree easyUiTree = new EasyUiTree();
            // Assigns the same shared static connection string before a call that goes through its
            // own DbHelperSQLP instance.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] dbParameter = new SqlParameter[]
			 {
			 	new SqlParameter("@BudgetCompany", SqlDbType.VarChar,100),
                new SqlParameter("@BudgetBeginYear", SqlDbType.VarChar,50),
                new SqlParameter("@BudgetEndYear", SqlDbType.VarChar,50),
                new SqlParameter("@BudgetType", SqlDbType.VarChar,50)
			 };
            // The company is a single 100-character value, and the begin and end years are passed
            // as plain text with no suffix, unlike the date-range reports above.
            dbParameter[0].Value = Row["BudgetCompany"].ToString();
            dbParameter[1].Value = Row["BudgetBeginYear"].ToString();
            dbParameter[2].Value = Row["BudgetEndYear"].ToString();
            dbParameter[3].Value = Row["BudgetType"].ToString();
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_CrossYearCompareReport",
                 dbParameter, "RetDataSet");
            string retStr = "";
            // Only two result sets are needed here: the tree rows and one cell with the column
            // list. No "~" part is appended, and fewer than two tables give an empty string.
            if (ds.Tables.Count > 1)
            {
                // The tree is built from the BudgetProgram, 预算科目 and ParentID column names, and
                // the columns come entirely from Tables[1]'s first cell.
                retStr = easyUiTree.GetStateTreeJsonByTable_Ex(ds.Tables[0], "BudgetProgram", "预算科目", "ParentID", "", ds.Tables[1].Rows[0][0].ToString(), "open");

            }
            return retStr;
        }

        /// <summary>
        /// 预算执行情况-预算执行差异报表 数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string Budget_DifferenceReport(DataRow Row)
        {
            EasyUiTree easyUiTree = new EasyUiTree();
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] dbParameter = new SqlParameter[]
			 {
			 	new SqlParameter("@BudgetCompanyList", SqlDbType.VarChar,3999),
                new SqlParameter("@BudgetBeginDate", SqlDbType.VarChar,50),
                new SqlParameter("@BudgetEndDate", SqlDbType.VarChar,50),
                  new SqlParameter("@BudgetType", SqlDbType.VarChar,50),
                  new SqlParameter("@BudgetLevel", SqlDbType.VarChar,50),
                  new SqlParameter("@BudgetProgramType", SqlDbType.VarChar,50)
		
			 };
            // Apart from the extra field below, the inputs match BudgetSummaryReport, including
            // the "-01" suffix on both dates.
            dbParameter[0].Value = Row["BudgetCompanyCode"].ToString();
            dbParameter[1].Value = Row["BudgetDateBegin"].ToString() + "-01";
            dbParameter[2].Value = Row["BudgetDateEnd"].ToString() + "-01";
            dbParameter[3].Value = Row["BudgetType"].ToString();
            dbParameter[4].Value = Row["BudgetLevel"].ToString();
            // The row field BudgetBusinessType feeds the parameter @BudgetProgramType, so the
            // incoming row must use the former name.
            dbParameter[5].Value = Row["BudgetBusinessType"].ToString();
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_DifferenceReport", dbParameter, "RetDataSet");
            string retStr = "";
            // Needs three result sets, like the other summary reports: tree rows, a column-list
            // cell and a trailing cell appended after "~".
            if (ds.Tables.Count > 2)
            {
                retStr = easyUiTree.GetStateTreeJsonByTable_Ex(ds.Tables[0], "BudgetCompanyID", "预算单位", "ParentID", "", ds.Tables[1].Rows[0][0].ToString(), "open");
                retStr += "~" + ds.Tables[2].Rows[0][0].ToString();
            }
            return retStr;
        }
         
        /// <summary>
        /// 预算计划总报表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string Budget_BudgetPlan_MainReport(DataRow Row)
        {
            // Any exception raised in the block, such as a failed Int conversion during the
            // procedure call, is swallowed and turns into an empty string. That is the same value
            // the method returns when no table comes back, so the caller cannot tell the two
            // apart.
            try
            {
                // A blank or missing input is passed to the procedure as an empty string, not as
                // DBNull, except BudgetLevel, which is passed as DBNull when blank.
                string BudgetCompany = "";//预算单位
                string BudgetYear = "";//指定年份
                string BudgetLevel = "";//预算级次
                string WayOfValueSelect = "";//取值方式

                #region 赋值

                //预算单位
                if (Row.Table.Columns.Contains("BudgetCompany") && Row["BudgetCompany"].ToString() != "")
                {
                    BudgetCompany = Row["BudgetCompany"].ToString();
                }

                //指定年份
                if (Row.Table.Columns.Contains("BudgetYear") && Row["BudgetYear"].ToString() != "")
                {
                    BudgetYear = Row["BudgetYear"].ToString();
                }

                //预算级次
                if (Row.Table.Columns.Contains("BudgetLevel") && Row["BudgetLevel"].ToString() != "")
                {
                    BudgetLevel = Row["BudgetLevel"].ToString();
                }

                //取值方式
                if (Row.Table.Columns.Contains("WayOfValueSelect") && Row["WayOfValueSelect"].ToString() != "")
                {
                    WayOfValueSelect = Row["WayOfValueSelect"].ToString();
                }

                #endregion

                //声明参数
                SqlParameter[] dbParameter = new SqlParameter[]
                     {
                         new SqlParameter("@BudgetCompany", SqlDbType.VarChar),
                         new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                         new SqlParameter("@BudgetLevel", SqlDbType.Int),
                         new SqlParameter("@WayOfValueSelect", SqlDbType.VarChar,100)
                     };

                #region Sql参数赋值
                // @BudgetCompany is declared without a size, so ADO.NET takes the length from the
                // value assigned here.
                dbParameter[0].Value = BudgetCompany;
                dbParameter[1].Value = BudgetYear;
                // BudgetLevel is handed to an Int parameter as a string, and the provider converts
                // it when the command runs. A non-numeric level fails at that point and ends in
                // the catch block below with an empty string.
                dbParameter[2].Value = BudgetLevel == "" ? (object)DBNull.Value : BudgetLevel;
                dbParameter[3].Value = WayOfValueSelect;
                #endregion

                //获取返回数据
                DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_BudgetPlan_MainReport",
                     dbParameter, "RetDataSet");

                if (ds.Tables.Count > 0)
                {
                    // Serializes the first table with JSONHelper.DataTableToEasyUiJson rather than
                    // through EasyUiTree.
                    return JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
                }
                else
                    return "";

            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 预算计划明细表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string Budget_BudgetPlan_DetailReport(DataRow Row)
        {
            try
            {
                // Only used when the procedure returns at least one table.
                EasyUiTree easyUiTree = new EasyUiTree();


                string BudgetCompany = "";//预算单位
                string BudgetYear = "";//指定年份
                string BudgetLevel = "";//预算级次
                // Program, template and auditing-state filters follow the same rule as company and
                // year: when blank or absent they are sent as empty strings.
                string BudgetProgram = "";//预算科目
                string BudgetTemplateCode = "";//预算模块
                string AuditingState = "";//审核状态

                #region 赋值

                //预算单位
                if (Row.Table.Columns.Contains("BudgetCompany") && Row["BudgetCompany"].ToString() != "")
                {
                    BudgetCompany = Row["BudgetCompany"].ToString();
                }

                //指定年份
                if (Row.Table.Columns.Contains("BudgetYear") && Row["BudgetYear"].ToString() != "")
                {
                    BudgetYear = Row["BudgetYear"].ToString();
                }

                //预算级次
                if (Row.Table.Columns.Contains("BudgetLevel") && Row["BudgetLevel"].ToString() != "")
                {
                    BudgetLevel = Row["BudgetLevel"].ToString();
                }

                //预算科目
                if (Row.Table.Columns.Contains("BudgetProgram") && Row["BudgetProgram"].ToString() != "")
                {
                    BudgetProgram = Row["BudgetProgram"].ToString();
                }

                //预算模块
                if (Row.Table.Columns.Contains("BudgetTemplateCode") && Row["BudgetTemplateCode"].ToString() != "")
                {
                    BudgetTemplateCode = Row["BudgetTemplateCode"].ToString();
                }

                //审核状态
                if (Row.Table.Columns.Contains("AuditingState") && Row["AuditingState"].ToString() != "")
                {
                    AuditingState = Row["AuditingState"].ToString();
                }



                #endregion

                //声明参数
                SqlParameter[] dbParameter = new SqlParameter[]
                     {
                         new SqlParameter("@BudgetCompany", SqlDbType.VarChar),
                         new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                         new SqlParameter("@BudgetLevel", SqlDbType.Int),
                         new SqlParameter("@BudgetProgram", SqlDbType.VarChar),
                         new SqlParameter("@BudgetTemplateCode", SqlDbType.VarChar),
                         new SqlParameter("@AuditingState", SqlDbType.VarChar,50)
                     };

                #region Sql参数赋值
                dbParameter[0].Value = BudgetCompany;
                dbParameter[1].Value = BudgetYear;
                // As in the main report, a blank level becomes DBNull, while a non-numeric level
                // fails on conversion and is caught below.
                dbParameter[2].Value = BudgetLevel == "" ? (object)DBNull.Value : BudgetLevel;
                dbParameter[3].Value = BudgetProgram;
                dbParameter[4].Value = BudgetTemplateCode;
                dbParameter[5].Value = AuditingState;
                #endregion

                //获取返回数据
                DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_BudgetPlan_DetailReport",
                     dbParameter, "RetDataSet");

                if (ds.Tables.Count > 0)
                {
                    // Passes "close" where every other tree call in this class passes "open". For
                    // each month 1Y to 12Y the column list carries value, change and final
                    // columns, after the yearly value, change and final totals.
                    string retStr = easyUiTree.GetStateTreeJsonByTable_Ex(ds.Tables[0], "BudgetProgram", "BudgetProgramName", "ParentId", "", "BudgetProgramName,BudgetProgram,LevelCode,Sort,ParentId,SubjectType,IsBottom,BudgetValueForYear,BudgetValueForChange,BudgetValueForFinal,BudgetValue1Y,BudgetChange1Y,BudgetFinal1Y,BudgetValue2Y,BudgetChange2Y,BudgetFinal2Y,BudgetValue3Y,BudgetChange3Y,BudgetFinal3Y,BudgetValue4Y,BudgetChange4Y,BudgetFinal4Y,BudgetValue5Y,BudgetChange5Y,BudgetFinal5Y,BudgetValue6Y,BudgetChange6Y,BudgetFinal6Y,BudgetValue7Y,BudgetChange7Y,BudgetFinal7Y,BudgetValue8Y,BudgetChange8Y,BudgetFinal8Y,BudgetValue9Y,BudgetChange9Y,BudgetFinal9Y,BudgetValue10Y,BudgetChange10Y,BudgetFinal10Y,BudgetValue11Y,BudgetChange11Y,BudgetFinal11Y,BudgetValue12Y,BudgetChange12Y,BudgetFinal12Y", "close");
                    return retStr;
                }
                else
                    return "";

            }
            catch
            {
                // Swallows any failure and returns the same empty string as the no-table case.
                return "";
            }
        }
        /// <summary>
        /// 预算收入总报表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string Budget_BudgetPlan_IncomeReport(DataRow Row)
        {
            // Follows the same steps as Budget_BudgetPlan_MainReport with the same four optional
            // fields; only the procedure name differs.
            try
            {
                string BudgetCompany = "";//预算单位
                string BudgetYear = "";//指定年份
                string BudgetLevel = "";//预算级次
                string WayOfValueSelect = "";//取值方式

                #region 赋值

                //预算单位
                if (Row.Table.Columns.Contains("BudgetCompany") && Row["BudgetCompany"].ToString() != "")
                {
                    BudgetCompany = Row["BudgetCompany"].ToString();
                }

                //指定年份
                if (Row.Table.Columns.Contains("BudgetYear") && Row["BudgetYear"].ToString() != "")
                {
                    BudgetYear = Row["BudgetYear"].ToString();
                }

                //预算级次
                if (Row.Table.Columns.Contains("BudgetLevel") && Row["BudgetLevel"].ToString() != "")
                {
                    BudgetLevel = Row["BudgetLevel"].ToString();
                }

                //取值方式
                if (Row.Table.Columns.Contains("WayOfValueSelect") && Row["WayOfValueSelect"].ToString() != "")
                {
                    WayOfValueSelect = Row["WayOfValueSelect"].ToString();
                }

                #endregion

                //声明参数
                SqlParameter[] dbParameter = new SqlParameter[]
                     {
                         new SqlParameter("@BudgetCompany", SqlDbType.VarChar),
                         new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                         new SqlParameter("@BudgetLevel", SqlDbType.Int),
                         new SqlParameter("@WayOfValueSelect", SqlDbType.VarChar,100)
                     };

                #region Sql参数赋值
                dbParameter[0].Value = BudgetCompany;
                dbParameter[1].Value = BudgetYear;
                // A blank level is sent as DBNull; a non-numeric one fails when the provider
                // converts it for the Int parameter.
                dbParameter[2].Value = BudgetLevel == "" ? (object)DBNull.Value : BudgetLevel;
                dbParameter[3].Value = WayOfValueSelect;
                #endregion

                //获取返回数据
                DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_BudgetPlan_IncomeReport",
                     dbParameter, "RetDataSet");

                if (ds.Tables.Count > 0)
                {
                    // The first table is serialized with DataTableToEasyUiJson; if there is no
                    // table, or any step throws, the method returns an empty string.
                    return JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
                }
                else
                    return "";

            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 预算支出总报表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string Budget_BudgetPlan_CostReport(DataRow Row)
        {
            // Uses the same input handling as the main and income reports, calling
            // Proc_Budget_BudgetPlan_CostReport instead.
            try
            {
                string BudgetCompany = "";//预算单位
                string BudgetYear = "";//指定年份
                string BudgetLevel = "";//预算级次
                string WayOfValueSelect = "";//取值方式

                #region 赋值

                //预算单位
                if (Row.Table.Columns.Contains("BudgetCompany") && Row["BudgetCompany"].ToString() != "")
                {
                    BudgetCompany = Row["BudgetCompany"].ToString();
                }

                //指定年份
                if (Row.Table.Columns.Contains("BudgetYear") && Row["BudgetYear"].ToString() != "")
                {
                    BudgetYear = Row["BudgetYear"].ToString();
                }

                //预算级次
                if (Row.Table.Columns.Contains("BudgetLevel") && Row["BudgetLevel"].ToString() != "")
                {
                    BudgetLevel = Row["BudgetLevel"].ToString();
                }

                //取值方式
                if (Row.Table.Columns.Contains("WayOfValueSelect") && Row["WayOfValueSelect"].ToString() != "")
                {
                    WayOfValueSelect = Row["WayOfValueSelect"].ToString();
                }

                #endregion

                //声明参数
                SqlParameter[] dbParameter = new SqlParameter[]
                     {
                         new SqlParameter("@BudgetCompany", SqlDbType.VarChar),
                         new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                         new SqlParameter("@BudgetLevel", SqlDbType.Int),
                         new SqlParameter("@WayOfValueSelect", SqlDbType.VarChar,100)
                     };

                #region Sql参数赋值
                dbParameter[0].Value = BudgetCompany;
                dbParameter[1].Value = BudgetYear;
                // As in the other plan reports, a blank level becomes DBNull, while any other
                // value must convert to an integer when the command runs.
                dbParameter[2].Value = BudgetLevel == "" ? (object)DBNull.Value : BudgetLevel;
                dbParameter[3].Value = WayOfValueSelect;
                #endregion

                //获取返回数据
                DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_BudgetPlan_CostReport",
                     dbParameter, "RetDataSet");

                if (ds.Tables.Count > 0)
                {
                    // Returns flat JSON for the first table; a missing table or any exception
                    // gives an empty string.
                    return JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
                }
                else
                    return "";

            }
            catch
            {
                return "";
            }
        }
    }
}
