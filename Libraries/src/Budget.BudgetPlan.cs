/*
 * Builds SQL filter strings and stored-procedure calls for annual budget planning and for arrears
 * recovery plans, and returns the results as JSON or as short status strings. The list methods
 * read optional filter columns from a DataRow, append AND clauses whose values are quoted through
 * EscapeSqlValue or ToSqlInList, and hand the clause to BaseGetData.GetList, which pages the rows
 * and writes PageCount and Counts. The other methods fill SqlParameter arrays from the row in a
 * fixed order and run named procedures or plain queries through DbHelperSQLP. The arrears methods
 * create, list, flag and soft-delete recovery plans. Creating a plan and listing its details both
 * set the shared ConnecStr field to a per-community connection, so the value a detail list uses
 * can depend on earlier calls.
 */
using ELBELIA.DBUtility;
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using ELBELIA.Model;
using Newtonsoft.Json;
namespace Libraries
{
    public partial class Budget : PubInfo
    {
        /// <summary>
        /// 转义拼接到SQL字符串常量中的值
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Null becomes an empty string, and each single quote is doubled so the value stays
            // inside one quoted SQL literal, e.g. O'Neil becomes O''Neil.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的值转换为SQL IN 列表中的字符串常量
        /// </summary>
        private static string ToSqlInList(string value)
        {
            // A null or empty input still gives one empty item, so the result is '' and the IN
            // list is never empty.
            string[] items = (value ?? "").Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                // Each item is trimmed of spaces and then of surrounding single quotes before it
                // is escaped and quoted. For example, " a,'b' " splits into " a" and "'b' ", which
                // become 'a' and 'b'.
                items[i] = "'" + EscapeSqlValue(items[i].Trim().Trim('\'')) + "'";
            }
            // Joining with commas gives a list such as 'a','b' with no trailing comma, ready to go
            // inside IN ( ).
            return string.Join(",", items);
        }

