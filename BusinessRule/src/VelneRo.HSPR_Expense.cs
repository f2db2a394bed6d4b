/*
 * Wraps property-expense, contract-fee, express-item, shop and room-booking operations as database
 * calls on the partial class. Three patterns repeat: methods that build DbParamters by hand to
 * name a stored procedure and its typed parameters; methods that hand a Tb item to an RDA object,
 * which turns it into parameters for an Insert, Update, Delete, Filter or GetMaxNum operation; and
 * CutPage methods that describe a view, a sort column and a key column and pass a raw filter
 * fragment to the paging helper. The entrust-room and viewing-appointment inserts first read a
 * number through a GetMaxNum helper and then insert with it, so those two steps run in that order
 * on one instance. The methods end by calling this.Dispose(), except the CutPage methods and the
 * private max-number helper.
 */
using System;
using System.Data;
using DBComTables.TELTEVIA;
using DBComTables.Shop;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
using RuleDataAchieve.Shop;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 房产具体业务逻辑定义
        /// <summary>
        /// Passes the caller's filter text as one string parameter capped at 1000 characters and
        /// returns the procedure's table as is. The text is sent as data, not joined into SQL here,
        /// so how it is applied is up to the procedure. The table is taken into dT before
        /// this.Dispose() runs.
        /// </summary>
        public DataTable HSPR_ExpenseFees_SumFilter(string SQLEx)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_ExpenseFees_SumFilter";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@SQLEx";
            DP.Add("SQLEx", SQLEx, 1000);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
            return dT;
        }

        /// <summary>
        /// Pages the fees filter view through GetProcCutPages. That helper takes Counts before
        /// pageCount, the reverse of this method's own out order, and PageSize before PageNo.
        /// Arguments are matched by position, so the order in the call below must be kept.
        /// </summary>
        public DataTable HSPR_ExpenseFees_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string pviewName;
            string pviewFiled;
            string pwhere;
            int pDESC;
            string porder;
            string ptbName;
            int pindex;

            pviewName = "view_HSPR_ExpenseFees_Filter";
            pviewFiled = "*";
            porder = "IID";
            pDESC = 0;
            pwhere = "";
            ptbName = "IID";
            pindex = 0;

            // SQLEx is appended after one space as a raw fragment of the filter text. An empty
            // SQLEx leaves only the space, and the text is not checked here.
            pwhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, pviewName, pviewFiled, PageSize, PageNo, porder, pDESC, pwhere, ptbName, pindex);
            return dt;
        }

        /// <summary>
        /// Sets the redo flag of a single fee row found by IID, with the flag sent as SmallInt. The
        /// table returned by the call is not read, so the method gives the caller nothing back.
        /// </summary>
        public void HSPR_ExpenseFees_UpdateIsRedo(long IID, int IsRedo)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_ExpenseFees_UpdateIsRedo";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@IID,@IsRedo";
            DP.Add("IID", IID, SqlDbType.BigInt);
            DP.Add("IsRedo", IsRedo, SqlDbType.SmallInt);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
        }

        /// <summary>
        /// Sets the same flag as HSPR_ExpenseFees_UpdateIsRedo, but on every row the procedure
        /// selects with the filter text. One call can therefore change many rows.
        /// </summary>
        public void HSPR_ExpenseFees_UpdateAllIsRedo(string SQLEx,int IsRedo)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_ExpenseFees_UpdateAllIsRedo";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@SQLEx,@IsRedo";
            DP.Add("SQLEx", SQLEx, 1000);
            DP.Add("IsRedo", IsRedo, SqlDbType.SmallInt);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
        }

        /// <summary>
        /// Returns the procedure's summary table for one expense, keyed by ExpenseID as BigInt.
        /// </summary>
        public DataTable HSPR_ExpenseFees_Statist(long ExpenseID)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_ExpenseFees_Statist";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@ExpenseID";
            DP.Add("ExpenseID", ExpenseID, SqlDbType.BigInt);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
            return dT;
        }

        /// <summary>
        /// Runs the insert procedure with the expense header values and reads nothing back, so the
        /// caller does not get a new ExpenseID from here. ExpenseDate arrives as a string but is
        /// typed DateTime, so it must be text the data layer can convert. ExpenseMemo is capped at
        /// 50 characters here, while HSPR_Expense_Update allows 200.
        /// </summary>
        public void HSPR_Expense_InsertSel(int CommID, string ExpenseDate, string ExpenseUserCode, string ChargeMode, string ExpenseBillsSign, string ExpenseMemo)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_Expense_InsertSel";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@CommID,@ExpenseDate,@ExpenseUserCode,@ChargeMode,@ExpenseBillsSign,@ExpenseMemo";
            DP.Add("CommID", CommID, SqlDbType.Int);
            DP.Add("ExpenseDate", ExpenseDate, SqlDbType.DateTime );
            DP.Add("ExpenseUserCode", ExpenseUserCode, 20);
            DP.Add("ChargeMode", ChargeMode, 20);
            DP.Add("ExpenseBillsSign", ExpenseBillsSign, 20);
            DP.Add("ExpenseMemo", ExpenseMemo, 50);
            this.DAccess.Excute(DP);
            this.Dispose();
        }

        /// <summary>
        /// Returns expense rows picked by the procedure from the filter text. The text is capped at
        /// 1000 characters, like the other SQLEx parameters.
        /// </summary>
        public DataTable HSPR_Expense_Filter(string SQLEx)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_Expense_Filter";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@SQLEx";
            DP.Add("SQLEx", SQLEx, 1000);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
            return dT;
        }

        /// <summary>
        /// Rewrites the header fields of the expense found by ExpenseID. All five values are sent,
        /// so any that the caller leaves empty are sent as empty too.
        /// </summary>
        public void HSPR_Expense_Update(long ExpenseID, string ExpenseDate, string ExpenseUserCode, string ChargeMode, string ExpenseBillsSign, string ExpenseMemo)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_Expense_Update";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@ExpenseID,@ExpenseDate,@ExpenseUserCode,@ChargeMode,@ExpenseBillsSign,@ExpenseMemo";
            DP.Add("ExpenseID", ExpenseID,SqlDbType.BigInt);
            DP.Add("ExpenseDate", ExpenseDate, SqlDbType.DateTime);
            DP.Add("ExpenseUserCode", ExpenseUserCode, 20);
            DP.Add("ChargeMode", ChargeMode, 20);
            DP.Add("ExpenseBillsSign", ExpenseBillsSign, 20);
            DP.Add("ExpenseMemo", ExpenseMemo, 200);
            this.DAccess.Excute(DP);
            this.Dispose();
        }

        public DataTable HSPR_Expense_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string pviewName;
            string pviewFiled;
            string pwhere;
            int pDESC;
            string porder;
            string ptbName;
            int pindex;

            pviewName = "view_HSPR_Expense_Filter";
            pviewFiled = "*";
            porder = "ExpenseID";
            // ExpenseID is both the sort column and the key column, and pDESC is 1 here. The
            // IID-ordered fee pages pass 0.
            pDESC = 1;
            pwhere = "";
            ptbName = "ExpenseID";
            pindex = 0;

            pwhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, pviewName, pviewFiled, PageSize, PageNo, porder, pDESC, pwhere, ptbName, pindex);
            return dt;
        }

        /// <summary>
        /// Calls the cancel procedure for one expense and passes RedoUserCode as the acting user.
        /// Nothing is returned.
        /// </summary>
        public void HSPR_Expense_Cancel(long ExpenseID, string RedoUserCode)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_Expense_Cancel";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@ExpenseID,@RedoUserCode";
            DP.Add("ExpenseID", ExpenseID, SqlDbType.BigInt);
            DP.Add("RedoUserCode", RedoUserCode, 20);
            this.DAccess.Excute(DP);
            this.Dispose();
        }

        /// <summary>
        /// Runs the fee insert-or-update procedure scoped only by community and user. No expense
        /// key is involved, so its effect is set by the procedure from those two values.
        /// </summary>
        public void HSPR_Expense_FeesInsUpdate(int CommID, string UserCode)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_Expense_FeesInsUpdate";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@CommID,@UserCode";
            DP.Add("CommID", CommID, SqlDbType.Int);
            DP.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(DP);
            this.Dispose();
        }

        /// <summary>
        /// Pages the contract search view by IID in the same way as the other CutPage methods.
        /// </summary>
        public DataTable HSPR_ExpenseContSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string pviewName;
            string pviewFiled;
            string pwhere;
            int pDESC;
            string porder;
            string ptbName;
            int pindex;

            pviewName = "view_HSPR_ExpenseContSearch_Filter";
            pviewFiled = "*";
            porder = "IID";
            pDESC = 0;
            pwhere = "";
            ptbName = "IID";
            pindex = 0;

            pwhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, pviewName, pviewFiled, PageSize, PageNo, porder, pDESC, pwhere, ptbName, pindex);
            return dt;
        }
       
        /// <summary>
        /// Contract counterpart of HSPR_Expense_FeesInsUpdate, scoped by the same CommID and
        /// UserCode pair.
        /// </summary>
        public void HSPR_Expense_ContFeesInsUpdate(int CommID, string UserCode)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_Expense_ContFeesInsUpdate";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@CommID,@UserCode";
            DP.Add("CommID", CommID, SqlDbType.Int);
            DP.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(DP);
            this.Dispose();
        }

        /// <summary>
        /// Sets the selection flag of one contract search row by IID, with the flag as SmallInt.
        /// The result table is not used.
        /// </summary>
        public void HSPR_ExpenseContSearch_UpdateIsSel(long IID, int IsSel)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_ExpenseContSearch_UpdateIsSel";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@IID,@IsSel";
            DP.Add("IID", IID, SqlDbType.BigInt);
            DP.Add("IsSel", IsSel, SqlDbType.SmallInt);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
        }

        /// <summary>
        /// Applies one IsSel value to every contract search row matched by the filter text.
        /// </summary>
        public void HSPR_ExpenseContSearch_UpdateAllIsSel(string SQLEx, int IsSel)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_ExpenseContSearch_UpdateAllIsSel";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@SQLEx,@IsSel";
            DP.Add("SQLEx", SQLEx, 1000);
            DP.Add("IsSel", IsSel, SqlDbType.SmallInt);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
        }

        /// <summary>
        /// Returns statistics for a community and user pair, not for an expense. It uses the same
        /// two values that HSPR_Expense_ContFeesInsUpdate takes.
        /// </summary>
        public DataTable HSPR_ExpenseContSearch_Statist(int CommID, string UserCode)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_ExpenseContSearch_Statist";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@CommID,@UserCode";
            DP.Add("CommID", CommID, SqlDbType.Int);
            DP.Add("UserCode", UserCode, 20);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
            return dT;
        }

        /// <summary>
        /// Contract version of HSPR_Expense_InsertSel. It also sends UserCode and UnitBillsSign,
        /// and it keeps the same 50-character memo cap and the same string-as-DateTime rule for
        /// ExpenseDate.
        /// </summary>
        public void HSPR_Expense_ContInsertSel(int CommID, string UserCode, string ExpenseDate, string ExpenseUserCode, string ChargeMode, string ExpenseBillsSign, string UnitBillsSign, string ExpenseMemo)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_Expense_ContInsertSel";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@CommID,@UserCode,@ExpenseDate,@ExpenseUserCode,@ChargeMode,@ExpenseBillsSign,@UnitBillsSign,@ExpenseMemo";
            DP.Add("CommID", CommID, SqlDbType.Int);
            DP.Add("UserCode", UserCode, 20);
            DP.Add("ExpenseDate", ExpenseDate, SqlDbType.DateTime);
            DP.Add("ExpenseUserCode", ExpenseUserCode, 20);
            DP.Add("ChargeMode", ChargeMode, 20);
            DP.Add("ExpenseBillsSign", ExpenseBillsSign, 20);
            DP.Add("UnitBillsSign", UnitBillsSign, 20);
            DP.Add("ExpenseMemo", ExpenseMemo, 50);
            this.DAccess.Excute(DP);
            this.Dispose();
        }

        /// <summary>
        /// Returns contract fee rows selected by the procedure from the filter text.
        /// </summary>
        public DataTable HSPR_ExpenseContFees_Filter(string SQLEx)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_ExpenseContFees_Filter";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@SQLEx";
            DP.Add("SQLEx", SQLEx, 1000);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
            return dT;
        }

        /// <summary>
        /// Pages the contract fee view by IID, ascending with pDESC 0.
        /// </summary>
        public DataTable HSPR_ExpenseContFees_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string pviewName;
            string pviewFiled;
            string pwhere;
            int pDESC;
            string porder;
            string ptbName;
            int pindex;

            pviewName = "view_HSPR_ExpenseContFees_Filter";
            pviewFiled = "*";
            porder = "IID";
            pDESC = 0;
            pwhere = "";
            ptbName = "IID";
            pindex = 0;

            pwhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, pviewName, pviewFiled, PageSize, PageNo, porder, pDESC, pwhere, ptbName, pindex);
            return dt;
        }

        public DataTable HSPR_FeesCont_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string pviewName;
            string pviewFiled;
            string pwhere;
            int pDESC;
            string porder;
            string ptbName;
            int pindex;

            pviewName = "view_HSPR_FeesCont_Filter";
            pviewFiled = "*";
            // Sorts by two columns, customer then due date, while FeesID serves as the key column.
            // This is the only page here whose sort and key columns differ in count.
            porder = "CustID,FeesDueDate";
            pDESC = 0;
            pwhere = "";
            ptbName = "FeesID";
            pindex = 0;

            // The spaced fragment built first is replaced on the next line, so only the full
            // SELECT statement reaches the helper.
            pwhere = " " + SQLEx;
            // Builds a complete statement with a WHERE 1=1 prefix. A non-empty SQLEx must
            // therefore start with a connector: " AND CustID=5" gives "...WHERE 1=1  AND
            // CustID=5". This text goes to GetProcCutPagesPage, not GetProcCutPages.
            pwhere="SELECT * FROM view_HSPR_FeesCont_Filter WHERE 1=1 "+ SQLEx;
            dt = GetProcCutPagesPage(out Counts, out pageCount, pviewName, pviewFiled, PageSize, PageNo, porder, pDESC, pwhere, ptbName, pindex);
            return dt;
        }

        /// <summary>
        /// Splits one contract fee between two customers. Each side has its own due date and
        /// amount, paired by suffix 1 and 2. The amounts are sent as given, with no check here that
        /// they add up to anything.
        /// </summary>
        public void HSPR_ContractPayFees_SplitInsert(long FeesID, string FeesSplitDate, long CustID1, long CustID2,
            string AccountsDueDate1, string AccountsDueDate2, decimal DueAmount1, decimal DueAmount2, string UserCode)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_ContractPayFees_SplitInsert";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@FeesID,@FeesSplitDate,@CustID1,@CustID2,@AccountsDueDate1,@AccountsDueDate2,@DueAmount1,@DueAmount2,@UserCode";
            DP.Add("FeesID", FeesID, SqlDbType.BigInt);
            DP.Add("FeesSplitDate", FeesSplitDate, SqlDbType.DateTime);
            DP.Add("CustID1", CustID1, SqlDbType.BigInt);
            DP.Add("CustID2", CustID2, SqlDbType.BigInt);
            DP.Add("AccountsDueDate1", AccountsDueDate1, SqlDbType.DateTime);
            DP.Add("AccountsDueDate2", AccountsDueDate2, SqlDbType.DateTime);
            DP.Add("DueAmount1", DueAmount1, SqlDbType.Decimal);
            DP.Add("DueAmount2", DueAmount2, SqlDbType.Decimal);
            DP.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(DP);
            this.Dispose();
        }

        public DataTable HSPR_ExpenseSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string pviewName;
            string pviewFiled;
            string pwhere;
            int pDESC;
            string porder;
            string ptbName;
            int pindex;

            pviewName = "view_HSPR_ExpenseSearch_Filter";
            pviewFiled = "*";
            // Sorts by BillsSign but uses IID as the key column, so rows with equal BillsSign
            // values are told apart only by the key.
            porder = "BillsSign";
            pDESC = 0;
            pwhere = "";
            ptbName = "IID";
            pindex = 0;

            pwhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, pviewName, pviewFiled, PageSize, PageNo, porder, pDESC, pwhere, ptbName, pindex);
            return dt;
        }
      
        /// <summary>
        /// Sets the selection flag of one expense search row by IID. The result table is not used.
        /// </summary>
        public void HSPR_ExpenseSearch_UpdateIsSel(long IID, int IsSel)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_ExpenseSearch_UpdateIsSel";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@IID,@IsSel";
            DP.Add("IID", IID, SqlDbType.BigInt);
            DP.Add("IsSel", IsSel, SqlDbType.SmallInt);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
        }

        /// <summary>
        /// Applies one IsSel value to every expense search row the filter text matches.
        /// </summary>
        public void HSPR_ExpenseSearch_UpdateAllIsSel(string SQLEx, int IsSel)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_ExpenseSearch_UpdateAllIsSel";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@SQLEx,@IsSel";
            DP.Add("SQLEx", SQLEx, 1000);
            DP.Add("IsSel", IsSel, SqlDbType.SmallInt);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
        }

        /// <summary>
        /// Returns the expense search statistics for a community. Only CommID is sent, so no user
        /// scope applies.
        /// </summary>
        public DataTable HSPR_ExpenseSearch_Statist(int CommID)
        {
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_ExpenseSearch_Statist";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@CommID";
            DP.Add("CommID", CommID, SqlDbType.Int);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
            return dT;
        }

        /// <summary>
        /// Pages the bank payment view by PaySuccessDate with pDESC 1, using Id as the key column.
        /// The filter fragment is joined with a leading space, as in the other pages.
        /// </summary>
        public DataTable HSPR_Bank_JiaoTongPay(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string pviewName;
            string pviewFiled;
            string pwhere;
            int pDESC;
            string porder;
            string ptbName;
            int pindex;

            pviewName = "View_SearchBankJiaoTongPayNew";
            pviewFiled = "*";
            porder = "PaySuccessDate";
            pDESC = 1;
            pwhere = "";
            ptbName = "Id";
            pindex = 0;

            pwhere =" "+SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, pviewName, pviewFiled, PageSize, PageNo, porder, pDESC, pwhere, ptbName, pindex);
            return dt;
        }

        #endregion


        #region 房产业务表-快递管理TbHSPRExpress
        /// <summary>
        /// Lets the RDA object build the insert parameters from the caller's item. Item is taken by
        /// ref but is not changed here, and the returned table is not read.
        /// </summary>
        public void HSPR_Express_Base_Insert(ref TbHSPRExpress Item)
        {
            RDAHSPRExpress RDA = new RDAHSPRExpress();
            RDA.Item = Item;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
        }

        /// <summary>
        /// Update built the same way from the whole item, so every field the RDA object maps is
        /// sent.
        /// </summary>
        public void HSPR_Express_Base_Update(ref TbHSPRExpress Item)
        {
            RDAHSPRExpress RDA = new RDAHSPRExpress();
            RDA.Item = Item;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
        }

        /// <summary>
        /// Only EMSId is set on the RDA object's own item before the delete parameters are built.
        /// The other fields keep whatever that item already holds.
        /// </summary>
        public void HSPR_Express_Base_Delete(int EMSId)
        {
            RDAHSPRExpress RDA = new RDAHSPRExpress();
            RDA.Item.EMSId = EMSId;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
        }

        /// <summary>
        /// Filter parameters come from the fields of the caller's item, and the resulting table is
        /// returned.
        /// </summary>
        public DataTable HSPR_Express_Base_Filter(ref TbHSPRExpress Item)
        {
            RDAHSPRExpress RDA = new RDAHSPRExpress();
            RDA.Item = Item;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
            return dT;
        }

        /// <summary>
        /// Pages the express view by PmGetDate with pDESC 1, using EMSId as the key column.
        /// </summary>
        public DataTable HSPR_Express_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string pviewName;
            string pviewFiled;
            string pwhere;
            int pDESC;
            string porder;
            string ptbName;
            int pindex;

            pviewName = "VIEW_HSPR_Express_Filter";
            pviewFiled = "*";
            porder = "PmGetDate";
            pDESC = 1;
            pwhere = "";
            ptbName = "EMSId";
            pindex = 0;

            pwhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, pviewName, pviewFiled, PageSize, PageNo, porder, pDESC, pwhere, ptbName, pindex);
            int i = dt.Rows.Count;
            return dt;
        }
        #endregion 房产业务表-快递管理TbHSPRExpress-End


        #region 商铺商家sp_Shop_Businesses
        /// <summary>
        /// Pages the shop business view by BusiID, which is both the sort and the key column, with
        /// pDESC 1.
        /// </summary>
        public DataTable Shop_Businesses_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string pviewName;
            string pviewFiled;
            string pwhere;
            int pDESC;
            string porder;
            string ptbName;
            int pindex;

            pviewName = "view_Shop_Businesses_Filter";
            pviewFiled = "*";
            porder = "BusiID";
            pDESC = 1;
            pwhere = "";
            ptbName = "BusiID";
            pindex = 0;

            pwhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, pviewName, pviewFiled, PageSize, PageNo, porder, pDESC, pwhere, ptbName, pindex);
            return dt;
        }
        /// <summary>
        /// Runs the insert through Excute instead of reading a table. Any key set by the database
        /// is not copied back into Item here.
        /// </summary>
        public void Shop_Businesses_Insert(ref TbShopBusinesses Item)
        {
            RDAShopBusinesses RDA = new RDAShopBusinesses();
            RDA.Item = Item;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Insert);
            this.DAccess.Excute(DP);
            this.Dispose();
        }
        /// <summary>
        /// Sends the whole item through the RDA update mapping.
        /// </summary>
        public void Shop_Businesses_Update(ref TbShopBusinesses Item)
        {
            RDAShopBusinesses RDA = new RDAShopBusinesses();
            RDA.Item = Item;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Update);
            this.DAccess.Excute(DP);
            this.Dispose();
        }
        public void Shop_Businesses_Delete(string BusiID)
        {
            RDAShopBusinesses RDA = new RDAShopBusinesses();
            // int.Parse runs before any database call. A null, non-numeric or out-of-range BusiID
            // throws at this point, and nothing is deleted.
            RDA.Item.BusiID =int.Parse(BusiID);
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Delete);
            this.DAccess.Excute(DP);
            this.Dispose();
        }
        /// <summary>
        /// Returns the businesses matched by the caller's item fields.
        /// </summary>
        public DataTable Shop_Businesses_Filter(ref TbShopBusinesses Item)
        {
            RDAShopBusinesses RDA = new RDAShopBusinesses();
            RDA.Item = Item;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
            return dT;
        }
        #endregion 商铺商家sp_Shop_Businesses-End

        #region 商铺商家商品类型sp_Shop_CommodityType

        /// <summary>
        /// Inserts a commodity type through the RDA mapping, using Excute.
        /// </summary>
        public void Shop_CommodityType_Insert(ref TbShopCommodityType Item)
        {
            RDAShopCommodityType RDA = new RDAShopCommodityType();
            RDA.Item = Item;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Insert);
            this.DAccess.Excute(DP);
            this.Dispose();
        }
        /// <summary>
        /// Update built from the whole commodity type item.
        /// </summary>
        public void Shop_CommodityType_Update( ref TbShopCommodityType Item)
        {
            RDAShopCommodityType RDA = new RDAShopCommodityType();
            RDA.Item = Item;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Update);
            this.DAccess.Excute(DP);
            this.Dispose();
        }
        public void Shop_CommodityType_Delete(string CommTypeCode)
        {
            RDAShopCommodityType RDA = new RDAShopCommodityType();
            // Commodity types are deleted by a string code, with no parsing step, unlike the
            // integer BusiID delete.
            RDA.Item.CommTypeCode =CommTypeCode;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Delete);
            this.DAccess.Excute(DP);
            this.Dispose();
        }
        /// <summary>
        /// Returns the commodity types matched by the caller's item fields.
        /// </summary>
        public DataTable Shop_CommodityType_Filter(ref TbShopCommodityType Item)
        {
            RDAShopCommodityType RDA = new RDAShopCommodityType();
            RDA.Item = Item;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
            return dT;
        }
        #endregion 商铺商家商品类型sp_Shop_CommodityType-End


        #region 房产托管房

        public long HSPR_EntrustRoom_Base_Insert(ref TbHSPREntrustRoom Item)
        {
            // Reads a number for the community with an empty filter. This must happen before the
            // insert, because the value becomes the new row's key.
            long MaxNum = m_HSPR_EntrustRoom_GetMaxNum(Item.CommID, "");//返回最大编号
            // Because Item is passed by ref, the caller's item also ends up holding the EntrustID
            // written here.
            Item.EntrustID =  MaxNum;
            RDAHSPREntrustRoom RDA = new RDAHSPREntrustRoom();
            RDA.Item = Item;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Insert);
            this.DAccess.Excute(DP);
            this.Dispose();
            // Returns the same number used as the key. If the lookup yields 0, the row is inserted
            // with EntrustID 0 and 0 is returned.
            return MaxNum;
        }

        public void HSPR_EntrustRoom_Base_Update(ref TbHSPREntrustRoom Item)
        {
            RDAHSPREntrustRoom RDA = new RDAHSPREntrustRoom();
            RDA.Item = Item;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Update);
            this.DAccess.Excute(DP);
            this.Dispose();
        }

        /// <summary>
        /// Deletes by EntrustID alone, set on the RDA object's own item.
        /// </summary>
        public void HSPR_EntrustRoom_Base_Delete(Int64 EntrustID)
        {
            RDAHSPREntrustRoom RDA = new RDAHSPREntrustRoom();
            RDA.Item.EntrustID = EntrustID;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Delete);
            this.DAccess.Excute(DP);
            this.Dispose();
        }

        /// <summary>
        /// Returns entrust rooms matched by the caller's item fields.
        /// </summary>
        public DataTable HSPR_EntrustRoom_Base_Filter(ref TbHSPREntrustRoom Item)
        {
            RDAHSPREntrustRoom RDA = new RDAHSPREntrustRoom();
            RDA.Item = Item;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
            return dT;
        }

        /// <summary>
        /// Pages the entrust room view by EntrustID, ascending with pDESC 0.
        /// </summary>
        public DataTable HSPR_EntrustRoom_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string pviewName;
            string pviewFiled;
            string pwhere;
            int pDESC;
            string porder;
            string ptbName;
            int pindex;

            pviewName = "view_HSPR_EntrustRoom_Filter";
            pviewFiled = "*";
            porder = "EntrustID";
            pDESC = 0;
            pwhere = "";
            ptbName = "EntrustID";
            pindex = 0;


            pwhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, pviewName, pviewFiled, PageSize, PageNo, porder, pDESC, pwhere, ptbName, pindex);
            return dt;
        }
        /// <summary>
        /// Private variant used by HSPR_EntrustRoom_Base_Insert. It disposes only dT, not this
        /// instance, so the Excute call that follows in the insert runs before the insert calls
        /// this.Dispose().
        /// </summary>
        private long m_HSPR_EntrustRoom_GetMaxNum(int CommID, string strSQL)
        {
            Int64 MaxNum = 0;

            RDAHSPREntrustRoom RDA = new RDAHSPREntrustRoom();
            RDA.Item.CommID = CommID;
            RDA.Item.SQLEx = strSQL;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dT = DAccess.DataTable(DP);
            // An empty result leaves MaxNum at 0.
            if (dT.Rows.Count > 0)
            {
                try
                {
                    // The first cell is read as text and converted. If the text is not a whole
                    // number within long range, the exception is swallowed and 0 is returned.
                    MaxNum = System.Convert.ToInt64(dT.Rows[0][0].ToString());
                }
                catch { }
            }
            dT.Dispose();
            return MaxNum;
        }

        /// <summary>
        /// Public form of the max-number lookup with the same 0 fallbacks. It also calls
        /// this.Dispose(), which suits a standalone call made before an insert on a different
        /// instance.
        /// </summary>
        public Int64 HSPR_EntrustRoom_GetMaxNum(int CommID, string strSQL)
        {
            Int64 MaxNum = 0;

            RDAHSPREntrustRoom RDA = new RDAHSPREntrustRoom();
            RDA.Item.CommID = CommID;
            RDA.Item.SQLEx =strSQL;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dT = DAccess.DataTable(DP);
            if (dT.Rows.Count > 0)
            {
                try
                {
                    MaxNum = System.Convert.ToInt64(dT.Rows[0][0].ToString());
                }
                catch { }
            }
            dT.Dispose();
            this.Dispose();
            return MaxNum;

        }

        /// <summary>
        /// Starts by assuming the room can be deleted. Any row from the check procedure flips the
        /// result to false, while an empty table keeps it true.
        /// </summary>
        public bool HSPR_EntrustRoom_CheckDel(long EntrustID)
        {
            bool IsDel = true;
            DbParamters DP = new DbParamters();
            DP.CommandText = "Proc_HSPR_EntrustRoom_CheckDel";
            DP.CommandType = CommandType.StoredProcedure;
            DP.ProcParamters = "@EntrustID";
            DP.Add("EntrustID", EntrustID, SqlDbType.BigInt);
            DataTable dT = DAccess.DataTable(DP);
            if (dT.Rows.Count > 0)
            {
                IsDel = false;
            }
            this.Dispose();
            return IsDel;
        }

        #endregion 房产托管房-End

        #region 房产预约看房

        public long HSPR_Destine_Base_Insert(ref TbHSPRDestine Item)
        {
            // Follows the same order as the entrust-room insert. The number is read first, written
            // into the caller's item as DestID, then used for the insert and returned.
            long MaxNum = m_HSPR_Destine_GetMaxNum(Item.CommID, "");//返回最大编号
            Item.DestID = MaxNum;
            RDAHSPRDestine RDA = new RDAHSPRDestine();
            RDA.Item = Item;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Insert);
            this.DAccess.Excute(DP);
            this.Dispose();
            return MaxNum;
        }

        /// <summary>
        /// Sends the whole appointment item through the RDA update mapping.
        /// </summary>
        public void HSPR_Destine_Base_Update(ref TbHSPRDestine Item)
        {
            RDAHSPRDestine RDA = new RDAHSPRDestine();
            RDA.Item = Item;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Update);
            this.DAccess.Excute(DP);
            this.Dispose();
        }

        /// <summary>
        /// Deletes an appointment by DestID alone.
        /// </summary>
        public void HSPR_Destine_Base_Delete(Int64 DestID)
        {
            RDAHSPRDestine RDA = new RDAHSPRDestine();
            RDA.Item.DestID = DestID;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Delete);
            this.DAccess.Excute(DP);
            this.Dispose();
        }

        /// <summary>
        /// Returns appointments matched by the caller's item fields.
        /// </summary>
        public DataTable HSPR_Destine_Base_Filter(ref TbHSPRDestine Item)
        {
            RDAHSPRDestine RDA = new RDAHSPRDestine();
            RDA.Item = Item;
            DbParamters DP = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dT = DAccess.DataTable(DP);
            this.Dispose();
            return dT;
        }


        #endregion 房产预约看房-End
    }
}
