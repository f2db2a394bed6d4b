/*
 * Builds a multi-fee combined statistic for one community. Fee rows are read through VelneRo
 * filter and stat calls, and each amount is written back through
 * HSPR_FeesCommissColligateStatist_MultiInsUpdate, keyed by J, cost ID, standard ID, group code
 * strTwo and column suffix columnName1. The one method runs in a fixed order: register strGuid,
 * delete the main rows, store the chosen cost, room and parking IDs under a fresh strOptCode, run
 * the amount stages, then call MultiUpdateStatist. When IsDetail is set and a write returns
 * non-zero, a Detail call repeats its keys with flags m, n, p, r and tag s. Errors are logged and
 * not rethrown.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Security;
using KernelDev;
using TypeRule;
using Model;
using TWTools;
using VelneRo = BusinessRule.VelneRo;

using System.Transactions;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;

namespace Libraries
{
    //综合统计
    public partial class MultiFeesColligateStatist : PubInfo
    {
        /// <summary>
        /// k arrives as the caller's progress position and DataCount as the total for
        /// UpdateProcess. k is a value parameter, so the twenty increments made here show in the
        /// progress reports but not in the caller's copy: entering with k=3, the last report is 23.
        /// The selection fields read below (iCommID, the four date strings, the ID lists, iListType
        /// and the rest) are class members and must be set before the call.
        /// </summary>
        private void SetMultiFeesColligateStatist(int k, int DataCount)
        {
            //标识，防止占用过多系统资源
            string strGuid = System.Guid.NewGuid().ToString();
            // strOptCode is a class field replaced on each call. The three Ins calls store the
            // selected IDs under it, and every filter and detail call after them receives it too,
            // so all reads in this run share one value and a later run gets a different one.
            strOptCode = System.Guid.NewGuid().ToString();
            // Every stage runs inside this try. An exception from any VelneRo or AppGlobal call
            // ends the run at that stage, is logged by the catch and is not rethrown, so the
            // caller returns normally after a partial run.
            try
            {
                //标识，防止占用过多系统资源
                AppGlobal.Statist_Insert(strGuid, iCorpID, iCommID, strOptUserCode, "综合统计");

                // J is the kind code handed to MultiInsUpdate and the detail calls. It is 0 on
                // lines marked 实收 or 应收, 1 on late-fee lines, 2 on the per-group totals of
                // IsProperty rows, and 3 or 5 in the closing stages. Each stage sets it before its
                // first write.
                int J;
                long I;
                // r is 0 outside the two double-pass loops, where it takes 0 then 1. It goes to
                // the filters that accept it and appears as H in tag s. After the first loop it is
                // 2 until the payment-account loop sets it again.
                int r;
                // s is rebuilt right before each detail call from k and the C=m, L=n, P=p, H=r
                // flags. For example, k=9, m=1, n=0, p=0, r=1 gives "k=9,C=1,L=0,P=0,H=1".
                string s;
                // m is 1 on the 有佣 (commission) branches and 0 otherwise, and n is 1 on late-fee
                // detail writes. p is the row's IsProperty value; it is forced to 1 for
                // group-total details and reused as 2 or 3 to build strTwo in the payment-account
                // stage.
                int m, n, p;
                // autoprec copies IsAutoPrec in the offset stage. A value of 1 routes the row to
                // the _PrecPayOffAmount column with no detail write; any other value routes it to
                // _PrecAmount.
                int autoprec;

                #region 变量
                // strTwo is the group passed to each filter and to MultiInsUpdate. It holds a code
                // from one of the arrays a to d, a label such as NowPrec or InOffset, or the digit
                // string "2" or "3".
                string strTwo;
                // columnName1 is the column suffix. Some calls pass columnName1 + 1, which C#
                // string concatenation turns into the same suffix ending in "1".
                string columnName1;

                // colcostid and colstanid hold the current row's CostID and StanID. They are
                // zeroed before group-total and debts writes, and late-fee writes pass literal
                // zeros instead.
                long colcostid;
                long colstanid;
                // commcolcostid is the row's CommisionCostID. A value of 0 means the row adds no
                // commission line and no commission amount.
                long commcolcostid;

                // The decimals below hold one row's amount at a time, with two exceptions. The
                // accumulators sumabovePaidNow, sumprecOffset, sumpaymentAccount and
                // sumrefundAccount collect a group's property rows, and the debts figures combine
                // single-row stat results.
                decimal sumdue;
                decimal sumcommdue;
                decimal condec;
                // Colsumlatefee holds the row's late fee in the receipt, advance, refund and
                // transfer stages. It is overwritten for each row and never summed.
                decimal Colsumlatefee;
                decimal sumpaid;
                decimal sumcommpaid;
                decimal sumcommlatefee;
                // sumoffset is reused across the offset, waiver and deleted paths. Each branch
                // overwrites it with the plain amount and then the commission amount of the same
                // row, so the plain amount must be written before the commission amount is read.
                decimal sumoffset;
                decimal sumoffsetlatefee;
                decimal sumrefund;
                decimal sumexpense;
                decimal sumprecCosts;
                // debtsAmount keeps its initial 0 when MultiPreCostsFilter returns no row, since
                // it is only set inside the row-count check.
                decimal debtsAmount;
                // sumabovePaidNow restarts at 0 for each receipt group.
                decimal sumabovePaidNow;
                decimal sumprecOffset;
                decimal sumpaymentAccount;
                decimal sumrefundAccount;
                decimal sumabovePaidIn;
                decimal sumabovePaidAfter;
                // sumsurplus, like debtsAmount, stays 0 when the surplus filter returns no row.
                decimal sumsurplus;
                // These four are not reset with the others below. They are set to 0 just before
                // the debts stage reads them, which also meets C# definite assignment.
                decimal sumprec;
                decimal sumcommprec;
                decimal sumoffsetIn;
                decimal sumCommioffsetIn;

                // sourcetype and accountway are read per row in the debts stage. Only rows with
                // SourceType 0 are written, and accountway chooses between the PreCosts and
                // PreRefund paths.
                int sourcetype;
                int accountway;

                // dt and table are interchangeable slots. Each fetched DataTable is disposed once
                // its rows are read, before the next fetch reuses the variable.
                DataTable dt, table;
                DataRow row;
                // a, b, c and d hold group codes. a, c and d are reassigned in later stages, so
                // each loop uses the list assigned just above it.
                string[] a;
                string[] b;
                string[] c;
                string[] d;
                #endregion
                #region  初始化
                // The first progress report happens before any database call, so the bar moves
                // even if the delete below throws.
                k = k + 1;
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "");
                #endregion
                #region  综合统计
                #region 删除旧的统计信息（主表）
                // Every local is given a starting value here. C# requires definite assignment
                // before a variable is read, and several of these are only set inside branches or
                // loops that may not run.
                I = 0;
                J = 0;
                r = 0;
                m = 0;
                n = 0;
                p = 0;
                autoprec = 0;
                s = "";
                strTwo = "";
                columnName1 = "";

                colcostid = 0;
                colstanid = 0;
                commcolcostid = 0;

                sumdue = 0;
                sumcommdue = 0;
                condec = 0;
                Colsumlatefee = 0;
                sumpaid = 0;
                sumcommpaid = 0;
                sumcommlatefee = 0;
                sumoffset = 0;
                sumoffsetlatefee = 0;
                sumrefund = 0;
                sumexpense = 0;
                sumprecCosts = 0;
                debtsAmount = 0;
                sumabovePaidNow = 0;
                sumprecOffset = 0;
                sumpaymentAccount = 0;
                sumrefundAccount = 0;
                sumabovePaidIn = 0;
                sumabovePaidAfter = 0;
                sumsurplus = 0;

                sourcetype = 0;
                accountway = 0;

                // The delete runs before the ID lists are stored and before any MultiInsUpdate. It
                // is keyed by community and operator user code rather than by strOptCode.
                new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiDeleteMain(iCommID, strOptUserCode);
                #endregion
                #region 综合统计费用编码（写入中间表）
                k = k + 1;
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "");
                // strCostIDs and strStanIDs are stored together under strOptUserCode and
                // strOptCode. The filter calls below receive the same two codes, so these writes
                // must come first.
                AppGlobal.InsCostID(strCostIDs, strStanIDs, strOptUserCode, strOptCode, SQLConnStr);
                #endregion
                #region 综合统计入住编号（写入中间表）
                k = k + 1;
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "");
                // The selected room IDs are stored the same way, under the same two codes, before
                // the first filter call.
                AppGlobal.InsRoomID(strRoomIDs, strOptUserCode, strOptCode, SQLConnStr);
                #endregion
                #region 综合统计停车场（写入中间表）
                k = k + 1;
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "");
                // Parking IDs complete the three stored lists. Each Ins call is preceded by its
                // own progress step.
                AppGlobal.InsParkID(strParkIDs, strOptUserCode, strOptCode, SQLConnStr);
                #endregion
                #region 应收应退
                // Due stage: with k entering as 0, the counter is 5 here, and that value appears
                // in every due-stage tag.
                k = k + 1;
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "");
                r = 0;
                // Due amounts use three group codes, without the _Ccd or _Cc endings used by every
                // later grouped stage.
                a = new string[] { "Fa", "Fab", "Fb" };
                J = 0;
                // All due lines, plain and commission, go to the _DueAmount column with J=0.
                columnName1 = "_DueAmount";
                foreach (string item in a)
                {
                    strTwo = item;
                    // J is reset for each group and again for each row; only J=0 is used in this
                    // stage.
                    J = 0;
                    // The filter takes the date ranges, the region, customer, room, building and
                    // car-park selections, the list and date types, the group code and the
                    // operator codes. Unlike the later filters, it has no pass argument.
                    dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiDueFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode);
                    foreach (DataRow rw in dt.Rows)
                    {
                        // Each field goes through ToString and an AppGlobal converter, so values
                        // are read as text rather than cast from their column types.
                        colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                        colstanid = AppGlobal.StrToLong(rw["StanID"].ToString());
                        sumdue = AppGlobal.StrToDec(rw["SumDueAmount"].ToString());
                        J = 0;
                        // The row's due sum is written under its own cost and standard IDs. Two
                        // rows with the same costs in different groups stay under different strTwo
                        // keys.
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumdue);
                        if (I != 0 && IsDetail)
                        {
                            // All flags are 0 for a plain due line, so with k entering at 0 the
                            // tag reads "k=5,C=0,L=0,P=0,H=0".
                            m = 0; n = 0; p = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiDueInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                        }
                        #region 有佣费用
                        // Commission is checked after the plain line is written, so one row can
                        // produce two main lines: the due sum under CostID and the commission due
                        // sum under CommisionCostID.
                        commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                        if (commcolcostid != 0)
                        {
                            // SumCommissDueAmount is read only when a commission cost exists.
                            sumcommdue = AppGlobal.StrToDec(rw["SumCommissDueAmount"].ToString());
                            J = 0;//应收
                            // The commission line passes 0 as the standard ID, so commission sums
                            // are not split by standard.
                            I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, 0, strTwo, columnName1, sumcommdue);
                            if (I != 0 && IsDetail)
                            {
                                // m=1 marks this as the commission detail; for k=5 the tag becomes
                                // "k=5,C=1,L=0,P=0,H=0".
                                m = 1; n = 0; p = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiDueInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, commcolcostid, 0, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                            }
                        }
                        #endregion
                    }
                    // The table is disposed before the next group's filter call replaces dt.
                    dt.Dispose();
                }
                // Progress moves to 6 (from an entry k of 0) once all three due groups are
                // written.
                k = k + 1;
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "");
                #endregion
                #region 实收实退
                r = 0;
                // Receipts use five group codes; the same list reappears in each later grouped
                // stage.
                b = new string[] { "Fa_Ccd", "Fab_Ccd", "Fb_Ccd", "Fa_Cc", "Fab_Cc" };
                J = 0;
                // Receipt lines, their late fees and the advance receipts below all use the
                // _PaidAmount suffix.
                columnName1 = "_PaidAmount";
                #region 有效实收实退
                foreach (string item in b)
                {
                    strTwo = item;
                    sumabovePaidNow = 0;
                    J = 0;
                    // These are the current receipts of this group. Their rows are split on
                    // IsProperty; the advance rows read later for the same group are not.
                    dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPaidFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode);
                    foreach (DataRow rw in dt.Rows)
                    {
                        // Rows with IsProperty 0 are written one by one. Any other value,
                        // including 1, is only added to sumabovePaidNow and reaches the database
                        // in the J=2 group total.
                        p = AppGlobal.StrToInt(rw["IsProperty"].ToString());
                        if (p == 0)
                        {
                            colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                            colstanid = AppGlobal.StrToLong(rw["StanID"].ToString());
                            // sumpaid and Colsumlatefee are read together, so the principal and
                            // late-fee writes below use the same row.
                            sumpaid = AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                            Colsumlatefee = AppGlobal.StrToDec(rw["SumLateFeeAmount"].ToString());
                            J = 0;//实收
                            // The paid amount goes under the row's cost and standard IDs with J=0.
                            I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaid);
                            if (I != 0 && IsDetail)
                            {
                                // p keeps the row's IsProperty value (0 in this branch), so the
                                // tag carries P=0.
                                m = 0; n = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPaidInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                            }
                            // The late fee is written for each p=0 row, including rows whose late
                            // fee is 0. Cost and standard IDs are 0, so the late fees of a group
                            // share one set of arguments.
                            J = 1;//滞纳
                            I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, 0, 0, strTwo, columnName1, Colsumlatefee);
                            if (I != 0 && IsDetail)
                            {
                                // n=1 marks the late-fee detail. It is tied to the late-fee
                                // write's own I, not to the principal's.
                                m = 0; n = 1; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPaidInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, 0, 0, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                            }

                            #region 有佣费用
                            // The commission part is handled after the plain paid and late-fee
                            // lines, and repeats both writes with commission amounts.
                            commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                            if (commcolcostid != 0)
                            {
                                sumcommpaid = AppGlobal.StrToDec(rw["SumCommissPaidAmount"].ToString());
                                sumcommlatefee = AppGlobal.StrToDec(rw["SumCommissLateFeeAmount"].ToString());
                                J = 0;//实收
                                I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, 0, strTwo, columnName1, sumcommpaid);
                                if (I != 0 && IsDetail)
                                {
                                    // m=1 and n=0 mark the commission principal detail.
                                    m = 1; n = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPaidInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, commcolcostid, 0, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                                }
                                J = 1;//滞纳
                                I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, 0, 0, strTwo, columnName1, sumcommlatefee);
                                if (I != 0 && IsDetail)
                                {
                                    // m=1 and n=1 mark the commission late-fee detail; for k=6 the
                                    // tag reads "k=6,C=1,L=1,P=0,H=0".
                                    m = 1; n = 1; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPaidInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, 0, 0, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            // Property rows contribute only their paid amount; their late-fee
                            // field is not read.
                            sumpaid = AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                            // sumabovePaidNow is reset at the start of each group, so the J=2
                            // total for each group holds only that group's property amounts.
                            sumabovePaidNow = sumabovePaidNow + sumpaid;
                            #region 有佣费用
                            // A commission amount on a property row is folded into the same group
                            // total rather than written on its own.
                            commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                            if (commcolcostid != 0)
                            {
                                sumcommpaid = AppGlobal.StrToDec(rw["SumCommissPaidAmount"].ToString());
                                sumabovePaidNow = sumabovePaidNow + sumcommpaid;
                            }
                            #endregion
                        }
                    }
                    // The receipt table is released before the group total is written.
                    dt.Dispose();

                    // The group total is written once every row has been seen, under J=2 with cost
                    // and standard ID 0. For example, property rows paying 100 (with a commission
                    // part of 20) and 30 give sumabovePaidNow = 150.
                    J = 2;
                    colcostid = 0;
                    colstanid = 0;
                    // The J=2 write runs for every group, so a group with no property rows still
                    // gets a line of 0.
                    I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumabovePaidNow);
                    // The two total details differ only in m, so the plain and commission views of
                    // the property total share the same I.
                    if (I != 0 && IsDetail)
                    {
                        m = 0; n = 0; p = 1;
                        s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                        new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPaidInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);

                        m = 1; n = 0; p = 1;
                        s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                        new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPaidInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                    }
                    #region 预收预退
                    // Still inside the group loop, advance receipts for the same strTwo follow the
                    // totals, so each group's lines are all written before the next group starts.
                    J = 0;//实收
                    // Advance rows are not split on IsProperty: every row is written per cost, and
                    // the detail calls pass p=0.
                    dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiAdvancePaidFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode);
                    foreach (DataRow rw in dt.Rows)
                    {
                        colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                        colstanid = AppGlobal.StrToLong(rw["StanID"].ToString());
                        sumpaid = AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                        Colsumlatefee = AppGlobal.StrToDec(rw["SumLateFeeAmount"].ToString());
                        J = 0;//实收
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaid);
                        if (I != 0 && IsDetail)
                        {
                            // p is set to 0 explicitly because it may still hold 1 from the
                            // group-total details or a property row's value.
                            m = 0; n = 0; p = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiAdvancePaidInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                        }
                        J = 1;//滞纳
                        // Advance late fees follow the same pattern as current receipts: cost and
                        // standard ID 0, J=1.
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, 0, 0, strTwo, columnName1, Colsumlatefee);
                        if (I != 0 && IsDetail)
                        {
                            m = 0; n = 1; p = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiAdvancePaidInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, 0, 0, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                        }

                        #region 有佣费用
                        // Commission handling for advance rows mirrors the current receipts, using
                        // the advance detail procedure with p fixed at 0.
                        commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                        if (commcolcostid != 0)
                        {
                            sumcommpaid = AppGlobal.StrToDec(rw["SumCommissPaidAmount"].ToString());
                            sumcommlatefee = AppGlobal.StrToDec(rw["SumCommissLateFeeAmount"].ToString());
                            J = 0;//实收
                            I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, 0, strTwo, columnName1, sumcommpaid);
                            if (I != 0 && IsDetail)
                            {
                                m = 1; n = 0; p = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiAdvancePaidInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, commcolcostid, 0, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                            }
                            J = 1;//滞纳
                            I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, 0, 0, strTwo, columnName1, sumcommlatefee);
                            if (I != 0 && IsDetail)
                            {
                                m = 1; n = 1; p = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiAdvancePaidInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, 0, 0, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                            }
                        }
                        #endregion
                    }
                    // After disposal, the loop moves to the next receipt group.
                    dt.Dispose();
                    #endregion
                }
                #endregion
                // k reaches 7 (from an entry of 0) after all five receipt groups; the offset loop
                // then adds four steps per pass.
                k = k + 1;
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "");
                #endregion
                #region  冲抵、减免、退款
                // The offset, waiver, refund and advance-transfer stages each run twice, with r =
                // 0 and then r = 1. Every filter takes r, and r is stored in the detail rows. The
                // running totals sumprecOffset, sumpaymentAccount and sumrefundAccount are reset
                // at the start of each group, so each J=2 total holds only that group's amounts
                // for the current pass.
                for (r = 0; r <= 1; r++)
                {
                    // Counting from an entry k of 0, pass r=0 reports k=8 here and pass r=1
                    // reports k=12.
                    k = k + 1;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "");
                    #region 预收冲抵
                    // a switches from the three due codes to the five grouped codes.
                    a = new string[] { "Fa_Ccd", "Fab_Ccd", "Fb_Ccd", "Fa_Cc", "Fab_Cc" };
                    J = 0;
                    // Offset lines go to _PrecAmount, except automatic ones, which go to
                    // _PrecPayOffAmount.
                    columnName1 = "_PrecAmount";
                    foreach (string item in a)
                    {
                        strTwo = item;
                        sumprecOffset = 0;
                        J = 0;
                        // The offset filter takes r as its last argument; the other arguments
                        // match the receipt filter.
                        dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPrecOffsetFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                        foreach (DataRow rw in dt.Rows)
                        {
                            // Rows get the same IsProperty split as receipts: 0 writes per cost,
                            // and other values feed sumprecOffset.
                            p = AppGlobal.StrToInt(rw["IsProperty"].ToString());
                            if (p == 0)
                            {
                                colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                                colstanid = AppGlobal.StrToLong(rw["StanID"].ToString());
                                sumoffset = AppGlobal.StrToDec(rw["SumOffsetAmount"].ToString());
                                sumoffsetlatefee = AppGlobal.StrToDec(rw["SumOffsetLateFeeAmount"].ToString());
                                // IsAutoPrec decides the target column for both the offset and its
                                // late fee.
                                autoprec = AppGlobal.StrToInt(rw["IsAutoPrec"].ToString());
                                // Any value other than 1 takes the _PrecAmount path with detail
                                // rows.
                                if (autoprec != 1)
                                {
                                    J = 0;
                                    I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumoffset);
                                    if (I != 0 && IsDetail)
                                    {
                                        m = 0; n = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, autoprec, s);
                                    }
                                    J = 1;//滞纳
                                    I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, 0, 0, strTwo, columnName1, sumoffsetlatefee);
                                    if (I != 0 && IsDetail)
                                    {
                                        m = 0; n = 1; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, 0, 0, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, autoprec, s);
                                    }
                                }
                                else
                                {
                                    J = 0;
                                    I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, "_PrecPayOffAmount", sumoffset);
                                    J = 1;//滞纳
                                    I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, 0, 0, strTwo, "_PrecPayOffAmount", sumoffsetlatefee);
                                }
                                #region 有佣费用
                                commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                                if (commcolcostid != 0)
                                {
                                    // sumoffset and sumoffsetlatefee are overwritten with the
                                    // commission amounts; the plain amounts were already written
                                    // above.
                                    sumoffset = AppGlobal.StrToDec(rw["SumCommissOffsetAmount"].ToString());
                                    sumoffsetlatefee = AppGlobal.StrToDec(rw["SumCommissOffsetLateFeeAmount"].ToString());
                                    // IsAutoPrec is read again from the same row, so the
                                    // commission part goes to the same column as the plain part.
                                    autoprec = AppGlobal.StrToInt(rw["IsAutoPrec"].ToString());
                                    if (autoprec != 1)
                                    {
                                        J = 0;
                                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, 0, strTwo, columnName1, sumoffset);
                                        if (I != 0 && IsDetail)
                                        {
                                            m = 1; n = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, commcolcostid, 0, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, autoprec, s);
                                        }
                                        J = 1;//滞纳
                                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, 0, 0, strTwo, columnName1, sumoffsetlatefee);
                                        if (I != 0 && IsDetail)
                                        {
                                            m = 1; n = 1; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, 0, 0, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, autoprec, s);
                                        }
                                    }
                                    else
                                    {
                                        J = 0;
                                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, 0, strTwo, "_PrecPayOffAmount", sumoffset);
                                        J = 1;//滞纳
                                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, 0, 0, strTwo, "_PrecPayOffAmount", sumoffsetlatefee);
                                    }
                                }
                                #endregion
                            }
                            else
                            {
                                sumoffset = AppGlobal.StrToDec(rw["SumOffsetAmount"].ToString());
                                // Property offsets collect in sumprecOffset, which restarts at 0
                                // for each group.
                                sumprecOffset = sumprecOffset + sumoffset;
                                #region 有佣费用
                                commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                                if (commcolcostid != 0)
                                {
                                    sumoffset = AppGlobal.StrToDec(rw["SumCommissOffsetAmount"].ToString());
                                    sumprecOffset = sumprecOffset + sumoffset;
                                }
                                #endregion
                            }
                        }
                        dt.Dispose();

                        J = 0;
                        // Deleted offsets are read with a separate filter and added as negative
                        // amounts, so they cancel what was counted above. A row offset for 80 and
                        // later deleted adds +80 and then −80, leaving a net of 0. The late fee on
                        // this path is negated in the same way.
                        dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPrecOffsetDelFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                        foreach (DataRow rw in dt.Rows)
                        {
                            // Deleted rows get the same IsProperty split: per-cost writes use
                            // negative amounts, and property rows lower sumprecOffset.
                            p = AppGlobal.StrToInt(rw["IsProperty"].ToString());
                            if (p == 0)
                            {
                                colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                                colstanid = AppGlobal.StrToLong(rw["StanID"].ToString());
                                sumoffset = decimal.Zero - AppGlobal.StrToDec(rw["SumOffsetAmount"].ToString());
                                sumoffsetlatefee = decimal.Zero - AppGlobal.StrToDec(rw["SumOffsetLateFeeAmount"].ToString());
                                // autoprec is read from the deleted row, so a deleted automatic
                                // offset is taken back out of _PrecPayOffAmount rather than
                                // _PrecAmount.
                                autoprec = AppGlobal.StrToInt(rw["IsAutoPrec"].ToString());
                                if (autoprec != 1)
                                {
                                    J = 0;
                                    I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumoffset);
                                    if (I != 0 && IsDetail)
                                    {
                                        m = 0; n = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetDelInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, autoprec, s);
                                    }
                                    J = 1;//滞纳
                                    I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, 0, 0, strTwo, columnName1, sumoffsetlatefee);
                                    if (I != 0 && IsDetail)
                                    {
                                        m = 0; n = 1; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetDelInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, 0, 0, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, autoprec, s);
                                    }
                                }
                                else
                                {
                                    J = 0;
                                    I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, "_PrecPayOffAmount", sumoffset);
                                    J = 1;//滞纳
                                    I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, 0, 0, strTwo, "_PrecPayOffAmount", sumoffsetlatefee);
                                }
                                #region 有佣费用
                                commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                                if (commcolcostid != 0)
                                {
                                    sumoffset = decimal.Zero - AppGlobal.StrToDec(rw["SumCommissOffsetAmount"].ToString());
                                    sumoffsetlatefee = decimal.Zero - AppGlobal.StrToDec(rw["SumCommissOffsetLateFeeAmount"].ToString());
                                    // autoprec is not read again here. It still holds the value
                                    // read for this same row, so the commission part follows the
                                    // plain part's column.
                                    if (autoprec != 1)
                                    {
                                        J = 0;
                                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, 0, strTwo, columnName1, sumoffset);
                                        if (I != 0 && IsDetail)
                                        {
                                            m = 1; n = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetDelInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, commcolcostid, 0, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, autoprec, s);
                                        }
                                        J = 1;//滞纳
                                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, 0, 0, strTwo, columnName1, sumoffsetlatefee);
                                        if (I != 0 && IsDetail)
                                        {
                                            m = 1; n = 1; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetDelInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, 0, 0, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, autoprec, s);
                                        }
                                    }
                                    else
                                    {
                                        J = 0;
                                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, 0, strTwo, "_PrecPayOffAmount", sumoffset);
                                        J = 1;//滞纳
                                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, 0, 0, strTwo, "_PrecPayOffAmount", sumoffsetlatefee);
                                    }
                                }
                                #endregion
                            }
                            else
                            {
                                // For example, property offsets of 60 read above and a deleted 15
                                // here leave sumprecOffset at 45 for the group total.
                                sumoffset = decimal.Zero - AppGlobal.StrToDec(rw["SumOffsetAmount"].ToString());
                                sumprecOffset = sumprecOffset + sumoffset;
                                #region 有佣费用
                                commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                                if (commcolcostid != 0)
                                {
                                    sumoffset = decimal.Zero - AppGlobal.StrToDec(rw["SumCommissOffsetAmount"].ToString());
                                    sumprecOffset = sumprecOffset + sumoffset;
                                }
                                #endregion
                            }
                        }
                        dt.Dispose();
                        // One J=2 line per group carries the net property offset from both reads.
                        J = 2;
                        colcostid = 0;
                        colstanid = 0;
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumprecOffset);
                        if (I != 0 && IsDetail)
                        {
                            // autoprec is set to 0 so the total's details are recorded as
                            // non-automatic. Four calls cover plain and commission for both the
                            // offset and the deleted-offset procedures.
                            m = 0; n = 0; p = 1; autoprec = 0;
                            s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, autoprec, s);
                            m = 1; n = 0; p = 1; autoprec = 0;
                            s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, autoprec, s);
                            m = 0; n = 0; p = 1; autoprec = 0;
                            s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetDelInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, autoprec, s);
                            m = 1; n = 0; p = 1; autoprec = 0;
                            s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetDelInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, autoprec, s);
                        }
                    }
                    #endregion
                    #region 减免
                    // Waiver stage: from an entry of 0, k is 9 on pass 0 and 13 on pass 1.
                    k = k + 1;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "");
                    c = new string[] { "Fa_Ccd", "Fab_Ccd", "Fb_Ccd", "Fa_Cc", "Fab_Cc" };
                    J = 0;
                    // Waivers have no late-fee part, so only per-cost J=0 lines and the J=2 group
                    // total are written.
                    columnName1 = "_WaivAmount";
                    foreach (string item in c)
                    {
                        strTwo = item;
                        sumpaymentAccount = 0;
                        J = 0;
                        // The waiver filter takes r like the offset filter, and its rows use the
                        // SumOffsetAmount field names.
                        dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiWaivOffsetFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                        foreach (DataRow rw in dt.Rows)
                        {
                            p = AppGlobal.StrToInt(rw["IsProperty"].ToString());
                            if (p == 0)
                            {
                                colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                                colstanid = AppGlobal.StrToLong(rw["StanID"].ToString());
                                // The waiver amount is read from SumOffsetAmount into the shared
                                // sumoffset variable.
                                sumoffset = AppGlobal.StrToDec(rw["SumOffsetAmount"].ToString());
                                J = 0;
                                I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumoffset);
                                if (I != 0 && IsDetail)
                                {
                                    m = 0; n = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiWaivOffsetInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                                }
                                #region 有佣费用
                                commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                                if (commcolcostid != 0)
                                {
                                    sumoffset = AppGlobal.StrToDec(rw["SumCommissOffsetAmount"].ToString());
                                    J = 0;
                                    I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, 0, strTwo, columnName1, sumoffset);
                                    if (I != 0 && IsDetail)
                                    {
                                        m = 1; n = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiWaivOffsetInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, commcolcostid, 0, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                                    }
                                }
                                #endregion
                            }
                            else
                            {
                                // Property waivers accumulate into sumpaymentAccount for the group
                                // total.
                                sumoffset = AppGlobal.StrToDec(rw["SumOffsetAmount"].ToString());
                                sumpaymentAccount = sumpaymentAccount + sumoffset;
                                #region 有佣费用
                                commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                                if (commcolcostid != 0)
                                {
                                    sumoffset = AppGlobal.StrToDec(rw["SumCommissOffsetAmount"].ToString());
                                    sumpaymentAccount = sumpaymentAccount + sumoffset;
                                }
                                #endregion
                            }
                        }
                        dt.Dispose();

                        J = 0;
                        // Deleted waivers come from their own filter and enter with the sign
                        // flipped, both per cost and in sumpaymentAccount.
                        dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiWaivOffsetDelFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                        foreach (DataRow rw in dt.Rows)
                        {
                            p = AppGlobal.StrToInt(rw["IsProperty"].ToString());
                            if (p == 0)
                            {
                                colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                                colstanid = AppGlobal.StrToLong(rw["StanID"].ToString());
                                // Subtracting from decimal.Zero gives the negative, so a stored
                                // 12.50 is written as -12.50.
                                sumoffset = decimal.Zero - AppGlobal.StrToDec(rw["SumOffsetAmount"].ToString());
                                J = 0;
                                I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumoffset);
                                if (I != 0 && IsDetail)
                                {
                                    m = 0; n = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiWaivOffsetDelInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                                }
                                #region 有佣费用
                                commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                                if (commcolcostid != 0)
                                {
                                    sumoffset = decimal.Zero - AppGlobal.StrToDec(rw["SumCommissOffsetAmount"].ToString());
                                    J = 0;
                                    I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, 0, strTwo, columnName1, sumoffset);
                                    if (I != 0 && IsDetail)
                                    {
                                        m = 1; n = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiWaivOffsetDelInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, commcolcostid, 0, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                                    }
                                }
                                #endregion
                            }
                            else
                            {
                                // A deleted property waiver lowers the group total: waivers of 90
                                // and a deleted 40 give sumpaymentAccount = 50.
                                sumoffset = decimal.Zero - AppGlobal.StrToDec(rw["SumOffsetAmount"].ToString());
                                sumpaymentAccount = sumpaymentAccount + sumoffset;
                                #region 有佣费用
                                commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                                if (commcolcostid != 0)
                                {
                                    sumoffset = decimal.Zero - AppGlobal.StrToDec(rw["SumCommissOffsetAmount"].ToString());
                                    sumpaymentAccount = sumpaymentAccount + sumoffset;
                                }
                                #endregion
                            }
                        }
                        dt.Dispose();
                        J = 2;
                        colcostid = 0;
                        colstanid = 0;
                        // The total is written for every group, even when the sum is 0.
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaymentAccount);
                        if (I != 0 && IsDetail)
                        {
                            // The waiver total gets four detail calls: plain and commission for
                            // both the waiver and the deleted-waiver procedures.
                            m = 0; n = 0; p = 1;
                            s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiWaivOffsetInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);

                            m = 1; n = 0; p = 1;
                            s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiWaivOffsetInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                            m = 0; n = 0; p = 1;
                            s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiWaivOffsetDelInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                            m = 1; n = 0; p = 1;
                            s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiWaivOffsetDelInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                        }
                    }
                    #endregion
                    #region 转应退
                    // Refund stage: from an entry of 0, k is 10 on pass 0 and 14 on pass 1.
                    k = k + 1;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "");
                    d = new string[] { "Fa_Ccd", "Fab_Ccd", "Fb_Ccd", "Fa_Cc", "Fab_Cc" };
                    J = 0;
                    // Refund lines and their late fees go to _RefundAmount. Unlike offsets and
                    // waivers, no deleted-refund read follows.
                    columnName1 = "_RefundAmount";
                    foreach (string item in d)
                    {
                        strTwo = item;
                        sumrefundAccount = 0;
                        J = 0;
                        dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiRefundFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                        foreach (DataRow rw in dt.Rows)
                        {
                            p = AppGlobal.StrToInt(rw["IsProperty"].ToString());
                            if (p == 0)
                            {
                                colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                                colstanid = AppGlobal.StrToLong(rw["StanID"].ToString());
                                // The refund and its late fee are read from the refund fields of
                                // the row.
                                sumrefund = AppGlobal.StrToDec(rw["SumRefundAmount"].ToString());
                                Colsumlatefee = AppGlobal.StrToDec(rw["SumRefundLateFeeAmount"].ToString());
                                J = 0;
                                I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumrefund);
                                if (I != 0 && IsDetail)
                                {
                                    m = 0; n = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiRefundInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                                }
                                J = 1;//滞纳
                                I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, 0, 0, strTwo, columnName1, Colsumlatefee);
                                if (I != 0 && IsDetail)
                                {
                                    m = 0; n = 1; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiRefundInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, 0, 0, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                                }
                                #region 有佣费用
                                commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                                if (commcolcostid != 0)
                                {
                                    // sumcommpaid and sumcommlatefee are reused to hold the
                                    // commission refund and its late fee.
                                    sumcommpaid = AppGlobal.StrToDec(rw["SumCommissRefundAmount"].ToString());
                                    sumcommlatefee = AppGlobal.StrToDec(rw["SumCommissRefundLateFeeAmount"].ToString());
                                    J = 0;
                                    I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, 0, strTwo, columnName1, sumcommpaid);
                                    if (I != 0 && IsDetail)
                                    {
                                        m = 1; n = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiRefundInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                                    }
                                    J = 1;//滞纳
                                    I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, 0, 0, strTwo, columnName1, sumcommlatefee);
                                    if (I != 0 && IsDetail)
                                    {
                                        m = 1; n = 1; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiRefundInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, 0, 0, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                                    }
                                }
                                #endregion
                            }
                            else
                            {
                                // Property refunds add their refund amount, plus any commission
                                // refund, to sumrefundAccount; late fees are not added.
                                sumrefund = AppGlobal.StrToDec(rw["SumRefundAmount"].ToString());
                                sumrefundAccount = sumrefundAccount + sumrefund;
                                #region 有佣费用
                                commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                                if (commcolcostid != 0)
                                {
                                    sumrefund = AppGlobal.StrToDec(rw["SumCommissRefundAmount"].ToString());
                                    sumrefundAccount = sumrefundAccount + sumrefund;
                                }
                                #endregion
                            }
                        }
                        dt.Dispose();
                        J = 2;
                        colcostid = 0;
                        colstanid = 0;
                        // The refund group total carries J=2. Only two details follow, plain and
                        // commission, since there is no deleted-refund procedure.
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumrefundAccount);
                        if (I != 0 && IsDetail)
                        {
                            // p=1 marks the total's details, as in the earlier stages.
                            m = 0; n = 0; p = 1;
                            s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiRefundInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);

                            m = 1; n = 0; p = 1;
                            s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiRefundInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                        }
                    }
                    #endregion
                    #region 预转实
                    // Advance-to-actual stage: k is 11 on pass 0 and 15 on pass 1. The
                    // advance-to-refund part below shares this step.
                    k = k + 1;
                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "");
                    d = new string[] { "Fa_Ccd", "Fab_Ccd", "Fb_Ccd", "Fa_Cc", "Fab_Cc" };
                    J = 0;
                    // columnName1 is reset to _PaidAmount, and every write in this stage adds the
                    // 1 suffix.
                    columnName1 = "_PaidAmount";
                    foreach (string item in d)
                    {
                        strTwo = item;
                        J = 0;
                        dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPrecReceFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                        foreach (DataRow rw in dt.Rows)
                        {
                            // Only rows with IsProperty 0 are written. Other rows are skipped, and
                            // no group total is kept in this stage.
                            p = AppGlobal.StrToInt(rw["IsProperty"].ToString());
                            if (p == 0)
                            {
                                // StanID is not read from these rows. colstanid still holds 0 from
                                // the refund group total, so these lines carry standard ID 0.
                                colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                                sumpaid = AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                                Colsumlatefee = AppGlobal.StrToDec(rw["SumLateFeeAmount"].ToString());
                                J = 0;//实收
                                // columnName1 + 1 appends the character "1", so advance-to-actual
                                // amounts go to "_PaidAmount1" and stay apart from the
                                // "_PaidAmount" receipts. The late fee on the next call uses the
                                // same suffixed column.
                                I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1 + 1, sumpaid);
                                if (I != 0 && IsDetail)
                                {
                                    m = 0; n = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecReceInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1 + 1, J, I, m, r, n, s);
                                }
                                J = 1;//滞纳
                                // The late fee goes to the suffixed column with J=1 and zero cost
                                // and standard IDs.
                                I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, 0, 0, strTwo, columnName1 + 1, Colsumlatefee);
                                if (I != 0 && IsDetail)
                                {
                                    m = 0;
                                    n = 1; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecReceInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, 0, 0, iListType, iFeesDateType, strTwo, columnName1 + 1, J, I, m, r, n, s);
                                }
                                #region 有佣
                                // Commission amounts use the receipt field names
                                // SumCommissPaidAmount and SumCommissLateFeeAmount.
                                commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                                if (commcolcostid != 0)
                                {
                                    sumcommpaid = AppGlobal.StrToDec(rw["SumCommissPaidAmount"].ToString());
                                    sumcommlatefee = AppGlobal.StrToDec(rw["SumCommissLateFeeAmount"].ToString());
                                    J = 0;
                                    I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, 0, strTwo, columnName1 + 1, sumcommpaid);
                                    if (I != 0 && IsDetail)
                                    {
                                        m = 1; n = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecReceInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, commcolcostid, 0, iListType, iFeesDateType, strTwo, columnName1 + 1, J, I, m, r, n, s);
                                    }
                                    J = 1;
                                    I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, 0, 0, strTwo, columnName1 + 1, sumcommlatefee);
                                    if (I != 0 && IsDetail)
                                    {
                                        m = 1; n = 1; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecReceInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, 0, 0, iListType, iFeesDateType, strTwo, columnName1 + 1, J, I, m, r, n, s);
                                    }
                                }
                                #endregion
                            }
                        }
                        // No group total follows; the loop moves straight to the next group.
                        dt.Dispose();
                    }
                    #endregion
                    #region 预转欠收欠退
                    // Advance-to-refund stage. It is still inside the r loop and uses the same
                    // progress step.
                    a = new string[] { "Fa_Ccd", "Fab_Ccd", "Fb_Ccd", "Fa_Cc", "Fab_Cc" };
                    J = 0;
                    // With the 1 suffix, the writes here go to _RefundAmount1.
                    columnName1 = "_RefundAmount";

                    foreach (string item in a)
                    {
                        strTwo = item;
                        dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPrecRefundFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                        foreach (DataRow rw in dt.Rows)
                        {
                            // As in the stage above, only rows with IsProperty 0 are written.
                            p = AppGlobal.StrToInt(rw["IsProperty"].ToString());
                            if (p == 0)
                            {
                                colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                                // Math.Abs makes the amount positive whatever sign the filter
                                // returns, so -40 and 40 are both written as 40.
                                sumpaid = Math.Abs(AppGlobal.StrToDec(rw["SumPaidAmount"].ToString()));
                                Colsumlatefee = AppGlobal.StrToDec(rw["SumLateFeeAmount"].ToString());
                                J = 0;
                                // colstanid still holds 0 from the refund total, as in the
                                // advance-to-actual stage.
                                I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1 + 1, sumpaid);
                                if (I != 0 && IsDetail)
                                {
                                    m = 0; n = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecRefundInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1 + 1, J, I, m, r, n, s);
                                }
                                J = 0;
                                I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1 + 1, Colsumlatefee);
                                if (I != 0 && IsDetail)
                                {
                                    m = 0; n = 1; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecRefundInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1 + 1, J, I, m, r, n, s);
                                }
                                #region 有佣费用
                                commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                                if (commcolcostid != 0)
                                {
                                    // The commission amount is made positive the same way before
                                    // the write.
                                    sumcommpaid = Math.Abs(AppGlobal.StrToDec(rw["SumCommissPaidAmount"].ToString()));
                                    sumcommlatefee = AppGlobal.StrToDec(rw["SumCommissLateFeeAmount"].ToString());
                                    J = 0;
                                    I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, 0, strTwo, columnName1 + 1, sumcommpaid);
                                    if (I != 0 && IsDetail)
                                    {
                                        m = 1; n = 0; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecRefundInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1 + 1, J, I, m, r, n, s);
                                    }
                                    J = 0;
                                    I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, 0, strTwo, columnName1 + 1, sumcommlatefee);
                                    if (I != 0 && IsDetail)
                                    {
                                        m = 1; n = 1; s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                        new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecRefundInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1 + 1, J, I, m, r, n, s);
                                    }
                                }
                                #endregion
                            }
                        }
                        // This ends one pass; r then advances, and the offset, waiver, refund and
                        // transfer stages run again.
                        dt.Dispose();
                    }

                    #endregion
                }
                #endregion

                #region 收款资金帐
                // J, colstanid and columnName1 are set once for the whole payment-account stage.
                // Nothing in it changes colstanid, so every write here has standard ID 0.
                J = 0;
                colstanid = 0;
                // PayAmount has no per-group code; the labels placed in strTwo separate its lines
                // instead.
                columnName1 = "PayAmount";
                // This stage runs two passes like the offset loop, but with no progress steps
                // inside; r goes to every stat call.
                for (r = 0; r <= 1; r++)
                {
                    // The account stat is called with an empty group; strTwo is then overwritten
                    // for each row with the NowPrec label.
                    strTwo = "";

                    dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPayPrecAccountStat(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);

                    foreach (DataRow rw in dt.Rows)
                    {
                        // Only CostID and the paid amount are read. There is no IsProperty split
                        // and no detail write in this stage.
                        colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                        sumpaid = AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                        J = 0;//收款
                        strTwo = "NowPrec";
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaid);

                        commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                        // A cost ID of 0 clears the commission ID, so a row with no cost writes no
                        // commission line even when CommisionCostID is set.
                        if (colcostid == 0)
                        {
                            commcolcostid = 0;
                        }
                        if (commcolcostid != 0)
                        {
                            sumpaid = AppGlobal.StrToDec(rw["SumCommissPaidAmount"].ToString());
                            J = 0;//收款
                            strTwo = "NowPrec";
                            I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, colstanid, strTwo, columnName1, sumpaid);
                        }
                    }
                    dt.Dispose();

                    // p is reused as a selector. "2" feeds the paid, refund, offset and
                    // deleted-offset stats with In labels, and "3" later feeds the same stats with
                    // Aft labels.
                    p = 2;
                    strTwo = p.ToString();
                    // table and dt alternate between calls; each holds one fetched table at a
                    // time.
                    table = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPayPrecPaidStat(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                    foreach (DataRow rw in table.Rows)
                    {
                        colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                        sumpaid = AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                        J = 0;
                        strTwo = "InPrec";
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaid);

                        commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                        if (colcostid == 0)
                        {
                            commcolcostid = 0;
                        }
                        if (commcolcostid != 0)
                        {
                            sumpaid = AppGlobal.StrToDec(rw["SumCommissPaidAmount"].ToString());
                            J = 0;
                            strTwo = "InPrec";
                            I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, colstanid, strTwo, columnName1, sumpaid);
                        }
                    }
                    table.Dispose();

                    // strTwo is reset to "2" before each stat call because the row loop left it as
                    // "InPrec".
                    strTwo = p.ToString();
                    table = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPayPrecRefundStat(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                    foreach (DataRow rw in table.Rows)
                    {
                        colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                        sumpaid = AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                        J = 0;
                        strTwo = "InPrec";
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaid);

                        commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                        if (colcostid == 0)
                        {
                            commcolcostid = 0;
                        }
                        if (commcolcostid != 0)
                        {
                            sumpaid = AppGlobal.StrToDec(rw["SumCommissPaidAmount"].ToString());
                            J = 0;
                            strTwo = "InPrec";
                            I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, colstanid, strTwo, columnName1, sumpaid);
                        }
                    }
                    table.Dispose();

                    strTwo = p.ToString();
                    // Offsets under selector "2" are labelled InOffset.
                    table = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPayOffsetPreStat(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                    foreach (DataRow rw in table.Rows)
                    {
                        colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                        sumpaid = AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                        J = 0;
                        strTwo = "InOffset";
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaid);

                        commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                        if (colcostid == 0)
                        {
                            commcolcostid = 0;
                        }
                        if (commcolcostid != 0)
                        {
                            sumpaid = AppGlobal.StrToDec(rw["SumCommissPaidAmount"].ToString());
                            J = 0;
                            strTwo = "InOffset";
                            I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, colstanid, strTwo, columnName1, sumpaid);
                        }
                    }
                    table.Dispose();

                    strTwo = p.ToString();
                    table = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPayOffsetPreDelStat(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                    foreach (DataRow rw in table.Rows)
                    {
                        colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                        // Deleted offsets go to the same InOffset label with the sign flipped, so
                        // an offset of 200 and a deleted 50 net to 150 across the two reads.
                        sumpaid = decimal.Zero - AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                        J = 0;
                        strTwo = "InOffset";
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaid);

                        commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                        if (colcostid == 0)
                        {
                            commcolcostid = 0;
                        }
                        if (commcolcostid != 0)
                        {
                            sumpaid = decimal.Zero - AppGlobal.StrToDec(rw["SumCommissPaidAmount"].ToString());
                            J = 0;
                            strTwo = "InOffset";
                            I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, colstanid, strTwo, columnName1, sumpaid);
                        }
                    }
                    table.Dispose();

                    // Selector "3" repeats the four stats with the Aft labels.
                    p = 3;
                    strTwo = p.ToString();
                    dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPayPrecPaidStat(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                    foreach (DataRow rw in dt.Rows)
                    {
                        colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                        sumpaid = AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                        J = 0;//收款
                        // AftPrec marks paid amounts read under selector "3".
                        strTwo = "AftPrec";
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaid);

                        commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                        if (colcostid == 0)
                        {
                            commcolcostid = 0;
                        }
                        if (commcolcostid != 0)
                        {
                            sumpaid = AppGlobal.StrToDec(rw["SumCommissPaidAmount"].ToString());
                            J = 0;//收款
                            strTwo = "AftPrec";
                            I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, colstanid, strTwo, columnName1, sumpaid);
                        }
                    }
                    dt.Dispose();

                    strTwo = p.ToString();
                    dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPayPrecRefundStat(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                    foreach (DataRow rw in dt.Rows)
                    {
                        colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                        sumpaid = AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                        J = 0;//收款
                        strTwo = "AftPrec";
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaid);

                        commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                        if (colcostid == 0)
                        {
                            commcolcostid = 0;
                        }
                        if (commcolcostid != 0)
                        {
                            sumpaid = AppGlobal.StrToDec(rw["SumCommissPaidAmount"].ToString());
                            J = 0;//收款
                            strTwo = "AftPrec";
                            I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, colstanid, strTwo, columnName1, sumpaid);
                        }
                    }
                    dt.Dispose();

                    strTwo = p.ToString();
                    dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPayOffsetPreStat(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                    foreach (DataRow rw in dt.Rows)
                    {
                        colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                        sumpaid = AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                        J = 0;
                        strTwo = "AftOffset";
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaid);

                        commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                        if (colcostid == 0)
                        {
                            commcolcostid = 0;
                        }
                        if (commcolcostid != 0)
                        {
                            sumpaid = AppGlobal.StrToDec(rw["SumCommissPaidAmount"].ToString());
                            J = 0;
                            strTwo = "AftOffset";
                            I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, colstanid, strTwo, columnName1, sumpaid);
                        }
                    }
                    dt.Dispose();

                    // Deleted offsets under selector "3" are negated into AftOffset.
                    strTwo = p.ToString();
                    dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPayOffsetPreDelStat(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                    foreach (DataRow rw in dt.Rows)
                    {
                        colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                        sumpaid = decimal.Zero - AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                        J = 0;
                        strTwo = "AftOffset";
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaid);

                        commcolcostid = AppGlobal.StrToLong(rw["CommisionCostID"].ToString());
                        if (colcostid == 0)
                        {
                            commcolcostid = 0;
                        }
                        if (commcolcostid != 0)
                        {
                            sumpaid = decimal.Zero - AppGlobal.StrToDec(rw["SumCommissPaidAmount"].ToString());
                            J = 0;
                            strTwo = "AftOffset";
                            I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, commcolcostid, colstanid, strTwo, columnName1, sumpaid);
                        }
                    }
                    dt.Dispose();
                }
                #endregion
                #region 收款资金帐汇总
                // The summary runs once with r=0 and the plural Stats calls. Here colcostid sets J
                // for each row, and there is no commission split.
                r = 0;
                colcostid = 0;
                strTwo = "";
                // colstanid is still 0 from the stage above.
                dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPayPrecAccountStats(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                foreach (DataRow rw in dt.Rows)
                {
                    colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                    // A positive cost ID keeps J=0 under that cost; 0 or a negative ID uses J=3.
                    // For example, CostID 17 writes J=0 and CostID 0 writes J=3.
                    if (colcostid > 0)
                    {
                        J = 0;
                    }
                    else
                    {
                        J = 3;
                    }
                    sumpaid = AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                    // Zero amounts are skipped here, unlike the per-cost stage above, which writes
                    // every row.
                    if (sumpaid != 0)
                    {
                        strTwo = "NowPrec";
                        // The amount goes under the NowPrec label with the J chosen just above.
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaid);
                    }
                }
                dt.Dispose();
                colcostid = 0;
                // Selector "2" again, for the In labels.
                p = 2;
                strTwo = p.ToString();
                dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPayPrecPaidStats(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                foreach (DataRow rw in dt.Rows)
                {
                    colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                    if (colcostid > 0)
                    {
                        J = 0;
                    }
                    else
                    {
                        J = 3;
                    }
                    sumpaid = AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                    if (sumpaid != 0)
                    {
                        strTwo = "InPrec";
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaid);
                    }
                }
                dt.Dispose();
                strTwo = p.ToString();
                dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPayOffsetPreStats(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                foreach (DataRow rw in dt.Rows)
                {
                    colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                    if (colcostid > 0)
                    {
                        J = 0;
                    }
                    else
                    {
                        J = 3;
                    }
                    sumpaid = AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                    if (sumpaid != 0)
                    {
                        strTwo = "InOffset";
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaid);
                    }
                }
                dt.Dispose();
                strTwo = p.ToString();
                dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPayOffsetPreDelStats(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                foreach (DataRow rw in dt.Rows)
                {
                    colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                    if (colcostid > 0)
                    {
                        J = 0;
                    }
                    else
                    {
                        J = 3;
                    }
                    // The deleted amount is negated before the zero check; a 0 stays 0 and is
                    // skipped.
                    sumpaid = decimal.Zero - AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                    if (sumpaid != 0)
                    {
                        strTwo = "InOffset";
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaid);
                    }
                }
                dt.Dispose();
                // Selector "3", for the Aft labels.
                p = 3;
                strTwo = p.ToString();
                dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPayPrecPaidStats(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                foreach (DataRow rw in dt.Rows)
                {
                    colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                    if (colcostid > 0)
                    {
                        J = 0;
                    }
                    else
                    {
                        J = 3;
                    }
                    sumpaid = AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                    if (sumpaid != 0)
                    {
                        strTwo = "AftPrec";
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaid);
                    }
                }
                dt.Dispose();
                strTwo = p.ToString();
                dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPayOffsetPreStats(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                foreach (DataRow rw in dt.Rows)
                {
                    colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                    if (colcostid > 0)
                    {
                        J = 0;
                    }
                    else
                    {
                        J = 3;
                    }
                    sumpaid = AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                    if (sumpaid != 0)
                    {
                        strTwo = "AftOffset";
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaid);
                    }
                }
                dt.Dispose();
                strTwo = p.ToString();
                dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPayOffsetPreDelStats(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode, r);
                foreach (DataRow rw in dt.Rows)
                {
                    colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                    if (colcostid > 0)
                    {
                        J = 0;
                    }
                    else
                    {
                        J = 3;
                    }
                    sumpaid = decimal.Zero - AppGlobal.StrToDec(rw["SumPaidAmount"].ToString());
                    if (sumpaid != 0)
                    {
                        strTwo = "AftOffset";
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumpaid);
                    }
                }
                dt.Dispose();
                // Progress after the payment-account stage: k=16 from an entry of 0.
                k = k + 1;
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "");
                #endregion
                #region 支出
                // Expense stage: r is reset to 0 and appears as H=0 in the tags; the filters here
                // take no r.
                r = 0;
                c = new string[] { "Fa_Ccd", "Fab_Ccd", "Fb_Ccd", "Fa_Cc", "Fab_Cc" };
                J = 0;
                // Expense lines and their redo reversals share the _ExpenseAmount column.
                columnName1 = "_ExpenseAmount";
                foreach (string item in c)
                {
                    strTwo = item;
                    J = 0;
                    dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiExpenseFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode);
                    foreach (DataRow rw in dt.Rows)
                    {
                        colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                        colstanid = AppGlobal.StrToLong(rw["StanID"].ToString());
                        // The amount comes from SumExpenseAccount, with no IsProperty split and no
                        // commission part.
                        sumexpense = AppGlobal.StrToDec(rw["SumExpenseAccount"].ToString());
                        J = 0;
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumexpense);
                        if (I != 0 && IsDetail)
                        {
                            m = 0; n = 0; p = 0;
                            s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiExpenseInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                        }
                    }
                    dt.Dispose();

                    J = 0;
                    // Redo rows are read after the expense rows of the same group.
                    dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiExpenseRedoFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode);
                    foreach (DataRow rw in dt.Rows)
                    {
                        colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                        colstanid = AppGlobal.StrToLong(rw["StanID"].ToString());
                        J = 0;
                        // The sign is flipped, so an expense of 300 that also appears as a redo
                        // row contributes 300 and -300.
                        sumexpense = decimal.Zero - AppGlobal.StrToDec(rw["SumExpenseAccount"].ToString());
                        I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumexpense);
                        if (I != 0 && IsDetail)
                        {
                            m = 0;
                            n = 0;
                            p = 0;
                            s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                            new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiExpenseRedoInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                        }
                    }
                    dt.Dispose();
                }
                // k=17 after the expense stage, from an entry of 0.
                k = k + 1;
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "");
                #endregion
                #region  欠款余订
                // Debts stage: J starts at 3 and each row may change it; sumprecCosts and condec
                // start at 0.
                r = 0;
                J = 3;
                sumprecCosts = 0;
                condec = 0;
                // strTwo still holds "Fab_Cc", the last expense group, when it is passed to this
                // filter.
                dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPrecFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode);
                foreach (DataRow rw in dt.Rows)
                {
                    colcostid = AppGlobal.StrToLong(rw["CostID"].ToString());
                    // AccountWay and SourceType decide whether and where a row is written.
                    accountway = AppGlobal.StrToInt(rw["AccountWay"].ToString());
                    sourcetype = AppGlobal.StrToInt(rw["SourceType"].ToString());
                    colstanid = 0;
                    // Only rows with SourceType 0 are written; other rows are read and skipped.
                    if (sourcetype == 0)
                    {
                        if (colcostid > 0)
                        {
                            J = 0;
                        }
                        else
                        {
                            J = 3;
                        }
                        // PreCosts rows go to group Fb_Ccd, column _PaidAmount1.
                        if (accountway == TWAccountWay.PreCosts)
                        {
                            sumprecCosts = AppGlobal.StrToDec(rw["SumPrecAmount"].ToString());
                            strTwo = "Fb_Ccd";
                            columnName1 = "_PaidAmount";
                            // J is 0 for a positive cost ID and 3 otherwise, as set just above.
                            I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1 + 1, sumprecCosts);
                            if (I != 0 && IsDetail)
                            {
                                // sourcetype and accountway are set to the values this branch
                                // already requires, and are passed with them to the detail call.
                                m = 0; n = 0; p = 0; sourcetype = 0; accountway = TWAccountWay.PreCosts;
                                s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1 + 1, J, I, m, r, n, accountway, sourcetype, s);
                            }
                        }
                        // The PreCosts branch sets accountway back to PreCosts, so this second
                        // check still sees the row's own value.
                        if (accountway == TWAccountWay.PreRefund)
                        {
                            condec = AppGlobal.StrToDec(rw["SumPrecAmount"].ToString());
                            strTwo = "Fb_Ccd";
                            columnName1 = "_RefundAmount";
                            // Math.Abs makes the refund positive, so -80 is written as 80 under
                            // _RefundAmount with no 1 suffix.
                            condec = Math.Abs(condec);
                            I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, condec);
                            if (I != 0 && IsDetail)
                            {
                                m = 0;
                                n = 0; p = 0; sourcetype = 0; accountway = TWAccountWay.PreRefund;
                                s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                                new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, accountway, sourcetype, s);
                            }
                        }
                    }
                }
                dt.Dispose();
                // r, J and strTwo are reset for the debts figures; J stays 3 for both _DebtsAmount
                // writes.
                r = 0;
                J = 3;
                strTwo = "";
                table = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPreCostsFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode);
                // Only the first row of each stat table is read; an empty table leaves the figure
                // at 0.
                if (table.Rows.Count > 0)
                {
                    row = table.Rows[0];
                    debtsAmount = AppGlobal.StrToDec(row["SumPrecAmount"].ToString());
                }
                table.Dispose();
                sumprec = 0;
                sumoffsetIn = 0;
                sumcommprec = 0;
                sumCommioffsetIn = 0;
                // The same stat procedure is called with "2" and with "3": sumprec and sumoffsetIn
                // come from "2", and sumcommprec and sumCommioffsetIn come from "3".
                strTwo = "2";
                dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPrecStat(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode);
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                    sumprec = AppGlobal.StrToDec(row["SumPrecAmount"].ToString());
                }
                dt.Dispose();
                strTwo = "3";
                table = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPrecStat(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode);
                if (table.Rows.Count > 0)
                {
                    row = table.Rows[0];
                    sumcommprec = AppGlobal.StrToDec(row["SumPrecAmount"].ToString());
                }
                table.Dispose();
                strTwo = "2";
                dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPrecOffsetStat(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode);
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                    sumoffsetIn = AppGlobal.StrToDec(row["SumOffsetAmount"].ToString());
                }
                dt.Dispose();
                strTwo = "2";
                table = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPrecOffsetDelStat(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode);
                if (table.Rows.Count > 0)
                {
                    row = table.Rows[0];
                    // Deleted offsets are subtracted from sumoffsetIn, so offsets of 120 and a
                    // deleted 20 give 100.
                    sumoffsetIn = sumoffsetIn - AppGlobal.StrToDec(row["SumOffsetAmount"].ToString());
                }
                table.Dispose();
                strTwo = "3";
                dt = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPrecOffsetStat(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode);
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                    sumCommioffsetIn = AppGlobal.StrToDec(row["SumOffsetAmount"].ToString());
                }
                dt.Dispose();
                strTwo = "3";
                table = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiPrecOffsetDelStat(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode);
                if (table.Rows.Count > 0)
                {
                    row = table.Rows[0];
                    sumCommioffsetIn = sumCommioffsetIn - AppGlobal.StrToDec(row["SumOffsetAmount"].ToString());
                }
                table.Dispose();

                // For example, debtsAmount 1000, sumcommprec 200 and sumCommioffsetIn 50 give
                // sumabovePaidIn = 850.
                sumabovePaidIn = debtsAmount - sumcommprec + sumCommioffsetIn;
                // Continuing the example, sumprec 300 and sumoffsetIn 100 give sumabovePaidAfter =
                // 850 - 300 + 100 = 650.
                sumabovePaidAfter = debtsAmount - sumcommprec + sumCommioffsetIn - sumprec + sumoffsetIn;
                colcostid = 0;
                colstanid = 0;
                strTwo = "Fa_Ccd";
                columnName1 = "_DebtsAmount";
                // sumabovePaidAfter is written to Fa_Ccd here and sumabovePaidIn to Fb_Ccd below,
                // both with J=3 and cost and standard ID 0.
                I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumabovePaidAfter);
                if (I != 0 && IsDetail)
                {
                    m = 0; n = 0; p = 0;
                    strTwo = "Now_Fa_Ccd";
                    s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPreCostsInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                    strTwo = "AftPrec_Fa_Ccd";
                    s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecStatInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                    strTwo = "AftOffset_Fa_Ccd";
                    s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetStatInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                    strTwo = "AftOffsetDel_Fa_Ccd";
                    s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetStatDelInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                    strTwo = "InPrec_Fa_Ccd";
                    s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecStatInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                    strTwo = "InOffset_Fa_Ccd";
                    s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetStatInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                    strTwo = "InOffsetDel_Fa_Ccd";
                    s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetStatDelInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                }

                // strTwo is reset because the detail calls above changed it.
                strTwo = "Fb_Ccd";
                columnName1 = "_DebtsAmount";
                I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumabovePaidIn);
                if (I != 0 && IsDetail)
                {
                    // The Fb_Ccd figure gets four detail calls, with the Now and Aft labels.
                    m = 0; n = 0; p = 0;
                    strTwo = "Now_Fb_Ccd";
                    s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPreCostsInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                    strTwo = "AftPrec_Fb_Ccd";
                    s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecStatInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                    strTwo = "AftOffset_Fb_Ccd";
                    s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetStatInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                    strTwo = "AftOffsetDel_Fb_Ccd";
                    s = "k=" + k + ",C=" + m + ",L=" + n + ",P=" + p + ",H=" + r;
                    new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetStatDelInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, p, strOptUserCode, strOptCode, colcostid, colstanid, iListType, iFeesDateType, strTwo, columnName1, J, I, m, r, n, s);
                }
                // k=18 after the debts stage, from an entry of 0.
                k = k + 1;
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "");
                #endregion
                #region  盈余
                // Surplus stage: a single line under J=5, with no detail.
                J = 5;
                colcostid = 0;
                colstanid = 0;
                strTwo = "";
                // Only the first row's SumSurplusAmount is used.
                table = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiSurplusFilter(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, RegionSNums, iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, strBuildSNums, strCarparkIDs, iListType, iFeesDateType, strTwo, strOptUserCode, strOptCode);
                if (table.Rows.Count > 0)
                {
                    row = table.Rows[0];
                    sumsurplus = AppGlobal.StrToDec(row["SumSurplusAmount"].ToString());
                }
                table.Dispose();
                strTwo = "Fa_Ccd";
                columnName1 = "_DebtsAmount";
                // This write differs from the Fa_Ccd debts write only in J and amount.
                I = new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiInsUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, J, colcostid, colstanid, strTwo, columnName1, sumsurplus);
                // k=19 after the surplus stage.
                k = k + 1;
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "");
                #endregion
                #region 更新统计表
                // The final call runs after every J line is written, and it is the only call given
                // iIsPrec.
                new VelneRo(SQLConnStr).HSPR_FeesCommissColligateStatist_MultiUpdateStatist(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iIsPrec);
                // Last progress step: k=20 from an entry of 0.
                k = k + 1;
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "");
                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the method returns as if it had
                // finished.
                AppGlobal.LogError(ex, "");
                AppGlobal.Statist_Del(strGuid);
            }
            finally
            {
                // finally runs on both the success and error paths, so strGuid reaches Statist_Del
                // either way.
                AppGlobal.Statist_Del(strGuid);
            }
        }
    }
}
