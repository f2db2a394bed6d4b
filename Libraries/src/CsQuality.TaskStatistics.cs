/*
 * Builds SQL filter text from one request row (or the first row of a table), runs paged queries
 * over task, rectification, object and standard data, and returns the results as JSON strings for
 * grids. Most methods start from a condition that keeps only rows whose IsDelete is NULL or 0,
 * append clauses for each non-empty field, and read page and rows from the same row. Text values
 * go through SqlEscape, and comma lists go through SqlInList. GetTaskList sends the view text plus
 * the condition to the stored procedure Proc_System_TurnPage and reads the page and record counts
 * back from its output parameters. Gethczgtj also reshapes its result in memory, adding subtotal
 * rows and a grand total row.
 */
using System;
using System.Linq;
using System.Text;
using ELBELIA.Model.Qm;
using ELBELIA.BLL.Qm;
using ELBELIA.Model.Sys;
using ELBELIA.BLL.Sys;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Data;
using ELBELIA.DBUtility;
using System.Data.SqlClient;

namespace Libraries
{
    public partial class CsQuality : PubInfo
    {
        #region 方法
        /// <summary>
        /// 任务统计
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string Gethcxxtj(DataRow Row)
        {         
           // pageCount and recordCount are needed only as out arguments and are not read
           // afterwards. ISNULL makes rows with a NULL IsDelete count as not deleted.
           int pageCount, recordCount; string showTable = " AND ISNULL(IsDelete,0)=0";
           // Each pair names a column and a match kind. BaseFun.ConvertSearchSql turns the pairs
           // into a fragment built from the row, and that fragment is appended after the deletion
           // filter.
           string[,] reltDef = { { "TaskLevelId", "stringIn" }, { "Professional", "stringIn" }, { "Type", "stringIn" } };
           showTable = showTable + BaseFun.ConvertSearchSql(Row, reltDef);

           if (Row.Table.Columns.Contains("ItemCode") && Row["ItemCode"].ToString() != "")
           {
               // Only a leading wildcard is used, so this matches codes that end with the input.
               // For example, "01" matches "A01" but not "A012".
               showTable = showTable + " AND ItemCode like '%" + SqlEscape(Row["ItemCode"].ToString()) + "'"; 
           }
           if (Row.Table.Columns.Contains("TaskPId") && Row["TaskPId"].ToString() != "")
           {
               // TaskPId is matched anywhere in the column, because the input has a wildcard on
               // both sides.
               showTable = showTable + " AND TaskPId like '%" + SqlEscape(Row["TaskPId"].ToString()) + "%'";
           }

           // This applies only when BeginDate has text and endDate is either missing as a column
           // or empty.
           if (Row.Table.Columns.Contains("BeginDate") && Row["BeginDate"].ToString() != "" && !(Row.Table.Columns.Contains("endDate") && Row["endDate"].ToString() != ""))
           {
               // When only one date is given, it is matched as a substring of the yyyy-MM-dd text.
               // When both are given, only the range further down is added.
               showTable = showTable + " AND CONVERT(VARCHAR(10),BeginDate,23) like '%" + SqlEscape(Row["BeginDate"].ToString()) + "%'";
           }
           // A lone endDate is also tested against the BeginDate column, so both single-date cases
           // filter on the same start-date column.
           if (Row.Table.Columns.Contains("endDate") && Row["endDate"].ToString() != "" && !(Row.Table.Columns.Contains("BeginDate") && Row["BeginDate"].ToString() != ""))
           {
               showTable = showTable + " AND CONVERT(VARCHAR(10),BeginDate,23) like '%" + SqlEscape(Row["endDate"].ToString()) + "%'";
          
           }
           if (Row.Table.Columns.Contains("BeginDate")
               && Row.Table.Columns.Contains("endDate")
               && Row["BeginDate"].ToString() != ""
               && Row["endDate"].ToString() != "")
           { 
                 // The input is expected in a dash-separated form such as YYYY-MM-DD. With fewer
                 // than three parts, the indexing below throws IndexOutOfRangeException.
                 string[] BeginDate = (Row["BeginDate"].ToString()).Split('-');
                 string[] endDate = (Row["endDate"].ToString()).Split('-');
                 long begin, end;
                 // The three parts are joined, so YYYY-MM-DD becomes the number YYYYMMDD. Style
                 // 112 renders the column as yyyymmdd text, and comparing that text with a numeric
                 // literal makes SQL Server convert it to a number. If either input fails to
                 // parse, no date condition is added at all.
                 if (long.TryParse(BeginDate[0] + BeginDate[1] + BeginDate[2], out begin) && long.TryParse(endDate[0] + endDate[1] + endDate[2], out end))
                     showTable = showTable + " AND CONVERT(VARCHAR(8),BeginDate,112) >= " + begin + " AND CONVERT(VARCHAR(8),BeginDate,112) <= " + end; 
           }
           // page and rows must be present and convertible to integers, or Convert.ToInt32 throws.
           // Results are read from view_qm_CheckStandardStatistics with sort field Code and key
           // Id.
           DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out recordCount, showTable, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Code", 0, "view_qm_CheckStandardStatistics", "Id");
           return JSONHelper.ToEasyUiGrid(ds); 
        }
        /// <summary>
        /// 任务统计(根据职能重新构建）
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string Gethcrwtj(DataRow Row)
        {
            // Unlike Gethcxxtj, this filter string is spliced into every subquery below and into
            // the outer query. Unqualified column names in it resolve to the innermost table
            // first, which is b in the subqueries and a in the outer WHERE.
            int pageCount, recordCount; string showTable = " AND ISNULL(IsDelete,0)=0";
            string[,] reltDef = { { "TaskLevelId", "stringIn" }, { "Professional", "stringIn" }, { "Type", "stringIn" } };
            showTable = showTable + BaseFun.ConvertSearchSql(Row, reltDef);

            if (Row.Table.Columns.Contains("ItemName") && Row["ItemName"].ToString() != "")
            {  
                showTable = showTable +  " AND  ItemName like '%" + SqlEscape(Row["ItemName"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("RoleId") && Row["RoleId"].ToString() != "")
            { 
                // The role is matched exactly against TaskRoleId. The trailing spaces keep later
                // appended clauses separated.
                showTable = showTable + " AND TaskRoleId= '" + SqlEscape(Row["RoleId"].ToString()) + "'   "; 
            }

            if (Row.Table.Columns.Contains("BeginDate") && Row["BeginDate"].ToString() != "")
            {  
                // The input is compared as text with the yyyymmdd rendering, so it is expected as
                // eight digits without dashes. A dashed value is compared character by character.
                showTable = showTable + " AND CONVERT(VARCHAR(8),BeginDate,112) >= '" + SqlEscape(Row["BeginDate"].ToString()) + "'   "; 
            }
            if (Row.Table.Columns.Contains("endDate") && Row["endDate"].ToString() != "")
            {
                showTable = showTable + " AND CONVERT(VARCHAR(8),BeginDate,112) <= '" + SqlEscape(Row["endDate"].ToString()) + "' ";
            } 
            // Groups the filtered tasks by item and role. Each count subquery correlates on
            // ItemCode and TaskRoleId and reapplies showTable, so it counts the same filtered
            // tasks per status. bzPoint counts the project's distinct points without the task
            // filters. zzPoint scales that count by the first PointCoverage for the role times
            // 0.01, so 40 points at coverage 50 gives 20; it is NULL when the role has no standard
            // row. fcwts counts records whose IsOk is not 1, and NULL counts because it becomes 4.
            // fchgs counts IsOk = 1.
            string Sql = @" (SELECT a.ItemCode,a.ItemName,a.TaskRoleId,
                         r.RoleName, 
                         count(a.Id) AS AllNum,
                         (SELECT COUNT(1) FROM dbo.Tb_Qm_Task b WHERE b.ItemCode = a.ItemCode  AND a.TaskRoleId = b.TaskRoleId
                          " + showTable + @" AND b.TaskStatus = '未开始') AS wclNum,
 
                          (SELECT COUNT(1) FROM dbo.Tb_Qm_Task b WHERE b.ItemCode = a.ItemCode  AND a.TaskRoleId = b.TaskRoleId
 
                          " + showTable + @" AND b.TaskStatus = '执行中') AS zxzNum,
  
                           (SELECT COUNT(1) FROM dbo.Tb_Qm_Task b WHERE b.ItemCode = a.ItemCode  AND a.TaskRoleId = b.TaskRoleId
  
                            " + showTable + @" AND b.TaskStatus = '已完成') AS ywcNum,
   
                            (SELECT COUNT(1) FROM dbo.Tb_Qm_Task b WHERE b.ItemCode = a.ItemCode  AND a.TaskRoleId = b.TaskRoleId
   
                            " + showTable + @" AND b.TaskStatus = '已终止') AS yzzNum,

                           (SELECT COUNT(1) FROM dbo.Tb_Qm_Task b WHERE b.ItemCode = a.ItemCode  AND a.TaskRoleId = b.TaskRoleId
   
                            " + showTable + @" AND b.CheckResult = '不涉及') AS NoInvolveNum,    

                              (SELECT COUNT(DISTINCT t.Id) FROM dbo.Tb_Qm_Point  t
                            LEFT JOIN  dbo.Tb_Qm_PointObject o ON t.Id = o.PointId
                            LEFT JOIN dbo.Tb_Qm_Object b ON o.ObjId = b.Id
                            LEFT JOIN dbo.Tb_Qm_ObjectDetail d ON b.Id = d.ObjId
                            WHERE   t.ProjectCode = a.ItemCode ) AS bzPoint,
    
                             (SELECT COUNT(DISTINCT t.Id) FROM dbo.Tb_Qm_Point  t
                            LEFT JOIN  dbo.Tb_Qm_PointObject o ON t.Id = o.PointId
                            LEFT JOIN dbo.Tb_Qm_Object b ON o.ObjId = b.Id
                            LEFT JOIN dbo.Tb_Qm_ObjectDetail d ON b.Id = d.ObjId
                            WHERE  t.ProjectCode = a.ItemCode )*
                            (SELECT TOP 1  t.PointCoverage FROM dbo.Tb_Qm_StandardDetail t
                        WHERE   t.TaskRoleId = a.TaskRoleId )*0.01 AS zzPoint,
                        (SELECT COUNT(1) FROM dbo.Tb_Qm_TaskAbarbeitung ta WHERE ta.TaskId in 
                        (SELECT b.Id FROM dbo.Tb_Qm_Task b WHERE b.ItemCode = a.ItemCode  AND a.TaskRoleId = b.TaskRoleId
                         " + showTable + @" ) AND ta.CheckResult = '整改'  ) AS cjwts,
 
                             (SELECT COUNT(1) FROM dbo.Tb_Qm_TaskAbarbeitung ta WHERE ta.TaskId in 
                             (SELECT b.Id FROM dbo.Tb_Qm_Task b WHERE b.ItemCode = a.ItemCode  AND a.TaskRoleId = b.TaskRoleId 
                           " + showTable + @" )) AS zgjls, 
                            (SELECT COUNT(1) FROM dbo.Tb_Qm_TaskAbarbeitung ta WHERE ta.TaskId in  
                             (SELECT b.Id FROM dbo.Tb_Qm_Task b WHERE b.ItemCode = a.ItemCode  AND a.TaskRoleId = b.TaskRoleId 
                          " + showTable + @" )
                           AND ISNULL(ta.IsOk, 4) <> 1) AS fcwts, 
                            (SELECT COUNT(1) FROM dbo.Tb_Qm_TaskAbarbeitung ta WHERE ta.TaskId in  
                             (SELECT b.Id FROM dbo.Tb_Qm_Task b WHERE b.ItemCode = a.ItemCode  AND a.TaskRoleId = b.TaskRoleId 
                           " + showTable + @" )
                           AND ISNULL(ta.IsOk, 0) = 1) AS fchgs
                         FROM dbo.Tb_Qm_Task a
                         LEFT JOIN dbo.Tb_Sys_Role r ON a.TaskRoleId = r.RoleCode
                         WHERE   1=1  " + showTable + @"
                         GROUP BY  a.ItemCode,a.ItemName,a.TaskRoleId,r.RoleName   ) AS bb";

            // The condition argument is empty because every filter is already inside the derived
            // table text. Sorting and paging use ItemCode.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out recordCount, "", Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ItemCode", 0, Sql, "ItemCode"); 
            string jsons = JSONHelper.ToEasyUiGrid(ds);
            return jsons;
        }
        /// <summary>
        /// 按照任务添加时间统计
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskProduce(DataRow Row) { 
            // The condition starts with WHERE rather than AND, because GetTaskList appends it
            // directly after sqlView, which is a complete SELECT with no WHERE clause of its own.
            int pageCount, recordCount;StringBuilder where = new StringBuilder(" WHERE 1=1 ");  
            // The DateTime.Now values only satisfy definite assignment. TryParse overwrites them
            // before they are used.
            DateTime beginDate = DateTime.Now; DateTime endDate = DateTime.Now;
            // ToShortDateString follows the current culture. Adding 00:00:00 makes the range start
            // at the beginning of the chosen day.
            if (Row.Table.Columns.Contains("BeginDate1") && !string.IsNullOrEmpty(Row["BeginDate1"].ToString()) && DateTime.TryParse(Row["BeginDate1"].ToString(), out beginDate))
            {
                where.Append(" AND  A.AddTimeEnd  >= '" + beginDate.ToShortDateString() + " 00:00:00'");
            }
            // The 23:59:59 suffix keeps records from the whole end day inside the range.
            if (Row.Table.Columns.Contains("EndDate1") && !string.IsNullOrEmpty(Row["EndDate1"].ToString()) && DateTime.TryParse(Row["EndDate1"].ToString(), out endDate))
            {
                where.Append(" AND  A.AddTimeEnd  <= '" + endDate.ToShortDateString() + " 23:59:59'");
            }
            // UserName refers to the column aliased from the joined user table, so this matches
            // the adding user's name anywhere in it.
            if (Row.Table.Columns.Contains("AddName") && !string.IsNullOrEmpty(Row["AddName"].ToString()))
            {
                where.Append(" AND UserName like '%" + SqlEscape(Row["AddName"].ToString()) + "%'");
            }
            string sqlView = "SELECT A.*,G.UserName AS UserName  FROM tb_qm_taskProduce A  LEFT OUTER JOIN dbo.Tb_Sys_User G ON A.AddPId = G.UserCode";
            // This goes through the local GetTaskList rather than BaseGetData, sorted by
            // AddTimeEnd with key Id.
            DataSet ds = GetTaskList(Bp.LoginSQLConnStr.ToString(), out pageCount, out recordCount, where.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTimeEnd", 0, sqlView, "Id");
            string jsons = JSONHelper.ToEasyUiGrid(ds);
            return jsons;
        }
        /// <summary>
        /// 处理完成度统计
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string Gethczgtj(DataRow Row)
        {
            // where is spliced into the correlated subqueries inside the derived table. whereT is
            // passed to GetList as the condition on the derived table. Both receive the same
            // search clauses, but only where begins with the deletion filter.
            int pageCount, recordCount;StringBuilder where = new StringBuilder(" AND ISNULL(IsDelete,0)=0"); StringBuilder whereT = new StringBuilder(); 
             string[,] reltDef = { { "TaskLevelId", "stringIn" }, { "Professional", "stringIn" }, { "Type", "stringIn" } };

            where.Append(BaseFun.ConvertSearchSql(Row, reltDef));
            whereT.Append(BaseFun.ConvertSearchSql(Row, reltDef));

            if (Row.Table.Columns.Contains("ItemCode") && Row["ItemCode"].ToString() != "")
            {
                where.Append(" AND ItemCode = '" + SqlEscape(Row["ItemCode"].ToString()) + "'");
                whereT.Append(" AND ItemCode = '" + SqlEscape(Row["ItemCode"].ToString()) + "'"); 
            }
            if (Row.Table.Columns.Contains("TaskPId") && Row["TaskPId"].ToString() != "")
            {
                where.Append(" AND AbarPId = '" + SqlEscape(Row["TaskPId"].ToString()) + "'");
                whereT.Append(" AND AbarPId = '" + SqlEscape(Row["TaskPId"].ToString()) + "'");
            }
            // Unlike Gethcxxtj, a single date needs both columns present with the other one empty.
            // It is matched for equality with the yyyy-MM-dd text, not as a substring.
            if (Row.Table.Columns.Contains("BeginDate") && Row["BeginDate"].ToString() != "" && Row.Table.Columns.Contains("endDate") && Row["endDate"].ToString() == "")
            {
                where.Append(" AND CONVERT(VARCHAR(10),BeginDate,23) = '" + SqlEscape(Row["BeginDate"].ToString()) + "'");
                whereT.Append(" AND CONVERT(VARCHAR(10),BeginDate,23) = '" + SqlEscape(Row["BeginDate"].ToString()) + "'");
            }

            if (Row.Table.Columns.Contains("endDate") && Row["endDate"].ToString() != "" && Row.Table.Columns.Contains("BeginDate") && Row["BeginDate"].ToString() == "")
            {
                where.Append(" AND CONVERT(VARCHAR(10),BeginDate,23) = '" + SqlEscape(Row["endDate"].ToString()) + "'");
                whereT.Append(" AND CONVERT(VARCHAR(10),BeginDate,23) = '" + SqlEscape(Row["endDate"].ToString()) + "'");
            }

            // When both dates have text, the same numeric YYYYMMDD range as in Gethcxxtj is added
            // to both builders, and nothing is added if either date fails to parse.
            if (Row.Table.Columns.Contains("BeginDate")
               && Row.Table.Columns.Contains("endDate")
               && Row["BeginDate"].ToString() != ""
               && Row["endDate"].ToString() != "")
            {
                string[] BeginDate = (Row["BeginDate"].ToString()).Split('-');
                string[] endDate = (Row["endDate"].ToString()).Split('-');
                long begin, end;
                if (long.TryParse(BeginDate[0] + BeginDate[1] + BeginDate[2], out begin) && long.TryParse(endDate[0] + endDate[1] + endDate[2], out end))
                {
                    where.Append(" AND CONVERT(VARCHAR(8),BeginDate,112) >= " + begin + " AND CONVERT(VARCHAR(8),BeginDate,112) <= " + end);
                    whereT.Append(" AND CONVERT(VARCHAR(8),BeginDate,112) >= " + begin + " AND CONVERT(VARCHAR(8),BeginDate,112) <= " + end);
                }
            }

            // Each row is one item, handler, role and check time, from tasks joined to their
            // rectification records and the handler's user and roles. A handler with two roles
            // appears once per role. ProblemCount counts that handler's records with CheckResult
            // '整改', and QualifiedCount counts those with IsOk = 1. CompleteRate divides the two
            // and multiplies by 100, with a zero denominator replaced by 1. For example, 3
            // qualified of 4 gives 75, and 0 of 0 gives 0.
            string Sql = @"(SELECT A.ItemName,A.ItemCode,B.AbarPId ,E.UserName,C.RoleCode, D.RoleName, 
		                (SELECT COUNT(1) FROM dbo.Tb_Qm_TaskAbarbeitung WHERE TaskId in 
                        (SELECT Id FROM dbo.Tb_Qm_Task b WHERE ItemCode = A.ItemCode " + where + @"
                        ) AND CheckResult = '整改' AND AbarPId = B.AbarPId ) AS ProblemCount,


                        (SELECT COUNT(1) FROM dbo.Tb_Qm_TaskAbarbeitung ta WHERE ta.TaskId in 
                        (SELECT b.Id FROM dbo.Tb_Qm_Task b WHERE b.ItemCode = A.ItemCode " + where + @")
                         AND ISNULL(ta.IsOk, 0) = 1 AND AbarPId = B.AbarPId ) AS QualifiedCount,


                        (CONVERT(DECIMAL, (SELECT COUNT(1) FROM dbo.Tb_Qm_TaskAbarbeitung ta WHERE ta.TaskId in 
                        (SELECT b.Id FROM dbo.Tb_Qm_Task b WHERE b.ItemCode = a.ItemCode " + where + @")
                         AND ISNULL(ta.IsOk, 0) = 1 AND AbarPId = B.AbarPId ))
                         /
                        (CONVERT(DECIMAL, (SELECT  CASE WHEN COUNT(1) != 0 THEN COUNT(1) ELSE 1 END FROM dbo.Tb_Qm_TaskAbarbeitung WHERE TaskId in 
                        (SELECT Id FROM dbo.Tb_Qm_Task b WHERE ItemCode = A.ItemCode " + where + @"
                        ) AND CheckResult = '整改'  AND AbarPId = B.AbarPId )))) *100 AS CompleteRate,B.CheckTime,A.TaskLevelId,A.Professional,A.Type
                             
                        FROM dbo.Tb_Qm_Task A
                        INNER JOIN dbo.Tb_Qm_TaskAbarbeitung B ON A.Id = B.TaskId
                        INNER JOIN dbo.Tb_Sys_UserRole C ON B.AbarPId = C.UserCode
                        INNER JOIN dbo.Tb_Sys_Role D ON C.RoleCode = D.RoleCode
                        INNER JOIN dbo.Tb_Sys_User E ON E.UserCode = B.AbarPId
                        GROUP BY A.ItemName,A.ItemCode,
			            C.RoleCode, D.RoleName,     
                        B.AbarPId ,E.UserName,B.CheckTime,A.TaskLevelId,A.Professional,A.Type) AS bb";

            // Page 1 with 10000 rows fetches the whole result in one call so the totals below can
            // be computed in memory. Rows beyond 10000 are not included.
            DataTable dt = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out recordCount, whereT.ToString(), 1, 10000, "ItemCode", 0, Sql, "ItemCode").Tables[0];
            // ToTable(true, …) keeps only distinct rows over the columns from
            // GetColumnsByDataTable2. Clone copies only the schema, so newDt starts empty with
            // matching columns.
            DataView dv = new DataView(dt); dt = dv.ToTable(true, GetColumnsByDataTable2(dt)); DataTable newDt = dt.Clone(); newDt.Clear();
            // With no rows, the empty newDt is serialized and no total rows are added.
            if (dt.Rows.Count>0)
            {
                DataRow dr = dt.NewRow();
                // MadeCount and QualifiedCount hold the current item's sums, while the names
                // ending in 1 accumulate over every row for the grand total.
                double MadeCount=0,MadeCount1=0;
                double QualifiedCount=0,QualifiedCount1=0;
                // mId is the ItemCode of the group being summed. At the start of each iteration, j
                // equals newDt.Rows.Count, so after the current data row is added it sits at index
                // j.
                string mId = ""; int j=0;
                for (int i=0;i<dt.Rows.Count;i++)
                {
                    if (i==0)
                    { 
                        //第一行数据
                        newDt.Rows.Add(dt.Rows[i].ItemArray);
                        mId = dt.Rows[i]["ItemCode"].ToString();
                    }
                    else
                    { 
                        // Grouping depends on each ItemCode's rows being adjacent, which the
                        // ItemCode sort on the query provides.
                        if (mId != dt.Rows[i]["ItemCode"].ToString().Trim())
                        {
                            //不相等时插入小计 
                            dr = newDt.NewRow(); dr["ItemName"] = newDt.Rows[j - 1]["ItemName"] + "-小计";  dr["CompleteRate"] = 0;
                            newDt.Rows.Add(dr);
                            newDt.Rows[j]["ProblemCount"] = MadeCount;
                            newDt.Rows[j]["QualifiedCount"] = QualifiedCount;
                            // For example, 4 problems with 3 qualified gives a subtotal rate of
                            // 75.
                            newDt.Rows[j]["CompleteRate"] = QualifiedCount / ((MadeCount == 0) ? 1 : MadeCount) * 100;

                            j++; 
                            //初始化计算
                            MadeCount = 0; QualifiedCount = 0; mId = dt.Rows[i]["ItemCode"].ToString();
                        }
                        newDt.Rows.Add(dt.Rows[i].ItemArray); 
                    }

                    MadeCount += Convert.ToDouble(dt.Rows[i]["ProblemCount"]);
                    MadeCount1 += Convert.ToDouble(dt.Rows[i]["ProblemCount"]);
                    QualifiedCount += Convert.ToDouble(dt.Rows[i]["QualifiedCount"]);
                    QualifiedCount1 += Convert.ToDouble(dt.Rows[i]["QualifiedCount"]);
                    // On the last row, the final item's subtotal goes at j + 1. After j++, the
                    // '合计' total row goes at the new j + 1.
                    if (i == dt.Rows.Count - 1)
                    {
                        dr = newDt.NewRow(); dr["ItemName"] = newDt.Rows[j]["ItemName"] + "-小计";  dr["CompleteRate"] = 0;
                        newDt.Rows.Add(dr);
                        newDt.Rows[j + 1]["ProblemCount"] = MadeCount;
                        newDt.Rows[j + 1]["QualifiedCount"] = QualifiedCount;
                        newDt.Rows[j + 1]["CompleteRate"] = QualifiedCount / ((MadeCount == 0) ? 1 : MadeCount) * 100;
                        j++;
                        dr = newDt.NewRow(); dr["ItemName"] = "合计";  
                        newDt.Rows.Add(dr);
                        // The total uses the running sums across all items. Items with (4, 3) and
                        // (2, 2) give 5 / 6 * 100 ≈ 83.33.
                        newDt.Rows[j + 1]["CompleteRate"] = QualifiedCount1 / ((MadeCount1 == 0) ? 1 : MadeCount1) * 100;
                        newDt.Rows[j + 1]["ProblemCount"] = MadeCount1;
                        MadeCount1 = 0; 
                        newDt.Rows[j + 1]["QualifiedCount"] = QualifiedCount1;
                        QualifiedCount1 = 0;
                        break;
                    }
                    j++;
                }
            }
            // The reshaped table, including subtotal and total rows, is serialized whole rather
            // than as a paged grid result.
            return JSONHelper.DataTableToEasyUiJson(newDt);
        }
        /// <summary>
        /// 获取当前管理单位
        /// </summary>
        /// <returns></returns>
        public string GetUserCommRole()
        {
            int pageCount, recordCount;
            // The LEFT JOIN filtered on B.RoleCode in WHERE keeps only communities that have role
            // data for one of the logged-in user's roles. There is no DISTINCT, so a community
            // appears once per matching role-data row.
            string SQL = @" SELECT A.CommID FROM  dbo.Tb_HSPR_Community A
                                LEFT OUTER JOIN dbo.Tb_Sys_RoleData B ON A.CommID = B.CommID
                                WHERE B.RoleCode IN (
                                SELECT b.RoleCode FROM dbo.Tb_Sys_User A
                                INNER JOIN dbo.Tb_Sys_UserRole B ON A.UserCode = B.UserCode
                                WHERE A.UserCode = '" + SqlEscape(Bp.LoginUserCode) + "') AND ISNULL(A.IsDelete, 0) = 0";
            // The condition is empty because the SQL already has its WHERE clause. At most 1000
            // community ids are returned.
            DataTable dt = GetTaskList(Bp.LoginSQLConnStr.ToString(), out pageCount, out recordCount, "", 1, 1000, "CommID", 0, SQL, "CommID").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }
        #endregion

