/*
 * Sends a request to split one fee record, identified by FeesID, into two parts through a stored
 * procedure. Each set of values ending in 1 or 2 describes one part: a customer, a due date and an
 * amount, and in the NEW variant also a start date, an end date and a memo. Both methods only fill
 * in parameters, run Excute and call Dispose(). No result comes back, so any outcome stays in the
 * database.
 */
using System;
using System.Data;
using DBComTables;
using RuleDataAchieve;
using RuleDataAchieve.Charges;
using KernelDev.DataAccess;



namespace BusinessRule
{
    public partial class VelneRo
    {
                        /// <summary>
        /// 拆分 - NEW
        /// </summary>
        public void HSPR_Fees_SplitInsertNEW(long FeesID, string FeesSplitDate, long CustID1, long CustID2, string AccountsDueDate1, string AccountsDueDate2
            , decimal DueAmount1, decimal DueAmount2, string UserCode, string FeesStateDate1, string FeesEndDate1, string FeesStateDate2, string FeesEndDate2, string StanMemo1, string StanMemo2)
        {
            DbParamters paras = new DbParamters();
            paras.CommandText = "Proc_HSPR_Fees_SplitInsert_NEW";
            paras.CommandType = CommandType.StoredProcedure;
            // Lists fifteen parameters: the nine of the older procedure in the same order, plus
            // six for the two start dates, the two end dates and the two memos. The list matches
            // the Add calls below.
            paras.ProcParamters = "@FeesID,@FeesSplitDate,@CustID1,@CustID2,@AccountsDueDate1,@AccountsDueDate2,@DueAmount1,@DueAmount2,@UserCode"
                + ",@FeesStateDate1,@FeesEndDate1,@FeesStateDate2,@FeesEndDate2,@StanMemo1,@StanMemo2";
            paras.Add("FeesID", FeesID, SqlDbType.BigInt);
            // Dates arrive as strings but are added with SqlDbType.DateTime, so their text has to
            // be in a form the data layer or the database accepts.
            paras.Add("FeesSplitDate", FeesSplitDate, SqlDbType.DateTime);
            paras.Add("CustID1", CustID1, SqlDbType.BigInt);
            paras.Add("CustID2", CustID2, SqlDbType.BigInt);
            paras.Add("AccountsDueDate1", AccountsDueDate1, SqlDbType.DateTime);
            paras.Add("AccountsDueDate2", AccountsDueDate2, SqlDbType.DateTime);
            // Amounts are passed as given; nothing here checks their sign or how they relate to
            // the original fee.
            paras.Add("DueAmount1", DueAmount1, SqlDbType.Decimal);
            paras.Add("DueAmount2", DueAmount2, SqlDbType.Decimal);
            paras.Add("UserCode", UserCode, 20);
            paras.Add("FeesStateDate1", FeesStateDate1, SqlDbType.DateTime);
            paras.Add("FeesEndDate1", FeesEndDate1, SqlDbType.DateTime);
            paras.Add("FeesStateDate2", FeesStateDate2, SqlDbType.DateTime);
            paras.Add("FeesEndDate2", FeesEndDate2, SqlDbType.DateTime);
            paras.Add("StanMemo1", StanMemo1, 200);
            paras.Add("StanMemo2", StanMemo2, 200);
            DAccess.Excute(paras);
            Dispose();
        }

                        /// <summary>
        /// 费用 - 拆分
        /// </summary>
        public void HSPR_Fees_SplitInsert(long FeesID, string FeesSplitDate, long CustID1, long CustID2, string AccountsDueDate1, string AccountsDueDate2, 
            decimal DueAmount1, decimal DueAmount2, string UserCode)
        {
            DbParamters paras = new DbParamters();
            paras.CommandText = "Proc_HSPR_Fees_SplitInsert";
            paras.CommandType = CommandType.StoredProcedure;
            // The same nine parameters as the first nine of the NEW variant, in the same order.
            paras.ProcParamters = "@FeesID,@FeesSplitDate,@CustID1,@CustID2,@AccountsDueDate1,@AccountsDueDate2,@DueAmount1,@DueAmount2,@UserCode";
            paras.Add("FeesID", FeesID, SqlDbType.BigInt);
            paras.Add("FeesSplitDate", FeesSplitDate, SqlDbType.DateTime);
            paras.Add("CustID1", CustID1, SqlDbType.BigInt);
            paras.Add("CustID2", CustID2, SqlDbType.BigInt);
            paras.Add("AccountsDueDate1", AccountsDueDate1, SqlDbType.DateTime);
            paras.Add("AccountsDueDate2", AccountsDueDate2, SqlDbType.DateTime);
            paras.Add("DueAmount1", DueAmount1, SqlDbType.Decimal);
            paras.Add("DueAmount2", DueAmount2, SqlDbType.Decimal);
            paras.Add("UserCode", UserCode, 20);
            DAccess.Excute(paras);
            Dispose();
        }
    }
}
