/*
 * Builds and runs the database commands behind voucher settings, generated vouchers, and the
 * department, company, subject, customer-type, customer and customer-lease mappings, as part of
 * the VelneRo class. Most groups repeat one path: a new RDA helper receives the entity or just its
 * key, its SQLParamters call turns a DbParamtersEnum operation into a DbParamters command, and
 * DAccess either executes that command or returns a DataTable. The remaining methods build a
 * DbParamters by hand for a named stored procedure, adding each value in the order of the
 * ProcParamters name list. The CutPage methods pass a view name, sort columns and a
 * caller-supplied condition to GetProcCutPages for paging. Each method keeps its work in local
 * variables, and every one except the CutPage methods calls Dispose on this instance once its
 * database call has returned.
 */
using System;
using System.Data;

using KernelDev.DataAccess;
using RuleDataAchieve.Charges;
using RuleDataAchieve;
using DBComTables.Charges;
using DBComTables.UFVoucher;
using RuleDataAchieve.UFVoucher;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region UFVouchset 结转凭证关联会计科目设置
        /// <summary>
        /// 凭证配置
        /// </summary>
        public void UF_Vouchset_Base_Insert(ref TbUFVouchset Item)
        {
            // A new helper is created per call, so no entity or command state carries over from
            // one call to the next.
            RDAUFVouchset R = new RDAUFVouchset();
            R.Item = Item;
            // The enum value selects which command the helper builds from the same Item; Insert,
            // Update, Delete, Filter and, for some helpers, DeleteMain are the operations used in
            // this class.
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Insert);
            // Excute is used for writes and returns nothing here, while the Filter methods use
            // DAccess.DataTable to get rows back.
            DAccess.Excute(DB);
            // Dispose is called on this VelneRo instance, not on the helper or the command, and
            // only after the database call has returned.
            Dispose();
        }
        /// <summary>
        /// Same path as the insert above, with the Update operation; the ref parameter is never
        /// reassigned, so the caller's reference comes back unchanged from this method itself.
        /// </summary>
        public void UF_Vouchset_Base_Update(ref TbUFVouchset Item)
        {
            RDAUFVouchset R = new RDAUFVouchset();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DB);
            Dispose();
        }
        public void UF_Vouchset_Base_Delete(long IID)
        {
            RDAUFVouchset R = new RDAUFVouchset();
            // Only the key is set on the Item that the new helper already holds after
            // construction; every other field keeps whatever the helper's constructor gave it.
            R.Item.IID = IID;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DB);
            Dispose();
        }
        /// <summary>
        /// Returns the rows the helper's Filter command selects for the given Item; which fields
        /// take part in the filter is decided inside the helper.
        /// </summary>
        public DataTable UF_Vouchset_Base_Filter(ref TbUFVouchset Item)
        {
            RDAUFVouchset R = new RDAUFVouchset();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(DB);
            Dispose();
            return tb;
        }
        /// <summary>
        /// 凭证配置
        /// </summary>
        public DataTable UF_Vouchset_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The view, sort columns and key field below are the only things that differ between
            // the CutPage methods in this class.
            string vTable = "view_UF_Vouchset_Filter";
            string field = "*";
            string vOrder = "CostID";
            // orderType and sum are passed through to GetProcCutPages as 0 unchanged; their
            // meaning is set by that method.
            int orderType = 0;
            string strWhere = "";
            string fldName = "IID";
            int sum = 0;
            // The condition always starts with one space and then the caller's text, for example
            // SQLEx " and CommID=5" gives "  and CommID=5"; a null SQLEx gives just " ", because
            // string concatenation treats null as empty.
            strWhere = " ";
            strWhere += SQLEx;
            // GetProcCutPages takes Counts before pageCount and PageSize before PageNo, the
            // reverse of this method's own parameter order, so keep that swap when editing either
            // signature.
            dt = GetProcCutPages(out Counts, out pageCount, vTable, field, PageSize, PageNo, vOrder, orderType, strWhere, fldName, sum);
            return dt;
        }
        /// <summary>
        /// Writes one voucher-setting row through a stored procedure instead of the RDA helper,
        /// taking the values as separate arguments.
        /// </summary>
        public void UF_Vouchset_InsUpdate(int CommID, string VouchType, int CostSNum, int AccountWay, string ChargeMode, string SubjectCode, string FitemssCode, string DepCode, string SubjectCode2,string FitemssCode2,string DepCode2, int IsCust)
        {


            DbParamters DB = new DbParamters();
            DB.CommandText = "Proc_UF_Vouchset_InsUpdate";
            DB.CommandType = CommandType.StoredProcedure;
            // The names here must stay in the same order as the Add calls below, since the two
            // lists describe the same twelve parameters.
            DB.ProcParamters = "@CommID,@VouchType,@CostSNum,@AccountWay,@ChargeMode,@SubjectCode,@FitemssCode,@DepCode,@SubjectCode2,@FitemssCode2,@DepCode2,@IsCust";

            DB.Add("CommID", CommID, SqlDbType.Int);
            // String values use the Add overload that takes a number, 20 here, instead of a
            // SqlDbType; the int literal cannot convert to the enum, so a different overload is
            // chosen.
            DB.Add("VouchType", VouchType, 20);
            DB.Add("CostSNum", CostSNum, SqlDbType.Int);
            // AccountWay and IsCust are declared SmallInt, so although they are int in C#, their
            // values must fit in 16 bits, from -32768 to 32767.
            DB.Add("AccountWay", AccountWay, SqlDbType.SmallInt);
            DB.Add("ChargeMode", ChargeMode, 20);
            DB.Add("SubjectCode", SubjectCode, 20);
            DB.Add("FitemssCode", FitemssCode, 20);
            DB.Add("DepCode", DepCode, 20);
            DB.Add("SubjectCode2", SubjectCode2, 20);
            DB.Add("FitemssCode2", FitemssCode2, 20);
            DB.Add("DepCode2", DepCode2, 20);
            DB.Add("IsCust", IsCust, SqlDbType.SmallInt);
            // No result is read back; the procedure's effect is only visible through a later
            // Filter or CutPage call.
            DAccess.Excute(DB);
            Dispose();
        }
        /// <summary>
        /// Calls a stored procedure with only the community and voucher type and returns whatever
        /// rows it selects as a DataTable.
        /// </summary>
        public DataTable UF_Vouchset_CreCostItem(int CommID, string VouchType)
        {
            DbParamters DB = new DbParamters();
            DB.CommandText = "Proc_UF_Vouchset_CreCostItem";
            DB.CommandType = CommandType.StoredProcedure;
            DB.ProcParamters = "@CommID,@VouchType";

            DB.Add("CommID", CommID, SqlDbType.Int);
            DB.Add("VouchType", VouchType, 20);

            // The table is read before Dispose runs, so the caller gets rows that were already
            // fetched.
            DataTable Tb = DAccess.DataTable(DB);


            Dispose();

            return Tb;
        }
        #endregion

        #region UFAccvouch 结转凭证
        /// <summary>
        /// 结转凭证
        /// </summary>
        public void UF_Accvouch_Base_Insert(ref TbUFAccvouch Item)
        {
            // Same helper-driven path as the voucher-setting methods, using the RDAUFAccvouch
            // helper and TbUFAccvouch entity.
            RDAUFAccvouch R = new RDAUFAccvouch();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DB);
            Dispose();
        }
        public void UF_Accvouch_Base_Update(ref TbUFAccvouch Item)
        {
            RDAUFAccvouch R = new RDAUFAccvouch();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DB);
            Dispose();
        }
        public void UF_Accvouch_Base_Delete(long IID)
        {
            RDAUFAccvouch R = new RDAUFAccvouch();
            // Only IID is set before the Delete command is built, so the row to delete is
            // identified by that key alone.
            R.Item.IID = IID;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DB);
            Dispose();
        }
        public DataTable UF_Accvouch_Base_Filter(ref TbUFAccvouch Item)
        {
            RDAUFAccvouch R = new RDAUFAccvouch();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(DB);
            Dispose();
            return tb;
        }
        /// <summary>
        /// 结转凭证
        /// </summary>
        public DataTable UF_Accvouch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string vTable = "view_UF_Accvouch_Filter";
            string field = "*";
            // Rows are sorted by VouchNum and then AutoID, so lines of the same voucher come out
            // together in AutoID order.
            string vOrder = "VouchNum,AutoID";
            int orderType = 0;
            string strWhere = "";
            string fldName = "IID";
            int sum = 0;
            strWhere = " ";
            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, vTable, field, PageSize, PageNo, vOrder, orderType, strWhere, fldName, sum);
            return dt;
        }
        /// <summary>
        /// This and the next four methods send the same five parameters and differ only in the
        /// stored procedure they call, so a change to the parameter list must be made in all five.
        /// </summary>
        public void UF_Accvouch_InsUpdate_Fees(int CommID, string DsignSeq, string AccountCode, string StartDate, string EndDate)
        {
            DbParamters DB = new DbParamters();
            DB.CommandText = "Proc_UF_Accvouch_InsUpdate_Fees";
            DB.CommandType = CommandType.StoredProcedure;
            DB.ProcParamters = "@CommID,@DsignSeq,@AccountCode,@StartDate,@EndDate";

            DB.Add("CommID", CommID, SqlDbType.Int);
            // DsignSeq and AccountCode use a length of 10, not the 20 used by most other string
            // parameters in this class.
            DB.Add("DsignSeq", DsignSeq, 10);
            DB.Add("AccountCode", AccountCode, 10);
            // The dates arrive as strings but are declared DateTime, so they must be text that can
            // be converted to a date when the command runs.
            DB.Add("StartDate", StartDate, SqlDbType.DateTime);
            DB.Add("EndDate", EndDate, SqlDbType.DateTime);

            DAccess.Excute(DB);


            Dispose();
        }
        /// <summary>
        /// Same five parameters as the fees method above, sent to the daily-fees procedure.
        /// </summary>
        public void UF_Accvouch_InsUpdate_FeesDaily(int CommID, string DsignSeq, string AccountCode, string StartDate, string EndDate)
        {
            DbParamters DB = new DbParamters();
            DB.CommandText = "Proc_UF_Accvouch_InsUpdate_FeesDaily";
            DB.CommandType = CommandType.StoredProcedure;
            DB.ProcParamters = "@CommID,@DsignSeq,@AccountCode,@StartDate,@EndDate";

            DB.Add("CommID", CommID, SqlDbType.Int);
            DB.Add("DsignSeq", DsignSeq, 10);
            DB.Add("AccountCode", AccountCode, 10);
            DB.Add("StartDate", StartDate, SqlDbType.DateTime);
            DB.Add("EndDate", EndDate, SqlDbType.DateTime);

            DAccess.Excute(DB);


            Dispose();
        }
        /// <summary>
        /// Same five parameters, sent to the procedure for the PrecOffset voucher lines.
        /// </summary>
        public void UF_Accvouch_InsUpdate_PrecOffset(int CommID, string DsignSeq, string AccountCode, string StartDate, string EndDate)
        {
            DbParamters DB = new DbParamters();
            DB.CommandText = "Proc_UF_Accvouch_InsUpdate_PrecOffset";
            DB.CommandType = CommandType.StoredProcedure;
            DB.ProcParamters = "@CommID,@DsignSeq,@AccountCode,@StartDate,@EndDate";

            DB.Add("CommID", CommID, SqlDbType.Int);
            DB.Add("DsignSeq", DsignSeq, 10);
            DB.Add("AccountCode", AccountCode, 10);
            DB.Add("StartDate", StartDate, SqlDbType.DateTime);
            DB.Add("EndDate", EndDate, SqlDbType.DateTime);
            DAccess.Excute(DB);

            Dispose();
        }
        /// <summary>
        /// Same five parameters, sent to the procedure for customer-based fee vouchers.
        /// </summary>
        public void UF_Accvouch_InsUpdate_FeesCust(int CommID, string DsignSeq, string AccountCode, string StartDate, string EndDate)
        {
            DbParamters DB = new DbParamters();
            DB.CommandText = "Proc_UF_Accvouch_InsUpdate_FeesCust";
            DB.CommandType = CommandType.StoredProcedure;
            DB.ProcParamters = "@CommID,@DsignSeq,@AccountCode,@StartDate,@EndDate";

            DB.Add("CommID", CommID, SqlDbType.Int);
            DB.Add("DsignSeq", DsignSeq, 10);
            DB.Add("AccountCode", AccountCode, 10);
            DB.Add("StartDate", StartDate, SqlDbType.DateTime);
            DB.Add("EndDate", EndDate, SqlDbType.DateTime);

            DAccess.Excute(DB);
            Dispose();
        }
        /// <summary>
        /// Same five parameters, sent to the procedure grouped by charge mode.
        /// </summary>
        public void UF_Accvouch_InsUpdate_ChargeMode(int CommID, string DsignSeq, string AccountCode, string StartDate, string EndDate)
        {
            DbParamters DB = new DbParamters();
            DB.CommandText = "Proc_UF_Accvouch_InsUpdate_ChargeMode";
            DB.CommandType = CommandType.StoredProcedure;
            DB.ProcParamters = "@CommID,@DsignSeq,@AccountCode,@StartDate,@EndDate";

            DB.Add("CommID", CommID, SqlDbType.Int);
            DB.Add("DsignSeq", DsignSeq, 10);
            DB.Add("AccountCode", AccountCode, 10);
            DB.Add("StartDate", StartDate, SqlDbType.DateTime);
            DB.Add("EndDate", EndDate, SqlDbType.DateTime);

            DAccess.Excute(DB);
            Dispose();
        }
        #endregion

        #region UFVoucher 科至凭证设置
        /// <summary>
        /// Runs one stored procedure for an organisation code and community, with OrganCode as a
        /// 20-length string and CommID as Int.
        /// </summary>
        public void UFVoucher_Config_Init(string OrganCode, int CommID)
        {
            DbParamters DB = new DbParamters();
            DB.CommandText = "Proc_UFVoucher_Config_Init";
            DB.CommandType = CommandType.StoredProcedure;
            DB.ProcParamters = "@OrganCode,@CommID,";

            DB.Add("OrganCode", OrganCode, 20);
            DB.Add("CommID", CommID, SqlDbType.Int);

            DAccess.Excute(DB);
            Dispose();
        }
        #region UFVoucherDept 科至凭证配置设置-部门
        /// <summary>
        /// 科至凭证配置设置-部门
        /// </summary>
        public void UFVoucher_Dept_Base_Insert(ref TbUFVoucherDept Item)
        {
            // Department mappings follow the same helper path; this group also has a DeleteMain
            // operation further down.
            RDAUFVoucherDept R = new RDAUFVoucherDept();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DB);
            Dispose();
        }
        public void UFVoucher_Dept_Base_Update(ref TbUFVoucherDept Item)
        {
            RDAUFVoucherDept R = new RDAUFVoucherDept();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DB);
            Dispose();
        }
        public void UFVoucher_Dept_Base_Delete(long IID)
        {
            RDAUFVoucherDept R = new RDAUFVoucherDept();
            // Deletes a single department mapping by IID, the same key its CutPage method passes
            // as the key field.
            R.Item.IID = IID;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DB);
            Dispose();
        }
        public DataTable UFVoucher_Dept_Base_Filter(ref TbUFVoucherDept Item)
        {
            RDAUFVoucherDept R = new RDAUFVoucherDept();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(DB);
            Dispose();
            return tb;
        }
        /// <summary>
        /// Sets OrganCode and CommID on the helper's Item and runs the DeleteMain command, which
        /// works on that pair instead of a single IID.
        /// </summary>
        public void UFVoucher_Dept_Base_DeleteMain(string OrganCode, int CommID)
        {
            RDAUFVoucherDept R = new RDAUFVoucherDept();
            R.Item.OrganCode = OrganCode;
            R.Item.CommID = CommID;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(DB);
            Dispose();
        }
        /// <summary>
        /// 科至凭证配置设置-部门
        /// </summary>
        public DataTable UFVoucher_Dept_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string vTable = "view_UFVoucher_Dept_Filter";
            string field = "*";
            // Department pages are sorted by DepCode while IID stays the key field, so the sort
            // column and the paging key differ here.
            string vOrder = "DepCode";
            int orderType = 0;
            string strWhere = "";
            string fldName = "IID";
            int sum = 0;
            strWhere = " ";
            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, vTable, field, PageSize, PageNo, vOrder, orderType, strWhere, fldName, sum);
            return dt;
        }
        #endregion
        #region UFVoucher_Corp 科至凭证配置设置-企业
        /// <summary>
        /// 科至凭证配置设置-企业
        /// </summary>
        public void UFVoucher_Corp_Base_Insert(ref TbUFVoucherCorp Item)
        {
            // Company mappings are keyed by the string UFCorpID rather than a numeric IID.
            RDAUFVoucherCorp R = new RDAUFVoucherCorp();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DB);
            Dispose();
        }
        public void UFVoucher_Corp_Base_Update(ref TbUFVoucherCorp Item)
        {
            RDAUFVoucherCorp R = new RDAUFVoucherCorp();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DB);
            Dispose();
        }
        /// <summary>
        /// Takes a string key, so a caller holding a long IID cannot use this overload; the value
        /// is set on the helper's Item before the command is built.
        /// </summary>
        public void UFVoucher_Corp_Base_Delete(string UFCorpID)
        {
            RDAUFVoucherCorp R = new RDAUFVoucherCorp();
            R.Item.UFCorpID = UFCorpID;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DB);
            Dispose();
        }
        public DataTable UFVoucher_Corp_Base_Filter(ref TbUFVoucherCorp Item)
        {
            RDAUFVoucherCorp R = new RDAUFVoucherCorp();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(DB);
            Dispose();
            return tb;
        }
        /// <summary>
        /// 科至凭证配置设置-企业
        /// </summary>
        public DataTable UFVoucher_Corp_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string vTable = "view_UFVoucher_Corp_Filter";
            string field = "*";
            string vOrder = "UFCorpID";
            int orderType = 0;
            string strWhere = "";
            // UFCorpID is both the sort column and the key field passed to GetProcCutPages,
            // matching the string key used by the delete above.
            string fldName = "UFCorpID";
            int sum = 0;
            strWhere = " ";
            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, vTable, field, PageSize, PageNo, vOrder, orderType, strWhere, fldName, sum);
            return dt;
        }
        #endregion
        #region UFVoucher_Account 科至凭证配置设置-科目
        /// <summary>
        /// 科至凭证配置设置-科目
        /// </summary>
        public void UFVoucher_Account_Base_Insert(ref TbUFVoucherAccount Item)
        {
            // Subject mappings use the same helper path, keyed by IID, with a DeleteMain operation
            // like the department group.
            RDAUFVoucherAccount R = new RDAUFVoucherAccount();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DB);
            Dispose();
        }
        public void UFVoucher_Account_Base_Update(ref TbUFVoucherAccount Item)
        {
            RDAUFVoucherAccount R = new RDAUFVoucherAccount();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DB);
            Dispose();
        }
        public void UFVoucher_Account_Base_Delete(long IID)
        {
            RDAUFVoucherAccount R = new RDAUFVoucherAccount();
            R.Item.IID = IID;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DB);
            Dispose();
        }
        public DataTable UFVoucher_Account_Base_Filter(ref TbUFVoucherAccount Item)
        {
            RDAUFVoucherAccount R = new RDAUFVoucherAccount();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(DB);
            Dispose();
            return tb;
        }
        /// <summary>
        /// Removes subject mappings by OrganCode and CommID through the helper's DeleteMain
        /// command.
        /// </summary>
        public void UFVoucher_Account_Base_DeleteMain(string OrganCode, int CommID)
        {
            RDAUFVoucherAccount R = new RDAUFVoucherAccount();
            R.Item.OrganCode = OrganCode;
            R.Item.CommID = CommID;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(DB);
            Dispose();
        }
        /// <summary>
        /// 科至凭证配置设置-科目
        /// </summary>
        public DataTable UFVoucher_Account_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string vTable = "view_UFVoucher_Account_Filter";
            string field = "*";
            // Sorted by IID, which is also the key field, so pages follow key order.
            string vOrder = "IID";
            int orderType = 0;
            string strWhere = "";
            string fldName = "IID";
            int sum = 0;
            strWhere = " ";
            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, vTable, field, PageSize, PageNo, vOrder, orderType, strWhere, fldName, sum);
            return dt;
        }
        #endregion

        #region UFVoucher_CustType UFVoucherCustType
        /// <summary>
        /// 客户类型至凭证配置设置
        /// </summary>
        public void UFVoucher_CustType_Base_Insert(ref TbUFVoucherCustType Item)
        {
            // Customer-type mappings are keyed by the string CustTypeID, like the company group.
            RDAUFVoucherCustType R = new RDAUFVoucherCustType();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DB);
            Dispose();
        }
        public void UFVoucher_CustType_Base_Update(ref TbUFVoucherCustType Item)
        {
            RDAUFVoucherCustType R = new RDAUFVoucherCustType();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DB);
            Dispose();
        }
        public void UFVoucher_CustType_Base_Delete(string CustTypeID)
        {
            RDAUFVoucherCustType R = new RDAUFVoucherCustType();
            // Only CustTypeID is set, so the Delete command identifies the row by that string key.
            R.Item.CustTypeID = CustTypeID;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DB);
            Dispose();
        }
        public DataTable UFVoucher_CustType_Base_Filter(ref TbUFVoucherCustType Item)
        {
            RDAUFVoucherCustType R = new RDAUFVoucherCustType();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(DB);
            Dispose();
            return tb;
        }
        /// <summary>
        /// 客户类型至凭证配置设置
        /// </summary>
        public DataTable UFVoucher_CustType_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string vTable = "view_UFVoucher_CustType_Filter";
            string field = "*";
            string vOrder = "CustTypeID";
            int orderType = 0;
            string strWhere = "";
            // CustTypeID is both the sort column and the key field for paging.
            string fldName = "CustTypeID";
            int sum = 0;
            strWhere = " ";
            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, vTable, field, PageSize, PageNo, vOrder, orderType, strWhere, fldName, sum);
            return dt;
        }

        #endregion
        #region UFVoucher_Cust UFVoucherCust
        /// <summary>
        /// 客户至凭证配置设置
        /// </summary>
        public void UFVoucher_Cust_Base_Insert(ref TbUFVoucherCust Item)
        {
            // Customer mappings follow the same helper path, keyed by IID, with a DeleteMain by
            // organisation and community.
            RDAUFVoucherCust R = new RDAUFVoucherCust();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DB);
            Dispose();
        }
        public void UFVoucher_Cust_Base_Update(ref TbUFVoucherCust Item)
        {
            RDAUFVoucherCust R = new RDAUFVoucherCust();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DB);
            Dispose();
        }
        public void UFVoucher_Cust_Base_Delete(long IID)
        {
            RDAUFVoucherCust R = new RDAUFVoucherCust();
            R.Item.IID = IID;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DB);
            Dispose();
        }
        public DataTable UFVoucher_Cust_Base_Filter(ref TbUFVoucherCust Item)
        {
            RDAUFVoucherCust R = new RDAUFVoucherCust();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(DB);
            Dispose();
            return tb;
        }
        /// <summary>
        /// Sets OrganCode and CommID and runs DeleteMain, the same pair used by the department and
        /// subject groups.
        /// </summary>
        public void UFVoucher_Cust_Base_DeleteMain(string OrganCode, int CommID)
        {
            RDAUFVoucherCust R = new RDAUFVoucherCust();
            R.Item.OrganCode = OrganCode;
            R.Item.CommID = CommID;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(DB);
            Dispose();
        }
        /// <summary>
        /// 客户至凭证配置设置
        /// </summary>
        public DataTable UFVoucher_Cust_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string vTable = "view_UFVoucher_Cust_Filter";
            string field = "*";
            // Sorted by IID, also the key field.
            string vOrder = "IID";
            int orderType = 0;
            string strWhere = "";
            string fldName = "IID";
            int sum = 0;
            strWhere = " ";
            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, vTable, field, PageSize, PageNo, vOrder, orderType, strWhere, fldName, sum);
            return dt;
        }
        #endregion

        #region UFVoucher_Customer 客户档案基本信息提取
        public void UFVoucher_Customer_Base_Insert(ref TbUFVoucherCustomer Item)
        {
            // Customer records use the same helper path; unlike the other groups, their DeleteMain
            // takes only CommID.
            RDAUFVoucherCustomer R = new RDAUFVoucherCustomer();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DB);
            Dispose();
        }
        public void UFVoucher_Customer_Base_Update(ref TbUFVoucherCustomer Item)
        {
            RDAUFVoucherCustomer R = new RDAUFVoucherCustomer();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DB);
            Dispose();
        }
        public void UFVoucher_Customer_Base_Delete(long IID)
        {
            RDAUFVoucherCustomer R = new RDAUFVoucherCustomer();
            R.Item.IID = IID;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DB);
            Dispose();
        }
        public DataTable UFVoucher_Customer_Base_Filter(ref TbUFVoucherCustomer Item)
        {
            RDAUFVoucherCustomer R = new RDAUFVoucherCustomer();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(DB);
            Dispose();
            return tb;
        }
        /// <summary>
        /// Only CommID is set before DeleteMain, so unlike the department, subject and
        /// customer-mapping versions, OrganCode plays no part in this command.
        /// </summary>
        public void UFVoucher_Customer_Base_DeleteMain(int CommID)
        {
            RDAUFVoucherCustomer R = new RDAUFVoucherCustomer();
            R.Item.CommID = CommID;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(DB);
            Dispose();
        }
        /// <summary>
        /// 客户档案基本信息
        /// </summary>
        public DataTable UFVoucher_Customer_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string vTable = "view_UFVoucher_Customer_Filter";
            string field = "*";
            string vOrder = "IID";
            int orderType = 0;
            string strWhere = "";
            string fldName = "IID";
            int sum = 0;
            strWhere = " ";
            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, vTable, field, PageSize, PageNo, vOrder, orderType, strWhere, fldName, sum);
            return dt;
        }
        /// <summary>
        /// Runs one procedure for a community and organisation code; no rows are returned to the
        /// caller.
        /// </summary>
        public void UFVoucher_Customer_InsUpdate(int CommID, string OrganCode)
        {
            DbParamters DB = new DbParamters();
            DB.CommandText = "Proc_UFVoucher_Customer_InsUpdate";
            DB.CommandType = CommandType.StoredProcedure;
            DB.ProcParamters = "@CommID,@OrganCode";

            DB.Add("CommID", CommID, SqlDbType.Int);
            DB.Add("OrganCode", OrganCode, 20);
            DAccess.Excute(DB);
            Dispose();
        }
        /// <summary>
        /// Adds one customer by code and name through a stored procedure; CustCode takes a length
        /// of 20 and CustName 100.
        /// </summary>
        public void UFVoucher_Customer_InsertOne(int CommID, string OrganCode,string CustCode,string CustName)
        {
            DbParamters DB = new DbParamters();
            DB.CommandText = "Proc_UFVoucher_Customer_InsertOne";
            DB.CommandType = CommandType.StoredProcedure;
            // Parameter order here is CustCode then CustName, and the Add calls below follow the
            // same order.
            DB.ProcParamters = "@CommID,@OrganCode,@CustCode,@CustName";

            DB.Add("CommID", CommID, SqlDbType.Int);
            DB.Add("OrganCode", OrganCode, 20);
            DB.Add("CustCode", CustCode, 20);
            DB.Add("CustName", CustName, 100);
            DAccess.Excute(DB);
            Dispose();
        }
        /// <summary>
        /// Adds one customer with a room sign and short name as well; note the order RoomSign,
        /// CustName, CustCode, CustShortName, which differs from the method above.
        /// </summary>
        public void UFVoucher_Customer_InsertNewOne(int CommID, string OrganCode,string RoomSign,string CustName, string CustCode, string CustShortName)
        {
            DbParamters DB = new DbParamters();
            DB.CommandText = "Proc_UFVoucher_Customer_InsertNewOne";
            DB.CommandType = CommandType.StoredProcedure;
            DB.ProcParamters = "@CommID,@OrganCode,@RoomSign,@CustName,@CustCode,@CustShortName";

            DB.Add("CommID", CommID, SqlDbType.Int);
            DB.Add("OrganCode", OrganCode, 20);
            // RoomSign uses length 20, while CustName and CustShortName below use 100.
            DB.Add("RoomSign", RoomSign, 20);
            DB.Add("CustName", CustName, 100);
            DB.Add("CustCode", CustCode, 20);
            DB.Add("CustShortName", CustShortName, 100);
            DAccess.Excute(DB);
            Dispose();
        }
        #endregion

        #region UFVoucher_CustLease 客户租约信息提取
        /// <summary>
        /// Customer leases have only an insert here, going through the same helper path as the
        /// other groups.
        /// </summary>
        public void UFVoucher_CustLease_Base_Insert(ref TbUFVoucherCustLease Item)
        {
            RDAUFVoucherCustLease R = new RDAUFVoucherCustLease();
            R.Item = Item;
            DbParamters DB = R.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DB);
            Dispose();
        }
        #endregion

        #endregion
    }

}
