/*
 * Schedule-review operations for a partial class: generating a month of schedule rows per person,
 * listing plans and applications for review, switching plan audit flags, and listing overtime
 * applications. Every method takes one DataRow of request fields and either returns a user-facing
 * message string or a JSON string for a grid. The write methods share one check order: Year and
 * Month present, department present, selection list present, then no past year or past month. The
 * paged list methods fill the class members PageCount and Counts through out parameters of the
 * shared paging helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.UI.WebControls;
using System.Web;
using ELBELIA.Common;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Data.SqlClient;
using Dapper;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using ELBELIA.Model;
using DapperExtensions;
using ELBELIA.BLL;

namespace Libraries
{
    public partial class CSPerson : PubInfo
    {
        #region 排班审核列表
        /// <summary>
        /// 生成排班计划
        /// </summary>
        /// <returns></returns>
        private string AddSchedulingPlanList(DataRow Row)
        {
            // An empty Year or Month returns the parameter-error message before any other field is
            // read; a non-numeric value passes this check but fails at Convert.ToInt32 further
            // down, outside the try block.
            if (string.IsNullOrEmpty(Row["Year"].ToString()) || string.IsNullOrEmpty(Row["Month"].ToString()))
            {
                return "参数异常!";
            }
            string Where = string.Empty;
            // A department code is required. It is quoted with doubled single quotes so that it
            // can be placed inside a SQL string literal.
            if (Row.Table.Columns.Contains("SortDepCode") && !string.IsNullOrEmpty(Row["SortDepCode"].ToString()))
            {
                Where += " and DepCode='" + Row["SortDepCode"].ToString().Replace("'", "''") + "'";
            }
            else
            {
                return "请选择需要操作人员的机构信息!";
            }
            if (Row.Table.Columns.Contains("PersonListID") && !string.IsNullOrEmpty(Row["PersonListID"].ToString()))
            {
                // The comma-separated person IDs become a quoted SQL list. Each pass prepends
                // ",'id'" to the running string, and Remove(0, 1) later drops the first comma. For
                // example, "A,B" builds ",'A','B'" and then "'A','B'".
                string[] personArray = Row["PersonListID"].ToString().Split(',');
                string personID = string.Empty;
                foreach (string item in personArray)
                {
                    personID = string.Format("{0},'{1}'", personID, item.Replace("'", "''"));
                }
                // After this assignment, Where holds only the PersonID IN clause. This is the
                // filter used by the duplicate check, the shift lookup and the holiday update
                // below.
                Where = string.Format("and PersonID in ({0})", personID.Remove(0, 1));
            }
            else
            {
                return "请选择需要操作人员!";
            }
            int Year = Convert.ToInt32(Row["Year"]);
            int Month = Convert.ToInt32(Row["Month"]);

            // Only the current or a future period may be changed. If the current month is 5, Month
            // 4 of the same year is refused, while Month 4 of the next year is accepted.
            if (Year < DateTime.Now.Year)
            {
                return "无法操作往年数据!";
            }
            if (Year == DateTime.Now.Year && Month < DateTime.Now.Month)
            {
                return "无法操作往月数据!";
            }

            string DepCode = Row["SortDepCode"].ToString();            

            string strMeg = "修改失败!";
            try
            {
                // Generation stops when any selected person already has plan rows for that year
                // and month. The message then lists one name per existing row, so a person with 30
                // days of rows appears 30 times.
                DataTable dataTable1 = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString)
                    .Query(string.Format("select SchedulingPlanID,DepCode,PersonID,PersonName,PlanDate,PlanType,PlanTypeValue,day(PlanDate) as Days,MONTH(PlanDate) as Months FROM View_Tb_Pm_SchedulingPlan WHERE YEAR(PlanDate)  = '{0}' and Month(PlanDate)='{1}' {2}", Year, Month, Where)).Tables[0];
                if (dataTable1 != null && dataTable1.Rows.Count > 0)
                {
                    string PersonName = string.Empty;
                    foreach (DataRow item in dataTable1.Rows)
                    {
                        PersonName += string.Format(",{0}", item["PersonName"]);
                    }
                    return string.Format("生成失败,此下列表[{1}年{2}月]排班计划已有数据:[{0}]", PersonName.Remove(0, 1), Year, Month);
                }

                //查询本月班次
                DataTable shift = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(string.Format("select * FROM View_Pm_ShiftSetting WHERE YEAR  = '{0}' and Month='{1}'  AND ISNULL(IsDelete,0)=0  {2}", Year, Month, Where)).Tables[0];
                // Without at least one shift-setting row for the period and the selected persons
                // there is nothing to generate. Each row of this table drives one insert batch in
                // the loop below.
                if (shift != null && !(shift.Rows.Count > 0))
                {
                    return string.Format("重置失败,请检查所操作员工[{0}年{1}月]请检阅班次是否已进行设置!", Year, Month);
                }

                // 休假班
                DataTable isHoliday =
                    new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString)
                        .Query(
                            string.Format(
                                "select * from  tb_pm_ShiftType where isnull(IsDelete,0)=0 and ShiftName='休假' ")).
                        Tables[0];

                string ErrMsg = string.Empty;

                // Template dates with State = 0 in the target month are the days that are later
                // switched to the holiday shift type.
                DataTable dataTable =
                new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(string.Format("select day(TemplateDate) as Days,MONTH(TemplateDate) as Months,TemplateDate FROM tb_pm_Template WHERE YEAR(TemplateDate) = '{0}' and Month(TemplateDate)='{1}' and State = 0", Year, Month)).Tables[0];                                
                string Err1Msg = string.Empty;
                // Gregorian rule: 2024 is a leap year, 1900 is not, and 2000 is.
                bool leapyear = (Year % 4 == 0 && Year % 100 != 0) || Year % 400 == 0 ? true : false;//判断是闰年
                bool isOddMonths = (Month == 4 || Month == 6 || Month == 9 || Month == 11) ? true : false;//判断是否是小月
                // One INSERT is issued per shift-setting row. It creates one plan row per calendar
                // day, all carrying that row's ShiftName and ShiftTypeID. The person's name goes
                // into Err1Msg only when the insert affected at least one row.
                foreach (DataRow row in shift.Rows)
                {
                    string ShiftTypeID = row["ShiftTypeID"].ToString();
                    string ShiftFlag = row["ShiftName"].ToString();                    
                    string PlanDate = string.Empty;
                    string Values = string.Empty;
                    string sql = string.Empty;

                    // The loop always counts 1 to 31 and skips days the month lacks. February
                    // stops after 29 in leap years and after 28 otherwise, and 30-day months skip
                    // day 31. So February 2023 yields 28 value tuples and April yields 30.
                    for (int i = 1; i <= 31; i++)
                    {
                        PlanDate = string.Format("{0}-{1}-{2} 00:00:00", Year, Month, i);
                        if ((leapyear && Month == 2 && i >= 30) || (!leapyear && Month == 2 && i > 28) || (isOddMonths && i == 31)) { continue; }
                        // Each tuple has eight values in the column order of the INSERT below.
                        // newid() makes the key on the SQL Server side. Bp.LoginUserCode and the
                        // current DateTime.Now go into InputOperID and InputTime.
                        Values += string.Format(",(newid(),'{0}','{1}','{2}' ,'{3}','{4}','{5}','{6}')", row["DepCode"], row["PersonID"], PlanDate, row["ShiftName"], row["ShiftTypeID"], Bp.LoginUserCode, DateTime.Now);
                    }
                    sql = string.Format(
                            @"INSERT INTO [dbo].[Tb_Pm_SchedulingPlan]
                                                              ([SchedulingPlanID] ,[DepCode],[PersonID] ,[PlanDate] ,[PlanType] ,[PlanTypeValue] ,[InputOperID],[InputTime])
                                                               VALUES 
                                                               {0};", Values.Remove(0, 1));
                    int opResult = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql);
                    if (opResult > 0)
                    {
                        Err1Msg += "," + row["PersonName"].ToString();
                    }
                }
                //更新休假
                if (dataTable != null && dataTable.Rows.Count > 0 && isHoliday.Rows.Count > 0)
                {
                    string ShiftName = isHoliday.Rows[0]["ShiftTypeID"].ToString();
                    string pblist = string.Empty;
                    foreach (DataRow ros in dataTable.Rows)
                    {
                        // TemplateDate is written with the DataRow's default ToString conversion.
                        // The resulting text must be something SQL Server can compare with
                        // PlanDate inside the IN list.
                        pblist = string.Format("{0},'{1}'", pblist, ros["TemplateDate"]);
                    }

                    Where += string.Format(" and  PlanDate in ({0})", pblist.Remove(0, 1));
                    string udefstr = string.Empty;
                    // The SET list is built with leading commas and then trimmed once. The result
                    // is PlanTypeValue, PlanType, OperationOperID and OperationTime assignments.
                    udefstr = string.Format("{0},PlanTypeValue='{1}'", udefstr, ShiftName);
                    udefstr = string.Format("{0},PlanType='{1}',OperationOperID='{2}',OperationTime='{3}'", udefstr,"休假", Bp.LoginUserCode, DateTime.Now);
                    udefstr = udefstr.Remove(0, 1);

                    // The update is limited by the person list, the template dates, and the same
                    // year and month. Its affected-row count in the variable a is not checked.
                    string sqlpb = string.Format(@" 
                                                    Update Tb_Pm_SchedulingPlan set
                                                    {0}
                                                    where 1=1  {1}  and  YEAR(PlanDate)  = '{2}' and Month(PlanDate)='{3}'",udefstr, Where, Year, Month);
                    int a = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlpb);
                }
                
                // If no insert affected any row, Err1Msg is empty and Remove(0, 1) throws. The
                // catch below then turns that into the failure message, even though nothing was
                // written.
                strMeg = string.Format("此下列表[{1}年{2}月]排班计划已生成:[{0}](如有未生成成功者，请检阅班次是否设置)", Err1Msg.Remove(0, 1), Year, Month);
            }
            catch
            {
                // Every exception inside the try, from any query or from string trimming,
                // collapses into the same parameter-error failure text.
                strMeg = "修改失败,参数异常!";
            }
            return strMeg;
        }
        /// <summary>
        /// 获取排班审核列表
        /// </summary>
        public string GetSchedulingPlanListAudit(DataRow Row)
        {
            try
            {
                #region 参数重构结束,方法重载
                // An empty Year or Month returns an empty string rather than grid JSON.
                if (string.IsNullOrEmpty(Row["Year"].ToString()) || string.IsNullOrEmpty(Row["Month"].ToString()))
                {
                    return "";
                }

                int Year = Convert.ToInt32(Row["Year"]);
                int Month = Convert.ToInt32(Row["Month"]);
                StringBuilder sbIId = new StringBuilder();
                // The optional ShiftPlanIDList restricts the grid to specific plan rows (b.IID).
                // Each ID is quoted and joined with commas, the same way as in the generation
                // method.
                if (Row.Table.Columns.Contains("ShiftPlanIDList") && !string.IsNullOrEmpty(Row["ShiftPlanIDList"].ToString()))
                {
                    string[] ShiftPlanIDs = Row["ShiftPlanIDList"].ToString().Split(',');

                    StringBuilder str = new StringBuilder();
                    foreach (string item in ShiftPlanIDs)
                    {
                        str.AppendFormat(string.Format(",'{0}'", item.Replace("'", "''")));
                    }
                    sbIId.Append(str.ToString().Remove(0, 1));
                }

                string SortDepCode = Row["SortDepCode"].ToString();

                StringBuilder where = new StringBuilder();
                // The department filter is a prefix match on the department's SortDepCode, so it
                // also includes sub-departments whose codes start with the same text.
                if (!string.IsNullOrEmpty(SortDepCode))
                {
                    where.Append(string.Format(" and c.SortDepCode like  '{0}%'", SortDepCode.Replace("'", "''")));
                }
                if (!string.IsNullOrEmpty(sbIId.ToString()))
                {
                    where.Append(string.Format(" and b.IID in  ({0})", sbIId));
                }
                #endregion
                StringBuilder strSql1 = new StringBuilder();
                #region
                // One row per active person who has a Tb_Pm_ShiftPlan row for the period. The
                // condition b.iid is not null turns the left join into a match-only join. Year and
                // Month are placed unquoted in the join as numbers. Each Day1 to Day31 column
                // shows the shift type name, or the holiday fallback text when the name lookup is
                // null, followed by the on-duty name for that day.
                strSql1.AppendFormat(@" SELECT '{0}' as YearShow,'{1}' as MonthShow,a.DepCode,ID as PersonID,a.BankAccount,a.IsDelete,a.Name as PersonName,PersonState,WorkSign,RoleName,a.DepName,a.Sex,RoleCode,                          
                    b.MonthStr as [Month],b.YearStr as [Year],b.IID as ShiftPlanID,c.SortDepCode , b.IID ,case when b.isAudit  is null then '未审核' when b.isAudit = '-2' then '审核不通过' when b.isAudit = '0' then '审核中' when b.isAudit = '-1' then '已驳回' else '已审核' end as IsAuditType,                       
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
                    WHERE a.PersonState in ('已建档','已入职未转正','已转正未离职')   and b.iid is not null and   isnull(a.IsDelete,0) = 0  {2} ", Year, Month, where);
                #endregion

                // The paging helper receives the filter twice: once as text in where.ToString()
                // and once already embedded in strSql1. Page and rows come straight from the
                // request and must be integers. PageCount and Counts are filled for the grid.
                DataSet GzInfo = GetSchedulingPlanDataList(Year, Month, Bp.LoginSQLConnStr, out PageCount, out Counts, where.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "DepCode,PersonID,Month,Year", 1, "view_Tb_Pm_ShiftPlan_GetTemplateData", "PersonID", strSql1);
                string strShifJson = JSONHelper.ToEasyUiGrid(GzInfo);
                return strShifJson;
            }
            catch (Exception e)
            {
                // Any failure is passed on to the caller; unlike the write methods, this method
                // does not return a message string.
                throw e;
            }
        }

        /// <summary>
        /// 获取排班审核列表
        /// </summary>
        /// <returns></returns>
        public string GetPbjhshList(DataRow Row)
        {
            // Missing Year or Month returns an empty string, the same value returned when the
            // query finds nothing.
            if (string.IsNullOrEmpty(Row["Year"].ToString()) || string.IsNullOrEmpty(Row["Month"].ToString()))
            {
                return "";
            }

            StringBuilder WhereBuilder = new StringBuilder();
            int Year = Convert.ToInt32(Row["Year"]);
            int Month = Convert.ToInt32(Row["Month"]);
            // Month and Year are ints here, so both filters are always appended once the method
            // gets this far.
            if (!string.IsNullOrEmpty(Month.ToString()))
            {
                WhereBuilder.Append(string.Format(" and month =  '{0}'", Month));
            }
            if (!string.IsNullOrEmpty(Year.ToString()))
            {
                WhereBuilder.Append(string.Format(" and Year =  '{0}'", Year));
            }
            StringBuilder Where = WhereBuilder;
            string Result = "";

            // Deleted applications are excluded. The view is then paged by WorkStartDate with ID
            // as the key.
            Where.Append("  and isnull(isdelete,0)=0 ");
            IDbConnection _connect = new System.Data.SqlClient.SqlConnection(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataTable dt = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, Where.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "WorkStartDate", 1, "view_Tb_Plan_PbjhspApplication", "ID").Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                // This method returns plain DataTable JSON, not the EasyUI grid shape that the
                // other list methods return.
                Result = JSONHelper.FromDataTable(dt);
            }
            return Result;
        }

        /// <summary>
        /// 批量取消排班审核
        /// </summary>
        /// <returns></returns>
        private string DeleteSchedulingPlanAudit(DataRow Row)
        {
            // Same input checks and messages as the generation method. Here, though, the selection
            // list is ShiftPlanIDList and holds plan IDs, not person IDs.
            if (string.IsNullOrEmpty(Row["Year"].ToString()) || string.IsNullOrEmpty(Row["Month"].ToString()))
            {
                return "参数异常!";
            }
            string Where = string.Empty;
            if (Row.Table.Columns.Contains("SortDepCode") && !string.IsNullOrEmpty(Row["SortDepCode"].ToString()))
            {
                Where += " and DepCode='" + Row["SortDepCode"].ToString().Replace("'", "''") + "'";
            }
            else
            {
                return "请选择需要操作人员的机构信息!";
            }
            StringBuilder personID = new StringBuilder();
            if (Row.Table.Columns.Contains("ShiftPlanIDList") && !string.IsNullOrEmpty(Row["ShiftPlanIDList"].ToString()))
            {
                // Each element comes from a comma split and holds no comma, so item.Split(',')[0]
                // is the element itself. The element is quoted and prefixed with a comma, and the
                // leading comma is removed when the SQL is built.
                string[] personArray = Row["ShiftPlanIDList"].ToString().Split(',');
                foreach (string item in personArray)
                {
                    personID.Append(",'" + item.Split(',')[0].Replace("'", "''") + "'");
                }
            }
            else
            {
                return "请选择需要操作人员!";
            }
            int Year = Convert.ToInt32(Row["Year"]);
            int Month = Convert.ToInt32(Row["Month"]);

            if (Year < DateTime.Now.Year)
            {
                return "无法操作往年数据!";
            }
            if (Year == DateTime.Now.Year && Month < DateTime.Now.Month)
            {
                return "无法操作往月数据!";
            }

            string DepCode = Row["SortDepCode"].ToString();

            string strMeg = "修改失败!";
            try
            {
                // Where always holds the department clause by this point, because an empty
                // department returns earlier. The update itself is keyed only by the IDs and the
                // current flag, not by DepCode.
                if (!string.IsNullOrEmpty(Where))
                {
                    // Cancelling moves rows from flag 1 to flag 0. A row whose isAudit is null
                    // reads as 0 through isnull, so it does not match and stays unchanged.
                    string sql = string.Format(@" update  Tb_Pm_ShiftPlan  set 
                                                            isAudit='{0}',AuditOperID='{1}'
                                                            where 1 = 1 and isnull(isAudit,0) = 1 and iid in ({2})", "0", bp.LoginUserCode, personID.Remove(0, 1));
                    try
                    {
                        // The affected-row count is ignored. The success message is returned even
                        // when no selected row was in the audited state.
                        int a = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql);

                    }
                    catch (Exception e)
                    {

                        // The inner rethrow is caught by the outer catch, which replaces it with
                        // the parameter-error failure message.
                        throw e;
                    }

                }

                strMeg = string.Format("此下列表[{1}年{2}月]排班计划已取消审核{0}", "!", Year, Month);
            }
            catch
            {
                strMeg = "修改失败,参数异常!";
            }
            return strMeg;
        }

        /// <summary>
        /// 批量审核排班
        /// </summary>
        /// <returns></returns>
        private string AddSchedulingPlanListAudit(DataRow Row)
        {
            // Same input checks and messages as the cancel method above, so a request that passes
            // one passes the other.
            if (string.IsNullOrEmpty(Row["Year"].ToString()) || string.IsNullOrEmpty(Row["Month"].ToString()))
            {
                return "参数异常!";
            }
            string Where = string.Empty;
            if (Row.Table.Columns.Contains("SortDepCode") && !string.IsNullOrEmpty(Row["SortDepCode"].ToString()))
            {
                Where += " and DepCode='" + Row["SortDepCode"].ToString().Replace("'", "''") + "'";
            }
            else
            {
                return "请选择需要操作人员的机构信息!";
            }
            StringBuilder personID = new StringBuilder();
            if (Row.Table.Columns.Contains("ShiftPlanIDList") && !string.IsNullOrEmpty(Row["ShiftPlanIDList"].ToString()))
            {
                string[] personArray = Row["ShiftPlanIDList"].ToString().Split(',');
                foreach (string item in personArray)
                {
                    personID.Append(",'" + item.Split(',')[0].Replace("'", "''") + "'");
                }
            }
            else
            {
                return "请选择需要操作人员!";
            }
            int Year = Convert.ToInt32(Row["Year"]);
            int Month = Convert.ToInt32(Row["Month"]);

            if (Year < DateTime.Now.Year)
            {
                return "无法操作往年数据!";
            }
            if (Year == DateTime.Now.Year && Month < DateTime.Now.Month)
            {
                return "无法操作往月数据!";
            }

            string DepCode = Row["SortDepCode"].ToString();

            string strMeg = "修改失败!";
            try
            {
                if (!string.IsNullOrEmpty(Where))
                {
                    // Approval sets flag 1 on rows whose isAudit is 0 or null, because isnull maps
                    // null to 0. Rows with -1, -2 or 1 are left unchanged. AuditOperID receives
                    // bp.LoginUserCode.
                    string sql = string.Format(@" update  Tb_Pm_ShiftPlan  set 
                                                            isAudit='{0}',AuditOperID='{1}'
                                                            where 1 = 1 and isnull(isAudit,0) = 0 and iid in ({2})", "1", bp.LoginUserCode, personID.Remove(0, 1));
                    try
                    {
                        int a = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql);

                    }
                    catch (Exception e)
                    {

                        throw e;
                    }

                }

                // As with cancelling, the success text does not depend on how many rows were
                // actually updated.
                strMeg = string.Format("此下列表[{1}年{2}月]排班计划已审核{0}", "!", Year, Month);
            }
            catch
            {
                strMeg = "修改失败,参数异常!";
            }
            return strMeg;
        }

        /// <summary>
        /// 获取排班审核(排班审核调休加班列表)
        /// </summary>
        /// <returns></returns>
        public string GetSchedulingPlanListSH(DataRow Row)
        {
            // Looks up application rows by the IID given in the request field Id. The ID is quoted
            // and placed directly into the SELECT text.
            string ID = Row["Id"].ToString();
            StringBuilder WhereBuilder = new StringBuilder();
            string AuditPersonName = "";
            WhereBuilder.Append("select * from view_Tb_Plan_PbjhspApplication where 1=1 ");
            WhereBuilder.AppendFormat(" AND IID='{0}'", ID.Replace("'", "''"));
            StringBuilder Where = WhereBuilder;
            IDbConnection _connect = new System.Data.SqlClient.SqlConnection(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(Where.ToString()).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                // Rows are returned as EasyUI JSON; when nothing matches, the method returns an
                // empty string.
                AuditPersonName = JSONHelper.DataTableToEasyUiJson(dt);
            }
            return AuditPersonName;
        }


        /// <summary>
        /// 获取加班申请列表
        /// </summary>
        /// <returns></returns>
        public string GetWorkOverTimeList(DataRow Row)
        {
            StringBuilder WhereBuilder = new StringBuilder();
            WhereBuilder.Append(" AND isnull(IsDelete,0)=0 ");       //不允许显示已删除的审批 
            if (Row.Table.Columns.Contains("SortDepCode") && Row["SortDepCode"].ToString() != "")
            {
                // Several department codes may be sent comma-separated and are ORed as prefix
                // matches. For "01,02" the loop builds " AND ( SortDepCode like '01%' OR
                // SortDepCode like '02%' OR". Substring then strips the final "OR", and ")" closes
                // the group.
                string[] DepCodeList = Row["SortDepCode"].ToString().Split(',');
                string DepCodeSTR = " AND (";
                for (int i = 0; i < DepCodeList.Length; i++)
                {
                    DepCodeSTR = DepCodeSTR + " SortDepCode like '" + DepCodeList[i].Replace("'", "''") + "%' OR";
                }
                DepCodeSTR = DepCodeSTR.Substring(0, DepCodeSTR.Length - 2);
                DepCodeSTR += ")";

                WhereBuilder.Append(DepCodeSTR.ToString());
            }


            if (Row.Table.Columns.Contains("Name") && Row["Name"].ToString() != "")
            {
                WhereBuilder.AppendFormat(" AND PersonName like '%{0}%'", Row["Name"].ToString().Replace("'", "''"));
            }
            // The all-option value (全部) and an empty value both mean no filter on overtime type.
            // AuditingState is handled the same way.
            if (Row.Table.Columns.Contains("OverType") && Row["OverType"].ToString() != "" && Row["OverType"].ToString() != "全部")
            {
                WhereBuilder.AppendFormat(" AND OverType = '{0}' ", Row["OverType"].ToString().Replace("'", "''"));//加班类型
            }
            if (Row.Table.Columns.Contains("AuditingState") && Row["AuditingState"].ToString() != "" && Row["AuditingState"].ToString() != "全部")
            {
                WhereBuilder.AppendFormat(" AND AuditingState = '{0}' ", Row["AuditingState"].ToString().Replace("'", "''"));
            }
            if (Row.Table.Columns.Contains("OverBeginTime") && !string.IsNullOrEmpty(Row["OverBeginTime"].ToString()))//开始打卡时间
            {
                // CONVERT style 23 turns the column into yyyy-mm-dd text. The bound from
                // AppGlobal.StrDateToDate is compared as a string, so it must come out in that
                // same format for the range to work.
                WhereBuilder.Append(" and CONVERT(varchar(100), OverBeginTime, 23)>= '" + AppGlobal.StrDateToDate(Row["OverBeginTime"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("OverEndTime") && !string.IsNullOrEmpty(Row["OverEndTime"].ToString()))//结束打卡时间
            {
                WhereBuilder.Append(" and CONVERT(varchar(100), OverEndTime, 23)<= '" + AppGlobal.StrDateToDate(Row["OverEndTime"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("CreateUserName") && Row["CreateUserName"].ToString() != "")
            {
                WhereBuilder.AppendFormat(" AND CreateUserName like '%{0}%'", Row["CreateUserName"].ToString().Replace("'", "''"));
            }
            if (Row.Table.Columns.Contains("AuditingDateBegin") && !string.IsNullOrEmpty(Row["AuditingDateBegin"].ToString()))//开始审核时间
            {
                WhereBuilder.Append(" and CONVERT(varchar(100), AuditingDate, 23)>= '" + AppGlobal.StrDateToDate(Row["AuditingDateBegin"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("AuditingDateEnd") && !string.IsNullOrEmpty(Row["AuditingDateEnd"].ToString()))//结束审核时间
            {
                WhereBuilder.Append(" and CONVERT(varchar(100), AuditingDate, 23)<= '" + AppGlobal.StrDateToDate(Row["AuditingDateEnd"].ToString()) + "'");
            }

            //当前登录人对应机构编码
            WhereBuilder.AppendFormat(" AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN ({0}))  )", Bp.LoginRoles);

            //表示登录人所有的角色必须在动作被允许的角色范围内，否则就看不到审批动作
            WhereBuilder.AppendFormat(" AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN ({0}))  )",  Bp.LoginRoles);
            StringBuilder Where = WhereBuilder;

            #region 获取列表

            // Results are paged by CreateDate over View_pm_GetWorkOverTimeList, with PageCount and
            // Counts set for the grid.
            DataSet HrInfo = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, Where.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CreateDate", 1, "View_pm_GetWorkOverTimeList", "ID");
            string strHrJson = JSONHelper.ToEasyUiGrid(HrInfo);
            return strHrJson;
            #endregion
        }


        /// <summary>
        /// 获取批量加班审核列表
        /// </summary>
        /// <returns></returns>
        public string GetWorkOverTimeBatchList(DataRow Row)
        {
            // Same filters as the overtime list above except that there is no department filter
            // and no role-based restriction. The data also comes from a different view.
            StringBuilder WhereBuilder = new StringBuilder();
            WhereBuilder.Append(" AND isnull(IsDelete,0)=0 ");       //不允许显示已删除的审批 

            // Name and CreateUserName are contains-matches: '%' is added on both sides after
            // quotes are doubled.
            if (Row.Table.Columns.Contains("Name") && Row["Name"].ToString() != "")
            {
                WhereBuilder.AppendFormat(" AND PersonName like '%{0}%'", Row["Name"].ToString().Replace("'", "''"));
            }
            if (Row.Table.Columns.Contains("OverType") && Row["OverType"].ToString() != "" && Row["OverType"].ToString() != "全部")
            {
                WhereBuilder.AppendFormat(" AND OverType = '{0}' ", Row["OverType"].ToString().Replace("'", "''"));//加班类型
            }
            if (Row.Table.Columns.Contains("AuditingState") && Row["AuditingState"].ToString() != "" && Row["AuditingState"].ToString() != "全部")
            {
                WhereBuilder.AppendFormat(" AND AuditingState = '{0}' ", Row["AuditingState"].ToString().Replace("'", "''"));
            }
            if (Row.Table.Columns.Contains("OverBeginTime") && !string.IsNullOrEmpty(Row["OverBeginTime"].ToString()))//开始打卡时间
            {
                WhereBuilder.Append(" and CONVERT(varchar(100), OverBeginTime, 23)>= '" + AppGlobal.StrDateToDate(Row["OverBeginTime"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("OverEndTime") && !string.IsNullOrEmpty(Row["OverEndTime"].ToString()))//结束打卡时间
            {
                WhereBuilder.Append(" and CONVERT(varchar(100), OverEndTime, 23)<= '" + AppGlobal.StrDateToDate(Row["OverEndTime"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("CreateUserName") && Row["CreateUserName"].ToString() != "")
            {
                WhereBuilder.AppendFormat(" AND CreateUserName like '%{0}%'", Row["CreateUserName"].ToString().Replace("'", "''"));
            }
            if (Row.Table.Columns.Contains("AuditingDateBegin") && !string.IsNullOrEmpty(Row["AuditingDateBegin"].ToString()))//开始审核时间
            {
                WhereBuilder.Append(" and CONVERT(varchar(100), AuditingDate, 23)>= '" + AppGlobal.StrDateToDate(Row["AuditingDateBegin"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("AuditingDateEnd") && !string.IsNullOrEmpty(Row["AuditingDateEnd"].ToString()))//结束审核时间
            {
                WhereBuilder.Append(" and CONVERT(varchar(100), AuditingDate, 23)<= '" + AppGlobal.StrDateToDate(Row["AuditingDateEnd"].ToString()) + "'");
            }

            StringBuilder Where = WhereBuilder;
            #region 获取列表

            // Paged by CreateDate over the batch view with ID as the key. The result is returned
            // in EasyUI grid JSON.
            DataSet HrInfo = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, Where.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CreateDate", 1, "View_pm_GetWorkOverTimeBatchList", "ID");
            string strHrJson = JSONHelper.ToEasyUiGrid(HrInfo);
            return strHrJson;
            #endregion
        }
        #endregion

    }
}
