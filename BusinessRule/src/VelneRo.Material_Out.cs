/*
 * Business-layer wrappers pass material stock-out, batch stock-out, stock check, maintenance and
 * usage records, plus club settings, to the data-access layer and return its results. Most methods
 * follow one path: create a per-entity data-access object, put the caller's Item or a single key
 * value on it, ask SQLParamters for the command of a DbParamtersEnum kind, run it through
 * DAccess.Excute or DAccess.DataTable, then call Dispose() on this object. The paging methods skip
 * the data-access objects and feed a view name, order column, sort flag, key column and the
 * caller's filter text into GetProcCutPages. A few methods build stored-procedure calls by hand.
 * The merchandise-type insert first looks up the largest child code under a parent and derives the
 * new type's code from it.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using KernelDev;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Club;
using RuleDataAchieve.Material;
using DBComTables.Club;
using DBComTables.Material;


namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 成本估算分析的调用 Added 2015.03.10
        /// <summary>
        /// 按条件查询明细成本
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public System.Data.DataTable Material_BatchOut_Sum_Base_Filter(ref TbMaterialBatchOut Item)
        {
            // Runs the ListFilter query of the batch stock-out data-access object with the
            // caller's Item on it, so the filter fields the caller set on Item decide which detail
            // rows come back; the table is returned unchanged.
            RDAMaterialBatchOut DataAchieve = new RDAMaterialBatchOut();
            DataAchieve.Item = Item;
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.ListFilter);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            // Dispose() on this object runs only after DAccess.DataTable has produced the table
            // that is then returned.
            Dispose();
            return dt;
        }
        #endregion



        #region 美容批次出库 --Added 2015.06.10
        #region 获取单据号（营业点）
        /// <summary>
        /// 获取单据号（营业点）
        /// </summary>
        /// <param name="StoreroomCode"></param>
        /// <returns></returns>
        public string Material_BatchOutGetMaxNumComm(string StoreroomCode)
        {
            // Starts empty so that a query with no rows yields "" rather than null; callers can
            // test for an empty string when no number exists yet.
            string strMaxBillNum = "";
            RDAMaterialBatchOut DataAchieve = new RDAMaterialBatchOut();
            // Only StoreroomCode is set on the fresh data-access object, so it is the one value
            // this lookup takes from the caller.
            DataAchieve.Item.StoreroomCode = StoreroomCode;
            // GetMaxNumComm selects the branch-level numbering query;
            // Material_BatchOutGetMaxNumCorp below differs only in this enum value.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.GetMaxNumComm);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            if (dt.Rows.Count > 0)
            {
                // Takes the first column of the first row and ignores any further rows. A database
                // NULL there is DBNull, whose ToString() gives an empty string, so a NULL number
                // and a missing row both come back as "".
                strMaxBillNum = dt.Rows[0][0].ToString();
            }
            // The table is disposed here because only the one string leaves the method; Dispose()
            // on this object follows.
            dt.Dispose();
            Dispose();
            return strMaxBillNum;
        }
        #endregion
        #region 获取单据号（公司）
        /// <summary>
        /// 获取单据号（公司）
        /// </summary>
        /// <param name="StoreroomCode"></param>
        /// <returns></returns>
        public string Material_BatchOutGetMaxNumCorp(string StoreroomCode)
        {
            string strMaxBillNum = "";
            RDAMaterialBatchOut DataAchieve = new RDAMaterialBatchOut();
            DataAchieve.Item.StoreroomCode = StoreroomCode;
            // GetMaxNumCorp selects the company-level numbering query; the other steps match
            // Material_BatchOutGetMaxNumComm, including the "" result for no row or a NULL cell.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.GetMaxNumCorp);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            if (dt.Rows.Count > 0)
            {
                // Same first-row, first-column read: for example a one-row result whose cell holds
                // a number returns that number as text, while DBNull returns "".
                strMaxBillNum = dt.Rows[0][0].ToString();
            }
            dt.Dispose();
            Dispose();
            return strMaxBillNum;
        }
        #endregion
        #region 获取分页数据
        /// <summary>
        /// 分页查询 视图
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable Material_BatchOut_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages over view_Material_BatchOut_Filter with every column, descending by
            // OutBatchCode, with CutID passed as the key column. Unlike the item-based methods,
            // the paging wrappers make no Dispose() call of their own.
            DataTable dt = null;
            string strTableName = "view_Material_BatchOut_Filter";
            string strTableFiles = "*";
            string orderby = "OutBatchCode";
            Int32 Sort = 1;//1 降序 0 升序
            string strWhere = "";
            string primaryKey = "CutID";
            int recorder = 0;//0 首条满足 1 末条满足
            // A space is put before the caller's fragment, and the fragment is otherwise passed on
            // unchanged; a null SQLEx gives just " " because C# concatenation treats null as an
            // empty string.
            strWhere = " " + SQLEx;
            // The argument order differs from this method's own signature. Counts fills the first
            // out slot and pageCount the second, and PageSize comes before PageNo. For example,
            // PageNo 3 with PageSize 20 goes in as 20, 3. Keep this mapping when editing any of
            // the paging wrappers, since all of them call it the same way.
            dt = GetProcCutPages(out Counts, out pageCount, strTableName, strTableFiles, PageSize, PageNo, orderby, Sort, strWhere, primaryKey, recorder);
            return dt;
        }
        #endregion
        #endregion

        #region 低值易耗品 领用单 Added 2014-4-14 14:28:17

        #region  Material_Out_CutPage
        /// <summary>
        /// 分页查询 
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable Material_Out_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Same paging scheme over view_Material_Out_Filter, descending by MaterialSign, with
            // IID as the key column.
            string strTableName = "view_Material_Out_Filter";
            string strTableFiles = "*";
            string orderby = "MaterialSign";
            Int32 Sort = 1;//1 降序 0 升序
            string strWhere = "";
            string primaryKey = "IID";
            int recorder = 0;//0 首条满足 1 末条满足
            strWhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTableName, strTableFiles, PageSize, PageNo, orderby, Sort, strWhere, primaryKey, recorder);
            return dt;
        }
        #endregion

        #region Material_Out_CutPage_ALL
        /// <summary>
        /// 分页查询 
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable Material_Out_CutPage_ALL(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Reads view_Material_Out_Filter_ALL with the same order column and direction as
            // Material_Out_CutPage. The differences are the view name and the key column.
            string strTableName = "view_Material_Out_Filter_ALL";
            string strTableFiles = "*";
            string orderby = "MaterialSign";
            Int32 Sort = 1;//1 降序 0 升序
            string strWhere = "";
            // GetProcCutPages receives TypeName as the key column here, where the other material
            // pagers pass IID.
            string primaryKey = "TypeName";
            int recorder = 0;//0 首条满足 1 末条满足
            strWhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTableName, strTableFiles, PageSize, PageNo, orderby, Sort, strWhere, primaryKey, recorder);
            return dt;
        }
        #endregion

        #region Material_Out_Base_Insert
        /// <summary>
        /// 物品领用单
        /// </summary>
        /// <param name="Item"></param>
        public void Material_Out_Base_Insert(ref TbMaterialOut Item)
        {
            // Hands the caller's whole Item to the stock-out data-access object and runs its
            // Insert command through DAccess.Excute; nothing is returned to the caller.
            RDAMaterialOut DataAchieve = new RDAMaterialOut();
            DataAchieve.Item = Item;
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Material_Out_Base_Update
        /// <summary>
        /// 物品领用单
        /// </summary>
        /// <param name="Item"></param>
        public void Material_Out_Base_Update(ref TbMaterialOut Item)
        {
            RDAMaterialOut DataAchieve = new RDAMaterialOut();
            DataAchieve.Item = Item;
            // The Update command is built from the values currently on Item, so the caller must
            // fill Item completely before calling.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Material_Out_Base_Delete
        /// <summary>
        /// 物品领用单
        /// </summary>
        /// <param name="IID"></param>
        public void Material_Out_Base_Delete(Int64 IID)
        {
            RDAMaterialOut DataAchieve = new RDAMaterialOut();
            // Only IID is set, so the Delete command is built from that one key alone.
            DataAchieve.Item.IID = IID;
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Material_Out_Two_Base_Delete
        /// <summary>
        /// 物品领用单
        /// </summary>
        /// <param name="OutBatchCode"></param>
        public void Material_Out_Two_Base_Delete(String OutBatchCode)
        {
            RDAMaterialOut DataAchieve = new RDAMaterialOut();
            // Sets OutBatchCode instead of IID and asks for DeleteMain, so this removes by batch
            // code, while Material_Out_Base_Delete above works on a single IID.
            DataAchieve.Item.OutBatchCode = OutBatchCode;
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Material_Out_Base_Filter
        /// <summary>
        /// 物品领用单
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public System.Data.DataTable Material_Out_Base_Filter(ref TbMaterialOut Item)
        {
            RDAMaterialOut DataAchieve = new RDAMaterialOut();
            DataAchieve.Item = Item;
            // Filter, LiveFilter and ListFilter are three query kinds of the same data-access
            // object. Material_Out_Base_Filter, Material_Out_Base_Filter_ALL and
            // Material_Out_Base_Filter_two differ only in the enum value, and each passes Item
            // through as given.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
            return dt;
        }
        #endregion

        #region Material_Out_Base_Filter_ALL
        /// <summary>
        /// 物品领用单
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public System.Data.DataTable Material_Out_Base_Filter_ALL(ref TbMaterialOut Item)
        {
            RDAMaterialOut DataAchieve = new RDAMaterialOut();
            DataAchieve.Item = Item;
            // LiveFilter is the query kind for the _ALL variant; the rest matches
            // Material_Out_Base_Filter.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.LiveFilter);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
            return dt;
        }
        #endregion

        #region Material_Out_Base_Filter_two
        /// <summary>
        /// 物品领用单2
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public System.Data.DataTable Material_Out_Base_Filter_two(ref TbMaterialOut Item)
        {
            RDAMaterialOut DataAchieve = new RDAMaterialOut();
            DataAchieve.Item = Item;
            // ListFilter is the same kind that Material_BatchOut_Sum_Base_Filter asks of the batch
            // stock-out object, here applied to the stock-out object.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.ListFilter);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
            return dt;
        }
        #endregion

        #endregion
        #region 物品盘点 Added 2014-4-15 15:52:22

        #region Material_Check_CutPage
        /// <summary>
        /// 分页查询 
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable Material_Check_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages over view_Material_Check_Filter, descending by MaterialSign, with IID as the
            // key column; the argument mapping into GetProcCutPages matches the other pagers.
            string strTableName = "view_Material_Check_Filter";
            string strTableFiles = "*";
            string orderby = "MaterialSign";
            Int32 Sort = 1;//1 降序 0 升序
            string strWhere = "";
            string primaryKey = "IID";
            int recorder = 0;//0 首条满足 1 末条满足
            strWhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTableName, strTableFiles, PageSize, PageNo, orderby, Sort, strWhere, primaryKey, recorder);
            return dt;
        }
        #endregion

        #region Material_Check_Totalize
        /// <summary>
        /// 物品盘点单
        /// </summary>
        /// <param name="Item"></param>
        public void Material_Check_Totalize(ref TbMaterialCheck Item)
        {
            RDAMaterialCheck DataAchieve = new RDAMaterialCheck();
            DataAchieve.Item = Item;
            // Totalize is a write command run with Excute, so no result set comes back and the
            // caller gets nothing returned.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Totalize);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Material_Check_Base_Filter
        /// <summary>
        /// 物品盘点单
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public System.Data.DataTable Material_Check_Base_Filter(ref TbMaterialCheck Item)
        {
            RDAMaterialCheck DataAchieve = new RDAMaterialCheck();
            DataAchieve.Item = Item;
            // Reads check rows with the Filter kind, driven by whatever fields the caller set on
            // Item.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
            return dt;
        }
        #endregion

        #endregion

        #region 低值易耗品 维护单 Added 2014-4-14 14:28:17

        #region Material_Maintenance_Base_Insert
        /// <summary>
        /// 低值易耗品维护单
        /// </summary>
        /// <param name="Item"></param>
        public void Material_Maintenance_Base_Insert(ref TbMaterialMaintenance Item)
        {
            RDAMaterialMaintenance DataAchieve = new RDAMaterialMaintenance();
            DataAchieve.Item = Item;
            // Insert, Update, Delete and Filter for maintenance records follow the same
            // create-object, set Item, build command, run, Dispose() sequence as the stock-out
            // methods.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Material_Maintenance_Base_Update
        /// <summary>
        /// 低值易耗品维护单
        /// </summary>
        /// <param name="Item"></param>
        public void Material_Maintenance_Base_Update(ref TbMaterialMaintenance Item)
        {
            RDAMaterialMaintenance DataAchieve = new RDAMaterialMaintenance();
            DataAchieve.Item = Item;
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Material_Maintenance_Base_Delete
        /// <summary>
        /// 低值易耗品维护单
        /// </summary>
        /// <param name="IID"></param>
        public void Material_Maintenance_Base_Delete(Int64 IID)
        {
            RDAMaterialMaintenance DataAchieve = new RDAMaterialMaintenance();
            // Only IID is set on the fresh object, so it alone feeds the Delete command.
            DataAchieve.Item.IID = IID;
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Material_Maintenance_Base_Filter
        /// <summary>
        /// 低值易耗品维护单
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public System.Data.DataTable Material_Maintenance_Base_Filter(ref TbMaterialMaintenance Item)
        {
            RDAMaterialMaintenance DataAchieve = new RDAMaterialMaintenance();
            DataAchieve.Item = Item;
            // The Filter kind reads maintenance rows matching the fields the caller set on Item.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
            return dt;
        }
        #endregion

        #region Material_Maintenance_CutPage
        /// <summary>
        /// 分页查询 
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable Material_Maintenance_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strTableName = "view_Material_Maintenance_Filter";
            string strTableFiles = "*";
            // Sort is 1 below, which is descending by the flag's own comment, so the latest
            // MaintainDate values come first.
            string orderby = "MaintainDate";
            Int32 Sort = 1;//1 降序 0 升序
            string strWhere = "";
            string primaryKey = "IID";
            int recorder = 0;//0 首条满足 1 末条满足
            strWhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTableName, strTableFiles, PageSize, PageNo, orderby, Sort, strWhere, primaryKey, recorder);
            return dt;
        }
        #endregion

        #endregion
        #region 低值易耗品 使用登记 Added 2014-4-14 14:28:17

        #region Material_Use_Base_Insert
        /// <summary>
        /// 低值易耗品使用表
        /// </summary>
        /// <param name="Item"></param>
        public void Material_Use_Base_Insert(ref TbMaterialUse Item)
        {
            RDAMaterialUse DataAchieve = new RDAMaterialUse();
            DataAchieve.Item = Item;
            // Usage records use the same four-operation pattern as maintenance records, with
            // RDAMaterialUse as the data-access object.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Material_Use_Base_Update
        /// <summary>
        /// 低值易耗品使用表
        /// </summary>
        /// <param name="Item"></param>
        public void Material_Use_Base_Update(ref TbMaterialUse Item)
        {
            RDAMaterialUse DataAchieve = new RDAMaterialUse();
            DataAchieve.Item = Item;
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Material_Use_Base_Delete
        /// <summary>
        /// 低值易耗品使用表
        /// </summary>
        /// <param name="IID"></param>
        public void Material_Use_Base_Delete(Int64 IID)
        {
            RDAMaterialUse DataAchieve = new RDAMaterialUse();
            // IID is the only value set for the delete.
            DataAchieve.Item.IID = IID;
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Material_Use_Base_Filter
        /// <summary>
        /// 低值易耗品使用表
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public System.Data.DataTable Material_Use_Base_Filter(ref TbMaterialUse Item)
        {
            RDAMaterialUse DataAchieve = new RDAMaterialUse();
            DataAchieve.Item = Item;
            // The returned table is whatever the Filter query yields for the fields set on Item.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
            return dt;
        }
        #endregion

        #region Material_Use_CutPage
        /// <summary>
        /// 分页查询 
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable Material_Use_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strTableName = "view_Material_Use_Filter";
            string strTableFiles = "*";
            // Ordered by UseDate with Sort = 1, so the latest usage dates come first, keyed by
            // IID.
            string orderby = "UseDate";
            Int32 Sort = 1;//1 降序 0 升序
            string strWhere = "";
            string primaryKey = "IID";
            int recorder = 0;//0 首条满足 1 末条满足
            strWhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTableName, strTableFiles, PageSize, PageNo, orderby, Sort, strWhere, primaryKey, recorder);
            return dt;
        }
        #endregion

        #endregion

        #region 公司配置

        #region Club_CorpConfig_Filter
        /// <summary>
        /// 按公司查询配置
        /// </summary>
        /// <param name="CorpID"></param>
        /// <returns></returns>
        public System.Data.DataTable Club_CorpConfig_Filter(Int32 CorpID)
        {
            // Builds the stored-procedure call by hand instead of through a data-access object.
            // CommandText names the procedure, ProcParamters lists the parameter names with @, and
            // each Add supplies a name without @, a value and its SQL type.
            DbParamters DbParamter = new DbParamters();
            DbParamter.CommandText = "Proc_Club_CorpConfig_Filter";
            DbParamter.CommandType = CommandType.StoredProcedure;
            DbParamter.ProcParamters = "@CorpID";
            // CorpID appears both in ProcParamters and in this Add. Keep the two matching when
            // parameters change.
            DbParamter.Add("CorpID", CorpID, SqlDbType.Int);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
            return dt;
        }
        #endregion

        #region Club_CorpConfig_InsUpdate
        /// <summary>
        /// 插入或更新公司配置
        /// </summary>
        public void Club_CorpConfig_InsUpdate(Int32 CorpID, decimal RoomDepositModulus, decimal RoomLessModulus, decimal VenuesDepositModulus, Int32 BillingUnit, Int32 MinBillNum, Int32 RoomAllHour, Int32 RoomAllMinute, Int32 RoomHalfHour, Int32 RoomHalfMinute, decimal BalanceLow)
        {
            DbParamters DbParamter = new DbParamters();
            // Both an insert and an update reach the same procedure; this method has no branching,
            // so the choice is not made here.
            DbParamter.CommandText = "Proc_Club_CorpConfig_InsUpdate";
            DbParamter.CommandType = CommandType.StoredProcedure;
            // The list holds eleven names in the same order as the eleven Add calls below. A
            // setting added in one place must also be added in the other.
            DbParamter.ProcParamters = "@CorpID,@RoomDepositModulus,@RoomLessModulus,@VenuesDepositModulus,@BillingUnit,@MinBillNum,@RoomAllHour,@RoomAllMinute,@RoomHalfHour,@RoomHalfMinute,@BalanceLow";
            DbParamter.Add("CorpID", CorpID, SqlDbType.Int);
            // The three modulus values and BalanceLow are tagged Decimal. The hour, minute, unit
            // and count values are tagged Int, matching their C# types.
            DbParamter.Add("RoomDepositModulus", RoomDepositModulus, SqlDbType.Decimal);
            DbParamter.Add("RoomLessModulus", RoomLessModulus, SqlDbType.Decimal);
            DbParamter.Add("VenuesDepositModulus", VenuesDepositModulus, SqlDbType.Decimal);
            DbParamter.Add("BillingUnit", BillingUnit, SqlDbType.Int);
            DbParamter.Add("MinBillNum", MinBillNum, SqlDbType.Int);
            DbParamter.Add("RoomAllHour", RoomAllHour, SqlDbType.Int);
            DbParamter.Add("RoomAllMinute", RoomAllMinute, SqlDbType.Int);
            DbParamter.Add("RoomHalfHour", RoomHalfHour, SqlDbType.Int);
            DbParamter.Add("RoomHalfMinute", RoomHalfMinute, SqlDbType.Int);
            DbParamter.Add("BalanceLow", BalanceLow, SqlDbType.Decimal);
            // A write with no result set, run through Excute; nothing is returned.
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #endregion

        #region 美容卡项折扣  2014-3-14 10:24:02

        #region Club_MerchCardDiscount_Base_Insert
        /// <summary>
        /// 美容卡项折扣表
        /// </summary>
        /// <param name="Item"></param>
        public void Club_MerchCardDiscount_Base_Insert(ref TbClubMerchCardDiscount Item)
        {
            RDAClubMerchCardDiscount DataAchieve = new RDAClubMerchCardDiscount();
            DataAchieve.Item = Item;
            // Inserts the caller's discount Item with the Insert command; nothing is read back.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Club_MerchCardDiscount_Base_Update
        /// <summary>
        /// 美容卡项折扣表
        /// </summary>
        /// <param name="Item"></param>
        public void Club_MerchCardDiscount_Base_Update(ref TbClubMerchCardDiscount Item)
        {
            RDAClubMerchCardDiscount DataAchieve = new RDAClubMerchCardDiscount();
            DataAchieve.Item = Item;
            // Update is built from the values currently on Item.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Club_MerchCardDiscount_Base_Delete
        /// <summary>
        /// 美容卡项折扣表
        /// </summary>
        /// <param name="IID"></param>
        public void Club_MerchCardDiscount_Base_Delete(Int64 IID, string DelUserCode, string DelReason)
        {
            RDAClubMerchCardDiscount DataAchieve = new RDAClubMerchCardDiscount();
            // Along with IID, the delete carries DelUserCode and DelReason into the command, while
            // the material deletes above set only the key.
            DataAchieve.Item.IID = IID;
            DataAchieve.Item.DelUserCode = DelUserCode;
            DataAchieve.Item.DelReason = DelReason;
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Club_MerchCardDiscount_Base_Filter
        /// <summary>
        /// 美容卡项折扣表
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public System.Data.DataTable Club_MerchCardDiscount_Base_Filter(ref TbClubMerchCardDiscount Item)
        {
            RDAClubMerchCardDiscount DataAchieve = new RDAClubMerchCardDiscount();
            DataAchieve.Item = Item;
            // Filter kind, driven by the fields set on Item.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
            return dt;
        }
        #endregion

        #region Club_MerchCardDiscount_CutPage
        /// <summary>
        /// 分页查询 
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable Club_MerchCardDiscount_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strTableName = "view_Club_MerchCardDiscount_Filter";
            string strTableFiles = "*";
            // Pages over view_Club_MerchCardDiscount_Filter ordered by IID and keyed by IID.
            string orderby = "IID";
            // Sort is 0 here, ascending, unlike the material pagers above, which pass 1.
            Int32 Sort = 0;//1 降序 0 升序
            string strWhere = "";
            string primaryKey = "IID";
            int recorder = 0;//0 首条满足 1 末条满足
            strWhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTableName, strTableFiles, PageSize, PageNo, orderby, Sort, strWhere, primaryKey, recorder);
            return dt;
        }
        #endregion

        #region "不同卡类型不同项目的折扣明细表" Added 2014-4-3

        #region 根据卡类型查询不同卡项类型的折扣
        /// <summary>
        /// 根据卡类型查询不同卡项类型的折扣
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <param name="MerchTypeCode"></param>
        /// <param name="MerchTypeKind"></param>
        /// <returns></returns>
        public System.Data.DataTable Club_MerchCardDiscount_Detail_Filter(string OrganCode, string MerchTypeCode, Int32 MerchTypeKind)
        {
            // A hand-built procedure call like Club_CorpConfig_Filter, taking three lookup values
            // instead of an Item.
            DbParamters DbParamter = new DbParamters();
            DbParamter.CommandText = "Proc_Club_MerchCardDiscount_Detail_Filter";
            DbParamter.CommandType = CommandType.StoredProcedure;
            DbParamter.ProcParamters = "@OrganCode,@MerchTypeCode,@MerchTypeKind";
            // This Add is given a number, 20 for OrganCode and 10 for MerchTypeCode, as its third
            // argument instead of an SqlDbType.
            DbParamter.Add("OrganCode", OrganCode, 20);
            DbParamter.Add("MerchTypeCode", MerchTypeCode, 10);
            // MerchTypeKind is an Int32 but is tagged SmallInt, so its values should stay within
            // -32768 to 32767.
            DbParamter.Add("MerchTypeKind", MerchTypeKind, SqlDbType.SmallInt);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
            return dt;
        }
        #endregion

        #region 插入或更新
        /// <summary>
        /// 插入或更新
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <param name="MerchTypeCode"></param>
        /// <param name="MerchTypeKind"></param>
        /// <param name="EndUseDate"></param>
        /// <param name="DiscountRate"></param>
        public void Club_MerchCardDiscount_Detail_InsUpdate(string OrganCode, string MerchTypeCode, Int32 MerchTypeKind, string EndUseDate, decimal DiscountRate)
        {
            // Whether the detail row is inserted or updated is not decided in this method, which
            // always runs the same procedure.
            DbParamters DbParamter = new DbParamters();
            DbParamter.CommandText = "Proc_Club_MerchCardDiscount_Detail_InsUpdate";
            DbParamter.CommandType = CommandType.StoredProcedure;
            DbParamter.ProcParamters = "@OrganCode,@MerchTypeCode,@MerchTypeKind,@EndUseDate,@DiscountRate";
            DbParamter.Add("OrganCode", OrganCode, 20);
            DbParamter.Add("MerchTypeCode", MerchTypeCode, 10);
            DbParamter.Add("MerchTypeKind", MerchTypeKind, SqlDbType.SmallInt);
            // EndUseDate arrives as a string and is tagged SqlDbType.DateTime; this method does no
            // date parsing of its own.
            DbParamter.Add("EndUseDate", EndUseDate, SqlDbType.DateTime);
            // DiscountRate goes through as a decimal tagged Decimal, with no range check here.
            DbParamter.Add("DiscountRate", DiscountRate, SqlDbType.Decimal);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #endregion

        #endregion

        #region 美容抢预约条件设置美容抢预约条件设置 Added 2014-4-2

        #region Club_ReserveCondition_Base_Insert
        /// <summary>
        /// 美容抢预约条件设置
        /// </summary>
        /// <param name="Item"></param>
        public void Club_ReserveCondition_Base_Insert(ref TbClubReserveCondition Item)
        {
            RDAClubReserveCondition DataAchieve = new RDAClubReserveCondition();
            DataAchieve.Item = Item;
            // Inserts the reservation condition Item as given.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Club_ReserveCondition_Base_Update
        /// <summary>
        /// 美容抢预约条件设置
        /// </summary>
        /// <param name="Item"></param>
        public void Club_ReserveCondition_Base_Update(ref TbClubReserveCondition Item)
        {
            RDAClubReserveCondition DataAchieve = new RDAClubReserveCondition();
            DataAchieve.Item = Item;
            // Update is built from Item's current values.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Club_ReserveCondition_Base_Delete
        /// <summary>
        /// 美容抢预约条件设置
        /// </summary>
        /// <param name="IID"></param>
        public void Club_ReserveCondition_Base_Delete(Int64 IID, string DelUserCode, string DelReason)
        {
            RDAClubReserveCondition DataAchieve = new RDAClubReserveCondition();
            // The delete carries IID together with DelUserCode and DelReason, the same as the
            // card-discount delete.
            DataAchieve.Item.IID = IID;
            DataAchieve.Item.DelUserCode = DelUserCode;
            DataAchieve.Item.DelReason = DelReason;
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Club_ReserveCondition_Base_Filter
        /// <summary>
        /// 美容抢预约条件设置
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public System.Data.DataTable Club_ReserveCondition_Base_Filter(ref TbClubReserveCondition Item)
        {
            RDAClubReserveCondition DataAchieve = new RDAClubReserveCondition();
            DataAchieve.Item = Item;
            // Filter kind, driven by the fields set on Item.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
            return dt;
        }
        #endregion

        #region Club_ReserveCondition_CutPage
        /// <summary>
        /// 分页查询 
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable Club_ReserveCondition_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strTableName = "view_Club_ReserveCondition_Filter";
            string strTableFiles = "*";
            // Ordered by IID with Sort = 0 (ascending) and keyed by IID, the same settings as the
            // card-discount pager.
            string orderby = "IID";
            Int32 Sort = 0;//1 降序 0 升序
            string strWhere = "";
            string primaryKey = "IID";
            int recorder = 0;//0 首条满足 1 末条满足
            strWhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTableName, strTableFiles, PageSize, PageNo, orderby, Sort, strWhere, primaryKey, recorder);
            return dt;
        }
        #endregion

        #endregion				

        #region 记账条件设置 Added 2014-4-2	

        #region Club_KeepAccountsCondition_Base_Insert
        /// <summary>
        /// 记账条件设置
        /// </summary>
        /// <param name="Item"></param>
        public void Club_KeepAccountsCondition_Base_Insert(ref TbClubKeepAccountsCondition Item)
        {
            RDAClubKeepAccountsCondition DataAchieve = new RDAClubKeepAccountsCondition();
            DataAchieve.Item = Item;
            // Inserts the accounting condition Item as given.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Club_KeepAccountsCondition_Base_Update
        /// <summary>
        /// 记账条件设置
        /// </summary>
        /// <param name="Item"></param>
        public void Club_KeepAccountsCondition_Base_Update(ref TbClubKeepAccountsCondition Item)
        {
            RDAClubKeepAccountsCondition DataAchieve = new RDAClubKeepAccountsCondition();
            DataAchieve.Item = Item;
            // Update is built from Item's current values.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Club_KeepAccountsCondition_Base_Delete
        /// <summary>
        /// 记账条件设置
        /// </summary>
        /// <param name="IID"></param>
        public void Club_KeepAccountsCondition_Base_Delete(Int64 IID, string DelUserCode, string DelReason)
        {
            RDAClubKeepAccountsCondition DataAchieve = new RDAClubKeepAccountsCondition();
            // The delete carries IID together with DelUserCode and DelReason.
            DataAchieve.Item.IID = IID;
            DataAchieve.Item.DelUserCode = DelUserCode;
            DataAchieve.Item.DelReason = DelReason;
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion

        #region Club_KeepAccountsCondition_Base_Filter
        /// <summary>
        /// 记账条件设置
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public System.Data.DataTable Club_KeepAccountsCondition_Base_Filter(ref TbClubKeepAccountsCondition Item)
        {
            RDAClubKeepAccountsCondition DataAchieve = new RDAClubKeepAccountsCondition();
            DataAchieve.Item = Item;
            // Filter kind, driven by the fields set on Item.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
            return dt;
        }
        #endregion

        #region Club_KeepAccountsCondition_CutPage
        /// <summary>
        /// 分页查询 
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable Club_KeepAccountsCondition_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strTableName = "view_Club_KeepAccountsCondition_Filter";
            string strTableFiles = "*";
            // Ordered by IID with Sort = 0 (ascending) and keyed by IID.
            string orderby = "IID";
            Int32 Sort = 0;//1 降序 0 升序
            string strWhere = "";
            string primaryKey = "IID";
            int recorder = 0;//0 首条满足 1 末条满足
            strWhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTableName, strTableFiles, PageSize, PageNo, orderby, Sort, strWhere, primaryKey, recorder);
            return dt;
        }
        #endregion

        #endregion	
    
        #region 美容商品类型
        #region Club_MerchandiseType_Base_Insert
        /// <summary>
        /// 美容商品类型
        /// </summary>
        /// <param name="Item"></param>
        /// <param name="strMerchTypeCode"></param>
        public void Club_MerchandiseType_Base_Insert(ref TbClubMerchandiseType Item, out string strMerchTypeCode)
        {
            ////得到子节点前一个最大节点编号
            string strMaxChildCode = Club_MerchandiseType_GetTreeNodeMaxChildNum(Item.MerchTypeCode);
            // An out parameter must be assigned before the method returns. It is cleared here and
            // then set from BulidTreeNumNext. On entry, Item.MerchTypeCode holds the parent code,
            // and the lookup on the line above used that parent code.
            strMerchTypeCode = "";
            // Derives the new code from the largest existing child code and the parent code, with
            // 4 as the last argument; the shape of the result is decided by BulidTreeNumNext. When
            // the parent has no children, strMaxChildCode is "".
            strMerchTypeCode = BulidTreeNumNext(strMaxChildCode, Item.MerchTypeCode, 4);
            // Replaces the parent code the caller passed in, so after the call both Item and
            // strMerchTypeCode hold the new child code. The lookup had to run before this line,
            // while the field still held the parent code.
            Item.MerchTypeCode = strMerchTypeCode;
            RDAClubMerchandiseType DataAchieve = new RDAClubMerchandiseType();
            DataAchieve.Item = Item;
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DbParamter);
            // The private lookup does not call Dispose(), so this single call comes after both
            // database steps, the child-code lookup and the insert.
            Dispose();
        }
        #endregion
        #region Club_MerchandiseType_Base_Update
        /// <summary>
        /// 美容商品类型
        /// </summary>
        /// <param name="Item"></param>
        public void Club_MerchandiseType_Base_Update(ref TbClubMerchandiseType Item)
        {
            RDAClubMerchandiseType DataAchieve = new RDAClubMerchandiseType();
            DataAchieve.Item = Item;
            // Update is built from Item's current values, including its existing MerchTypeCode; no
            // code is generated on update.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion
        #region Club_MerchandiseType_Base_Delete
        /// <summary>
        /// 美容商品类型
        /// </summary>
        /// <param name="MerchTypeCode"></param>
        public void Club_MerchandiseType_Base_Delete(string MerchTypeCode)
        {
            RDAClubMerchandiseType DataAchieve = new RDAClubMerchandiseType();
            // Deletes by MerchTypeCode alone; no other field is set.
            DataAchieve.Item.MerchTypeCode = MerchTypeCode;
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion
        #region Club_MerchandiseType_Base_Filter
        /// <summary>
        /// 美容商品类型
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public System.Data.DataTable Club_MerchandiseType_Base_Filter(ref TbClubMerchandiseType Item)
        {
            RDAClubMerchandiseType DataAchieve = new RDAClubMerchandiseType();
            DataAchieve.Item = Item;
            // Filter kind, driven by the fields set on Item.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
            return dt;
        } 
        #endregion
        #region Club_MerchandiseType_GetTreeNodeMaxChildNum
        /// <summary>
        /// 得到子节点前一个节点编号
        /// </summary>
        /// <param name="MerchTypeCode"></param>
        /// <returns></returns>
        private string Club_MerchandiseType_GetTreeNodeMaxChildNum(string MerchTypeCode)
        {
            // Stays "" when the query returns no rows. A DBNull cell also turns into "" through
            // ToString(). Either way, Club_MerchandiseType_Base_Insert receives an empty string.
            string strMaxChildCode = "";
            RDAClubMerchandiseType DataAchieve = new RDAClubMerchandiseType();
            // The parent code goes in through MerchTypeCode, and the GetTreeNodeMaxChildNum query
            // is built from it.
            DataAchieve.Item.MerchTypeCode = MerchTypeCode;
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.GetTreeNodeMaxChildNum);
            System.Data.DataTable dtResult = DAccess.DataTable(DbParamter);
            if (dtResult.Rows.Count > 0)
            {
                strMaxChildCode = dtResult.Rows[0][0].ToString();
            }
            // Only the table is released. Dispose() on this object is left to the caller, the
            // insert method above.
            dtResult.Dispose();
            return strMaxChildCode;        
        }
        #endregion
        #endregion
        #region 佣金返回到卡消费 Added 2014-3-28
        #region HSPR_CorpCostStanTime_Transfer
        /// <summary>
        /// 佣金返回到卡消费
        /// </summary>
        /// <param name="CorpStanID"></param>
        public void HSPR_CorpCostStanTime_Transfer(Int64 CorpStanID)
        {
            // A hand-built call with a single parameter. CorpStanID is an Int64, tagged BigInt to
            // match, and the call is run with Excute, so nothing is returned.
            DbParamters DbParamter = new DbParamters();
            DbParamter.CommandText = "Proc_HSPR_CorpCostStanTime_Transfer";
            DbParamter.CommandType = CommandType.StoredProcedure;
            DbParamter.ProcParamters = "@CorpStanID";
            DbParamter.Add("CorpStanID", CorpStanID, SqlDbType.BigInt);
            DAccess.Excute(DbParamter);
            Dispose();
        }
        #endregion
        #endregion
        #region 仓库 Added 2014-4-1

        #region Club_Warehouse_Base_Insert
        /// <summary>
        /// 仓库
        /// </summary>
        /// <param name="Item"></param>
        public void Club_Warehouse_Base_Insert(ref TbClubWarehouse Item)
        {
            RDAClubWarehouse DataAchieve = new RDAClubWarehouse();
            DataAchieve.Item = Item;
            // The command is built from the caller's whole warehouse Item and run through
            // DAccess.DataTable; the method returns nothing.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Insert);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
        }
        #endregion

        #region Club_Warehouse_Base_Update
        /// <summary>
        /// 仓库
        /// </summary>
        /// <param name="Item"></param>
        public void Club_Warehouse_Base_Update(ref TbClubWarehouse Item)
        {
            RDAClubWarehouse DataAchieve = new RDAClubWarehouse();
            DataAchieve.Item = Item;
            // Update is built from Item's current values and run the same way as the insert.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Update);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
        }
        #endregion

        #region Club_Warehouse_Base_Delete
        /// <summary>
        /// 仓库
        /// </summary>
        /// <param name="WareHouseID"></param>
        public void Club_Warehouse_Base_Delete(Int32 WareHouseID)
        {
            RDAClubWarehouse DataAchieve = new RDAClubWarehouse();
            // Only WareHouseID, an Int32, is set, so it alone feeds the Delete command.
            DataAchieve.Item.WareHouseID = WareHouseID;
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Delete);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
        }
        #endregion

        #region Club_Warehouse_Base_Filter
        /// <summary>
        /// 仓库
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public System.Data.DataTable Club_Warehouse_Base_Filter(ref TbClubWarehouse Item)
        {
            RDAClubWarehouse DataAchieve = new RDAClubWarehouse();
            DataAchieve.Item = Item;
            // Filter kind, driven by the fields set on Item, and the table is returned to the
            // caller.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
            return dt;
        }
        #endregion

        #region Club_Warehouse_CutPage
        /// <summary>
        /// 分页查询 
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable Club_Warehouse_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strTableName = "view_Club_Warehouse_Filter";
            string strTableFiles = "*";
            // Ordered by WareHouseCode with Sort = 0 (ascending), while WareHouseID is passed as
            // the key column, so the order column and the key differ here.
            string orderby = "WareHouseCode";
            Int32 Sort = 0;//1 降序 0 升序
            string strWhere = "";
            string primaryKey = "WareHouseID";
            int recorder = 0;//0 首条满足 1 末条满足
            strWhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTableName, strTableFiles, PageSize, PageNo, orderby, Sort, strWhere, primaryKey, recorder);
            return dt;
        }
        #endregion

        #endregion

        #region 会员 Added 2014-4-7
        #region Club_Member_Base_Update
        /// <summary>
        /// 会员
        /// </summary>
        /// <param name="Item"></param>
        public void Club_Member_Base_Update(ref TbClubMember Item)
        {
            RDAClubMember DataAchieve = new RDAClubMember();
            DataAchieve.Item = Item;
            // Builds the Update command from the caller's whole member Item and runs it through
            // DAccess.DataTable, as the warehouse methods above do.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Update);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
        }
        #endregion

        #region Club_Member_Base_Delete
        /// <summary>
        /// 会员
        /// </summary>
        /// <param name="MemberID"></param>
        public void Club_Member_Base_Delete(Int64 MemberID)
        {
            RDAClubMember DataAchieve = new RDAClubMember();
            // MemberID, an Int64, is the only value set for the delete.
            DataAchieve.Item.MemberID = MemberID;
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Delete);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
        }
        #endregion

        #region Club_Member_Base_Filter
        /// <summary>
        /// 会员
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public System.Data.DataTable Club_Member_Base_Filter(ref TbClubMember Item)
        {
            RDAClubMember DataAchieve = new RDAClubMember();
            DataAchieve.Item = Item;
            // Filter kind, driven by the fields set on Item, and the resulting table is returned
            // to the caller.
            DbParamters DbParamter = DataAchieve.SQLParamters(DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(DbParamter);
            Dispose();
            return dt;
        }
        #endregion

        #endregion


    }

}
