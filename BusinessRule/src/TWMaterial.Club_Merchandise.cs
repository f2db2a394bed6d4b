/*
 * Sends each club-management operation to the database through `DAccess`, covering deposit waivers
 * and refunds, suppliers, the purpose dictionary, merchandise and its tree menus, venue
 * reservation checks, special-use and opening periods, and requisition receipts with their detail
 * lines. Most methods fill a `DbParamters` by hand with a stored-procedure name, a comma-separated
 * `ProcParamters` list and matching `Add` calls. The rest hand an entity to an RDA wrapper whose
 * `SQLParamters` builds the Insert, Update, Delete or Filter call. Paged lists pass a view name,
 * key column, sort flag and a caller-supplied SQL fragment to `GetProcCutPages` or
 * `GetProcCutPagesPage`. Many methods call `Dispose` right after the database call and keep the
 * result in a local first.
 */
using System;
using KernelDev.DataAccess;
using RuleDataAchieve;
using DBComTables.Club;
using System.Data.SqlClient;
using RuleDataAchieve.Club;
using System.Data;

namespace BusinessRule
{
    /// <summary>
    /// 项目管理
    /// </summary>
    public partial class TWMaterial
    {
        #region 消费定金减免函
        /// <summary>
        /// 减免消费定金 添加、修改
        /// </summary>
        public void Club_ConsumeDepositWaiv_InsUpdate(long WaivID, int CommID, long ConsumeID, string WaivItemName, decimal MayWaivAmount, decimal OldWaivAmount, string UserCode, string WaivReason, string WaivMemo)
        {
            // Puts the waiver's key, its community and consume record, both amounts and the user's
            // text into one stored-procedure call. Nothing here branches on `WaivID`, so choosing
            // between insert and update is left entirely to the procedure.
            DbParamters dbPase = new DbParamters();

            dbPase.CommandText = "Proc_Club_ConsumeDepositWaiv_InsUpdate";
            dbPase.CommandType = CommandType.StoredProcedure;
            // The names listed here are the same names, in the same order, as the `Add` calls that
            // follow. A new parameter needs an entry in both places.
            dbPase.ProcParamters = "@WaivID,@CommID,@ConsumeID,@WaivItemName,@MayWaivAmount,@OldWaivAmount,@UserCode,@WaivReason,@WaivMemo";
            dbPase.Add("WaivID", WaivID, SqlDbType.BigInt);
            dbPase.Add("CommID", CommID, SqlDbType.Int);  
            dbPase.Add("ConsumeID", ConsumeID, SqlDbType.BigInt); 
            // Text values are added with a plain number as the third argument. Numeric and date
            // values are added with an explicit `SqlDbType`.
            dbPase.Add("WaivItemName", WaivItemName, 50);
            dbPase.Add("MayWaivAmount", MayWaivAmount, SqlDbType.Decimal); 
            dbPase.Add("OldWaivAmount", OldWaivAmount, SqlDbType.Decimal);  
            dbPase.Add("UserCode", UserCode, 20); 
            dbPase.Add("WaivReason", WaivReason, 200); 
            dbPase.Add("WaivMemo", WaivMemo, 200);
           
            // Nothing is read back from the call. `Dispose` is invoked only after `Excute` has
            // returned.
            DAccess.Excute(dbPase);
            Dispose();
        }
        /// <summary>
        /// Returns one page of `view_Club_ConsumeDepositWaiv_Filter` keyed on `WaivID`, with
        /// `IsDesc` set to 1. The helper fills the total row count and page count through the out
        /// parameters.
        /// </summary>
        public DataTable Club_ConsumeDepositWaiv_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            String tblName = "view_Club_ConsumeDepositWaiv_Filter";
            String fldName = "*";
            String PrimaryKey = "WaivID";
            Int32 IsDesc = 1;
            String OrderfldName = "";
            String strWhere = "WaivID";
            Int32 strOpen = 0;

            // The variable named `OrderfldName` carries the caller's filter fragment, not an order
            // column. For example, `SQLEx` = "AND CommID=5" becomes " AND CommID=5".
            OrderfldName = " ";
            OrderfldName += SQLEx;

            // The helper takes the total count first and the page count second, the reverse of
            // this method's own signature. The out arguments are therefore crossed over by name
            // here.
            dt = this.GetProcCutPages(out Counts, out pageCount, tblName, fldName, PageSize, PageNo, PrimaryKey, IsDesc, OrderfldName, strWhere, strOpen);

