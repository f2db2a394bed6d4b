/*
 * Runs the fee surplus, refund, prepayment offset, date closing, customer-type cost setting and
 * fee history operations against SQL Server stored procedures and views. Each method works in one
 * of three ways. It fills a DbParamters by hand with a procedure name, a parameter name list and
 * typed values, or it asks an RDA object to build the parameters from an Item and an operation
 * kind, or it passes a view name and a key column to GetProcCutPages for paging. Public methods
 * call the instance Dispose() after their database call. Methods that return a single value read
 * only the first cell of the first row and keep a default when that cell is missing or cannot be
 * converted.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using RuleDataAchieve;
using RuleDataAchieve.Charges;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Charges;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 退费配置明细表-批量生成 
        /// <summary>
        /// 退费配置明细表-批量生成
        /// </summary>
        public DataTable HSPR_RefundFeesDetail_BatchCre(int CommID, Int64 CustID, Int64 RoomID, string BillsSign, string ChargeBeginDate, string ChargeEndDate, string CostIDs, int BusinessType)
        {
            // Sends all eight arguments straight to the batch procedure. The two charge dates and
            // CostIDs go as NVarChar text, not as typed dates or a list, so whatever format the
            // caller passes reaches the procedure unchanged.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_HSPR_RefundFeesDetail_BatchCre";
            MyParamters.CommandType = CommandType.StoredProcedure;
            // The names in this list appear in the same order as the Add calls below. When a
            // parameter is added or removed, change both places together.
            MyParamters.ProcParamters = "@CommID,@CustID,@RoomID,@BillsSign,@ChargeBeginDate,@ChargeEndDate,@CostIDs,@BusinessType";
            MyParamters.Add("CommID", CommID, SqlDbType.Int);
            MyParamters.Add("CustID", CustID, SqlDbType.BigInt);
            MyParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            MyParamters.Add("BillsSign", BillsSign, SqlDbType.NVarChar);
            MyParamters.Add("ChargeBeginDate", ChargeBeginDate, SqlDbType.NVarChar);
            MyParamters.Add("ChargeEndDate", ChargeEndDate, SqlDbType.NVarChar);
            MyParamters.Add("CostIDs", CostIDs, SqlDbType.NVarChar);
            MyParamters.Add("BusinessType", BusinessType, SqlDbType.SmallInt);
            // The table from the procedure is returned as is, with no row check. Dispose() is
            // called only after the table has been obtained.
            DataTable MyDataTable = DAccess.DataTable(MyParamters);
            Dispose();
            return MyDataTable;
        }
        #endregion
        #region 退费-临时费用表-条件过滤
        /// <summary>
        /// 退费-临时费用表-条件过滤
        /// </summary>
        public DataTable HSPR_RefundFees_TempDetail_Filter(string SQLEx)
        {
            // The procedure receives the caller's condition text as its only parameter, so all
            // filtering is decided by the content of SQLEx.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_HSPR_RefundFees_TempDetail_Filter";
            MyParamters.CommandType = CommandType.StoredProcedure;
            MyParamters.ProcParamters = "@SQLEx";
            // This Add passes SqlDbType.NVarChar with no number, while
            // HSPR_FeesSurplusChange_Filter passes 1000 for the same kind of argument.
            MyParamters.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable MyDataTable = DAccess.DataTable(MyParamters);
            Dispose();
            return MyDataTable;
        }
        #endregion
        #region 费用结余基本表-查询
        /// <summary>
        /// 费用结余基本表-查询
        /// </summary>
        public DataTable HSPR_FeesSurplus_Base_Filter(ref TbHSPRFeesSurplus Item)
        {
            // Item is taken by ref but is only read here. The RDA object builds the Filter
            // parameters from Item's fields, so the fields the caller sets decide the query.
            RDAHSPRFeesSurplus MyRDA = new RDAHSPRFeesSurplus();
            MyRDA.Item = Item;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable MyDataTable = DAccess.DataTable(MyParamters);
            Dispose();
            return MyDataTable;
        }
        #endregion
        #region 费用结余-过滤数据-查询分页
        /// <summary>
        /// 费用结余-过滤数据-查询分页
        /// </summary>
        public DataTable HSPR_FeesSurplus_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages through the surplus filter view, using SurplusID as both the unique field and
            // the main field, with sort type 0.
            DataTable MyDataTable = null;
            string V_TABLE_NAME = "view_HSPR_FeesSurplus_Filter";
            string V_FIELD = "*";
            string V_UNIQUE_FIELD = "SurplusID";
            int V_Sort_Type = 0;
            string V_SQLEx = "";
            string V_MAIN_FIELD = "SurplusID";
            int V_Sort_SType = 0;
            // V_SQLEx is first "" and is then replaced by a single space before the caller's text
            // is appended. If SQLEx is null, C# concatenation yields just " ". If SQLEx is "and
            // CommID=5", the value passed on is " and CommID=5".
            V_SQLEx = " ";
            V_SQLEx = V_SQLEx + SQLEx;
            // GetProcCutPages takes Counts before pageCount and PageSize before PageNo, which is
            // the reverse of this method's own signature. Keep that order if the call is edited,
            // or the totals and the page values will swap.
            MyDataTable = GetProcCutPages(out Counts, out pageCount, V_TABLE_NAME, V_FIELD, PageSize, PageNo, V_UNIQUE_FIELD, V_Sort_Type, V_SQLEx, V_MAIN_FIELD, V_Sort_SType);
            return MyDataTable;
        }
        #endregion
        #region 费用结余基本表-获取最大编号
        /// <summary>
        /// 费用结余基本表-获取最大编号
        /// </summary>
        private Int64 HSPR_FeesSurplus_GetMaxNum(int CommID, string strSQL)
        {
            // V_NEWID stays 0 unless the GetMaxNum query returns a readable first cell. The RDA
            // item carries only CommID and the extra condition text.
            Int64 V_NEWID = 0;
            RDAHSPRFeesSurplus MyRDA = new RDAHSPRFeesSurplus();
            MyRDA.Item.CommID = CommID;
            MyRDA.Item.SQLEx = strSQL;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable MyDataTable = DAccess.DataTable(MyParamters);
            // An empty result table skips the conversion, so the method returns 0.
            if (MyDataTable.Rows.Count > 0)
            {
                try
                {
                    // The cell is converted through its string form. A DBNull cell gives "",
                    // Convert.ToInt64 throws FormatException, the empty catch swallows it, and 0
                    // is returned. A cell holding 57 gives 57.
                    V_NEWID = Convert.ToInt64(MyDataTable.Rows[0][0].ToString());
                }
                catch
                { }
            }
            // Only the result table is disposed here. Unlike the public methods, this private
            // helper does not call Dispose(), and HSPR_RecknoFees_Base_Insert calls Dispose()
            // itself after its insert.
            MyDataTable.Dispose();
            return V_NEWID;
        }
        #endregion
        #region 费用结余基本表-插入/更新功能
        /// <summary>
        /// 费用结余基本表-插入/更新功能
        /// </summary>
        public void HSPR_FeesSurplus_InsUpdate(ref TbHSPRFeesSurplus Item)
        {
            // One procedure call covers both insert and update. No key is fetched beforehand and
            // nothing is returned, so the caller learns nothing about which action took place.
            RDAHSPRFeesSurplus MyRDA = new RDAHSPRFeesSurplus();
            MyRDA.Item = Item;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.InsUpdate);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 费用结余调账登记表-查询分页
        /// <summary>
        /// 费用结余调账登记表-查询分页
        /// </summary>
        public DataTable HSPR_FeesSurplusChange_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages the adjustment register view keyed by ChangeID. It passes sort type 1, where
            // the surplus paging above passes 0.
            DataTable MyDataTable = null;
            string V_TABLE_NAME = "view_HSPR_FeesSurplusChange_Filter";
            string V_FIELD = "*";
            string V_UNIQUE_FIELD = "ChangeID";
            int V_Sort_Type = 1;
            string V_SQLEx = "";
            string V_MAIN_FIELD = "ChangeID";
            int V_Sort_SType = 0;
            V_SQLEx = " ";
            V_SQLEx = V_SQLEx + SQLEx;
            MyDataTable = GetProcCutPages(out Counts, out pageCount, V_TABLE_NAME, V_FIELD, PageSize, PageNo, V_UNIQUE_FIELD, V_Sort_Type, V_SQLEx, V_MAIN_FIELD, V_Sort_SType);
            return MyDataTable;
        }
        #endregion
        #region 费用结余调账登记表-查询过滤
        /// <summary>
        /// 费用结余调账登记表-查询过滤
        /// </summary>
        public DataTable HSPR_FeesSurplusChange_Filter(string SQLEx)
        {
            // Hands the condition text to the filter procedure and returns its rows unchanged.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_HSPR_FeesSurplusChange_Filter";
            MyParamters.CommandType = CommandType.StoredProcedure;
            MyParamters.ProcParamters = "@SQLEx";
            // The third argument is the number 1000, where other calls pass a SqlDbType.
            MyParamters.Add("SQLEx", SQLEx, 1000);
            DataTable MyDataTable = DAccess.DataTable(MyParamters);
            Dispose();
            return MyDataTable;
        }
        #endregion
        #region 费用结余调账登记表-插入/更新功能
        /// <summary>
        /// 费用结余调账登记表-插入/更新功能
        /// </summary>
        public void HSPR_FeesSurplusChange_InsUpdate(int CommID, string UserCode, string ChangeMemo)
        {
            // Only CommID, the user code and the memo are sent, with no ChangeID. Which row is
            // inserted or updated is left to the procedure, and nothing is returned to confirm the
            // result.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_HSPR_FeesSurplusChange_InsUpdate";
            MyParamters.CommandType = CommandType.StoredProcedure;
            MyParamters.ProcParamters = "@CommID,@UserCode,@ChangeMemo";
            MyParamters.Add("CommID", CommID, SqlDbType.Int);
            // UserCode and ChangeMemo are both added with the number 20 as their third argument.
            MyParamters.Add("UserCode", UserCode, 20);
            MyParamters.Add("ChangeMemo", ChangeMemo, 20);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 费用结余调账登记表-删除操作
        /// <summary>
        /// 费用结余调账登记表-删除操作
        /// </summary>
        public void HSPR_FeesSurplusChange_Delete(Int64 ChangeID, string DelUserCode)
        {
            // The deleting user's code travels with the key, so the procedure receives who
            // performed the delete as well as which row to remove.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_HSPR_FeesSurplusChange_Delete";
            MyParamters.CommandType = CommandType.StoredProcedure;
            MyParamters.ProcParamters = "@ChangeID,@DelUserCode";
            MyParamters.Add("ChangeID", ChangeID, SqlDbType.BigInt);
            MyParamters.Add("DelUserCode", DelUserCode, 20);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 费用结余查询登记表-插入/修改
        /// <summary>
        /// 费用结余查询登记表-插入/修改
        /// </summary>
        public void HSPR_FeesSurplusSearch_InsUpdate(int CommID, string UserCode, Int64 CustTypeID, Int64 CustID, int LiveType, int IsDelete)
        {
            // Registers a search row for a customer and customer type. LiveType and IsDelete are
            // ints sent as SmallInt, which holds -32768 to 32767, so larger values do not fit that
            // type.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_HSPR_FeesSurplusSearch_InsUpdate";
            MyParamters.CommandType = CommandType.StoredProcedure;
            MyParamters.ProcParamters = "@CommID,@UserCode,@CustTypeID,@CustID,@LiveType,@IsDelete";
            MyParamters.Add("CommID", CommID, SqlDbType.Int);
            MyParamters.Add("UserCode", UserCode, 20);
            MyParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            MyParamters.Add("CustID", CustID, SqlDbType.BigInt);
            MyParamters.Add("LiveType", LiveType, SqlDbType.SmallInt);
            MyParamters.Add("IsDelete", IsDelete, SqlDbType.SmallInt);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 费用结余查询登记表-更改是否结清
        /// <summary>
        /// 费用结余查询登记表-更改是否结清
        /// </summary>
        public void HSPR_FeesSurplusSearch_UpdateIsClear(Int64 IID, int IsClear)
        {
            // Changes the clear flag on the single row whose key is IID. IsClear is sent as
            // SmallInt.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_HSPR_FeesSurplusSearch_UpdateIsClear";
            MyParamters.CommandType = CommandType.StoredProcedure;
            MyParamters.ProcParamters = "@IID,@IsClear";
            MyParamters.Add("IID", IID, SqlDbType.BigInt);
            MyParamters.Add("IsClear", IsClear, SqlDbType.SmallInt);
            DataTable MyDataTable = DAccess.DataTable(MyParamters);
            Dispose();
        }
        #endregion
        #region 费用结余查询登记表-批量更改是否结清
        /// <summary>
        /// 费用结余查询登记表-批量更改是否结清
        /// </summary>
        public void HSPR_FeesSurplusSearch_UpdateAllIsClear(string SQLEx, int IsClear)
        {
            // Applies IsClear to every row that the condition text selects, instead of to a single
            // key. The scope of the change depends on SQLEx alone.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_HSPR_FeesSurplusSearch_UpdateAllIsClear";
            MyParamters.CommandType = CommandType.StoredProcedure;
            MyParamters.ProcParamters = "@SQLEx,@IsClear";
            MyParamters.Add("SQLEx", SQLEx, 1000);
            MyParamters.Add("IsClear", IsClear, SqlDbType.SmallInt);
            DataTable MyDataTable = DAccess.DataTable(MyParamters);
            Dispose();
        }
        #endregion
        #region 费用结余查询登记表-查询分页
        /// <summary>
        /// 费用结余查询登记表-查询分页
        /// </summary>
        public DataTable HSPR_FeesSurplusSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages the search register view keyed by IID, with sort type 0.
            DataTable MyDataTable = null;
            string V_TABLE_NAME = "view_HSPR_FeesSurplusSearch_Filter";
            string V_FIELD = "*";
            string V_UNIQUE_FIELD = "IID";
            int V_Sort_Type = 0;
            string V_SQLEx = "";
            string V_MAIN_FIELD = "IID";
            int V_Sort_SType = 0;
            V_SQLEx = " ";
            V_SQLEx = V_SQLEx + SQLEx;
            MyDataTable = GetProcCutPages(out Counts, out pageCount, V_TABLE_NAME, V_FIELD, PageSize, PageNo, V_UNIQUE_FIELD, V_Sort_Type, V_SQLEx, V_MAIN_FIELD, V_Sort_SType);
            return MyDataTable;
        }
        #endregion
        #region 费用结余规则设置基本表-插入操作
        /// <summary>
        /// 费用结余规则设置基本表-插入操作
        /// </summary>
        public void HSPR_FeesSurplusSetting_Base_Insert(ref TbHSPRFeesSurplusSetting Item)
        {
            // Builds an Insert from the caller's Item with no key lookup, unlike
            // HSPR_RecknoFees_Base_Insert, which fills its key first.
            RDAHSPRFeesSurplusSetting MyRDA = new RDAHSPRFeesSurplusSetting();
            MyRDA.Item = Item;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 费用结余规则设置基本表-更新功能
        /// <summary>
        /// 费用结余规则设置基本表-更新功能
        /// </summary>
        public void HSPR_FeesSurplusSetting_Base_Update(ref TbHSPRFeesSurplusSetting Item)
        {
            // The Update parameters come from the whole Item, so the fields set on Item decide
            // what the update sends.
            RDAHSPRFeesSurplusSetting MyRDA = new RDAHSPRFeesSurplusSetting();
            MyRDA.Item = Item;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 费用结余规则设置基本表-删除功能
        /// <summary>
        /// 费用结余规则设置基本表-删除功能
        /// </summary>
        public void HSPR_FeesSurplusSetting_Base_Delete(Int64 IID)
        {
            // Uses a fresh RDA object and sets only IID on its Item before the Delete parameters
            // are built. Any other fields keep whatever the new Item holds.
            RDAHSPRFeesSurplusSetting MyRDA = new RDAHSPRFeesSurplusSetting();
            MyRDA.Item.IID = IID;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 费用结余规则设置基本表-查询
        /// <summary>
        /// 费用结余规则设置基本表-查询
        /// </summary>
        public DataTable HSPR_FeesSurplusSetting_Base_Filter(ref TbHSPRFeesSurplusSetting Item)
        {
            // Item is passed by ref, but the method neither changes it nor writes anything back.
            RDAHSPRFeesSurplusSetting MyRDA = new RDAHSPRFeesSurplusSetting();
            MyRDA.Item = Item;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable MyDataTable = DAccess.DataTable(MyParamters);
            Dispose();
            return MyDataTable;
        }
        #endregion
        #region 费用结余规则设置基本表-插入/更新功能
        /// <summary>
        /// 费用结余规则设置基本表-插入/更新功能
        /// </summary>
        public void HSPR_FeesSurplusSetting_InsUpdate(ref TbHSPRFeesSurplusSetting Item)
        {
            // The combined insert-or-update runs through the RDA InsUpdate operation. Like the
            // other setting methods, it returns nothing.
            RDAHSPRFeesSurplusSetting MyRDA = new RDAHSPRFeesSurplusSetting();
            MyRDA.Item = Item;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.InsUpdate);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 费用表-截取费用整数部分--自动核销预存
        /// <summary>
        /// 费用表-截取费用整数部分--自动核销预存
        /// </summary>
        public decimal HSPR_Fees_OffsetPreOne(int CommID, Int64 FeesID, decimal ThisAmount, decimal LateFeeAmount, string UserCode,string ReceCode)
        {
            // Returns the first cell of the procedure's result as a decimal. The result is 0 when
            // there is no row or the cell cannot be parsed, so a real zero cannot be told apart
            // from a failed read. ReceCode is a string but is added as UniqueIdentifier.
            decimal _returnAmount = default(decimal);
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_HSPR_Fees_OffsetPreOne";
            MyParamters.CommandType = CommandType.StoredProcedure;
            // FeesID comes before CommID here and in the Add calls, which differs from the
            // method's own parameter order. Keep the list and the Add calls matched.
            MyParamters.ProcParamters = "@FeesID,@CommID,@ThisAmount,@LateFeeAmount,@UserCode,@ReceCode";
            MyParamters.Add("FeesID", FeesID, SqlDbType.BigInt);
            MyParamters.Add("CommID", CommID, SqlDbType.Int);
            MyParamters.Add("ThisAmount", ThisAmount, SqlDbType.Decimal);
            MyParamters.Add("LateFeeAmount", LateFeeAmount, SqlDbType.Decimal);
            MyParamters.Add("UserCode", UserCode, 20);
            MyParamters.Add("ReceCode", ReceCode, SqlDbType.UniqueIdentifier);
            DataTable MyDataTable = DAccess.DataTable(MyParamters);
            if (MyDataTable.Rows.Count > 0)
            {
                try
                {
                    // A cell holding 12.50 gives 12.50m. A DBNull cell turns into "",
                    // Convert.ToDecimal throws, the catch ignores it, and _returnAmount stays 0.
                    _returnAmount = Convert.ToDecimal(MyDataTable.Rows[0][0].ToString());
                }
                catch
                { }
            }
            // The result table is disposed before Dispose() because only the parsed decimal leaves
            // the method.
            MyDataTable.Dispose();
            Dispose();
            return _returnAmount;
        }
        #endregion
        #region 自动冲预存 自动分摊过滤结果集
        /// <summary>
        /// 自动冲预存 自动分摊过滤结果集
        /// </summary>
        public DataTable HSPR_Fees_OffsetPreAutoFilter(int CommID,DateTime Date)
        {
            // Date is sent as a typed DateTime, whereas the date closing methods pass dates as
            // strings. The filtered rows come back as a table.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_HSPR_Fees_OffsetPreAutoFilter";
            MyParamters.CommandType = CommandType.StoredProcedure;
            MyParamters.ProcParamters = "@CommID,@Date";
            MyParamters.Add("CommID", CommID, SqlDbType.Int);
            MyParamters.Add("Date", Date, SqlDbType.DateTime);
            DataTable MyDataTable = DAccess.DataTable(MyParamters);
            Dispose();
            return MyDataTable;
        }
        #endregion
        #region 费用表-预存分摊操作(自动分摊)--自动核销预存操作
        /// <summary>
        /// 费用表-预存分摊操作(自动分摊)--自动核销预存操作
        /// </summary>
        public void HSPR_Fees_OffsetPreAuto(int CommID, Int64 FeesID, Int64 PrecID)
        {
            // Runs the procedure for one fee ID and one prepayment ID within a CommID. Nothing is
            // read back, so success is judged only by the absence of an exception.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_HSPR_Fees_OffsetPreAuto";
            MyParamters.CommandType = CommandType.StoredProcedure;
            MyParamters.ProcParamters = "@CommID,@FeesID,@PrecID";
            MyParamters.Add("CommID", CommID, SqlDbType.Int);
            MyParamters.Add("FeesID", FeesID, SqlDbType.BigInt);
            MyParamters.Add("PrecID", PrecID, SqlDbType.BigInt);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 费用表-截取费用整数部分--自动核销预存
        /// <summary>
        /// 费用表-截取费用整数部分--自动核销预存
        /// </summary>
        public decimal HSPR_Fees_OffsetWaivOne(int CommID, Int64 FeesID, decimal ThisAmount, string UserCode)
        {
            // Follows the same single-value pattern as HSPR_Fees_OffsetPreOne but sends only the
            // fee, CommID, amount and user code, with no late fee or receipt code.
            decimal _returnAmount = default(decimal);
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_HSPR_Fees_OffsetWaivOne";
            MyParamters.CommandType = CommandType.StoredProcedure;
            MyParamters.ProcParamters = "@FeesID,@CommID,@ThisAmount,@UserCode";
            MyParamters.Add("FeesID", FeesID, SqlDbType.BigInt);
            MyParamters.Add("CommID", CommID, SqlDbType.Int);
            MyParamters.Add("ThisAmount", ThisAmount, SqlDbType.Decimal);
            MyParamters.Add("UserCode", UserCode, 20);
            DataTable MyDataTable = DAccess.DataTable(MyParamters);
            if (MyDataTable.Rows.Count > 0)
            {
                try
                {
                    // A missing row or an unparseable cell leaves the returned amount at 0.
                    _returnAmount = Convert.ToDecimal(MyDataTable.Rows[0][0].ToString());
                }
                catch
                { }
            }
            MyDataTable.Dispose();
            Dispose();
            return _returnAmount;
        }
        #endregion
        #region 收费打印-判断本次收费是否可以冲预收
        /// <summary>
        /// 收费打印-判断本次收费是否可以冲预收
        /// </summary>
        public bool HSPR_PreCostsDetail_IsCheck(Int64 RecdID)
        {
            // _checkState starts at 1. An empty result or an unreadable cell therefore yields
            // true. Only a readable value other than 1 yields false: "0" gives false and no row
            // gives true.
            bool _isCheck = false;
            int _checkState = 1;
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_HSPR_PreCostsDetail_IsCheck";
            MyParamters.CommandType = CommandType.StoredProcedure;
            MyParamters.ProcParamters = "@RecdID";
            MyParamters.Add("RecdID", RecdID, SqlDbType.BigInt);
            DataTable MyDataTable = DAccess.DataTable(MyParamters);
            if (MyDataTable.Rows.Count > 0)
            {
                try
                {
                    // The value is parsed through ToString. A DBNull cell becomes "", which throws
                    // and leaves the default of 1.
                    _checkState = Convert.ToInt32(MyDataTable.Rows[0][0].ToString());
                }
                catch
                { }
            }
            MyDataTable.Dispose();
            Dispose();
            // Only the exact value 1 maps to true. Any other parsed number, such as 2 or -1, maps
            // to false.
            if (_checkState == 1)
            {
                _isCheck = true;
            }
            else
            {
                _isCheck = false;
            }
            return _isCheck;
        }
        #endregion
        #region 系统配置基本表-插入操作
        /// <summary>
        /// 系统配置基本表-插入操作
        /// </summary>
        public void HSPR_RecknoFees_Base_Insert(ref TbHSPRRecknoFees Item)
        {
            // Fetches a number for this CommID with an empty condition and writes it into
            // Item.RecknoID before the insert is built. Because Item is passed by ref, the caller
            // sees the assigned RecknoID afterwards.
            Int64 V_ID = HSPR_RecknoFees_GetMaxNum(Item.CommID, "");
            Item.RecknoID = V_ID;
            RDAHSPRRecknoFees MyRDA = new RDAHSPRRecknoFees();
            // This assignment comes after RecknoID is set, so the insert parameters built from
            // Item include the new key.
            MyRDA.Item = Item;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 系统配置基本表-更新功能
        /// <summary>
        /// 系统配置基本表-更新功能
        /// </summary>
        public void HSPR_RecknoFees_Base_Update(ref TbHSPRRecknoFees Item)
        {
            // Update parameters are built from the caller's Item, including its RecknoID.
            RDAHSPRRecknoFees MyRDA = new RDAHSPRRecknoFees();
            MyRDA.Item = Item;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 系统配置基本表-删除功能
        /// <summary>
        /// 系统配置基本表-删除功能
        /// </summary>
        public void HSPR_RecknoFees_Base_Delete(Int64 RecknoID)
        {
            // Only RecknoID is set on a fresh item, and the Delete operation builds its parameters
            // from that key.
            RDAHSPRRecknoFees MyRDA = new RDAHSPRRecknoFees();
            MyRDA.Item.RecknoID = RecknoID;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 系统配置基本表-查询
        /// <summary>
        /// 系统配置基本表-查询
        /// </summary>
        public DataTable HSPR_RecknoFees_Base_Filter(ref TbHSPRRecknoFees Item)
        {
            // Filters with whatever fields the caller set on Item and returns the rows.
            RDAHSPRRecknoFees MyRDA = new RDAHSPRRecknoFees();
            MyRDA.Item = Item;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable MyDataTable = DAccess.DataTable(MyParamters);
            Dispose();
            return MyDataTable;
        }
        #endregion
        #region 系统配置基本表-查询分页
        /// <summary>
        /// 系统配置基本表-查询分页
        /// </summary>
        public DataTable HSPR_RecknoFees_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages the closing settings view keyed by RecknoID, with sort type 1.
            DataTable MyDataTable = null;
            string V_TABLE_NAME = "view_HSPR_RecknoFees_Filter";
            string V_FIELD = "*";
            string V_UNIQUE_FIELD = "RecknoID";
            int V_Sort_Type = 1;
            string V_SQLEx = "";
            string V_MAIN_FIELD = "RecknoID";
            int V_Sort_SType = 0;
            V_SQLEx = " ";
            V_SQLEx = V_SQLEx + SQLEx;
            MyDataTable = GetProcCutPages(out Counts, out pageCount, V_TABLE_NAME, V_FIELD, PageSize, PageNo, V_UNIQUE_FIELD, V_Sort_Type, V_SQLEx, V_MAIN_FIELD, V_Sort_SType);
            return MyDataTable;
        }
        #endregion
        #region 系统配置基本表-获取最大编号
        /// <summary>
        /// 系统配置基本表-获取最大编号
        /// </summary>
        private Int64 HSPR_RecknoFees_GetMaxNum(int CommID, string strSQL)
        {
            // Returns 0 on an empty result or an unparseable first cell.
            // HSPR_RecknoFees_Base_Insert uses this value as the new RecknoID.
            Int64 V_NEWID = 0;
            RDAHSPRRecknoFees MyRDA = new RDAHSPRRecknoFees();
            MyRDA.Item.CommID = CommID;
            MyRDA.Item.SQLEx = strSQL;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable MyDataTable = DAccess.DataTable(MyParamters);
            if (MyDataTable.Rows.Count > 0)
            {
                try
                {
                    V_NEWID = Convert.ToInt64(MyDataTable.Rows[0][0].ToString());
                }
                catch
                { }
            }
            MyDataTable.Dispose();
            return V_NEWID;
        }
        #endregion
        #region 日期结账-插入/更新功能
        /// <summary>
        /// 日期结账-插入/更新功能
        /// </summary>
        public void HSPR_RecknoFees_InsUpdate(int CommID, string RecknoStateDate, string RecknoEndDate, string UserCode)
        {
            // The start and end dates arrive as strings but are added as DateTime, so their text
            // must convert to a date when the command runs.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_HSPR_RecknoFees_InsUpdate";
            MyParamters.CommandType = CommandType.StoredProcedure;
            MyParamters.ProcParamters = "@CommID,@RecknoStateDate,@RecknoEndDate,@UserCode";
            MyParamters.Add("CommID", CommID, SqlDbType.Int);
            MyParamters.Add("RecknoStateDate", RecknoStateDate, SqlDbType.DateTime);
            MyParamters.Add("RecknoEndDate", RecknoEndDate, SqlDbType.DateTime);
            MyParamters.Add("UserCode", UserCode, 20);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 日期结账-应用检查
        /// <summary>
        /// 日期结账-应用检查
        /// </summary>
        public bool HSPR_RecknoFees_Check(int CommID, string RecknoStateDate, string RecknoEndDate)
        {
            // _checkState starts at 0, the opposite default to HSPR_PreCostsDetail_IsCheck. No
            // row, a DBNull or an unparseable cell gives false, and only a parsed 1 gives true.
            bool _isCheck = false;
            int _checkState = 0;
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_HSPR_RecknoFees_Check";
            MyParamters.CommandType = CommandType.StoredProcedure;
            MyParamters.ProcParamters = "@CommID,@RecknoStateDate,@RecknoEndDate";
            MyParamters.Add("CommID", CommID, SqlDbType.Int);
            MyParamters.Add("RecknoStateDate", RecknoStateDate, SqlDbType.DateTime);
            MyParamters.Add("RecknoEndDate", RecknoEndDate, SqlDbType.DateTime);
            DataTable MyDataTable = DAccess.DataTable(MyParamters);
            if (MyDataTable.Rows.Count > 0)
            {
                try
                {
                    // A cell holding "1" sets _checkState to 1. A cell holding "2" sets it to 2,
                    // which then maps to false.
                    _checkState = Convert.ToInt32(MyDataTable.Rows[0][0].ToString());
                }
                catch
                { }
            }
            MyDataTable.Dispose();
            Dispose();
            if (_checkState == 1)
            {
                _isCheck = true;
            }
            else
            {
                _isCheck = false;
            }
            return _isCheck;
        }
        #endregion
        #region 客户类型收费项目配置表-插入操作
        /// <summary>
        /// 客户类型收费项目配置表-插入操作
        /// </summary>
        public void HSPR_CostCustSet_Base_Insert(ref TbHSPRCostCustSet Item)
        {
            // Inserts the customer-type cost setting exactly as Item holds it. No key is generated
            // here.
            RDAHSPRCostCustSet MyRDA = new RDAHSPRCostCustSet();
            MyRDA.Item = Item;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 客户类型收费项目配置表-更新功能
        /// <summary>
        /// 客户类型收费项目配置表-更新功能
        /// </summary>
        public void HSPR_CostCustSet_Base_Update(ref TbHSPRCostCustSet Item)
        {
            // Update parameters are built from all of the caller's Item.
            RDAHSPRCostCustSet MyRDA = new RDAHSPRCostCustSet();
            MyRDA.Item = Item;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 客户类型收费项目配置表-删除功能
        /// <summary>
        /// 客户类型收费项目配置表-删除功能
        /// </summary>
        public void HSPR_CostCustSet_Base_Delete(Int64 IID)
        {
            // The delete is keyed by IID alone on a newly created item.
            RDAHSPRCostCustSet MyRDA = new RDAHSPRCostCustSet();
            MyRDA.Item.IID = IID;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 客户类型收费项目配置表-查询
        /// <summary>
        /// 客户类型收费项目配置表-查询
        /// </summary>
        public DataTable HSPR_CostCustSet_Base_Filter(ref TbHSPRCostCustSet Item)
        {
            // Returns the rows matching the Item fields the caller set.
            RDAHSPRCostCustSet MyRDA = new RDAHSPRCostCustSet();
            MyRDA.Item = Item;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable MyDataTable = DAccess.DataTable(MyParamters);
            Dispose();
            return MyDataTable;
        }
        #endregion
        #region 客户类型收费项目配置表-查询分页
        /// <summary>
        /// 客户类型收费项目配置表-查询分页
        /// </summary>
        public DataTable HSPR_CostCustSet_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages the customer-type cost setting view keyed by IID, with sort type 0.
            DataTable MyDataTable = null;
            string V_TABLE_NAME = "view_HSPR_CostCustSet_Filter";
            string V_FIELD = "*";
            string V_UNIQUE_FIELD = "IID";
            int V_Sort_Type = 0;
            string V_SQLEx = "";
            string V_MAIN_FIELD = "IID";
            int V_Sort_SType = 0;
            V_SQLEx = " ";
            V_SQLEx = V_SQLEx + SQLEx;
            MyDataTable = GetProcCutPages(out Counts, out pageCount, V_TABLE_NAME, V_FIELD, PageSize, PageNo, V_UNIQUE_FIELD, V_Sort_Type, V_SQLEx, V_MAIN_FIELD, V_Sort_SType);
            return MyDataTable;
        }
        #endregion
        #region 费用表历史表-插入功能
        /// <summary>
        /// 费用表历史表-插入功能
        /// </summary>
        public void HSPR_FeesHis_Insert(ref TbHSPRFeesHis Item)
        {
            // Adds a history row from Item. No key lookup runs before the insert.
            RDAHSPRFeesHis MyRDA = new RDAHSPRFeesHis();
            MyRDA.Item = Item;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 费用表历史表-更新功能
        /// <summary>
        /// 费用表历史表-更新功能
        /// </summary>
        public void HSPR_FeesHis_Update(ref TbHSPRFeesHis Item)
        {
            // Update parameters come from the caller's Item.
            RDAHSPRFeesHis MyRDA = new RDAHSPRFeesHis();
            MyRDA.Item = Item;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 费用表历史表-删除功能
        /// <summary>
        /// 费用表历史表-删除功能
        /// </summary>
        public void HSPR_FeesHis_Delete(Int64 FeesID)
        {
            // The delete is keyed by FeesID, while the history paging below uses IID as its unique
            // field.
            RDAHSPRFeesHis MyRDA = new RDAHSPRFeesHis();
            MyRDA.Item.FeesID = FeesID;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(MyParamters);
            Dispose();
        }
        #endregion
        #region 费用表历史表-查询
        /// <summary>
        /// 费用表历史表-查询
        /// </summary>
        public DataTable HSPR_FeesHis_Filter(ref TbHSPRFeesHis Item)
        {
            // Returns the history rows that match the filled fields of Item.
            RDAHSPRFeesHis MyRDA = new RDAHSPRFeesHis();
            MyRDA.Item = Item;
            DbParamters MyParamters = MyRDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable MyDataTable = DAccess.DataTable(MyParamters);
            Dispose();
            return MyDataTable;
        }
        #endregion
        #region 费用表历史表-查询分页
        /// <summary>
        /// 费用表历史表-查询分页
        /// </summary>
        public DataTable HSPR_FeesHis_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages the fee history view keyed by IID, with sort type 1.
            DataTable MyDataTable = null;
            string V_TABLE_NAME = "view_HSPR_FeesHis_Filter";
            string V_FIELD = "*";
            string V_UNIQUE_FIELD = "IID";
            int V_Sort_Type = 1;
            string V_SQLEx = "";
            string V_MAIN_FIELD = "IID";
            int V_Sort_SType = 0;
            V_SQLEx = " ";
            V_SQLEx = V_SQLEx + SQLEx;
            MyDataTable = GetProcCutPages(out Counts, out pageCount, V_TABLE_NAME, V_FIELD, PageSize, PageNo, V_UNIQUE_FIELD, V_Sort_Type, V_SQLEx, V_MAIN_FIELD, V_Sort_SType);
            return MyDataTable;
        }
        #endregion
        #region 费用表-核销预存操作 --应用在销售房间情况统计表，选择房间后。
        /// <summary>
        /// 费用表-核销预存操作 --应用在销售房间情况统计表，选择房间后。
        /// </summary>
        public DataTable HSPR_Fees_ReceivePreAll(int CommID, string FeesIDs, int IsOffset, int RenderType, string LateAmounts, string CurChargeDate)
        {
            // Sends fee IDs and late amounts as single strings, each added with the number 4000.
            // IsOffset and RenderType go as SmallInt, and CurChargeDate is text added as DateTime,
            // so it must convert to a date. The procedure's result table is returned unchanged.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_HSPR_Fees_ReceivePreAll";
            MyParamters.CommandType = CommandType.StoredProcedure;
            MyParamters.ProcParamters = "@CommID,@FeesIDs,@IsOffset,@RenderType,@LateAmounts,@CurChargeDate";
            MyParamters.Add("CommID", CommID, SqlDbType.Int);
            MyParamters.Add("FeesIDs", FeesIDs, 4000);
            MyParamters.Add("IsOffset", IsOffset, SqlDbType.SmallInt);
            MyParamters.Add("RenderType", RenderType, SqlDbType.SmallInt);
            MyParamters.Add("LateAmounts", LateAmounts, 4000);
            MyParamters.Add("CurChargeDate", CurChargeDate, SqlDbType.DateTime);
            DataTable MyDataTable = DAccess.DataTable(MyParamters);
            Dispose();
            return MyDataTable;
        }
        #endregion
    }
}
