/*
 * Computes a fee statistic across several communities for one user and writes it to the database
 * step by step. dowork first clears the user's earlier results and stages the chosen cost items
 * and rooms. It then walks each non-deleted community that matches the optional ID list and calls
 * a fixed sequence of filter procedures: due, paid and advance, offset, waiver, refund, prepaid,
 * expense, balance and carry-over. Each returned amount is written through MultiInsUpdate, tagged
 * with a table type, cost ID, standard ID, field prefix and suffix. A single MultiUpdateStatist
 * call then runs over all results, while State, Percent, ProcName, CommName, IsOK and ErrMsg are
 * updated for callers to read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;



namespace Libraries
{
	/// <summary>
	/// workMultiCorpColligateStatist 统计。
	/// </summary>
	public class workMultiCorpColligateStatist
	{
		public workMultiCorpColligateStatist()
		{

		}


        /// <summary>
        /// Within the shown code this field is assigned only at the end of dowork. It becomes
        /// BgWorkState.完成 after every step has finished, or BgWorkState.发生错误 in the catch block.
        /// The note beside it gives the numeric meaning of each state.
        /// </summary>
        public int State = 0;       //后台运行的状态：0未做、1正在做。2、做完， 3、出错
        public DateTime StartTime;  //后台运行的开始时间
        /// <summary>
        /// Set in the finally block of dowork, so it is stamped whether the run succeeded or
        /// failed.
        /// </summary>
        public DateTime FinishTime; //后台运行的完成时间
        /// <summary>
        /// Set only in the catch block of dowork, just before State is switched to the error value.
        /// </summary>
        public DateTime ErrorTime;  //后台运行报错则返回报错时间
        /// <summary>
        /// Recomputed after each major block as iRowNo divided by iBFB times 100. It is forced back
        /// to 0 in the catch block and again in finally, so once dowork returns it reads 0 on both
        /// outcomes. A finished run is therefore recognised by State and IsOK, not by Percent.
        /// </summary>
        public int Percent = 0;     //返回的百分比
        public bool Result = false; //返回的结果
        /// <summary>
        /// Every database call in this class builds a new BusinessRule.VelneRo from this string;
        /// InsCostID also receives it as a parameter.
        /// </summary>
        public string SQLConnStr;
        /// <summary>
        /// This value serves as the staging owner (strOptUserCode), as the owner passed to each
        /// MultiInsUpdate and to MultiUpdateStatist, and as the key for the progress record.
        /// </summary>
        public string strUserCode;
        /// <summary>
        /// Used only to register the run with Statist_Insert and to initialise the progress record
        /// with SetProcess.
        /// </summary>
        public int iCorpID;
        /// <summary>
        /// Comma-separated community IDs. When it is empty, every non-deleted community is
        /// processed and the cost staging is written under community ID 0. When it is non-empty, it
        /// both narrows the community query and forms the community side of the cost staging.
        /// </summary>
        public string strCommIDs;
        /// <summary>
        /// Comma-separated corp cost IDs, staged by InsCostID; an empty value stages no cost rows
        /// at all.
        /// </summary>
        public string strCorpCostIDs;
        public string strCostNames;
        /// <summary>
        /// Passed unchanged to every filter procedure, together with iFeesDateType below; this
        /// class does not read either value itself.
        /// </summary>
        public int iListType;
        public int iFeesDateType;
        /// <summary>
        /// The four date strings are never parsed here. They are forwarded as text to every filter
        /// procedure, every MultiInsUpdate and MultiUpdateStatist.
        /// </summary>
        public string strFeeDueDate1;
        public string strFeeDueDate2;
        public string strChargeDate1;
        public string strChargeDate2;
        /// <summary>
        /// Controls the community ID written with each amount. With 0, each row keeps its own
        /// CommID; with any other value, including the default 1, every amount is written under
        /// community ID 0.
        /// </summary>
        public int iIsGather = 1;
        /// <summary>
        /// Read only when MultiUpdateStatist is called at the end of dowork.
        /// </summary>
        public int iIsPrec = 1;
        public string strCommNames;
        public string strCostName;
        /// <summary>
        /// Comma-separated room IDs, staged by InsRoomID under the same user and run codes as the
        /// cost staging.
        /// </summary>
        public string strRoomIDs;
        public string strRoomSigns;
        /// <summary>
        /// Becomes true only after the final MultiUpdateStatist and Statist_Del calls succeed; an
        /// exception leaves it at its initial false.
        /// </summary>
        public bool IsOK = false;
        public int DataCount;
        /// <summary>
        /// Overwritten with the name of each community as the loop reaches it, so during a run it
        /// names the community currently being processed.
        /// </summary>
        public string CommName;
        /// <summary>
        /// Updated before most procedure calls with a label of the form Name[prefix+suffix]. If a
        /// call throws, this field still holds the label of the last step that set it.
        /// </summary>
        public string ProcName;
        /// <summary>
        /// Filled with the exception message in the catch block; it is not cleared at the start of
        /// a run.
        /// </summary>
        public string ErrMsg;
        /// <summary>
        /// Passed to AppGlobal.LogError with the exception; nothing else in this class reads it.
        /// </summary>
        public string ReqPath;


        #region 写小区费用项目中转表
        /// <summary>
        /// Rebuilds the cost-item staging rows for strOptUserCode. The user's earlier rows are
        /// deleted, then one row is inserted per pair of community ID and corp cost ID, each tagged
        /// with strOptCode; dowork later passes the same two codes to every filter procedure. For
        /// example, strCommIDs "3,5" with strCorpCostIDs "10,11" inserts (3,10), (3,11), (5,10) and
        /// (5,11).
        /// </summary>
        private void InsCostID(string strCommIDs, string strCorpCostIDs, string strOptUserCode, string strOptCode, string SQLConnStr)
        {
            int iCommID = 0;
            // The delete runs before any insert and whether or not any ID survives conversion. A
            // run whose lists hold no usable IDs therefore still clears whatever an earlier run
            // staged for this user.
            new BusinessRule.VelneRo(SQLConnStr).HSPR_CostItemOpt_DeleteMain(strOptUserCode);

            // A non-empty community list produces the full cross product of communities and cost
            // items. An empty list falls through to the else branch, which stages each cost item
            // once under community ID 0.
            if (strCommIDs != "")
            {
                string[] arrCommIDs = strCommIDs.Split(',');
                foreach (string CommID in arrCommIDs)
                {
                    iCommID = AppGlobal.StrToInt(CommID);
                    // A community entry that converts to 0 is skipped entirely, so none of the
                    // cost items are staged for it.
                    if (iCommID != 0)
                    {
                        if (strCorpCostIDs != "")
                        {
                            // The cost list is split again for every community and gives the same
                            // entries each time, so every valid community receives the same set of
                            // cost IDs.
                            string[] arrCODs = strCorpCostIDs.Split(',');
                            foreach (string CorpCostID in arrCODs)
                            {
                                // Cost IDs go through StrToLong, while community IDs above go
                                // through StrToInt; an entry that yields 0 is not inserted.
                                long iCorpCostID = AppGlobal.StrToLong(CorpCostID);
                                if (iCorpCostID != 0)
                                {
                                    new BusinessRule.VelneRo(SQLConnStr).HSPR_CostItemOpt_CorpInsert(
                                        iCommID, iCorpCostID, strOptUserCode, strOptCode);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // With no community list, each cost row is staged with community ID 0. For
                // example, strCorpCostIDs "10,0,11" inserts (0,10) and (0,11); the 0 entry is
                // dropped by the check below.
                iCommID = 0;

                if (strCorpCostIDs != "")
                {
                    string[] arrCODs = strCorpCostIDs.Split(',');
                    foreach (string CorpCostID in arrCODs)
                    {
                        long iCorpCostID = AppGlobal.StrToLong(CorpCostID);
                        if (iCorpCostID != 0)
                        {
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_CostItemOpt_CorpInsert(
                                                                     iCommID, iCorpCostID, strOptUserCode, strOptCode);
                        }
                    }
                }
            }
        }
        #endregion


        #region 写小区房间中转表
        /// <summary>
        /// Rebuilds the room staging rows in the same way as InsCostID: the user's old rows are
        /// deleted first, then one row is inserted per room ID that converts to a non-zero long,
        /// tagged with strOptCode. For example, "7,0,9" inserts rooms 7 and 9.
        /// </summary>
        private void InsRoomID(string strRoomIDs, string strOptUserCode, string strOptCode, string ConnStr)
        {
            long iRoomID = 0;
            new BusinessRule.VelneRo(ConnStr).HSPR_RoomOpt_DeleteMain(strOptUserCode);

            // Unlike InsCostID there is no fallback branch here, so an empty room list leaves no
            // room rows for the user after the delete.
            if (strRoomIDs != "")
            {
                string[] arrRoomIDs = strRoomIDs.Split(',');
                foreach (string RoomID in arrRoomIDs)
                {
                    iRoomID = AppGlobal.StrToLong(RoomID);
                    if (iRoomID != 0)
                    {
                        new BusinessRule.VelneRo(ConnStr).HSPR_RoomOpt_Insert(iRoomID, strOptUserCode, strOptCode);
                    }
                }
            }
        }
        #endregion


        //只保留数字编号，拼成逗号分隔的列表
        private static string ToIDList(string strIDs)
        {
            // Produces the text of the IN list that dowork splices into the community filter. Each
            // entry is trimmed and kept only if long.TryParse accepts it, then written back from
            // the parsed number, so only integers and commas reach the filter text.
            List<string> listIDs = new List<string>();
            // A null input is treated as an empty string. Splitting an empty string yields one
            // empty entry, which fails to parse, so the result falls through to the "0" case.
            foreach (string strID in (strIDs ?? "").Split(','))
            {
                long iID;
                // TryParse accepts surrounding spaces and a leading sign. So " 12", "007" and "-3"
                // are kept as 12, 7 and -3, while "", "abc" and "1.5" are dropped.
                if (long.TryParse(strID.Trim(), out iID))
                {
                    listIDs.Add(iID.ToString());
                }
            }
            // Returning "0" when nothing parses keeps the clause from becoming "in ()". For
            // example, " 12, abc,007,," gives "12,7", and "a,b" gives "0", which filters on CommID
            // in (0).
            return listIDs.Count > 0 ? string.Join(",", listIDs) : "0";
        }


        //后台运行的函数
        public void dowork()
		{
            // The whole run sits in one try block. The first exception from any database call or
            // conversion stops all remaining steps and is logged with ReqPath. Rows already
            // written by MultiInsUpdate stay in place, because nothing in the catch block removes
            // them.
            try
            {

                // Identifies this run's entry created by Statist_Insert. The same ID is handed to
                // Statist_Del only after the last step has succeeded.
                string strStatID = System.Guid.NewGuid().ToString();

                AppGlobal.Statist_Insert(strStatID, iCorpID, 0, strUserCode, "公司综合统计");

                // Counts finished progress units. It is bumped after each major block and at the
                // end, then divided by iBFB to produce Percent and passed to UpdateProcess
                // together with TotalRowNumber.
                int iRowNo = 0;

                // Tags each MultiInsUpdate row by kind, using these values: 0 for cost-item
                // amounts and 1 for late fees (always written with cost and standard 0). The
                // remaining values are 2 for IsProperty surplus totals, 3 for prepaid rows without
                // a positive cost ID and for the two debts amounts, and 5 for the carried-over
                // surplus.
                int icTableType = 0;
                // Passed to the offset, refund and pay-prec procedures. It takes 0 and then 1 in
                // the two level loops, and is 0 for the single-pass blocks after them.
                int iLevel = 0;
                // Used only as text: 2 or 3 is converted to a string and handed to the pay-prec
                // procedures through the prefix parameter. Rows returned for 2 are written as
                // InPrec or InOffset, and rows returned for 3 as AftPrec or AftOffset.
                int iStatLevel = 0;

                // A fresh GUID for each run. It is written into both staging tables and passed to
                // every filter procedure next to strOptUserCode, so the procedures receive the run
                // code the staging rows carry.
                string strOptCode = System.Guid.NewGuid().ToString();
                string strOptUserCode = strUserCode;
                // Before each MultiInsUpdate, iStanID and iCostID are reloaded from the current
                // row. They are set back to 0 before each late-fee, surplus, debts or carry-over
                // write, which are not tied to a cost item.
                long iStanID = 0;
                long iFilterStanID = 0;
                long iCostID = 0;
                long iCommisionCostID = 0;
                // The community ID sent with each amount. It holds the row's own CommID when
                // iIsGather is 0, and 0 otherwise. The type-2 totals and the debts and surplus
                // writes reuse whatever value the last processed row left here.
                int iDataCommID = 0;

                // None of these filter values is changed anywhere in the method. Every filter
                // procedure therefore receives 0 for building, owner, tenement, carport, car berth
                // and standard, and empty strings for fee class and charge types.
                int iBuildingID = 0;

                long iOwnerID = 0;
                long iCarBerthID = 0;
                int iCarportID = 0;
                long iTenementID = 0;

                string strFeeClass = "";
                string strChargeTypes = "";

                // Shared by all blocks. The prefix goes to each filter procedure, and prefix plus
                // suffix go to MultiInsUpdate and the progress labels. Values left behind by one
                // block are still present when the next block builds its labels or calls its
                // procedure.
                string strFieldDueAmount = "";
                string strFieldSuffix = "";

                // Declared once for the whole method. Each of these is overwritten from the
                // current row before it is written, so no value carries from one row to the next.
                decimal SumDueAmount = 0;
                decimal SumLateFeeAmount = 0;
                decimal SumOffsetAmount = 0;
                decimal SumOffsetLateFeeAmount = 0;
                decimal SumPaidAmount = 0;
                decimal SumRefundAmount = 0;
                decimal SumRefundLateFeeAmount = 0;

                int iAccountWay = 0;
                int iSourceType = 0;
                decimal SumExpenseAccount = 0;
                decimal SumPreCostsAmount = 0;

                // The four surplus accumulators are declared once for the whole method and never
                // reset. Each type-2 write therefore sends the total collected so far over all
                // prefixes, levels and communities. For example, IsProperty paid rows of 100 under
                // Fa_Ccd and 50 under Fab_Ccd make the two paid surplus writes 100 and then 150.
                decimal SumPaidSurplusAmount = 0;
                decimal SumPrecSurplusAmount = 0;
                decimal SumWaivSurplusAmount = 0;
                decimal SumRefundSurplusAmount = 0;

                int iIsProperty = 0;
                int iIsAutoPrec = 0;

                // Like SumPreCostsAmount, this is assigned only when its procedure returns at
                // least one row; an empty result leaves the value from the previous community.
                decimal SumSurplusAmount = 0;

                string strProcText = "";

                // Runs before any staging or MultiInsUpdate call, so whatever it removes for
                // strOptUserCode is gone before this run starts writing amounts.
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiDeleteMain(strOptUserCode);

                // Staging has to be written before the community loop, because each filter
                // procedure later receives strOptUserCode and strOptCode. Cost staging comes from
                // strCommIDs and strCorpCostIDs, and room staging from strRoomIDs.
                InsCostID(strCommIDs, strCorpCostIDs, strOptUserCode, strOptCode, SQLConnStr);
                InsRoomID(strRoomIDs, strOptUserCode, strOptCode, SQLConnStr);

                // Built as " and ..." clauses. For example, strCommIDs "12, 15" yields " and
                // IsDelete = 0  and CommID in (12,15) ", and an empty list keeps only the IsDelete
                // condition.
                string strCommFilter = " and IsDelete = 0 ";

                if (strCommIDs != "")
                {
                    // The raw list passes through ToIDList first, so text containing anything
                    // other than parsable integers cannot reach the IN clause. A non-empty list
                    // with no numbers becomes "in (0)".
                    strCommFilter += " and CommID in (" + ToIDList(strCommIDs) + ") ";
                }

                DBComTables.Sys.TbHSPRCommunity TItem = new DBComTables.Sys.TbHSPRCommunity();
                // The filter text travels to HSPR_Community_Base_Filter on TItem.SQLEx. The call
                // takes TItem by ref and returns the community rows, of which only CommID and
                // CommName are read.
                TItem.SQLEx = strCommFilter;

                DataTable dtComm = new BusinessRule.VelneRo(SQLConnStr).HSPR_Community_Base_Filter(ref TItem);
                // The formula allows 13 progress units per community plus 1 for the final
                // MultiUpdateStatist step; for example, 4 communities give 53. The extra 1 keeps
                // the divisor at least 1 even when no community matches.
                int TotalRowNumber = (dtComm.Rows.Count * 13) + 1;
                // A decimal copy of the total is used so that iRowNo / iBFB divides in decimal
                // rather than integer arithmetic. For example, with 27 units and iRowNo 1, the
                // result is 0.037…, times 100 gives 3.70, and Convert.ToInt32 rounds that to 4.
                decimal iBFB = Convert.ToDecimal(TotalRowNumber);

                // The progress record for strUserCode is initialised once before the loop. After
                // that only UpdateProcess is called, with iRowNo, TotalRowNumber and a text label.
                BaseRunProcProcess.Current.SetProcess(strUserCode, 0, 99, iCorpID, 0);

                // Each community passes through the same ordered blocks. These are: due; paid and
                // advance; two levels of offset, waiver, refund and prepaid receipt or refund; two
                // levels of pay-prec statistics; one pass of the *Stats variants; then expense,
                // prepaid totals and debts, and finally surplus. Every procedure is called with
                // iCommID, not iDataCommID.
                foreach (DataRow drComm in dtComm.Rows)
                {
                    int iCommID = AppGlobal.StrToInt(drComm["CommID"].ToString());
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, "小区:" + iCommID.ToString());
                    // Exposed before any procedure runs for this community, so an outside reader
                    // sees which community the current step belongs to.
                    CommName = drComm["CommName"].ToString();

                    //应收费用
                    string[] arrFields = { "Fa", "Fab", "Fb" };
                    // Due amounts are queried once per prefix Fa, Fab and Fb. All are written
                    // under suffix _DueAmount with table type 0, for example as Fa with
                    // _DueAmount, labelled MultiDueFilter[Fa_DueAmount].
                    icTableType = 0;
                    strFieldSuffix = "_DueAmount";
                    foreach (string FieldPrefix in arrFields)
                    {
                        strFieldDueAmount = FieldPrefix;
                        // ProcName is set before the call, so if MultiDueFilter throws, it names
                        // the prefix that was being processed.
                        ProcName = "MultiDueFilter["+ strFieldDueAmount +strFieldSuffix+ "]";
                        icTableType = 0;
                        strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiDueFilter(" + 
                            strFieldDueAmount+strFieldSuffix + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                        // The prefix goes to the procedure as strFieldDueAmount together with the
                        // staging codes; the rows it returns carry CommID, CorpCostID, CorpStanID,
                        // SumDueAmount, CommisionCostID and SumCommissDueAmount.
                        DataTable dtDue = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiDueFilter(
                        iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                        iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode);
                        foreach (DataRow drDue in dtDue.Rows)
                        {
                            // With iIsGather 0 each amount keeps its community. With any other
                            // value, all communities' amounts are written under community ID 0 for
                            // the same cost and standard.
                            if (iIsGather == 0)
                            {
                                iDataCommID = AppGlobal.StrToInt(drDue["CommID"].ToString());
                            }
                            else
                            {
                                iDataCommID = 0;
                            }
                            iCostID = AppGlobal.StrToLong(drDue["CorpCostID"].ToString());
                            iStanID = AppGlobal.StrToLong(drDue["CorpStanID"].ToString());
                            SumDueAmount = AppGlobal.StrToDec(drDue["SumDueAmount"].ToString());
                            // The main amount is written under the row's own cost and standard
                            // IDs.
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumDueAmount);
                            // A row with a non-zero CommisionCostID produces a second write: the
                            // commission amount goes under that cost ID with standard ID 0 and the
                            // same prefix and suffix. A row whose CommisionCostID is 0 produces no
                            // commission write.
                            iCommisionCostID = AppGlobal.StrToLong(drDue["CommisionCostID"].ToString());
                            if (iCommisionCostID != 0)
                            {
                                SumDueAmount = AppGlobal.StrToDec(drDue["SumCommissDueAmount"].ToString());
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                    iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                    strFieldDueAmount, strFieldSuffix, SumDueAmount);
                            }
                        }
                        // Each DataTable is disposed right after its rows are consumed, and the
                        // next prefix loads a fresh one.
                        dtDue.Dispose();
                    }

                    iRowNo++;
                    // One progress unit is counted for the whole due block, after all three
                    // prefixes.
                    Percent = Convert.ToInt32((iRowNo / iBFB) * 100);

                    //实收费用
                    string[] arrFields2 = {"Fa_Ccd", "Fab_Ccd", "Fb_Ccd", "Fa_Cc", "Fab_Cc"};
                    // From here on, the five prefixes Fa_Ccd, Fab_Ccd, Fb_Ccd, Fa_Cc and Fab_Cc
                    // drive every per-prefix block. Each iteration of this loop runs the paid
                    // query, writes its surplus total, and then runs the advance paid query under
                    // the same prefix and suffix.
                    icTableType = 0;
                    strFieldSuffix = "_PaidAmount";
                    foreach (string FieldPrefix2 in arrFields2)
                    {
                        strFieldDueAmount = FieldPrefix2;
                        ProcName = "MultiPaidFilter[" + strFieldDueAmount + strFieldSuffix + "]";
                        icTableType = 0;
                        strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPaidFilter(" +
                            strFieldDueAmount+strFieldSuffix + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                        DataTable dtPaid = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPaidFilter(
                        iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                        iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode);
                        foreach (DataRow drPaid in dtPaid.Rows)
                        {
                            // Rows with IsProperty 0 are written per cost item. Rows with any
                            // other IsProperty value are not written individually; their amounts
                            // only feed SumPaidSurplusAmount, which is written after the loop as a
                            // type-2 total.
                            iIsProperty = AppGlobal.StrToInt(drPaid["IsProperty"].ToString());
                            if (iIsProperty == 0)
                            {
                                if (iIsGather == 0)
                                {
                                    iDataCommID = AppGlobal.StrToInt(drPaid["CommID"].ToString());
                                }
                                else
                                {
                                    iDataCommID = 0;
                                }
                                iCostID = AppGlobal.StrToLong(drPaid["CorpCostID"].ToString());
                                iStanID = AppGlobal.StrToLong(drPaid["CorpStanID"].ToString());
                                SumPaidAmount = AppGlobal.StrToDec(drPaid["SumPaidAmount"].ToString());
                                SumLateFeeAmount = AppGlobal.StrToDec(drPaid["SumLateFeeAmount"].ToString());
                                // Each row yields a principal write under its cost and standard
                                // IDs. A late-fee write follows with table type 1 and cost and
                                // standard 0, so late fees are totalled per prefix and suffix
                                // rather than per cost item.
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                    iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                    strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                    iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0,
                                    strFieldDueAmount, strFieldSuffix, SumLateFeeAmount);
                                // The commission part follows the same pair pattern: the principal
                                // under CommisionCostID with standard 0, and the late fee again as
                                // table type 1 with no cost.
                                iCommisionCostID = AppGlobal.StrToLong(drPaid["CommisionCostID"].ToString());
                                if (iCommisionCostID != 0)
                                {
                                    SumPaidAmount = AppGlobal.StrToDec(drPaid["SumCommissPaidAmount"].ToString());
                                    SumLateFeeAmount = AppGlobal.StrToDec(drPaid["SumCommissLateFeeAmount"].ToString());
                                    new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                        iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                        strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                                    new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                        iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0,
                                        strFieldDueAmount, strFieldSuffix, SumLateFeeAmount);
                                }
                            }
                            else
                            {
                                // Here only paid amounts are accumulated; late fees of IsProperty
                                // rows are not read and are not written anywhere.
                                SumPaidAmount = AppGlobal.StrToDec(drPaid["SumPaidAmount"].ToString());
                                SumPaidSurplusAmount += SumPaidAmount;
                                iCommisionCostID = AppGlobal.StrToLong(drPaid["CommisionCostID"].ToString());
                                if (iCommisionCostID != 0)
                                {
                                    SumPaidAmount = AppGlobal.StrToDec(drPaid["SumCommissPaidAmount"].ToString());
                                    SumPaidSurplusAmount += SumPaidAmount;
                                }
                            }

                        }
                        dtPaid.Dispose();
                        // Written after every paid query, even one with no rows, using cost and
                        // standard 0 and the current prefix. Because the accumulator is never
                        // reset, the value sent is the running total described at its declaration.
                        icTableType = 2;
                        iCostID = 0;
                        iStanID = 0;
                        new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                            iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, 
                            iStanID, strFieldDueAmount, strFieldSuffix, SumPaidSurplusAmount);

                        //物业费预收款
                        ProcName = "MultiAdvancePaidFilter[" + strFieldDueAmount + strFieldSuffix + "]";
                        // Advance paid amounts share the prefix and the _PaidAmount suffix with
                        // the paid rows above, so both sets of writes target the same prefix and
                        // suffix.
                        icTableType = 0;
                        strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiAdvancePaidFilter(" +
                            strFieldDueAmount + strFieldSuffix + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                        // Unlike the paid query, the rows here are not split by IsProperty. Every
                        // row is written per cost item with its late fee, and nothing from this
                        // query feeds a surplus total.
                        DataTable dtPaid2 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiAdvancePaidFilter(
                        iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                        iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode);
                        foreach (DataRow drPaid2 in dtPaid2.Rows)
                        {
                            if (iIsGather == 0)
                            {
                                iDataCommID = AppGlobal.StrToInt(drPaid2["CommID"].ToString());
                            }
                            else
                            {
                                iDataCommID = 0;
                            }
                            iCostID = AppGlobal.StrToLong(drPaid2["CorpCostID"].ToString());
                            iStanID = AppGlobal.StrToLong(drPaid2["CorpStanID"].ToString());
                            SumPaidAmount = AppGlobal.StrToDec(drPaid2["SumPaidAmount"].ToString());
                            SumLateFeeAmount = AppGlobal.StrToDec(drPaid2["SumLateFeeAmount"].ToString());
                            // The same principal and type-1 late-fee pair as in the paid block,
                            // under this row's cost and standard IDs.
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0,
                                strFieldDueAmount, strFieldSuffix, SumLateFeeAmount);
                            iCommisionCostID = AppGlobal.StrToLong(drPaid2["CommisionCostID"].ToString());
                            if (iCommisionCostID != 0)
                            {
                                SumPaidAmount = AppGlobal.StrToDec(drPaid2["SumCommissPaidAmount"].ToString());
                                SumLateFeeAmount = AppGlobal.StrToDec(drPaid2["SumCommissLateFeeAmount"].ToString());
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                    iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                    strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                    iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0,
                                    strFieldDueAmount, strFieldSuffix, SumLateFeeAmount);
                            }
                        }
                        dtPaid2.Dispose();
                    }

                    iRowNo++;
                    Percent = Convert.ToInt32((iRowNo / iBFB) * 100);

                    // The next four blocks run twice, first with iLevel 0 and then with 1. Each
                    // pass adds four progress units, and the level value goes to every offset,
                    // waiver, refund and prepaid procedure.
                    for (int iLevel2 = 0; iLevel2 <= 1; iLevel2++)
                    {
                        iLevel = iLevel2;
                        //预收款抵扣
                        string[] arrFields3 = { "Fa_Ccd", "Fab_Ccd", "Fb_Ccd", "Fa_Cc", "Fab_Cc" };
                        icTableType = 0;
                        // Offsets are written under _PrecAmount or under _PrecPayOffAmount
                        // depending on IsAutoPrec, always with the current prefix.
                        strFieldSuffix = "_PrecAmount";
                        foreach (string FieldPrefix3 in arrFields3)
                        {
                            strFieldDueAmount = FieldPrefix3;
                            ProcName = "MultiPrecOffsetFilter[" + strFieldDueAmount + strFieldSuffix + "]";
                            icTableType = 0;
                            strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetFilter(" +
                                strFieldDueAmount+strFieldSuffix + ")";
                            BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                            // MultiPrecOffsetFilter receives iLevel in addition to the parameters
                            // the due and paid queries use.
                            DataTable dtRece = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetFilter(
                            iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                            iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                            foreach (DataRow drRece in dtRece.Rows)
                            {
                                iIsProperty = AppGlobal.StrToInt(drRece["IsProperty"].ToString());
                                if (iIsProperty == 0)
                                {
                                    if (iIsGather == 0)
                                    {
                                        iDataCommID = AppGlobal.StrToInt(drRece["CommID"].ToString());
                                    }
                                    else
                                    {
                                        iDataCommID = 0;
                                    }
                                    iCostID = AppGlobal.StrToLong(drRece["CorpCostID"].ToString());
                                    iStanID = AppGlobal.StrToLong(drRece["CorpStanID"].ToString());
                                    SumOffsetAmount = AppGlobal.StrToDec(drRece["SumOffsetAmount"].ToString());
                                    SumOffsetLateFeeAmount = AppGlobal.StrToDec(drRece["SumOffsetLateFeeAmount"].ToString());
                                    iIsAutoPrec = AppGlobal.StrToInt(drRece["IsAutoPrec"].ToString());
                                    // The two IsAutoPrec tests are exact complements, so each row
                                    // goes to exactly one suffix. An IsAutoPrec of 1 sends both
                                    // principal and late fee to _PrecPayOffAmount; any other
                                    // value, including 0, sends them to _PrecAmount.
                                    if (iIsAutoPrec != 1)
                                    {
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                            iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                            strFieldDueAmount, strFieldSuffix, SumOffsetAmount);
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                            iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0,
                                            strFieldDueAmount, strFieldSuffix, SumOffsetLateFeeAmount);
                                    }
                                    if (iIsAutoPrec == 1)
                                    {
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                            iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                            strFieldDueAmount, "_PrecPayOffAmount", SumOffsetAmount);
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                            iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0,
                                            strFieldDueAmount, "_PrecPayOffAmount", SumOffsetLateFeeAmount);
                                    }
                                    //费用项目
                                    iCommisionCostID = AppGlobal.StrToLong(drRece["CommisionCostID"].ToString());
                                    if (iCommisionCostID != 0)
                                    {
                                        SumOffsetAmount = AppGlobal.StrToDec(drRece["SumCommissOffsetAmount"].ToString());
                                        SumOffsetLateFeeAmount = AppGlobal.StrToDec(drRece["SumCommissOffsetLateFeeAmount"].ToString());
                                        // IsAutoPrec is read again from the same row, so the
                                        // commission part lands under the same suffix as the row's
                                        // main amount.
                                        iIsAutoPrec = AppGlobal.StrToInt(drRece["IsAutoPrec"].ToString());
                                        if (iIsAutoPrec != 1)
                                        {
                                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                                strFieldDueAmount, strFieldSuffix, SumOffsetAmount);
                                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0,
                                                strFieldDueAmount, strFieldSuffix, SumOffsetLateFeeAmount);
                                        }
                                        if (iIsAutoPrec == 1)
                                        {
                                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                                strFieldDueAmount, "_PrecPayOffAmount", SumOffsetAmount);
                                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0,
                                                strFieldDueAmount, "_PrecPayOffAmount", SumOffsetLateFeeAmount);
                                        }
                                    }
                                }
                                else
                                {
                                    // IsProperty rows add their offset and commission offset to
                                    // SumPrecSurplusAmount, which the deletion query below
                                    // continues to adjust before the type-2 write.
                                    SumOffsetAmount = AppGlobal.StrToDec(drRece["SumOffsetAmount"].ToString());
                                    SumPrecSurplusAmount = SumPrecSurplusAmount + SumOffsetAmount;
                                    iCommisionCostID = AppGlobal.StrToLong(drRece["CommisionCostID"].ToString());
                                    if (iCommisionCostID != 0)
                                    {
                                        SumOffsetAmount = AppGlobal.StrToDec(drRece["SumCommissOffsetAmount"].ToString());
                                        SumPrecSurplusAmount = SumPrecSurplusAmount + SumOffsetAmount;
                                    }
                                }

                            }
                            dtRece.Dispose();


                            //删除抵扣
                            ProcName = "MultiPrecOffsetDelFilter[" + strFieldDueAmount + strFieldSuffix + "]";
                            icTableType = 0;
                            strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetDelFilter(" +
                                strFieldDueAmount+strFieldSuffix + ")";
                            BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                            // Deleted offsets come back from a separate procedure with the same
                            // parameters. Their amounts are negated and written under the same
                            // prefix and suffix choice as the original offsets.
                            DataTable dtRece2 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetDelFilter(
                            iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                            iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                            foreach (DataRow drRece2 in dtRece2.Rows)
                            {
                                iIsProperty = AppGlobal.StrToInt(drRece2["IsProperty"].ToString());
                                if (iIsProperty == 0)
                                {
                                    if (iIsGather == 0)
                                    {
                                        iDataCommID = AppGlobal.StrToInt(drRece2["CommID"].ToString());
                                    }
                                    else
                                    {
                                        iDataCommID = 0;
                                    }
                                    iCostID = AppGlobal.StrToLong(drRece2["CorpCostID"].ToString());
                                    iStanID = AppGlobal.StrToLong(drRece2["CorpStanID"].ToString());
                                    // Negating here means a deleted offset of 40 is sent as -40
                                    // under the same prefix, suffix and cost as an offset row of
                                    // 40.
                                    SumOffsetAmount = 0 - AppGlobal.StrToDec(drRece2["SumOffsetAmount"].ToString());
                                    // The late fee amount is negated in the same way.
                                    SumOffsetLateFeeAmount = 0 - AppGlobal.StrToDec(drRece2["SumOffsetLateFeeAmount"].ToString());
                                    iIsAutoPrec = AppGlobal.StrToInt(drRece2["IsAutoPrec"].ToString());
                                    if (iIsAutoPrec != 1)
                                    {
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                            iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                            strFieldDueAmount, strFieldSuffix, SumOffsetAmount);
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                            iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0,
                                            strFieldDueAmount, strFieldSuffix, SumOffsetLateFeeAmount);
                                    }
                                    if (iIsAutoPrec == 1)
                                    {
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                            iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                            strFieldDueAmount, "_PrecPayOffAmount", SumOffsetAmount);
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                            iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0,
                                            strFieldDueAmount, "_PrecPayOffAmount", SumOffsetLateFeeAmount);
                                    }
                                    //费用项目
                                    iCommisionCostID = AppGlobal.StrToLong(drRece2["CommisionCostID"].ToString());
                                    if (iCommisionCostID != 0)
                                    {
                                        SumOffsetAmount = 0 - AppGlobal.StrToDec(drRece2["SumCommissOffsetAmount"].ToString());
                                        SumOffsetLateFeeAmount = 0 - AppGlobal.StrToDec(drRece2["SumCommissOffsetLateFeeAmount"].ToString());
                                        // The commission part reuses the IsAutoPrec value read for
                                        // this row above, so it follows the same suffix choice as
                                        // the main amount.
                                        if (iIsAutoPrec != 1)
                                        {
                                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                                strFieldDueAmount, strFieldSuffix, SumOffsetAmount);
                                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0,
                                                strFieldDueAmount, strFieldSuffix, SumOffsetLateFeeAmount);
                                        }
                                        if (iIsAutoPrec == 1)
                                        {
                                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                                strFieldDueAmount, "_PrecPayOffAmount", SumOffsetAmount);
                                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0,
                                                strFieldDueAmount, "_PrecPayOffAmount", SumOffsetLateFeeAmount);
                                        }
                                    }
                                }
                                else
                                {
                                    // For IsProperty rows the negated deletion reduces
                                    // SumPrecSurplusAmount. For example, a running 200 with a
                                    // deletion of 30 becomes 170 before the type-2 write.
                                    SumOffsetAmount = 0 - AppGlobal.StrToDec(drRece2["SumOffsetAmount"].ToString());
                                    SumPrecSurplusAmount = SumPrecSurplusAmount + SumOffsetAmount;
                                    iCommisionCostID = AppGlobal.StrToLong(drRece2["CommisionCostID"].ToString());
                                    if (iCommisionCostID != 0)
                                    {
                                        SumOffsetAmount = 0 - AppGlobal.StrToDec(drRece2["SumCommissOffsetAmount"].ToString());
                                        SumPrecSurplusAmount = SumPrecSurplusAmount + SumOffsetAmount;
                                    }
                                }
                            }
                            dtRece2.Dispose();
                            icTableType = 2;
                            iCostID = 0;
                            iStanID = 0;
                            // One type-2 write per prefix after both the offset and the deletion
                            // queries. It uses the _PrecAmount suffix even when some rows went to
                            // _PrecPayOffAmount.
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID,
                                iStanID, strFieldDueAmount, strFieldSuffix, SumPrecSurplusAmount);
                        }
                        // One progress unit for the whole offset block across all five prefixes.
                        iRowNo++;
                        Percent = Convert.ToInt32((iRowNo / iBFB) * 100);
                        iLevel = iLevel2;
                        //红冲抵扣
                        string[] arrFields4 = { "Fa_Ccd", "Fab_Ccd", "Fb_Ccd", "Fa_Cc", "Fab_Cc" };
                        icTableType = 0;
                        // Waiver offsets carry no late-fee amount. Only the principal and the
                        // commission principal are written, both with table type 0.
                        strFieldSuffix = "_WaivAmount";
                        foreach (string FieldPrefix4 in arrFields4)
                        {
                            strFieldDueAmount = FieldPrefix4;
                            ProcName = "MultiWaivOffsetFilter[" + strFieldDueAmount + strFieldSuffix + "]";
                            icTableType = 0;
                            strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiWaivOffsetFilter(" +
                                strFieldDueAmount+strFieldSuffix + ")";
                            BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                            // The waiver query has the same parameter list as the offset query,
                            // including iLevel.
                            DataTable dtRece3 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiWaivOffsetFilter(
                            iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                            iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                            foreach (DataRow drRece3 in dtRece3.Rows)
                            {
                                iIsProperty = AppGlobal.StrToInt(drRece3["IsProperty"].ToString());
                                if (iIsProperty == 0)
                                {
                                    if (iIsGather == 0)
                                    {
                                        iDataCommID = AppGlobal.StrToInt(drRece3["CommID"].ToString());
                                    }
                                    else
                                    {
                                        iDataCommID = 0;
                                    }
                                    iCostID = AppGlobal.StrToLong(drRece3["CorpCostID"].ToString());
                                    iStanID = AppGlobal.StrToLong(drRece3["CorpStanID"].ToString());
                                    // Only SumOffsetAmount is read from waiver rows, so nothing is
                                    // written under table type 1 in this block.
                                    SumOffsetAmount = AppGlobal.StrToDec(drRece3["SumOffsetAmount"].ToString());
                                    new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                        iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                        strFieldDueAmount, strFieldSuffix, SumOffsetAmount);
                                    //费用项目
                                    iCommisionCostID = AppGlobal.StrToLong(drRece3["CommisionCostID"].ToString());
                                    if (iCommisionCostID != 0)
                                    {
                                        SumOffsetAmount = AppGlobal.StrToDec(drRece3["SumCommissOffsetAmount"].ToString());
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                            iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                            strFieldDueAmount, strFieldSuffix, SumOffsetAmount);
                                    }
                                }
                                else
                                {
                                    // IsProperty waiver amounts feed SumWaivSurplusAmount, which
                                    // the deletion query below adjusts with negated values.
                                    SumOffsetAmount = AppGlobal.StrToDec(drRece3["SumOffsetAmount"].ToString());
                                    SumWaivSurplusAmount = SumWaivSurplusAmount + SumOffsetAmount;
                                    iCommisionCostID = AppGlobal.StrToLong(drRece3["CommisionCostID"].ToString());
                                    if (iCommisionCostID != 0)
                                    {
                                        SumOffsetAmount = AppGlobal.StrToDec(drRece3["SumCommissOffsetAmount"].ToString());
                                        SumWaivSurplusAmount = SumWaivSurplusAmount + SumOffsetAmount;
                                    }
                                }
                            }
                            dtRece3.Dispose();
                            //删除红冲
                            ProcName = "MultiWaivOffsetDelFilter[" + strFieldDueAmount + strFieldSuffix + "]";
                            icTableType = 0;
                            strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiWaivOffsetDelFilter(" +
                                strFieldDueAmount+strFieldSuffix + ")";
                            BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                            // Deleted waivers are negated before writing, which mirrors the way
                            // deleted offsets are handled above.
                            DataTable dtRece4 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiWaivOffsetDelFilter(
                            iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                            iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                            foreach (DataRow drRece4 in dtRece4.Rows)
                            {
                                iIsProperty = AppGlobal.StrToInt(drRece4["IsProperty"].ToString());
                                if (iIsProperty == 0)
                                {
                                    if (iIsGather == 0)
                                    {
                                        iDataCommID = AppGlobal.StrToInt(drRece4["CommID"].ToString());
                                    }
                                    else
                                    {
                                        iDataCommID = 0;
                                    }
                                    iCostID = AppGlobal.StrToLong(drRece4["CorpCostID"].ToString());
                                    iStanID = AppGlobal.StrToLong(drRece4["CorpStanID"].ToString());
                                    // A deleted waiver of 25 is written as -25 under the same
                                    // cost, standard, prefix and suffix as a waiver row of 25.
                                    SumOffsetAmount = 0 - AppGlobal.StrToDec(drRece4["SumOffsetAmount"].ToString());
                                    new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                        iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                        strFieldDueAmount, strFieldSuffix, SumOffsetAmount);
                                    //费用项目
                                    iCommisionCostID = AppGlobal.StrToLong(drRece4["CommisionCostID"].ToString());
                                    if (iCommisionCostID != 0)
                                    {
                                        SumOffsetAmount = 0 - AppGlobal.StrToDec(drRece4["SumCommissOffsetAmount"].ToString());
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                            iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                            strFieldDueAmount, strFieldSuffix, SumOffsetAmount);
                                    }
                                }
                                else
                                {
                                    SumOffsetAmount = 0 - AppGlobal.StrToDec(drRece4["SumOffsetAmount"].ToString());
                                    SumWaivSurplusAmount = SumWaivSurplusAmount + SumOffsetAmount;
                                    iCommisionCostID = AppGlobal.StrToLong(drRece4["CommisionCostID"].ToString());
                                    if (iCommisionCostID != 0)
                                    {
                                        SumOffsetAmount = 0 - AppGlobal.StrToDec(drRece4["SumCommissOffsetAmount"].ToString());
                                        SumWaivSurplusAmount = SumWaivSurplusAmount + SumOffsetAmount;
                                    }
                                }
                            }
                            dtRece4.Dispose();
                            // Type-2 waiver total for this prefix, written after both waiver
                            // queries.
                            icTableType = 2;
                            iCostID = 0;
                            iStanID = 0;
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID,
                                iStanID, strFieldDueAmount, strFieldSuffix, SumWaivSurplusAmount);
                        }
                        iRowNo++;
                        Percent = Convert.ToInt32((iRowNo / iBFB) * 100);
                        iLevel = iLevel2;
                        //冲销红冲  //针对负的款项
                        string[] arrFields5 = { "Fa_Ccd", "Fab_Ccd", "Fb_Ccd", "Fa_Cc", "Fab_Cc" };
                        icTableType = 0;
                        // Refund amounts have no deletion counterpart. Each row is written once,
                        // with its late fee as table type 1 and its commission parts.
                        strFieldSuffix = "_RefundAmount";
                        foreach (string FieldPrefix5 in arrFields5)
                        {
                            strFieldDueAmount = FieldPrefix5;
                            ProcName = "MultiRefundFilter[" + strFieldDueAmount + strFieldSuffix + "]";
                            icTableType = 0;
                            strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiRefundFilter(" +
                                strFieldDueAmount+strFieldSuffix + ")";
                            BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                            // MultiRefundFilter receives the same parameters as the offset and
                            // waiver queries.
                            DataTable dtRece5 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiRefundFilter(
                            iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                            iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                            foreach (DataRow drRece5 in dtRece5.Rows)
                            {
                                iIsProperty = AppGlobal.StrToInt(drRece5["IsProperty"].ToString());
                                if (iIsProperty == 0)
                                {
                                    if (iIsGather == 0)
                                    {
                                        iDataCommID = AppGlobal.StrToInt(drRece5["CommID"].ToString());
                                    }
                                    else
                                    {
                                        iDataCommID = 0;
                                    }
                                    iCostID = AppGlobal.StrToLong(drRece5["CorpCostID"].ToString());
                                    iStanID = AppGlobal.StrToLong(drRece5["CorpStanID"].ToString());
                                    // Refund amounts are written with the sign the procedure
                                    // returns; this block negates nothing.
                                    SumRefundAmount = AppGlobal.StrToDec(drRece5["SumRefundAmount"].ToString());
                                    SumRefundLateFeeAmount = AppGlobal.StrToDec(drRece5["SumRefundLateFeeAmount"].ToString());
                                    new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                        iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                        strFieldDueAmount, strFieldSuffix, SumRefundAmount);
                                    new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                        iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0,
                                        strFieldDueAmount, strFieldSuffix, SumRefundLateFeeAmount);
                                    //费用项目
                                    iCommisionCostID = AppGlobal.StrToLong(drRece5["CommisionCostID"].ToString());
                                    if (iCommisionCostID != 0)
                                    {
                                        SumRefundAmount = AppGlobal.StrToDec(drRece5["SumCommissRefundAmount"].ToString());
                                        SumRefundLateFeeAmount = AppGlobal.StrToDec(drRece5["SumCommissRefundLateFeeAmount"].ToString());
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                            iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                            strFieldDueAmount, strFieldSuffix, SumRefundAmount);
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                            iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, 1, 0, 0,
                                            strFieldDueAmount, strFieldSuffix, SumRefundLateFeeAmount);
                                    }

                                }
                                else
                                {
                                    // IsProperty refunds feed SumRefundSurplusAmount; their
                                    // late-fee amounts are not read.
                                    SumRefundAmount = AppGlobal.StrToDec(drRece5["SumRefundAmount"].ToString());
                                    SumRefundSurplusAmount = SumRefundSurplusAmount + SumRefundAmount;
                                    iCommisionCostID = AppGlobal.StrToLong(drRece5["CommisionCostID"].ToString());
                                    if (iCommisionCostID != 0)
                                    {
                                        SumRefundAmount = AppGlobal.StrToDec(drRece5["SumCommissRefundAmount"].ToString());
                                        SumRefundSurplusAmount = SumRefundSurplusAmount + SumRefundAmount;
                                    }
                                }
                            }
                            dtRece5.Dispose();
                            // Type-2 refund total for this prefix, sent after the refund rows.
                            icTableType = 2;
                            iCostID = 0;
                            iStanID = 0;
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                icTableType, iCostID, iStanID, strFieldDueAmount, strFieldSuffix, SumRefundSurplusAmount);
                        }
                        iRowNo++;
                        Percent = Convert.ToInt32((iRowNo / iBFB) * 100);
                        iLevel = iLevel2;
                        //对冲预存款
                        string[] arrFields6 = { "Fa_Ccd", "Fab_Ccd", "Fb_Ccd", "Fa_Cc", "Fab_Cc" };
                        icTableType = 0;
                        // The prepaid receipt and refund blocks write under the suffix with "1"
                        // appended, so their amounts go to _PaidAmount1 and _RefundAmount1 rather
                        // than the paid and refund columns used above.
                        strFieldSuffix = "_PaidAmount";
                        foreach (string FieldPrefix6 in arrFields6)
                        {
                            strFieldDueAmount = FieldPrefix6;
                            ProcName = "MultiPrecReceFilter[" + strFieldDueAmount + strFieldSuffix + "]";
                            icTableType = 0;
                            strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPrecReceFilter(" +
                                strFieldDueAmount+strFieldSuffix + ")";
                            BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                            // MultiPrecReceFilter receives the level like the other blocks in this
                            // loop.
                            DataTable dtPrecRefund = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPrecReceFilter(
                            iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                            iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                            foreach (DataRow drPrecRefund in dtPrecRefund.Rows)
                            {
                                // Only rows with IsProperty 0 are used; rows with any other value
                                // are skipped without feeding a surplus total, and this block has
                                // no type-2 write.
                                iIsProperty = AppGlobal.StrToInt(drPrecRefund["IsProperty"].ToString());
                                if (iIsProperty == 0)
                                {
                                    if (iIsGather == 0)
                                    {
                                        iDataCommID = AppGlobal.StrToInt(drPrecRefund["CommID"].ToString());
                                    }
                                    else
                                    {
                                        iDataCommID = 0;
                                    }
                                    iCostID = AppGlobal.StrToLong(drPrecRefund["CorpCostID"].ToString());
                                    iStanID = AppGlobal.StrToLong(drPrecRefund["CorpStanID"].ToString());
                                    SumPaidAmount = AppGlobal.StrToDec(drPrecRefund["SumPaidAmount"].ToString());
                                    // Receipt rows carry no late-fee amount, so only principal and
                                    // commission principal are written.
                                    new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                        iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                        strFieldDueAmount, strFieldSuffix + "1", SumPaidAmount);
                                    //费用项目
                                    iCommisionCostID = AppGlobal.StrToLong(drPrecRefund["CommisionCostID"].ToString());
                                    if (iCommisionCostID != 0)
                                    {
                                        SumPaidAmount = AppGlobal.StrToDec(drPrecRefund["SumCommissPaidAmount"].ToString());
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                            iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType,
                                            iCommisionCostID, 0,
                                            strFieldDueAmount, strFieldSuffix + "1", SumPaidAmount);
                                    }
                                }
                            }
                            dtPrecRefund.Dispose();
                        }

                        string[] arrFields7 = { "Fa_Ccd", "Fab_Ccd", "Fb_Ccd", "Fa_Cc", "Fab_Cc" };
                        icTableType = 0;
                        // The prepaid refund block reuses the same five prefixes and writes under
                        // _RefundAmount1.
                        strFieldSuffix = "_RefundAmount";
                        foreach (string FieldPrefix7 in arrFields7)
                        {
                            strFieldDueAmount = FieldPrefix7;
                            ProcName = "MultiPrecRefundFilter[" + strFieldDueAmount + strFieldSuffix + "]";
                            icTableType = 0;
                            strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPrecRefundFilter(" +
                                strFieldDueAmount + strFieldSuffix + ")";
                            BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                            // MultiPrecRefundFilter receives the same parameter list as
                            // MultiPrecReceFilter.
                            DataTable dtPrecRefund = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPrecRefundFilter(
                            iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                            iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                            foreach (DataRow drPrecRefund in dtPrecRefund.Rows)
                            {
                                iIsProperty = AppGlobal.StrToInt(drPrecRefund["IsProperty"].ToString());
                                if (iIsProperty == 0)
                                {
                                    if (iIsGather == 0)
                                    {
                                        iDataCommID = AppGlobal.StrToInt(drPrecRefund["CommID"].ToString());
                                    }
                                    else
                                    {
                                        iDataCommID = 0;
                                    }
                                    iCostID = AppGlobal.StrToLong(drPrecRefund["CorpCostID"].ToString());
                                    iStanID = AppGlobal.StrToLong(drPrecRefund["CorpStanID"].ToString());
                                    // Math.Abs makes every refund positive before writing, so a
                                    // returned -80 is written as 80; the commission refund is
                                    // treated the same way.
                                    SumPaidAmount = Math.Abs(AppGlobal.StrToDec(drPrecRefund["SumPaidAmount"].ToString()));
                                    new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                        iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                        strFieldDueAmount, strFieldSuffix + "1", SumPaidAmount);
                                    //费用项目
                                    iCommisionCostID = AppGlobal.StrToLong(drPrecRefund["CommisionCostID"].ToString());
                                    if (iCommisionCostID != 0)
                                    {
                                        SumPaidAmount = Math.Abs(AppGlobal.StrToDec(drPrecRefund["SumCommissPaidAmount"].ToString()));
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                            iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                            strFieldDueAmount, strFieldSuffix + "1", SumPaidAmount);
                                    }
                                }
                            }
                            dtPrecRefund.Dispose();
                        }

                        // The fourth progress unit of this level pass is counted after both
                        // prepaid blocks.
                        iRowNo++;
                        Percent = Convert.ToInt32((iRowNo / iBFB) * 100);
                    }

                    icTableType = 0;
                    iStanID = 0;
                    // From here to the expense block, every write uses the suffix PayAmount
                    // without a leading underscore. The prefix names the figure instead: NowPrec,
                    // InPrec, InOffset, AftPrec or AftOffset.
                    strFieldSuffix = "PayAmount";
                    // A second two-level pass covers the pay-prec statistics. It adds no progress
                    // units of its own; the unit is counted after the single-pass *Stats block
                    // that follows it.
                    for (int iLevel2 = 0; iLevel2 <= 1; iLevel2++)
                    {
                        iLevel = iLevel2;

                        //预收余额
                        ProcName = "MultiPayPrecAccountStat[" + strFieldDueAmount + strFieldSuffix + "]";
                        // The balance query receives an empty prefix. Its rows are written under
                        // the fixed prefix NowPrec instead of the value passed in.
                        strFieldDueAmount = "";
                        strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPayPrecAccountStat(" +
                            strFieldDueAmount + strFieldSuffix + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                        DataTable dtPrecAccount = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPayPrecAccountStat(
                        iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                        iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                        foreach (DataRow drPrecAccount in dtPrecAccount.Rows)
                        {
                            if (iIsGather == 0)
                            {
                                iDataCommID = AppGlobal.StrToInt(drPrecAccount["CommID"].ToString());
                            }
                            else
                            {
                                iDataCommID = 0;
                            }
                            iCostID = AppGlobal.StrToLong(drPrecAccount["CorpCostID"].ToString());
                            iStanID = AppGlobal.StrToLong(drPrecAccount["CorpStanID"].ToString());
                            SumPaidAmount = AppGlobal.StrToDec(drPrecAccount["SumPaidAmount"].ToString());
                            SumLateFeeAmount = 0;
                            // Each balance row is written as NowPrec with its own cost and
                            // standard IDs, and table type 0 for every row.
                            strFieldDueAmount = "NowPrec";
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                            //费用项目
                            iCommisionCostID = AppGlobal.StrToLong(drPrecAccount["CommisionCostID"].ToString());
                            // A row without a cost ID never produces a commission write, even if
                            // it carries a CommisionCostID. The same gate appears in every
                            // pay-prec block below.
                            if (iCostID == 0)
                            {
                                iCommisionCostID = 0;
                            }
                            if (iCommisionCostID != 0)
                            {
                                SumPaidAmount = AppGlobal.StrToDec(drPrecAccount["SumCommissPaidAmount"].ToString());
                                SumLateFeeAmount = 0;
                                strFieldDueAmount = "NowPrec";
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                    iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                    strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                            }
                        }
                        dtPrecAccount.Dispose();
                        // Level 2 selects the figures written as InPrec and InOffset.
                        iStatLevel = 2;

                        //预存款
                        ProcName = "MultiPayPrecPaidStat[" + strFieldDueAmount + strFieldSuffix + "]";
                        // The text "2" is what the procedure receives in its prefix parameter.
                        strFieldDueAmount = iStatLevel.ToString();
                        strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPayPrecPaidStat(" +
                            strFieldDueAmount + strFieldSuffix + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                        DataTable dt_InPrec = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPayPrecPaidStat(
                        iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                        iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                        foreach (DataRow dr_InPrec in dt_InPrec.Rows)
                        {
                            if (iIsGather == 0)
                            {
                                iDataCommID = AppGlobal.StrToInt(dr_InPrec["CommID"].ToString());
                            }
                            else
                            {
                                iDataCommID = 0;
                            }
                            iCostID = AppGlobal.StrToLong(dr_InPrec["CorpCostID"].ToString());
                            iStanID = AppGlobal.StrToLong(dr_InPrec["CorpStanID"].ToString());
                            SumPaidAmount = AppGlobal.StrToDec(dr_InPrec["SumPaidAmount"].ToString());
                            SumLateFeeAmount = 0;
                            // Paid rows from level 2 are written under InPrec.
                            strFieldDueAmount = "InPrec";
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                            //费用项目
                            iCommisionCostID = AppGlobal.StrToLong(dr_InPrec["CommisionCostID"].ToString());
                            if (iCostID == 0)
                            {
                                iCommisionCostID = 0;
                            }
                            if (iCommisionCostID != 0)
                            {
                                SumPaidAmount = AppGlobal.StrToDec(dr_InPrec["SumCommissPaidAmount"].ToString());
                                SumLateFeeAmount = 0;
                                strFieldDueAmount = "InPrec";
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                    iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                    strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                            }
                        }
                        dt_InPrec.Dispose();

                        ProcName = "MultiPayPrecRefundStat[" + strFieldDueAmount + strFieldSuffix + "]";
                        // The refund statistic is also asked for level "2", and its rows add to
                        // the same InPrec prefix as the paid rows.
                        strFieldDueAmount = iStatLevel.ToString();
                        strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPayPrecRefundStat(" +
                            strFieldDueAmount + strFieldSuffix + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                        DataTable dtInPrecRefund = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPayPrecRefundStat(
                        iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                        iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                        foreach (DataRow drInPrecRefund in dtInPrecRefund.Rows)
                        {
                            if (iIsGather == 0)
                            {
                                iDataCommID = AppGlobal.StrToInt(drInPrecRefund["CommID"].ToString());
                            }
                            else
                            {
                                iDataCommID = 0;
                            }
                            iCostID = AppGlobal.StrToLong(drInPrecRefund["CorpCostID"].ToString());
                            iStanID = AppGlobal.StrToLong(drInPrecRefund["CorpStanID"].ToString());
                            SumPaidAmount = AppGlobal.StrToDec(drInPrecRefund["SumPaidAmount"].ToString());
                            SumLateFeeAmount = 0;
                            // Refund rows are written with the returned sign under InPrec, using
                            // the same prefix as paid rows.
                            strFieldDueAmount = "InPrec";
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                            //费用项目
                            iCommisionCostID = AppGlobal.StrToLong(drInPrecRefund["CommisionCostID"].ToString());
                            if (iCostID == 0)
                            {
                                iCommisionCostID = 0;
                            }
                            if (iCommisionCostID != 0)
                            {
                                SumPaidAmount = AppGlobal.StrToDec(drInPrecRefund["SumCommissPaidAmount"].ToString());
                                SumLateFeeAmount = 0;
                                strFieldDueAmount = "InPrec";
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                    iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                    strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                            }
                        }
                        dtInPrecRefund.Dispose();


                        //预存款对冲
                        ProcName = "MultiPayOffsetPreStat[" + strFieldDueAmount + strFieldSuffix + "]";
                        // Level "2" offsets are written under InOffset.
                        strFieldDueAmount = iStatLevel.ToString();
                        strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreStat(" +
                            strFieldDueAmount + strFieldSuffix + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                        DataTable dtInPrecOffset = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreStat(
                        iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                        iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                        foreach (DataRow drInPrecOffset in dtInPrecOffset.Rows)
                        {
                            if (iIsGather == 0)
                            {
                                iDataCommID = AppGlobal.StrToInt(drInPrecOffset["CommID"].ToString());
                            }
                            else
                            {
                                iDataCommID = 0;
                            }
                            iCostID = AppGlobal.StrToLong(drInPrecOffset["CorpCostID"].ToString());
                            iStanID = AppGlobal.StrToLong(drInPrecOffset["CorpStanID"].ToString());
                            SumPaidAmount = AppGlobal.StrToDec(drInPrecOffset["SumPaidAmount"].ToString());
                            SumLateFeeAmount = 0;
                            // Offset rows from level 2 go to InOffset with their returned sign.
                            strFieldDueAmount = "InOffset";
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                            //费用项目
                            iCommisionCostID = AppGlobal.StrToLong(drInPrecOffset["CommisionCostID"].ToString());
                            if (iCostID == 0)
                            {
                                iCommisionCostID = 0;
                            }
                            if (iCommisionCostID != 0)
                            {
                                SumPaidAmount = AppGlobal.StrToDec(drInPrecOffset["SumCommissPaidAmount"].ToString());
                                SumLateFeeAmount = 0;
                                strFieldDueAmount = "InOffset";
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                    iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                    strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                            }
                        }
                        dtInPrecOffset.Dispose();

                        ProcName = "MultiPayOffsetPreDelStat[" + strFieldDueAmount + strFieldSuffix + "]";
                        strFieldDueAmount = iStatLevel.ToString();
                        strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreDelStat(" +
                            strFieldDueAmount + strFieldSuffix + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                        DataTable dtInPrecOffset2 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreDelStat(
                        iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                        iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                        foreach (DataRow drInPrecOffset2 in dtInPrecOffset2.Rows)
                        {
                            if (iIsGather == 0)
                            {
                                iDataCommID = AppGlobal.StrToInt(drInPrecOffset2["CommID"].ToString());
                            }
                            else
                            {
                                iDataCommID = 0;
                            }
                            iCostID = AppGlobal.StrToLong(drInPrecOffset2["CorpCostID"].ToString());
                            iStanID = AppGlobal.StrToLong(drInPrecOffset2["CorpStanID"].ToString());
                            // Deleted offsets are negated under InOffset. For example, an offset
                            // of 60 and a deletion of 60 lead to writes of 60 and -60 under the
                            // same cost and standard.
                            SumPaidAmount = 0 - AppGlobal.StrToDec(drInPrecOffset2["SumPaidAmount"].ToString());
                            strFieldDueAmount = "InOffset";
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                            //费用项目
                            iCommisionCostID = AppGlobal.StrToLong(drInPrecOffset2["CommisionCostID"].ToString());
                            if (iCostID == 0)
                            {
                                iCommisionCostID = 0;
                            }
                            if (iCommisionCostID != 0)
                            {
                                SumPaidAmount = 0 - AppGlobal.StrToDec(drInPrecOffset2["SumCommissPaidAmount"].ToString());
                                strFieldDueAmount = "InOffset";
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                    iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                    strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                            }
                        }
                        dtInPrecOffset2.Dispose();

                        // Level 3 repeats the four queries above. The results are written under
                        // AftPrec and AftOffset instead of InPrec and InOffset.
                        iStatLevel = 3;

                        ProcName = "MultiPayPrecPaidStat[" + strFieldDueAmount + strFieldSuffix + "]";
                        strFieldDueAmount = iStatLevel.ToString();
                        strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPayPrecPaidStat(" +
                            strFieldDueAmount + strFieldSuffix + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                        DataTable dt_AftPrec = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPayPrecPaidStat(
                        iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                        iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                        foreach (DataRow dr_AftPrec in dt_AftPrec.Rows)
                        {
                            if (iIsGather == 0)
                            {
                                iDataCommID = AppGlobal.StrToInt(dr_AftPrec["CommID"].ToString());
                            }
                            else
                            {
                                iDataCommID = 0;
                            }
                            iCostID = AppGlobal.StrToLong(dr_AftPrec["CorpCostID"].ToString());
                            iStanID = AppGlobal.StrToLong(dr_AftPrec["CorpStanID"].ToString());
                            SumPaidAmount = AppGlobal.StrToDec(dr_AftPrec["SumPaidAmount"].ToString());
                            SumLateFeeAmount = 0;
                            // Level-3 paid rows go to AftPrec.
                            strFieldDueAmount = "AftPrec";
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                            //费用项目
                            iCommisionCostID = AppGlobal.StrToLong(dr_AftPrec["CommisionCostID"].ToString());
                            if (iCostID == 0)
                            {
                                iCommisionCostID = 0;
                            }
                            if (iCommisionCostID != 0)
                            {
                                SumPaidAmount = AppGlobal.StrToDec(dr_AftPrec["SumCommissPaidAmount"].ToString());
                                SumLateFeeAmount = 0;
                                strFieldDueAmount = "AftPrec";
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                    iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                    strFieldDueAmount,  strFieldSuffix, SumPaidAmount);
                            }
                        }
                        dt_AftPrec.Dispose();

                        ProcName = "MultiPayPrecRefundStat[" + strFieldDueAmount + strFieldSuffix + "]";
                        strFieldDueAmount = iStatLevel.ToString();
                        strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPayPrecRefundStat(" +
                            strFieldDueAmount + strFieldSuffix + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                        DataTable dtAftPrecRefund = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPayPrecRefundStat(
                        iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                        iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                        foreach (DataRow drAftPrecRefund in dtAftPrecRefund.Rows)
                        {
                            if (iIsGather == 0)
                            {
                                iDataCommID = AppGlobal.StrToInt(drAftPrecRefund["CommID"].ToString());
                            }
                            else
                            {
                                iDataCommID = 0;
                            }
                            iCostID = AppGlobal.StrToLong(drAftPrecRefund["CorpCostID"].ToString());
                            iStanID = AppGlobal.StrToLong(drAftPrecRefund["CorpStanID"].ToString());
                            SumPaidAmount = AppGlobal.StrToDec(drAftPrecRefund["SumPaidAmount"].ToString());
                            SumLateFeeAmount = 0;
                            // Level-3 refund rows join the paid rows under AftPrec.
                            strFieldDueAmount = "AftPrec";
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                            //费用项目
                            iCommisionCostID = AppGlobal.StrToLong(drAftPrecRefund["CommisionCostID"].ToString());
                            if (iCostID == 0)
                            {
                                iCommisionCostID = 0;
                            }
                            if (iCommisionCostID != 0)
                            {
                                SumPaidAmount = AppGlobal.StrToDec(drAftPrecRefund["SumCommissPaidAmount"].ToString());
                                SumLateFeeAmount = 0;
                                strFieldDueAmount = "AftPrec";
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                    iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType,
                                    iCommisionCostID, 0,
                                    strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                            }
                        }
                        dtAftPrecRefund.Dispose();

                        ProcName = "MultiPayOffsetPreStat[" + strFieldDueAmount + strFieldSuffix + "]";
                        strFieldDueAmount = iStatLevel.ToString();
                        strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreStat(" +
                            strFieldDueAmount + strFieldSuffix + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                        DataTable dtAftPrecOffset = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreStat(
                        iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                        iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                        foreach (DataRow drAftPrecOffset in dtAftPrecOffset.Rows)
                        {
                            if (iIsGather == 0)
                            {
                                iDataCommID = AppGlobal.StrToInt(drAftPrecOffset["CommID"].ToString());
                            }
                            else
                            {
                                iDataCommID = 0;
                            }
                            iCostID = AppGlobal.StrToLong(drAftPrecOffset["CorpCostID"].ToString());
                            iStanID = AppGlobal.StrToLong(drAftPrecOffset["CorpStanID"].ToString());
                            SumPaidAmount = AppGlobal.StrToDec(drAftPrecOffset["SumPaidAmount"].ToString());
                            SumLateFeeAmount = 0;
                            // Level-3 offset rows go to AftOffset.
                            strFieldDueAmount = "AftOffset";
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                            //费用项目
                            iCommisionCostID = AppGlobal.StrToLong(drAftPrecOffset["CommisionCostID"].ToString());
                            if (iCostID == 0)
                            {
                                iCommisionCostID = 0;
                            }
                            if (iCommisionCostID != 0)
                            {
                                SumPaidAmount = AppGlobal.StrToDec(drAftPrecOffset["SumCommissPaidAmount"].ToString());
                                SumLateFeeAmount = 0;
                                strFieldDueAmount = "AftOffset";
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                    iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                    strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                            }
                        }
                        dtAftPrecOffset.Dispose();

                        ProcName = "MultiPayOffsetPreDelStat[" + strFieldDueAmount + strFieldSuffix + "]";
                        strFieldDueAmount = iStatLevel.ToString();
                        strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreDelStat(" +
                            strFieldDueAmount + strFieldSuffix + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                        DataTable dtAftPrecOffset2 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreDelStat(
                        iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                        iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                        foreach (DataRow drAftPrecOffset2 in dtAftPrecOffset2.Rows)
                        {
                            if (iIsGather == 0)
                            {
                                iDataCommID = AppGlobal.StrToInt(drAftPrecOffset2["CommID"].ToString());
                            }
                            else
                            {
                                iDataCommID = 0;
                            }
                            iCostID = AppGlobal.StrToLong(drAftPrecOffset2["CorpCostID"].ToString());
                            iStanID = AppGlobal.StrToLong(drAftPrecOffset2["CorpStanID"].ToString());
                            // Level-3 deleted offsets are negated under AftOffset, mirroring the
                            // InOffset handling.
                            SumPaidAmount = 0 - AppGlobal.StrToDec(drAftPrecOffset2["SumPaidAmount"].ToString());
                            strFieldDueAmount = "AftOffset";
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2,
                                icTableType, iCostID, iStanID, strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                            //费用项目
                            iCommisionCostID = AppGlobal.StrToLong(drAftPrecOffset2["CommisionCostID"].ToString());
                            if (iCostID == 0)
                            {
                                iCommisionCostID = 0;
                            }
                            if (iCommisionCostID != 0)
                            {
                                SumPaidAmount = 0 - AppGlobal.StrToDec(drAftPrecOffset2["SumCommissPaidAmount"].ToString());
                                strFieldDueAmount = "AftOffset";
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                    iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCommisionCostID, 0,
                                    strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                            }
                        }
                        dtAftPrecOffset2.Dispose();
                    }

                    // The *Stats variants run once with level 0 and no commission handling. They
                    // write only non-zero amounts and choose the table type from each row's cost
                    // ID.
                    iLevel = 0;
                    iStanID = 0;
                    iCostID = 0;
                    strFieldDueAmount = "";
                    //预收余额

                    strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPayPrecAccountStats(" +
                        strFieldDueAmount + strFieldSuffix + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                    // ProcName is not updated for the *Stats calls, so while they run it still
                    // holds the label of the last pay-prec step of the level loop.
                    DataTable dtPrecAccount2 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPayPrecAccountStats(
                    iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                    iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                    foreach (DataRow drPrecAccount2 in dtPrecAccount2.Rows)
                    {
                        if (iIsGather == 0)
                        {
                            iDataCommID = AppGlobal.StrToInt(drPrecAccount2["CommID"].ToString());
                        }
                        else
                        {
                            iDataCommID = 0;
                        }
                        iCostID = AppGlobal.StrToLong(drPrecAccount2["CorpCostID"].ToString());
                        iStanID = AppGlobal.StrToLong(drPrecAccount2["CorpStanID"].ToString());
                        // A row with a positive cost ID is written as type 0 under that cost. A
                        // row with cost ID 0 or below is written as type 3.
                        if (iCostID > 0)
                            icTableType = 0;
                        else
                            icTableType = 3;
                        SumPaidAmount = AppGlobal.StrToDec(drPrecAccount2["SumPaidAmount"].ToString());
                        // Zero amounts are skipped here, unlike in the level loop, where every row
                        // is written.
                        if (SumPaidAmount != 0)
                        {
                            strFieldDueAmount = "NowPrec";
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                        }
                    }
                    dtPrecAccount2.Dispose();

                    //预存款
                    iCostID = 0;
                    // Level 2 again selects the In figures for the *Stats queries.
                    iStatLevel = 2;
                    strFieldDueAmount = iStatLevel.ToString();

                    strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPayPrecPaidStats(" +
                        strFieldDueAmount + strFieldSuffix + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                    // Paid rows returned for level 2 go to InPrec if non-zero.
                    DataTable dt_InPrec2 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPayPrecPaidStats(
                    iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                    iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                    foreach (DataRow dr_InPrec2 in dt_InPrec2.Rows)
                    {
                        if (iIsGather == 0)
                        {
                            iDataCommID = AppGlobal.StrToInt(dr_InPrec2["CommID"].ToString());
                        }
                        else
                        {
                            iDataCommID = 0;
                        }
                        iCostID = AppGlobal.StrToLong(dr_InPrec2["CorpCostID"].ToString());
                        iStanID = AppGlobal.StrToLong(dr_InPrec2["CorpStanID"].ToString());
                        if (iCostID > 0)
                            icTableType = 0;
                        else
                            icTableType = 3;
                        SumPaidAmount = AppGlobal.StrToDec(dr_InPrec2["SumPaidAmount"].ToString());
                        if (SumPaidAmount != 0)
                        {
                            strFieldDueAmount = "InPrec";
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                        }
                    }
                    dt_InPrec2.Dispose();

                    // The offset statistic for level 2 is written under InOffset.
                    strFieldDueAmount = iStatLevel.ToString();
                    strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreStats(" +
                        strFieldDueAmount + strFieldSuffix + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                    DataTable dtInPrecOffset3 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreStats(
                    iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                    iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                    foreach (DataRow drInPrecOffset3 in dtInPrecOffset3.Rows)
                    {
                        if (iIsGather == 0)
                        {
                            iDataCommID = AppGlobal.StrToInt(drInPrecOffset3["CommID"].ToString());
                        }
                        else
                        {
                            iDataCommID = 0;
                        }
                        iCostID = AppGlobal.StrToLong(drInPrecOffset3["CorpCostID"].ToString());
                        iStanID = AppGlobal.StrToLong(drInPrecOffset3["CorpStanID"].ToString());
                        if (iCostID > 0)
                            icTableType = 0;
                        else
                            icTableType = 3;
                        SumPaidAmount = AppGlobal.StrToDec(drInPrecOffset3["SumPaidAmount"].ToString());
                        if (SumPaidAmount != 0)
                        {
                            strFieldDueAmount = "InOffset";
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                        }
                    }
                    dtInPrecOffset3.Dispose();

                    strFieldDueAmount = iStatLevel.ToString();
                    strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreDelStats(" +
                        strFieldDueAmount + strFieldSuffix + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                    DataTable dtInPrecOffset4 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreDelStats(
                    iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                    iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                    foreach (DataRow drInPrecOffset4 in dtInPrecOffset4.Rows)
                    {
                        if (iIsGather == 0)
                        {
                            iDataCommID = AppGlobal.StrToInt(drInPrecOffset4["CommID"].ToString());
                        }
                        else
                        {
                            iDataCommID = 0;
                        }
                        iCostID = AppGlobal.StrToLong(drInPrecOffset4["CorpCostID"].ToString());
                        iStanID = AppGlobal.StrToLong(drInPrecOffset4["CorpStanID"].ToString());
                        if (iCostID > 0)
                            icTableType = 0;
                        else
                            icTableType = 3;
                        // The deletion amount is negated before the zero test, so a deletion of 15
                        // is written as -15 under InOffset.
                        SumPaidAmount = 0 - AppGlobal.StrToDec(drInPrecOffset4["SumPaidAmount"].ToString());
                        if (SumPaidAmount != 0)
                        {
                            strFieldDueAmount = "InOffset";
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                        }
                    }
                    dtInPrecOffset4.Dispose();

                    //预存款
                    iStatLevel = 3;
                    // Level 3 selects the Aft figures for the remaining *Stats queries.
                    strFieldDueAmount = iStatLevel.ToString();

                    strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPayPrecPaidStats(" +
                        strFieldDueAmount + strFieldSuffix + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                    DataTable dt_AftPrec2 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPayPrecPaidStats(
                    iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                    iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                    foreach (DataRow dr_AftPrec2 in dt_AftPrec2.Rows)
                    {
                        if (iIsGather == 0)
                        {
                            iDataCommID = AppGlobal.StrToInt(dr_AftPrec2["CommID"].ToString());
                        }
                        else
                        {
                            iDataCommID = 0;
                        }
                        iCostID = AppGlobal.StrToLong(dr_AftPrec2["CorpCostID"].ToString());
                        iStanID = AppGlobal.StrToLong(dr_AftPrec2["CorpStanID"].ToString());
                        if (iCostID > 0)
                            icTableType = 0;
                        else
                            icTableType = 3;
                        // Level-3 paid rows go to AftPrec, still skipping zero amounts.
                        SumPaidAmount = AppGlobal.StrToDec(dr_AftPrec2["SumPaidAmount"].ToString());
                        if (SumPaidAmount != 0)
                        {
                            strFieldDueAmount = "AftPrec";
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                        }
                    }
                    dt_AftPrec2.Dispose();

                    strFieldDueAmount = iStatLevel.ToString();
                    strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreStats(" +
                        strFieldDueAmount + strFieldSuffix + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                    DataTable dtAftPrecOffset3 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreStats(
                    iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                    iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                    foreach (DataRow drAftPrecOffset3 in dtAftPrecOffset3.Rows)
                    {
                        if (iIsGather == 0)
                        {
                            iDataCommID = AppGlobal.StrToInt(drAftPrecOffset3["CommID"].ToString());
                        }
                        else
                        {
                            iDataCommID = 0;
                        }
                        iCostID = AppGlobal.StrToLong(drAftPrecOffset3["CorpCostID"].ToString());
                        iStanID = AppGlobal.StrToLong(drAftPrecOffset3["CorpStanID"].ToString());
                        if (iCostID > 0)
                            icTableType = 0;
                        else
                            icTableType = 3;
                        SumPaidAmount = AppGlobal.StrToDec(drAftPrecOffset3["SumPaidAmount"].ToString());
                        if (SumPaidAmount != 0)
                        {
                            strFieldDueAmount = "AftOffset";
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                        }
                    }
                    dtAftPrecOffset3.Dispose();

                    strFieldDueAmount = iStatLevel.ToString();
                    strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreDelStats(" +
                        strFieldDueAmount + strFieldSuffix + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                    DataTable dtAftPrecOffset4 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreDelStats(
                    iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                    iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode, iLevel);
                    foreach (DataRow drAftPrecOffset4 in dtAftPrecOffset4.Rows)
                    {
                        if (iIsGather == 0)
                        {
                            iDataCommID = AppGlobal.StrToInt(drAftPrecOffset4["CommID"].ToString());
                        }
                        else
                        {
                            iDataCommID = 0;
                        }
                        iCostID = AppGlobal.StrToLong(drAftPrecOffset4["CorpCostID"].ToString());
                        iStanID = AppGlobal.StrToLong(drAftPrecOffset4["CorpStanID"].ToString());
                        if (iCostID > 0)
                            icTableType = 0;
                        else
                            icTableType = 3;
                        // Level-3 deleted offsets are negated under AftOffset.
                        SumPaidAmount = 0 - AppGlobal.StrToDec(drAftPrecOffset4["SumPaidAmount"].ToString());
                        if (SumPaidAmount != 0)
                        {
                            strFieldDueAmount = "AftOffset";
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumPaidAmount);
                        }
                    }
                    dtAftPrecOffset4.Dispose();

                    // One progress unit covers both pay-prec passes and the *Stats block.
                    iRowNo++;
                    Percent = Convert.ToInt32((iRowNo / iBFB) * 100);

                    // Expense queries take no level parameter. The block runs once per prefix with
                    // the _ExpenseAmount suffix and table type 0.
                    iLevel = 0;
                    //发生费用
                    string[] arrFields13 = { "Fa_Ccd", "Fab_Ccd", "Fb_Ccd", "Fa_Cc", "Fab_Cc" };
                    icTableType = 0;
                    strFieldSuffix = "_ExpenseAmount";
                    foreach (string FieldPrefix13 in arrFields13)
                    {
                        strFieldDueAmount = FieldPrefix13;
                        ProcName = "MultiExpenseFilter[" + strFieldDueAmount + strFieldSuffix + "]";
                        icTableType = 0;
                        strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiExpenseFilter(" +
                            strFieldDueAmount + strFieldSuffix + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                        // Every expense row is written under its cost and standard IDs. There is
                        // no IsProperty split, no commission and no late fee.
                        DataTable dtExpense = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiExpenseFilter(
                        iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                        iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode);
                        foreach (DataRow drExpense in dtExpense.Rows)
                        {
                            if (iIsGather == 0)
                            {
                                iDataCommID = AppGlobal.StrToInt(drExpense["CommID"].ToString());
                            }
                            else
                            {
                                iDataCommID = 0;
                            }
                            iCostID = AppGlobal.StrToLong(drExpense["CorpCostID"].ToString());
                            iStanID = AppGlobal.StrToLong(drExpense["CorpStanID"].ToString());
                            SumExpenseAccount = AppGlobal.StrToDec(drExpense["SumExpenseAccount"].ToString());
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumExpenseAccount);
                        }
                        dtExpense.Dispose();

                        //冲销
                        ProcName = "MultiExpenseRedoFilter[" + strFieldDueAmount + strFieldSuffix + "]";
                        icTableType = 0;
                        strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiExpenseRedoFilter(" +
                            strFieldDueAmount + strFieldSuffix + ")";
                        BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                        // Reversed expenses come from a separate procedure with the same
                        // parameters.
                        DataTable dtExpense2 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiExpenseRedoFilter(
                        iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                        iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode);
                        foreach (DataRow drExpense2 in dtExpense2.Rows)
                        {
                            if (iIsGather == 0)
                            {
                                iDataCommID = AppGlobal.StrToInt(drExpense2["CommID"].ToString());
                            }
                            else
                            {
                                iDataCommID = 0;
                            }
                            iCostID = AppGlobal.StrToLong(drExpense2["CorpCostID"].ToString());
                            iStanID = AppGlobal.StrToLong(drExpense2["CorpStanID"].ToString());
                            // A reversed expense of 90 is written as -90 under the same prefix,
                            // suffix, cost and standard as the original expense rows.
                            SumExpenseAccount = 0 - AppGlobal.StrToDec(drExpense2["SumExpenseAccount"].ToString());
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                strFieldDueAmount, strFieldSuffix, SumExpenseAccount);
                        }
                        dtExpense2.Dispose();

                    }

                    // One progress unit for all five expense prefixes.
                    iRowNo++;
                    Percent = Convert.ToInt32((iRowNo / iBFB) * 100);

                    iLevel = 0;
                    // Type 3 is the starting value for the prepaid block; each processed row
                    // chooses 0 or 3 from its cost ID, and type 3 is set again before the debts
                    // writes.
                    icTableType = 3;
                    //预收费用
                    ProcName = "MultiPrecFilter[" + strFieldDueAmount + strFieldSuffix + "]";
                    // Both sums are cleared before the prepaid query; each is set only from rows
                    // of the matching AccountWay.
                    SumPaidAmount = 0;
                    SumRefundAmount = 0;
                    strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPrecFilter(" +
                        strFieldDueAmount + strFieldSuffix + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                    // strFieldDueAmount and strFieldSuffix still hold the last values from the
                    // expense loop (Fab_Cc and _ExpenseAmount). Those are what MultiPrecFilter
                    // receives as its prefix and what the progress text shows.
                    DataTable dtPrec = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPrecFilter(
                    iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                    iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode);
                    foreach (DataRow drPrec in dtPrec.Rows)
                    {

                        if (iIsGather == 0)
                        {
                            iDataCommID = AppGlobal.StrToInt(drPrec["CommID"].ToString());
                        }
                        else
                        {
                            iDataCommID = 0;
                        }
                        iCostID = AppGlobal.StrToLong(drPrec["CorpCostID"].ToString());
                        iStanID = AppGlobal.StrToLong(drPrec["CorpStanID"].ToString());
                        // AccountWay chooses between the receipt and refund writes, and SourceType
                        // decides whether the row is used at all.
                        iAccountWay = AppGlobal.StrToInt(drPrec["AccountWay"].ToString());
                        iSourceType = AppGlobal.StrToInt(drPrec["SourceType"].ToString());
                        // The standard ID read from the row is discarded, so every prepaid write
                        // is made with standard 0.
                        iStanID = 0;
                        // Only rows with SourceType 0 are written; rows with any other value are
                        // skipped.
                        if (iSourceType == 0)
                        {
                            if (iCostID > 0)
                                icTableType = 0;
                            else
                                icTableType = 3;
                            // PreCosts rows are written as Fb_Ccd with _PaidAmount1, matching the
                            // suffix the prepaid receipt blocks use above.
                            if (iAccountWay == (int)TypeRule.TWAccountWay.PreCosts)
                            {
                                SumPaidAmount = AppGlobal.StrToDec(drPrec["SumPrecAmount"].ToString());
                                strFieldDueAmount = "Fb_Ccd";
                                // strFieldSuffix is changed inside the row loop. After the loop it
                                // holds the suffix of the last matching row, and that value
                                // appears only in the progress labels of the following steps.
                                strFieldSuffix = "_PaidAmount";
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                    iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                    strFieldDueAmount, strFieldSuffix + "1", SumPaidAmount);
                            }
                            // PreRefund rows are written as Fb_Ccd with _RefundAmount, without the
                            // "1" that the prepaid refund blocks append.
                            if (iAccountWay == (int)TypeRule.TWAccountWay.PreRefund)
                            {
                                SumRefundAmount = AppGlobal.StrToDec(drPrec["SumPrecAmount"].ToString());
                                strFieldDueAmount = "Fb_Ccd";
                                strFieldSuffix = "_RefundAmount";
                                // The refund is made positive before writing, so -120 is written
                                // as 120.
                                SumRefundAmount = Math.Abs(SumRefundAmount);
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                                    iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                                    strFieldDueAmount, strFieldSuffix, SumRefundAmount);
                            }
                        }
                    }
                    dtPrec.Dispose();

                    iLevel = 0;
                    icTableType = 3;
                    //预存款
                    ProcName = "MultiPreCostsFilter[" + strFieldDueAmount + strFieldSuffix + "]";
                    // The prepaid-cost total is queried with an empty prefix. Only the first
                    // returned row is read.
                    strFieldDueAmount = "";
                    strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPreCostsFilter(" +
                        strFieldDueAmount + strFieldSuffix + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                    DataTable dtPrec2 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPreCostsFilter(
                    iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                    iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode);
                    // When the query returns no row, SumPreCostsAmount keeps its earlier value,
                    // which is 0 only for the first community of the run.
                    if (dtPrec2.Rows.Count > 0)
                    {
                        DataRow drPrec = dtPrec2.Rows[0];
                        SumPreCostsAmount = AppGlobal.StrToDec(drPrec["SumPrecAmount"].ToString());
                    }
                    dtPrec2.Dispose();

                    // These four values are declared inside the community loop, so each community
                    // starts them at 0, unlike SumPreCostsAmount.
                    decimal SumPrecStat2 = 0;
                    decimal SumPrecOffset2 = 0;
                    decimal SumPrecStat3 = 0;
                    decimal SumPrecOffset3 = 0;
                    ProcName = "MultiPrecStat[" + strFieldDueAmount + strFieldSuffix + "]";
                    // MultiPrecStat runs for level "2" and then "3"; each reads only the first
                    // row's SumPrecAmount.
                    strFieldDueAmount = "2";
                    strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPrecStat(" +
                        strFieldDueAmount + strFieldSuffix + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                    DataTable dtpl = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPrecStat(
                    iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                    iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode);
                    if (dtpl.Rows.Count > 0)
                    {
                        DataRow drpl = dtpl.Rows[0];
                        SumPrecStat2 = AppGlobal.StrToDec(drpl["SumPrecAmount"].ToString());
                    }
                    dtpl.Dispose();

                    ProcName = "MultiPrecStat[" + strFieldDueAmount + strFieldSuffix + "]";
                    // Level "3" fills SumPrecStat3 from the same procedure.
                    strFieldDueAmount = "3";
                    strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPrecStat(" +
                        strFieldDueAmount + strFieldSuffix + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                    DataTable dtpl2 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPrecStat(
                    iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                    iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode);
                    if (dtpl2.Rows.Count > 0)
                    {
                        DataRow drpl = dtpl2.Rows[0];
                        SumPrecStat3 = AppGlobal.StrToDec(drpl["SumPrecAmount"].ToString());
                    }
                    dtpl2.Dispose();

                    //预存款对冲
                    ProcName = "MultiPrecOffsetStat[" + strFieldDueAmount + strFieldSuffix + "]";
                    // Offsets and deleted offsets are netted per level. Level 2 offset minus level
                    // 2 deletion gives SumPrecOffset2, and the same is done for level 3.
                    strFieldDueAmount = "2";
                    strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetStat(" +
                        strFieldDueAmount + strFieldSuffix + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                    DataTable dtplpl = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetStat(
                    iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                    iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode);
                    if (dtplpl.Rows.Count > 0)
                    {
                        DataRow drplpl = dtplpl.Rows[0];
                        SumPrecOffset2 = AppGlobal.StrToDec(drplpl["SumOffsetAmount"].ToString());
                    }
                    dtplpl.Dispose();

                    ProcName = "MultiPrecOffsetDelStat[" + strFieldDueAmount + strFieldSuffix + "]";
                    strFieldDueAmount = "2";
                    strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetDelStat(" +
                        strFieldDueAmount + strFieldSuffix + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                    DataTable dtplpl2 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetDelStat(
                    iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                    iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode);
                    if (dtplpl2.Rows.Count > 0)
                    {
                        DataRow drplpl = dtplpl2.Rows[0];
                        // The deletion is subtracted from the offset read just before. For
                        // example, an offset of 80 and a deletion of 30 leave SumPrecOffset2 at
                        // 50.
                        SumPrecOffset2 -= AppGlobal.StrToDec(drplpl["SumOffsetAmount"].ToString());
                    }
                    dtplpl2.Dispose();

                    ProcName = "MultiPrecOffsetStat[" + strFieldDueAmount + strFieldSuffix + "]";
                    strFieldDueAmount = "3";
                    strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetStat(" +
                        strFieldDueAmount + strFieldSuffix + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                    DataTable dtplpl3 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetStat(
                    iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                    iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode);
                    if (dtplpl3.Rows.Count > 0)
                    {
                        DataRow drplpl = dtplpl3.Rows[0];
                        SumPrecOffset3 = AppGlobal.StrToDec(drplpl["SumOffsetAmount"].ToString());
                    }
                    dtplpl3.Dispose();

                    ProcName = "MultiPrecOffsetDelStat[" + strFieldDueAmount + strFieldSuffix + "]";
                    strFieldDueAmount = "3";
                    strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetDelStat(" +
                        strFieldDueAmount + strFieldSuffix + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                    DataTable dtplpl4 = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetDelStat(
                    iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                    iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode);
                    if (dtplpl4.Rows.Count > 0)
                    {
                        DataRow drplpl = dtplpl4.Rows[0];
                        SumPrecOffset3 -= AppGlobal.StrToDec(drplpl["SumOffsetAmount"].ToString());
                    }
                    dtplpl4.Dispose();

                    // Balance equals prepaid costs, minus the level-3 statistic, plus the net
                    // level-3 offset. For example, 1000 - 300 + 50 gives 750.
                    decimal SumPrecBalance = SumPreCostsAmount - SumPrecStat3 + SumPrecOffset3;
                    // Debts equal the balance minus the level-2 statistic plus the net level-2
                    // offset. Continuing the example, 750 - 200 + 20 gives 570.
                    decimal SumDebtsAmount = SumPreCostsAmount - SumPrecStat3 + SumPrecOffset3 - SumPrecStat2 + SumPrecOffset2;

                    iStanID = 0;
                    iCostID = 0;                    
                    strFieldDueAmount = "Fa_Ccd";
                    strFieldSuffix = "_DebtsAmount";
                    // Debts go to Fa_Ccd with _DebtsAmount as table type 3, with cost and standard
                    // 0 and the iDataCommID left by the last processed row.
                    new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                        iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                        strFieldDueAmount, strFieldSuffix, SumDebtsAmount);
                    strFieldDueAmount = "Fb_Ccd";
                    strFieldSuffix = "_DebtsAmount";
                    // The balance goes to Fb_Ccd under the same suffix and table type, so the two
                    // figures differ only by prefix.
                    new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                        iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                        strFieldDueAmount, strFieldSuffix, SumPrecBalance);

                    iRowNo++;
                    Percent = Convert.ToInt32((iRowNo / iBFB) * 100);

                    //结转剩余金额
                    ProcName = "MultiSurplusFilter[" + strFieldDueAmount + strFieldSuffix + "]";
                    // Type 5 marks the carried-over surplus; cost and standard are 0.
                    icTableType = 5;
                    iStanID = 0;
                    iCostID = 0;
                    strFieldDueAmount = "";
                    strProcText = "小区:" + iCommID.ToString() + " HSPR_FeesCorpCommissColligateStatist_MultiSurplusFilter(" +
                        strFieldDueAmount + strFieldSuffix + ")";
                    BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                    DataTable dtSurplus = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiSurplusFilter(
                    iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iBuildingID, iOwnerID, iTenementID,
                    iCarportID, iCarBerthID, iFilterStanID, strFeeClass, strChargeTypes, iListType, iFeesDateType, strFieldDueAmount, strOptUserCode, strOptCode);
                    // Only the first row is read. An empty result leaves SumSurplusAmount from the
                    // previous community.
                    if (dtSurplus.Rows.Count > 0)
                    {
                        DataRow drSurplus = dtSurplus.Rows[0];
                        SumSurplusAmount = AppGlobal.StrToDec(drSurplus["SumSurplusAmount"].ToString());
                    }
                    dtSurplus.Dispose();
                    strFieldDueAmount = "Fa_Ccd";
                    strFieldSuffix = "_DebtsAmount";
                    // The surplus is also written as Fa_Ccd with _DebtsAmount. It is kept apart
                    // from the debts figure above only by its table type, 5 rather than 3.
                    new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(
                        iDataCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, icTableType, iCostID, iStanID,
                        strFieldDueAmount, strFieldSuffix, SumSurplusAmount);

                    iRowNo++;
                    Percent = Convert.ToInt32((iRowNo / iBFB) * 100);
                }
                // Every per-community write is done by this point, and MultiUpdateStatist runs
                // once over all of them.
                dtComm.Dispose();

                //分摊统计结果
                ProcName = "MultiUpdateStatist";
                // The label reuses whatever prefix and suffix the last community left. With no
                // communities, both are still the empty strings they started as.
                strProcText = "HSPR_FeesCorpCommissColligateStatist_MultiUpdateStatist(" +
                    strFieldDueAmount + strFieldSuffix + ")";
                BaseRunProcProcess.Current.UpdateProcess(strUserCode, iRowNo, TotalRowNumber, strProcText);
                // This is the only call that receives iIsPrec. It works on the whole set for
                // strUserCode and the four date strings rather than on one community.
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCorpCommissColligateStatist_MultiUpdateStatist(strUserCode,
                    strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, iIsPrec);

                iRowNo++;
                Percent = Convert.ToInt32((iRowNo / iBFB) * 100);


                // The run entry created by Statist_Insert is removed only on this path; the catch
                // block does not call Statist_Del.
                AppGlobal.Statist_Del(strStatID);
                // IsOK and the finished state are set together as the last steps of the try block,
                // so both are set only if every earlier step returned.
                IsOK = true;
                State = BgWorkState.完成;      // set后台状态 到 2   做完 
            }
            catch (Exception ex)
            {
                // 如果抛出异常 也是认为后台结束， 但是要把错误信息返回
                AppGlobal.LogError(ex, ReqPath);
                // Only the message is kept for callers; the full exception goes to
                // AppGlobal.LogError with ReqPath.
                ErrMsg = ex.Message;

                ErrorTime = DateTime.Now;
                // Percent is cleared on failure, and the finally block clears it again.
                Percent = 0;
                State = BgWorkState.发生错误;      // set后台状态 到 3   出错
            }
            finally
            {   // 最要设置 后台线程结束时间
                // The finally block runs on both outcomes, so FinishTime is always stamped and
                // Percent always ends at 0, whichever state was set.
                FinishTime = DateTime.Now;
                Percent = 0;
            }
        }   //end dowork
    }
}
