/*
 * Builds a yearly staff-flow statistics report as JSON from the filter values in one request row:
 * Year, tjfs, TrainDepIDList and an optional RoleCode. When tjfs is 机构, it lists the departments
 * visible to the login roles and sums allocation figures over each department's SortDepCode
 * subtree. It also adds child rows per role for departments with leavers, fills monthly and yearly
 * columns for entries, leavers and period-end headcount, then sorts by Sort and returns tree JSON.
 * For any other tjfs it builds two rows keyed by dismissal type and returns flat JSON. Every count
 * comes from its own scalar query against Tb_Pm_PersonList joined to Tb_Sys_Department.
 */
using ELBELIA.BLL.Pm;
using ELBELIA.BLL.Sys;
using ELBELIA.DBUtility;
using ELBELIA.Model.Pm;
using ELBELIA.Model.Sys;
using System;
using System.Data;
using System.Linq;
using System.Web;

namespace Libraries
{
    public partial class CSPerson : PubInfo
    {
        /// <summary>
        /// 人员流动统计
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
        public string GetRylstj(DataRow rows)
        {
            // The tree helper is used only on the 机构 path; the other path serialises dt with
            // JSONHelper instead.
            var objetree = new EasyUiTree();
            string JsonData = "";
            // Columns added by name only get the default string type, so every number written
            // later is stored as text. Sorting on Sort is therefore lexicographic.
            DataTable dt = new DataTable();
            dt.Columns.Add("Code");
            dt.Columns.Add("Name");
            dt.Columns.Add("Sort");
            dt.Columns.Add("ParentDepCode");
            dt.Columns.Add("RoleName");
            dt.Columns.Add("PersonNum");
            dt.Columns.Add("RealNum");
            dt.Columns.Add("LostNum");
            dt.Columns.Add("LostPoint");

            // Appended verbatim to several queries in both modes, so it must keep its leading AND
            // and trailing space. An empty TrainDepIDList leaves it empty, and no SortDepCode
            // restriction applies.
            string DepSqlfilter = "";
            // The indexer throws if the request row lacks a TrainDepIDList column, so callers must
            // always supply it, even when it is empty.
            if (!string.IsNullOrEmpty(rows["TrainDepIDList"].ToString()))
            {
                // The value is used as a SortDepCode prefix, so choosing a department also takes
                // in every department whose sort code starts with it. Single quotes are doubled
                // before embedding.
                DepSqlfilter = " AND SortDepCode like '" + rows["TrainDepIDList"].ToString().Replace("'", "''") + "%' ";
            }

            if (rows["tjfs"].ToString() == "机构")
            {
                Bll_Tb_Sys_Department Department = new Bll_Tb_Sys_Department();
                #region 机构
                DataTable p_table = null;
                // For this one corporation id only, departments are limited to sort codes shorter
                // than 16 characters, which cuts off the deeper levels of the hierarchy. The
                // condition joins DepSqlfilter, so the later person queries in the other branch do
                // not see it, because that branch never reaches this block.
                if (Bp.LoginCorpID == "1753")
                {
                    DepSqlfilter += " and len( sortdepcode ) <16";
                }
                // RoleCode is optional: the column may be missing from the request row, or it may
                // be empty. Either case falls through to the unfiltered department list.
                if (rows.Table.Columns.Contains("RoleCode") && rows["RoleCode"].ToString() != "")
                {
                    // Keeps departments reachable through the login roles that are not deleted and
                    // that have at least one person whose RoleCode matches the request. Ordering
                    // by sortdepcode puts each parent before its descendants, and the allocation
                    // cache in the loop below depends on that.
                    p_table = Department.GetDepPersonList("  DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope  WHERE   RoleCode IN (" + Bp.LoginRoles + ")) AND ISNULL(IsDelete,'0')='0' AND DepCode IN (SELECT DepCode FROM dbo.Tb_Pm_PersonList WHERE RoleCode = '" + rows["RoleCode"].ToString().Replace("'", "''") + "')" + DepSqlfilter + " order by sortdepcode asc ").Tables[0];
                }
                else
                {
                    p_table = Department.GetList("  DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope  WHERE   RoleCode IN (" + Bp.LoginRoles + ")) AND ISNULL(IsDelete,'0')='0' " + DepSqlfilter + " order by sortdepcode asc ").Tables[0];
                }//带职务人数的计算，查询到总部下级管辖的部门，并进行弹性的搜索

                // Each four-item array fills the first four columns in order: Code, Name, Sort and
                // ParentDepCode. RoleName and the figures stay empty until the aggregation loop.
                foreach (DataRow row in p_table.Rows)
                {
                    string[] a = { row["DepCode"].ToString(), row["DepName"].ToString(), row["sortdepcode"].ToString(), row["ParentDepCode"].ToString() };
                    dt.Rows.Add(a);
                }
                #endregion
            }

            #region
            // Outside 机构 mode, the report rows are the two dismissal types. Code holds the exact
            // text later compared with DimissionType, and Name repeats it for display.
            if (rows["tjfs"].ToString() != "机构")
            {//以入离职时间断判断统计
                //主动离职
                string[] a1 = { "主动离职", "主动离职" };
                dt.Rows.Add(a1);

                //被动离职
                string[] a2 = { "被动离职", "被动离职" };
                dt.Rows.Add(a2);
            }
            #endregion

            #region 手动创建一个动态的datatable 月入职人数统计

            // Per month the columns are added in the order rzrs, lzrs, qmzzrs, lzv, giving 48
            // columns, then four yearly totals. These must exist before dt is cloned below, so
            // that role rows share the full schema.
            for (int i = 1; i <= 12; i++)
            {
                dt.Columns.Add("rzrs" + i.ToString());
                dt.Columns.Add("lzrs" + i.ToString());
                dt.Columns.Add("qmzzrs" + i.ToString());
                dt.Columns.Add("lzv" + i.ToString());
            }
            dt.Columns.Add("rzrstotal");
            dt.Columns.Add("lzrstotal");
            dt.Columns.Add("qmzzrstotal");
            dt.Columns.Add("lzvtotal");

            #endregion
            #region
            // dtLost is a schema copy that collects the per-role child rows. They are held apart
            // so that dt.Rows is not modified while it is being iterated, and they are merged in
            // only after the loop.
            if (rows["tjfs"].ToString() == "机构")
            {
                //对当前的数据进行流失率分析
                DataTable dtLost = dt.Clone();

                DataTable DepartmentPerson = new DataTable();
                DataTable DepartmentProg = new DataTable();
                DataRow[] rowslist;
                foreach (DataRow row1 in dt.Rows)
                {
                    //总部下属机构汇总
                    row1["Name"] = " " + (row1["Name"] == null ? "" : row1["Name"].ToString());
                    // Select needs the SortDepCode column to exist, so the first pass uses an
                    // always-false filter on the still-empty table to get an empty array instead
                    // of filtering a table that has no columns.
                    rowslist = DepartmentProg.Select("1=2");
                    if (DepartmentProg.Rows.Count > 0)
                    {
                        // The allocation rows from the previous query are reused when they already
                        // contain rows under this department's prefix. Because departments arrive
                        // in sortdepcode order, a parent's prefix query also covers its
                        // descendants, which saves a round trip per child.
                        rowslist = DepartmentProg.Select("SortDepCode like '" + AppGlobal.CutSqlStr(row1["Sort"].ToString()) + "%'");
                    }
                    // When the cache holds nothing for this prefix, it is replaced with a fresh
                    // query over this department's subtree, optionally narrowed to the requested
                    // role. The replaced table then serves the following rows.
                    if (rowslist.Length < 1)
                    {
                        if (rows.Table.Columns.Contains("RoleCode") && rows["RoleCode"].ToString() != "")
                        {
                            DepartmentProg = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT SortDepCode, RoleName, Sort, LostNum, RealNum, PersonNum FROM View_Tb_Pm_Allocation_Filter where SortDepCode like '" + (row1["Sort"].ToString()) + "%' AND RoleCode = '" + rows["RoleCode"].ToString().Replace("'", "''") + "' and isnull(isdelete,0)=0 ").Tables[0];
                        }
                        else
                        {
                            DepartmentProg = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT SortDepCode, RoleName, Sort, LostNum, RealNum, PersonNum FROM View_Tb_Pm_Allocation_Filter where SortDepCode like '" + (row1["Sort"].ToString()) + "%' and isnull(isdelete,0)=0 ").Tables[0];
                        }
                        rowslist = DepartmentProg.Select("SortDepCode like '" + AppGlobal.CutSqlStr(row1["Sort"].ToString()) + "%'");
                    }
                    if (rowslist.Length > 0)
                    {
                        int personsum = 0, realsum = 0, lostsum = 0;
                        // A second leading space is added here, so departments that do have
                        // allocation rows carry two spaces before their name.
                        row1["Name"] = " " + (row1["Name"] == null ? "" : row1["Name"].ToString());
                        for (int i = 0; i < rowslist.Length; i++)
                        {
                            personsum = personsum + Convert.ToInt32(rowslist[i]["PersonNum"]);
                            realsum = realsum + Convert.ToInt32(rowslist[i]["RealNum"]);
                            lostsum = lostsum + Convert.ToInt32(rowslist[i]["LostNum"]);
                        }
                        row1["PersonNum"] = personsum;
                        row1["RealNum"] = realsum;
                        row1["LostNum"] = lostsum;
                        // LostPoint is lostsum divided by personsum, as a percentage rounded to
                        // two places. For example, 1 lost against 3 gives 33.33%. A zero lostsum
                        // is written as 0.0% without dividing.
                        if (lostsum > 0)
                            row1["LostPoint"] = Math.Round(((decimal)lostsum / personsum) * 100, 2) + "%";
                        else
                        {
                            row1["LostPoint"] = "0.0%";
                        }
                    }
                    #region
                    // Year must form a parseable date with -01-01 appended, or Convert.ToDateTime
                    // throws. The resulting short date strings are embedded as SQL literals in the
                    // queries below.
                    string TJBeginDate = Convert.ToDateTime(rows["Year"].ToString() + "-01-01").ToShortDateString();
                    string TJEndDate = Convert.ToDateTime(rows["Year"].ToString() + "-12-31").ToShortDateString();
                    string qmzzrsstr = "";
                    // Counts people under the subtree who are still on the books at the year's end
                    // date: no DimissionDate or one after it, and an EntryDate strictly before it.
                    // Someone who entered on the end date itself is not counted.
                    qmzzrsstr = " SELECT COUNT(bb.id) FROM dbo.Tb_Pm_PersonList bb " +
                                " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE " +
                                " ISNULL(bb.IsDelete,0) = 0  " +
                                "   AND(ISNULL(DimissionDate, '') = '' OR  DimissionDate > '" + TJEndDate + "') AND bb.EntryDate <  '" + TJEndDate + "' " +
                                " AND aa.SortDepCode like '" + row1["Sort"].ToString() + "%' ";
                    // Counts people under the subtree whose DimissionDate falls within the year,
                    // with both bounds inclusive.
                    string lzrsstr = "";
                    lzrsstr = " SELECT COUNT(bb.id) FROM dbo.Tb_Pm_PersonList bb " +
                              " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE " +
                              " ISNULL(bb.IsDelete,0) = 0  " +
                              " AND (DimissionDate >= '" + TJBeginDate + "' AND  DimissionDate <= '" + TJEndDate + "') " +
                              " AND aa.SortDepCode like '" + row1["Sort"].ToString() + "%' ";
                    var qmzzrsnum = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(qmzzrsstr).ToString());
                    var lzrsnum = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(lzrsstr).ToString());
                    string rzrsstr = "";
                    rzrsstr = " SELECT COUNT(bb.id) FROM dbo.Tb_Pm_PersonList bb " +
                              " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE " +
                              " ISNULL(bb.IsDelete,0) = 0  " +
                              " AND (EntryDate >= '" + TJBeginDate + "' AND  EntryDate <= '" + TJEndDate + "') " +
                              " AND aa.SortDepCode like '" + row1["Sort"].ToString() + "%' ";
                    var rzrsnum = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(rzrsstr).ToString());
                    row1["qmzzrstotal"] = qmzzrsnum;
                    row1["lzrstotal"] = lzrsnum;
                    row1["rzrstotal"] = rzrsnum;
                    // The yearly rate is leavers over year-end headcount times 100. When either
                    // count is zero, lzvtotal is left empty rather than given a 0% value.
                    if (qmzzrsnum > 0 && lzrsnum > 0)
                    {
                        row1["lzvtotal"] = Math.Round((lzrsnum / qmzzrsnum) * 100, 2) + "%";
                    }
                    //一次性统计每个职位的人数
                    if (lzrsnum > 0)
                    {
                        // Groups people by role for exactly this department (equality, not prefix)
                        // and counts in-year leavers and in-year entries. Only people with a
                        // non-empty RoleCode who entered or left during the year are included.
                        string rolevvv = "  SELECT aa.SortDepCode AS Sort,rr.Code AS RoleCode,rr.TypeName AS RoleName ";
                        rolevvv = rolevvv + " ,SUM(CASE WHEN bb.DimissionDate >= '" + TJBeginDate + "' AND ";
                        rolevvv = rolevvv + "  bb.DimissionDate <= '" + TJEndDate + "' THEN 1 ELSE 0 END) AS LostNum ";
                        rolevvv = rolevvv + " ,SUM(CASE WHEN bb.EntryDate >= '" + TJBeginDate + "' AND ";
                        rolevvv = rolevvv + "  bb.EntryDate <= '" + TJEndDate + "' THEN 1 ELSE 0 END) AS EntryNum ";
                        rolevvv = rolevvv + "  FROM dbo.Tb_Pm_PersonList bb ";
                        rolevvv = rolevvv + " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode ";
                        rolevvv = rolevvv + " LEFT OUTER JOIN tb_pm_personrole rr ON rr.Code = bb.RoleCode ";
                        rolevvv = rolevvv + " WHERE  ISNULL(bb.IsDelete, 0) = 0 AND ISNULL(bb.RoleCode, '') <> '' ";
                        rolevvv = rolevvv + " AND ((bb.DimissionDate >= '" + TJBeginDate + "' AND  bb.DimissionDate <= '" + TJEndDate + "') or (bb.EntryDate >= '" + TJBeginDate + "' AND bb.EntryDate <= '" + TJEndDate + "') )";
                        if (rows.Table.Columns.Contains("RoleCode") && rows["RoleCode"].ToString() != "")
                        {
                            rolevvv = rolevvv + " AND aa.SortDepCode = '" + row1["Sort"].ToString() + "'  AND rr.Code = '" + rows["RoleCode"].ToString().Replace("'", "''") + "'";
                        }
                        else
                        {
                            rolevvv = rolevvv + " AND aa.SortDepCode = '" + row1["Sort"].ToString() + "'";
                        }
                        rolevvv = rolevvv + " GROUP BY rr.TypeName, aa.SortDepCode ,rr.Code";
                        #region
                        // The three count queries are rebuilt as templates with {0} and {1}
                        // placeholders for string.Format, and they are now limited to this
                        // department alone. The end-date template uses {0} twice, so one argument
                        // fills both spots.
                        qmzzrsstr = " SELECT COUNT(bb.id) FROM dbo.Tb_Pm_PersonList bb " +
                                " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE " +
                                " ISNULL(bb.IsDelete,0) = 0  " +
                                "   AND(ISNULL(DimissionDate, '') = '' OR  DimissionDate > '{0}') AND bb.EntryDate <  '{0}' " +
                                " AND aa.SortDepCode = '" + row1["Sort"].ToString() + "' ";
                        lzrsstr = "  SELECT  COUNT(bb.id)AS num FROM dbo.Tb_Pm_PersonList bb ";
                        lzrsstr = lzrsstr + " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode ";
                        lzrsstr = lzrsstr + " WHERE  ISNULL(bb.IsDelete, 0) = 0 AND ISNULL(bb.RoleCode, '') <> '' ";
                        lzrsstr = lzrsstr + " AND (DimissionDate >= '{0}' AND  DimissionDate <= '{1}')";
                        lzrsstr = lzrsstr + " AND aa.SortDepCode = '" + row1["Sort"].ToString() + "' ";
                        rzrsstr = "  SELECT  COUNT(bb.id)AS num FROM dbo.Tb_Pm_PersonList bb ";
                        rzrsstr = rzrsstr + " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode ";
                        rzrsstr = rzrsstr + " WHERE  ISNULL(bb.IsDelete, 0) = 0  AND ISNULL(bb.RoleCode, '') <> '' ";
                        rzrsstr = rzrsstr + " AND (EntryDate >= '{0}' AND  EntryDate <= '{1}')";
                        rzrsstr = rzrsstr + " AND aa.SortDepCode = '" + row1["Sort"].ToString() + "'   ";
                        #endregion
                        DataTable DepartmentProg1 = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(rolevvv).Tables[0];
                        if (DepartmentProg1.Rows.Count > 0)
                        {
                            int sortj = 1;
                            foreach (DataRow dr in DepartmentProg1.Rows)
                            {
                                DataRow rorw = dtLost.NewRow();
                                #region  离职率计算
                                // Allocation figures for this department and role are read from
                                // the view. Only the first returned row is used, and the four
                                // figure columns stay empty when the view returns nothing.
                                DepartmentPerson = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT SortDepCode, RoleName, Sort, LostNum, RealNum, PersonNum FROM View_Tb_Pm_Allocation_Filter where SortDepCode='" + row1["Sort"].ToString() + "' and RoleCode='" + (dr["RoleCode"] == null ? "" : dr["RoleCode"].ToString()) + "' and ISNULL(IsDelete,'0')=0 ").Tables[0];
                                if (DepartmentPerson.Rows.Count > 0)
                                {
                                    rorw["PersonNum"] = DepartmentPerson.Rows[0]["PersonNum"];
                                    rorw["RealNum"] = DepartmentPerson.Rows[0]["RealNum"];
                                    rorw["LostNum"] = DepartmentPerson.Rows[0]["LostNum"];
                                    // Here the division is guarded on PersonNum instead of on the
                                    // lost count, so a zero PersonNum gives 0.0%.
                                    rorw["LostPoint"] = Convert.ToDecimal(DepartmentPerson.Rows[0]["PersonNum"]) != 0 ? Math.Round((Convert.ToDecimal(DepartmentPerson.Rows[0]["LostNum"]) / Convert.ToDecimal(DepartmentPerson.Rows[0]["PersonNum"])) * 100, 2) + "%" : "0.0%";
                                }

                                // The child Sort is the department's sort code plus a four-digit
                                // counter. With department Sort 0001, the third role becomes
                                // 00010003 and the twelfth becomes 00010012. Role rows therefore
                                // sort right after their department.
                                if (sortj > 9)
                                {
                                    rorw["Sort"] = dr["Sort"].ToString() + "00" + sortj;
                                }
                                else
                                {
                                    rorw["Sort"] = dr["Sort"].ToString() + "000" + sortj;
                                }
                                rorw["Name"] = dr["RoleName"];
                                // The parent link of a role row holds the department's Sort value,
                                // not its DepCode, because the tree is built with Sort as the key.
                                rorw["ParentDepCode"] = row1["Sort"].ToString();
                                rorw["RoleName"] = dr["RoleName"];
                                // The yearly leaver and entry counts come straight from the
                                // grouped query, so no extra round trip is needed for them.
                                rorw["lzrstotal"] = dr["LostNum"]   == null ? "" : dr["LostNum"].ToString();
                                rorw["rzrstotal"] = dr["EntryNum"]  == null ? "" : dr["EntryNum"].ToString();
                                var qmzzrsnum1 = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(string.Format(qmzzrsstr + " and bb.RoleCode='" + (dr["RoleCode"] == null ? "" : dr["RoleCode"].ToString()) + "'", TJEndDate)).ToString());
                                var lzrsnum1 = AppGlobal.StrToDec(dr["LostNum"] == null ? "" : dr["LostNum"].ToString());
                                rorw["qmzzrstotal"] = qmzzrsnum1;
                                // Role rows default their yearly rate to 0.0%, while department
                                // rows leave lzvtotal empty in the same case.
                                if (qmzzrsnum1 > 0 && lzrsnum1 > 0)
                                {
                                    rorw["lzvtotal"] = Math.Round((lzrsnum1 / qmzzrsnum1) * 100, 2) + "%";
                                }
                                else
                                {
                                    rorw["lzvtotal"] = "0.0%";
                                }
                                #endregion
                                for (int i = 1; i <= 12; i++)
                                {
                                    string BeginDate = Convert.ToDateTime(rows["Year"].ToString() + "-" + i.ToString() + "-01").ToShortDateString();
                                    // The month end is the first of the month plus one month minus
                                    // one day. For February of a non-leap year it gives the 28th,
                                    // and for December it stays within the year.
                                    string EndDate = Convert.ToDateTime(rows["Year"].ToString() + "-" + i.ToString() + "-01").AddMonths(1).AddDays(-1).ToShortDateString();

                                    // Months whose first day is after the current time are
                                    // skipped, so their four columns stay empty. For a future Year
                                    // every month stays empty, while the yearly totals are still
                                    // queried.
                                    if (Convert.ToDateTime(rows["Year"].ToString() + "-" + i.ToString() + "-01") <= DateTime.Now)
                                    {//当前日期之后的月份，则跳过执行过程,否则会浪费服务器性能的
                                        //月汇总
                                        var qmzzrs = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(string.Format(qmzzrsstr + " and bb.RoleCode='" + (dr["RoleCode"] == null ? "" : dr["RoleCode"].ToString()) + "'", EndDate)).ToString());
                                        var lzrs = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(string.Format(lzrsstr + " and bb.RoleCode='" + (dr["RoleCode"] == null ? "" : dr["RoleCode"].ToString()) + "'", BeginDate, EndDate)).ToString());
                                        var rzrs = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(string.Format(rzrsstr + " and bb.RoleCode='" + (dr["RoleCode"] == null ? "" : dr["RoleCode"].ToString()) + "'", BeginDate, EndDate)).ToString());
                                        decimal lzv = 0;
                                        // A month's rate is leavers over month-end headcount times
                                        // 100, rounded to two places. For example, 1 leaver
                                        // against 3 on the books gives 33.33. The rate stays 0
                                        // when either count is zero and is written as 0%.
                                        if (qmzzrs > 0 && lzrs > 0)
                                        {
                                            lzv = Math.Round((lzrs / qmzzrs) * 100, 2);
                                        }
                                        rorw["qmzzrs" + i.ToString()] = qmzzrs;
                                        rorw["lzrs" + i.ToString()] = lzrs;
                                        rorw["rzrs" + i.ToString()] = rzrs;
                                        rorw["lzv" + i.ToString()] = lzv.ToString() + "%";
                                    }
                                    #endregion
                                }
                                // Role rows are added to dtLost only, so the outer iteration over
                                // dt is not disturbed. sortj advances once per role so that each
                                // sibling gets a distinct Sort.
                                dtLost.Rows.Add(rorw);
                                sortj++;
                            }
                        }
                    }
                    #region 汇总
                    // Monthly department figures use prefix matching, so they cover the whole
                    // subtree. The per-role rows above count only people placed directly in this
                    // department.
                    for (int i = 1; i <= 12; i++)
                    {
                        // These variables are reset every month so that a skipped future month
                        // cannot carry over the previous month's numbers. The yearly totals
                        // already written to row1 are not affected.
                        qmzzrsnum = 0;
                        lzrsnum = 0;
                        decimal lzvnum = 0;
                        rzrsnum = 0;
                        string BeginDate = Convert.ToDateTime(rows["Year"].ToString() + "-" + i.ToString() + "-01").ToShortDateString();
                        string EndDate = Convert.ToDateTime(rows["Year"].ToString() + "-" + i.ToString() + "-01").AddMonths(1).AddDays(-1).ToShortDateString();
                        if (Convert.ToDateTime(rows["Year"].ToString() + "-" + i.ToString() + "-01") <= DateTime.Now)
                        {//当前日期之后的月份，则跳过执行过程,否则会浪费服务器性能的
                            qmzzrsstr = " SELECT COUNT(bb.id) FROM dbo.Tb_Pm_PersonList bb " +
                                                " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE " +
                                                " ISNULL(bb.IsDelete,0) = 0  " +
                                                "   AND(ISNULL(DimissionDate, '') = '' OR  DimissionDate > '" + EndDate + "') AND bb.EntryDate <  '" + EndDate + "' " +
                                                " AND aa.SortDepCode like '" + row1["Sort"].ToString() + "%' ";
                            lzrsstr = " SELECT COUNT(bb.id) FROM dbo.Tb_Pm_PersonList bb " +
                                                " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE " +
                                                " ISNULL(bb.IsDelete,0) = 0  " +
                                                " AND (DimissionDate >= '" + BeginDate + "' AND  DimissionDate <= '" + EndDate + "') " +
                                                " AND aa.SortDepCode like '" + row1["Sort"].ToString() + "%' ";
                            rzrsstr = " SELECT COUNT(bb.id) FROM dbo.Tb_Pm_PersonList bb " +
                                                " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE " +
                                                " ISNULL(bb.IsDelete,0) = 0  " +
                                                " AND (EntryDate >= '" + BeginDate + "' AND  EntryDate <= '" + EndDate + "') " +
                                                " AND aa.SortDepCode like '" + row1["Sort"].ToString() + "%' ";
                            qmzzrsnum = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(qmzzrsstr).ToString());
                            lzrsnum = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(lzrsstr).ToString());
                            rzrsnum = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(rzrsstr).ToString());
                            if (qmzzrsnum > 0 && lzrsnum > 0)
                            {
                                lzvnum = Math.Round(lzrsnum / qmzzrsnum * 100, 2);
                            }
                            row1["qmzzrs" + i.ToString()] = qmzzrsnum;
                            row1["lzrs" + i.ToString()] = lzrsnum;
                            row1["rzrs" + i.ToString()] = rzrsnum;
                            row1["lzv" + i.ToString()] = lzvnum.ToString() + "%";
                        }
                    }
                    #endregion
                }
                // dtLost was cloned from dt after all columns were added, so the schemas match.
                // With no primary key, the role rows are appended rather than matched against
                // existing rows.
                dt.Merge(dtLost);

                #region 对数据按照Sort进行排序，让返回的列表按照Sort的顺序呈现给前台
                // Sorting the default view and copying it to a new table reorders rows by the
                // string Sort. The tree builder then receives every role row directly after its
                // department.
                var dv = dt.DefaultView;
                dv.Sort = " Sort asc ";
                dt = dv.ToTable();
                #endregion
                // The column list names which fields go into the JSON for each node. Any column
                // added to dt must be listed here to reach the client, and 0001 is passed as the
                // root key.
                JsonData = objetree.GetStateTreeJsonByTable_Ex(dt, "Sort", "Name", "ParentDepCode", "0001", "Sort,Name,ParentDepCode,RoleName,PersonNum,RealNum,LostNum,LostPoint,rzrs1,lzrs1,lzv1,qmzzrs1,rzrs2,lzrs2,lzv2,qmzzrs2,rzrs3,lzrs3,lzv3,qmzzrs3,rzrs4,lzrs4,lzv4,qmzzrs4,rzrs5,lzrs5,lzv5,qmzzrs5,rzrs6,lzrs6,lzv6,qmzzrs6,rzrs7,lzrs7,lzv7,qmzzrs7,rzrs8,lzrs8,lzv8,qmzzrs8,rzrs9,lzrs9,lzv9,qmzzrs9,rzrs10,lzrs10,lzv10,qmzzrs10,rzrs11,lzrs11,lzv11,qmzzrs11,rzrs12,lzrs12,lzv12,qmzzrs12,rzrstotal,lzrstotal,lzvtotal,qmzzrstotal", "closed");
                #endregion
            }
            else
            {
                #region
                //对当前数据进行流失率分析。
                foreach (DataRow dtrow in dt.Rows)
                {
                    // In this branch both dismissal-type rows get the same period-end headcount
                    // and entry counts. Only the leaver count differs, because only it is filtered
                    // by DimissionType.
                    for (int i = 1; i <= 12; i++)
                    {
                        decimal qmzzrsnum = 0;
                        decimal lzrsnum = 0;
                        decimal lzvnum = 0;
                        decimal rzrsnum = 0;
                        string BeginDate = Convert.ToDateTime(rows["Year"].ToString() + "-" + i.ToString() + "-01").ToShortDateString();
                        string EndDate = Convert.ToDateTime(rows["Year"].ToString() + "-" + i.ToString() + "-01").AddMonths(1).AddDays(-1).ToShortDateString();
                        if (Convert.ToDateTime(rows["Year"].ToString() + "-" + i.ToString() + "-01") <= DateTime.Now)
                        {//当前日期之后的月份，则跳过执行过程,否则会浪费服务器性能的
                            var qmzzrsstr = " SELECT COUNT(bb.id)FROM dbo.Tb_Pm_PersonList bb " +
                                                " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE " +
                                                " ISNULL(bb.IsDelete, 0) = 0  " +
                                                "   AND(ISNULL(DimissionDate, '') = '' OR  DimissionDate > '" + EndDate + "') AND bb.EntryDate <  '" + EndDate + "' " +
                                                " AND (bb.DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(bb.DepCode,'')=''  ) " + DepSqlfilter + "";
                            var lzrsstr = " SELECT COUNT(bb.id)FROM dbo.Tb_Pm_PersonList bb " +
                                                " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE " +
                                                " ISNULL(bb.IsDelete, 0) = 0  " +
                                                " AND (DimissionDate >= '" + BeginDate + "' AND  DimissionDate <= '" + EndDate + "') " +
                                                " AND  DimissionType =  '" + dtrow["Code"].ToString() + "' " +
                                                " AND (bb.DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + "))  ) " + DepSqlfilter + "";
                            var rzrsstr = " SELECT COUNT(bb.id)FROM dbo.Tb_Pm_PersonList bb " +
                                                " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE " +
                                                " ISNULL(bb.IsDelete, 0) = 0  " +
                                                " AND (EntryDate >= '" + BeginDate + "' AND  EntryDate <= '" + EndDate + "') " +
                                                " AND (bb.DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + "))  ) " + DepSqlfilter + "";
                            // AppGlobal.StrToDec converts each scalar COUNT result, which is read
                            // through its string form, into a decimal for the rate arithmetic.
                            qmzzrsnum = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(qmzzrsstr).ToString());
                            lzrsnum = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(lzrsstr).ToString());
                            rzrsnum = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(rzrsstr).ToString());
                            if (qmzzrsnum > 0 && lzrsnum > 0)
                            {
                                lzvnum = Math.Round(lzrsnum / qmzzrsnum * 100, 2);
                            }
                            dtrow["qmzzrs" + i.ToString()] = qmzzrsnum;
                            dtrow["lzrs" + i.ToString()] = lzrsnum;
                            dtrow["rzrs" + i.ToString()] = rzrsnum;
                            dtrow["lzv" + i.ToString()] = lzvnum.ToString() + "%";
                        }
                    }
                    //年汇总
                    string TJBeginDate = Convert.ToDateTime(rows["Year"].ToString() + "-01-01").ToShortDateString();
                    string TJEndDate = Convert.ToDateTime(rows["Year"].ToString() + "-12-31").ToShortDateString();
                    var qmzzrsstr1 = " SELECT COUNT(bb.id)FROM dbo.Tb_Pm_PersonList bb " +
                                                " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE " +
                                                " ISNULL(bb.IsDelete, 0) = 0  " +
                                                "   AND(ISNULL(DimissionDate, '') = '' OR  DimissionDate > '" + TJEndDate + "') AND bb.EntryDate <  '" + TJEndDate + "' " +
                                                " AND (bb.DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(bb.DepCode,'')='')" + DepSqlfilter + "";
                    var lzrsstr1 = " SELECT COUNT(bb.id)FROM dbo.Tb_Pm_PersonList bb " +
                                                " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE " +
                                                " ISNULL(bb.IsDelete, 0) = 0 " +
                                                " AND (DimissionDate >= '" + TJBeginDate + "' AND  DimissionDate <= '" + TJEndDate + "') " +
                                                " AND DimissionType = '" + dtrow["Code"].ToString() + "' " +
                                                " AND (bb.DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) ) " + DepSqlfilter + "";
                    var rzrsstr1 = " SELECT COUNT(bb.id)FROM dbo.Tb_Pm_PersonList bb " +
                                                " LEFT OUTER JOIN dbo.Tb_Sys_Department  aa ON aa.DepCode = bb.DepCode WHERE " +
                                                " ISNULL(bb.IsDelete, 0) = 0 " +
                                                " AND (EntryDate >= '" + TJBeginDate + "' AND  EntryDate <= '" + TJEndDate + "') " +
                                                " AND (bb.DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) ) " + DepSqlfilter + "";
                    var qmzzrsnum1 = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(qmzzrsstr1).ToString());
                    var lzrsnum1 = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(lzrsstr1).ToString());
                    var rzrsnum1 = AppGlobal.StrToDec(ELBELIA.DBUtility.DbHelperSQL.GetSingle(rzrsstr1).ToString());
                    dtrow["qmzzrstotal"] = qmzzrsnum1;
                    dtrow["lzrstotal"] = lzrsnum1;
                    dtrow["rzrstotal"] = rzrsnum1;
                    // As in the department rows, lzvtotal is left empty when there were no leavers
                    // or no year-end headcount.
                    if (qmzzrsnum1 > 0 && lzrsnum1 > 0)
                    {
                        dtrow["lzvtotal"] = Math.Round((lzrsnum1 / qmzzrsnum1) * 100, 2) + "%";
                    }
                }
                // This path returns a flat table of the two dismissal-type rows, with no Sort or
                // parent linkage, so no tree building is needed.
                JsonData = JSONHelper.FromDataTable(dt);
                #endregion
            }
            // Returns the JSON from whichever mode ran. JsonData stays empty only if neither
            // branch assigns it, and both branches always do.
            return JsonData;
        }
    }
}