            return dt;
        }
        /// <summary>
        /// 减免定金通知 确认
        /// </summary>
        public void Club_ConsumeDepositWaiv_ConfirmWaiv(long WaivID, int CommID)
        {
            // Confirmation needs only the waiver key and its community. Everything else about the
            // waiver is left to the procedure.
            DbParamters dbPase = new DbParamters();

            dbPase.CommandText = "Proc_Club_ConsumeDepositWaiv_ConfirmWaiv";
            dbPase.CommandType = CommandType.StoredProcedure;
            dbPase.ProcParamters = "@WaivID,@CommID";
            dbPase.Add("WaivID", WaivID, SqlDbType.BigInt);
            dbPase.Add("CommID", CommID, SqlDbType.Int);

            DAccess.Excute(dbPase);
            Dispose();
        }
        /// <summary>
        /// 减免定金  审批  
        /// </summary>
        public void Club_ConsumeDepositWaiv_InAudit(int CommID,long WaivID, String AuditUserCode, String AuditReason)
        {
            // Audit sends the community first and then the waiver key, the opposite order to the
            // insert/update call. `ProcParamters` and the `Add` calls follow that order.
            DbParamters dbPase = new DbParamters();

            dbPase.CommandText = "Proc_Club_ConsumeDepositWaiv_InAudit";
            dbPase.CommandType = CommandType.StoredProcedure;
            dbPase.ProcParamters = "@CommID,@WaivID,@AuditUserCode,@AuditReason";
            dbPase.Add("CommID", CommID, SqlDbType.Int);
            dbPase.Add("WaivID", WaivID, SqlDbType.BigInt);
            dbPase.Add("AuditUserCode", AuditUserCode, 20);
            dbPase.Add("AuditReason", AuditReason, 200);

            DAccess.Excute(dbPase);
            Dispose();
        }
        /// <summary>
        /// 减免定金  反审  
        /// </summary> 
        public void Club_ConsumeDepositWaiv_UnAudit(int CommID, long WaivID, String AuditUserCode, String AuditReason)
        {
            // Sends exactly the same four parameters as the audit method. Only the procedure name
            // tells the two operations apart.
            DbParamters dbPase = new DbParamters();

            dbPase.CommandText = "Proc_Club_ConsumeDepositWaiv_UnAudit";
            dbPase.CommandType = CommandType.StoredProcedure;
            dbPase.ProcParamters = "@CommID,@WaivID,@AuditUserCode,@AuditReason";
            dbPase.Add("CommID", CommID, SqlDbType.Int);
            dbPase.Add("WaivID", WaivID, SqlDbType.BigInt); 
            dbPase.Add("AuditUserCode", AuditUserCode, 20);
            dbPase.Add("AuditReason", AuditReason, 200);

            DAccess.Excute(dbPase);
            Dispose();
        }
        #endregion

        #region 退款定金
        /// <summary>
        /// 定金退款 筛选
        /// </summary>
        public DataTable Club_ConsumePledgeRefund_Filter(String SQLEx)
        {
            // The caller's SQL fragment goes through unchanged as the single `@SQLEx` parameter.
            // The filtered rows come back as a `DataTable`.
            DbParamters dbPase = new DbParamters();
             
            dbPase.CommandText = "Proc_Club_ConsumePledgeRefund_Filter";
            dbPase.CommandType = CommandType.StoredProcedure;
            dbPase.ProcParamters = "@SQLEx";
             
            dbPase.Add("SQLEx", SQLEx, 1000);

            DataTable dtTemp = DAccess.DataTable(dbPase);
            Dispose();
            return dtTemp;
        }
        /// <summary>
        /// 定金退款 打印
        /// </summary>
        public void Club_ConsumePledgeRefund_UpdateTimes(long RefundID)
        {
            // Only the refund key is sent. The procedure named "UpdateTimes" is called once per
            // print.
            DbParamters dbPase = new DbParamters();

            dbPase.CommandText = "Proc_Club_ConsumePledgeRefund_UpdateTimes";
            dbPase.CommandType = CommandType.StoredProcedure;
            dbPase.ProcParamters = "@RefundID";

            dbPase.Add("RefundID", RefundID, SqlDbType.BigInt);

            DAccess.Excute(dbPase);
            Dispose();
        }
        #endregion
        #region 供应商信息

        /// <summary>
        /// The RDA wrapper turns the whole supplier entity into insert parameters. The call goes
        /// through `Excute`, so no generated key is read back into `Item`, unlike the merchandise
        /// and receipt inserts.
        /// </summary>
        public void Club_Supplier_Base_Insert(ref TbClubSupplier Item)
        {

            RDAClubSupplier tmpRd = new RDAClubSupplier();
             
            tmpRd.Item = Item;
            DbParamters dbPase = tmpRd.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(dbPase);
            Dispose();
        }
        /// <summary>
        /// 修改
        /// </summary>
       public void Club_Supplier_Base_Update(ref TbClubSupplier Item)
        {

            RDAClubSupplier tmpRd = new RDAClubSupplier();
            tmpRd.Item = Item;
            DbParamters dbPase = tmpRd.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(dbPase);
            Dispose();
        }

       /// <summary>
       /// 删除
       /// </summary>
       public void Club_Supplier_Base_Delete(Int64 SupplierID)
       {
           // A fresh `RDAClubSupplier` must already hold an `Item` instance, otherwise this
           // assignment fails. Only `SupplierID` is set; every other field keeps its default.
           RDAClubSupplier tmpRd = new RDAClubSupplier();
           tmpRd.Item.SupplierID = SupplierID;
           DbParamters dbPase = tmpRd.SQLParamters(DbParamtersEnum.Delete);

           DAccess.Excute(dbPase);
           Dispose();
       }
       /// <summary>
       /// 筛选
       /// </summary>
       public DataTable Club_Supplier_Base_Filter(ref TbClubSupplier Item)
       {
          // The whole `Item` is handed to the wrapper as filter criteria. The matching rows are
          // returned as a `DataTable`.
          RDAClubSupplier tmpRd =  new RDAClubSupplier();
            tmpRd.Item = Item;

            DbParamters dbPase = tmpRd.SQLParamters(DbParamtersEnum.Filter);

            DataTable dtRealTime = DAccess.DataTable(dbPase);
            
            Dispose();
            return dtRealTime;
        }

