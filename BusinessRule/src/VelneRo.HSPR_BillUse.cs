/*
 * Wraps the bill-number database work of the partial class VelneRo: reading a maximum number,
 * testing whether a bill or a number range is used or deletable, splitting an allocation, and
 * row-level work on the HSPR_BillCanUse, HSPR_BillUse and HSPR_BillUseInstead records and on the
 * SelBill and SelRece selection rows. Each method builds a DbParamters, either by hand for a named
 * stored procedure or through an RDA object's SQLParamters, and runs it through the shared DAccess
 * member. Calls return either a DataTable, a Boolean derived from the returned row count, or
 * nothing. Most public methods call this.Dispose() after their work is done. The four paging
 * methods instead hand a fixed view name and the caller's filter to GetProcCutPages.
 */
using System;

using System.Text;

using System.Data;

using KernelDev.DataAccess;


using RuleDataAchieve;

using RuleDataAchieve.Charges;

using DBComTables.Charges;




namespace BusinessRule
{

    /// <summary>

    /// 建立单据数据

    /// </summary>
    public partial class VelneRo
    {
        #region "HSPR_BillData"

        /// <summary>

        /// 获取当前最大单号，数据未存盘

        /// </summary>
        private Int64 HSPR_BillData_GetMaxNum(Int32 CommID, String strSQL)
        {

            // li_Num starts at 0 and is replaced only when the first cell of the first row
            // converts to Int64. An empty result, a DBNull cell (its text is empty), non-numeric
            // text or a value beyond the Int64 range all leave 0. For example, a first cell
            // holding 1024 gives "1024", which converts to 1024.
            Int64 li_Num = 0;

            RDAHSPRBillData RDA_HSPR_BillData_GetMaxNum = new RDAHSPRBillData();

            // CommID and the caller's SQL fragment are placed on the Item, and SQLParamters with
            // GetMaxNum builds the command from that Item. strSQL is passed through without any
            // check or change here.
            RDA_HSPR_BillData_GetMaxNum.Item.CommID = CommID;

            RDA_HSPR_BillData_GetMaxNum.Item.SQLEx = strSQL;

            DbParamters DbParam = RDA_HSPR_BillData_GetMaxNum.SQLParamters(DbParamtersEnum.GetMaxNum);

            DataTable LTable = DAccess.DataTable(DbParam);

            if (LTable.Rows.Count > 0)
            {

                // The empty catch makes any failed conversion silent, so the caller cannot tell a
                // failed read from a real maximum of zero.
                try { li_Num = Convert.ToInt64(LTable.Rows[0][0].ToString()); }

                catch { }

            }

            // The table is disposed only after its value has been copied into li_Num, so the
            // returned number does not depend on it.
            LTable.Dispose();

            return li_Num;

        }



        /// <summary>

        /// 检查一个单据是否可以删除,可以返回T,不可以返回F

        /// </summary>
        public Boolean HSPR_BillData_CheckDel(Int64 BillID)
        {

            // lb starts true, so an empty result from the procedure means the bill may be deleted.
            // Any returned row, whatever it holds, makes it false. This is the reverse of
            // HSPR_BillData_CheckUse, where a returned row means true.
            Boolean lb = true;

            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillData_CheckDel";

            CP.CommandType = CommandType.StoredProcedure;

            // ProcParamters lists the procedure's parameter names, and each Add call below
            // supplies one of those names without the @ sign. Across this class the names in the
            // Add calls match the ProcParamters list in the same order, and edits should keep the
            // two in step.
            CP.ProcParamters = "@BillID";

            CP.Add("BillID", BillID, SqlDbType.BigInt);

            DataTable LTb = DAccess.DataTable(CP);

            if (LTb.Rows.Count > 0)
            {

                lb = false; //该单据已领用

            }

            // this.Dispose() runs only after the row count has been turned into lb, so the Boolean
            // returned is already settled.
            this.Dispose();

            return lb;

        }



        /// <summary>

        /// 检查一个号段范围的单据是否已经使用过,如果使用过返回TRUE

        /// </summary>
        public Boolean HSPR_BillData_CheckUse(Int64 BillID, Int64 BillTypeID, Int32 CommID, Int64 BeginNum, Int64 EndNum)
        {

            // lb becomes true as soon as the procedure returns one row for this bill, type,
            // commune and range. An empty result means no use was found.
            Boolean lb = false;

            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillData_CheckUse";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@BillID,@BillTypeID,@CommID,@BeginNum,@EndNum";

            // BeginNum and EndNum are sent as given. Nothing here checks that BeginNum is at most
            // EndNum, so a reversed range such as 500..100 reaches the procedure unchanged.
            CP.Add("BillID", BillID, SqlDbType.BigInt);

            CP.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);

            CP.Add("CommID", CommID, SqlDbType.Int);

            CP.Add("BeginNum", BeginNum, SqlDbType.BigInt);

            CP.Add("EndNum", EndNum, SqlDbType.BigInt);

