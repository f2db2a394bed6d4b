/*
 * Runs a fee-generation batch as a worker object whose public fields are both its input and its
 * progress output. A caller fills the connection string, community ID, period, user, filter names,
 * CostIDs and myDataSet, then calls dowork; another thread can read Percent, State, ResultsOmit,
 * ErrMsg and the times. dowork inserts one audit header, clears the user's earlier result rows,
 * then for each data row inserts or updates detail rows month by month, or quarter by quarter, and
 * logs one result row per attempt. When bIsAuditing is false, it also audits the header before the
 * details are written and, afterwards, each detail IID between the reported minimum and maximum.
 */
using System;
using System.Text;
using System.Data;

namespace Libraries
{
    public class workFees
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public workFees() { }

        #region 属性
        /// <summary>
        /// Written only at the end of dowork: BgWorkState.完成 after success, or BgWorkState.发生错误
        /// after an exception.
        /// </summary>
        public int State = 0;
        /// <summary>
        /// Progress from 0 to 100, recomputed after each data row and during the audit pass. The
        /// finally block resets it to 0, so it reads 0 once dowork returns.
        /// </summary>
        public int Percent = 0;
        public bool Result = false;
        /// <summary>
        /// Gets one line of success and failure counts per successful dowork call. Lines are
        /// appended and never cleared here.
        /// </summary>
        public StringBuilder ResultsOmit = new StringBuilder("");
        public string HitResult = "";
        public DateTime StartTime;
        public System.DateTime FinishTime;
        public System.DateTime ErrorTime;
        public string SQLConnStr;
        public int iCommID;
        /// <summary>
        /// The only period inputs. Both bounds of the month range in dowork, and all three header
        /// year/month pairs, come from this one year and month.
        /// </summary>
        public int iCreYear1;
        public int iCreMonth1;
        /// <summary>
        /// When false, dowork audits the header before writing details and audits every detail IID
        /// afterwards. When true, neither audit step runs.
        /// </summary>
        public bool bIsAuditing;
        /// <summary>
        /// Reset to 0 at the start of dowork and set to 1 when the detail audit pass begins.
        /// </summary>
        public int iFlagAudit;
        public string UserCode;
        public string UserRoles;
        public string BuildNames;
        public string CustTypeName;
        /// <summary>
        /// Comma-separated cost IDs. Empty gives CreateType 1; exactly one ID keeps CreateType 0
        /// and uses that ID as the header CostID; two or more give CreateType 3 with CostID 0.
        /// </summary>
        public string CostIDs;
        public string CostNames;
        /// <summary>
        /// Table 0 must carry every column read per row: StanID, RoomID, CustID, CostID, HandID,
        /// MeterSign, StanFormula, CalcBeginDate, CustName, RoomSign, CostName, StanName and
        /// ChargeCycle.
        /// </summary>
        public DataSet myDataSet;
        public int DataCount;
        public string ErrMsg;
        /// <summary>
        /// Passed to AppGlobal.LogError together with any exception caught in dowork.
        /// </summary>
        public string ReqPath;
        #endregion