       /// <summary>
       /// 供应商信息 分页筛选
       /// </summary>
       public DataTable Club_Supplier_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
       {
           // Unlike the `GetProcCutPages` lists, this one calls `GetProcCutPagesPage` and passes a
           // complete SELECT statement. `IsDesc` is 0 and the key is `SupplierID`.
           DataTable dt = null;

           String tblName = "view_Club_Supplier_Filter";
           String fldName = "*";
           String PrimaryKey = "SupplierID"; 
           Int32 IsDesc = 0;
           String OrderfldName = "";
           String strWhere = "SupplierID";
           Int32 strOpen = 0;

           OrderfldName = " ";
           // "WHERE 1=1" lets `SQLEx` always begin with AND. For example, "AND SupplierName LIKE
           // '%a%'" gives "SELECT * FROM view_Club_Supplier_Filter WHERE 1=1 AND SupplierName LIKE
           // '%a%'". An empty `SQLEx` selects every row.
           OrderfldName = "SELECT * FROM view_Club_Supplier_Filter WHERE 1=1 " + SQLEx;

           dt = this.GetProcCutPagesPage(out Counts, out pageCount, tblName, fldName, PageSize, PageNo, PrimaryKey, IsDesc, OrderfldName, strWhere, strOpen);

           return dt;
       }


       #endregion

        #region 用途
       /// <summary>
       /// 用途 字典表 查询
       /// </summary> 
       public DataTable Club_Purpose_Filter(string DictionaryCode)
       {
           // The procedure's table is returned directly from the call. No local is kept and
           // `Dispose` is not called here.
           DbParamters dbPase = new DbParamters();
            
           dbPase.CommandText = "Proc_Club_Purpose_Filter";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@DictionaryCode";
            
           dbPase.Add("DictionaryCode", DictionaryCode, 20);
           return DAccess.DataTable(dbPase);
       }
       /// <summary>
       /// 用途 字典表 插入，修改
       /// </summary>
       public DataTable Club_Purpose_InsUpdate(string Type, string DictionaryCode, string DictionaryName, string DictionaryOrderId, string DictionaryMemo, string DictionarySign, string OrganCode, int CommID)
       {
           // Every value, `CommID` included, is added with the numeric third argument 20. The
           // table the procedure yields is returned as is, and `Type` is not interpreted in this
           // method.
           DbParamters dbPase = new DbParamters();

           dbPase.CommandText = "Proc_Club_Purpose_InsUpdate";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@Type,@DictionaryCode,@DictionaryName,@DictionaryOrderId,@DictionaryMemo,@DictionarySign,@OrganCode,@CommID";

           dbPase.Add("Type", Type, 20);
           dbPase.Add("DictionaryCode", DictionaryCode, 20);
           dbPase.Add("DictionaryName", DictionaryName, 20);
           dbPase.Add("DictionaryOrderId", DictionaryOrderId, 20);
           dbPase.Add("DictionaryMemo", DictionaryMemo, 20);
           dbPase.Add("DictionarySign", DictionarySign, 20);
           dbPase.Add("OrganCode", OrganCode, 20);
           dbPase.Add("CommID", CommID, 20);

           return DAccess.DataTable(dbPase);
       }
       #endregion

        #region 商品


       /// <summary>
       /// The insert runs through `DAccess.DataTable` rather than `Excute` so that the row the
       /// procedure returns, holding the new key, can be read.
       /// </summary>
       public void Club_Merchandise_Base_Insert(ref TbClubMerchandise Item)
       {

           RDAClubMerchandise tmpRd = new RDAClubMerchandise();

           tmpRd.Item = Item; 
           DbParamters dbPase = tmpRd.SQLParamters(DbParamtersEnum.Insert);


           DataTable dtIdentity;

           dtIdentity = DAccess.DataTable(dbPase);

           // The new key is written back into the caller's `Item` from column "IDENTITY" of the
           // first row. If no row comes back, `Rows[0]` throws. A DBNull or non-numeric value
           // makes `Convert.ToInt64` throw a `FormatException`, because DBNull turns into an empty
           // string.
           Item.MerchID = Convert.ToInt64(dtIdentity.Rows[0]["IDENTITY"].ToString());
           Dispose();
       }
       /// <summary>
       /// 修改
       /// </summary>
       public void Club_Merchandise_Base_Update(ref TbClubMerchandise Item)
       {

           RDAClubMerchandise tmpRd = new RDAClubMerchandise();
           tmpRd.Item = Item;
           DbParamters dbPase = tmpRd.SQLParamters(DbParamtersEnum.Update);

           DAccess.Excute(dbPase);
           Dispose();
       }

