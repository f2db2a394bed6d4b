/*
 * Generates, lists and edits monthly shift schedules in SQL Server for a department's staff. Most
 * methods read their inputs from one DataRow and return a status string or JSON. Generation copies
 * each person's configured shift type into one plan row per calendar day. It then rewrites the
 * month's active template dates to the shift type named "休假". Listing builds a per-person, 31-day
 * select and passes the whole statement to a paging stored procedure. Day edits call one update
 * procedure per day, with a rest-quota check first for single edits, and on-duty saving replaces
 * each person's night entries for the month.
 */
namespace Libraries
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using System.Transactions;
    using System.Linq;
    using System.Data.SqlClient;
    using ELBELIA.Common;
    using ELBELIA.DBUtility;
    using DBComTables;
    /// <summary>
    /// 月度排班
    /// </summary>
    public partial class CSPerson : PubInfo
    {
        /// <summary>
        /// 月度排班初始化事件
        /// </summary>
        /// <param name="Row">需处理数据行。</param>
        /// <returns>处理结果。</returns>
        private string AddSchedulingPlanLists(DataRow Row)
        {
            // Year and Month must be non-empty. The Convert.ToInt32 calls further down sit outside
            // the try, so non-numeric text throws to the caller rather than returning a message.
            if (string.IsNullOrEmpty(Row["Year"].ToString()) || string.IsNullOrEmpty(Row["Month"].ToString()))
            {
                return "参数异常!";
            }

            string sqlWhere = string.Empty;
            // A department code is required; single quotes are doubled before the code is spliced
            // into the filter text.
            if (Row.Table.Columns.Contains("SortDepCode") && !string.IsNullOrEmpty(Row["SortDepCode"].ToString()))
            {
                sqlWhere += " and DepCode='" + Row["SortDepCode"].ToString().Replace("'", "''") + "'";

            }
            else
            {
                return "请选择需要操作人员的机构信息!";
            }
            //操作人员
            if (Row.Table.Columns.Contains("PersonListID") && !string.IsNullOrEmpty(Row["PersonListID"].ToString()))
            {
                // PersonListID is comma-separated; each id is quoted with doubled single quotes
                // and the leading comma is stripped, so "a,b" becomes "'a','b'" for an IN list.
                string[] personList = Row["PersonListID"].ToString().Split(',');
                string subsqlWhere = string.Empty;
                foreach (string per in personList)
                {
                    subsqlWhere = string.Format("{0},'{1}'", subsqlWhere, per.Replace("'", "''"));
                }
                sqlWhere = string.Format("and PersonID in ({0})", subsqlWhere.Remove(0, 1));
            }
            else
            {
                return "请选择需要操作人员!";
            }

            int Year = Convert.ToInt32(Row["Year"]);
            int Month = Convert.ToInt32(Row["Month"]);

            // Only the current month or a later one can be generated, judged against the server
            // clock: an earlier year is refused outright, and in the current year a smaller month
            // number is refused.
            if (Year < DateTime.Now.Year)
            {
                return "无法操作往年数据!";
            }
            if (Year == DateTime.Now.Year && Month < DateTime.Now.Month)
            {
                return "无法操作往月数据!";
            }

            string depCode = Row["SortDepCode"].ToString();
            string codeStatus = "修改失败!";

            // Everything from the first query to the summary message runs inside this try, so any
            // database or conversion error ends as the generic failure string in the catch.
            try
            {
                //重排前进行检验(下列人员重排数据是否已有数据,如有则不进行重排动作)
                DataTable dtResult = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(string.Format(
                                          @"select SchedulingPlanID,DepCode,PersonID,PersonName,PlanDate,PlanType,PlanTypeValue,day(PlanDate) as Days,MONTH(PlanDate) as Months FROM View_Tb_Pm_SchedulingPlan WHERE YEAR(PlanDate)  = '{0}' and Month(PlanDate)='{1}' {2}"
                                        , Year, Month, sqlWhere)).Tables[0];

                // Nothing is inserted if any selected person already has plan rows for the month.
                // The message lists one PersonName per existing row, so a person with a full month
                // appears once per day.
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    string strNames = string.Empty;
                    foreach (DataRow dr in dtResult.Rows)
                    {
                        strNames += string.Format(",{0}", dr["PersonName"]);
                    }
                    return string.Format("生成失败,此下列表[{1}年{2}月]排班计划已有数据:[{0}]", strNames.Remove(0, 1), Year, Month);
                }

                //重排只允许重置已经存在班次模板的人员
                DataTable dtShiftSetting = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(string.Format(
                                          @"select * FROM View_Pm_ShiftSetting WHERE YEAR  = '{0}' and Month='{1}'  AND ISNULL(IsDelete,0)=0  {2}", Year, Month, sqlWhere)).Tables[0];
                // When the shift-setting query returns no rows, the method stops before any
                // insert; only people with a non-deleted setting for the month get plan rows.
                if (dtShiftSetting != null && dtShiftSetting.Rows.Count <= 0)
                {
                    return string.Format("重置失败,请检查所操作员工[{0}年{1}月]请检阅班次是否已进行设置!", Year, Month);
                }
                //休假班次编辑(排休日使用班次)
                DataTable dtShiftType = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(string.Format(
                                                     @"select * from  tb_pm_ShiftType where isnull(IsDelete,0)=0 and ShiftName='休假' ")).Tables[0];

                string HolSetting = string.Empty;
                //特殊日期(排休日期规则设置节假日期)
                DataTable dtHoliday = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(string.Format(
                                                     @"select day(TemplateDate) as Days,MONTH(TemplateDate) as Months,TemplateDate FROM tb_pm_Template WHERE YEAR(TemplateDate) = '{0}' and Month(TemplateDate)='{1}' and State = 0", Year, Month)).Tables[0];
                // Tempday collects ",Name" for each person whose insert affected rows, and it
                // feeds the final summary.
                string Tempday = string.Empty;
                // Gregorian leap rule: 2024 is leap (divisible by 4, not by 100), 2100 is not
                // (divisible by 100 but not 400), and 2000 is (divisible by 400).
                bool isRun = ((Year % 4 == 0) && (Year % 100 != 0)) || (Year % 400 == 0); //判断是不是闰年
                // Months 4, 6, 9 and 11 have 30 days; together with the leap flag this lets the
                // day loop skip dates that do not exist.
                bool isMonth30 = Month == 4 || Month == 6 || Month == 9 || Month == 11;

                // One INSERT per shift-setting row: every day of the month gets that row's
                // ShiftName as PlanType and ShiftTypeID as PlanTypeValue, stamped with the login
                // user code and the current time.
                foreach (DataRow dr in dtShiftSetting.Rows)
                {
                    string ShiftTypeID = dr["ShiftTypeID"].ToString();
                    string ShiftName = dr["ShiftName"].ToString();
                    string TemplateDate = string.Empty;
                    string subValues = string.Empty;
                    // Days 1 to 31 are tried and the skip test drops impossible ones. In a leap
                    // February days 30 and 31 go, in any other February everything above 28 goes,
                    // and in a 30-day month only day 31 goes. March therefore yields 31 tuples,
                    // April 30 and February 2024 29.
                    for (int i = 1; i < 32; i++)
                    {
                        // The date is written without zero padding, for example "2024-3-5
                        // 00:00:00", and SQL Server converts it on insert.
                        TemplateDate = string.Format("{0}-{1}-{2} 00:00:00", Year, Month, i);
                        //润年进行根据月份进行筛选
                        if (((isRun && Month == 2 && i >= 30) || (!isRun && Month == 2 && i > 28)) || (isMonth30 && i == 31))
                        {
                            continue;
                        }
                        // Each tuple starts with newid() so the server creates the plan key; the
                        // leading comma of the first tuple is stripped when the statement is
                        // assembled.
                        subValues += string.Format(",(newid(),'{0}','{1}','{2}' ,'{3}','{4}','{5}','{6}')",
                            dr["DepCode"], dr["PersonID"], TemplateDate, dr["ShiftName"], dr["ShiftTypeID"], Bp.LoginUserCode, DateTime.Now);

                    }
                    string sql = string.Format(@"INSERT INTO [dbo].[Tb_Pm_SchedulingPlan]
                                                              ([SchedulingPlanID] ,[DepCode],[PersonID] ,[PlanDate] ,[PlanType] ,[PlanTypeValue] ,[InputOperID],[InputTime])
                                                               VALUES 
                                                               {0};", subValues.Remove(0, 1));

                    //insert进行排班
                    int result = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
                    // A person is reported as generated only when their insert affected at least
                    // one row.
                    if (result > 0)
                    {
                        Tempday = Tempday + "," + dr["PersonName"].ToString();
                    }

                }

                //特殊日期(排休日使用轮休设置模板日期)
                if (dtHoliday != null && dtHoliday.Rows.Count > 0 && dtShiftType.Rows.Count > 0)
                {

                    string ShiftTypeID = dtShiftType.Rows[0]["ShiftTypeID"].ToString();
                    string subValues = string.Empty;
                    // Template dates are quoted into an IN list and appended to the existing
                    // person filter, so only the selected people are rewritten, and only on those
                    // dates.
                    foreach (DataRow dr in dtHoliday.Rows)
                    {
                        subValues = string.Format("{0},'{1}'", subValues, dr["TemplateDate"]);
                    }
                    sqlWhere += string.Format(" and  PlanDate in ({0})", subValues.Remove(0, 1));
                   
                    // PlanTypeValue and PlanType are both replaced, together with the operation
                    // user and time. The year and month test keeps the update inside the generated
                    // month.
                    string subsql = "PlanTypeValue='" + ShiftTypeID + "'";
                    subsql = string.Format("{0},PlanType='{1}',OperationOperID='{2}',OperationTime='{3}'",
                                                    subsql, "休假", Bp.LoginUserCode, DateTime.Now);
                    subsql = string.Format(@" 
                                                    Update Tb_Pm_SchedulingPlan set
                                                    {0}
                                                    where 1=1  {1}  and  YEAR(PlanDate)  = '{2}' and Month(PlanDate)='{3}'", subsql, sqlWhere, Year, Month);

                    //做休假修改动作
                    int restResult = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(subsql);
                }

                // The summary lists the names gathered in Tempday after its leading comma is
                // removed.
                codeStatus = string.Format("此下列表[{1}年{2}月]排班计划已生成:[{0}](如有未生成成功者，请检阅班次是否设置)", Tempday.Remove(0, 1), Year, Month);
            }
            catch
            {
                codeStatus = "修改失败,参数异常!";
            }

            return codeStatus;
        }



        /// <summary>
        /// 获取月度排班查询列表
        /// </summary>
        /// <param name="Row">需处理数据行。</param>
        /// <returns></returns>
        public string GetSchedulingPlanList(DataRow Row)
        {
            try
            {
                // Missing year or month returns an empty string instead of grid JSON.
                if (string.IsNullOrEmpty(Row["Year"].ToString()) || string.IsNullOrEmpty(Row["Month"].ToString()))
                {
                    return "";
                }

                int year = Convert.ToInt32(Row["Year"]);
                int month = Convert.ToInt32(Row["Month"]);

                StringBuilder strSubSql = new StringBuilder();
                // Optional person filter: the ids are quoted, joined and applied as an IN list on
                // the person ID column.
                if (Row.Table.Columns.Contains("PersonListID") && !string.IsNullOrEmpty(Row["PersonListID"].ToString()))
                {
                    string[] personList = Row["PersonListID"].ToString().Split(',');
                    StringBuilder subsqlWhere = new StringBuilder();
                    foreach (string per in personList)
                    {
                        subsqlWhere.AppendFormat(",'{0}'", per.Replace("'", "''"));
                    }
                    strSubSql.Append(subsqlWhere.ToString().Remove(0, 1));
                }

                string depCode = Row["SortDepCode"].ToString();
                StringBuilder strSqlWhere = new StringBuilder();

                // The department filter is a prefix LIKE on SortDepCode, so a code such as "01"
                // also matches "0101" and any deeper code.
                if (!string.IsNullOrEmpty(depCode))
                {
                    strSqlWhere.Append(string.Format(" and c.SortDepCode like  '{0}%'", depCode.Replace("'", "''")));
                }
                if (!string.IsNullOrEmpty(strSubSql.ToString()))
                {
                    strSqlWhere.Append(string.Format(" and ID in  ({0})", strSubSql));
                }
                // Rows are narrowed twice by the login roles. The person's department must be
                // granted to one of those roles, and the person's role must be a child role of one
                // of them. Bp.LoginRoles is inserted as it is, so it has to already be IN-list
                // text.
                strSqlWhere.AppendFormat(@" AND (a.DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN ({0}))  )", Bp.LoginRoles);
                strSqlWhere.AppendFormat(@" AND (a.RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN ({0}))  )", Bp.LoginRoles);
              
                StringBuilder sqlSelect = new StringBuilder();
                // Year and month are echoed as YearShow and MonthShow. Plan, department and shift
                // setting are left-joined, so active people without a plan still appear with NULL
                // plan columns. A NULL DayN shows ",休假" followed by Get_OndutyName for that day.
                // The audit flag maps NULL to 未审核, '0' to 审核未通过 and anything else to 已审核.
                sqlSelect.AppendFormat(
                    @" SELECT '{0}' as YearShow,'{1}' as MonthShow,a.DepCode,ID as PersonID,a.BankAccount,a.IsDelete,a.Name as PersonName,PersonState,WorkSign,RoleName,a.DepName,a.Sex,a.RoleCode,                          
                    b.MonthStr as [Month],b.YearStr as [Year],b.IID as ShiftPlanID,c.SortDepCode , b.IID,case when isnull(b.isAudit,'-1')='-1' then '未审核' when b.isAudit = '0' then '审核未通过' else '已审核' end as IsAuditType,
                    d.RestDay, isnull(d.isSpecial,'未设置') as isSpecial,a.PaperCode,                       
                    isnull(dbo.Get_ShiftTypeName(b.Day1),',休假')+dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,1)  as Day1,          
                    isnull(dbo.Get_ShiftTypeName(b.Day2),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,2) as Day2,          
                    isnull(dbo.Get_ShiftTypeName(b.Day3),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,3) as Day3,          
                    isnull(dbo.Get_ShiftTypeName(b.Day4),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,4) as Day4,            
                    isnull(dbo.Get_ShiftTypeName(b.Day5),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,5) as Day5,          
                    isnull(dbo.Get_ShiftTypeName(b.Day6),',休假')  +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,6) as Day6,          
                    isnull(dbo.Get_ShiftTypeName(b.Day7),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,7) as Day7,          
                    isnull(dbo.Get_ShiftTypeName(b.Day8),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,8) as Day8,          
                    isnull(dbo.Get_ShiftTypeName(b.Day9),',休假')  +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,9) as Day9,            
                    isnull(dbo.Get_ShiftTypeName(b.Day10),',休假')  +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,10) as Day10,          
                    isnull(dbo.Get_ShiftTypeName(b.Day11),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,11) as Day11,          
                    isnull(dbo.Get_ShiftTypeName(b.Day12),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,12) as Day12,          
                    isnull(dbo.Get_ShiftTypeName(b.Day13),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,13) as Day13,          
                    isnull(dbo.Get_ShiftTypeName(b.Day14),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,14) as Day14,            
                    isnull(dbo.Get_ShiftTypeName(b.Day15),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,15) as Day15,          
                    isnull(dbo.Get_ShiftTypeName(b.Day16),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,16) as Day16,          
                    isnull(dbo.Get_ShiftTypeName(b.Day17),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,17) as Day17,          
                    Isnull(dbo.Get_ShiftTypeName(b.Day18),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,18) as Day18,          
                    isnull(dbo.Get_ShiftTypeName(b.Day19),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,19) as Day19,            
                    isnull(dbo.Get_ShiftTypeName(b.Day20),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,20) as Day20,          
                    isnull(dbo.Get_ShiftTypeName(b.Day21),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,21) as Day21,          
                    isnull(dbo.Get_ShiftTypeName(b.Day22),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,22) as Day22,          
                    isnull(dbo.Get_ShiftTypeName(b.Day23),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,23) as Day23,          
                    isnull(dbo.Get_ShiftTypeName(b.Day24),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,24) as Day24,            
                    isnull(dbo.Get_ShiftTypeName(b.Day25),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,25) as Day25,          
                    isnull(dbo.Get_ShiftTypeName(b.Day26),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,26) as Day26,          
                    isnull(dbo.Get_ShiftTypeName(b.Day27),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,27) as Day27,          
                    isnull(dbo.Get_ShiftTypeName(b.Day28),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,28) as Day28,          
                    isnull(dbo.Get_ShiftTypeName(b.Day29),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,29) as Day29,            
                    isnull(dbo.Get_ShiftTypeName(b.Day30),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,30) as Day30,          
                    isnull(dbo.Get_ShiftTypeName(b.Day31),',休假') +dbo.Get_OndutyName(ID,a.DepCode,b.YearStr,b.MonthStr,31) as Day31                          
                    FROM Tb_Pm_PersonList as a                           
                    left outer join Tb_Pm_ShiftPlan as b on a.DepCode = b.DepCode and a.Id = b. PersonID and  YearStr = {0} and MonthStr = {1}                 
                    left outer join Tb_Sys_Department as c on a.DepCode = c.depcode         
                    left outer join View_Pm_ShiftSetting as d  on d.PersonID = a.Id and d.Year = {0} and d.Month = {1}                  
                    WHERE a.PersonState in ('已建档','已入职未转正','已转正未离职') and   isnull(a.IsDelete,0) = 0  {2}  ", year, month, strSqlWhere);

                // The paging procedure receives the complete select statement, and page and rows
                // come from the row's page and rows columns. Sorting is on
                // "DepCode,PersonID,Month,Year" with Sort 1. The total page and record counts are
                // written into this instance's PageCount and Counts.
                DataSet dsResult = GetSchedulingPlanDataList(year, month, Bp.LoginSQLConnStr, out this.PageCount, out this.Counts, strSqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "DepCode,PersonID,Month,Year", 1, "view_Tb_Pm_ShiftPlan_GetTemplateData", "PersonID", sqlSelect);

                // The resulting DataSet is serialised by JSONHelper for an EasyUI grid.
                string result = JSONHelper.ToEasyUiGrid(dsResult);

                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 月度排班数据查询
        /// </summary>
        /// <param name="Year">年份</param>
        /// <param name="month">月份</param>        
        /// <param name="LoginSQLConnStr">连接地址</param>
        /// <param name="PageCount">页数</param>
        /// <param name="Counts">条数</param>
        /// <param name="StrCondition">条件</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="PageSize">每页显示记录数</param>
        /// <param name="SortField">排序</param>
        /// <param name="Sort">排序为升序还是降序 1位降序 0为升序</param>
        /// <param name="SQLView">查询视图</param>
        /// <param name="SQLParaKey">视图key值</param>
        /// <returns>返回查询集</returns>
        public static DataSet GetSchedulingPlanDataList(int Year, int month, string LoginSQLConnStr, out int PageCount, out int Counts
            , string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey, StringBuilder sqlSelect)
        {

            // Values are assigned by index below, and the two output values are read back from
            // positions 7 and 8 after the call. Reordering or adding entries means updating every
            // index.
            SqlParameter[] parameters = {
				new SqlParameter("@FldName", SqlDbType.VarChar,255),
				new SqlParameter("@PageSize", SqlDbType.Int),
				new SqlParameter("@PageIndex", SqlDbType.Int),
				new SqlParameter("@FldSort", SqlDbType.VarChar,1000),
				new SqlParameter("@Sort", SqlDbType.Int),
				new SqlParameter("@StrCondition", SqlDbType.VarChar),
                new SqlParameter("@Id", SqlDbType.VarChar,50),
                new SqlParameter("@PageCount", SqlDbType.Int,4,ParameterDirection.Output, false,0,0,
				string.Empty, DataRowVersion.Default, null),
				new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,
				string.Empty, DataRowVersion.Default, null)};


            // All columns of the supplied statement are returned.
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            // A page index of 0 is treated as page 1; every other value is passed through
            // unchanged.
            parameters[2].Value = (PageIndex == 0 ? 1 : PageIndex);
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // The full select text travels in @StrCondition and the key column name in @Id.
            parameters[5].Value = sqlSelect.ToString();
            parameters[6].Value = SQLParaKey;

            // Runs on the connection string passed in, while the other queries in this class use
            // the private connection string.
            DataSet ds = new DbHelperSQLP(LoginSQLConnStr).RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");

            // The output counts are read only after the procedure has run.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);

            return ds;
        }

        /// <summary>
        /// 员工单人修改班次信息。
        /// </summary>
        /// <param name="Row">需处理数据行。</param>
        /// <returns>处理结果。</returns>
        private string SetSchedulingPlanSingle(DataRow Row)
        {
            // Stays the failure message unless the update procedure completes, in which case it
            // becomes the literal "true".
            string Result = "修改失败!";


            // The row must carry ShiftPlanIDUpdate, which names the plan to change, as well as a
            // year and month. PlanPersonListID names the one person being edited.
            if (!Row.Table.Columns.Contains("ShiftPlanIDUpdate")) return "未检测到有需要修改的数据!";
            string ShiftPlanIDUpdate = Row["ShiftPlanIDUpdate"].ToString();
            if (string.IsNullOrEmpty(Row["Year"].ToString()) || string.IsNullOrEmpty(Row["Month"].ToString()))
            {
                return "请选择年月!";
            }

            string PlanPersonListID = Row["PlanPersonListID"].ToString();//修改班次人员

            //根据人员获取所需月份的排班计划
            if (Row["PlanShiftTypeID"].ToString().Equals("1") || string.IsNullOrEmpty(Row["PlanShiftTypeID"].ToString()))
            {
                // Sets the static connection string of DbHelperSQL, which is shared by every other
                // user of that class. The queries below use their own DbHelperSQLP instances.
                DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
                //判断人员的是否所选月份是否已有设置月度绩效模板,有则进去进行判断
                string strsqldr = string.Format(
                                          @"select aa.DepCode,aa.PersonID,aa.Year,aa.Month,a.RestDay,aa.isSpecial         
                                              ,aa.HolidayStrategy         
                                              from Tb_Pm_ShiftSetting as aa                   
                                              left outer join View_Tb_Pm_SchedulingRestRules as a  on aa.SchedulingRestRulesID = a.ID       
                                              where ISNULL(IsDelete,0) = 0 and ISNULL(a.State,0) = 0   and aa.PersonID='{0}' and Year ='{1}' and Month='{2}'", Row["PlanPersonListID"].ToString().Replace("'", "''"),
                                             Row["Year"].ToString().Replace("'", "''"), Row["Month"].ToString().Replace("'", "''"));
                // The person's non-deleted shift setting for the month, joined to its rest rule
                // with State 0, supplies RestDay, isSpecial and HolidayStrategy. With no such row
                // the checks are skipped and the update proceeds.
                DataTable dtResult = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strsqldr).Tables[0];
                if (dtResult != null && dtResult.Rows.Count > 0)
                {

                    //第一步获取所选连接的天数是否在休假模板设置内
                    string strPlanDate = string.Format("{0}-{1}-{2}", Row["Year"].ToString(), Row["Month"].ToString(), Row["PlanDayColumn"].ToString());

                    // A date that is an active template date for the person's HolidayStrategy is
                    // accepted without further checks; only other dates fall through to the quota
                    // test.
                    DataTable dtResultPlanDate = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(string.Format(@"select * FROM tb_pm_Template WHERE  State = 0 and  convert(varchar(30),TemplateDate,23)=convert(varchar(30),'{0}',23) and TemplatelTypeID='{1}' ",
                                                 Convert.ToDateTime(strPlanDate).ToString("yyyy-MM-dd"), dtResult.Rows[0]["HolidayStrategy"])).Tables[0];
                    //获取该人该月所有已休假日期()
                    if (dtResultPlanDate.Rows.Count == 0)
                    {
                        //轮休
                        if (dtResult.Rows[0]["isSpecial"].ToString().Equals("普通岗"))
                        {
                            // A person whose setting is "普通岗" cannot be given a manual rest day on
                            // an ordinary date.
                            return string.Format("当前人员{0}年{1}月为普通岗班次，无法进行手动休假!", Row["Year"].ToString(), Row["Month"].ToString());
                        }
                        // An empty RestDay means no quota applies, so the update proceeds.
                        string restVal = dtResult.Rows[0]["RestDay"].ToString();
                        if (!string.IsNullOrEmpty(restVal))
                        {
                            int planYear = Convert.ToInt32(Row["Year"]);
                            int planMonth = Convert.ToInt32(Row["Month"]);
                            // Counts the plan's detail rows where ShiftTime1 and ShiftTime2 are
                            // both null and that fall on no active template date of the month,
                            // ordered by day.
                            string sqlPerRestTemplate = string.Format(
                                                  @"  select * from Tb_Pm_ShiftPlanDetail
                                                        where ShiftPlanID = '{0}' and (ShiftTime1 is null and ShiftTime2 is null) 	
                                                        and convert(varchar(30),ShiftDate,23) not in (select convert(varchar(30),TemplateDate,23) FROM tb_pm_Template WHERE  State = 0 and YEAR(TemplateDate)='{1}' and month(TemplateDate)='{2}') 
                                                        order by DayStr  ", Row["ShiftPlanIDUpdate"].ToString().Replace("'", "''"), planYear, planMonth);
                            DataTable dtPerRestTemplate = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlPerRestTemplate).Tables[0];

                            //休息模式不等同于休假模式1
                            string sqlHolidayTemplate = string.Format(@"select convert(varchar(30),TemplateDate,23) as TemplateDate,Day(TemplateDate) as TemplateDateDay FROM tb_pm_Template WHERE  State = 0 and YEAR(TemplateDate)={0} and month(TemplateDate)={1}", planYear, planMonth);
                            // RestDay can be stored as a decimal; Convert.ToInt32 on a decimal
                            // rounds half to even, so "4.5" gives 4 and "5.5" gives 6.
                            int RestDay = Convert.ToInt32(Convert.ToDecimal(restVal));
                            // Once the count reaches the quota the change is refused. With RestDay
                            // 4 and four such rows, the message lists them and nothing is updated;
                            // with three rows the update goes ahead.
                            if (dtPerRestTemplate.Rows.Count >= RestDay)
                            {
                                string strdays = string.Empty;
                                string strhol = string.Empty;
                                // Days are listed only when there are at most 8; with more, the
                                // first pass adds an ellipsis and stops. The holiday list below
                                // follows the same rule.
                                for (int i = 0; i < dtPerRestTemplate.Rows.Count; i++)
                                {
                                    if (dtPerRestTemplate.Rows.Count > 8)
                                    {
                                        strdays = strdays + "...";
                                        break;
                                    }
                                    strdays = strdays + "," + dtPerRestTemplate.Rows[i]["DayStr"].ToString();
                                }

                                DataTable dtHolidayTemplate = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlHolidayTemplate).Tables[0];
                                for (int i = 0; i < dtHolidayTemplate.Rows.Count; i++)
                                {
                                    if (dtHolidayTemplate.Rows.Count > 8)
                                    {
                                        strhol = strhol + "...";
                                        break;
                                    }
                                    strhol = strhol + "," + dtHolidayTemplate.Rows[i]["TemplateDateDay"].ToString();
                                }
                                // The "other holidays" part is added to the message only when the
                                // month has at least one active template date.
                                if (!string.IsNullOrEmpty(strhol))
                                {
                                    strhol = string.Format(",其他假日[{0}]", strhol.Remove(0, 1));
                                }
                                return string.Format("{0}年{1}月,该人员已有[{2}]号休假{5},共{3}天(最高天数:{4});", Row["Year"].ToString(), Row["Month"].ToString(), strdays.Remove(0, 1), dtPerRestTemplate.Rows.Count, RestDay, strhol);
                            }
                        }
                    }
                }
            }
            try
            {
                int Year = Convert.ToInt32(Row["Year"]);
                int Month = Convert.ToInt32(Row["Month"]);
                // Six parameters are assigned by index: the new shift type, the login user, year,
                // month, the day number from PlanDayColumn and the plan id from ShiftPlanIDUpdate.
                SqlParameter[] parameters = {
                    new SqlParameter("@ShiftTypeID", SqlDbType.VarChar,50),
				new SqlParameter("@LoginUserCode", SqlDbType.VarChar,50),
                new SqlParameter("@Year", SqlDbType.VarChar,50),
                    new SqlParameter("@Month", SqlDbType.VarChar,50),
                                    new SqlParameter("@Day", SqlDbType.VarChar,50),
                                     new SqlParameter("@ShiftPlanID", SqlDbType.VarChar,50)
            };

                parameters[0].Value = Row["PlanShiftTypeID"].ToString();
                parameters[1].Value = bp.LoginUserCode;
                parameters[2].Value = Row["Year"].ToString();
                parameters[3].Value = Row["Month"].ToString();
                parameters[4].Value = Row["PlanDayColumn"].ToString();
                parameters[5].Value = Row["ShiftPlanIDUpdate"].ToString();

                // Any exception from the procedure or from reading its result lands in the catch
                // and is reported as the generic parameter failure.
                DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Pm_ShiftPlan_UpdatePlanAndDetails", parameters, "RetDataSet");

                string job = JSONHelper.FromDataTable(ds.Tables[0]);

                Result = "true";
            }
            catch
            {
                Result = "修改失败,参数异常!";
            }
            return Result;
        }

        /// <summary>
        /// 员工多人调整班次信息。
        /// </summary>
        /// <param name="Row">需处理数据行。</param>
        /// <returns>处理结果。</returns>
        private string SetPlanAdjustmentSingle(DataRow Row)
        {
            // Year and month are required; inside the loop they are converted with
            // Convert.ToInt32, and non-numeric text falls into that entry's catch.
            if (string.IsNullOrEmpty(Row["Year"].ToString()) || string.IsNullOrEmpty(Row["Month"].ToString()))
            {
                return "参数异常!";
            }
            string result = "false";
            string beforedate = string.Format("{0}-{1}-", Row["Year"].ToString(), Row["Month"].ToString());
            StringBuilder StrsqlValue = new StringBuilder();
            StrsqlValue = StrsqlValue.Append(Row["PlanAdjustmentDetails"].ToString());//获取值
            string[] guidArr = Row["PlanAdjustmentPersonListID"].ToString().Split(',');//获取操作人员
            string StrsqlWhere = string.Empty;
            //生成日程安排
            string[] subPlanShift = StrsqlValue.ToString().Split('~');
            string depCode = Row["SortDepCode"].ToString();
            foreach (string subValues in subPlanShift)
            {
                #region
                // Each entry is a separate procedure call. When an entry fails, the earlier
                // entries stay applied, the loop stops and the message carries the failing entry's
                // text.
                try
                {
                    int Year = Convert.ToInt32(Row["Year"]);
                    int Month = Convert.ToInt32(Row["Month"]);
                    SqlParameter[] parameters = {
                    new SqlParameter("@ShiftTypeID", SqlDbType.VarChar,50),
				new SqlParameter("@LoginUserCode", SqlDbType.VarChar,50),
                new SqlParameter("@Year", SqlDbType.VarChar,50),
                    new SqlParameter("@Month", SqlDbType.VarChar,50),
                                    new SqlParameter("@Day", SqlDbType.VarChar,50),
                                     new SqlParameter("@ShiftPlanID", SqlDbType.VarChar,50)
            };

                    // An entry without a comma throws IndexOutOfRangeException at index 1 and is
                    // reported through the catch. Empty details produce one such empty entry.
                    parameters[0].Value = subValues.Split(',')[0];
                    parameters[1].Value = bp.LoginUserCode;
                    parameters[2].Value = Row["Year"].ToString();
                    parameters[3].Value = Row["Month"].ToString();
                    parameters[4].Value = subValues.Split(',')[1];
                    parameters[5].Value = Row["ShiftPlanIDUpdate"].ToString();

                    DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Pm_ShiftPlan_UpdatePlanAndDetails", parameters, "RetDataSet");

                    string job = JSONHelper.FromDataTable(ds.Tables[0]);

                    // The result ends as "true" only when every entry succeeded.
                    result = "true";
                }
                catch
                {
                    result = string.Format("修改失败,参数异常!{0}", subValues);
                    break;
                }
                #endregion
            }
            return result;
        }

        /// <summary>
        /// Replaces each listed person's on-duty records in the department for the month.
        /// OndutyDetails entries "type,day", separated by "~", are filtered to type "夜班", and each
        /// person's existing records for that year and month are deleted before the night entries
        /// are inserted. Returns an empty string when nothing throws.
        /// </summary>
        private string SaveShiftOndutyList(DataRow Row)
        {
            // Year and month are required and used only as text, both in the date prefix and in
            // the delete filter.
            if (string.IsNullOrEmpty(Row["Year"].ToString()) || string.IsNullOrEmpty(Row["Month"].ToString()))
            {
                return "参数异常!";
            }
            // Builds a prefix such as "2024-3-" to which each entry's day is appended, giving
            // "2024-3-5".
            string beforedate = string.Format("{0}-{1}-", Row["Year"].ToString(), Row["Month"].ToString()).Replace("'", "''");
            StringBuilder StrsqlValue = new StringBuilder().Append(Row["OndutyDetails"].ToString());//获取值
            string[] guidArr = Row["OndutyPersonListID"].ToString().Replace("'", "''").Split(',');//获取操作人员
            string StrsqlValues = string.Empty;

            string StrsqlWhere = string.Empty;
            //生成日程安排
            string[] subPlanShift = Row["OndutyDetails"].ToString().Split('~');
            string depCode = Row["SortDepCode"].ToString().Replace("'", "''");
            foreach (string subValues in subPlanShift)
            {
                // Only entries whose first field is exactly "夜班" produce a row. Each row keeps {0}
                // and {1} placeholders for PersonID and DepCode, which are filled per person
                // below, while the login code and the current time are the same for all rows.
                if (subValues.Split(',')[0].Equals("夜班"))
                {
                    StrsqlValues = StrsqlValues + ",(newid(),'{0}','{1}','" + beforedate + subValues.Split(',')[1].Replace("'", "''") + "','" + bp.LoginUserCode + "','" +
                        DateTime.Now.ToString() + "',0)\n";
                }
            }
            //做批量存储(对人员进行当前月份的值班处理，存储进当前值班出)
            string strsqlResult = string.Empty;
            string subStrsql = string.Empty;
            string strDetels = " delete Tb_Pm_ShiftOnduty where PersonID='{0}' and DepCode='{1}' and YEAR(OndutyDate)='{2}' and MONTH(OndutyDate)='{3}'";
            // The delete runs for every listed person even when no night entries exist, so empty
            // or night-free details clear that person's month.
            foreach (string subResult in guidArr)
            {
                //做删除动作在插入动作
                int dResult = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(string.Format(strDetels, subResult, depCode, Row["Year"].ToString().Replace("'", "''"), Row["Month"].ToString().Replace("'", "''")));
                if (string.IsNullOrEmpty(StrsqlValues))
                {
                    continue;
                }
                // The leading comma is removed and the placeholders are filled with this person's
                // id and the department, giving one multi-row insert per person.
                subStrsql = string.Format(StrsqlValues.Remove(0, 1), subResult, depCode);
                strsqlResult = string.Format(@"  insert into Tb_Pm_ShiftOnduty
                                                    (OndutyID,PersonID,DepCode,OndutyDate,InputOperID,InputTime,IsDelete) 
                                                     values
                                                      {0}  ", subStrsql);
                // The delete and the insert are separate ExecuteSql calls on separate helper
                // instances.
                dResult = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strsqlResult);
            }

            string result = "";



            // The empty string is returned whatever the delete and insert calls affected.
            return result;
        }

    }
}