        #region 执行导入处理
        public void dowork()
        {
            try
            {
                // decDataCount divides the row index for Percent. With an empty table the row loop
                // never runs, so that division is never reached.
                long lCount = System.Convert.ToInt64(myDataSet.Tables[0].Rows.Count);
                decimal decDataCount = System.Convert.ToDecimal(lCount);
                int iDataIndex = 0;
                this.iFlagAudit = 0;
                int iResultSuccNum = 0;
                int iResultFailNum = 0;
                // Months are packed as year*100+month for range checks; for example, 2024 and 3
                // give 202403. Both bounds come from iCreYear1 and iCreMonth1, so the range covers
                // that single month.
                int iCreYearMonth1 = iCreYear1 * 100 + iCreMonth1;
                int iCreYearMonth2 = iCreYear1 * 100 + iCreMonth1;

                long lAuditID = 0;
                long lIID = 0;
                int iCreateType = 0;
                long lCostID = 0;
                string[] arrCost;
                string sRemark;

                string strCustName, strRoomSign, strCostName, strStanName;
                int iCreYear, iCreMonth, iBeginMonth;

                iCreYear = iCreYear1;
                iCreMonth = iCreMonth1;

                if (CostIDs == "")
                {
                    iCreateType = 1;
                }
                else
                {
                    arrCost = CostIDs.Split(',');
                    if (arrCost.Length == 1)
                    {
                        lCostID = AppGlobal.StrToLong(arrCost[0]);
                    }

                    if (arrCost.Length > 1)
                    {
                        iCreateType = 3;
                        lCostID = 0;
                    }
                }
                // Builds BCreRange from the non-empty building, customer type and cost names, in
                // that order. Each name gets its own label, and parts are joined by '/'.
                sRemark = "";
                if (BuildNames != "")
                {
                    if (sRemark != "")
                    {
                        sRemark += "/楼宇：" + BuildNames;
                    }
                    else
                    {
                        sRemark = "楼宇：" + BuildNames;
                    }
                }
                if (CustTypeName != "")
                {
                    if (sRemark != "")
                    {
                        sRemark += "/类别：" + CustTypeName;
                    }
                    else
                    {
                        sRemark = "类别：" + CustTypeName;
                    }
                }
                if (CostNames != "")
                {
                    if (sRemark != "")
                    {
                        sRemark += "/费用：" + CostNames;
                    }
                    else
                    {
                        sRemark = "费用：" + CostNames;
                    }
                }

                // Text over 250 characters is cut to 250 and a four-character suffix is added, so
                // the stored value can be 254 characters long.
                if (sRemark.Length > 250)
                {
                    sRemark = sRemark.Substring(0, 250) + "...等";
                }

                // AuditID starts at 0 because the insert assigns it. The ID returned by the insert
                // links every detail and audit call that follows.
                DBComTables.Charges.TbHSPRAuditingFees myHSPRAuditingFees = new DBComTables.Charges.TbHSPRAuditingFees();
                myHSPRAuditingFees.AuditID = 0;
                myHSPRAuditingFees.AuditType = TypeRule.TWAuditType.AllFees;
                myHSPRAuditingFees.BCreUserCode = UserCode;
                myHSPRAuditingFees.BCreDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                myHSPRAuditingFees.BCreRange = sRemark;
                myHSPRAuditingFees.CommID = iCommID;
                myHSPRAuditingFees.CostID = lCostID;
                myHSPRAuditingFees.CreYear = iCreYear1;
                myHSPRAuditingFees.CreMonth = iCreMonth1;
                myHSPRAuditingFees.CreYear1 = iCreYear1;
                myHSPRAuditingFees.CreMonth1 = iCreMonth1;
                myHSPRAuditingFees.CreYear2 = iCreYear1;
                myHSPRAuditingFees.CreMonth2 = iCreMonth1;
                myHSPRAuditingFees.CreateType = iCreateType;
                lAuditID = new BusinessRule.VelneRo(SQLConnStr).HSPR_AuditingFees_Base_Insert(ref myHSPRAuditingFees);
                // Without pre-auditing, the header is audited with type 1 before any detail row
                // exists.
                if (!this.bIsAuditing)
                {
                    int iType = 1;
                    new BusinessRule.VelneRo(SQLConnStr).HSPR_AuditingFees_Audit(lAuditID, iType, UserCode, UserRoles);

                }
                // Removes this user's earlier result rows for the community, so the result rows
                // afterwards come from this run only.
                new BusinessRule.VelneRo(SQLConnStr).HSPR_AuditingFeesResult_Delete(iCommID, UserCode);
                
                iDataIndex = 0;
                foreach (DataRow myDataRow in myDataSet.Tables[0].Rows)
                {
                    iDataIndex++;
                    // Per-row state is reset from the inputs, so a month advanced by the previous
                    // row never carries over. iBeginMonth counts steps from this row's start and
                    // is passed to each detail call.
                    iCreYearMonth1 = iCreYear1 * 100 + iCreMonth1;
                    iCreYearMonth2 = iCreYear1 * 100 + iCreMonth1;
                    iCreYear = iCreYear1;
                    iCreMonth = iCreMonth1;
                    iBeginMonth = 0;

                    long lStanID = AppGlobal.StrToLong(myDataRow["StanID"].ToString());
                    long lRoomID = AppGlobal.StrToLong(myDataRow["RoomID"].ToString());
                    long lCustID = AppGlobal.StrToLong(myDataRow["CustID"].ToString());
                    lCostID = AppGlobal.StrToLong(myDataRow["CostID"].ToString());
                    long lHandID = AppGlobal.StrToLong(myDataRow["HandID"].ToString());
                    string strMeterSign = myDataRow["MeterSign"].ToString();
                    string strStanFormula = myDataRow["StanFormula"].ToString();
                    string strCalcBeginDate = myDataRow["CalcBeginDate"].ToString();
                    strCustName = myDataRow["CustName"].ToString();
                    strRoomSign = myDataRow["RoomSign"].ToString();
                    strCostName = myDataRow["CostName"].ToString();
                    strStanName = myDataRow["StanName"].ToString();

                    // The start month defaults to the range start. A row with a CalcBeginDate and
                    // no MeterSign starts at that date's month instead.
                    int iMMBegin = iCreYearMonth1;

                    if (strCalcBeginDate != "" && strMeterSign == "")
                    {
                        DateTime oObDateTime = AppGlobal.StrToDate(strCalcBeginDate);
                        iCreYear = oObDateTime.Year;
                        iCreMonth = oObDateTime.Month;
                        iMMBegin = iCreYear * 100 + iCreMonth;
                        // A calc begin month outside the range logs one failure with the date and
                        // skips the row. For example, range 202403 with CalcBeginDate 2024-05-10
                        // gives 202405 > 202403.
                        if (iMMBegin < iCreYearMonth1 || iMMBegin > iCreYearMonth2)
                        {
                            iResultFailNum++;
                        
                            String strReson = "失败:未在入账月份范围(" + iCreYear1.ToString() +"年"+ iCreMonth1.ToString().PadLeft(2, '0') +"月到"+ iCreYear1.ToString() + "年" + iCreMonth1.ToString().PadLeft(2, '0') + "月)内;";
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_AuditingFeesResult_Insert(iCommID, UserCode, strCustName, strRoomSign, strCostName, strStanName, iCreYear, iCreMonth, AppGlobal.StrDateToDate(strCalcBeginDate), strReson,0);
                            continue;
                        }
                    }

                    // The five quarter formulas step three months per detail call; every other
                    // formula steps one month.
                    if (strStanFormula == TypeRule.TWStanFormula.QuarterFixed 
                        || strStanFormula == TypeRule.TWStanFormula.QuarterBuildArea 
                        || strStanFormula == TypeRule.TWStanFormula.QuarterInteriorArea
                        || strStanFormula == TypeRule.TWStanFormula.QuarterGardenArea
                        || strStanFormula == TypeRule.TWStanFormula.QuarterParkArea
                        )
                    {
                        // The outer loop runs while the reached month is within the range. For
                        // example, ChargeCycle 6 starting at 2024-11 calls InsUpdate for 2024-11
                        // with cycle 6 and for 2025-02 with cycle 3. It ends at month 5 of 2025,
                        // so iMMBegin becomes 202505.
                        while (iMMBegin <= iCreYearMonth2)
                        {
                            // ChargeCycle is re-read on each outer pass. A value of zero or less
                            // logs one failure and leaves the outer loop through the break.
                            int iCycleMonth = AppGlobal.StrToInt(myDataRow["ChargeCycle"].ToString());

                            string strReson = "" ;
                            if(iCycleMonth > 0)
                            {
                                while (iCycleMonth > 0)
                                {
                                    int iHSPRAuditingFeesResult = 0;
                                    // Success comes back through the out value: 1 means success
                                    // and anything else means failure. The returned text becomes
                                    // the logged reason in both cases.
                                    strReson = new BusinessRule.VelneRo(SQLConnStr).HSPR_AuditingFeesDetail_InsUpdate(lAuditID, iCommID, lCustID, lRoomID, lCostID, lStanID, lHandID, strMeterSign, iCreYear, iCreMonth, iCycleMonth, iBeginMonth, out iHSPRAuditingFeesResult);
                                    if (iHSPRAuditingFeesResult == 1)
                                    {
                                        iResultSuccNum++;
                                        strReson = "成功!" + strReson;
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_AuditingFeesResult_Insert(iCommID, UserCode, strCustName, strRoomSign, strCostName, strStanName, iCreYear, iCreMonth, "", strReson,1);
                                    }
                                    else
                                    {
                                        iResultFailNum++;
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_AuditingFeesResult_Insert(iCommID, UserCode, strCustName, strRoomSign, strCostName, strStanName, iCreYear, iCreMonth, "", strReson,0);
                                    }
                                    // Months wrap past December into the next year; for example,
                                    // month 11 plus 3 is 14, stored as month 2 of the following
                                    // year.
                                    iCreMonth += 3;
                                    if (iCreMonth > 12)
                                    {
                                        iCreMonth -= 12;
                                        iCreYear += 1;
                                    }
                                    iCycleMonth -= 3;
                                }
                            }
                            else
                            {
                                iResultFailNum++;
                                strReson = "失败:无固定周期不在此计算;";
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_AuditingFeesResult_Insert(iCommID, UserCode, strCustName, strRoomSign, strCostName, strStanName, iCreYear, iCreMonth, "", strReson,0);
                                break;
                            }

                            // iBeginMonth advances once per outer pass, not per detail call.
                            // iMMBegin is rebuilt from the month the inner loop reached, so the
                            // outer condition sees that progress.
                            iBeginMonth += 3;
                            iMMBegin = iCreYear * 100 + iCreMonth;
                        }
                    }
                    else
                    {

                        // Same scheme with one-month steps. For example, ChargeCycle 3 from
                        // 2024-12 writes 2024-12, 2025-01 and 2025-02, leaving iMMBegin at 202503.
                        while (iMMBegin <= iCreYearMonth2)
                        {
                            int iCycleMonth = AppGlobal.StrToInt(myDataRow["ChargeCycle"].ToString());

                            string strReson = "";
                            if(iCycleMonth > 0)
                            {
                                while (iCycleMonth > 0)
                                {
                                    //insert or update
                                    int iHSPRAuditingFeesResult = 0;
                                    strReson = new BusinessRule.VelneRo(SQLConnStr).HSPR_AuditingFeesDetail_InsUpdate(lAuditID, iCommID, lCustID, lRoomID, lCostID, lStanID, lHandID, strMeterSign, iCreYear, iCreMonth, iCycleMonth, iBeginMonth, out iHSPRAuditingFeesResult);

                                    if (iHSPRAuditingFeesResult == 1)
                                    {
                                        iResultSuccNum++;
                                        strReson = "成功!"+strReson;

                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_AuditingFeesResult_Insert(iCommID, UserCode, strCustName, strRoomSign, strCostName, strStanName, iCreYear, iCreMonth, "", strReson,1);
                                    }
                                    else
                                    {
                                        iResultFailNum++;

                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_AuditingFeesResult_Insert(iCommID, UserCode, strCustName, strRoomSign, strCostName, strStanName, iCreYear, iCreMonth, "", strReson,0);
                                    }
                                    iCreMonth += 1;
                                    if (iCreMonth > 12)
                                    {
                                        iCreMonth -= 12;
                                        iCreYear += 1;
                                    }
                                    iCycleMonth -= 1;
                                }
                            }
                            else
                            {
                                iResultFailNum++;
                                strReson = "无固定周期不在此计算";
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_AuditingFeesResult_Insert(iCommID, UserCode, strCustName, strRoomSign, strCostName, strStanName, iCreYear, iCreMonth, "", strReson,0);
                                break;
                            }

                            iBeginMonth += 1;
                            iMMBegin = iCreYear * 100 + iCreMonth;
                        }
                    }

                    // Updated after each completed row; rows skipped by the range check do not
                    // update it. For example, row 3 of 8 gives 37.5, which Convert.ToInt32 rounds
                    // to 38.
                    this.Percent = System.Convert.ToInt32(((decimal)iDataIndex / decDataCount * 100));

                }
                // Appends the totals, separated by a tab and ended by CRLF. Range-check skips
                // count as failures.
                this.ResultsOmit.Append("成功数量："+iResultSuccNum.ToString()+"\t失败数量："+iResultFailNum.ToString()+"\r\n");
                if (!this.bIsAuditing)
                {
                    this.iFlagAudit = 1;
                    long lCount1 = 0;
                    long lIIDMin = 0;
                    long lIIDMax = 0;

                    // Reads Counts, MinIID and MaxIID for this header's details. With no row
                    // returned, all three stay 0.
                    DataTable dtFilterCount = new BusinessRule.VelneRo(SQLConnStr).HSPR_AuditingFeesDetail_FilterCount(lAuditID);
                    if (dtFilterCount.Rows.Count > 0)
                    {
                        DataRow myDataRow = dtFilterCount.Rows[0];
                        lCount1 = AppGlobal.StrToLong(myDataRow["Counts"].ToString());
                        lIIDMin = AppGlobal.StrToLong(myDataRow["MinIID"].ToString());
                        lIIDMax = AppGlobal.StrToLong(myDataRow["MaxIID"].ToString());
                    }
                    dtFilterCount.Dispose();
                    
                    // The IID span is the divisor, forced to 1 when it is zero. For example,
                    // MinIID 100 and MaxIID 104 give 4 while the loop visits five IIDs, so Percent
                    // reads 125 on the last one.
                    lCount = lIIDMax - lIIDMin;
                    decDataCount = System.Convert.ToDecimal(lCount);
                    if (decDataCount == 0)
                    {
                        decDataCount = 1;
                    }
                    iDataIndex = 0;

                    // Each IID in the span is audited together with lAuditID. IID 0, the value
                    // left when no count row came back, is skipped.
                    for (lIID = lIIDMin; lIID <= lIIDMax; lIID++)
                    {
                        iDataIndex++;
                        if (lIID != 0)
                        {
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_AuditingFeesDetail_Audit(lIID, lAuditID);
                        }
                        this.Percent = System.Convert.ToInt32(((decimal)iDataIndex / decDataCount * 100));
                    }

                }
                this.State = BgWorkState.完成;
            }
            catch (Exception Ex)
            {
                // The exception is logged with ReqPath and recorded in ErrMsg and ErrorTime.
                // Percent is zeroed and State is set to the error value.
                AppGlobal.LogError(Ex, ReqPath);
                this.ErrMsg = Ex.Message;
                this.ErrorTime = System.DateTime.Now;
                this.Percent = 0;
                this.State = BgWorkState.发生错误;
            }
            finally
            {
                // Runs on both paths. Percent returns to 0 even after success, so completion shows
                // in State and FinishTime rather than in Percent.
                this.FinishTime = System.DateTime.Now;
                this.Percent = 0;
            }
        }
        #endregion
    }
}