       /// <summary>
       /// 删除
       /// </summary>
       public void Club_Merchandise_Base_Delete(Int64 MerchID)
       {
           // As with the supplier delete, only `MerchID` is set on the wrapper's own `Item`.
           RDAClubMerchandise tmpRd = new RDAClubMerchandise();
           tmpRd.Item.MerchID = MerchID;
           DbParamters dbPase = tmpRd.SQLParamters(DbParamtersEnum.Delete);

           DAccess.Excute(dbPase);
           Dispose();
       }
       /// <summary>
       /// 筛选
       /// </summary>
       public DataTable Club_Merchandise_Base_Filter(ref TbClubMerchandise Item)
       {
           RDAClubMerchandise tmpRd = new RDAClubMerchandise();
           tmpRd.Item = Item;

           DbParamters dbPase = tmpRd.SQLParamters(DbParamtersEnum.Filter);

           DataTable dtRealTime = DAccess.DataTable(dbPase);

           Dispose();
           return dtRealTime;
       }
       /// <summary>
       /// 商品分页筛选
       /// </summary>
       public DataTable Club_Merchandise_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
       {
           DataTable dt = null;

           String tblName = "view_Club_Merchandise_Filter";
           String fldName = "*";
           // The key is a two-column list, type code then ID, so rows are ordered within each
           // merchandise type. `strWhere` holds `MerchID` alone.
           String PrimaryKey = "MerchTypeCode,MerchID";
           Int32 IsDesc = 0;
           String OrderfldName = "";
           String strWhere = "MerchID";
           Int32 strOpen = 0;

           OrderfldName = " ";
           OrderfldName += SQLEx;

           dt = this.GetProcCutPages(out Counts, out pageCount, tblName, fldName, PageSize, PageNo, PrimaryKey, IsDesc, OrderfldName, strWhere, strOpen);

           return dt;
       }

       /// <summary>
       /// Returns the table that `Proc_Club_Material_GetMaxID` yields for an organisation code and
       /// type code, each added with the numeric argument 50. Callers read the value from its rows.
       /// </summary>
       public DataTable Club_Material_GetMaxID(String OrganCode, String TypeCode)
       {
           DbParamters dbPase = new DbParamters();

           dbPase.CommandText = "Proc_Club_Material_GetMaxID";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@OrganCode,@TypeCode";
           dbPase.Add("OrganCode", OrganCode, 50);
           dbPase.Add("TypeCode", TypeCode, 50);

           DataTable dtReal = DAccess.DataTable(dbPase);

           DAccess.Excute(dbPase);

           return dtReal;
       }
       #endregion

        #region 树形菜单(商品分类 ，行政区域)
       /// <summary>
       /// 商品分类树形菜单
       /// </summary>
       public DataTable Club_MerchandiseType_TreeFilter(int CommID, string MerchTypeCode)
       {
           // Sends the community and a type code and returns the procedure's rows for the
           // merchandise-type tree.
           DbParamters dbPase = new DbParamters();
            
           dbPase.CommandText = "Proc_Club_MerchandiseType_TreeFilter";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@CommID,@MerchTypeCode";
            
           dbPase.Add("CommID", CommID, SqlDbType.Int);
           dbPase.Add("MerchTypeCode", MerchTypeCode, 20);
           DataTable dtRealTime = DAccess.DataTable(dbPase);
           Dispose();
           return dtRealTime;
       }
       /// <summary>
       /// 场地树形菜单
       /// </summary>
       public DataTable Club_Merchandise_TreeVenuesFilter(int CommID, string MerchCode,string MerchName)
       {
           // The venue, material and card tree lookups share one parameter set: community, code
           // (20) and name (50). They differ only in the procedure they call.
           DbParamters dbPase = new DbParamters();

           dbPase.CommandText = "Proc_Club_Merchandise_TreeVenuesFilter";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@CommID,@MerchCode,@MerchName";

           dbPase.Add("CommID", CommID, SqlDbType.Int);
           dbPase.Add("MerchCode", MerchCode, 20);
           dbPase.Add("MerchName", MerchName, 50);
           DataTable dtRealTime = DAccess.DataTable(dbPase);
           Dispose();
           return dtRealTime;
       }
       /// <summary>
       /// 物料树形菜单
       /// </summary>
       public DataTable Club_Merchandise_TreeMaterialsFilter(int CommID, string MerchCode, string MerchName)
       {
           DbParamters dbPase = new DbParamters();

           dbPase.CommandText = "Proc_Club_Merchandise_TreeMaterialsFilter";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@CommID,@MerchCode,@MerchName";

           dbPase.Add("CommID", CommID, SqlDbType.Int);
           dbPase.Add("MerchCode", MerchCode, 20);
           dbPase.Add("MerchName", MerchName, 50);
           DataTable dtRealTime = DAccess.DataTable(dbPase);
           Dispose();
           return dtRealTime;
       }
       /// <summary>
       /// 会员卡树形菜单
       /// </summary>
       public DataTable Club_Merchandise_TreeCardFilter(int CommID, string MerchCode, string MerchName)
       {
           DbParamters dbPase = new DbParamters();
            
           dbPase.CommandText = "Proc_Club_Merchandise_TreeCardFilter";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@CommID,@MerchCode,@MerchName";
            
           dbPase.Add("CommID", CommID, SqlDbType.Int);
           dbPase.Add("MerchCode", MerchCode, 20);
           dbPase.Add("MerchName", MerchName, 50);
           DataTable dtRealTime = DAccess.DataTable(dbPase);
           Dispose();
           return dtRealTime;
       }
       #endregion

