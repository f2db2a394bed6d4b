/*
 * Builds the JSON grids for the quality statistics pages. Each public statistics method reads
 * optional filter values from a DataRow and builds a SQL condition fragment, doubling single
 * quotes in each value. It then runs a stored procedure, keeps only distinct rows, reshapes or
 * totals them, and serializes the table with JSONHelper.DataTableToEasyUiJson. hcpwStatistics
 * passes its rows to RCC, which pivots one score column per professional category and scales item
 * and organisation points by the Conversion factor from Proc_Tb_Qm_Standard_Statistics.
 * hcbzStatistics, ProblemDistributionStatistics and hccfStatistics append total or subtotal rows
 * instead. Before each query a method sets DbHelperSQL's static connection string from Bp, then
 * queries through a DbHelperSQLP built on PubConstant.PrivateConnectionString.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using Dapper;
using ELBELIA.Model.Qm;
namespace Libraries
{
    /// <summary>
    /// 质量安全 qm
    /// </summary>
    public partial class CsQuality : PubInfo
    {
        #region 统计页面
        /// <summary>
        /// 合成评委统计
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string hcpwStatistics(DataRow Row)
        {
            string resultObj = "";
            string ItemName = "";
            StringBuilder sqlWhere = new StringBuilder();
            // Every query is limited to rows whose isdelete is 0 or NULL and whose TaskStatus is
            // '已完成'. Each optional filter below adds another AND clause only when Row has that
            // column and its trimmed value is not blank.
            sqlWhere.Append(" and isnull(isdelete,0)=0 AND TaskStatus='已完成' ");
            if (Row.Table.Columns.Contains("StyleShow") && Row["StyleShow"].ToString().Trim() == "All")
            {   //Row.Table.Columns.Contains("StyleShow")判断是否是自助积分(自助积分没有StyleShow这个参数)
                ItemName = Row["StyleShow"].ToString().Trim(); //测评月，测评期(季度)，开始时间，结束时间是否显示(All:显示;Other:不显示)
            }
            if (Row.Table.Columns.Contains("TaskLevelId") && Row["TaskLevelId"].ToString().Trim() != "")
            {   //任务大类编号-查询时已经选择任务大类时
                // The value is trimmed and each single quote is doubled before it goes between
                // quotes, so a'b becomes 'a''b'.
                sqlWhere.Append(" and TaskLevelId='" + Row["TaskLevelId"].ToString().Trim().Replace("'", "''") + "'");  //查询已选择的任务大类及其子项
            }
            if (Row.Table.Columns.Contains("Professional") && Row["Professional"].ToString().Trim() != "")
            {   //专业类别
                sqlWhere.Append(" and Professional='" + Row["Professional"].ToString().Trim().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("BeginDateStart") && Row["BeginDateStart"].ToString().Trim() != "")
            {   //开始时间-最小开始时间
                // Each date bound is inclusive. Setting only one side leaves the range open on the
                // other side.
                sqlWhere.Append(" and BeginDate >='" + Row["BeginDateStart"].ToString().Trim().Replace("'", "''") + "'");  //任务开始时间
            }
            if (Row.Table.Columns.Contains("BeginDateEnd") && Row["BeginDateEnd"].ToString().Trim() != "")
            {   //开始时间-最大开始时间
                sqlWhere.Append(" and BeginDate <='" + Row["BeginDateEnd"].ToString().Trim().Replace("'", "''") + "'");  //任务开始时间
            }
            if (Row.Table.Columns.Contains("EndDateStart") && Row["EndDateStart"].ToString().Trim() != "")
            {   //结束时间-最小开始时间
                sqlWhere.Append(" and EndDate >='" + Row["EndDateStart"].ToString().Trim().Replace("'", "''") + "'");  //任务结束时间
            }
            if (Row.Table.Columns.Contains("EndDateEnd") && Row["EndDateEnd"].ToString().Trim() != "")
            {   //结束时间-最大开始时间
                sqlWhere.Append(" and EndDate <='" + Row["EndDateEnd"].ToString().Trim().Replace("'", "''") + "'");  //任务结束时间
            }
            if (Row.Table.Columns.Contains("CheckTimeStart") && Row["CheckTimeStart"].ToString().Trim() != "")
            {   //任务时间-最小开始时间
                sqlWhere.Append(" and CheckTime >='" + Row["CheckTimeStart"].ToString().Trim().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("CheckTimeEnd") && Row["CheckTimeEnd"].ToString().Trim() != "")
            {   //任务时间-最大开始时间
                sqlWhere.Append(" and CheckTime <='" + Row["CheckTimeEnd"].ToString().Trim().Replace("'", "''") + "'");
            }
            DataTable dt = new DataTable();
            // Assigns a static member of DbHelperSQL, which is shared by all callers. The
            // procedure itself runs through the DbHelperSQLP instance created below.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] paras = {
                new SqlParameter("@strWhere",SqlDbType.NVarChar,600)
            };
            // The whole fragment, starting with " and isnull(...", goes to the procedure as the
            // single @strWhere value, declared as NVarChar(600).
            paras[0].Value = sqlWhere.ToString();
            dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Qm_Task_Ranking_Statistics_File", paras, "RetDataSet").Tables[0];
            //行转列
            DataView dataView = new DataView(dt);
            // ToTable(true, every column name) keeps one copy of any rows that are identical in
            // all columns.
            dt = dataView.ToTable(true, GetColumnsByDataTable(dt));
            // OrganNO and ItemNO are added empty before RCC because RCC copies both columns from
            // its first matching input row. They get real values only in the numbering loop after
            // sorting.
            dt.Columns.Add("OrganNO");
            dt.Columns.Add("ItemNO");
            string OrganCode = "";
            int OrganNO = 1;
            string ItemCode = "";
            int ItemNO = 1;
            dt = RCC(dt); //转置
            DataView dataView2 = dt.DefaultView;
            // ItemNewPoint and OrganNewPoint are decimal columns, so this sort is numeric. The
            // resulting order decides which group numbers the loop below hands out.
            dataView2.Sort = " OrganNewPoint asc,ItemNewPoint asc ";
            dt = dataView2.ToTable();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (i == 0)
                {
                    // OrganNO changes only when the first two characters of OrganCode differ from
                    // the last prefix seen. For example, the prefixes 01, 01, 02, 01 are numbered
                    // 1, 1, 2, 3. An OrganCode shorter than two characters makes Substring throw.
                    OrganCode = dt.Rows[i]["OrganCode"].ToString().Trim().Substring(0, 2);
                    ItemCode = dt.Rows[i]["ItemCode"].ToString().Trim();
                }
                /* 组织结构排序 */
                else if (OrganCode != dt.Rows[i]["OrganCode"].ToString().Trim().Substring(0, 2))
                {
                    OrganNO = OrganNO + 1;
                    OrganCode = dt.Rows[i]["OrganCode"].ToString().Trim().Substring(0, 2);
                }
                /* 子项排序 */
                if (ItemCode != dt.Rows[i]["ItemCode"].ToString().Trim())
                {
                    ItemNO = ItemNO + 1;
                    ItemCode = dt.Rows[i]["ItemCode"].ToString().Trim();
                }
                dt.Rows[i]["OrganNO"] = OrganNO;
                dt.Rows[i]["ItemNO"] = ItemNO;
            }
            // An empty result skips the loop and is serialized with no rows.
            resultObj = JSONHelper.DataTableToEasyUiJson(dt);
            return resultObj;
        }

        /// <summary>
        /// 行转列
        /// </summary>
        private DataTable RCC(DataTable _outDataSource)
        {
            //去除专业类别重复的行
            string[] temp = { "ProfessionalName", "Professional" };
            // Keeps one row per distinct (ProfessionalName, Professional) pair. The order of these
            // rows decides the numbering of the category columns added below and of the lookups in
            // the pivot loop.
            DataTable _goalDataSource = _outDataSource.DefaultView.ToTable(true, temp);
            /* 定义空表格 */
            DataTable dtNew = new DataTable();
            /* 复制表头 */
            dtNew = _outDataSource.Clone();
            /* 动态添加要隐藏的专业类别 */
            DataColumn col = new DataColumn();
            StringBuilder strSql = new StringBuilder();
            int i = 0;
            // Adds one string column per distinct category, named 专业类别1, 专业类别2 and so on. The
            // default of 0 is left in place wherever an item and organisation pair has no score
            // for that category.
            foreach (DataRow row in _goalDataSource.Rows)
            {
                i = i + 1;
                col = new DataColumn();
                col.DataType = System.Type.GetType("System.String");
                col.ColumnName = "专业类别" + i.ToString();
                col.DefaultValue = 0;
                dtNew.Columns.Add(col);
            }
            /* 动态添加子项新增字段，用于排序 */
            col = new DataColumn();
            // Both point columns are decimal, which lets the caller sort them numerically. The
            // "0.00" strings assigned later are converted into decimals when they are stored.
            col.DataType = System.Type.GetType("System.Decimal");
            col.ColumnName = "ItemNewPoint";
            col.DefaultValue = 0;
            dtNew.Columns.Add(col);
            /* 动态添加组织结构新增字段，用于排序 */
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Decimal");
            col.ColumnName = "OrganNewPoint";
            col.DefaultValue = 0;
            dtNew.Columns.Add(col);
            //去除子项、组织结构重复的行
            string[] temp2 = { "ItemCode", "OrganCode" };
            // Each distinct ItemCode and OrganCode pair becomes exactly one output row.
            DataTable _ItemCodeDataTable = _outDataSource.DefaultView.ToTable(true, temp2);
            //行列转换，取出评委的分数
            DataTable dt_Chart = new DataTable();
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // Loads the standard statistics with an empty @ItemCode. After the distinct step
            // below, Conversion is read from this table for each item.
            dt_Chart = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Qm_Standard_Statistics", new SqlParameter[] { new SqlParameter("@ItemCode", SqlDbType.NVarChar, 36) { Value = "" } }, "RetDataSet").Tables[0];
            //行转列
            DataView dataView = new DataView(dt_Chart);
            dt_Chart = dataView.ToTable(true, GetColumnsByDataTable(dt_Chart));
            //满分
            DataTable dt_StandardQuery = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT * FROM Tb_Qm_TaskParameterSetting").Tables[0];   //按照设置参数查询
            decimal FullMarks = 0;
            if(dt_StandardQuery.Rows.Count>0)
            {
                FullMarks = Convert.ToDecimal(dt_StandardQuery.Rows[0]["FullMarks"]);
            }
            /* 行、列转置 */
            foreach (DataRow dr in _ItemCodeDataTable.Rows)   //只需循环子项和组织结构
            {
                // Columns the loop does not set keep their defaults, 0 for the category and point
                // columns.
                DataRow _drNew = dtNew.NewRow();
                int iNO = 0;
                // Walks the categories in the same order used to create the columns, so iNO lines
                // each score up with column 专业类别iNO. If several rows match, only the first row's
                // Point is used.
                foreach (DataRow dr2 in _goalDataSource.Rows)
                {
                    iNO = iNO + 1;
                    DataRow[] rows = _outDataSource.Select("ItemCode='" + dr["ItemCode"] + "'" + " and OrganCode='" + dr["OrganCode"] + "'" + " and Professional='" + dr2["Professional"] + "'");
                    if (rows.Length != 0)
                    {
                        _drNew["专业类别" + iNO.ToString()] = rows[0]["Point"];
                    }
                }
                /* 复制数据 */
                DataRow[] rows2 = _outDataSource.Select("ItemCode='" + dr["ItemCode"] + "'" + " and OrganCode='" + dr["OrganCode"] + "'");
                _drNew["ItemCode"] = rows2[0]["ItemCode"].ToString();
                _drNew["ItemName"] = rows2[0]["ItemName"].ToString();
                _drNew["OrganCode"] = rows2[0]["OrganCode"].ToString();
                _drNew["OrganName"] = rows2[0]["OrganName"].ToString();
                _drNew["ItemOrderPoint"] = rows2[0]["ItemOrderPoint"].ToString();
                _drNew["ItemPoint"] = rows2[0]["ItemPoint"].ToString();
                _drNew["OrganPoint"] = rows2[0]["OrganPoint"].ToString();
                _drNew["OrganNO"] = rows2[0]["OrganNO"].ToString();
                _drNew["ItemNO"] = rows2[0]["ItemNO"].ToString();
                // Matches ProjectCode to the item's trimmed ItemCode and uses the first match. An
                // item with no matching row makes the [0] index throw.
                var resultConversion = dt_Chart.Select("ProjectCode='" + dr["ItemCode"].ToString().Trim() + "'");
                /*计算出来的得分乘上各项目的转换值*/
                _drNew["ItemNewPoint"] = (Convert.ToDecimal(rows2[0]["ItemPoint"]) * Convert.ToDecimal(resultConversion[0]["Conversion"])).ToString("0.00");
                _drNew["OrganNewPoint"] = (Convert.ToDecimal(rows2[0]["OrganPoint"]) * Convert.ToDecimal(resultConversion[0]["Conversion"])).ToString("0.00");
                dtNew.Rows.Add(_drNew);
            }
            return dtNew;
        }

        /// <summary>
        /// 合成标准统计
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string hcbzStatistics(DataRow Row)
        {
            string resultObj = "";
            StringBuilder sqlWhere = new StringBuilder();
            if (Row.Table.Columns.Contains("ItemCode") && Row["ItemCode"].ToString().Trim() != "")
            {   //测评项目编号-查询时已经选择测评项目编号时
            }
            DataTable dt = new DataTable();
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] paras = {
                new SqlParameter("@ItemCode",SqlDbType.NVarChar,36)
            };
            paras[0].Value = sqlWhere.ToString();
            // Returns the per-organisation standard rows. Columns such as StandardOrganCount,
            // OrganPointCount, StandardCount, Point and Conversion must exist for the total rows
            // below.
            dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Qm_Standard_Statistics", paras, "RetDataSet").Tables[0];
            //行转列
            DataView dataView = new DataView(dt);
            dt = dataView.ToTable(true, GetColumnsByDataTable(dt));
            if (dt.Rows.Count > 0)
            {
                //满分
                DataTable dt_StandardQuery = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT * FROM Tb_Qm_TaskParameterSetting").Tables[0];   //按照设置参数查询
                decimal StandardPoint;
                StandardPoint = 0;
                if (dt_StandardQuery.Rows.Count > 0)
                {
                    // Uses the FullMarks value of the first parameter-setting row as the standard.
                    // If there is no such row the standard stays 0.
                    StandardPoint = Convert.ToDecimal(dt_StandardQuery.Rows[0]["FullMarks"]);
                }
                //合计行初始化
                DataRow row_Total = dt.NewRow();
                row_Total["OrganName"] = "合计";
                string OrganCode = "";
                // Count is taken before the loop, so total rows appended during the loop are never
                // visited.
                int Count = dt.Rows.Count;
                for (int i = 0; i < Count; i++)
                {
                    if (i == 0)
                    {
                        OrganCode = dt.Rows[i]["OrganCode"].ToString().Trim();
                    }
                    // When there is exactly one data row, one total row copies its organisation
                    // counts and gets its own Conversion.
                    if (dt.Rows.Count == 1)
                    {
                        row_Total["StandardCount"] = dt.Rows[i]["StandardOrganCount"].ToString().Trim();
                        row_Total["Point"] = dt.Rows[i]["OrganPointCount"].ToString().Trim();
                        // Conversion scales an over-limit total down to the standard. For example,
                        // a standard of 100 with OrganPointCount 125 gives 100/125 = "0.80". A
                        // total of 80, or of 0, gives 1.
                        if (Convert.ToDecimal(dt.Rows[i]["OrganPointCount"]) > 0 && Convert.ToDecimal(dt.Rows[i]["OrganPointCount"]) > StandardPoint)
                        {
                            row_Total["Conversion"] = (StandardPoint / Convert.ToDecimal(dt.Rows[i]["OrganPointCount"])).ToString("0.00");
                        }
                        else
                        {
                            row_Total["Conversion"] = 1;
                        }
                        dt.Rows.Add(row_Total);
                    }
                    else if (i == 0 || dt.Rows[i]["OrganCode"].ToString().Trim() != OrganCode)
                    {
                        //遇到不同组织结构时，插入一行合计行
                        if (i == 0 || dt.Rows[i]["OrganCode"].ToString().Trim().Substring(0, 2) != OrganCode.Substring(0, 2))
                        {
                            row_Total = dt.NewRow();
                            row_Total["OrganName"] = "合计";
                            row_Total["StandardCount"] = dt.Rows[i]["StandardOrganCount"].ToString().Trim();
                            row_Total["Point"] = dt.Rows[i]["OrganPointCount"].ToString().Trim();
                            if (Convert.ToDecimal(dt.Rows[i]["OrganPointCount"]) > 0 && Convert.ToDecimal(dt.Rows[i]["OrganPointCount"]) > StandardPoint)
                                row_Total["Conversion"] = (StandardPoint / Convert.ToDecimal(dt.Rows[i]["OrganPointCount"])).ToString("0.00");
                            else
                                row_Total["Conversion"] = 1;
                            dt.Rows.Add(row_Total);
                        }
                        // Updated on every full-code change, so the next prefix check compares
                        // against the last differing code.
                        OrganCode = dt.Rows[i]["OrganCode"].ToString().Trim();
                    }
                }
            }
            resultObj = JSONHelper.DataTableToEasyUiJson(dt);
            return resultObj;
        }

        /// <summary>
        /// 问题分布统计
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ProblemDistributionStatistics(DataRow Row)
        {
            string resultObj = "";
            StringBuilder sqlWhere = new StringBuilder();
            if (Row.Table.Columns.Contains("ItemCode") && Row["ItemCode"].ToString().Trim() != "")
            {   //子项编号-查询条件
                sqlWhere.Append(" AND ItemCode ='" + Row["ItemCode"].ToString().Trim().Replace("'", "''") + "'");  //查询已选择的子项
            }
            if (Row.Table.Columns.Contains("TaskLevelId") && Row["TaskLevelId"].ToString().Trim() != "")
            {   //任务大类编号-查询时已经选择任务大类时
                sqlWhere.Append(" AND TaskLevelId='" + Row["TaskLevelId"].ToString().Trim().Replace("'", "''") + "'");  //查询已选择的任务大类及其子项
            }
            if (Row.Table.Columns.Contains("yearsSearch") && Row["yearsSearch"].ToString().Trim() != "")
            {   //年度查询
                // Datename(YEAR, BeginDate) gives the year as text, which is compared with the
                // trimmed yearsSearch value.
                sqlWhere.Append(" AND Datename(YEAR,BeginDate) = '" + Row["yearsSearch"].ToString().Trim().Replace("'", "''") + "'");
            }
            
            DataTable dt = new DataTable();
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] paras = {
                new SqlParameter("@strWhere",SqlDbType.NVarChar,500)
            };
            // The assembled condition is passed as @strWhere, declared as NVarChar(500).
            paras[0].Value = sqlWhere.ToString();
            dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Qm_TaskAbarbeitung_ProblemDistribution_Statistics", paras, "RetDataSet").Tables[0];
            DataView dataView = new DataView(dt);
            dt = dataView.ToTable(true, GetColumnsByDataTable(dt));
            if (dt.Rows.Count > 0)
            {
                /* 定义合计行 */
                DataRow row_Total = dt.NewRow();
                row_Total["ProfessionalName"] = "合计";
                dt.Rows.Add(row_Total);
                //求每列的合计
                double Total = 0;
                int TotalColumnsCount = 1;
                // Columns 0 and 1 are not summed. Every column from index 2 onwards gets a total.
                for (int i = 2; i < dt.Columns.Count; i++)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        // The inner loop adds up every row before the last one, which is the total
                        // row, and then writes the sum into that last row. TotalColumnsCount
                        // starts at 1 and grows before each write, so it always equals i. For
                        // example, column 2 values of 3 and 5 put 8 into column 2 of the total
                        // row.
                        if (j == dt.Rows.Count - 1)
                        {
                            TotalColumnsCount = TotalColumnsCount + 1;     //总列
                            dt.Rows[j][TotalColumnsCount] = Total;
                            Total = 0;
                            break;
                        }
                        else
                        {
                            if (i < dt.Columns.Count)
                            {
                                // Each cell is parsed from its string form. A blank, DBNull or
                                // non-integer value makes Convert.ToInt32 throw.
                                Total = Total + Convert.ToInt32(dt.Rows[j][i].ToString());
                            }
                        }
                    }
                }
            }
            resultObj = JSONHelper.DataTableToEasyUiJson(dt);
            return resultObj;
        }

        /// <summary>
        /// 核查处罚统计
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string hccfStatistics(DataRow Row)
        {
            string resultObj = "";
            StringBuilder sqlWhere = new StringBuilder();
            if (Row.Table.Columns.Contains("ItemCode") && Row["ItemCode"].ToString().Trim() != "")
            {   //子项编号-查询条件
                sqlWhere.Append(" AND ItemCode ='" + Row["ItemCode"].ToString().Trim().Replace("'", "''") + "'");  //查询已选择的子项
            }
            if (Row.Table.Columns.Contains("TaskLevelId") && Row["TaskLevelId"].ToString().Trim() != "")
            {   //任务大类编号-查询时已经选择任务大类时
                // A comma-separated value becomes an IN list. For example, A,B gives " AND
                // TaskLevelId IN ('A','B')". The parts are not trimmed, so "A, B" keeps the
                // leading space in ' B'.
                if (Row["TaskLevelId"].ToString().Trim().IndexOf(",") > -1)
                {
                    string[] txt_Data = Row["TaskLevelId"].ToString().Trim().Split(',');
                    string sqlData = "";
                    for (int i = 0; i < txt_Data.Length; i++)
                    {
                        sqlData = sqlData + "'" + txt_Data[i].Replace("'", "''") + "',";
                    }
                    // Removes the trailing comma left by the loop.
                    sqlData = sqlData.Substring(0, sqlData.Length - 1);
                    sqlWhere.Append(" AND TaskLevelId IN (" + sqlData + ")");  //查询已选择的任务大类及其子项
                }
                else
                    sqlWhere.Append(" AND TaskLevelId IN ('" + Row["TaskLevelId"].ToString().Trim().Replace("'", "''") + "')");  //查询已选择的任务大类及其子项
            }
            if (Row.Table.Columns.Contains("txtReducePId") && Row["txtReducePId"].ToString().Trim() != "")
            {
                // ReducePId values are always split, even when there is no comma, and each part is
                // trimmed. For example, "3, 4" gives IN ('3','4').
                string[] txt_Data = Row["txtReducePId"].ToString().Trim().Split(',');
                string sqlData = "";
                for (int i = 0; i < txt_Data.Length; i++)
                {
                    sqlData = sqlData + "'" + txt_Data[i].Trim().Replace("'", "''") + "',";
                }
                sqlData = sqlData.Substring(0, sqlData.Length - 1);
                sqlWhere.Append(" AND ReducePId IN (" + sqlData + ")");
            }
            if (Row.Table.Columns.Contains("Professional") && Row["Professional"].ToString().Trim() != "")
            {   //专业类别-参数个数不定,用逗号间隔
                // Professional follows the same rule as TaskLevelId: a list when the value
                // contains a comma, otherwise a one-value IN.
                if (Row["Professional"].ToString().Trim().IndexOf(",") > -1)
                {
                    string[] txt_Data = Row["Professional"].ToString().Trim().Split(',');
                    string sqlData = "";
                    for (int i = 0; i < txt_Data.Length; i++)
                    {
                        sqlData = sqlData + "'" + txt_Data[i].Replace("'", "''") + "',";
                    }
                    sqlData = sqlData.Substring(0, sqlData.Length - 1);
                    sqlWhere.Append(" AND Professional IN (" + sqlData + ")");
                }
                else
                    sqlWhere.Append(" AND Professional IN ('" + Row["Professional"].ToString().Trim().Replace("'", "''") + "')");
            }
            if (Row.Table.Columns.Contains("TypeName") && Row["TypeName"].ToString().Trim() != "")
            {
                // TypeName values filter the Type column, using the same comma rule.
                if (Row["TypeName"].ToString().Trim().IndexOf(",") > -1)
                {
                    string[] txt_Data = Row["TypeName"].ToString().Trim().Split(',');
                    string sqlData = "";
                    for (int i = 0; i < txt_Data.Length; i++)
                    {
                        sqlData = sqlData + "'" + txt_Data[i].Replace("'", "''") + "',";
                    }
                    sqlData = sqlData.Substring(0, sqlData.Length - 1);
                    sqlWhere.Append(" AND [TYPE]  IN (" + sqlData + ")");
                }
                else
                    sqlWhere.Append(" AND Type IN ('" + Row["TypeName"].ToString().Trim().Replace("'", "''") + "')");
            }
            if (Row.Table.Columns.Contains("TimeStart") && Row["TimeStart"].ToString().Trim() != "")
            {
                // TimeStart and TimeEnd both bound BeginDate, and both bounds are inclusive.
                sqlWhere.Append(" AND BeginDate >= '" + Row["TimeStart"].ToString().Trim().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("TimeEnd") && Row["TimeEnd"].ToString().Trim() != "")
            {
                sqlWhere.Append(" AND BeginDate <= '" + Row["TimeEnd"].ToString().Trim().Replace("'", "''") + "'");
            }
            
            DataTable dt = new DataTable();
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] paras = {
                new SqlParameter("@strWhere",SqlDbType.NVarChar,3000)
            };
            // The condition is passed as @strWhere, declared as NVarChar(3000).
            paras[0].Value = sqlWhere.ToString();
            dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Qm_InspectPunish", paras, "RetDataSet").Tables[0];
            DataView dataView = new DataView(dt);
            dt = dataView.ToTable(true, GetColumnsByDataTable(dt));
            // newdt shares dt's columns but starts empty. Data rows are copied into it in order,
            // with subtotal and total rows mixed in.
            DataTable newdt = dt.Clone();
            newdt.Clear();
            if (dt.Rows.Count > 0)
            {
                DataRow row_Total = dt.NewRow();
                decimal TotalPointToFore = 0;
                decimal ItemCodePoint = 0;
                string ItemCode = "";
                // Before each row after the first, cishu equals newdt.Rows.Count. This lets
                // ReducePoint be written by index into the subtotal row that was just added.
                int cishu = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (i == 0)
                    {
                        newdt.Rows.Add(dt.Rows[i].ItemArray);
                        ItemCode = dt.Rows[i]["ItemCode"].ToString();
                    }
                    else
                    {
                        // A change of ItemCode closes the previous group. Its subtotal row is
                        // named after the previous dt row's ItemName followed by "-小计".
                        if (ItemCode != dt.Rows[i]["ItemCode"].ToString().Trim())
                        {
                            row_Total = newdt.NewRow();
                            row_Total["ItemName"] = dt.Rows[i - 1]["ItemName"] + "-" + "小计";   //i - 1,减去1代表上一行的行数
                            newdt.Rows.Add(row_Total);    //插入新行
                            newdt.Rows[cishu]["ReducePoint"] = ItemCodePoint;
                            cishu++;
                            ItemCodePoint = 0;
                            ItemCode = dt.Rows[i]["ItemCode"].ToString();
                        }
                        newdt.Rows.Add(dt.Rows[i].ItemArray);
                    }
                    // Both sums include the current row after any subtotal has been written, so
                    // the new group starts from this row's points. A DBNull ReducePoint makes
                    // Convert.ToDecimal throw.
                    ItemCodePoint = ItemCodePoint + Convert.ToDecimal(dt.Rows[i]["ReducePoint"]);
                    TotalPointToFore = TotalPointToFore + Convert.ToDecimal(dt.Rows[i]["ReducePoint"]);
                    // The last row closes the final group and then appends the grand total. For
                    // example, A 5, A 3, B 2 produces: A 5, A 3, A-小计 8, B 2, B-小计 2, 合计 10. A
                    // single row X 4 produces: X 4, X-小计 4, 合计 4.
                    if (i == dt.Rows.Count - 1)
                    {
                        row_Total = newdt.NewRow();
                        row_Total["ItemName"] = newdt.Rows[cishu]["ItemName"] + "-" + "小计";
                        newdt.Rows.Add(row_Total);
                        newdt.Rows[cishu + 1]["ReducePoint"] = ItemCodePoint;
                        cishu++;
                        row_Total = newdt.NewRow();
                        row_Total["ItemName"] = "合计";
                        newdt.Rows.Add(row_Total);
                        newdt.Rows[cishu + 1]["ReducePoint"] = TotalPointToFore;
                        TotalPointToFore = 0;
                    }
                    else
                    {
                        cishu++;
                    }
                }
            }
            // With no rows, the grid is serialized from the empty clone.
            resultObj = JSONHelper.DataTableToEasyUiJson(newdt);
            return resultObj;
        }

        #endregion

        /// <summary>
        /// 获取数据列名
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string[] GetColumnsByDataTable(DataTable dt)
        {
            // Returns every column name in table order, or null when the table has no columns. The
            // callers pass this array to ToTable(true, ...) to drop duplicate rows.
            string[] columns = null;
            if (dt.Columns.Count > 0)
            {
                int len = 0;
                len = dt.Columns.Count;
                columns = new string[len];
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    columns[i] = dt.Columns[i].ColumnName;
                }
            }
            return columns;
        }

        /// <summary>
        /// 获取数据列名(主要用于子项扣分统计页面)
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string[] GetColumnsByDataTable2(DataTable dt)
        {
            string[] columns = null;
            if (dt.Columns.Count > 0)
            {
                int len = 0;
                // Leaves out the last four columns. For example, ten columns give the first six
                // names and exactly four give an empty array. With one to three columns the length
                // is negative and the array creation throws.
                len = dt.Columns.Count-4;
                columns = new string[len];
                for (int i = 0; i < dt.Columns.Count-4; i++)
                {
                    columns[i] = dt.Columns[i].ColumnName;
                }
            }
            return columns;
        }

        #region 各个表 Bll、Model 实例化

        #region 基础数据
        /// <summary>
        /// Supplies LoginSQLConnStr, which each statistics method copies into DbHelperSQL before it
        /// queries.
        /// </summary>
        BasePage Bp = new BasePage();
        //社区
        ELBELIA.BLL.HSPR.Bll_Tb_HSPR_Community B_Community = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_Community();
        ELBELIA.Model.HSPR.Tb_HSPR_Community M_Community = new ELBELIA.Model.HSPR.Tb_HSPR_Community();
        // 数据字典
        ELBELIA.BLL.Qm.Bll_Tb_QM_Dictionary B_Dictionary = new ELBELIA.BLL.Qm.Bll_Tb_QM_Dictionary();
        ELBELIA.Model.Qm.Tb_QM_Dictionary M_Dictionary = new ELBELIA.Model.Qm.Tb_QM_Dictionary();
        ///* 问题类别 */
        ELBELIA.BLL.Qm.Bll_Tb_Qm_Problem B_Problem = new ELBELIA.BLL.Qm.Bll_Tb_Qm_Problem();
        ELBELIA.Model.Qm.Tb_Qm_Problem M_Problem = new ELBELIA.Model.Qm.Tb_Qm_Problem();
        ///* 对象类型 */
        ELBELIA.BLL.Qm.Bll_Tb_Qm_Object B_Object = new ELBELIA.BLL.Qm.Bll_Tb_Qm_Object();
        ELBELIA.Model.Qm.Tb_Qm_Object M_Object = new ELBELIA.Model.Qm.Tb_Qm_Object();
        ///* 问题类别 */
        ELBELIA.BLL.Qm.Bll_Tb_Qm_ObjectDetail B_ObjectDetail = new ELBELIA.BLL.Qm.Bll_Tb_Qm_ObjectDetail();
        ELBELIA.Model.Qm.Tb_Qm_ObjectDetail M_ObjectDetail = new ELBELIA.Model.Qm.Tb_Qm_ObjectDetail();
        ///* 分 */
        ELBELIA.BLL.Qm.Bll_Tb_Qm_Point B_Point = new ELBELIA.BLL.Qm.Bll_Tb_Qm_Point();
        ELBELIA.Model.Qm.Tb_Qm_Point M_Point = new ELBELIA.Model.Qm.Tb_Qm_Point();
        ///* 分对象*/
        ELBELIA.BLL.Qm.Bll_Tb_Qm_PointObject B_PointObject = new ELBELIA.BLL.Qm.Bll_Tb_Qm_PointObject();
        ELBELIA.Model.Qm.Tb_Qm_PointObject M_PointObject = new ELBELIA.Model.Qm.Tb_Qm_PointObject();
        ///* 事件类型 */
        ELBELIA.BLL.Qm.Bll_Tb_Qm_ItemType B_ItemType = new ELBELIA.BLL.Qm.Bll_Tb_Qm_ItemType();
        ELBELIA.Model.Qm.Tb_Qm_ItemType M_ItemType = new ELBELIA.Model.Qm.Tb_Qm_ItemType();
        #endregion
        #region 业务
        ///* 任务表 */
        ELBELIA.BLL.Qm.Bll_Tb_Qm_Task B_Task = new ELBELIA.BLL.Qm.Bll_Tb_Qm_Task();
        ELBELIA.Model.Qm.Tb_Qm_Task M_Task = new ELBELIA.Model.Qm.Tb_Qm_Task();
        ///* 任务测评项分配 */
        ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskPoint B_TaskPoint = new ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskPoint();
        ELBELIA.Model.Qm.Tb_Qm_TaskPoint M_TaskPoint = new ELBELIA.Model.Qm.Tb_Qm_TaskPoint();
        ///*任务完成情况*/
        ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskDone B_TaskDone = new ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskDone();
        ELBELIA.Model.Qm.Tb_Qm_TaskDone M_TaskDone = new ELBELIA.Model.Qm.Tb_Qm_TaskDone();
        ///* 任务完成情况 */
        ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskAbarbeitung B_TaskAbarbeitung = new ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskAbarbeitung();
        ELBELIA.Model.Qm.Tb_Qm_TaskAbarbeitung M_TaskAbarbeitung = new ELBELIA.Model.Qm.Tb_Qm_TaskAbarbeitung();
        ///* 任务分参数设置 */
        ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskParameterSetting B_TaskParameterSetting = new ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskParameterSetting();
        ELBELIA.Model.Qm.Tb_Qm_TaskParameterSetting M_TaskParameterSetting = new ELBELIA.Model.Qm.Tb_Qm_TaskParameterSetting();
        ///* 上传任务文件*/
        ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskFiles B_TaskFiles = new ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskFiles();
        ELBELIA.Model.Qm.Tb_Qm_TaskFiles M_TaskFiles = new ELBELIA.Model.Qm.Tb_Qm_TaskFiles();

        ///* 任务类别表 */
        ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskLevel B_TaskLevel = new ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskLevel();
        ELBELIA.Model.Qm.Tb_Qm_TaskLevel M_TaskLevel = new ELBELIA.Model.Qm.Tb_Qm_TaskLevel();

        ///* 基础标准表 */
        ELBELIA.BLL.Qm.Bll_Tb_Qm_Standard B_Standard = new ELBELIA.BLL.Qm.Bll_Tb_Qm_Standard();
        ELBELIA.Model.Qm.Tb_Qm_Standard M_Standard = new ELBELIA.Model.Qm.Tb_Qm_Standard();
        ///* 基础标准明细表 */
        ELBELIA.BLL.Qm.Bll_Tb_Qm_StandardDetail B_StandardDetail = new ELBELIA.BLL.Qm.Bll_Tb_Qm_StandardDetail();
        ELBELIA.Model.Qm.Tb_Qm_StandardDetail M_StandardDetail = new ELBELIA.Model.Qm.Tb_Qm_StandardDetail();
        #endregion
        /// <summary>
        /// This is a second instance of the same dictionary BLL type as B_Dictionary. Like every
        /// field here, it is created each time a CsQuality object is constructed.
        /// </summary>
        ELBELIA.BLL.Qm.Bll_Tb_QM_Dictionary Bll_Dictionary = new ELBELIA.BLL.Qm.Bll_Tb_QM_Dictionary();
        ELBELIA.Model.Qm.Tb_QM_Dictionary Mll_Dictionary = new ELBELIA.Model.Qm.Tb_QM_Dictionary();
        #endregion

    }
}
