/*
 * Builds several per-user report datasets as background jobs. A caller fills each class's public
 * fields, runs dowork, and polls State, Percent and, where present, ProcName. Each dowork follows
 * the same outline. It registers a batch record under a fresh GUID and clears the user's earlier
 * result rows. It then selects communities through a filter built from the sanitized CommID list
 * and calls VelneRo stored-procedure wrappers once per community, and in some classes also per
 * room state, month or year slice. A final summary call follows, the batch record is deleted, and
 * IsOK and State are set. Cost-item selections are written under a per-run OptCode that is passed
 * on to the later insert calls, so the report procedures can find this run's choices.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using BusinessRule;

    
   /// <summary>
/// 组合报表组件【公司应收】
/// </summary>
namespace Libraries
{
    /// <summary>
    /// 公司应收(2普通)
    /// </summary>
    public class workMultiCorpDueFeesRate
    {
        /// <summary>
        /// Turns a comma list into a string for a SQL IN clause. Only entries that parse as whole
        /// integers survive, and each is rewritten from its parsed value. Example: " 12, ab
        /// ,007,-5" gives "12,7,-5": "ab" is dropped, the spaces are trimmed and "007" is
        /// normalized. The result therefore holds only digits, signs and commas before it is
        /// spliced into the query text.
        /// </summary>
        private static string FormatCommIDs(string strCommIDs)
        {
            List<string> ids = new List<string>();
            foreach (string item in strCommIDs.Split(','))
            {
                int id;
                if (int.TryParse(item.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    ids.Add(id.ToString(CultureInfo.InvariantCulture));
                }
            }
            return string.Join(",", ids);
        }

        /// <summary>
        /// Public fields are the job's inputs and its observable outputs; a caller sets the inputs
        /// before dowork and reads the rest while or after it runs.
        /// </summary>
        public DateTime StartTime;
        public DateTime FinishTime;

        public int State = 0; //0:启动 1：进行中 2：完成 3:出错
        /// <summary>
        /// Recomputed as iProc / dRowCount * 100 at each step and set back to 0 in the finally
        /// block, so after dowork returns Percent is 0 on success and on error alike; State tells
        /// the two apart.
        /// </summary>
        public int Percent = 0; //进度 0 - 100
        public DateTime ErrorTime;
        public bool Result = false;
        public bool IsOK = false;
        /// <summary>
        /// Every VelneRo instance in this class is built from this connection string, including the
        /// one InsCostID creates.
        /// </summary>
        public string SQLConnStr;
        public string strUserCode;
        public int iCorpID;

        /// <summary>
        /// Raw comma list of community IDs; an empty string means no community filter. InsCostID
        /// parses this raw text itself, while the query filter uses the FormatCommIDs form.
        /// </summary>
        public string strCommIDs;
        public string strCorpCostIDs;
        public string strCostNames;
        public string strFeeDueDate1;
        public string strFeeDueDate2;
        public string strChargeDate1;
        public string strChargeDate2;

        //附加数据
        public string strCommNames;
        public string strRegionSNums;
        public string strCostName;

        public int DataCount;
        public string ErrMsg;
        public string ReqPath;


        /// <summary>
        /// Rebuilds the user's cost-item selection under strOptCode. When communities are given, it
        /// inserts one row for each nonzero community and nonzero cost ID. Example: "3,5" with
        /// "10,20" inserts (3,10), (3,20), (5,10) and (5,20). With no communities it inserts one
        /// row per cost ID with community 0. An empty cost list inserts nothing.
        /// </summary>
        private void InsCostID(string strCommIDs, string strCorpCostIDs, string strOptUserCode, string strOptCode, string SQLConnStr)
        {
            int iCommID = 0;
            long lCostID = 0;

            //删除选择的ID

            VelneRo TWBll = new VelneRo(SQLConnStr);
            // Clears the selection rows for this user first, so rows from an earlier run under
            // another OptCode do not mix with this run's.
            TWBll.HSPR_CostItemOpt_DeleteMain(strOptUserCode);

            if (strCommIDs != "")
            {
                string[] arrCommIDs = strCommIDs.Split(',');
                foreach (string CommID in arrCommIDs)
                {
                    // Entries that StrToInt turns into 0 are skipped, as are cost IDs that
                    // StrToLong turns into 0 below.
                    iCommID = AppGlobal.StrToInt(CommID);

                    if (iCommID != 0)
                    {
                        if (strCorpCostIDs != "")
                        {
                            string[] arrCostIDs = strCorpCostIDs.Split(',');
                            foreach (string CostItemID in arrCostIDs)
                            {
                                lCostID = AppGlobal.StrToLong(CostItemID);
                                if (lCostID != 0)
                                {
                                    TWBll.HSPR_CostItemOpt_CorpInsert(iCommID, lCostID, strOptUserCode, strOptCode);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // With no community list, 0 is passed as the community argument for each cost
                // item.
                iCommID = 0;
                if (strCorpCostIDs != "")
                {
                    string[] arrCostIDs = strCorpCostIDs.Split(',');
                    foreach (string CostItemID in arrCostIDs)
                    {
                        lCostID = AppGlobal.StrToLong(CostItemID);
                        if (lCostID != 0)
                        {
                            TWBll.HSPR_CostItemOpt_CorpInsert(iCommID, lCostID, strOptUserCode, strOptCode);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// 组合报表组件【公司应收】
        /// </summary>
        public void dowork()
        {
            try
            {
                //统计开始
                //在插入一笔统计批号的记录， 程序结束后删除该记录
                string StatisCode = Guid.NewGuid().ToString();
                // The batch record is keyed by StatisCode and is removed by Statist_Del on the
                // success path at the end of the try block.
                AppGlobal.Statist_Insert(StatisCode, iCorpID, 0, strUserCode, "公司应收");

                int iProc = 0;

                // A new OptCode is made per run and passed both to InsCostID and to every
                // InsUpdate call, which links those inserts to this run's cost selection.
                string OptCode = Guid.NewGuid().ToString();
                string OptUserCode = strUserCode;


                int RoomState = 0;

                VelneRo TWBll = new VelneRo(SQLConnStr);

                // Result rows for this user are deleted before anything is recomputed, and the
                // selection is rebuilt next; both must be in place before the per-community loop
                // starts.
                TWBll.HSPR_FeesCorpDueFeesRate_DeleteMain(strUserCode);
                TWBll.HSPR_CostItemOpt_DeleteMain(OptUserCode);
                InsCostID(strCommIDs, strCorpCostIDs, OptUserCode, OptCode, SQLConnStr);

                // Base filter text for the community query; it is passed as SQLEx to
                // HSPR_Community_Base_Filter.
                string strEx = " and IsDelete = 0 ";

                if (strCommIDs != "")
                {
                    strEx = strEx + " and CommID in (" + FormatCommIDs(strCommIDs) + ") ";
                }

                DBComTables.Sys.TbHSPRCommunity Community = new DBComTables.Sys.TbHSPRCommunity();
                Community.SQLEx = strEx;

                // One row per community that matches the filter; the loop below reads its CommID
                // column.
                DataTable dtComm = TWBll.HSPR_Community_Base_Filter(ref Community);

                DBComTables.House.TbHSPRRoomState RoomState1 = new DBComTables.House.TbHSPRRoomState();
                RoomState1.SQLEx = " and IsDelete = 0 ";

                DataTable dtRoomState = TWBll.HSPR_RoomState_Filter(ref RoomState1);

                // The progress denominator counts one step per community, one more per room state
                // for each community, and one final step. Example: 2 communities and 3 room states
                // give 2*(3+1)+1 = 9. After the first community's base step Percent is
                // Convert.ToInt32(1/9*100) = 11, and the last step reaches 9/9 = 100. With no
                // communities it is 1, so the divisor is never zero here.
                int iRowCount = (dtComm.Rows.Count) * (dtRoomState.Rows.Count + 1) + 1;
                decimal dRowCount = Convert.ToDecimal(iRowCount);

                int iCommID = 0;

                foreach (DataRow drComm in dtComm.Rows)
                {
                    int CommID = AppGlobal.StrToInt(drComm["CommID"].ToString());

                    iProc++;
                    Percent = Convert.ToInt32(iProc / dRowCount * 100);


                    // The first call for each community passes room state 0 and sequence 0, before
                    // the per-room-state calls below.
                    iCommID = 0;
                    RoomState = 0;
                    TWBll.HSPR_FeesCorpDueFeesRate_InsUpdate(CommID, RoomState, iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, strUserCode, OptCode, strRegionSNums);
                    
                    

                    //循环房态
                    foreach (DataRow drRoomState in dtRoomState.Rows)
                    {
                        // Each room-state row from dtRoomState gets its own call, and iCommID
                        // counts 1, 2, 3… in table order within this community. It is reset to 0
                        // at the top of the next community.
                        RoomState = AppGlobal.StrToInt(drRoomState["RoomState"].ToString());
                        iCommID++;
                        iProc++;
                        Percent = Convert.ToInt32(iProc / dRowCount * 100);
                        TWBll.HSPR_FeesCorpDueFeesRate_InsUpdate(CommID, RoomState, iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, strUserCode, OptCode, strRegionSNums);
                    }

                }
                dtComm.Dispose();

                iProc++;
                Percent = Convert.ToInt32(iProc / dRowCount * 100);
                // The summary update runs once, after every community and room-state row has been
                // inserted for strUserCode.
                TWBll.HSPR_FeesCorpDueFeesRate_UpdateStat(strUserCode);

                AppGlobal.Statist_Del(StatisCode);


                // IsOK and the completed State are set only when every call above returned without
                // throwing.
                IsOK = true;
                State = BgWorkState.完成;

            }
            catch (Exception e)
            {
                // Any exception from the steps above ends the run here. It is logged with ReqPath,
                // its message is kept in ErrMsg and State is set to the error value; the rest of
                // the loop is not run.
                AppGlobal.LogError(e, ReqPath);
                ErrMsg = e.Message;
                ErrorTime = DateTime.Now;
                Percent = 0;
                State = BgWorkState.发生错误;
            }
            finally
            {

                // Runs on both paths, so FinishTime marks the end of every run and Percent always
                // ends at 0.
                FinishTime = DateTime.Now;
                Percent = 0;
            }

        }

    }



    /// <summary>
    /// 公司应收统计(2普通)
    /// </summary>
    [Serializable]
    public class workMultiCorpDueStatist
    {
        /// <summary>
        /// Same filtering as the other FormatCommIDs copies: only integer-parsable entries are
        /// kept, re-serialized with invariant culture and joined by commas.
        /// </summary>
        private static string FormatCommIDs(string strCommIDs)
        {
            List<string> ids = new List<string>();
            foreach (string item in strCommIDs.Split(','))
            {
                int id;
                if (int.TryParse(item.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    ids.Add(id.ToString(CultureInfo.InvariantCulture));
                }
            }
            return string.Join(",", ids);
        }



        public DateTime StartTime;
        public DateTime FinishTime;

        /// <summary>
        /// Set to BgWorkState.完成 on success or BgWorkState.发生错误 on any exception in dowork.
        /// </summary>
        public int State = 0; //0:启动 1：进行中 2：完成 3:出错
        public int Percent = 0; //进度 0 - 100
        public DateTime ErrorTime;
        public bool Result = false;
        public bool IsOK = false;
        public string SQLConnStr;
        public string strUserCode;
        public int iCorpID;

        public string strCommIDs;
        public string strCorpCostIDs;
        public string strCostNames;
        /// <summary>
        /// Charge date range passed unchanged to each HSPR_FeesCorpDueStatist_InsUpdate call.
        /// </summary>
        public string strChargeDate1;
        public string strChargeDate2;

        //附加数据
        public string strCommNames;
        public string strCostName;

        public int DataCount;
        public string ErrMsg;
        public string ReqPath;


        /// <summary>
        /// Identical to the InsCostID of the other classes: it clears this user's selection, then
        /// inserts community × cost pairs, or cost IDs with community 0 when no communities are
        /// listed.
        /// </summary>
        private void InsCostID(string strCommIDs, string strCorpCostIDs, string strOptUserCode, string strOptCode, string SQLConnStr)
        {
            int iCommID = 0;
            long lCostID = 0;

            //删除选择的ID

            VelneRo TWBll = new VelneRo(SQLConnStr);
            TWBll.HSPR_CostItemOpt_DeleteMain(strOptUserCode);

            if (strCommIDs != "")
            {
                string[] arrCommIDs = strCommIDs.Split(',');
                foreach (string CommID in arrCommIDs)
                {
                    iCommID = AppGlobal.StrToInt(CommID);

                    if (iCommID != 0)
                    {
                        if (strCorpCostIDs != "")
                        {
                            string[] arrCostIDs = strCorpCostIDs.Split(',');
                            foreach (string CostItemID in arrCostIDs)
                            {
                                lCostID = AppGlobal.StrToLong(CostItemID);
                                if (lCostID != 0)
                                {
                                    TWBll.HSPR_CostItemOpt_CorpInsert(iCommID, lCostID, strOptUserCode, strOptCode);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                iCommID = 0;
                if (strCorpCostIDs != "")
                {
                    string[] arrCostIDs = strCorpCostIDs.Split(',');
                    foreach (string CostItemID in arrCostIDs)
                    {
                        lCostID = AppGlobal.StrToLong(CostItemID);
                        if (lCostID != 0)
                        {
                            TWBll.HSPR_CostItemOpt_CorpInsert(iCommID, lCostID, strOptUserCode, strOptCode);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// 组合报表组件(2普通)
        /// </summary>
        public void dowork()
        {
            try
            {
                //统计开始
                //在插入一笔统计批号的记录， 程序结束后删除该记录
                string StatisCode = Guid.NewGuid().ToString();
                AppGlobal.Statist_Insert(StatisCode, iCorpID, 0, strUserCode, "公司应收");


                // OptCode links this run's cost selection to the per-community InsUpdate calls.
                string OptCode = Guid.NewGuid().ToString();
                string OptUserCode = strUserCode;


               


                VelneRo TWBll = new VelneRo(SQLConnStr);


                // Clears this user's earlier statist rows before the selection is rebuilt and the
                // communities are processed.
                TWBll.HSPR_FeesCorpDueStatist_DeleteMain(strUserCode);
                TWBll.HSPR_CostItemOpt_DeleteMain(OptUserCode);

                InsCostID(strCommIDs, strCorpCostIDs, OptUserCode, OptCode, SQLConnStr);


                int iRowCount = 0;
                decimal dRowCount = 0;

                string strEx = " and IsDelete = 0 ";

                if (strCommIDs != "")
                {
                    strEx = strEx + " and CommID in (" + FormatCommIDs(strCommIDs) + ") ";
                }

                DBComTables.Sys.TbHSPRCommunity Community = new DBComTables.Sys.TbHSPRCommunity();
                Community.SQLEx = strEx;

                DataTable dtComm = TWBll.HSPR_Community_Base_Filter(ref Community);
                 // Counts one step per community plus one for the final summary.
                 iRowCount = dtComm.Rows.Count + 1;
                 dRowCount = Convert.ToDecimal(iRowCount);


                foreach (DataRow drComm in dtComm.Rows)
                {
                    int CommID = AppGlobal.StrToInt(drComm["CommID"].ToString());
                    // One call per community with the charge date range and this run's OptCode;
                    // unlike the fees-rate classes, no room-state loop runs here.
                    TWBll.HSPR_FeesCorpDueStatist_InsUpdate(CommID,  strChargeDate1, strChargeDate2, strUserCode, OptCode);

                }
                dtComm.Dispose();
                // The summary over all of this user's inserted rows runs once, after the community
                // loop.
                TWBll.HSPR_FeesCorpDueStatist_UpdateStat(strUserCode);
                AppGlobal.Statist_Del(StatisCode);
                IsOK = true;
                State = BgWorkState.完成;

            }
            catch
            {

                // This catch keeps no exception details: ErrMsg and ErrorTime are left as they
                // were and nothing is logged, so State is the only failure signal.
                State = BgWorkState.发生错误;
            }
            finally
            {

                // FinishTime and a reset Percent are written on both outcomes.
                FinishTime = DateTime.Now;
                Percent = 0;
            }

        }

    }


    /// <summary>
    /// 非繁忙期的能源分析(2+高级)
    /// </summary>
    public class workMultiCorpEnergyInfo
    {
        /// <summary>
        /// Same integer-only filter as the other classes; entries that do not parse are dropped
        /// before the list is placed in the IN clause.
        /// </summary>
        private static string FormatCommIDs(string strCommIDs)
        {
            List<string> ids = new List<string>();
            foreach (string item in strCommIDs.Split(','))
            {
                int id;
                if (int.TryParse(item.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    ids.Add(id.ToString(CultureInfo.InvariantCulture));
                }
            }
            return string.Join(",", ids);
        }

        public DateTime StartTime;
        public DateTime FinishTime;

        public int State = 0; //0:启动 1：进行中 2：完成 3:出错
        public int Percent = 0; //进度 0 - 100
        public DateTime ErrorTime;
        public bool Result = false;
        public bool IsOK = false;
        public string SQLConnStr;
        public string strUserCode;
        public int iCorpID;

        public string strCommIDs;
        public string strCommNames;
        /// <summary>
        /// Passed unchanged to every HSPR_CorpEnergyInfo_UpdateComm call, together with iStatRange
        /// and MeterTabClass.
        /// </summary>
        public int iMeterType;
        public int iStatRange;
        /// <summary>
        /// Both date fields are overwritten by dowork with normalized month bounds, so reading them
        /// after a run shows the range that was actually used.
        /// </summary>
        public string strStartDate;
        public string strEndDate;

        public int DataCount;
        /// <summary>
        /// CommName and ProcName are updated while the job runs so a poller can show the current
        /// step; ProcName ends as "更新合计".
        /// </summary>
        public string CommName;
        public string ProcName;
        public string ErrMsg;
        public string ReqPath;
        public string MeterTabClass;



        /// <summary>
        /// 组合报表组件【非繁忙期的能源分析】
        /// </summary>
        public void dowork()
        {
            try
            {
                //统计开始
                //在插入一笔统计批号的记录， 程序结束后删除该记录
                string StatisCode = Guid.NewGuid().ToString();
                // The batch label here is "能源分析"; the record is deleted after the final summary on
                // success.
                AppGlobal.Statist_Insert(StatisCode, iCorpID, 0, strUserCode, "能源分析");

                int iProc = 0;

                string OptCode = Guid.NewGuid().ToString();
                string OptUserCode = strUserCode;

              

                int iYear = 0;
                int iLYear = 0;
                int iStartMonth = 0;

                //分析参数处理
                iYear = AppGlobal.StrToDate(strEndDate).Year;
                // i is the end month and the last month the loop visits. The year comes from the
                // end date only, and iLYear is one year earlier for the comparison pass.
                int i = AppGlobal.StrToDate(strEndDate).Month;
                iLYear = AppGlobal.StrToDate(strEndDate).AddYears(-1).Year;
                iStartMonth = AppGlobal.StrToDate(strStartDate).Month;
                int EYear = AppGlobal.StrToDate(strEndDate).Year;
                int SYear = AppGlobal.StrToDate(strStartDate).Year;
                // When the range crosses a year boundary the start month resets to 1, so the loop
                // covers January through the end month of the end year. Example: 2022-11-15 to
                // 2023-03-10 gives months 1 to 3 of 2023, each paired with the same month of 2022.
                if (EYear != SYear)
                {
                    iStartMonth = 1;                    
                }
                // The start becomes day 1 of iStartMonth in the end year. The end is built by
                // passing day 31 of month i to CheckDate, and each month bound in the loop is
                // built the same way.
                strStartDate = AppGlobal.CheckDate(iYear, iStartMonth, 1).ToString("yyyy-MM-dd");
                strEndDate = AppGlobal.CheckDate(iYear, i, 31).ToString("yyyy-MM-dd");
                VelneRo TWBll = new VelneRo(SQLConnStr);
                // This user's earlier energy rows are deleted before any month is recomputed.
                TWBll.HSPR_CorpEnergyInfo_DeleteMain(OptUserCode);

                string strEx = " and IsDelete = 0 ";
                if (strCommIDs != "")
                {
                    strEx = strEx + " and CommID in (" + FormatCommIDs(strCommIDs) + ") ";
                }
                DBComTables.Sys.TbHSPRCommunity Community = new DBComTables.Sys.TbHSPRCommunity();
                Community.SQLEx = strEx;
                DataTable dtComm = TWBll.HSPR_Community_Base_Filter(ref Community);


                // The progress denominator counts two steps per month per community, for months 1
                // through i (current year and previous year), plus one final step. Example: 3
                // communities and end month 4 give 3*4*2+1 = 25.
                int iRowCount = dtComm.Rows.Count * i * 2 + 1;
                decimal dRowCount = Convert.ToDecimal(iRowCount);


                foreach (DataRow drComm in dtComm.Rows)
                {
                    int CommID = AppGlobal.StrToInt(drComm["CommID"].ToString());
                    CommName = drComm["CommName"].ToString();

                    // Each month from iStartMonth to i runs twice: once for iYear and once for
                    // iLYear, with the same meter type, range and table class.
                    for (int j = iStartMonth; j <= i; j++)
                    {

                        ProcName = "统计" + CommName + ":" + iYear.ToString() + "年" + j.ToString() + "月";


                        // Month bounds for the current year: day 1 and, through CheckDate, day 31
                        // of month j, formatted as yyyy-MM-dd for the procedure.
                        DateTime StartDate = AppGlobal.CheckDate(iYear, j, 1);
                        DateTime EndDate = AppGlobal.CheckDate(iYear, j, 31);
                        TWBll.HSPR_CorpEnergyInfo_UpdateComm(strUserCode, CommID, iMeterType, iStatRange, StartDate.ToString("yyyy-MM-dd"), EndDate.ToString("yyyy-MM-dd"), MeterTabClass);


                        iProc++;
                        Percent = Convert.ToInt32(iProc / dRowCount * 100);

                        //上一年
                        ProcName = "统计" + CommName + ":" + iLYear.ToString() + "年" + j.ToString() + "月";

                        // Same month in the previous year, so each community gets a matching
                        // year-ago figure for every month processed.
                        StartDate = AppGlobal.CheckDate(iLYear, j, 1);
                        EndDate = AppGlobal.CheckDate(iLYear, j, 31);

                        TWBll.HSPR_CorpEnergyInfo_UpdateComm(strUserCode, CommID, iMeterType, iStatRange, StartDate.ToString("yyyy-MM-dd"), EndDate.ToString("yyyy-MM-dd"), MeterTabClass);
                        iProc++;
                        Percent = Convert.ToInt32(iProc / dRowCount * 100);
                    }

                }
                dtComm.Dispose();
                ProcName = "更新合计";
                // The totals are updated once, after all communities and months have been written
                // for this user.
                TWBll.HSPR_CorpEnergyInfo_UpdateStatist(strUserCode);
                iProc++;
                Percent = Convert.ToInt32(iProc / dRowCount * 100);
                AppGlobal.Statist_Del(StatisCode);
                IsOK = true;
                State = BgWorkState.完成;

            }
            catch (Exception e)
            {
                AppGlobal.LogError(e, ReqPath);
                ErrMsg = e.Message;
                ErrorTime = DateTime.Now;
                Percent = 0;
                State = BgWorkState.发生错误;
            }
            finally
            {
                // Runs on every outcome; Percent goes back to 0 even after a successful 100.
                FinishTime = DateTime.Now;
                Percent = 0;
            }

        }

    }



    /// <summary>
    /// 公司账龄分析(2)
    /// </summary>
    public class workMultiCorpFeesDebtStatist
    {
        /// <summary>
        /// Same integer-only parsing as in the other classes, so only numeric community IDs reach
        /// the IN clause.
        /// </summary>
        private static string FormatCommIDs(string strCommIDs)
        {
            List<string> ids = new List<string>();
            foreach (string item in strCommIDs.Split(','))
            {
                int id;
                if (int.TryParse(item.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    ids.Add(id.ToString(CultureInfo.InvariantCulture));
                }
            }
            return string.Join(",", ids);
        }



       

        public DateTime StartTime;
        public DateTime FinishTime;

        public int State = 0; //0:启动 1：进行中 2：完成 3:出错
        public int Percent = 0; //进度 0 - 100
        public DateTime ErrorTime;
        public bool Result = false;
        public bool IsOK = false;
        public string SQLConnStr;
        public string strUserCode;
        public int iCorpID;

        public string strCommIDs;
        public string strCorpCostIDs;
        public string strCostNames;
        /// <summary>
        /// FeeDueDate1 and FeeDueDate2 bound the year slices built in dowork. CutEndDate and
        /// FeesDateType are passed unchanged to every slice.
        /// </summary>
        public string FeeDueDate1;
        public string FeeDueDate2;
        public string CutEndDate;
        public int FeesDateType;
        //附加数据
        public string strCommNames;
        public string strCostName;

        public int DataCount;
        public string ErrMsg;
        public string ReqPath;



        /// <summary>
        /// Same cost-item selection rebuild as the other classes. This class's dowork does not
        /// clear the selection itself, so the delete inside this method is the only one it gets.
        /// </summary>
        private void InsCostID(string strCommIDs, string strCorpCostIDs, string strOptUserCode, string strOptCode, string SQLConnStr)
        {
            int iCommID = 0;
            long lCostID = 0;

            //删除选择的ID

            VelneRo TWBll = new VelneRo(SQLConnStr);
            TWBll.HSPR_CostItemOpt_DeleteMain(strOptUserCode);

            if (strCommIDs != "")
            {
                string[] arrCommIDs = strCommIDs.Split(',');
                foreach (string CommID in arrCommIDs)
                {
                    iCommID = AppGlobal.StrToInt(CommID);

                    if (iCommID != 0)
                    {
                        if (strCorpCostIDs != "")
                        {
                            string[] arrCostIDs = strCorpCostIDs.Split(',');
                            foreach (string CostItemID in arrCostIDs)
                            {
                                lCostID = AppGlobal.StrToLong(CostItemID);
                                if (lCostID != 0)
                                {
                                    TWBll.HSPR_CostItemOpt_CorpInsert(iCommID, lCostID, strOptUserCode, strOptCode);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                iCommID = 0;
                if (strCorpCostIDs != "")
                {
                    string[] arrCostIDs = strCorpCostIDs.Split(',');
                    foreach (string CostItemID in arrCostIDs)
                    {
                        lCostID = AppGlobal.StrToLong(CostItemID);
                        if (lCostID != 0)
                        {
                            TWBll.HSPR_CostItemOpt_CorpInsert(iCommID, lCostID, strOptUserCode, strOptCode);
                        }
                    }
                }
            }

        }




        /// <summary>
        /// 按时间段统计
        /// </summary>
        private void FeesDebtsStaticProcess(string BD, string ED, string CutEndDate, int iFeesDateType, int CommID, string strUserCode, ref int k, int DataCount, string SQLConnStr)
        {
            // The slice starts at 0:00:00 of BD and ends at 23:59:59 of ED, so the whole last day
            // is included. CutEndDate also gets 23:59:59.
            string StaEDate = AppGlobal.StrDateToDate(BD) + " 0:00:00";
            string CurEDate = AppGlobal.StrDateToDate(ED) + " 23:59:59";
            string strCutEndDate = AppGlobal.StrDateToDate(CutEndDate) + " 23:59:59";

            VelneRo TWBll = new VelneRo(SQLConnStr);


            // Initializes this slice's rows for the community and user, stamped with the current
            // time. Every later call in this method updates those rows, so this call must come
            // first.
            TWBll.HSPR_New_FeesDebtsCutSearch_InsInitFees(CommID, strUserCode, StaEDate, CurEDate, strCutEndDate, iFeesDateType, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            //1.1 实际收取
            TWBll.HSPR_New_FeesDebtsCutSearch_PaidUpdate(CommID, strUserCode, StaEDate, CurEDate, strCutEndDate, iFeesDateType);

            //1.2 预收转冲减
            TWBll.HSPR_New_FeesDebtsCutSearch_AdvancePaidUpdate(CommID, strUserCode, StaEDate, CurEDate, strCutEndDate, iFeesDateType);

            //1.3 预收
            TWBll.HSPR_New_FeesDebtsCutSearch_PrecPaidUpdate(CommID, strUserCode, StaEDate, CurEDate, strCutEndDate, iFeesDateType);



            // The four offset updates run twice, with cKind 0 and then cKind 1, after the paid,
            // advance-paid and prepaid updates and before the statist and amount updates.
            for (int cKind = 0; cKind <= 1; cKind++)
            {

                //1.4 预收冲减
                TWBll.HSPR_New_FeesDebtsCutSearch_OffsetPreUpdate(CommID, strUserCode, StaEDate, CurEDate, strCutEndDate, iFeesDateType, cKind);

                //1.5 预收取消冲减
                TWBll.HSPR_New_FeesDebtsCutSearch_OffsetPreDelUpdate(CommID, strUserCode, StaEDate, CurEDate, strCutEndDate, iFeesDateType, cKind);

                //1.6 减免冲减
                TWBll.HSPR_New_FeesDebtsCutSearch_OffsetWaivUpdate(CommID, strUserCode, StaEDate, CurEDate, strCutEndDate, iFeesDateType, cKind);

                //1.7 减免取消冲减
                TWBll.HSPR_New_FeesDebtsCutSearch_OffsetWaivDelUpdate(CommID, strUserCode, StaEDate, CurEDate, strCutEndDate, iFeesDateType, cKind);
            }


            //1. 统计当前欠费金额
            TWBll.HSPR_New_FeesDebtsCutSearch_UpdateStatist(CommID, strUserCode, StaEDate, CurEDate, strCutEndDate);


            //1.当前欠费金额
            TWBll.HSPR_New_FeesDebtsCutSearch_PrecAmount1Update(CommID, strUserCode, StaEDate, CurEDate, strCutEndDate, iFeesDateType);

            // The five PrecAmount updates run last, in order 1 to 5, after the statist update for
            // this slice.
            TWBll.HSPR_New_FeesDebtsCutSearch_PrecAmount2Update(CommID, strUserCode, StaEDate, CurEDate, strCutEndDate, iFeesDateType);
            TWBll.HSPR_New_FeesDebtsCutSearch_PrecAmount3Update(CommID, strUserCode, StaEDate, CurEDate, strCutEndDate, iFeesDateType);
            TWBll.HSPR_New_FeesDebtsCutSearch_PrecAmount4Update(CommID, strUserCode, StaEDate, CurEDate, strCutEndDate, iFeesDateType);
            TWBll.HSPR_New_FeesDebtsCutSearch_PrecAmount5Update(CommID, strUserCode, StaEDate, CurEDate, strCutEndDate, iFeesDateType);
            // k is passed by ref; dowork passes its iProc, so each slice also advances dowork's
            // step counter.
            k = k + 1;
        }

        /// <summary>
        /// 统计年度
        /// </summary>
        private void FeesDebtsStaticToYear(int CommID, string strUserCode, string SQLConnStr)
        {
            // Rebuilds this community's per-year summary for the user. It deletes and
            // re-initializes the Seven rows, then applies one FeesUpdateOne per row of the year
            // filter, then runs the statist and End calls.
            VelneRo TWBll = new VelneRo(SQLConnStr);


            TWBll.HSPR_New_FeesDebtsCutSearchSeven_DeleteMain(CommID, strUserCode);
            TWBll.HSPR_New_FeesDebtsCutSearchSeven_InsInitFees(CommID, strUserCode);


            // Each row supplies a key (cost, customer, room, park, carpark), a year number and an
            // amount; each row becomes one FeesUpdateOne call.
            DataTable dtYear = TWBll.HSPR_New_FeesDebtsCutSearchSeven_Year_Filter(CommID, strUserCode);
            foreach (DataRow drCurFees in dtYear.Rows)
            {

                long CostID = AppGlobal.StrToLong(drCurFees["CostID"].ToString());
                long CustID = AppGlobal.StrToLong(drCurFees["CustID"].ToString());
                long RoomID = AppGlobal.StrToLong(drCurFees["RoomID"].ToString());
                long ParkID = AppGlobal.StrToLong(drCurFees["ParkID"].ToString());
                long CarparkID = AppGlobal.StrToLong(drCurFees["CarparkID"].ToString());
                int YearSNum = AppGlobal.StrToInt(drCurFees["YearSNum"].ToString());
                decimal Amount = AppGlobal.StrToDec(drCurFees["Amount"].ToString());
                TWBll.HSPR_New_FeesDebtsCutSearchSeven_FeesUpdateOne(CommID, strUserCode, CostID, CustID, RoomID, ParkID, CarparkID, YearSNum, Amount);
            }
            dtYear.Dispose();
            // The statist update runs after every year row has been applied for this community.
            TWBll.HSPR_New_FeesDebtsCutSearchSeven_UpdateStatist(CommID, strUserCode);


            // The End call takes only the user code, with no community.
            TWBll.HSPR_New_FeesDebtsCutSearchSeven_End(strUserCode);
        }

        /// <summary>
        /// 组合报表组件【公司账龄分析(2)】
        /// </summary>
        public void dowork()
        {
            try
            {
                //统计开始
                //在插入一笔统计批号的记录， 程序结束后删除该记录
                string StatisCode = Guid.NewGuid().ToString();
                // The batch record is labelled "账龄统计" and is deleted only after the final
                // UpdateStat succeeds.
                AppGlobal.Statist_Insert(StatisCode, iCorpID, 0, strUserCode, "账龄统计");

                int iProc = 0;

                string OptCode = Guid.NewGuid().ToString();
                string OptUserCode = strUserCode;



                VelneRo TWBll = new VelneRo(SQLConnStr);


                // This user's earlier Seven result rows are deleted once before any community is
                // processed; the per-community calls then add to a clean set.
                TWBll.HSPR_FeesDebtsCutSearchSeven_DeleteMain(strUserCode);


                // The selection is written under OptCode here, but OptCode is not passed to the
                // slice or year calls below.
                InsCostID(strCommIDs, strCorpCostIDs, OptUserCode, OptCode, SQLConnStr);


                int iRowCount = 0;
                decimal dRowCount = 0;

                string strEx = " and IsDelete = 0 ";

                if (strCommIDs != "")
                {
                    strEx = strEx + " and CommID in (" + FormatCommIDs(strCommIDs) + ") ";
                }

                DBComTables.Sys.TbHSPRCommunity Community = new DBComTables.Sys.TbHSPRCommunity();
                Community.SQLEx = strEx;

                DataTable dtComm = TWBll.HSPR_Community_Base_Filter(ref Community);
                // One progress step per community plus one final step.
                iRowCount = dtComm.Rows.Count + 1;
                dRowCount = Convert.ToDecimal(iRowCount);


                DateTime dtStaDate = AppGlobal.StrToDate(FeeDueDate1);
                DateTime dtEndDate = AppGlobal.StrToDate(FeeDueDate2);

                foreach (DataRow drComm in dtComm.Rows)
                {
                    // Each community starts with a Run call for the user and ends with the End
                    // call at the bottom of this loop, so each community's slice processing sits
                    // between the two.
                    TWBll.HSPR_New_FeesDebtsCutSearch_Run(strUserCode);
                    int CommID = AppGlobal.StrToInt(drComm["CommID"].ToString());
                    iProc++;
                    Percent = Convert.ToInt32(iProc / dRowCount * 100);


                    // Splits the fee-due range into year slices. The first slice starts at
                    // FeeDueDate1, each later one on 1 January, and each ends on 31 December or at
                    // FeeDueDate2. Example: 2021-03-15 to 2023-06-30 gives 2021-03-15..2021-12-31,
                    // 2022-01-01..2022-12-31 and 2023-01-01..2023-06-30. The strict < means equal
                    // start and end dates produce no slice.
                    DateTime dtStaFees = dtStaDate;
                    while (dtStaFees < dtEndDate)
                    {
                        int iYear = dtStaFees.Year;
                        DateTime stmp = AppGlobal.CheckDate(iYear, 1, 1);
                        DateTime etmp = AppGlobal.CheckDate(iYear, 12, 31);

                        // A start date later than 1 January keeps its own date, so the first slice
                        // begins exactly at FeeDueDate1.
                        if (dtStaFees > stmp) stmp = dtStaFees;
                        // When less than a year remains from the slice start, the slice runs
                        // straight to the end date. Example: 2021-06-01 to 2022-03-01 becomes a
                        // single slice.
                        if (dtStaFees.AddYears(1) > dtEndDate) etmp = dtEndDate;


                        dtStaFees = stmp;
                        string strStaEDate = stmp.ToString("yyyy-MM-dd");
                        string strEndEDate = etmp.ToString("yyyy-MM-dd");

                        FeesDebtsStaticProcess(strStaEDate, strEndEDate, CutEndDate, FeesDateType, CommID, strUserCode, ref iProc, iRowCount, SQLConnStr);

                        // The next slice begins the day after this one ends, so slices neither
                        // overlap nor leave gaps.
                        dtStaFees = etmp.AddDays(1);
                    }

                    // The year summary and the Seven insert run after all of this community's
                    // slices have been processed.
                    FeesDebtsStaticToYear(CommID, strUserCode, SQLConnStr);
                    TWBll.HSPR_FeesDebtsCutSearchSeven_InsUpdate(CommID, strUserCode);


                    TWBll.HSPR_New_FeesDebtsCutSearch_End(strUserCode);

                }

                dtComm.Dispose();

                iProc++;
                Percent = Convert.ToInt32(iProc / dRowCount * 100);
                // The final summary runs once over everything inserted for this user.
                TWBll.HSPR_FeesDebtsCutSearchSeven_UpdateStat(strUserCode);

                AppGlobal.Statist_Del(StatisCode);


                IsOK = true;
                State = BgWorkState.完成;

            }
            catch (Exception e)
            {
                // Any exception ends the run here: it is logged, the message and time are kept,
                // and State is set to the error value.
                AppGlobal.LogError(e, ReqPath);
                ErrMsg = e.Message;
                ErrorTime = DateTime.Now;
                Percent = 0;
                State = BgWorkState.发生错误;
            }
            finally
            {

                // Runs on both paths; FinishTime is stamped and Percent is reset.
                FinishTime = DateTime.Now;
                Percent = 0;
            }

        }

    }


    /// <summary>
    /// 组合报表组件【公司应收】
    /// </summary>
    public class workMultiDueFeesRate
    {
        /// <summary>
        /// Integer-only CommID filter, identical to the copies above.
        /// </summary>
        private static string FormatCommIDs(string strCommIDs)
        {
            List<string> ids = new List<string>();
            foreach (string item in strCommIDs.Split(','))
            {
                int id;
                if (int.TryParse(item.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    ids.Add(id.ToString(CultureInfo.InvariantCulture));
                }
            }
            return string.Join(",", ids);
        }

        public DateTime StartTime;
        public DateTime FinishTime;

        /// <summary>
        /// Set to the completed or error BgWorkState value by dowork.
        /// </summary>
        public int State = 0; //0:启动 1：进行中 2：完成 3:出错
        public int Percent = 0; //进度 0 - 100
        public DateTime ErrorTime;
        public bool Result = false;
        public bool IsOK = false;
        public string SQLConnStr;
        public string strUserCode;
        public int iCorpID;

        public string strCommIDs;
        public string strCorpCostIDs;
        public string strCostNames;
        public string strFeeDueDate1;
        public string strFeeDueDate2;
        public string strChargeDate1;
        public string strChargeDate2;

        //附加数据
        public string strCommNames;
        public string strRegionSNums;
        public string strCostName;

        public int DataCount;
        public string ErrMsg;
        public string ReqPath;


        /// <summary>
        /// Same selection rebuild as in the other classes: community × cost pairs under strOptCode,
        /// or cost IDs with community 0 when no community list is given.
        /// </summary>
        private void InsCostID(string strCommIDs, string strCorpCostIDs, string strOptUserCode, string strOptCode, string SQLConnStr)
        {
            int iCommID = 0;
            long lCostID = 0;

            //删除选择的ID

            VelneRo TWBll = new VelneRo(SQLConnStr);
            TWBll.HSPR_CostItemOpt_DeleteMain(strOptUserCode);

            if (strCommIDs != "")
            {
                string[] arrCommIDs = strCommIDs.Split(',');
                foreach (string CommID in arrCommIDs)
                {
                    iCommID = AppGlobal.StrToInt(CommID);

                    if (iCommID != 0)
                    {
                        if (strCorpCostIDs != "")
                        {
                            string[] arrCostIDs = strCorpCostIDs.Split(',');
                            foreach (string CostItemID in arrCostIDs)
                            {
                                lCostID = AppGlobal.StrToLong(CostItemID);
                                if (lCostID != 0)
                                {
                                    TWBll.HSPR_CostItemOpt_CorpInsert(iCommID, lCostID, strOptUserCode, strOptCode);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                iCommID = 0;
                if (strCorpCostIDs != "")
                {
                    string[] arrCostIDs = strCorpCostIDs.Split(',');
                    foreach (string CostItemID in arrCostIDs)
                    {
                        lCostID = AppGlobal.StrToLong(CostItemID);
                        if (lCostID != 0)
                        {
                            TWBll.HSPR_CostItemOpt_CorpInsert(iCommID, lCostID, strOptUserCode, strOptCode);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// 组合报表组件【公司应收】
        /// </summary>
        public void dowork()
        {
            try
            {
                //统计开始
                //在插入一笔统计批号的记录， 程序结束后删除该记录
                string StatisCode = Guid.NewGuid().ToString();
                // Batch record keyed by a new GUID with the label "公司应收"; it is deleted after
                // UpdateStat on success.
                AppGlobal.Statist_Insert(StatisCode, iCorpID, 0, strUserCode, "公司应收");

                int iProc = 0;

                string OptCode = Guid.NewGuid().ToString();
                string OptUserCode = strUserCode;


                int RoomState = 0;
                int iCommID = 0;
                // Room states are read once into this array, so every community reuses it instead
                // of iterating a DataTable.
                int[] arrRoomState ={ 0 };
                int iRowCount = 0;


                decimal dRowCount = 0;

                string strEx = " and IsDelete = 0 ";

                if (strCommIDs != "")
                {
                    strEx = strEx + " and CommID in (" + FormatCommIDs(strCommIDs) + ") ";
                }

                VelneRo TWBll = new VelneRo(SQLConnStr);
                DBComTables.Sys.TbHSPRCommunity Community = new DBComTables.Sys.TbHSPRCommunity();
                Community.SQLEx = strEx;

                DataTable dtComm = TWBll.HSPR_Community_Base_Filter(ref Community);

                // Room states and the progress denominator are only loaded when at least one
                // community matched.
                if (dtComm.Rows.Count > 0)
                {
                    DBComTables.House.TbHSPRRoomState RoomState1 = new DBComTables.House.TbHSPRRoomState();
                    RoomState1.SQLEx = " and IsDelete = 0 ";

                    DataTable dtRoomState = TWBll.HSPR_RoomState_Filter(ref RoomState1);

                    // The denominator counts two setup steps before the loop, one base step per
                    // community, one step per room state per community, and one final step.
                    // Example: 2 communities and 3 room states give 2*(3+1)+3 = 11. Steps 1 and 2
                    // come before the loop, 8 come from the loop, and the last is 11/11 = 100.
                    iRowCount = (dtComm.Rows.Count) * (dtRoomState.Rows.Count + 1) + 3;
                    dRowCount = Convert.ToDecimal(iRowCount);

                    // The array is resized to the actual room-state count, so its placeholder
                    // value is replaced by one entry per room-state row, in table order.
                    arrRoomState = new int[dtRoomState.Rows.Count];
                    if (dtRoomState.Rows.Count > 0)
                    {
                        int idx = 0;
                        foreach (DataRow drRoomState in dtRoomState.Rows)
                        {
                            arrRoomState[idx++] = AppGlobal.StrToInt(drRoomState["RoomState"].ToString());
                        }
                    }
                    // The room-state table is disposed once its values are copied into
                    // arrRoomState.
                    dtRoomState.Dispose();

                }

                // The first two progress steps straddle the result deletion, matching the two
                // setup steps counted in iRowCount.
                iProc++;
                Percent = Convert.ToInt32(iProc / dRowCount * 100);

                // Result rows for the user are cleared after the lookups and before the selection
                // is rebuilt and any rows are inserted.
                TWBll.HSPR_FeesCorpDueFeesRate_DeleteMain(strUserCode);
                iProc++;
                Percent = Convert.ToInt32(iProc / dRowCount * 100);


                TWBll.HSPR_CostItemOpt_DeleteMain(OptUserCode);
                InsCostID(strCommIDs, strCorpCostIDs, OptUserCode, OptCode, SQLConnStr);


                // For each community: one base call with room state 0 and sequence 0, then one
                // call per positive room state.
                foreach (DataRow drComm in dtComm.Rows)
                {
                    int CommID = AppGlobal.StrToInt(drComm["CommID"].ToString());

                    iProc++;
                    Percent = Convert.ToInt32(iProc / dRowCount * 100);


                    RoomState = 0;
                    iCommID = 0;
                    TWBll.HSPR_FeesCorpDueFeesRate_InsUpdate(CommID, RoomState, iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, strUserCode, OptCode, strRegionSNums);
                 

                    //循环房态
                    foreach (int iRoomState in arrRoomState)
                    {
                        RoomState = iRoomState;
                        // The sequence and progress advance for every array entry, including the
                        // ones skipped below, so each entry's number matches its position.
                        // Example: states {2,0,5} get 1 and 3 for the two calls made.
                        iCommID++;
                        iProc++;
                        Percent = Convert.ToInt32(iProc / dRowCount * 100);
                        // Room states of 0 or below get no call of their own; state 0 is already
                        // covered by the base call above.
                        if (RoomState > 0)
                        {
                            TWBll.HSPR_FeesCorpDueFeesRate_InsUpdate(CommID, RoomState, iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, strUserCode, OptCode, strRegionSNums);
                        }
                    }

                }
                dtComm.Dispose();

                iProc++;
                Percent = Convert.ToInt32(iProc / dRowCount * 100);
                // The summary runs after all communities, once the final progress step has been
                // counted.
                TWBll.HSPR_FeesCorpDueFeesRate_UpdateStat(strUserCode);

                AppGlobal.Statist_Del(StatisCode);


                IsOK = true;
                State = BgWorkState.完成;

            }
            catch (Exception e)
            {
                // Logged with ReqPath. The message and time are kept and State marks the error, so
                // the caller can tell this from a normal finish.
                AppGlobal.LogError(e, ReqPath);
                ErrMsg = e.Message;
                ErrorTime = DateTime.Now;
                Percent = 0;
                State = BgWorkState.发生错误;
            }
            finally
            {

                // Both outcomes end with FinishTime stamped and Percent back at 0.
                FinishTime = DateTime.Now;
                Percent = 0;
            }

        }

    }


}
