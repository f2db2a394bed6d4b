/*
 * Gives the rest of the program typed entry points to SQL Server stored procedures and filter
 * views for online invoice fees, a bank agent setting, and the voucher-in and voucher-out settings
 * and voucher heads grouped in the regions below. Each method fills a KernelDev DbParamters in one
 * of two ways: by hand, or by asking a RuleDataAchieve rule object to build it from an Item and a
 * DbParamtersEnum value. It then hands that DbParamters to the shared DAccess member. Paged lists
 * instead go through GetProcCutPages with a view name. Every method except the CutPage ones calls
 * Dispose() after its result is held in a local, and the voucher head methods read an output id
 * between executing and Dispose().
 */
using System;
using KernelDev.DataAccess;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Data.OleDb;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 发票确认费用列表
        /// </summary>
        public DataTable HSPR_OnlineInvoiceFees_Filter(int CommID, Int64 CustID, Int64 RoomID, int OnlineInvoiceType, DateTime StartFeesDuedate, DateTime EndFeesDuedate
            , DateTime StartChargeDate, DateTime EndChargeDate, string BillsSign, int IsCheck)
        {
            // Builds the call to Proc_HSPR_OnlineInvoiceFees_Filter by hand rather than through a
            // rule object, and returns the rows that procedure selects.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_OnlineInvoiceFees_Filter";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            // This string lists the same ten names, in the same order, as the Add calls below, so
            // a new procedure parameter has to go into both places. Names carry the @ prefix here,
            // while Add takes them without it.
            param.ProcParamters = "@CommID,@CustID, @RoomID,@OnlineInvoiceType, @StartFeesDuedate" +
                ",@EndFeesDuedate, @StartChargeDate,@EndChargeDate,@BillsSign,@IsCheck";

            // Each id keeps its full width: CommID goes as Int, while CustID and RoomID are Int64
            // and go as BigInt, so they are not narrowed on the way to the procedure.
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("CustID", CustID, SqlDbType.BigInt);
            param.Add("RoomID", RoomID, SqlDbType.BigInt);
            param.Add("OnlineInvoiceType", OnlineInvoiceType, SqlDbType.Int);
            // The four DateTime values bound two ranges, one on fee due date and one on charge
            // date. DateTime cannot be null, so every call sends both pairs, and a caller who
            // wants no limit must still pass some date.
            param.Add("StartFeesDuedate", StartFeesDuedate, SqlDbType.DateTime);
            param.Add("EndFeesDuedate", EndFeesDuedate, SqlDbType.DateTime);
            param.Add("StartChargeDate", StartChargeDate, SqlDbType.DateTime);
            param.Add("EndChargeDate", EndChargeDate, SqlDbType.DateTime);
            param.Add("BillsSign", BillsSign, SqlDbType.NVarChar);
            param.Add("IsCheck", IsCheck, SqlDbType.Int);

            // The table is captured in dt before Dispose() runs, and only that local is returned;
            // the same capture-then-Dispose order is used by every reading method below except the
            // CutPage ones.
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }
        #region 银行对考设置
        /// <summary>
        /// Runs the delete procedure for a bank agent setting keyed by id. It returns the table
        /// DAccess.DataTable gives back for that call, not a count of deleted rows.
        /// </summary>
        public DataTable HSPR_BankKFTAgentSetBrowseDelete(string id)
        {
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_Tb_HSPR_BankKFTAgentSet_Delete";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@Id";

            // The id is bound as NVarChar even though it is a key, so a numeric id has to be
            // passed in its string form.
            param.Add("Id", id, SqlDbType.NVarChar);
          
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }
        #endregion


        #region   凭证带入法
        #region 凭证带入
        #region 凭证带入 公司
        /// <summary>
        /// Insert, Update, Delete and Filter in this region and the ones after it share one shape.
        /// Each creates a new rule object, sets or keys its Item, asks SQLParamters for the
        /// matching DbParamtersEnum command, then runs it with DAccess.Excute for writes or
        /// DAccess.DataTable for reads.
        /// </summary>
        public void JDEVoucher_Corp_Base_Insert(ref DBComTables.JDEVoucher.TbJDEVoucherCorp Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherCorp rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherCorp();
            // rule.Item points at the caller's own object. The ref modifier is never used to
            // replace the caller's variable, so the rule reads the very instance the caller holds.
            rule.Item = Item;
            // Which SQL runs is chosen entirely by the enum value given here; this method adds no
            // parameters of its own.
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(param);
            Dispose();
        }

        public void JDEVoucher_Corp_Base_Update(ref DBComTables.JDEVoucher.TbJDEVoucherCorp Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherCorp rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherCorp();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// Company rows are deleted by JDECorpID, a string, whereas most other groups use a long
        /// IID.
        /// </summary>
        public void JDEVoucher_Corp_Base_Delete(string JDECorpID)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherCorp rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherCorp();
            // Only the key is written, into the Item the rule object already holds. This line
            // therefore needs the RDAJDEVoucherCorp constructor to leave a non-null Item, and
            // every other field keeps that object's defaults when SQLParamters builds the Delete
            // call.
            rule.Item.JDECorpID = JDECorpID;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// The same Item that carries the filter values goes to the rule, and the matching rows
        /// come back as a DataTable read before Dispose().
        /// </summary>
        public System.Data.DataTable JDEVoucher_Corp_Base_Filter(ref DBComTables.JDEVoucher.TbJDEVoucherCorp Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherCorp rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherCorp();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Pages view_JDEVoucher_Corp_Filter through GetProcCutPages, ordered and summed on
        /// JDECorpID with SortOrder 0 and CacheTime 0. Unlike the other methods here, it does not
        /// call Dispose() itself.
        /// </summary>
        public DataTable JDEVoucher_Corp_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ViewName = "view_JDEVoucher_Corp_Filter";
            string Columns = "*";
            string OrderBy = "JDECorpID";
            int SortOrder = 0;
            string Where = "";
            string SumColumn = "JDECorpID";
            int CacheTime = 0;

            // The caller's SQLEx is appended verbatim after a single space, so it must already be
            // valid text for that position. For example, SQLEx "X" yields Where " X". A null SQLEx
            // yields just " ", because C# treats null as empty in string concatenation.
            Where = " ";
            Where += SQLEx;
            // The out arguments cross over by position. GetProcCutPages' first out fills Counts
            // and its second fills pageCount, even though this method declares pageCount first, so
            // keep this pairing if the call is changed.
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, Columns, PageSize, PageNo, OrderBy, SortOrder, Where, SumColumn, CacheTime);
            return dt;
        }
        #endregion
        #region 凭证带入 科目
        /// <summary>
        /// Account rows follow the company pattern, but RDAJDEVoucherAccount builds the commands
        /// and rows are keyed by a long IID.
        /// </summary>
        public void JDEVoucher_Account_Base_Insert(ref DBComTables.JDEVoucher.TbJDEVoucherAccount Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccount rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccount();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(param);
            Dispose();
        }

        public void JDEVoucher_Account_Base_Update(ref DBComTables.JDEVoucher.TbJDEVoucherAccount Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccount rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccount();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(param);
            Dispose();
        }

        public void JDEVoucher_Account_Base_Delete(long IID)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccount rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccount();
            // As with the company delete, only IID is set on the rule's own Item, so the
            // constructor must supply that Item.
            rule.Item.IID = IID;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(param);
            Dispose();
        }

        public System.Data.DataTable JDEVoucher_Account_Base_Filter(ref DBComTables.JDEVoucher.TbJDEVoucherAccount Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccount rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccount();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Removes rows by an OrganCode and CommID pair rather than by one key, using the
        /// DeleteMain command the rule builds. Of the seven table groups in this file, only
        /// Account, Dsign, AccSubj and OutSet offer this. Both fields are set on the rule's own
        /// Item, which again must come from the constructor.
        /// </summary>
        public void JDEVoucher_Account_Base_DeleteMain(string OrganCode, int CommID)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccount rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccount();
            rule.Item.OrganCode = OrganCode;
            rule.Item.CommID = CommID;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteMain);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// Pages view_JDEVoucher_Account_Filter ordered and summed on IID. Where building, the
        /// crossed out arguments and the absence of Dispose() match JDEVoucher_Corp_CutPage.
        /// </summary>
        public DataTable JDEVoucher_Account_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ViewName = "view_JDEVoucher_Account_Filter";
            string Columns = "*";
            string OrderBy = "IID";
            int SortOrder = 0;
            string Where = "";
            string SumColumn = "IID";
            int CacheTime = 0;

            Where = " ";
            Where += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, Columns, PageSize, PageNo, OrderBy, SortOrder, Where, SumColumn, CacheTime);
            return dt;
        }
        #endregion
        #region 凭证带入 部门
        /// <summary>
        /// Department settings repeat the account pattern exactly, with RDAJDEVoucherDsign building
        /// each command from the given Item.
        /// </summary>
        public void JDEVoucher_Dsign_Base_Insert(ref DBComTables.JDEVoucher.TbJDEVoucherDsign Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherDsign rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherDsign();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(param);
            Dispose();
        }

        public void JDEVoucher_Dsign_Base_Update(ref DBComTables.JDEVoucher.TbJDEVoucherDsign Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherDsign rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherDsign();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// Keyed by IID alone; nothing else on the rule's Item is set before the Delete command is
        /// built.
        /// </summary>
        public void JDEVoucher_Dsign_Base_Delete(long IID)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherDsign rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherDsign();
            rule.Item.IID = IID;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(param);
            Dispose();
        }

        public System.Data.DataTable JDEVoucher_Dsign_Base_Filter(ref DBComTables.JDEVoucher.TbJDEVoucherDsign Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherDsign rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherDsign();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Clears department rows for one OrganCode and CommID pair through the DeleteMain command.
        /// </summary>
        public void JDEVoucher_Dsign_Base_DeleteMain(string OrganCode, int CommID)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherDsign rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherDsign();
            rule.Item.OrganCode = OrganCode;
            rule.Item.CommID = CommID;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteMain);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// Pages view_JDEVoucher_Dsign_Filter on IID; SQLEx is appended after a space exactly as in
        /// the company paging method.
        /// </summary>
        public DataTable JDEVoucher_Dsign_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ViewName = "view_JDEVoucher_Dsign_Filter";
            string Columns = "*";
            string OrderBy = "IID";
            int SortOrder = 0;
            string Where = "";
            string SumColumn = "IID";
            int CacheTime = 0;

            Where = " ";
            Where += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, Columns, PageSize, PageNo, OrderBy, SortOrder, Where, SumColumn, CacheTime);
            return dt;
        }
        #endregion
        #region 凭证带入 辅助核算项
        /// <summary>
        /// Auxiliary accounting items repeat the account pattern, with RDAJDEVoucherAccSubj
        /// building the commands.
        /// </summary>
        public void JDEVoucher_AccSubj_Base_Insert(ref DBComTables.JDEVoucher.TbJDEVoucherAccSubj Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccSubj rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccSubj();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(param);
            Dispose();
        }

        public void JDEVoucher_AccSubj_Base_Update(ref DBComTables.JDEVoucher.TbJDEVoucherAccSubj Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccSubj rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccSubj();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// Deletes one auxiliary item by IID, with only that field set on the rule's Item.
        /// </summary>
        public void JDEVoucher_AccSubj_Base_Delete(long IID)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccSubj rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccSubj();
            rule.Item.IID = IID;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(param);
            Dispose();
        }

        public System.Data.DataTable JDEVoucher_AccSubj_Base_Filter(ref DBComTables.JDEVoucher.TbJDEVoucherAccSubj Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccSubj rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccSubj();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Clears auxiliary items for one OrganCode and CommID pair through the DeleteMain command.
        /// </summary>
        public void JDEVoucher_AccSubj_Base_DeleteMain(string OrganCode, int CommID)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccSubj rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherAccSubj();
            rule.Item.OrganCode = OrganCode;
            rule.Item.CommID = CommID;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteMain);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// Pages view_JDEVoucher_AccSubj_Filter on IID, with the same Where and out-argument
        /// handling as the other CutPage methods.
        /// </summary>
        public DataTable JDEVoucher_AccSubj_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ViewName = "view_JDEVoucher_AccSubj_Filter";
            string Columns = "*";
            string OrderBy = "IID";
            int SortOrder = 0;
            string Where = "";
            string SumColumn = "IID";
            int CacheTime = 0;

            Where = " ";
            Where += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, Columns, PageSize, PageNo, OrderBy, SortOrder, Where, SumColumn, CacheTime);
            return dt;
        }
        #endregion
        #region 凭证带入 交易类型
        /// <summary>
        /// Transaction types use the common pattern but have no DeleteMain, and are keyed by the
        /// string SubjectTypeID instead of IID.
        /// </summary>
        public void JDEVoucher_SubjectType_Base_Insert(ref DBComTables.JDEVoucher.TbJDEVoucherSubjectType Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherSubjectType rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherSubjectType();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(param);
            Dispose();
        }

        public void JDEVoucher_SubjectType_Base_Update(ref DBComTables.JDEVoucher.TbJDEVoucherSubjectType Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherSubjectType rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherSubjectType();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// Only SubjectTypeID is written to the rule's Item before the Delete command is built.
        /// </summary>
        public void JDEVoucher_SubjectType_Base_Delete(string SubjectTypeID)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherSubjectType rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherSubjectType();
            rule.Item.SubjectTypeID = SubjectTypeID;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(param);
            Dispose();
        }

        public System.Data.DataTable JDEVoucher_SubjectType_Base_Filter(ref DBComTables.JDEVoucher.TbJDEVoucherSubjectType Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherSubjectType rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherSubjectType();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Pages view_JDEVoucher_SubjectType_Filter, ordered and summed on SubjectTypeID rather
        /// than IID.
        /// </summary>
        public DataTable JDEVoucher_SubjectType_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ViewName = "view_JDEVoucher_SubjectType_Filter";
            string Columns = "*";
            string OrderBy = "SubjectTypeID";
            int SortOrder = 0;
            string Where = "";
            string SumColumn = "SubjectTypeID";
            int CacheTime = 0;

            Where = " ";
            Where += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, Columns, PageSize, PageNo, OrderBy, SortOrder, Where, SumColumn, CacheTime);
            return dt;
        }
        #endregion
        #region 凭证带入 收费方式
        /// <summary>
        /// Charge modes use the common pattern keyed by IID, and like the company and
        /// transaction-type groups they have no DeleteMain.
        /// </summary>
        public void JDEVoucher_ChargeMode_Base_Insert(ref DBComTables.JDEVoucher.TbJDEVoucherChargeMode Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherChargeMode rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherChargeMode();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(param);
            Dispose();
        }

        public void JDEVoucher_ChargeMode_Base_Update(ref DBComTables.JDEVoucher.TbJDEVoucherChargeMode Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherChargeMode rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherChargeMode();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// Deletes one charge mode by IID, with only that field set on the rule's Item.
        /// </summary>
        public void JDEVoucher_ChargeMode_Base_Delete(long IID)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherChargeMode rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherChargeMode();
            rule.Item.IID = IID;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(param);
            Dispose();
        }

        public System.Data.DataTable JDEVoucher_ChargeMode_Base_Filter(ref DBComTables.JDEVoucher.TbJDEVoucherChargeMode Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherChargeMode rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherChargeMode();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Pages view_JDEVoucher_ChargeMode_Filter on IID; the caller still supplies the whole
        /// filter clause through SQLEx.
        /// </summary>
        public DataTable JDEVoucher_ChargeMode_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ViewName = "view_JDEVoucher_ChargeMode_Filter";
            string Columns = "*";
            string OrderBy = "IID";
            int SortOrder = 0;
            string Where = "";
            string SumColumn = "IID";
            int CacheTime = 0;

            Where = " ";
            Where += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, Columns, PageSize, PageNo, OrderBy, SortOrder, Where, SumColumn, CacheTime);
            return dt;
        }
        #endregion


        #endregion
        #region   凭证带出
        #region 基础设置
        /// <summary>
        /// Outbound settings offer the common Insert, Update, Delete, Filter, DeleteMain and
        /// CutPage methods, plus InsUpdate and CreItem, which call named procedures directly.
        /// </summary>
        public void JDEVoucher_OutSet_Base_Insert(ref DBComTables.JDEVoucher.TbJDEVoucherOutSet Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherOutSet rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherOutSet();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);

            DAccess.Excute(param);
            Dispose();
        }

        public void JDEVoucher_OutSet_Base_Update(ref DBComTables.JDEVoucher.TbJDEVoucherOutSet Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherOutSet rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherOutSet();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(param);
            Dispose();
        }

        public void JDEVoucher_OutSet_Base_Delete(long IID)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherOutSet rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherOutSet();
            rule.Item.IID = IID;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);

            DAccess.Excute(param);
            Dispose();
        }

        public System.Data.DataTable JDEVoucher_OutSet_Base_Filter(ref DBComTables.JDEVoucher.TbJDEVoucherOutSet Item)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherOutSet rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherOutSet();
            rule.Item = Item;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Clears outbound settings for one OrganCode and CommID pair through the DeleteMain
        /// command.
        /// </summary>
        public void JDEVoucher_OutSet_Base_DeleteMain(string OrganCode, int CommID)
        {
            RuleDataAchieve.JDEVoucher.RDAJDEVoucherOutSet rule = new RuleDataAchieve.JDEVoucher.RDAJDEVoucherOutSet();
            rule.Item.OrganCode = OrganCode;
            rule.Item.CommID = CommID;
            KernelDev.DataAccess.DbParamters param = rule.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteMain);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// Pages view_JDEVoucher_OutSet_Filter on IID, with the same Where building and crossed out
        /// arguments as the other paging methods.
        /// </summary>
        public DataTable JDEVoucher_OutSet_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ViewName = "view_JDEVoucher_OutSet_Filter";
            string Columns = "*";
            string OrderBy = "IID";
            int SortOrder = 0;
            string Where = "";
            string SumColumn = "IID";
            int CacheTime = 0;

            Where = " ";
            Where += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, Columns, PageSize, PageNo, OrderBy, SortOrder, Where, SumColumn, CacheTime);
            return dt;
        }

        /// <summary>
        /// Sends one outbound-setting row of 21 string values to Proc_JDEVoucher_OutSet_InsUpdate.
        /// It returns nothing, so the caller learns neither a row key nor an affected count.
        /// </summary>
        public void JDEVoucher_OutSet_InsUpdate(string OrganCode, string VouchSetTypeName, string CommName, string CostName, string SubjCode
            , string CashFlowCode, string ChargeMode, string PaymentMethod, string TaxRate, string CostPropType, string CostPropSign
            , string CostLateFeeSign, string Auxiliary1, string Auxiliary2, string Auxiliary3, string Auxiliary4, string Auxiliary5
            , string IsAuxCust, string IsAuxRoom, string IsAuxPeriod, string IsAuxDetail)
        {

            DbParamters param = new DbParamters();
            param.CommandText = "Proc_JDEVoucher_OutSet_InsUpdate";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            // The names are spread over three concatenated string pieces that form one list, in
            // the same order as the 21 Add calls below.
            param.ProcParamters = "@OrganCode,@VouchSetTypeName,@CommName,@CostName,@SubjCode,@CashFlowCode,@ChargeMode,@PaymentMethod,@TaxRate," +
                "@CostPropType,@CostPropSign,@CostLateFeeSign,@Auxiliary1,@Auxiliary2,@Auxiliary3,@Auxiliary4,@Auxiliary5,@IsAuxCust,@IsAuxRoom,@IsAuxPeriod" +
                ",@IsAuxDetail";

            // Every value is sent as a string, TaxRate and the four IsAux values included. The
            // number given with each, from 20 up to 200 here, goes to the Add overload that takes
            // an int in place of an SqlDbType.
            param.Add("OrganCode", OrganCode, 20);
            param.Add("VouchSetTypeName", VouchSetTypeName, 200);
            param.Add("CommName", CommName, 50);
            param.Add("CostName", CostName, 50);
            param.Add("SubjCode", SubjCode, 50);
            param.Add("CashFlowCode", CashFlowCode, 20);
            param.Add("ChargeMode", ChargeMode, 50);
            param.Add("PaymentMethod", PaymentMethod, 50);
            param.Add("TaxRate", TaxRate, 50);
            param.Add("CostPropType", CostPropType, 50);
            param.Add("CostPropSign", CostPropSign, 50);
            param.Add("CostLateFeeSign", CostLateFeeSign, 50);
            param.Add("Auxiliary1", Auxiliary1, 100);
            param.Add("Auxiliary2", Auxiliary2, 100);
            param.Add("Auxiliary3", Auxiliary3, 100);
            param.Add("Auxiliary4", Auxiliary4, 100);
            param.Add("Auxiliary5", Auxiliary5, 100);
            param.Add("IsAuxCust", IsAuxCust, 20);
            param.Add("IsAuxRoom", IsAuxRoom, 20);
            param.Add("IsAuxPeriod", IsAuxPeriod, 20);
            param.Add("IsAuxDetail", IsAuxDetail, 20);

            // Executed with Excute, so no result table is read from the procedure.
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// Calls Proc_JDEVoucher_OutSet_CreItem for one OrganCode and CommID, with IsComm as a
        /// third switch, and returns the rows it selects.
        /// </summary>
        public System.Data.DataTable JDEVoucher_OutSet_CreItem(string OrganCode, int CommID, int IsComm)
        {

            DbParamters param = new DbParamters();
            param.CommandText = "Proc_JDEVoucher_OutSet_CreItem";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@OrganCode,@CommID,@IsComm";

            param.Add("OrganCode", OrganCode, 20);
            param.Add("CommID", CommID, SqlDbType.Int);
            // IsComm is an int here but bound as SmallInt, so its value must stay within -32768 to
            // 32767. The same applies to IsComm in both head methods below.
            param.Add("IsComm", IsComm, SqlDbType.SmallInt);

            System.Data.DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 生成凭证单头
        /// </summary>
        public long JDEVoucher_Head_InsUpdate(string OrganCode, int CommID, string UserCode, string StartDate, string EndDate, string Company, string Voucher_Type
            ,string Fiscal_Year, string Accounting_Period, string PreparedDate, long Voucher_ID, string Enter, int IsComm)
        {
            // outIID holds 0 only until GetInt64 overwrites it; the value returned is whatever
            // ends up in @VID.
            long outIID = 0;

            DbParamters param = new DbParamters();
            param.CommandText = "Proc_JDEVoucher_Head_InsUpdate";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            // @VID is not in this list, because it is registered separately as an output after
            // PrepareCall.
            param.ProcParamters = "@OrganCode,@CommID,@UserCode,@StartDate,@EndDate,@Company,@Voucher_Type,@Fiscal_Year,@Accounting_Period,@PreparedDate" +
                ",@Voucher_ID,@Enter,@IsComm";

            param.Add("OrganCode", OrganCode,20);
            param.Add("CommID", CommID,SqlDbType.Int);
            param.Add("UserCode", UserCode, 20);
            // StartDate and EndDate arrive as strings but are bound as DateTime, so their text
            // must convert to a date. PreparedDate, by contrast, is sent as a string with the
            // number 30.
            param.Add("StartDate", StartDate, SqlDbType.DateTime);
            param.Add("EndDate", EndDate, SqlDbType.DateTime);
            param.Add("Company", Company, 100);
            param.Add("Voucher_Type", Voucher_Type, 20);
            param.Add("Fiscal_Year", Fiscal_Year, 10);
            param.Add("Accounting_Period", Accounting_Period, 10);
            param.Add("PreparedDate", PreparedDate, 30);
            // Voucher_ID goes in as BigInt, while the head id produced by the call comes back
            // separately through @VID.
            param.Add("Voucher_ID", Voucher_ID, SqlDbType.BigInt);
            param.Add("Enter", Enter, 20);//意义不大，去掉时，导致生成时的时间相同。
            param.Add("IsComm", IsComm, SqlDbType.SmallInt);

            // The order matters. PrepareCall first binds param, RegisterOutParameter then adds
            // @VID to that prepared call, the parameterless DataTable() runs it, and only after
            // that does GetInt64 read VID. Dispose() comes after that read.
            DAccess.PrepareCall(param);
            DAccess.RegisterOutParameter("@VID", SqlDbType.BigInt, 0);
            // The returned table is not used; the call is made for the procedure's effect and for
            // the output value.
            System.Data.DataTable dt = DAccess.DataTable();
            // VID is read back without the @ prefix that was used when it was registered.
            outIID = DAccess.GetInt64("VID");
            Dispose();

            return outIID;
        }

        /// <summary>
        /// 生成凭证单头(月度)
        /// </summary>
        public long JDEVoucher_Head_InsUpdateMonth(string OrganCode, int CommID, string UserCode, string StartDate, string EndDate, string Company, string Voucher_Type
            , string Fiscal_Year, string Accounting_Period, string PreparedDate, long Voucher_ID, string Enter, int IsComm)
        {
            // Takes the same parameters and @VID output, in the same call order, as
            // JDEVoucher_Head_InsUpdate; only the procedure, Proc_JDEVoucher_Head_InsUpdateMonth,
            // differs.
            long outIID = 0;

            DbParamters param = new DbParamters();
            param.CommandText = "Proc_JDEVoucher_Head_InsUpdateMonth";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@OrganCode,@CommID,@UserCode,@StartDate,@EndDate,@Company,@Voucher_Type,@Fiscal_Year,@Accounting_Period,@PreparedDate" +
                ",@Voucher_ID,@Enter,@IsComm";

            param.Add("OrganCode", OrganCode, 20);
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("UserCode", UserCode, 20);
            param.Add("StartDate", StartDate, SqlDbType.DateTime);
            param.Add("EndDate", EndDate, SqlDbType.DateTime);
            param.Add("Company", Company, 100);
            param.Add("Voucher_Type", Voucher_Type, 20);
            param.Add("Fiscal_Year", Fiscal_Year, 10);
            param.Add("Accounting_Period", Accounting_Period, 10);
            param.Add("PreparedDate", PreparedDate, 30);
            param.Add("Voucher_ID", Voucher_ID, SqlDbType.BigInt);
            param.Add("Enter", Enter, 20);//意义不大，去掉时，导致生成时的时间相同。
            param.Add("IsComm", IsComm, SqlDbType.SmallInt);

            // This uses the same prepare, register, execute and read sequence as the non-monthly
            // head method, so the id is taken before Dispose().
            DAccess.PrepareCall(param);
            DAccess.RegisterOutParameter("@VID", SqlDbType.BigInt, 0);
            System.Data.DataTable dt = DAccess.DataTable();
            outIID = DAccess.GetInt64("VID");
            Dispose();


            return outIID;
        }
        #endregion
        #endregion
        #endregion


    }

}