            DataTable LTb = DAccess.DataTable(CP);

            if (LTb.Rows.Count > 0)
            {

                lb = true; //该单据已领用

            }

            // Disposal happens after lb is set. The table's rows are never read beyond their
            // count.
            this.Dispose();

            LTb.Dispose();

            return lb;

        }



        /// <summary>

        /// 筛查单据的类型,当按机构,用户申请,单据的时候

        /// </summary>
        public DataTable HSPR_BillData_FilterBillType(String SQLEx)
        {

            // SQLEx is sent as one text parameter with the number 1000 in the third slot, where
            // typed calls pass an SqlDbType. How the procedure applies that text is decided on the
            // database side.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_BillData_FilterBillType";

            DbParam.CommandType = CommandType.StoredProcedure;

            DbParam.ProcParamters = "@SQLEx";

            DbParam.Add("SQLEx", SQLEx, 1000);

            DataTable tab = DAccess.DataTable(DbParam);

            // The filled table is returned after this.Dispose(), and disposing it afterwards is
            // left to the caller.
            this.Dispose();

            return tab;

        }



        /// <summary>

        /// 筛查单据的可用性

        /// </summary>
        public DataTable HSPR_BillData_FilterNoUse(Int64 BillID)
        {

            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_BillData_FilterNoUse";

            DbParam.CommandType = CommandType.StoredProcedure;

            DbParam.ProcParamters = "@BillID";

            DbParam.Add("BillID", BillID, SqlDbType.BigInt);

            // The table is returned unchanged. An empty table only means the procedure found no
            // rows for that BillID.
            DataTable tab = DAccess.DataTable(DbParam);

            this.Dispose();

            return tab;

        }



        /// <summary>

        /// 将明确拆分才用这种方法,如果审核后拥有已使用的单据，不允许拆分 
        /// </summary>
        public void HSPR_BillData_Allocation(Int64 BillID, Int64 NewBeginNum, Int64 NewEndNum, Int32 NewCommID, String NewReceiveUserCode, String NewIssueUserCode, String NewIssueDate, String NewLimitUserCode, String NewBillMemo)
        {

            // Nothing is returned, so this method reports no outcome to its caller.
            // HSPR_BillData_CheckAllocation takes the same BillID and a range, and returns true
            // when its procedure finds any row.
            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillData_Allocation";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@BillID,@NewBeginNum,@NewEndNum,@NewCommID,@NewReceiveUserCode,@NewIssueUserCode,@NewIssueDate,@NewLimitUserCode,@NewBillMemo";

            CP.Add("BillID", BillID, SqlDbType.BigInt);

            CP.Add("NewBeginNum", NewBeginNum, SqlDbType.BigInt);

            CP.Add("NewEndNum", NewEndNum, SqlDbType.BigInt);

            CP.Add("NewCommID", NewCommID, SqlDbType.Int);

            // The user codes are sent as text with 20 in the third slot and the memo with 30,
            // while the numeric ids carry an SqlDbType.
            CP.Add("NewReceiveUserCode", NewReceiveUserCode, 20);

            CP.Add("NewIssueUserCode", NewIssueUserCode, 20);

            // NewIssueDate arrives as a String but is declared DateTime, so the text has to be
            // convertible to a date.
            CP.Add("NewIssueDate", NewIssueDate, SqlDbType.DateTime);

            CP.Add("NewLimitUserCode", NewLimitUserCode, 20);

            CP.Add("NewBillMemo", NewBillMemo, 30);

            // Excute runs a command that returns no rows. The this. prefix reaches the same
            // DAccess member the other methods use.
            this.DAccess.Excute(CP);

            this.Dispose();

        }



        /// <summary>

        /// 判断一个号段范围的单据是否已经使用过,如果使用过返回TRUE

        /// </summary>
        public Boolean HSPR_BillData_CheckAllocation(Int64 BillID, Int64 BeginNum, Int64 EndNum)
        {

            // lb starts false. Any returned row sets it true, so an empty result means the
            // procedure found nothing for the range.
            Boolean lb = false;

            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillData_CheckAllocation";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@BillID,@BeginNum,@EndNum";

            CP.Add("BillID", BillID, SqlDbType.BigInt);

            CP.Add("BeginNum", BeginNum, SqlDbType.BigInt);

            CP.Add("EndNum", EndNum, SqlDbType.BigInt);

            DataTable tab = DAccess.DataTable(CP);

            if (tab.Rows.Count > 0)
            { lb = true; } //该单据已领用

            this.Dispose();

            tab.Dispose();

            return lb;

        }

        #endregion





        #region "HSPR_BillCanUse"

        /// <summary>

        /// 增加新的 HSPR_BillCanUse 记录

