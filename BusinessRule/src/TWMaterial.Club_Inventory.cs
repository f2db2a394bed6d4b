/*
 * Wraps the club stock database calls as instance methods of the partial TWMaterial class, each
 * returning a DataTable or nothing. Two patterns recur. In hand-built stored-procedure calls, a
 * DbParamters gets a procedure name, a comma-separated placeholder list and Add calls in the same
 * order. In entity calls, an RDA object holding a Tb item produces the command for Insert, Update,
 * Delete or a filter. Both patterns run through the shared DAccess member, and many methods call
 * Dispose once the result is in hand. The paging methods only assemble a view name, sort, key and
 * filter text and hand them to GetProcCutPages or GetProcCutPagesPage.
 */
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Data.SqlClient;
using DBComTables.Club;
using RuleDataAchieve;
using RuleDataAchieve.Club;

namespace BusinessRule
{
    public partial class TWMaterial
    {
        /// <summary>
        /// Runs Proc_Club_Store_BuildDataOrgan for one warehouse and one CommID, both sent as
        /// BigInt, and returns the procedure's result set as it is. No rows are read or checked
        /// here, so an empty table reaches the caller unchanged.
        /// </summary>
        public DataTable Club_Store_BuildDataOrgan(long WareHouseID, long CommID)
        {
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_Store_BuildDataOrgan";
            procParamters.CommandType = CommandType.StoredProcedure;
            // The placeholder list names @WareHouseID and then @CommID, the same order as the Add
            // calls below. The methods in this file keep the two in step, so a new parameter goes
            // into both.
            procParamters.ProcParamters = "@WareHouseID,@CommID";
            procParamters.Add("WareHouseID", WareHouseID, SqlDbType.BigInt);
            procParamters.Add("CommID", CommID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(procParamters);
            // Dispose runs after the table is filled and before it is returned, so the caller
            // works with a DataTable that is already loaded in memory.
            Dispose();
            return dt;
        }

        /// <summary>
        /// Sends the InfoId and ReceiptID strings and the integer IsCheck flag to
        /// Proc_Club_Purchase_OaCheckPass. Here the third Add argument is a number such as 50 or 4
        /// rather than a SqlDbType, which selects the other Add overload. The returned table is
        /// whatever the procedure selects.
        /// </summary>
        public DataTable Club_Purchase_OaCheckPass(string InfoId, string ReceiptID, int IsCheck)
        {
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_Purchase_OaCheckPass";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@InfoId,@ReceiptID,@IsCheck";
            procParamters.Add("InfoId", InfoId, 50);
            procParamters.Add("ReceiptID", ReceiptID, 50);
            procParamters.Add("IsCheck", IsCheck, 4);
            DataTable dt = DAccess.DataTable(procParamters);
            Dispose();
            return dt;
        }
        /// <summary>
        /// Takes only the receipt ID, and the result of Proc_Club_Purchase_OaCheckCancel goes
        /// straight back to the caller.
        /// </summary>
        public DataTable Club_Purchase_OaCheckCancel(string ReceiptID)
        {
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_Purchase_OaCheckCancel";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@ReceiptID";
            procParamters.Add("ReceiptID", ReceiptID, 50);
            return DAccess.DataTable(procParamters);
        }
        #region 盘点表
        /// <summary>
        /// 新增操作
        /// </summary>
        /// <param name="Item"></param>
        public void Club_Inventory_Base_Insert(ref TbClubInventory Item)
        {
            // Inserts one stock-count header. The caller's item goes into a new RDAClubInventory,
            // which is asked for its Insert command; the command runs through DAccess, and the
            // first row it returns supplies the new key.
            RDAClubInventory rda = new RDAClubInventory();
            rda.Item = Item;
            DbParamters SQLParamters = rda.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(SQLParamters);
            // The insert's first result row carries an IDENTITY column. Its text is converted to
            // long and written into Item.InventoryId, so the caller's item holds the new key. With
            // no rows, Rows[0] throws. A DBNull value turns into an empty string, which
            // Convert.ToInt64 rejects with a FormatException.
            Item.InventoryId = Convert.ToInt64(dt.Rows[0]["IDENTITY"].ToString());
            Dispose();
        }
        /// <summary>
        /// 更新操作
        /// </summary>
        /// <param name="Item"></param>
        public void Club_Inventory_Base_Update(ref TbClubInventory Item)
        {
            // The update runs through DAccess.DataTable and the table is discarded, so the item is
            // not refreshed from the database and the caller gets no row count.
            RDAClubInventory rda = new RDAClubInventory();
            rda.Item = Item;
            DbParamters SQLParamters = rda.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(SQLParamters);
            Dispose();
        }
        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="Item"></param>
        public void Club_Inventory_Base_Delete(long InventoryId)
        {
            RDAClubInventory rda = new RDAClubInventory();
            // Only the key is set, on the Item already held by the new rda, so InventoryId alone
            // drives the delete command. Any other fields are whatever RDAClubInventory starts
            // with.
            rda.Item.InventoryId = InventoryId;
            DbParamters SQLParamters = rda.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(SQLParamters);
            Dispose();
        }
        /// <summary>
        /// 根据查询信息
        /// </summary>
        /// <param name="Item"></param>
        public DataTable Club_Inventory_Base_Filter(ref TbClubInventory Item)
        {
            // Uses the caller's item as the search criteria and returns the matching rows. The ref
            // parameter is never reassigned here, so the caller's reference stays the same.
            RDAClubInventory rda = new RDAClubInventory();
            rda.Item = Item;
            DbParamters SQLParamters = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(SQLParamters);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 根据查询信息进行分页处理
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQL">数据信息查询语句</param>
        /// <param name="SQL_Counts">数据记录查询语句</param>
        /// <param name="PageNo">第几页</param>
        /// <param name="PageSize">页大小</param>
        public DataTable Club_Inventory_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            // Pages stock-count headers over view_Club_Inventory_Filter with all columns, sorted
            // and keyed on InventoryId. The sort and flag values stay 0 and are passed through
            // unchanged.
            DataTable dt = null;
            string view_Name = "view_Club_Inventory_Filter";
            string fldName = "*";
            string fldSort = "InventoryId";
            int sort = 0;
            string sqlWhere = "";
            string keyField = "InventoryId";
            int flag = 0;
            // The where text is a single space followed by SQLEx, so SQLEx carries the whole
            // condition. For example, SQLEx "InventoryId > 10" becomes " InventoryId > 10", and an
            // empty SQLEx leaves just " ".
            sqlWhere = " ";
            sqlWhere += SQLEx;
            // GetProcCutPages takes Counts before pageCount, the reverse of this method's own out
            // parameters. It must assign both and returns the rows for page PageNo of size
            // PageSize.
            dt = GetProcCutPages(out Counts, out pageCount, view_Name, fldName, PageSize, PageNo, fldSort, sort, sqlWhere, keyField, flag);
            return dt;
        }
        #endregion
        #region 盘点单
        /// <summary>
        /// 新增操作
        /// </summary>
        /// <param name="Item"></param>
        public void Club_InventoryDetail_Base_Insert(ref TbClubInventoryDetail Item)
        {
            // Inserts one stock-count detail row. Unlike the header insert, no IDENTITY value is
            // read back, so Item.InfoId keeps whatever the caller set.
            RDAClubInventoryDetail rda = new RDAClubInventoryDetail();
            rda.Item = Item;
            DbParamters SQLParamters = rda.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(SQLParamters);
            Dispose();
        }
        /// <summary>
        /// 更新操作
        /// </summary>
        /// <param name="Item"></param>
        public void Club_InventoryDetail_Base_Update(ref TbClubInventoryDetail Item)
        {
            RDAClubInventoryDetail rda = new RDAClubInventoryDetail();
            rda.Item = Item;
            DbParamters SQLParamters = rda.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(SQLParamters);
            Dispose();
        }
        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="Item"></param>
        public void Club_InventoryDetail_Base_Delete(long InfoId)
        {
            RDAClubInventoryDetail rda = new RDAClubInventoryDetail();
            // As with the header delete, only InfoId is placed on the rda's own item before the
            // Delete command is requested.
            rda.Item.InfoId = InfoId;
            DbParamters SQLParamters = rda.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(SQLParamters);
            Dispose();
        }
        /// <summary>
        /// 根据查询信息
        /// </summary>
        /// <param name="Item"></param>
        public DataTable Club_InventoryDetail_Base_Filter(ref TbClubInventoryDetail Item)
        {
            RDAClubInventoryDetail rda = new RDAClubInventoryDetail();
            rda.Item = Item;
            DbParamters SQLParamters = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(SQLParamters);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 根据查询信息
        /// </summary>
        /// <param name="Item"></param>
        public DataTable Club_InventoryDetailOrgan_Base_Filter(ref TbClubInventoryDetail Item)
        {
            // Matches the detail filter above, except that the RDA is asked for its
            // FilterInventoryOrgan command instead of Filter, so the same criteria item drives a
            // different query.
            RDAClubInventoryDetail rda = new RDAClubInventoryDetail();
            rda.Item = Item;
            DbParamters SQLParamters = rda.SQLParamters(DbParamtersEnum.FilterInventoryOrgan);
            DataTable dt = DAccess.DataTable(SQLParamters);
            Dispose();
            return dt;
        }
        #endregion

        /// <summary>
        /// Asks Proc_Club_Inventory_GetMaxNumComm for a value based on TypeCode and CommID, with
        /// IsOrgan sent as an int flag, and returns the TempID column of the first row as text.
        /// </summary>
        public string Club_Inventory_GetMaxNumComm(string TypeCode, int CommID, int IsOrgan)
        {
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_Inventory_GetMaxNumComm";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@TypeCode,@CommID,@IsOrgan";
            procParamters.Add("TypeCode", TypeCode, 20);
            procParamters.Add("CommID", CommID, SqlDbType.Int);
            procParamters.Add("IsOrgan", IsOrgan, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(procParamters);
            Dispose();
            // The table is read after Dispose. Rows[0] throws if the procedure returned no rows,
            // and a DBNull TempID comes back as an empty string.
            return dt.Rows[0]["TempID"].ToString();
        }
        /// <summary>
        /// Sends WareHouseID, CommID, InventoryType and MerchID to
        /// Proc_Club_Store_InventoryBuildDataOrgan and returns its result. The next method sends
        /// the same four values to Proc_Club_Store_InventoryBuildData, so the two differ only in
        /// the procedure they call.
        /// </summary>
        public DataTable Club_Store_InventoryBuildDataOrgan(long WareHouseID, long CommID, int InventoryType, long MerchID)
        {
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_Store_InventoryBuildDataOrgan";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@WareHouseID,@CommID,@InventoryType,@MerchID";
            procParamters.Add("WareHouseID", WareHouseID, SqlDbType.BigInt);
            procParamters.Add("CommID", CommID, SqlDbType.BigInt);
            // InventoryType is an int but is declared as BigInt, so it is widened on the way in,
            // and every int value fits.
            procParamters.Add("InventoryType", InventoryType, SqlDbType.BigInt);
            procParamters.Add("MerchID", MerchID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(procParamters);
            Dispose();
            return dt;
        }
        public DataTable Club_Store_InventoryBuildData(long WareHouseID, long CommID, int InventoryType, long MerchID)
        {
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_Store_InventoryBuildData";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@WareHouseID,@CommID,@InventoryType,@MerchID";
            procParamters.Add("WareHouseID", WareHouseID, SqlDbType.BigInt);
            procParamters.Add("CommID", CommID, SqlDbType.BigInt);
            procParamters.Add("InventoryType", InventoryType, SqlDbType.BigInt);
            procParamters.Add("MerchID", MerchID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(procParamters);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Runs Proc_Club_Inventory_InsertInventory for one count ID through DAccess.DataTable. The
        /// table is never used, so the call matters only for what the procedure does to the data.
        /// </summary>
        public void Club_Inventory_InsertInventory(long InventoryID)
        {
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_Inventory_InsertInventory";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@InventoryID";
            procParamters.Add("InventoryID", InventoryID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(procParamters);
            Dispose();
        }


        /// <summary>
        /// 消费订售出减小库存
        /// </summary>
        /// <param name="ConsumeSCode"></param>
        /// <param name="UserCode"></param>
        public void Club_Receipt_SaleOut(string ConsumeSCode, string UserCode, int CommID)
        {
            // Hands ConsumeSCode, UserCode and CommID to Proc_Club_Receipt_SaleOut. The summary
            // says a sale lowers stock, but any stock change happens inside the procedure, not in
            // this method.
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_Receipt_SaleOut";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@ConsumeSCode,@UserCode,@CommID";
            // ConsumeSCode is a string but is typed as UniqueIdentifier, so the value is expected
            // to be the text of a GUID.
            procParamters.Add("ConsumeSCode", ConsumeSCode, SqlDbType.UniqueIdentifier);
            procParamters.Add("UserCode", UserCode, 20);
            procParamters.Add("CommID", CommID, SqlDbType.Int);
            // Excute is used because no result set is read back.
            DAccess.Excute(procParamters);
            Dispose();
        }

        /// <summary>
        /// 遣返增加库存
        /// </summary>
        /// <param name="FeesID"></param>
        /// <param name="UserCode"></param>
        public void Club_Receipt_SaleExitOut(long FeesID, string UserCode,int CommID)
        {
            // Mirrors SaleOut for a return. It is keyed by a numeric FeesID sent as BigInt rather
            // than a GUID code, and any stock change is left to Proc_Club_Receipt_SaleExitOut.
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_Receipt_SaleExitOut";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@FeesID,@UserCode,@CommID";
            procParamters.Add("FeesID", FeesID, SqlDbType.BigInt);
            procParamters.Add("UserCode", UserCode, 20);
            procParamters.Add("CommID", CommID, SqlDbType.Int);
            DAccess.Excute(procParamters);
            Dispose();
        }

        /// <summary>
        /// 获取物品出入库单表
        /// </summary>
        /// <returns></returns>
        public DataTable Club_Receipt_StoreStatics(string CommID, string StartDate,
        string EndDate, string WareHouseID, string MerchName, int IsInOut)
        {
            // All six filters go to Proc_Club_ReceiptStoreStatics. CommID, both dates and
            // WareHouseID arrive as strings, so parsing them is left to the procedure; IsInOut is
            // the only integer.
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_ReceiptStoreStatics";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@CommID,@StartDate,@EndDate,@WareHouseID,@MerchName,@IsInOut";
            procParamters.Add("CommID", CommID, 10);
            procParamters.Add("StartDate", StartDate, 20);
            procParamters.Add("EndDate", EndDate, 20);
            procParamters.Add("WareHouseID", WareHouseID, 100);
            procParamters.Add("MerchName", MerchName, 100);
            procParamters.Add("IsInOut", IsInOut, 10);
            return DAccess.DataTable(procParamters);
        }
        /// <summary>
        /// 获取物品出入库单表
        /// </summary>
        /// <returns></returns>
        public DataTable Club_Receipt_StoreStaticsOrgan(string OrganCorp, string StartDate,
        string EndDate, string WareHouseID, string MerchName, int IsInOut)
        {
            // Takes the same filters as the method above but is scoped by OrganCorp instead of
            // CommID and sent to Proc_Club_ReceiptStoreStaticsOrgan. OrganCorp and IsInOut use 20
            // as the Add argument where the CommID version uses 10.
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_ReceiptStoreStaticsOrgan";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@OrganCorp,@StartDate,@EndDate,@WareHouseID,@MerchName,@IsInOut";
            procParamters.Add("OrganCorp", OrganCorp, 20);
            procParamters.Add("StartDate", StartDate, 20);
            procParamters.Add("EndDate", EndDate, 20);
            procParamters.Add("WareHouseID", WareHouseID, 100);
            procParamters.Add("MerchName", MerchName, 100);
            procParamters.Add("IsInOut", IsInOut, 20);
            return DAccess.DataTable(procParamters);
        }
        /// <summary>
        /// 汇总出入库情况
        /// </summary>
        public DataTable Club_Receipt_StoreOrganStatics(string SelOrganCodes, string CommIDs, string StartDate,
        string EndDate, string MerchName, int IsInOut)
        {
            // Passes the organ codes and the community IDs as two single strings with 3999 as the
            // Add argument. Several values are therefore packed into one text parameter, and
            // Proc_Club_ReceiptStoreStaticsCommIDs decides how to read them.
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_ReceiptStoreStaticsCommIDs";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@SelOrganCodes,@CommIDs,@StartDate,@EndDate,@MerchName,@IsInOut";
            procParamters.Add("SelOrganCodes", SelOrganCodes, 3999);
            procParamters.Add("CommIDs", CommIDs, 3999);
            procParamters.Add("StartDate", StartDate, 20);
            procParamters.Add("EndDate", EndDate, 20);
            procParamters.Add("MerchName", MerchName, 100);
            procParamters.Add("IsInOut", IsInOut, 10);
            return DAccess.DataTable(procParamters);
        }
        /// <summary>
        /// This method and the three after it build identical parameter sets from identical
        /// arguments. They differ only in the procedure name: OrganCommIDsDepart, OrganCommIDs,
        /// OrganCommIDs_1 and OrganCommIDs_2.
        /// </summary>
        public DataTable Club_Receipt_StoreStaticsOrganCommIDsDepart(string CommOrganCodes, string CommIDs,
        string StartDate, string EndDate, string MerchName, int IsInOut)
        {
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_ReceiptStoreStaticsOrganCommIDsDepart";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@CommOrganCodes,@CommIDs,@StartDate,@EndDate,@MerchName,@IsInOut";
            procParamters.Add("CommOrganCodes", CommOrganCodes, 3999);
            procParamters.Add("CommIDs", CommIDs, 3999);
            procParamters.Add("StartDate", StartDate, 20);
            procParamters.Add("EndDate", EndDate, 20);
            procParamters.Add("MerchName", MerchName, 100);
            procParamters.Add("IsInOut", IsInOut, 10);
            return DAccess.DataTable(procParamters);
        }
        public DataTable Club_Receipt_StoreStaticsOrganCommIDs(string CommOrganCodes, string CommIDs,
        string StartDate, string EndDate, string MerchName, int IsInOut)
        {
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_ReceiptStoreStaticsOrganCommIDs";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@CommOrganCodes,@CommIDs,@StartDate,@EndDate,@MerchName,@IsInOut";
            procParamters.Add("CommOrganCodes", CommOrganCodes, 3999);
            procParamters.Add("CommIDs", CommIDs, 3999);
            procParamters.Add("StartDate", StartDate, 20);
            procParamters.Add("EndDate", EndDate, 20);
            procParamters.Add("MerchName", MerchName, 100);
            procParamters.Add("IsInOut", IsInOut, 10);
            return DAccess.DataTable(procParamters);
        }
        /// <param name="CommOrganCodes"></param>
        /// <param name="CommIDs"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="MerchName"></param>
        /// <param name="IsInOut"></param>
        /// <returns></returns>
        public DataTable Club_Receipt_StoreStaticsOrganCommIDs_1(string CommOrganCodes, string CommIDs,
        string StartDate, string EndDate, string MerchName, int IsInOut)
        {
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_ReceiptStoreStaticsOrganCommIDs_1";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@CommOrganCodes,@CommIDs,@StartDate,@EndDate,@MerchName,@IsInOut";
            procParamters.Add("CommOrganCodes", CommOrganCodes, 3999);
            procParamters.Add("CommIDs", CommIDs, 3999);
            procParamters.Add("StartDate", StartDate, 20);
            procParamters.Add("EndDate", EndDate, 20);
            procParamters.Add("MerchName", MerchName, 100);
            procParamters.Add("IsInOut", IsInOut, 10);
            return DAccess.DataTable(procParamters);
        }
        /// <summary>
        /// 店面自定义编号
        /// </summary>
        /// <param name="CommOrganCodes"></param>
        /// <param name="CommIDs"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="MerchName"></param>
        /// <param name="IsInOut"></param>
        /// <returns></returns>
        public DataTable Club_Receipt_StoreStaticsOrganCommIDs_2(string CommOrganCodes, string CommIDs,
        string StartDate, string EndDate, string MerchName, int IsInOut)
        {
            // Its summary ties this variant to store-defined numbering, but in this code the only
            // difference from _1 is the procedure it names.
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_ReceiptStoreStaticsOrganCommIDs_2";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@CommOrganCodes,@CommIDs,@StartDate,@EndDate,@MerchName,@IsInOut";
            procParamters.Add("CommOrganCodes", CommOrganCodes, 3999);
            procParamters.Add("CommIDs", CommIDs, 3999);
            procParamters.Add("StartDate", StartDate, 20);
            procParamters.Add("EndDate", EndDate, 20);
            procParamters.Add("MerchName", MerchName, 100);
            procParamters.Add("IsInOut", IsInOut, 10);
            return DAccess.DataTable(procParamters);
        }

         #region 采购计划单金额
        /// <summary>
        /// Reads purchase-plan limit rows through Proc_Club_BuyPlanLimitMoney_Filter, filtered by
        /// OrganCode and CommName, and returns the table as loaded.
        /// </summary>
        public DataTable Club_BuyPlanLimitMoney_Filter(string OrganCode, string CommName)
        {
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_BuyPlanLimitMoney_Filter";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@OrganCode,@CommName";
            procParamters.Add("OrganCode", OrganCode, 20);
            procParamters.Add("CommName", CommName, 100);
            return DAccess.DataTable(procParamters);
        }
        /// <summary>
        /// Sends the limit for one OrganCode and CommID to Proc_Club_BuyPlanLimitMoney_InsUpdate
        /// and runs it with Excute. Nothing is read back, so the caller cannot tell whether a row
        /// was added or changed. LimitMoney goes as Decimal and StoreCount as Int.
        /// </summary>
        public void Club_BuyPlanLimitMoney_InsUpdate(string OrganCode, int CommID, decimal LimitMoney, int StoreCount)
        {
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_BuyPlanLimitMoney_InsUpdate";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@OrganCode,@CommID,@LimitMoney,@StoreCount";
            procParamters.Add("OrganCode", OrganCode, 20);
            procParamters.Add("CommID", CommID, 20);
            procParamters.Add("LimitMoney", LimitMoney, SqlDbType.Decimal);
            procParamters.Add("StoreCount", StoreCount, SqlDbType.Int);
            DAccess.Excute(procParamters);
            Dispose();
        }
        public void Club_BuyPlanLimitMoney_InsUpdateOrgan(string OrganCode, decimal LimitMoney,int StoreCount, 
            int DecimalPoint, int PurchaseUpPrice, int PurchaseDownPrice, 
            int PurchaseCheckUpPrice, int PurchaseCheckDownPrice,
            int LimitDateNum, int PurchaseCheckInUpPrice, int PurchaseCheckInDownPrice,
            int PurchaseCount, int LimitDate, int IsTurnOa, int IsPlan, int IsCheck)
        {
            // Sends sixteen values to Proc_Club_BuyPlanLimitMoney_InsUpdateOrgan in the same order
            // as the method's parameters. OrganCode goes as text, LimitMoney as Decimal, and every
            // other value as Int, including the IsTurnOa, IsPlan and IsCheck flags.
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_BuyPlanLimitMoney_InsUpdateOrgan";
            procParamters.CommandType = CommandType.StoredProcedure;
            // This placeholder list is kept aligned with the sixteen Add calls below and with the
            // parameter list above, so adding a setting means changing all three.
            procParamters.ProcParamters = "@OrganCode,@LimitMoney,@StoreCount,@DecimalPoint,@PurchaseUpPrice,@PurchaseDownPrice,@PurchaseCheckUpPrice,@PurchaseCheckDownPrice,@LimitDateNum,@PurchaseCheckInUpPrice,@PurchaseCheckInDownPrice,@PurchaseCount,@LimitDate,@IsTurnOa,@IsPlan,@IsCheck";
            procParamters.Add("OrganCode", OrganCode, 20);
            procParamters.Add("LimitMoney", LimitMoney, SqlDbType.Decimal);
            procParamters.Add("StoreCount", StoreCount, SqlDbType.Int);
            procParamters.Add("DecimalPoint", DecimalPoint, SqlDbType.Int);
            procParamters.Add("PurchaseUpPrice", PurchaseUpPrice, SqlDbType.Int);
            procParamters.Add("PurchaseDownPrice", PurchaseDownPrice, SqlDbType.Int);
            procParamters.Add("PurchaseCheckUpPrice", PurchaseCheckUpPrice, SqlDbType.Int);
            procParamters.Add("PurchaseCheckDownPrice", PurchaseCheckDownPrice, SqlDbType.Int);
            procParamters.Add("LimitDateNum", LimitDateNum, SqlDbType.Int);
            procParamters.Add("PurchaseCheckInUpPrice", PurchaseCheckInUpPrice, SqlDbType.Int);
            procParamters.Add("PurchaseCheckInDownPrice", PurchaseCheckInDownPrice, SqlDbType.Int);
            procParamters.Add("PurchaseCount", PurchaseCount, SqlDbType.Int);
            procParamters.Add("LimitDate", LimitDate, SqlDbType.Int);
            procParamters.Add("IsTurnOa", IsTurnOa, SqlDbType.Int);
            procParamters.Add("IsPlan", IsPlan, SqlDbType.Int);
            procParamters.Add("IsCheck", IsCheck, SqlDbType.Int);
            DAccess.Excute(procParamters);
            Dispose();
        }
        /// <summary>
        /// Reads the settings for one OrganCode through Proc_Club_BuyPlanLimitMoney_FilterCorp,
        /// with no CommID involved.
        /// </summary>
        public DataTable Club_BuyPlanLimitMoney_FilterCorp(string OrganCode)
        {
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_BuyPlanLimitMoney_FilterCorp";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@OrganCode";
            procParamters.Add("OrganCode", OrganCode, 20);
            return DAccess.DataTable(procParamters);
        }
        #endregion

        #region 采购数量控制
        /// <summary>
        /// Has the same shape as the corp filter above but is narrowed by CommID and reads from
        /// Proc_Club_BuyPlanPurchaseCount_FilterCorp.
        /// </summary>
        public DataTable Club_BuyPlanPurchaseCount_FilterCorp(string OrganCode, int CommID)
        {
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_BuyPlanPurchaseCount_FilterCorp";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@OrganCode,@CommID";
            procParamters.Add("OrganCode", OrganCode, 20);
            procParamters.Add("CommID", CommID, 20);
            return DAccess.DataTable(procParamters);
        }
        #endregion
        #region 物品基础信息

        /// <summary>
        /// Inserts a material row. Like the stock-count insert, it reads the IDENTITY column of the
        /// first result row into Item.MerchID, and an empty result throws at Rows[0].
        /// </summary>
        public void Club_Material_Base_Insert(ref TbClubMaterial Item)
        {
            RDAClubMaterial rda = new RDAClubMaterial();
            rda.Item = Item;
            DbParamters SQLParamters = rda.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(SQLParamters);
            Item.MerchID = Convert.ToInt64(dt.Rows[0]["IDENTITY"].ToString());
            Dispose();
        }
        /// <summary>
        /// 更新操作
        /// </summary>
        /// <param name="Item"></param>
        public void Club_Material_Base_Update(ref TbClubMaterial Item)
        {
            RDAClubMaterial rda = new RDAClubMaterial();
            rda.Item = Item;
            DbParamters SQLParamters = rda.SQLParamters(DbParamtersEnum.Update);
            // Material updates and deletes run through Excute, so no table is built, whereas the
            // stock-count versions call DataTable and drop the result.
            DAccess.Excute(SQLParamters);
            Dispose();
        }
        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="Item"></param>
        public void Club_Material_Base_Delete(long MerchID)
        {
            RDAClubMaterial rda = new RDAClubMaterial();
            // Only MerchID is set on the rda's own item before the Delete command is requested.
            rda.Item.MerchID = MerchID;
            DbParamters SQLParamters = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SQLParamters);
            Dispose();
        }
        /// <summary>
        /// 根据查询信息
        /// </summary>
        /// <param name="Item"></param>
        public DataTable Club_Material_Base_Filter(ref TbClubMaterial Item)
        {
            RDAClubMaterial rda = new RDAClubMaterial();
            rda.Item = Item;
            DbParamters SQLParamters = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(SQLParamters);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 检查编号是否重复
        /// </summary>
        public DataTable Club_Material_Base_Check(string OrganCode, string MerchCode, long MerchID)
        {
            // Sends MerchID along with OrganCode and MerchCode to Proc_Club_MerchCode_CheckRepeat.
            // What counts as a repeat is decided by the procedure and reported in the returned
            // table.
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_MerchCode_CheckRepeat";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@OrganCode,@MerchCode,@MerchID";
            procParamters.Add("OrganCode", OrganCode, 20);
            procParamters.Add("MerchCode", MerchCode, 100);
            procParamters.Add("MerchID", MerchID, SqlDbType.BigInt);
            return DAccess.DataTable(procParamters);
        }
        #endregion
        #region 物品排列表
        /// <summary>
        /// Inserts a material layout row with Excute, so no IDENTITY is read and Item.InfoId is not
        /// updated.
        /// </summary>
        public void Club_MaterialDetail_Base_Insert(ref TbClubMaterialDetail Item)
        {
            RDAClubMaterialDetail rda = new RDAClubMaterialDetail();
            rda.Item = Item;
            DbParamters SQLParamters = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SQLParamters);
            Dispose();
        }
        /// <summary>
        /// 更新操作
        /// </summary>
        /// <param name="Item"></param>
        public void Club_MaterialDetail_Base_Update(ref TbClubMaterialDetail Item)
        {
            RDAClubMaterialDetail rda = new RDAClubMaterialDetail();
            rda.Item = Item;
            DbParamters SQLParamters = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SQLParamters);
            Dispose();
        }
        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="Item"></param>
        public void Club_MaterialDetail_Base_Delete(long InfoId)
        {
            RDAClubMaterialDetail rda = new RDAClubMaterialDetail();
            rda.Item.InfoId = InfoId;
            DbParamters SQLParamters = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SQLParamters);
            Dispose();
        }
        /// <summary>
        /// 根据查询信息
        /// </summary>
        /// <param name="Item"></param>
        public DataTable Club_MaterialDetail_Base_Filter(ref TbClubMaterialDetail Item)
        {
            // Filters layout rows using the caller's item as criteria and returns the table as
            // loaded.
            RDAClubMaterialDetail rda = new RDAClubMaterialDetail();
            rda.Item = Item;
            DbParamters SQLParamters = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(SQLParamters);
            Dispose();
            return dt;
        }

        #endregion


        /// <summary>
        /// 根据类型获取编号
        /// </summary>
        /// <returns></returns>
        public DataTable Club_Material_BuildMerchCode(string OrganCode, string MerchTypeCode)
        {
            // Proc_Club_GetMerchCode receives OrganCode and MerchTypeCode, and its result table is
            // returned directly, leaving the caller to pick the code out of it.
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_GetMerchCode";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@OrganCode,@MerchTypeCode";
            procParamters.Add("OrganCode", OrganCode, 20);
            procParamters.Add("MerchTypeCode", MerchTypeCode, 100);
            return DAccess.DataTable(procParamters);
        }
        /// <summary>
        /// 根据查询信息进行分页处理
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQL">数据信息查询语句</param>
        /// <param name="SQL_Counts">数据记录查询语句</param>
        /// <param name="PageNo">第几页</param>
        /// <param name="PageSize">页大小</param>

        public DataTable Club_Material_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            // Material paging differs from the stock-count paging above. It sorts by CommID, then
            // MerchTypeCode, then MerchCode, keys on MerchID, and uses GetProcCutPagesPage, which
            // receives a full SELECT rather than a where fragment.
            DataTable dt = null;
            string view_Name = "view_Club_Material_Filter";
            string fldName = "*";
            string fldSort = "CommID,MerchTypeCode,MerchCode";
            int sort = 0;
            string sqlSelect = "";
            string keyField = "MerchID";
            int flag = 0;
            sqlSelect = " ";
            // The statement is fixed text plus SQLEx, and WHERE 1=1 lets SQLEx append conditions
            // directly. For SQLEx " AND X" the result is "SELECT * FROM view_Club_Material_Filter
            // WHERE 1=1  AND X". An empty SQLEx selects every row of the view.
            sqlSelect = "SELECT * FROM view_Club_Material_Filter WHERE 1=1 " + SQLEx;
            dt = GetProcCutPagesPage(out Counts, out pageCount, view_Name, fldName, PageSize, PageNo, fldSort, sort, sqlSelect, keyField, flag);
            return dt;
        }
        public DataTable Club_MaterialDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            // Works like the material paging but over view_Club_MaterialDetail_Filter, sorted by
            // CommID, MerchTypeCode and MerchID and keyed on InfoId.
            DataTable dt = null;
            string view_Name = "view_Club_MaterialDetail_Filter";
            string fldName = "*";
            string fldSort = "CommID,MerchTypeCode,MerchID";
            int sort = 0;
            string sqlSelect = "";
            string keyField = "InfoId";
            int flag = 0;
            sqlSelect = " ";
            sqlSelect = "SELECT * FROM view_Club_MaterialDetail_Filter WHERE 1=1 " + SQLEx;
            dt = GetProcCutPagesPage(out Counts, out pageCount, view_Name, fldName, PageSize, PageNo, fldSort, sort, sqlSelect, keyField, flag);
            return dt;
        }

        public DataTable Club_MaterialDetailA_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            string view_Name = "view_Club_MaterialDetail_Filter";
            string fldName = "*";
            string fldSort = "CommID,MerchTypeCode,MerchID";
            int sort = 0;
            string sqlSelect = "";
            string keyField = "InfoId";
            int flag = 0;
            sqlSelect = " ";
            // Here SQLEx becomes the whole statement, so the caller supplies a complete query,
            // while the view name, sort and key are still passed alongside it.
            sqlSelect = SQLEx;
            dt = GetProcCutPagesPage(out Counts, out pageCount, view_Name, fldName, PageSize, PageNo, fldSort, sort, sqlSelect, keyField, flag);
            return dt;
        }

        /// <summary>
        /// 检查此物品是否已存在
        /// </summary>
        /// <returns></returns>
        public string Club_Store_CheckIsExistProduct(long WareHouseID, long MerchID)
        {
            // Asks Proc_Club_Store_CheckIsExistsProduct about one warehouse and material pair and
            // returns the first row's TempID as a string, leaving its meaning to the caller. An
            // empty result throws at Rows[0].
            DbParamters procParamters = new DbParamters();
            procParamters.CommandText = "Proc_Club_Store_CheckIsExistsProduct";
            procParamters.CommandType = CommandType.StoredProcedure;
            procParamters.ProcParamters = "@WareHouseID,@MerchID";
            procParamters.Add("WareHouseID", WareHouseID, SqlDbType.BigInt);
            procParamters.Add("MerchID", MerchID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(procParamters);
            Dispose();
            return dt.Rows[0]["TempID"].ToString();
        }
    }
}
