/*
 * Checks whether a payment selection fits within the budget still left for its cost subject, and
 * reads the planned budget amount for a selection. Both public methods parse the JSON in the row's
 * "selected" column into a table. They read one settings row from Tb_Budget_ControlModel. For each
 * selected row they resolve the subject's CsId list at the configured level and query the plan for
 * the period's budget. CheckBudgetSubjectMoney then subtracts five amounts already used, each from
 * one of the helper methods below. Each helper opens and disposes its own connection and returns 0
 * when its sum is empty.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Dapper;
using System.DirectoryServices;
using System.Security.Cryptography;
using Newtonsoft.Json;
using ELBELIA.Model.Cost;

namespace Libraries
{
    /// <summary>
    /// 成本科目操作类
    /// </summary>
    public partial class CsCost : PubInfo
    {
               
        /// <summary>
        /// 检查科目预算限额金额
        /// </summary>
        /// <returns></returns>
        public string CheckBudgetSubjectMoney(DataRow Row)
        {
            // This connection serves the settings query, the stored procedure and the budget query
            // in this method; the helper methods open their own.
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            DataTable UpdateTable = new DataTable();
            string retResult = string.Empty;
            // If the "selected" column is missing or empty, UpdateTable stays empty and the method
            // returns "D".
            if (Row.Table.Columns.Contains("selected") && Row["selected"].ToString() != "")
            {
                UpdateTable = JSONHelper.JsonToDataTable(Row["selected"].ToString());
            }
            if (UpdateTable.Rows.Count > 0 && UpdateTable != null)
            {
                string BudgetYear = string.Empty;
                string Month = string.Empty;
                string[] PayMonthArray = null;
                string querystr = string.Empty;
                string PeriodState = string.Empty;
                string ProjectState = string.Empty;
                string BudgetState = string.Empty;
                string Sql = string.Empty;
                double ContractPayableAmout = 0;
                double YearFundPlanAmout = 0;
                double BXPayMoney_PrePayForOneMonth = 0;
                double BXPayMoney = 0;
                double Amortization = 0;

                querystr = "SELECT * FROM dbo.Tb_Budget_ControlModel";
                // The code expects exactly one settings row: SingleOrDefault throws on more than
                // one, and with no row ControlModelList is null before its properties are read.
                var ControlModelList = conn.Query<ELBELIA.Model.Budget.Tb_Budget_ControlModel>(querystr).SingleOrDefault();
                // BudgetState "1" turns on the rate division below, PeriodState ("1", "2" or "3")
                // picks the time window for every query, and ProjectState is the LevelCode used to
                // pick subjects.
                BudgetState = ControlModelList.BudgetState.ToString();
                PeriodState = ControlModelList.PeriodState.ToString();
                ProjectState = ControlModelList.ProjectState.ToString();

                for (int i = 0; i < UpdateTable.Rows.Count; i++)
                {
                    //获得支付年份和月份
                    if (UpdateTable.Rows[i]["PayMonth"].ToString().Contains('-'))
                    {
                        PayMonthArray = UpdateTable.Rows[i]["PayMonth"].ToString().Split('-');
                        BudgetYear = PayMonthArray[0];
                        Month = PayMonthArray[1];
                    }
                    else
                    {
                        PayMonthArray = UpdateTable.Rows[i]["PayMonth"].ToString().Split('/');
                        BudgetYear = PayMonthArray[0];
                        Month = PayMonthArray[1];
                    }
                    var parameter = new DynamicParameters();
                    parameter.Add("@tempCsId", UpdateTable.Rows[i]["CsId"].ToString().Trim());
                    // The procedure returns rows for this CsId carrying at least LevelCode and
                    // CsId, which are filtered by level next.
                    var result = conn.ExecuteReader("Proc_Tb_CM_CostSubjectParentId",
                        parameter, null, null, CommandType.StoredProcedure);

                    DataTable CostSubjectTable = DataConversion.ToDataSet(result).Tables[0];
                    result.Dispose();
                    result.Close();

                    // Rows at the configured level are preferred; if none exist, the loop below
                    // falls back to shallower levels.
                    DataRow[] dataRows = CostSubjectTable.Select("LevelCode = '" + ProjectState + "'");
                    string CostIdStr = "";
                    if (dataRows.Length < 1)
                    {
                        // Example: with ProjectState "3" and rows only at levels 0 to 2, the loop
                        // tries 3, then finds rows at 2 and stops; if no level down to 0 has rows,
                        // CostIdStr stays empty.
                        for (int CostSubjectIndex = Convert.ToInt32(ProjectState); CostSubjectIndex >= 0; CostSubjectIndex--)
                        {
                            dataRows = CostSubjectTable.Select("LevelCode = '" + CostSubjectIndex + "'");
                            if (dataRows.Length != 0) break;
                        }
                    }
                    for (int k = 0; k < dataRows.Length; k++)
                    {
                        CostIdStr += dataRows[k]["CsId"].ToString() + ",";
                    }
                    // Drops the trailing comma, so "12,15," becomes "12,15".
                    CostIdStr = CostIdStr.Length > 0 ? CostIdStr.Substring(0, CostIdStr.Length - 1) : "";

                    if (PeriodState == "1")
                    {
                        // PeriodState 1 reads the single month column named by
                        // AppGlobal.GetMonthStr, PeriodState 2 uses the GetMonth(Month)
                        // expression, and PeriodState 3 uses GetMonth("12"); only these three
                        // values build a query.
                        Sql = "select C." + AppGlobal.GetMonthStr(Month) + " AS BudgetPayMoney from Tb_Budget_Plan A \r\n                                LEFT OUTER JOIN Tb_Budget_PlanDetailTemp C ON A.PlanID = C.PlanID\r\n                                WHERE ISNULL(A.IsDelete,0) = 0";
                        // Wrapping both sides in commas matches whole ids only: BudgetProgram "15"
                        // is found in ",12,15," but "1" is not, because ",1," does not occur
                        // there.
                        Sql += " AND A.BudgetCompany = @BudgetCompany  AND CHARINDEX(','+C.BudgetProgram+',',','+@CostIdStr+',')>0 AND A.BudgetYear = @BudgetYear ";
                    }
                    if (PeriodState == "2")
                    {
                        Sql = "select " + GetMonth(Month) + "  AS BudgetPayMoney from Tb_Budget_Plan A \r\n                                LEFT OUTER JOIN Tb_Budget_PlanDetailTemp C ON A.PlanID = C.PlanID\r\n                                WHERE ISNULL(A.IsDelete,0) = 0";
                        Sql += " AND A.BudgetCompany = @BudgetCompany  AND CHARINDEX(','+C.BudgetProgram+',',','+@CostIdStr+',')>0 AND A.BudgetYear = @BudgetYear ";
                    }
                    if (PeriodState == "3")
                    {
                        Sql = "select " + GetMonth("12") + " AS BudgetPayMoney from Tb_Budget_Plan A \r\n                                LEFT OUTER JOIN Tb_Budget_PlanDetailTemp C ON A.PlanID = C.PlanID\r\n                                WHERE ISNULL(A.IsDelete,0) = 0";
                        Sql += " AND A.BudgetCompany = @BudgetCompany  AND CHARINDEX(','+C.BudgetProgram+',',','+@CostIdStr+',')>0 AND A.BudgetYear = @BudgetYear ";
                    }
                    // The row's CostId is bound as BudgetCompany, and the subject list and year
                    // come from the steps above.
                    result = conn.ExecuteReader(Sql, new { BudgetCompany = UpdateTable.Rows[i]["CostId"].ToString().Trim(), CostIdStr, BudgetYear });
                    DataTable CheckTable = DataConversion.ToDataSet(result).Tables[0];
                    result.Dispose();
                    result.Close();
                    // More than one plan row means the budget cannot be read as one value, so the
                    // result is "C" and no later rows are checked.
                    if (CheckTable.Rows.Count > 1)
                    {
                        retResult = "C";
                        break;
                    }
                    else if (CheckTable.Rows.Count == 1 && CheckTable.Rows[0]["BudgetPayMoney"] != DBNull.Value)
                    {
                        var PayMonth = UpdateTable.Rows[i]["PayMonth"].ToString();
                        // A PayMonth longer than 10 characters is read as a full date-time and
                        // rewritten as year-month; the month is not zero-padded. The rewritten
                        // value is what the helpers receive.
                        if (PayMonth.Length > 10)
                        {
                            DateTime dt = Convert.ToDateTime(PayMonth);

                            UpdateTable.Rows[i]["PayMonth"] = dt.Year + "-" + dt.Month;
                        }

                        # region 计算已使用
                        // Passing ChId excludes this contract's own payables from the used amount,
                        // so its current payment is not counted twice.
                        ContractPayableAmout = AmountOfContractPayable(UpdateTable.Rows[i]["ChId"].ToString(), UpdateTable.Rows[i]["CostId"].ToString(), UpdateTable.Rows[i]["CsId"].ToString(), UpdateTable.Rows[i]["PayMonth"].ToString(), PeriodState, BudgetYear);
                        
                        //查看是否存在资金计划申请
                        YearFundPlanAmout = FundPlanAmount(UpdateTable.Rows[i]["CostId"].ToString(), UpdateTable.Rows[i]["CsId"].ToString(), UpdateTable.Rows[i]["PayMonth"].ToString());

                        //获取报销已支付科目金额 (已报销金额)
                        BXPayMoney_PrePayForOneMonth = ReimbursementPaymentAmount_Month1LastMonth(UpdateTable.Rows[i]["CostId"].ToString(), UpdateTable.Rows[i]["CsId"].ToString(), UpdateTable.Rows[i]["PayMonth"].ToString(), BudgetYear, Month);

                        //报销单申请资金计划
                        BXPayMoney = ReimbursementPaymentAmount(UpdateTable.Rows[i]["CostId"].ToString(), UpdateTable.Rows[i]["CsId"].ToString(), UpdateTable.Rows[i]["PayMonth"].ToString(), PeriodState, BudgetYear);

                        //摊销额
                        Amortization = GetAmortizationMonty(UpdateTable.Rows[i]["CostId"].ToString(), UpdateTable.Rows[i]["CsId"].ToString(), UpdateTable.Rows[i]["PayMonth"].ToString(), PeriodState, BudgetYear);

                        #endregion

                        // With BudgetState "1", each used amount is divided by (1 + Rate/100) and
                        // rounded to 2 places; for example, 113 at Rate 13 becomes 100.00. The
                        // budget amount itself is not divided, and Rate must convert to a number.
                        if (BudgetState == "1")
                        {
                            ContractPayableAmout = Math.Round(Convert.ToDouble(ContractPayableAmout) / (1 + Convert.ToDouble(UpdateTable.Rows[i]["Rate"]) / 100), 2);
                            YearFundPlanAmout = Math.Round(Convert.ToDouble(YearFundPlanAmout) / (1 + Convert.ToDouble(UpdateTable.Rows[i]["Rate"]) / 100), 2);
                            BXPayMoney_PrePayForOneMonth = Math.Round(Convert.ToDouble(BXPayMoney_PrePayForOneMonth) / (1 + Convert.ToDouble(UpdateTable.Rows[i]["Rate"]) / 100), 2);
                            BXPayMoney = Math.Round(Convert.ToDouble(BXPayMoney) / (1 + Convert.ToDouble(UpdateTable.Rows[i]["Rate"]) / 100), 2);
                            Amortization = Math.Round(Convert.ToDouble(Amortization) / (1 + Convert.ToDouble(UpdateTable.Rows[i]["Rate"]) / 100), 2);

                        }

                        // Example: budget 1000, contract 200, fund plan 100, earlier
                        // reimbursements 50, plan-free reimbursements 30 and amortization 20 give
                        // 650 under PeriodState 1 and 600 under PeriodState 2 or 3.
                        double remainMoney = 0;//剩余金额
                        //剩余金额 = 预算金额 - 合同已报销冲销金额 - 资金计划金额 - 报销金额 - 摊销额
                        if (PeriodState == "1")
                        {
                            remainMoney = Math.Round((Convert.ToDouble(CheckTable.Rows[0]["BudgetPayMoney"]) - ContractPayableAmout
                                - YearFundPlanAmout  - BXPayMoney - Amortization), 2);
                        }
                        if (PeriodState == "2")
                        {
                            remainMoney = Math.Round((Convert.ToDouble(CheckTable.Rows[0]["BudgetPayMoney"]) - ContractPayableAmout
                                 - Convert.ToDouble(BXPayMoney_PrePayForOneMonth) - YearFundPlanAmout - BXPayMoney
                                 - Amortization), 2);
                        }
                        if (PeriodState == "3")
                        {
                            remainMoney = Math.Round((Convert.ToDouble(CheckTable.Rows[0]["BudgetPayMoney"]) - ContractPayableAmout
                                 - Convert.ToDouble(BXPayMoney_PrePayForOneMonth) - YearFundPlanAmout - BXPayMoney
                                 - Amortization), 2);
                        }


                        #region 验证
                        //余额为0， 则提示
                        if (remainMoney <= 0)
                        {
                            retResult = "A|" + UpdateTable.Rows[i]["CsName"].ToString();
                            break;
                        }
                        //余额小于科目金额则提示
                        else if (remainMoney < Convert.ToDouble(UpdateTable.Rows[i]["PayMoney"]))
                        {
                            // "E|name|remaining" means the balance is positive but smaller than
                            // this row's PayMoney; checking stops here.
                            retResult = "E|" + UpdateTable.Rows[i]["CsName"].ToString()         // 科目名称
                                + "|" + remainMoney.ToString();                                  // 剩余金额
                            break;
                        }
                        else
                        {
                            // "F" does not break, so each passing row overwrites it; if every row
                            // passes, the result carries the last row's name and balance.
                            retResult = "F|" + UpdateTable.Rows[i]["CsName"].ToString()         // 科目名称
                                + "|" + remainMoney.ToString();                                 // 剩余金额
                        }
                        #endregion
                    }
                    else
                    {
                        // "B|" plus the subject name covers both no plan row and a plan row whose
                        // amount is NULL.
                        retResult = "B|" + UpdateTable.Rows[i]["CsName"].ToString();
                        break;
                    }
                }
            }
            else
            {
                // "D" means nothing was selected or the JSON gave no rows.
                retResult = "D";
            }
            return retResult;
        }

        /// <summary>
        /// 获取预算金额
        /// </summary>
        /// <returns></returns>
        public string LoadBudgetPayMoney(DataRow Row)
        {
            // Uses the same parsing, settings read, level fallback and budget query as
            // CheckBudgetSubjectMoney, but returns the raw budget amount instead of a remaining
            // balance.
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            DataTable UpdateTable = new DataTable();
            string retResult = string.Empty;
            if (Row.Table.Columns.Contains("selected") && Row["selected"].ToString() != "")
            {
                UpdateTable = JSONHelper.JsonToDataTable(Row["selected"].ToString());
            }
            if (UpdateTable.Rows.Count > 0 && UpdateTable != null)
            {
                string BudgetYear = string.Empty;
                string Month = string.Empty;
                string[] PayMonthArray = null;
                string querystr = string.Empty;
                string PeriodState = string.Empty;
                string ProjectState = string.Empty;
                string BudgetState = string.Empty;
                string Sql = string.Empty;
                querystr = "SELECT * FROM dbo.Tb_Budget_ControlModel";
                var ControlModelList = conn.Query<ELBELIA.Model.Budget.Tb_Budget_ControlModel>(querystr).SingleOrDefault();
                BudgetState = ControlModelList.BudgetState.ToString();
                PeriodState = ControlModelList.PeriodState.ToString();
                ProjectState = ControlModelList.ProjectState.ToString();

                // There is no break, so each row overwrites retResult and the returned amount
                // belongs to the last selected row.
                for (int i = 0; i < UpdateTable.Rows.Count; i++)
                {
                    //获得支付年份和月份
                    if (UpdateTable.Rows[i]["PayMonth"].ToString().Contains('-'))
                    {
                        PayMonthArray = UpdateTable.Rows[i]["PayMonth"].ToString().Split('-');
                        BudgetYear = PayMonthArray[0];
                        Month = PayMonthArray[1];
                    }
                    else
                    {
                        PayMonthArray = UpdateTable.Rows[i]["PayMonth"].ToString().Split('/');
                        BudgetYear = PayMonthArray[0];
                        Month = PayMonthArray[1];
                    }
                    var parameter = new DynamicParameters();
                    parameter.Add("@tempCsId", UpdateTable.Rows[i]["CsId"].ToString().Trim());
                    var result = conn.ExecuteReader("Proc_Tb_CM_CostSubjectParentId",
                        parameter, null, null, CommandType.StoredProcedure);

                    DataTable CostSubjectTable = DataConversion.ToDataSet(result).Tables[0];
                    result.Dispose();
                    result.Close();

                    DataRow[] dataRows = CostSubjectTable.Select("LevelCode = '" + ProjectState + "'");
                    string CostIdStr = "";
                    if (dataRows.Length < 1)
                    {
                        for (int CostSubjectIndex = Convert.ToInt32(ProjectState); CostSubjectIndex >= 0; CostSubjectIndex--)
                        {
                            dataRows = CostSubjectTable.Select("LevelCode = '" + CostSubjectIndex + "'");
                            if (dataRows.Length != 0) break;
                        }
                    }
                    for (int k = 0; k < dataRows.Length; k++)
                    {
                        CostIdStr += dataRows[k]["CsId"].ToString() + ",";
                    }
                    CostIdStr = CostIdStr.Length > 0 ? CostIdStr.Substring(0, CostIdStr.Length - 1) : "";

                    if (PeriodState == "1")
                    {
                        Sql = "select C." + AppGlobal.GetMonthStr(Month) + " AS BudgetPayMoney from Tb_Budget_Plan A \r\n                                LEFT OUTER JOIN Tb_Budget_PlanDetailTemp C ON A.PlanID = C.PlanID\r\n                                WHERE ISNULL(A.IsDelete,0) = 0";
                        Sql += " AND A.BudgetCompany = @BudgetCompany  AND CHARINDEX(','+C.BudgetProgram+',',','+@CostIdStr+',')>0 AND A.BudgetYear = @BudgetYear ";
                    }
                    if (PeriodState == "2")
                    {
                        Sql = "select " + GetMonth(Month) + "  AS BudgetPayMoney from Tb_Budget_Plan A \r\n                                LEFT OUTER JOIN Tb_Budget_PlanDetailTemp C ON A.PlanID = C.PlanID\r\n                                WHERE ISNULL(A.IsDelete,0) = 0";
                        Sql += " AND A.BudgetCompany = @BudgetCompany  AND CHARINDEX(','+C.BudgetProgram+',',','+@CostIdStr+',')>0 AND A.BudgetYear = @BudgetYear ";
                    }
                    if (PeriodState == "3")
                    {
                        Sql = "select " + GetMonth("12") + " AS BudgetPayMoney from Tb_Budget_Plan A \r\n                                LEFT OUTER JOIN Tb_Budget_PlanDetailTemp C ON A.PlanID = C.PlanID\r\n                                WHERE ISNULL(A.IsDelete,0) = 0";
                        Sql += " AND A.BudgetCompany = @BudgetCompany  AND CHARINDEX(','+C.BudgetProgram+',',','+@CostIdStr+',')>0 AND A.BudgetYear = @BudgetYear ";
                    }
                    result = conn.ExecuteReader(Sql, new { BudgetCompany = UpdateTable.Rows[i]["CostId"].ToString().Trim(), CostIdStr, BudgetYear });
                    DataTable CheckTable = DataConversion.ToDataSet(result).Tables[0];
                    result.Dispose();
                    result.Close();
                    // Only the first plan row is read. A DBNull value passes the null test, and
                    // its ToString gives an empty string, which is returned as is.
                    if (CheckTable.Rows.Count > 0 && CheckTable.Rows[0]["BudgetPayMoney"] != null)
                    {
                        retResult = CheckTable.Rows[0]["BudgetPayMoney"].ToString();
                    }
                    else
                    {
                        // A row with no plan entry yields "0.00", which a later row can still
                        // overwrite.
                        retResult = "0.00";
                    }
                }
            }
            else
            {
                // No selection also yields "0.00", the same as no plan row.
                retResult = "0.00";
            }
            return retResult;
        }

        /// <summary>
        /// 合同应付款--已付款金额 FormDir = 'CM_ContractPayable'
        /// </summary>
        /// <param name="CostId">科目ID</param>
        /// <param name="CsId">科目子类ID</param>
        /// <param name="PayMonth">支付月份</param>
        /// <param name="Year">支付年份</param>
        /// <returns></returns>
        public double AmountOfContractPayable(string ChId, string CostId, string CsId, string PayMonth, string PeriodState, string Year)
        {
            // PeriodState picks the window: "1" for the single month, "2" for year-to-date through
            // the month, "3" for the whole year.
            string SqlWhere = "";
            if (PeriodState == "1")
            {
                SqlWhere = " AND CONVERT(VARCHAR(7),PayMonth) = @PayMonth ";
            }
            if (PeriodState == "2")
            {
                // The range runs from the first of January of @Year to the last day of PayMonth's
                // month, because adding one month to the first of the month and subtracting one
                // day gives that last day; for month 3 it spans months 1 to 3.
                SqlWhere = " AND CONVERT(VARCHAR(100),PayMonth+'-01',23) BETWEEN CONVERT(VARCHAR(100),@Year+'-01-01',23) AND CONVERT(VARCHAR(100),DATEADD(mm,1,CONVERT(DATETIME,@PayMonth+'-01'))-1,23)";
            }
            if (PeriodState == "3")
            {
                // The year match is a substring test on PayMonth's text, not a date comparison.
                SqlWhere = " AND PayMonth like '%'+@Year+'%' ";
            }
            // An empty ChId adds no exclusion, so all of the subject's contracts are summed.
            if (ChId != "")
            {
                SqlWhere += " AND ChId <> @ChId ";
            }

            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            // Only payables that are not ended, not past due and in one of the two listed review
            // statuses count toward the used amount.
            string Sql = "SELECT SUM(PayMoney) AS PayMoney FROM View_CM_AmountOfContractPayable \r\n                           WHERE ISNULL(IsEnd,0)=0 AND ISNULL(IsPastDue,0)=0 \r\n                           AND CostId=@CostId  AND CsId=@CsId  AND Statue IN ('审核中','已审核') " + SqlWhere;
            var result = conn.ExecuteReader(Sql, new { CostId, CsId, PayMonth, Year, ChId });
            DataTable CheckTable = DataConversion.ToDataSet(result).Tables[0];
            result.Dispose();
            conn.Dispose();
            if (CheckTable.Rows.Count > 0)
            {
                // SUM with no GROUP BY returns one row, NULL when nothing matches; NULL converts
                // to an empty string here and maps to 0.
                return CheckTable.Rows[0]["PayMoney"].ToString() == "" ? 0 : Convert.ToDouble(CheckTable.Rows[0]["PayMoney"]);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 资金计划金额
        /// </summary>
        /// <param name="CostId">科目ID</param>
        /// <param name="CsId">科目子类ID</param>
        /// <param name="PayMonth">月份</param>
        /// <returns></returns>
        public double FundPlanAmount(string CostId, string CsId, string PayMonth)
        {
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            // Sums declared fund-plan money for the exact month only, whatever the period setting;
            // rows with a non-empty CId are excluded.
            string Sql = "SELECT SUM(DeclareMoney) AS DeclareMoney FROM View_CM_FundPlanAmount \r\n                           WHERE CostId=@CostId  AND CsId=@CsId AND ISNULL(CId,'')=''  AND Statue IN ('审核中','已审核') AND CONVERT(VARCHAR(7),PayMonth) = @PayMonth ";
            var result = conn.ExecuteReader(Sql, new { CostId, CsId, PayMonth });
            DataTable CheckTable = DataConversion.ToDataSet(result).Tables[0];
            result.Dispose();
            conn.Dispose();
            if (CheckTable.Rows.Count > 0)
            {
                // A NULL sum, when no rows match, is returned as 0.
                return CheckTable.Rows[0]["DeclareMoney"].ToString() == "" ? 0 : Convert.ToDouble(CheckTable.Rows[0]["DeclareMoney"]);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 报销单已支付金额 之前所有月
        /// </summary>
        /// <param name="CostId">科目ID</param>
        /// <param name="CsId">科目子类ID</param>
        /// <param name="PayMonth">支付月份</param>
        /// <param name="Year">支付年份</param>
        /// <returns></returns>
        public double ReimbursementPaymentAmount_Month1LastMonth(string CostId, string CsId, string PayMonth, string Year, string Month)
        {
            string SqlWhere = "";
            // For the first month, only that month's payments are summed; a Month of "01" or "1"
            // selects this branch.
            if (Month == "01" || Month == "1")
            {
                SqlWhere = " AND CONVERT(VARCHAR(7),PayMonth) = @PayMonth ";
            }
            else
            {
                // The range runs from the first of January of @Year through the end of PayMonth's
                // month, so it includes the payment month itself, not only earlier months.
                SqlWhere = " AND CONVERT(VARCHAR(100),PayMonth,23) BETWEEN CONVERT(VARCHAR(100),@Year+'-01-01',23) AND CONVERT(VARCHAR(100),DATEADD(mm, 1, CONVERT(DATETIME, @PayMonth+'-01')) - 1,23)";
            }
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            // Only reimbursements with an empty CId and one of the two review statuses count.
            string Sql = "SELECT SUM(ActualPayment) AS ActualPayment FROM View_CM_ReimbursementPaymentAmount \r\n                           WHERE CostId=@CostId  AND CsId=@CsId AND ISNULL(CId,'')=''  AND Statue IN ('审核中','已审核')" + SqlWhere;
            var result = conn.ExecuteReader(Sql, new { CostId, CsId, PayMonth, Year });
            DataTable CheckTable = DataConversion.ToDataSet(result).Tables[0];
            result.Dispose();
            conn.Dispose();
            if (CheckTable.Rows.Count > 0)
            {
                return CheckTable.Rows[0]["ActualPayment"].ToString() == "" ? 0 : Convert.ToDouble(CheckTable.Rows[0]["ActualPayment"]);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 报销单已支付金额
        /// </summary>
        /// <param name="CostId">科目ID</param>
        /// <param name="CsId">科目子类ID</param>
        /// <param name="PeriodState">周期</param>
        /// <param name="Year">年份</param>
        /// <returns></returns>
        public double ReimbursementPaymentAmount(string CostId, string CsId, string PayMonth, string PeriodState, string Year)
        {
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            // Narrower than the query above: it also requires an empty PlanId and matches the
            // single month only, whatever PeriodState and Year are.
            string Sql = "SELECT SUM(ActualPayment) AS ActualPayment FROM View_CM_ReimbursementPaymentAmount \r\n                           WHERE CostId=@CostId  AND CsId=@CsId AND ISNULL(CId,'')='' AND ISNULL(PlanId,'')=''  AND Statue IN ('审核中','已审核') AND CONVERT(VARCHAR(7),PayMonth) = @PayMonth ";
            var result = conn.ExecuteReader(Sql, new { CostId, CsId, PayMonth });
            DataTable CheckTable = DataConversion.ToDataSet(result).Tables[0];
            result.Dispose();
            conn.Dispose();
            if (CheckTable.Rows.Count > 0)
            {
                // A NULL sum, when no rows match, is returned as 0.
                return CheckTable.Rows[0]["ActualPayment"].ToString() == "" ? 0 : Convert.ToDouble(CheckTable.Rows[0]["ActualPayment"]);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 摊销额 FormDir = 'CM_Amortization'
        /// </summary>
        /// <param name="CostId">科目ID</param>
        /// <param name="CsId">科目子类ID</param>
        /// <param name="PayMonth">支付月份</param>
        /// <param name="Year">支付年份</param>
        /// <returns></returns>
        public double GetAmortizationMonty(string CostId, string CsId, string PayMonth, string PeriodState, string Year)
        {
            // Uses the same period windows as AmountOfContractPayable, with no contract exclusion
            // and no ended or past-due filters.
            string SqlWhere = "";
            if (PeriodState == "1")
            {
                SqlWhere = " AND CONVERT(VARCHAR(7),PayMonth) = @PayMonth ";
            }
            if (PeriodState == "2")
            {
                SqlWhere = " AND CONVERT(VARCHAR(100),PayMonth+'-01',23) BETWEEN CONVERT(VARCHAR(100),@Year+'-01-01',23) AND CONVERT(VARCHAR(100),DATEADD(mm,1,CONVERT(DATETIME,@PayMonth+'-01'))-1,23)";
            }
            if (PeriodState == "3")
            {
                SqlWhere = " AND PayMonth like '%'+@Year+'%' ";
            }
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            // Only amortization records in one of the two listed review statuses are summed.
            string Sql = "SELECT SUM(PayMoney) AS PayMoney FROM View_CM_AmortizationMoney \r\n                           WHERE CostId=@CostId  AND CsId=@CsId  AND Statue IN ('审核中','已审核') " + SqlWhere;
            var result = conn.ExecuteReader(Sql, new { CostId, CsId, PayMonth, Year });
            DataTable CheckTable = DataConversion.ToDataSet(result).Tables[0];
            result.Dispose();
            conn.Dispose();
            if (CheckTable.Rows.Count > 0)
            {
                // A NULL sum, when no amortization rows match, is returned as 0.
                return CheckTable.Rows[0]["PayMoney"].ToString() == "" ? 0 : Convert.ToDouble(CheckTable.Rows[0]["PayMoney"]);
            }
            else
            {
                return 0;
            }
        }


    }
}
