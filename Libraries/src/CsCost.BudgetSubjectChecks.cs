/*
 * Checks whether amounts recorded against cost subjects stay within the budget plan, and serves
 * contract equipment, linked-contract and attachment lists plus a department tree as JSON. The
 * budget checks read one control-model row whose PeriodState chooses a monthly, year-to-date or
 * full-year window. They turn that window into SQL that reads or sums the plan's month columns
 * (through GetMonth for the cumulative modes) and compare the result with ActualPayment totals
 * from View_CM_PayDetailUnitSubMoney_Filter, which the CheckCostSubject...Batch helpers fetch.
 * Results return as strings: error text where empty means nothing failed, or a number. Budget
 * queries use Dapper on a new SqlConnection created in each method.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using Newtonsoft.Json.Linq;
using ELBELIA.Common;
using Newtonsoft.Json;
using Dapper;
using DapperExtensions;
using System.Linq;
using ELBELIA.BLL.Cost;
using ELBELIA.Model.Cost;
using ELBELIA.Model.Budget;

namespace Libraries
{
    /// <summary>
    /// 成本管理公共方法
    /// </summary>
    public partial class CsCost : PubInfo
    {
        #region 预算相关

        #region 检测科目合同金额是否超出预算金额

        /// <summary>
        /// 检测科目合同金额是否超出预算金额
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string CheckBudgetSubjectMoneyBatch(DataRow Row)
        {
            // Checks each row of the JSON array in Row["selected"] against the budget of its
            // cost-subject group and returns the collected error text; an empty string means no
            // row exceeded its budget or nothing was checked. This connection serves the control
            // model, the stored procedure and one budget query per row. The recorded amounts come
            // from helper methods that create their own connections.
            IDbConnection conn = new SqlConnection(this.Bp.LoginSQLConnStr);

            string strError = "";

            DataTable data = new DataTable();
            // Without a non-empty "selected" column the table stays empty, so the loop below never
            // runs and the method returns an empty string.
            if (Row.Table.Columns.Contains("selected") && Row["selected"].ToString() != "")
            {
                data = JsonConvert.DeserializeObject<DataTable>(Row["selected"].ToString());
            }

            string sql = "SELECT * FROM dbo.Tb_Budget_ControlModel";
            // Dapper's SingleOrDefault throws when Tb_Budget_ControlModel holds more than one row,
            // so the table is expected to hold a single settings row whose PeriodState and
            // ProjectState drive the rest of the method.
            var controlModel = conn.Query<ELBELIA.Model.Budget.Tb_Budget_ControlModel>(sql).SingleOrDefault();


            // PeriodState picks the comparison window below: 1 compares one month, 2 compares
            // January through the pay month, and 3 compares the whole year. Any other value leaves
            // the SQL text empty.
            var periodState = controlModel.PeriodState.ToString();//时间处理方式
            // ProjectState is matched as text against the LevelCode column, so it selects the
            // subject level whose CsIds form the budget lookup.
            var projectState = controlModel.ProjectState.ToString();//科目处理方式

            //获取成本管理账簿中最小且等于当前科目的级次
            var proc = "Proc_Tb_CM_CostSubjectParentId";
            var p = new DynamicParameters();
            // An empty @tempCsId is passed, and the result set read below is expected to carry
            // LevelCode and CsId columns.
            p.Add("@tempCsId", "");
            using (var reader = conn.ExecuteReader(proc, p, commandType: CommandType.StoredProcedure))
            {
                // The reader is turned into a DataSet and disposed before the per-row queries run
                // more commands on the same connection, which an open reader would block on a
                // connection without multiple active result sets.
                var dataSet = reader.ToDataSet();
                reader.Dispose();

                var CsIdTable = dataSet.Tables[0];

                // LevelCode is compared as a quoted string inside the filter expression, so
                // ProjectState must match the stored text exactly.
                var foundRows = CsIdTable.Select("LevelCode = '" + projectState + "'");

                var CsIdList = "";

                //根据成本科目表中，科目级次对应查找
                if (foundRows.Count() < 1)
                {
                    // ProjectState is parsed as an integer only on this fallback path, and a
                    // non-numeric value throws FormatException here.
                    int tempLevelCode = Convert.ToInt32(projectState);

                    // The loop starts at the level already tried above, so that level is queried
                    // once more before the step down.
                    for (int i = tempLevelCode; i >= 0; i--)
                    {
                        foundRows = CsIdTable.Select("LevelCode = '" + i + "'");
                        if (foundRows.Count() != 0)
                            break;
                    }
                }


                // Builds a comma-joined list of the matching CsIds. Example: rows A and B give
                // "A,B,", which becomes "A,B" once the trailing comma is cut off.
                for (int i = 0; i < foundRows.Count(); i++)
                {
                    CsIdList = CsIdList + foundRows[i]["CsId"].ToString() + ",";
                }

                // The guard keeps Substring from running on an empty list, where a length of -1
                // would throw.
                if (!string.IsNullOrEmpty(CsIdList))
                {
                    CsIdList = CsIdList.Substring(0, CsIdList.Length - 1);
                }

                // Each selected row is checked on its own, and error lines from all rows are
                // concatenated.
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    string cost_sql = "";

                    string year = ""; string month = "";
                    // PayMonth is accepted as year and month joined by '-' or '/'. A '-' value is
                    // used as written, so its month keeps whatever padding it came with.
                    string[] PayMonth = data.Rows[i]["PayMonth"].ToString().Split('-');
                    // Only the '/' form is padded: year/3 yields month "03". A value with neither
                    // separator leaves one part, and reading the month then throws
                    // IndexOutOfRangeException.
                    if (PayMonth.Length == 1)
                    {
                        PayMonth = null;
                        PayMonth = data.Rows[i]["PayMonth"].ToString().Split('/');
                        if (Convert.ToInt32(PayMonth[1]) < 10)
                            PayMonth[1] = "0" + PayMonth[1];
                    }
                    year = PayMonth[0]; month = PayMonth[1];

                    // Monthly mode reads the one plan column that AppGlobal.GetMonthStr picks for
                    // the pay month.
                    if (periodState == "1")
                    {
                        cost_sql = "SELECT C." + AppGlobal.GetMonthStr(month) + " AS BudgetPayMoney from Tb_Budget_Plan A \r\n                            LEFT OUTER JOIN Tb_Budget_PlanDetailTemp C ON A.PlanID = C.PlanID\r\n                            WHERE ISNULL(A.IsDelete,0) = 0";

                        // CHARINDEX tests membership in the comma list by wrapping both sides in
                        // commas. With @CsIdList "A,B" the search text is ",A,B,", BudgetProgram B
                        // matches as ",B,", and a program AB does not match. The plan must also
                        // belong to the row's company through BudgetCompany, fall in the pay-month
                        // year and not be deleted.
                        cost_sql = cost_sql + " AND A.BudgetCompany = @CostId  AND CHARINDEX(','+C.BudgetProgram+',',','+@CsIdList+',')>0 AND A.BudgetYear = @Year ";
                    }
                    if (periodState == "2")
                    {
                        // The month is parsed to an int for GetMonth(int). A month that does not
                        // parse leaves m at 0, for which GetMonth returns an empty string.
                        var m = 0;
                        try { m = Convert.ToInt32(month); }
                        catch { }

                        // Year-to-date mode sums the plan columns from January through the pay
                        // month. Example: month 3 gives C.January+C.February+C.March.
                        cost_sql = "select " + GetMonth(m) + "  AS BudgetPayMoney from Tb_Budget_Plan A \r\n                    LEFT OUTER JOIN Tb_Budget_PlanDetailTemp C ON A.PlanID = C.PlanID\r\n                    WHERE ISNULL(A.IsDelete,0) = 0";
                        cost_sql = cost_sql + " AND A.BudgetCompany = @CostId  AND CHARINDEX(','+C.BudgetProgram+',',','+@CsIdList+',')>0 AND A.BudgetYear = @Year ";
                    }

                    if (periodState == "3")
                    {
                        // Full-year mode always sums all twelve month columns, whatever the pay
                        // month.
                        cost_sql = "select " + GetMonth("12") + " AS BudgetPayMoney from Tb_Budget_Plan A \r\n                    LEFT OUTER JOIN Tb_Budget_PlanDetailTemp C ON A.PlanID = C.PlanID\r\n                    WHERE ISNULL(A.IsDelete,0) = 0";
                        cost_sql = cost_sql + " AND A.BudgetCompany = @CostId  AND CHARINDEX(','+C.BudgetProgram+',',','+@CsIdList+',')>0 AND A.BudgetYear = @Year ";
                    }

                    // CsIdList is passed as one string parameter and is split by the CHARINDEX
                    // test in SQL, not by the client.
                    using (var cReader = conn.ExecuteReader(cost_sql, new { CostId = data.Rows[i]["CostId"].ToString(), CsIdList, Year = year }))
                    {
                        DataSet cds = cReader.ToDataSet();
                        DataTable ds = cds.Tables[0];
                        cReader.Close();

                        // The budget check runs only when exactly one plan row comes back with a
                        // non-null amount; a NULL in any summed month column also makes the amount
                        // NULL. No row, several rows or a NULL amount add no error for this
                        // subject.
                        if (ds.Rows.Count == 1 && ds.Rows[0]["BudgetPayMoney"] != null && ds.Rows[0]["BudgetPayMoney"] != DBNull.Value)
                        {
                            // The remaining budget is BudgetPayMoney minus the amount already
                            // recorded for the subject and period, and the row fails when its new
                            // amount exceeds that remainder. Example: a budget of 1000, 700
                            // recorded and a new amount of 400 give 300 < 400 and an error line,
                            // while a new amount of 300 passes.
                            decimal BudgetPayMoney = Convert.ToDecimal(ds.Rows[0]["BudgetPayMoney"]);

                            decimal CheckMoney = 0;

                            // The caller's biaoshi value picks which helper supplies the recorded
                            // amount and which column of the selected row is tested: 0 PayMoney, 1
                            // DeclareMoney, 2 AgreeMoney, 3 ActualPayment. Any value outside 0 to
                            // 3 checks nothing.
                            if (Row["biaoshi"].ToString() == "0")
                            {
                                // The helper returns its sum as a string, which is parsed back to
                                // decimal here. The original PayMonth text is passed on, so the
                                // helper does its own normalisation.
                                CheckMoney = Convert.ToDecimal(CheckCostSubjectMoneyBatch(data.Rows[i]["CostId"].ToString(), data.Rows[i]["CsId"].ToString(), data.Rows[i]["PayMonth"].ToString(), periodState, year));
                                // When the column is missing, the new amount counts as 0, so the
                                // row fails only if the recorded amount already exceeds the
                                // budget.
                                if (BudgetPayMoney - CheckMoney < Convert.ToDecimal(data.Rows[i].Table.Columns.Contains("PayMoney") ? data.Rows[i]["PayMoney"] : 0))
                                {
                                    strError += data.Rows[i]["SubjectName"].ToString() + "科目合同金额超出预算金额\n";
                                }
                            }
                            if (Row["biaoshi"].ToString() == "1")
                            {
                                CheckMoney = Convert.ToDecimal(CheckCostSubjectDeclareMoneyBatch(data.Rows[i]["CostId"].ToString(), data.Rows[i]["CsId"].ToString(), data.Rows[i]["PayMonth"].ToString(), periodState, year));
                                if (BudgetPayMoney - CheckMoney < Convert.ToDecimal(data.Rows[i].Table.Columns.Contains("DeclareMoney") ? data.Rows[i]["DeclareMoney"] : 0))
                                {
                                    strError += data.Rows[i]["SubjectName"].ToString() + "科目计划申报金额超出预算金额\n";
                                }
                            }
                            if (Row["biaoshi"].ToString() == "2")
                            {
                                CheckMoney = Convert.ToDecimal(CheckCostSubjectAgreeMoneyBatch(data.Rows[i]["CostId"].ToString(), data.Rows[i]["CsId"].ToString(), data.Rows[i]["PayMonth"].ToString(), periodState, year));
                                if (BudgetPayMoney - CheckMoney < Convert.ToDecimal(data.Rows[i].Table.Columns.Contains("AgreeMoney") ? data.Rows[i]["AgreeMoney"] : 0))
                                {
                                    strError += data.Rows[i]["SubjectName"].ToString() + "科目计划审批金额超出预算金额\n";
                                }
                            }
                            if (Row["biaoshi"].ToString() == "3")
                            {
                                CheckMoney = Convert.ToDecimal(CheckCostSubjectActualPaymentBatch(data.Rows[i]["CostId"].ToString(), data.Rows[i]["CsId"].ToString(), data.Rows[i]["PayMonth"].ToString(), periodState, year));
                                if (BudgetPayMoney - CheckMoney < Convert.ToDecimal(data.Rows[i].Table.Columns.Contains("ActualPayment") ? data.Rows[i]["ActualPayment"] : 0))
                                {
                                    strError += data.Rows[i]["SubjectName"].ToString() + "科目请付金额超出预算金额\n";
                                }
                            }
                        }
                    }
                }

            }

            return strError;
        }
        #endregion

        #region 检测科目合同金额是否超出预算金额

        /// <summary>
        /// 检测科目合同金额是否超出预算金额
        /// </summary>
        /// <param name="CostId"></param>
        /// <param name="CsId"></param>
        /// <param name="PayMonth"></param>
        /// <returns></returns>
        public string CheckCostSubjectMoneyBatch(string CostId, string CsId, string PayMonth, string PeriodState, string Year)
        {
            // Sums ActualPayment from View_CM_PayDetailUnitSubMoney_Filter for one company and
            // subject within the window chosen by PeriodState. It returns the sum as text, or "0"
            // when no payment row matches.
            string time_str = "";
            // A '/' value is rewritten to year-month with a two-digit month, so year/3 becomes
            // year-03. A '-' value splits into one part here and is left unchanged.
            string[] arrMonth = PayMonth.Split('/');
            if (arrMonth.Length == 2)
                PayMonth = arrMonth[0] + "-" + arrMonth[1].PadLeft(2, '0');
            if (PeriodState == "1")
                time_str = " AND CONVERT(VARCHAR(7),AddTime) = @PayMonth ";
            if (PeriodState == "2")
                time_str = " AND CONVERT(VARCHAR(100),addtime,23) BETWEEN CONVERT(VARCHAR(100),@Year + '-01-01',23) AND CONVERT(VARCHAR(100),DATEADD(mm,1,CONVERT(DATETIME,@PayMonth + '-01'))-1,23)";
            if (PeriodState == "3")
                time_str = " AND AddTime like '%' + @Year + '%' ";

            IDbConnection conn = new SqlConnection(this.Bp.LoginSQLConnStr);

            // Grouping by CostId and CsId after filtering on both gives at most one row, so only
            // the first row is read.
            string loginSql = "SELECT CostId,CsId,SUM(ActualPayment) AS ActualPayment FROM View_CM_PayDetailUnitSubMoney_Filter \r\n                           WHERE CostId=@CostId  AND CsId=@CsId " + time_str + " GROUP BY CostId,CsId";

            // All four values are offered as parameters, but the query text refers only to CostId,
            // CsId and whichever of PayMonth or Year its time filter uses.
            DataTable hdata = conn.ExecuteReader(loginSql, new { CostId, CsId, PayMonth, Year }).ToDataSet().Tables[0];
            
            if (hdata.Rows.Count > 0)
            {
                // A NULL sum in the grouped row becomes an empty string here.
                return hdata.Rows[0]["ActualPayment"].ToString();
            }
            else
            {
                return "0";
            }
        }
        #endregion


        #region 检测科目合同申报是否超出预算金额

        /// <summary>
        /// 检测科目合同申报是否超出预算金额
        /// </summary>
        /// <param name="CostId"></param>
        /// <param name="CsId"></param>
        /// <param name="PayMonth"></param>
        /// <returns></returns>
        public string CheckCostSubjectDeclareMoneyBatch(string CostId, string CsId, string PayMonth, string PeriodState, string Year)
        {
            // Supplies the recorded amount for the declare-money check in
            // CheckBudgetSubjectMoneyBatch. It sums ActualPayment from the same view, with the
            // same PayMonth normalisation and time filters as CheckCostSubjectMoneyBatch, and
            // returns "0" when nothing matches.
            string time_str = "";
            string[] arrMonth = PayMonth.Split('/');
            if (arrMonth.Length == 2)
                PayMonth = arrMonth[0] + "-" + arrMonth[1].PadLeft(2, '0');
            if (PeriodState == "1")
                time_str = " AND CONVERT(VARCHAR(7),AddTime) = @PayMonth ";
            if (PeriodState == "2")
                time_str = " AND CONVERT(VARCHAR(100),addtime,23) BETWEEN CONVERT(VARCHAR(100),@Year + '-01-01',23) AND CONVERT(VARCHAR(100),DATEADD(mm,1,CONVERT(DATETIME,@PayMonth + '-01'))-1,23)";
            if (PeriodState == "3")
                time_str = " AND AddTime like '%' + @Year + '%' ";

            IDbConnection conn = new SqlConnection(this.Bp.LoginSQLConnStr);

            string loginSql = "SELECT CostId,CsId,SUM(ActualPayment) AS ActualPayment FROM View_CM_PayDetailUnitSubMoney_Filter \r\n                           WHERE CostId=@CostId  AND CsId=@CsId " + time_str + " GROUP BY CostId,CsId";

            DataTable hdata = conn.ExecuteReader(loginSql, new { CostId, CsId, PayMonth, Year }).ToDataSet().Tables[0];

            if (hdata.Rows.Count > 0)
            {
                return hdata.Rows[0]["ActualPayment"].ToString();
            }
            else
            {
                return "0";
            }
        }
        #endregion


        #region 检测科目合同批复是否超出预算金额

        /// <summary>
        /// 检测科目合同批复是否超出预算金额
        /// </summary>
        /// <param name="CostId"></param>
        /// <param name="CsId"></param>
        /// <param name="PayMonth"></param>
        /// <returns></returns>
        public string CheckCostSubjectAgreeMoneyBatch(string CostId, string CsId, string PayMonth, string PeriodState, string Year)
        {
            // Supplies the recorded amount for the approved-money check. It uses the same view,
            // ActualPayment sum, PayMonth normalisation and PeriodState filters as the other
            // helpers, and returns "0" when no row matches.
            string time_str = "";
            string[] arrMonth = PayMonth.Split('/');
            if (arrMonth.Length == 2)
                PayMonth = arrMonth[0] + "-" + arrMonth[1].PadLeft(2, '0');
            if (PeriodState == "1")
                time_str = " AND CONVERT(VARCHAR(7),AddTime) = @PayMonth ";
            if (PeriodState == "2")
                time_str = " AND CONVERT(VARCHAR(100),addtime,23) BETWEEN CONVERT(VARCHAR(100),@Year + '-01-01',23) AND CONVERT(VARCHAR(100),DATEADD(mm,1,CONVERT(DATETIME,@PayMonth + '-01'))-1,23)";
            if (PeriodState == "3")
                time_str = " AND AddTime like '%' + @Year + '%' ";

            IDbConnection conn = new SqlConnection(this.Bp.LoginSQLConnStr);

            string loginSql = "SELECT  CostId,CsId,SUM(ActualPayment) AS ActualPayment  FROM View_CM_PayDetailUnitSubMoney_Filter \r\n                           WHERE CostId=@CostId  AND CsId=@CsId " + time_str + " GROUP BY CostId,CsId";

            DataTable hdata = conn.ExecuteReader(loginSql, new { CostId, CsId, PayMonth, Year }).ToDataSet().Tables[0];

            if (hdata.Rows.Count > 0)
            {
                return hdata.Rows[0]["ActualPayment"].ToString();
            }
            else
            {
                return "0";
            }
        }
        #endregion


        #region 检测科目实付是否超出预算金额

        /// <summary>
        /// 检测科目实付是否超出预算金额
        /// </summary>
        /// <param name="CostId"></param>
        /// <param name="CsId"></param>
        /// <param name="PayMonth"></param>
        /// <returns></returns>
        public string CheckCostSubjectActualPaymentBatch(string CostId, string CsId, string PayMonth, string PeriodState, string Year)
        {
            // Supplies the recorded amount for the ActualPayment check with the same view and time
            // filters. It normalises PayMonth the way CheckBudgetSubjectMoneyBatch does rather
            // than with PadLeft.
            string time_str = "";
            string year = ""; string month = "";
            // A '-' value is split as written. Only a '/' value gets a month below 10 padded, so
            // year/3 becomes year-03 while year-3 stays year-3. The parts are then rejoined with
            // '-' for @PayMonth.
            string[] arrMonth = PayMonth.Split('-');
            if (arrMonth.Length == 1)
            {
                arrMonth = null;
                arrMonth = PayMonth.Split('/');
                if (Convert.ToInt32(arrMonth[1]) < 10)
                    arrMonth[1] = "0" + arrMonth[1];
            }
            year = arrMonth[0]; month = arrMonth[1];
            PayMonth = year + "-" + month;

            if (PeriodState == "1")
                time_str = " AND CONVERT(VARCHAR(7),AddTime) = @PayMonth ";
            if (PeriodState == "2")
                time_str = " AND CONVERT(VARCHAR(100),addtime,23) BETWEEN CONVERT(VARCHAR(100),@Year + '-01-01',23) AND CONVERT(VARCHAR(100),DATEADD(mm,1,CONVERT(DATETIME,@PayMonth + '-01'))-1,23)";
            if (PeriodState == "3")
                time_str = " AND AddTime like '%' + @Year + '%' ";

            IDbConnection conn = new SqlConnection(this.Bp.LoginSQLConnStr);

            string loginSql = "SELECT CostId,CsId,SUM(ActualPayment) AS ActualPayment FROM View_CM_PayDetailUnitSubMoney_Filter \r\n                           WHERE CostId=@CostId  AND CsId=@CsId " + time_str + " GROUP BY CostId,CsId";

            DataTable hdata = conn.ExecuteReader(loginSql, new { CostId, CsId, PayMonth, Year }).ToDataSet().Tables[0];

            if (hdata.Rows.Count > 0)
            {
                return hdata.Rows[0]["ActualPayment"].ToString();
            }
            else
            {
                return "0";
            }
        }
        #endregion


        #region 校验请付款金额是否超出限额
        /// <summary>
        /// 校验请付款金额是否超出限额
        /// </summary>
        /// <param name="Row"></param>
        public string CheckActualPayment(DataRow Row)
        {
            // Leaves the whole payment-limit check to the stored procedure
            // Proc_CM_CheckActualPayment and returns whatever text it writes to its @Error output.
            var strError = "";

            //转换json-》datatable
            DataTable data = new DataTable();
            // The JSON in "selected" must carry PcId, PlanName and ActualPayment columns, because
            // ToTable below throws when a named column is missing. That includes the case where
            // "selected" is absent and the table has no columns.
            if (Row.Table.Columns.Contains("selected") && Row["selected"].ToString() != "") {
                data = JSONHelper.JsonToDataTable(Row["selected"].ToString());
            }

            // ToTable(false, ...) keeps only these three columns, in this order, without removing
            // duplicate rows.
            DataTable reData = data.DefaultView.ToTable(false, new string[] { "PcId", "PlanName", "ActualPayment" });

            // @Table is sent from the DataTable as a table-valued parameter. @Error is an output
            // of up to 8000 characters, and the read after the call depends on its position as the
            // second parameter.
            SqlParameter[] parameters = {
					new SqlParameter("@Table", reData),
                    new SqlParameter("@Error",SqlDbType.VarChar,8000,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
					};

            DbHelperSQLP aa = new DbHelperSQLP(PubConstant.PrivateConnectionString);

            DataSet Count = aa.RunProcedure("Proc_CM_CheckActualPayment", parameters, "RetDataSet");
            // The output value is only filled once the procedure has run, so it is read after
            // RunProcedure.
            strError = parameters[1].Value.ToString();
            return strError;
        }
        #endregion



        #region 检测科目合同金额是否超出预算金额

        /// <summary>
        /// 检测科目合同金额是否超出预算金额
        /// </summary>
        /// <param name="CostId"></param>
        /// <param name="CsId"></param>
        /// <param name="PayMonth"></param>
        /// <returns></returns>
        public string CheckBudgetSubjectMoneyAll(string CostId, string CsId, string PayMonth)
        {
            // Returns, as text, the budget amount of one subject for a company and pay month. It
            // uses the same PeriodState modes as CheckBudgetSubjectMoneyBatch but matches
            // BudgetProgram exactly against CsId instead of a subject list, and returns "0" unless
            // exactly one row comes back.
            IDbConnection conn = new SqlConnection(this.Bp.LoginSQLConnStr);

            string year = ""; string month = "";
            // Parses PayMonth as the batch check does: '/' values get two-digit months below 10,
            // and '-' values are taken as written.
            string[] PayMonth2 = PayMonth.Split('-');
            if (PayMonth2.Length == 1)
            {
                PayMonth2 = null;
                PayMonth2 = PayMonth.Split('/');
                if (Convert.ToInt32(PayMonth2[1]) < 10)
                    PayMonth2[1] = "0" + PayMonth2[1];
            }
            year = PayMonth2[0]; month = PayMonth2[1];


            string loginSql = "SELECT * FROM dbo.Tb_Budget_ControlModel";
            var controlModel = conn.Query<ELBELIA.Model.Budget.Tb_Budget_ControlModel>(loginSql).SingleOrDefault();

            var periodState = controlModel.PeriodState.ToString();//时间处理方式
            if (controlModel.PeriodState == 1)
            {
                loginSql = "select C." + AppGlobal.GetMonthStr(month) + " AS BudgetPayMoney from Tb_Budget_Plan A \r\n                     LEFT OUTER JOIN Tb_Budget_PlanDetailTemp C ON A.PlanID = C.PlanID\r\n                    WHERE ISNULL(A.IsDelete,0) = 0";
                loginSql = loginSql + " AND A.BudgetCompany = @CostId  AND C.BudgetProgram = @CsId AND A.BudgetYear = @Year ";
            }
            if (controlModel.PeriodState == 2)
            {
                // GetMonth(string) accepts both "3" and "03", so an unpadded month from the '-'
                // form still produces a column list here.
                loginSql = "select " + GetMonth(month) + "  AS BudgetPayMoney from Tb_Budget_Plan A \r\n                    LEFT OUTER JOIN Tb_Budget_PlanDetailTemp C ON A.PlanID = C.PlanID\r\n                    WHERE ISNULL(A.IsDelete,0) = 0";
                loginSql = loginSql + " AND A.BudgetCompany = @CostId  AND C.BudgetProgram = @CsId AND A.BudgetYear = @Year ";
            }

            if (controlModel.PeriodState == 3)
            {
                loginSql = "select " + GetMonth("12") + " AS BudgetPayMoney from Tb_Budget_Plan A \r\n                    LEFT OUTER JOIN Tb_Budget_PlanDetailTemp C ON A.PlanID = C.PlanID\r\n                    WHERE ISNULL(A.IsDelete,0) = 0";
                loginSql = loginSql + " AND A.BudgetCompany = @CostId  AND C.BudgetProgram = @CsId AND A.BudgetYear = @Year ";
            }

            DataTable data = conn.ExecuteReader(loginSql, new { CostId, CsId, Year = year }).ToDataSet().Tables[0];

            // A DBNull amount passes this null test, and its ToString yields an empty string
            // rather than "0".
            if (data.Rows.Count == 1 && data.Rows[0]["BudgetPayMoney"] != null)
            {
                return data.Rows[0]["BudgetPayMoney"].ToString();
            }
            else
            {
                return "0";
            }
        }
        #endregion
        #endregion

        private string SelDepartmentSingle_Cost(DataTable Data)
        {
            // Selects undeleted departments linked to the current login roles through
            // Tb_Sys_DepartmentRolePope, plus departments with no DepCode. The role text is
            // inserted as is into IN(...), so it must already form a valid SQL list. Shorter
            // SortDepCode values come first, then rows are ordered by Sort and by SortDepCode.
            string _Sql = " ISNULL(IsDelete,0)=0  AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + this.Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='') ORDER BY len(SortDepCode),Sort,SortDepCode";
            ELBELIA.BLL.Sys.Bll_Tb_Sys_Department BD = new ELBELIA.BLL.Sys.Bll_Tb_Sys_Department();
            DataTable dt = BD.GetList(_Sql).Tables[0];
            // Tree nodes are keyed by SortDepCode and linked through ParentDepCode, starting from
            // an empty parent. DepCode and SortDepCode are copied into each node's attributes.
            string strjson = GetTreeJsonByTable_Cost(dt, "SortDepCode", "DepName", "ParentDepCode", "", "DepCode,SortDepCode");
            return strjson;
        }

        public string GetTreeJsonByTable_Cost(DataTable tabel, string idCol, string txtCol, string rela, object pId, string Attribute)
        {
            // Recursively renders rows as a JSON array of id, text, state and attributes objects,
            // adding a children array to any node that other rows name as parent. strb holds
            // finished text and strb2 the pending piece, so the "}," closing each node stays
            // pending and the last one's comma can be removed before "]". An empty table returns
            // an empty string rather than "[]".
            StringBuilder strb = new StringBuilder();
            StringBuilder strb2 = new StringBuilder();
            strb.Append(strb2.ToString());
            strb2.Clear();
            if (tabel.Rows.Count > 0)
            {
                strb2.Append("[");
                // ISNULL lets rows with a NULL parent match an empty pId, which is how the
                // top-level call finds the roots.
                string ssq = string.Format("ISNULL({0},'')='{1}'", rela, pId);
                DataRow[] drs = tabel.Select(ssq);

                // When no row has the requested parent, every row of the table is listed at this
                // level instead.
                if (drs.Length == 0)
                    drs = tabel.Select("");

                if (drs.Length != 0)
                {
                    foreach (DataRow dr in drs)
                    {
                        string attr = "";
                        string[] strarr = Attribute.Split(',');
                        for (int i = 0; i < strarr.Length; i++)
                        {
                            // Each attribute column becomes a string pair, so Attribute
                            // "DepCode,SortDepCode" gives "DepCode":"x","SortDepCode":"y" once the
                            // leading comma is removed.
                            attr += ",\"" + strarr[i].ToString() + "\":\"" + dr[strarr[i].ToString()].ToString() + "\"";
                        }
                        if (attr != "") attr = attr.Substring(1);
                        strb2.Append("{\"id\":\"" + dr[idCol] + "\",\"text\":\"" + dr[txtCol] + "\",\"state\":\"open\",\"attributes\":{" + attr + "}");
                        // A node gets children only when some row's parent column equals its id,
                        // and the recursive call then returns the nested array for that id.
                        // Example: row A with an empty parent and row B with parent A give
                        // [{"id":"A",...,"children":[{"id":"B",...}]}].
                        if (tabel.Select(string.Format("{0}='{1}'", rela, dr[idCol])).Length != 0)
                        {
                            strb2.Append(",\"children\":");
                            strb2.Append(GetTreeJsonByTable_Cost(tabel, idCol, txtCol, rela, dr[idCol], Attribute));
                            strb.Append(strb2.ToString());
                            strb2.Clear();
                        }
                        strb.Append(strb2.ToString());
                        strb2.Clear();
                        strb2.Append("},");
                    }
                    // Removes the comma of the last pending "}," so the array ends with "}" before
                    // "]".
                    strb2 = strb2.Remove(strb2.Length - 1, 1);
                }
                strb2.Append("]");
                strb.Append(strb2.ToString());
                strb2.Clear();
            }
            return strb.ToString();
        }

        #region 拼接月份
        /// <summary>
        /// 拼接月份
        /// </summary>
        public string GetMonth(string month)
        {
            // Returns a SQL expression that adds the plan's month columns under alias C from
            // January through the given month, giving a cumulative total; "03" and "3" both give
            // C.January+C.February+C.March. Months 01 to 09 are accepted with or without a leading
            // zero, 10 to 12 only as written, and any other text returns an empty string.
            string selectsql = "";
            switch (month)
            {
                case "01":
                    selectsql = "C.January";
                    break;
                case "02":
                    selectsql = "C.January+C.February";
                    break;
                case "03":
                    selectsql = "C.January+C.February+C.March";
                    break;
                case "04":
                    selectsql = "C.January+C.February+C.March+C.April";
                    break;
                case "05":
                    selectsql = "C.January+C.February+C.March+C.April+C.May";
                    break;
                case "06":
                    selectsql = "C.January+C.February+C.March+C.April+C.May+C.June";
                    break;
                case "07":
                    selectsql = "C.January+C.February+C.March+C.April+C.May+C.June+C.July";
                    break;
                case "08":
                    selectsql = "C.January+C.February+C.March+C.April+C.May+C.June+C.July+C.August";
                    break;
                case "09":
                    selectsql = "C.January+C.February+C.March+C.April+C.May+C.June+C.July+C.August+C.September";
                    break;
                case "1":
                    selectsql = "C.January";
                    break;
                case "2":
                    selectsql = "C.January+C.February";
                    break;
                case "3":
                    selectsql = "C.January+C.February+C.March";
                    break;
                case "4":
                    selectsql = "C.January+C.February+C.March+C.April";
                    break;
                case "5":
                    selectsql = "C.January+C.February+C.March+C.April+C.May";
                    break;
                case "6":
                    selectsql = "C.January+C.February+C.March+C.April+C.May+C.June";
                    break;
                case "7":
                    selectsql = "C.January+C.February+C.March+C.April+C.May+C.June+C.July";
                    break;
                case "8":
                    selectsql = "C.January+C.February+C.March+C.April+C.May+C.June+C.July+C.August";
                    break;
                case "9":
                    selectsql = "C.January+C.February+C.March+C.April+C.May+C.June+C.July+C.August+C.September";
                    break;
                case "10":
                    selectsql = "C.January+C.February+C.March+C.April+C.May+C.June+C.July+C.August+C.September+C.October";
                    break;
                case "11":
                    selectsql = "C.January+C.February+C.March+C.April+C.May+C.June+C.July+C.August+C.September+C.October+C.November";
                    break;
                case "12":
                    selectsql = "C.January+C.February+C.March+C.April+C.May+C.June+C.July+C.August+C.September+C.October+C.November+C.December";
                    break;
            }
            return selectsql;
        }
        #endregion

        /// <summary>
        /// 拼接月份
        /// </summary>
        public string GetMonth(int month)
        {
            // Integer form of the same cumulative column expression for months 1 to 12. Any other
            // number, including 0, returns an empty string.
            string selectsql = "";
            switch (month)
            {
                case 1:
                    selectsql = "C.January";
                    break;
                case 2:
                    selectsql = "C.January+C.February";
                    break;
                case 3:
                    selectsql = "C.January+C.February+C.March";
                    break;
                case 4:
                    selectsql = "C.January+C.February+C.March+C.April";
                    break;
                case 5:
                    selectsql = "C.January+C.February+C.March+C.April+C.May";
                    break;
                case 6:
                    selectsql = "C.January+C.February+C.March+C.April+C.May+C.June";
                    break;
                case 7:
                    selectsql = "C.January+C.February+C.March+C.April+C.May+C.June+C.July";
                    break;
                case 8:
                    selectsql = "C.January+C.February+C.March+C.April+C.May+C.June+C.July+C.August";
                    break;
                case 9:
                    selectsql = "C.January+C.February+C.March+C.April+C.May+C.June+C.July+C.August+C.September";
                    break;
                case 10:
                    selectsql = "C.January+C.February+C.March+C.April+C.May+C.June+C.July+C.August+C.September+C.October";
                    break;
                case 11:
                    selectsql = "C.January+C.February+C.March+C.April+C.May+C.June+C.July+C.August+C.September+C.October+C.November";
                    break;
                case 12:
                    selectsql = "C.January+C.February+C.March+C.April+C.May+C.June+C.July+C.August+C.September+C.October+C.November+C.December";
                    break;
            }
            return selectsql;
        }

        public bool VerificationCostBudgetIsTesting()
        {
            // Reads the IsCheckBudget setting from the first row of Tb_CM_ControlSettings and
            // returns false when the table has no rows.
            IDbConnection conn = new SqlConnection(this.Bp.LoginSQLConnStr);
            string loginSql = "SELECT IsCheckBudget FROM dbo.Tb_CM_ControlSettings";
            DataTable hdata = conn.ExecuteReader(loginSql).ToDataSet().Tables[0];
            if (hdata.Rows.Count > 0)
            {
                return Convert.ToBoolean(hdata.Rows[0]["IsCheckBudget"]);
            }
            else
            {
                return false;
            }
        }

        #region 合同设备详情
        #region 合同设备列表

        /// <summary>
        /// 合同设备列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetContractEquipmentList(DataRow Row)
        {
            int PageCount, totalCount;
            // Lists a contract's undeleted equipment from VIEW_CM_GetContractEquipmentList using
            // the page and rows values in the request, sorted by Sort and keyed by CeId. The
            // result is returned as the grid JSON from JSONHelper.ToEasyUiGrid, and without a CId
            // every undeleted equipment row is listed.
            string _Sql = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("CId") && !String.IsNullOrEmpty(Row["CId"].ToString()))
            {
                // The CId text is trimmed and passed through AppGlobal.StrToStr before it is
                // placed inside quotes in the filter.
                _Sql += " AND CId = '" + AppGlobal.StrToStr(Row["CId"].ToString().Trim()) + "'";
            }
            DataSet data = BaseGetData.GetList(bp.LoginSQLConnStr, out PageCount, out totalCount, _Sql, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, "VIEW_CM_GetContractEquipmentList", "CeId");
            string strJson = JSONHelper.ToEasyUiGrid(data);
            return strJson;
        }
        #endregion

        #region 新增/修改设备
        /// <summary>
        /// 新增/修改设备
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveContractEquipmentDetail(DataRow Row)
        {
            // AppGlobal.FillModel fills M_ContractEquipment from the row, so an update takes its
            // CeId from the submitted data.
            AppGlobal.FillModel(Row, M_ContractEquipment);
            // Only OpType "insert" creates a record, with a new GUID as CeId, while any other
            // OpType updates the record named by the submitted CeId. Either way the CeId is
            // returned to the caller.
            if (Row["OpType"].ToString() == "insert")
            {
                M_ContractEquipment.CeId = System.Guid.NewGuid().ToString();
                
                B_ContractEquipment.Add(M_ContractEquipment);
            }
            else
            { 
                B_ContractEquipment.Update(M_ContractEquipment);
            }

            return M_ContractEquipment.CeId;
        }
        #endregion

        #region 获取设备详情
        /// <summary>
        /// 获取设备详情
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetContractEquipmentDetail(DataRow Row)
        {
            int PageCount, totalCount;
            // Fetches equipment by CeId from the same view as the list, as one page of up to 10000
            // rows, and returns it through JSONHelper.FromDataTable instead of grid format.
            // Without a CeId every undeleted row is returned.
            string _Sql = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("CeId") && !String.IsNullOrEmpty(Row["CeId"].ToString()))
            {
                _Sql += " AND CeId = '" + AppGlobal.StrToStr(Row["CeId"].ToString().Trim()) + "'";
            }
            DataTable data = BaseGetData.GetList(bp.LoginSQLConnStr, out PageCount, out totalCount, _Sql, 1, 10000, "Sort", 0, "VIEW_CM_GetContractEquipmentList", "CeId").Tables[0];
            string strJson = JSONHelper.FromDataTable(data);
            return strJson;
        }
        #endregion
        #endregion


        #region 合同相关联清单
        #region 合同相关联清单列表

        /// <summary>
        /// 合同相关联清单列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetContractJoinContractList(DataRow Row)
        {
            int PageCount, totalCount;
            // Lists contracts linked to a contract from VIEW_CM_GetContractJoinContractList, with
            // the same paging, Sort ordering and grid output as the equipment list, keyed by JcId.
            string _Sql = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("CId") && !String.IsNullOrEmpty(Row["CId"].ToString()))
            {
                _Sql += " AND CId = '" + AppGlobal.StrToStr(Row["CId"].ToString().Trim()) + "'";
            }
            DataSet data = BaseGetData.GetList(bp.LoginSQLConnStr, out PageCount, out totalCount, _Sql, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, "VIEW_CM_GetContractJoinContractList", "JcId");
            string strJson = JSONHelper.ToEasyUiGrid(data);
            return strJson;
        }
        #endregion

        #region 新增/修改相关联清单
        /// <summary>
        /// 新增/修改相关联清单
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveContractJoinContractDetail(DataRow Row)
        {
            // Follows the same insert-or-update rule as the equipment save: "insert" assigns a new
            // GUID to JcId, any other OpType updates by the submitted JcId, and the JcId is
            // returned.
            AppGlobal.FillModel(Row, M_ContractJoinContract);
            if (Row["OpType"].ToString() == "insert")
            {
                M_ContractJoinContract.JcId = System.Guid.NewGuid().ToString();
                B_ContractJoinContract.Add(M_ContractJoinContract);
            }
            else
            {
                B_ContractJoinContract.Update(M_ContractJoinContract);
            }

            return M_ContractJoinContract.JcId;
        }
        #endregion

        #region 获取相关联清单详情
        /// <summary>
        /// 获取相关联清单详情
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetContractJoinContractDetail(DataRow Row)
        {
            int PageCount, totalCount;
            // Looks up details by JcId as one page of up to 10000 rows. Without a JcId every
            // undeleted linked-contract row is returned.
            string _Sql = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("JcId") && !String.IsNullOrEmpty(Row["JcId"].ToString()))
            {
                _Sql += " AND JcId = '" + AppGlobal.StrToStr(Row["JcId"].ToString().Trim()) + "'";
            }
            DataTable data = BaseGetData.GetList(bp.LoginSQLConnStr, out PageCount, out totalCount, _Sql, 1, 10000, "Sort", 0, "VIEW_CM_GetContractJoinContractList", "JcId").Tables[0];
            string strJson = JSONHelper.FromDataTable(data);
            return strJson;
        }
        #endregion
        #endregion













        #region 合同附件列表

        /// <summary>
        /// 合同附件列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetContractFilesList(DataRow Row)
        {
            int PageCount, totalCount;
            // Lists a contract's attachments from Tb_CM_ContractFiles, sorted by AddTime and keyed
            // by CFilesId, in grid JSON.
            string _Sql = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("CId") && !String.IsNullOrEmpty(Row["CId"].ToString()))
            {
                // The contract id arrives as CId but is matched against the PkId column of the
                // attachment table.
                _Sql += " AND PkId = '" + AppGlobal.StrToStr(Row["CId"].ToString().Trim()) + "'";
            }
            DataSet data = BaseGetData.GetList(bp.LoginSQLConnStr, out PageCount, out totalCount, _Sql, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 0, "Tb_CM_ContractFiles", "CFilesId");
            string strJson = JSONHelper.ToEasyUiGrid(data);
            return strJson;
        }
        #endregion
    }



}
