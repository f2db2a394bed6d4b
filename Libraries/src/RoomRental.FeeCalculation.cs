/*
 * Builds the receivable fee schedule for one lease contract and writes each computed charge
 * through InsertFee. CaluFee checks the contract row, then walks the contract's setting rows. Each
 * row takes one path by CalcType (0 price times quantity per month, 1 price per period, 2 a stored
 * calculation), ContPeriod (0 gives one summary row, above 0 gives rows per period) and PayType (0
 * whole periods plus a prorated tail, 1 periods split at calendar month ends). The helpers below
 * it fetch continuous-billing combinations, price changes, increases and month ends. The counter i
 * is shared across every row written in one call.
 */
using System;
using System.Data;
using Common;
using BusinessRule;
using DBComTables.TELTEVIA;
using System.Data.SqlClient;

namespace Libraries
{
    public partial class RoomRental : PubInfo
    {
        #region 计算应收费用
        /// <summary>
        /// Computes and stores the fee rows for contract ContID; bIsAuditing is only forwarded to
        /// InsertFee, where it picks the status value. On a failed contract check it sets
        /// ErrorMessage and returns before any row is written; on success ErrorMessage is left as
        /// the caller passed it, so callers must clear it first to tell the cases apart. Rows are
        /// inserted one by one as they are computed, so a failure part way through leaves the
        /// earlier rows in place; no rollback happens in this method.
        /// </summary>
        private void CaluFee(long ContID, bool bIsAuditing, ref string ErrorMessage)//合同ID
        {
            //初始化参数
            string LeaseBeginDate = "";
            string LeaseEndDate = "";
            string PostponeDate = "";
            string LeaseExemptDateFrom = "";
            string LeaseExemptDateTo = "";
            string DueDate = "";
            string BeginDate = "";
            string EndDate = "";
            string Remark = "";
            // These DateTime locals start at a fixed early value and are overwritten for each
            // setting row before use. The CalcType 2 branch reads PlanDate, StartDate and TimeTo
            // exactly as they are set at the top of the row loop, without the extra day the other
            // branches add to TimeTo.
            DateTime PlanDate = new DateTime(1900, 1, 1);
            DateTime StartDate = new DateTime(1900, 1, 1);
            DateTime FirstDate = new DateTime(1900, 1, 1);
            DateTime TimeTo = new DateTime(1900, 1, 1);
            DateTime SubBeginDate = new DateTime(1900, 1, 1);
            DateTime SubEndDate = new DateTime(1900, 1, 1);
            DateTime IncreDate = new DateTime(1900, 1, 1);
            string cWaivBeginDate = "";
            string cWaivEndDate = "";
            int IsWaiv = 0;
            DateTime WaivBeginDate1 = new DateTime(1900, 1, 1);
            DateTime WaivEndDate1 = new DateTime(1900, 1, 1);
            // ContPeriod starts at 1, is then set to the contract's PayPeriod and is set again
            // from each setting row's own ContPeriod column; the per-row value is the one that
            // picks the branch and the step size.
            int ContPeriod = 1;
            int decBearDay = 0;
            int decBearMonth = 0;
            // The community and operator come from the logged-in session (Bp). They limit the
            // contract query and are passed to every InsertFee call, so a contract of another
            // community is not found and yields the incomplete-dates error.
            int PutBillCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string PutBillOperator = Bp.LoginUserCode;
            Int64 CustID = 0;
            Int64 RoomID = 0;
            int PayPeriod = 0;
            int PayType = 0;
            Int64 CostID = 0;
            Int64 SetID = 0;
            string ReceNo = "";
            decimal ContNum = 0;
            int CalcType = 0;
            decimal ContPrice = 0;
            decimal IncreRate = 0;
            int IncreType = 0;
            int IncrePeriod = 0;
            string LeaseContBeginDate = "";
            string LeaseContEndDate = "";
            string ChargeDate = "";
            // i counts the rows or periods emitted during the whole call and is never reset
            // between setting rows or combinations. It is added as seconds to PlanDate to form
            // ChargeDate, so the third emitted row gets its due time plus 2 seconds and rows
            // sharing a due day get distinct timestamps.
            int i = 0;
            // MonthAmt is the amount of the current period or piece. It is zeroed before each
            // computation and then either added to TotalAmt (ContPeriod 0) or written directly by
            // InsertFee.
            decimal MonthAmt = 0;
            // Every prorating step assigns MonthDiv the real length of the month before dividing,
            // so the starting value of 30 only holds until the first proration.
            decimal MonthDiv = 30.0m;
            // PaidAmt sums the CalcType 1 pieces already charged in the current period and is
            // reset to 0 whenever the period advances. The last piece is charged ContPrice minus
            // PaidAmt, so the pieces of one period add up to exactly ContPrice despite rounding
            // each piece.
            decimal PaidAmt = 0;
            // FirstAmt keeps the CalcType 0 charge of a period's (or the contract's) first
            // calendar piece; DiffAmt is the full monthly amount minus FirstAmt, charged on the
            // closing piece so the two partial months together equal one full month.
            decimal FirstAmt = 0;
            decimal DiffAmt = 0;
            // MonthIndex counts the months already charged inside the current period of CalcType 0
            // and bounds the inner loops at Period or ContPeriod months.
            int MonthIndex = 0;
            // BearDate2 is the exclusive end of the period being billed, that is, the first day of
            // the next period; the loops compare it against TimeTo to decide whether a whole
            // period still fits.
            DateTime BearDate2 = new DateTime(1900, 1, 1);
            // IncreCount counts months since the last price increase. When it exceeds IncrePeriod
            // the price is raised and IncrePeriod is subtracted, so with IncrePeriod 12 the raise
            // lands in the 13th month and the count restarts at 1. With IncrePeriod 0 the count
            // exceeds it at every step and the price is raised every time.
            int IncreCount = 0;
            // ContE comes from the contract's IsContinueTime column; when it is 1 and PayType is
            // 0, the first setting row hands billing to the continuous-billing path
            // (GetComputeCust and GetPeriod), and the row loop ends after that path.
            int ContE = 0;
            // RoundingNum defaults to 2 decimals; each setting row overrides it, and every
            // computed amount goes through AppGlobal.Round with it.
            int RoundingNum = 2;
            // The text is appended to the table object's SQLEx filter, hence the leading " and ".
            // It limits the query to this community and contract and to rows not flagged deleted.
            string sql = " and CommID = " + PutBillCommID + " and ContID = " + ContID + " and isnull(IsDelete,0) = 0 ";

            // A contract needs an end date and at least one starting-type date (free-period end,
            // lease start or postpone date); otherwise no row matches and the method stops with
            // the incomplete-dates message.
            sql += " and (not LeaseEndDate is null) ";
            sql += " and ((not FavEndDate is null) or (not LeaseBeginDate is null) or (not PostponeDate is null)) ";
            TbHSPRLeaseContract myLeaseContract = new TbHSPRLeaseContract();
            myLeaseContract.SQLEx = sql;
            // Only the first returned row is read; any further matches are ignored.
            DataTable myTableLeaseContract = new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseContract_Base_Filter(ref myLeaseContract);
            if (myTableLeaseContract.Rows.Count > 0)
            {
                DataRow myRow = myTableLeaseContract.Rows[0];

                // StrDateToDate yields a date string, and the code below treats "" as an unset
                // date, which is why all later checks compare these strings with "".
                LeaseBeginDate = AppGlobal.StrDateToDate(myRow["LeaseBeginDate"].ToString());
                LeaseEndDate = AppGlobal.StrDateToDate(myRow["LeaseEndDate"].ToString());
                LeaseExemptDateFrom = AppGlobal.StrDateToDate(myRow["FavBeginDate"].ToString());//免租期开始
                LeaseExemptDateTo = AppGlobal.StrDateToDate(myRow["FavEndDate"].ToString());//免租期结束
                PostponeDate = AppGlobal.StrDateToDate(myRow["PostponeDate"].ToString());//缓租期结束
                PayPeriod = AppGlobal.StrToInt(myRow["PayPeriod"].ToString());
                PayType = AppGlobal.StrToInt(myRow["PayType"].ToString());
                // IsContinueTime is read once per contract and, combined with PayType, decides
                // whether the continuous-billing path is taken for every setting row.
                ContE = AppGlobal.StrToInt(myRow["IsContinueTime"].ToString());

                // The free-period end is moved one day later, so LeaseExemptDateTo becomes the
                // first chargeable day; a free period ending on the 10th gives the 11th.
                if (LeaseExemptDateTo != "")
                {
                    DateTime LeaseExemptDateTo2 = AppGlobal.StrToDate(LeaseExemptDateTo);
                    LeaseExemptDateTo2 = LeaseExemptDateTo2.AddDays(1);
                    LeaseExemptDateTo = LeaseExemptDateTo2.ToString("yyyy-MM-dd");
                }

                // PayPeriod -1 stands for proportional billing per the message text; nothing is
                // computed and the fees must be entered by hand.
                ContPeriod = PayPeriod;
                if (PayPeriod == -1)
                {
                    ErrorMessage = "计费周期为按比例计费，请手动输入费用！";
                    return;
                }
            }
            else
            {
                // Reached when no contract row matches: wrong community or contract, a deleted
                // contract, no end date, or none of the three starting-type dates.
                ErrorMessage = "合同的开始和结束时间没有填写完整！";
                return;
            }

            // Released once its values are copied into locals; nothing below reads it again.
            myTableLeaseContract.Dispose();

            // Fallback order when there is no lease start: first day after the free period, then
            // the postpone date.
            if (LeaseBeginDate == "")
            {
                if (LeaseExemptDateTo == "")
                {
                    BeginDate = PostponeDate;
                }
                else
                {
                    BeginDate = LeaseExemptDateTo;
                }
            }
            else
            {
                BeginDate = LeaseBeginDate;
            }


            // CompDateDay(a, b) is used throughout as the day count from a to b, positive when b
            // is later. Each of the three checks starting here moves BeginDate to the later date,
            // so BeginDate ends as the latest non-empty value of postpone date, day after the free
            // period and lease start; with a lease start on the 1st and a free period ending on
            // the 10th it becomes the 11th.
            if (PostponeDate != "")
            {
                if (AppGlobal.CompDateDay(BeginDate, PostponeDate) > 0)
                {
                    BeginDate = PostponeDate;
                }
            }
            if (LeaseExemptDateTo != "")
            {
                if (AppGlobal.CompDateDay(BeginDate, LeaseExemptDateTo) > 0)
                {
                    BeginDate = LeaseExemptDateTo;
                }
            }
            if (LeaseBeginDate != "")
            {
                if (AppGlobal.CompDateDay(BeginDate, LeaseBeginDate) > 0)
                {
                    BeginDate = LeaseBeginDate;
                }
            }

            // Contract-level end date; inside the row loop both BeginDate and EndDate are replaced
            // by the setting row's own dates.
            EndDate = LeaseEndDate;

            //返回合同中租户、铺位、费项的设置方式
            TbHSPRLeaseContractSetting myHSPRLeaseContractSetting = new TbHSPRLeaseContractSetting();
            // Settings are filtered by ContID alone; each row carries one combination of customer,
            // room and fee item together with its own price, quantity, period, rounding and dates.
            myHSPRLeaseContractSetting.SQLEx = " and ContID = " + ContID + " ";
            DataTable myHSPRLeaseContractSettingTable = new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseContractSetting_Base_Filter(ref myHSPRLeaseContractSetting);
            // Every setting row is handled independently, except that the continuous-billing path
            // ends the loop with break after processing its combinations.
            foreach (DataRow theRow in myHSPRLeaseContractSettingTable.Rows)
            {
                // ReceNo is cleared for each setting row and passed unchanged to each InsertFee of
                // that row.
                ReceNo = "";

                // SetID identifies the setting row and is stored on every fee row it produces,
                // including the rows of the continuous path.
                SetID = AppGlobal.StrToLong(theRow["SetID"].ToString());
                CustID = AppGlobal.StrToLong(theRow["CustID"].ToString());
                RoomID = AppGlobal.StrToLong(theRow["RoomID"].ToString());
                CostID = AppGlobal.StrToLong(theRow["CostID"].ToString());
                // Each row's rounding precision replaces the previous one before any amount of
                // that row is computed.
                RoundingNum = AppGlobal.StrToInt(theRow["RoundingNum"].ToString());

                // ContPeriod 0 totals a whole range into one fee row; a positive value is the
                // number of months per billing period, with one row per period or per calendar
                // piece.
                ContPeriod = AppGlobal.StrToInt(theRow["ContPeriod"].ToString());
                ContNum = AppGlobal.StrToDec(theRow["ContNum"].ToString());
                // ContPrice and ContNum are the running price and quantity; later steps raise
                // ContPrice by increases or replace both from price-change settings, and the
                // changes carry over from one period to the next within the row.
                CalcType = AppGlobal.StrToInt(theRow["CalcType"].ToString());
                ContPrice = AppGlobal.StrToDec(theRow["ContPrice"].ToString());
                IncreType = AppGlobal.StrToInt(theRow["IncreType"].ToString());
                IncreRate = AppGlobal.StrToDec(theRow["IncreRate"].ToString());
                IncrePeriod = AppGlobal.StrToInt(theRow["IncrePeriod"].ToString());

                // The three dates are parsed and written back in "yyyy-MM-dd HH:mm:ss", so later
                // StrToDate calls and string tests see one format, while PlanDate, StartDate and
                // TimeTo keep the parsed values.
                DueDate = AppGlobal.StrDateToDate(theRow["DueDate"].ToString());
                BeginDate = AppGlobal.StrDateToDate(theRow["BeginDate"].ToString());
                EndDate = AppGlobal.StrDateToDate(theRow["EndDate"].ToString());
                PlanDate = AppGlobal.StrToDate(DueDate);
                StartDate = AppGlobal.StrToDate(BeginDate);
                TimeTo = AppGlobal.StrToDate(EndDate);
                DueDate = PlanDate.ToString("yyyy-MM-dd HH:mm:ss");
                BeginDate = StartDate.ToString("yyyy-MM-dd HH:mm:ss");
                EndDate = TimeTo.ToString("yyyy-MM-dd HH:mm:ss");

                // IsWaiv 1 turns on rent waiver handling; the waiver range is held both as
                // DateTime values, used in the arithmetic, and as reformatted strings, used in the
                // guard conditions.
                IsWaiv = AppGlobal.StrToInt(theRow["IsWaiv"].ToString());                 //是否减免
                cWaivBeginDate = AppGlobal.StrDateToDate(theRow["WaivBeginDate"].ToString());       //减免租金开始日期
                cWaivEndDate = AppGlobal.StrDateToDate(theRow["WaivEndDate"].ToString());           //减免租金结束日期
                WaivBeginDate1 = AppGlobal.StrToDate(cWaivBeginDate);
                WaivEndDate1 = AppGlobal.StrToDate(cWaivEndDate);
                cWaivBeginDate = WaivBeginDate1.ToString("yyyy-MM-dd HH:mm:ss");
                cWaivEndDate = WaivEndDate1.ToString("yyyy-MM-dd HH:mm:ss");
                // Rows whose BeginDate lies after EndDate are skipped with nothing written; equal
                // dates, a one-day range, are processed.
                if (AppGlobal.CompDateDay(EndDate, BeginDate) > 0)
                {
                    continue;
                }

                // CalcType 0 bills ContPrice times ContNum per month and CalcType 1 bills
                // ContPrice per billing period; in the else branch only CalcType 2 is handled, so
                // any other value writes nothing for the row.
                if (CalcType == 0 || CalcType == 1)       //为定价类型
                {
                    // ContPeriod 0 collects every period's amount into TotalAmt and writes a
                    // single row; Period is fixed at 1, so the walk goes one month at a time.
                    if (ContPeriod == 0)
                    {
                        // RemainCount starts at 1 and drops by one per period or piece; CalcType 1
                        // amounts are added only while it is positive, which in this branch means
                        // only the first one, and later ones add 0 to TotalAmt.
                        int RemainCount = 1;
                        int Period = 1;
                        decimal TotalAmt = 0;
                        // Continuous path: taken for the first setting row when the contract has
                        // IsContinueTime 1 and PayType 0; its combinations come from
                        // GetComputeCust, not from the setting row.
                        if (ContE == 1 && PayType == 0)
                        {
                            // Each returned row replaces CustID, RoomID and CostID, so the fee
                            // rows written here carry the combination's ids together with the
                            // current setting row's SetID.
                            DataTable dt1 = GetComputeCust(ContID);
                            foreach (DataRow theRow1 in dt1.Rows)
                            {
                                CustID = AppGlobal.StrToLong(theRow1["CustID"].ToString());
                                RoomID = AppGlobal.StrToLong(theRow1["RoomID"].ToString());
                                CostID = AppGlobal.StrToLong(theRow1["CostID"].ToString());
                                // GetPeriod clears and refills BeginDate, EndDate and DueDate for
                                // the combination; when any of them comes back empty the
                                // combination is skipped.
                                GetPeriod(ContID, CustID, RoomID, CostID, ref BeginDate, ref EndDate, ref DueDate);
                                if (BeginDate != "" && EndDate != "" && DueDate != "")
                                {
                                    PlanDate = AppGlobal.StrToDate(DueDate);
                                    StartDate = AppGlobal.StrToDate(BeginDate);
                                    FirstDate = StartDate;
                                    // TimeTo is the day after EndDate, an exclusive bound: every
                                    // comparison against it treats EndDate as the last billed day.
                                    TimeTo = AppGlobal.StrToDate(EndDate).AddDays(1);
                                    // TotalAmt and RemainCount restart for each combination so
                                    // each gets its own total; IncreCount restarts just below,
                                    // while i keeps counting across combinations.
                                    TotalAmt = 0;
                                    RemainCount = 1;

                                    if (PayType == 0)
                                    {
                                        IncreCount = 0;
                                        // decBearDay is the start's day of month and is passed as
                                        // the anchor to every AddMonth call for period ends;
                                        // decBearMonth holds PlanDate's day of month and anchors
                                        // the due dates.
                                        decBearDay = StartDate.Day;
                                        decBearMonth = PlanDate.Day;

                                        // BearDate2 becomes the first day after the first
                                        // one-month period.
                                        BearDate2 = AppGlobal.AddMonth(StartDate, decBearDay, Period);//推一个月

                                        string pMinDateTime = "";
                                        // With bFirst true, GetPrice takes the setting in force on
                                        // the start day (the latest row beginning on or before it,
                                        // else the earliest row) and replaces IncreType, ContNum,
                                        // ContPrice and IncreRate with its values.
                                        GetPrice(ContID, CustID, RoomID, CostID, StartDate.ToString("yyyy-MM-dd HH:mm:ss"), true, ref pMinDateTime, ref IncreType, ref ContNum, ref ContPrice, ref IncreRate);

                                        // Runs for each whole period whose end BearDate2 lies
                                        // before TimeTo; a period ending exactly on TimeTo, and
                                        // any shorter remainder, are handled by the tail block
                                        // after the loop.
                                        while (AppGlobal.CompDateDay(BearDate2, TimeTo) > 0)
                                        {
                                            // The period's first day as a string; it is rebuilt at
                                            // the top of each pass from StartDate.
                                            LeaseContBeginDate = StartDate.ToString("yyyy-MM-dd HH:mm:ss");

                                            int WaivDays = 0;
                                            // When a waiver applies, the waived days push
                                            // BearDate2 later, so the free days lengthen the
                                            // period instead of being billed inside it.
                                            if (IsWaiv == 1 && cWaivBeginDate != "1900-1-1" && cWaivEndDate != "1900-1-1")
                                            {
                                                // When the period starts on or after the waiver's
                                                // start, the waived days run from waiver start to
                                                // waiver end if that end is on or before BearDate2,
                                                // and otherwise up to BearDate2.
                                                if (AppGlobal.CompDateDay(StartDate, WaivBeginDate1) >= 0)
                                                {
                                                    if (AppGlobal.CompDateDay(BearDate2, WaivEndDate1) <= 0)
                                                    {
                                                        WaivDays = (WaivEndDate1 - WaivBeginDate1).Days;
                                                    }
                                                    else
                                                    {
                                                        WaivDays = (BearDate2 - WaivBeginDate1).Days;
                                                    }
                                                }
                                                else
                                                {
                                                    if (AppGlobal.CompDateDay(StartDate, WaivEndDate1) <= 0)
                                                    {
                                                        WaivDays = (WaivEndDate1 - StartDate).Days;
                                                    }
                                                    else
                                                    {
                                                        WaivDays = 0;
                                                    }
                                                }
                                                // Negative counts are clamped, so a waiver can never
                                                // move BearDate2 earlier.
                                                if (WaivDays < 0)
                                                {
                                                    WaivDays = 0;
                                                }

                                                // If the waived days equal the length of the
                                                // waiver's first month, BearDate2 moves by one
                                                // calendar month instead: a waiver from the 1st of a
                                                // 30-day month to the 1st of the next gives 30, so
                                                // AddMonths(1) keeps the day of month even if the
                                                // next month has 31 days.
                                                if (WaivDays == AppGlobal.GetMaxDay(WaivBeginDate1))
                                                {
                                                    BearDate2 = BearDate2.AddMonths(1);
                                                }
                                                else
                                                {
                                                    BearDate2 = BearDate2.AddDays(WaivDays);
                                                }
                                            }

                                            // The last billed day is the day before BearDate2 when
                                            // BearDate2 sits on the anchor day; otherwise AddMonth
                                            // with 0 months re-anchors it.
                                            if (BearDate2.Day == decBearDay)
                                            {
                                                LeaseContEndDate = BearDate2.AddDays(-1).ToString();
                                            }
                                            else
                                            {
                                                LeaseContEndDate = AppGlobal.AddMonth(BearDate2, decBearDay, 0).ToString();
                                            }

                                            // The due date for this period, offset by i seconds.
                                            ChargeDate = PlanDate.AddSeconds(i).ToString();
                                            MonthAmt = 0;
                                            // CalcType 0 in the continuous path checks each month
                                            // for a price-change setting and splits the month's
                                            // charge at its start day.
                                            if (CalcType == 0)
                                            {
                                                MonthIndex = 0;
                                                while (MonthIndex < Period)
                                                {
                                                    // BearDate4 and BearDate5 are the start of the month
                                                    // slice and BearDate6 the start of the next;
                                                    // PriceDate is seeded with the slice start and
                                                    // overwritten by GetPrice.
                                                    DateTime BearDate4 = StartDate.AddMonths(MonthIndex);
                                                    DateTime BearDate5 = BearDate4;
                                                    DateTime BearDate6 = BearDate4.AddMonths(1);
                                                    string PriceDate = BearDate5.ToString("yyyy-MM-dd HH:mm:ss");

                                                    // Copies let GetPrice report a new setting without
                                                    // touching the running price, type and rate; ContNum
                                                    // is passed by reference directly, so a found
                                                    // setting changes it at once.
                                                    int newIncreType = IncreType;
                                                    decimal newContPrice = ContPrice;
                                                    decimal newIncreRate = IncreRate;

                                                    // One increase step per month of the slice.
                                                    IncreCount += 1;
                                                    if (IncreCount > IncrePeriod)
                                                    {
                                                        ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                        IncreCount -= IncrePeriod;
                                                    }

                                                    // With bFirst false, GetPrice looks for the first
                                                    // setting that begins on or after BearDate4 and
                                                    // before one month later; if there is none,
                                                    // PriceDate comes back "" and the copies keep their
                                                    // values.
                                                    GetPrice(ContID, CustID, RoomID, CostID, BearDate4.ToString("yyyy-MM-dd HH:mm:ss"), false, ref PriceDate, ref newIncreType, ref ContNum, ref newContPrice, ref newIncreRate);
                                                    // A non-empty PriceDate means a new price starts
                                                    // inside this month: the days before it are charged
                                                    // at the running price and the days from it on at
                                                    // the new one.
                                                    if (PriceDate != "")
                                                    {
                                                        DateTime myPriceDate = AppGlobal.StrToDate(PriceDate);

                                                        //返回相隔天数
                                                        int PrevDays = AppGlobal.CompDateDay(BearDate5, myPriceDate);
                                                        // PrevDays are the days at the old price before the
                                                        // new setting starts; NextDays run from that start
                                                        // to the next slice's first day.
                                                        int NextDays = AppGlobal.CompDateDay(myPriceDate, BearDate6);

                                                        //计算自然月实际天数
                                                        int maxDay = AppGlobal.GetMaxDay(BearDate5);

                                                        // Example: a slice from the 1st of a 30-day month
                                                        // with a new price starting on the 11th gives
                                                        // PrevDays 10 and NextDays 20; with old price 3000,
                                                        // new price 3600 and ContNum 1 this is 10/30 × 3000
                                                        // = 1000 plus 20/30 × 3600 = 2400, so 3400 for the
                                                        // month. A new price starting on the 1st gives
                                                        // PrevDays 0 and a full month at the new price.
                                                        if (PrevDays == maxDay)
                                                        {
                                                            // Remark records the quantity and price of the last
                                                            // charge computed; the last value set before
                                                            // InsertFee is what the fee row stores.
                                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                            MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                        }
                                                        else
                                                        {
                                                            MonthDiv = maxDay;
                                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                            MonthAmt += AppGlobal.Round((decimal)PrevDays / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                        }

                                                        //计算自然月实际天数
                                                        maxDay = AppGlobal.GetMaxDay(BearDate6.AddDays(-1));

                                                        // From the change date on, the setting's type, price
                                                        // and rate become the running values, so later
                                                        // months continue from them and the increase counter
                                                        // keeps running.
                                                        IncreType = newIncreType;
                                                        ContPrice = newContPrice;
                                                        IncreRate = newIncreRate;

                                                        // NextDays is compared with the length of the month
                                                        // holding the slice's last day; reaching it means
                                                        // the new price covers the whole month.
                                                        if (NextDays >= maxDay)
                                                        {
                                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                            MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                        }
                                                        else
                                                        {
                                                            MonthDiv = maxDay;
                                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                            MonthAmt += AppGlobal.Round((decimal)NextDays / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        ContPrice = newContPrice;
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                    }
                                                    MonthIndex += 1;
                                                }
                                            }
                                            else
                                            {
                                                // CalcType 1 advances the increase counter by the
                                                // whole period's months at once and treats ContPrice
                                                // as the amount for the whole period, not multiplied
                                                // by ContNum.
                                                IncreCount += Period;
                                                if (IncreCount > IncrePeriod)
                                                {
                                                    ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                    IncreCount -= IncrePeriod;
                                                }
                                                Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                // In this ContPeriod 0 branch RemainCount is
                                                // positive only in the first period, so only that
                                                // period adds ContPrice to the total.
                                                if (RemainCount > 0)
                                                {
                                                    MonthAmt += AppGlobal.Round(ContPrice, RoundingNum);
                                                }
                                            }
                                            // Period amounts accumulate into TotalAmt, which is
                                            // written once per combination after the tail.
                                            TotalAmt += MonthAmt;
                                            RemainCount -= 1;
                                            i += 1;

                                            // The next period starts on BearDate2 when it sits on
                                            // the anchor day; otherwise on the day after its
                                            // re-anchored date.
                                            if (BearDate2.Day == decBearDay)
                                            {
                                                StartDate = BearDate2;
                                            }
                                            else
                                            {
                                                StartDate = AppGlobal.AddMonth(BearDate2, decBearDay, 0).AddDays(1);
                                            }
                                            // Both the period end and the due date step forward by
                                            // Period months, each anchored on its own day of
                                            // month.
                                            BearDate2 = AppGlobal.AddMonth(BearDate2, decBearDay, Period);//推一个月
                                            PlanDate = AppGlobal.AddMonth(PlanDate, decBearMonth, Period);
                                        }

                                        // A remainder shorter than one period is left when
                                        // StartDate still lies before TimeTo; BearDate2 is set to
                                        // TimeTo so the waiver and the last day are computed
                                        // against the contract's end.
                                        if (AppGlobal.CompDateDay(StartDate, TimeTo) > 0)
                                        {
                                            BearDate2 = TimeTo;
                                            LeaseContBeginDate = StartDate.ToString("yyyy-MM-dd HH:mm:ss");

                                            int WaivDays = 0;
                                            if (IsWaiv == 1 && cWaivBeginDate != "1900-1-1" && cWaivEndDate != "1900-1-1")
                                            {
                                                if (AppGlobal.CompDateDay(StartDate, WaivBeginDate1) >= 0)
                                                {
                                                    if (AppGlobal.CompDateDay(BearDate2, WaivEndDate1) <= 0)
                                                    {
                                                        WaivDays = (WaivEndDate1 - WaivBeginDate1).Days;
                                                    }
                                                    else
                                                    {
                                                        WaivDays = (BearDate2 - WaivBeginDate1).Days;
                                                    }
                                                }
                                                else
                                                {
                                                    if (AppGlobal.CompDateDay(StartDate, WaivEndDate1) <= 0)
                                                    {
                                                        WaivDays = (WaivEndDate1 - StartDate).Days;
                                                    }
                                                    else
                                                    {
                                                        WaivDays = 0;
                                                    }
                                                }
                                                if (WaivDays < 0)
                                                {
                                                    WaivDays = 0;
                                                }

                                                if (WaivDays == AppGlobal.GetMaxDay(WaivBeginDate1))
                                                {
                                                    BearDate2 = BearDate2.AddMonths(1);
                                                }
                                                else
                                                {
                                                    BearDate2 = BearDate2.AddDays(WaivDays);
                                                }
                                            }

                                            // On either branch the last billed day is the day
                                            // before BearDate2, which is TimeTo unless a waiver
                                            // moved it.
                                            if (BearDate2.Day == decBearDay)
                                            {
                                                LeaseContEndDate = BearDate2.AddDays(-1).ToString();
                                            }
                                            else
                                            {
                                                LeaseContEndDate = BearDate2.AddDays(-1).ToString();
                                            }

                                            ChargeDate = PlanDate.AddSeconds(i).ToString();
                                            // NextDate is the first day after the first whole
                                            // month of the remainder; a start that is off the
                                            // anchor day is stepped from the day before it.
                                            DateTime NextDate = StartDate;
                                            MonthAmt = 0;
                                            if (CalcType == 0)
                                            {
                                                if (StartDate.Day == decBearDay)
                                                {
                                                    NextDate = AppGlobal.AddMonth(StartDate, decBearDay, 1);
                                                }
                                                else
                                                {
                                                    NextDate = AppGlobal.AddMonth(StartDate.AddDays(-1), decBearDay, 1);
                                                }
                                                MonthIndex = 0;
                                                // Whole months are charged while they end on or
                                                // before TimeTo, at most Period of them, each with
                                                // the same monthly price-change check as above.
                                                while (MonthIndex < Period && AppGlobal.CompDateDay(NextDate, TimeTo) >= 0)
                                                {
                                                    DateTime BearDate4 = StartDate.AddMonths(MonthIndex);
                                                    DateTime BearDate5 = BearDate4;
                                                    DateTime BearDate6 = BearDate4.AddMonths(1);
                                                    string PriceDate = BearDate5.ToString("yyyy-MM-dd HH:mm:ss");

                                                    int newIncreType = IncreType;
                                                    decimal newContPrice = ContPrice;
                                                    decimal newIncreRate = IncreRate;

                                                    IncreCount += 1;
                                                    if (IncreCount > IncrePeriod)
                                                    {
                                                        ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                        IncreCount -= IncrePeriod;
                                                    }

                                                    GetPrice(ContID, CustID, RoomID, CostID, BearDate4.ToString("yyyy-MM-dd HH:mm:ss"), false, ref PriceDate, ref newIncreType, ref ContNum, ref newContPrice, ref newIncreRate);
                                                    if (PriceDate != "")
                                                    {
                                                        DateTime myPriceDate = AppGlobal.StrToDate(PriceDate);

                                                        //返回相隔天数
                                                        int PrevDays = AppGlobal.CompDateDay(BearDate5, myPriceDate);
                                                        int NextDays = AppGlobal.CompDateDay(myPriceDate, BearDate6);

                                                        //计算自然月实际天数
                                                        int maxDay = AppGlobal.GetMaxDay(BearDate5);

                                                        if (PrevDays == maxDay)
                                                        {
                                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                            MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                        }
                                                        else
                                                        {
                                                            MonthDiv = maxDay;
                                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                            MonthAmt += AppGlobal.Round((decimal)PrevDays / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                        }

                                                        //计算自然月实际天数
                                                        maxDay = AppGlobal.GetMaxDay(BearDate6.AddDays(-1));

                                                        IncreType = newIncreType;
                                                        ContPrice = newContPrice;
                                                        IncreRate = newIncreRate;

                                                        if (NextDays >= maxDay)
                                                        {
                                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                            MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                        }
                                                        else
                                                        {
                                                            MonthDiv = maxDay;
                                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                            MonthAmt += AppGlobal.Round((decimal)NextDays / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        ContPrice = newContPrice;
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                    }
                                                    // NextDate steps one anchored month per charged
                                                    // month, marking the start of the next unbilled
                                                    // month.
                                                    NextDate = AppGlobal.AddMonth(NextDate, decBearDay, 1);
                                                    MonthIndex += 1;
                                                }
                                                // When NextDate reached or passed TimeTo it steps
                                                // back one month, to the start of the part not yet
                                                // billed.
                                                if (AppGlobal.CompDateDay(NextDate, TimeTo) <= 0)
                                                {
                                                    NextDate = AppGlobal.AddMonth(NextDate, decBearDay, -1);
                                                }
                                                // The leftover days are prorated over the length of
                                                // NextDate's month. Example: remainder from the 1st
                                                // of a 31-day month with the contract ending on the
                                                // 15th (TimeTo the 16th): the month loop does not
                                                // run, NextDate steps back to the 1st, LeftDays is
                                                // 15, so 15/31 × 3100 × 1 = 1500.
                                                int LeftDays = AppGlobal.CompDateDay(NextDate, TimeTo);
                                                if (LeftDays > 0)
                                                {
                                                    IncreCount += 1;
                                                    if (IncreCount > IncrePeriod)
                                                    {
                                                        ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                        IncreCount -= IncrePeriod;
                                                    }
                                                    MonthDiv = AppGlobal.GetMaxDay(NextDate);
                                                    Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                    MonthAmt += AppGlobal.Round((decimal)LeftDays / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                }
                                            }
                                            else
                                            {
                                                // CalcType 1 remainder: NextDate is the end of the
                                                // first whole Period inside it.
                                                if (StartDate.Day == decBearDay)
                                                {
                                                    NextDate = AppGlobal.AddMonth(StartDate, decBearDay, Period);
                                                }
                                                else
                                                {
                                                    NextDate = AppGlobal.AddMonth(StartDate.AddDays(-1), decBearDay, Period);
                                                }
                                                // Whole periods that end on or before TimeTo each
                                                // add ContPrice, gated by RemainCount.
                                                while (AppGlobal.CompDateDay(NextDate, TimeTo) >= 0)
                                                {
                                                    IncreCount += Period;
                                                    if (IncreCount > IncrePeriod)
                                                    {
                                                        ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                        IncreCount -= IncrePeriod;
                                                    }
                                                    Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                    if (RemainCount > 0)
                                                    {
                                                        MonthAmt += AppGlobal.Round(ContPrice, RoundingNum);
                                                    }
                                                    NextDate = AppGlobal.AddMonth(NextDate, decBearDay, Period);
                                                }
                                                // Steps back one Period when NextDate reached or
                                                // passed TimeTo, leaving NextDate at the start of
                                                // the unbilled part.
                                                if (AppGlobal.CompDateDay(NextDate, TimeTo) <= 0)
                                                {
                                                    NextDate = AppGlobal.AddMonth(NextDate, decBearDay, -Period);
                                                }
                                                // The leftover days after the whole periods,
                                                // prorated below over NextDate's month length.
                                                int LeftDays = AppGlobal.CompDateDay(NextDate, TimeTo);
                                                if (LeftDays > 0)
                                                {
                                                    IncreCount += Period;
                                                    if (IncreCount > IncrePeriod)
                                                    {
                                                        ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                        IncreCount -= IncrePeriod;
                                                    }
                                                    MonthDiv = AppGlobal.GetMaxDay(NextDate);
                                                    Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                    if (RemainCount > 0)
                                                    {
                                                        // The leftover share is LeftDays over the month
                                                        // length times ContPrice, without ContNum and
                                                        // without dividing by Period.
                                                        MonthAmt += AppGlobal.Round((decimal)LeftDays / MonthDiv * ContPrice, RoundingNum);
                                                    }
                                                }
                                            }
                                            // The remainder's amount joins the combination's
                                            // total.
                                            TotalAmt += MonthAmt;
                                            RemainCount -= 1;
                                            i += 1;
                                        }
                                    }
                                    // One fee row per combination: its total over the GetPeriod
                                    // range, with DueDate as due date and BeginDate and EndDate as
                                    // the covered range.
                                    InsertFee(bIsAuditing, ContID, PutBillCommID, CostID, CustID, RoomID, DueDate, BeginDate, EndDate, TotalAmt, ReceNo, PutBillOperator, Remark, SetID);
                                }
                            }
                            // When the contract's IsContinueTime is 1 with PayType 0, every
                            // customer, room and fee from GetComputeCust is handled here. Then
                            // break leaves the settings loop, so no later setting row is
                            // processed. Each customer, room and fee gets one row with its TotalAmt.
                            break;
                        }

                        // Regular path for ContPeriod 0: uses the setting row's own dates, parsed
                        // again here because the continuous path can change these strings.
                        if (BeginDate != "" && EndDate != "" && DueDate != "")
                        {
                            PlanDate = AppGlobal.StrToDate(DueDate);
                            StartDate = AppGlobal.StrToDate(BeginDate);
                            FirstDate = StartDate;
                            // Same exclusive end as in the continuous path: the day after the
                            // row's EndDate.
                            TimeTo = AppGlobal.StrToDate(EndDate).AddDays(1);

                            // PayType 0 bills whole one-month periods and then a prorated tail,
                            // with no price-change lookup.
                            if (PayType == 0)
                            {
                                IncreCount = 0;
                                decBearDay = StartDate.Day;
                                decBearMonth = PlanDate.Day;

                                //推一个月
                                BearDate2 = AppGlobal.AddMonth(StartDate, decBearDay, Period);

                                // Each pass handles one whole month whose end lies before TimeTo;
                                // an end exactly on TimeTo is left to the tail.
                                while (AppGlobal.CompDateDay(BearDate2, TimeTo) > 0)
                                {
                                    LeaseContBeginDate = StartDate.ToString("yyyy-MM-dd HH:mm:ss");

                                    int WaivDays = 0;
                                    if (IsWaiv == 1 && cWaivBeginDate != "1900-1-1" && cWaivEndDate != "1900-1-1")
                                    {
                                        if (AppGlobal.CompDateDay(StartDate, WaivBeginDate1) >= 0)
                                        {
                                            if (AppGlobal.CompDateDay(BearDate2, WaivEndDate1) <= 0)
                                            {
                                                WaivDays = (WaivEndDate1 - WaivBeginDate1).Days;
                                            }
                                            else
                                            {
                                                WaivDays = (BearDate2 - WaivBeginDate1).Days;
                                            }
                                        }
                                        else
                                        {
                                            if (AppGlobal.CompDateDay(StartDate, WaivEndDate1) <= 0)
                                            {
                                                WaivDays = (WaivEndDate1 - StartDate).Days;
                                            }
                                            else
                                            {
                                                WaivDays = 0;
                                            }
                                        }
                                        if (WaivDays < 0)
                                        {
                                            WaivDays = 0;
                                        }

                                        if (WaivDays == AppGlobal.GetMaxDay(WaivBeginDate1))
                                        {
                                            BearDate2 = BearDate2.AddMonths(1);
                                        }
                                        else
                                        {
                                            BearDate2 = BearDate2.AddDays(WaivDays);
                                        }
                                    }

                                    if (BearDate2.Day == decBearDay)
                                    {
                                        LeaseContEndDate = BearDate2.AddDays(-1).ToString();
                                    }
                                    else
                                    {
                                        LeaseContEndDate = AppGlobal.AddMonth(BearDate2, decBearDay, 0).ToString();
                                        // If re-anchoring gives a day on or after BearDate2, the
                                        // last billed day is set to the day before BearDate2
                                        // instead, so it never reaches the next period's start.
                                        if (AppGlobal.CompDateDay(BearDate2, AppGlobal.StrToDate(LeaseContEndDate)) > 0)
                                        {
                                            LeaseContEndDate = BearDate2.AddDays(-1).ToString();
                                        }
                                    }

                                    ChargeDate = PlanDate.AddSeconds(i).ToString();
                                    MonthAmt = 0;
                                    // CalcType 0 here charges ContPrice × ContNum per month; the
                                    // price changes only through increase steps, not through
                                    // GetPrice.
                                    if (CalcType == 0)
                                    {
                                        MonthIndex = 0;
                                        while (MonthIndex < Period)
                                        {
                                            IncreCount += 1;
                                            if (IncreCount > IncrePeriod)
                                            {
                                                ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                IncreCount -= IncrePeriod;
                                            }
                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                            MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                            MonthIndex += 1;
                                        }
                                    }
                                    else
                                    {
                                        // CalcType 1 adds the whole ContPrice for the first period
                                        // only, since RemainCount is positive only once in this
                                        // branch.
                                        IncreCount += Period;
                                        if (IncreCount > IncrePeriod)
                                        {
                                            ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                            IncreCount -= IncrePeriod;
                                        }
                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                        // Later periods pass this check with RemainCount at 0 or
                                        // below and add nothing.
                                        if (RemainCount > 0)
                                        {
                                            MonthAmt += AppGlobal.Round(ContPrice, RoundingNum);
                                        }
                                    }
                                    TotalAmt += MonthAmt;
                                    RemainCount -= 1;
                                    i += 1;

                                    if (BearDate2.Day == decBearDay)
                                    {
                                        StartDate = BearDate2;
                                    }
                                    else
                                    {
                                        StartDate = AppGlobal.AddMonth(BearDate2, decBearDay, 0).AddDays(1);
                                    }
                                    BearDate2 = AppGlobal.AddMonth(BearDate2, decBearDay, Period);//推一个月
                                    PlanDate = AppGlobal.AddMonth(PlanDate, decBearMonth, Period);
                                }

                                // Tail for the part after the last whole month, computed as in the
                                // continuous path but without price-change lookups.
                                if (AppGlobal.CompDateDay(StartDate, TimeTo) > 0)
                                {
                                    BearDate2 = TimeTo;
                                    LeaseContBeginDate = StartDate.ToString("yyyy-MM-dd HH:mm:ss");

                                    int WaivDays = 0;
                                    if (IsWaiv == 1 && cWaivBeginDate != "1900-1-1" && cWaivEndDate != "1900-1-1")
                                    {
                                        if (AppGlobal.CompDateDay(StartDate, WaivBeginDate1) >= 0)
                                        {
                                            if (AppGlobal.CompDateDay(BearDate2, WaivEndDate1) <= 0)
                                            {
                                                WaivDays = (WaivEndDate1 - WaivBeginDate1).Days;
                                            }
                                            else
                                            {
                                                WaivDays = (BearDate2 - WaivBeginDate1).Days;
                                            }
                                        }
                                        else
                                        {
                                            if (AppGlobal.CompDateDay(StartDate, WaivEndDate1) <= 0)
                                            {
                                                WaivDays = (WaivEndDate1 - StartDate).Days;
                                            }
                                            else
                                            {
                                                WaivDays = 0;
                                            }
                                        }
                                        if (WaivDays < 0)
                                        {
                                            WaivDays = 0;
                                        }

                                        if (WaivDays == AppGlobal.GetMaxDay(WaivBeginDate1))
                                        {
                                            BearDate2 = BearDate2.AddMonths(1);
                                        }
                                        else
                                        {
                                            BearDate2 = BearDate2.AddDays(WaivDays);
                                        }
                                    }

                                    if (BearDate2.Day == decBearDay)
                                    {
                                        LeaseContEndDate = BearDate2.AddDays(-1).ToString();
                                    }
                                    else
                                    {
                                        LeaseContEndDate = BearDate2.AddDays(-1).ToString();
                                    }

                                    ChargeDate = PlanDate.AddSeconds(i).ToString();
                                    DateTime NextDate = StartDate;
                                    MonthAmt = 0;
                                    if (CalcType == 0)
                                    {
                                        // NextDate marks the end of the first whole month of the
                                        // remainder, stepped from the day before StartDate when
                                        // StartDate is off the anchor.
                                        if (StartDate.Day == decBearDay)
                                        {
                                            NextDate = AppGlobal.AddMonth(StartDate, decBearDay, 1);
                                        }
                                        else
                                        {
                                            NextDate = AppGlobal.AddMonth(StartDate.AddDays(-1), decBearDay, 1);
                                        }
                                        MonthIndex = 0;
                                        // Each whole month that still ends on or before TimeTo is
                                        // charged in full and moves NextDate on one month.
                                        while (MonthIndex < Period && AppGlobal.CompDateDay(NextDate, TimeTo) >= 0)
                                        {
                                            IncreCount += 1;
                                            if (IncreCount > IncrePeriod)
                                            {
                                                ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                IncreCount -= IncrePeriod;
                                            }
                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                            MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                            NextDate = AppGlobal.AddMonth(NextDate, decBearDay, 1);
                                            MonthIndex += 1;
                                        }
                                        // Stepping back leaves NextDate at the first unbilled day
                                        // whenever the loop went past TimeTo.
                                        if (AppGlobal.CompDateDay(NextDate, TimeTo) <= 0)
                                        {
                                            NextDate = AppGlobal.AddMonth(NextDate, decBearDay, -1);
                                        }
                                        // Example: a remainder from the 10th of a 30-day month to
                                        // TimeTo the 25th charges LeftDays 15 over 30, so 1500 at
                                        // a price of 3000 and ContNum 1.
                                        int LeftDays = AppGlobal.CompDateDay(NextDate, TimeTo);
                                        if (LeftDays > 0)
                                        {
                                            IncreCount += 1;
                                            if (IncreCount > IncrePeriod)
                                            {
                                                ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                IncreCount -= IncrePeriod;
                                            }
                                            MonthDiv = AppGlobal.GetMaxDay(NextDate);
                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                            MonthAmt += AppGlobal.Round((decimal)LeftDays / MonthDiv * ContPrice * ContNum, RoundingNum);
                                        }
                                    }
                                    else
                                    {
                                        // CalcType 1 remainder: whole periods add ContPrice while
                                        // RemainCount allows, then the leftover days are prorated
                                        // against ContPrice alone.
                                        if (StartDate.Day == decBearDay)
                                        {
                                            NextDate = AppGlobal.AddMonth(StartDate, decBearDay, Period);
                                        }
                                        else
                                        {
                                            NextDate = AppGlobal.AddMonth(StartDate.AddDays(-1), decBearDay, Period);
                                        }
                                        while (AppGlobal.CompDateDay(NextDate, TimeTo) >= 0)
                                        {
                                            IncreCount += Period;
                                            if (IncreCount > IncrePeriod)
                                            {
                                                ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                IncreCount -= IncrePeriod;
                                            }
                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                            if (RemainCount > 0)
                                            {
                                                MonthAmt += AppGlobal.Round(ContPrice, RoundingNum);
                                            }
                                            NextDate = AppGlobal.AddMonth(NextDate, decBearDay, Period);
                                        }
                                        // Reverses the last step when it went past TimeTo, so
                                        // LeftDays is measured from the first unbilled day.
                                        if (AppGlobal.CompDateDay(NextDate, TimeTo) <= 0)
                                        {
                                            NextDate = AppGlobal.AddMonth(NextDate, decBearDay, -Period);
                                        }
                                        int LeftDays = AppGlobal.CompDateDay(NextDate, TimeTo);
                                        if (LeftDays > 0)
                                        {
                                            IncreCount += Period;
                                            if (IncreCount > IncrePeriod)
                                            {
                                                ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                IncreCount -= IncrePeriod;
                                            }
                                            // The divisor is the length of the month in which the
                                            // leftover days begin.
                                            MonthDiv = AppGlobal.GetMaxDay(NextDate);
                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                            if (RemainCount > 0)
                                            {
                                                MonthAmt += AppGlobal.Round((decimal)LeftDays / MonthDiv * ContPrice, RoundingNum);
                                            }
                                        }
                                    }
                                    // Tail amount added; the single row for this setting is
                                    // written after the PayType blocks.
                                    TotalAmt += MonthAmt;
                                    RemainCount -= 1;
                                    i += 1;
                                }
                            }

                            // PayType 1 splits each period at calendar month ends and charges
                            // every piece separately.
                            if (PayType == 1)
                            {
                                IncreCount = 0;
                                decBearDay = StartDate.Day;
                                decBearMonth = PlanDate.Day;
                                // BearDate2 is the first day after the first period, anchored on
                                // the start's day of month.
                                BearDate2 = AppGlobal.AddMonth(StartDate, decBearDay, Period);
                                // Increases here fall on calendar dates: IncreDate is IncrePeriod
                                // months after the start and moves IncrePeriod months each time it
                                // is used, instead of the month count used by PayType 0.
                                IncreDate = StartDate.AddMonths(IncrePeriod);
                                DateTime PeriodBegin, PeriodEnd, SubBegin, SubEnd, SubDate;
                                bool bLast = false;
                                // If the first period already ends after TimeTo, BearDate2 steps
                                // back one period and bLast marks the current period as the final,
                                // shortened one.
                                if (AppGlobal.CompDateDay(BearDate2, TimeTo) < 0 && !bLast)
                                {
                                    BearDate2 = AppGlobal.AddMonth(BearDate2, decBearDay, -Period);
                                    bLast = true;
                                }

                                // Runs while the period end does not pass TimeTo; after a bLast
                                // step-back BearDate2 lies back at the period start, so the final
                                // period is still entered once.
                                while (AppGlobal.CompDateDay(BearDate2, TimeTo) >= 0)
                                {
                                    ChargeDate = PlanDate.AddSeconds(i).ToString();
                                    // The period's first day is fixed here; its pieces are cut
                                    // from it one calendar month at a time.
                                    PeriodBegin = StartDate;
                                    // PeriodEnd is the day before BearDate2 on the anchor day;
                                    // otherwise the re-anchored date, pulled back to the day
                                    // before BearDate2 if it reaches it.
                                    if (BearDate2.Day == decBearDay)
                                    {
                                        PeriodEnd = BearDate2.AddDays(-1);
                                    }
                                    else
                                    {
                                        PeriodEnd = AppGlobal.AddMonth(BearDate2, decBearDay, 0);
                                        if (AppGlobal.CompDateDay(BearDate2, PeriodEnd) > 0)
                                        {
                                            PeriodEnd = BearDate2.AddDays(-1);
                                        }
                                    }
                                    // The final period always ends on the contract's last day, the
                                    // day before TimeTo.
                                    if (bLast)
                                    {
                                        PeriodEnd = TimeTo.AddDays(-1);
                                    }
                                    // SubDate and SubBeginDate both start at the period start and
                                    // are moved together after each piece.
                                    SubDate = PeriodBegin;
                                    SubBeginDate = PeriodBegin;
                                    while (AppGlobal.CompDateDay(SubDate, PeriodEnd) >= 0)
                                    {
                                        // Each piece ends at its month's end or at PeriodEnd,
                                        // whichever comes first: a period from the 16th to the
                                        // 15th of the next month gives the 16th to month end, then
                                        // the 1st to the 15th.
                                        SubEndDate = GetDivDate(SubDate, 0);
                                        if (AppGlobal.CompDateDay(PeriodEnd, SubEndDate) > 0)
                                        {
                                            SubEndDate = PeriodEnd;
                                        }
                                        // The piece's first day is the earlier of SubDate and
                                        // SubBeginDate, which are equal here, so it is SubDate.
                                        if (AppGlobal.CompDateDay(SubDate, SubBeginDate) >= 0)
                                        {
                                            LeaseContBeginDate = SubDate.ToString("yyyy-MM-dd HH:mm:ss");
                                        }
                                        else
                                        {
                                            LeaseContBeginDate = SubBeginDate.ToString("yyyy-MM-dd HH:mm:ss");
                                        }
                                        // The piece's last day is the earlier of the month end and
                                        // PeriodEnd.
                                        if (AppGlobal.CompDateDay(SubEndDate, PeriodEnd) > 0)
                                        {
                                            LeaseContEndDate = SubEndDate.ToString("yyyy-MM-dd HH:mm:ss");
                                        }
                                        else
                                        {
                                            LeaseContEndDate = PeriodEnd.ToString("yyyy-MM-dd HH:mm:ss");
                                        }
                                        SubBegin = AppGlobal.StrToDate(LeaseContBeginDate);
                                        SubEnd = AppGlobal.StrToDate(LeaseContEndDate);
                                        MonthAmt = 0;
                                        // Days counts both ends of the piece; maxDay is the length
                                        // of the piece's month and decides between a full month
                                        // and a prorated share.
                                        int Days = AppGlobal.CompDateDay(SubBegin, SubEnd) + 1;
                                        int maxDay = AppGlobal.GetMaxDay(SubBegin);
                                        if (CalcType == 0)
                                        {
                                            // When an increase date falls inside the piece and
                                            // IncrePeriod is positive, the piece is split there.
                                            // Example: piece from the 1st to the 30th of a 30-day
                                            // month, IncreDate the 16th, price 3000 and rate 5:
                                            // BeforeDays 15 gives 1500, the price becomes 3150,
                                            // AfterDays 15 gives 1575, so 3075.
                                            if (AppGlobal.CompDateDay(IncreDate, SubEnd) > 0 && IncrePeriod > 0)
                                            {
                                                int BeforeDays = AppGlobal.CompDateDay(SubBegin, IncreDate);
                                                int AfterDays = AppGlobal.CompDateDay(IncreDate, SubEnd) + 1;
                                                if (BeforeDays == maxDay)
                                                {
                                                    Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                    MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                }
                                                else
                                                {
                                                    MonthDiv = maxDay;
                                                    Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                    MonthAmt += AppGlobal.Round((decimal)BeforeDays / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                }
                                                // The raised price stays in effect for later pieces
                                                // and periods.
                                                ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                if (AfterDays == maxDay)
                                                {
                                                    Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                    MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                }
                                                else
                                                {
                                                    MonthDiv = maxDay;
                                                    Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                    MonthAmt += AppGlobal.Round((decimal)AfterDays / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                }
                                                // The next increase is IncrePeriod months after this
                                                // one.
                                                IncreDate = IncreDate.AddMonths(IncrePeriod);
                                            }
                                            else
                                            {
                                                // Without an increase inside it, a piece covering
                                                // its whole month is charged in full and any other
                                                // piece by its share of the month.
                                                if (Days == maxDay)
                                                {
                                                    Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                    MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                }
                                                else
                                                {
                                                    MonthDiv = maxDay;
                                                    Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                    MonthAmt += AppGlobal.Round((decimal)Days / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                }
                                            }
                                            // Outside the final period, the closing piece is
                                            // charged the full monthly amount minus the opening
                                            // piece: a period from the 16th of a 31-day month
                                            // gives 16/31 × 3100 = 1600 first and 3100 − 1600 =
                                            // 1500 last, instead of a share of the second month. A
                                            // period starting on the 1st has one full piece, so
                                            // nothing changes.
                                            if (!bLast)
                                            {
                                                if (AppGlobal.CompDateDay(SubBegin, PeriodBegin) == 0)
                                                {
                                                    FirstAmt = MonthAmt;
                                                }
                                                // The correction applies only when the opening piece
                                                // was below one full month; full-month pieces are
                                                // left as computed.
                                                if (AppGlobal.CompDateDay(SubEnd, PeriodEnd) == 0 && FirstAmt < AppGlobal.Round(ContPrice * ContNum, RoundingNum))
                                                {
                                                    DiffAmt = AppGlobal.Round(ContPrice * ContNum, RoundingNum) - FirstAmt;
                                                    MonthAmt = DiffAmt;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // CalcType 1 treats ContPrice as the whole period's
                                            // amount and gives each piece its share of ContPrice
                                            // divided by Period, Period being 1 here; every share
                                            // is gated by RemainCount.
                                            if (AppGlobal.CompDateDay(IncreDate, SubEnd) > 0 && IncrePeriod > 0)
                                            {
                                                int BeforeDays = AppGlobal.CompDateDay(SubBegin, IncreDate);
                                                int AfterDays = AppGlobal.CompDateDay(IncreDate, SubEnd) + 1;
                                                if (BeforeDays == maxDay)
                                                {
                                                    Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                    if (RemainCount > 0)
                                                    {
                                                        // A full month of a CalcType 1 period is ContPrice
                                                        // divided by Period.
                                                        MonthAmt += AppGlobal.Round(ContPrice / Period, RoundingNum);
                                                    }
                                                }
                                                else
                                                {
                                                    MonthDiv = maxDay;
                                                    Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                    if (RemainCount > 0)
                                                    {
                                                        MonthAmt += AppGlobal.Round((decimal)BeforeDays / MonthDiv * ContPrice / Period, RoundingNum);
                                                    }
                                                }
                                                ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                if (AfterDays == maxDay)
                                                {
                                                    Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                    if (RemainCount > 0)
                                                    {
                                                        MonthAmt += AppGlobal.Round(ContPrice / Period, RoundingNum);
                                                    }
                                                }
                                                else
                                                {
                                                    MonthDiv = maxDay;
                                                    Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                    if (RemainCount > 0)
                                                    {
                                                        MonthAmt += AppGlobal.Round((decimal)AfterDays / MonthDiv * ContPrice / Period, RoundingNum);
                                                    }
                                                }
                                                IncreDate = IncreDate.AddMonths(IncrePeriod);
                                            }
                                            else
                                            {
                                                if (Days == maxDay)
                                                {
                                                    Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                    if (RemainCount > 0)
                                                    {
                                                        MonthAmt += AppGlobal.Round(ContPrice / Period, RoundingNum);
                                                    }
                                                }
                                                else
                                                {
                                                    MonthDiv = maxDay;
                                                    Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                    if (RemainCount > 0)
                                                    {
                                                        MonthAmt += AppGlobal.Round((decimal)Days / MonthDiv * ContPrice / Period, RoundingNum);
                                                    }
                                                }
                                            }
                                            // With CalcType 1, the last sub-period of the first period
                                            // takes the price minus what the earlier parts of that
                                            // period already charged (PaidAmt). This keeps rounding
                                            // from changing the period total. PaidAmt is reset after
                                            // each period.
                                            if (!bLast && AppGlobal.CompDateDay(PeriodBegin, FirstDate) == 0)
                                            {
                                                if (AppGlobal.CompDateDay(SubEnd, PeriodEnd) == 0)
                                                {
                                                    DiffAmt = ContPrice - PaidAmt;
                                                    MonthAmt = DiffAmt;
                                                }
                                                else
                                                {
                                                    PaidAmt += MonthAmt;
                                                }
                                            }
                                        }
                                        // Every piece adds to the single total; RemainCount drops
                                        // per piece, not per period.
                                        TotalAmt += MonthAmt;
                                        RemainCount -= 1;
                                        // The next piece starts on the day after this one ends.
                                        SubBeginDate = SubEndDate.AddDays(1);
                                        SubDate = SubBeginDate;
                                        i += 1;
                                    }
                                    // The next period starts on BearDate2 when it sits on the
                                    // anchor day, otherwise the day after its re-anchored date.
                                    if (BearDate2.Day == decBearDay)
                                    {
                                        StartDate = BearDate2;
                                    }
                                    else
                                    {
                                        StartDate = AppGlobal.AddMonth(BearDate2, decBearDay, 0).AddDays(1);
                                    }
                                    // BearDate2 and PlanDate step one period ahead, and PaidAmt is
                                    // cleared so the CalcType 1 correction starts fresh.
                                    BearDate2 = AppGlobal.AddMonth(BearDate2, decBearDay, Period);
                                    PlanDate = AppGlobal.AddMonth(PlanDate, decBearMonth, Period);
                                    PaidAmt = 0;
                                    // As before the loop, a period that would end past TimeTo is
                                    // stepped back and marked as the final one; once bLast is set,
                                    // the step-back is not repeated.
                                    if (AppGlobal.CompDateDay(BearDate2, TimeTo) < 0 && !bLast)
                                    {
                                        BearDate2 = AppGlobal.AddMonth(BearDate2, decBearDay, -Period);
                                        bLast = true;
                                    }
                                }
                            }
                        }
                        // One row per setting in the ContPeriod 0 branch, carrying TotalAmt over
                        // the row's own DueDate, BeginDate and EndDate; it is written even when
                        // PayType is neither 0 nor 1, with TotalAmt then 0.
                        InsertFee(bIsAuditing, ContID, PutBillCommID, CostID, CustID, RoomID, DueDate, BeginDate, EndDate, TotalAmt, ReceNo, PutBillOperator, Remark, SetID);
                    }
                    else
                    {
                        // Continuous path for ContPeriod above 0: the same walk as before, but in
                        // steps of ContPeriod months and with one fee row per period instead of a
                        // total.
                        if (ContE == 1 && PayType == 0)
                        {
                            DataTable dt1 = GetComputeCust(ContID);
                            foreach (DataRow theRow1 in dt1.Rows)
                            {
                                CustID = AppGlobal.StrToLong(theRow1["CustID"].ToString());
                                RoomID = AppGlobal.StrToLong(theRow1["RoomID"].ToString());
                                CostID = AppGlobal.StrToLong(theRow1["CostID"].ToString());
                                // As before, the combination's continuous period replaces the date
                                // strings, and empty results skip the combination.
                                GetPeriod(ContID, CustID, RoomID, CostID, ref BeginDate, ref EndDate, ref DueDate);
                                if (BeginDate != "" && EndDate != "" && DueDate != "")
                                {
                                    PlanDate = AppGlobal.StrToDate(DueDate);
                                    StartDate = AppGlobal.StrToDate(BeginDate);
                                    FirstDate = StartDate;
                                    TimeTo = AppGlobal.StrToDate(EndDate).AddDays(1);
                                    if (PayType == 0)
                                    {
                                        IncreCount = 0;
                                        decBearDay = StartDate.Day;
                                        decBearMonth = PlanDate.Day;
                                        //推一个月
                                        BearDate2 = AppGlobal.AddMonth(StartDate, decBearDay, ContPeriod);

                                        string pMinDateTime = "";
                                        // The price in force on the start day seeds the running
                                        // type, quantity, price and rate before the first period.
                                        GetPrice(ContID, CustID, RoomID, CostID, StartDate.ToString("yyyy-MM-dd HH:mm:ss"), true, ref pMinDateTime, ref IncreType, ref ContNum, ref ContPrice, ref IncreRate);

                                        // Each pass bills one whole period of ContPeriod months
                                        // ending before TimeTo and writes its row at once.
                                        while (AppGlobal.CompDateDay(BearDate2, TimeTo) > 0)
                                        {
                                            LeaseContBeginDate = StartDate.ToString("yyyy-MM-dd HH:mm:ss");

                                            int WaivDays = 0;
                                            if (IsWaiv == 1 && cWaivBeginDate != "1900-1-1" && cWaivEndDate != "1900-1-1")
                                            {
                                                if (AppGlobal.CompDateDay(StartDate, WaivBeginDate1) >= 0)
                                                {
                                                    if (AppGlobal.CompDateDay(BearDate2, WaivEndDate1) <= 0)
                                                    {
                                                        WaivDays = (WaivEndDate1 - WaivBeginDate1).Days;
                                                    }
                                                    else
                                                    {
                                                        WaivDays = (BearDate2 - WaivBeginDate1).Days;
                                                    }
                                                }
                                                else
                                                {
                                                    if (AppGlobal.CompDateDay(StartDate, WaivEndDate1) <= 0)
                                                    {
                                                        WaivDays = (WaivEndDate1 - StartDate).Days;
                                                    }
                                                    else
                                                    {
                                                        WaivDays = 0;
                                                    }
                                                }
                                                if (WaivDays < 0)
                                                {
                                                    WaivDays = 0;
                                                }

                                                if (WaivDays == AppGlobal.GetMaxDay(WaivBeginDate1))
                                                {
                                                    BearDate2 = BearDate2.AddMonths(1);
                                                }
                                                else
                                                {
                                                    BearDate2 = BearDate2.AddDays(WaivDays);
                                                }
                                            }

                                            if (BearDate2.Day == decBearDay)
                                            {
                                                LeaseContEndDate = BearDate2.AddDays(-1).ToString();
                                            }
                                            else
                                            {
                                                LeaseContEndDate = AppGlobal.AddMonth(BearDate2, decBearDay, 0).ToString();
                                            }

                                            ChargeDate = PlanDate.AddSeconds(i).ToString();
                                            MonthAmt = 0;
                                            if (CalcType == 0)
                                            {
                                                MonthIndex = 0;
                                                // CalcType 0 charges each of the ContPeriod months
                                                // with the same split at a price change inside the
                                                // month as in the ContPeriod 0 path.
                                                while (MonthIndex < ContPeriod)
                                                {
                                                    DateTime BearDate4 = StartDate.AddMonths(MonthIndex);
                                                    DateTime BearDate5 = BearDate4;
                                                    DateTime BearDate6 = BearDate4.AddMonths(1);
                                                    string PriceDate = BearDate5.ToString("yyyy-MM-dd HH:mm:ss");

                                                    int newIncreType = IncreType;
                                                    decimal newContPrice = ContPrice;
                                                    decimal newIncreRate = IncreRate;

                                                    IncreCount += 1;
                                                    if (IncreCount > IncrePeriod)
                                                    {
                                                        ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                        IncreCount -= IncrePeriod;
                                                    }

                                                    GetPrice(ContID, CustID, RoomID, CostID, BearDate4.ToString("yyyy-MM-dd HH:mm:ss"), false, ref PriceDate, ref newIncreType, ref ContNum, ref newContPrice, ref newIncreRate);
                                                    if (PriceDate != "")
                                                    {
                                                        DateTime myPriceDate = AppGlobal.StrToDate(PriceDate);

                                                        //返回相隔天数
                                                        int PrevDays = AppGlobal.CompDateDay(BearDate5, myPriceDate);
                                                        int NextDays = AppGlobal.CompDateDay(myPriceDate, BearDate6);

                                                        //计算自然月实际天数
                                                        int maxDay = AppGlobal.GetMaxDay(BearDate5);
                                                        if (PrevDays == maxDay)
                                                        {
                                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                            MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                        }
                                                        else
                                                        {
                                                            MonthDiv = maxDay;
                                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                            MonthAmt += AppGlobal.Round((decimal)PrevDays / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                        }

                                                        //计算自然月实际天数
                                                        maxDay = AppGlobal.GetMaxDay(BearDate6.AddDays(-1));

                                                        IncreType = newIncreType;
                                                        ContPrice = newContPrice;
                                                        IncreRate = newIncreRate;

                                                        if (NextDays >= maxDay)
                                                        {
                                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                            MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                        }
                                                        else
                                                        {
                                                            MonthDiv = maxDay;
                                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                            MonthAmt += AppGlobal.Round((decimal)NextDays / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        ContPrice = newContPrice;
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                    }
                                                    MonthIndex += 1;
                                                }
                                            }
                                            else
                                            {
                                                // CalcType 1 adds the whole ContPrice once per
                                                // period here; no RemainCount gate applies, so every
                                                // period is charged.
                                                IncreCount += ContPeriod;
                                                if (IncreCount > IncrePeriod)
                                                {
                                                    ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                    IncreCount -= IncrePeriod;
                                                }
                                                Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                MonthAmt += AppGlobal.Round(ContPrice, RoundingNum);
                                            }
                                            // The row covers this period: due date ChargeDate,
                                            // first and last billed day, and the period's amount.
                                            InsertFee(bIsAuditing, ContID, PutBillCommID, CostID, CustID, RoomID, ChargeDate, LeaseContBeginDate, LeaseContEndDate, MonthAmt, ReceNo, PutBillOperator, Remark, SetID);
                                            i += 1;

                                            if (BearDate2.Day == decBearDay)
                                            {
                                                StartDate = BearDate2;
                                            }
                                            else
                                            {
                                                StartDate = AppGlobal.AddMonth(BearDate2, decBearDay, 0).AddDays(1);
                                            }
                                            // Period end and due date step ContPeriod months, each
                                            // anchored on its own day of month.
                                            BearDate2 = AppGlobal.AddMonth(BearDate2, decBearDay, ContPeriod);//推一个月
                                            PlanDate = AppGlobal.AddMonth(PlanDate, decBearMonth, ContPeriod);
                                        }

                                        // Tail for the remainder after the whole periods; it is
                                        // written as one more row.
                                        if (AppGlobal.CompDateDay(StartDate, TimeTo) > 0)
                                        {
                                            BearDate2 = TimeTo;
                                            LeaseContBeginDate = StartDate.ToString("yyyy-MM-dd HH:mm:ss");

                                            int WaivDays = 0;
                                            if (IsWaiv == 1 && cWaivBeginDate != "1900-1-1" && cWaivEndDate != "1900-1-1")
                                            {
                                                if (AppGlobal.CompDateDay(StartDate, WaivBeginDate1) >= 0)
                                                {
                                                    if (AppGlobal.CompDateDay(BearDate2, WaivEndDate1) <= 0)
                                                    {
                                                        WaivDays = (WaivEndDate1 - WaivBeginDate1).Days;
                                                    }
                                                    else
                                                    {
                                                        WaivDays = (BearDate2 - WaivBeginDate1).Days;
                                                    }
                                                }
                                                else
                                                {
                                                    if (AppGlobal.CompDateDay(StartDate, WaivEndDate1) <= 0)
                                                    {
                                                        WaivDays = (WaivEndDate1 - StartDate).Days;
                                                    }
                                                    else
                                                    {
                                                        WaivDays = 0;
                                                    }
                                                }
                                                if (WaivDays < 0)
                                                {
                                                    WaivDays = 0;
                                                }

                                                if (WaivDays == AppGlobal.GetMaxDay(WaivBeginDate1))
                                                {
                                                    BearDate2 = BearDate2.AddMonths(1);
                                                }
                                                else
                                                {
                                                    BearDate2 = BearDate2.AddDays(WaivDays);
                                                }
                                            }

                                            if (BearDate2.Day == decBearDay)
                                            {
                                                LeaseContEndDate = BearDate2.AddDays(-1).ToString();
                                            }
                                            else
                                            {
                                                // The remainder's last billed day is the day before
                                                // BearDate2, which is TimeTo unless a waiver moved
                                                // it.
                                                LeaseContEndDate = BearDate2.AddDays(-1).ToString();
                                            }

                                            ChargeDate = PlanDate.AddSeconds(i).ToString();
                                            DateTime NextDate = StartDate;
                                            MonthAmt = 0;
                                            if (CalcType == 0)
                                            {
                                                if (StartDate.Day == decBearDay)
                                                {
                                                    NextDate = AppGlobal.AddMonth(StartDate, decBearDay, 1);
                                                }
                                                else
                                                {
                                                    NextDate = AppGlobal.AddMonth(StartDate.AddDays(-1), decBearDay, 1);
                                                }
                                                MonthIndex = 0;
                                                // Whole months of the remainder, at most ContPeriod,
                                                // each with the price-change split; NextDate tracks
                                                // the next unbilled month.
                                                while (MonthIndex < ContPeriod && AppGlobal.CompDateDay(NextDate, TimeTo) >= 0)
                                                {
                                                    DateTime BearDate4 = StartDate.AddMonths(MonthIndex);
                                                    DateTime BearDate5 = BearDate4;
                                                    DateTime BearDate6 = BearDate4.AddMonths(1);
                                                    string PriceDate = BearDate5.ToString("yyyy-MM-dd HH:mm:ss");

                                                    int newIncreType = IncreType;
                                                    decimal newContPrice = ContPrice;
                                                    decimal newIncreRate = IncreRate;

                                                    IncreCount += 1;
                                                    if (IncreCount > IncrePeriod)
                                                    {
                                                        ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                        IncreCount -= IncrePeriod;
                                                    }

                                                    GetPrice(ContID, CustID, RoomID, CostID, BearDate4.ToString("yyyy-MM-dd HH:mm:ss"), false, ref PriceDate, ref newIncreType, ref ContNum, ref newContPrice, ref newIncreRate);
                                                    if (PriceDate != "")
                                                    {
                                                        DateTime myPriceDate = AppGlobal.StrToDate(PriceDate);

                                                        //返回相隔天数
                                                        int PrevDays = AppGlobal.CompDateDay(BearDate5, myPriceDate);
                                                        int NextDays = AppGlobal.CompDateDay(myPriceDate, BearDate6);

                                                        //计算自然月实际天数
                                                        int maxDay = AppGlobal.GetMaxDay(BearDate5);
                                                        if (PrevDays == maxDay)
                                                        {
                                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                            MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                        }
                                                        else
                                                        {
                                                            MonthDiv = maxDay;
                                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                            MonthAmt += AppGlobal.Round((decimal)PrevDays / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                        }

                                                        //计算自然月实际天数
                                                        maxDay = AppGlobal.GetMaxDay(BearDate6.AddDays(-1));

                                                        IncreType = newIncreType;
                                                        ContPrice = newContPrice;
                                                        IncreRate = newIncreRate;

                                                        if (NextDays >= maxDay)
                                                        {
                                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                            MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                        }
                                                        else
                                                        {
                                                            MonthDiv = maxDay;
                                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                            MonthAmt += AppGlobal.Round((decimal)NextDays / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        ContPrice = newContPrice;
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                    }
                                                    NextDate = AppGlobal.AddMonth(NextDate, decBearDay, 1);
                                                    MonthIndex += 1;
                                                }
                                                if (AppGlobal.CompDateDay(NextDate, TimeTo) <= 0)
                                                {
                                                    NextDate = AppGlobal.AddMonth(NextDate, decBearDay, -1);
                                                }
                                                int LeftDays = AppGlobal.CompDateDay(NextDate, TimeTo);
                                                if (LeftDays > 0)
                                                {
                                                    IncreCount += 1;
                                                    if (IncreCount > IncrePeriod)
                                                    {
                                                        ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                        IncreCount -= IncrePeriod;
                                                    }
                                                    MonthDiv = AppGlobal.GetMaxDay(NextDate);
                                                    Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                    MonthAmt += AppGlobal.Round((decimal)LeftDays / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                }
                                            }
                                            else
                                            {
                                                // CalcType 1 remainder: whole periods of ContPeriod
                                                // months add ContPrice, then the leftover days add
                                                // their share of the month times ContPrice.
                                                if (StartDate.Day == decBearDay)
                                                {
                                                    NextDate = AppGlobal.AddMonth(StartDate, decBearDay, ContPeriod);
                                                }
                                                else
                                                {
                                                    NextDate = AppGlobal.AddMonth(StartDate.AddDays(-1), decBearDay, ContPeriod);
                                                }
                                                while (AppGlobal.CompDateDay(NextDate, TimeTo) >= 0)
                                                {
                                                    IncreCount += ContPeriod;
                                                    if (IncreCount > IncrePeriod)
                                                    {
                                                        ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                        IncreCount -= IncrePeriod;
                                                    }
                                                    Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                    MonthAmt += AppGlobal.Round(ContPrice, RoundingNum);
                                                    NextDate = AppGlobal.AddMonth(NextDate, decBearDay, ContPeriod);
                                                }
                                                if (AppGlobal.CompDateDay(NextDate, TimeTo) <= 0)
                                                {
                                                    NextDate = AppGlobal.AddMonth(NextDate, decBearDay, -ContPeriod);
                                                }
                                                int LeftDays = AppGlobal.CompDateDay(NextDate, TimeTo);
                                                if (LeftDays > 0)
                                                {
                                                    IncreCount += ContPeriod;
                                                    if (IncreCount > IncrePeriod)
                                                    {
                                                        ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                        IncreCount -= IncrePeriod;
                                                    }
                                                    MonthDiv = AppGlobal.GetMaxDay(NextDate);
                                                    Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                    MonthAmt += AppGlobal.Round((decimal)LeftDays / MonthDiv * ContPrice, RoundingNum);
                                                }
                                            }
                                            // The remainder's row, written only when the tail
                                            // block ran.
                                            InsertFee(bIsAuditing, ContID, PutBillCommID, CostID, CustID, RoomID, ChargeDate, LeaseContBeginDate, LeaseContEndDate, MonthAmt, ReceNo, PutBillOperator, Remark, SetID);
                                            i += 1;
                                        }
                                    }
                                }
                            }
                            // Ends the setting loop after all continuous combinations, so later
                            // setting rows are not processed on this path.
                            break;
                        }

                        // Regular path for ContPeriod above 0: the setting row's own dates and
                        // price, with one fee row per period or per calendar piece.
                        if (BeginDate != "" && EndDate != "" && DueDate != "")
                        {
                            PlanDate = AppGlobal.StrToDate(DueDate);
                            StartDate = AppGlobal.StrToDate(BeginDate);
                            FirstDate = StartDate;
                            TimeTo = AppGlobal.StrToDate(EndDate).AddDays(1);
                            // PayType 0 bills whole periods of ContPeriod months and then the
                            // remainder, each as its own row.
                            if (PayType == 0)
                            {
                                IncreCount = 0;
                                decBearDay = StartDate.Day;
                                decBearMonth = PlanDate.Day;
                                //推一个月
                                BearDate2 = AppGlobal.AddMonth(StartDate, decBearDay, ContPeriod);

                                while (AppGlobal.CompDateDay(BearDate2, TimeTo) > 0)
                                {
                                    LeaseContBeginDate = StartDate.ToString("yyyy-MM-dd HH:mm:ss");

                                    // Here the waiver is measured in whole months and leftover
                                    // days with CompDateMonthDay and added to BearDate2 months
                                    // first, so a waiver of exact months keeps the period's day of
                                    // month.
                                    int WaivMonths = 0;
                                    int WaivDays = 0;
                                    if (IsWaiv == 1 && cWaivBeginDate != "1900-1-1" && cWaivEndDate != "1900-1-1")
                                    {
                                        if (AppGlobal.CompDateDay(StartDate, WaivBeginDate1) >= 0)
                                        {
                                            // A period starting on or after the waiver's start is
                                            // lengthened by the waiver's full length.
                                            AppGlobal.CompDateMonthDay(WaivBeginDate1, WaivEndDate1, ref WaivMonths, ref WaivDays);
                                        }
                                        else
                                        {
                                            if (AppGlobal.CompDateDay(StartDate, WaivEndDate1) <= 0)
                                            {
                                                AppGlobal.CompDateMonthDay(StartDate, WaivEndDate1, ref WaivMonths, ref WaivDays);
                                            }
                                            else
                                            {
                                                WaivDays = 0;
                                            }
                                        }
                                        if (WaivMonths < 0)
                                        {
                                            WaivMonths = 0;
                                        }
                                        if (WaivDays < 0)
                                        {
                                            WaivDays = 0;
                                        }
                                        // Negative parts were clamped to 0, so the period end
                                        // never moves earlier.
                                        BearDate2 = BearDate2.AddMonths(WaivMonths).AddDays(WaivDays);
                                    }

                                    if (BearDate2.Day == decBearDay)
                                    {
                                        LeaseContEndDate = BearDate2.AddDays(-1).ToString();
                                    }
                                    else
                                    {
                                        // Re-anchoring gives the last billed day; if that reaches
                                        // BearDate2 it falls back to the day before BearDate2.
                                        LeaseContEndDate = AppGlobal.AddMonth(BearDate2, decBearDay, 0).ToString();
                                        if (AppGlobal.CompDateDay(BearDate2, AppGlobal.StrToDate(LeaseContEndDate)) > 0)
                                        {
                                            LeaseContEndDate = BearDate2.AddDays(-1).ToString();
                                        }
                                    }

                                    ChargeDate = PlanDate.AddSeconds(i).ToString();
                                    MonthAmt = 0;
                                    // CalcType 0 charges ContPrice × ContNum for each month of the
                                    // period, applying one increase step per month.
                                    if (CalcType == 0)
                                    {
                                        MonthIndex = 0;
                                        while (MonthIndex < ContPeriod)
                                        {
                                            IncreCount += 1;
                                            if (IncreCount > IncrePeriod)
                                            {
                                                ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                IncreCount -= IncrePeriod;
                                            }
                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                            MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                            MonthIndex += 1;
                                        }
                                    }
                                    else
                                    {
                                        // CalcType 1 charges the whole ContPrice once per period,
                                        // after advancing the increase counter by ContPeriod
                                        // months.
                                        IncreCount += ContPeriod;
                                        if (IncreCount > IncrePeriod)
                                        {
                                            ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                            IncreCount -= IncrePeriod;
                                        }
                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                        MonthAmt += AppGlobal.Round(ContPrice, RoundingNum);
                                    }
                                    // One row per whole period, with its own due date, range and
                                    // amount.
                                    InsertFee(bIsAuditing, ContID, PutBillCommID, CostID, CustID, RoomID, ChargeDate, LeaseContBeginDate, LeaseContEndDate, MonthAmt, ReceNo, PutBillOperator, Remark, SetID);
                                    i += 1;

                                    if (BearDate2.Day == decBearDay)
                                    {
                                        StartDate = BearDate2;
                                    }
                                    else
                                    {
                                        StartDate = AppGlobal.AddMonth(BearDate2, decBearDay, 0).AddDays(1);
                                    }
                                    BearDate2 = AppGlobal.AddMonth(BearDate2, decBearDay, ContPeriod);//推一个月
                                    PlanDate = AppGlobal.AddMonth(PlanDate, decBearMonth, ContPeriod);
                                }

                                // Tail for the remainder after the last whole period.
                                if (AppGlobal.CompDateDay(StartDate, TimeTo) > 0)
                                {
                                    BearDate2 = TimeTo;
                                    LeaseContBeginDate = StartDate.ToString("yyyy-MM-dd HH:mm:ss");

                                    int WaivDays = 0;
                                    if (IsWaiv == 1 && cWaivBeginDate != "1900-1-1" && cWaivEndDate != "1900-1-1")
                                    {
                                        if (AppGlobal.CompDateDay(StartDate, WaivBeginDate1) >= 0)
                                        {
                                            if (AppGlobal.CompDateDay(BearDate2, WaivEndDate1) <= 0)
                                            {
                                                // In this tail the waived day counts include both
                                                // ends (+1): a waiver from the 1st to the 30th gives
                                                // 30, which equals a 30-day month and moves
                                                // BearDate2 by one calendar month.
                                                WaivDays = (WaivEndDate1 - WaivBeginDate1).Days + 1;
                                            }
                                            else
                                            {
                                                WaivDays = (BearDate2 - WaivBeginDate1).Days + 1;
                                            }
                                        }
                                        else
                                        {
                                            if (AppGlobal.CompDateDay(StartDate, WaivEndDate1) <= 0)
                                            {
                                                WaivDays = (WaivEndDate1 - StartDate).Days + 1;
                                            }
                                            else
                                            {
                                                WaivDays = 0;
                                            }
                                        }
                                        if (WaivDays < 0)
                                        {
                                            WaivDays = 0;
                                        }

                                        if (WaivDays == AppGlobal.GetMaxDay(WaivBeginDate1))
                                        {
                                            BearDate2 = BearDate2.AddMonths(1);
                                        }
                                        else
                                        {
                                            BearDate2 = BearDate2.AddDays(WaivDays);
                                        }
                                    }

                                    // Either branch ends the remainder on the day before
                                    // BearDate2.
                                    if (BearDate2.Day == decBearDay)
                                    {
                                        LeaseContEndDate = BearDate2.AddDays(-1).ToString();
                                    }
                                    else
                                    {
                                        LeaseContEndDate = BearDate2.AddDays(-1).ToString();
                                    }

                                    ChargeDate = PlanDate.AddSeconds(i).ToString();
                                    DateTime NextDate = StartDate;
                                    MonthAmt = 0;
                                    // CalcType 0 remainder: up to ContPeriod whole months at
                                    // ContPrice × ContNum, then leftover days prorated by
                                    // NextDate's month length.
                                    if (CalcType == 0)
                                    {
                                        if (StartDate.Day == decBearDay)
                                        {
                                            NextDate = AppGlobal.AddMonth(StartDate, decBearDay, 1);
                                        }
                                        else
                                        {
                                            NextDate = AppGlobal.AddMonth(StartDate.AddDays(-1), decBearDay, 1);
                                        }
                                        MonthIndex = 0;
                                        while (MonthIndex < ContPeriod && AppGlobal.CompDateDay(NextDate, TimeTo) >= 0)
                                        {
                                            IncreCount += 1;
                                            if (IncreCount > IncrePeriod)
                                            {
                                                ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                IncreCount -= IncrePeriod;
                                            }
                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                            MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                            NextDate = AppGlobal.AddMonth(NextDate, decBearDay, 1);
                                            MonthIndex += 1;
                                        }
                                        if (AppGlobal.CompDateDay(NextDate, TimeTo) <= 0)
                                        {
                                            NextDate = AppGlobal.AddMonth(NextDate, decBearDay, -1);
                                        }
                                        int LeftDays = AppGlobal.CompDateDay(NextDate, TimeTo);
                                        if (LeftDays > 0)
                                        {
                                            IncreCount += 1;
                                            if (IncreCount > IncrePeriod)
                                            {
                                                ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                IncreCount -= IncrePeriod;
                                            }
                                            MonthDiv = AppGlobal.GetMaxDay(NextDate);
                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                            MonthAmt += AppGlobal.Round((decimal)LeftDays / MonthDiv * ContPrice * ContNum, RoundingNum);
                                        }
                                    }
                                    else
                                    {
                                        if (StartDate.Day == decBearDay)
                                        {
                                            NextDate = AppGlobal.AddMonth(StartDate, decBearDay, ContPeriod);
                                        }
                                        else
                                        {
                                            NextDate = AppGlobal.AddMonth(StartDate.AddDays(-1), decBearDay, ContPeriod);
                                        }
                                        // CalcType 1 remainder: each whole period that fits adds
                                        // ContPrice, and the leftover days add LeftDays over the
                                        // month length times ContPrice.
                                        while (AppGlobal.CompDateDay(NextDate, TimeTo) >= 0)
                                        {
                                            IncreCount += ContPeriod;
                                            if (IncreCount > IncrePeriod)
                                            {
                                                ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                IncreCount -= IncrePeriod;
                                            }
                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                            MonthAmt += AppGlobal.Round(ContPrice, RoundingNum);
                                            NextDate = AppGlobal.AddMonth(NextDate, decBearDay, ContPeriod);
                                        }
                                        if (AppGlobal.CompDateDay(NextDate, TimeTo) <= 0)
                                        {
                                            NextDate = AppGlobal.AddMonth(NextDate, decBearDay, -ContPeriod);
                                        }
                                        int LeftDays = AppGlobal.CompDateDay(NextDate, TimeTo);
                                        if (LeftDays > 0)
                                        {
                                            IncreCount += ContPeriod;
                                            if (IncreCount > IncrePeriod)
                                            {
                                                ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                IncreCount -= IncrePeriod;
                                            }
                                            MonthDiv = AppGlobal.GetMaxDay(NextDate);
                                            Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                            MonthAmt += AppGlobal.Round((decimal)LeftDays / MonthDiv * ContPrice, RoundingNum);
                                        }
                                    }
                                    // The remainder's row; it uses the same ChargeDate scheme as
                                    // the whole periods.
                                    InsertFee(bIsAuditing, ContID, PutBillCommID, CostID, CustID, RoomID, ChargeDate, LeaseContBeginDate, LeaseContEndDate, MonthAmt, ReceNo, PutBillOperator, Remark, SetID);
                                    i += 1;
                                }
                            }

                            // PayType 1 with ContPeriod above 0: every period is cut at month ends
                            // and each piece becomes its own fee row.
                            if (PayType == 1)
                            {
                                IncreCount = 0;
                                decBearDay = StartDate.Day;
                                decBearMonth = PlanDate.Day;
                                BearDate2 = AppGlobal.AddMonth(StartDate, decBearDay, ContPeriod);
                                // Increase dates run on the calendar, every IncrePeriod months
                                // from the start.
                                IncreDate = StartDate.AddMonths(IncrePeriod);
                                DateTime PeriodBegin, PeriodEnd, SubBegin, SubEnd, SubDate;
                                // SplitFlag marks a piece that ended before its period's end,
                                // which moves the due date of the following piece.
                                int SplitFlag = 0;
                                bool bLast = false;
                                if (AppGlobal.CompDateDay(BearDate2, TimeTo) < 0 && !bLast)
                                {
                                    BearDate2 = AppGlobal.AddMonth(BearDate2, decBearDay, -ContPeriod);
                                    bLast = true;
                                }
                                // ContPeriod 1 realigns the periods to calendar months; longer
                                // periods keep the anchor day and use the loop below.
                                if (ContPeriod == 1)
                                {
                                    // Each pass handles one period, realigned to a month end, and
                                    // writes one row per piece.
                                    while (AppGlobal.CompDateDay(BearDate2, TimeTo) >= 0)
                                    {
                                        ChargeDate = PlanDate.AddSeconds(i).ToString();
                                        PeriodBegin = StartDate;
                                        if (BearDate2.Day == decBearDay)
                                        {
                                            PeriodEnd = BearDate2.AddDays(-1);
                                        }
                                        else
                                        {
                                            PeriodEnd = AppGlobal.AddMonth(BearDate2, decBearDay, 0);
                                            if (AppGlobal.CompDateDay(BearDate2, PeriodEnd) > 0)
                                            {
                                                PeriodEnd = BearDate2.AddDays(-1);
                                            }
                                        }
                                        if (bLast)
                                        {
                                            PeriodEnd = TimeTo.AddDays(-1);
                                        }
                                        // The period is stretched to the end of its last month, or
                                        // cut to the contract's last day if that comes first.
                                        // Example: start on the 16th: the first period would end
                                        // on the 15th of the next month, so it is stretched to
                                        // that month's end; BearDate2 becomes the 1st of the month
                                        // after and the anchor becomes 1, so later periods are
                                        // whole calendar months.
                                        if (AppGlobal.CompDateDay(PeriodEnd, TimeTo) >= 0)
                                        {
                                            PeriodEnd = GetDivDate(PeriodEnd, 0);
                                            if (AppGlobal.CompDateDay(PeriodEnd, TimeTo) < 0)
                                            {
                                                PeriodEnd = TimeTo.AddDays(-1);
                                            }
                                            // BearDate2 follows the realigned end, so the next
                                            // period starts right after it.
                                            BearDate2 = PeriodEnd.AddDays(1);
                                            // The anchor day now follows the realigned start, 1
                                            // after a month end, and every later AddMonth uses it.
                                            decBearDay = BearDate2.Day;
                                        }
                                        SubDate = PeriodBegin;
                                        SubBeginDate = PeriodBegin;
                                        while (AppGlobal.CompDateDay(SubDate, PeriodEnd) >= 0)
                                        {
                                            // Pieces end at month ends, clipped to PeriodEnd; a
                                            // stretched first period yields a partial first month
                                            // and a full second one.
                                            SubEndDate = GetDivDate(SubDate, 0);
                                            if (AppGlobal.CompDateDay(PeriodEnd, SubEndDate) > 0)
                                            {
                                                SubEndDate = PeriodEnd;
                                            }
                                            if (AppGlobal.CompDateDay(SubDate, SubBeginDate) >= 0)
                                            {
                                                LeaseContBeginDate = SubDate.ToString("yyyy-MM-dd HH:mm:ss");
                                            }
                                            else
                                            {
                                                LeaseContBeginDate = SubBeginDate.ToString("yyyy-MM-dd HH:mm:ss");
                                            }
                                            if (AppGlobal.CompDateDay(SubEndDate, PeriodEnd) > 0)
                                            {
                                                LeaseContEndDate = SubEndDate.ToString("yyyy-MM-dd HH:mm:ss");
                                                // The piece ends at a month end before the period's
                                                // end, so the period is split and the next piece
                                                // gets a later due date.
                                                SplitFlag = 1;
                                            }
                                            else
                                            {
                                                LeaseContEndDate = PeriodEnd.ToString("yyyy-MM-dd HH:mm:ss");
                                            }
                                            SubBegin = AppGlobal.StrToDate(LeaseContBeginDate);
                                            SubEnd = AppGlobal.StrToDate(LeaseContEndDate);
                                            MonthAmt = 0;
                                            int Days = AppGlobal.CompDateDay(SubBegin, SubEnd) + 1;
                                            int maxDay = AppGlobal.GetMaxDay(SubBegin);
                                            // CalcType 0 pieces are priced as in the ContPeriod 0
                                            // branch: full month, share of the month, or split at
                                            // an increase date.
                                            if (CalcType == 0)
                                            {
                                                if (AppGlobal.CompDateDay(IncreDate, SubEnd) > 0 && IncrePeriod > 0)
                                                {
                                                    int BeforeDays = AppGlobal.CompDateDay(SubBegin, IncreDate);
                                                    int AfterDays = AppGlobal.CompDateDay(IncreDate, SubEnd) + 1;
                                                    if (BeforeDays == maxDay)
                                                    {
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                    }
                                                    else
                                                    {
                                                        MonthDiv = maxDay;
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round((decimal)BeforeDays / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                    }
                                                    ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                    if (AfterDays == maxDay)
                                                    {
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                    }
                                                    else
                                                    {
                                                        MonthDiv = maxDay;
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round((decimal)AfterDays / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                    }
                                                    IncreDate = IncreDate.AddMonths(IncrePeriod);
                                                }
                                                else
                                                {
                                                    if (Days == maxDay)
                                                    {
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                    }
                                                    else
                                                    {
                                                        MonthDiv = maxDay;
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round((decimal)Days / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                    }
                                                }
                                                // The correction here uses the contract's first day
                                                // and last day instead of the period bounds: the
                                                // piece starting on the first day stores FirstAmt,
                                                // and the piece ending on the contract's last day is
                                                // charged a full month minus FirstAmt. Example: a
                                                // start on the 16th of a 31-day month gives 16/31 ×
                                                // 3100 = 1600, and a last piece ending on a 15th is
                                                // charged 3100 − 1600 = 1500.
                                                if (AppGlobal.CompDateDay(SubBegin, FirstDate) == 0)
                                                {
                                                    FirstAmt = MonthAmt;
                                                }
                                                else
                                                {
                                                    // The closing piece is adjusted only when the first
                                                    // piece was below one full month at the current
                                                    // price.
                                                    if (AppGlobal.CompDateDay(SubEnd, TimeTo.AddDays(-1)) == 0 && FirstAmt < AppGlobal.Round(ContPrice * ContNum, RoundingNum))
                                                    {
                                                        DiffAmt = AppGlobal.Round(ContPrice * ContNum, RoundingNum) - FirstAmt;
                                                        MonthAmt = DiffAmt;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // CalcType 1 pieces charge their share of ContPrice
                                                // divided by ContPeriod, split at an increase date
                                                // when one falls inside.
                                                if (AppGlobal.CompDateDay(IncreDate, SubEnd) > 0 && IncrePeriod > 0)
                                                {
                                                    int BeforeDays = AppGlobal.CompDateDay(SubBegin, IncreDate);
                                                    int AfterDays = AppGlobal.CompDateDay(IncreDate, SubEnd) + 1;
                                                    if (BeforeDays == maxDay)
                                                    {
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        // With ContPeriod 1 a full month here is the whole
                                                        // ContPrice.
                                                        MonthAmt += AppGlobal.Round(ContPrice / ContPeriod, RoundingNum);
                                                    }
                                                    else
                                                    {
                                                        MonthDiv = maxDay;
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round((decimal)BeforeDays / MonthDiv * ContPrice / ContPeriod, RoundingNum);
                                                    }
                                                    ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                    if (AfterDays == maxDay)
                                                    {
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round(ContPrice / ContPeriod, RoundingNum);
                                                    }
                                                    else
                                                    {
                                                        MonthDiv = maxDay;
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round((decimal)AfterDays / MonthDiv * ContPrice / ContPeriod, RoundingNum);
                                                    }
                                                    IncreDate = IncreDate.AddMonths(IncrePeriod);
                                                }
                                                else
                                                {
                                                    if (Days == maxDay)
                                                    {
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round(ContPrice / ContPeriod, RoundingNum);
                                                    }
                                                    else
                                                    {
                                                        MonthDiv = maxDay;
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round((decimal)Days / MonthDiv * ContPrice / ContPeriod, RoundingNum);
                                                    }
                                                }
                                                // The piece ending on the contract's last day is
                                                // charged ContPrice minus PaidAmt, the pieces
                                                // already charged in the same period, so the last
                                                // period closes at exactly ContPrice; other pieces
                                                // add to PaidAmt.
                                                if (AppGlobal.CompDateDay(SubEnd, TimeTo.AddDays(-1)) == 0)
                                                {
                                                    DiffAmt = ContPrice - PaidAmt;
                                                    MonthAmt = DiffAmt;
                                                }
                                                else
                                                {
                                                    PaidAmt += MonthAmt;
                                                }
                                            }
                                            // Each piece is written at once with its own range and
                                            // amount.
                                            InsertFee(bIsAuditing, ContID, PutBillCommID, CostID, CustID, RoomID, ChargeDate, LeaseContBeginDate, LeaseContEndDate, MonthAmt, ReceNo, PutBillOperator, Remark, SetID);
                                            SubBeginDate = SubEndDate.AddDays(1);
                                            SubDate = SubBeginDate;
                                            i += 1;
                                            // After a split piece, PlanDate moves ContPeriod
                                            // months and ChargeDate is rebuilt, so the second
                                            // piece of a stretched period is due one month after
                                            // the first.
                                            if (SplitFlag == 1)
                                            {
                                                PlanDate = AppGlobal.AddMonth(PlanDate, decBearMonth, ContPeriod);
                                                ChargeDate = PlanDate.AddSeconds(i).ToString();
                                                SplitFlag = 0;
                                            }
                                        }
                                        // The next period starts on BearDate2 when it matches the
                                        // anchor, which after realignment is the 1st.
                                        if (BearDate2.Day == decBearDay)
                                        {
                                            StartDate = BearDate2;
                                        }
                                        else
                                        {
                                            StartDate = AppGlobal.AddMonth(BearDate2, decBearDay, 0).AddDays(1);
                                        }
                                        BearDate2 = AppGlobal.AddMonth(BearDate2, decBearDay, ContPeriod);
                                        PlanDate = AppGlobal.AddMonth(PlanDate, decBearMonth, ContPeriod);
                                        // PaidAmt restarts for the next period so the CalcType 1
                                        // closing charge only subtracts that period's pieces.
                                        PaidAmt = 0;
                                        if (AppGlobal.CompDateDay(BearDate2, TimeTo) < 0 && !bLast)
                                        {
                                            BearDate2 = AppGlobal.AddMonth(BearDate2, decBearDay, -ContPeriod);
                                            bLast = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // ContPeriod above 1: periods keep the original anchor day and
                                    // each is split at every month end it crosses.
                                    while (AppGlobal.CompDateDay(BearDate2, TimeTo) >= 0)
                                    {
                                        ChargeDate = PlanDate.AddSeconds(i).ToString();
                                        PeriodBegin = StartDate;
                                        if (BearDate2.Day == decBearDay)
                                        {
                                            PeriodEnd = BearDate2.AddDays(-1);
                                        }
                                        else
                                        {
                                            PeriodEnd = AppGlobal.AddMonth(BearDate2, decBearDay, 0);
                                            if (AppGlobal.CompDateDay(BearDate2, PeriodEnd) > 0)
                                            {
                                                PeriodEnd = BearDate2.AddDays(-1);
                                            }
                                        }
                                        // The final period, marked by bLast, ends on the
                                        // contract's last day.
                                        if (bLast)
                                        {
                                            PeriodEnd = TimeTo.AddDays(-1);
                                        }
                                        SubDate = PeriodBegin;
                                        SubBeginDate = PeriodBegin;
                                        // Each pass cuts one calendar piece of the period and
                                        // writes it as its own row.
                                        while (AppGlobal.CompDateDay(SubDate, PeriodEnd) >= 0)
                                        {
                                            SubEndDate = GetDivDate(SubDate, 0);
                                            if (AppGlobal.CompDateDay(PeriodEnd, SubEndDate) > 0)
                                            {
                                                SubEndDate = PeriodEnd;
                                            }
                                            if (AppGlobal.CompDateDay(SubDate, SubBeginDate) >= 0)
                                            {
                                                LeaseContBeginDate = SubDate.ToString("yyyy-MM-dd HH:mm:ss");
                                            }
                                            else
                                            {
                                                LeaseContBeginDate = SubBeginDate.ToString("yyyy-MM-dd HH:mm:ss");
                                            }
                                            if (AppGlobal.CompDateDay(SubEndDate, PeriodEnd) > 0)
                                            {
                                                LeaseContEndDate = SubEndDate.ToString("yyyy-MM-dd HH:mm:ss");
                                            }
                                            else
                                            {
                                                LeaseContEndDate = PeriodEnd.ToString("yyyy-MM-dd HH:mm:ss");
                                            }
                                            SubBegin = AppGlobal.StrToDate(LeaseContBeginDate);
                                            SubEnd = AppGlobal.StrToDate(LeaseContEndDate);
                                            MonthAmt = 0;
                                            int Days = AppGlobal.CompDateDay(SubBegin, SubEnd) + 1;
                                            int maxDay = AppGlobal.GetMaxDay(SubBegin);
                                            // CalcType 0 pieces charge ContPrice × ContNum per
                                            // month or a day-based share, split at an increase
                                            // date when one falls inside.
                                            if (CalcType == 0)
                                            {
                                                if (AppGlobal.CompDateDay(IncreDate, SubEnd) > 0 && IncrePeriod > 0)
                                                {
                                                    int BeforeDays = AppGlobal.CompDateDay(SubBegin, IncreDate);
                                                    int AfterDays = AppGlobal.CompDateDay(IncreDate, SubEnd) + 1;
                                                    if (BeforeDays == maxDay)
                                                    {
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                    }
                                                    else
                                                    {
                                                        MonthDiv = maxDay;
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round((decimal)BeforeDays / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                    }
                                                    ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                    if (AfterDays == maxDay)
                                                    {
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                    }
                                                    else
                                                    {
                                                        MonthDiv = maxDay;
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round((decimal)AfterDays / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                    }
                                                    IncreDate = IncreDate.AddMonths(IncrePeriod);
                                                }
                                                else
                                                {
                                                    if (Days == maxDay)
                                                    {
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round(ContPrice * ContNum, RoundingNum);
                                                    }
                                                    else
                                                    {
                                                        MonthDiv = maxDay;
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round((decimal)Days / MonthDiv * ContPrice * ContNum, RoundingNum);
                                                    }
                                                }
                                                // Outside the final period the closing piece is
                                                // charged a full month minus the opening one.
                                                // Example: a 3-month period from the 16th of a
                                                // 31-day month gives 1600, then 3100 and 3100 for
                                                // the two full months, and the closing piece (1st to
                                                // 15th) 3100 − 1600 = 1500, totalling 9300, three
                                                // full months.
                                                if (!bLast)
                                                {
                                                    if (AppGlobal.CompDateDay(SubBegin, PeriodBegin) == 0)
                                                    {
                                                        FirstAmt = MonthAmt;
                                                    }
                                                    // Only an opening piece below one full month
                                                    // triggers the correction; a period starting on the
                                                    // anchor at a month's first day is left as computed.
                                                    if (AppGlobal.CompDateDay(SubEnd, PeriodEnd) == 0 && FirstAmt < AppGlobal.Round(ContPrice * ContNum, RoundingNum))
                                                    {
                                                        DiffAmt = AppGlobal.Round(ContPrice * ContNum, RoundingNum) - FirstAmt;
                                                        MonthAmt = DiffAmt;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // CalcType 1 spreads ContPrice over the period's
                                                // months: ContPrice 9000 with ContPeriod 3 gives
                                                // 3000 per full month and a day-based share for
                                                // partial months.
                                                if (AppGlobal.CompDateDay(IncreDate, SubEnd) > 0 && IncrePeriod > 0)
                                                {
                                                    int BeforeDays = AppGlobal.CompDateDay(SubBegin, IncreDate);
                                                    int AfterDays = AppGlobal.CompDateDay(IncreDate, SubEnd) + 1;
                                                    if (BeforeDays == maxDay)
                                                    {
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        // A full month gets the period price divided by
                                                        // ContPeriod.
                                                        MonthAmt += AppGlobal.Round(ContPrice / ContPeriod, RoundingNum);
                                                    }
                                                    else
                                                    {
                                                        MonthDiv = maxDay;
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round((decimal)BeforeDays / MonthDiv * ContPrice / ContPeriod, RoundingNum);
                                                    }
                                                    ContPrice = GetIncrePrice(IncreType, ContPrice, IncreRate);
                                                    if (AfterDays == maxDay)
                                                    {
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round(ContPrice / ContPeriod, RoundingNum);
                                                    }
                                                    else
                                                    {
                                                        MonthDiv = maxDay;
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round((decimal)AfterDays / MonthDiv * ContPrice / ContPeriod, RoundingNum);
                                                    }
                                                    IncreDate = IncreDate.AddMonths(IncrePeriod);
                                                }
                                                else
                                                {
                                                    if (Days == maxDay)
                                                    {
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round(ContPrice / ContPeriod, RoundingNum);
                                                    }
                                                    else
                                                    {
                                                        MonthDiv = maxDay;
                                                        Remark = "Num:" + ContNum.ToString() + "|StanAmount:" + ContPrice.ToString();
                                                        MonthAmt += AppGlobal.Round((decimal)Days / MonthDiv * ContPrice / ContPeriod, RoundingNum);
                                                    }
                                                }
                                                // Outside the final period, the closing piece is
                                                // charged ContPrice minus PaidAmt, so the pieces of
                                                // each period add up to exactly ContPrice: 9000
                                                // stays 9000 even when partial months round.
                                                if (!bLast)
                                                {
                                                    if (AppGlobal.CompDateDay(SubEnd, PeriodEnd) == 0)
                                                    {
                                                        DiffAmt = ContPrice - PaidAmt;
                                                        MonthAmt = DiffAmt;
                                                    }
                                                    else
                                                    {
                                                        PaidAmt += MonthAmt;
                                                    }
                                                }
                                            }
                                            // Every piece becomes its own row.
                                            InsertFee(bIsAuditing, ContID, PutBillCommID, CostID, CustID, RoomID, ChargeDate, LeaseContBeginDate, LeaseContEndDate, MonthAmt, ReceNo, PutBillOperator, Remark, SetID);
                                            SubBeginDate = SubEndDate.AddDays(1);
                                            SubDate = SubBeginDate;
                                            i += 1;
                                        }
                                        if (BearDate2.Day == decBearDay)
                                        {
                                            StartDate = BearDate2;
                                        }
                                        else
                                        {
                                            StartDate = AppGlobal.AddMonth(BearDate2, decBearDay, 0).AddDays(1);
                                        }
                                        // BearDate2 is rebuilt from the day after PeriodEnd and
                                        // moved ContPeriod months, so the next period end follows
                                        // from this one's actual end.
                                        BearDate2 = PeriodEnd.AddDays(1);
                                        BearDate2 = AppGlobal.AddMonth(BearDate2, decBearDay, ContPeriod);
                                        PlanDate = AppGlobal.AddMonth(PlanDate, decBearMonth, ContPeriod);
                                        PaidAmt = 0;
                                        // A next period that would run past TimeTo is stepped back
                                        // once and marked final, ending on the contract's last
                                        // day.
                                        if (AppGlobal.CompDateDay(BearDate2, TimeTo) < 0 && !bLast)
                                        {
                                            BearDate2 = AppGlobal.AddMonth(BearDate2, decBearDay, -ContPeriod);
                                            bLast = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // CalcType 2 leaves the schedule to a stored calculation; ContNum, the
                    // increase fields and the waiver are not passed to it.
                    if (CalcType == 2)
                    {
                        // Receives PayType, ContPeriod, the row's due date, start and end (TimeTo
                        // here is the row's EndDate itself) and ContPrice; each returned row is
                        // one fee.
                        DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_Contract_Calc(PayType, ContPeriod, PlanDate, StartDate, TimeTo, ContPrice);
                        foreach (DataRow theRow2 in dt.Rows)
                        {
                            // Due date, range and amount are taken from the result columns as they
                            // are and passed to InsertFee as strings.
                            ChargeDate = theRow2["CaluDueDate"].ToString();
                            LeaseContBeginDate = theRow2["CaluStartDate"].ToString();
                            LeaseContEndDate = theRow2["CaluEndDate"].ToString();
                            // The amount is taken as returned, with no rounding applied here.
                            MonthAmt = AppGlobal.StrToDec(theRow2["DueAmount"].ToString());
                            InsertFee(bIsAuditing, ContID, PutBillCommID, CostID, CustID, RoomID, ChargeDate, LeaseContBeginDate, LeaseContEndDate, MonthAmt, ReceNo, PutBillOperator, Remark, SetID);
                        }
                        // Released after all of its rows are written.
                        dt.Dispose();
                    }
                }
            }
            // Released after every setting row has been processed, or after the continuous path
            // ended the loop.
            myHSPRLeaseContractSettingTable.Dispose();
        }
        #endregion

        #region 费用计算辅助
        //合同中需连续计费的客户、房屋、费项
        private DataTable GetComputeCust(long ContID)
        {
            // Returns the continuous-billing combinations; CaluFee reads only the CustID, RoomID
            // and CostID columns from each row.
            return new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseContractSetting_FilterCust(ContID);
        }

        //客户、房屋、费项在合同中的连续计费期间（无设置时为空串）
        private void GetPeriod(long ContID, long CustID, long RoomID, long CostID, ref string BeginDate, ref string EndDate, ref string DueDate)
        {
            // The outputs are cleared first, so if the lookup leaves them unset they stay "" and
            // CaluFee skips the combination.
            BeginDate = "";
            EndDate = "";
            DueDate = "";
            // Fills the continuous range and due date for one customer, room and fee item of the
            // contract.
            new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseContractSetting_FilterContinue(ContID, CustID, RoomID, CostID, ref BeginDate, ref EndDate, ref DueDate);
        }

        //bFirst：取 PriceDay 当日执行的设置价格；否则查 PriceDay 起一个月内是否有新价格开始，有则由 PriceDate 返回其开始日期并返回其价格，无则 PriceDate 为空、价格不变
        private void GetPrice(long ContID, long CustID, long RoomID, long CostID, string PriceDay, bool bFirst, ref string PriceDate, ref int IncreType, ref decimal ContNum, ref decimal ContPrice, ref decimal IncreRate)
        {
            // Parameterized query for one combination's settings; the ORDER BY BeginDate is
            // needed, because the scan below picks rows by their position in that order.
            string sql = "SELECT * FROM Tb_HSPR_LeaseContractSetting WHERE ContID = @ContID AND CustID = @CustID AND RoomID = @RoomID AND CostID = @CostID ORDER BY BeginDate";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql,
                new SqlParameter("@ContID", ContID), new SqlParameter("@CustID", CustID),
                new SqlParameter("@RoomID", RoomID), new SqlParameter("@CostID", CostID)).Tables[0];
            // Day is the date being priced; rows are compared with it by day count only.
            DateTime Day = AppGlobal.StrToDate(PriceDay);
            DataRow Found = null;
            // With bFirst the scan goes through all rows; without it, it stops at the first match.
            foreach (DataRow r in dt.Rows)
            {
                DateTime Begin = AppGlobal.StrToDate(r["BeginDate"].ToString());
                if (bFirst)
                {
                    // Found takes the first row and is then replaced by each row beginning on or
                    // before Day, so it ends at the latest such row. Example: rows starting on the
                    // 1st, 10th and 20th with Day the 15th give the 10th; with Day before the 1st,
                    // the first row stays.
                    if (Found == null || AppGlobal.CompDateDay(Begin, Day) >= 0)
                    {
                        Found = r;
                    }
                }
                else if (AppGlobal.CompDateDay(Day, Begin) >= 0 && AppGlobal.CompDateDay(Begin, Day.AddMonths(1)) > 0)
                {
                    // A row beginning on Day itself matches; one beginning exactly one month after
                    // Day does not.
                    Found = r;
                    break;
                }
            }
            // Without a match PriceDate is "" and IncreType, ContNum, ContPrice and IncreRate keep
            // the caller's values; with bFirst and at least one row, Found is never null.
            PriceDate = "";
            if (Found != null)
            {
                // The begin date comes back in the same format CaluFee uses everywhere, and the
                // row's values replace the four price fields.
                PriceDate = AppGlobal.StrToDate(Found["BeginDate"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                IncreType = AppGlobal.StrToInt(Found["IncreType"].ToString());
                ContNum = AppGlobal.StrToDec(Found["ContNum"].ToString());
                ContPrice = AppGlobal.StrToDec(Found["ContPrice"].ToString());
                IncreRate = AppGlobal.StrToDec(Found["IncreRate"].ToString());
            }
            // The table is released once the needed values are copied out.
            dt.Dispose();
        }

        //递增后的价格（IncreRate 为百分数；IncreType 0 按总额、1 按单价递增，价格均按同一比例递增）
        private decimal GetIncrePrice(int IncreType, decimal ContPrice, decimal IncreRate)
        {
            // IncreRate is a percentage: 3000 with rate 5 gives 3150, rate 0 leaves the price as
            // is, a negative rate lowers it. The result is not rounded here; rounding happens
            // where amounts are computed.
            return ContPrice * (1 + IncreRate / 100);
        }

        //Date 所在月（再推 Months 个月）的月末
        private DateTime GetDivDate(DateTime Date, int Months)
        {
            // The time of day is dropped and Months are added (the framework's AddMonths clamps
            // the day when the target month is shorter).
            DateTime d = Date.Date.AddMonths(Months);
            // Returns the last day of that month: from the 17th of a 30-day month with Months 0
            // this is the 30th, with Months 1 the last day of the next month.
            return new DateTime(d.Year, d.Month, AppGlobal.GetMaxDay(d));
        }

        //写入待审核的合同费用
        private void InsertFee(bool bIsAuditing, long ContID, int CommID, long CostID, long CustID, long RoomID, string DueDate, string BeginDate, string EndDate, decimal DueAmount, string ReceNo, string UserCode, string StanMemo, long SetID)
        {
            // DueDate is parsed twice and passed in two date positions; the status value is 0 when
            // bIsAuditing is true and 1 otherwise; UserCode is passed twice next to the current
            // time; StanMemo carries Remark, the quantity and price text of the last charge
            // computed.
            new VelneRo(Bp.LoginSQLConnStr).HSPR_AuditingLeaseConFees_Insert(CommID, ContID, CostID, CustID, RoomID,
                AppGlobal.StrToDate(DueDate), AppGlobal.StrToDate(BeginDate), AppGlobal.StrToDate(EndDate), DueAmount, AppGlobal.StrToDate(DueDate),
                ReceNo, UserCode, bIsAuditing ? 0 : 1, UserCode, DateTime.Now, StanMemo, SetID);
        }
        #endregion
    }
}
