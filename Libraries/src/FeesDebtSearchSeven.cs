/*
 * Moves cross-year pre-import data into the fee table for one community and user, through a fixed
 * order of VelneRo procedure calls. It clears the earlier result and inserts initial fees, then
 * reads the filtered year rows and sends each row to FeesUpdateOne. Last it updates statistics and
 * ends the run.
 */
using BusinessRule;
using System.Data;

namespace Libraries
{
    public class FeesDebtSearchSeven
    {
        /// <summary>
        /// 从预导入跨年数据到费用表 - 处理数据
        /// </summary>
        public static void FeesDebtsStaticToYear(int CommID, string strUserCode, string SQLConnStr)
        {
            // Runs first, before the insert, with the same community and user arguments as every
            // later call.
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearchSeven_DeleteMain(CommID, strUserCode);

            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearchSeven_InsInitFees(CommID, strUserCode);

            DataTable dt = new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearchSeven_Year_Filter(CommID, strUserCode);

            // Each row's IDs, year count and amount are parsed through AppGlobal and sent in one
            // procedure call per row; an empty result goes straight to the statistics update.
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

            // Released only after the loop; an exception inside the loop skips this line and the
            // two closing calls.
            dt.Dispose();

            // Runs after all per-row updates so it sees every row's change.
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearchSeven_UpdateStatist(CommID, strUserCode);

            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearchSeven_End(strUserCode);
        }
    }
}
