/*
 * Calls SQL Server stored procedures and row-mapping classes for club store receipts, receipt
 * details, stock and safe-stock counts, and ask-for receipts with their details. Each method
 * builds a DbParamters object in one of two ways: by hand, with a procedure name, an @-prefixed
 * ProcParamters list and matching Add calls, or through an RDA class whose Item is set and whose
 * SQLParamters builds Insert, Update, Delete or Filter parameters. The parameters then go to
 * DAccess, and most methods call this.Dispose before returning. Check methods hand back the TempID
 * text of the first returned row. Paging methods pass a view name, sort field, key and full SELECT
 * text to GetProcCutPagesPage.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBComTables;
using DBComTables.Club;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Club;
namespace BusinessRule
{
	/// <summary>
	/// 业务逻辑处理
	/// </summary>
	public partial class VelneRo
	{
        #region
        /// <summary>
        /// Runs Proc_Club_Receipt_ReceiptRepeal for one receipt and returns nothing. The id is a
        /// string passed with 20 as the third Add argument, the form this file uses for string
        /// parameters.
        /// </summary>
        public void Club_Receipt_ReceiptRepeal(string ReceiptID)
        {
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_Receipt_ReceiptRepeal";
            Params.CommandType = CommandType.StoredProcedure;

            // Each @name in this comma-separated list has a matching Add call below that uses the
            // same name without the @.
            Params.ProcParamters = "@ReceiptID";
            Params.Add("ReceiptID", ReceiptID, 20);

            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();
        }
        #endregion

        #region
        /// <summary>
        /// Returns the TempID of the first row that Proc_Club_Receipt_GetMaxNumComm yields for a
        /// type code, a CommID string and the IsOrgan int.
        /// </summary>
        public string Club_Receipt_GetMaxNumComm(string TypeCode, string CommID, int IsOrgan)
        {
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_Receipt_GetMaxNumComm";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@TypeCode,@CommID,@IsOrgan";
            Params.Add("TypeCode", TypeCode, 20);
            Params.Add("CommID", CommID, 20);
            Params.Add("IsOrgan", IsOrgan, SqlDbType.Int);

            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();

            // Rows[0] throws IndexOutOfRangeException when the procedure returns no rows. A
            // database null in TempID becomes an empty string through ToString.
            return _DataTable.Rows[0]["TempID"].ToString();
        }
        #endregion

        #region
        //----------------------------------表体出库
        public void Club_ReceiptDetail_Base_Insert(ref TbClubReceiptDetail Item)
		{			
            // Hands the caller's item to a new RDAClubReceiptDetail so that its SQLParamters can
            // build the Insert parameters from it.
            RDAClubReceiptDetail Rda = new RDAClubReceiptDetail();
            Rda.Item = Item;

            DbParamters Params = Rda.SQLParamters(DbParamtersEnum.Insert);

			// Excute runs the statement without reading rows back. Unlike the safe-count and
			// ask-for-receipt header inserts, this method writes no IDENTITY value into Item.
			this.DAccess.Excute(Params);

            this.Dispose();
		}

        public void Club_ReceiptDetail_Base_Update(ref TbClubReceiptDetail Item)
        {
            // Same steps as the insert, except that the RDA builds Update parameters from the
            // whole item.
            RDAClubReceiptDetail Rda = new RDAClubReceiptDetail();
            Rda.Item = Item;

            DbParamters Params = Rda.SQLParamters(DbParamtersEnum.Update);

            this.DAccess.Excute(Params);

            this.Dispose();
        }

	    public void Club_ReceiptDetail_Base_Delete(Int32 RecordID)
	    {
		    RDAClubReceiptDetail Rda = new RDAClubReceiptDetail();
		    // RecordID is the only field set on the fresh item before the Delete parameters are
		    // built. Rda.Item must already exist after construction, or this line throws
		    // NullReferenceException.
		    Rda.Item.RecordID = RecordID;
			
		    DbParamters Params = Rda.SQLParamters(DbParamtersEnum.Delete); 
			
		    this.DAccess.Excute(Params);

            this.Dispose();
	    }

        public DataTable Club_ReceiptDetail_Base_Filter(ref TbClubReceiptDetail Item)
        {
            // Returns the rows selected by Filter parameters built from Item. Item is taken by
            // ref, but this method never reassigns it.
            RDAClubReceiptDetail Rda = new RDAClubReceiptDetail();
            Rda.Item = Item;

            DbParamters Params = Rda.SQLParamters(DbParamtersEnum.Filter);

            DataTable _DataTable = this.DAccess.DataTable(Params);

            this.Dispose();

            return _DataTable;
        }

        public DataTable Club_ReceiptDetail_Base_GetDetailFilter(ref TbClubReceiptDetail Item)
        {
            // Loads the same rows as Club_ReceiptDetail_Base_Filter, then adds two string columns
            // and keeps the table on TbClubReceipt.
            RDAClubReceiptDetail Rda = new RDAClubReceiptDetail();
            Rda.Item = Item;

            DbParamters Params = Rda.SQLParamters(DbParamtersEnum.Filter);

            DataTable _DataTable = DAccess.DataTable(Params);
            DataColumn dc = new DataColumn();
            dc.ColumnName = "RandCode";
            dc.DataType = System.Type.GetType("System.String");
            _DataTable.Columns.Add(dc);
            // Copies each row's RecordID into RandCode as text. For example, a RecordID of 57
            // gives "57", so every loaded row carries a key equal to its database id.
            foreach (DataRow row in _DataTable.Rows)
            {
                row["RandCode"] = row["RecordID"].ToString();
            }
            dc = new DataColumn();
            dc.ColumnName = "IsTempDelete";
            dc.DataType = System.Type.GetType("System.String");
            _DataTable.Columns.Add(dc);
            // Every loaded row starts with IsTempDelete set to 0. Rows added to the table later
            // get no value from this loop.
            foreach (DataRow row in _DataTable.Rows)
            {
                row["IsTempDelete"] = 0;
            }
            
            // The same DataTable instance is both stored and returned, so edits made through
            // either reference show in both. Any table held there before is replaced.
            TbClubReceipt.SessionTbClubReceiptDetail=_DataTable;

            return _DataTable;
        }

		public void Club_Receipt_BuildReceipt(long ReceiptID)
		{
			// Runs Proc_Club_Receipt_BuildReceipt for one receipt id, sent as BigInt, and returns
			// nothing to the caller.
			DbParamters Params = new DbParamters();
			Params.CommandText = "Proc_Club_Receipt_BuildReceipt";
			Params.CommandType = CommandType.StoredProcedure;
			
			Params.ProcParamters = "@ReceiptID";
			Params.Add("ReceiptID", ReceiptID, SqlDbType.BigInt);			

			DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();
		}

		public DataTable Club_Receipt_InsertReceipt(long ReceiptID)
		{
			// This is the only method here that calls PrepareCall and RegisterOutParameter on
			// DAccess before running the query.
			DbParamters Params = new DbParamters();
			Params.CommandText = "Proc_Club_Receipt_InsertReceipt";
			Params.CommandType = CommandType.StoredProcedure;
			
			Params.ProcParamters = "@ReceiptID";
			Params.Add("ReceiptID", ReceiptID, SqlDbType.BigInt);			
			// PrepareCall receives Params first, then @RetReceiptId is registered as a VarChar of
			// 50, and only then does DAccess.DataTable run. @RetReceiptId is not named in
			// ProcParamters.
			this.DAccess.PrepareCall(Params);
			this.DAccess.RegisterOutParameter("@RetReceiptId", SqlDbType.VarChar, 50);
			DataTable _DataTable = DAccess.DataTable(Params);			

            this.Dispose();

			return _DataTable;
		}

		public void Club_Receipt_InsertInOutReceipt(long ReceiptInID, long ReceiptOutID)
		{
			// Sends ReceiptInID and ReceiptOutID together to Proc_Club_Receipt_InsertInOutReceipt,
			// both as BigInt.
			DbParamters Params = new DbParamters();
			Params.CommandText = "Proc_Club_Receipt_InsertInOutReceipt";
			Params.CommandType = CommandType.StoredProcedure;
			
			Params.ProcParamters = "@ReceiptInID,@ReceiptOutID";
			Params.Add("ReceiptInID", ReceiptInID, SqlDbType.BigInt);
			Params.Add("ReceiptOutID", ReceiptOutID, SqlDbType.BigInt);

			DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();
		}

        public DataTable Club_Store_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages over view_Club_Store_Filter, sorted and keyed by MerchID, with CnnFlag 0 and
            // AllRecordFlag 0.
            DataTable _returnTable = null;
            string table = "view_Club_Store_Filter";
            string fldName = "*";
            //分页的条件
            string fldSort = "MerchID";
            int CnnFlag = 0;
            string fldSortType = "";
            string id = "MerchID";
            int AllRecordFlag = 0;

            fldSortType = " ";
            // The value sent as fldSortType is a complete query. SQLEx is appended right after
            // "WHERE 1=1 ", so it must be empty or start with a connector. For example, " AND
            // WareHouseID=3" gives "... WHERE 1=1  AND WareHouseID=3".
            fldSortType = "SELECT * FROM view_Club_Store_Filter WHERE 1=1 " + SQLEx;

            // Counts is passed first and pageCount second, the reverse of this method's own out
            // parameter order. Swapping them here would swap the totals the caller receives.
            _returnTable = GetProcCutPagesPage(out Counts, out pageCount, table, fldName, PageSize, PageNo, fldSort, CnnFlag, fldSortType, id, AllRecordFlag);

            return _returnTable;
        }

        public string Club_Store_CheckCount(long WareHouseID, long MerchID)
        {
            // Returns the TempID of the first row for a warehouse and merchandise pair. An empty
            // result makes the final Rows[0] throw.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_Store_CheckCount";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@WareHouseID,@MerchID";
            Params.Add("WareHouseID", WareHouseID, SqlDbType.BigInt);
            Params.Add("MerchID", MerchID, SqlDbType.BigInt);

            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();

            return _DataTable.Rows[0]["TempID"].ToString();
        }

        public void Club_Store_InOutStoreMethod_Update(int InOutStoreMethod, int LimitMoney)
        {
            // Both int arguments are declared as SqlDbType.BigInt. The table from
            // Proc_Club_InOutStoreMethod_Update is not returned.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_InOutStoreMethod_Update";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@InOutStoreMethod,@LimitMoney";
            Params.Add("InOutStoreMethod", InOutStoreMethod, SqlDbType.BigInt);
            Params.Add("LimitMoney", LimitMoney, SqlDbType.BigInt);

            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();
        }

        public DataTable Club_Store_InOutStoreMethod_Filter()
        {
            // Takes no inputs, so no ProcParamters or Add calls are made. The whole result table
            // of Proc_Club_InOutStoreMethod_Filter is returned.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_InOutStoreMethod_Filter";
            Params.CommandType = CommandType.StoredProcedure;            

            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();

            return _DataTable;
        }

        #endregion

        #region
        //------------------------------------------------------------------------- 药品类型 ,  药品类型业务规则
        /// <summary>
        /// 药品库存插入记录
        /// </summary>
        /// <param name="Item"></param>
        public DataTable Club_StoreSafeCount_Base_Insert(ref TbClubStoreSafeCount Item)
        {
            // Builds the Insert parameters for a safe-count item and, unlike the detail inserts,
            // runs them through DataTable so that a row comes back.
            RDAClubStoreSafeCount Rda = new RDAClubStoreSafeCount();
            Rda.Item = Item;

            DbParamters Params = Rda.SQLParamters(DbParamtersEnum.Insert);

            DataTable _DataTable = this.DAccess.DataTable(Params);

            // The first row's IDENTITY column holds the new key. For example, "1024" becomes 1024L
            // in Item.InfoId, which reaches the caller's variable through ref. A missing row or a
            // null value (empty text) makes this line throw before Dispose runs.
            Item.InfoId = Convert.ToInt64(_DataTable.Rows[0]["IDENTITY"].ToString());

            this.Dispose();

            return _DataTable;

        }
        /// <summary>
        /// 药品库存更新记录
        /// </summary>
        /// <param name="Item"></param>
        public void Club_StoreSafeCount_Base_Update(ref TbClubStoreSafeCount Item)
        {
            // Builds Update parameters from the whole safe-count item and runs them with Excute.
            RDAClubStoreSafeCount Rda = new RDAClubStoreSafeCount();
            Rda.Item = Item;

            DbParamters Params = Rda.SQLParamters(DbParamtersEnum.Update);

            this.DAccess.Excute(Params);

            this.Dispose();
        }

        /// <summary>
        /// 药品库存删除记录
        /// </summary>
        /// <param name="InfoId"></param>
        public void Club_StoreSafeCount_Base_Delete(Int64 InfoId)
        {
            RDAClubStoreSafeCount Rda = new RDAClubStoreSafeCount();
            // InfoId is the only field set before the Delete parameters are built from the new
            // RDA's item.
            Rda.Item.InfoId = InfoId;
            
            DbParamters Params = Rda.SQLParamters(DbParamtersEnum.Delete);

            this.DAccess.Excute(Params);

            this.Dispose();
        }

        /// <summary>
        /// 药品库存查询记录
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable Club_StoreSafeCount_Base_Filter(ref TbClubStoreSafeCount Item)
        {
            // Returns the safe-count rows selected by Filter parameters built from Item.
            RDAClubStoreSafeCount Rda = new RDAClubStoreSafeCount();
            Rda.Item = Item;

            DbParamters Params = Rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable _DataTable = this.DAccess.DataTable(Params);

            this.Dispose();

            return _DataTable;
        }

        /// <summary>
        /// 药品入库验证
        /// </summary>
        public string Club_Store_CheckPurchaseCount(long AskRecordID, decimal Quantity)
        {
            // Sends AskRecordID as BigInt and Quantity as Decimal to Proc_Club_CheckPurchaseCount,
            // and returns the first row's TempID text for the caller to compare.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_CheckPurchaseCount";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@AskRecordID,@Quantity";
            Params.Add("AskRecordID", AskRecordID, SqlDbType.BigInt);
            Params.Add("Quantity", Quantity, SqlDbType.Decimal);

            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();

            return _DataTable.Rows[0]["TempID"].ToString();
        }

        /// <summary>
        /// 药品入库验证(金额)
        /// </summary>
        public string Club_Store_CheckPurchaseSingerCount(decimal AllMoney, int iCommID, string ReceiptDate)
        {
            // The int iCommID is declared as BigInt, and ReceiptDate travels as a string, so its
            // format is whatever the caller builds.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_CheckPurchaseSingerCount";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@AllMoney,@iCommID,@ReceiptDate";
            Params.Add("AllMoney", AllMoney, SqlDbType.Decimal);
            Params.Add("iCommID", iCommID, SqlDbType.BigInt);
            Params.Add("ReceiptDate", ReceiptDate, 20);

            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();

            return _DataTable.Rows[0]["TempID"].ToString();
        }

        public string Club_Store_CheckPurchaseSingerCountCorp(decimal AllMoney, string OrganCode, string ReceiptDate)
        {
            // Same three-part check as Club_Store_CheckPurchaseSingerCount, keyed by an OrganCode
            // string instead of a community id. Like that method, it throws when no row comes
            // back.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_CheckPurchaseSingerCountCorp";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@AllMoney,@OrganCode,@ReceiptDate";
            Params.Add("AllMoney", AllMoney, SqlDbType.Decimal);
            Params.Add("OrganCode", OrganCode, 20);
            Params.Add("ReceiptDate", ReceiptDate, 20);
            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();

            return _DataTable.Rows[0]["TempID"].ToString();
        }

        /// <summary>
        /// 药品库存查看药品准备使用
        /// </summary>
        public DataTable Club_Store_GetStoreListCout(long WareHouseID, long MerchID)
        {
            // Returns the whole result table of Proc_Club_Store_GetStoreListCout for a warehouse
            // and merchandise pair, rather than a single TempID.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_Store_GetStoreListCout";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@WareHouseID,@MerchID";
            Params.Add("WareHouseID", WareHouseID, SqlDbType.BigInt);
            Params.Add("MerchID", MerchID, SqlDbType.BigInt);

            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();

            return _DataTable;
        }

        /// <summary>
        /// 安全库存管理
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <param name="CommID"></param>
        /// <param name="MerchID"></param>
        /// <returns></returns>
        public DataTable Club_Store_LoadSafeStoreList(string OrganCode,int CommID,long MerchID,int IsOrgan)
        {
            // Sends OrganCode as a string, CommID and IsOrgan as Int, and MerchID as BigInt in
            // every call, then returns the whole result table.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_StoreSafeStoreList_Filter";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@OrganCode,@CommID,@MerchID,@IsOrgan,";
            Params.Add("OrganCode", OrganCode, 20);
            Params.Add("CommID", CommID, SqlDbType.Int);            
            Params.Add("MerchID", MerchID, SqlDbType.BigInt);
            Params.Add("IsOrgan", IsOrgan, SqlDbType.Int);

            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();

            return _DataTable;
        }

        #endregion
        #region
        /// <summary>
        /// 药品库存验证
        /// </summary>
        /// <param name="WareHouseID"></param>
        /// <param name="MerchID"></param>
        /// <returns></returns>
        public string Club_Store_CheckMaxCount(long WareHouseID, long MerchID,decimal Quantity)
        {
            // Quantity is declared as Decimal, so fractional quantities reach
            // Proc_Club_Store_CheckMaxCount. The result is the first row's TempID, and an empty
            // result throws.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_Store_CheckMaxCount";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@WareHouseID,@MerchID,@Quantity";
            Params.Add("WareHouseID", WareHouseID, SqlDbType.BigInt);
            Params.Add("MerchID", MerchID, SqlDbType.BigInt);
            Params.Add("Quantity", Quantity, SqlDbType.Decimal);

            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();

            return _DataTable.Rows[0]["TempID"].ToString();
        }

        public string Club_Store_CheckDefaultStoreCount(int CommID, long MerchID, long Quantity)
        {
            // Runs Proc_Club_Store_CheckDefaultStoreCount for CommID, MerchID and Quantity.
            // Quantity is declared as SqlDbType.Int.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_Store_CheckDefaultStoreCount";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@CommID,@MerchID,@Quantity";
            Params.Add("CommID", CommID, SqlDbType.Int);
            Params.Add("MerchID", MerchID, SqlDbType.BigInt);
            Params.Add("Quantity", Quantity, SqlDbType.Int);

            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();
            // When the procedure returns no rows, this returns "0" instead of throwing. CheckCount
            // and CheckMaxCount index Rows[0] directly instead.
            if (_DataTable.Rows.Count > 0)
            {
                return _DataTable.Rows[0]["TempID"].ToString();
            }
            else
                return "0";
        }

        public string Club_Store_CheckStoreCount(int CommID)
        {
            // Sends a single Int CommID to Proc_Club_Store_CheckStoreCount.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_Store_CheckStoreCount";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@CommID";
            Params.Add("CommID", CommID, SqlDbType.Int);
            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();
            // An empty result gives "0"; otherwise the first row's TempID text is returned.
            if (_DataTable.Rows.Count > 0)
            {
                return _DataTable.Rows[0]["TempID"].ToString();
            }
            else
                return "0";
        }

        public string Club_Store_CheckStoreCountCorp(string OrganCode)
        {
            // Same as Club_Store_CheckStoreCount but keyed by an OrganCode string, with the same
            // "0" fallback for an empty result.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_Store_CheckStoreCountCorp";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@OrganCode";
            Params.Add("OrganCode", OrganCode, 20);
            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();
            if (_DataTable.Rows.Count > 0)
            {
                return _DataTable.Rows[0]["TempID"].ToString();
            }
            else
                return "0";
        }



        public string Club_Merchandise_CheckCostID(int CommID,long MerchID)
        {
            // Asks Proc_Club_CheckMerchandiseCostID about a CommID and MerchID pair, and falls
            // back to "0" when no row comes back.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_CheckMerchandiseCostID";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@CommID,@MerchID";
            Params.Add("CommID", CommID, SqlDbType.Int);
            Params.Add("MerchID", MerchID, SqlDbType.BigInt);
            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();
            if (_DataTable.Rows.Count > 0)
            {
                return _DataTable.Rows[0]["TempID"].ToString();
            }
            else
                return "0";
        }


        public DataTable Club_Store_PurchaseHistoryPrice(string OrganCode, long MerchID)
        {
            // OrganCode is added with 50 as its third argument, where most string parameters here
            // use 20. The table from DAccess is returned directly, with no Dispose call in this
            // method.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_PurchaseHistoryPrice_Filter";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@OrganCode,@MerchID";
            Params.Add("OrganCode", OrganCode, 50);
            Params.Add("MerchID", MerchID, SqlDbType.BigInt);
            return DAccess.DataTable(Params);
        }

        #region
        public DataTable Club_CostItem_Filter(int CommID)
        {
            // Returns the Proc_Club_CostItem_Filter table for one CommID straight from DAccess,
            // without calling Dispose.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_CostItem_Filter";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@CommID";
            Params.Add("CommID", CommID, SqlDbType.Int);
            return DAccess.DataTable(Params);
        }
        #endregion

        #endregion

        #region 请领单,请领单明细
        public void Club_AskForReceipt_Base_Insert(ref TbClubAskForReceipt Item)
        {
            // Header insert for an ask-for receipt. It runs through DataTable so that the new key
            // comes back in the first row.
            RDAClubAskForReceipt Rda = new RDAClubAskForReceipt();
            Rda.Item = Item;

            DbParamters Params = Rda.SQLParamters(DbParamtersEnum.Insert);

            DataTable _DataTable = this.DAccess.DataTable(Params);

            // The IDENTITY text is converted to Int64 and written to Item.ReceiptID, so the caller
            // holds the new header key after the call, ready to attach detail rows. A missing row
            // or a null value throws here.
            Item.ReceiptID = Convert.ToInt64(_DataTable.Rows[0]["IDENTITY"].ToString());

            this.Dispose();
        }
        public void Club_AskForReceipt_Base_Update(ref TbClubAskForReceipt Item)
        {
            // Builds Update parameters from the whole ask-for receipt header and runs them with
            // Excute.
            RDAClubAskForReceipt Rda = new RDAClubAskForReceipt();
            Rda.Item = Item;

            DbParamters Params = Rda.SQLParamters(DbParamtersEnum.Update);

            this.DAccess.Excute(Params);

            this.Dispose();
        }
        public void Club_AskForReceipt_Base_Delete(Int64 ReceiptID)
        {
            RDAClubAskForReceipt Rda = new RDAClubAskForReceipt();
            // ReceiptID is the only field set on the new item before the Delete parameters are
            // built.
            Rda.Item.ReceiptID = ReceiptID;
            
            DbParamters Params = Rda.SQLParamters(DbParamtersEnum.Delete);

            this.DAccess.Excute(Params);

            this.Dispose();
        }
        public DataTable Club_AskForReceipt_Base_Filter(ref TbClubAskForReceipt Item)
        {
            // Returns the ask-for receipt headers selected by Filter parameters built from Item.
            RDAClubAskForReceipt Rda = new RDAClubAskForReceipt();
            Rda.Item = Item;

            DbParamters Params = Rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable _DataTable = this.DAccess.DataTable(Params);

            this.Dispose();

            return _DataTable;
        }

        public void Club_AskForReceiptDetail_Base_Insert(ref TbClubAskForReceiptDetail Item)
        {            
            // Detail insert runs with Excute, so no IDENTITY is read back into Item, unlike the
            // header insert above.
            RDAClubAskForReceiptDetail Rda = new RDAClubAskForReceiptDetail();
            Rda.Item = Item;

            DbParamters Params = Rda.SQLParamters(DbParamtersEnum.Insert);

            this.DAccess.Excute(Params);

            this.Dispose();
        }
        public void Club_AskForReceiptDetail_Base_Update(ref TbClubAskForReceiptDetail Item)
        {
            // Builds Update parameters from the whole detail item.
            RDAClubAskForReceiptDetail Rda = new RDAClubAskForReceiptDetail();
            Rda.Item = Item;

            DbParamters Params = Rda.SQLParamters(DbParamtersEnum.Update);

            this.DAccess.Excute(Params);

            this.Dispose();
        }
        public void Club_AskForReceiptDetail_Base_Delete(Int32 RecordID)
        {
            RDAClubAskForReceiptDetail Rda = new RDAClubAskForReceiptDetail();
            // RecordID alone is set on the new item before the Delete parameters are built.
            Rda.Item.RecordID = RecordID;
            
            DbParamters Params = Rda.SQLParamters(DbParamtersEnum.Delete);
            
            this.DAccess.Excute(Params);

            this.Dispose();
        }
        public DataTable Club_AskForReceiptDetail_Base_Filter(ref TbClubAskForReceiptDetail Item)
        {
            // Returns the ask-for receipt detail rows selected by Filter parameters built from
            // Item.
            RDAClubAskForReceiptDetail Rda = new RDAClubAskForReceiptDetail();
            Rda.Item = Item;

            DbParamters Params = Rda.SQLParamters(DbParamtersEnum.Filter);

            DataTable _DataTable = this.DAccess.DataTable(Params);

            this.Dispose();

            return _DataTable;
        }

        public DataTable Club_AskForReceiptDetail_Base_GetDetailFilter(ref TbClubAskForReceiptDetail Item)
        {
            // Follows the same steps as Club_ReceiptDetail_Base_GetDetailFilter, but stores the
            // table on TbClubAskForReceipt instead.
            RDAClubAskForReceiptDetail Rda = new RDAClubAskForReceiptDetail();
            Rda.Item = Item;

            DbParamters Params = Rda.SQLParamters(DbParamtersEnum.Filter);

            DataTable _DataTable = DAccess.DataTable(Params);
            DataColumn dc = new DataColumn();
            dc.ColumnName = "RandCode";
            dc.DataType = System.Type.GetType("System.String");
            _DataTable.Columns.Add(dc);
            foreach (DataRow row in _DataTable.Rows)
            {
                // RandCode mirrors RecordID as text. For example, RecordID 12 gives "12".
                row["RandCode"] = row["RecordID"].ToString();
            }
            dc = new DataColumn();
            dc.ColumnName = "IsTempDelete";
            dc.DataType = System.Type.GetType("System.String");
            _DataTable.Columns.Add(dc);
            foreach (DataRow row in _DataTable.Rows)
            {
                // Marks every loaded row with IsTempDelete 0.
                row["IsTempDelete"] = 0;
            }

            // Replaces any table held on SessionTbClubAskForReceiptDetail, and the caller receives
            // the same instance.
            TbClubAskForReceipt.SessionTbClubAskForReceiptDetail = _DataTable;

            return _DataTable;
        }

        public DataTable Club_AskForReceipt_GetOaMaterial(string ReceiptSign, string Type)
        {
            // Sends ReceiptSign and Type to Proc_Club_AskForReceipt_GetOaMaterial, both with 3999
            // as the third Add argument, and returns the whole result table.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_AskForReceipt_GetOaMaterial";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@ReceiptSign,@Type";
            Params.Add("ReceiptSign", ReceiptSign, 3999);
            Params.Add("Type", Type, 3999);

            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();

            return _DataTable;
        }

        #endregion

        #region
        public string Club_AskForReceipt_GetMaxNumComm(string TypeCode, string CommID, int IsOrgan)
        {
            // Same call shape as Club_Receipt_GetMaxNumComm, but CommID is added with
            // SqlDbType.VarChar instead of the size-style argument. An empty result makes Rows[0]
            // throw.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_AskForReceipt_GetMaxNumComm";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@TypeCode,@CommID,@IsOrgan";
            Params.Add("TypeCode", TypeCode, 20);
            Params.Add("CommID", CommID, SqlDbType.VarChar);
            Params.Add("IsOrgan", IsOrgan, SqlDbType.Int);

            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();

            return _DataTable.Rows[0]["TempID"].ToString();
        }
        public DataTable Club_AskForReceipt_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages over view_Club_AskForReceipt_Filter, sorted by RegDate and keyed by ReceiptID,
            // with CnnFlag 1.
            DataTable _returnTable = null;
            string table = "view_Club_AskForReceipt_Filter";
            string fldName = "*";
            //分页的条件
            string fldSort = "RegDate";
            int CnnFlag = 1;
            string fldSortType = "";
            string id = "ReceiptID";
            int AllRecordFlag = 0;

            fldSortType = " ";
            // The view is aliased A, so SQLEx may qualify columns, for example " AND
            // A.ReceiptID=8".
            fldSortType = "SELECT * FROM view_Club_AskForReceipt_Filter A WHERE 1=1 " + SQLEx;

            _returnTable = GetProcCutPagesPage(out Counts, out pageCount, table, fldName, PageSize, PageNo, fldSort, CnnFlag, fldSortType, id, AllRecordFlag);

            return _returnTable;
        }

        public DataTable Club_AskForReceipt_GetAmount(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Uses the paging helper to fetch a total instead of a list of rows.
            DataTable _returnTable = null;
            string table = "view_Club_AskForReceipt_Filter";
            string fldName = "*";
            //分页的条件
            string fldSort = "PaidAmount";
            int CnnFlag = 1;
            string fldSortType = "";
            string id = "PaidAmount";
            int AllRecordFlag = 0;

            fldSortType = " ";
            // This query is a SUM, so it yields a single aggregate row. The sort field and key
            // both name PaidAmount, the only column it returns.
            fldSortType = "SELECT SUM(PaidAmount) AS PaidAmount FROM view_Club_AskForReceipt_Filter A WHERE 1=1 " + SQLEx;

            // Counts and pageCount are passed in the same swapped order as the other paging
            // methods.
            _returnTable = GetProcCutPagesPage(out Counts, out pageCount, table, fldName, PageSize, PageNo, fldSort, CnnFlag, fldSortType, id, AllRecordFlag);

            return _returnTable;
        }
        
        public DataTable Club_AskForReceiptDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages over view_Club_AskForReceiptDetail_Filter, sorted by RegDate and keyed by
            // ReceiptID, so rows are grouped under their receipts' keys.
            DataTable _returnTable = null;
            string table = "view_Club_AskForReceiptDetail_Filter";
            string fldName = "*";
            //分页的条件
            string fldSort = "RegDate";
            int CnnFlag = 1;
            string fldSortType = "";
            string id = "ReceiptID";
            int AllRecordFlag = 0;

            fldSortType = " ";
            // SQLEx follows "WHERE 1=1 " on a view aliased A, just as in
            // Club_AskForReceipt_CutPage.
            fldSortType = "SELECT * FROM view_Club_AskForReceiptDetail_Filter A WHERE 1=1 " + SQLEx;

            _returnTable = GetProcCutPagesPage(out Counts, out pageCount, table, fldName, PageSize, PageNo, fldSort, CnnFlag, fldSortType, id, AllRecordFlag);

            return _returnTable;
        }
        #endregion

        //----------------------------------------------出库
        #region
        /// <summary>
        /// 修改单供应商
        /// </summary>
        /// <param name="RecordID"></param>
        /// <param name="SupplierID"></param>
        public void Club_Receipt_SupplierUpdate(string RecordID, string SupplierID)
        {
            // Sends RecordID and SupplierID as strings to Proc_Club_Receipt_SupplierUpdate and
            // returns nothing.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_Receipt_SupplierUpdate";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@RecordID,@SupplierID";
            Params.Add("RecordID", RecordID, 20);
            Params.Add("SupplierID", SupplierID, 20);

            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();
        }
        /// <summary>
        /// 修改所有供应商
        /// </summary>
        /// <param name="RecordID"></param>
        /// <param name="SupplierID"></param>
        public void Club_Receipt_SupplierUpdateAll(string RecordID, string SupplierID)
        {
            // Takes the same two string parameters as Club_Receipt_SupplierUpdate but calls
            // Proc_Club_Receipt_SupplierUpdateAll instead.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_Receipt_SupplierUpdateAll";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@RecordID,@SupplierID";
            Params.Add("RecordID", RecordID, 20);
            Params.Add("SupplierID", SupplierID, 20);

            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();
        }

        /// <summary>
		/// 生成请领单
		/// </summary>
		/// <param name="ReceiptID"></param>
		public void Club_Receipt_BuildAskForReceipt(long ReceiptID)
		{
			// Runs Proc_Club_Receipt_BuildAskForReceipt for one receipt id, sent as BigInt.
			DbParamters Params = new DbParamters();
			Params.CommandText = "Proc_Club_Receipt_BuildAskForReceipt";
			Params.CommandType = CommandType.StoredProcedure;
			
			Params.ProcParamters = "@ReceiptID";
			Params.Add("ReceiptID", ReceiptID, SqlDbType.BigInt);			

			DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();
		}

        /// <summary>
        /// 生成请领单
        /// </summary>
        /// <param name="ReceiptID"></param>
        public void Club_Receipt_InsertAskForReceipt(long ReceiptID)
        {
            // Shares its summary with the method above but calls a different procedure,
            // Proc_Club_Receipt_InsertAskForReceipt.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_Receipt_InsertAskForReceipt";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@ReceiptID";
            Params.Add("ReceiptID", ReceiptID, SqlDbType.BigInt);

            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();
        }

        /// <summary>
        /// Sends six values for one Int RecordID. Price, Quantity, PlanQuantity and PlanMoney are
        /// declared as Decimal, and MaterialSupplierID is a string passed with 50 as its third
        /// argument.
        /// </summary>
        public void Club_Receipt_UpdateAskForReceipt(int RecordID, decimal Price, decimal Quantity, decimal PlanMoney, decimal PlanQuantity, string MaterialSupplierID)
        {
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_Club_Receipt_UpdateAskForReceipt";
            Params.CommandType = CommandType.StoredProcedure;

            Params.ProcParamters = "@RecordID,@Price,@Quantity,@PlanMoney,@PlanQuantity,@MaterialSupplierID";
            Params.Add("RecordID", RecordID, SqlDbType.Int);
            Params.Add("Price", Price, SqlDbType.Decimal);
            Params.Add("Quantity", Quantity, SqlDbType.Decimal);
            Params.Add("PlanQuantity", PlanQuantity, SqlDbType.Decimal);
            Params.Add("PlanMoney", PlanMoney, SqlDbType.Decimal);
            Params.Add("MaterialSupplierID", MaterialSupplierID, 50);

            DataTable _DataTable = DAccess.DataTable(Params);

            this.Dispose();
        }
        #endregion
	}
}