        /// </summary>
        public void HSPR_BillCanUse_Base_Insert(ref TbHSPRBillCanUse Item)
        {

            // The caller's Item becomes RBase.Item, and SQLParamters(Insert) builds the insert
            // command from it. This method never assigns to Item, so the ref modifier changes
            // nothing on the caller's side.
            RDAHSPRBillCanUse RBase = new RDAHSPRBillCanUse();

            RBase.Item = Item;

            DbParamters DbParam = RBase.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(DbParam);

            this.Dispose();

        }



        /// <summary>

        /// 修改 HSPR_BillCanUse 记录

        /// </summary>
        public void HSPR_BillCanUse_Base_Update(ref TbHSPRBillCanUse Item)
        {

            // Update follows the same three steps as the insert with DbParamtersEnum.Update. Which
            // fields are written, and which key picks the row, is decided by SQLParamters.
            RDAHSPRBillCanUse RBase = new RDAHSPRBillCanUse();

            RBase.Item = Item;

            DbParamters DbParam = RBase.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(DbParam);

            this.Dispose();

        }



        /// <summary>

        /// 删除 HSPR_BillCanUse 记录

        /// </summary>
        public void HSPR_BillCanUse_Base_Delete(Int64 IID)
        {

            // Only IID is set, on a freshly created Item, before the Delete command is built.
            // Every other field keeps whatever the new Item starts with.
            RDAHSPRBillCanUse RBase = new RDAHSPRBillCanUse();

            RBase.Item.IID = IID;

            DbParamters DbParam = RBase.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(DbParam);

            this.Dispose();

        }



        /// <summary>

        /// 按条件返回 HSPR_BillCanUse 记录集,多个条件使用 AND (exclude WHERE)

        /// </summary>
        public DataTable HSPR_BillCanUse_Base_Filter(ref TbHSPRBillCanUse Item)
        {

            // The whole matching set comes back at once, with no paging. The paged listing is the
            // job of the CutPage methods.
            RDAHSPRBillCanUse RBase = new RDAHSPRBillCanUse();

            RBase.Item = Item;

            DbParamters DbParam = RBase.SQLParamters(DbParamtersEnum.Filter);

            DataTable tabAll = DAccess.DataTable(DbParam);

            this.Dispose();

            return tabAll;

        }



        /// <summary>

        /// 删除 HSPR_BillCanUse 记录,用于清理垃圾的数据

        /// </summary>
        public void HSPR_BillCanUse_Base_Delete(Int64 BillID, String UserCode)
        {

            // This overload uses the same DbParamtersEnum.Delete as the IID overload, but sets
            // BillID and UserCode instead of IID. C# tells the two overloads apart by their
            // parameter lists: (Int64) versus (Int64, String).
            RDAHSPRBillCanUse RBase = new RDAHSPRBillCanUse();

            RBase.Item.BillID = BillID;

            RBase.Item.UserCode = UserCode;

            DbParamters DbParam = RBase.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(DbParam);

            this.Dispose();

        }

        #endregion





        #region "HSPR_BillUse"

        /// <summary>

        /// 增加新的 HSPR_BillUse 记录

        /// </summary>
        public void HSPR_BillUse_Base_Insert(ref TbHSPRBillUse Item)
        {

            // Same insert pattern as the HSPR_BillCanUse version, but the command is built by
            // RDAHSPRBillUse from a TbHSPRBillUse item.
            RDAHSPRBillUse RBase = new RDAHSPRBillUse();

            RBase.Item = Item;

            DbParamters DbParam = RBase.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(DbParam);

            this.Dispose();

        }



        /// <summary>

        /// 修改 HSPR_BillUse 记录

        /// </summary>
        public void HSPR_BillUse_Base_Update(ref TbHSPRBillUse Item)
        {

            // Same as the insert except for DbParamtersEnum.Update; the item's fields decide what
            // SQLParamters writes.
            RDAHSPRBillUse RBase = new RDAHSPRBillUse();

            RBase.Item = Item;

            DbParamters DbParam = RBase.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(DbParam);

            this.Dispose();

        }



        /// <summary>

        /// 删除 HSPR_BillUse 记录

        /// </summary>
        public void HSPR_BillUse_Base_Delete(Int64 IID)
        {

            // Only IID is set on a new Item before the Delete command is built.
            RDAHSPRBillUse RBase = new RDAHSPRBillUse();

            RBase.Item.IID = IID;

            DbParamters DbParam = RBase.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(DbParam);

            this.Dispose();

        }



        /// <summary>

        /// 按条件返回 HSPR_BillUse 记录集,多个条件使用 AND (exclude WHERE)

        /// </summary>
        public DataTable HSPR_BillUse_Base_Filter(ref TbHSPRBillUse Item)
        {

            // Returns all matching rows without paging; the conditions come from the fields set on
            // Item.
            RDAHSPRBillUse RBase = new RDAHSPRBillUse();

            RBase.Item = Item;

            DbParamters DbParam = RBase.SQLParamters(DbParamtersEnum.Filter);

            DataTable tabAll = DAccess.DataTable(DbParam);

            this.Dispose();

            return tabAll;

        }



        /// <summary>

