/*
 * Gives the partial class VelneRo data access for suppliers, item categories, merchandise, venue
 * use and usage periods, and receipts. Supplier, merchandise and receipt records go through RDA
 * helper objects. The record is placed on rda.Item, SQLParamters builds the DbParamters for an
 * insert, update, delete or filter, and DAccess runs it. Merchandise and receipt inserts then read
 * the new key back into the caller's object. Other lookups build DbParamters by hand for named
 * stored procedures. Paging methods either pass a view and a filter fragment to GetProcCutPages,
 * or pass a complete SELECT wrapped around the filter to GetProcCutPagesPage.
 */
using System;
using System.Linq;
using System.Data;
using RuleDataAchieve;
using KernelDev.DataAccess;
using RuleDataAchieve.Club;
using DBComTables.Club;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 用户通用
        /// <summary>
        /// 供应商 添加
        /// </summary>
        /// <param name="Item">供应商对象</param>
        public void Club_Supplier_Base_Insert(ref TbClubSupplier Item)
        {
            RDAClubSupplier rda = new RDAClubSupplier();
            // The caller's supplier object becomes the helper's Item, and SQLParamters then maps
            // its fields into insert parameters.
            rda.Item = Item;
            DbParamters dp = rda.SQLParamters(DbParamtersEnum.Insert);
            // Excute is used and nothing is read back, so unlike the merchandise and receipt
            // inserts no new ID is written into Item.
            DAccess.Excute(dp);
            Dispose();
        }
        /// <summary>
        /// 供应商 修改
        /// </summary>
        /// <param name="Item">供应商对象</param>
        public void Club_Supplier_Base_Update(ref TbClubSupplier Item)
        {
            RDAClubSupplier rda = new RDAClubSupplier();
            rda.Item = Item;
            // Same path as the insert, with DbParamtersEnum.Update selecting the update parameters
            // from the same Item.
            DbParamters dp = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dp);
            Dispose();
        }
        /// <summary>
        /// 供应商 删除
        /// </summary>
        /// <param name="SupplierID">供应商ID</param>
        public void Club_Supplier_Base_Delete(Int64 SupplierID)
        {
            RDAClubSupplier rda = new RDAClubSupplier();
            // Only the key is set, on the helper's own Item, so a delete needs no full supplier
            // object from the caller.
            rda.Item.SupplierID = SupplierID;
            DbParamters dp = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dp);
            Dispose();
        }
        /// <summary>
        /// 供应商 查询
        /// </summary>
        /// <param name="Item">供应商对象</param>
        /// <returns>返回表</returns>
        public DataTable Club_Supplier_Base_Filter(ref TbClubSupplier Item)
        {
            RDAClubSupplier rda = new RDAClubSupplier();
            rda.Item = Item;
            // The filter parameters are whatever SQLParamters derives from the fields of Item for
            // DbParamtersEnum.Filter.
            DbParamters dp = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 供应商管理 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">行数</param>
        /// <param name="SQLEx">增加条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页行数</param>
        /// <returns>返回表</returns>
        public DataTable Club_Supplier_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strViewName = "view_Club_Supplier_Filter";
            string strSelector = "*";
            string strPageBy = "SupplierID";
            int CommID = 0;
            string strWhere = "";
            string strOrderby = "SupplierID";
            int option = 0; //0,linsql

            strWhere = " ";
            // The text sent is a full SELECT on the same view, and WHERE 1=1 lets SQLEx start with
            // AND: " AND CommID=2" gives "SELECT * FROM view_Club_Supplier_Filter WHERE 1=1  AND
            // CommID=2".
            strWhere = "SELECT * FROM view_Club_Supplier_Filter WHERE 1=1 " + SQLEx;
            // GetProcCutPagesPage still receives the view name and the SupplierID paging and
            // ordering columns alongside the full statement.
            dt = GetProcCutPagesPage(out Counts, out pageCount, strViewName, strSelector,
                PageSize, PageNo, strPageBy, CommID, strWhere, strOrderby, option);
            return dt;
        }
        /// <summary>
        /// 用品类别管理 查询
        /// </summary>
        /// <param name="DictionaryCode">用品类别编码</param>
        /// <returns>返回表</returns>
        public DataTable Club_Purpose_Filter(string  DictionaryCode)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_Purpose_Filter";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@DictionaryCode";
            // The category code is text of size 20, and the procedure's table is returned straight
            // from DAccess.
            dp.Add("DictionaryCode", DictionaryCode, 20);
            return DAccess.DataTable(dp);
        }
        /// <summary>
        /// 用品类型管理 新增修改
        /// </summary>
        /// <param name="DictionaryCode">用品类别编码</param>
        public DataTable Club_Purpose_InsUpdate(string Type, string DictionaryCode, string DictionaryName, string DictionaryOrderId, string DictionaryMemo, string DictionarySign, string OrganCode, int CommID)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_Purpose_InsUpdate";
            dp.CommandType = CommandType.StoredProcedure;
            // Eight parameters in signature order; Type goes first and reaches the procedure as
            // plain text.
            dp.ProcParamters = "@Type,@DictionaryCode,@DictionaryName,@DictionaryOrderId,@DictionaryMemo,@DictionarySign,@OrganCode,@CommID";
            dp.Add("Type", Type, 20);
            dp.Add("DictionaryCode", DictionaryCode, 20);
            // Every text field, including DictionaryOrderId, is sent with size 20.
            dp.Add("DictionaryName", DictionaryName, 20);
            dp.Add("DictionaryOrderId", DictionaryOrderId, 20);
            dp.Add("DictionaryMemo", DictionaryMemo, 20);
            dp.Add("DictionarySign", DictionarySign, 20);
            dp.Add("OrganCode", OrganCode, 20);
            dp.Add("CommID", CommID, 20);
            // The procedure's result table is returned to the caller as is.
            return DAccess.DataTable(dp);
        }

        #endregion


        #region  商品服务

        /// <summary>
        /// 商品服务 添加
        /// </summary>
        /// <param name="Item">商品对象</param>
        public void Club_Merchandise_Base_Insert(ref TbClubMerchandise Item)
        {
            RDAClubMerchandise rda = new RDAClubMerchandise();

            // The merchandise object is handed to the helper, which builds insert parameters from
            // it.
            rda.Item = Item;
            DbParamters dp = rda.SQLParamters(DbParamtersEnum.Insert);
            // DAccess.DataTable is used instead of Excute because the insert's result row carries
            // the new key.
            DataTable dt = DAccess.DataTable(dp);
            // The new key is parsed from that row's IDENTITY value into Item.MerchID, so an
            // IDENTITY of "1024" leaves MerchID 1024 for the caller. An empty result makes Rows[0]
            // throw, and non-numeric text makes Convert.ToInt64 throw, in both cases before
            // Dispose runs.
            Item.MerchID = Convert.ToInt64(dt.Rows[0]["IDENTITY"].ToString());
            Dispose();
        }
        /// <summary>
        /// 商品服务 修改
        /// </summary>
        /// <param name="Item">商品对象</param>
        public void Club_Merchandise_Base_Update(ref TbClubMerchandise Item)
        {
            RDAClubMerchandise rda = new RDAClubMerchandise();

            rda.Item = Item;
            // Update sends every field SQLParamters maps from Item; MerchID is not changed here.
            DbParamters dp = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dp);
            Dispose();
        }
        /// <summary>
        /// 商品服务 删除
        /// </summary>
        /// <param name="MerchID">商品ID</param>
        public void Club_Merchandise_Base_Delete(Int64 MerchID)
        {
            RDAClubMerchandise rda = new RDAClubMerchandise();

            // Only MerchID is set on the helper's own Item before the delete parameters are built.
            rda.Item.MerchID = MerchID;
            DbParamters dp = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dp);
            Dispose();
        }
        /// <summary>
        /// 商品服务 查询
        /// </summary>
        /// <param name="Item">商品对象</param>
        /// <returns>返回表</returns>
        public DataTable Club_Merchandise_Base_Filter(ref TbClubMerchandise Item)
        {
            RDAClubMerchandise rda = new RDAClubMerchandise();
            rda.Item = Item;
            DbParamters dp = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 商品服务 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">行数</param>
        /// <param name="SQLEx">增加条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页行数</param>
        /// <returns>返回表</returns>
        public DataTable Club_Merchandise_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strViewName = "view_Club_Merchandise_Filter";
            string strSelector = "*";
            // Pages are cut on the pair MerchTypeCode,MerchID while rows are ordered on MerchID
            // alone; both strings go to GetProcCutPages exactly as written.
            string strPageBy = "MerchTypeCode,MerchID";
            int CommID = 0;
            string strWhere = "";
            string strOrderby = "MerchID";
            int option = 0; //0,linsql

            // SQLEx is appended after one space, so an empty filter pages the whole view.
            strWhere = " "; strWhere += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, strViewName, strSelector,
                PageSize, PageNo, strPageBy, CommID, strWhere, strOrderby, option);
            return dt;
        }
        /// <summary>
        /// 用品获取最大编号
        /// </summary>
        /// <param name="OrganCode">组织编号</param>
        /// <param name="TypeCode">类别编号</param>
        /// <returns>最大编号</returns>
        public DataTable Club_Material_GetMaxID(string OrganCode, string TypeCode)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_Material_GetMaxID";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@OrganCode,@TypeCode";
            // OrganCode and TypeCode are each sent as text of size 50; the table returned to the
            // caller is the one from DAccess.DataTable.
            dp.Add("OrganCode", OrganCode, 50);
            dp.Add("TypeCode", TypeCode, 50);
            DataTable dt = DAccess.DataTable(dp);
            DAccess.Excute(dp);
            return dt;
        }
        /// <summary>
        /// 商品大类 树状查询
        /// </summary>
        /// <param name="CommID">场馆ID</param>
        /// <param name="MerchTypeCode">大类编码 为空加载所有</param>
        /// <returns>返回表</returns>
        public DataTable Club_MerchandiseType_TreeFilter(int CommID, string MerchTypeCode)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_MerchandiseType_TreeFilter";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@CommID,@MerchTypeCode";
            dp.Add("CommID", CommID, SqlDbType.Int);
            // The category code is text of size 20, and any tree structure in the result comes
            // from the procedure, not from this code.
            dp.Add("MerchTypeCode", MerchTypeCode, 20);
            DataTable dt = DAccess.DataTable(dp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 商品服务 场地 树状查询
        /// </summary>
        /// <param name="CommID">场馆ID</param>
        /// <param name="MerchCode">商品编码 为空则全部加载</param>
        /// <param name="MerchName">商品名称 为空则全部加载</param>
        public DataTable Club_Merchandise_TreeVenuesFilter(int CommID, string MerchCode, string MerchName)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_Merchandise_TreeVenuesFilter";
            dp.CommandType = CommandType.StoredProcedure;
            // The venue, material and card lookups share this shape: CommID as Int, MerchCode
            // sized 20 and MerchName sized 50. Only the procedure name differs.
            dp.ProcParamters = "@CommID,@MerchCode,@MerchName";
            dp.Add("CommID", CommID, SqlDbType.Int);
            dp.Add("MerchCode", MerchCode, 20);
            dp.Add("MerchName", MerchName, 50);
            DataTable dt = DAccess.DataTable(dp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 商品服务 获取用品
        /// </summary>
        /// <param name="CommID">场馆ID</param>
        /// <param name="MerchCode">商品编码 为空则全部加载</param>
        /// <param name="MerchName">商品名称 为空则全部加载</param>
        public DataTable Club_Merchandise_TreeMaterialsFilter(int CommID, string MerchCode, string MerchName)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_Merchandise_TreeMaterialsFilter";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@CommID,@MerchCode,@MerchName";
            dp.Add("CommID", CommID, SqlDbType.Int);
            dp.Add("MerchCode", MerchCode, 20);
            dp.Add("MerchName", MerchName, 50);
            DataTable dt = DAccess.DataTable(dp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 商品服务 获取卡
        /// </summary>
        /// <param name="CommID">场馆ID</param>
        /// <param name="MerchCode">商品编码 为空则全部加载</param>
        /// <param name="MerchName">商品名称 为空则全部加载</param>
        /// <returns>返回表</returns>
        public DataTable Club_Merchandise_TreeCardFilter(int CommID, string MerchCode, string MerchName)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_Merchandise_TreeCardFilter";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@CommID,@MerchCode,@MerchName";
            dp.Add("CommID", CommID, SqlDbType.Int);
            dp.Add("MerchCode", MerchCode, 20);
            dp.Add("MerchName", MerchName, 50);
            DataTable dt = DAccess.DataTable(dp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 商品服务 场地 查询是否被预约
        /// </summary>
        /// <param name="MerchID">商品ID</param>
        /// <param name="FeesStateDate">开始日期</param>
        /// <param name="FeesEndDate">结束日期</param>
        public Boolean Club_Merchandise_FilterIsReserve(Int64 MerchID, string FeesStateDate, string FeesEndDate)
        {
            // Starts false, so an empty result reports no reservation.
            Boolean isCan = false;

            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_Merchandise_FilterIsReserve";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@MerchID,@FeesStateDate,@FeesEndDate";
            dp.Add("MerchID", MerchID, SqlDbType.BigInt);
            // Both dates are strings typed DateTime, so callers must pass text the database can
            // parse as a date.
            dp.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            dp.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            DataTable dt = DAccess.DataTable(dp);

            // Only the row count matters: 0 rows gives false and 1 or more gives true, and no
            // column is read.
            if (dt.Rows.Count > 0)
            {
                isCan = true;
            }

            Dispose();
            return isCan;
        }
        /// <summary>
        /// 商品服务 场地 查询是否被使用
        /// </summary>
        /// <param name="MerchID">商品ID</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        public Boolean Club_Merchandise_FilterIsUse(Int64 MerchID, string StartDate, string EndDate)
        {
            // Starts false, so an empty result reports that the venue is not in use.
            Boolean isCan = false;

            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_Merchandise_FilterIsUse";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@MerchID,@StartDate,@EndDate";
            dp.Add("MerchID", MerchID, SqlDbType.BigInt);
            dp.Add("StartDate", StartDate, SqlDbType.DateTime);
            dp.Add("EndDate", EndDate, SqlDbType.DateTime);
            DataTable dt = DAccess.DataTable(dp);

            // Same rule as the reservation check: any returned row makes the result true.
            if (dt.Rows.Count > 0)
            {
                isCan = true;
            }

            Dispose();
            return isCan;
        }
        /// <summary>
        /// 商品服务 场地 获得场地的可用时间
        /// </summary>
        /// <param name="MerchID">商品ID</param>
        public DataTable Club_Merchandise_GetUseTimes(Int64 MerchID)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_Merchandise_GetUseTimes";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@MerchID";
            // The venue's available times come back as the procedure's table, with MerchID as the
            // only input.
            dp.Add("MerchID", MerchID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(dp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 商品服务 场地 该场地的预约时间段
        /// </summary>
        /// <param name="MerchID">商品ID</param>
        public DataTable Club_Merchandise_FilterReserve(Int64 MerchID)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_Merchandise_FilterReserve";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@MerchID";
            // Returns the venue's reservation periods exactly as the procedure produces them.
            dp.Add("MerchID", MerchID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(dp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 商品服务 场地使用 统一设置
        /// </summary>
        /// <param name="CommID">场馆ID</param>
        /// <param name="MerchTypeKind">商品类别</param>
        public void Club_Merchandise_Use_InsUpdate(int CommID, int MerchTypeKind)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_Merchandise_Use_InsUpdate";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@CommID,@MerchTypeKind";
            dp.Add("CommID", CommID, SqlDbType.Int);
            // MerchTypeKind is an int in C# but is sent as SmallInt.
            dp.Add("MerchTypeKind", MerchTypeKind, SqlDbType.SmallInt);
            DAccess.Excute(dp);
            Dispose();
        }
        /// <summary>
        /// 商品服务 场地使用 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">行数</param>
        /// <param name="SQLEx">增加条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页行数</param>
        /// <returns>返回表</returns>
        public DataTable Club_Merchandise_Use_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strViewName = "view_Club_Merchandise_Use_Filter";
            string strSelector = "*";
            // The venue-use list is paged and sorted on MerchID.
            string strPageBy = "MerchID";
            int CommID = 0;
            string strWhere = "";
            string strOrderby = "MerchID";
            int option = 0; //0,linsql

            strWhere = " "; strWhere += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, strViewName, strSelector,
                PageSize, PageNo, strPageBy, CommID, strWhere, strOrderby, option);
            return dt;
        }
        /// <summary>
        /// 商品使用期限 查询
        /// </summary>
        /// <param name="SQLEx">增加条件</param>
        /// <returns>返回表</returns>
        public DataTable Club_Merchandise_Period_Filter(string SQLEx)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_Merchandise_Period_Filter";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@SQLEx";
            // Same single-text filter pattern as the other Filter methods, with SQLEx sized 1000.
            dp.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 商品使用期限 修改
        /// </summary>
        /// <param name="MerchID">商品ID</param>
        public void Club_Merchandise_Period_InsUpdate(Int64 MerchID, string PeriodDate)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_Merchandise_Period_InsUpdate";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@MerchID,@PeriodDate";
            dp.Add("MerchID", MerchID, SqlDbType.BigInt);
            // PeriodDate is a string typed DateTime and is applied to the single MerchID given.
            dp.Add("PeriodDate", PeriodDate, SqlDbType.DateTime);
            DAccess.Excute(dp);
            Dispose();
        }
        /// <summary>
        /// 商品服务 场地使用期限 批量修改
        /// </summary>
        /// <param name="CommID">场馆ID</param>
        /// <param name="MerchTypeKind">商品大类</param>
        public void Club_Merchandise_UsePeriod_InsUpdate(int CommID, int MerchTypeKind, string PeriodDate)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_Merchandise_UsePeriod_InsUpdate";
            dp.CommandType = CommandType.StoredProcedure;
            // Takes no MerchID, unlike Club_Merchandise_Period_InsUpdate, so the procedure picks
            // the rows from CommID and MerchTypeKind and gives them all the same PeriodDate.
            dp.ProcParamters = "@CommID,@MerchTypeKind,@PeriodDate";
            dp.Add("CommID", CommID, SqlDbType.Int);
            dp.Add("MerchTypeKind", MerchTypeKind, SqlDbType.SmallInt);
            dp.Add("PeriodDate", PeriodDate, SqlDbType.DateTime);
            DAccess.Excute(dp);
            Dispose();
        }
        /// <summary>
        /// 商品服务 场地使用期限 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">行数</param>
        /// <param name="SQLEx">增加条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页行数</param>
        /// <returns>返回表</returns>
        public DataTable Club_Merchandise_UsePeriod_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strViewName = "view_Club_Merchandise_UsePeriod_Filter";
            string strSelector = "*";
            // Same paging keys as the venue-use list, drawn from the usage-period view.
            string strPageBy = "MerchID";
            int CommID = 0;
            string strWhere = "";
            string strOrderby = "MerchID";
            int option = 0; //0,linsql

            strWhere = " "; strWhere += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, strViewName, strSelector,
                PageSize, PageNo, strPageBy, CommID, strWhere, strOrderby, option);
            return dt;
        }
        #endregion

        #region  健身房业务操作 收费售卡

        /// <summary>
        /// 发票 添加
        /// </summary>
        /// <param name="Item">发票对象</param>
        public void Club_Receipt_Base_Insert(ref TbClubReceipt Item)
        {
            RDAClubReceipt rda = new RDAClubReceipt();

            // The receipt object is handed to the helper for insert parameters, as in the
            // merchandise insert.
            rda.Item = Item;
            DbParamters dp = rda.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dp);
            // The new key comes back in the IDENTITY column and is written into Item.ReceiptID; an
            // empty result makes Rows[0] throw before Dispose.
            Item.ReceiptID = Convert.ToInt64(dt.Rows[0]["IDENTITY"].ToString());
            Dispose();
        }
        /// <summary>
        /// 发票 修改
        /// </summary>
        /// <param name="Item">发票对象</param>
        public void Club_Receipt_Base_Update(ref TbClubReceipt Item)
        {
            RDAClubReceipt rda = new RDAClubReceipt();

            rda.Item = Item;
            // Update uses the same Item mapping with DbParamtersEnum.Update and reads nothing
            // back.
            DbParamters dp = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dp);
            Dispose();
        }
        /// <summary>
        /// 发票 删除
        /// </summary>
        /// <param name="ReceiptID">发票ID</param>
        public void Club_Receipt_Base_Delete(Int64 ReceiptID)
        {
            RDAClubReceipt rda = new RDAClubReceipt();

            // Only ReceiptID is set on the helper's Item for the delete.
            rda.Item.ReceiptID = ReceiptID;
            DbParamters dp = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dp);
            Dispose();
        }
        /// <summary>
        /// 发票 查询
        /// </summary>
        /// <param name="Item">发票对象</param>
        /// <returns>返回表</returns>
        public DataTable Club_Receipt_Base_Filter(ref TbClubReceipt Item)
        {
            RDAClubReceipt rda = new RDAClubReceipt();
            rda.Item = Item;
            // The filter parameters come from the fields of the caller's Item.
            DbParamters dp = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 发票管理 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">行数</param>
        /// <param name="SQLEx">增加条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页行数</param>
        /// <returns>返回表</returns>
        public DataTable Club_Receipt_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strViewName = "view_Club_Receipt_Filter";
            string strSelector = "*";
            // Pages are cut on RegDate while ordering uses ReceiptID, with CommID 1 passed
            // through.
            string strPageBy = "RegDate";
            int CommID = 1;
            string strWhere = "";
            string strOrderby = "ReceiptID";
            int option = 0; //0,linsql

            strWhere = " ";
            // A full SELECT on the receipt view goes to GetProcCutPagesPage, and WHERE 1=1 lets
            // SQLEx start with AND.
            strWhere = "SELECT * FROM view_Club_Receipt_Filter WHERE 1=1 " + SQLEx;
            dt = GetProcCutPagesPage(out Counts, out pageCount, strViewName, strSelector,
                PageSize, PageNo, strPageBy, CommID, strWhere, strOrderby, option);
            return dt;
        }
        /// <summary>
        /// 发票撤销管理 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">行数</param>
        /// <param name="SQLEx">增加条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页行数</param>
        /// <returns>返回表</returns>
        public DataTable Club_ReceiptRepeal_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strViewName = "view_Club_Receipt_Filter";
            string strSelector = "*";
            string strPageBy = "RegDate";
            int CommID = 1;
            string strWhere = "";
            string strOrderby = "ReceiptID";
            int option = 0; //0,linsql

            strWhere = " ";

            // Builds the same query and paging arguments as Club_Receipt_CutPage, so the two lists
            // differ only in the SQLEx the caller passes.
            strWhere = "SELECT * FROM view_Club_Receipt_Filter WHERE 1=1 " + SQLEx;
            dt = GetProcCutPagesPage(out Counts, out pageCount, strViewName, strSelector,
                PageSize, PageNo, strPageBy, CommID, strWhere, strOrderby, option);
            return dt;
        }
        /// <summary>
        /// 发票导出管理 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">行数</param>
        /// <param name="SQLEx">增加条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页行数</param>
        /// <returns>返回表</returns>
        public DataTable Club_ReceiptExport_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strViewName = "view_Club_Receipt_Filter";
            string strSelector = "*";
            string strPageBy = "RegDate";
            int CommID = 1;
            string strWhere = "";
            string strOrderby = "ReceiptID"; ;
            int option = 0; //0,linsql

            strWhere = " ";

            // Adds display columns to each receipt: IsCheckName and IsDeleteName turn the flag
            // value 1 into 是 and anything else into 否. Amount sums Price*Quantity over the
            // receipt's detail rows, so lines of 10×2 and 5×1 give 25; a receipt with no detail
            // rows gets a NULL Amount from SUM.
            strWhere = "SELECT A.*,IsCheckName=CASE WHEN A.IsCheck=1 THEN '是' ELSE '否' END,IsDeleteName=CASE WHEN A.IsDelete=1 THEN '是' ELSE '否' END,Amount=(SELECT SUM(Price*Quantity) FROM Tb_Club_ReceiptDetail WHERE ReceiptID=A.ReceiptID) FROM view_Club_Receipt_Filter A WHERE 1=1 " + SQLEx;
            // Paging uses RegDate and ReceiptID as in the other receipt lists, applied to this
            // extended SELECT.
            dt = GetProcCutPagesPage(out Counts, out pageCount, strViewName, strSelector,
                PageSize, PageNo, strPageBy, CommID, strWhere, strOrderby, option);
            return dt;
        }
        #endregion
    }
}
