/*
 * Runs the attendance queries and checks for the partial class. Each public method takes a DataRow
 * of request fields and turns it into either stored-procedure parameters or SQL filter text. It
 * runs that through DbHelperSQLP or BaseGetData.GetList and returns JSON text or a plain message
 * string. The list methods share one recipe: a non-deleted filter, then optional filters added
 * only when the column exists and is non-empty, then role and department scoping from
 * Bp.LoginRoles, then a paged fetch. The check methods return the literal "true" or a message.
 * ErrorRecord appends exception details to a daily text file.
 */
using BusinessRule;
using ELBELIA.DBUtility;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Libraries
{
    /// <summary>
    /// CSPerson 的摘要说明
    /// </summary>
    public partial class CSPerson : PubInfo
    {
        #region 员工编辑写相应的方法，如：员工参保类型写入离职表中

        /// <summary>
        /// 员工离职或复职
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string LeaveDetailsGetOrAdd(DataRow Row)
        {
            // Each row field is passed as a trimmed string, except that an empty EndTime or
            // AddLeaveDay is passed as DBNull. Converting it to DateTime or Decimal is left to ADO.NET and the procedure.
            string reStr = "";
            // Sets the static DbHelperSQL connection string. The procedure below does not use this
            // setting; it runs through a separate DbHelperSQLP instance built from
            // PubConstant.PrivateConnectionString.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            // The assignments below address these parameters by index 0–8. Inserting or reordering
            // one means shifting every later index so each value still meets its declared type.
            SqlParameter[] parameters ={
                new SqlParameter("@PersonID", SqlDbType.VarChar, 100),
                new SqlParameter("@StartTime", SqlDbType.DateTime),
                new SqlParameter("@EndTime", SqlDbType.DateTime),
                new SqlParameter("@IsOperationType", SqlDbType.VarChar,30),
                new SqlParameter("@LeaveType",SqlDbType.VarChar,50),
                new SqlParameter("@DepCode", SqlDbType.VarChar, 50),  
                new SqlParameter("@LeaveID",SqlDbType.VarChar,50), 
                new SqlParameter("@LeaveTypeName",SqlDbType.VarChar,100),
                new SqlParameter("@AddLeaveDay",SqlDbType.Decimal)                    
                    };
            // The DataRow indexer throws ArgumentException if a column name is absent, so Row must
            // carry all nine columns. A DBNull cell becomes "" through ToString, so for these
            // fields a null reaches the procedure as an empty string.
            parameters[0].Value = Row["PersonID"].ToString().Trim();   //员工Id
            // StartTime has no empty check, unlike EndTime. An empty or malformed value is handed
            // on as a string and must convert to DateTime when the command runs.
            parameters[1].Value = Row["StartTime"].ToString().Trim();   //开始时间
            parameters[2].Value = Row["EndTime"].ToString().Trim() == "" ? (object)DBNull.Value : Row["EndTime"].ToString().Trim();    // 结束时间
            parameters[3].Value = Row["IsOperationType"].ToString().Trim();  //数据操作类型
            parameters[4].Value = Row["LeaveType"].ToString().Trim();  //离职类型
            parameters[5].Value = Row["DepCode"].ToString().Trim();   //部门编码
            parameters[6].Value = Row["LeaveID"].ToString().Trim(); //离职/复职ID
            parameters[7].Value = Row["LeaveTypeName"].ToString().Trim(); //离职/复职原因
            parameters[8].Value = Row["AddLeaveDay"].ToString().Trim() == "" ? (object)DBNull.Value : Row["AddLeaveDay"].ToString().Trim(); //增加的假期天数

            string sqlStr = "Proc_Tb_Pm_LeaveDetailsGetOrAdd";//插入到数据库的存储过程名
            // Only the first result set of the returned DataSet is serialised; any later tables
            // the procedure returns are ignored. If the procedure returns no result set, Tables[0]
            // throws.
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure(sqlStr, parameters, "RetDataSet").Tables[0];
            reStr = JSONHelper.FromDataTable(dt);
            return reStr;
        }

        /// <summary>
        /// 获取加班申请列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetShiftApplicationList(DataRow Row)
        {
            // Every fragment appended here starts with AND, so fragments can be concatenated in
            // any order after a leading condition.
            StringBuilder wherestr = new StringBuilder();
            // Soft-delete filter: a NULL IsDelete counts as 0, so rows that were never flagged are
            // listed.
            wherestr.Append(" AND isnull(IsDelete,0)=0 ");

            // SortDepCode is a comma-separated list of department code prefixes, each matched with
            // LIKE 'code%' and joined by OR.
            if (Row.Table.Columns.Contains("SortDepCode") && Row["SortDepCode"].ToString() != "")
            {
                string[] strdep = Row["SortDepCode"].ToString().Split(',');
                string dval = " AND (";
                for (int j = 0; j < strdep.Length; j++)
                {
                    dval = dval + " SortDepCode like '" + EscapeSqlLiteral(strdep[j]) + "%' OR";
                }
                // Removes the final two characters, the dangling "OR", and keeps the space before
                // the closing bracket. Example: "01,0203" yields " AND ( SortDepCode like '01%' OR
                // SortDepCode like '0203%' )". A trailing comma adds an empty element, which
                // becomes LIKE '%' and matches every non-null code.
                dval = dval.Substring(0, dval.Length - 2);
                dval += ")";
                wherestr.Append(dval.ToString());
            }
            if (Row.Table.Columns.Contains("Name") && Row["Name"].ToString() != "")
            {
                // Substring match on PersonName. EscapeSqlLiteral only doubles quotes, so % and _
                // typed by the user still act as LIKE wildcards.
                wherestr.AppendFormat(" AND PersonName like '%{0}%'", EscapeSqlLiteral(Row["Name"].ToString()));
            }
            // The value "全部" is the all option, so it adds no AuditingState condition, the same as
            // an empty value.
            if (Row.Table.Columns.Contains("AuditingState") && Row["AuditingState"].ToString() != "" && Row["AuditingState"].ToString() != "全部")
            {
                wherestr.AppendFormat(" AND AuditingState = '{0}' ", EscapeSqlLiteral(Row["AuditingState"].ToString()));
            }
            if (Row.Table.Columns.Contains("CreateUserName") && Row["CreateUserName"].ToString() != "")
            {
                wherestr.AppendFormat(" AND CreateUserName like '%{0}%'", EscapeSqlLiteral(Row["CreateUserName"].ToString()));
            }
            if (Row.Table.Columns.Contains("OverBeginTime") && !string.IsNullOrEmpty(Row["OverBeginTime"].ToString()))
            {
                // CONVERT style 23 renders the column as yyyy-mm-dd text, so the bound is compared
                // by calendar day and includes that whole day. The lower bound applies to
                // OverBeginTime and the upper bound to OverEndTime.
                wherestr.Append(" and CONVERT(varchar(100), OverBeginTime, 23)>= '" + AppGlobal.StrDateToDate(Row["OverBeginTime"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("OverEndTime") && !string.IsNullOrEmpty(Row["OverEndTime"].ToString()))
            {
                wherestr.Append(" and CONVERT(varchar(100), OverEndTime, 23)<= '" + AppGlobal.StrDateToDate(Row["OverEndTime"].ToString()) + "'");
            }
            // Bp.LoginRoles is placed inside IN(...) unchanged, so it must already be a comma list
            // of quoted role codes; InsuredTypeList strips those quotes to split it. This line
            // keeps only records whose DepCode is granted to a login role.
            wherestr.AppendFormat(" AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN ({0}))  )", Bp.LoginRoles);
            // A second, independent scope: the record's RoleCode must appear as CRoleCode for one
            // of the login roles. Both this and the department condition must hold.
            wherestr.AppendFormat(" AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN ({0}))  )", Bp.LoginRoles);
            // Page number and size come from Row["page"] and Row["rows"]. Both must hold integers,
            // because a DBNull or empty value makes Convert.ToInt32 throw. The page and row totals
            // are written into the PageCount and Counts members through the out arguments. Results
            // are ordered by CreateDate with flag 1 from View_pm_GetShiftApplicationList, keyed by
            // ID.
            DataSet GetData = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, wherestr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CreateDate", 1, "View_pm_GetShiftApplicationList", "ID");
            string stuAll = JSONHelper.ToEasyUiGrid(GetData);

            return stuAll;
        }

        /// <summary>
        /// 验证排班
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ValidateShiftApplication(DataRow Row)
        {
            // ShiftBeginTime must start with a "yyyy-MM" layout. Characters 5–6 give the month and
            // 0–3 the year; they select the plan's month and build the message text.
            string month = Row["ShiftBeginTime"].ToString();
            // Substring throws ArgumentOutOfRangeException when the text is shorter than seven
            // characters, so a missing or short ShiftBeginTime fails here rather than returning a
            // message.
            month = month.Substring(5, 2);

            string year = Row["ShiftBeginTime"].ToString();
            year = year.Substring(0, 4);
            // Builds the year-month label used only in the rejection message, in the form year +
            // "年" + month + "月".
            string monthyear = year + "年" + month + "月";
            StringBuilder str = new StringBuilder();
            // The year and month go through int.Parse before formatting, so MonthStr is compared
            // without a leading zero: "03" becomes '3'. Only plans flagged isAudit=1 count, and a
            // NULL isAudit is treated as 0.
            str.AppendFormat("select count(*) from Tb_Pm_ShiftPlan  where isnull(isAudit,0)=1 and PersonID='{0}' and YearStr = '{1}' and MonthStr = '{2}'", EscapeSqlLiteral(Row["PersonId"].ToString()), int.Parse(year), int.Parse(month));
            // count(*) returns one value, whose text is parsed back to int.
            int count = int.Parse(new DbHelperSQLP(PubConstant.PrivateConnectionString).GetSingle(str.ToString()).ToString());
            // No audited plan for that person and month rejects the change with a message naming
            // the person and month. Otherwise the literal "true" is returned.
            if (count == 0)
            {
                return Row["PersonName"].ToString() + "【" + monthyear + "】的排班计划还没有审核通过，不允许调班";
            }
            else
                return "true";
        }
        #endregion

        #region 外出申请

        /// <summary>
        /// 获取外出申请列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTravelApplicationList(DataRow Row)
        {
            // Uses the same filter recipe as the overtime list, plus a TravelType filter and an
            // audit-date range.
            StringBuilder wherestr = new StringBuilder();
            wherestr.Append(" AND isnull(IsDelete,0)=0 ");

            if (Row.Table.Columns.Contains("SortDepCode") && Row["SortDepCode"].ToString() != "")
            {
                string[] strdep = Row["SortDepCode"].ToString().Split(',');
                string dval = " AND (";
                for (int j = 0; j < strdep.Length; j++)
                {
                    dval = dval + " SortDepCode like '" + EscapeSqlLiteral(strdep[j]) + "%' OR";
                }
                dval = dval.Substring(0, dval.Length - 2);
                dval += ")";
                wherestr.Append(dval.ToString());
            }
            if (Row.Table.Columns.Contains("Name") && Row["Name"].ToString() != "")
            {
                wherestr.AppendFormat(" AND PersonName like '%{0}%'", EscapeSqlLiteral(Row["Name"].ToString()));
            }
            // As with AuditingState, "全部" or an empty TravelType means no type filter.
            if (Row.Table.Columns.Contains("TravelType") && Row["TravelType"].ToString() != "" && Row["TravelType"].ToString() != "全部")
            {
                wherestr.AppendFormat(" AND TravelType = '{0}' ", EscapeSqlLiteral(Row["TravelType"].ToString()));
            }
            if (Row.Table.Columns.Contains("AuditingState") && Row["AuditingState"].ToString() != "" && Row["AuditingState"].ToString() != "全部")
            {
                wherestr.AppendFormat(" AND AuditingState = '{0}' ", EscapeSqlLiteral(Row["AuditingState"].ToString()));
            }
            if (Row.Table.Columns.Contains("TravelBeginTime") && !string.IsNullOrEmpty(Row["TravelBeginTime"].ToString()))
            {
                // Begin and end bounds test different columns, TravelBeginTime and TravelEndTime,
                // so a record must fall entirely inside the range to match.
                wherestr.Append(" and CONVERT(varchar(100), TravelBeginTime, 23)>= '" + AppGlobal.StrDateToDate(Row["TravelBeginTime"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("TravelEndTime") && !string.IsNullOrEmpty(Row["TravelEndTime"].ToString()))
            {
                wherestr.Append(" and CONVERT(varchar(100), TravelEndTime, 23)<= '" + AppGlobal.StrDateToDate(Row["TravelEndTime"].ToString()) + "'");
            }

            if (Row.Table.Columns.Contains("CreateUserName") && Row["CreateUserName"].ToString() != "")
            {
                wherestr.AppendFormat(" AND CreateUserName like '%{0}%'", EscapeSqlLiteral(Row["CreateUserName"].ToString()));
            }
            if (Row.Table.Columns.Contains("AuditingDateBegin") && !string.IsNullOrEmpty(Row["AuditingDateBegin"].ToString()))
            {
                // Both audit-date bounds test the same AuditingDate column, compared by yyyy-mm-dd
                // text and including both days. Rows with a NULL AuditingDate drop out whenever
                // either bound is given.
                wherestr.Append(" and CONVERT(varchar(100), AuditingDate, 23)>= '" + AppGlobal.StrDateToDate(Row["AuditingDateBegin"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("AuditingDateEnd") && !string.IsNullOrEmpty(Row["AuditingDateEnd"].ToString()))
            {
                wherestr.Append(" and CONVERT(varchar(100), AuditingDate, 23)<= '" + AppGlobal.StrDateToDate(Row["AuditingDateEnd"].ToString()) + "'");
            }

            wherestr.AppendFormat(" AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN ({0}))  )", Bp.LoginRoles);
            wherestr.AppendFormat(" AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN ({0}))  )", Bp.LoginRoles);
            // The paging and ordering arguments are the same as in the overtime list; only the
            // view changes.
            DataSet GetData = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, wherestr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CreateDate", 1, "View_pm_GetTravelApplicationList", "ID");
            string stuAll = JSONHelper.ToEasyUiGrid(GetData);

            return stuAll;
        }
        #endregion

        #region 未打卡说明

        /// <summary>
        /// 获取未打卡说明列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetNonCardDescriptionApplicationList(DataRow Row)
        {
            // Builds the missing-punch list with the shared filter recipe, plus NoCardTime and
            // AuditingDate ranges and an optional IID match.
            StringBuilder wherestr = new StringBuilder();
            wherestr.Append(" AND isnull(IsDelete,0)=0 ");

            if (Row.Table.Columns.Contains("SortDepCode") && Row["SortDepCode"].ToString() != "")
            {
                string[] strdep = Row["SortDepCode"].ToString().Split(',');
                string dval = " AND (";
                for (int j = 0; j < strdep.Length; j++)
                {
                    dval = dval + " SortDepCode like '" + EscapeSqlLiteral(strdep[j]) + "%' OR";
                }
                dval = dval.Substring(0, dval.Length - 2);
                dval += ")";
                wherestr.Append(dval.ToString());
            }
            if (Row.Table.Columns.Contains("Name") && Row["Name"].ToString() != "")
            {
                wherestr.AppendFormat(" AND PersonName like '%{0}%'", EscapeSqlLiteral(Row["Name"].ToString()));
            }
            if (Row.Table.Columns.Contains("AuditingState") && Row["AuditingState"].ToString() != "" && Row["AuditingState"].ToString() != "全部")
            {
                wherestr.AppendFormat(" AND AuditingState = '{0}' ", EscapeSqlLiteral(Row["AuditingState"].ToString()));
            }
            if (Row.Table.Columns.Contains("NoCardTimeBegin") && !string.IsNullOrEmpty(Row["NoCardTimeBegin"].ToString()))
            {
                // Both NoCardTime bounds test the same column by calendar day, inclusive at each
                // end.
                wherestr.Append(" and CONVERT(varchar(100), NoCardTime, 23)>= '" + AppGlobal.StrDateToDate(Row["NoCardTimeBegin"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("NoCardTimeEnd") && !string.IsNullOrEmpty(Row["NoCardTimeEnd"].ToString()))
            {
                wherestr.Append(" and CONVERT(varchar(100), NoCardTime, 23)<= '" + AppGlobal.StrDateToDate(Row["NoCardTimeEnd"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("CreateUserName") && Row["CreateUserName"].ToString() != "")
            {
                wherestr.AppendFormat(" AND CreateUserName like '%{0}%'", EscapeSqlLiteral(Row["CreateUserName"].ToString()));
            }
            if (Row.Table.Columns.Contains("AuditingDateBegin") && !string.IsNullOrEmpty(Row["AuditingDateBegin"].ToString()))
            {
                wherestr.Append(" and CONVERT(varchar(100), AuditingDate, 23)>= '" + AppGlobal.StrDateToDate(Row["AuditingDateBegin"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("AuditingDateEnd") && !string.IsNullOrEmpty(Row["AuditingDateEnd"].ToString()))
            {
                wherestr.Append(" and CONVERT(varchar(100), AuditingDate, 23)<= '" + AppGlobal.StrDateToDate(Row["AuditingDateEnd"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("IID")&&Row["IID"].ToString() != "")
            {
                // An exact IID match narrows the page to the single record with that key, still
                // subject to the role scoping below.
                wherestr.AppendFormat(" AND IID = '{0}' ", EscapeSqlLiteral(Row["IID"].ToString()));
            }
            wherestr.AppendFormat(" AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN ({0}))  )", Bp.LoginRoles);
            wherestr.AppendFormat(" AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN ({0}))  )", Bp.LoginRoles);
            DataSet GetData = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, wherestr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CreateDate", 1, "View_pm_GetNonCardDescriptionApplicationList", "ID");
            string stuAll = JSONHelper.ToEasyUiGrid(GetData);

            return stuAll;
        }

        /// <summary>
        /// 获取未打卡说明显示详情
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetNonCardDescriptionApplication(DataRow Row)
        {
            // Returns detail rows for the missing-punch view without paging and without the role
            // or department scoping used by the list methods.
            StringBuilder wherestr = new StringBuilder();
            wherestr.Append(" AND isnull(IsDelete,0)=0 ");
            // When IID is absent or empty, no key filter is added, so every non-deleted row of the
            // view is returned.
            if (Row.Table.Columns.Contains("IID") && Row["IID"].ToString() != "")
            {
                wherestr.AppendFormat(" AND IID = '{0}' ", EscapeSqlLiteral(Row["IID"].ToString()));
            }

            // "where 1=1" gives the AND-prefixed fragment a leading condition to attach to.
            DataSet GetData = new DbHelperSQLP(PubConstant.PrivateConnectionString)
                .Query(string.Format(" select * from View_pm_GetNonCardDescriptionApplicationList where 1=1 {0} ", wherestr.ToString()));
            // All matching rows of the first table are serialised, not only the first one.
            string stuAll = JSONHelper.FromDataTable(GetData.Tables[0]);

            return stuAll;
        }

        /// <summary>
        /// 获取未打卡类别是其他的列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetNonCardDescriptionApplicationListOthers(DataRow Row)
        {
            // Applies the same filters as GetNonCardDescriptionApplicationList, minus the IID
            // match and the two role/department scoping clauses. It reads a different view.
            StringBuilder wherestr = new StringBuilder();
            wherestr.Append(" AND isnull(IsDelete,0)=0 ");
            if (Row.Table.Columns.Contains("SortDepCode") && Row["SortDepCode"].ToString() != "")
            {
                string[] strdep = Row["SortDepCode"].ToString().Split(',');
                string dval = " AND (";
                for (int j = 0; j < strdep.Length; j++)
                {
                    dval = dval + " SortDepCode like '" + EscapeSqlLiteral(strdep[j]) + "%' OR";
                }
                dval = dval.Substring(0, dval.Length - 2);
                dval += ")";
                wherestr.Append(dval.ToString());
            }
            if (Row.Table.Columns.Contains("Name") && Row["Name"].ToString() != "")
            {
                wherestr.AppendFormat(" AND PersonName like '%{0}%'", EscapeSqlLiteral(Row["Name"].ToString()));
            }
            if (Row.Table.Columns.Contains("AuditingState") && Row["AuditingState"].ToString() != "" && Row["AuditingState"].ToString() != "全部")
            {
                wherestr.AppendFormat(" AND AuditingState = '{0}' ", EscapeSqlLiteral(Row["AuditingState"].ToString()));
            }
            if (Row.Table.Columns.Contains("NoCardTimeBegin") && !string.IsNullOrEmpty(Row["NoCardTimeBegin"].ToString()))
            {
                wherestr.Append(" and CONVERT(varchar(100), NoCardTime, 23)>= '" + AppGlobal.StrDateToDate(Row["NoCardTimeBegin"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("NoCardTimeEnd") && !string.IsNullOrEmpty(Row["NoCardTimeEnd"].ToString()))
            {
                wherestr.Append(" and CONVERT(varchar(100), NoCardTime, 23)<= '" + AppGlobal.StrDateToDate(Row["NoCardTimeEnd"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("CreateUserName") && Row["CreateUserName"].ToString() != "")
            {
                wherestr.AppendFormat(" AND CreateUserName like '%{0}%'", EscapeSqlLiteral(Row["CreateUserName"].ToString()));
            }
            if (Row.Table.Columns.Contains("AuditingDateBegin") && !string.IsNullOrEmpty(Row["AuditingDateBegin"].ToString()))
            {
                wherestr.Append(" and CONVERT(varchar(100), AuditingDate, 23)>= '" + AppGlobal.StrDateToDate(Row["AuditingDateBegin"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("AuditingDateEnd") && !string.IsNullOrEmpty(Row["AuditingDateEnd"].ToString()))
            {
                wherestr.Append(" and CONVERT(varchar(100), AuditingDate, 23)<= '" + AppGlobal.StrDateToDate(Row["AuditingDateEnd"].ToString()) + "'");
            }

            // Paged the same way as the other lists: CreateDate order with flag 1, keyed by ID.
            DataSet GetData = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, wherestr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CreateDate", 1, "View_pm_GetNonCardDescriptionApplicationListOthers", "ID");
            string stuAll = JSONHelper.ToEasyUiGrid(GetData);

            return stuAll;
        }

        /// <summary>
        /// 员工每月最多提出三次未打卡申请
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ValidateNonCardCount(DataRow Row)
        {
            // Counts the person's missing-punch records in the month of NoCardTime.
            // CONVERT(varchar(7), ..., 23) reduces the column to yyyy-mm, and CONVERT(varchar(7),
            // '{1}') keeps the first seven characters of the supplied text. So StrDateToDate must
            // return text that starts with yyyy-MM. Deleted records and records in any state other
            // than the two listed are not counted.
            StringBuilder wherestr = new StringBuilder();
            wherestr.AppendFormat(@"select count(*) from Tb_pm_NonCardDescriptionApplication t where t.PersonID='{0}' and CONVERT(varchar(7), t.NoCardTime, 23)=CONVERT(varchar(7), '{1}') and isnull(t.IsDelete,0)=0 and (isnull(t.AuditingState,'')='审核中' or isnull(t.AuditingState,'')='已审核')", EscapeSqlLiteral(Row["PersonId"].ToString()), AppGlobal.StrDateToDate(Row["NoCardTime"].ToString()));
            int count = int.Parse(new DbHelperSQLP(PubConstant.PrivateConnectionString).GetSingle(wherestr.ToString()).ToString());
            // Example: two counted records return "true" and allow the request, while three or
            // more return the limit message.
            if (count >= 3)
            {
                return ("当月未打卡申请已提交三次，请确认。");
            }
            else
                return "true";
        }

        /// <summary>
        /// 获取将未打卡说明大于上下班时间
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTimeOptions(DataRow Row)
        {
            // Convert.ToDateTime throws on DBNull or unparsable text, so NoCardTime must be a
            // valid date.
            DateTime time = Convert.ToDateTime(Row["NoCardTime"]);
            string personId = Row["PersonId"].ToString();
            // CHARINDEX(...)>0 selects plans whose PersonID occurs anywhere inside the supplied
            // text, so personId may carry several IDs. GetShiftDate, by contrast, uses equality.
            // Year and month are inserted as unpadded integers to match YearStr and MonthStr.
            string sqlStr = string.Format(@"select * from Tb_Pm_ShiftPlan
                                    where CHARINDEX(CONVERT(varchar(36),PersonID),'{0}')>0 and YearStr = '{1}' and MonthStr = '{2}'", EscapeSqlLiteral(personId), time.Year, time.Month);
            DataTable dtShift = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlStr).Tables[0];
            string shiftTypeId = string.Empty;
            if (dtShift != null && dtShift.Rows.Count > 0)
            {
                // The plan row holds one column per day of the month, named Day plus the day
                // number, so a NoCardTime on the 15th reads Day15. Only the first matching plan
                // row is used.
                shiftTypeId = dtShift.Rows[0]["Day" + time.Day.ToString()].ToString();
                // An empty value or shift type "1" gives no time slots. GetShiftDate labels "1" as
                // the 休假 entry.
                if (!string.IsNullOrEmpty(shiftTypeId) && shiftTypeId != "1")
                {
                    StringBuilder str = new StringBuilder();
                    // Unpivots up to four time ranges of one shift type into rows with Sort 0–3,
                    // each showing "begin - end" in TimeP. The len(BeginTime) > 0 condition drops
                    // ranges that are empty; a NULL begin time also drops out, because len(NULL)
                    // is NULL.
                    str.AppendFormat(@"select * from (
                                    select  0 as Sort,'时段一' as TimeTitle,ShiftTypeID,WorkTimeRegionBeginTime +' - '+ WorkTimeRegionEndTime as TimeP,WorkTimeRegionBeginTime BeginTime,WorkTimeRegionEndTime EndTime from tb_pm_ShiftType
                                    where ShiftTypeID = '{0}'
                                    union all
                                    select  1 as Sort,'时段二' as TimeTitle,ShiftTypeID,ClosingTimeRegionBeginTime +' - '+ ClosingTimeRegionEndTime as TimeP,ClosingTimeRegionBeginTime BeginTime,ClosingTimeRegionEndTime EndTime from tb_pm_ShiftType
                                    where ShiftTypeID = '{0}'
                                    union all
                                    select  2 as Sort,'时段三' as TimeTitle,ShiftTypeID,LateShiftTimeRegionBeginTime +' - '+ LateShiftTimeRegionEndTime as TimeP,LateShiftTimeRegionBeginTime BeginTime,LateShiftTimeRegionEndTime EndTime from tb_pm_ShiftType
                                    where ShiftTypeID = '{0}'
                                    union all
                                    select  3 as Sort,'时段四' as TimeTitle,ShiftTypeID,NightShiftTimeRegionBeginTime +' - '+ NightShiftTimeRegionEndTime as TimeP,NightShiftTimeRegionBeginTime BeginTime,NightShiftTimeRegionEndTime EndTime from tb_pm_ShiftType
                                    where ShiftTypeID = '{0}'
                                    ) as a
                                    where len(BeginTime) >0
                                    order by ShiftTypeID, a.Sort 
                                    ", shiftTypeId);
                    DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(str.ToString()).Tables[0];
                    string sreStr = JSONHelper.FromDataTable(dt);
                    return sreStr;
                }
                else
                {
                    // Errors use a "false|" prefix followed by the message, which sets them apart
                    // from the JSON returned on success.
                    return "false|请查看排班信息是否可用!";
                }
            }
            else
            {
                return "false|未找到当月排班信息";
            }
        }

        /// <summary>
        /// 未打卡录入是其他，选择时间暂时取选择月的1号的班次类型
        /// </summary>
        /// <param name="Row"></param>
        public string GetShiftDate(DataRow Row)
        {
            // ShiftDate must convert to a date; its year, month and day choose the plan row and
            // day column.
            DateTime time = Convert.ToDateTime(Row["ShiftDate"]);
            string personId = Row["PersonId"].ToString();
            // Unlike GetTimeOptions, this matches PersonID exactly.
            string sqlStr = string.Format(@"select * from Tb_Pm_ShiftPlan
                                    where PersonID = '{0}' and YearStr = '{1}' and MonthStr = '{2}'", EscapeSqlLiteral(personId), time.Year, time.Month);
            DataTable dtShift = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlStr).Tables[0];
            string shiftTypeId = string.Empty;
            string shitfPlanId = string.Empty;
            if (dtShift != null && dtShift.Rows.Count > 0)
            {
                // Reads the shift type for that day, along with the plan's IID, from the first
                // matching plan row.
                shiftTypeId = dtShift.Rows[0]["Day" + time.Day.ToString()].ToString();
                shitfPlanId = dtShift.Rows[0]["IID"].ToString();
                StringBuilder str = new StringBuilder();
                // A select * returns the table's columns even when no row matches. That keeps
                // ShiftName and ShiftTypeID available for the synthetic row added below.
                str.AppendFormat(@"select * from tb_pm_ShiftType where ShiftTypeID = '{0}'", shiftTypeId);
                DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(str.ToString()).Tables[0];
                // An extra column carries the plan's IID back to the caller with the shift type
                // data.
                dt.Columns.Add("ShiftPlanID");
                // With no shift or shift type "1", a synthetic row is appended with ShiftTypeID
                // "1" and the name 休假. If a real type "1" row was also found, that row stays
                // first.
                if (string.IsNullOrEmpty(shiftTypeId) || shiftTypeId == "1")
                {
                    DataRow dr = dt.NewRow();
                    dr["ShiftTypeID"] = "1";
                    dr["ShiftName"] = "休假";
                    dt.Rows.Add(dr);
                }
                // The plan ID is written only to the first row. When shiftTypeId is set, is not
                // "1", and has no matching shift type row, the table is empty and Rows[0] throws.
                dt.Rows[0]["ShiftPlanID"] = shitfPlanId;
                string sreStr = JSONHelper.FromDataTable(dt);
                return sreStr;
            }
            else
            {
                return "false|未找到当月排班信息";
            }
        }

        #endregion

        #region 排班导入处理

        /// <summary>
        /// 排班导入
        /// </summary>
        /// <param name="markID">导入批次标识</param>
        public DataSet SchedulingImport(string markID)
        {
            // Same static connection assignment as in LeaveDetailsGetOrAdd. The procedure call
            // below runs on its own DbHelperSQLP instance.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters ={
                                          new SqlParameter("@MarkID", SqlDbType.VarChar, 50)
                                      };
            // Trim throws on a null markID, so callers must pass a non-null batch identifier.
            parameters[0].Value = markID.Trim();   //MarkID

            string sqlStr = "Proc_SchedulingImport";
            // Returns the procedure's whole DataSet with every result set, unlike
            // LeaveDetailsGetOrAdd, which keeps only the first table.
            return new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure(sqlStr, parameters, "RetDataSet");
        }

        #endregion 

        #region 记录日志
        /// <summary>  
        /// 记录错误日志  
        /// </summary>  
        /// <param name="className">类名</param>  
        /// <param name="body">链接</param> 
        /// <param name="ex">Exception</param>  
        public static void ErrorRecord(string className, string body, Exception ex)
        {
            //指定日志文件的目录  
            string fileName = "D:\\Log\\Error_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            //定义文件信息对象   
            System.IO.FileStream fs = null;
            // Creates the day's file on first use and appends to it afterwards, so all errors of
            // one day share one file. A missing directory makes the FileStream constructor throw
            // here, outside the try below.
            if (!System.IO.File.Exists(fileName))
            {
                //创建一个文件流，用以写入或者创建一个StreamWriter    
                fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
            }
            else
            {
                //打开一个现有文件进行追加   
                fs = new System.IO.FileStream(fileName, System.IO.FileMode.Append);
            }

            try
            {
                // Frame 0 is ErrorRecord itself, so GetFrame(1) names the method that called it.
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace(true);
                //获取调用类的方法名  
                string MethodName = trace.GetFrame(1).GetMethod().Name.ToString();

                System.IO.StreamWriter m_streamWriter = new System.IO.StreamWriter(fs);
                m_streamWriter.WriteLine("—————————————————————————————–");
                //开始写入     
                m_streamWriter.WriteLine("日 期：" + System.DateTime.Now.ToString("G"));
                m_streamWriter.WriteLine("类 名：" + className);
                m_streamWriter.WriteLine("调用错误记录的方法：" + MethodName);
                m_streamWriter.WriteLine("链接：" + body);
                // Only the exception message is written; the stack trace and inner exceptions are
                // not.
                m_streamWriter.WriteLine("错误消息：" + ex.Message.ToString());
                //清空缓冲区  
                m_streamWriter.Close();
            }
            catch (System.IO.IOException Output){
                //获取调用类的方法名  
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace(true);
                // Only an IOException raised while writing reaches this block; other exceptions
                // propagate to the caller.
                string MethodName = trace.GetFrame(1).GetMethod().Name.ToString();

                // The fallback writes to the same FileStream fs. It adds the method that threw
                // (ex.TargetSite) and the reason the first write failed.
                System.IO.StreamWriter err_streamWriter = new System.IO.StreamWriter(fs);
                err_streamWriter.WriteLine("—————————————————————————————–");
                //开始写入     
                err_streamWriter.WriteLine("日 期：" + System.DateTime.Now.ToString("G"));
                err_streamWriter.WriteLine("类 名：" + className);
                err_streamWriter.WriteLine("调用错误记录的方法：" + MethodName);
                err_streamWriter.WriteLine("引发错误的方法：" + ex.TargetSite.ToString());
                err_streamWriter.WriteLine("链接：" + body);
                err_streamWriter.WriteLine("错误未被记录！原因：" + Output.Message.ToString());
                //清空缓冲区  
                err_streamWriter.Close();
            }
        }
        #endregion

        /// <summary>
        /// Builds the paged insured list. Its filters test containment with CHARINDEX rather than
        /// prefix LIKE, and the page is sorted by IsInsured.
        /// </summary>
        private string InsuredTypeList(DataRow Row)
        {

            string Searchstr = "";
            if (Row.Table.Columns.Contains("PersonName") && !string.IsNullOrEmpty(Row["PersonName"].ToString()))
            {
                Searchstr = Searchstr + " and Name like '%" + EscapeSqlLiteral(Row["PersonName"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("SortDepCode") && !string.IsNullOrEmpty(Row["SortDepCode"].ToString()))
            {
                // The row's SortDepCode must occur inside the supplied text. For example, input
                // "01,02" matches codes "01" and "02", and also any shorter code such as "1" that
                // is a substring of it.
                Searchstr = Searchstr + " and CHARINDEX(CONVERT(VARCHAR(50),SortDepCode),'" + EscapeSqlLiteral(Row["SortDepCode"].ToString()) + "') >0";
            }

            if (Row.Table.Columns.Contains("RoleCode") && !string.IsNullOrEmpty(Row["RoleCode"].ToString()))
            {
                // Same containment test for RoleCode: the supplied text may list several codes.
                Searchstr = Searchstr + " and CHARINDEX(CONVERT(VARCHAR(50),RoleCode),'" + EscapeSqlLiteral(Row["RoleCode"].ToString()) + "') >0";
            }
            if (Row.Table.Columns.Contains("PaperCode") && !string.IsNullOrEmpty(Row["PaperCode"].ToString()))
            {
                Searchstr = Searchstr + " and PaperCode like '%" + EscapeSqlLiteral(Row["PaperCode"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("IsInsured1") && !string.IsNullOrEmpty(Row["IsInsured1"].ToString()))
            {
                // The request columns IsInsured1 and InsuredTypeID1 filter the view's IsInsured
                // and InsuredTypeID columns by exact value.
                Searchstr = Searchstr + " and IsInsured = '" + EscapeSqlLiteral(Row["IsInsured1"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("InsuredTypeID1") && !string.IsNullOrEmpty(Row["InsuredTypeID1"].ToString()))
            {
                Searchstr = Searchstr + " and InsuredTypeID = '" + EscapeSqlLiteral(Row["InsuredTypeID1"].ToString()) + "'";
            }
            // 员工状态
            if (Row.Table.Columns.Contains("checkbox1") && !string.IsNullOrEmpty(Row["checkbox1"].ToString()))
            {
                // checkbox1 carries the selected employee states as one string, and a row matches
                // when its PersonState occurs inside it.
                Searchstr = Searchstr + " and  CHARINDEX(CONVERT(VARCHAR(50),PersonState),'" + EscapeSqlLiteral(Row["checkbox1"].ToString()) + "') >0";
            }

            // Strips the quotes from LoginRoles and splits on commas. For example, "'A','B'"
            // becomes A and B.
            string[] searchRole = Bp.LoginRoles.Replace("'", "").ToString().Split(',');
            string rolsCode = "(";
            for (int i = 0; i < searchRole.Length; i++)
            {
                // Each role adds " RoleCode='x' OR ", so the loop leaves a trailing " OR " for the
                // next line to cut.
                rolsCode = rolsCode + " RoleCode='" + searchRole[i] + "' OR ";
            }
            // Cutting four characters removes that final " OR ". A and B give "( RoleCode='A' OR
            // RoleCode='B') ". Split always yields at least one element, so an empty LoginRoles
            // produces RoleCode=''.
            rolsCode = rolsCode.Substring(0, rolsCode.Length - 4) + ") ";
            // Only department scoping applies here; the RoleRolePope condition used by the
            // attendance lists is not added.
            Searchstr = Searchstr + " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE 1=1 and " + rolsCode + ")  )";
            // Stores the finished filter text in Bp.LoginExcelSQL, where it stays after the call.
            Bp.LoginExcelSQL = Searchstr.ToString();
            string storedProcedureName = "View_Pm_InsuredList";
            int PageCount, Counts;
            // Uses local out variables for the totals instead of the members. It sorts by
            // IsInsured with flag 0, reads View_Pm_InsuredList and is keyed by ID.
            DataSet GetData = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, Searchstr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IsInsured", 0, storedProcedureName, "ID");
            string stuAll = JSONHelper.ToEasyUiGrid(GetData);
            return stuAll;
        }

        /// <summary>
        /// Saves one insured record: an UPDATE when ID is non-empty and an INSERT when the ID
        /// column exists but is empty. The result is a status text, never an exception.
        /// </summary>
        private string SaveInsured(DataRow Row)
        {
            string Str = "";
            try
            {
                string sqlStr = "";
                // Without an ID column, sqlStr stays empty and that empty command is still passed
                // to ExecuteSql.
                if (Row.Table.Columns.Contains("ID"))
                {
                    if (!string.IsNullOrEmpty(Row["ID"].ToString()))
                    {
                        sqlStr = "UPDATE dbo.Tb_Pm_Insured SET IsInsured='" + EscapeSqlLiteral(Row["IsInsured"].ToString()) + "',InsuredTypeID='" + EscapeSqlLiteral(Row["InsuredTypeID"].ToString()) + "' WHERE ID='" + EscapeSqlLiteral(Row["ID"].ToString()) + "'";
                    }
                    else
                    {
                        // The positional VALUES list means Tb_Pm_Insured must have exactly four
                        // columns in this order: a new GUID key, PersonID, IsInsured and
                        // InsuredTypeID.
                        sqlStr = "INSERT INTO Tb_Pm_Insured VALUES(NEWID(),'" + EscapeSqlLiteral(Row["PersonID"].ToString()) + "','" + EscapeSqlLiteral(Row["IsInsured"].ToString()) + "','" + EscapeSqlLiteral(Row["InsuredTypeID"]?.ToString()) + "')";
                    }

                }
                // Runs on the connection string of a new BasePage instance rather than on
                // PubConstant.PrivateConnectionString.
                new DbHelperSQLP(new BasePage().LoginSQLConnStr.ToString()).ExecuteSql(sqlStr);

                // Insert and update both report the same success text. Any exception, including
                // one from a missing column, returns its message instead.
                Str = "修改成功!";
            }
            catch (Exception ex)
            {
                Str = ex.Message;
            }
            return Str;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal, turning a'b into
        /// a''b. A null becomes an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