        /// HSPR_BillUse 的分页处理,返回当前页的 DataTable

        /// </summary>
        public DataTable HSPR_BillUse_CutPage(out Int32 pageCount, out Int32 Counts, String SQLEx, int PageNo, int PageSize)
        {

            // Everything except SQLEx and the paging numbers is fixed: the view name, all columns,
            // ordering by BillsSign and IID as the key column.
            DataTable LReTable = null;

            String tablename = "view_HSPR_BillUse_Filter";

            String FildString = "*";

            String StrOrder = "BillsSign";

            int Identlity = 0;

            String StrFilter = "";

            String KeyCode = "IID";

            int CutMode = 0;

            // StrFilter is reset from "" to a single space, so the filter handed on is " " +
            // SQLEx. An SQLEx of "and CommID=5" becomes " and CommID=5", and a null SQLEx leaves
            // just the space, because C# concatenation treats null as empty.
            StrFilter = " ";

            StrFilter += SQLEx;



            // Counts goes in the first out slot and pageCount in the second, and PageSize comes
            // before PageNo. This is the reverse of this method's own parameter order, so keep the
            // call's order when editing.
            LReTable = GetProcCutPages(out Counts, out pageCount, tablename, FildString, PageSize, PageNo, StrOrder, Identlity, StrFilter, KeyCode, CutMode);

            return LReTable;

        }



        /// <summary>

        /// 返回一个单据的统计情形

        /// </summary>
        public DataTable HSPR_BillUse_Count(Int64 BillID)
        {

            // The statistics come back as the procedure's own table; this method does no summing
            // or reshaping.
            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_Count";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@BillID";

            CP.Add("BillID", BillID, SqlDbType.BigInt);

            DataTable tab = DAccess.DataTable(CP);

            this.Dispose();

            return tab;

        }



        /// <summary>

        /// 该流水已审核则返回True
        /// </summary>
        public Boolean HSPR_BillUse_IsCheck(Int32 CommID, Int64 BillID)
        {

            // lb stays false unless a row comes back.
            Boolean lb = false;

            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_IsCheck";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@CommID,@BillID";

            CP.Add("CommID", CommID, SqlDbType.Int);

            CP.Add("BillID", BillID, SqlDbType.BigInt);

            DataTable tab = DAccess.DataTable(CP);

            // Only an exact first-cell text of "1" counts as checked. A value of 0, any other
            // text, or no rows at all yields false.
            if (tab.Rows.Count > 0) { if (tab.Rows[0][0].ToString() == "1") { lb = true; } else { lb = false; } }

            tab.Dispose();

            this.Dispose();

            return lb;

        }



        /// <summary>

        /// 定位使用的单据情况
        /// </summary>
        public DataTable HSPR_BillUse_GetBillsSign(Int32 CommID, Int64 BillTypeID, String BillsSign)
        {

            // CommID and BillTypeID narrow the lookup, and BillsSign is sent as text with 20 in
            // the third slot. The matching rows are returned as they are.
            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_GetBillsSign";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@CommID,@BillTypeID,@BillsSign";

            CP.Add("CommID", CommID, SqlDbType.Int);

            CP.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);

            CP.Add("BillsSign", BillsSign, 20);

            DataTable tab = DAccess.DataTable(CP);

            this.Dispose();