        #region 场地预订
       /// <summary>
       /// 检查场地是否有效预订
       /// </summary>
       public bool Club_Merchandise_FilterIsReserve(long MerchID, string FeesStateDate, string FeesEndDate)
       {
           // Returns true as soon as the procedure yields at least one row, and false on an empty
           // result. For example, two matching rows for `MerchID` 7 in the given range give true.
           bool IsValue = false;
           DbParamters dbPase = new DbParamters();

           dbPase.CommandText = "Proc_Club_Merchandise_FilterIsReserve";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@MerchID,@FeesStateDate,@FeesEndDate";

           dbPase.Add("MerchID", MerchID, SqlDbType.BigInt);
           // The dates arrive as strings but are added with `SqlDbType.DateTime`. Text that cannot
           // be read as a date fails when the call runs, not here.
           dbPase.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
           dbPase.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
           DataTable IsReserveTable = DAccess.DataTable(dbPase);
           if (IsReserveTable.Rows.Count > 0)
           {
               IsValue = true;
           }

           Dispose();
           return IsValue;
       }
       /// <summary>
       /// 检查场地是否已有效使用
       /// </summary>
       public bool Club_Merchandise_FilterIsUse(long MerchID, string StartDate, string EndDate)
       {

           // Same shape as the reservation check: any returned row means the venue is counted as
           // in use for the given range.
           bool IsValue = false;

           DbParamters dbPase = new DbParamters();

           dbPase.CommandText = "Proc_Club_Merchandise_FilterIsUse";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@MerchID,@StartDate,@EndDate";

           dbPase.Add("MerchID", MerchID, SqlDbType.BigInt);
           dbPase.Add("StartDate", StartDate, SqlDbType.DateTime);
           dbPase.Add("EndDate", EndDate, SqlDbType.DateTime);
           DataTable IsReserveTable = DAccess.DataTable(dbPase);
           if (IsReserveTable.Rows.Count > 0)
           {
               IsValue = true;
           }

           Dispose();
           return IsValue;
       }
       /// <summary>
       /// 场地已经使用时间查询
       /// </summary>
       public DataTable Club_Merchandise_GetUseTimes(long MerchID)
       {
           // Returns every row the procedure yields for one venue. No range is given, so any
           // limiting is done by the procedure.
           DbParamters dbPase = new DbParamters();
            
           dbPase.CommandText = "Proc_Club_Merchandise_GetUseTimes";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@MerchID";
            
           dbPase.Add("MerchID", MerchID, SqlDbType.BigInt);
           DataTable dtRealTime = DAccess.DataTable(dbPase);
           Dispose();
           return dtRealTime;
       }
       /// <summary>
       /// 检查场地预订时间是否已使用
       /// </summary>
       public DataTable Club_Merchandise_FilterReserve(long MerchID)
       {
           // Takes only the venue key and returns the procedure's rows unchanged.
           DbParamters dbPase = new DbParamters();
            
           dbPase.CommandText = "Proc_Club_Merchandise_FilterReserve";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@MerchID";
            
           dbPase.Add("MerchID", MerchID, SqlDbType.BigInt);
           DataTable dtRealTime = DAccess.DataTable(dbPase);
           Dispose();
           return dtRealTime;
       }
        #endregion

        #region 特殊使用设置


       /// <summary>
       /// 场地特殊使用设置
       /// </summary>
       public void Club_Merchandise_Use_InsUpdate(int CommID, int MerchTypeKind)
       {
           // `MerchTypeKind` is an `int` but is sent as `SmallInt`, so it has to lie between
           // -32768 and 32767.
           DbParamters dbPase = new DbParamters();

           dbPase.CommandText = "Proc_Club_Merchandise_Use_InsUpdate";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@CommID,@MerchTypeKind";

           dbPase.Add("CommID", CommID, SqlDbType.Int);
           dbPase.Add("MerchTypeKind", MerchTypeKind, SqlDbType.SmallInt);

           DAccess.Excute(dbPase);
           Dispose();
       }
       /// <summary>
       /// 场地特殊使用设置分页查询
       /// </summary>
       public DataTable Club_Merchandise_Use_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
       {
           // Pages `view_Club_Merchandise_Use_Filter` by `MerchID` with `IsDesc` 0. The filter is
           // built the same way, as a space followed by `SQLEx`.
           DataTable dt = null;

           String tblName = "view_Club_Merchandise_Use_Filter";
           String fldName = "*";
           String PrimaryKey = "MerchID";
           Int32 IsDesc = 0;
           String OrderfldName = "";
           String strWhere = "MerchID";
           Int32 strOpen = 0;

           OrderfldName = " ";
           OrderfldName += SQLEx;

           dt = this.GetProcCutPages(out Counts, out pageCount, tblName, fldName, PageSize, PageNo, PrimaryKey, IsDesc, OrderfldName, strWhere, strOpen);

           return dt;
       }
        #endregion

