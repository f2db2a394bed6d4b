/*
 * Builds fee daily reports for one community and search user, mostly by calling stored-procedure
 * wrappers on BusinessRule.VelneRo over the main charge connection. The bill report groups
 * bill-use rows into runs of consecutive signs and saves one summary per bill type, use case and
 * revoke flag. The collection report deletes old results, inserts income, refund and voided-bill
 * rows, then updates per-item balances in a fixed order. The revenue report runs start, billing,
 * collection and end steps. Two helpers return WHERE fragments starting with " and ". All methods
 * read shared class fields for community, user, dates and filters.
 */
using System;
using System.Data;
using System.Text;
namespace Libraries
{
    /// <summary>
    /// 收费通知库类
    /// </summary>
    public partial class FeesNotices : PubInfo
    {
        #region 按票据生成收费日报
        /// <summary>
        /// 生成按票据的收费日报
        /// </summary>
        private void GetDaliyCommissBills()
        {
            //清理上次票据日报
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_Bill_DeleteMain(iCommID, strSearchUserCode);

            // A KeyAll user code is cleared to empty before the filter call. The change is made to
            // the shared field, so it stays empty for any later method in this class that reads
            // strUserCode.
            if (strUserCode == AppGlobal.KeyAll)
            {
                strUserCode = "";
            }

            // Ranges and records only merge across adjacent rows, so the order in which this
            // procedure returns the bill-use rows decides how they are grouped into sign ranges
            // and saved records.
            DataTable myTable = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BillUse_SegFilter(iCommID, strStartDate, strEndDate,
                                                                                                      strUserCode, strRangeType);

            // These hold the current row's values. The ...Before variables hold the running
            // group's key, and myPcNum and myTotalAmount hold that group's bill count and paid
            // sum.
            long myBillTypeID = 0;
            string myBillsSign = "";
            decimal myPaidAmount = 0;
            int myBillUseCase = 0;
            int myIsRevo = 0;
            int myPcNum = 0;
            decimal myTotalAmount = 0;
            // A bill type of 0 and a revoke flag of -1 mean no group exists yet. They keep the
            // first row from triggering a save, so that row only opens a range.
            long myBillTypeBefore = 0;
            string myBillsSignStart = "";
            string myBillsSignEnd = "";
            // This is the sign that must appear next for the open range to continue. It starts
            // empty, so the first row always takes the break branch.
            string myBillsSignNext = "";
            int myBillUseCaseBefore = 0;
            int myIsRevoBefore = -1;
            // Collects closed ranges as "start;" or "start-end;" items for the group that is saved
            // next. Several ranges separated by gaps can pile up here before a save.
            StringBuilder myBillsSignItems = new StringBuilder("");
            foreach (DataRow myRow in myTable.Rows)
            {
                // Each column is read as text and converted with the AppGlobal helpers, so a
                // DBNull value goes through ToString() before conversion.
                myBillTypeID = AppGlobal.StrToLong(myRow["BillTypeID"].ToString());
                myBillsSign = myRow["BillsSign"].ToString();
                myPaidAmount = AppGlobal.StrToDec(myRow["PaidAmount"].ToString());
                myBillUseCase = AppGlobal.StrToInt(myRow["BillUseCase"].ToString());
                myIsRevo = AppGlobal.StrToInt(myRow["IsRevo"].ToString());

                // Every positive use case except 4 is collapsed to 1, while 0, 4 and negatives
                // keep their value. For example, cases 2 and 3 join the same group, but case 4
                // still starts a separate one.
                if (myBillUseCase > 0 && myBillUseCase != 4)
                    myBillUseCase = 1;

                // A row breaks the current sign range when the bill type changes, when the use
                // case or revoke flag changes, or when its sign is not the one expected after the previous sign.
                // A gap in numbering starts a new range but does not save a record on its own.
                if (myBillTypeID != myBillTypeBefore || myBillsSign != myBillsSignNext || myBillUseCase != myBillUseCaseBefore || myIsRevo != myIsRevoBefore)
                {
                    // Closes the range that just ended. On the first row both ends are still
                    // empty, so nothing is appended.
                    if (myBillsSignStart != "" && myBillsSignEnd != "")
                    {
                        // A single-bill range is written without a dash. For example, start and
                        // end 1005 give "1005;", while 1001 to 1004 give "1001-1004;".
                        if (myBillsSignStart == myBillsSignEnd)
                        {
                            myBillsSignItems.Append(myBillsSignStart + ";");
                        }
                        else
                        {
                            myBillsSignItems.Append(myBillsSignStart + "-" + myBillsSignEnd + ";");
                        }
                    }

                    // Saves only when the group key changed, not on a numbering gap alone, and the
                    // != 0 and != -1 tests skip the save while no group exists. Example: signs
                    // 101, 102 and 105 share one type, use case and flag, and the sign computed
                    // after 101 is 102. They give one record with count 3 and items
                    // "101-102;105;", saved by the block after the loop.
                    if ((myBillTypeBefore != myBillTypeID && myBillTypeBefore != 0)
                        || (myBillUseCaseBefore != myBillUseCase && myBillTypeBefore != 0)
                        || (myIsRevoBefore != myIsRevo && myIsRevoBefore != -1))
                    {
                        //保存

                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_Bill_Insert(iCommID, strSearchUserCode, strStartDate, strEndDate, 
                             myBillTypeBefore, myPcNum, myTotalAmount, myBillUseCaseBefore, myIsRevoBefore, myBillsSignItems.ToString()); 
                       
                        // Count, total and items restart for the new group, which the current row
                        // then joins below.
                        myPcNum = 0;
                        myTotalAmount = 0;
                        myBillsSignItems = new StringBuilder("");
                    }

                    // The new key and range start are taken from the current row whether or not a
                    // record was just saved.
                    myBillTypeBefore = myBillTypeID;
                    myBillsSignStart = myBillsSign;
                    myBillUseCaseBefore = myBillUseCase;
                    myIsRevoBefore = myIsRevo;
                }

                // Runs for every row, whether it broke the range or not. It moves the range end,
                // computes the sign expected next, and adds the row to the group's count and paid
                // total.
                myBillsSignEnd = myBillsSign;
                myBillsSignNext = AppGlobal.GetAddBillsSign(myBillsSign);
                myPcNum = myPcNum + 1;
                myTotalAmount = myTotalAmount + myPaidAmount;
            }
            // Flushes the last open range and group, because inside the loop a save happens only
            // when a later row changes the key. With no rows the start is still empty, so nothing
            // is inserted and the report stays empty after the delete at the top.
            if (myBillsSignStart != "" && myBillsSignEnd != "")
            {
                if (myBillsSignStart == myBillsSignEnd)
                {
                    myBillsSignItems.Append(myBillsSignStart + ";");
                }
                else
                {
                    myBillsSignItems.Append(myBillsSignStart + "-" + myBillsSignEnd + ";");
                }

                // A final group whose bill type ID is 0 is not inserted.
                if (myBillTypeBefore != 0)
                {
                    //保存

                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_Bill_Insert(iCommID, strSearchUserCode, strStartDate, strEndDate, 
                         myBillTypeBefore, myPcNum, myTotalAmount, myBillUseCaseBefore, myIsRevoBefore, myBillsSignItems.ToString()); 
                    
                    myPcNum = 0;
                    myTotalAmount = 0;
                    myBillsSignItems = new StringBuilder("");
                }
            }

            myTable.Dispose();
        }

