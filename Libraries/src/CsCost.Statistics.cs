/*
 * Builds several cost and contract reports. Each report reads its filters from a request DataRow,
 * turns them into SQL condition text, runs a view query or a stored procedure, and returns the
 * rows as EasyUI JSON. PaymentPlanStatistics and PaymenApprovalStatistics do the most work after
 * the query: they walk the sorted rows, add a subtotal row each time the grouping key changes, and
 * finish with a grand-total row. The two contract statistics methods send their condition string
 * through the static GetList helper. The small helpers ToSqlInList, CaseMonth and
 * GetColumnsByDataTable support these reports. The only state shared outside a call is the
 * Attribute values written to the session and the static DbHelperSQL connection string that
 * GetList sets.
 */
using BusinessRule;
using Libraries;
using Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Transactions;
using System.Web;








namespace Libraries
{
    public partial class CsCost : PubInfo
    {
        /// <summary>
        /// 付款计划统计
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string PaymentPlanStatistics(DataRow Row)
        {
            string strResult = "";
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
          
            // The base query drops rows whose IsDelete or PlanIs is set, with ISNULL counting NULL
            // as 0. Every filter below is appended starting with " AND", so this WHERE clause must
            // come first.
            strSql.Append(" SELECT * FROM View_Tb_CM_PlanCharge_Statistics_Filter WHERE ISNULL(IsDelete,0)=0 and ISNULL(PlanIs,0)=0");
           
            // A filter is applied only when the request row has the column and its text is not
            // empty, so a missing column is skipped rather than throwing. ToSqlInList turns a
            // comma list such as "a, b" into the quoted literals 'a','b'.
            if (Row.Table.Columns.Contains("CommId") && Row["CommId"].ToString() != "")
            {

                strSql.Append(" AND  CommId IN (" + ToSqlInList(Row["CommId"].ToString()) + ") ");
            }
         
            if (Row.Table.Columns.Contains("DepCode") && Row["DepCode"].ToString() != "")
            {

                strSql.Append(" AND  SortDepCode IN (" + ToSqlInList(Row["DepCode"].ToString()) + ") ");
            }
        
            if (Row.Table.Columns.Contains("ContractNo1") && Row["ContractNo1"].ToString() != "")
            {
                // ContractNo1 acts as a flag. "1", after trimming, keeps only plans that have a
                // contract number. Any other non-empty value keeps only plans whose contract
                // number is NULL or empty.
                if (Row["ContractNo1"].ToString().Trim() == "1")
                {
                    strSql.Append(" AND  ContractNo !=''");
                }
                else
                {
                    strSql.Append(" AND ISNULL(ContractNo,'')='' ");
                }
            }
            if (Row.Table.Columns.Contains("DateStart") && Row["DateStart"].ToString() != "")
            {
                // Plan-month bounds are inclusive and are compared as SQL string literals. Single
                // quotes in the value are doubled so that they stay part of the literal.
                strSql.Append(" AND  PlanMonth >='" + Row["DateStart"].ToString().Replace("'", "''") + "' ");
            }
            if (Row.Table.Columns.Contains("DateEnd") && Row["DateEnd"].ToString() != "")
            {
                strSql.Append(" AND  PlanMonth <='" + Row["DateEnd"].ToString().Replace("'", "''") + "' ");
            }
            // Pay-month bounds use the same inclusive, quote-doubling pattern as the plan-month
            // bounds above, but filter the PayMonth column.
            if (Row.Table.Columns.Contains("PayMonthDateStart") && Row["PayMonthDateStart"].ToString() != "")
            {
                strSql.Append(" AND  PayMonth >='" + Row["PayMonthDateStart"].ToString().Replace("'", "''") + "' ");
            }
            if (Row.Table.Columns.Contains("PayMonthDateEnd") && Row["PayMonthDateEnd"].ToString() != "")
            {
                strSql.Append(" AND  PayMonth <='" + Row["PayMonthDateEnd"].ToString().Replace("'", "''") + "' ");
            }

            //排序
            Common.SessionManage.Set("PaymentPlanStatistics_Attribute", Row["Attribute"].ToString());

            // The session write just above reads Row["Attribute"] with no Contains check, so the
            // request row must have an Attribute column. ContractNo and ContractName go to
            // BaseFun.ConvertSearchSql with the tag "string", and its fragment is placed after the
            // filters and before ORDER BY.
            string[,] colArray = new string[2, 2] { 
                { "ContractNo", "string" },
                { "ContractName", "string" }
            };
            strSql.Append(BaseFun.ConvertSearchSql(Row, colArray));
            // The subtotal loop below closes a group whenever CommId differs from the previous
            // row. This ordering keeps all rows of one CommId next to each other, so each
            // community gets exactly one subtotal.
            strSql.Append(" order by  CommId ,SortDepCode ");

            // The query uses PubConstant.PrivateConnectionString, and only the first table of the
            // returned set is read.
            DataTable dtResult = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSql.ToString()).Tables[0];
            // Clone copies the schema but no rows. dtResult1 can then hold the copied detail rows
            // and the built subtotal rows under the same columns.
            DataTable dtResult1 = dtResult.Clone();
            dtResult1.Clear();

            string strCommId = "";
            string strCommName = "";

            int k = dtResult.Rows.Count;

            DataRow newrow = dtResult1.NewRow();
            // There are two sets of accumulators. The plain names hold the running subtotal of the
            // current CommId and are zeroed at each group change. The names ending in 1 are never
            // reset and feed the final 总计 row.
            decimal ContractMoney = 0;
            decimal ContractPayedMoney = 0;
            decimal PayMoney = 0;
            decimal PayedMoney = 0;
            decimal DeclareMoney = 0;
            decimal AgreeMoney = 0;
            decimal ContractMoney1 = 0;
            decimal ContractPayedMoney1 = 0;
            decimal PayMoney1 = 0;
            decimal PayedMoney1 = 0;
            decimal DeclareMoney1 = 0;
            decimal AgreeMoney1 = 0;

