/*
 * Builds human-resources report data for one login context and returns it as JSON strings or
 * DataSets. GetRyzptjNew reads its filters from a DataRow and runs one of two yearly reports:
 * either per department and role, or per recruitment channel. It queries SQL Server through Dapper
 * and through the DbHelper classes with SQL built as strings, reshapes the results into a
 * DataTable, adds rates, and serialises that table through JSONHelper. MonthsShow supplies the
 * two-digit column suffixes for that report. HRTransactionList and RecruitmentAnalysisList turn
 * department and month filters into stored-procedure parameters. The last two methods run stored
 * procedures after setting the static DbHelperSQL.ConnectionString, which is state shared with
 * every other caller of that class.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Data;
using System.Net.NetworkInformation;

using Microsoft.Win32;

using Common;

using System.Web.UI;

using ICSharpCode.SharpZipLib.Zip;
using System.Linq;
using Dapper;
using System.Data.SqlClient;

namespace Libraries
{
    //人力资源报表
    public partial class CSPerson : PubInfo
    {
        /// <summary>
        /// 新-人资运营分析报表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetRyzptjNew(DataRow Row)
        {
            //需求计划
            DataTable DtxqList = null;
            //招聘录用
            DataTable DtzpList = null;
            //到岗率
            DataTable DtrzList = null;
            //组织机构
            DataTable DtorgList = null;

            // The value of tjfs chooses the report: "机构" groups by department and role, "招聘渠道"
            // groups by channel, and any other value returns an empty string without querying
            // anything.
            if (Row["tjfs"].ToString() == "机构")//按组织
            {
                //1、查询组织机构列表
                DtorgList = new DataTable();
                // The report rows are keyed by these three columns. Department rows from the list
                // below fill only the first two, so their RoleName stays DBNull, which ToString
                // turns into "" for the check in the clean-up loop.
                DtorgList.Columns.Add("SortDepCode");
                DtorgList.Columns.Add("DepName");
                DtorgList.Columns.Add("RoleName");

                ELBELIA.BLL.Sys.Bll_Tb_Sys_Department bllDep = new ELBELIA.BLL.Sys.Bll_Tb_Sys_Department();
                DataTable dtDep = null;
                string strWhere = "";
                // This filter keeps departments whose SortDepCode starts with TrainDepIDList.
                // Single quotes are doubled, so the value stays inside the quoted LIKE pattern.
                if (!string.IsNullOrEmpty(Row["TrainDepIDList"].ToString()))
                {
                    strWhere = " AND SortDepCode like '" + AppGlobal.CutSqlStr(Row["TrainDepIDList"].ToString()).Replace("'", "''") + "%' ";
                }
                // For this one login corp ID, departments whose SortDepCode is 16 or more
                // characters long are left out.
                if (Bp.LoginCorpID == "1753")
                {
                    strWhere += " and len( sortdepcode ) <16";
                }
                // The list holds only departments linked, in Tb_Sys_DepartmentRolePope, to any of
                // the login's roles. Bp.LoginRoles is placed as raw text inside IN (...), so it
                // must already be a well-formed SQL value list.
                dtDep = bllDep.GetList(@"  DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope 
                    WHERE RoleCode IN (" + Bp.LoginRoles + ")) AND ISNULL(IsDelete,'0')='0' " + strWhere + " order by SortDepCode asc ")
                .Tables[0];
                foreach (DataRow item in dtDep.Rows)
                {
                    // The array has two elements, so only SortDepCode and DepName are set and
                    // RoleName is left empty.
                    DtorgList.Rows.Add(new string[] { item["SortDepCode"].ToString(), item["DepName"].ToString() });
                }

                var depParameters = new DynamicParameters();
                // All three count queries reuse this one parameter object. An empty TrainDepIDList
                // gives the pattern '' + '%', which matches every non-null code.
                depParameters.Add("@TrainDepIDList", AppGlobal.CutSqlStr(Row["TrainDepIDList"].ToString()));

                //2、查询需求计划数
                string strxqSql = @" SELECT D.SortDepCode,D.DepName,A.RoleName,Datename(Month,RecruitmentStartDate) AS Months, COUNT(*) AS xqCount FROM dbo.Tb_Pm_PersonDemandVice A
                                    LEFT OUTER JOIN dbo.Tb_Pm_PersonDemand B ON A.DemandID = B.DemandID
                                    LEFT OUTER JOIN dbo.Tb_Sys_Department C ON A.DepCode = C.DepCode
LEFT OUTER JOIN dbo.Tb_Sys_Department D ON D.SortDepCode = SUBSTRING( C.SortDepCode,0,LEN(C.SortDepCode)-3)
                                    WHERE  ISNULL(A.IsDelete,0) = 0  
                                    AND Datename(YEAR,RecruitmentStartDate) = '" + Row["Year"].ToString().Replace("'", "''") + "' AND ISNULL(RecruitmentStartDate,'')<>'' AND  C.SortDepCode like @TrainDepIDList + '%' AND ISNULL(A.IsDelete, 0) = 0 GROUP BY D.SortDepCode,D.DepName,A.RoleName,Datename(Month,RecruitmentStartDate) ORDER BY Datename(Month,RecruitmentStartDate)";
                // Counts Tb_Pm_PersonDemandVice rows for the requested Year, grouped by department
                // D, RoleName and Months. D is found with SUBSTRING(C.SortDepCode, 0, LEN-3),
                // which returns the first LEN-4 characters. For example, code "00010002" (8
                // characters) gives SUBSTRING(..., 0, 5) = "0001". Counts are therefore reported
                // against the department whose code is the record's code with its last four
                // characters removed.
                using (IDbConnection db = new SqlConnection(ELBELIA.DBUtility.PubConstant.PrivateConnectionString))
                {
                    // ToDataSet turns the reader into a DataSet, and only its first table is kept.
                    DtxqList = db.ExecuteReader(strxqSql, depParameters).ToDataSet().Tables[0];
                }

                //3、查询招聘数量
                string strzpSql = @" SELECT D.SortDepCode, D.DepName, A.RoleName,Datename(Month, RecruitDate) AS Months, COUNT(*) AS zpCount FROM dbo.Tb_Pm_PersonList A
                                            LEFT OUTER JOIN dbo.Tb_Sys_Department B ON A.DepCode = B.DepCode
LEFT OUTER JOIN dbo.Tb_Sys_Department D ON D.SortDepCode = SUBSTRING( B.SortDepCode,0,LEN(B.SortDepCode)-3)
                                            LEFT OUTER JOIN dbo.Tb_Sys_Role C ON A.RoleCode = C.DepCode
                                            WHERE  ISNULL(A.IsDelete, 0) = 0
                                            AND Datename(YEAR, RecruitDate) = '" + Row["Year"].ToString().Replace("'", "''") + "' AND ISNULL(RecruitDate,'')<>'' AND  B.SortDepCode like @TrainDepIDList + '%' AND ISNULL(b.IsDelete, 0) = 0 GROUP BY D.SortDepCode,D.DepName, A.RoleName, Datename(Month, RecruitDate) ORDER BY Datename(Month,RecruitDate)";
                // This query has the same shape, but it counts Tb_Pm_PersonList rows by
                // RecruitDate into zpCount. It also drops rows whose own department B is marked
                // deleted.
                using (IDbConnection db = new SqlConnection(ELBELIA.DBUtility.PubConstant.PrivateConnectionString))
                {
                    DtzpList = db.ExecuteReader(strzpSql, depParameters).ToDataSet().Tables[0];
                }

                //4、查询到岗数
                string strrzSql = @" SELECT D.SortDepCode,D.DepName, A.RoleName,Datename(Month, EntryDate) AS Months, COUNT(*) AS rzCount FROM dbo.Tb_Pm_PersonList A
                                            LEFT OUTER JOIN dbo.Tb_Sys_Department B ON A.DepCode = B.DepCode
LEFT OUTER JOIN dbo.Tb_Sys_Department D ON D.SortDepCode = SUBSTRING( B.SortDepCode,0,LEN(B.SortDepCode)-3)
                                            LEFT OUTER JOIN dbo.Tb_Sys_Role C ON A.RoleCode = C.DepCode
                                            WHERE  ISNULL(A.IsDelete, 0) = 0
                                            AND Datename(YEAR, EntryDate) = '" + Row["Year"].ToString().Replace("'", "''") + "' AND ISNULL(EntryDate,'')<>'' AND  B.SortDepCode like @TrainDepIDList + '%' AND ISNULL(b.IsDelete, 0) = 0 GROUP BY D.SortDepCode,D.DepName, A.RoleName, Datename(Month, EntryDate) ORDER BY Datename(Month,EntryDate)";
                // This query is the same again, but it groups Tb_Pm_PersonList by EntryDate and
                // counts into rzCount.
                using (IDbConnection db = new SqlConnection(ELBELIA.DBUtility.PubConstant.PrivateConnectionString))
                {
                    DtrzList = db.ExecuteReader(strrzSql, depParameters).ToDataSet().Tables[0];
                }

                //5、处理后的组织机构列表
                DataView dv2 = new DataView(DtorgList);
                // Takes the distinct rows over the columns returned by GetColumnsByDataTable,
                // which collapses repeated department entries.
                DtorgList = dv2.ToTable(true, GetColumnsByDataTable(DtorgList));

                DataTable dtorgTemp2 = DtorgList.Clone();
                dtorgTemp2 = DtorgList.Copy();

                //5.1、合并查询结果，组织机构信息
                DataTable dtColumnsList = DtxqList.Clone();
                // dtColumnsList takes DtxqList's schema. ImportRow matches columns by name, so
                // rows from DtzpList and DtrzList lose their zpCount or rzCount values and only
                // the key columns and Months are carried over.
                dtColumnsList.AcceptChanges();
                foreach (DataRow drx in DtxqList.Rows)
                {
                    dtColumnsList.ImportRow(drx);
                }
                dtColumnsList.AcceptChanges();
                foreach (DataRow drx in DtzpList.Rows)
                {
                    dtColumnsList.ImportRow(drx);
                }
                dtColumnsList.AcceptChanges();
                foreach (DataRow drx in DtrzList.Rows)
                {
                    dtColumnsList.ImportRow(drx);
                }
                // Dropping Months and xqCount leaves the same three columns as DtorgList, so the
                // Merge below lines the columns up by name.
                dtColumnsList.Columns.Remove("Months");
                dtColumnsList.Columns.Remove("xqCount");

                DataView dv = dtColumnsList.DefaultView;
                dv.Sort = "SortDepCode ASC";
                // The rows are sorted by SortDepCode before being merged.
                dtColumnsList = dv.ToTable();

                //合并两个较相似的datatable 并去除重复数据
                DtorgList.Merge(dtColumnsList);

                // DtorgList has no primary key, so the Merge appends rows. This distinct, sorted
                // projection then leaves one row per (SortDepCode, DepName, RoleName), including
                // the role-less rows from the department list.
                DataView dv22 = DtorgList.DefaultView;
                dv22.Sort = "SortDepCode ASC";
                DtorgList = dv22.ToTable(true, new string[] { "SortDepCode", "DepName", "RoleName" });

                // When a department name has role rows, its role-less row is removed. Only the
                // first row matched by DepName is checked, so a role-less row that is not first in
                // the match set stays. The Select filter puts the name inside quotes as it is,
                // without doubling them.
                for (int t = 0; t < DtorgList.Rows.Count; t++)
                {
                    DataRow[] dr = DtorgList.Select(" DepName = '" + DtorgList.Rows[t]["DepName"].ToString() + "'");
                    if (dr.Length > 1)
                    {
                        if (dr[0]["RoleName"].ToString() == "")
                        {
                            DtorgList.Rows.Remove(dr[0]);
                        }
                    }
                }

                //6、添加需求，招聘，到岗，完成率列
                for (int i = 1; i <= 12; i++)
                {
                    // The zero padding makes these names match "xqCount" + MonthsShow(...), for
                    // example "xqCount03". There are 48 month columns in all: four per month for
                    // twelve months.
                    if (i < 10)
                    {
                        DtorgList.Columns.Add("xqCount0" + i.ToString());
                        DtorgList.Columns.Add("zpCount0" + i.ToString());
                        DtorgList.Columns.Add("rzCount0" + i.ToString());
                        DtorgList.Columns.Add("wcRate0" + i.ToString());
                    }
                    else
                    {
                        DtorgList.Columns.Add("xqCount" + i.ToString());
                        DtorgList.Columns.Add("zpCount" + i.ToString());
                        DtorgList.Columns.Add("rzCount" + i.ToString());
                        DtorgList.Columns.Add("wcRate" + i.ToString());
                    }
                }
                // These annual totals and the annual rate are filled in step 8.
                DtorgList.Columns.Add("yearXQCount");
                DtorgList.Columns.Add("yearZPCount");
                DtorgList.Columns.Add("yearRZCount");
                DtorgList.Columns.Add("yearRate");

                //7、给不同列赋值
                for (int i = 0; i < DtorgList.Rows.Count; i++)
                {
                    ////7.1 填充各月需求量
                    for (int j = 0; j < DtxqList.Rows.Count; j++)
                    {
                        // Rows are matched on DepName and RoleName text, not on SortDepCode, so
                        // two departments with the same name share their counts.
                        if (DtorgList.Rows[i]["DepName"].ToString() == DtxqList.Rows[j]["DepName"].ToString() && DtorgList.Rows[i]["RoleName"].ToString() == DtxqList.Rows[j]["RoleName"].ToString())
                        {
                            DataRow[] xqrows = null;
                            // The Select collects every month row for the pair, and each count is
                            // written to the column picked by MonthsShow. The Select result is the
                            // same for each matching j, so later matches write the same values
                            // again.
                            xqrows = DtxqList.Select("DepName = '" + DtorgList.Rows[i]["DepName"] + "' and RoleName = '" + DtorgList.Rows[i]["RoleName"] + "'");

                            if (xqrows.Length == 1)
                            {
                                DtorgList.Rows[i]["xqCount" + MonthsShow(xqrows[0]["Months"].ToString())] = xqrows[0]["xqCount"].ToString();
                            }

                            // This branch and the single-row branch above do the same thing: each
                            // returned row fills its own month column.
                            if (xqrows.Length > 1)
                            {
                                for (int m = 0; m < xqrows.Length; m++)
                                {
                                    DtorgList.Rows[i]["xqCount" + MonthsShow(xqrows[m]["Months"].ToString())] = xqrows[m]["xqCount"].ToString();
                                }
                            }
                        }
                    }

                    //7.1 填充各月招聘量
                    for (int f = 0; f < DtzpList.Rows.Count; f++)
                    {
                        // Fills the zp month columns the same way as the xq columns, using the
                        // same DepName and RoleName key.
                        if (DtorgList.Rows[i]["DepName"].ToString() == DtzpList.Rows[f]["DepName"].ToString() && DtorgList.Rows[i]["RoleName"].ToString() == DtzpList.Rows[f]["RoleName"].ToString())
                        {
                            DataRow[] zprows = null;
                            zprows = DtzpList.Select("DepName = '" + DtorgList.Rows[i]["DepName"] + "' and RoleName = '" + DtorgList.Rows[i]["RoleName"] + "'");

                            if (zprows.Length == 1)
                            {
                                DtorgList.Rows[i]["zpCount" + MonthsShow(zprows[0]["Months"].ToString())] = zprows[0]["zpCount"].ToString();
                            }
                            if (zprows.Length > 1)
                            {
                                for (int d = 0; d < zprows.Length; d++)
                                {
                                    DtorgList.Rows[i]["zpCount" + MonthsShow(zprows[d]["Months"].ToString())] = zprows[d]["zpCount"].ToString();
                                }
                            }
                        }
                    }

                    //7.2 填充各月到岗量
                    for (int g = 0; g < DtrzList.Rows.Count; g++)
                    {
                        // The xq loop runs before this one for the same row i, so the xq month
                        // columns are already filled when the rate is computed here.
                        if (DtorgList.Rows[i]["DepName"].ToString() == DtrzList.Rows[g]["DepName"].ToString() && DtorgList.Rows[i]["RoleName"].ToString() == DtrzList.Rows[g]["RoleName"].ToString())
                        {
                            DataRow[] rzrows = null;
                            rzrows = DtrzList.Select("DepName = '" + DtorgList.Rows[i]["DepName"] + "' and RoleName = '" + DtorgList.Rows[i]["RoleName"] + "'");

                            if (rzrows.Length == 1)
                            {
                                DtorgList.Rows[i]["rzCount" + MonthsShow(rzrows[0]["Months"].ToString())] = rzrows[0]["rzCount"].ToString();
                                // The rate is set only when that month's xq value is above 0.
                                // Example: rz 1 and xq 3 give decimal 1/3 × 100 = 33.33…, rounded
                                // to 2 places as "33.33%". A month that has xq but no rz rows gets
                                // no rate.
                                if (AppGlobal.StrToInt(DtorgList.Rows[i]["xqCount" + MonthsShow(rzrows[0]["Months"].ToString())].ToString()) > 0)
                                {
                                    int renjun = AppGlobal.StrToInt(DtorgList.Rows[i]["rzCount" + MonthsShow(rzrows[0]["Months"].ToString())].ToString());
                                    int gangwei = AppGlobal.StrToInt(DtorgList.Rows[i]["xqCount" + MonthsShow(rzrows[0]["Months"].ToString())].ToString());
                                    DtorgList.Rows[i]["wcRate" + MonthsShow(rzrows[0]["Months"].ToString())] = Math.Round((Decimal)AppGlobal.StrToInt(DtorgList.Rows[i]["rzCount" + MonthsShow(rzrows[0]["Months"].ToString())].ToString())
                                        / AppGlobal.StrToInt(DtorgList.Rows[i]["xqCount" + MonthsShow(rzrows[0]["Months"].ToString())].ToString()) * 100, 2).ToString() + "%";
                                }
                            }

                            if (rzrows.Length > 1)
                            {
                                for (int m = 0; m < rzrows.Length; m++)
                                {
                                    DtorgList.Rows[i]["rzCount" + MonthsShow(rzrows[m]["Months"].ToString())] = rzrows[m]["rzCount"].ToString();
                                    // Each returned month row gets its own count and, when that
                                    // month's xq value is positive, its own rate using the same
                                    // formula.
                                    if (AppGlobal.StrToInt(DtorgList.Rows[i]["xqCount" + MonthsShow(rzrows[m]["Months"].ToString())].ToString()) > 0)
                                    {
                                        DtorgList.Rows[i]["wcRate" + MonthsShow(rzrows[m]["Months"].ToString())] = Math.Round((Decimal)AppGlobal.StrToInt(DtorgList.Rows[i]["rzCount" + MonthsShow(rzrows[m]["Months"].ToString())].ToString())
                                            / AppGlobal.StrToInt(DtorgList.Rows[i]["xqCount" + MonthsShow(rzrows[m]["Months"].ToString())].ToString()) * 100, 2).ToString() + "%";
                                    }
                                }
                            }
                        }
                    }
                }

                //8、添加年总计
                foreach (DataRow dataRow in DtorgList.Rows)
                {

                    // The annual figure is the sum of the twelve month columns. The decimal result
                    // is stored into a column that was added without a type, so it is stored as
                    // text.
                    int xqCount = (AppGlobal.StrToInt(dataRow["xqCount01"].ToString())) + AppGlobal.StrToInt(dataRow["xqCount02"].ToString())
                                        + AppGlobal.StrToInt(dataRow["xqCount03"].ToString()) + AppGlobal.StrToInt(dataRow["xqCount04"].ToString())
                                        + AppGlobal.StrToInt(dataRow["xqCount05"].ToString()) + AppGlobal.StrToInt(dataRow["xqCount06"].ToString())
                                        + AppGlobal.StrToInt(dataRow["xqCount07"].ToString()) + AppGlobal.StrToInt(dataRow["xqCount08"].ToString())
                                        + AppGlobal.StrToInt(dataRow["xqCount09"].ToString()) + AppGlobal.StrToInt(dataRow["xqCount10"].ToString())
                                        + AppGlobal.StrToInt(dataRow["xqCount11"].ToString()) + AppGlobal.StrToInt(dataRow["xqCount12"].ToString());
                    decimal dxqCount = Convert.ToDecimal(xqCount);
                    dataRow["yearXQCount"] = dxqCount;

                    int zpCount = (AppGlobal.StrToInt(dataRow["zpCount01"].ToString())) + AppGlobal.StrToInt(dataRow["zpCount02"].ToString())
                                        + AppGlobal.StrToInt(dataRow["zpCount03"].ToString()) + AppGlobal.StrToInt(dataRow["zpCount04"].ToString())
                                        + AppGlobal.StrToInt(dataRow["zpCount05"].ToString()) + AppGlobal.StrToInt(dataRow["zpCount06"].ToString())
                                        + AppGlobal.StrToInt(dataRow["zpCount07"].ToString()) + AppGlobal.StrToInt(dataRow["zpCount08"].ToString())
                                        + AppGlobal.StrToInt(dataRow["zpCount09"].ToString()) + AppGlobal.StrToInt(dataRow["zpCount10"].ToString())
                                        + AppGlobal.StrToInt(dataRow["zpCount11"].ToString()) + AppGlobal.StrToInt(dataRow["zpCount12"].ToString());
                    decimal dzpCount = Convert.ToDecimal(zpCount);
                    dataRow["yearZPCount"] = dzpCount;

                    int rzCount = (AppGlobal.StrToInt(dataRow["rzCount01"].ToString()))
                                        + AppGlobal.StrToInt(dataRow["rzCount02"].ToString())
                                        + AppGlobal.StrToInt(dataRow["rzCount03"].ToString()) + AppGlobal.StrToInt(dataRow["rzCount04"].ToString())
                                        + AppGlobal.StrToInt(dataRow["rzCount05"].ToString()) + AppGlobal.StrToInt(dataRow["rzCount06"].ToString())
                                        + AppGlobal.StrToInt(dataRow["rzCount07"].ToString()) + AppGlobal.StrToInt(dataRow["rzCount08"].ToString())
                                        + AppGlobal.StrToInt(dataRow["rzCount09"].ToString()) + AppGlobal.StrToInt(dataRow["rzCount10"].ToString())
                                        + AppGlobal.StrToInt(dataRow["rzCount11"].ToString()) + AppGlobal.StrToInt(dataRow["rzCount12"].ToString());
                    decimal drzCount = Convert.ToDecimal(rzCount);
                    dataRow["yearRZCount"] = drzCount;

                    // The annual rate uses the same formula as the monthly one, but on the yearly
                    // sums. Example: 3 of 4 gives "75.00%". Nothing is written when the yearly xq
                    // sum is 0.
                    if (AppGlobal.StrToInt(dataRow["yearXQCount"].ToString()) > 0)
                    {
                        dataRow["yearRate"] = Math.Round((Decimal)AppGlobal.StrToInt(dataRow["yearRZCount"].ToString()) / AppGlobal.StrToInt(dataRow["yearXQCount"].ToString()) * 100, 2).ToString() + "%";
                    }

                }

                // The finished department-and-role table is serialised by
                // JSONHelper.FromDataTable.
                return JSONHelper.FromDataTable(DtorgList);
            }
            else if (Row["tjfs"].ToString() == "招聘渠道")//招聘渠道
            {
                // Result table for the channel report: one row per channel plus a final total row.
                DataTable dtrecond = new DataTable();//返回的结果集
                dtrecond.Columns.Add("Name");
                ELBELIA.BLL.Pm.Bll_Tb_Pm_Dictionary bllWay = new ELBELIA.BLL.Pm.Bll_Tb_Pm_Dictionary();
                // One row is created per Tb_Pm_Dictionary entry whose DType is the channel type.
                // Person records are matched by the entry's Name, which must equal RecruitWay.
                DataTable dtWay = bllWay.GetList("DType='招聘渠道'").Tables[0];
                foreach (DataRow item in dtWay.Rows)
                {
                    dtrecond.Rows.Add(new string[] { item["Name"].ToString() });
                }

                // These column names are not padded (Month1…Month12), unlike the department
                // report. Year and Proportion follow, so Name is index 0, the months are 1–12,
                // Year is 13 and Proportion is 14.
                for (int i = 1; i <= 12; i++)
                {
                    dtrecond.Columns.Add("Month" + i.ToString());
                }
                dtrecond.Columns.Add("Year");
                dtrecond.Columns.Add("Proportion");

                // Each channel costs 14 scalar queries: twelve monthly counts, one yearly count
                // and one total over all channels.
                foreach (DataRow item in dtrecond.Rows)
                {
                    for (int i = 1; i <= 12; i++)
                    {
                        string strMonth = "";
                        if (i < 10)
                        {
                            // The padded month text is compared with Datename(Month, RecruitDate)
                            // in the query.
                            strMonth = "0" + i.ToString();
                        }
                        else
                        { strMonth = i.ToString(); }

                        string sql1 = "SELECT COUNT(*) FROM dbo.Tb_Pm_PersonList WHERE  ISNULL(IsDelete,0) = 0 AND " +
                            "Datename(Month,RecruitDate) = '" + strMonth + "' " +
                        "AND Datename(YEAR,RecruitDate) = '" + Row["Year"].ToString().Replace("'", "''") + "' AND " +
                        " RecruitWay = '" + item["Name"].ToString().Replace("'", "''") + "' ";
                        // GetSingle is a static DbHelperSQL call. Its scalar result is turned into
                        // a string and then parsed with StrToDec.
                        decimal valuenew = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(sql1).ToString());
                        item["Month" + i.ToString()] = valuenew;
                    }

                    // This is the channel's count for the whole year. It becomes the Year column
                    // and the numerator of Proportion.
                    string sql6 = " SELECT COUNT(*) FROM dbo.Tb_Pm_PersonList WHERE  ISNULL(IsDelete,0) = 0 " +
                        "AND Datename(YEAR,RecruitDate) = '" + Row["Year"].ToString().Replace("'", "''") + "' AND " +
                        " RecruitWay = '" + item["Name"].ToString().Replace("'", "''") + "' ";
                    decimal sqlvalue6 = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(sql6).ToString());
                    item["Year"] = sqlvalue6;

                    // Counts the year's people whose RecruitWay matches any entry of the channel
                    // type. The value is the same for every channel but is queried again on each
                    // row.
                    string sql5 = @" SELECT COUNT(*) FROM dbo.Tb_Pm_PersonList A
                                        LEFT OUTER JOIN dbo.Tb_Pm_Dictionary B ON A.RecruitWay=B.Name 
                                        WHERE  ISNULL(A.IsDelete, 0) = 0 AND Datename(YEAR,RecruitDate) = '" + Row["Year"].ToString().Replace("'", "''") + "' AND B.DType='招聘渠道'";
                    decimal value5 = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(sql5).ToString());
                    // Proportion is the channel's share in percent, rounded to 2 places. Example:
                    // 5 of 20 gives 25.00. A total of 0 is replaced with 1 so the division cannot
                    // fail.
                    item["Proportion"] = Math.Round(sqlvalue6 / (value5 == 0 ? 1 : value5) * 100, 2);
                }

                //加入总计行
                DataRow drrr = dtrecond.NewRow();
                // The total row is added last, so the summing loop can recognise it as the final
                // row.
                drrr["Name"] = "总计";
                dtrecond.Rows.Add(drrr);

                // zongji holds the running sum of one column. columnIndex moves forward once per
                // column, so it always equals i when the sum is written.
                double zongji = 0;
                int columnIndex = 0;
                //计算总计总合
                for (int i = 1; i < dtrecond.Columns.Count; i++)
                {
                    // For each column i from 1 to 14, the data rows are summed, and the total is
                    // written into the last row, after which the loop breaks. With no channels,
                    // the total row is the only row, so every column gets 0.
                    for (int j = 0; j < dtrecond.Rows.Count; j++)
                    {
                        if (j == dtrecond.Rows.Count - 1)
                        {
                            columnIndex++;
                            dtrecond.Rows[j][columnIndex] = zongji;
                            zongji = 0;
                            break;
                        }
                        if (i < dtrecond.Columns.Count)
                        {
                            zongji += System.Convert.ToDouble(dtrecond.Rows[j][i].ToString());
                        }
                        if (i == dtrecond.Columns.Count - 1)
                        {
                            dtrecond.Rows[j][i] = dtrecond.Rows[j][i] + "%";
                        }
                    }
                }
                // The loop breaks on the total row before the "%" step, so the total Proportion,
                // which is the sum of the channel shares, gets its "%" here.
                dtrecond.Rows[dtrecond.Rows.Count - 1]["Proportion"] = dtrecond.Rows[dtrecond.Rows.Count - 1]["Proportion"] + "%";

                return JSONHelper.FromDataTable(dtrecond);
            }
            else return "";
        }

        /// <summary>
        /// 将月份名字转化为双数字符串
        /// </summary>
        /// <param name="months"></param>
        /// <returns></returns>
        public string MonthsShow(string months)
        {
            // Returns the two-digit text ("01"…"12") that equals months, for use as a column-name
            // suffix.
            string str = "";
            // The loop stops on the first exact match. If nothing matches, it runs to the end and
            // str is left as "12". For example, "1" gives "12", because only "01" matches January.
            for (int i = 1; i <= 12; i++)
            {
                if (i < 10)
                {
                    str = "0" + i.ToString();
                    if (months == str)
                    {
                        break;
                    }
                }
                else
                {
                    str = i.ToString();
                    if (months == str)
                    {
                        break;
                    }
                }
            }
            return str;
        }

        #region 人力资源运营分析报表
        /// <summary>
        /// Builds department and month parameters from the optional columns of Row, runs
        /// Proc_Pm_HRTransactionList, and returns its first table serialised by
        /// JSONHelper.DataTableToEasyUiJson.
        /// </summary>
        public string HRTransactionList(DataRow Row)
        {
            string DepCode = "";
            string Date = "";
            string StartDate = "";
            string EndDate = "";
            // A missing or empty DepCode column leaves the filter empty.
            if (Row.Table.Columns.Contains("DepCode"))
            {
                if (Row["DepCode"].ToString() != "")
                {
                    string depCodes = "";
                    string[] depCodeList = Row["DepCode"].ToString().Split(new char[] { ',' });
                    foreach (string code in depCodeList)
                    {
                        // Empty entries are skipped and quotes are doubled. For example, "a,,b"
                        // builds ",'a','b'", and the Substring below then removes the leading
                        // comma.
                        if (!string.IsNullOrEmpty(code)) depCodes = depCodes + ",'" + code.Replace("'", "''") + "'";
                    }
                    if (depCodes.Length > 0)
                    {
                        depCodes = depCodes.Substring(1, depCodes.Length - 1);
                        // The value is a piece of SQL text, " AND DepCode IN ('a','b')", passed as
                        // the @DepCode parameter value rather than as a list of codes.
                        DepCode = " AND DepCode IN (" + depCodes + ")";
                    }
                }
                else
                {
                    DepCode = "";
                }

            }
            #region
            // Dates are set only when both Year and Month columns exist. If either column is
            // missing, all three date strings stay empty.
            if (Row.Table.Columns.Contains("Year") && Row.Table.Columns.Contains("Month"))
            {
                if (Row["Year"].ToString() != "" && Row["Month"].ToString() != "")
                {
                    // Convert.ToInt32 throws on text that is not numeric, and the DateTime
                    // constructor throws for a month outside 1–12.
                    DateTime beginDate = new DateTime(Convert.ToInt32(Row["Year"].ToString()), Convert.ToInt32(Row["Month"].ToString()), 1);
                    DateTime lastDay = beginDate.AddMonths(1).AddDays(-1);
                    // The raw Year and Month text is used, so the month is not zero-padded. Month
                    // "4" gives StartDate ending "-4-1", and AddMonths(1).AddDays(-1) gives
                    // EndDate ending "-4-30". The same steps give 28 or 29 for February.
                    StartDate = Row["Year"].ToString() + "-" + Row["Month"].ToString() + "-" + beginDate.Day.ToString();
                    EndDate = Row["Year"].ToString() + "-" + Row["Month"].ToString() + "-" + lastDay.Day.ToString();
                    // Date is always the same as EndDate: the last day of the chosen month.
                    Date = Row["Year"].ToString() + "-" + Row["Month"].ToString() + "-" + lastDay.Day.ToString();
                }
                else
                {
                    // When Year or Month is blank, the current month's first and last days are
                    // used instead.
                    DateTime nowDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    DateTime lastDay = nowDate.AddMonths(1).AddDays(-1);
                    StartDate = nowDate.Year.ToString() + "-" + nowDate.Month.ToString() + "-" + nowDate.Day.ToString();
                    EndDate = lastDay.Year.ToString() + "-" + lastDay.Month.ToString() + "-" + lastDay.Day.ToString();
                    Date = lastDay.Year.ToString() + "-" + lastDay.Month.ToString() + "-" + lastDay.Day.ToString();
                }
            }
            #endregion

            #region
            // All four values are passed as strings, and any of them may be empty.
            var dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("@DepCode", DepCode);
            dynamicParameters.Add("@Date", Date);
            dynamicParameters.Add("@StartDate", StartDate);
            dynamicParameters.Add("@EndDate", EndDate);
            DataTable Result = null;

            // This procedure runs on the login's own connection string, Bp.LoginSQLConnStr, not on
            // PrivateConnectionString used by GetRyzptjNew.
            using (IDbConnection db = new SqlConnection(Bp.LoginSQLConnStr))
            {
                Result = db.ExecuteReader("Proc_Pm_HRTransactionList", dynamicParameters, commandType: CommandType.StoredProcedure).ToDataSet().Tables[0];
            }
            #endregion

            // Only the first result table of the procedure is returned.
            return JSONHelper.DataTableToEasyUiJson(Result);
        }
        #endregion


        #region 招聘分析月报表
        /// <summary>
        /// Uses the same DepCode and date rules as HRTransactionList and differs only in the
        /// procedure it calls, so a change to the parameter building must be made in both methods.
        /// </summary>
        public string RecruitmentAnalysisList(DataRow Row)
        {
            string DepCode = "";
            string Date = "";
            string StartDate = "";
            string EndDate = "";
            if (Row.Table.Columns.Contains("DepCode"))
            {
                if (Row["DepCode"].ToString() != "")
                {
                    string depCodes = "";
                    string[] depCodeList = Row["DepCode"].ToString().Split(new char[] { ',' });
                    foreach (string code in depCodeList)
                    {
                        if (!string.IsNullOrEmpty(code)) depCodes = depCodes + ",'" + code.Replace("'", "''") + "'";
                    }
                    if (depCodes.Length > 0)
                    {
                        depCodes = depCodes.Substring(1, depCodes.Length - 1);
                        DepCode = " AND DepCode IN (" + depCodes + ")";
                    }
                }
                else
                {
                    DepCode = "";
                }

            }
            // Same rules as above: blank values mean the current month, and missing columns leave
            // every date empty.
            if (Row.Table.Columns.Contains("Year") && Row.Table.Columns.Contains("Month"))
            {
                if (Row["Year"].ToString() != "" && Row["Month"].ToString() != "")
                {
                    DateTime beginDate = new DateTime(Convert.ToInt32(Row["Year"].ToString()), Convert.ToInt32(Row["Month"].ToString()), 1);
                    DateTime lastDay = beginDate.AddMonths(1).AddDays(-1);
                    StartDate = Row["Year"].ToString() + "-" + Row["Month"].ToString() + "-" + beginDate.Day.ToString();
                    EndDate = Row["Year"].ToString() + "-" + Row["Month"].ToString() + "-" + lastDay.Day.ToString();
                    Date = Row["Year"].ToString() + "-" + Row["Month"].ToString() + "-" + lastDay.Day.ToString();
                }
                else
                {
                    DateTime nowDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    DateTime lastDay = nowDate.AddMonths(1).AddDays(-1);
                    StartDate = nowDate.Year.ToString() + "-" + nowDate.Month.ToString() + "-" + nowDate.Day.ToString();
                    EndDate = lastDay.Year.ToString() + "-" + lastDay.Month.ToString() + "-" + lastDay.Day.ToString();
                    Date = lastDay.Year.ToString() + "-" + lastDay.Month.ToString() + "-" + lastDay.Day.ToString();
                }
            }

            #region
            var dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("@DepCode", DepCode);
            dynamicParameters.Add("@Date", Date);
            dynamicParameters.Add("@StartDate", StartDate);
            dynamicParameters.Add("@EndDate", EndDate);
            DataTable Result = null;

            using (IDbConnection db = new SqlConnection(Bp.LoginSQLConnStr))
            {
                // Runs Proc_Pm_RecruitmentAnalysisList with the four string parameters and keeps
                // its first table.
                Result = db.ExecuteReader("Proc_Pm_RecruitmentAnalysisList", dynamicParameters, commandType: CommandType.StoredProcedure).ToDataSet().Tables[0];
            }
            #endregion

            return JSONHelper.DataTableToEasyUiJson(Result);
        }
        #endregion

        #region 离职分析报表
        public DataSet GetDemissionAnalysisData(string RoleCode)
        {
            // DbHelperSQL.ConnectionString is static, so this assignment changes the value seen by
            // every later DbHelperSQL caller in the process.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // RoleCode is sent as the single @SysRole varchar(3999) parameter.
            SqlParameter[] parameters = { new SqlParameter("@SysRole", SqlDbType.VarChar,3999) };
            parameters[0].Value = RoleCode;
            // The helper that runs the procedure is constructed with PrivateConnectionString, not
            // with the value assigned on the line above.
            ELBELIA.DBUtility.DbHelperSQLP SQLHelper1 = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            return SQLHelper1.RunProcedure("Proc_Personnel_DemissionAnalysisData", parameters, "RetDataSet");
        }
        #endregion

        #region 在职人员分析报表
        public DataSet GetInServicePersAnalysisData(string RoleCode,string EndDate)
        {
            // As in GetDemissionAnalysisData, this sets the shared static connection string before
            // the procedure runs.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // Both RoleCode and EndDate are sent as varchar(3999), so EndDate reaches the
            // procedure as text.
            SqlParameter[] parameters = { new SqlParameter("@SysRole", SqlDbType.VarChar, 3999),
            new SqlParameter("@EndDate",SqlDbType.VarChar,3999)};
            parameters[0].Value = RoleCode;
            parameters[1].Value = EndDate;
            ELBELIA.DBUtility.DbHelperSQLP SQLHelper1 = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            // Runs Proc_Personnel_InServicePersAnalysisData and returns the helper's DataSet,
            // passing "RetDataSet" as the name argument.
            return SQLHelper1.RunProcedure("Proc_Personnel_InServicePersAnalysisData", parameters, "RetDataSet");
        }
        #endregion
    }
}