        /// <summary>
        /// 读取按票据收费日报条件脚本
        /// </summary>
        /// <returns></returns>
        private string GetDailyCommissDetailSQL()
        {
            // These defaults stay in place when no report header row matches. In that case
            // DailyType is 0, the period is empty and the search user is empty.
            string mySearchUserCode = "";
            string myShowTerm = "";
            string myStartDate = "";
            string myEndDate = "";
            string myUserCode = "";
            int myDailyType = 0;
            string myPeriod = "";
            int myYear = 0;
            int myMonth = 0;
            long myCostID = 0;
            string myCostName = "";
            int myAccountWay = 0;
            long myCustTypeID = 0;
            long myChargeTypeID = 0;
            int myBuildSNum = 0;
            int myRegionSNum = 0;
            string myChargeMode = "";
            string myCustTypeName = "";
            string myChargeTypeName = "";
            string myRegionName = "";
            string myBuildName = "";
            string myUserName = "";

            // Looks up the header by community and report ID. strDailyID is converted with
            // StrToLong before it is joined into the condition text.
            string mySQL = " and CommID = " + iCommID.ToString() + " and DailyID = " + AppGlobal.StrToLong(strDailyID).ToString() + " ";
            DataTable myTable = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_Filter(mySQL);
            // Only the first matching header row is read.
            if (myTable.Rows.Count > 0)
            {
                DataRow myRow = myTable.Rows[0];
                mySearchUserCode = myRow["SearchUserCode"].ToString();
                myStartDate = myRow["StartDate"].ToString();
                myEndDate = myRow["EndDate"].ToString();
                myDailyType = AppGlobal.StrToInt(myRow["DailyType"].ToString());
                myPeriod = myRow["Period"].ToString();
                myCostID = AppGlobal.StrToLong(myRow["CostID"].ToString());
                myUserCode = myRow["UserCode"].ToString();
                myAccountWay = AppGlobal.StrToInt(myRow["AccountWay"].ToString());
                myCustTypeID = AppGlobal.StrToLong(myRow["CustTypeID"].ToString());
                myChargeTypeID = AppGlobal.StrToLong(myRow["ChargeTypeID"].ToString());
                myBuildSNum = AppGlobal.StrToInt(myRow["BuildSNum"].ToString());
                myRegionSNum = AppGlobal.StrToInt(myRow["RegionSNum"].ToString());
                myChargeMode = myRow["ChargeMode"].ToString();
                myCustTypeName = myRow["CustTypeName"].ToString();
                myChargeTypeName = myRow["ChargeTypeName"].ToString();
                myRegionName = myRow["RegionName"].ToString();
                myBuildName = myRow["BuildName"].ToString();
                myUserName = myRow["UserName"].ToString();
            }
            myTable.Dispose();

            //显示条件文字
            myShowTerm = "时间从 " + myStartDate + " 到 " + myEndDate;
            if (myRegionName != AppGlobal.KeyAll && myRegionName != "")
            {
                myShowTerm = myShowTerm + " 组团区域:" + myRegionName;
            }
            if (myBuildName != AppGlobal.KeyAll && myBuildName != "")
            {
                myShowTerm = myShowTerm + " 楼宇:" + myBuildName;
            }
            if (myUserName != AppGlobal.KeyAll && myUserName != "")
            {
                myShowTerm = myShowTerm + " 收款人:" + myUserName;
            }
            if (myChargeMode != AppGlobal.KeyAll && myChargeMode != "")
            {
                myShowTerm = myShowTerm + " 收款方式:" + myChargeMode;
            }
            if (myCustTypeName != "")
            {
                myShowTerm = myShowTerm + " 客户类别:" + myCustTypeName;
            }
            if (myChargeTypeName != "")
            {
                myShowTerm = myShowTerm + " 收费类型:" + myChargeTypeName;
            }

            //账期转换

            if (myDailyType == 0)
            {
                // For DailyType 0 the period text is turned into a date, and only its year and
                // month are kept for the CYear and CMonth filter.
                DateTime myDate = AppGlobal.GetPeriodDate(myPeriod);
                myYear = myDate.Year;
                myMonth = myDate.Month;
            }
            else
            {
                myYear = 0;
                myMonth = 0;
            }
            // The base filter is community plus the header's search user. Single quotes are
            // doubled, so a code such as ab'c becomes ab''c inside the SQL literal.
            string myWhereSQL = "  and CommID = " + iCommID.ToString() + " and SearchUserCode = '" + mySearchUserCode.Replace("'", "''") + "' ";
            if (myDailyType == 0)
            {
                // Type 0 covers flag types 1, 2, 3 and 6. Unlike every other branch, it also
                // narrows the rows to the period's year and month.
                myWhereSQL = myWhereSQL + " and DailyType = 0 and (FlagType = 1 or FlagType = 2 or FlagType = 3 or FlagType = 6)  ";

                if (myYear != 0 && myMonth != 0)
                {
                    // A period that resolves to January 1900 is matched as CYear = 0 and CMonth =
                    // 0 rather than as the year 1900.
                    if (myYear == 1900 && myMonth == 1)
                    {
                        myWhereSQL = myWhereSQL + " and CYear = 0 and CMonth = 0 ";
                    }
                    else
                    {
                        myWhereSQL = myWhereSQL + " and CYear = " + myYear.ToString() + " and CMonth = " + myMonth.ToString() + " ";
                    }
                }
            }
            else if (myDailyType == 1 || myDailyType == 3) //计费
            {
                // Types 1 and 3 share billing flags 1 and 2, and type 5 below uses the same pair.
                myWhereSQL = myWhereSQL + " and DailyType = 0 and (FlagType = 1 or FlagType = 2 ) ";
            }
            else if (myDailyType == 2) //实收
            {
                myWhereSQL = myWhereSQL + " and DailyType = 0 and (FlagType = 3  or FlagType = 6) ";
            }
            else if (myDailyType == 4) //计费单预收/实收
            {
                // Type 4 uses the same flag set as type 0 but gets no period filter.
                myWhereSQL = myWhereSQL + " and DailyType = 0 and (FlagType = 1 or FlagType = 2 or FlagType = 3 or FlagType = 6) ";
            }
            else if (myDailyType == 5) //开账
            {
                myWhereSQL = myWhereSQL + " and DailyType = 0 and (FlagType = 1 or FlagType = 2) ";
            }
            else if (myDailyType == 6) //收款
            {
                myWhereSQL = myWhereSQL + " and DailyType = 0 and (FlagType = 3  or FlagType = 6) ";
            }
            else if (myDailyType == 7) //票据发放
            {
                // Bill issue (type 7) takes flags 1 to 3. Voiding (type 8) takes flags 1 and 3,
                // and it is the only type that also requires IsProperty = 1.
                myWhereSQL = myWhereSQL + " and DailyType = 0 and (FlagType = 1 or FlagType = 2 or FlagType = 3) ";
            }
            else if (myDailyType == 8) //票据作废
            {
                myWhereSQL = myWhereSQL + " and DailyType = 0 and (FlagType = 1 or FlagType = 3) ";
                myWhereSQL = myWhereSQL + " and IsProperty = 1 ";
            }
            else if (myDailyType == 9 || myDailyType == 10 || myDailyType == 13)  //预售款/定金/违约金
            {
                // Types 9, 10 and 13 keep their own DailyType with flag 4. Types 20 and 22 below
                // combine DailyType 9 and 10, and type 21 combines 11 and 12.
                myWhereSQL = myWhereSQL + " and DailyType = " + myDailyType.ToString() + "  and FlagType = 4 ";
            }
            else if (myDailyType == 11 || myDailyType == 12)  //押金/抵押金
            {
                myWhereSQL = myWhereSQL + " and DailyType = " + myDailyType.ToString() + "  and (FlagType = 5 or FlagType = 6) ";
            }
            else if (myDailyType == 20 || myDailyType == 22)  //预售款/定金
            {
                myWhereSQL = myWhereSQL + " and (DailyType = 9 or DailyType = 10)  and FlagType = 4 ";
            }
            else if (myDailyType == 21)  //押金/抵押金
            {
                myWhereSQL = myWhereSQL + " and (DailyType = 11 or DailyType = 12)  and (FlagType = 5 or FlagType = 6) ";
            }
            else if (myDailyType == 25)  //回水费
            {
                // Types 25 to 28 each match their own DailyType. Types 25 and 26 use flag 6, type
                // 27 uses flags 7 and 8, and type 28 uses flags 9 and 10.
                myWhereSQL = myWhereSQL + " and DailyType = " + myDailyType.ToString() + "  and FlagType = 6 ";
            }
            else if (myDailyType == 26)  //预收款退款
            {
                myWhereSQL = myWhereSQL + " and DailyType = " + myDailyType.ToString() + "  and FlagType = 6 ";
            }
            else if (myDailyType == 27)  //冲账
            {
                myWhereSQL = myWhereSQL + " and DailyType = " + myDailyType.ToString() + "  and (FlagType = 7 or FlagType = 8) ";
            }
            else if (myDailyType == 28)  //收入计划
            {
                myWhereSQL = myWhereSQL + " and DailyType = " + myDailyType.ToString() + "  and (FlagType = 9 or FlagType = 10) ";
            }


            // A DailyType not handled above adds no DailyType or FlagType condition. A cost filter
            // is added only for a positive CostID. Example: DailyType 2 with CostID 15 gives "...
            // and DailyType = 0 and (FlagType = 3 or FlagType = 6) and CostID = 15".
            if (myCostID > 0)
            {
                myWhereSQL = myWhereSQL + " and CostID = " + myCostID.ToString() + " ";
            }

            // The fragment begins with " and ", so the caller must append it after an existing
            // WHERE condition.
            return myWhereSQL;
        }
        #endregion

