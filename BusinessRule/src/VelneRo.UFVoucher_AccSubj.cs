/*
 * Wraps a set of voucher reference tables in thin data-access calls plus a few stored-procedure
 * calls. Each Base_ method creates a fresh RuleDataAchieve object, hands it the row item or key,
 * and asks it for a DbParamters set for one DbParamtersEnum operation. Writes run that set through
 * DAccess.Excute and filters through DAccess.DataTable, then this.Dispose() is called. CutPage
 * methods skip that object and pass a fixed view name, an ordering column and the caller's
 * condition text to GetProcCutPages. UFVoucher_Head_InsUpdate needs a fixed call order on DAccess
 * to get its output value: PrepareCall, RegisterOutParameter, DataTable(), then GetInt64.
 */
using System;
using RuleDataAchieve;
using KernelDev.DataAccess;
using RuleDataAchieve.UFVoucher;
using System.Data;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 客商往来参照（New） UFVoucher_CustLease_New
        /// <summary>
        /// Sets the given row as Item on a new RDAUFVoucherCustLease so SQLParamters(Update) builds
        /// its parameters from that row, then executes them without reading any result. Item is
        /// passed by ref but is not reassigned here, so the caller's reference is unchanged
        /// afterwards.
        /// </summary>
        public void UFVoucher_CustLease_Base_Update(ref DBComTables.UFVoucher.TbUFVoucherCustLease Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherCustLease OperSqlDb = new RDAUFVoucherCustLease();

            // SQLParamters reads its values from Item, so Item must be assigned before the
            // parameter set is built; building first would capture the object's own default Item
            // instead.
            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Update);
            // Excute runs the Update and returns nothing to this method. If it throws, the
            // following Dispose line is never reached.
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Deletes by IID alone: only Item.IID is written, on the Item the new
        /// RDAUFVoucherCustLease already holds. This line therefore depends on that object having a
        /// non-null Item straight after construction.
        /// </summary>
        public void UFVoucher_CustLease_Base_Delete(long IID)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherCustLease OperSqlDb = new RDAUFVoucherCustLease();

            OperSqlDb.Item.IID = IID;
            // Every other field of Item keeps whatever value the constructor gave it. Only IID is
            // meant to drive the Delete parameter set.
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Builds a Filter parameter set from the caller's row and returns the rows
        /// DAccess.DataTable reads. The table is stored in ReturnDt before Dispose runs, so the
        /// result is still returned after disposal.
        /// </summary>
        public System.Data.DataTable UFVoucher_CustLease_Base_Filter(ref DBComTables.UFVoucher.TbUFVoucherCustLease Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherCustLease OperSqlDb = new RDAUFVoucherCustLease();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Filter);
            DataTable ReturnDt = DAccess.DataTable(dPara);
            this.Dispose();
            return ReturnDt;
        }
        /// <summary>
        /// Returns one page of view_UFVoucher_CustLease_Filter, ordered by IID. pageCount and
        /// Counts are filled by GetProcCutPages. SQLEx is joined to the condition text as-is, with
        /// no checking or escaping here. Unlike the Base_ methods, this one does not call Dispose.
        /// </summary>
        public System.Data.DataTable UFVoucher_CustLease_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // dr starts as null, but GetProcCutPages always overwrites it, so the null value is
            // never what gets returned.
            System.Data.DataTable dr = null;
            string TableName = "view_UFVoucher_CustLease_Filter";
            // KeyName is "*" and Fields is "IID". Both, along with the two 0 flags, are handed
            // straight to GetProcCutPages, which decides what they mean.
            string KeyName = "*";
            string OrderBy = "IID";
            int OrderByDesc = 0;
            string wheres = "";
            string Fields = "IID";
            int PaixvDesc = 0;
            // The empty initial value of wheres is overwritten, so the result is always a single
            // space followed by SQLEx. For example, "and CommID=5" becomes " and CommID=5". A null
            // SQLEx just gives " ", because C# concatenation treats null as empty.
            wheres = " ";
            wheres += SQLEx;

            // The argument order differs from this method's own parameters. Counts is passed
            // before pageCount, and PageSize before PageNo. Any edit must keep this mapping, or
            // the two counts and the page values will swap.
            dr = this.GetProcCutPages(out Counts, out pageCount, TableName, KeyName, PageSize, PageNo, OrderBy, OrderByDesc, wheres, Fields, PaixvDesc);

            return dr;
        }
        #endregion

        #region 通用辅助项信息表_辅助核算种类的辅助值(存货) UFVoucher_ItemCode_New
        /// <summary>
        /// Inserts one Fitemss row. The caller's Item becomes the source of the Insert parameter
        /// set built by RDAUFVoucherFitemss, and the statement is run with Excute.
        /// </summary>
        public void UFVoucher_Fitemss_Base_Insert(ref DBComTables.UFVoucher.TbUFVoucherFitemss Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherFitemss OperSqlDb = new RDAUFVoucherFitemss();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Same shape as the Insert above, but with DbParamtersEnum.Update. The row identity used
        /// by the update comes from whatever fields Item carries.
        /// </summary>
        public void UFVoucher_Fitemss_Base_Update(ref DBComTables.UFVoucher.TbUFVoucherFitemss Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherFitemss OperSqlDb = new RDAUFVoucherFitemss();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Deletes one Fitemss row by IID, writing only that field on the data-access object's own
        /// Item.
        /// </summary>
        public void UFVoucher_Fitemss_Base_Delete(long IID)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherFitemss OperSqlDb = new RDAUFVoucherFitemss();

            OperSqlDb.Item.IID = IID;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Returns the rows that the Filter parameter set selects for the given Item. Disposal
        /// happens after the table has been read into ReturnDt.
        /// </summary>
        public System.Data.DataTable UFVoucher_Fitemss_Base_Filter(ref DBComTables.UFVoucher.TbUFVoucherFitemss Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherFitemss OperSqlDb = new RDAUFVoucherFitemss();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Filter);
            DataTable ReturnDt = DAccess.DataTable(dPara);
            this.Dispose();
            return ReturnDt;
        }
        /// <summary>
        /// Removes rows by the OrganCode and CommID pair instead of by a single IID, using the
        /// DeleteMain operation. Only these two fields are set, so they alone are meant to select
        /// the rows.
        /// </summary>
        public void UFVoucher_Fitemss_Base_DeleteMain(string OrganCode, int CommID)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherFitemss OperSqlDb = new RDAUFVoucherFitemss();

            OperSqlDb.Item.OrganCode = OrganCode;
            OperSqlDb.Item.CommID = CommID;
            // DeleteMain is a separate DbParamtersEnum value from Delete, so the data-access
            // object builds a different parameter set for it than for the single-row delete.
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Pages view_UFVoucher_Fitemss_Filter ordered by IID, with the same argument mapping and "
        /// " + SQLEx condition as the other CutPage methods.
        /// </summary>
        public System.Data.DataTable UFVoucher_Fitemss_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dr = null;
            string TableName = "view_UFVoucher_Fitemss_Filter";
            string KeyName = "*";
            string OrderBy = "IID";
            int OrderByDesc = 0;
            string wheres = "";
            string Fields = "IID";
            int PaixvDesc = 0;
            wheres = " ";
            wheres += SQLEx;

            // As elsewhere, Counts and pageCount are passed in swapped order relative to this
            // method's signature.
            dr = this.GetProcCutPages(out Counts, out pageCount, TableName, KeyName, PageSize, PageNo, OrderBy, OrderByDesc, wheres, Fields, PaixvDesc);

            return dr;
        }
        #endregion

        #region 往来类型(客户) UFVoucher_Dsign_New
        /// <summary>
        /// Inserts one Dsign row through RDAUFVoucherDsign using the Insert parameter set built
        /// from the caller's Item.
        /// </summary>
        public void UFVoucher_Dsign_Base_Insert(ref DBComTables.UFVoucher.TbUFVoucherDsign Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherDsign OperSqlDb = new RDAUFVoucherDsign();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Updates a Dsign row from the full Item the caller passes in.
        /// </summary>
        public void UFVoucher_Dsign_Base_Update(ref DBComTables.UFVoucher.TbUFVoucherDsign Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherDsign OperSqlDb = new RDAUFVoucherDsign();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Deletes a Dsign row by IID. Only IID is written on the data-access object's preset Item
        /// before the Delete set is built.
        /// </summary>
        public void UFVoucher_Dsign_Base_Delete(long IID)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherDsign OperSqlDb = new RDAUFVoucherDsign();

            OperSqlDb.Item.IID = IID;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Returns the Dsign rows that the Filter set selects for the given Item, read into a
        /// DataTable before Dispose.
        /// </summary>
        public System.Data.DataTable UFVoucher_Dsign_Base_Filter(ref DBComTables.UFVoucher.TbUFVoucherDsign Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherDsign OperSqlDb = new RDAUFVoucherDsign();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Filter);
            DataTable ReturnDt = DAccess.DataTable(dPara);
            this.Dispose();
            return ReturnDt;
        }
        /// <summary>
        /// Removes Dsign rows for one OrganCode and CommID pair through the DeleteMain operation.
        /// </summary>
        public void UFVoucher_Dsign_Base_DeleteMain(string OrganCode, int CommID)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherDsign OperSqlDb = new RDAUFVoucherDsign();

            OperSqlDb.Item.OrganCode = OrganCode;
            OperSqlDb.Item.CommID = CommID;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Pages view_UFVoucher_Dsign_Filter, ordered by IID, with the caller's condition prefixed
        /// by a space.
        /// </summary>
        public System.Data.DataTable UFVoucher_Dsign_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dr = null;
            string TableName = "view_UFVoucher_Dsign_Filter";
            string KeyName = "*";
            string OrderBy = "IID";
            int OrderByDesc = 0;
            string wheres = "";
            string Fields = "IID";
            int PaixvDesc = 0;
            wheres = " ";
            wheres += SQLEx;

            dr = this.GetProcCutPages(out Counts, out pageCount, TableName, KeyName, PageSize, PageNo, OrderBy, OrderByDesc, wheres, Fields, PaixvDesc);

            return dr;
        }
        #endregion

        #region 通用会计科目类型表 UFVoucher_SubjectType_New

        /// <summary>
        /// Inserts one SubjectType row from the caller's Item via RDAUFVoucherSubjectType. This
        /// group has no DeleteMain method, so rows can only be removed one key at a time.
        /// </summary>
        public void UFVoucher_SubjectType_Base_Insert(ref DBComTables.UFVoucher.TbUFVoucherSubjectType Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherSubjectType OperSqlDb = new RDAUFVoucherSubjectType();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Updates a SubjectType row from the fields of Item.
        /// </summary>
        public void UFVoucher_SubjectType_Base_Update(ref DBComTables.UFVoucher.TbUFVoucherSubjectType Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherSubjectType OperSqlDb = new RDAUFVoucherSubjectType();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Deletes by the string key SubjectTypeID, not by a numeric IID, so this Delete parameter
        /// set is driven by a string field.
        /// </summary>
        public void UFVoucher_SubjectType_Base_Delete(string SubjectTypeID)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherSubjectType OperSqlDb = new RDAUFVoucherSubjectType();

            OperSqlDb.Item.SubjectTypeID = SubjectTypeID;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Filters SubjectType rows by the given Item and returns them as a DataTable.
        /// </summary>
        public System.Data.DataTable UFVoucher_SubjectType_Base_Filter(ref DBComTables.UFVoucher.TbUFVoucherSubjectType Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherSubjectType OperSqlDb = new RDAUFVoucherSubjectType();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Filter);
            DataTable ReturnDt = DAccess.DataTable(dPara);
            this.Dispose();
            return ReturnDt;
        }
        /// <summary>
        /// Pages view_UFVoucher_SubjectType_Filter. Both OrderBy and Fields are SubjectTypeID
        /// rather than IID, matching the string key used by the Delete above.
        /// </summary>
        public System.Data.DataTable UFVoucher_SubjectType_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dr = null;
            string TableName = "view_UFVoucher_SubjectType_Filter";
            string KeyName = "*";
            string OrderBy = "SubjectTypeID";
            int OrderByDesc = 0;
            string wheres = "";
            string Fields = "SubjectTypeID";
            int PaixvDesc = 0;
            wheres = " ";
            wheres += SQLEx;

            dr = this.GetProcCutPages(out Counts, out pageCount, TableName, KeyName, PageSize, PageNo, OrderBy, OrderByDesc, wheres, Fields, PaixvDesc);

            return dr;
        }
        #endregion

        #region 科目编码通用值 UFVoucher_AccSubj_ALL

        /// <summary>
        /// Inserts one AccSubj row from the caller's Item through RDAUFVoucherAccSubj.
        /// </summary>
        public void UFVoucher_AccSubj_Base_Insert(ref DBComTables.UFVoucher.TbUFVoucherAccSubj Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherAccSubj OperSqlDb = new RDAUFVoucherAccSubj();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Updates an AccSubj row from the given Item.
        /// </summary>
        public void UFVoucher_AccSubj_Base_Update(ref DBComTables.UFVoucher.TbUFVoucherAccSubj Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherAccSubj OperSqlDb = new RDAUFVoucherAccSubj();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Deletes an AccSubj row by its numeric IID.
        /// </summary>
        public void UFVoucher_AccSubj_Base_Delete(long IID)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherAccSubj OperSqlDb = new RDAUFVoucherAccSubj();

            OperSqlDb.Item.IID = IID;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Returns the AccSubj rows that match the Filter parameter set built from Item.
        /// </summary>
        public System.Data.DataTable UFVoucher_AccSubj_Base_Filter(ref DBComTables.UFVoucher.TbUFVoucherAccSubj Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherAccSubj OperSqlDb = new RDAUFVoucherAccSubj();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Filter);
            DataTable ReturnDt = DAccess.DataTable(dPara);
            this.Dispose();
            return ReturnDt;
        }
        /// <summary>
        /// Removes AccSubj rows for an OrganCode and CommID pair. These two values are the only
        /// fields set on the data-access Item.
        /// </summary>
        public void UFVoucher_AccSubj_Base_DeleteMain(string OrganCode, int CommID)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherAccSubj OperSqlDb = new RDAUFVoucherAccSubj();

            OperSqlDb.Item.OrganCode = OrganCode;
            OperSqlDb.Item.CommID = CommID;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Pages view_UFVoucher_AccSubj_Filter, ordered by IID, with the standard space-prefixed
        /// condition.
        /// </summary>
        public System.Data.DataTable UFVoucher_AccSubj_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dr = null;
            string TableName = "view_UFVoucher_AccSubj_Filter";
            string KeyName = "*";
            string OrderBy = "IID"; 
            int OrderByDesc = 0;
            string wheres = "";
            string Fields = "IID";
            int PaixvDesc = 0;
            wheres = " ";
            wheres += SQLEx;

            dr = this.GetProcCutPages(out Counts, out pageCount, TableName, KeyName, PageSize, PageNo, OrderBy, OrderByDesc, wheres, Fields, PaixvDesc);

            return dr;
        }
        #endregion

        #region 通用现金流量表 UFVoucher_CashFlow_New

        /// <summary>
        /// Inserts one CashFlow row through RDAUFVoucherCashFlow, built from the caller's Item.
        /// </summary>
        public void UFVoucher_CashFlow_Base_Insert(ref DBComTables.UFVoucher.TbUFVoucherCashFlow Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherCashFlow OperSqlDb = new RDAUFVoucherCashFlow();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Updates a CashFlow row from the given Item.
        /// </summary>
        public void UFVoucher_CashFlow_Base_Update(ref DBComTables.UFVoucher.TbUFVoucherCashFlow Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherCashFlow OperSqlDb = new RDAUFVoucherCashFlow();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Deletes a CashFlow row by IID.
        /// </summary>
        public void UFVoucher_CashFlow_Base_Delete(long IID)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherCashFlow OperSqlDb = new RDAUFVoucherCashFlow();

            OperSqlDb.Item.IID = IID;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Filters CashFlow rows by Item and returns the result table read before Dispose.
        /// </summary>
        public System.Data.DataTable UFVoucher_CashFlow_Base_Filter(ref DBComTables.UFVoucher.TbUFVoucherCashFlow Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherCashFlow OperSqlDb = new RDAUFVoucherCashFlow();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Filter);
            DataTable ReturnDt = DAccess.DataTable(dPara);
            this.Dispose();
            return ReturnDt;
        }
        /// <summary>
        /// Removes CashFlow rows for one OrganCode and CommID pair with the DeleteMain operation.
        /// </summary>
        public void UFVoucher_CashFlow_Base_DeleteMain(string OrganCode, int CommID)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherCashFlow OperSqlDb = new RDAUFVoucherCashFlow();

            OperSqlDb.Item.OrganCode = OrganCode;
            OperSqlDb.Item.CommID = CommID;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Pages view_UFVoucher_CashFlow_Filter, ordered by IID.
        /// </summary>
        public System.Data.DataTable UFVoucher_CashFlow_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dr = null;
            string TableName = "view_UFVoucher_CashFlow_Filter";
            string KeyName = "*";
            string OrderBy = "IID";
            int OrderByDesc = 0;
            string wheres = "";
            string Fields = "IID";
            int PaixvDesc = 0;
            wheres = " ";
            wheres += SQLEx;

            dr = this.GetProcCutPages(out Counts, out pageCount, TableName, KeyName, PageSize, PageNo, OrderBy, OrderByDesc, wheres, Fields, PaixvDesc);

            return dr;
        }
        #endregion

        #region 通用银行账号表 UFVoucher_BankAccount_New

        /// <summary>
        /// Inserts one BankAccount row from the caller's Item via RDAUFVoucherBankAccount. Like
        /// SubjectType, this group has no DeleteMain method.
        /// </summary>
        public void UFVoucher_BankAccount_Base_Insert(ref DBComTables.UFVoucher.TbUFVoucherBankAccount Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherBankAccount OperSqlDb = new RDAUFVoucherBankAccount();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Updates a BankAccount row from the fields of Item.
        /// </summary>
        public void UFVoucher_BankAccount_Base_Update(ref DBComTables.UFVoucher.TbUFVoucherBankAccount Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherBankAccount OperSqlDb = new RDAUFVoucherBankAccount();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Deletes by the string BankAccountID, although the paging method below orders by IID. The
        /// delete key and the paging key are different columns for this table.
        /// </summary>
        public void UFVoucher_BankAccount_Base_Delete(string BankAccountID)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherBankAccount OperSqlDb = new RDAUFVoucherBankAccount();

            OperSqlDb.Item.BankAccountID = BankAccountID;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Returns the BankAccount rows that the Filter set selects for Item.
        /// </summary>
        public System.Data.DataTable UFVoucher_BankAccount_Base_Filter(ref DBComTables.UFVoucher.TbUFVoucherBankAccount Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherBankAccount OperSqlDb = new RDAUFVoucherBankAccount();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Filter);
            DataTable ReturnDt = DAccess.DataTable(dPara);
            this.Dispose();
            return ReturnDt;
        }
        /// <summary>
        /// Pages view_UFVoucher_BankAccount_Filter. It orders by IID even though deletes here use
        /// BankAccountID.
        /// </summary>
        public System.Data.DataTable UFVoucher_BankAccount_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dr = null;
            string TableName = "view_UFVoucher_BankAccount_Filter";
            string KeyName = "*";
            string OrderBy = "IID";
            int OrderByDesc = 0;
            string wheres = "";
            string Fields = "IID";
            int PaixvDesc = 0;
            wheres = " ";
            wheres += SQLEx;

            dr = this.GetProcCutPages(out Counts, out pageCount, TableName, KeyName, PageSize, PageNo, OrderBy, OrderByDesc, wheres, Fields, PaixvDesc);

            return dr;
        }
        #endregion

        #region 辅助核算类型 UFVoucher_Auxiliary_ALL
        /// <summary>
        /// Inserts one Auxiliary row from the caller's Item through RDAUFVoucherAuxiliary.
        /// </summary>
        public void UFVoucher_Auxiliary_Base_Insert(ref DBComTables.UFVoucher.TbUFVoucherAuxiliary Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherAuxiliary OperSqlDb = new RDAUFVoucherAuxiliary();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Updates an Auxiliary row from the given Item.
        /// </summary>
        public void UFVoucher_Auxiliary_Base_Update(ref DBComTables.UFVoucher.TbUFVoucherAuxiliary Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherAuxiliary OperSqlDb = new RDAUFVoucherAuxiliary();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Deletes an Auxiliary row by IID.
        /// </summary>
        public void UFVoucher_Auxiliary_Base_Delete(long IID)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherAuxiliary OperSqlDb = new RDAUFVoucherAuxiliary();

            OperSqlDb.Item.IID = IID;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Filters Auxiliary rows by Item and returns them.
        /// </summary>
        public System.Data.DataTable UFVoucher_Auxiliary_Base_Filter(ref DBComTables.UFVoucher.TbUFVoucherAuxiliary Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherAuxiliary OperSqlDb = new RDAUFVoucherAuxiliary();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Filter);
            DataTable ReturnDt = DAccess.DataTable(dPara);
            this.Dispose();
            return ReturnDt;
        }
        /// <summary>
        /// Takes the same OrganCode and CommID pair that the other groups use for DeleteMain, but
        /// asks for DbParamtersEnum.Init instead. The data-access object builds an Init parameter
        /// set, and the result is executed without reading anything back.
        /// </summary>
        public void UFVoucher_Auxiliary_Base_Init(string OrganCode, int CommID)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherAuxiliary OperSqlDb = new RDAUFVoucherAuxiliary();

            OperSqlDb.Item.OrganCode = OrganCode;
            OperSqlDb.Item.CommID = CommID;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Init);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Pages view_UFVoucher_Auxiliary_Filter, ordered by IID.
        /// </summary>
        public System.Data.DataTable UFVoucher_Auxiliary_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dr = null;
            string TableName = "view_UFVoucher_Auxiliary_Filter";
            string KeyName = "*";
            string OrderBy = "IID";
            int OrderByDesc = 0;
            string wheres = "";
            string Fields = "IID";
            int PaixvDesc = 0;
            wheres = " ";
            wheres += SQLEx;

            dr = this.GetProcCutPages(out Counts, out pageCount, TableName, KeyName, PageSize, PageNo, OrderBy, OrderByDesc, wheres, Fields, PaixvDesc);

            return dr;
        }
        #endregion

        #region 凭证类型结转 UFVoucher_OutSet_ALL

        /// <summary>
        /// Inserts one OutSet row from the caller's Item through RDAUFVoucherOutSet.
        /// </summary>
        public void UFVoucher_OutSet_Base_Insert(ref DBComTables.UFVoucher.TbUFVoucherOutSet Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherOutSet OperSqlDb = new RDAUFVoucherOutSet();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Updates an OutSet row from the given Item.
        /// </summary>
        public void UFVoucher_OutSet_Base_Update(ref DBComTables.UFVoucher.TbUFVoucherOutSet Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherOutSet OperSqlDb = new RDAUFVoucherOutSet();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Deletes an OutSet row by IID.
        /// </summary>
        public void UFVoucher_OutSet_Base_Delete(long IID)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherOutSet OperSqlDb = new RDAUFVoucherOutSet();

            OperSqlDb.Item.IID = IID;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Returns the OutSet rows selected by the Filter set built from Item.
        /// </summary>
        public System.Data.DataTable UFVoucher_OutSet_Base_Filter(ref DBComTables.UFVoucher.TbUFVoucherOutSet Item)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherOutSet OperSqlDb = new RDAUFVoucherOutSet();

            OperSqlDb.Item = Item;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.Filter);
            DataTable ReturnDt = DAccess.DataTable(dPara);
            this.Dispose();
            return ReturnDt;
        }
        /// <summary>
        /// Removes OutSet rows for an OrganCode and CommID pair through DeleteMain.
        /// </summary>
        public void UFVoucher_OutSet_Base_DeleteMain(string OrganCode, int CommID)
        {
            RuleDataAchieve.UFVoucher.RDAUFVoucherOutSet OperSqlDb = new RDAUFVoucherOutSet();

            OperSqlDb.Item.OrganCode = OrganCode;
            OperSqlDb.Item.CommID = CommID;
            DbParamters dPara = OperSqlDb.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Pages the OutSet rows from one of two views, chosen by IsComm. The rest of the setup
        /// matches the other CutPage methods.
        /// </summary>
        public System.Data.DataTable UFVoucher_OutSet_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize, int IsComm)
        {
            System.Data.DataTable dr = null;
            string TableName = "view_UFVoucher_OutSet_Filter";
            // Only the exact value 1 switches to view_UFVoucher_OutSet_CommFilter. Any other
            // value, such as 0, 2 or -1, keeps view_UFVoucher_OutSet_Filter.
            if (IsComm == 1)
            {
                TableName = "view_UFVoucher_OutSet_CommFilter";
            }
            string KeyName = "*";
            string OrderBy = "IID";
            int OrderByDesc = 0;
            string wheres = "";
            string Fields = "IID";
            int PaixvDesc = 0;
            wheres = " ";
            wheres += SQLEx;

            // The chosen TableName is the only value that depends on IsComm. Ordering, fields and
            // the condition text are built the same way for both views.
            dr = this.GetProcCutPages(out Counts, out pageCount, TableName, KeyName, PageSize, PageNo, OrderBy, OrderByDesc, wheres, Fields, PaixvDesc);

            return dr;
        }
        /// <summary>
        /// Calls Proc_UFVoucher_OutSet_InsUpdate directly, without a RuleDataAchieve object. All 24
        /// inputs are passed as strings, including the rate and the IsAux flags. Nothing is
        /// returned, and Dispose is called after Excute.
        /// </summary>
        public void UFVoucher_OutSet_InsUpdate(string OrganCode, string VouchSetTypeName, string CommName, string CostName, string ChargeMode,
            string PaymentMethod, string SubjCode, string CashFlowCode, string ServiceChargeRate, string RateSubjCode,
            string Auxiliary1, string Auxiliary2, string Auxiliary3, string Auxiliary4, string Auxiliary5,
            string AuxYear, string AuxTax, string AuxCostType, string AuxCostType3,
            string IsAuxCust, string IsAuxRoom, string IsAuxPeriod, string IsAuxDetail, string IsAuxBuild)
        {
            // The procedure parameter list names the same 24 parameters in the same order as the
            // Add calls below. Adding, removing or reordering a parameter means changing both
            // places together.
            string ProcParamters = "@OrganCode,@VouchSetTypeName,@CommName,@CostName,@ChargeMode,@PaymentMethod,@SubjCode,@CashFlowCode,@ServiceChargeRate,@RateSubjCode,@Auxiliary1,@Auxiliary2,@Auxiliary3,@Auxiliary4,@Auxiliary5,@AuxYear,@AuxTax,@AuxCostType,@AuxCostType3,@IsAuxCust,@IsAuxRoom,@IsAuxPeriod,@IsAuxDetail,@IsAuxBuild";
            KernelDev.DataAccess.DbParamters dPara = new KernelDev.DataAccess.DbParamters();
            dPara.CommandText = "Proc_UFVoucher_OutSet_InsUpdate";
            dPara.CommandType = System.Data.CommandType.StoredProcedure;
            dPara.ProcParamters = ProcParamters;
            // The number given with each string differs by field: 20 for OrganCode, CashFlowCode
            // and the IsAux flags; 50 for the names, codes and rate; 100 for the auxiliary items;
            // 200 for VouchSetTypeName.
            dPara.Add("OrganCode", OrganCode, 20);
            dPara.Add("VouchSetTypeName", VouchSetTypeName, 200);
            dPara.Add("CommName", CommName, 50);
            dPara.Add("CostName", CostName, 50);
            dPara.Add("ChargeMode", ChargeMode, 50);
            dPara.Add("PaymentMethod", PaymentMethod, 50);
            dPara.Add("SubjCode", SubjCode, 50);
            dPara.Add("CashFlowCode", CashFlowCode, 20);
            // ServiceChargeRate is added as a string like the rest, so the caller provides its
            // text form rather than a number.
            dPara.Add("ServiceChargeRate", ServiceChargeRate, 50);
            dPara.Add("RateSubjCode", RateSubjCode, 50);
            dPara.Add("Auxiliary1", Auxiliary1, 100);
            dPara.Add("Auxiliary2", Auxiliary2, 100);
            dPara.Add("Auxiliary3", Auxiliary3, 100);
            dPara.Add("Auxiliary4", Auxiliary4, 100);
            dPara.Add("Auxiliary5", Auxiliary5, 100);
            dPara.Add("AuxYear", AuxYear, 100);
            dPara.Add("AuxTax", AuxTax, 100);
            dPara.Add("AuxCostType", AuxCostType, 100);
            dPara.Add("AuxCostType3", AuxCostType3, 100);
            // These IsAux flags are strings with size 20, unlike IsComm elsewhere in this file,
            // which is sent as a SmallInt.
            dPara.Add("IsAuxCust", IsAuxCust, 20);
            dPara.Add("IsAuxRoom", IsAuxRoom, 20);
            dPara.Add("IsAuxPeriod", IsAuxPeriod, 20);
            dPara.Add("IsAuxDetail", IsAuxDetail, 20);
            dPara.Add("IsAuxBuild", IsAuxBuild, 20);
            // Excute is used rather than DataTable, so any rows the procedure returns are not
            // read.
            DAccess.Excute(dPara);
            this.Dispose();
        }
        /// <summary>
        /// Runs Proc_UFVoucher_OutSet_CreItem for one OrganCode, CommID and IsComm and returns the
        /// rows it produces. The two ints are added with explicit SqlDbType values, Int and
        /// SmallInt, instead of a size.
        /// </summary>
        public System.Data.DataTable UFVoucher_OutSet_CreItem(string OrganCode, int CommID, int IsComm)
        {
            KernelDev.DataAccess.DbParamters dPara = new KernelDev.DataAccess.DbParamters();
            dPara.CommandText = "Proc_UFVoucher_OutSet_CreItem";
            dPara.CommandType = System.Data.CommandType.StoredProcedure;
            dPara.ProcParamters = "@OrganCode,@CommID,@IsComm";
            dPara.Add("OrganCode", OrganCode, 20);
            dPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dPara.Add("IsComm", IsComm, System.Data.SqlDbType.SmallInt);

            // The table is taken before Dispose, as in the Filter methods, so it is still returned
            // to the caller.
            DataTable ReturnDt = DAccess.DataTable(dPara);
            this.Dispose();
            return ReturnDt;
        }
        #endregion

        #region 自定义结转主表 UFVoucher_Head_ALL
        /// <summary>
        /// 创建自定义结转主表并返回自动汇总表VID（Voucher_ID）值
        /// </summary>
        public Int64 UFVoucher_Head_InsUpdate(string OrganCode, int CommID, string UserCode, string StartDate, string EndDate,
            string Company, string Voucher_Type, string Fiscal_Year, string Accounting_Period, Int64 Voucher_ID, string Enter, int IsComm)
        {
            // Holds the value read back from @VID. The 0 start value is replaced by the GetInt64
            // call before the method returns.
            Int64 ReturnVID = 0;
            KernelDev.DataAccess.DbParamters dPara = new KernelDev.DataAccess.DbParamters();
            dPara.CommandText = "Proc_UFVoucher_Head_InsUpdate";
            dPara.CommandType = System.Data.CommandType.StoredProcedure;
            // Names the 12 input parameters, in the order of the Add calls below. @VID does not
            // appear here, because it is registered separately as an output further down.
            dPara.ProcParamters = "@OrganCode,@CommID,@UserCode,@StartDate,@EndDate,@Company,@Voucher_Type,@Fiscal_Year,@Accounting_Period,@Voucher_ID,@Enter,@IsComm";
            dPara.Add("OrganCode", OrganCode, 20);
            dPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dPara.Add("UserCode", UserCode, 20);
            // StartDate and EndDate arrive as strings but are declared as DateTime. Whether the
            // call succeeds depends on the caller's text being convertible to a date.
            dPara.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            dPara.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            dPara.Add("Company", Company, 100);
            dPara.Add("Voucher_Type", Voucher_Type, 20);
            dPara.Add("Fiscal_Year", Fiscal_Year, 10);
            dPara.Add("Accounting_Period", Accounting_Period, 10);
            // Voucher_ID is sent as a BigInt input alongside the other values. The value this
            // method returns is the separate @VID output, not this input.
            dPara.Add("Voucher_ID", Voucher_ID, System.Data.SqlDbType.BigInt);
            dPara.Add("Enter", Enter, 20);
            dPara.Add("IsComm", IsComm, System.Data.SqlDbType.SmallInt);

            // PrepareCall must come first, so that RegisterOutParameter attaches @VID to this
            // prepared call. DataTable() with no arguments then runs that prepared call. Reading
            // VID before it would come before execution.
            DAccess.PrepareCall(dPara);
            DAccess.RegisterOutParameter("@VID", System.Data.SqlDbType.BigInt, 0);
            DataTable ReturnDt = DAccess.DataTable();
            // The output is read as "VID" without the @ used at registration, and only after the
            // DataTable() call has run the procedure.
            ReturnVID = DAccess.GetInt64("VID");
            this.Dispose();
            return ReturnVID;
        }
        #endregion
    }
}