        #region 开放时间设置
       /// <summary>
       /// 场地开放时间按天查询
       /// </summary>
       public DataTable Club_Merchandise_Period_Filter(String SQLEx)
       {
           // The caller's fragment is passed through as one `@SQLEx` parameter of up to 1000.
           DbParamters dbPase = new DbParamters();
           //执行查询存储过程
           dbPase.CommandText = "Proc_Club_Merchandise_Period_Filter";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@SQLEx";

           dbPase.Add("SQLEx", SQLEx, 1000);

           DataTable dtRealTime = DAccess.DataTable(dbPase);

           Dispose();
           return dtRealTime;
       }

       /// <summary>
       /// 场地开放时间按天添加和修改
       /// </summary>
       public void Club_Merchandise_Period_InsUpdate(long MerchID, string PeriodDate)
       {
           // Sends one venue and one date per call. Several days need one call each.
           DbParamters dbPase = new DbParamters();
           //执行存储过程
           dbPase.CommandText = "Proc_Club_Merchandise_Period_InsUpdate";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@MerchID,@PeriodDate";

           dbPase.Add("MerchID", MerchID, SqlDbType.BigInt);
           dbPase.Add("PeriodDate", PeriodDate, SqlDbType.DateTime);

           DAccess.Excute(dbPase);

           Dispose();
       }

       /// <summary>
       /// Works on a whole community and merchandise kind instead of a single `MerchID`. The same
       /// `SmallInt` range applies to `MerchTypeKind`.
       /// </summary>
       public void Club_Merchandise_UsePeriod_InsUpdate(int CommID, int MerchTypeKind, string PeriodDate)
       {
           DbParamters dbPase = new DbParamters();
           //执行存储过程
           dbPase.CommandText = "Proc_Club_Merchandise_UsePeriod_InsUpdate";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@CommID,@MerchTypeKind,@PeriodDate";

           dbPase.Add("CommID", CommID, SqlDbType.Int);
           dbPase.Add("MerchTypeKind", MerchTypeKind, SqlDbType.SmallInt);
           dbPase.Add("PeriodDate", PeriodDate, SqlDbType.DateTime);

           DAccess.Excute(dbPase);
           Dispose();
       }

       /// <summary>
       /// 场地特殊使用开放时间分页查询
       /// </summary>
       public DataTable Club_Merchandise_UsePeriod_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
       {
           // Identical paging set-up to the special-use list, read from the use-period view
           // instead.
           DataTable dt = null;

           String tblName = "view_Club_Merchandise_UsePeriod_Filter";
           String fldName = "*";
           String PrimaryKey = "MerchID";
           Int32 IsDesc = 0;
           String OrderfldName = "";
           String strWhere = "MerchID";
           Int32 strOpen = 0;

           OrderfldName = " ";
           OrderfldName += SQLEx;

           dt = this.GetProcCutPages(out Counts, out pageCount, tblName, fldName, PageSize, PageNo, PrimaryKey, IsDesc, OrderfldName, strWhere, strOpen);

           return dt;
       }
        #endregion
        #region 领用
       /// <summary>
       /// 领用单据插入
       /// </summary>
       public void Club_Receipt_Base_Insert(ref TbClubReceipt Item)
       {

           // As with merchandise, the insert reads a `DataTable` so that the generated key can be
           // returned to the caller.
           RDAClubReceipt tmpRd = new RDAClubReceipt();

           tmpRd.Item = Item;
           DbParamters dbPase = tmpRd.SQLParamters(DbParamtersEnum.Insert);


           DataTable dtIdentity = DAccess.DataTable(dbPase);

           // Column "IDENTITY" of the first row becomes `Item.ReceiptID`. An empty result or a
           // non-numeric value throws before `Dispose` is reached.
           Item.ReceiptID = Convert.ToInt64(dtIdentity.Rows[0]["IDENTITY"].ToString());
           Dispose();
       }
       /// <summary>
       /// 修改
       /// </summary>
       public void Club_Receipt_Base_Update(ref TbClubReceipt Item)
       {
           RDAClubReceipt tmpRd = new RDAClubReceipt();

           tmpRd.Item = Item;
           DbParamters dbPase = tmpRd.SQLParamters(DbParamtersEnum.Update);
           DAccess.Excute(dbPase);
           Dispose();
       }
       /// <summary>
       /// 删除
       /// </summary>
       public void Club_Receipt_Base_Delete(Int64 ReceiptID)
       {
           // Only `ReceiptID` is set on the wrapper's own `Item` before the Delete parameters are
           // built.
           RDAClubReceipt tmpRd = new RDAClubReceipt();
           tmpRd.Item.ReceiptID = ReceiptID;
           DbParamters dbPase = tmpRd.SQLParamters(DbParamtersEnum.Delete);
           DAccess.Excute(dbPase);
           Dispose();
       }

