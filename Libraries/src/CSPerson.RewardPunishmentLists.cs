/*
 * Builds filtered, paged queries over personnel training and reward/punishment data and returns
 * either a DataSet with page totals or a grid JSON string. The three training methods share one
 * pattern: they fill nine positional parameters for the Proc_System_TurnPage stored procedure, run
 * it through DbHelperSQLP, then read the two output parameters for the page and record counts.
 * GetJCList and GetCFList turn optional columns of a request DataRow into a chain of AND clauses,
 * add scoping by the login roles in Bp.LoginRoles, and pass the condition to GetList. The other
 * methods either fetch a number from Pro_ContractOrRewardPunishmentNo or check for existing
 * records, and QuoteRoleCodeList formats the RoleCode filter.
 */
using DapperExtensions;
using ELBELIA.DBUtility;
using ELBELIA.Model;
using Model;
using KernelDev;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using System.Web;
using System.Web.SessionState;
using System.Security.Cryptography;

namespace Libraries
{
    public partial class CSPerson : PubInfo
    {
        /// <summary>
        /// 明细：获取人事培训明细列表[一次培训多个人的清洗后的培训明细信息]
        /// </summary>
        public DataSet GetPersonTrainDetailed(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // Sets the static DbHelperSQL connection string from the login session; the paging
            // call below runs through its own DbHelperSQLP instance built on
            // PubConstant.PrivateConnectionString.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // Values are set and read by index below, so this order must stay in step with indexes
            // 0 to 8; the last two are output parameters that the procedure fills with the page
            // count and the total record count.
            SqlParameter[] parameters = {					
					new SqlParameter("@FldName", SqlDbType.VarChar, 255),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int),
					new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
					new SqlParameter("@Sort", SqlDbType.Int),
					new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
					new SqlParameter("@Id", SqlDbType.VarChar, 50),
                    new SqlParameter("@PageCount", SqlDbType.Int,4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null),
					new SqlParameter("@Counts",SqlDbType.Int,4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)
			};
            // Requests every column of the view.
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;//每页显示条数
            parameters[2].Value = PageIndex;//当前页码
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // The procedure receives a complete SELECT text. StrCondition is appended after 'WHERE
            // 1=1 ', so callers must pass an empty string or text starting with an AND clause; for
            // example " AND TrainID=5" yields "...WHERE 1=1  AND TrainID=5".
            parameters[5].Value = "SELECT * FROM View_Pm_TrainDetailedList WHERE 1=1 " + StrCondition;
            // Names the key column the paging procedure works on; for this detail view it is id.
            parameters[6].Value = "id";

            //参数为连接字符串和存储过程名带ret为返回参数
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // The output parameters only hold values once the procedure has run, which is why they
            // are read after this call rather than before.
            DataSet ds = helper.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            PageCount = Convert.ToInt32(parameters[7].Value);//返回总页码
            Counts = Convert.ToInt32(parameters[8].Value);//返回总记录数
            return ds;
        }

