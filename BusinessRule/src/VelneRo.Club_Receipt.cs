/*
 * Wraps a set of stored-procedure calls for club receipts, stock, purchasing approval,
 * stocktaking, cashier sales, stock reports, purchase limits and materials. Each method either
 * builds a DbParamters by hand (procedure name, the ProcParamters name list, then one Add per
 * value) or has an RDA helper serialize a table entity for Insert, Update, Delete or Filter. It
 * then runs the command through the shared DAccess object, with DataTable when rows are wanted and
 * Excute otherwise. Many methods call this.Dispose() after the call and only then return the table
 * they already hold. Insert methods on inventory and material headers write the new IDENTITY back
 * into the caller's entity.
 */
#region using 命名空间

using System;
using System.Data;

using KernelDev.DataAccess;
using DBComTables.Club;

using DataAccess = KernelDev.DataAccess.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Club;


#endregion

namespace BusinessRule
{
    /// <summary>
    /// 业务数据访问请求类
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 单据表(删除请领单)
        /// </summary>
        /// <param name="RecordID">[DBComTables/Club/TbClubReceipt.cs]</param>
        /// <returns></returns>
        public void Club_Receipt_DeleteAskForReceipt(int RecordID)
        {
            // Builds the call object by hand: the procedure name, the command type and one typed
            // value, with no RDA helper involved.
            KernelDev.DataAccess.DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_Receipt_DeleteAskForReceipt";
            pars.CommandType = CommandType.StoredProcedure;

            // ProcParamters lists the procedure's parameter names as one comma-separated string.
            // Every hand-built call in this file keeps it in the same order as the Add calls that
            // follow, so adding or renaming a parameter means changing both places.
            pars.ProcParamters = "@RecordID";
            pars.Add("RecordID", RecordID, SqlDbType.Int);

            // The delete runs through the table-returning call, but the table is kept only in a
            // local and the method returns nothing, so any rows the procedure sends back are
            // dropped.
            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();               // 释放数据层资源
        }

        #region 品类功能转移=====================

        #region 库存管理================================

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 库存表(组织仓库库存)
        /// </summary>
        /// <param name="WareHouseID">[DBComTables/Club/TbClubStore.cs]</param>
        /// <returns></returns>
        public DataTable Club_Store_BuildData(Int64 WareHouseID, Int64 CommID)
        {
            // Asks the procedure for the stock rows of one warehouse within one community ID. Both
            // keys are Int64 and are bound as BigInt, so no narrowing happens on the way in.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_Store_BuildData";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@WareHouseID,@CommID";
            pars.Add("WareHouseID", WareHouseID, SqlDbType.BigInt);
            pars.Add("CommID", CommID, SqlDbType.BigInt);

            // The table is stored in a local before Dispose runs, and that same reference is what
            // the method returns afterwards.
            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();               // 释放数据层资源

            return dt;
        }