       /// <summary>
       /// 筛选领用单据
       /// </summary>
       public DataTable Club_Receipt_Base_Filter(ref TbClubReceipt Item)
       {

           RDAClubReceipt tmpRd = new RDAClubReceipt();

           tmpRd.Item = Item;

           DbParamters dbPase = tmpRd.SQLParamters(DbParamtersEnum.Filter);

           DataTable dtRealTime = DAccess.DataTable(dbPase);

           Dispose();
           return dtRealTime;
       }
       /// <summary>
       /// 领用单据分页筛选
       /// </summary>
       public DataTable Club_Receipt_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
       {
           DataTable dt = null;

           // Receipts are paged on `RegDate` with `IsDesc` 1, while `strWhere` holds `ReceiptID`.
           String tblName = "view_Club_Receipt_Filter";
           String fldName = "*";
           String PrimaryKey = "RegDate";
           Int32 IsDesc = 1;
           String OrderfldName = "";
           String strWhere = "ReceiptID";
           Int32 strOpen = 0;

           OrderfldName = " ";
           // The view is aliased A, so `SQLEx` may refer to columns as A.x, for example "AND
           // A.IsCheck=1".
           OrderfldName = "SELECT * FROM view_Club_Receipt_Filter A WHERE 1=1 " + SQLEx;

           dt = this.GetProcCutPagesPage(out Counts, out pageCount, tblName, fldName, PageSize, PageNo, PrimaryKey, IsDesc, OrderfldName, strWhere, strOpen);

           return dt;
       }

       /// <summary>
       /// 退领单 明细查询 分页
       /// </summary>
       public DataTable Club_RepealReceiptDetail_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
       {
           DataTable dt = null;

           // Reads the detail view but pages on `RegDate` and `ReceiptID`, like the receipt lists.
           // No alias is given, so `SQLEx` must use bare column names.
           String tblName = "view_Club_ReceiptDetail_Filter";
           String fldName = "*";
           String PrimaryKey = "RegDate";
           Int32 IsDesc = 1;
           String OrderfldName = "";
           String strWhere = "ReceiptID";
           Int32 strOpen = 0;

           OrderfldName = " ";
           OrderfldName = "SELECT * FROM view_Club_ReceiptDetail_Filter WHERE 1=1 " + SQLEx;

           dt = this.GetProcCutPagesPage(out Counts, out pageCount, tblName, fldName, PageSize, PageNo, PrimaryKey, IsDesc, OrderfldName, strWhere, strOpen);

           return dt;
       }

       /// <summary>
       /// 显示退领单  分页
       /// </summary>
       public DataTable Club_ReceiptRepeal_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
       {
           DataTable dt = null;

           // Same view and paging settings as `Club_Receipt_CutPage`, but the SELECT has no alias
           // A.
           String tblName = "view_Club_Receipt_Filter";
           String fldName = "*";
           String PrimaryKey = "RegDate";
           Int32 IsDesc = 1;
           String OrderfldName = "";
           String strWhere = "ReceiptID";
           Int32 strOpen = 0;

           OrderfldName = " ";
           OrderfldName = "SELECT * FROM view_Club_Receipt_Filter WHERE 1=1 " + SQLEx;

           dt = this.GetProcCutPagesPage(out Counts, out pageCount, tblName, fldName, PageSize, PageNo, PrimaryKey, IsDesc, OrderfldName, strWhere, strOpen);

           return dt;
       }
       /// <summary>
       /// 导出  分页
       /// </summary>
       public DataTable Club_ReceiptExport_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
       {
           DataTable dt = null;

           String tblName = "view_Club_Receipt_Filter";
           String fldName = "*";
           String PrimaryKey = "RegDate";
           Int32 IsDesc = 1;
           String OrderfldName = "";
           String strWhere = "ReceiptID";
           Int32 strOpen = 0;

           OrderfldName = " ";
           OrderfldName = "SELECT A.*,IsCheckName=CASE WHEN A.IsCheck=1 THEN '是' ELSE '否' END,IsDeleteName=CASE WHEN A.IsDelete=1 THEN '是' ELSE '否' END,Amount=(SELECT SUM(Price*Quantity) FROM Tb_Club_ReceiptDetail WHERE ReceiptID=A.ReceiptID) FROM view_Club_Receipt_Filter A WHERE 1=1 " + SQLEx;

           dt = this.GetProcCutPagesPage(out Counts, out pageCount, tblName, fldName, PageSize, PageNo, PrimaryKey, IsDesc, OrderfldName, strWhere, strOpen);

           return dt;
       }