        /// <summary>
        /// 明细：获取人事培训列表[滤除了培训次数，多号搞成一个]
        /// </summary>
        public DataSet GetPersonTrainList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // Same connection setup and paging pattern as GetPersonTrainDetailed; only the view
            // and the key column differ.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = {					
					new SqlParameter("@FldName", SqlDbType.VarChar, 255),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int),
					new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
					new SqlParameter("@Sort", SqlDbType.Int),
					new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
					new SqlParameter("@Id", SqlDbType.VarChar, 50),
                    new SqlParameter("@PageCount", SqlDbType.Int,4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null),
					new SqlParameter("@Counts",SqlDbType.Int,4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)
			};
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;//每页显示条数
            parameters[2].Value = PageIndex;//当前页码
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // Pages over VIEW_Pm_TrainManage; as above, StrCondition must be empty or begin with
            // AND.
            parameters[5].Value = "SELECT * FROM VIEW_Pm_TrainManage WHERE 1=1 " + StrCondition;
            // Unlike the detail list, the key column passed to the procedure here is TrainID.
            parameters[6].Value = "TrainID";

            //参数为连接字符串和存储过程名带ret为返回参数
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // Reads the two output parameters only after this call, once the procedure has set
            // them.
            DataSet ds = helper.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            PageCount = Convert.ToInt32(parameters[7].Value);//返回总页码
            Counts = Convert.ToInt32(parameters[8].Value);//返回总记录数
            return ds;
        }

        /// <summary>
        /// 明细：获取人事培训列表[行政提供的原始数据，未滤除培训次数]
        /// </summary>
        public DataSet GetPersonTrainListOrgan(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // Same paging pattern again, this time over VIEW_Pm_TrainManageOrgan with TrainID as
            // the key column.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = {					
					new SqlParameter("@FldName", SqlDbType.VarChar, 255),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int),
					new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
					new SqlParameter("@Sort", SqlDbType.Int),
					new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
					new SqlParameter("@Id", SqlDbType.VarChar, 50),
                    new SqlParameter("@PageCount", SqlDbType.Int,4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null),
					new SqlParameter("@Counts",SqlDbType.Int,4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)
			};
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;//每页显示条数
            parameters[2].Value = PageIndex;//当前页码
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // StrCondition follows 'WHERE 1=1 ', so it must be empty or start with an AND clause.
            parameters[5].Value = "SELECT * FROM VIEW_Pm_TrainManageOrgan WHERE 1=1 " + StrCondition;
            parameters[6].Value = "TrainID";

            //参数为连接字符串和存储过程名带ret为返回参数
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // Page and record totals are taken from parameters 7 and 8 once this call returns.
            DataSet ds = helper.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            PageCount = Convert.ToInt32(parameters[7].Value);//返回总页码
            Counts = Convert.ToInt32(parameters[8].Value);//返回总记录数
            return ds;
        }

        /// <summary>
        /// 劳务合同编号
        /// </summary>
        public string getContractNo(DataRow Row)
        {
            // Stays empty unless the row has a non-empty Pid and the procedure returns at least
            // one row.
            string Num = "";

            // Checking Contains first avoids the exception the DataRow indexer throws for a column
            // the table lacks.
            if (Row.Table.Columns.Contains("Pid") && !string.IsNullOrEmpty(Row["Pid"].ToString()))
            {

                DynamicParameters dp = new DynamicParameters();
                dp.Add("@Pid", Row["Pid"].ToString());
                // The same procedure serves several numbering kinds; 'contract' selects this one,
                // while getRewardPunishmentNum passes 'JC'.
                dp.Add("@Type", "contract");
                IDbConnection conn = new SqlConnection(PubConstant.PrivateConnectionString);
                DataTable dt = conn.ExecuteReader("Pro_ContractOrRewardPunishmentNo", dp, null, null, CommandType.StoredProcedure).ToDataSet().Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only the first column of the first returned row is used, trimmed of
                    // surrounding spaces.
                    Num = dt.Rows[0][0].ToString().Trim();
                }
            }
            return Num;

        }

        /// <summary>
        /// Gets a number from Pro_ContractOrRewardPunishmentNo with type JC. A non-empty Pid column
        /// in Row takes precedence over the Pid argument, and an empty string comes back when
        /// neither supplies a Pid or the procedure returns no rows.
        /// </summary>
        public string getRewardPunishmentNum(DataRow Row, string Pid)
        {
            string Num = "";

            if (Row.Table.Columns.Contains("Pid") && !string.IsNullOrEmpty(Row["Pid"].ToString()))
            {

                // Overwrites the argument, so the row's value wins whenever the column is present
                // and non-empty.
                Pid = Row["Pid"].ToString().Trim();
            }
            // When the row gives no Pid, the Pid argument must be non-null, because Trim is called
            // on it here.
            if(Pid.Trim()!="")
            {
                DynamicParameters dp = new DynamicParameters();
                dp.Add("@Pid", Pid);
                dp.Add("@Type", "JC");
                IDbConnection conn = new SqlConnection(PubConstant.PrivateConnectionString);
                DataTable dt = conn.ExecuteReader("Pro_ContractOrRewardPunishmentNo", dp, null, null, CommandType.StoredProcedure).ToDataSet().Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Like getContractNo, this keeps only the first cell of the first row,
                    // trimmed.
                    Num = dt.Rows[0][0].ToString().Trim();
                }
            }
            return Num;

        }

        /// <summary>
        /// Looks for non-deleted records in View_Tb_Pm_RewardPunishment_Edit_Filter that match the
        /// row's Pid and SalaryMonth. Returns the literal string 'true' when none exist, or else a
        /// message that lists each match.
        /// </summary>
        public string GetPersonCheckPersonName(DataRow Row)
        {
            // ISNULL treats a NULL IsDelete as 0, so rows that were never flagged still count as
            // existing.
            string Sql = "SELECT BaseValue,PersonName,DictionaryName FROM View_Tb_Pm_RewardPunishment_Edit_Filter WHERE ISNULL(ISDELETE,0)=0";
            DynamicParameters dp = new DynamicParameters();
            // Each filter is added only when its column exists and is non-empty, and values are
            // bound as Dapper parameters; a row with neither filter checks every non-deleted
            // record in the view.
            if (Row.Table.Columns.Contains("Pid") && !string.IsNullOrEmpty(Row["Pid"].ToString()))
            {
                Sql += " AND Pid=@Pid";
                dp.Add("@Pid", Row["Pid"].ToString());
            }
            if (Row.Table.Columns.Contains("SalaryMonth") && !string.IsNullOrEmpty(Row["SalaryMonth"].ToString()))
            {
                Sql += " AND SalaryMonth=@SalaryMonth";
                dp.Add("@SalaryMonth", Row["SalaryMonth"].ToString());
            }

            // Runs on the login connection string, not PubConstant.PrivateConnectionString, which
            // the numbering methods use.
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            DataTable dt = conn.ExecuteReader(Sql, dp, null, null, null).ToDataSet().Tables[0];
            // Reads SalaryMonth without the column check used above, so the row must contain that
            // column or the indexer throws; the message starts as '<month>月份'.
            string Str = Row["SalaryMonth"]?.ToString() + "月份";
            if (dt.Rows.Count > 0)
            {
                for(int i=0;i<dt.Rows.Count;i++)
                {
                    // Each match adds the person name, 已存在, the dictionary name and the base
                    // value, followed by '!' as a separator.
                    Str += dt.Rows[i]["PersonName"]?.ToString()+"已存在"+ dt.Rows[i]["DictionaryName"]?.ToString() +dt.Rows[i]["BaseValue"]?.ToString()+"!";
                }
                // Drops the final '!'. Example: SalaryMonth 5 and one match (A, Bonus, 100) gives
                // '5月份A已存在Bonus100'.
                Str=Str.Substring(0, Str.Length-1);
                return Str;
            }
            else
            {
                // Success is the string 'true', not a bool, so success and the conflict message
                // share one return type.
                return "true";
            }
        }
        /// <summary>
        /// 获取奖励罚款列表
        /// </summary>
        public string GetJCList(DataRow Row)
        {
            int Counts, PageCount;

            // Every filter below is added as an AND clause on this base, which excludes
            // soft-deleted rows; a NULL IsDelete counts as 0.
            string StrCondition = " AND ISNULL(IsDelete,0)=0";

            // Each optional filter applies only when the row has that column and its value is
            // non-empty; a missing or blank column adds nothing.
            if (Row.Table.Columns.Contains("Num") && !string.IsNullOrEmpty(Row["Num"].ToString()))
            {
                // Text filters go through AppGlobal.StrToStr and use LIKE '%value%', so they match
                // any value that contains the input.
                StrCondition = StrCondition + " AND Num LIKE '%" + AppGlobal.StrToStr(Row["Num"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("PersonName") && !string.IsNullOrEmpty(Row["PersonName"].ToString()))
            {
                StrCondition = StrCondition + " AND PersonName LIKE '%" + AppGlobal.StrToStr(Row["PersonName"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("CheckStartDate") && !string.IsNullOrEmpty(Row["CheckStartDate"].ToString()))
            {
                // Date bounds are parsed with AppGlobal.StrToDate and written back as quoted text,
                // in whatever form that value's ToString produces.
                StrCondition = StrCondition + " AND CheckDate >= '" + AppGlobal.StrToDate(Row["CheckStartDate"].ToString().Trim()).ToString() + "'";
            }
            if (Row.Table.Columns.Contains("CheckEndDate") && !string.IsNullOrEmpty(Row["CheckEndDate"].ToString()))
            {
                StrCondition = StrCondition + " AND CheckDate <= '" + AppGlobal.StrToDate(Row["CheckEndDate"].ToString().Trim()).ToString() + "'";
            }
            if (Row.Table.Columns.Contains("SalaryMonthStart") && !string.IsNullOrEmpty(Row["SalaryMonthStart"].ToString()))
            {
                // SalaryMonth bounds are compared as quoted strings, so their order is the
                // database's string order for that column.
                StrCondition = StrCondition + " AND SalaryMonth >= '" + AppGlobal.StrToStr(Row["SalaryMonthStart"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("SalaryMonthEnd") && !string.IsNullOrEmpty(Row["SalaryMonthEnd"].ToString()))
            {
                StrCondition = StrCondition + " AND SalaryMonth <= '" + AppGlobal.StrToStr(Row["SalaryMonthEnd"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("CheckState") && !string.IsNullOrEmpty(Row["CheckState"].ToString()))
            {
                StrCondition = StrCondition + " AND CheckState = '" + AppGlobal.StrToStr(Row["CheckState"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("SalaryItemId") && !string.IsNullOrEmpty(Row["SalaryItemId"].ToString()))
            {
                StrCondition = StrCondition + " AND SalaryItemId = '" + AppGlobal.StrToStr(Row["SalaryItemId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("BaseValueStart") && !string.IsNullOrEmpty(Row["BaseValueStart"].ToString()))
            {
                // BaseValue bounds go through AppGlobal.StrToInt and are inserted unquoted as
                // numbers.
                StrCondition = StrCondition + " AND BaseValue >= " + AppGlobal.StrToInt(Row["BaseValueStart"].ToString().Trim()).ToString() + "";
            }
            if (Row.Table.Columns.Contains("BaseValueEnd") && !string.IsNullOrEmpty(Row["BaseValueEnd"].ToString()))
            {
                StrCondition = StrCondition + " AND BaseValue <= " + AppGlobal.StrToInt(Row["BaseValueEnd"].ToString().Trim()).ToString() + "";
            }
            if (Row.Table.Columns.Contains("CheckUser") && !string.IsNullOrEmpty(Row["CheckUser"].ToString()))
            {
                StrCondition = StrCondition + " AND CheckUser LIKE '%" + AppGlobal.StrToStr(Row["CheckUser"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("DepCode") && !string.IsNullOrEmpty(Row["DepCode"].ToString()))
            {
                // Each comma-separated department code becomes a prefix match. Example: 'A01,B02'
                // produces " AND ( SortDepCode like 'A01%' OR SortDepCode like 'B02%' )".
                string[] DepCodeGroup = Row["DepCode"].ToString().Split(new char[] { ',' });
                StrCondition += " AND (";
                for (var i = 0; i < DepCodeGroup.Length; i++)
                {
                    // Single quotes are doubled so each code stays inside its SQL string literal.
                    StrCondition = StrCondition + " SortDepCode like '" + DepCodeGroup[i].Replace("'", "''") + "%' OR";
                }
                // Removes the 'OR' that the loop leaves after the last term, before the group is
                // closed.
                StrCondition = StrCondition.Substring(0, StrCondition.Length - 2);
                StrCondition += ")";
            }
            if (Row.Table.Columns.Contains("SalaryDepCode") && !string.IsNullOrEmpty(Row["SalaryDepCode"].ToString()))
            {
                // Same prefix OR-group as DepCode, applied to SalarySortDepCode.
                string[] DepCodeGroup = Row["SalaryDepCode"].ToString().Split(new char[] { ',' });
                StrCondition += " AND (";
                for (var i = 0; i < DepCodeGroup.Length; i++)
                {
                    StrCondition = StrCondition + " SalarySortDepCode like '" + DepCodeGroup[i].Replace("'", "''") + "%' OR";
                }
                StrCondition = StrCondition.Substring(0, StrCondition.Length - 2);
                StrCondition += ")";
            }
            if (Row.Table.Columns.Contains("RoleCode") && !string.IsNullOrEmpty(Row["RoleCode"].ToString()))
            {
                string RoleCode = Row["RoleCode"].ToString().Trim();
                // A list of codes becomes an IN clause, and a single code becomes an equality;
                // both are quoted by QuoteRoleCodeList.
                if (RoleCode.Contains(","))
                {
                    StrCondition = StrCondition + " AND RoleCode in (" + QuoteRoleCodeList(RoleCode) + ") ";
                }
                else
                    StrCondition = StrCondition + " AND RoleCode =" + QuoteRoleCodeList(RoleCode);
            }

            if (Row.Table.Columns.Contains("SalaryId") && !string.IsNullOrEmpty(Row["SalaryId"].ToString()))
            {
                StrCondition = StrCondition + " AND SalaryId = '" + AppGlobal.StrToStr(Row["SalaryId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("Type") && !string.IsNullOrEmpty(Row["Type"].ToString()))
            {
                StrCondition = StrCondition + " AND Type LIKE '%" + AppGlobal.StrToStr(Row["Type"].ToString().Trim()) + "%'";
            }
            // Adds the check-date bounds again after the Type filter; repeating the same AND terms
            // does not change which rows match.
            if (Row.Table.Columns.Contains("CheckStartDate") && !string.IsNullOrEmpty(Row["CheckStartDate"].ToString()))
            {
                StrCondition = StrCondition + " AND CheckDate >= '" + AppGlobal.StrToDate(Row["CheckStartDate"].ToString().Trim()).ToString() + "'";
            }
            if (Row.Table.Columns.Contains("CheckEndDate") && !string.IsNullOrEmpty(Row["CheckEndDate"].ToString()))
            {
                StrCondition = StrCondition + " AND CheckDate <= '" + AppGlobal.StrToDate(Row["CheckEndDate"].ToString().Trim()).ToString() + "'";
            }
            // Bp.LoginRoles is inserted as-is into an IN list, so it must already be a valid SQL
            // list. Rows pass if their department is granted to one of those roles or if DepCode
            // is empty.
            StrCondition = StrCondition + " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
            // The same scoping for RoleCode: rows pass if one of the login roles grants that role
            // through Tb_Sys_RoleRolePope, or if RoleCode is empty.
            StrCondition = StrCondition + " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(RoleCode,'')='')";
            // The row must have page and rows columns, which give the page index and page size;
            // results come from View_Tb_Pm_RewardPunishment_Filter, sorted on RegDate with sort
            // flag 1.
            DataSet ds = GetList(out PageCount, out Counts, StrCondition, Convert.ToInt32(Row["page"])
                , Convert.ToInt32(Row["rows"].ToString()), "View_Tb_Pm_RewardPunishment_Filter", "RegDate", 1);
            // The DataSet is returned as a JSON string built by JSONHelper.ToEasyUiGrid, so the
            // page totals in the out variables are not passed back to the caller.
            string Json = JSONHelper.ToEasyUiGrid(ds);
            return Json;
        }

        /// <summary>
        /// Builds the same filters and role scoping as GetJCList, but pages over
        /// View_Tb_Pm_PunishmentManage_Filter sorted on CheckDate,Pid. Changes to the shared
        /// filters need to be made in both methods.
        /// </summary>
        public string GetCFList(DataRow Row)
        {
            int Counts, PageCount;

            // Base clause that excludes soft-deleted rows; every filter below is appended to it as
            // an AND clause.
            string StrCondition = " AND ISNULL(IsDelete,0)=0";

            if (Row.Table.Columns.Contains("Num") && !string.IsNullOrEmpty(Row["Num"].ToString()))
            {
                StrCondition = StrCondition + " AND Num LIKE '%" + AppGlobal.StrToStr(Row["Num"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("PersonName") && !string.IsNullOrEmpty(Row["PersonName"].ToString()))
            {
                StrCondition = StrCondition + " AND PersonName LIKE '%" + AppGlobal.StrToStr(Row["PersonName"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("CheckStartDate") && !string.IsNullOrEmpty(Row["CheckStartDate"].ToString()))
            {
                StrCondition = StrCondition + " AND CheckDate >= '" + AppGlobal.StrToDate(Row["CheckStartDate"].ToString().Trim()).ToString() + "'";
            }
            if (Row.Table.Columns.Contains("CheckEndDate") && !string.IsNullOrEmpty(Row["CheckEndDate"].ToString()))
            {
                StrCondition = StrCondition + " AND CheckDate <= '" + AppGlobal.StrToDate(Row["CheckEndDate"].ToString().Trim()).ToString() + "'";
            }
            if (Row.Table.Columns.Contains("SalaryMonthStart") && !string.IsNullOrEmpty(Row["SalaryMonthStart"].ToString()))
            {
                StrCondition = StrCondition + " AND SalaryMonth >= '" + AppGlobal.StrToStr(Row["SalaryMonthStart"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("SalaryMonthEnd") && !string.IsNullOrEmpty(Row["SalaryMonthEnd"].ToString()))
            {
                StrCondition = StrCondition + " AND SalaryMonth <= '" + AppGlobal.StrToStr(Row["SalaryMonthEnd"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("CheckState") && !string.IsNullOrEmpty(Row["CheckState"].ToString()))
            {
                StrCondition = StrCondition + " AND CheckState = '" + AppGlobal.StrToStr(Row["CheckState"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("SalaryItemId") && !string.IsNullOrEmpty(Row["SalaryItemId"].ToString()))
            {
                StrCondition = StrCondition + " AND SalaryItemId = '" + AppGlobal.StrToStr(Row["SalaryItemId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("BaseValueStart") && !string.IsNullOrEmpty(Row["BaseValueStart"].ToString()))
            {
                StrCondition = StrCondition + " AND BaseValue >= " + AppGlobal.StrToInt(Row["BaseValueStart"].ToString().Trim()).ToString() + "";
            }
            if (Row.Table.Columns.Contains("BaseValueEnd") && !string.IsNullOrEmpty(Row["BaseValueEnd"].ToString()))
            {
                StrCondition = StrCondition + " AND BaseValue <= " + AppGlobal.StrToInt(Row["BaseValueEnd"].ToString().Trim()).ToString() + "";
            }
            if (Row.Table.Columns.Contains("CheckUser") && !string.IsNullOrEmpty(Row["CheckUser"].ToString()))
            {
                StrCondition = StrCondition + " AND CheckUser LIKE '%" + AppGlobal.StrToStr(Row["CheckUser"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("DepCode") && !string.IsNullOrEmpty(Row["DepCode"].ToString()))
            {
                string[] DepCodeGroup = Row["DepCode"].ToString().Split(new char[] { ',' });
                StrCondition += " AND (";
                for (var i = 0; i < DepCodeGroup.Length; i++)
                {
                    // Prefix match per comma-separated code, with quotes doubled; the trailing
                    // 'OR' is cut off after the loop.
                    StrCondition = StrCondition + " SortDepCode like '" + DepCodeGroup[i].Replace("'", "''") + "%' OR";
                }
                StrCondition = StrCondition.Substring(0, StrCondition.Length - 2);
                StrCondition += ")";
            }

            if (Row.Table.Columns.Contains("SalaryDepCode") && !string.IsNullOrEmpty(Row["SalaryDepCode"].ToString()))
            {
                string[] DepCodeGroup = Row["SalaryDepCode"].ToString().Split(new char[] { ',' });
                StrCondition += " AND (";
                for (var i = 0; i < DepCodeGroup.Length; i++)
                {
                    // The same OR-group for salary department codes on SalarySortDepCode.
                    StrCondition = StrCondition + " SalarySortDepCode like '" + DepCodeGroup[i].Replace("'", "''") + "%' OR";
                }
                StrCondition = StrCondition.Substring(0, StrCondition.Length - 2);
                StrCondition += ")";
            }
            if (Row.Table.Columns.Contains("RoleCode") && !string.IsNullOrEmpty(Row["RoleCode"].ToString()))
            {
                string RoleCode = Row["RoleCode"].ToString().Trim();
                // A list of codes becomes an IN clause, and a single code becomes an equality.
                if (RoleCode.Contains(","))
                {
                    StrCondition = StrCondition + " AND RoleCode in (" + QuoteRoleCodeList(RoleCode) + ") ";
                }
                else
                    StrCondition = StrCondition + " AND RoleCode =" + QuoteRoleCodeList(RoleCode);
            }

            if (Row.Table.Columns.Contains("SalaryId") && !string.IsNullOrEmpty(Row["SalaryId"].ToString()))
            {
                StrCondition = StrCondition + " AND SalaryId = '" + AppGlobal.StrToStr(Row["SalaryId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("Type") && !string.IsNullOrEmpty(Row["Type"].ToString()))
            {
                StrCondition = StrCondition + " AND Type LIKE '%" + AppGlobal.StrToStr(Row["Type"].ToString().Trim()) + "%'";
            }
            // Check-date bounds are applied a second time, as in GetJCList.
            if (Row.Table.Columns.Contains("CheckStartDate") && !string.IsNullOrEmpty(Row["CheckStartDate"].ToString()))
            {
                StrCondition = StrCondition + " AND CheckDate >= '" + AppGlobal.StrToDate(Row["CheckStartDate"].ToString().Trim()).ToString() + "'";
            }
            if (Row.Table.Columns.Contains("CheckEndDate") && !string.IsNullOrEmpty(Row["CheckEndDate"].ToString()))
            {
                StrCondition = StrCondition + " AND CheckDate <= '" + AppGlobal.StrToDate(Row["CheckEndDate"].ToString().Trim()).ToString() + "'";
            }
            // Limits rows to departments and roles visible to the login roles; rows with an empty
            // DepCode or RoleCode always pass these two clauses.
            StrCondition = StrCondition + " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
            StrCondition = StrCondition + " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(RoleCode,'')='')";
            // page and rows must be present in the row; Convert.ToInt32 turns them into the page
            // index and page size.
            DataSet ds = GetList(out PageCount, out Counts, StrCondition, Convert.ToInt32(Row["page"])
                , Convert.ToInt32(Row["rows"].ToString()), "View_Tb_Pm_PunishmentManage_Filter", "CheckDate,Pid", 1);
            string Json = JSONHelper.ToEasyUiGrid(ds);
            return Json;
        }

        /// <summary>
        /// Turns a comma-separated role code string into a list of quoted SQL literals, used for
        /// both the IN and the equality form of the RoleCode filter.
        /// </summary>
        private string QuoteRoleCodeList(string RoleCode)
        {
            string[] Codes = RoleCode.Split(new char[] { ',' });
            for (int i = 0; i < Codes.Length; i++)
            {
                // Spaces and any quotes already around a code are trimmed, inner quotes are
                // doubled, and the code is wrapped in quotes. Example: " 'R2'" becomes 'R2'.
                Codes[i] = "'" + Codes[i].Trim().Trim('\'').Replace("'", "''") + "'";
            }
            // Example: "R1, 'R2'" yields 'R1','R2'; a single code such as R1 yields just 'R1'.
            return string.Join(",", Codes);
        }
    }

}
