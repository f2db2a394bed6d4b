/*
 * Runs a fee-arrears statistics job in three stages through the VelneRo procedure wrappers, keyed
 * by the caller's user code. FeesDebtsStaticBegin makes a fresh GUID run code and stores it in the
 * shared StatCode and in a per-user dictionary. It then writes the selected cost, room and park
 * IDs and a statistics entry under that code, and starts the run. FeesDebtsStaticProcess reads the
 * period from the first row of Data and calls a fixed chain of update procedures with the same
 * padded date bounds. FeesDebtsStaticEnd closes the run and deletes the statistics entry found
 * through StatCodeOf, so for one user the stages go Begin, Process, End.
 */
using BusinessRule;
using System;
using System.Collections.Concurrent;
using System.Data;

namespace Libraries
{
    /// <summary>
    /// Holds no instance state; every member that does work is static, so all callers share
    /// StatCode and the user dictionary.
    /// </summary>
    public class FeesDebtSearchOne
    {
        /// <summary>
        /// Does nothing; callers can use the static methods without an instance.
        /// </summary>
        public FeesDebtSearchOne()
        {

        }

        /// <summary>
        /// 静态变量
        /// </summary>
        public static string StatCode
        {
            // Set on every Begin call from any user, so it holds the most recent run code overall,
            // not a particular user's.
            get;
            set;
        }

        /// <summary>
        /// Maps each user code to that user's latest run code, with a null user code stored under
        /// the empty string. The concurrent dictionary lets parallel requests write it. Nothing in
        /// this class removes entries, so a code stays until the same user's next Begin replaces
        /// it.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> StatCodesByUser = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// The StatCode of the user's last statistics run
        /// </summary>
        public static string StatCodeOf(string strUserCode)
        {
            string statCode;
            // Example: user A begins run g1, then user B begins run g2; StatCodeOf("A") gives g1,
            // while an unknown user "C" falls back to StatCode and gets g2.
            return StatCodesByUser.TryGetValue(strUserCode ?? string.Empty, out statCode) ? statCode : StatCode;
        }

        /// <summary>
        /// 欠费统计第一步 - 生成静态表数据 
        /// </summary>
        public static void FeesDebtsStaticBegin(DataTable Data, int CorpID, int CommID, string strUserCode, string strCostIDs, string strStanIDs,string strRoomIDs, string strParkIDs, string SQLConnStr)
        {
            // A new GUID per call keeps this run's rows apart from any earlier run by the same
            // user.
            string statCode = Guid.NewGuid().ToString();
            StatCode = statCode;
            // Both stores are written before the inserts below so that End can find the code even
            // if a later step throws.
            StatCodesByUser[strUserCode ?? string.Empty] = statCode;

            // Each insert gets the raw ID strings together with the user code and run code, so the
            // selections are stored under this run.
            AppGlobal.InsCostID(strCostIDs, strStanIDs, strUserCode, statCode, SQLConnStr);

            AppGlobal.InsRoomID(strRoomIDs, strUserCode, statCode, SQLConnStr);

            AppGlobal.InsParkID(strParkIDs, strUserCode, statCode, SQLConnStr);

            // Registers the run under statCode with a fixed label; FeesDebtsStaticEnd deletes the
            // entry by that same code.
            AppGlobal.Statist_Insert(statCode, CorpID, CommID, strUserCode, "欠收费用查询");

            // Starts the run by user code only; from here on the procedures in this class identify
            // the run by strUserCode rather than statCode.
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_Run(strUserCode);
        }

        //欠费统计第二步 - 处理数据
        public static void FeesDebtsStaticProcess(DataTable Data, int CommID, string strUserCode, ref int k, int DataCount, string SQLConnStr)
        {
            // Only the first row is read and it must have BD, ED, CutEndDate and FeesDateType
            // columns; an empty table makes Rows[0] throw IndexOutOfRangeException.
            DataRow item = Data.Rows[0];
            string BigYear = AppGlobal.StrToDate(item["ED"].ToString()).Year.ToString();
            string CutEndDate = item["CutEndDate"].ToString();

            // Day values are padded into full-day bounds: BD d becomes "d 0:00:00" and ED and
            // CutEndDate e become "e 23:59:59", so the period includes both end days. The last
            // argument is the current local time as yyyy-MM-dd HH:mm:ss.
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_InsInitFees(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            #region

            // The paid, advance-paid and prec-paid updates follow the initial fee insert in this
            // fixed order, each with the same bounds and FeesDateType.
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_PaidUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));

            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_AdvancePaidUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));

            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_PrecPaidUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));

            // Runs twice, with i = 0 and then i = 1. Each pass calls the four offset procedures in
            // the order Pre, PreDel, Waiv, WaivDel, so every one of them runs once for each value
            // of i.
            for (int i = 0; i <= 1; i++)
            {
                new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_OffsetPreUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()), i);

                new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_OffsetPreDelUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()), i);

                new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_OffsetWaivUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()), i);

                new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_OffsetWaivDelUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()), i);
            }

            // Unlike its neighbours, this call passes no FeesDateType.
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_UpdateStatist(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59");

            // The five PrecAmount procedures run in order 1 to 5 with identical arguments, after
            // UpdateStatist.
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_PrecAmount1Update(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_PrecAmount2Update(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_PrecAmount3Update(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_PrecAmount4Update(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_PrecAmount5Update(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));

            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_RoomStateUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));

            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_BankRecordUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));

            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_ArrearsTypeUpdate(CommID, strUserCode, item["BD"].ToString() + " 0:00:00", item["ED"].ToString() + " 23:59:59", item["CutEndDate"].ToString() + " 23:59:59", AppGlobal.StrToInt(item["FeesDateType"].ToString()));
            #endregion

            // Advances the caller's counter by one for each Process call; DataCount is not read.
            k = k + 1;
        }

        //导入完成
        public static void FeesDebtsStaticEnd(DataTable Data, string strUserCode, string SQLConnStr)
        {
            // Closes the run and drops the statistics entry registered in stage one, using
            // the StatCode recorded for this user.
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_End(strUserCode);

            // StatCodeOf finds this user's code, or falls back to StatCode. The dictionary entry
            // is kept, so a repeated End without a new Begin deletes the same code again.
            AppGlobal.Statist_Del(StatCodeOf(strUserCode));
        }

    }
}