       /// <summary>
       /// 领用退领 反审核
       /// </summary>
       public void Club_Receipt_ReceiptRepeal(string ReceiptID)
       {

           // `ReceiptID` is taken here as a string. The procedure's table is fetched but not read.
           DbParamters dbPase = new DbParamters();


           dbPase.CommandText = "Proc_Club_Receipt_ReceiptRepeal";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@ReceiptID";
           dbPase.Add("ReceiptID", ReceiptID, 20);


           DataTable dtTemp = DAccess.DataTable(dbPase);

           Dispose();

       }
       /// <summary>
       /// 更新领用单金额
       /// </summary>
       public void Club_Receipt_UpdateReceiptAmount(string ReceiptID)
       {

           // Only the receipt key is sent. The new amount is worked out by the procedure, not in
           // this method.
           DbParamters dbPase = new DbParamters();


           dbPase.CommandText = "Proc_Club_Receipt_UpdateReceiptAmount";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@ReceiptID";
           dbPase.Add("ReceiptID", ReceiptID, 20);


           DataTable dtTemp = DAccess.DataTable(dbPase);

           Dispose();

       }
       /// <summary>
       /// 审核修改库存量
       /// </summary>
       public void Club_Receipt_UpdateStoreQuantity(string MerchID, string WareHouseID, decimal Quantity, string Type)
       {
           // `MerchID` and `WareHouseID` are strings added with 36. The quantity is a `Decimal`
           // and `Type` is passed as text.
           DbParamters dbPase = new DbParamters();
           dbPase.CommandText = "Proc_Club_Receipt_UpdateStoreQuantity";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@MerchID,@WareHouseID,@Quantity,@Type";
           dbPase.Add("MerchID", MerchID, 36);
           dbPase.Add("WareHouseID", WareHouseID, 36);
           dbPase.Add("Quantity", Quantity, SqlDbType.Decimal);
           dbPase.Add("Type", Type, 36);

           DataTable dtTemp = DAccess.DataTable(dbPase);
           Dispose();

       }

       /// <summary>
       /// 领用明细删除
       /// </summary>
       public void Club_Receipt_DeleteRecordID(string RecordID)
       {

           // Deletes one detail line by a string `RecordID`. `Club_ReceiptDetail_Base_Delete`
           // takes an `int` key instead.
           DbParamters dbPase = new DbParamters();


           dbPase.CommandText = "Proc_Club_Receipt_DeleteRecordID";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@RecordID";
           dbPase.Add("RecordID", RecordID, 36);


           DataTable dtTemp = DAccess.DataTable(dbPase);
           Dispose();

       }

       /// <summary>
       /// 领用明细 保存时 更新实发数量
       /// </summary>
       public void Club_Receipt_UpdateReceiptQuantity(string RecordID, decimal Quantity)
       {

           // Sends one detail record's key and the quantity to store as its issued amount.
           DbParamters dbPase = new DbParamters();


           dbPase.CommandText = "Proc_Club_Receipt_UpdateReceiptQuantity";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@RecordID,@Quantity";
           dbPase.Add("RecordID", RecordID, 36);
           dbPase.Add("Quantity", Quantity, SqlDbType.Decimal);

           DataTable dtTemp = DAccess.DataTable(dbPase);
            
           Dispose();

       }

       /// <summary>
       /// `CommID` is passed as a string here, unlike the `int CommID` used elsewhere in this
       /// class, while `IsOrgan` is an `Int`.
       /// </summary>
       public String Club_Receipt_GetMaxNumComm(String TypeCode, String CommID, Int32 IsOrgan)
       {
           DbParamters dbPase = new DbParamters();


           dbPase.CommandText = "Proc_Club_Receipt_GetMaxNumComm";
           dbPase.CommandType = CommandType.StoredProcedure;
           dbPase.ProcParamters = "@TypeCode,@CommID,@IsOrgan";

           dbPase.Add("TypeCode", TypeCode, 20);
           dbPase.Add("CommID", CommID, 20);
           dbPase.Add("IsOrgan", IsOrgan, SqlDbType.Int);
            
           DataTable dtReal = DAccess.DataTable(dbPase);
           Dispose();
           // Reads "TempID" from the first row as text. An empty result makes `Rows[0]` throw, and
           // DBNull yields an empty string.
           return dtReal.Rows[0]["TempID"].ToString();
       }
        #endregion

        #region 领用明细

       //插入
       public void Club_ReceiptDetail_Base_Insert(ref TbClubReceiptDetail Item)
       {
           // The detail insert runs through `Excute`, so no generated `RecordID` comes back into
           // `Item`.
           RDAClubReceiptDetail tmpRd = new RDAClubReceiptDetail();

           tmpRd.Item = Item;
           DbParamters dbPase = tmpRd.SQLParamters(DbParamtersEnum.Insert);
           DAccess.Excute(dbPase);
           Dispose();
       }
       //修改
       public void Club_ReceiptDetail_Base_Update(ref TbClubReceiptDetail Item)
       {
           RDAClubReceiptDetail tmpRd = new RDAClubReceiptDetail();

           tmpRd.Item = Item;
           DbParamters dbPase = tmpRd.SQLParamters(DbParamtersEnum.Update);
           DAccess.Excute(dbPase);
           Dispose();
       }
       //删除
       public void Club_ReceiptDetail_Base_Delete(int RecordID)
       {
           RDAClubReceiptDetail tmpRd = new RDAClubReceiptDetail();
           // The wrapper's own `Item` receives only the `int` `RecordID`; its other fields stay at
           // their defaults.
           tmpRd.Item.RecordID = RecordID;
           DbParamters dbPase = tmpRd.SQLParamters(DbParamtersEnum.Delete);
           DAccess.Excute(dbPase);
           Dispose();
       }
        #endregion
    }
}