            return tab;

        }



        /// <summary>

        /// 找到用户领用的第一个单据的情形

        /// </summary>
        public DataTable HSPR_BillUse_GetFirstBillsSign(Int32 CommID, Int64 BillTypeID, String BillsSign, String UserCode)
        {

            // Same lookup keys as HSPR_BillUse_GetBillsSign, plus UserCode to restrict the search
            // to one user.
            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_GetFirstBillsSign";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@CommID,@BillTypeID,@BillsSign,@UserCode";

            CP.Add("CommID", CommID, SqlDbType.Int);

            CP.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);

            CP.Add("BillsSign", BillsSign, 20);

            CP.Add("UserCode", UserCode, 20);

            DataTable tab = DAccess.DataTable(CP);

            this.Dispose();

            return tab;

        }



        /// <summary>

        /// HSPR_BillUse_UpdateSel 更新 HSPR_BillUse 记录的选用状态

        /// </summary>
        public void HSPR_BillUse_UpdateSel(Int32 CommID, Int64 BillTypeID, String BillsSign, String UserCode, Int32 IsClear)
        {

            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_UpdateSel";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@CommID,@BillTypeID,@BillsSign,@UserCode,@IsClear";

            CP.Add("CommID", CommID, SqlDbType.Int);

            CP.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);

            CP.Add("BillsSign", BillsSign, 20);

            CP.Add("UserCode", UserCode, 20);

            // IsClear is an Int32 in C# but is declared SmallInt, so only values from -32768 to
            // 32767 fit.
            CP.Add("IsClear", IsClear, SqlDbType.SmallInt);

            DAccess.Excute(CP);

            this.Dispose();

        }



        /// <summary>

        /// 修改 HSPR_BillUse 的统计金额.可以用@替换传递参数值

        /// </summary>
        public void HSPR_BillUse_UpdateAmount(Int32 CommID, Int64 BillTypeID, String BillsSign)
        {

            // HSPR_BillUse_UpdateAmount and HSPR_BillUse_UpdateData take the same three keys and
            // differ only in the procedure they call.
            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_UpdateAmount";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@CommID,@BillTypeID,@BillsSign";

            CP.Add("CommID", CommID, SqlDbType.Int);

            CP.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);

            CP.Add("BillsSign", BillsSign, 20);

            DAccess.Excute(CP);

            this.Dispose();

        }



        /// <summary>

        /// 用来修改数据 HSPR_BillUse_UpdateData 用局部更新减去更新的数值

        /// </summary>
        public void HSPR_BillUse_UpdateData(Int32 CommID, Int64 BillTypeID, String BillsSign)
        {

            // Same three keys as the amount update. Which values the procedure subtracts is
            // decided on the database side.
            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_UpdateData";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@CommID,@BillTypeID,@BillsSign";

            CP.Add("CommID", CommID, SqlDbType.Int);

            CP.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);

            CP.Add("BillsSign", BillsSign, 20);

            DAccess.Excute(CP);

            this.Dispose();

        }



        /// <summary>

        /// 筛选出HSPR_BillUse_SegFilter 筛选出已经审核且已有配额的票据.可以用@替换传递参数值

        /// </summary>
        public DataTable HSPR_BillUse_SegFilter(Int32 CommID, String StartDate, String EndDate, String UserCode, String RangeType)
        {

            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_SegFilter";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@CommID,@StartDate,@EndDate,@UserCode,@RangeType";

            CP.Add("CommID", CommID, SqlDbType.Int);

            // StartDate and EndDate arrive as Strings but are declared DateTime, so both must be
            // convertible to dates. RangeType is sent as text with 10 in the third slot.
            CP.Add("StartDate", StartDate, SqlDbType.DateTime);

            CP.Add("EndDate", EndDate, SqlDbType.DateTime);

            CP.Add("UserCode", UserCode, 20);

            CP.Add("RangeType", RangeType, 10);

            DataTable tab = DAccess.DataTable(CP);

            this.Dispose();

            return tab;

        }



        /// <summary>

        /// 针对查询(按照单据审核情形查询)使用的流程  必须： @CommID, @BillTypeID, @BillsSign

        /// </summary>
        public Boolean HSPR_BillUse_IsExist(Int32 CommID, Int64 BillTypeID, String BillsSign)
        {

            // lb becomes true when the procedure returns at least one row for the three required
            // keys.
            Boolean lb = false;

            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_IsExist";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@CommID,@BillTypeID,@BillsSign";

            CP.Add("CommID", CommID, SqlDbType.Int);

            CP.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);

            CP.Add("BillsSign", BillsSign, 20);

            DataTable tab = DAccess.DataTable(CP);

            if (tab.Rows.Count > 0)
            { lb = true; }

            // Both the table and this object are disposed only after the row count has been read
            // into lb.
            tab.Dispose(); this.Dispose();

            return lb;

        }



        /// <summary>

        /// 检查准备删除的单据是否能够删除,可以删除则返回 空,不能则返回 错误信息

        /// </summary>
        public String HSPR_BillUse_CheckDel(Int64 IID)
        {

            String Msg = "";

            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_CheckDel";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@IID";

            CP.Add("IID", IID, SqlDbType.BigInt);

            // The order matters. PrepareCall takes the input parameters, RegisterOutParameter adds
            // the output slot, DataTable() with no argument runs the prepared call, and only then
            // is the output read.
            DAccess.PrepareCall(CP);

            DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);

            DataTable setdata = DAccess.DataTable();

            // The message is read back by name from the output parameter registered above. The
            // rows in setdata are not used for the result.
            Msg = DAccess.GetString("ErrorMsg");

            this.Dispose();

            return Msg;

        }

        #endregion





        #region "HSPR_BillUseInstead"

        /// <summary>

        /// 增加新的 HSPR_BillUseInstead 记录

        /// </summary>
        public void HSPR_BillUseInstead_Base_Insert(ref TbHSPRBillUseInstead Item)
        {

            // Same insert pattern as the other base inserts, but built by RDAHSPRBillUseInstead
            // from a TbHSPRBillUseInstead item.
            RDAHSPRBillUseInstead RBase = new RDAHSPRBillUseInstead();

            RBase.Item = Item;

            DbParamters DbParam = RBase.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(DbParam);

            this.Dispose();

        }



        /// <summary>

        /// 修改 HSPR_BillUseInstead 记录

        /// </summary>
        public void HSPR_BillUseInstead_Base_Update(ref TbHSPRBillUseInstead Item)
        {

            // Update pattern: the item's fields and DbParamtersEnum.Update decide the command.
            RDAHSPRBillUseInstead RBase = new RDAHSPRBillUseInstead();

            RBase.Item = Item;

            DbParamters DbParam = RBase.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(DbParam);

            this.Dispose();

        }



        /// <summary>

        /// 删除 HSPR_BillUseInstead 记录

        /// </summary>
        public void HSPR_BillUseInstead_Base_Delete(Int64 IID)
        {

            // Only IID is set on a new Item before the Delete command is built.
            RDAHSPRBillUseInstead RBase = new RDAHSPRBillUseInstead();

            RBase.Item.IID = IID;

            DbParamters DbParam = RBase.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(DbParam);

            this.Dispose();

        }



        /// <summary>

        /// 按条件返回 HSPR_BillUseInstead 记录集,多个条件使用 AND (exclude WHERE)

        /// </summary>
        public DataTable HSPR_BillUseInstead_Base_Filter(ref TbHSPRBillUseInstead Item)
        {

            // Returns every matching row in one table, with conditions taken from the item.
            RDAHSPRBillUseInstead RBase = new RDAHSPRBillUseInstead();

            RBase.Item = Item;

            DbParamters DbParam = RBase.SQLParamters(DbParamtersEnum.Filter);

            DataTable tabAll = DAccess.DataTable(DbParam);

            this.Dispose();

            return tabAll;

        }



        /// <summary>

        /// 该函数功能:  用于填充DataTable 

        /// HSPR_BillUseInstead 的分页处理,返回当前页的 DataTable

        /// </summary>
        public DataTable HSPR_BillUseInstead_CutPage(out Int32 pageCount, out Int32 Counts, String SQLEx, int PageNo, int PageSize)
        {

            // Paging over a fixed view, ordered and keyed by IID. As in the other CutPage methods,
            // only SQLEx and the page numbers come from the caller.
            DataTable LReTable = null;

            String tablename = "view_HSPR_BillUseInstead_Filter";

            String FildString = "*";

            String StrOrder = "IID";

            int Identlity = 0;

            String StrFilter = "";

            String KeyCode = "IID";

            int CutMode = 0;

            // The filter becomes " " + SQLEx, for example " and UserCode='01'".
            StrFilter = " ";

            StrFilter += SQLEx;



            // Keep this argument order: Counts first, pageCount second, PageSize before PageNo.
            LReTable = GetProcCutPages(out Counts, out pageCount, tablename, FildString, PageSize, PageNo, StrOrder, Identlity, StrFilter, KeyCode, CutMode);

            return LReTable;

        }



        /// <summary>

        /// HSPR_BillUseInstead_InsUpdate 追加新的 HSPR_BillUseInstead 记录的函数.可以用@替换传递参数值

        /// </summary>
        public void HSPR_BillUseInstead_InsUpdate(Int32 CommID, Int64 BillTypeID, String BillsSign, String UserCode, Int64 SourceID, Int32 SourceType, Int32 BillUseCase)
        {

            // HSPR_BillUseInstead_InsUpdate and HSPR_BillUseInstead_FixInsUpdate send identical
            // parameters; only the procedure name differs, so the difference in behaviour lies in
            // the two procedures.
            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUseInstead_InsUpdate";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@CommID,@BillTypeID,@BillsSign,@UserCode,@SourceID,@SourceType,@BillUseCase";

            CP.Add("CommID", CommID, SqlDbType.Int);

            CP.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);

            CP.Add("BillsSign", BillsSign, 20);

            CP.Add("UserCode", UserCode, 20);

            CP.Add("SourceID", SourceID, SqlDbType.BigInt);

            // SourceType and BillUseCase are Int32 in C# but declared SmallInt, so values must
            // stay within -32768 to 32767.
            CP.Add("SourceType", SourceType, SqlDbType.SmallInt);

            CP.Add("BillUseCase", BillUseCase, SqlDbType.SmallInt);

            DAccess.Excute(CP);

            this.Dispose();

        }



        /// <summary>

        /// HSPR_BillUseInstead_FixInsUpdate 追加新的 HSPR_BillUseInstead 记录的函数.可以用@替换传递参数值

        /// </summary>
        public void HSPR_BillUseInstead_FixInsUpdate(Int32 CommID, Int64 BillTypeID, String BillsSign, String UserCode, Int64 SourceID, Int32 SourceType, Int32 BillUseCase)
        {

            DbParamters CP = new DbParamters();

            // The seven parameters are the same as in InsUpdate; only the stored procedure
            // changes.
            CP.CommandText = "Proc_HSPR_BillUseInstead_FixInsUpdate";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@CommID,@BillTypeID,@BillsSign,@UserCode,@SourceID,@SourceType,@BillUseCase";

            CP.Add("CommID", CommID, SqlDbType.Int);

            CP.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);

            CP.Add("BillsSign", BillsSign, 20);

            CP.Add("UserCode", UserCode, 20);

            CP.Add("SourceID", SourceID, SqlDbType.BigInt);

            CP.Add("SourceType", SourceType, SqlDbType.SmallInt);

            CP.Add("BillUseCase", BillUseCase, SqlDbType.SmallInt);

            DAccess.Excute(CP);

            this.Dispose();

        }

        #endregion





        #region "HSPR_BillUse_SelBill"

        /// <summary>

        /// HSPR_BillUse_SelBill_Delete 删除一条选票数据

        /// </summary>
        public void HSPR_BillUse_SelBill_Delete(Int64 IID)
        {

            // Removes one selection row by its IID. The procedure does the deletion, and nothing
            // comes back.
            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_SelBill_Delete";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@IID";

            CP.Add("IID", IID, SqlDbType.BigInt);

            DAccess.Excute(CP);

            this.Dispose();

        }



        /// <summary>

        /// HSPR_BillUse_SelBill_DeleteMain 删除临时生成的记录,确保不发生残留记录

        /// </summary>
        public void HSPR_BillUse_SelBill_DeleteMain(Int32 CommID, String SelUserCode)
        {

            // Unlike the single-row delete, this one is keyed by commune and selecting user rather
            // than by IID.
            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_SelBill_DeleteMain";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@CommID,@SelUserCode";

            CP.Add("CommID", CommID, SqlDbType.Int);

            CP.Add("SelUserCode", SelUserCode, 20);

            DAccess.Excute(CP);

            this.Dispose();

        }



        /// <summary>

        /// HSPR_BillUse_SelBill_Insert 插入一条数据

        /// </summary>
        public void HSPR_BillUse_SelBill_Insert(Int32 CommID, Int64 BillTypeID, String BillsSign, Decimal BillAmount, String SelUserCode, String SelCode)
        {

            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_SelBill_Insert";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@CommID,@BillTypeID,@BillsSign,@BillAmount,@SelUserCode,@SelCode";

            CP.Add("CommID", CommID, SqlDbType.Int);

            CP.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);

            CP.Add("BillsSign", BillsSign, 20);

            // BillAmount keeps its Decimal type through SqlDbType.Decimal.
            CP.Add("BillAmount", BillAmount, SqlDbType.Decimal);

            CP.Add("SelUserCode", SelUserCode, 20);

            // SelCode is a String declared UniqueIdentifier, so it has to be text in GUID form.
            CP.Add("SelCode", SelCode, SqlDbType.UniqueIdentifier);

            DAccess.Excute(CP);

            this.Dispose();

        }



        /// <summary>

        /// HSPR_BillUse_SelBill_Update 修改一条数据

        /// </summary>
        public void HSPR_BillUse_SelBill_Update(Int64 IID, Decimal BillAmount)
        {

            // Only the amount can be changed here; the row is found by IID.
            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_SelBill_Update";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@IID,@BillAmount";

            CP.Add("IID", IID, SqlDbType.BigInt);

            CP.Add("BillAmount", BillAmount, SqlDbType.Decimal);

            DAccess.Excute(CP);

            this.Dispose();

        }



        /// <summary>

        /// HSPR_BillUse_SelBill_CutPage 选票的分页处理

        /// </summary>
        public DataTable BillUse_SelBill_CutPage(out Int32 pageCount, out Int32 Counts, String SQLEx, int PageNo, int PageSize)
        {

            // Paging over the SelBill view, ordered and keyed by IID.
            DataTable LReTable = null;

            String tablename = "view_HSPR_BillUse_SelBill_Filter";

            String FildString = "*";

            String StrOrder = "IID";

            int Identlity = 0;

            String StrFilter = "";

            String KeyCode = "IID";

            int CutMode = 0;

            StrFilter = " ";

            // The filter handed on is " " + SQLEx, as in the other paging methods.
            StrFilter += SQLEx;



            // Counts is passed first and pageCount second, matching the other CutPage calls.
            LReTable = GetProcCutPages(out Counts, out pageCount, tablename, FildString, PageSize, PageNo, StrOrder, Identlity, StrFilter, KeyCode, CutMode);

            return LReTable;

        }



        /// <summary>

        /// HSPR_BillUse_SelBill_Stat 选票的统计数据(返回:总金额)

        /// </summary>
        public DataTable HSPR_BillUse_SelBill_Stat(Int32 CommID, String SelUserCode, String SelCode)
        {

            // Keyed by the same CommID, SelUserCode and SelCode values that
            // HSPR_BillUse_SelBill_Insert takes, with SelCode again sent as a UniqueIdentifier.
            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_SelBill_Stat";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@CommID,@SelUserCode,@SelCode";

            CP.Add("CommID", CommID, SqlDbType.Int);

            CP.Add("SelUserCode", SelUserCode, 20);

            CP.Add("SelCode", SelCode, SqlDbType.UniqueIdentifier);

            DataTable tab = this.DAccess.DataTable(CP);

            this.Dispose();

            return tab;

        }



        /// <summary>

        /// HSPR_BillUse_SelBill_Filter 返回所有数据

        /// </summary>
        public DataTable HSPR_BillUse_SelBill_Filter(String SQLEx)
        {

            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_BillUse_SelBill_Filter";

            DbParam.CommandType = CommandType.StoredProcedure;

            DbParam.ProcParamters = "@SQLEx";

            // SQLEx is sent as one text parameter with 1000 in the third slot, and the whole
            // result set is returned without paging.
            DbParam.Add("SQLEx", SQLEx, 1000);

            DataTable tab = DAccess.DataTable(DbParam);

            this.Dispose();

            return tab;

        }

        #endregion





        #region "HSPR_BillUse_SelRece Delete"

        /// <summary>

        /// HSPR_BillUse_SelRece_Delete 删除一条选票数据

        /// </summary>
        public void HSPR_BillUse_SelRece_Delete(Int64 IID)
        {

            // Deletes one SelRece row by IID; nothing is returned.
            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_SelRece_Delete";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@IID";

            CP.Add("IID", IID, SqlDbType.BigInt);

            DAccess.Excute(CP);

            this.Dispose();

        }



        /// <summary>

        /// HSPR_BillUse_SelRece_DeleteMain 删除临时生成的记录,确保不发生残留记录

        /// </summary>
        public void HSPR_BillUse_SelRece_DeleteMain(Int32 CommID, String SelUserCode)
        {

            // Keyed by commune and selecting user rather than by IID, like the SelBill DeleteMain.
            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_SelRece_DeleteMain";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@CommID,@SelUserCode";

            CP.Add("CommID", CommID, SqlDbType.Int);

            CP.Add("SelUserCode", SelUserCode, 20);

            DAccess.Excute(CP);

            this.Dispose();

        }



        /// <summary>

        /// HSPR_BillUse_SelRece_Insert 插入一条数据

        /// </summary>
        public void HSPR_BillUse_SelRece_Insert(Int32 CommID, Int32 SourceType, Int64 SourceID, Int64 BillTypeID, String BillsSign, String UserCode, Decimal PaidAmount, String SelUserCode, String SelCode)
        {

            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_SelRece_Insert";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@CommID,@SourceType,@SourceID,@BillTypeID,@BillsSign,@UserCode,@PaidAmount,@SelUserCode,@SelCode";

            CP.Add("CommID", CommID, SqlDbType.Int);

            // SourceType is an Int32 declared SmallInt, so it must fit from -32768 to 32767.
            // SourceID is sent as BigInt.
            CP.Add("SourceType", SourceType, SqlDbType.SmallInt);

            CP.Add("SourceID", SourceID, SqlDbType.BigInt);

            CP.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);

            CP.Add("BillsSign", BillsSign, 20);

            CP.Add("UserCode", UserCode, 20);

            // PaidAmount keeps its Decimal type, and SelCode below must again be GUID text.
            CP.Add("PaidAmount", PaidAmount, SqlDbType.Decimal);

            CP.Add("SelUserCode", SelUserCode, 20);

            CP.Add("SelCode", SelCode, SqlDbType.UniqueIdentifier);

            DAccess.Excute(CP);

            this.Dispose();

        }



        /// <summary>

        /// HSPR_BillUse_SelRece_Update 修改一条数据

        /// </summary>
        public void HSPR_BillUse_SelRece_Update(Int64 IID, Decimal BillAmount)
        {

            DbParamters CP = new DbParamters();

            CP.CommandText = "Proc_HSPR_BillUse_SelRece_Update";

            CP.CommandType = CommandType.StoredProcedure;

            CP.ProcParamters = "@IID,@BillAmount";

            // The amount goes in under the name BillAmount, while the SelRece insert sends
            // PaidAmount. Each name must be the one its own procedure declares.
            CP.Add("IID", IID, SqlDbType.BigInt);

            CP.Add("BillAmount", BillAmount, SqlDbType.Decimal);

            DAccess.Excute(CP);

            this.Dispose();

        }



        /// <summary>

        /// HSPR_BillUse_SelRece_CutPage 选票的分页处理

        /// </summary>
        public DataTable BillUse_SelRece_CutPage(out Int32 pageCount, out Int32 Counts, String SQLEx, int PageNo, int PageSize)
        {

            // Paging over the SelRece view, ordered and keyed by IID.
            DataTable LReTable = null;

            String tablename = "view_HSPR_BillUse_SelRece_Filter";

            String FildString = "*";

            String StrOrder = "IID";

            int Identlity = 0;

            String StrFilter = "";

            String KeyCode = "IID";

            int CutMode = 0;

            StrFilter = " ";

            // The filter handed on is " " + SQLEx.
            StrFilter += SQLEx;



            // Counts goes in the first out slot and pageCount in the second, and PageSize comes
            // before PageNo, the same as the other paging calls.
            LReTable = GetProcCutPages(out Counts, out pageCount, tablename, FildString, PageSize, PageNo, StrOrder, Identlity, StrFilter, KeyCode, CutMode);

            return LReTable;

        }

        #endregion

    }

}