        /// <summary>
        /// 库存表(组织仓库库存)
        /// </summary>
        /// <param name="WareHouseID">[DBComTables/Club/TbClubStore.cs]</param>
        /// <returns></returns>
        public DataTable Club_Store_BuildDataOrgan(Int64 WareHouseID, Int64 CommID)
        {
            DbParamters pars = new DbParamters();
            // Same shape and parameters as Club_Store_BuildData. Only the procedure name differs,
            // so the two methods can only return different results because of what each procedure
            // does.
            pars.CommandText = "Proc_Club_Store_BuildDataOrgan";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@WareHouseID,@CommID";
            pars.Add("WareHouseID", WareHouseID, SqlDbType.BigInt);
            pars.Add("CommID", CommID, SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();               // 释放数据层资源

            return dt;
        }

        #endregion

        #region 采购管理================================

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 采购(OA审批通过或不通过)
        /// </summary>
        /// <param name="InfoId">[DBComTables/Club/TbClubPurchase.cs]</param>
        /// <returns></returns>
        public DataTable Club_Purchase_OaCheckPass(string InfoId, string ReceiptID, int IsCheck)
        {
            // Passes an OA approval result for a purchase receipt. InfoId and ReceiptID are
            // strings, and IsCheck is the pass or fail flag that the summary above describes.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_Purchase_OaCheckPass";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@InfoId,@ReceiptID,@IsCheck";
            // These Add calls pass a plain number (50, 50, 4) rather than a SqlDbType, so they use
            // the size-taking overload, in the same way as the other string parameters in this
            // file.
            pars.Add("InfoId", InfoId, 50);
            pars.Add("ReceiptID", ReceiptID, 50);
            pars.Add("IsCheck", IsCheck, 4);

            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();               // 释放数据层资源

            return dt;
        }

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// (OA审批撤消)
        /// </summary>
        /// <param name="ReceiptID">[DBComTables/Club/TbClubPurchase.cs]</param>
        /// <returns></returns>
        public DataTable Club_Purchase_OaCheckCancel(string ReceiptID)
        {
            // Undoes an OA approval for one receipt. It has only the ReceiptID input, bound
            // through the same size-taking overload as the approval call above.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_Purchase_OaCheckCancel";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@ReceiptID";
            pars.Add("ReceiptID", ReceiptID, 50);

            // Returns the procedure's table straight from the call. Unlike the approval method
            // above it, there is no Dispose step before returning.
            return DAccess.DataTable(pars);
        }

        #endregion

        #region 盘点===============================

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 盘点表(根本表新增)
        /// </summary>
        /// <param name="Item">[DBComTables\Club\TbClubInventory.cs]</param>
        /// <returns></returns>
        public void Club_Inventory_Base_Insert(ref TbClubInventory Item)
        {
            // 数据库访问帮助类实例
            RDAClubInventory InstItem = new RDAClubInventory();
            // The helper holds the caller's entity and then serializes it. SQLParamters with
            // DbParamtersEnum.Insert builds the whole command, so this method never names a
            // procedure or a parameter.
            InstItem.Item = Item;                // 传递业务实体参数
            // 序列化插入（修改、删除）或查询参数
            DbParamters pars = InstItem.SQLParamters(DbParamtersEnum.Insert);

            // The insert runs through the table-returning call because the new key comes back as a
            // result row, not through an output parameter.
            DataTable dt = DAccess.DataTable(pars);

            // Reads the IDENTITY column of the first result row and stores it in Item.InventoryId,
            // so the caller's entity carries the new key once the call returns. If the procedure
            // sends back no row, Rows[0] throws. If the value cannot be parsed as Int64, Convert
            // throws.
            Item.InventoryId = System.Convert.ToInt64(dt.Rows[0]["IDENTITY"].ToString());

            this.Dispose();           // 释放数据层资源
        }

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 盘点表(根本表修改)
        /// </summary>
        /// <param name="Item">[DBComTables\Club\TbClubInventory.cs]</param>
        /// <returns></returns>
        public void Club_Inventory_Base_Update(ref TbClubInventory Item)
        {
            // 数据库访问帮助类实例
            RDAClubInventory InstItem = new RDAClubInventory();
            // Same pattern as the insert with DbParamtersEnum.Update. No key is read back
            // afterwards, so the entity the caller passed in is left unchanged.
            InstItem.Item = Item;                // 传递业务实体参数
            // 序列化插入（修改、删除）或查询参数
            DbParamters pars = InstItem.SQLParamters(DbParamtersEnum.Update);

            // The table from the update is held in a local and never read.
            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();           // 释放数据层资源
        }

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 盘点表(DeleteCon_ValidDel_Shift)
        /// </summary>
        /// <param name="InventoryId">[DBComTables\Club\TbClubInventory.cs]</param>
        /// <returns></returns>
        public void Club_Inventory_Base_Delete(Int64 InventoryId)
        {
            // 数据库访问帮助类实例
            RDAClubInventory InstItem = new RDAClubInventory();
            // Only the key is placed on the helper's own Item, and no caller entity is passed in.
            // The Delete command is then serialized from whatever that Item holds, with
            // InventoryId set to this value.
            InstItem.Item.InventoryId = InventoryId;   // 传递查询参数
            // 序列化插入（修改、删除）或查询参数
            DbParamters pars = InstItem.SQLParamters(DbParamtersEnum.Delete);

            // The inventory delete uses the table-returning call. The material deletes further
            // down use Excute for the same kind of step.
            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();          // 释放数据层资源
        }

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 盘点表(根本表过滤)
        /// </summary>
        /// <param name="Item">[DBComTables\Club\TbClubInventory.cs]</param>
        /// <returns></returns>
        public DataTable Club_Inventory_Base_Filter(ref TbClubInventory Item)
        {
            // 数据库访问帮助类实例
            RDAClubInventory InstItem = new RDAClubInventory();
            // Filter serializes the caller's entity as the search criteria. Which of its fields
            // take part in the filter is decided inside the helper.
            InstItem.Item = Item;                // 传递业务实体参数
            // 序列化插入（修改、删除）或查询参数
            DbParamters pars = InstItem.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();         // 释放数据层资源

            return dt;
        }

        /// <summary>
        /// 盘点分页
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Club_Inventory_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Hands paging to GetProcCutPages over view_Club_Inventory_Filter, with all columns,
            // ordered by and keyed on InventoryId, and with the Desc and Distinct flags both
            // passed as 0.
            DataTable Dt = null;

            string ViewName = "view_Club_Inventory_Filter";
            string FieldList = "*";
            string Order = "InventoryId";
            int Desc = 0;
            string criteria = "";
            string Key = "InventoryId";
            int Distinct = 0;

            // The empty assignment above is overwritten here, so criteria ends up as a leading
            // space followed by SQLEx. For example, SQLEx " AND CommID=3" becomes "  AND
            // CommID=3".
            criteria = " ";
            criteria += SQLEx;
            // The argument order differs from this method's own signature. Counts is passed before
            // pageCount, and PageSize before PageNo, to match the helper's parameter order. Keep
            // that mapping if either signature changes.
            Dt = GetProcCutPages(out Counts, out pageCount, ViewName, FieldList, PageSize, PageNo, Order, Desc, criteria, Key, Distinct);

            return Dt;
        }

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 盘点明细表(根本表新增)
        /// </summary>
        /// <param name="Item">[DBComTables\Club\TbClubInventoryDetail.cs]</param>
        /// <returns></returns>
        public void Club_InventoryDetail_Base_Insert(ref TbClubInventoryDetail Item)
        {
            // 数据库访问帮助类实例
            RDAClubInventoryDetail InstItem = new RDAClubInventoryDetail();
            // The detail insert uses the same helper pattern, but unlike the header insert it does
            // not read an IDENTITY value back into Item.
            InstItem.Item = Item;                // 传递业务实体参数
            // 序列化插入（修改、删除）或查询参数
            DbParamters pars = InstItem.SQLParamters(DbParamtersEnum.Insert);

            DataTable dt = DAccess.DataTable(pars);

            // The table from the detail insert is not read before Dispose runs.
            this.Dispose();           // 释放数据层资源
        }

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 盘点明细表(根本表修改)
        /// </summary>
        /// <param name="Item">[DBComTables\Club\TbClubInventoryDetail.cs]</param>
        /// <returns></returns>
        public void Club_InventoryDetail_Base_Update(ref TbClubInventoryDetail Item)
        {
            // 数据库访问帮助类实例
            RDAClubInventoryDetail InstItem = new RDAClubInventoryDetail();
            // Serializes the detail entity as an Update. As with the header update, nothing from
            // the result reaches the caller.
            InstItem.Item = Item;                // 传递业务实体参数
            // 序列化插入（修改、删除）或查询参数
            DbParamters pars = InstItem.SQLParamters(DbParamtersEnum.Update);

            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();           // 释放数据层资源
        }

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 盘点明细表(根本表删除)
        /// </summary>
        /// <param name="InfoId">[DBComTables\Club\TbClubInventoryDetail.cs]</param>
        /// <returns></returns>
        public void Club_InventoryDetail_Base_Delete(Int64 InfoId)
        {
            // 数据库访问帮助类实例
            RDAClubInventoryDetail InstItem = new RDAClubInventoryDetail();
            // The detail key is InfoId, while the header key is InventoryId. Only that key is set
            // on the helper's Item before the Delete command is serialized.
            InstItem.Item.InfoId = InfoId;   // 传递查询参数
            // 序列化插入（修改、删除）或查询参数
            DbParamters pars = InstItem.SQLParamters(DbParamtersEnum.Delete);

            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();          // 释放数据层资源
        }

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 盘点明细表(根本表过滤)
        /// </summary>
        /// <param name="Item">[DBComTables\Club\TbClubInventoryDetail.cs]</param>
        /// <returns></returns>
        public DataTable Club_InventoryDetail_Base_Filter(ref TbClubInventoryDetail Item)
        {
            // 数据库访问帮助类实例
            RDAClubInventoryDetail InstItem = new RDAClubInventoryDetail();
            // Filters detail rows with the caller's detail entity as the criteria. The returned
            // table is what the caller gets back.
            InstItem.Item = Item;                // 传递业务实体参数
            // 序列化插入（修改、删除）或查询参数
            DbParamters pars = InstItem.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();         // 释放数据层资源

            return dt;
        }

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 盘点明细表(组织仓库盘点明细过滤)
        /// </summary>
        /// <param name="Item">[DBComTables\Club\TbClubInventoryDetail.cs]</param>
        /// <returns></returns>
        public DataTable Club_InventoryDetailOrgan_Base_Filter(ref TbClubInventoryDetail Item)
        {
            // 数据库访问帮助类实例
            RDAClubInventoryDetail InstItem = new RDAClubInventoryDetail();
            InstItem.Item = Item;                // 传递业务实体参数
            // 序列化插入（修改、删除）或查询参数
            DbParamters pars = InstItem.SQLParamters(DbParamtersEnum.FilterInventoryOrgan);

            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();         // 释放数据层资源

            return dt;
        }