            for (int i = 0; i < k; i++)
            {
                // The first row sets the current group key and name. Without this, the empty
                // starting key would differ from the first CommId and an all-zero subtotal would
                // be written first.
                if (i == 0)
                {
                    strCommId = dtResult.Rows[i]["CommId"].ToString();
                    strCommName = dtResult.Rows[i]["CommName"].ToString();
                }

                // On a group change, the subtotal of the previous CommId is written under that
                // group's name before the key and sums switch. The current row is added
                // afterwards, so it counts toward the new group.
                if (strCommId != dtResult.Rows[i]["CommId"].ToString())
                {
                    newrow = dtResult1.NewRow();
                    // Subtotal rows fill only CommName and the six amount columns. Every other
                    // column, CommId included, stays DBNull.
                    newrow["CommName"] = strCommName + "_小计";
                    newrow["ContractMoney"] = ContractMoney;
                    newrow["ContractPayedMoney"] = ContractPayedMoney;
                    newrow["PayMoney"] = PayMoney;
                    newrow["PayedMoney"] = PayedMoney;
                    newrow["DeclareMoney"] = DeclareMoney;
                    newrow["AgreeMoney"] = AgreeMoney;
                    dtResult1.Rows.Add(newrow);
                    strCommId = dtResult.Rows[i]["CommId"].ToString();
                    strCommName = dtResult.Rows[i]["CommName"].ToString();
                    ContractMoney = 0;
                    ContractPayedMoney = 0;
                    PayMoney = 0;
                    PayedMoney = 0;
                    DeclareMoney = 0;
                    AgreeMoney = 0;
                }

                // Each amount is converted with ToString and then Convert.ToDecimal. Every amount
                // column must therefore read as a number: a NULL becomes an empty string, and the
                // method stops with a FormatException.
                ContractMoney += Convert.ToDecimal(dtResult.Rows[i]["ContractMoney"].ToString());
                ContractPayedMoney += Convert.ToDecimal(dtResult.Rows[i]["ContractPayedMoney"].ToString());
                PayMoney += Convert.ToDecimal(dtResult.Rows[i]["PayMoney"].ToString());
                PayedMoney += Convert.ToDecimal(dtResult.Rows[i]["PayedMoney"].ToString());
                DeclareMoney += Convert.ToDecimal(dtResult.Rows[i]["DeclareMoney"].ToString());
                AgreeMoney += Convert.ToDecimal(dtResult.Rows[i]["AgreeMoney"].ToString());
                ContractMoney1 += Convert.ToDecimal(dtResult.Rows[i]["ContractMoney"].ToString());
                ContractPayedMoney1 += Convert.ToDecimal(dtResult.Rows[i]["ContractPayedMoney"].ToString());
                PayMoney1 += Convert.ToDecimal(dtResult.Rows[i]["PayMoney"].ToString());
                PayedMoney1 += Convert.ToDecimal(dtResult.Rows[i]["PayedMoney"].ToString());
                DeclareMoney1 += Convert.ToDecimal(dtResult.Rows[i]["DeclareMoney"].ToString());
                AgreeMoney1 += Convert.ToDecimal(dtResult.Rows[i]["AgreeMoney"].ToString());


                // A DataRow can belong to only one table. The source row is therefore copied into
                // dtResult1 through its ItemArray instead of being added directly.
                dtResult1.Rows.Add(dtResult.Rows[i].ItemArray);
                // The last row closes the final group. Example: rows for CommId A, A, B with
                // PayMoney 10, 20, 5 give A, A, "A_小计" 30, B, "B_小计" 5, followed by "总计" 35.
                if (i == k - 1)
                {
                    newrow = dtResult1.NewRow();
                    newrow["CommName"] = strCommName + "_小计";
                    newrow["ContractMoney"] = ContractMoney;
                    newrow["ContractPayedMoney"] = ContractPayedMoney;
                    newrow["PayMoney"] = PayMoney;
                    newrow["PayedMoney"] = PayedMoney;
                    newrow["DeclareMoney"] = DeclareMoney;
                    newrow["AgreeMoney"] = AgreeMoney;
                    dtResult1.Rows.Add(newrow);
                }
            }

            // The grand total is always appended. With no query rows, the loop never runs, so the
            // output is just this one row with zeros.
            newrow = dtResult1.NewRow();
            newrow["CommName"] = "总计";
            newrow["ContractMoney"] = ContractMoney1;
            newrow["ContractPayedMoney"] = ContractPayedMoney1;
            newrow["PayMoney"] = PayMoney1;
            newrow["PayedMoney"] = PayedMoney1;
            newrow["DeclareMoney"] = DeclareMoney1;
            newrow["AgreeMoney"] = AgreeMoney1;
            dtResult1.Rows.Add(newrow);

            strResult = JSONHelper.DataTableToEasyUiJson(dtResult1);
            return strResult;
        }


