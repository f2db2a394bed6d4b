/*
 * Wraps stored procedures and table helpers for bank transfer batches (BankSurr), their record
 * batches and details, the no-pay list, and the System_BankTempIn and System_BankTempOut tables.
 * Each method fills a KernelDev DbParamters, either by hand with a procedure name and typed
 * parameters or through a RuleDataAchieve helper that builds the command from a table item and a
 * DbParamtersEnum operation, and then runs it through DAccess.Excute or DAccess.DataTable. Most
 * methods then call this.Dispose(). The CutPage methods and HSPR_BankSurr_GetMaxNum do not, so
 * GetMaxNum can run ahead of the insert that uses its result. Procedures that return an output
 * value follow the order PrepareCall, RegisterOutParameter, DataTable() and then a named getter.
 */
using System;
using System.Text;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// Writes the new state, count and amount for one SurrID through
        /// Proc_System_BankRecord_UpdateState. The ProcParamters list puts SurrState last, while
        /// the signature has it second. When editing, keep that list and the Add calls matched by
        /// name rather than by argument position.
        /// </summary>
        public void System_BankRecord_UpdateState(long SurrID, int SurrState, int AllCounts2, decimal AllAmount2)
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_System_BankRecord_UpdateState";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            // The names here carry the @ prefix, while the Add calls below use the bare names.
            // Both forms must name the same four parameters.
            DbParam.ProcParamters = "@SurrID,@AllCounts2,@AllAmount2,@SurrState";
            DbParam.Add("SurrID", SurrID, System.Data.SqlDbType.BigInt);
            DbParam.Add("AllCounts2", AllCounts2, System.Data.SqlDbType.Int);
            // AllAmount2 is sent as SqlDbType.Decimal with no precision or scale given here, so
            // any rounding is left to the data layer and the procedure.
            DbParam.Add("AllAmount2", AllAmount2, System.Data.SqlDbType.Decimal);
            DbParam.Add("SurrState", SurrState, System.Data.SqlDbType.Int);
            
            // Nothing is read back. Dispose runs only after Excute returns; if Excute throws,
            // Dispose is skipped, because there is no try/finally.
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// 插入基础
        /// </summary>
        public void System_BankTempIn_Base_Insert(ref DBComTables.BackSys.TbSystemBankTempIn Item)
        {
            // The helper's SQLParamters builds the Insert command from Item's fields. Item is
            // passed by ref but is only read here and never reassigned.
            RuleDataAchieve.BackSys.RDASystemBankTempIn RDAAuthen = new RuleDataAchieve.BackSys.RDASystemBankTempIn();
            RDAAuthen.Item = Item;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        /// <summary>
        /// 更新基础
        /// </summary>
        public void System_BankTempIn_Base_Update(ref DBComTables.BackSys.TbSystemBankTempIn Item)
        {
            RuleDataAchieve.BackSys.RDASystemBankTempIn RDAAuthen = new RuleDataAchieve.BackSys.RDASystemBankTempIn();
            RDAAuthen.Item = Item;
            // Same flow as the insert above, but the Update operation makes the helper build the
            // command that writes Item's values over the stored row.
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        public void System_BankTempIn_Base_Delete(long IID)
        {
            // Only IID is set, on the Item the helper already holds. That Item must therefore be
            // non-null straight after construction, and its other fields keep their defaults when
            // the Delete command is built.
            RuleDataAchieve.BackSys.RDASystemBankTempIn RDAAuthen = new RuleDataAchieve.BackSys.RDASystemBankTempIn();
            RDAAuthen.Item.IID = IID;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        public System.Data.DataTable System_BankTempIn_Base_Filter(ref DBComTables.BackSys.TbSystemBankTempIn Item)
        {
            RuleDataAchieve.BackSys.RDASystemBankTempIn RDAAuthen = new RuleDataAchieve.BackSys.RDASystemBankTempIn();
            RDAAuthen.Item = Item;
            // With the Filter operation, the fields set on Item become the search values. The
            // resulting DataTable is handed back to the caller, who owns it and its disposal.
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable DT = DAccess.DataTable(DbParam);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// Fetches one page of view_System_BankTempIn_Filter in IID order with SortType 1. The
        /// total row count and the page count come back through the out parameters filled by
        /// GetProcCutPages. Note that the call passes Counts before pageCount, the reverse of this
        /// method's own parameter order.
        /// </summary>
        public System.Data.DataTable System_BankTempIn_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            // Starts as null and is replaced by whatever GetProcCutPages returns. This method adds
            // no check of its own.
            System.Data.DataTable DT = null;
            string tableName = "view_System_BankTempIn_Filter";
            string strGetFields = "*";
            string fldName = "IID";
            int SortType = 1;
            string strWhere = "";
            string OrderBy = "IID";
            int Recordcount = 0;
            // The where text is a single space followed by SQLEx, so SQLEx must already be a
            // condition fragment. For example, SQLEx " and BankID=5" yields "  and BankID=5", and
            // an empty SQLEx leaves just " ".
            strWhere = " ";
            strWhere += SQLEx;


            // Recordcount is passed as 0. The caller's counts come only from the out arguments,
            // not from this local.
            DT = this.GetProcCutPages(out Counts, out pageCount, tableName, strGetFields, PageSize, PageNo, fldName, SortType, strWhere, OrderBy, Recordcount);
            return DT;

        }
        /// <summary>
        /// Runs Proc_System_BankTempIn_StatFilter for one batch code and bank, with both keys sent
        /// as BigInt, and returns whatever table the procedure produces.
        /// </summary>
        public System.Data.DataTable System_BankTempIn_StatFilter(Int64 BatchCode, Int64 BankID)
        {

            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_System_BankTempIn_StatFilter";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@BatchCode,@BankID";
            DbParam.Add("BatchCode", BatchCode, System.Data.SqlDbType.BigInt);
            DbParam.Add("BankID", BankID, System.Data.SqlDbType.BigInt);
          
            System.Data.DataTable DT = DAccess.DataTable(DbParam);
            this.Dispose();
            return DT;
        }
        /// <summary>
        /// Removes temp-in rows by bank through Proc_System_BankTempIn_DeleteBankID. Which rows
        /// match is decided entirely inside the procedure.
        /// </summary>
        public void System_BankTempIn_DeleteBankID(Int64 BankID)
        {

            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_System_BankTempIn_DeleteBankID";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@BankID";
            DbParam.Add("BankID", BankID, System.Data.SqlDbType.BigInt);
            
            DAccess.Excute(DbParam);
            this.Dispose();

        }
        /// <summary>
        /// Same shape as the delete by bank, but keyed on BatchCode and sent to
        /// Proc_System_BankTempIn_DeleteBatchCode.
        /// </summary>
        public void System_BankTempIn_DeleteBatchCode(Int64 BatchCode)
        {

            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_System_BankTempIn_DeleteBatchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@BatchCode";
            DbParam.Add("BatchCode", BatchCode, System.Data.SqlDbType.BigInt);

            DAccess.Excute(DbParam);
            this.Dispose();

        }

        /// <summary>
        /// 插入基础
        /// </summary>
        public void System_BankTempOut_Base_Insert(ref DBComTables.BackSys.TbSystemBankTempOut Item)
        {
            // Mirror of the temp-in insert for the outgoing table. The RDASystemBankTempOut helper
            // builds the Insert command from Item.
            RuleDataAchieve.BackSys.RDASystemBankTempOut RDAAuthen = new RuleDataAchieve.BackSys.RDASystemBankTempOut();
            RDAAuthen.Item = Item;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        /// <summary>
        /// 更新基础
        /// </summary>
        public void System_BankTempOut_Base_Update(ref DBComTables.BackSys.TbSystemBankTempOut Item)
        {
            // Update counterpart for the outgoing table. Item is read through the helper and is
            // not reassigned.
            RuleDataAchieve.BackSys.RDASystemBankTempOut RDAAuthen = new RuleDataAchieve.BackSys.RDASystemBankTempOut();
            RDAAuthen.Item = Item;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        public void System_BankTempOut_Base_Delete(long IID)
        {
            // As with the temp-in delete, only IID is placed on the helper's own Item before the
            // Delete command is built.
            RuleDataAchieve.BackSys.RDASystemBankTempOut RDAAuthen = new RuleDataAchieve.BackSys.RDASystemBankTempOut();
            RDAAuthen.Item.IID = IID;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        public System.Data.DataTable System_BankTempOut_Base_Filter(ref DBComTables.BackSys.TbSystemBankTempOut Item)
        {
            RuleDataAchieve.BackSys.RDASystemBankTempOut RDAAuthen = new RuleDataAchieve.BackSys.RDASystemBankTempOut();
            RDAAuthen.Item = Item;
            // Returns the rows matching Item's filled fields. The caller owns the returned
            // DataTable.
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable DT = DAccess.DataTable(DbParam);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// Pages view_System_BankTempOut_Filter by IID with SortType 1. The where text is built the
        /// same way as in the temp-in version: a space followed by SQLEx.
        /// </summary>
        public System.Data.DataTable System_BankTempOut_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            System.Data.DataTable DT = null;
            string tableName = "view_System_BankTempOut_Filter";
            string strGetFields = "*";
            string fldName = "IID";
            int SortType = 1;
            string strWhere = "";
            string OrderBy = "IID";
            int Recordcount = 0;
            strWhere = " ";
            strWhere += SQLEx;


            DT = this.GetProcCutPages(out Counts, out pageCount, tableName, strGetFields, PageSize, PageNo, fldName, SortType, strWhere, OrderBy, Recordcount);
            return DT;

        }
        /// <summary>
        /// Statistics for outgoing temp rows by batch code and bank. The parameter layout matches
        /// the temp-in StatFilter, but the procedure is different.
        /// </summary>
        public System.Data.DataTable System_BankTempOut_StatFilter(Int64 BatchCode, Int64 BankID)
        {

            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_System_BankTempOut_StatFilter";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@BatchCode,@BankID";
            DbParam.Add("BatchCode", BatchCode, System.Data.SqlDbType.BigInt);
            DbParam.Add("BankID", BankID, System.Data.SqlDbType.BigInt);
          
            System.Data.DataTable DT = DAccess.DataTable(DbParam);
            this.Dispose();
            return DT;
        }
        /// <summary>
        /// Deletes outgoing temp rows for one bank through its own procedure. Nothing is returned
        /// to the caller.
        /// </summary>
        public void System_BankTempOut_DeleteBankID(Int64 BankID)
        {

            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_System_BankTempOut_DeleteBankID";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@BankID";
            DbParam.Add("BankID", BankID, System.Data.SqlDbType.BigInt);
            
            DAccess.Excute(DbParam);
            this.Dispose();

        }
        /// <summary>
        /// Deletes outgoing temp rows for one batch code. Dispose follows only a successful Excute.
        /// </summary>
        public void System_BankTempOut_DeleteBatchCode(Int64 BatchCode)
        {

            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_System_BankTempOut_DeleteBatchCode";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@BatchCode";
            DbParam.Add("BatchCode", BatchCode, System.Data.SqlDbType.BigInt);
            
            DAccess.Excute(DbParam);
            this.Dispose();

        }

        /// <summary>
        /// 插入基础
        /// </summary>
        public void HSPR_BankNoPay_Base_Insert(ref DBComTables.Charges.TbHSPRBankNoPay Item)
        {
            // Inserts a no-pay row through RDAHSPRBankNoPay, using the same Insert pattern as the
            // temp tables.
            RuleDataAchieve.Charges.RDAHSPRBankNoPay RDAAuthen = new RuleDataAchieve.Charges.RDAHSPRBankNoPay();
            RDAAuthen.Item = Item;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        /// <summary>
        /// 更新基础
        /// </summary>
        public void HSPR_BankNoPay_Base_Update(ref DBComTables.Charges.TbHSPRBankNoPay Item)
        {
            // Update of a no-pay row built from Item's current values.
            RuleDataAchieve.Charges.RDAHSPRBankNoPay RDAAuthen = new RuleDataAchieve.Charges.RDAHSPRBankNoPay();
            RDAAuthen.Item = Item;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        public void HSPR_BankNoPay_Base_Delete(long IID)
        {
            // The no-pay row is chosen by IID alone, set on the helper's own Item.
            RuleDataAchieve.Charges.RDAHSPRBankNoPay RDAAuthen = new RuleDataAchieve.Charges.RDAHSPRBankNoPay();
            RDAAuthen.Item.IID = IID;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        public System.Data.DataTable HSPR_BankNoPay_Base_Filter(ref DBComTables.Charges.TbHSPRBankNoPay Item)
        {
            // Filter on the no-pay table. The returned DataTable belongs to the caller.
            RuleDataAchieve.Charges.RDAHSPRBankNoPay RDAAuthen = new RuleDataAchieve.Charges.RDAHSPRBankNoPay();
            RDAAuthen.Item = Item;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable DT = DAccess.DataTable(DbParam);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// Pages view_HSPR_BankNoPay_Filter in IID order with SortType 1. SQLEx becomes the where
        /// text after a leading space.
        /// </summary>
        public System.Data.DataTable HSPR_BankNoPay_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            System.Data.DataTable DT = null;
            string tableName = "view_HSPR_BankNoPay_Filter";
            string strGetFields = "*";
            string fldName = "IID";
            int SortType = 1;
            string strWhere = "";
            string OrderBy = "IID";
            int Recordcount = 0;
            strWhere = " ";
            strWhere += SQLEx;


            DT = this.GetProcCutPages(out Counts, out pageCount, tableName, strGetFields, PageSize, PageNo, fldName, SortType, strWhere, OrderBy, Recordcount);
            return DT;

        }

        /// <summary>
        /// 插入基础
        /// </summary>
        public void HSPR_BankSurr_Base_Insert(ref DBComTables.Charges.TbHSPRBankSurr Item)
        {
            // The new SurrID is taken from HSPR_BankSurr_GetMaxNum for Item.CommID with no extra
            // condition. That value is used as-is, and GetMaxNum yields 0 when no row or no
            // parsable number comes back. Because Item is passed by ref, the caller sees the
            // assigned SurrID after the call.
            long MaxID = HSPR_BankSurr_GetMaxNum(Item.CommID, "");
            Item.SurrID = MaxID;

            // GetMaxNum disposed only its own DataTable, not this object, so this insert still
            // runs on the same DAccess afterwards.
            RuleDataAchieve.Charges.RDAHSPRBankSurr RDAAuthen = new RuleDataAchieve.Charges.RDAHSPRBankSurr();
            RDAAuthen.Item = Item;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        /// <summary>
        /// 更新基础
        /// </summary>
        public void HSPR_BankSurr_Base_Update(ref DBComTables.Charges.TbHSPRBankSurr Item)
        {
            // Updates a BankSurr row from Item through the RDAHSPRBankSurr Update command.
            RuleDataAchieve.Charges.RDAHSPRBankSurr RDAAuthen = new RuleDataAchieve.Charges.RDAHSPRBankSurr();
            RDAAuthen.Item = Item;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        public void HSPR_BankSurr_Base_Delete(long SurrID)
        {
            RuleDataAchieve.Charges.RDAHSPRBankSurr RDAAuthen = new RuleDataAchieve.Charges.RDAHSPRBankSurr();
            // This table is keyed by SurrID rather than IID, so the delete sets SurrID on the
            // helper's Item.
            RDAAuthen.Item.SurrID = SurrID;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        public System.Data.DataTable HSPR_BankSurr_Base_Filter(ref DBComTables.Charges.TbHSPRBankSurr Item)
        {
            RuleDataAchieve.Charges.RDAHSPRBankSurr RDAAuthen = new RuleDataAchieve.Charges.RDAHSPRBankSurr();
            RDAAuthen.Item = Item;
            // Filter on BankSurr rows. The caller owns the returned DataTable.
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable DT = DAccess.DataTable(DbParam);
            this.Dispose();
            return DT;
        }
        /// <summary>
        /// Asks the helper's GetMaxNum command for a number scoped to CommID, with strSQL as an
        /// extra condition, and reads the first cell of the first row. It does not call
        /// this.Dispose(), which lets the caller keep using the data access afterwards.
        /// </summary>
        private long HSPR_BankSurr_GetMaxNum(int CommID, string strSQL)
        {
            long MaxID = 0;
            RuleDataAchieve.Charges.RDAHSPRBankSurr RDAAuthen = new RuleDataAchieve.Charges.RDAHSPRBankSurr();
            RDAAuthen.Item.CommID = CommID;
            RDAAuthen.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            System.Data.DataTable DT = DAccess.DataTable(DbParam);
            // An empty result leaves MaxID at 0.
            if (DT.Rows.Count > 0)
            {
                try
                {
                    // The cell is read as text and then parsed. A value of 1024 yields 1024. A
                    // null cell gives an empty string, which makes ToInt64 throw; the empty catch
                    // turns that into 0.
                    MaxID = Convert.ToInt64(DT.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the DataTable is disposed here, and the call skips this.Dispose().
            DT.Dispose();
            return MaxID;
        }
        /// <summary>
        /// Pages view_HSPR_BankSurr_Filter, with SurrID as both the key field and the sort column
        /// and SortType 1.
        /// </summary>
        public System.Data.DataTable HSPR_BankSurr_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            System.Data.DataTable DT = null;
            string tableName = "view_HSPR_BankSurr_Filter";
            string strGetFields = "*";
            string fldName = "SurrID";
            int SortType = 1;
            string strWhere = "";
            string OrderBy = "SurrID";
            int Recordcount = 0;
            strWhere = " ";
            strWhere += SQLEx;


            DT = this.GetProcCutPages(out Counts, out pageCount, tableName, strGetFields, PageSize, PageNo, fldName, SortType, strWhere, OrderBy, Recordcount);
            return DT;

        }
        /// <summary>
        /// Same four parameters and order as System_BankRecord_UpdateState, but sent to
        /// Proc_HSPR_BankSurr_UpdateState.
        /// </summary>
        public void HSPR_BankSurr_UpdateState(long SurrID, int SurrState, int AllCounts2, decimal AllAmount2)
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_HSPR_BankSurr_UpdateState";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SurrID,@AllCounts2,@AllAmount2,@SurrState";
            DbParam.Add("SurrID", SurrID, System.Data.SqlDbType.BigInt);
            DbParam.Add("AllCounts2", AllCounts2, System.Data.SqlDbType.Int);
            DbParam.Add("AllAmount2", AllAmount2, System.Data.SqlDbType.Decimal);
            DbParam.Add("SurrState", SurrState, System.Data.SqlDbType.Int);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// Records a transaction id and state against one SurrID within a CommID.
        /// </summary>
        public void HSPR_BankSurr_UpdateTrx(int CommID, long SurrID, long TrxID, int TrxState)
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_HSPR_BankSurr_UpdateTrx";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@SurrID,@TrxID,@TrxState";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("SurrID", SurrID, System.Data.SqlDbType.BigInt);
            DbParam.Add("TrxID", TrxID, System.Data.SqlDbType.BigInt);
            // TrxState is sent as SmallInt, so it must lie within -32768..32767 even though the
            // method accepts an int.
            DbParam.Add("TrxState", TrxState, System.Data.SqlDbType.SmallInt);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        /// <summary>
        /// Stores the send and back file names, plus their head-file names, for one SurrID and
        /// BankID.
        /// </summary>
        public void HSPR_BankSurr_UpdateFileName(long SurrID, long BankID, string SendFileName, string BackFileName, string SendHeadFileName, string BackHeadFileName)
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_HSPR_BankSurr_UpdateFileName";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SurrID,@BankID,@SendFileName,@BackFileName,@SendHeadFileName,@BackHeadFileName";
            DbParam.Add("SurrID", SurrID, System.Data.SqlDbType.BigInt);
            DbParam.Add("BankID", BankID, System.Data.SqlDbType.BigInt);
            // These Add calls pass a length (50) instead of a SqlDbType, which selects the string
            // overload used throughout this class for text parameters.
            DbParam.Add("SendFileName", SendFileName, 50);
            DbParam.Add("BackFileName", BackFileName, 50);
            DbParam.Add("SendHeadFileName", SendHeadFileName, 50);
            DbParam.Add("BackHeadFileName", BackHeadFileName, 50);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        /// <summary>
        /// Asks Proc_HSPR_BankSurr_CheckDelete whether SurrID may be deleted and returns the
        /// procedure's message text. This method does not delete anything itself.
        /// </summary>
        public string HSPR_BankSurr_CheckDelete(long SurrID)
        {
            string ErrMsg = "";
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_HSPR_BankSurr_CheckDelete";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SurrID";
            DbParam.Add("SurrID", SurrID, System.Data.SqlDbType.BigInt);
            
            // The output parameter must be registered after PrepareCall and before the call runs.
            // That is why this method uses PrepareCall rather than DataTable(DbParam).
            DAccess.PrepareCall(DbParam);
            DAccess.RegisterOutParameter("@ErrorMsg", System.Data.SqlDbType.NVarChar, 200);
            // DataTable() with no argument executes the prepared call. The output value is only
            // available once this step has run.
            System.Data.DataTable DT = DAccess.DataTable();
            // The message is read by the name ErrorMsg, without the @ prefix used at registration.
            ErrMsg = DAccess.GetString("ErrorMsg");
            this.Dispose();


            return ErrMsg;
        }

        /// <summary>
        /// Same shape as UpdateTrx, but stores an order number, with TrxState again sent as
        /// SmallInt.
        /// </summary>
        public void HSPR_BankSurr_UpdateOrder(int CommID, long SurrID, long OrderNo, int TrxState)
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_HSPR_BankSurr_UpdateOrder";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@SurrID,@OrderNo,@TrxState";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("SurrID", SurrID, System.Data.SqlDbType.BigInt);
            DbParam.Add("OrderNo", OrderNo, System.Data.SqlDbType.BigInt);
            DbParam.Add("TrxState", TrxState, System.Data.SqlDbType.SmallInt);
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// Returns the first cell of Proc_HSPR_BankSurr_GetKFTMaxFileSNum's result for CommID,
        /// parsed as an int.
        /// </summary>
        public int HSPR_BankSurr_GetKFTMaxFileSNum(int CommID)
        {

            int MaxID = 0;
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_HSPR_BankSurr_GetKFTMaxFileSNum";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            
            System.Data.DataTable DT = DAccess.DataTable(DbParam);
            // No rows, a null cell or a value outside the int range all fall through to the
            // initial 0, the last two by way of the empty catch.
            if (DT.Rows.Count > 0)
            {
                try
                {
                    MaxID = Convert.ToInt32(DT.Rows[0][0].ToString());
                }
                catch { }
            }
            DT.Dispose();
            // Unlike HSPR_BankSurr_GetMaxNum, this method also calls this.Dispose() before
            // returning.
            this.Dispose();
            return MaxID;
        }


        /// <summary>
        /// Returns the detail rows Proc_HSPR_BankRecordDetail_FilterSec gives for one SurrID.
        /// </summary>
        public System.Data.DataTable HSPR_BankRecordDetail_FilterSec(long SurrID)
        {

            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_HSPR_BankRecordDetail_FilterSec";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SurrID";
            DbParam.Add("SurrID", SurrID, System.Data.SqlDbType.BigInt);
           
            System.Data.DataTable DT = DAccess.DataTable(DbParam);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// Pages view_HSPR_Fees_BankFilter. Unlike the other CutPage methods, the key field is a
        /// list of four columns, SortType is 0, and the order is by FeesID.
        /// </summary>
        public System.Data.DataTable HSPR_Fees_Bank_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            System.Data.DataTable DT = null;
            string tableName = "view_HSPR_Fees_BankFilter";
            string strGetFields = "*";
            string fldName = "CommID,CustID,RoomID,FeesID";
            int SortType = 0;
            string strWhere = "";
            string OrderBy = "FeesID";
            int Recordcount = 0;
            strWhere = " ";
            strWhere += SQLEx;


            DT = this.GetProcCutPages(out Counts, out pageCount, tableName, strGetFields, PageSize, PageNo, fldName, SortType, strWhere, OrderBy, Recordcount);
            return DT;

        }
        /// <summary>
        /// 根据日期范围统计客户报表划帐情况
        /// </summary>
        public System.Data.DataTable HSPR_Fees_BankCustCountFilter(int CommID, string strStartDate, string strEndDate)
        {
            // The two date arguments are strings sent with SqlDbType.DateTime, so each must be
            // text that can convert to a date when the parameter is sent.
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_HSPR_Fees_BankCustCountFilter";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@StartDate,@EndDate";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("StartDate", strStartDate, System.Data.SqlDbType.DateTime);
            DbParam.Add("EndDate", strEndDate, System.Data.SqlDbType.DateTime);
           
            System.Data.DataTable DT = DAccess.DataTable(DbParam);
            this.Dispose();
            return DT;
        }
        public Int64 HSPR_BankSurr_InsUpdate(int CommID, string UserCode, string BankName, string ChargeMode, Int64 UseRepID, decimal HandlingCharge, int IsMerge)
        {
            // Forwards to the full overload with an empty OrganizeCode and BuildSNum 0, keeping
            // IsMerge as given.
            return HSPR_BankSurr_InsUpdate(CommID, UserCode, BankName, ChargeMode, UseRepID, HandlingCharge, "", 0, IsMerge);
        }
        /// <summary>
        /// 新增划帐批次
        /// </summary>
        public Int64 HSPR_BankSurr_InsUpdate(int CommID, string UserCode, string BankName, string ChargeMode, Int64 UseRepID, decimal HandlingCharge, string OrganizeCode, int BuildSNum, int IsMerge)
        {

            // Holds the SurrID read back from the output parameter and stays 0 until that read.
            Int64 TrxId = 0;
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_HSPR_BankSurr_InsUpdate";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@BankName,@ChargeMode,@UseRepID,@HandlingCharge,@OrganizeCode,@BuildSNum,@IsMerge";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // UserCode, BankName and ChargeMode each go through the length overload with 20, and
            // OrganizeCode below with 100.
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("BankName", BankName, 20);
            DbParam.Add("ChargeMode", ChargeMode, 20);
            DbParam.Add("UseRepID", UseRepID, System.Data.SqlDbType.BigInt);
            DbParam.Add("HandlingCharge", HandlingCharge, System.Data.SqlDbType.Decimal);
            DbParam.Add("OrganizeCode", OrganizeCode, 100);
            DbParam.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            // IsMerge travels as SmallInt.
            DbParam.Add("IsMerge", IsMerge, System.Data.SqlDbType.SmallInt);
            
            DAccess.PrepareCall(DbParam);
            // Registers @SurrID as a BigInt output with size 0 after PrepareCall. DataTable() then
            // runs the procedure, and GetInt64 reads the new batch id by its bare name.
            DAccess.RegisterOutParameter("@SurrID", System.Data.SqlDbType.BigInt, 0);
            System.Data.DataTable DT = DAccess.DataTable();
            TrxId = DAccess.GetInt64("SurrID");
            this.Dispose();
            return TrxId;


        }

        /// <summary>
        /// Passes one bank result line, identified by SurrID, account, amount, return code,
        /// message, bank name and SNum, to Proc_HSPR_BankRecordBatch_Deal. Nothing is read back.
        /// </summary>
        public void HSPR_BankRecordBatch_Deal(Int64 SurrID, int CommID, string BankAccount, decimal ActPaidAmount, string ReturnCode, string ErrMsg, string BankName, int SNum)
        {

            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_HSPR_BankRecordBatch_Deal";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SurrID,@CommID,@BankAccount,@ActPaidAmount,@ReturnCode,@ErrMsg,@BankName,@SNum";
            DbParam.Add("SurrID", SurrID, System.Data.SqlDbType.BigInt);
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // Text lengths here are 30 for the account, 10 for the return code and 50 for the
            // message and bank name.
            DbParam.Add("BankAccount", BankAccount, 30);
            DbParam.Add("ActPaidAmount", ActPaidAmount, System.Data.SqlDbType.Decimal);
            DbParam.Add("ReturnCode", ReturnCode, 10);
            DbParam.Add("ErrMsg", ErrMsg, 50);
            DbParam.Add("BankName", BankName, 50);
            DbParam.Add("SNum", SNum, System.Data.SqlDbType.Int);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// Takes the same inputs as HSPR_BankRecordBatch_Deal, except that BillSign replaces
        /// BankName, and returns a code.
        /// </summary>
        public string HSPR_BankRecordBatch_DealCheck(Int64 SurrID, int CommID, string BankAccount, decimal ActPaidAmount, string ReturnCode, string ErrMsg, string BillSign, int SNum)
        {
            string strDealCode = "";
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_HSPR_BankRecordBatch_DealCheck";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SurrID,@CommID,@BankAccount,@ActPaidAmount,@ReturnCode,@ErrMsg,@BillSign,@SNum";
            DbParam.Add("SurrID", SurrID, System.Data.SqlDbType.BigInt);
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("BankAccount", BankAccount, 30);
            DbParam.Add("ActPaidAmount", ActPaidAmount, System.Data.SqlDbType.Decimal);
            DbParam.Add("ReturnCode", ReturnCode, 10);
            DbParam.Add("ErrMsg", ErrMsg, 50);
            DbParam.Add("BillSign", BillSign, 50);
            DbParam.Add("SNum", SNum, System.Data.SqlDbType.Int);
            
            System.Data.DataTable DT = DAccess.DataTable(DbParam);
            // With no rows the result is the empty string. Otherwise it is the first cell as text,
            // and a null cell also gives the empty string.
            if (DT.Rows.Count > 0)
            {
                strDealCode = DT.Rows[0][0].ToString();
            }
            DT.Dispose();
            this.Dispose();
            return strDealCode;
        }


        /// <summary>
        /// 插入基础
        /// </summary>
        public void HSPR_BankRecordBatch_Base_Insert(ref DBComTables.Charges.TbHSPRBankRecordBatch Item)
        {
            // Inserts a record batch row through RDAHSPRBankRecordBatch using the helper's Insert
            // command.
            RuleDataAchieve.Charges.RDAHSPRBankRecordBatch RDAAuthen = new RuleDataAchieve.Charges.RDAHSPRBankRecordBatch();
            RDAAuthen.Item = Item;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        /// <summary>
        /// 更新基础
        /// </summary>
        public void HSPR_BankRecordBatch_Base_Update(ref DBComTables.Charges.TbHSPRBankRecordBatch Item)
        {
            // Updates a record batch row from Item's values.
            RuleDataAchieve.Charges.RDAHSPRBankRecordBatch RDAAuthen = new RuleDataAchieve.Charges.RDAHSPRBankRecordBatch();
            RDAAuthen.Item = Item;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        public void HSPR_BankRecordBatch_Base_Delete(long IID)
        {
            // Deletes a record batch row chosen by IID alone.
            RuleDataAchieve.Charges.RDAHSPRBankRecordBatch RDAAuthen = new RuleDataAchieve.Charges.RDAHSPRBankRecordBatch();
            RDAAuthen.Item.IID = IID;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        public System.Data.DataTable HSPR_BankRecordBatch_Base_Filter(ref DBComTables.Charges.TbHSPRBankRecordBatch Item)
        {
            // Filters record batch rows by Item's fields. The caller owns the returned DataTable.
            RuleDataAchieve.Charges.RDAHSPRBankRecordBatch RDAAuthen = new RuleDataAchieve.Charges.RDAHSPRBankRecordBatch();
            RDAAuthen.Item = Item;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable DT = DAccess.DataTable(DbParam);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// Pages view_HSPR_BankRecordBatch_Filter in IID order. SortType is 0 here, where the
        /// BankSurr and temp-table pages use 1.
        /// </summary>
        public System.Data.DataTable HSPR_BankRecordBatch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            System.Data.DataTable DT = null;
            string tableName = "view_HSPR_BankRecordBatch_Filter";
            string strGetFields = "*";
            string fldName = "IID";
            int SortType = 0;
            string strWhere = "";
            string OrderBy = "IID";
            int Recordcount = 0;
            strWhere = " ";
            strWhere += SQLEx;


            DT = this.GetProcCutPages(out Counts, out pageCount, tableName, strGetFields, PageSize, PageNo, fldName, SortType, strWhere, OrderBy, Recordcount);
            return DT;

        }

        /// <summary>
        /// 插入基础
        /// </summary>
        public void HSPR_BankRecordDetail_Base_Insert(ref DBComTables.Charges.TbHSPRBankRecordDetail Item)
        {
            // Inserts a record detail row through RDAHSPRBankRecordDetail.
            RuleDataAchieve.Charges.RDAHSPRBankRecordDetail RDAAuthen = new RuleDataAchieve.Charges.RDAHSPRBankRecordDetail();
            RDAAuthen.Item = Item;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        /// <summary>
        /// 更新基础
        /// </summary>
        public void HSPR_BankRecordDetail_Base_Update(ref DBComTables.Charges.TbHSPRBankRecordDetail Item)
        {
            // Updates a record detail row from Item.
            RuleDataAchieve.Charges.RDAHSPRBankRecordDetail RDAAuthen = new RuleDataAchieve.Charges.RDAHSPRBankRecordDetail();
            RDAAuthen.Item = Item;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        public void HSPR_BankRecordDetail_Base_Delete(long IID)
        {
            // Deletes a record detail row by IID, the only field set on the helper's Item.
            RuleDataAchieve.Charges.RDAHSPRBankRecordDetail RDAAuthen = new RuleDataAchieve.Charges.RDAHSPRBankRecordDetail();
            RDAAuthen.Item.IID = IID;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            
            DAccess.Excute(DbParam);
            this.Dispose();
        }
        public System.Data.DataTable HSPR_BankRecordDetail_Base_Filter(ref DBComTables.Charges.TbHSPRBankRecordDetail Item)
        {
            // Filters record detail rows. The caller owns the result.
            RuleDataAchieve.Charges.RDAHSPRBankRecordDetail RDAAuthen = new RuleDataAchieve.Charges.RDAHSPRBankRecordDetail();
            RDAAuthen.Item = Item;
            KernelDev.DataAccess.DbParamters DbParam = RDAAuthen.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable DT = DAccess.DataTable(DbParam);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// Pages view_HSPR_BankRecordDetail_Filter in IID order with SortType 0, using the same
        /// space-plus-SQLEx where text as the other CutPage methods.
        /// </summary>
        public System.Data.DataTable HSPR_BankRecordDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            System.Data.DataTable DT = null;
            string tableName = "view_HSPR_BankRecordDetail_Filter";
            string strGetFields = "*";
            string fldName = "IID";
            int SortType = 0;
            string strWhere = "";
            string OrderBy = "IID";
            int Recordcount = 0;
            strWhere = " ";
            strWhere += SQLEx;


            DT = this.GetProcCutPages(out Counts, out pageCount, tableName, strGetFields, PageSize, PageNo, fldName, SortType, strWhere, OrderBy, Recordcount);
            return DT;

        }
        /// <summary>
        /// Here SQLEx is sent to the procedure as a string parameter of length 1000, rather than
        /// being joined into a where text as the CutPage methods do.
        /// </summary>
        public System.Data.DataTable HSPR_BankRecordDetail_StatFilter(string SQLEx)
        {

            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();
            DbParam.CommandText = "Proc_HSPR_BankRecordDetail_StatFilter";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SQLEx";
            DbParam.Add("SQLEx", SQLEx, 1000);
           
            System.Data.DataTable DT = DAccess.DataTable(DbParam);
            this.Dispose();
            return DT;
        }
    }
}
