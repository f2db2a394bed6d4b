/*
 * Builds reward and punishment statistics, salary department lists and paged person lists for a
 * web front end, mostly by running stored procedures and turning the resulting DataTables into
 * JSON strings. Every method here that runs a stored procedure first sets the static
 * DbHelperSQL.ConnectionString from the login's connection string, then runs the procedure through
 * a DbHelperSQLP created with PubConstant.PrivateConnectionString. RewardPunishmentStatistics
 * picks a procedure by statistic type and hands the flat result to RCC (per department) or
 * detailRCC (per person). Those two pivot one source row per category into numbered column groups
 * and append a total row. The four paged list methods share one paging procedure, differ only in
 * the view they select from, and return page and record counts through output parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using ELBELIA.BLL.Pm;
using ELBELIA.BLL.Sys;
using ELBELIA.DBUtility;
using ELBELIA.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Libraries
{
    public partial class CSPerson
        : PubInfo
    {
        #region 查询工资部门数据
        /// <summary>
        /// Returns, as EasyUI JSON ordered by DepCode, the non-deleted departments whose name
        /// contains the requested DepName, that have rows in the salary data view for the requested
        /// year and month, and that the login's roles may see. Only the first row of Data is read,
        /// so an empty table throws on Rows[0].
        /// </summary>
        private string SelDepartSalary(DataTable Data)
        {
            EasyUiTree EasyUi = new EasyUiTree();
            DataRow row = Data.Rows[0];
            string strCondition = "";

            // Each value has its single quotes doubled before it is placed inside a SQL string
            // literal, so a'b becomes a''b. The name test uses % on both sides, so it matches the
            // text anywhere in DepName.
            strCondition += " AND DepName LIKE '%" + row["DepName"].ToString().Replace("'", "''") + "%' AND DepCode IN(SELECT DepCode FROM View_Tb_Pm_SalaryData_Filter WHERE SalaryYear='" + row["SalaryYear"].ToString().Replace("'", "''") + "' AND SalaryMonth='" + row["SalaryMonth"].ToString().Replace("'", "''") + "')";
            // LoginRoles is inserted into IN(...) as it stands, so it must already be a valid SQL
            // value list. Departments with a null or empty code pass the role test through the
            // ISNULL branch.
            strCondition += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + this.Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";

            // The condition string starts with " AND", which is why it can be appended directly
            // after the IsDelete test and before the ORDER BY.
            DataTable dtResult = B_Department.GetList("ISNULL(IsDelete,0)=0 " + strCondition + " Order by DepCode ASC").Tables[0];
            string json = JSONHelper.DataTableToEasyUiJson(dtResult);
            return json;
        }
        #endregion

        /// <summary>
        /// Accepts strings made only of digits, dots and minus signs, with at most one dot and at
        /// most one minus, that also match the real or integer pattern. For example, "-12.5" and
        /// ".5" pass, "1.2.3" fails the two-dot test, and "12-3" fails because both anchored
        /// patterns allow a minus only at the start. An empty string fails because both patterns
        /// need at least one character.
        /// </summary>
        public Boolean IsNumber(String strNumber)
        {
            // Matches any character that is not a digit, a dot or a minus sign.
            Regex objNotNumberPattern = new Regex("[^0-9.-]");
            // Matches two or more dots anywhere in the string, with or without digits between
            // them.
            Regex objTwoDotPattern = new Regex("[0-9]*[.][0-9]*[.][0-9]*");
            // Matches two or more minus signs anywhere, in the same way as the dot check.
            Regex objTwoMinusPattern = new Regex("[0-9]*[-][0-9]*[-][0-9]*");
            // Allows a leading minus, dot or "-." prefix, then digits, then optional dots, and
            // requires the string to end in a digit. For that reason "5." fails.
            String strValidRealPattern = "^([-]|[.]|[-.]|[0-9])[0-9]*[.]*[0-9]+$";
            // A plain integer with an optional leading minus sign.
            String strValidIntegerPattern = "^([-]|[0-9])[0-9]*$";
            Regex objNumberPattern = new Regex("(" + strValidRealPattern + ")|(" + strValidIntegerPattern + ")");

            // All four checks must hold. The first three reject, and only the last one confirms
            // the overall shape.
            return !objNotNumberPattern.IsMatch(strNumber) &&
                    !objTwoDotPattern.IsMatch(strNumber) &&
                    !objTwoMinusPattern.IsMatch(strNumber) &&
                    objNumberPattern.IsMatch(strNumber);
        }

        /// <summary>
        /// 获取统计类别列
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        private string getRewardPunishmentStatisticsColoum(string where)
        {
            // Runs the column procedure with the caller's where text and keeps the first row for
            // each distinct DictionaryName, in the order the procedure returned them. It returns
            // those rows as JSON.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();

            // The filter text is declared VarChar(500), so a longer value is cut to that size when
            // it is sent.
            SqlParameter[] parameter =  
                    {   
                    new SqlParameter ("@strWhere", SqlDbType.VarChar, 500)                     
                    };
            parameter[0].Value = where;
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataTable dt = new DataTable(), dt2, dt3;
            dt = helper.RunProcedure("Proc_Tb_Pm_RewardPunishment_Statistics_Coloum", parameter, "RetDataSet").Tables[0];
            // Passing true gives each DictionaryName once. The list serves as the set of names
            // still waiting for their first row.
            dt2 = dt.DefaultView.ToTable(true, new string[] { "DictionaryName" });
            // Clone copies only the schema, so dt3 starts empty but can import rows from dt.
            dt3 = dt.Clone();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt2.Rows.Count; j++)
                {
                    if (Equals(dt2.Rows[j]["DictionaryName"], dt.Rows[i]["DictionaryName"]))
                    {
                        // Removing the matched name means later rows with the same name find no
                        // match and are skipped. For example, source names A, B, A keep only the
                        // first and second rows.
                        dt2.Rows.RemoveAt(j);
                        dt3.ImportRow(dt.Rows[i]);
                        // The break is required because RemoveAt has shifted the remaining
                        // indices, and only one name can match anyway.
                        break;
                    }
                }
            }
            return JSONHelper.FromDataTable(dt3);
        }

        /// <summary>
        /// "ALL" runs the per-department procedure with department, role and date range and pivots
        /// the result through RCC. "DETAIL" runs the per-person procedure with a where string and
        /// pivots it through detailRCC. Any other type, and an empty result, return the JSON of an
        /// unpivoted table.
        /// </summary>
        private string RewardPunishmentStatistics(string StatisticType,string strWhere, string DepCode, string RoleCode, string sDate, string eDate)
        {
            DataTable dt = new DataTable();
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            switch (StatisticType)
            {
                case "ALL":              
                    {   
                    SqlParameter[] parameter = 
                    {   
                    new SqlParameter ("@DepCode", SqlDbType.VarChar, 36), 
                    new SqlParameter ("@RoleCode", SqlDbType.VarChar, 36), 
                    new SqlParameter ("@StartDate", SqlDbType.VarChar, 36), 
                    new SqlParameter ("@EndDate", SqlDbType.VarChar, 36)
                    };
                    // The dates go to the procedure as strings, so their format is whatever that
                    // procedure parses.
                    parameter[0].Value = DepCode;
                    parameter[1].Value = RoleCode;
                    parameter[2].Value = sDate;
                    parameter[3].Value = eDate;

                    DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                    dt = helper.RunProcedure("Proc_Tb_Pm_RewardPunishment_StatisticsCode", parameter, "RetDataSet").Tables[0];
                    // RCC reads Rows[0] for the grand totals, so it is called only when at least
                    // one row came back.
                    if (dt.Rows.Count > 0)
                        dt = RCC(dt);                   
                    }
                    break;
                case "DETAIL":
                    {   
                    SqlParameter[] storeParameter = 
                    {   
                    new SqlParameter ("@strWhere", SqlDbType.VarChar, 500)                     
                    };
                    // The detail filter is passed as ready-made SQL text, limited to 500
                    // characters by the parameter size.
                    storeParameter[0].Value =strWhere;

                    DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                    dt = helper.RunProcedure("Proc_Tb_Pm_RewardPunishment_Detail_StatisticsCode", storeParameter, "RetDataSet").Tables[0];
                    // The same guard applies here because detailRCC also reads the totals from
                    // Rows[0].
                    if (dt.Rows.Count > 0)
                        dt = detailRCC(dt);
                    }
                    break;            
            }

            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// Turns flat rows (one per department and category) into one row per department. Each
        /// distinct DictionaryName gets a group of four columns: category, count, amount and score.
        /// After the groups come six reward and punishment subtotal columns, and a last row
        /// labelled 合计 holds the totals.
        /// </summary>
        private DataTable RCC(DataTable _outDataSource)
        {
            // The order of names here fixes the numbering: the n-th name fills the columns ending
            // in n. For example, categories X and Y produce 奖惩类别1..奖惩分数1 for X and 奖惩类别2..奖惩分数2
            // for Y.
            DataTable dt2 = _outDataSource.DefaultView.ToTable(true, new string[] { "DictionaryName" });
            DataTable dt1 = new DataTable();
            DataColumn dc = new DataColumn();
            // No DataType is set, so this column uses the DataTable default of string.
            dc.ColumnName = "部门名称";
            dc.Caption = "";
            dt1.Columns.Add(dc);
            int last = 0;
            // Rowx is not read inside this loop. Only the number of distinct categories matters
            // here.
            foreach (DataRow Rowx in dt2.Rows)
            {
                last = last + 1;
               
                dc = new DataColumn();
                dc.DataType = typeof (string );
                dc.ColumnName = "奖惩类别" + last.ToString();               
                dc.DefaultValue = 0;
                dt1.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = typeof(int);
                dc.ColumnName = "奖惩人次" + last.ToString();
                dc.Caption = "ToBaseValue";
                // The numeric columns default to 0, so a department without a given category shows
                // zeros rather than nulls in that group.
                dc.DefaultValue = 0;
                dt1.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = typeof(decimal);
                dc.ColumnName = "奖惩金额" + last.ToString();
                dc.Caption = "ManCount";
                dc.DefaultValue = 0;
                dt1.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = typeof(decimal);
                dc.ColumnName = "奖惩分数" + last.ToString();
                dc.Caption = "ManScore";
                dc.DefaultValue = 0;
                dt1.Columns.Add(dc);
            }

            // The six subtotal columns are added after every category group, so they always sit at
            // the right end of the table.
            dc = new DataColumn();
            dc.DataType = typeof(int);
            dc.ColumnName = "奖励人次小计";
            dc.DefaultValue = 0;
            dt1.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.ColumnName = "奖励金额小计";
            dc.DefaultValue = 0;
            dt1.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.ColumnName = "奖励分数小计";
            dc.DefaultValue = 0;
            dt1.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(int);
            dc.ColumnName = "处罚人次小计";
            dc.DefaultValue = 0;
            dt1.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.ColumnName = "处罚金额小计";
            dc.DefaultValue = 0;
            dt1.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.ColumnName = "处罚分数小计";
            dc.DefaultValue = 0;
            dt1.Columns.Add(dc);

            // Produces one output row per distinct DepName in the source.
            DataTable nDt = _outDataSource.DefaultView.ToTable(true, new string[] { "DepName"});          
            foreach (DataRow rows in nDt.Rows)
            {
                DataRow drInsert = dt1.NewRow();
                drInsert["部门名称"] =rows["DepName"].ToString();
                int _num = 0;
                foreach (DataRow Rowx in dt2.Rows)
                {
                    _num = _num + 1;
                    // Only _Rows[0] is read, so any further rows for the same department and
                    // category are ignored.
                    DataRow[] _Rows = _outDataSource.Select("DepName='" + rows["DepName"]?.ToString() + "' and DictionaryName='" + Rowx["DictionaryName"]?.ToString() + "'");
                    if (_Rows.Length > 0)
                    {
                        drInsert["奖惩类别" + _num] = Rowx["DictionaryName"];
                        // Source columns map here as ManCount to count, ToBaseValue to amount and
                        // ToScoreValue to score.
                        drInsert["奖惩人次" + _num] = _Rows[0]["ManCount"];
                        drInsert["奖惩金额" + _num] = _Rows[0]["ToBaseValue"];
                        drInsert["奖惩分数" + _num] = _Rows[0]["ToScoreValue"];
                    }
                }

                // Subtotals come from the first source row of the department. The subtotal values
                // on its other rows are never read.
                DataRow[] _dRows = _outDataSource.Select("DepName='" + rows["DepName"].ToString() + "'");
                if (_dRows.Length > 0)
                {
                    drInsert["奖励人次小计"] = _dRows[0]["AddMan"];
                    drInsert["奖励金额小计"] = _dRows[0]["AddStatistics"];
                    drInsert["奖励分数小计"] = _dRows[0]["AddStatisticsScore"];
                    drInsert["处罚人次小计"] = _dRows[0]["ReduceMan"];
                    drInsert["处罚金额小计"] = _dRows[0]["ReduceStatistics"];
                    drInsert["处罚分数小计"] = _dRows[0]["ReduceStatisticsScore"];
                }

                dt1.Rows.Add(drInsert);
            }
            // The total row is built but not added until all sums are done, so Compute below does
            // not count it.
            DataRow _drItem = dt1.NewRow();
            _drItem["部门名称"] = "合计";
            int last1 = 0;
            decimal B;
            decimal C;
            decimal D;
            foreach (DataRow Rowx in dt2.Rows)
            {
                last1 = last1 + 1;
                DataRow[] _Rows = _outDataSource.Select("DictionaryName='" + Rowx["DictionaryName"]?.ToString() + "'");
                // Sums group n over the department rows whose category cell holds this name. For
                // example, departments with 3 and 2 people in category X give B = 5. The sum is
                // converted to int before being stored as decimal.
                B = (Decimal)Convert.ToInt32 (dt1.Compute("sum(奖惩人次" + last1 + ")", "奖惩类别" + last1 + "='" + Rowx["DictionaryName"]?.ToString() + "'"));
                C = Convert.ToDecimal(dt1.Compute("sum(奖惩金额" + last1 + ")", "奖惩类别" + last1 + "='" + Rowx["DictionaryName"]?.ToString() + "'"));
                D = Convert.ToDecimal (dt1.Compute("sum(奖惩分数" + last1 + ")", "奖惩类别" + last1 + "='" + Rowx["DictionaryName"]?.ToString() + "'"));

                if (_Rows.Length > 0)
                {
                    _drItem["奖惩类别" + last1] = Rowx["DictionaryName"];
                    _drItem["奖惩人次" + last1] = B;
                    _drItem["奖惩金额" + last1] = C;
                    _drItem["奖惩分数" + last1] = D;

                }
            }

            // Grand totals are not summed here. They are copied from the *To columns of the first
            // source row.
            _drItem["奖励人次小计"] = _outDataSource.Rows[0]["AddManTo"];
            _drItem["奖励金额小计"] = _outDataSource.Rows[0]["AddStatisticsTo"];
            _drItem["奖励分数小计"] = _outDataSource.Rows[0]["AddStatisticsScoreTo"];
            _drItem["处罚人次小计"] = _outDataSource.Rows[0]["ReduceManTo"];
            _drItem["处罚金额小计"] = _outDataSource.Rows[0]["ReduceStatisticsTo"];
            _drItem["处罚分数小计"] = _outDataSource.Rows[0]["ReduceStatisticsScoreTo"];

            dt1.Rows.Add(_drItem);
         
            return dt1;
        }

        /// <summary>
        /// The same pivot as RCC, but per person, keyed by PersonId, with a name column. Each
        /// category group has three columns (category, amount, score) and no count column, and the
        /// subtotals include reward and punishment counts. The total row sets only 部门名称 to 合计 and
        /// leaves 姓名 unset.
        /// </summary>
        private DataTable detailRCC(DataTable _outDataSource)
        {
            DataTable dt2 = _outDataSource.DefaultView.ToTable(true, new string[] { "DictionaryName" });
            DataTable dt1 = new DataTable();
            DataColumn dc = new DataColumn();
            dc.ColumnName = "部门名称";
            dc.Caption = "";
            dt1.Columns.Add(dc);
            dc = new DataColumn();
            dc.ColumnName = "姓名";
            dc.Caption = "";
            dt1.Columns.Add(dc);
            int last = 0;
            foreach (DataRow Rowx in dt2.Rows)
            {
                last = last + 1;

                dc = new DataColumn();
                dc.DataType = typeof(string);
                dc.ColumnName = "奖惩类别" + last.ToString();
                dc.DefaultValue = 0;
                dt1.Columns.Add(dc);            

                dc = new DataColumn();
                dc.DataType = typeof(decimal);
                dc.ColumnName = "奖惩金额" + last.ToString();
                dc.Caption = "ManCount";
                dc.DefaultValue = 0;
                dt1.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = typeof(decimal);
                dc.ColumnName = "奖惩分数" + last.ToString();
                dc.Caption = "ManScore";
                dc.DefaultValue = 0;
                dt1.Columns.Add(dc);
            }

            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.ColumnName = "奖励金额小计";
            dc.DefaultValue = 0;
            dt1.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.ColumnName = "奖励分数小计";
            dc.DefaultValue = 0;
            dt1.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(int);
            dc.ColumnName = "奖励次数小计";
            dc.DefaultValue = 0;
            dt1.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.ColumnName = "处罚金额小计";
            dc.DefaultValue = 0;
            dt1.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.ColumnName = "处罚分数小计";
            dc.DefaultValue = 0;
            dt1.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(int);
            dc.ColumnName = "处罚次数小计";
            dc.DefaultValue = 0;
            dt1.Columns.Add(dc);

            // Rows are distinct on the whole (PersonId, PersonName, DepName) triple. A person
            // listed under two department names therefore yields two output rows, both filled from
            // the same PersonId lookups.
            DataTable nDt = _outDataSource.DefaultView.ToTable(true, new string[] { "PersonId", "PersonName", "DepName" });
            foreach (DataRow rows in nDt.Rows)
            {
                DataRow drInsert = dt1.NewRow();
                drInsert["部门名称"] = rows["DepName"].ToString();
                drInsert["姓名"] = rows["PersonName"].ToString();
                int _num = 0;
                foreach (DataRow Rowx in dt2.Rows)
                {
                    _num = _num + 1;
                    // Matching by PersonId rather than by name keeps two people with the same name
                    // apart.
                    DataRow[] _Rows = _outDataSource.Select("PersonId='" + rows["PersonId"]?.ToString() + "' and DictionaryName='" + Rowx["DictionaryName"]?.ToString() + "'");
                    if (_Rows.Length > 0)
                    {
                        drInsert["奖惩类别" + _num] = Rowx["DictionaryName"];                    
                        drInsert["奖惩金额" + _num] = _Rows[0]["ToBaseValue"];
                        drInsert["奖惩分数" + _num] = _Rows[0]["ToScoreValue"];
                    }
                }

                // Subtotals and counts come from the person's first source row. Other rows for the
                // same person are not read.
                DataRow[] _dRows = _outDataSource.Select("PersonId='" + rows["PersonId"].ToString() + "'");
                if (_dRows.Length > 0)
                {              
                    drInsert["奖励金额小计"] = _dRows[0]["AddStatistics"];
                    drInsert["奖励分数小计"] = _dRows[0]["AddStatisticsScore"];
                    drInsert["奖励次数小计"] = _dRows[0]["rewardManCount"];
                    drInsert["处罚金额小计"] = _dRows[0]["ReduceStatistics"];
                    drInsert["处罚分数小计"] = _dRows[0]["ReduceStatisticsScore"];
                    drInsert["处罚次数小计"] = _dRows[0]["punishManCount"];
                }

                dt1.Rows.Add(drInsert);
            }
            DataRow _drItem = dt1.NewRow();
            _drItem["部门名称"] = "合计";
            int last1 = 0;
         
            decimal C;
            decimal D;
            foreach (DataRow Rowx in dt2.Rows)
            {
                last1 = last1 + 1;
                DataRow[] _Rows = _outDataSource.Select("DictionaryName='" + Rowx["DictionaryName"]?.ToString() + "'");
                
                // Sums each category group across all person rows. For example, two people with
                // amounts 100 and 50 under category X give C = 150.
                C = Convert.ToDecimal(dt1.Compute("sum(奖惩金额" + last1 + ")", "奖惩类别" + last1 + "='" + Rowx["DictionaryName"]?.ToString() + "'"));
                D = Convert.ToDecimal(dt1.Compute("sum(奖惩分数" + last1 + ")", "奖惩类别" + last1 + "='" + Rowx["DictionaryName"]?.ToString() + "'"));

                if (_Rows.Length > 0)
                {
                    _drItem["奖惩类别" + last1] = Rowx["DictionaryName"];                    
                    _drItem["奖惩金额" + last1] = C;
                    _drItem["奖惩分数" + last1] = D;

                }
            }

            // As in RCC, the grand totals come from the *To columns of the first source row, not
            // from summing the person rows.
            _drItem["奖励金额小计"] = _outDataSource.Rows[0]["AddStatisticsTo"];
            _drItem["奖励分数小计"] = _outDataSource.Rows[0]["AddStatisticsScoreTo"];
            _drItem["奖励次数小计"] = _outDataSource.Rows[0]["rewardManCountTo"];
            _drItem["处罚金额小计"] = _outDataSource.Rows[0]["ReduceStatisticsTo"];
            _drItem["处罚分数小计"] = _outDataSource.Rows[0]["ReduceStatisticsScoreTo"];
            _drItem["处罚次数小计"] = _outDataSource.Rows[0]["punishManCountTo"];

            dt1.Rows.Add(_drItem);

            return dt1;
        }

        #region 任务流相关

        /// <summary>
        /// 获取是否能添加任务流数据
        /// </summary>
        /// <param name="Row">页面参数</param>
        /// <returns></returns>
        private string CheckIsCanAddWorkFlow(DataRow Row)
        {
            string Json = "";
          
            return Json;
        }

        /// <summary>
        /// 获取是否能删除任务流数据
        /// </summary>
        /// <param name="Row">页面参数</param>
        /// <returns></returns>
        private string CheckIsCanDeleteWorkFlow(DataRow Row)
        {
            string Json = "";
           
            return Json;
        }

        #endregion

        /// <summary>
        /// 黑名单详细列表
        /// </summary>
        /// <param name="Row">页面参数</param>
        /// <returns></returns>
        private string GetBlacklistByPid(DataRow Row)
        {
            // Returns an empty string when the request has no PId column. Otherwise it returns, as
            // EasyUI JSON, the blacklist rows for that person that have IsRemove=1.
            string Json = "";
            if (Row.Table.Columns.Contains("PId"))
            {
                
                // The person id has its single quotes doubled before it is placed inside the
                // string literal of the condition.
                Json = JSONHelper.DataTableToEasyUiJson(new ELBELIA.BLL.Pm.Bll_Tb_Pm_Blacklist().GetList("personid='" + Row["PId"]?.ToString()?.Replace("'", "''") + "' and IsRemove=1 ").Tables[0]);
               
            }
            return Json;
        }

        #region 工资操作
        /// <summary>
        /// 撤销核定
        /// </summary>
        /// <param name="Id">工资表主键Id</param>
        private void CancelSalary(string Id)
        {
            // Runs the cancel procedure for one salary table Id. Nothing is read back, so any
            // result is left entirely to the procedure.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameter = 
            {                    
				new SqlParameter("@Id", SqlDbType.VarChar,36)
			};
            parameter[0].Value = Id;

            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            helper.RunProcedure("Proc_Pm_CancelSalary", parameter);

        }

        /// <summary>
        /// 审核工资表
        /// </summary>
        /// <param name="DepCode">部门编码</param>
        /// <param name="SalaryYear">工资年份</param>
        /// <param name="SalaryMonth">工资月份</param>
        private void CheckOutSalary(string DepCode, string SalaryYear, string SalaryMonth)
        {
            // DepCode is declared up to 3999 characters, far wider than the year and month
            // parameters. The procedure's effect is not read back.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameter = 
            {                    
				new SqlParameter("@DepCode", SqlDbType.VarChar,3999),
				new SqlParameter("@SalaryYear", SqlDbType.VarChar,36),
				new SqlParameter("@SalaryMonth", SqlDbType.VarChar,36)
			};
            parameter[0].Value = DepCode;
            parameter[1].Value = SalaryYear;
            parameter[2].Value = SalaryMonth;

            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            helper.RunProcedure("Proc_Pm_CheckOutSalary", parameter);
          }
        #endregion

        /// <summary>
        /// 查询人员的任务进度，返回表格
        /// </summary>       
        /// <returns>返回表格</returns>
        private DataTable TakeProgress(string PersonId)
        {
            // Returns the first table of the task progress procedure for one person, without
            // converting it to JSON.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();

            SqlParameter[] parameter =  
                    {   
 
                     new SqlParameter ("@PersonId", SqlDbType.VarChar, 36) 
                    }; 
            parameter[0].Value = PersonId;
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataTable dt = new DataTable();
            dt = helper.RunProcedure("Proc_Pm_TaskProgress", parameter, "RetDataSet").Tables[0];
            return dt;
        }
        #region 查询编辑人员数据
        /// <summary>
        /// 分页获取编辑人员数据
        /// </summary>
        /// <param name="PageSize">每页大小</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="StrCondition">查询条件</param>
        /// <param name="Sort">排序顺序</param>
        /// <param name="PageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <returns></returns>
        public DataSet GetEditPersonList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // The paging procedure receives a whole SELECT over the edit view as @StrCondition.
            // The caller's condition is appended after WHERE 1=1, so it must be empty or start
            // with AND. @FldName is "*" and @Id names the key column "Id".
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameter =  
                    {   
                     new SqlParameter ("@FldName", SqlDbType.VarChar, 255) ,
                     new SqlParameter ("@PageSize", SqlDbType.Int) , 
                     new SqlParameter ("@PageIndex", SqlDbType.Int) , 
                     new SqlParameter ("@FldSort", SqlDbType.VarChar, 1000) , 
                     new SqlParameter ("@Sort", SqlDbType.Int) , 
                     new SqlParameter ("@StrCondition", SqlDbType.VarChar, 8000) , 
                     new SqlParameter ("@Id", SqlDbType.VarChar, 50), 
                     new SqlParameter ("@PageCount", SqlDbType.Int, 4,ParameterDirection.Output,false, 0, 0, string.Empty, DataRowVersion.Default, null), 
                     new SqlParameter ("@Counts", SqlDbType.Int, 4,ParameterDirection.Output,false, 0, 0, string.Empty, DataRowVersion.Default, null) 
                    }; 
            parameter[0].Value = "*";
            parameter[1].Value = PageSize;
            parameter[2].Value = PageIndex;
            parameter[3].Value = SortField;
            parameter[4].Value = Sort;
            // The condition text is declared VarChar(8000), so the combined SELECT is cut to that
            // length.
            parameter[5].Value = "SELECT * FROM View_Edit_Tb_Pm_PersonList_Filter WHERE 1=1 " + StrCondition;
            parameter[6].Value = "Id";
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = new DataSet();
            ds = helper.RunProcedure("Proc_System_TurnPage", parameter, "RetDataSet");
            // Output parameter values are available only after RunProcedure returns, so PageCount
            // and Counts must be read after the call, not before.
            PageCount = Convert.ToInt32(parameter[7].Value);
            Counts = Convert.ToInt32(parameter[8].Value);
            return ds;
        }
        #endregion
        #region 查询人员数据
        /// <summary>
        /// 分页获取人员数据
        /// </summary>
        /// <param name="PageSize">每页大小</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="StrCondition">查询条件</param>
        /// <param name="Sort">排序顺序</param>
        /// <param name="PageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <returns></returns>
        public DataSet GetPersonList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // Same paging call as GetEditPersonList, but over the person list view. Its condition
            // parameter has size -1, which maps to varchar(max), so the SELECT text is not limited
            // to 8000 characters.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameter =  
                    {   
                     new SqlParameter ("@FldName", SqlDbType.VarChar, 255) ,
                     new SqlParameter ("@PageSize", SqlDbType.Int) , 
                     new SqlParameter ("@PageIndex", SqlDbType.Int) , 
                     new SqlParameter ("@FldSort", SqlDbType.VarChar, 1000) , 
                     new SqlParameter ("@Sort", SqlDbType.Int) , 
                     new SqlParameter ("@StrCondition", SqlDbType.VarChar, -1) , 
                     new SqlParameter ("@Id", SqlDbType.VarChar, 50), 
                     new SqlParameter ("@PageCount", SqlDbType.Int, 4,ParameterDirection.Output,false, 0, 0, string.Empty, DataRowVersion.Default, null), 
                     new SqlParameter ("@Counts", SqlDbType.Int, 4,ParameterDirection.Output,false, 0, 0, string.Empty, DataRowVersion.Default, null) 
                    };
            parameter[0].Value = "*";
            parameter[1].Value = PageSize;
            parameter[2].Value = PageIndex;
            parameter[3].Value = SortField;
            parameter[4].Value = Sort;
            // The caller's condition follows WHERE 1=1, so it must be empty or begin with AND.
            parameter[5].Value = "SELECT * FROM View_Tb_Pm_PersonList_Filter WHERE 1=1 " + StrCondition;
            parameter[6].Value = "Id";
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = new DataSet();
            ds = helper.RunProcedure("Proc_System_TurnPage", parameter, "RetDataSet");
            PageCount = Convert.ToInt32(parameter[7].Value);
            Counts = Convert.ToInt32(parameter[8].Value);
            return ds;
        }
        #endregion

        #region 查询待培训人员数据
        /// <summary>
        /// 分页获取待培训人员数据
        /// </summary>
        /// <param name="PageSize">每页大小</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="StrCondition">查询条件</param>
        /// <param name="Sort">排序顺序</param>
        /// <param name="PageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <returns></returns>
        public DataSet GetTrainStaff(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // Same paging pattern over the training staff view. The condition text is limited to
            // 8000 characters, and page and record counts come back through the two output
            // parameters.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameter =  
                    {   
                     new SqlParameter ("@FldName", SqlDbType.VarChar, 255) ,
                     new SqlParameter ("@PageSize", SqlDbType.Int) , 
                     new SqlParameter ("@PageIndex", SqlDbType.Int) , 
                     new SqlParameter ("@FldSort", SqlDbType.VarChar, 1000) , 
                     new SqlParameter ("@Sort", SqlDbType.Int) , 
                     new SqlParameter ("@StrCondition", SqlDbType.VarChar, 8000) , 
                     new SqlParameter ("@Id", SqlDbType.VarChar, 50), 
                     new SqlParameter ("@PageCount", SqlDbType.Int, 4,ParameterDirection.Output,false, 0, 0, string.Empty, DataRowVersion.Default, null), 
                     new SqlParameter ("@Counts", SqlDbType.Int, 4,ParameterDirection.Output,false, 0, 0, string.Empty, DataRowVersion.Default, null) 
                    }; 
            parameter[0].Value = "*";
            parameter[1].Value = PageSize;
            parameter[2].Value = PageIndex;
            parameter[3].Value = SortField;
            parameter[4].Value = Sort;
            // The caller's condition follows WHERE 1=1, so it must be empty or begin with AND.
            parameter[5].Value = "SELECT * FROM View_Tb_Pm_TrainStaff_Filter WHERE 1=1 " + StrCondition;
            parameter[6].Value = "Id";
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = new DataSet();
            ds = helper.RunProcedure("Proc_System_TurnPage", parameter, "RetDataSet");
            PageCount = Convert.ToInt32(parameter[7].Value);
            Counts = Convert.ToInt32(parameter[8].Value);
            return ds;
        }
        #endregion
        #region 查询黑名单人员数据
        /// <summary>
        /// 分页获取黑名单人员数据
        /// </summary>
        /// <param name="PageSize">每页大小</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="StrCondition">查询条件</param>
        /// <param name="Sort">排序顺序</param>
        /// <param name="PageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <returns></returns>
        public DataSet GetBlacklistPersonList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // Same paging pattern over the blacklist person view, with the same 8000-character
            // condition limit and output counts.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameter =  
                    {   
                     new SqlParameter ("@FldName", SqlDbType.VarChar, 255) ,
                     new SqlParameter ("@PageSize", SqlDbType.Int) , 
                     new SqlParameter ("@PageIndex", SqlDbType.Int) , 
                     new SqlParameter ("@FldSort", SqlDbType.VarChar, 1000) , 
                     new SqlParameter ("@Sort", SqlDbType.Int) , 
                     new SqlParameter ("@StrCondition", SqlDbType.VarChar, 8000) , 
                     new SqlParameter ("@Id", SqlDbType.VarChar, 50), 
                     new SqlParameter ("@PageCount", SqlDbType.Int, 4,ParameterDirection.Output,false, 0, 0, string.Empty, DataRowVersion.Default, null), 
                     new SqlParameter ("@Counts", SqlDbType.Int, 4,ParameterDirection.Output,false, 0, 0, string.Empty, DataRowVersion.Default, null) 
                    }; 
            parameter[0].Value = "*";
            parameter[1].Value = PageSize;
            parameter[2].Value = PageIndex;
            parameter[3].Value = SortField;
            parameter[4].Value = Sort;
            // The caller's condition follows WHERE 1=1, so it must be empty or begin with AND.
            parameter[5].Value = "SELECT * FROM View_Tb_Pm_BlacklistPersonList_Filter WHERE 1=1 " + StrCondition;
            parameter[6].Value = "Id";
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = new DataSet();
            ds = helper.RunProcedure("Proc_System_TurnPage", parameter, "RetDataSet");
            PageCount = Convert.ToInt32(parameter[7].Value);
            Counts = Convert.ToInt32(parameter[8].Value);
            return ds;
        }
        #endregion

        #region 加载资金分配信息
        /// <summary>
        /// 加载资金分配信息
        /// </summary>
        /// <param name="Row">页面参数</param>
        /// <returns></returns>
        public string GetAllocationList(DataRow Row)
        {
            // Builds a filter from the optional RoleName, DepName and DepCode request columns,
            // then calls the paged overload sorted by "DepCode ASC,Sort" with Sort 0. It returns
            // the DataSet as EasyUI grid JSON. The page and rows columns are required, and the
            // DataRow indexer throws if either is missing.
            int PageCount, Counts;
            // The base condition starts with AND because the paged query appends it after an
            // existing WHERE clause.
            string StrCondition = "   AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("RoleName"))
            {
                // Role and department names are matched anywhere in the value, with single quotes
                // doubled first.
                StrCondition += " AND ISNULL(RoleName,'') LIKE '%" + Row["RoleName"].ToString().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("DepName"))
            {
                StrCondition += " AND ISNULL(DepName,'') LIKE '%" + Row["DepName"].ToString().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("DepCode"))
            {
                // DepCode is trimmed, passed through AppGlobal.CutSqlStr and matched as a prefix
                // of SortDepCode. For example, "01" matches "01" and "0102" but not "1001".
                StrCondition += " AND ISNULL(SortDepCode,'')  LIKE '" + AppGlobal.CutSqlStr(Row["DepCode"].ToString().Trim()) + "%'";
            }
            // page is converted directly from the column value, while rows is converted from its
            // string form. Both must hold integer text or the conversion throws.
            DataSet dt = GetAllocationList(out PageCount, out Counts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "DepCode ASC,Sort", 0);
            string Json = JSONHelper.ToEasyUiGrid(dt);
            return Json;
        }
        #endregion
    }
}