        #region 收款日报

        /// <summary>
        /// 生成收款日报
        /// </summary>
        private void GetDaliyCommissRece()
        {
            // A fresh GUID keys this run's entry in the statistics register, and Statist_Del
            // removes that entry after the last step.
            string myParam = Guid.NewGuid().ToString();
            AppGlobal.Statist_Insert(myParam, AppGlobal.StrToInt(Bp.LoginCorpID), iCommID, strUserCode, "收款日报-按收费票据");

            //清理上次统计结果
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyRece_DeleteMain(iCommID, strSearchUserCode);

            //生成新的收款日报
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyRece_CreItem(iCommID, strSearchUserCode, strUserCode, strChargeMode, iCustTypeID, iChargeTypeID,
                                    strStartDate.ToString(), strEndDate.ToString(), AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState);

            // This read runs after CreItem, so it lists the items just created for this search
            // user. Their SNum values drive the per-item updates further down. An empty range type
            // runs both the income and refund parts, 1 runs only income and 2 runs only refunds.
            // Any other value skips both parts and runs only the final usage update.
            DataTable dtReceNo = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceItem_Filter(" and CommID = '" + iCommID.ToString()
                                          + "' and SearchUserCode = '" + (strSearchUserCode ?? "").Replace("'", "''") + "'");

            //按范围生成日报数据
            if (strRangeType == "" || strRangeType == "1") //收入部分
            {
                //实收转入到日报记录
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyRece_PaidInsert(iCommID, strSearchUserCode, strUserCode,
                                                           strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(), strEndDate.ToString(), AppGlobal.KeyAll,
                                                           iBuildSNum, iRegionSNum, iRoomState);

                //预收转入到日报记录
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyRece_AdvancePaidInsert(iCommID, strSearchUserCode, strUserCode,
                                                             strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(), strEndDate.ToString(), AppGlobal.KeyAll,
                                                             iBuildSNum, iRegionSNum, iRoomState);

                //预存转入到日报记录
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyRece_PrecInsert(iCommID, strSearchUserCode, strUserCode,
                                                          strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(), strEndDate.ToString(), AppGlobal.KeyAll,
                                                          iBuildSNum, iRegionSNum, iRoomState);
            }

            //按范围生成日报数据
            if (strRangeType == "" || strRangeType == "2") //退出部分
            {
                //退款转入到日报汇总
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyRece_RefundInsert(iCommID, strSearchUserCode, strUserCode,
                                                                 strChargeMode, iCustTypeID, iChargeTypeID,
                                                                 strStartDate.ToString(), strEndDate.ToString(), AppGlobal.KeyAll, iBuildSNum,
                                                                 iRegionSNum, iRoomState);

                // The refund of prepaid amounts follows the plain refund insert. With an empty
                // range type, both refund inserts land between the income inserts and the
                // voided-bill subtractions.
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyRece_RefundPrecInsert(iCommID, strSearchUserCode, strUserCode,
                                                                    strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(), strEndDate.ToString(),
                                                                    AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState);
            }

            //按范围生成日报数据
            if (strRangeType == "" || strRangeType == "1")
            {
                //将已作废票据的数据在生成的日报中减去
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyRece_PaidDelInsert(iCommID, strSearchUserCode, strUserCode,
                                                       strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(), strEndDate.ToString(), AppGlobal.KeyAll,
                                                       iBuildSNum, iRegionSNum, iRoomState);

                // The advance, bill-use and prepaid subtractions follow the paid one, each with
                // the same filter arguments.
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyRece_AdvancePaidDelInsert(iCommID, strSearchUserCode, strUserCode,
                                                             strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(), strEndDate.ToString(), AppGlobal.KeyAll,
                                                             iBuildSNum, iRegionSNum, iRoomState);

                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyRece_BillUseDelInsert(iCommID, strSearchUserCode, strUserCode,
                                                             strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(), strEndDate.ToString(), AppGlobal.KeyAll,
                                                             iBuildSNum, iRegionSNum, iRoomState);

                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyRece_PrecDelInsert(iCommID, strSearchUserCode, strUserCode,
                                                          strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(), strEndDate.ToString(), AppGlobal.KeyAll,
                                                          iBuildSNum, iRegionSNum, iRoomState);
            }

            //按范围生成日报数据
            if (strRangeType == "" || strRangeType == "1")
            {
                //生成实收账
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceDetail_PaidInsert(iCommID, strSearchUserCode, strUserCode,
                                                             strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(), strEndDate.ToString(), AppGlobal.KeyAll,
                                                             iBuildSNum, iRegionSNum, iRoomState);

                // The prepaid detail insert runs twice, first with p = 0 and then with p = 1. The
                // progress updates inside the item loop below repeat over the same two values.
                for (int p = 0; p <= 1; p++)
                {
                    //预存转入到日报记录
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceDetail_PaidPrecInsert(iCommID, strSearchUserCode, strUserCode,
                                                                 strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(),
                                                                 strEndDate.ToString(), AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState,
                                                                 p);
                }

                //生成预收进度金额
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceDetail_AdvancePaidInsert(iCommID, strSearchUserCode, strUserCode,
                                                                     strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(),
                                                                     strEndDate.ToString(), AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState);

                //生成预存进度金额
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceDetail_PrecInsert(iCommID, strSearchUserCode, strUserCode,
                                                              strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(), strEndDate.ToString(), AppGlobal.KeyAll,
                                                              iBuildSNum, iRegionSNum, iRoomState, 0);

                //按票据号更新记录集

                foreach (DataRow myRow in dtReceNo.Rows)
                {
                    // Each daily item's SNum is passed to one full set of balance and progress
                    // updates.
                    int myNum = AppGlobal.StrToInt(myRow["SNum"].ToString());

                    //更新票据剩余额
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyRece_UpdateNew(iCommID, myNum, strSearchUserCode);
                    // Summary and detail updates are paired at each step, so both tables move
                    // together for the same item.
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceDetail_UpdateNew(iCommID, myNum, strSearchUserCode);

                    //更新票据收费进度
                    for (int p = 0; p <= 1; p++)
                    {
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_HSPR_FeesDailyRecePaidPrec_UpdateNew(iCommID, myNum, p, strSearchUserCode);
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceDetailPaidPrec_UpdateNew(iCommID, myNum, p, strSearchUserCode);
                    }
                    // Advance and prepaid progress are updated after the paid-prepaid pair for the
                    // same item.
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceAdvance_UpdateNew(iCommID, myNum, strSearchUserCode);
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceDetailAdvance_UpdateNew(iCommID, myNum, strSearchUserCode);
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_HSPR_FeesDailyRecePrec_UpdateNew(iCommID, myNum, strSearchUserCode);
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceDetailPrec_UpdateNew(iCommID, myNum, strSearchUserCode);
                }
                //更新预存抵扣剩余额

                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceDetail_PerSurplusUpdateNew(iCommID, strSearchUserCode);

                // The surplus updates run once after the loop, after every item's balances have
                // been set.
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceDetailPaidPrec_PerSurplusUpdateNew(iCommID, strSearchUserCode);

                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceDetailAdvance_PerSurplusUpdateNew(iCommID, strSearchUserCode);

            }

            // Refund detail rows are generated first, then read back with the same filters and
            // posted into the summary and detail tables.
            if (strRangeType == "" || strRangeType == "2") //退款部分
            {
                //生成退款账
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceDetail_RefundInsert(iCommID, strSearchUserCode, strUserCode,
                                                                 strChargeMode, iCustTypeID, iChargeTypeID,
                                                                 strStartDate.ToString(), strEndDate.ToString(), AppGlobal.KeyAll, iBuildSNum,
                                                                 iRegionSNum, iRoomState);

                //转入上年账
                DataTable mTable = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceDetail_RefundFilter(iCommID, strSearchUserCode,
                                                                      strUserCode, strChargeMode,
                                                                      iCustTypeID, iChargeTypeID,
                                                                      strStartDate.ToString(),
                                                                      strEndDate.ToString(), AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState);
                // Each refund row is posted to both the summary and the detail tables under its
                // own ReceID, daily type and SNum.
                foreach (DataRow myRow in mTable.Rows)
                {
                    long myReceID = AppGlobal.StrToLong(myRow["ReceID"].ToString());
                    long myRecdID = AppGlobal.StrToLong(myRow["RecdID"].ToString());
                    int myDailyType = AppGlobal.StrToInt(myRow["DailyType"].ToString());
                    int myNumItem = AppGlobal.StrToInt(myRow["SNum"].ToString());
                    // The amount is forced negative whatever its stored sign. A ChargeAmount of
                    // 120 or -120 both post -120, and 0 stays 0.
                    decimal myPaidAmount = decimal.Zero - Math.Abs(AppGlobal.StrToDec(myRow["ChargeAmount"].ToString()));
                    // Both tables receive the same negative amount. Only the detail call also gets
                    // RecdID.
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyRece_InsUpdate(iCommID, strSearchUserCode, myReceID, myDailyType,
                                                                 myNumItem, myPaidAmount);
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceDetail_InsUpdate(iCommID, strSearchUserCode, myReceID, myRecdID,
                                                                       myDailyType, myNumItem, myPaidAmount);
                }
                mTable.Dispose();

                // Prepaid refunds go through the same insert-then-post pass, and mTable is reused
                // for the new result.
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceDetail_RefundPrecInsert(iCommID, strSearchUserCode,
                                                                    strUserCode, strChargeMode,
                                                                    iCustTypeID, iChargeTypeID,
                                                                    strStartDate.ToString(),
                                                                    strEndDate.ToString(), AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState);

                mTable = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceDetail_RefundPrecFilter(iCommID, strSearchUserCode, strUserCode,
                                                                                  strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(),
                                                                                  strEndDate.ToString(), AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState);
                foreach (DataRow myRow in mTable.Rows)
                {
                    long myReceID = AppGlobal.StrToLong(myRow["ReceID"].ToString());
                    long myRecdID = AppGlobal.StrToLong(myRow["RecdID"].ToString());
                    int myDailyType = AppGlobal.StrToInt(myRow["DailyType"].ToString());

                    int myNumItem = AppGlobal.StrToInt(myRow["SNum"].ToString());
                    decimal myPaidAmount = decimal.Zero - Math.Abs(AppGlobal.StrToDec(myRow["ChargeAmount"].ToString()));
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyRece_InsUpdate(iCommID, strSearchUserCode, myReceID, myDailyType,
                                                                 myNumItem, myPaidAmount);
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyReceDetail_InsUpdate(iCommID, strSearchUserCode, myReceID, myRecdID,
                                                                       myDailyType, myNumItem, myPaidAmount);
                }
                mTable.Dispose();
            }

            //统计、更新票据的使用情况
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyRece_Update(iCommID, strSearchUserCode);

            //统计完后重置启动状态
            AppGlobal.Statist_Del(myParam);
        }


