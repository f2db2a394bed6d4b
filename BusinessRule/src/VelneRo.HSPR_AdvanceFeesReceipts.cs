/*
 * Turns fee-receipt, advance-fee receipt and fee-detail operations into calls to named stored
 * procedures and paged views. Most methods fill a DbParamters object with a procedure name and
 * typed parameters, run it through DAccess (Excute when no result is read, DataTable when rows are
 * returned), then call Dispose() before returning. The check methods reduce one returned cell or
 * an output parameter to a bool or a message string. The CutPage methods pass a view name, sort
 * key and caller filter text to GetProcCutPages. The Base_* methods let the
 * RDAHSPRAdvanceFeesReceipts and RDAHSPRFeesDetail helpers build Insert, Update, Delete or Filter
 * parameters, and the inserts fetch a key number first.
 */
using System.Data;
using System;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Charges;
using RuleDataAchieve.Charges;
#region
namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 账务—>缴费—>修改凭证审核
        /// </summary>
        public void HSPR_FeesReceipts_UpdateAudit(long ReceID, int IsAudit, string AuditUserCode, string AuditUserRoles, int IsRestore)
        {
            // ProcParamters lists the same five names, each with an @ prefix, in the same order as
            // the Add calls below. When a parameter is added or removed, the list and the Add
            // calls have to be changed together. IsAudit and IsRestore are sent as SmallInt, so
            // the int values must fit in 16 bits.
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_FeesReceipts_UpdateAudit";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@ReceID,@IsAudit,@AuditUserCode,@AuditUserRoles,@IsRestore";
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            SQLPara.Add("IsAudit", IsAudit, SqlDbType.SmallInt);
            // The string parameters use the Add overload that takes a number (20 here, 1000 for
            // the roles text) in place of an SqlDbType.
            SQLPara.Add("AuditUserCode", AuditUserCode, 20);
            SQLPara.Add("AuditUserRoles", AuditUserRoles, 1000);
            SQLPara.Add("IsRestore", IsRestore, SqlDbType.SmallInt);

            // The procedure returns nothing that is read here. Dispose() runs only after Excute,
            // so the call completes before cleanup.
            DAccess.Excute(SQLPara);
            Dispose();
        }

        /// <summary>
        /// 账务—>缴费—>修改凭证审核
        /// </summary>
        public void HSPR_FeesReceipts_UpdateIsRestore(long ReceID, int IsRestore)
        {
            // Sends only the receipt key and the IsRestore flag. UpdateAudit, by contrast, also
            // sends the audit flag and the auditing user's code and roles.
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_FeesReceipts_UpdateIsRestore";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@ReceID,@IsRestore";
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            SQLPara.Add("IsRestore", IsRestore, SqlDbType.SmallInt);

            DAccess.Excute(SQLPara);
            Dispose();
        }




        /// <summary>
        /// 批量审核初始化
        /// </summary>
        public void HSPR_FeesReceipts_UpdateInitAudit(int CommID, string AuditUserCode)
        {
            // Keyed by CommID and the user code rather than by one ReceID, so the procedure
            // receives no single receipt to work on.
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_FeesReceipts_UpdateInitAudit";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@CommID,@AuditUserCode";
            SQLPara.Add("CommID", CommID, SqlDbType.Int);
            SQLPara.Add("AuditUserCode", AuditUserCode, 20);

            DAccess.Excute(SQLPara);
            Dispose();
        }

        /// <summary>
        /// 户名登记查询
        /// </summary>
        public DataTable HSPR_FeesReceipts_GetRemitterUnit(int CommID, long CustID, long RoomID, string RemitterUnit, int SourceType)
        {
            // All five filters go to the procedure as they are, whatever their value. The
            // DataTable is held in a local before Dispose() is called, so the result can still be
            // returned afterwards.
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_FeesReceipts_GetRemitterUnit";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@CommID,@CustID,@RoomID,@RemitterUnit,@SourceType";
            SQLPara.Add("CommID", CommID, SqlDbType.Int);
            SQLPara.Add("CustID", CustID, SqlDbType.BigInt);
            SQLPara.Add("RoomID", RoomID, SqlDbType.BigInt);
            SQLPara.Add("RemitterUnit", RemitterUnit, 100);
            SQLPara.Add("SourceType", SourceType, SqlDbType.SmallInt);
            DataTable dtable = DAccess.DataTable(SQLPara);
            Dispose();
            return dtable;
        }

        //删除收费的缴费方式
        public void HSPR_FeesReceiptsMode_Delete(int CommID, long ReceID)
        {
            // Sends both CommID and ReceID. Any matching of the two is left to the procedure.
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_FeesReceiptsMode_Delete";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@CommID,@ReceID";
            SQLPara.Add("CommID", CommID, SqlDbType.Int);
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            DAccess.Excute(SQLPara);
            Dispose();
        }


        /// <summary>
        /// 账务->缴费->收费单据管理(收费历史)
        /// 修改缴费单信息
        /// </summary>
        public void UpdateIntoBank(long ReceID, string IntoBankName, string IntoBankAccount)
        {
            // This is the same DbParamters type that the using directive imports; here it is
            // written with its full namespace. Both bank fields are sent as VarChar without a
            // number argument.
            KernelDev.DataAccess.DbParamters SQLPara = new KernelDev.DataAccess.DbParamters();
            SQLPara.CommandText = "Proc_UpdateIntoBank_Update";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@ReceID,@IntoBankName,@IntoBankAccount";
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            SQLPara.Add("IntoBankName", IntoBankName, SqlDbType.VarChar);
            SQLPara.Add("IntoBankAccount", IntoBankAccount, SqlDbType.VarChar);
            DAccess.Excute(SQLPara);
            Dispose();
        }
        /// <summary>
        /// 账务->缴费->收费单据管理(收费历史)
        /// 修改预收费单信息
        /// </summary>
        public void UpdateIntoBankPre(long ReceID, string IntoBankName, string IntoBankAccount)
        {
            // Same parameter shape as UpdateIntoBank, but it names the procedure for advance-fee
            // (pre-received) slips.
            KernelDev.DataAccess.DbParamters SQLPara = new KernelDev.DataAccess.DbParamters();
            SQLPara.CommandText = "Proc_UpdateIntoBankPre_Update";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@ReceID,@IntoBankName,@IntoBankAccount";
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            SQLPara.Add("IntoBankName", IntoBankName, SqlDbType.VarChar);
            SQLPara.Add("IntoBankAccount", IntoBankAccount, SqlDbType.VarChar);
            DAccess.Excute(SQLPara);
            Dispose();
        }

        //更新一条实收款记录
        public void UpdateIntoBank(long ReceID, string IntoBankName, string IntoBankAccount,string ReceMemo,string ChargeMode)
        {
            // This overload adds ReceMemo and ChargeMode and targets the UpdateAll procedure. The
            // three-argument UpdateIntoBank targets a different procedure.
            KernelDev.DataAccess.DbParamters SQLPara = new KernelDev.DataAccess.DbParamters();
            SQLPara.CommandText = "Proc_UpdateIntoBank_UpdateAll";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@ReceID,@IntoBankName,@IntoBankAccount,@ReceMemo,@ChargeMode";
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            SQLPara.Add("IntoBankName", IntoBankName, SqlDbType.VarChar);
            SQLPara.Add("IntoBankAccount", IntoBankAccount, SqlDbType.VarChar);

            SQLPara.Add("ReceMemo", ReceMemo, SqlDbType.VarChar);
            SQLPara.Add("ChargeMode", ChargeMode, SqlDbType.VarChar);
            DAccess.Excute(SQLPara);
            Dispose();
        }



       
        //费用缴费方式插入或修改
        public void HSPR_FeesReceiptsMode_InsUpdate(int CommID, long ReceID, string ChargeMode, decimal ChargeAmount)
        {
            // Sends one charge mode and its amount for a receipt. Whether an existing row is
            // replaced is decided by the procedure. ChargeAmount goes as Decimal with no precision
            // set here.
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_FeesReceiptsMode_InsUpdate";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@CommID,@ReceID,@ChargeMode,@ChargeAmount";
            SQLPara.Add("CommID", CommID, SqlDbType.Int);
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            SQLPara.Add("ChargeMode", ChargeMode, 20);
            SQLPara.Add("ChargeAmount", ChargeAmount, SqlDbType.Decimal);
            DAccess.Excute(SQLPara);
            Dispose();
        }




        /// <summary>
        ///  帐务=》缴费=》缴费工作台 (历史查询)
        /// </summary>
        public DataTable HSPR_FeesReceiptsMode_Filter(string SQLEx)
        {
            // SQLEx is passed as a single string parameter sized 1000 to the filter procedure, and
            // the rows it returns are handed back unchanged.
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_FeesReceiptsMode_Filter";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@SQLEx";
            SQLPara.Add("SQLEx", SQLEx, 1000);
            DataTable dtable = DAccess.DataTable(SQLPara);
            Dispose();
            return dtable;
        }


        /// <summary>
        ///  帐务=》缴费=》缴费工作台 (历史查询)
        /// </summary>
        public DataTable HSPR_FeesReceiptsMode_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Paging is delegated to GetProcCutPages over view_HSPR_FeesReceiptsMode_Filter, with
            // all columns, sorted on ReceID with sort type 1, ReceID as the key and filter flag 0.
            DataTable dt = null;
            string tablename = "view_HSPR_FeesReceiptsMode_Filter";
            string fields = "*";
            string sortfield = "ReceID";
            int sorttype = 1;
            string strWhere = "";
            string PK = "ReceID";
            int intFilter = 0;



            // The filter text is a single leading space followed by SQLEx. For example, SQLEx "and
            // CommID=101" becomes " and CommID=101". An empty SQLEx leaves just the space.
            strWhere = " ";
            strWhere += SQLEx;
            // The argument order is not the order of this method's parameters. Counts comes before
            // pageCount, and PageSize before PageNo, in the call.
            dt = this.GetProcCutPages(out Counts, out pageCount, tablename, fields, PageSize, PageNo, sortfield, sorttype, strWhere, PK, intFilter);
            return dt;
        }


        /// <summary>
        /// 账务->缴费->历史查询
        /// </summary>
        public DataTable HSPR_FeesReceipts_DetailFilter(string SQLEx)
        {
            // Same single-string pattern as HSPR_FeesReceiptsMode_Filter, sending SQLEx (up to
            // 1000) to the detail procedure and returning its rows.
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_FeesReceipts_DetailFilter";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@SQLEx";
            SQLPara.Add("SQLEx", SQLEx, 1000);
            DataTable dtable = DAccess.DataTable(SQLPara);
            Dispose();
            return dtable;
        }
      

        /// <summary>
        /// 账务->缴费->历史查询
        /// 凭证号换新
        /// </summary>
        public void HSPR_FeesReceipts_UpdateNewBills(int CommID,long ReceID,long BillTypeID,string BillsSign,string UserCode)
        {
            // Gives the procedure the receipt, the bill type and a new bill number (BillsSign, up
            // to 20) along with the acting user. Nothing is returned.
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_FeesReceipts_UpdateNewBills";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@CommID,@ReceID,@BillTypeID,@BillsSign,@UserCode";
            SQLPara.Add("CommID", CommID, SqlDbType.Int);
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            SQLPara.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            SQLPara.Add("BillsSign", BillsSign, 20);
            SQLPara.Add("UserCode", UserCode, 20);
            DAccess.Excute(SQLPara);
            Dispose();
        }


        /// <summary>
        /// 账务->缴费->历史查询
        /// 已开票的凭证交换
        /// </summary>
        public void HSPR_FeesReceipts_UpdateExchangeBills(int CommID, long ReceID, long OtherReceID,string UserCode)
        {
            // Both receipt keys, ReceID and OtherReceID, go to one procedure call, so the exchange
            // happens in a single database round trip from this side.
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_FeesReceipts_UpdateExchangeBills";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@CommID,@ReceID,@OtherReceID,@UserCode";
            SQLPara.Add("CommID", CommID, SqlDbType.Int);
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            SQLPara.Add("OtherReceID", OtherReceID, SqlDbType.BigInt);
            SQLPara.Add("UserCode", UserCode, 20);
            DAccess.Excute(SQLPara);
            Dispose();
        }


        /// <summary>
        /// 账务->缴费->历史查询
        /// 字预收变实收 将已开票的原预收做无效 以实收款重新开票
        /// </summary>
        public void HSPR_FeesReceipts_UpdatePrecBills(int CommID, long ReceID, long PrecReceID, string UserCode)
        {
            // Pairs the new receipt ReceID with the advance receipt PrecReceID in one procedure
            // call.
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_FeesReceipts_UpdatePrecBills";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@CommID,@ReceID,@PrecReceID,@UserCode";
            SQLPara.Add("CommID", CommID, SqlDbType.Int);
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            SQLPara.Add("PrecReceID", PrecReceID, SqlDbType.BigInt);
            SQLPara.Add("UserCode", UserCode, 20);
            DAccess.Excute(SQLPara);
            Dispose();
        }



        /// <summary>
        ///  账务->缴费->收费单据修改
        /// </summary>
        public DataTable HSPR_ReceiptsUpdateDate_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Same paging setup as HSPR_FeesReceiptsMode_CutPage, but over
            // view_HSPR_ReceiptsUpdateDate_Filter, sorted and keyed on IID.
            DataTable dt = null;
            string tablename = "view_HSPR_ReceiptsUpdateDate_Filter";
            string fields = "*";
            string sortfield = "IID";
            int sorttype = 1;
            string strWhere = "";
            string PK = "IID";
            int intFilter = 0;



            strWhere = " ";
            strWhere += SQLEx;
            // As in the other CutPage methods, the out values come back in Counts, pageCount
            // order, and PageSize is passed before PageNo.
            dt = this.GetProcCutPages(out Counts, out pageCount, tablename, fields, PageSize, PageNo, sortfield, sorttype, strWhere, PK, intFilter);
            return dt;
        }



        /// <summary>
        ///  账务->缴费->收费单据修改 -- 缴纳方式
        /// </summary>
        public DataTable HSPR_ReceiptsUpdateChargeMode_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Same as HSPR_ReceiptsUpdateDate_CutPage, except it reads
            // view_HSPR_ReceiptsUpdateChargeMode_Filter.
            DataTable dt = null;
            string tablename = "view_HSPR_ReceiptsUpdateChargeMode_Filter";
            string fields = "*";
            string sortfield = "IID";
            int sorttype = 1;
            string strWhere = "";
            string PK = "IID";
            int intFilter = 0;



            strWhere = " ";
            strWhere += SQLEx;
            dt = this.GetProcCutPages(out Counts, out pageCount, tablename, fields, PageSize, PageNo, sortfield, sorttype, strWhere, PK, intFilter);
            return dt;
        }




        /// <summary>
        /// Gets a number from HSPR_AdvanceFeesReceipts_GetMaxNum, stores it in Item.ReceID, and
        /// inserts the item through the helper's Insert parameters. Because Item is passed by ref,
        /// the caller's variable holds the assigned ReceID afterwards. The number is used exactly
        /// as returned, so if the lookup yields no row or an unparsable value, the row is inserted
        /// with ReceID 0.
        /// </summary>
        public long HSPR_AdvanceFeesReceipts_Base_Insert(ref TbHSPRAdvanceFeesReceipts Item)
        {

            long Num = HSPR_AdvanceFeesReceipts_GetMaxNum(Item.CommID, "");
            Item.ReceID = Num;

            RDAHSPRAdvanceFeesReceipts RDABase = new RDAHSPRAdvanceFeesReceipts();
            RDABase.Item = Item;
            var SQLPara = RDABase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(SQLPara);
            Dispose();
            // Returns the same value that was written into Item.ReceID, so callers may use either.
            return Num;

        }

        /// <summary>
        /// Nothing is looked up or assigned here. The item's current values, ReceID included,
        /// decide what the Update parameters contain.
        /// </summary>
        public void HSPR_AdvanceFeesReceipts_Base_Update(ref TbHSPRAdvanceFeesReceipts Item)
        {
            RDAHSPRAdvanceFeesReceipts RDABase = new RDAHSPRAdvanceFeesReceipts();
            RDABase.Item = Item;
            var SQLPara = RDABase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(SQLPara);
            Dispose();
        }

        /// <summary>
        /// Only ReceID is set on the helper's own Item before the Delete parameters are built, so
        /// the delete is identified by that key alone.
        /// </summary>
        public void HSPR_AdvanceFeesReceipts_Base_Delete(long ReceID)
        {
            RDAHSPRAdvanceFeesReceipts RDABase = new RDAHSPRAdvanceFeesReceipts();
            RDABase.Item.ReceID = ReceID;
            var SQLPara = RDABase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(SQLPara);
            Dispose();
        }

        /// <summary>
        /// Item is passed by ref but is not changed here. It is given to the helper, and the rows
        /// from the Filter parameters are returned.
        /// </summary>
        public DataTable HSPR_AdvanceFeesReceipts_Base_Filter(ref TbHSPRAdvanceFeesReceipts Item)
        {
            RDAHSPRAdvanceFeesReceipts RDABase = new RDAHSPRAdvanceFeesReceipts();
            RDABase.Item = Item;
            var SQLPara = RDABase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(SQLPara);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Reads the first cell of the first row returned by the helper's GetMaxNum parameters for
        /// this CommID and extra SQL text. It returns 0 when no row comes back.
        /// </summary>
        private long HSPR_AdvanceFeesReceipts_GetMaxNum(int CommID, string strSQL)
        {
            long maxNum = 0;
            RDAHSPRAdvanceFeesReceipts RDABase = new RDAHSPRAdvanceFeesReceipts();
            RDABase.Item.CommID = CommID;
            RDABase.Item.SQLEx = strSQL;

            var SQLPara = RDABase.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable tb = DAccess.DataTable(SQLPara);
            if (tb.Rows.Count > 0)
            {
                try
                {
                    // The cell is converted through its string form. A value of 1005 gives 1005. A
                    // DBNull becomes "", which Convert.ToInt64 rejects with an exception; the
                    // empty catch swallows it and maxNum stays 0.
                    maxNum = Convert.ToInt64(tb.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the DataTable is disposed here. The class-level Dispose() is left to the
            // calling insert, which calls it after its own Excute.
            tb.Dispose();
            return maxNum;
        }

        /// <summary>
        ///  预收款
        /// </summary>
        public DataTable HSPR_AdvanceFeesReceipts_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages the advance-fee view view_HSPR_AdvanceFeesReceipts_Filter, sorted and keyed on
            // ReceID. The filter is built and the arguments are ordered the same way as in the
            // other CutPage methods.
            DataTable dt = null;
            string tablename = "view_HSPR_AdvanceFeesReceipts_Filter";
            string fields = "*";
            string sortfield = "ReceID";
            int sorttype = 1;
            string strWhere = "";
            string PK = "ReceID";
            int intFilter = 0;



            strWhere = " ";
            strWhere += SQLEx;
            dt = this.GetProcCutPages(out Counts, out pageCount, tablename, fields, PageSize, PageNo, sortfield, sorttype, strWhere, PK, intFilter);
            return dt;
        }

        /// <summary>
        /// 账务->缴费->预收款凭证打印次数+1
        /// </summary>
        public void HSPR_AdvanceFeesReceipts_UpdateTimes(long ReceID, string UserCode)
        {
            // UserCode is typed NVarChar without a size argument, while most other methods here
            // pass user codes with 20.
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_AdvanceFeesReceipts_UpdateTimes";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@ReceID,@UserCode";
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            SQLPara.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DAccess.Excute(SQLPara);
            Dispose();
        }

        /// <summary>
        /// 账务->缴费->修改预收款日期
        /// </summary>
        public void HSPR_AdvanceFeesReceipts_UpdateDate(long ReceID, string BillsDate, string UserCode)
        {
            // BillsDate arrives as a string but is declared as SqlDbType.DateTime, so the text has
            // to be in a form the database side can turn into a date.
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_AdvanceFeesReceipts_UpdateDate";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@ReceID,@BillsDate,@UserCode";
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            SQLPara.Add("BillsDate", BillsDate, SqlDbType.DateTime);
            SQLPara.Add("UserCode", UserCode, 20);
            DAccess.Excute(SQLPara);
            Dispose();
        }

        /// <summary>
        /// 账务->缴费->修改预收款票据缴纳方式
        /// </summary>
        public void HSPR_AdvanceFeesReceipts_UpdateChargeMode(long ReceID, string ChargeMode, string UserCode)
        {
            // ChargeMode and UserCode each go through the sized overload with 20.
            // HSPR_AdvanceFeesReceipts_CheckChargeMode takes the same ReceID and returns a message
            // from its own procedure.
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_AdvanceFeesReceipts_UpdateChargeMode";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@ReceID,@ChargeMode,@UserCode";
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            SQLPara.Add("ChargeMode", ChargeMode, 20);
            SQLPara.Add("UserCode", UserCode, 20);
            DAccess.Excute(SQLPara);
            Dispose();
        }

        /// <summary>
        /// 账务->缴费->修改预收款票据缴纳方式
        /// </summary>
        public string HSPR_AdvanceFeesReceipts_CheckChargeMode(long ReceID)
        {
            // ErrorMsg starts empty, so the method returns "" unless GetString reads something
            // else from the output parameter.
            string ErrorMsg = "";
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_AdvanceFeesReceipts_CheckChargeMode";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@ReceID";
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            // The order matters. PrepareCall takes the parameters first, then the output is
            // registered, then DataTable() with no arguments runs the prepared call, and only
            // after that can GetString read the output.
            DAccess.PrepareCall(SQLPara);
            DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);
            DataTable dt = DAccess.DataTable();
            // The output was registered as "@ErrorMsg" but is read back as "ErrorMsg", without the
            // @. The value is read before Dispose().
            ErrorMsg = DAccess.GetString("ErrorMsg");
            Dispose();

            return ErrorMsg;
        }


        /// <summary>
        /// 账务->缴费->修改预收款领用人
        /// </summary>
        public void HSPR_AdvanceFeesReceipts_UpdateUseRep(long ReceID, long UseRepID)
        {
            // Sends the receipt key and the new UseRepID, both as BigInt. Nothing is returned.
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_AdvanceFeesReceipts_UpdateUseRep";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@ReceID,@UseRepID";
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            SQLPara.Add("UseRepID", UseRepID, SqlDbType.BigInt);
            DAccess.Excute(SQLPara);
            Dispose();
        }

        /// <summary>
        /// 账务->缴费->修改预收款票据号码
        /// </summary>
        public void HSPR_AdvanceFeesReceipts_UpdateBillsSign(long ReceID, string BillsSign)
        {
            // Sends the new bill number with the sized overload (20), the same size used for
            // BillsSign in the insert and in HSPR_FeesReceipts_UpdateNewBills.
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_AdvanceFeesReceipts_UpdateBillsSign";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@ReceID,@BillsSign";
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            SQLPara.Add("BillsSign", BillsSign, 20);
            DAccess.Excute(SQLPara);
            Dispose();
        }

        /// <summary>
        /// 账务->缴费->预收款撤销判断
        /// </summary>
        public bool HSPR_AdvanceFeesReceipts_CheckRepeal(long ReceID)
        {
            // ChkNum starts at 1, and only ChkNum equal to 1 makes the method return true. So an
            // empty result, or a first cell that cannot be parsed, also returns true.
            bool checksign = false;
            int ChkNum = 1;//0允许撤销

            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_AdvanceFeesReceipts_CheckRepeal";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@ReceID";
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);

            DataTable tb = DAccess.DataTable(SQLPara);
            if (tb.Rows.Count > 0)
            {
                try
                { ChkNum = Convert.ToInt32(tb.Rows[0][0].ToString()); }
                catch { }
            }
            tb.Dispose();

            Dispose();
            // Worked cases: a cell of 0 returns false, 1 returns true, 2 returns false, and no row
            // at all returns true because the starting value 1 is kept.
            if (ChkNum == 1)
                checksign = true;
            else
                checksign = false;
            return checksign;

        }

        /// <summary>
        /// 账务->缴费->修改预收款日期
        /// </summary>
        public string HSPR_AdvanceFeesReceipts_CheckUpdateDate(long ReceID, string NewBillsDate)
        {
            // Same output-parameter sequence as HSPR_AdvanceFeesReceipts_CheckChargeMode, with the
            // proposed date sent as DateTime. The caller gets back whatever message text the
            // procedure produced.
            string ErrorMsg = "";
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_AdvanceFeesReceipts_CheckUpdateDate";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@ReceID,@NewBillsDate";
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            SQLPara.Add("NewBillsDate", NewBillsDate, SqlDbType.DateTime);
            DAccess.PrepareCall(SQLPara);
            DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);
            DataTable dt = DAccess.DataTable();
            ErrorMsg = DAccess.GetString("ErrorMsg");
            Dispose();

            return ErrorMsg;
        }

        /// <summary>
        /// 账务->缴费->预收款删除
        /// </summary>
        public void HSPR_AdvanceFeesReceipts_RefundDelete(long ReceID)
        {
            // Only the receipt key is sent. HSPR_AdvanceFeesReceipts_CheckRefundRepeal runs a
            // separate procedure on the same ReceID.
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_AdvanceFeesReceipts_RefundDelete";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@ReceID";
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            DAccess.Excute(SQLPara);
            Dispose();
        }

        /// <summary>
        /// 账务->缴费->预收款判断是否可以退款
        /// </summary>
        public bool HSPR_AdvanceFeesReceipts_CheckRefundRepeal(long ReceID)
        {
            // Unlike HSPR_AdvanceFeesReceipts_CheckRepeal, ChkNum starts at 0 here, so an empty
            // result or a parse failure returns false.
            bool checksign = false;
            int ChkNum = 0;//0允许退款

            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_AdvanceFeesReceipts_CheckRefundRepeal";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@ReceID";
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);

            DataTable tb = DAccess.DataTable(SQLPara);
            if (tb.Rows.Count > 0)
            {
                try
                { ChkNum = Convert.ToInt32(tb.Rows[0][0].ToString()); }
                catch { }
            }
            tb.Dispose();

            Dispose();
            // Only a cell equal to 1 gives true. A cell of 0, any other number, or no row gives
            // false.
            if (ChkNum == 1)
                checksign = true;
            else
                checksign = false;
            return checksign;

        }


        /// <summary>
        /// 账务-->缴费-->获取上一条记录，返回票据前缀
        /// </summary>
        public string HSPR_AdvanceFeesReceipts_GetLastBillsSign(int CommID)
        {
            // Returns the first cell of the first row as text, or "" when the procedure returns no
            // rows.
            string BillsSign = "";
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_AdvanceFeesReceipts_GetLastBillsSign";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@CommID";
            SQLPara.Add("CommID", CommID, SqlDbType.Int);

            DataTable dtable = DAccess.DataTable(SQLPara);
            if (dtable.Rows.Count > 0)
            {
                // A DBNull cell also yields "", because its ToString() is the empty string.
                // Callers therefore cannot tell a null value from an empty result.
                BillsSign = dtable.Rows[0][0].ToString();
            }
            dtable.Dispose();
            Dispose();
            return BillsSign;
        }

        /// <summary>
        /// 账务-->预收-->获取上一条记录，返回票据前缀(按收费员)
        /// </summary>
        public string HSPR_AdvanceFeesReceipts_GetLastUserBillsSign(int CommID, string UserCode)
        {
            // Same as HSPR_AdvanceFeesReceipts_GetLastBillsSign, but also passes UserCode, so the
            // lookup can be narrowed to one collector.
            string BillsSign = "";
            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_AdvanceFeesReceipts_GetLastUserBillsSign";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@CommID,@UserCode";
            SQLPara.Add("CommID", CommID, SqlDbType.Int);
            SQLPara.Add("UserCode", UserCode, 20);

            DataTable dtable = DAccess.DataTable(SQLPara);
            if (dtable.Rows.Count > 0)
            {
                BillsSign = dtable.Rows[0][0].ToString();
            }
            dtable.Dispose();
            Dispose();
            return BillsSign;
        }



        /// <summary>
        /// 帐务->缴费->预收款登记->判断票据是否用过
        /// </summary>
        public bool HSPR_AdvanceFeesReceipts_IsCheck(long ReceID)
        {
            // Uses the same reduction as HSPR_AdvanceFeesReceipts_CheckRepeal: the default of 1
            // means that no row, or an unparsable cell, returns true.
            bool checksign = false;
            int ChkNum = 1;

            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_AdvanceFeesReceipts_IsCheck";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@ReceID";
            SQLPara.Add("ReceID", ReceID, SqlDbType.BigInt);

            DataTable tb = DAccess.DataTable(SQLPara);
            if (tb.Rows.Count > 0)
            {
                try
                { ChkNum = Convert.ToInt32(tb.Rows[0][0].ToString()); }
                catch { }
            }
            tb.Dispose();

            Dispose();
            if (ChkNum == 1)
                checksign = true;
            else
                checksign = false;
            return checksign;

        }




        /// <summary>
        /// 账务->缴费->预收款登记(预收款自动开票)
        /// </summary>
        public long HSPR_AdvanceFeesReceipts_InsertAuto(int CommID, long CustID, long RoomID, string BillsSign, int PrintTimes,
                                                 string BillsDate, string UserCode,
                                                 string ChargeMode, int AccountWay, string ReceMemo, decimal PerSurplus, decimal SurplusAmount,
                                                 decimal PrecAmount, decimal PaidAmount, int IsDelete, long UseRepID, string InvoiceBill,
                                                 string InvoiceUnit, string RemitterUnit, string BankName, string BankAccount, string ChequeBill,
                                                 int RenderType, long RenderCustID, string RenderCustName, long BillTypeID,
                                                 string SQLEx1, string SQLEx2, string SQLEx3, string SQLEx4, string SQLEx5)
        {
            // ReceID stays 0 unless GetInt64 reads another value from the procedure's output
            // parameter.
            long ReceID = 0;


            DbParamters SQLPara = new DbParamters();
            SQLPara.CommandText = "Proc_HSPR_AdvanceFeesReceipts_InsertAuto";
            SQLPara.CommandType = CommandType.StoredProcedure;
            // The list names 31 input parameters, the same ones as the Add calls in the same
            // order. @ReceID is not in the list; it is registered separately as the output.
            SQLPara.ProcParamters = "@CommID,@CustID,@RoomID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@PerSurplus,@SurplusAmount,@PrecAmount,@PaidAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@RenderType,@RenderCustID,@RenderCustName,@BillTypeID,@SQLEx1,@SQLEx2,@SQLEx3,@SQLEx4,@SQLEx5";
            SQLPara.Add("CommID", CommID, SqlDbType.Int);
            SQLPara.Add("CustID", CustID, SqlDbType.BigInt);
            SQLPara.Add("RoomID", RoomID, SqlDbType.BigInt);
            SQLPara.Add("BillsSign", BillsSign, 20);
            SQLPara.Add("PrintTimes", PrintTimes, SqlDbType.Int);
            SQLPara.Add("BillsDate", BillsDate, SqlDbType.DateTime);
            SQLPara.Add("UserCode", UserCode, 20);
            SQLPara.Add("ChargeMode", ChargeMode, 20);
            SQLPara.Add("AccountWay", AccountWay, SqlDbType.SmallInt);
            SQLPara.Add("ReceMemo", ReceMemo, 500);
            SQLPara.Add("PerSurplus", PerSurplus, SqlDbType.Decimal);
            SQLPara.Add("SurplusAmount", SurplusAmount, SqlDbType.Decimal);
            SQLPara.Add("PrecAmount", PrecAmount, SqlDbType.Decimal);
            SQLPara.Add("PaidAmount", PaidAmount, SqlDbType.Decimal);
            SQLPara.Add("IsDelete", IsDelete, SqlDbType.SmallInt);
            SQLPara.Add("UseRepID", UseRepID, SqlDbType.BigInt);
            SQLPara.Add("InvoiceBill", InvoiceBill, 20);
            SQLPara.Add("InvoiceUnit", InvoiceUnit, 100);
            SQLPara.Add("RemitterUnit", RemitterUnit, 100);
            SQLPara.Add("BankName", BankName, 50);
            SQLPara.Add("BankAccount", BankAccount, 30);
            SQLPara.Add("ChequeBill", ChequeBill, 30);
            SQLPara.Add("RenderType", RenderType, SqlDbType.SmallInt);
            SQLPara.Add("RenderCustID", RenderCustID, SqlDbType.BigInt);
            SQLPara.Add("RenderCustName", RenderCustName, 50);
            SQLPara.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            // The five SQLEx strings are sent with size 4000 each and reach the procedure as they
            // are.
            SQLPara.Add("SQLEx1", SQLEx1, 4000);
            SQLPara.Add("SQLEx2", SQLEx2, 4000);
            SQLPara.Add("SQLEx3", SQLEx3, 4000);
            SQLPara.Add("SQLEx4", SQLEx4, 4000);
            SQLPara.Add("SQLEx5", SQLEx5, 4000);

            // The same prepare, register, run, read sequence as in the check methods. Here the
            // output is BigInt with size 0, and it is read by the name without the @ before
            // Dispose().
            DAccess.PrepareCall(SQLPara);
            DAccess.RegisterOutParameter("@ReceID", SqlDbType.BigInt, 0);

            DataTable tb = DAccess.DataTable();
            ReceID = DAccess.GetInt64("ReceID");
            Dispose();

            return ReceID;

        }



        /// <summary>
        /// 账务->缴费->收费单据管理(明细表)
        /// </summary>
        public void HSPR_FeesDetail_Base_Insert(ref TbHSPRFeesDetail Item)
        {

            // Gets a number for the item's CommID and stores it in Item.RecdID before inserting
            // with the helper's Insert parameters. Unlike the advance-fee insert, this method
            // returns nothing; the caller finds the key in its ref variable.
            long Num = HSPR_FeesDetail_GetMaxNum(Item.CommID, "");
            Item.RecdID = Num;

            RDAHSPRFeesDetail RDABase = new RDAHSPRFeesDetail();
            RDABase.Item = Item;
            var SQLPara = RDABase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(SQLPara);
            Dispose();

        }

        /// <summary>
        /// 账务->缴费->收费单据管理(明细表)
        /// </summary>
        public void HSPR_FeesDetail_Base_Update(ref TbHSPRFeesDetail Item)
        {
            // Uses the item as given. Its RecdID selects the row that the helper's Update
            // parameters describe.
            RDAHSPRFeesDetail RDABase = new RDAHSPRFeesDetail();
            RDABase.Item = Item;
            var SQLPara = RDABase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(SQLPara);
            Dispose();
        }

        /// <summary>
        /// 账务->缴费->收费单据管理(明细表)
        /// </summary>
        public void HSPR_FeesDetail_Base_Delete(long RecdID)
        {
            // Only RecdID is set on the helper's own Item before the Delete parameters are built,
            // mirroring HSPR_AdvanceFeesReceipts_Base_Delete.
            RDAHSPRFeesDetail RDABase = new RDAHSPRFeesDetail();
            RDABase.Item.RecdID = RecdID;
            var SQLPara = RDABase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(SQLPara);
            Dispose();
        }
    }
}
#endregion