        /// <summary>
        /// 付款审批统计
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string PaymenApprovalStatistics(DataRow Row)
        {
            string strresult = "";

            System.Text.StringBuilder strSql = new System.Text.StringBuilder();

            // sort keeps the trimmed StatisticsType and later picks the grouping column. orderBy
            // goes to the procedure and stays empty when no StatisticsType is given.
            string sort = "";
            string orderBy = "";
            // As in the payment plan report, the request row must have an Attribute column,
            // because it is read here without a Contains check.
            Common.SessionManage.Set("PaymenApprovalStatistics_Attribute", Row["Attribute"].ToString());


            #region 处理查询条件
            //本次评审单性质
            if (Row.Table.Columns.Contains("CastId") && Row["CastId"].ToString() != "")
            {
                // If the value already contains a quote, it is normalized by ToSqlInList.
                // Otherwise each comma item is wrapped in quotes as it stands, so "3,5" becomes
                // '3','5' once Substring removes the trailing comma.
                string CostIds = "";
                if (Row["CastId"].ToString().IndexOf("'") > -1)
                {
                    CostIds = ToSqlInList(Row["CastId"].ToString());
                }
                else
                {
                    string[] arr = Row["CastId"].ToString().Split(',');
                    for (int i = 0; i < arr.Length; i++)
                    {
                        CostIds = CostIds + "'" + arr[i] + "',";
                    }
                    CostIds = CostIds.Substring(0, CostIds.Length - 1);
                }
                // strSql collects only condition fragments that each start with AND, not a full
                // statement. The whole text is sent to the procedure as @strWhere.
                strSql.Append(" AND CostId IN (" + CostIds + ") ");
            }
            //合同类型
            if (Row.Table.Columns.Contains("SubjectId") && Row["SubjectId"].ToString() != "")
            {
                // SubjectId uses the same two-way quoting as CastId above, but filters the CsId
                // column.
                string CsIds = "";
                if (Row["SubjectId"].ToString().IndexOf("'") > -1)
                {
                    CsIds = ToSqlInList(Row["SubjectId"].ToString());
                }
                else
                {
                    string[] arr = Row["SubjectId"].ToString().Split(',');
                    for (int i = 0; i < arr.Length; i++)
                    {
                        CsIds = CsIds + "'" + arr[i] + "',";
                    }
                    CsIds = CsIds.Substring(0, CsIds.Length - 1);
                }
                strSql.Append(" AND CsId IN (" + CsIds + ") ");
            }


            //直属公司收付款审批金额开始日期
            if (Row.Table.Columns.Contains("DateStart") && Row["DateStart"].ToString() != "")
            {
                // The value is parsed to a DateTime and then joined into the text through
                // DateTime.ToString. The literal's format therefore follows the current culture.
                // Both bounds are inclusive.
                strSql.Append(" AND PayMonth >= '" + Convert.ToDateTime(Row["DateStart"]) + "' ");
            }
            //直属公司收付款审批金额结束日期
            if (Row.Table.Columns.Contains("DateEnd") && Row["DateEnd"].ToString() != "")
            {
                strSql.Append(" AND PayMonth <= '" + Convert.ToDateTime(Row["DateEnd"]) + "' ");
            }
            if (Row.Table.Columns.Contains("StatisticsType") && Row["StatisticsType"].ToString() != "")
            {
                sort = Row["StatisticsType"].ToString().Trim();
                // "Company" orders by CostId first and "Subject" by CsId first, both then by CsId
                // or CostId and Months. Any other value orders by Months alone.
                if (Row["StatisticsType"].ToString().Trim() == "Company")
                {
                    orderBy = " order by  CostId,CsId,Months ";
                }
                else if (Row["StatisticsType"].ToString().Trim() == "Subject")
                {
                    orderBy = " order by  CsId,CostId,Months ";
                }
                else
                {
                    orderBy = " order by Months ";
                }
            }

            // The condition text may be up to 5000 characters and the ORDER BY text up to 200.
            SqlParameter[] parameters = {
					new SqlParameter("@strWhere", SqlDbType.NVarChar,5000),
                    new SqlParameter("@orderBy", SqlDbType.NVarChar,200)          
					};
            parameters[0].Value = strSql.ToString();
            parameters[1].Value = orderBy;
            #endregion
            DataTable dtAccounting = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_CM_PayDetail_Statistics_Filter", parameters, "RetDataSet").Tables[0];



            // The view wraps the procedure's original result. Both distinct tables below are taken
            // from it, even after dtAccounting is reassigned.
            DataView dtdataView = new DataView(dtAccounting);//初始化一个dtManageType的视图，方便排序及去重
            // Distinct over every column, named by GetColumnsByDataTable, drops rows that are
            // exact duplicates before the monthly lookups.
            dtAccounting = dtdataView.ToTable(true, GetColumnsByDataTable(dtAccounting));//去重
            string[] statisticsColumns = { "CostId", "CsId", "CastName", "SubjectName" };
            // datatablelist has one row per distinct CostId, CsId, CastName and SubjectName
            // combination. Each combination becomes one detail row of the output.
            DataTable datatablelist = dtdataView.ToTable(true, statisticsColumns);
            DataTable dtNewAccounting = dtAccounting.Clone();
            dtNewAccounting.Clear();

            // The empty slot at index 0 lets i/3 and i/6 index directly. i = 3, 6, 9, 12 give Col1
            // entries 1 to 4, and i = 6, 12 give Col2 entries 1 and 2.
            string[] Col1 = new string[5] { "", "OneQuarter", "TwoQuarter", "ThreeQuarter", "FourQuarter" };
            string[] Col2 = new string[3] { "", "UpYear", "DownYear" };
            // Each month adds an All and a Paid column. After March, June, September and December
            // a quarter pair follows, and after June and December a half-year pair. Example: i = 6
            // adds JuneAll, JunePaid, TwoQuarterAll, TwoQuarterPaid, UpYearAll and UpYearPaid.
            for (int i = 1; i <= 12; i++)
            {
                dtNewAccounting.Columns.Add(CaseMonth(i) + "All");
                dtNewAccounting.Columns.Add(CaseMonth(i) + "Paid");
                //合计
                if (i % 3 == 0)
                {
                    dtNewAccounting.Columns.Add(Col1[i / 3] + "All");
                    dtNewAccounting.Columns.Add(Col1[i / 3] + "Paid");
                }
                if ((i % 6) == 0)
                {
                    dtNewAccounting.Columns.Add(Col2[i / 6] + "All");
                    dtNewAccounting.Columns.Add(Col2[i / 6] + "Paid");
                }
            }
            dtNewAccounting.Columns.Add("YearAll");
            dtNewAccounting.Columns.Add("YearPaid");
            string beginCostId = "";
            string TotalCastName = "";
            string strColumns = "";
            string sortName = "";
            // Subject reports group and label subtotals by CsId and SubjectName. Every other type
            // groups by CostId and CastName.
            if (sort == "Subject")
            {
                strColumns = "CsId";
                sortName = "SubjectName";
            }
            else
            {
                strColumns = "CostId";
                sortName = "CastName";
            }
            //合同数据行数
            int DTlength = dtAccounting.Rows.Count;
            DataRow addnew = dtNewAccounting.NewRow();
            // all/all1 collect quarter PayMoney and AlreadyPaid, all2/all3 collect the half year,
            // and all4/all5 collect the full year for one detail row.
            decimal all = 0;
            decimal all1 = 0;
            decimal all2 = 0;
            decimal all3 = 0;
            decimal all4 = 0;
            decimal all5 = 0;

            for (int ii = 0; ii < datatablelist.Rows.Count; ii++)
            {
                // With more than one combination, the first row sets the group key. With exactly
                // one, that row takes the else branch: beginCostId is still "", Select finds no
                // rows, no subtotal is written, and the key is then set.
                if (ii == 0 && datatablelist.Rows.Count != 1)
                {
                    TotalCastName = datatablelist.Rows[ii][sortName].ToString();
                    beginCostId = datatablelist.Rows[ii][strColumns].ToString();
                }
                else
                {
                    // When the key changes, the detail rows already written for the previous key
                    // are found by Select on the grouping column. They are summed into a subtotal
                    // before the current row is written.
                    if (beginCostId != datatablelist.Rows[ii][strColumns].ToString())
                    {
                        DataRow[] rowsall = dtNewAccounting.Select(strColumns + "='" + beginCostId + "'");
                        if (rowsall.Length != 0)
                        {
                            addnew = dtNewAccounting.NewRow();
                            // Subtotal rows are marked with CostId "Statistics". The grand total
                            // later selects on this marker, and the row is labelled in the name
                            // column.
                            addnew["CostId"] = "Statistics";
                            addnew[sortName] = TotalCastName + "_小计";
                        }

                        for (int j = 0; j < rowsall.Length; j++)
                        {
                            // Columns from position 7 to the last are summed, which includes the
                            // month, quarter, half-year and year columns appended above. The
                            // group's first row sets each cell, and later rows add to it.
                            for (int k = 7; k < dtNewAccounting.Columns.Count; k++)
                            {
                                if (j != 0)
                                    addnew[dtNewAccounting.Columns[k].ColumnName] = Convert.ToDecimal(addnew[dtNewAccounting.Columns[k].ColumnName]) + Convert.ToDecimal(rowsall[j][dtNewAccounting.Columns[k].ColumnName].ToString());
                                else
                                    addnew[dtNewAccounting.Columns[k].ColumnName] = Convert.ToDecimal(rowsall[j][dtNewAccounting.Columns[k].ColumnName].ToString());
                            }

                        }
                        if (rowsall.Length != 0)
                            dtNewAccounting.Rows.Add(addnew);
                        beginCostId = datatablelist.Rows[ii][strColumns].ToString();
                        TotalCastName = datatablelist.Rows[ii][sortName].ToString();
                    }
                }

                // A fresh detail row is built for the current combination, with its four key
                // fields copied from datatablelist.
                addnew = dtNewAccounting.NewRow();
                #region
                // Only the yearly accumulators are reset for each row. The quarter and half-year
                // ones are zeroed when their period closes, and month 12 closes both, so every row
                // starts from zero.
                all5 = 0;
                all4 = 0;
                addnew["CostId"] = datatablelist.Rows[ii]["CostId"];
                addnew["CsId"] = datatablelist.Rows[ii]["CsId"];
                addnew["CastName"] = datatablelist.Rows[ii]["CastName"];
                addnew["SubjectName"] = datatablelist.Rows[ii]["SubjectName"];
                for (int i = 1; i <= 12; i++)
                {
                    // This looks up the procedure row for this CostId, CsId and month. Only the
                    // first match is read, and a month with no row gets 0 in both its All and Paid
                    // columns.
                    DataRow[] rows = dtAccounting.Select("CostId='" + datatablelist.Rows[ii]["CostId"] + "' and CsId='" + datatablelist.Rows[ii]["CsId"] + "' and Months=" + i);
                    if (rows.Length != 0)
                    {


                        // A month that is found adds its PayMoney and AlreadyPaid to all three
                        // running pairs: quarter, half year and year.
                        addnew[CaseMonth(i) + "All"] = Convert.ToDecimal(rows[0]["PayMoney"]);
                        addnew[CaseMonth(i) + "Paid"] = Convert.ToDecimal(rows[0]["AlreadyPaid"]);

                        all += Convert.ToDecimal(rows[0]["PayMoney"]);
                        all1 += Convert.ToDecimal(rows[0]["AlreadyPaid"]);


                        all2 += Convert.ToDecimal(rows[0]["PayMoney"]);
                        all3 += Convert.ToDecimal(rows[0]["AlreadyPaid"]);

                        all4 += Convert.ToDecimal(rows[0]["PayMoney"]);
                        all5 += Convert.ToDecimal(rows[0]["AlreadyPaid"]);


                    }
                    else
                    {
                        addnew[CaseMonth(i) + "All"] = 0;
                        addnew[CaseMonth(i) + "Paid"] = 0;
                    }
                    //合计
                    if (i % 3 == 0)
                    {
                        // At each quarter end, the running pair is written and reset. Example:
                        // January 10, no February row and March 5 give OneQuarterAll = 15.
                        addnew[Col1[i / 3] + "All"] = all;
                        addnew[Col1[i / 3] + "Paid"] = all1;
                        all = 0;
                        all1 = 0;
                    }
                    if (i % 6 == 0)
                    {
                        // At months 6 and 12, the six-month sums go to UpYear or DownYear
                        // respectively and are reset.
                        addnew[Col2[i / 6] + "All"] = all2;
                        addnew[Col2[i / 6] + "Paid"] = all3;
                        all2 = 0;
                        all3 = 0;
                    }



                }

                // The yearly pair holds the sum of all twelve months of this detail row.
                addnew["YearAll"] = all4;
                addnew["YearPaid"] = all5;
                dtNewAccounting.Rows.Add(addnew);
                #endregion

                // After the last combination's detail row, its group is closed. beginCostId
                // already holds this row's key, so the Select includes it.
                if (ii == datatablelist.Rows.Count - 1)
                {
                    DataRow[] rowsall = dtNewAccounting.Select(strColumns + "='" + beginCostId + "'");
                    if (rowsall.Length != 0)
                    {
                        addnew = dtNewAccounting.NewRow();
                        addnew["CostId"] = "Statistics";
                        addnew[sortName] = TotalCastName + "_小计";
                    }
                    for (int j = 0; j < rowsall.Length; j++)
                    {
                        for (int k = 7; k < dtNewAccounting.Columns.Count; k++)
                        {
                            if (j != 0)
                                addnew[dtNewAccounting.Columns[k].ColumnName] = Convert.ToDecimal(addnew[dtNewAccounting.Columns[k].ColumnName]) + Convert.ToDecimal(rowsall[j][dtNewAccounting.Columns[k].ColumnName].ToString());
                            else
                                addnew[dtNewAccounting.Columns[k].ColumnName] = Convert.ToDecimal(rowsall[j][dtNewAccounting.Columns[k].ColumnName].ToString());
                        }

                    }
                    if (rowsall.Length != 0)
                        dtNewAccounting.Rows.Add(addnew);
                }
            }
            // The grand total sums only the rows marked "Statistics", which are the subtotals.
            // Detail rows are therefore not counted twice.
            DataRow[] rows1 = dtNewAccounting.Select("CostId='Statistics'");
            if (rows1.Length != 0)
            {
                addnew = dtNewAccounting.NewRow();
                // The total row gets an empty CostId, so it is not itself picked up as a
                // "Statistics" row.
                addnew["CostId"] = "";
                addnew[sortName] = "合计";
            }
            for (int j = 0; j < rows1.Length; j++)
            {
                for (int k = 7; k < dtNewAccounting.Columns.Count; k++)
                {
                    if (j != 0)
                        addnew[dtNewAccounting.Columns[k].ColumnName] = Convert.ToDecimal(addnew[dtNewAccounting.Columns[k].ColumnName]) + Convert.ToDecimal(rows1[j][dtNewAccounting.Columns[k].ColumnName].ToString());
                    else
                        addnew[dtNewAccounting.Columns[k].ColumnName] = Convert.ToDecimal(rows1[j][dtNewAccounting.Columns[k].ColumnName].ToString());
                }

            }
            // This row is added in every case. With no data, addnew is still the unattached row
            // created before the loop, so the output is one blank row.
            dtNewAccounting.Rows.Add(addnew);

            // The detail, subtotal and total rows are serialized together in the order they were
            // added.
            strresult = JSONHelper.DataTableToEasyUiJson(dtNewAccounting);
            return strresult;

        }