        /// <summary>
        /// 获取各项统计SQL
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        private string GetReceSQL(string strSQL)
        {
            // The search user comes from Bp.LoginUserCode rather than strSearchUserCode. Quotes
            // are doubled, and a null value is treated as empty.
            strSQL = "  and CommID = " + iCommID.ToString() + " and SearchUserCode = '" + (Bp.LoginUserCode ?? "").Replace("'", "''") + "' ";
            // A building or region number of zero means no filter on that column.
            if (iBuildSNum != 0)
            {
                strSQL = strSQL + " and BuildSNum = " + iBuildSNum.ToString();
            }
            if (iRegionSNum != 0)
            {
                strSQL = strSQL + " and RegionSNum = " + iRegionSNum.ToString();
            }
            // A null user code also passes both tests and produces UserCode = ''.
            if (strUserCode != AppGlobal.KeyAll && strUserCode != "")
            {
                strSQL = strSQL + " and UserCode = '" + (strUserCode ?? "").Replace("'", "''") + "' ";
            }
            if (strChargeMode != AppGlobal.KeyAll && strChargeMode != "")
            {
                // The charge mode may be a comma list. dbo.Fun_StrSplitToTab is called with ',' as
                // the separator, and empty or null items are dropped by the WHERE, so "A,,B"
                // matches only modes A and B.
                strSQL += " AND ChargeMode IN (SELECT col FROM dbo.Fun_StrSplitToTab('" + (strChargeMode ?? "").Replace("'", "''") + "',',') WHERE ISNULL(col, '') <> '') ";
            }

            // An IsDel of 0 selects rows that are not deleted, with a null IsDelete counted as 0.
            // Any other IsDel value selects rows with IsDelete = 1.
            if (IsDel.ToString() == "0")
            {
                strSQL += " and isnull(IsDelete,0) = 0 ";
            }
            else
            {
                strSQL += " and isnull(IsDelete,0) = 1 ";
            }
            if (strBillType != "")
            {
                long myBillTypeID;
                // TryParse leaves 0 when the text is not a number, so a non-numeric bill type
                // filters on BillTypeID=0.
                long.TryParse(strBillType, out myBillTypeID);
                strSQL = strSQL + " and  BillTypeID=" + myBillTypeID.ToString();
            }

            // Like the detail helper, the returned fragment starts with " and " and has to follow
            // an existing condition.
            return strSQL;
        }
        #endregion

        #region 营收日报

        /// <summary>
        /// 根据条件生成营收日报
        /// </summary>
        private void GetTransferDaily()
        {
            //开始生成营收日报表
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesTransferDaily_Start(AppGlobal.StrToInt(Bp.LoginCommID), strUserCode, Bp.LoginUserCode, strStartDate,
                                                                strEndDate);

            //计费的营收日报
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesTransferDaily_Process_1(AppGlobal.StrToInt(Bp.LoginCommID), strUserCode,
                                                         Bp.LoginUserCode, strChargeMode, iCustTypeID,
                                                         iChargeTypeID, strStartDate, strEndDate);

            //收款的营收日报
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesTransferDaily_Process_2(AppGlobal.StrToInt(Bp.LoginCommID), strUserCode,
                                                        Bp.LoginUserCode, strChargeMode, iCustTypeID, iChargeTypeID, strStartDate, strEndDate);

            //批处理运行处理标识
            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesTransferDaily_End(AppGlobal.StrToInt(Bp.LoginCommID), strUserCode, Bp.LoginUserCode);
        }
        #endregion
    }
}