        #region 预算编制
        /// <summary>
        /// 年度预算编制列表
        /// </summary>
        public string GetBudgetPlanList(System.Data.DataRow Row)
        {
            // A filter is added only when its column exists and holds a non-empty value. Every
            // clause begins with AND, so the finished string is a chain of conditions with a
            // leading AND.
            StringBuilder strTemp = new StringBuilder();

            if (Row.Table.Columns.Contains("PlanNO") && !string.IsNullOrEmpty(Row["PlanNO"].ToString()))
            {
                // The % wildcards on both sides make this a substring match on the plan number.
                strTemp.Append(" AND PlanNO like '%" + EscapeSqlValue(Row["PlanNO"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("BudgetTableName") && !string.IsNullOrEmpty(Row["BudgetTableName"].ToString()))
            {
                strTemp.Append(" AND BudgetTableName like '%" + EscapeSqlValue(Row["BudgetTableName"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("BudgetCompanyCode") && !string.IsNullOrEmpty(Row["BudgetCompanyCode"].ToString()))
            {
                strTemp.Append(" and BudgetCompany='" + EscapeSqlValue(Row["BudgetCompanyCode"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("BudgetYear") && !string.IsNullOrEmpty(Row["BudgetYear"].ToString()))
            {
                strTemp.Append(" and BudgetYear = '" + EscapeSqlValue(Row["BudgetYear"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("CreateUser") && !string.IsNullOrEmpty(Row["CreateUser"].ToString()))
            {
                strTemp.Append(" and CreateUserName like '%" + EscapeSqlValue(Row["CreateUser"].ToString()) + "%'");
            }

            // The start and end dates go through AppGlobal.ChkStr and AppGlobal.StrToDate, and the
            // result's ToString() text is placed in quotes as the bound. Both bounds are
            // inclusive.
            if (Row.Table.Columns.Contains("CreateDate_Begin") && !string.IsNullOrEmpty(Row["CreateDate_Begin"].ToString()))//创建开始日期
            {
                strTemp.Append(" And CreateDate >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["CreateDate_Begin"].ToString())).ToString() + "' ");
            }
            if (Row.Table.Columns.Contains("CreateDate_End") && !string.IsNullOrEmpty(Row["CreateDate_End"].ToString()))//创建结束日期
            {
                strTemp.Append(" And CreateDate <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["CreateDate_End"].ToString())).ToString() + "' ");
            }
            // The value 全部 ("all") means no state filter, so it is skipped like an empty value.
            if (Row.Table.Columns.Contains("AuditingState") && !string.IsNullOrEmpty(Row["AuditingState"].ToString()) && Row["AuditingState"].ToString() != "全部")
            {
                strTemp.Append(" and AuditingState='" + EscapeSqlValue(Row["AuditingState"].ToString()) + "'");
            }
            // Limits rows to companies whose UnitId is granted to the login roles. Bp.LoginRoles
            // is inserted as it stands, so it must already be a comma-separated list that is valid
            // inside IN ( ).
            strTemp.Append(" AND BudgetCompany IN(SELECT UnitId FROM Tb_Budget_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + "))  ");
            // ISNULL treats a null isdelete as 0, so rows that were never flagged stay visible and
            // only soft-deleted rows drop out.
            strTemp.Append(" AND isnull(isdelete,0)=0 ");
            string tableName = "View_Budget_BudgetPlanList";
            // The page and rows columns are required. A missing column or a non-numeric value
            // throws before any query runs. Paging is ordered by CreateDate, with PlanID as the
            // key column.
            System.Data.DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strTemp.ToString(),
                Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                "CreateDate", 1, tableName, "PlanID");

            string getEasyUiGridInfo = JSONHelper.ToEasyUiGrid(ds);
            return getEasyUiGridInfo;
        }


        /// <summary>
        /// 年度预算编制详细明治
        /// </summary>
        public string GetBudgetPlanDetailList(System.Data.DataRow Row)
        {
            // Same pattern as the plan list, but on the detail view. It adds a filter on a list of
            // program codes and a range of months.
            StringBuilder strTemp = new StringBuilder();

            if (Row.Table.Columns.Contains("BudgetCompanyCode") && !string.IsNullOrEmpty(Row["BudgetCompanyCode"].ToString()))
            {
                strTemp.Append(" and BudgetCompany='" + EscapeSqlValue(Row["BudgetCompanyCode"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("BudgetYear") && !string.IsNullOrEmpty(Row["BudgetYear"].ToString()))
            {
                strTemp.Append(" and BudgetYear = '" + EscapeSqlValue(Row["BudgetYear"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("BudgetProgramCode") && !string.IsNullOrEmpty(Row["BudgetProgramCode"].ToString()))
            {
                // A comma-separated code list becomes a quoted IN list, e.g. "A01, A02" becomes
                // 'A01','A02'.
                strTemp.Append(" and BudgetProgram in (" + ToSqlInList(Row["BudgetProgramCode"].ToString()) + ")");
            }

            if (Row.Table.Columns.Contains("BudgetMonth_Begin") && !string.IsNullOrEmpty(Row["BudgetMonth_Begin"].ToString()))//预算开始月份
            {
                // Both sides are cast to int, so the months compare as numbers. As text, '10'
                // would sort before '9'. A bound that is not numeric makes the cast fail in SQL.
                strTemp.Append(" And cast(BudgetMonth as int) >= cast('" + AppGlobal.ChkStr(Row["BudgetMonth_Begin"].ToString()) + "' as int) ");
            }
            if (Row.Table.Columns.Contains("BudgetMonth_End") && !string.IsNullOrEmpty(Row["BudgetMonth_End"].ToString()))//结束月份
            {
                strTemp.Append(" And cast(BudgetMonth as int) <= cast('" + AppGlobal.ChkStr(Row["BudgetMonth_End"].ToString()) + "' as int) ");
            }
            if (Row.Table.Columns.Contains("AuditingState") && !string.IsNullOrEmpty(Row["AuditingState"].ToString()) && Row["AuditingState"].ToString() != "全部")
            {
                strTemp.Append(" and AuditingState='" + EscapeSqlValue(Row["AuditingState"].ToString()) + "'");
            }
            strTemp.Append(" AND BudgetCompany IN(SELECT UnitId FROM Tb_Budget_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + "))  ");
            strTemp.Append(" AND isnull(isdelete,0)=0 ");
            string tableName = "View_Budget_BudgetPlanDetailList";
            // The sort expression orders rows by program code and then by numeric month, so month
            // 2 comes before month 10 within each program.
            System.Data.DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strTemp.ToString(),
                Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                "BudgetProgram,cast(BudgetMonth as int)", 0, tableName, "PlanDetailID");
            string getEasyUiGridInfo = JSONHelper.ToEasyUiGrid(ds);
            return getEasyUiGridInfo;
        }

        /// <summary>
        /// 年度预算编制前 确认当前组织是否进行过年度预算编制
        /// </summary>
        /// <returns></returns>
        public string ValidateIsBudgetYet(System.Data.DataRow Row)
        {
            // BudgetYear and BudgetCompanyCode are required columns. The procedure runs on the
            // private connection, and only the first cell of its first table is read.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] param ={
                new SqlParameter("@Year", SqlDbType.VarChar,50),
                new SqlParameter("@BudgetUnit", SqlDbType.VarChar,50)
            };
            param[0].Value = Row["BudgetYear"].ToString();
            param[1].Value = Row["BudgetCompanyCode"].ToString();
            System.Data.DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_ValidateIsBudgetYet", param, "RetDataSet").Tables[0];
            // Returns "true" only when that cell's text is exactly "0". Any other value gives
            // "false". If the first table has no rows, Rows[0] throws.
            if (dt.Rows[0][0].ToString() == "0")
            {
                return "true";
            }
            else
            {
                return "false";
            }
        }

        /// <summary>
        /// 是否含有子单位
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string IsSubordinateUnit(System.Data.DataRow Row)
        {
            StringBuilder strTemp = new StringBuilder();
            // Counts the non-deleted cost units whose ParentId equals the given company, aliased
            // as ff.
            strTemp.Append("select count(*) as ff from dbo.Tb_CM_CostUnit t where t.ParentId='" + EscapeSqlValue(Row["BudgetCompany"].ToString()) + "' and isnull(t.isdelete,0)=0 ");
            System.Data.DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strTemp.ToString());
            // If there is no table or no row, the method falls through to "false". A count of "0"
            // also gives "false", and any other count gives "true".
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["ff"].ToString() == "0")
                    {
                        return "false";
                    }
                    else
                    {
                        return "true";
                    }
                }
            }
            return "false";
        }
        /// <summary>
        /// 获取预算编制目录树
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetBudgetPlanMainData(System.Data.DataRow Row)
        {
            EasyUiTree ztree = new EasyUiTree();
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            // The six parameters must stay in this order because they are filled by index below.
            // Flag is read as text and assigned to an Int parameter, so it must hold a whole
            // number.
            SqlParameter[] param ={
                new SqlParameter("@PlanID", SqlDbType.VarChar,50),
                new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                new SqlParameter("@BudgetCompany", SqlDbType.VarChar,50),
                new SqlParameter("@BudgetTemplate", SqlDbType.VarChar,50),
                 new SqlParameter("@Flag", SqlDbType.Int),//增加一个标示用来标示是读取哪个表的数  0：预算编制  1:预算调整
                  new SqlParameter("@BudgetUnit", SqlDbType.VarChar,50)
            };
            param[0].Value = Row["PlanID"].ToString();
            param[1].Value = Row["BudgetYear"].ToString();
            param[2].Value = Row["BudgetCompany"].ToString();
            param[3].Value = Row["BudgetTemplate"].ToString();
            param[4].Value = Row["Flag"].ToString();
            param[5].Value = Row["BudgetUnit"].ToString();
            System.Data.DataTable dtAll = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_GetBudgetPlanMainData", param, "RetDataSet").Tables[0];
            // Hands the procedure's first table to the tree builder, keyed on BudgetProgram with
            // BudgetProgramName and ParentId. The column list carries last year's values, the
            // yearly value, the twelve monthly columns 1Y to 12Y and formula details into each
            // node, and "open" is passed as the state.
            string DataStr = ztree.GetStateTreeJsonByTable_Ex(dtAll, "BudgetProgram", "BudgetProgramName", "ParentId", "", "BudgetProgram,BudgetProgramName,ParentId,LastYearBudgetValue,LastYearCompleteValue,BudgetValueForYear,1Y,2Y,3Y,4Y,5Y,6Y,7Y,8Y,9Y,10Y,11Y,12Y,LevelNum,SubjectType,BudgetPlanWay,CalculationFormula", "open");
            return DataStr;
        }


        /// <summary>
        /// 去年的预算引用
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string CitingLastYear(System.Data.DataRow Row)
        {
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] param ={
                new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),//编制年份
            new SqlParameter("@BudgetCompany", SqlDbType.VarChar,50),//编制单位Code
            new SqlParameter("@BudgetUnitName", SqlDbType.VarChar,50)//编制单位Name
            };
            param[0].Value = Row["BudgetYear"].ToString();
            param[1].Value = Row["BudgetCompany"].ToString();
            param[2].Value = Row["BudgetUnitName"].ToString();
            // Only the first result table is used. It is serialized with FromDataTableJson, a
            // different helper from the FromDataTable used elsewhere in this class.
            System.Data.DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_CitingLastYear", param, "RetDataSet");
            string strJson = JSONHelper.FromDataTableJson(ds.Tables[0]);

            return strJson;


        }

        /// <summary>
        /// 支出预算  明细数据显示
        /// </summary>
        /// <returns></returns>
        public string BudgetDetailCitingExpenditurePlan(System.Data.DataRow Row)
        {
            StringBuilder strTemp = new StringBuilder();
            strTemp.Append(" select t.*from dbo.Tb_Plan_PlanListDetail t where 1=1  ");

            // If the DetailIDList column is missing or empty, the query gets 1=0 and returns no
            // rows instead of every detail row.
            if (Row.Table.Columns.Contains("DetailIDList"))
            {
                if (string.IsNullOrEmpty(Row["DetailIDList"].ToString()))
                {
                    strTemp.Append(" AND 1=0 ");
                }
                else
                {
                    string strIDList = Row["DetailIDList"].ToString();
                    // With several IDs, each one is escaped and quoted and the trailing comma is
                    // cut off, so "a,b" becomes 'a','b'. Unlike ToSqlInList, the items are not
                    // trimmed, so "a, b" keeps the space in ' b'.
                    if (strIDList.Contains(","))
                    {
                        string[] idlist = strIDList.Split(',');
                        strIDList = "";
                        for (int i = 0; i < idlist.Length; i++)
                        {
                            strIDList += "'" + EscapeSqlValue(idlist[i]) + "',";
                        }
                        if (strIDList.Length > 0)
                        {
                            strIDList = strIDList.Substring(0, strIDList.Length - 1);
                        }
                    }
                    else
                    {
                        // A single ID without a comma is quoted on its own, e.g. x becomes 'x'.
                        strIDList = "'" + EscapeSqlValue(strIDList) + "'";
                    }
                    strTemp.AppendFormat(" AND t.DetailId in ({0})", strIDList);

                }
            }
            else
            {
                strTemp.Append(" AND 1=0 ");
            }
            // Rows come back in the order they were added, oldest first.
            strTemp.Append(" order by  AddTime asc ");
            System.Data.DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strTemp.ToString());
            string strJson = JSONHelper.FromDataTable(ds.Tables[0]);

            return strJson;
        }

        /// <summary>
        /// 收入预算 明细数据显示
        /// </summary>
        /// <returns></returns>
        public string BudgetDetailCitingIncomePlan(System.Data.DataRow Row)
        {

            StringBuilder strTemp = new StringBuilder();
            // For one year and one cost unit, sums the twelve monthly plan values, with and
            // without tax, for each BudgetProgram. ISNULL turns missing amounts into 0.00 before
            // they are summed. Year and company are escaped before they fill the {0} and {1}
            // placeholders.
            strTemp.AppendFormat(@" SELECT BudgetProgram,
                                   SUM (ISNULL (PlanValue1Y, 0.00)) AS PlanValue1Y,
                                   SUM (ISNULL (PlanValue1YWithOutTax, 0.00)) AS PlanValue1YWithOutTax,
                                   SUM (ISNULL (PlanValue2Y, 0.00)) AS PlanValue2Y,
                                   SUM (ISNULL (PlanValue2YWithOutTax, 0.00)) AS PlanValue2YWithOutTax,
                                   SUM (ISNULL (PlanValue3Y, 0.00)) AS PlanValue3Y,
                                   SUM (ISNULL (PlanValue3YWithOutTax, 0.00)) AS PlanValue3YWithOutTax,
                                   SUM (ISNULL (PlanValue4Y, 0.00)) AS PlanValue4Y,
                                   SUM (ISNULL (PlanValue4YWithOutTax, 0.00)) AS PlanValue4YWithOutTax,
                                   SUM (ISNULL (PlanValue5Y, 0.00)) AS PlanValue5Y,
                                   SUM (ISNULL (PlanValue5YWithOutTax, 0.00)) AS PlanValue5YWithOutTax,
                                   SUM (ISNULL (PlanValue6Y, 0.00)) AS PlanValue6Y,
                                   SUM (ISNULL (PlanValue6YWithOutTax, 0.00)) AS PlanValue6YWithOutTax,
                                   SUM (ISNULL (PlanValue7Y, 0.00)) AS PlanValue7Y,
                                   SUM (ISNULL (PlanValue7YWithOutTax, 0.00)) AS PlanValue7YWithOutTax,
                                   SUM (ISNULL (PlanValue8Y, 0.00)) AS PlanValue8Y,
                                   SUM (ISNULL (PlanValue8YWithOutTax, 0.00)) AS PlanValue8YWithOutTax,
                                   SUM (ISNULL (PlanValue9Y, 0.00)) AS PlanValue9Y,
                                   SUM (ISNULL (PlanValue9YWithOutTax, 0.00)) AS PlanValue9YWithOutTax,
                                   SUM (ISNULL (PlanValue10Y, 0.00)) AS PlanValue10Y,
                                   SUM (ISNULL (PlanValue10YWithOutTax, 0.00)) AS PlanValue10YWithOutTax,
                                   SUM (ISNULL (PlanValue11Y, 0.00)) AS PlanValue11Y,
                                   SUM (ISNULL (PlanValue11YWithOutTax, 0.00)) AS PlanValue11YWithOutTax,
                                   SUM (ISNULL (PlanValue12Y, 0.00)) AS PlanValue12Y,
                                   SUM (ISNULL (PlanValue12YWithOutTax, 0.00)) AS PlanValue12YWithOutTax
                            FROM dbo.Tb_Budget_TotalIncomePlan t
                                 LEFT JOIN dbo.Tb_Budget_TotalIncomePlanDetail tp
                                    ON t.ID = tp.TotalIncomeID
                                 LEFT JOIN dbo.Tb_CM_CostUnitToComm ctc ON t.CommID = ctc.CommId
                            WHERE     ISNULL (t.IsDelete, 0) = 0
                                  AND isnull (ctc.IsDelete, 0) = 0
                                  AND t.TotalBudgetPlanYear = '{0}'
                                  AND CostId = '{1}'
                            GROUP BY BudgetProgram ", EscapeSqlValue(Row["BudgetYear"].ToString()), EscapeSqlValue(Row["BudgetCompanyCode"].ToString()));
            System.Data.DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strTemp.ToString());
            string strJson = JSONHelper.FromDataTable(ds.Tables[0]);
            // The control state defaults to "0". It stays "0" when the control table is empty or
            // its query throws, because the catch ignores the error.
            string BudgetTreeCount = "0";
            try
            {
                string sql = " select ISNULL(BudgetState,0) as BudgetState from dbo.Tb_Budget_ControlModel  ";
                System.Data.DataTable dtBudgetTree = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql).Tables[0];
                if (dtBudgetTree.Rows.Count > 0)
                {
                    BudgetTreeCount = dtBudgetTree.Rows[0]["BudgetState"].ToString();
                }
            }
            catch (Exception) { }
            // The caller gets the JSON, then "$", then the state. It must split on the last "$" to
            // separate them.
            return strJson + "$" + BudgetTreeCount;
        }

        /// <summary>
        /// 在重新填报 导入明细之前删除所有 这个计划填报明细中的数据
        /// </summary>
        /// <param name="PlanID"></param>
        /// <returns></returns>
        public string DelBudgetPlanDetailAndTempData(string PlanID)
        {
            // The procedure runs on the private connection with the plan ID as its only parameter.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] param ={
                                   new SqlParameter("@PlanID", SqlDbType.VarChar,50)
                      };
            param[0].Value = PlanID;
            // The procedure's result is not read. The method returns "true" whenever no exception
            // is thrown, and exceptions reach the caller.
            new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proce_Budget_DelBudgetPlanDetailAndTempData", param, "RetDataSet");
            return "true";
        }

        /// <summary>
        /// 在生成计划汇总后  检查各填报单位的计划是否完成填报的数据
        /// </summary>
        /// <param name="mBudgetCompany"></param>
        /// <param name="mBudgetYear"></param>
        /// <returns></returns>
        public string Budget_UpdateImplementData(string mBudgetCompany, string mBudgetYear)
        {
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] param ={
                                   new SqlParameter("@BudgetCompany", SqlDbType.VarChar,50),
                                   new SqlParameter("@BudgetYear", SqlDbType.VarChar,50)
                      };
            param[0].Value = mBudgetCompany;
            param[1].Value = mBudgetYear;
            // As with the delete above, the result set is ignored. The method returns "true"
            // unless the procedure throws.
            new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_UpdateImplementData", param, "RetDataSet");
            return "true";
        }



        /// <summary>
        /// 获取预算编制详细数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetBudgetPlanDetailData(System.Data.DataRow Row)
        {
            StringBuilder strTemp = new StringBuilder();
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] param ={
                new SqlParameter("@PlanID", SqlDbType.VarChar,50),
                new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                new SqlParameter("@BudgetCompany", SqlDbType.VarChar,50),
                new SqlParameter("@BudgetTemplate", SqlDbType.VarChar,50),
                 new SqlParameter("@Flag", SqlDbType.Int),//增加一个标示用来标示是读取哪个表的数  0：预算编制  1:预算调整
                 new SqlParameter("@BudgetUnit", SqlDbType.VarChar,50)
            };
            param[0].Value = Row["PlanID"].ToString();
            param[1].Value = Row["BudgetYear"].ToString();
            param[2].Value = Row["BudgetCompany"].ToString();
            param[3].Value = Row["BudgetTemplate"].ToString();
            param[4].Value = Row["Flag"].ToString();
            param[5].Value = Row["BudgetUnit"].ToString();
            // Takes the same six parameters, in the same order, as the main tree data call.
            System.Data.DataSet dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_GetBudgetPlanDetailData", param, "RetDataSet");
            string Data = "";
            // The procedure must return at least two tables. Table 1 becomes JSON, and the first
            // cell of table 0 is appended after "~". With fewer tables the result is an empty
            // string. If table 0 has no rows, Rows[0][0] throws.
            if (dt.Tables.Count > 1)
            {
                Data = JSONHelper.FromDataTable(dt.Tables[1]);
                Data = Data + "~" + dt.Tables[0].Rows[0][0].ToString();
            }
            return Data;
        }
        #endregion




        #region 收入管理 -- 欠费回收计划
        /// <summary>
        /// 收入管理- 欠费回收 -- 欠费计划     列表
        /// </summary>
        private string IncomeManage_GetArrearsList(System.Data.DataRow dr)
        {
            // Help.GetSqlParamSplicing builds the conditions from the row's CommID and
            // BudgetPlanYear columns with "=". The soft-delete filter is then appended.
            string strWhere = Help.GetSqlParamSplicing(dr, new string[,] { { "CommID", "=" }, { "BudgetPlanYear", "=" } });
            strWhere += "  AND ISNULL(IsDelete,0)=0 ";

            // Sorts by community and then by the plan year converted to int, keyed on IID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere,
                 Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,Convert(int,BudgetPlanYear)", 1,
                 "View_Tb_Budget_ArrearsRecoveryPlanFilter", "IID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 收入管理 - 欠费回收计划 - 计划列表 - 删除欠费计划
        /// </summary>
        /// <returns></returns>
        private string IncomeManage_DelArrears(System.Data.DataRow dr)
        {
            try
            {
                // The comma-separated IDs become a quoted IN list, which is reused for all four
                // statements.
                string idList = ToSqlInList(dr["idList"].ToString());

                // One batch soft-deletes the plan rows that are not yet deleted and records the
                // user and time. It then hard-deletes the detail, sum-detail and clear-up-rate
                // rows for the same IDs. The child deletes have no IsDelete condition, so they
                // also remove children of plans that were already deleted.
                string sql = " UPDATE Tb_Budget_ArrearsRecoveryPlan SET IsDelete=1,DelUserCode='" + EscapeSqlValue(Bp.LoginUserCode) + "',DelTime=GETDATE() " +
                   " WHERE ISNULL(IsDelete,0)=0 AND IID in (" + idList + ");" +
                   "DELETE Tb_Budget_ArrearsRecoveryPlanDetail WHERE ArrearsRecoveryPlanID in (" + idList + ");" +
                   "DELETE Tb_Budget_ArrearsRecoveryPlanSumDetail WHERE ArrearsRecoveryPlanID in (" + idList + ");" +
                    "DELETE Tb_Budget_ArrearsRecoveryPlanClearUpRateSetting WHERE ArrearsRecoveryPlanID in (" + idList + ");"
                    ;
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            }
            catch (Exception ex)
            {
                // On failure the exception message is returned in place of "true". The caller must
                // treat any other text as an error.
                return ex.Message.ToString();
            }
            return "true";
        }

        /// <summary>
        /// 收入管理 - 欠费回收计划 - 计划列表 - 生成欠费计划
        /// </summary>
        /// <returns></returns>
        private string IncomeManage_CreateArrears(System.Data.DataRow Row)
        {
            // The ID is made before the try so it can be returned on success. Format "N" gives 32
            // hex digits with no hyphens.
            string strID = Guid.NewGuid().ToString("N");
            try
            {

                string CommID = Row["CommID"].ToString();
                string CommName = Row["CommName"].ToString();
                string BudgetPlanYear = Row["BudgetPlanYear"].ToString();//预算年


                //****生成时验证下，如果存在，提示已存在
                string sqlComm = "SELECT * FROM dbo.Tb_Budget_ArrearsRecoveryPlan WHERE ISNULL(IsDelete,0)=0 AND CommID='" + EscapeSqlValue(CommID) + "' AND BudgetPlanYear='" + EscapeSqlValue(BudgetPlanYear) + "' ";
                System.Data.DataTable dtComm = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlComm).Tables[0];
                if (dtComm.Rows.Count > 0)
                {
                    return "false|项目【" + CommName + "】已在" + BudgetPlanYear + "做过欠费回收计划，请删除后再生成!";
                }

                //****插入主表
                ELBELIA.Model.Budget.Tb_Budget_ArrearsRecoveryPlan model = new ELBELIA.Model.Budget.Tb_Budget_ArrearsRecoveryPlan();
                // FillModel copies the row's values into the model. The audit fields and IID are
                // set afterwards, so they overwrite any values that came from the row.
                AppGlobal.FillModel(Row, model);
                model.AddUserCode = Bp.LoginUserCode;
                model.AddTime = DateTime.Now;
                model.IID = strID;
                // The plan row is inserted on the login connection before its details are
                // generated, so the procedure below can refer to it by ArrearsRecoveryPlanID.
                string sqlStr = SqlBuilderHelper.GetInsertSql(model);
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlStr);

                //****生成 欠费明细
                string BuildSNums = "";//楼栋
                string RegionSNums = "";//区域
                string CostIDs = "";//收费标准
                string RoomStates = "";//房屋状态

                // Each optional filter defaults to an empty string when its column is missing or
                // empty, and is passed on as one comma-separated text value.
                if (Row.Table.Columns.Contains("BuildSNums") && Row["BuildSNums"].ToString() != "")
                {
                    BuildSNums = Row["BuildSNums"].ToString();
                }
                if (Row.Table.Columns.Contains("RegionSNums") && Row["RegionSNums"].ToString() != "")
                {
                    RegionSNums = Row["RegionSNums"].ToString();
                }
                if (Row.Table.Columns.Contains("CostIDs") && Row["CostIDs"].ToString() != "")
                {
                    CostIDs = Row["CostIDs"].ToString();
                }
                if (Row.Table.Columns.Contains("RoomStates") && Row["RoomStates"].ToString() != "")
                {
                    RoomStates = Row["RoomStates"].ToString();
                }

                // The array is filled by index, so the order of these eleven parameters must match
                // the assignments below.
                SqlParameter[] param ={
                                   new SqlParameter("@ArrearsRecoveryPlanID", SqlDbType.VarChar,50),
                                   new SqlParameter("@UserCode",  SqlDbType.VarChar,50),
                                   new SqlParameter("@CommID",  SqlDbType.Int ),
                                   new SqlParameter("@FeesStartDate",  SqlDbType.DateTime),
                                   new SqlParameter("@FeesEndDate",  SqlDbType.DateTime),
                                   new SqlParameter("@ChargeCutDate",  SqlDbType.DateTime),
                                   new SqlParameter("@FeesDateType",  SqlDbType.Int),
                                   new SqlParameter("@BuildSNums",  SqlDbType.VarChar,3999),
                                   new SqlParameter("@RegionSNums",  SqlDbType.VarChar,3999),
                                    new SqlParameter("@CostIDs",  SqlDbType.VarChar,3999),
                                    new SqlParameter("@RoomStates",  SqlDbType.VarChar,3999)
                              };
                param[0].Value = model.IID;
                param[1].Value = Bp.LoginUserCode;
                param[2].Value = model.CommID;
                param[3].Value = model.FeesStartDate;
                param[4].Value = model.FeesEndDate;
                param[5].Value = model.ChargeCutDate;
                param[6].Value = model.FeesDateType;
                param[7].Value = BuildSNums;
                param[8].Value = RegionSNums;
                param[9].Value = CostIDs;
                param[10].Value = RoomStates;

                // The detail procedure runs on the connection that bp.GetBurstConnection returns
                // for this community, with "CHARGE" and "Main". That connection is stored in the
                // shared ConnecStr field.
                ConnecStr = bp.GetBurstConnection(model.CommID.ToString(), "CHARGE", "Main");
                new DbHelperSQLP(ConnecStr).RunProcedure("Proc_Tb_Budget_arrearsRecoveryPlanDetailCreate", param, "RetDataSet");

            }
            catch (Exception ex)
            {
                // Any error, from the duplicate query through the procedure, comes back as
                // "false|" and the exception message.
                return "false|" + ex.Message.ToString();
            }

            // On success the caller gets "true|" followed by the new plan ID.
            return "true|" + strID;
        }
        /// <summary>
        /// 收入管理 - 欠费回收计划 - 欠费明细   - 列表
        /// </summary>
        private string IncomeManage_GetArrearsDetailList(System.Data.DataRow dr)
        {
            // The plan ID and community filters come from GetSqlParamSplicing. The optional
            // filters below are appended as IN lists or equality tests.
            string strWhere = Help.GetSqlParamSplicing(dr, new string[,] { { "ArrearsRecoveryPlanID", "=" }, { "CommID", "=" } });

            if (dr.Table.Columns.Contains("BuildSNums") && dr["BuildSNums"].ToString() != "")
            {
                strWhere += " AND BuildSNum in (" + ToSqlInList(dr["BuildSNums"].ToString()) + ") ";
            }
            if (dr.Table.Columns.Contains("RegionSNums") && dr["RegionSNums"].ToString() != "")
            {
                strWhere += " AND RegionSNum in (" + ToSqlInList(dr["RegionSNums"].ToString()) + ") ";
            }
            if (dr.Table.Columns.Contains("RoomStates") && dr["RoomStates"].ToString() != "")
            {
                strWhere += " AND RoomState in (" + ToSqlInList(dr["RoomStates"].ToString()) + ") ";
            }
            if (dr.Table.Columns.Contains("CostIDs") && dr["CostIDs"].ToString() != "")
            {
                strWhere += " AND CostID in (" + ToSqlInList(dr["CostIDs"].ToString()) + ") ";
            }
            if (dr.Table.Columns.Contains("CustID") && dr["CustID"].ToString() != "")
            {
                strWhere += " AND CustID  ='" + EscapeSqlValue(dr["CustID"].ToString()) + "' ";
            }
            if (dr.Table.Columns.Contains("RoomID") && dr["RoomID"].ToString() != "")
            {
                strWhere += " AND RoomID  ='" + EscapeSqlValue(dr["RoomID"].ToString()) + "' ";
            }
            // As in the budget lists, 全部 means no filter on customer type.
            if (dr.Table.Columns.Contains("CustTypeID") && dr["CustTypeID"].ToString() != "" && dr["CustTypeID"].ToString() != "全部")
            {
                strWhere += " AND CustTypeID  ='" + EscapeSqlValue(dr["CustTypeID"].ToString()) + "' ";
            }
            if (dr.Table.Columns.Contains("FeesStartDate") && !string.IsNullOrEmpty(dr["FeesStartDate"].ToString()))//交费应收日期开始日期
            {
                // FeesDueDate is turned into yyyy-MM-dd text with style 23, and the input is
                // formatted the same way. This compares whole days, ignores the time of day, and
                // makes both bounds inclusive. An input that cannot be parsed makes
                // Convert.ToDateTime throw.
                strWhere += " And CONVERT(VARCHAR(100),FeesDueDate,23) >= '" + Convert.ToDateTime(dr["FeesStartDate"].ToString()).ToString("yyyy-MM-dd") + "' ";
            }
            if (dr.Table.Columns.Contains("FeesEndDate") && !string.IsNullOrEmpty(dr["FeesEndDate"].ToString()))//交费应收截至日期
            {
                strWhere += " And CONVERT(VARCHAR(100),FeesDueDate,23) <= '" + Convert.ToDateTime(dr["FeesEndDate"].ToString()).ToString("yyyy-MM-dd") + "' ";
            }

            // ConnecStr is switched to the community's connection only when CommID is given.
            // Otherwise the query uses whatever ConnecStr already holds.
            if (dr.Table.Columns.Contains("CommID") && dr["CommID"].ToString() != "")
            {
                ConnecStr = bp.GetBurstConnection(dr["CommID"].ToString(), "CHARGE", "Main");
            }
            // Ordered by customer and then by charge standard, keyed on IID.
            DataSet ds = BaseGetData.GetList(ConnecStr, out PageCount, out Counts, strWhere,
                 Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CustID,CostID", 0,
                 "view_Tb_Budget_ArrearsRecoveryPlanDetail_Filter", "IID");
            return JSONHelper.ToEasyUiGrid(ds);
        }
        /// <summary>
        /// 收入管理 - 欠费回收计划 - 欠费明细  -修改  是否回收 ---- 手动 ，系统
        /// </summary>
        private string IncomeManage_UpdateArrearsDetailIsSel(System.Data.DataRow dr)
        {
            try
            {
                // The whole list is escaped first and then rejoined with "','". Inside the outer
                // quotes, "a,b" becomes 'a','b'. The items are not trimmed.
                string idList = EscapeSqlValue(dr["idList"].ToString());
                idList = string.Join("','", idList.Split(','));
                string Flag = dr["Flag"].ToString();

                // Writes the Flag value into IsSel for every listed detail row and records the
                // user and update time. The update runs on the login connection.
                string sql = " UPDATE Tb_Budget_ArrearsRecoveryPlanDetail SET IsSel='" + EscapeSqlValue(Flag) + "',UpdateUserCode='" + EscapeSqlValue(Bp.LoginUserCode) + "',UpdateTime=getDate() " +
                    " WHERE 1=1 AND IID in ('" + idList + "');"
                    ;
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            }
            catch (Exception ex)
            {
                // Errors come back as the exception message instead of "true".
                return ex.Message.ToString();
            }
            return "true";
        }
        #endregion
    }
}