        /// <summary>
        /// 生成盘点临时码
        /// </summary>
        /// <param name="TypeCode"></param>
        /// <param name="CommID"></param>
        /// <param name="IsOrgan"></param>
        /// <returns></returns>
        public string Club_Inventory_GetMaxNumComm(string TypeCode, int CommID, int IsOrgan)
        {
            // Asks the procedure for a stocktaking temporary number, given a type code, a
            // community ID and an IsOrgan flag.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_Inventory_GetMaxNumComm";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@TypeCode,@CommID,@IsOrgan";
            // TypeCode is the one string here and uses the size-taking overload with 20. The two
            // ints are bound as SqlDbType.Int.
            pars.Add("TypeCode", TypeCode, 20);
            pars.Add("CommID", CommID, SqlDbType.Int);
            pars.Add("IsOrgan", IsOrgan, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();          // 释放数据层资源

            // The result is read from the local table after Dispose, as the TempID column of the
            // first row turned into a string. An empty result makes Rows[0] throw.
            return dt.Rows[0]["TempID"].ToString();
        }

        /// <summary>
        /// 生成盘点临时表(组织仓库盘点明细)
        /// </summary>
        /// <param name="WareHouseID"></param>
        /// <param name="CommID"></param>
        /// <param name="InventoryType"></param>
        /// <param name="MerchID"></param>
        /// <returns></returns>
        public DataTable Club_Store_InventoryBuildDataOrgan(Int64 WareHouseID, Int64 CommID, int InventoryType, Int64 MerchID)
        {
            // Builds the temporary stocktaking detail rows for an organisation warehouse. It takes
            // a warehouse, a community, an inventory type and one merchandise ID.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_Store_InventoryBuildDataOrgan";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@WareHouseID,@CommID,@InventoryType,@MerchID";
            pars.Add("WareHouseID", WareHouseID, SqlDbType.BigInt);
            pars.Add("CommID", CommID, SqlDbType.BigInt);
            // InventoryType is an int parameter but is bound as BigInt, so the value is widened,
            // never truncated, on its way to the procedure.
            pars.Add("InventoryType", InventoryType, SqlDbType.BigInt);
            pars.Add("MerchID", MerchID, SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();                 // 释放数据层资源

            return dt;
        }

        /// <summary>
        /// 生成盘点临时表(盘点明细)
        /// </summary>
        /// <param name="WareHouseID"></param>
        /// <param name="CommID"></param>
        /// <param name="InventoryType"></param>
        /// <param name="MerchID"></param>
        /// <returns></returns>
        public DataTable Club_Store_InventoryBuildData(Int64 WareHouseID, Int64 CommID, int InventoryType, Int64 MerchID)
        {
            // Same four inputs and the same BigInt bindings as the organisation variant above.
            // Only the procedure name differs.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_Store_InventoryBuildData";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@WareHouseID,@CommID,@InventoryType,@MerchID";
            pars.Add("WareHouseID", WareHouseID, SqlDbType.BigInt);
            pars.Add("CommID", CommID, SqlDbType.BigInt);
            pars.Add("InventoryType", InventoryType, SqlDbType.BigInt);
            pars.Add("MerchID", MerchID, SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();                 // 释放数据层资源

            return dt;
        }


        /// <summary>
        /// 盘点上传
        /// </summary>
        /// <param name="InventoryID"></param>
        /// <returns></returns>
        public void Club_Inventory_InsertInventory(Int64 InventoryID)
        {
            // Uploads one stocktaking record by its InventoryID, bound as BigInt to match the
            // Int64 argument.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_Inventory_InsertInventory";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@InventoryID";
            pars.Add("InventoryID", InventoryID, SqlDbType.BigInt);

            // The call goes through the table-returning path, but the method is void and the local
            // table is never used.
            DataTable dt = DAccess.DataTable(pars);
            
            this.Dispose();          // 释放数据层资源
        }

        #endregion

        #region 收银管理================================

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 单据表(DishOut)
        /// </summary>
        /// <param name="ConsumeSCode">[DBComTables/Club/TbClubReceipt.cs]</param>
        /// <returns></returns>
        public void Club_Receipt_SaleOut(string ConsumeSCode, string UserCode, int CommID)
        {
            // Posts a cashier sale-out for one consumption code, also passing the operator's
            // UserCode and the community ID.
            KernelDev.DataAccess.DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_Receipt_SaleOut";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@ConsumeSCode,@UserCode,@CommID";
            // ConsumeSCode arrives as a string but is bound as UniqueIdentifier, so callers need
            // to pass GUID text.
            pars.Add("ConsumeSCode", ConsumeSCode, SqlDbType.UniqueIdentifier);
            pars.Add("UserCode", UserCode, 20);
            pars.Add("CommID", CommID, SqlDbType.Int);

            // Excute is used here because the sale-out expects no rows back, unlike the
            // table-returning calls elsewhere.
            DAccess.Excute(pars);      // 执行存储过程

            this.Dispose();               // 释放数据层资源
        }

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 单据表(退菜)
        /// </summary>
        /// <param name="FeesID">[DBComTables/Club/TbClubReceipt.cs]</param>
        /// <returns></returns>
        public void Club_Receipt_SaleExitOut(Int64 FeesID, string UserCode, int CommID)
        {
            // Reverses one fee line identified by FeesID, bound as BigInt, with the same UserCode
            // and CommID inputs as the sale-out above.
            KernelDev.DataAccess.DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_Receipt_SaleExitOut";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@FeesID,@UserCode,@CommID";
            pars.Add("FeesID", FeesID, SqlDbType.BigInt);
            pars.Add("UserCode", UserCode, 20);
            pars.Add("CommID", CommID, SqlDbType.Int);

            DAccess.Excute(pars);      // 执行存储过程

            this.Dispose();               // 释放数据层资源
        }

        #endregion

        #region 领用申请================================

        #endregion

        #endregion

        // =======================================

        #region 铺货明细表

        /// <summary>
        /// 铺货明细表  
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="WareHouseID"></param>
        /// <param name="MerchName"></param>
        /// <param name="IsInOut"></param>
        /// <returns></returns>
        public DataTable Club_Receipt_StoreStatics(string CommID,
            string StartDate, string EndDate, string WareHouseID, string MerchName,int IsInOut)
        {
            // Stock distribution report for one community ID over a date range, optionally
            // narrowed by warehouse and merchandise name. Every filter goes in as text.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_ReceiptStoreStatics";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@CommID,@StartDate,@EndDate,@WareHouseID,@MerchName,@IsInOut";
            // CommID, the dates and WareHouseID are all strings here, sized 10, 20 and 100. The
            // procedure must therefore parse them, and a caller's date format has to fit the 20
            // size.
            pars.Add("CommID", CommID, 10);
            pars.Add("StartDate", StartDate, 20);
            pars.Add("EndDate", EndDate, 20);
            pars.Add("WareHouseID", WareHouseID, 100);
            pars.Add("MerchName", MerchName, 100);
            // IsInOut is an int but goes through the size-taking overload with 10, in the same way
            // as the strings around it.
            pars.Add("IsInOut", IsInOut, 10);

            return DAccess.DataTable(pars);
        }

        /// <summary>
        /// 进销存表
        /// </summary>
        /// <param name="OrganCorp"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="WareHouseID"></param>
        /// <param name="MerchName"></param>
        /// <param name="IsInOut"></param>
        /// <returns></returns>
        public DataTable Club_Receipt_StoreStaticsOrgan(string OrganCorp,
            string StartDate, string EndDate, string WareHouseID, string MerchName, int IsInOut)
        {
            // Organisation-level stock report. It takes an OrganCorp code instead of a community
            // ID, and the other filters are the same as the single-community report.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_ReceiptStoreStaticsOrgan";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@OrganCorp,@StartDate,@EndDate,@WareHouseID,@MerchName,@IsInOut";
            pars.Add("OrganCorp", OrganCorp, 20);
            pars.Add("StartDate", StartDate, 20);
            pars.Add("EndDate", EndDate, 20);
            pars.Add("WareHouseID", WareHouseID, 100);
            pars.Add("MerchName", MerchName, 100);
            // IsInOut is sized 20 here, while the single-community version uses 10. The value is
            // an int either way.
            pars.Add("IsInOut", IsInOut, 20);

            return DAccess.DataTable(pars);
        }

        /// <summary>
        /// 进销存表(多门店合计)
        /// </summary>
        /// <param name="CommIDs"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="MerchName"></param>
        /// <param name="IsInOut"></param>
        /// <returns></returns>
        public DataTable Club_Receipt_StoreStatics(string CommIDs, string StartDate, string EndDate, string MerchName, int IsInOut)
        {
            // Overload of Club_Receipt_StoreStatics with five arguments and no warehouse. The
            // compiler chooses between the two by argument count, and this one sends the call to
            // the CommIDs procedure.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_ReceiptStoreStaticsCommIDs";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@CommIDs,@StartDate,@EndDate,@MerchName,@IsInOut";
            // CommIDs carries several community IDs in one string with a size of 3999. The
            // procedure is left to split the list.
            pars.Add("CommIDs", CommIDs, 3999);
            pars.Add("StartDate", StartDate, 20);
            pars.Add("EndDate", EndDate, 20);
            pars.Add("MerchName", MerchName, 100);
            pars.Add("IsInOut", IsInOut, 10);

            return DAccess.DataTable(pars);
        }

        /// <summary>
        /// 进销存表(多门店合计)
        /// </summary>
        /// <param name="CommIDs"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="MerchName"></param>
        /// <param name="IsInOut"></param>
        /// <returns></returns>
        public DataTable Club_Receipt_StoreStaticsOrganCommIDs(string CommIDs, string StartDate, string EndDate, string MerchName, int IsInOut)
        {
            // Organisation-level counterpart of the multi-community report, with the same five
            // inputs and sizes but another procedure.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_ReceiptStoreStaticsOrganCommIDs";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@CommIDs,@StartDate,@EndDate,@MerchName,@IsInOut";
            pars.Add("CommIDs", CommIDs, 3999);
            pars.Add("StartDate", StartDate, 20);
            pars.Add("EndDate", EndDate, 20);
            pars.Add("MerchName", MerchName, 100);
            pars.Add("IsInOut", IsInOut, 10);

            return DAccess.DataTable(pars);
        }

        #endregion

        #region 采购设置限额限量===============================
        
        /// <summary>
        /// 过滤品类
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <returns></returns>
        public DataTable Club_BuyPlanLimitMoney_Filter(string OrganCode, string CommName)
        {
            // Looks up purchase-limit rows for an organisation code, narrowed by a community name.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_BuyPlanLimitMoney_Filter";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@OrganCode,@CommName";
            // OrganCode is sized 20 and CommName 100. Both go through the size-taking overload.
            pars.Add("OrganCode", OrganCode, 20);

            pars.Add("CommName", CommName, 100);

            return DAccess.DataTable(pars);
        }

        /// <summary>
        /// 插入或修改
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <param name="CommID"></param>
        /// <param name="LimitMoney"></param>
        /// <param name="StoreCount"></param>
        public void Club_BuyPlanLimitMoney_InsUpdate(string OrganCode, int CommID, decimal LimitMoney, int StoreCount)
        {
            // Writes one community's money and stock-count limit. The procedure name says
            // insert-or-update, so the same call serves both cases and the caller does not check
            // first.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_BuyPlanLimitMoney_InsUpdate";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@OrganCode,@CommID,@LimitMoney,@StoreCount";
            pars.Add("OrganCode", OrganCode, 20);
            // CommID is an int passed through the size-taking overload with 20, not as
            // SqlDbType.Int as in most other methods here.
            pars.Add("CommID", CommID, 20);

            pars.Add("LimitMoney", LimitMoney, SqlDbType.Decimal);
            pars.Add("StoreCount", StoreCount, SqlDbType.Int);

            DAccess.Excute(pars);

            this.Dispose();            // 释放数据层资源
        }

        /// <summary>
        /// 插入或修改
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <param name="LimitMoney"></param>
        /// <param name="StoreCount"></param>
        public void Club_BuyPlanLimitMoney_InsUpdateOrgan(string OrganCode,  decimal LimitMoney, int StoreCount,
            int DecimalPoint, int PurchaseUpPrice, int PurchaseDownPrice, int PurchaseCheckUpPrice, int PurchaseCheckDownPrice, int LimitDateNum, int PurchaseCheckInUpPrice, int PurchaseCheckInDownPrice,
            int PurchaseCount)
        {
            // Writes organisation-wide purchase settings in one call: the money limit, stock
            // count, decimal places, price and check bounds, a day limit and a purchase count.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_BuyPlanLimitMoney_InsUpdateOrgan";
            pars.CommandType = CommandType.StoredProcedure;

            // There are twelve names here and twelve Add calls below, in the same order. Any new
            // setting needs an entry in both places and a matching procedure parameter.
            pars.ProcParamters = "@OrganCode,@LimitMoney,@StoreCount,@DecimalPoint,@PurchaseUpPrice,@PurchaseDownPrice,@PurchaseCheckUpPrice,@PurchaseCheckDownPrice,@LimitDateNum,@PurchaseCheckInUpPrice,@PurchaseCheckInDownPrice,@PurchaseCount";
            pars.Add("OrganCode", OrganCode, 20);

                        // LimitMoney is the one decimal and is bound as SqlDbType.Decimal. Every
                        // other setting after it is an int bound as SqlDbType.Int.
                        pars.Add("LimitMoney", LimitMoney,SqlDbType.Decimal);
                        pars.Add("StoreCount", StoreCount,SqlDbType.Int);
            pars.Add("DecimalPoint", DecimalPoint, SqlDbType.Int);
            pars.Add("PurchaseUpPrice", PurchaseUpPrice, SqlDbType.Int);
            pars.Add("PurchaseDownPrice", PurchaseDownPrice, SqlDbType.Int);
            pars.Add("PurchaseCheckUpPrice", PurchaseCheckUpPrice, SqlDbType.Int);
            pars.Add("PurchaseCheckDownPrice", PurchaseCheckDownPrice, SqlDbType.Int);
            pars.Add("LimitDateNum", LimitDateNum, SqlDbType.Int);
            pars.Add("PurchaseCheckInUpPrice", PurchaseCheckInUpPrice, SqlDbType.Int);
            pars.Add("PurchaseCheckInDownPrice", PurchaseCheckInDownPrice, SqlDbType.Int);
            pars.Add("PurchaseCount", PurchaseCount, SqlDbType.Int);

            DAccess.Excute(pars);

            this.Dispose();            // 释放数据层资源
        }


        #endregion

        #region 采购设置限定份数===============================

        /// <summary>
        /// 过滤品类
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <returns></returns>
        public DataTable Club_BuyPlanLimitMoney_FilterCorp(string OrganCode)
        {
            // Returns purchase-limit rows for a whole organisation code, with no community filter,
            // unlike Club_BuyPlanLimitMoney_Filter.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_BuyPlanLimitMoney_FilterCorp";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@OrganCode";
            pars.Add("OrganCode", OrganCode, 20);

            return DAccess.DataTable(pars);
        }

        /// <summary>
        /// 根据品类名称过滤
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <returns></returns>
        public DataTable Club_BuyPlanPurchaseCount_FilterCorp(string OrganCode, int CommID)
        {
            // Same organisation filter as above, narrowed to one CommID, which is again passed
            // through the size-taking overload with 20.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_BuyPlanPurchaseCount_FilterCorp";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@OrganCode,@CommID";
            pars.Add("OrganCode", OrganCode, 20);
            pars.Add("CommID", CommID, 20);

            return DAccess.DataTable(pars);
        }

        #endregion

        #region 物料管理===============================      

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 物料表(根本表新增)
        /// </summary>
        /// <param name="Item">[DBComTables\Club\TbClubMaterial.cs]</param>
        /// <returns></returns>
        public void Club_Material_Base_Insert(ref TbClubMaterial Item)
        {
            // 数据库访问帮助类实例
            RDAClubMaterial InstItem = new RDAClubMaterial();
            // Material insert through the RDA helper. The entity is serialized with
            // DbParamtersEnum.Insert, just like the inventory header.
            InstItem.Item = Item;                // 传递业务实体参数
            // 序列化插入（修改、删除）或查询参数
            DbParamters pars = InstItem.SQLParamters(DbParamtersEnum.Insert);

            DataTable dt = DAccess.DataTable(pars);

            // The new key comes back in the IDENTITY column of the first row and is stored in
            // Item.MerchID. A missing row or an unparsable value throws before Dispose is reached.
            Item.MerchID = System.Convert.ToInt64(dt.Rows[0]["IDENTITY"].ToString());

            this.Dispose();           // 释放数据层资源
        }

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 物料表(根本表修改)
        /// </summary>
        /// <param name="Item">[DBComTables\Club\TbClubMaterial.cs]</param>
        /// <returns></returns>
        public void Club_Material_Base_Update(ref TbClubMaterial Item)
        {
            // 数据库访问帮助类实例
            RDAClubMaterial InstItem = new RDAClubMaterial();
            InstItem.Item = Item;                // 传递业务实体参数
            // 序列化插入（修改、删除）或查询参数
            DbParamters pars = InstItem.SQLParamters(DbParamtersEnum.Update);

            // The material update uses Excute, not the table-returning call, because nothing is
            // read back.
            DAccess.Excute(pars);      // 执行存储过程

            this.Dispose();           // 释放数据层资源
        }

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 物料表(DeleteCon_ValidDel_Shift)
        /// </summary>
        /// <param name="MerchID">[DBComTables\Club\TbClubMaterial.cs]</param>
        /// <returns></returns>
        public void Club_Material_Base_Delete(Int64 MerchID)
        {
            // 数据库访问帮助类实例
            RDAClubMaterial InstItem = new RDAClubMaterial();
            // Only MerchID is set on the helper's Item before the Delete command is serialized, in
            // the same way as the inventory delete.
            InstItem.Item.MerchID = MerchID;   // 传递查询参数
            // 序列化插入（修改、删除）或查询参数
            DbParamters pars = InstItem.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(pars);      // 执行存储过程

            this.Dispose();          // 释放数据层资源
        }

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 物料表(根本表过滤)
        /// </summary>
        /// <param name="Item">[DBComTables\Club\TbClubMaterial.cs]</param>
        /// <returns></returns>
        public DataTable Club_Material_Base_Filter(ref TbClubMaterial Item)
        {
            // 数据库访问帮助类实例
            RDAClubMaterial InstItem = new RDAClubMaterial();
            InstItem.Item = Item;                // 传递业务实体参数
            // 序列化插入（修改、删除）或查询参数
            DbParamters pars = InstItem.SQLParamters(DbParamtersEnum.Filter);

            // The filter results come back in a table that is returned after Dispose. The caller's
            // entity supplies the criteria.
            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();         // 释放数据层资源

            return dt;
        }


        /// <summary>
        /// 检查重复
        /// </summary>
        /// <param name="MerchCode"></param>
        /// <returns></returns>
        public DataTable Club_Material_Base_Check(string OrganCode, string MerchCode, Int64 MerchID)
        {
            // Duplicate check for a material code within an organisation. MerchID is sent as well,
            // so the procedure can tell the record being edited apart from another one with the
            // same code.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_MerchCode_CheckRepeat";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@OrganCode,@MerchCode,@MerchID";
            pars.Add("OrganCode", OrganCode, 20);
            pars.Add("MerchCode", MerchCode, 100);
            pars.Add("MerchID", MerchID, SqlDbType.BigInt);

            return DAccess.DataTable(pars);
        }

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 物料明细表(根本表新增)
        /// </summary>
        /// <param name="Item">[DBComTables\Club\TbClubMaterialDetail.cs]</param>
        /// <returns></returns>
        public void Club_MaterialDetail_Base_Insert(ref TbClubMaterialDetail Item)
        {
            // 数据库访问帮助类实例
            RDAClubMaterialDetail InstItem = new RDAClubMaterialDetail();
            // The material detail insert uses Excute and, unlike the material header insert, reads
            // no generated key back into Item.
            InstItem.Item = Item;                // 传递业务实体参数
            // 序列化插入（修改、删除）或查询参数
            DbParamters pars = InstItem.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(pars);      // 执行存储过程

            this.Dispose();           // 释放数据层资源
        }

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 物料明细表(根本表修改)
        /// </summary>
        /// <param name="Item">[DBComTables\Club\TbClubMaterialDetail.cs]</param>
        /// <returns></returns>
        public void Club_MaterialDetail_Base_Update(ref TbClubMaterialDetail Item)
        {
            // 数据库访问帮助类实例
            RDAClubMaterialDetail InstItem = new RDAClubMaterialDetail();
            // Updates a detail row serialized from the caller's entity, with no result read.
            InstItem.Item = Item;                // 传递业务实体参数
            // 序列化插入（修改、删除）或查询参数
            DbParamters pars = InstItem.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(pars);      // 执行存储过程

            this.Dispose();           // 释放数据层资源
        }

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 物料明细表(根本表删除)
        /// </summary>
        /// <param name="InfoId">[DBComTables\Club\TbClubMaterialDetail.cs]</param>
        /// <returns></returns>
        public void Club_MaterialDetail_Base_Delete(Int64 InfoId)
        {
            // 数据库访问帮助类实例
            RDAClubMaterialDetail InstItem = new RDAClubMaterialDetail();
            // The detail key is InfoId. Only it is set before the Delete command is serialized.
            InstItem.Item.InfoId = InfoId;   // 传递查询参数
            // 序列化插入（修改、删除）或查询参数
            DbParamters pars = InstItem.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(pars);      // 执行存储过程

            this.Dispose();          // 释放数据层资源
        }

        /// <summary>  —— 代码已生成（勿修改） —— 
        /// 物料明细表(根本表过滤)
        /// </summary>
        /// <param name="Item">[DBComTables\Club\TbClubMaterialDetail.cs]</param>
        /// <returns></returns>
        public DataTable Club_MaterialDetail_Base_Filter(ref TbClubMaterialDetail Item)
        {
            // 数据库访问帮助类实例
            RDAClubMaterialDetail InstItem = new RDAClubMaterialDetail();
            // The detail filter returns the table built from the caller's entity as the criteria.
            InstItem.Item = Item;                // 传递业务实体参数
            // 序列化插入（修改、删除）或查询参数
            DbParamters pars = InstItem.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();         // 释放数据层资源

            return dt;
        }

        /// <summary>
        /// 生成物料码
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <param name="MerchTypeCode"></param>
        /// <returns></returns>
        public DataTable Club_Material_BuildMerchCode(string OrganCode, string MerchTypeCode)
        {
            // Asks the procedure for a new material code, given an organisation and a material
            // type code, and returns its table as it is, so the caller reads the code from it.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_GetMerchCode";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@OrganCode,@MerchTypeCode";
            pars.Add("OrganCode", OrganCode,20);
            pars.Add("MerchTypeCode", MerchTypeCode, 100);

            return DAccess.DataTable(pars);
        }

        /// <summary>
        /// 物料分页
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Club_Material_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_Club_Material_Filter through GetProcCutPagesPage. Rows are ordered by
            // CommID, MerchTypeCode and MerchCode and keyed on MerchID.
            DataTable Dt = null;

            string ViewName = "view_Club_Material_Filter";
            string FieldList = "*";
            string Order = "CommID,MerchTypeCode,MerchCode";
            int Desc = 0;
            string criteria = "";
            string Key = "MerchID";
            int Distinct = 0;

            // The single-space assignment is replaced on the next line, so only the full query
            // below reaches the helper.
            criteria = " ";
            // Unlike the inventory paging, criteria here is a complete SELECT over the view with
            // "WHERE 1=1". SQLEx must therefore start with a connector such as " AND ...".
            criteria = "SELECT * FROM view_Club_Material_Filter WHERE 1=1 " + SQLEx;
            // This helper takes the same argument order as GetProcCutPages, with Counts before
            // pageCount and PageSize before PageNo.
            Dt = GetProcCutPagesPage(out Counts, out pageCount, ViewName, FieldList, PageSize, PageNo, Order, Desc, criteria, Key, Distinct);

            return Dt;
        }

        /// <summary>
        /// 物料明细分页
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Club_MaterialDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages the material detail view. It is ordered by CommID, MerchTypeCode and MerchID
            // and keyed on InfoId instead of MerchID.
            DataTable Dt = null;

            string ViewName = "view_Club_MaterialDetail_Filter";
            string FieldList = "*";
            string Order = "CommID,MerchTypeCode,MerchID";
            int Desc = 0;
            string criteria = "";
            string Key = "InfoId";
            int Distinct = 0;

            criteria = " ";
            // Builds the complete SELECT with "WHERE 1=1" followed by SQLEx, as the material
            // paging does. The earlier single-space value is discarded.
            criteria = "SELECT * FROM view_Club_MaterialDetail_Filter WHERE 1=1 " + SQLEx;

            Dt = GetProcCutPagesPage(out Counts, out pageCount, ViewName, FieldList, PageSize, PageNo, Order, Desc, criteria, Key, Distinct);

            return Dt;
        }

        #endregion      

        #region 分店库存

        /// <summary>
        /// 分店盘点查询物料是否存在
        /// </summary>
        /// <param name="WareHouseID"></param>
        /// <param name="MerchID"></param>
        /// <returns></returns>
        public string Club_Store_CheckIsExistProduct(Int64 WareHouseID, Int64 MerchID)
        {
            // Checks whether one merchandise item exists in one warehouse during a branch
            // stocktake. The answer comes back as text, not as a bool.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_Store_CheckIsExistsProduct";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@WareHouseID,@MerchID";
            pars.Add("WareHouseID", WareHouseID, SqlDbType.BigInt);
            pars.Add("MerchID", MerchID, SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();          // 释放数据层资源

            // Returns the TempID column of the first row as a string. The caller interprets that
            // text, and an empty result makes Rows[0] throw.
            return dt.Rows[0]["TempID"].ToString();
        }

        /// <summary>
        /// 生成盘点临时码(检查是否可以生成盘点临时码)
        /// </summary>
        /// <param name="CommID"></param>
        /// <returns></returns>
        public string Club_Store_CheckCanChinventory(int CommID)
        {
            // Asks whether a stocktaking temporary number may be created for one community. The
            // answer comes back as text in the TempID column.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_Inventory_CheckCanChinventory";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@CommID";
            // CommID is an int but is bound as BigInt here, while Club_Inventory_GetMaxNumComm
            // binds the same kind of value as Int.
            pars.Add("CommID", CommID, SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();          // 释放数据层资源

            return dt.Rows[0]["TempID"].ToString();
        }

        /// <summary>
        /// 生成盘点临时码(检查是否可以生成盘点临时码)
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <returns></returns>
        public string Club_Store_CheckCanChinventoryOrgan(string OrganCode)
        {
            // Organisation-level version of the check above. It is keyed by an OrganCode sized 20,
            // and its result is read from the TempID column in the same way.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_Inventory_CheckCanChinventoryOrgan";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@OrganCode";
            pars.Add("OrganCode", OrganCode, 20);

            DataTable dt = DAccess.DataTable(pars);

            this.Dispose();          // 释放数据层资源

            return dt.Rows[0]["TempID"].ToString();
        }

        #endregion

        /// <summary>
        /// 进销存表明细
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="WareHouseID"></param>
        /// <param name="MerchName"></param>
        /// <param name="MerchTypeCode"></param>
        /// <param name="OprType"></param>
        /// <param name="DepCode"></param>
        /// <returns></returns>
        public DataTable Club_Receipt_StoreStatics3(string CommID,
            string StartDate, string EndDate, string WareHouseID, string MerchName, 
            string MerchTypeCode, string OprType, string DepCode)
        {
            // Detailed stock movement report for a community over a date range, with optional text
            // filters for warehouse, material name, material type, operation type and department.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_ReceiptStoreStatics3";
            pars.CommandType = CommandType.StoredProcedure;

            // There are eight names in the same order as the eight Add calls. The five trailing
            // filters are all strings sized 100.
            pars.ProcParamters = "@CommID,@StartDate,@EndDate,@WareHouseID,@MerchName,@MerchTypeCode,@OprType,@DepCode";
            pars.Add("CommID", CommID, 10);
            pars.Add("StartDate", StartDate, 20);
            pars.Add("EndDate", EndDate, 20);
            pars.Add("WareHouseID", WareHouseID, 100);
            pars.Add("MerchName", MerchName, 100);
            pars.Add("MerchTypeCode", MerchTypeCode, 100);
            pars.Add("OprType", OprType, 100);
            pars.Add("DepCode", DepCode, 100);

            return DAccess.DataTable(pars);
        }

        /// <summary>
        /// 进销存表
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="WareHouseID"></param>
        /// <returns></returns>
        public DataTable Club_Receipt_StoreStatics5(string CommID,
            string StartDate, string EndDate, string WareHouseID)
        {
            // Summary stock report with only the community, date range and warehouse inputs. It
            // returns the procedure's table directly, with no Dispose step.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_Club_ReceiptStoreStatics5";
            pars.CommandType = CommandType.StoredProcedure;

            pars.ProcParamters = "@CommID,@StartDate,@EndDate,@WareHouseID";
            // The four inputs use the same sizes as the other report methods here: 10 for CommID,
            // 20 for each date and 100 for WareHouseID.
            pars.Add("CommID", CommID, 10);
            pars.Add("StartDate", StartDate, 20);
            pars.Add("EndDate", EndDate, 20);
            pars.Add("WareHouseID", WareHouseID, 100);

            return DAccess.DataTable(pars);
        }
    }
}