        /// <summary>
        /// Normalizes a comma list into quoted SQL literals. Example: "a,'b''c', d" gives
        /// 'a','b''c','d'. An empty string gives a single '' literal.
        /// </summary>
        private static string ToSqlInList(string value)
        {
            StringBuilder list = new StringBuilder();
            foreach (string part in value.Split(','))
            {
                string item = part.Trim();
                // One pair of surrounding quotes is removed and doubled quotes are undone.
                // Already-quoted items and bare items then give the same output, and quotes are
                // not doubled twice.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                if (list.Length > 0)
                    list.Append(",");
                // Every item is escaped again and wrapped in quotes, with commas placed only
                // between items.
                list.Append("'").Append(item.Replace("'", "''")).Append("'");
            }
            return list.ToString();
        }


        // 获取表中所有字段名称
        public static string[] GetColumnsByDataTable(DataTable dt)
        {
            // Returns null when the table has no columns. Otherwise it returns the names in column
            // order.
            string[] strColumns = null;

            if (dt.Columns.Count > 0)
            {
                int columnNum = 0;
                columnNum = dt.Columns.Count;
                strColumns = new string[columnNum];
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    strColumns[i] = dt.Columns[i].ColumnName;
                }
            }

            return strColumns;
        }


        /// <summary>
        /// 月份转英文
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public string CaseMonth(int i)
        {

            // Values outside 1 to 12 give "". The names become column prefixes, so the columns
            // created and filled in PaymenApprovalStatistics must both go through this method.
            string month = "";
            switch (i)
            {
                case 1:
                    month = "January";
                    break;
                case 2:
                    month = "February";
                    break;
                case 3:
                    month = "March";
                    break;
                case 4:
                    month = "April";
                    break;
                case 5:
                    month = "May";
                    break;
                case 6:
                    month = "June";
                    break;
                case 7:
                    month = "July";
                    break;
                case 8:
                    month = "August";
                    break;
                case 9:
                    month = "September";
                    break;
                case 10:
                    month = "October";
                    break;
                case 11:
                    month = "November";
                    break;
                case 12:
                    month = "December";
                    break;
            }
            return month;

        }


        /// <summary>
        /// 合同管理统计
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetContractManageStatistics(DataRow Row)
        {
            // StatisticsType decides which table alias each filter uses. Values other than "按单位"
            // and "按类别" apply only the date filters. The request row must have StatisticsType and
            // CompanyType columns.
            string StrCondition = "";
            if (Row["StatisticsType"].ToString() == "按单位")
            {
                #region 科目
                if (Row.Table.Columns.Contains("CostId") && Row["CostId"].ToString() != "")
                {
                    string str = Row["CostId"].ToString();
                    if (!string.IsNullOrEmpty(str))
                    {
                        string ids = "";
                        // Empty items are skipped and quotes are doubled. The leading comma is
                        // then removed, so "x,,y" becomes ",'x','y'" and then "'x','y'".
                        string[] id = str.Split(',');
                        foreach (string d in id)
                        {
                            if (!string.IsNullOrEmpty(d))
                                ids = ids + "," + "'" + d.Replace("'", "''") + "'";
                        }
                        // If every item is empty, ids stays empty and no CostId filter is added.
                        if (ids.Length > 0)
                        {
                            ids = ids.Substring(1, ids.Length - 1);
                            StrCondition = StrCondition + " AND A.CostId IN (" + ids + ")";
                        }
                    }
                }
                #endregion
                #region 合同类型
                if (Row.Table.Columns.Contains("ContractType") && Row["ContractType"].ToString() != "")
                {
                    string str = Row["ContractType"].ToString();
                    if (!string.IsNullOrEmpty(str))
                    {
                        string ids = "";
                        string[] id = str.Split(',');
                        foreach (string d in id)
                        {
                            if (!string.IsNullOrEmpty(d))
                                ids = ids + "," + "'" + d.Replace("'", "''") + "'";
                        }
                        if (ids.Length > 0)
                        {
                            ids = ids.Substring(1, ids.Length - 1);
                            // In this mode ContractType filters C.ContractType. In "按类别" mode the
                            // same input filters A.CtId.
                            StrCondition = StrCondition + " AND C.ContractType IN (" + ids + ")";
                        }
                    }
                }
                #endregion
                #region 状态
                if (Row.Table.Columns.Contains("Statue") && Row["Statue"].ToString() != "")
                {
                    string str = Row["Statue"].ToString();
                    if (!string.IsNullOrEmpty(str))
                    {
                        string ids = "";
                        string[] id = str.Split(',');
                        foreach (string d in id)
                        {
                            if (!string.IsNullOrEmpty(d))
                                ids = ids + "," + "'" + d.Replace("'", "''") + "'";
                        }
                        if (ids.Length > 0)
                        {
                            ids = ids.Substring(1, ids.Length - 1);
                            StrCondition = StrCondition + " AND C.Statue IN (" + ids + ")";
                        }
                    }
                }
                #endregion
            }
            // "按类别" mode filters CostId on alias E, ContractType on A.CtId and Statue on alias B.
            if (Row["StatisticsType"].ToString() == "按类别")
            {
                #region 科目
                if (Row.Table.Columns.Contains("CostId") && Row["CostId"].ToString() != "")
                {
                    string str = Row["CostId"].ToString();
                    if (!string.IsNullOrEmpty(str))
                    {
                        string ids = "";
                        string[] id = str.Split(',');
                        foreach (string d in id)
                        {
                            if (!string.IsNullOrEmpty(d))
                                ids = ids + "," + "'" + d.Replace("'", "''") + "'";
                        }
                        if (ids.Length > 0)
                        {
                            ids = ids.Substring(1, ids.Length - 1);
                            StrCondition = StrCondition + " AND E.CostId IN (" + ids + ")";
                        }
                    }
                }
                #endregion
                #region 合同类型
                if (Row.Table.Columns.Contains("ContractType") && Row["ContractType"].ToString() != "")
                {
                    string str = Row["ContractType"].ToString();
                    if (!string.IsNullOrEmpty(str))
                    {
                        string ids = "";
                        string[] id = str.Split(',');
                        foreach (string d in id)
                        {
                            if (!string.IsNullOrEmpty(d))
                                ids = ids + "," + "'" + d.Replace("'", "''") + "'";
                        }
                        if (ids.Length > 0)
                        {
                            ids = ids.Substring(1, ids.Length - 1);
                            StrCondition = StrCondition + " AND A.CtId IN (" + ids + ")";
                        }
                    }
                }
                #endregion
                #region 状态
                if (Row.Table.Columns.Contains("Statue") && Row["Statue"].ToString() != "")
                {
                    string str = Row["Statue"].ToString();
                    if (!string.IsNullOrEmpty(str))
                    {
                        string ids = "";
                        string[] id = str.Split(',');
                        foreach (string d in id)
                        {
                            if (!string.IsNullOrEmpty(d))
                                ids = ids + "," + "'" + d.Replace("'", "''") + "'";
                        }
                        if (ids.Length > 0)
                        {
                            ids = ids.Substring(1, ids.Length - 1);
                            StrCondition = StrCondition + " AND B.Statue IN (" + ids + ")";
                        }
                    }
                }
                #endregion
            }


            // The value is split on '-', and its first three parts are joined and parsed as a
            // long. This is compared with CONVERT style 112, which gives yyyymmdd digits. The
            // input must have at least three numeric parts, with zero-padded month and day so the
            // digits line up.
            if (Row.Table.Columns.Contains("ContractBegin") && Row["ContractBegin"].ToString() != "")
            {
                string[] str = Row["ContractBegin"].ToString().Split('-');
                StrCondition = StrCondition + " AND CONVERT(VARCHAR(8),ContractBegin,112) >= " + long.Parse(str[0] + str[1] + str[2]);
            }
            // The end bound is inclusive and uses the same yyyymmdd number built from the first
            // three '-' parts.
            if (Row.Table.Columns.Contains("ContractEnd") && Row["ContractEnd"].ToString() != "")
            {
                string[] str = Row["ContractEnd"].ToString().Split('-');
                StrCondition = StrCondition + " AND CONVERT(VARCHAR(8),ContractEnd,112) <= " + long.Parse(str[0] + str[1] + str[2]);
            }

            // The condition, StatisticsType and CompanyType go to the procedure as separate
            // parameters.
            DataSet ds = GetList(bp.LoginSQLConnStr, StrCondition, Row["StatisticsType"].ToString(), Row["CompanyType"].ToString(), "Proc_CM_ContractManageStatistics");
            // A separate one-row table carries the count of rows in the first result table.
            DataTable dt = new DataTable();
            DataRow NewRow = dt.NewRow();
            dt.Rows.Add(NewRow);
            //给合同库表数据表格第一行添加总行数列
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "TotalSize";
            // When a column is added to a table that already has rows, those rows get its
            // DefaultValue. The one row therefore holds the row count as a string.
            column.DefaultValue = ds.Tables[0].Rows.Count;
            dt.Columns.Add(column);
            //将总行数列所在的datatable添加到表格数据model中
            ds.Tables.Add(dt);
            // The grid JSON is built from the full set, with the count table appended last.
            string strresult = JSONHelper.ToEasyUiGrid(ds);
            return strresult;
        }



        /// <summary>
        /// 合同结算统计
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetContractChargeStatistics(DataRow Row)
        {

            // "按单位" filters CostId on A and CsId on C. "按科目" filters CostId on C, CsId on A and
            // Statue on B. The Statue filter exists only in "按科目" mode.
            string StrCondition = "";
            if (Row["StatisticsType"].ToString() == "按单位")
            {
                #region 类别
                if (Row.Table.Columns.Contains("CostId") && Row["CostId"].ToString() != "")
                {
                    string str = Row["CostId"].ToString();
                    if (!string.IsNullOrEmpty(str))
                    {
                        string ids = "";
                        string[] id = str.Split(',');
                        foreach (string d in id)
                        {
                            if (!string.IsNullOrEmpty(d))
                                ids = ids + "," + "'" + d.Replace("'", "''") + "'";
                        }
                        if (ids.Length > 0)
                        {
                            ids = ids.Substring(1, ids.Length - 1);
                            StrCondition = StrCondition + " AND A.CostId IN (" + ids + ")";
                        }
                    }
                }
                #endregion
                #region 科目
                if (Row.Table.Columns.Contains("CsId") && Row["CsId"].ToString() != "")
                {
                    string str = Row["CsId"].ToString();
                    if (!string.IsNullOrEmpty(str))
                    {
                        string ids = "";
                        string[] id = str.Split(',');
                        foreach (string d in id)
                        {
                            if (!string.IsNullOrEmpty(d))
                                ids = ids + "," + "'" + d.Replace("'", "''") + "'";
                        }
                        if (ids.Length > 0)
                        {
                            ids = ids.Substring(1, ids.Length - 1);
                            StrCondition = StrCondition + " AND C.CsId IN (" + ids + ")";
                        }
                    }
                }
                #endregion
            }
            if (Row["StatisticsType"].ToString() == "按科目")
            {
                #region 类别
                if (Row.Table.Columns.Contains("CostId") && Row["CostId"].ToString() != "")
                {
                    string str = Row["CostId"].ToString();
                    if (!string.IsNullOrEmpty(str))
                    {
                        string ids = "";
                        string[] id = str.Split(',');
                        foreach (string d in id)
                        {
                            if (!string.IsNullOrEmpty(d))
                                ids = ids + "," + "'" + d.Replace("'", "''") + "'";
                        }
                        if (ids.Length > 0)
                        {
                            ids = ids.Substring(1, ids.Length - 1);
                            StrCondition = StrCondition + " AND C.CostId IN (" + ids + ")";
                        }
                    }
                }
                #endregion
                #region 科目
                if (Row.Table.Columns.Contains("CsId") && Row["CsId"].ToString() != "")
                {
                    string str = Row["CsId"].ToString();
                    if (!string.IsNullOrEmpty(str))
                    {
                        string ids = "";
                        string[] id = str.Split(',');
                        foreach (string d in id)
                        {
                            if (!string.IsNullOrEmpty(d))
                                ids = ids + "," + "'" + d.Replace("'", "''") + "'";
                        }
                        if (ids.Length > 0)
                        {
                            ids = ids.Substring(1, ids.Length - 1);
                            StrCondition = StrCondition + " AND A.CsId IN (" + ids + ")";
                        }
                    }
                }
                #endregion
                #region 状态
                if (Row.Table.Columns.Contains("Statue") && Row["Statue"].ToString() != "")
                {
                    string str = Row["Statue"].ToString();
                    if (!string.IsNullOrEmpty(str))
                    {
                        string ids = "";
                        string[] id = str.Split(',');
                        foreach (string d in id)
                        {
                            if (!string.IsNullOrEmpty(d))
                                ids = ids + "," + "'" + d.Replace("'", "''") + "'";
                        }
                        if (ids.Length > 0)
                        {
                            ids = ids.Substring(1, ids.Length - 1);
                            StrCondition = StrCondition + " AND B.Statue IN (" + ids + ")";
                        }
                    }
                }
                #endregion
            }


            if (Row.Table.Columns.Contains("ContractBegin") && Row["ContractBegin"].ToString() != "")
            {
                string[] str = Row["ContractBegin"].ToString().Split('-');
                StrCondition = StrCondition + " AND CONVERT(VARCHAR(8),ContractBegin,112) >= " + long.Parse(str[0] + str[1] + str[2]);
            }
            if (Row.Table.Columns.Contains("ContractEnd") && Row["ContractEnd"].ToString() != "")
            {
                string[] str = Row["ContractEnd"].ToString().Split('-');
                StrCondition = StrCondition + " AND CONVERT(VARCHAR(8),ContractEnd,112) <= " + long.Parse(str[0] + str[1] + str[2]);
            }

            // Handling time adds a second inclusive range, built with the same yyyymmdd numbers as
            // the contract dates.
            if (Row.Table.Columns.Contains("TransactorTimeBegin") && Row["TransactorTimeBegin"].ToString() != "")
            {
                string[] str = Row["TransactorTimeBegin"].ToString().Split('-');
                StrCondition = StrCondition + " AND CONVERT(VARCHAR(8),TransactorTime,112) >= " + long.Parse(str[0] + str[1] + str[2]);
            }
            if (Row.Table.Columns.Contains("TransactorTimeEnd") && Row["TransactorTimeEnd"].ToString() != "")
            {
                string[] str = Row["TransactorTimeEnd"].ToString().Split('-');
                StrCondition = StrCondition + " AND CONVERT(VARCHAR(8),TransactorTime,112) <= " + long.Parse(str[0] + str[1] + str[2]);
            }

            // This is the same call pattern as the contract management report, with a different
            // procedure.
            DataSet ds = GetList(bp.LoginSQLConnStr, StrCondition, Row["StatisticsType"].ToString(), Row["CompanyType"].ToString(), "Proc_CM_ContractChargeStatistics");

            DataTable dt = new DataTable();
            DataRow NewRow = dt.NewRow();
            dt.Rows.Add(NewRow);
            //给合同库表数据表格第一行添加总行数列
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "TotalSize";
            column.DefaultValue = ds.Tables[0].Rows.Count;
            dt.Columns.Add(column);
            //将总行数列所在的datatable添加到表格数据model中
            ds.Tables.Add(dt);
            // As in the contract management report, the count table is appended before
            // serializing.
            string strresult = JSONHelper.ToEasyUiGrid(ds);
            return strresult;
        }




        /// <summary>
        /// datatable
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public DataTable GetContractChargeStatisticsDatatable(DataRow Row)
        {
            // Unlike GetContractChargeStatistics, this method has no StatisticsType mode. Its list
            // filters come from BaseFun.ConvertSearchSql with the "stringIn" tag for CostId,
            // ContractType and Statue.
            string StrCondition = " ";
            string[,] colArray = new string[3, 2] { 
                { "CostId", "stringIn" },
                { "ContractType", "stringIn" },
                { "Statue", "stringIn" }
            };
            StrCondition += BaseFun.ConvertSearchSql(Row, colArray);

            if (Row.Table.Columns.Contains("ContractBegin") && Row["ContractBegin"].ToString() != "")
            {
                string[] str = Row["ContractBegin"].ToString().Split('-');
                StrCondition = StrCondition + " AND CONVERT(VARCHAR(8),ContractBegin,112) >= " + long.Parse(str[0] + str[1] + str[2]);
            }
            if (Row.Table.Columns.Contains("ContractEnd") && Row["ContractEnd"].ToString() != "")
            {
                string[] str = Row["ContractEnd"].ToString().Split('-');
                StrCondition = StrCondition + " AND CONVERT(VARCHAR(8),ContractEnd,112) <= " + long.Parse(str[0] + str[1] + str[2]);
            }

            if (Row.Table.Columns.Contains("TransactorTimeBegin") && Row["TransactorTimeBegin"].ToString() != "")
            {
                string[] str = Row["TransactorTimeBegin"].ToString().Split('-');
                StrCondition = StrCondition + " AND CONVERT(VARCHAR(8),TransactorTime,112) >= " + long.Parse(str[0] + str[1] + str[2]);
            }
            if (Row.Table.Columns.Contains("TransactorTimeEnd") && Row["TransactorTimeEnd"].ToString() != "")
            {
                string[] str = Row["TransactorTimeEnd"].ToString().Split('-');
                StrCondition = StrCondition + " AND CONVERT(VARCHAR(8),TransactorTime,112) <= " + long.Parse(str[0] + str[1] + str[2]);
            }
            DataSet ds = null;
            int pageCount;
            int totalCount;
            // This queries View_Cm_GetContractChargeStatistics through BaseGetData.GetList,
            // passing "CastName" and "CostId" along with the condition. Only the first table is
            // returned, with no count table attached.
            ds = Libraries.BaseGetData.GetList(bp.LoginSQLConnStr, out pageCount, out totalCount, StrCondition, 1, 100000000, "CastName", 1, "View_Cm_GetContractChargeStatistics", "CostId");
            return ds.Tables[0]; ;
        }


        public static DataSet GetList(string LoginSQLConnStr, string StrCondition, string StatisticsType, string CompanyType, string SqlProc)
        {
            // This assigns the static DbHelperSQL connection string, which stays set for later
            // users of that class. The procedure itself runs through a new DbHelperSQLP built on
            // PubConstant.PrivateConnectionString.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            // The condition is sent as VarChar up to 8000 characters. CompanyType and
            // StatisticsType are sent as VarChar up to 100 each.
            SqlParameter[] parameters = {
					new SqlParameter("@StrCondition", SqlDbType.VarChar,8000),
                    new SqlParameter("@CompanyType", SqlDbType.VarChar,100),
                    new SqlParameter("@StatisticsType", SqlDbType.VarChar,100)
					};
            parameters[0].Value = StrCondition;
            parameters[1].Value = CompanyType;
            parameters[2].Value = StatisticsType;
            // SqlProc names the procedure to run, and the whole DataSet is returned so that
            // callers can add tables to it.
            DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure(SqlProc, parameters, "RetDataSet");
            return ds;
        }




    }




}
