/*
 * Runs the same three-stage fee-arrears statistics job as the single-community version and also
 * provides the cross-year import step. Begin stores a new GUID run code in StatCode and in a
 * per-user dictionary, writes the selections and a statistics entry under that code, and starts
 * the run. Process reads the period from Data's first row and runs the fixed chain of update
 * procedures with padded date bounds. End closes the run and removes the user's dictionary entry
 * while deleting its statistics entry. FeesDebtsStaticToYear clears, reloads and updates
 * cross-year fees row by row for one community and user.
 */
using BusinessRule;
using System;
using System.Collections.Concurrent;
using System.Data;

namespace Libraries
{
    /// <summary>
    /// All working members are static, so every caller shares StatCode and StatCodes.
    /// </summary>
    public class FeesDebtsSearchCorp
    {
        /// <summary>
        /// 静态变量
        /// </summary>
        public static string StatCode
        {
            // Overwritten by every Begin call from any user; it is read only as the fallback in
            // End.
            get;
            set;
        }

        /// <summary>
        /// A null user code is stored under the empty string, so all null callers share one entry.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> StatCodes = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// 欠费统计第一步 - 生成静态表数据 
        /// </summary>
        public static void FeesDebtsStaticBegin(DataTable Data, int CorpID, int CommID, string strUserCode, string strCostIDs, string strStanIDs, string strRoomIDs, string strParkIDs, string SQLConnStr)
        {
            // Each begin call creates a code kept per user, so an end call deletes that user's run.
            string statCode = Guid.NewGuid().ToString();
            // Both stores are written before the inserts so that End can find the code even if a
            // later step fails.
            StatCode = statCode;
            StatCodes[strUserCode ?? string.Empty] = statCode;

            // The selection inserts read the run's code, so they must follow its assignment.
            AppGlobal.InsCostID(strCostIDs, strStanIDs, strUserCode, statCode, SQLConnStr);

            AppGlobal.InsRoomID(strRoomIDs, strUserCode, statCode, SQLConnStr);

            AppGlobal.InsParkID(strParkIDs, strUserCode, statCode, SQLConnStr);

            // The statistics entry is keyed by statCode, which End later looks up by user code.
            AppGlobal.Statist_Insert(statCode, CorpID, CommID, strUserCode, "欠收费用查询");

            // Identifies the run by user code only, as do the stage-two procedures.
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_Run(strUserCode);
        }

        //欠费统计第二步 - 处理数据
        public static void FeesDebtsStaticProcess(DataTable Data, int CommID, string strUserCode, ref int k, int DataCount, string SQLConnStr)
        {
            // Data must have at least one row with BD, ED, CutEndDate and FeesDateType; an empty
            // table throws IndexOutOfRangeException here.
            DataRow item = Data.Rows[0];
            string BigYear = AppGlobal.StrToDate(item["ED"].ToString()).Year.ToString();
            string CutEndDate = item["CutEndDate"].ToString();

            // A BD value d becomes "d 0:00:00", and ED and CutEndDate values e become "e
            // 23:59:59", so whole days are covered. The last argument is the current local time.
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_InsInitFees(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            #region

            // These updates run after the initial fee insert in this fixed order.
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_PaidUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));

            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_AdvancePaidUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));

            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_PrecPaidUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));

            // Two passes, i = 0 then i = 1. Each pass runs the four offset procedures in order,
            // and i is their last argument.
            for (int i = 0; i <= 1; i++)
            {
                new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_OffsetPreUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()), i);

                new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_OffsetPreDelUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()), i);

                new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_OffsetWaivUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()), i);

                new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_OffsetWaivDelUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()), i);
            }

            // Takes no FeesDateType, unlike the calls around it.
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_UpdateStatist(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59");

            // The five PrecAmount updates run in order 1 to 5 with the same arguments.
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_PrecAmount1Update(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_PrecAmount2Update(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_PrecAmount3Update(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_PrecAmount4Update(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_PrecAmount5Update(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));

            // The room-state, bank-record and arrears-type updates close the chain in this order.
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_RoomStateUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));

            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_BankRecordUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));

            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_ArrearsTypeUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));
            #endregion

            // Adds one to the caller's counter on each call; DataCount is not read.
            k = k + 1;
        }

        //导入完成
        public static void FeesDebtsStaticEnd(DataTable Data, string strUserCode, string SQLConnStr)
        {
            // Ends the run, then removes the statistics entry for this user's run code.
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_End(strUserCode);

            string statCode;
            // Taking the entry out means a second End without a new Begin finds nothing here.
            if (!StatCodes.TryRemove(strUserCode ?? string.Empty, out statCode))
            {
                // Fallback when this user has no entry: StatCode holds the code from the most
                // recent Begin by any user.
                statCode = StatCode;
            }
            // Runs after HSPR_New_FeesDebtsCutSearch_End, so if that call throws, the statistics
            // entry is not deleted.
            AppGlobal.Statist_Del(statCode);
        }


        //从预导入跨年数据到费用表 - 处理数据
        public static void FeesDebtsStaticToYear(DataTable Data, int CommID, string strUserCode, string strIsProperty,string strIsPrec, string SQLConnStr)
        {
            // The steps are: clear, insert initial fees, filter, per-row update, statistics, end.
            // Each call gets the same community and user.
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearchSeven_DeleteMain(CommID, strUserCode);

            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearchSeven_InsInitFees(CommID, strUserCode);

            // The rows read here drive the per-row updates below; an empty result skips straight
            // to the statistics update.
            DataTable dt = new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearchSeven_Year_Filter(CommID, strUserCode);

            // Each field is converted through AppGlobal before the call, one procedure call per
            // row.
            foreach (DataRow item in dt.Rows)
            {
                long CostID_1 = AppGlobal.StrToLong(item["CostID"].ToString());

                long CustID_1 = AppGlobal.StrToLong(item["CustID"].ToString());

                long RoomID_1 = AppGlobal.StrToLong(item["RoomID"].ToString());

                long ParkID_1 = AppGlobal.StrToLong(item["ParkID"].ToString());

                long CarparkID_1 = AppGlobal.StrToLong(item["CarparkID"].ToString());

                int YearSNum_1 = AppGlobal.StrToInt(item["YearSNum"].ToString());

                decimal Amount_1 = AppGlobal.StrToDec(item["Amount"].ToString());

                new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearchSeven_FeesUpdateOne(CommID, strUserCode, CostID_1, CustID_1, RoomID_1, ParkID_1, CarparkID_1, YearSNum_1, Amount_1);
            }

            // Reached only if every row's update succeeds.
            dt.Dispose();

            // Runs after all rows so the statistics include every update.
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearchSeven_UpdateStatist(CommID, strUserCode);

            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearchSeven_End(strUserCode);
        }
    }
}
