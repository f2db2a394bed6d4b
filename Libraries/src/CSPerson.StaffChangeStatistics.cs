/*
 * Builds the staff departure statistics (人员增减) and recruitment statistics (招聘) tables and returns
 * each as JSON from JSONHelper.FromDataTable. Both methods read their options from one DataRow.
 * 'tjfs' picks the grouping (department, departure reason, service length or recruitment channel),
 * 'Year' picks the year, and 'TrainDepIDList' can narrow departments by SortDepCode prefix. Each
 * method first adds one row per group, then adds month and total columns and fills every cell with
 * its own COUNT query through DbHelperSQL.GetSingle. The department scope comes from Bp.LoginRoles
 * through Tb_Sys_DepartmentRolePope.
 */
using System;
using System.Data;

using ELBELIA.BLL.Pm;
using System.Web;
using ELBELIA.Model.Sys;
using ELBELIA.BLL.Sys;
using ELBELIA.DBUtility;

namespace Libraries
{
    public partial class CSPerson : PubInfo
    {
        /// <summary>
        /// 人员增减统计
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
         public string GetRylztj(DataRow rows)
         {
             // Result table: Code is the group key used by the count queries and Name is the
             // label. Sort holds the department SortDepCode and is filled only in the '机构'
             // (department) mode; the other modes leave it empty.
             DataTable dttmp = new DataTable();
             dttmp.Columns.Add("Code");
             dttmp.Columns.Add("Name");
             dttmp.Columns.Add("Sort");
          
             // condstr is an optional SortDepCode prefix filter built from TrainDepIDList. It is
             // added to the department list query and to the reason and service-length count
             // queries, but not to the per-department count queries, which filter by the row's own
             // prefix.
             string condstr = "";
             if (!string.IsNullOrEmpty(rows["TrainDepIDList"].ToString()))
             {
                 condstr = " AND SortDepCode like '" + AppGlobal.CutSqlStr(rows["TrainDepIDList"].ToString()) + "%' ";
             }
             // '机构' mode gives one row per department the login roles can see. Rows are ordered by
             // SortDepCode, so a code sorts directly before the codes that extend it.
             if (rows["tjfs"].ToString() == "机构")
             {
                 Bll_Tb_Sys_Department Sysdep = new Bll_Tb_Sys_Department();
                 DataTable GetDepDt = null;
                 // Only when the login corp ID is 1753, the department list is limited to
                 // SortDepCode values shorter than 16 characters. This clause is added inside this
                 // branch, so the other modes never get it.
                 if (Bp.LoginCorpID == "1753")
                 {
                     condstr += " and len( sortdepcode ) <16";
                 }
                 // When the options row has a non-empty RoleCode column, the list is cut further
                 // to departments that have at least one person with that role, using
                 // GetDepPersonList instead of GetList. Single quotes in the RoleCode value are
                 // doubled before it is embedded.
                 if (rows.Table.Columns.Contains("RoleCode") && rows["RoleCode"].ToString() != "")
                 {
                     GetDepDt = Sysdep.GetDepPersonList("  DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope  WHERE   RoleCode IN (" + Bp.LoginRoles + ")) AND ISNULL(IsDelete,'0')='0' AND DepCode IN (SELECT DepCode FROM dbo.Tb_Pm_PersonList WHERE RoleCode = '" + rows["RoleCode"].ToString().Replace("'", "''") + "')" + condstr + " order by sortdepcode asc ").Tables[0];
                 }
                 else
                 {
                     GetDepDt = Sysdep.GetList("  DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope  WHERE   RoleCode IN (" + Bp.LoginRoles + ")) AND ISNULL(IsDelete,'0')='0' " + condstr + " order by sortdepcode asc ").Tables[0];
                 }
                 foreach (DataRow row in GetDepDt.Rows)
                 {
                     string[] strarr = { row["DepCode"].ToString(), row["DepName"].ToString(), row["SortDepCode"].ToString() };
                     dttmp.Rows.Add(strarr);
                 }
             }
             else if (rows["tjfs"].ToString() == "离职原因")
             {
                 // '离职原因' mode gives one row per dictionary entry of that type. Code holds the
                 // dictionary Id, which is the value later compared with DimissionReason.
                 Bll_Tb_Pm_Dictionary bdictionary = new Bll_Tb_Pm_Dictionary();
                 DataTable dt = bdictionary.GetList("DType='离职原因'").Tables[0];
                 foreach (DataRow row in dt.Rows)
                 {
                     string[] strarr = { row["Id"].ToString(), row["Name"].ToString() };
                     dttmp.Rows.Add(strarr);
                 }

             }
             else if (rows["tjfs"].ToString() == "服务年限")
             {
                 //试用期内
                 string[] strarr = { "试用期内", "试用期内" };
                 // '服务年限' mode uses four fixed buckets. These Code values are the keys matched by
                 // the switch further down, so renaming one here needs the same change in that
                 // switch.
                 dttmp.Rows.Add(strarr);
                 string[] strarr1 = { "1年" , "试用期后＜1年" };
                 dttmp.Rows.Add(strarr1);
                 string[] strarr3 = { "3年", "1-3年" };
                 dttmp.Rows.Add(strarr3);
                 string[] strarr4 = { "＞3年", "＞3年" };
                 dttmp.Rows.Add(strarr4);

             }

             // The month columns lzrs1..lzrs12 and lzrstotal are added after the rows already
             // exist, so every new cell starts as DBNull until a count is written into it.
             for (int month = 1; month <= 12; month++)
             {
                 dttmp.Columns.Add("lzrs" + month.ToString());
             }
             dttmp.Columns.Add("lzrstotal");
             if (rows["tjfs"].ToString() == "机构")
             {
                 // Department mode counts departures by SortDepCode prefix, so a parent
                 // department's figures include every sub-department whose code starts with its
                 // code. For example, Sort '001' also counts people in '001002'. No role scope or
                 // condstr is applied in these queries.
                 foreach (DataRow trow in dttmp.Rows)
                 {
                     for (int month = 1; month <= 12; month++)
                     {
                         decimal daycount = 0;
                         // PreDate and lastDate are the first and last day of the month. For Year
                         // 2024 and month 2, AddMonths(1) gives 2024-03-01 and AddDays(-1) gives
                         // 2024-02-29. Both are formatted with ToShortDateString, so the text
                         // follows the current culture.
                         string PreDate = Convert.ToDateTime(rows["Year"].ToString() + "-" + month + "-01").ToShortDateString();
                         string lastDate = Convert.ToDateTime(rows["Year"].ToString() + "-" + month + "-01").AddMonths(1).AddDays(-1).ToShortDateString();
                         // Months whose first day is after now are skipped and stay DBNull. A
                         // current-year report therefore shows no value for future months rather
                         // than zero.
                         if (Convert.ToDateTime(rows["Year"].ToString() + "-" + month + "-01") <= System.DateTime.Now)
                         {
                             string sqlstr = @"SELECT COUNT(bb.id) FROM dbo.Tb_Pm_PersonList bb
                                                LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE  ISNULL(bb.IsDelete,0) = 0 " +
                                                        "                           AND (DimissionDate >= '" + PreDate + "' AND  DimissionDate <= '" + lastDate + "') AND aa.SortDepCode like '" + trow["Sort"].ToString() + "%' ";
                             // GetSingle returns the scalar COUNT, and StrToDec turns its text
                             // into the decimal stored in the cell.
                             daycount = AppGlobal.StrToDec(DbHelperSQL.GetSingle(sqlstr).ToString());

                             trow["lzrs" + month.ToString()] = daycount;
                         }
                     }
                     string querystr = "";
                     // The yearly total runs from 1 January to 31 December and has no check
                     // against now. It is a separate query, not a sum of the month cells.
                     string PreDate1 = Convert.ToDateTime(rows["Year"].ToString() + "-01-01").ToShortDateString();
                     string lastDate1 = Convert.ToDateTime(rows["Year"].ToString() + "-12-31").ToShortDateString();
                     querystr = @"SELECT COUNT(bb.id) FROM dbo.Tb_Pm_PersonList bb
                                                LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE  ISNULL(bb.IsDelete,0) = 0 
                                                AND (DimissionDate >= '" + PreDate1 + "' AND  DimissionDate <= '" + lastDate1 + "') AND aa.SortDepCode like '" + trow["Sort"].ToString() + "%' ";

                     decimal yearcount = AppGlobal.StrToDec(DbHelperSQL.GetSingle(querystr).ToString());
                     trow["lzrstotal"] = yearcount;
                 }
             }
             else if (rows["tjfs"].ToString() == "离职原因")
             {
                 // Reason mode counts departures whose DimissionReason equals the dictionary Id in
                 // Code. The count is limited to departments reachable by the login roles and to
                 // condstr.
                 foreach (DataRow trow in dttmp.Rows)
                 {
                     for (int month = 1; month <= 12; month++)
                     {
                         decimal daycount = 0;
                         string PreDate = Convert.ToDateTime(rows["Year"].ToString() + "-" + month + "-01").ToShortDateString();
                         string lastDate = Convert.ToDateTime(rows["Year"].ToString() + "-" + month + "-01").AddMonths(1).AddDays(-1).ToShortDateString();
                         if (Convert.ToDateTime(rows["Year"].ToString() + "-" + month + "-01") <= System.DateTime.Now)
                         {
                             string sqlstr = @" SELECT COUNT(bb.id)FROM dbo.Tb_Pm_PersonList bb " +
                                                 " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE  ISNULL(bb.IsDelete, 0) = 0 " +
                                                 "AND (DimissionDate >= '" + PreDate + "' AND  DimissionDate <= '" + lastDate + "') AND  DimissionReason =  '" + trow["Code"].ToString() +
                                                 "' AND (bb.DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope " +
                                                 "WHERE RoleCode IN (" + Bp.LoginRoles + "))  ) " + condstr;
                             daycount = AppGlobal.StrToDec(DbHelperSQL.GetSingle(sqlstr).ToString());
                             trow["lzrs" + month.ToString()] = daycount;
                         }
                     }
                     string querystr = "";
                     string PreDate1 = Convert.ToDateTime(rows["Year"].ToString() + "-01-01").ToShortDateString();
                     string lastDate1 = Convert.ToDateTime(rows["Year"].ToString() + "-12-31").ToShortDateString();
                     querystr = " SELECT COUNT(bb.id)FROM dbo.Tb_Pm_PersonList bb " +
                                     " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE  ISNULL(bb.IsDelete, 0) = 0 " +
                                     " AND (DimissionDate >= '" + PreDate1 + "' AND  DimissionDate <= '" + lastDate1 + "') AND DimissionReason = '" + trow["Code"].ToString() +
                                     "' AND (bb.DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope " +
                                     "WHERE RoleCode IN (" + Bp.LoginRoles + "))  ) " + condstr;

                     decimal yearcount = AppGlobal.StrToDec(DbHelperSQL.GetSingle(querystr).ToString());
                     trow["lzrstotal"] = yearcount;
                 }
             }
             else if (rows["tjfs"].ToString() == "服务年限")
             {
                 // Service-length mode turns each bucket into an extra FormalDate condition in
                 // ser. The bounds are measured from today, not from the reported month. All
                 // bounds are strict, so a FormalDate exactly one or three years before today
                 // matches none of the dated buckets.
                 foreach (DataRow trow in dttmp.Rows)
                 {
                     string ser = "";
                     string ser1 = "";
                     switch (trow["Code"].ToString())
                     {
                         //试用期
                         case "试用期内":
                             // '试用期内' selects people with no FormalDate at all.
                             ser = " AND ISNULL(FormalDate,'')=''";
                             break;
                         //一年内
                         case "1年":
                             ser1 = " AND( ISNULL(FormalDate,'')<>'' AND FormalDate >'" + DateTime.Now.AddYears(-1).ToShortDateString() + "' AND FormalDate<'" + DateTime.Now.ToShortDateString() + "' ) ";
                             ser = ser1;
                             break;
                         //三年内
                         case "3年":
                             ser1 = " AND( ISNULL(FormalDate,'')<>'' AND FormalDate >'" + DateTime.Now.AddYears(-3).ToShortDateString() + "' AND FormalDate<'" + DateTime.Now.AddYears(-1).ToShortDateString() + "' ) ";
                             ser = ser1;
                             break;
                         //三年以上
                         case "＞3年":
                             ser1 = " AND( ISNULL(FormalDate,'')<>'' AND FormalDate<'" + DateTime.Now.AddYears(-3).ToShortDateString() + "' ) ";
                             ser = ser1;
                             break;
                     }
                     for (int month = 1; month <= 12; month++)
                     {
                         decimal daycount = 0;
                         string PreDate = Convert.ToDateTime(rows["Year"].ToString() + "-" + month + "-01").ToShortDateString();
                         string lastDate = Convert.ToDateTime(rows["Year"].ToString() + "-" + month + "-01").AddMonths(1).AddDays(-1).ToShortDateString();
                         if (Convert.ToDateTime(rows["Year"].ToString() + "-" + month + "-01") <= System.DateTime.Now)
                         {
                             string sqlstr = @" SELECT COUNT(bb.id)FROM dbo.Tb_Pm_PersonList bb " +
                                                 " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE  ISNULL(bb.IsDelete, 0) = 0 " +
                                                 "AND (DimissionDate >= '" + PreDate + "' AND  DimissionDate <= '" + lastDate + "') " + condstr;
                             // The bucket condition ser and the role scope are added to the base
                             // monthly departure query.
                             sqlstr = sqlstr + ser + "AND (bb.DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope " +
                                                 "WHERE RoleCode IN (" + Bp.LoginRoles + "))  ) " + condstr;

                             daycount = AppGlobal.StrToDec(DbHelperSQL.GetSingle(sqlstr).ToString());
                             trow["lzrs" + month.ToString()] = daycount;
                         }
                     }
                     string querystr = "";
                     string PreDate1 = Convert.ToDateTime(rows["Year"].ToString() + "-01-01").ToShortDateString();
                     string lastDate1 = Convert.ToDateTime(rows["Year"].ToString() + "-12-31").ToShortDateString();
                     // The yearly total applies the same bucket condition ser as the month cells,
                     // over the whole calendar year.
                     querystr = " SELECT COUNT(bb.id)FROM dbo.Tb_Pm_PersonList bb " +
                                     " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE  ISNULL(bb.IsDelete, 0) = 0 " +
                                     " AND (DimissionDate >= '" + PreDate1 + "' AND  DimissionDate <= '" + lastDate1 + "') " + ser +
                                     "AND (bb.DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope " +
                                     "WHERE RoleCode IN (" + Bp.LoginRoles + "))  ) " + condstr;

                     decimal yearcount = AppGlobal.StrToDec(DbHelperSQL.GetSingle(querystr).ToString());
                     trow["lzrstotal"] = yearcount;
                 }
             }
             // If tjfs matches none of the three modes, the table keeps its columns but has no
             // rows.
             return JSONHelper.FromDataTable(dttmp);
         }
         /// <summary>
         /// 招聘人员统计
         /// </summary>
         /// <param name="Row"></param>
         /// <returns></returns>
         public string GetRyzptj(DataRow Row)
         {
             // dttmp stays null unless tjfs is '机构' or '招聘渠道', and it is passed to JSONHelper as
             // it is.
             DataTable dttmp = null;
             // Year has its single quotes doubled because it is embedded in every count query
             // below.
             string year = Row["Year"].ToString().Replace("'", "''");
             if (Row["tjfs"].ToString() == "机构")
             {
                 //定义一个dt并定义字段
                 dttmp = new DataTable();
                 // In this method Code holds the department SortDepCode, not DepCode, because the
                 // count queries match departments by SortDepCode prefix.
                 dttmp.Columns.Add("Code");
                 dttmp.Columns.Add("Name");

                 string sqldep = "";
                 if (!string.IsNullOrEmpty(Row["TrainDepIDList"].ToString()))
                 {
                     sqldep = " AND SortDepCode like '" + AppGlobal.CutSqlStr(Row["TrainDepIDList"].ToString()) + "%' ";
                 }
                 // The same length limit for corp ID 1753 applies to the department list here.
                 if (Bp.LoginCorpID == "1753")
                 {
                     sqldep += " and len( sortdepcode ) <16";
                 }
                 //将dt根据角色赋值
                 Bll_Tb_Sys_Department Sysdep = new Bll_Tb_Sys_Department();
                 DataTable GetDepDt = null;
                 GetDepDt = Sysdep.GetList("  DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope \r\n                    WHERE RoleCode IN (" + Bp.LoginRoles + ")) AND ISNULL(IsDelete,'0')='0'   " + sqldep + "  order by SortDepCode asc ").Tables[0];
                 foreach (DataRow row in GetDepDt.Rows)
                 {
                     string[] strarr = { row["SortDepCode"].ToString(), row["DepName"].ToString() };
                     dttmp.Rows.Add(strarr);
                 }
                 //添加字段
                 for (int month = 1; month <= 12; month++)
                 {
                     // Month1..Month12 hold the monthly hire counts, Year holds the yearly count,
                     // and Proportion holds the row's share of the year's hires as text ending in
                     // '%'.
                     dttmp.Columns.Add("Month" + month.ToString());
                 }
                 dttmp.Columns.Add("Year");
                 dttmp.Columns.Add("Proportion");
                 //迭代字段循环表格
                 foreach (DataRow trow in dttmp.Rows)
                 {
                     //循环月份将DT赋值
                     for (int month = 1; month <= 12; month++)
                     {
                         // month1 is the two-digit month text compared with Datename(Month,
                         // RecruitDate): 3 becomes '03' and 11 stays '11'. Unlike GetRylztj, all
                         // twelve months are queried, including future ones.
                         string month1 = "";
                         if (month < 10)
                         {
                             month1 = "0" + month.ToString();
                         }
                         else
                         {
                             month1 = month.ToString();
                         }
                         // Counts hires in the department and every sub-department sharing its
                         // prefix. People with an empty RecruitDate and rows in deleted
                         // departments are excluded.
                         string sqlstr = "SELECT COUNT(*) FROM dbo.Tb_Pm_PersonList A\r\n" +
                                         "        LEFT OUTER JOIN dbo.Tb_Sys_Department B ON A.DepCode = B.DepCode\r\n" +
                                         "        WHERE  ISNULL(A.IsDelete,0) = 0 AND Datename(Month,RecruitDate) = '" + month1 + "' AND Datename(YEAR,RecruitDate) = '" + year + "' AND ISNULL(RecruitDate,'')<>'' " +
                                         "       AND    B.SortDepCode like '" + trow["Code"].ToString() + "%' AND ISNULL(b.IsDelete, 0) = 0";
                         decimal monthcount = AppGlobal.StrToDec(DbHelperSQL.GetSingle(sqlstr).ToString());

                         trow["Month" + month.ToString()] = monthcount;
                     }
                     //查询条件
                     string querystr = "SELECT COUNT(*) FROM dbo.Tb_Pm_PersonList A\r\n" +
                                         "        LEFT OUTER JOIN dbo.Tb_Sys_Department B ON A.DepCode = B.DepCode\r\n" +
                                         "        WHERE  ISNULL(A.IsDelete,0) = 0 AND Datename(YEAR,RecruitDate) = '" + year + "' AND ISNULL(RecruitDate,'')<>'' " +
                                         "       AND    B.SortDepCode like '" + trow["Code"].ToString() + "%' AND ISNULL(b.IsDelete, 0) = 0";

                     decimal yearcount = AppGlobal.StrToDec(DbHelperSQL.GetSingle(querystr).ToString());
                     trow["Year"] = yearcount;
                     //查询条件
                     string querysqlstr = " SELECT COUNT(*) FROM dbo.Tb_Pm_PersonList A\r\n" +
                                         "        LEFT OUTER JOIN dbo.Tb_Sys_Department B ON A.DepCode = B.DepCode\r\n" +
                                         "        WHERE  ISNULL(A.IsDelete, 0) = 0 AND Datename(YEAR,RecruitDate) = '" + year + "' AND ISNULL(RecruitDate,'')<>''AND ISNULL(b.IsDelete, 0) = 0 ";
                     decimal yearcount1 = AppGlobal.StrToDec(DbHelperSQL.GetSingle(querysqlstr).ToString());
                     // The share is rounded to two places. With 5 hires out of 40, 5/40 is 0.125,
                     // times 100 is 12.500, and rounding gives 12.50, so the cell reads '12.50%'.
                     // A zero denominator is replaced by 1, so a year with no hires gives 0
                     // instead of a division error.
                     trow["Proportion"] = Math.Round((yearcount / (yearcount1 == 0 ? 1 : yearcount1)) * 100, 2).ToString() + "%";
                 }

             }
             // '招聘渠道' mode gives one row per recruitment-channel dictionary entry, then a final
             // '总计' (total) row.
             if (Row["tjfs"].ToString() == "招聘渠道")
             {
                 //定义一个dt并定义字段
                 dttmp = new DataTable();
                 dttmp.Columns.Add("Name");
                 Bll_Tb_Pm_Dictionary bdictionary = new Bll_Tb_Pm_Dictionary();
                 // The dictionary Name is both the label and the value compared with RecruitWay in
                 // the count queries.
                 DataTable dt = bdictionary.GetList("DType='招聘渠道'").Tables[0];
                 foreach (DataRow row in dt.Rows)
                 {
                     string[] strarr = { row["Name"].ToString() };
                     dttmp.Rows.Add(strarr);
                 }
                 //添加字段
                 for (int month = 1; month <= 12; month++)
                 {
                     dttmp.Columns.Add("Month" + month.ToString());
                 }
                 dttmp.Columns.Add("Year");
                 dttmp.Columns.Add("Proportion");
                 //迭代字段循环表格
                 foreach (DataRow trow in dttmp.Rows)
                 {
                     //循环月份将DT赋值
                     for (int month = 1; month <= 12; month++)
                     {
                         string month1 = "";
                         if (month < 10)
                         {
                             month1 = "0" + month.ToString();
                         }
                         else
                         {
                             month1 = month.ToString();
                         }
                         // The monthly channel counts filter only on RecruitWay and the date. The
                         // joined department table is not used as a filter, so no role scope
                         // applies.
                         string sqlstr = "SELECT COUNT(bb.id)FROM dbo.Tb_Pm_PersonList bb " +
                                       " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE  ISNULL(bb.IsDelete, 0) = 0 " +
                                       " AND Datename(Month,RecruitDate) = '" + month1 + "' AND Datename(YEAR,RecruitDate) = '" + year + "' " +
                                       " AND  RecruitWay = '" + trow["Name"].ToString() + "' ";
                         decimal monthcount = AppGlobal.StrToDec(DbHelperSQL.GetSingle(sqlstr).ToString());

                         trow["Month" + month.ToString()] = monthcount;
                     }
                     //查询条件
                     string querystr = " SELECT COUNT(*) FROM dbo.Tb_Pm_PersonList WHERE  ISNULL(IsDelete,0) = 0 AND Datename(YEAR,RecruitDate) = '" + year +
                                       "' AND  RecruitWay = '" + trow["Name"].ToString() + "' ";

                     decimal yearcount = AppGlobal.StrToDec(DbHelperSQL.GetSingle(querystr).ToString());
                     trow["Year"] = yearcount;
                     //查询条件
                     string querysqlstr = " SELECT COUNT(*) FROM dbo.Tb_Pm_PersonList A\r\n" +
                                         "        LEFT OUTER JOIN dbo.Tb_Pm_Dictionary B ON A.RecruitWay=B.Name \r\n" +
                                         "        WHERE  ISNULL(A.IsDelete, 0) = 0 AND Datename(YEAR,RecruitDate) = '" + year + "' AND B.DType='招聘渠道'";
                     decimal yearcount1 = AppGlobal.StrToDec(DbHelperSQL.GetSingle(querysqlstr).ToString());
                     trow["Proportion"] = Math.Round((yearcount / (yearcount1 == 0 ? 1 : yearcount1)) * 100, 2).ToString() + "%";
                 }
                 //添加总计 统计
                 DataRow drnew = dttmp.NewRow();
                 drnew["Name"] = "总计";
                 dttmp.Rows.Add(drnew);

                 //合计的字段
                 double monthcount1 = 0;
                 int seri = 0;

                 // Column 0 (Name) is skipped; columns 1 to the end are Month1..Month12, Year and
                 // Proportion. For each column, rows are summed until the last (total) row, where
                 // the sum is written and the inner loop stops. With no dictionary entries, only
                 // the total row exists and every total is 0.
                 for (int i = 1; i < dttmp.Columns.Count; i++)
                   { 
                     for (int j = 0; j < dttmp.Rows.Count; j++)
                     {
                         //跳过合计行
                         if (j == dttmp.Rows.Count-1)
                         { 
                          seri = seri + 1;
                          dttmp.Rows[j][seri] = monthcount1;
                          monthcount1 = 0;
                          break;                     
                         }
                         //求和统计
                         if (i < dttmp.Columns.Count)
                         {
                             // TrimEnd('%') lets the Proportion text parse as a number; for
                             // example, '12.50%' adds 12.5 to the sum.
                             monthcount1 = monthcount1 + Convert.ToDouble(dttmp.Rows[j][i].ToString().TrimEnd('%'));
                         }
                         //比例字段加百分号
                         if (i == dttmp.Columns.Count-1)
                         {
                            // Trimming and then appending keeps exactly one trailing '%' on each
                            // channel row's Proportion.
                            dttmp.Rows[j][i] = dttmp.Rows[j][i].ToString().TrimEnd('%') + "%";
                         }
                     }
                 }
                 // The total row's Proportion was written as a plain double, so the '%' is added
                 // here. For example, 12.5 + 87.5 gives '100%'.
                 dttmp.Rows[dttmp.Rows.Count - 1]["Proportion"] = dttmp.Rows[dttmp.Rows.Count - 1]["Proportion"] + "%";
             }
             return JSONHelper.FromDataTable(dttmp);
         }
   
    }
}