        #region 基础函数
        //获取返回的分页DataSet
        public DataSet GetTaskList(string LoginSQLConnStr, out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            // This sets a static connection string on DbHelperSQL that every user of that class
            // shares. The procedure below actually runs through a helper built from
            // PubConstant.PrivateConnectionString.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = LoginSQLConnStr;
            // Positions matter: the output parameters at indexes 7 and 8 are read back after the
            // call.
            SqlParameter[] parameters = { 
                                             new SqlParameter("@FldName", SqlDbType.VarChar, 255),
                                             new SqlParameter("@PageSize", SqlDbType.Int),
                                             new SqlParameter("@PageIndex", SqlDbType.Int),
                                             new SqlParameter("@FldSort", SqlDbType.VarChar,1000),
                                             new SqlParameter("@Sort", SqlDbType.Int),
                                             new SqlParameter("@StrCondition", SqlDbType.VarChar,8000),
                                             new SqlParameter("@Id", SqlDbType.VarChar,50),
                                             new SqlParameter("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null),
                                             new SqlParameter("@Counts", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)
                                       };
            // "*" asks the paging procedure for all columns.
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // The two strings are joined with no separator, so StrCondition must begin with a
            // space or be empty and must continue SQLView as valid SQL.
            parameters[5].Value = SQLView + StrCondition;
            parameters[6].Value = SQLParaKey;           
            DataSet ds;
            DbHelperSQLP oraDbHelper = new DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            ds = oraDbHelper.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            // The output parameters hold their values only after RunProcedure has returned.
            PageCount = System.Convert.ToInt32(parameters[7].Value);
            Counts = System.Convert.ToInt32(parameters[8].Value);

            return ds;
        }
        /// <summary>
        /// 获取任务基本信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string GetRwjbList(DataTable Data)
        {
            // Every value is read from the first row, so Data must contain at least one row.
            int pageCount, recordCount;
            StringBuilder where = new StringBuilder(" AND ISNULL(IsDelete,0)=0");
            // A comma-separated list of role codes becomes an IN list on TaskRoleId. For example,
            // "R1,R2" gives IN ('R1','R2').
            if (Data.Columns.Contains("zrRoleCode") && Data.Rows[0]["zrRoleCode"].ToString().Trim() != "")
            {
                where.Append(" AND TaskRoleId IN (" + SqlInList(Data.Rows[0]["zrRoleCode"].ToString().Trim()) + ") ");
            }
            // The same conversion filters CheckRoleId from scRoleCode, and both role filters can
            // apply together.
            if (Data.Columns.Contains("scRoleCode") && Data.Rows[0]["scRoleCode"].ToString().Trim() != "")
            {
                where.Append(" AND CheckRoleId IN (" + SqlInList(Data.Rows[0]["scRoleCode"].ToString().Trim()) + ") ");
            }

            // Results come from View_Tb_Qm_TaskLevel, sorted by Sort.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out recordCount, where.ToString(), Convert.ToInt32(Data.Rows[0]["page"]), Convert.ToInt32(Data.Rows[0]["rows"]), "Sort", 0, "View_Tb_Qm_TaskLevel", "Id");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        private static string SqlEscape(string value)
        {
            // Single quotes are doubled, so a'b becomes a''b, and null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        private static string SqlInList(string value)
        {
            // Each item is trimmed of spaces and then of surrounding quotes, escaped, and
            // re-quoted. For example, " 'R1', R2" becomes 'R1','R2'. An empty item becomes '', and
            // a null value throws, which the callers avoid by checking for text first.
            return string.Join(",", value.Split(',').Select(s => "'" + SqlEscape(s.Trim().Trim('\'')) + "'"));
        }
        #endregion

        //保存任务
        public string SaveTaskLevel(DataRow Row)
        {
            // Fills M_TaskLevel from the row before the Id decides between insert and update. Row
            // must have an Id column.
            AppGlobal.FillModel(Row, M_TaskLevel);
            // An empty Id means a new record, which gets a fresh GUID string before Add. Any other
            // Id updates the existing record.
            if (Row["Id"].ToString() == "")
            {
                M_TaskLevel.Id = System.Guid.NewGuid().ToString();
                B_TaskLevel.Add(M_TaskLevel);
            }
            else
            {
                B_TaskLevel.Update(M_TaskLevel);
            }

            // "1" is returned on both paths. Errors surface only as exceptions from the calls
            // above.
            string Retrun = "1";

            return Retrun;
        }


        //根据Id查询任务
        public string SelTaskLevel(DataRow Row)
        {
            int pageCount, recordCount;
            // Requests page 1 with a page size of 1, so at most one matching record is returned.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out recordCount, " AND Id='" + AppGlobal.ChkStr(Row["Id"].ToString()) + "'", 1, 1, "Sort", 0, "View_Tb_Qm_TaskLevel", "Id");
            return JSONHelper.FromDataTable(ds.Tables[0]);
        }

        /// <summary>
        /// 获取检查对象列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetObjectList(DataRow Row)
        {
            int pageCount, recordCount;
            StringBuilder where = new StringBuilder(" AND ISNULL(IsDelete,0)=0");
            // ObjName is matched anywhere in the column, and without it all non-deleted objects
            // are listed.
            if (Row.Table.Columns.Contains("ObjName") && Row["ObjName"].ToString() != "")
            {
                where.Append(" AND ObjName like '%" + SqlEscape(Row["ObjName"].ToString()) + "%'");
            }

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out recordCount, where.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, "Tb_Qm_Object", "Id");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 获取检查标准
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetObjectStandardList(DataRow Row)
        {
            int pageCount, recordCount;
            StringBuilder where = new StringBuilder(" AND ISNULL(IsDelete,0)=0");
            // ObjectId from the row is compared exactly with the ObjId column. Without it,
            // standards for every object are listed.
            if (Row.Table.Columns.Contains("ObjectId") && Row["ObjectId"].ToString() != "")
            {
                where.Append(" AND ObjId = '" + SqlEscape(Row["ObjectId"].ToString()) + "'");
            }

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out recordCount, where.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, "view_qm_ObjectStandardList", "Id");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 获取检查标准
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetObjectStandardListDialog(DataRow Row)
        {
            int pageCount, recordCount;
            // Only the deletion filter applies, so the row supplies nothing but page and rows.
            StringBuilder where = new StringBuilder(" AND ISNULL(IsDelete,0)=0");

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out recordCount, where.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, "view_qm_ObjectStandardListDialog", "Id");
            return JSONHelper.ToEasyUiGrid(ds);
        }
        /// <summary>
        /// 删除检查记录
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelHcjl(DataRow Row)
        {
            string Retrun = "0";
            // "1" is returned once Delete has been called, and the result of Delete is not
            // consulted. A missing or empty Id returns "0" without touching data.
            if (Row.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(Row["Id"].ToString()))
            {
                Bll_Tb_Qm_TaskAbarbeitung BTA = new Bll_Tb_Qm_TaskAbarbeitung();
                BTA.Delete(Row["Id"].ToString());

                Retrun = "1";
            }
            return Retrun;
        }
        /// <summary>
        /// 获取剩余可减分额
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string MaxReducePoint(DataRow Row)
        {
            // The result stays "0" when TaskId is missing or empty, or when no task is found for
            // it.
            string Retrun = "0";
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                Bll_Tb_Qm_Task BTQT = new Bll_Tb_Qm_Task();
                ELBELIA.Model.Qm.Tb_Qm_Task TQT = BTQT.GetModel(Row["TaskId"].ToString());
                decimal residuepoint = 0;
                if (TQT != null)
                {
                    // ISNULL around SUM yields 0 when the task has no rectification records, so
                    // the subtraction below always has a number.
                    DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(" SELECT ISNULL(SUM(ReducePoint),0) FROM Tb_Qm_TaskAbarbeitung WHERE TaskId='" + SqlEscape(Row["TaskId"].ToString().Trim()) + "'").Tables[0];
                    if (!Convert.IsDBNull(TQT.Point))
                        residuepoint = TQT.Point - Convert.ToDecimal(dt.Rows[0][0]);

                }
                Retrun = residuepoint.ToString();
            }

            return Retrun;
        }
    }
}
