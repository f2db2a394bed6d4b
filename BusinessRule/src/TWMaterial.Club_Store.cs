/*
 * Runs the database work for TWMaterial's club materials module: stock listings, safety stock,
 * material request headers and details, receipt building and a set of numeric checks. Two call
 * shapes recur. Row-based methods hand a DBComTables item to a matching RuleDataAchieve helper,
 * which builds Insert, Update, Delete or Filter parameters; direct methods name a Proc_Club_*
 * stored procedure and add typed parameters themselves. Paged listings build a SELECT over a view
 * plus a caller-supplied WHERE fragment and pass it to GetProcCutPagesPage. Check methods return
 * the TempID column of the first result row as a string, and the two GetDetailFilter methods also
 * publish their table to static session members.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace BusinessRule
{
    public partial class TWMaterial
    {
        /// <summary>  
        /// 查询当前部门物料领用记录
        /// </summary>
        public DataTable Club_ReceiptDetail_Base_Filter(ref DBComTables.Club.TbClubReceiptDetail Item)
        {
            // Filter mode: the helper builds the query from whatever fields the caller set on
            // Item, and the rows come back exactly as fetched, without the two extra columns that
            // Club_ReceiptDetail_Base_GetDetailFilter adds.
            RuleDataAchieve.Club.RDAClubReceiptDetail myRDA = new RuleDataAchieve.Club.RDAClubReceiptDetail();
            myRDA.Item = Item;
            KernelDev.DataAccess.DbParamters myDbParms = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(myDbParms);
            // Dispose() runs after the table has been fetched and before it is returned, so the
            // caller still receives the full result.
            Dispose();
            return dt;
        }

        /// <summary>
        /// 查询当前部门物料领用记录
        /// </summary>
        public DataTable Club_ReceiptDetail_Base_GetDetailFilter(ref DBComTables.Club.TbClubReceiptDetail Item)
        {
            // Runs the same filter query as Club_ReceiptDetail_Base_Filter, then turns the result
            // into a working detail table by appending two string columns and assigning it to a
            // static member.
            RuleDataAchieve.Club.RDAClubReceiptDetail myRDA = new RuleDataAchieve.Club.RDAClubReceiptDetail();
            myRDA.Item = Item;
            KernelDev.DataAccess.DbParamters myDbParms = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable myDT = DAccess.DataTable(myDbParms);

            // RandCode gives every row a string key copied from its database RecordID, so a row
            // with RecordID 1523 gets RandCode "1523".
            DataColumn myDC = new DataColumn();
            myDC.ColumnName = "RandCode";
            myDC.DataType = Type.GetType("System.String");
            myDT.Columns.Add(myDC);

            // The loop runs only after the column has been added, because myDR["RandCode"] cannot
            // be assigned until the column exists; an empty result simply skips the loop.
            foreach (DataRow myDR in myDT.Rows)
            {
                myDR["RandCode"] = myDR["RecordID"].ToString();
            }
            // The second column is added the same way, and again before its loop, for the same
            // reason.
            myDC = new DataColumn();
            myDC.ColumnName = "IsTempDelete";
            myDC.DataType = Type.GetType("System.String");
            myDT.Columns.Add(myDC);

            foreach (DataRow myDR in myDT.Rows)
            {
                // Every row loaded from the database starts with 0 in IsTempDelete, written into a
                // string-typed column.
                myDR["IsTempDelete"] = 0;
            }
            // The finished table is assigned to the static SessionTbClubReceiptDetail on
            // TbClubReceipt and replaces any table it held before; other code that reads that
            // member sees this table.
            DBComTables.Club.TbClubReceipt.SessionTbClubReceiptDetail = myDT;
            return myDT;
        }

        /// <summary>
        /// 初始化仓库，虚拟库建立入库单出库单
        /// </summary>
        /// <param name="ReceiptID"></param>
        public void Club_Receipt_BuildReceipt(long ReceiptID)
        {
            // Calls Proc_Club_Receipt_BuildReceipt for one receipt id sent as BigInt. The returned
            // table is not used, so the call matters only for the procedure's own effects.
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_Receipt_BuildReceipt";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@ReceiptID";
            myDbParms.Add("ReceiptID", ReceiptID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(myDbParms);
            Dispose();
        }
        /// <summary>
        /// 插入单据，生成单据编号
        /// </summary>
        /// <param name="ReceiptID"></param>
        public DataTable Club_Receipt_InsertReceipt(long ReceiptID)
        {
            // The parameter set is built in the same way as the other procedure calls, and the
            // extra steps come before execution.
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_Receipt_InsertReceipt";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@ReceiptID";
            myDbParms.Add("ReceiptID", ReceiptID, SqlDbType.BigInt);


            // The order matters: PrepareCall receives the parameters first, the output parameter
            // @RetReceiptId (VarChar, 50) is registered next, and only then does DAccess.DataTable
            // run the procedure. This method never reads the output value; the caller gets only
            // the returned table.
            DAccess.PrepareCall(myDbParms);
            DAccess.RegisterOutParameter("@RetReceiptId", SqlDbType.VarChar, 50);

            DataTable dt = DAccess.DataTable(myDbParms);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Calls Proc_Club_Receipt_InsertInOutReceipt with an incoming and an outgoing receipt id,
        /// both sent as BigInt, and discards the result table.
        /// </summary>
        public void Club_Receipt_InsertInOutReceipt(long ReceiptInID, long ReceiptOutID)
        {
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_Receipt_InsertInOutReceipt";
            myDbParms.CommandType = CommandType.StoredProcedure;
            // Here ProcParamters lists the same two names as the Add calls, each with an @ prefix,
            // in the same order.
            myDbParms.ProcParamters = "@ReceiptInID,@ReceiptOutID";
            myDbParms.Add("ReceiptInID", ReceiptInID, SqlDbType.BigInt);
            myDbParms.Add("ReceiptOutID", ReceiptOutID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(myDbParms);
            Dispose();
        }

        /// <summary>
        /// 界面显示分页查询仓库及物料库存信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        public DataTable Club_Store_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Builds a paged listing over view_Club_Store_Filter, keyed and ordered by MerchID,
            // with Order and Sorttype both 0. The view name, key and sort settings go to the
            // paging helper separately from the full query text.
            DataTable dt = null;

            string TableName = "view_Club_Store_Filter";
            string Source = "*";
            string Keys = "MerchID";
            int Order = 0;
            string querySql = "";
            string OrderfldName = "MerchID";
            int Sorttype = 0;

            querySql = " ";
            // SQLEx is appended right after "WHERE 1=1 ", so it must be empty or begin with a
            // connective. For example, SQLEx " AND WareHouseID = 3" yields "SELECT * FROM
            // view_Club_Store_Filter WHERE 1=1  AND WareHouseID = 3", while an empty SQLEx selects
            // every row of the view.
            querySql = "SELECT * FROM view_Club_Store_Filter WHERE 1=1 " + SQLEx;
            // The helper takes Counts before pageCount, the reverse of this method's parameter
            // order, and PageSize before PageNo; GetProcCutPagesPage fills both out values.
            dt = GetProcCutPagesPage(out Counts, out pageCount, TableName, Source, PageSize, PageNo, Keys, Order, querySql, OrderfldName, Sorttype);
            return dt;
        }

        /// <summary>
        /// 界面显示分页查询仓库及物料库存信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        public DataTable Club_StoreOrgan_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // Works the same way as Club_Store_CutPage but reads view_Club_StoreOrgan_Filter, with
            // the same MerchID key and zero sort settings.
            string TableName = "view_Club_StoreOrgan_Filter";
            string Source = "*";
            string Keys = "MerchID";
            int Order = 0;
            string querySql = "";
            string OrderfldName = "MerchID";
            int Sorttype = 0;

            querySql = " ";
            // The same "WHERE 1=1 " plus SQLEx rule applies, so fragments written for
            // Club_Store_CutPage fit here only if the organ view has the columns they name.
            querySql = "SELECT * FROM view_Club_StoreOrgan_Filter WHERE 1=1 " + SQLEx;
            dt = GetProcCutPagesPage(out Counts, out pageCount, TableName, Source, PageSize, PageNo, Keys, Order, querySql, OrderfldName, Sorttype);
            return dt;
        }

        /// <summary>
        /// 检查当前仓库中物料库存记录
        /// </summary>
        /// <param name="WareHouseID"></param>
        /// <param name="MerchID"></param>
        public string Club_Store_CheckCount(long WareHouseID, long MerchID)
        {
            // Sends one warehouse and material pair to Proc_Club_Store_CheckCount and returns the
            // TempID column of the first row as a string; the procedure decides what that value
            // means.
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_Store_CheckCount";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@WareHouseID,@MerchID";
            myDbParms.Add("WareHouseID", WareHouseID, SqlDbType.BigInt);
            myDbParms.Add("MerchID", MerchID, SqlDbType.BigInt);
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
            // The row is read without checking Rows.Count, so an empty result makes Rows[0] throw
            // instead of returning a default. The guarded checks further down return "0" in that
            // case.
            return myDT.Rows[0]["TempID"].ToString();
        }



        /// <summary>
        /// 更新库存出入库方式及限额设置
        /// </summary>
        /// <param name="InOutStoreMethod"></param>
        /// <param name="LimitMoney"></param>
        public void Club_Store_InOutStoreMethod_Update(int InOutStoreMethod, int LimitMoney)
        {
            // Both int arguments are sent as BigInt, which every int value fits; the result table
            // is discarded.
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_InOutStoreMethod_Update";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@InOutStoreMethod,@LimitMoney";
            myDbParms.Add("InOutStoreMethod", InOutStoreMethod, SqlDbType.BigInt);
            myDbParms.Add("LimitMoney", LimitMoney, SqlDbType.BigInt);
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
        }
        /// <summary>
        /// 查询库存出入库方式设置
        /// </summary>
        public DataTable Club_Store_InOutStoreMethod_Filter()
        {
            // The procedure is called with no parameters, and its table comes back unchanged.
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_InOutStoreMethod_Filter";
            myDbParms.CommandType = CommandType.StoredProcedure;
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
            return myDT;
        }

        /// <summary>
        /// 增加一个物料安全库存
        /// </summary>
        /// <param name="Item"></param>
        public DataTable Club_StoreSafeCount_Base_Insert(ref DBComTables.Club.TbClubStoreSafeCount Item)
        {
            // Insert mode: the first row of the result must contain an IDENTITY column holding the
            // key generated for the new record.
            RuleDataAchieve.Club.RDAClubStoreSafeCount myRDA = new RuleDataAchieve.Club.RDAClubStoreSafeCount();
            myRDA.Item = Item;
            KernelDev.DataAccess.DbParamters myDbParms = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable InfoIdTable = DAccess.DataTable(myDbParms);
            // The key is parsed from its string form and written back to Item.InfoId; for example,
            // an IDENTITY of "87" becomes 87. If the row or column is missing, this line throws
            // before Dispose() is reached.
            Item.InfoId = Convert.ToInt64(InfoIdTable.Rows[0]["IDENTITY"].ToString());
            Dispose();
            return InfoIdTable;
        }

        /// <summary>
        /// 更新一个物料安全库存
        /// </summary>
        /// <param name="Item"></param>
        public void Club_StoreSafeCount_Base_Update(ref DBComTables.Club.TbClubStoreSafeCount Item)
        {
            // The update goes through DAccess.Excute because no rows are needed back, unlike the
            // insert, which has to read the IDENTITY row.
            RuleDataAchieve.Club.RDAClubStoreSafeCount myRDA = new RuleDataAchieve.Club.RDAClubStoreSafeCount();
            myRDA.Item = Item;
            KernelDev.DataAccess.DbParamters myDbParms = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(myDbParms);
            Dispose();
        }

        /// <summary>
        ///  删除一个物料安全库存
        /// </summary>
        /// <param name="InfoId"></param>
        public void Club_StoreSafeCount_Base_Delete(long InfoId)
        {
            // Only InfoId is set, on the Item that the newly constructed helper already holds, so
            // the caller never builds a TbClubStoreSafeCount to delete one.
            RuleDataAchieve.Club.RDAClubStoreSafeCount myRDA = new RuleDataAchieve.Club.RDAClubStoreSafeCount();
            myRDA.Item.InfoId = InfoId;
            KernelDev.DataAccess.DbParamters myDbParms = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(myDbParms);
            Dispose();
        }

        /// <summary>
        /// 查询一个物料安全库存
        /// </summary>
        /// <param name="Item"></param>
        public DataTable Club_StoreSafeCount_Base_Filter(ref DBComTables.Club.TbClubStoreSafeCount Item)
        {
            // The caller's Item serves as the filter criteria, and the fetched table is returned
            // as is.
            RuleDataAchieve.Club.RDAClubStoreSafeCount myRDA = new RuleDataAchieve.Club.RDAClubStoreSafeCount();
            myRDA.Item = Item;
            KernelDev.DataAccess.DbParamters myDbParms = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
            return myDT;
        }


        /// <summary>
        /// Sends an AskRecordID and a Decimal quantity to Proc_Club_CheckPurchaseCount, so
        /// fractional quantities pass through unchanged. The first-row TempID is read with no
        /// row-count guard.
        /// </summary>
        public string Club_Store_CheckPurchaseCount(long AskRecordID, decimal Quantity)
        {
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_CheckPurchaseCount";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@AskRecordID,@Quantity";
            myDbParms.Add("AskRecordID", AskRecordID, SqlDbType.BigInt);
            myDbParms.Add("Quantity", Quantity, SqlDbType.Decimal);
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
            return myDT.Rows[0]["TempID"].ToString();
        }

        /// <summary>
        /// Sends a total amount, iCommID and a receipt date to Proc_Club_CheckPurchaseSingerCount
        /// and returns the first-row TempID; an empty result throws on Rows[0].
        /// </summary>
        public string Club_Store_CheckPurchaseSingerCount(decimal AllMoney, int iCommID,string ReceiptDate)
        {
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_CheckPurchaseSingerCount";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@AllMoney,@iCommID,@ReceiptDate";
            myDbParms.Add("AllMoney", AllMoney, SqlDbType.Decimal);
            myDbParms.Add("iCommID", iCommID, SqlDbType.BigInt);
            // ReceiptDate is passed as a string with 20 as the third argument instead of an
            // SqlDbType, the same form used for the other string parameters here, so the date text
            // reaches the procedure exactly as the caller formatted it.
            myDbParms.Add("ReceiptDate",ReceiptDate, 20);
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
            return myDT.Rows[0]["TempID"].ToString();
        }
        /// <summary>
        /// Runs the same amount check as Club_Store_CheckPurchaseSingerCount, keyed by OrganCode
        /// (length 20) instead of iCommID, through Proc_Club_CheckPurchaseSingerCountCorp.
        /// </summary>
        public string Club_Store_CheckPurchaseSingerCountCorp(decimal AllMoney, string OrganCode, string ReceiptDate)
        {
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_CheckPurchaseSingerCountCorp";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@AllMoney,@OrganCode,@ReceiptDate";
            myDbParms.Add("AllMoney", AllMoney, SqlDbType.Decimal);
            myDbParms.Add("OrganCode", OrganCode, 20);
            myDbParms.Add("ReceiptDate",ReceiptDate, 20);
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
            return myDT.Rows[0]["TempID"].ToString();
        }

        /// <summary>
        /// Returns the whole table from Proc_Club_Store_GetStoreListCout for one warehouse and
        /// material, without reshaping it or reading TempID.
        /// </summary>
        public DataTable Club_Store_GetStoreListCout(long WareHouseID, long MerchID)
        {
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_Store_GetStoreListCout";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@WareHouseID,@MerchID";
            myDbParms.Add("WareHouseID", WareHouseID, SqlDbType.BigInt);
            myDbParms.Add("MerchID", MerchID, SqlDbType.BigInt);
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
            return myDT;
        }

        /// <summary>
        /// All four values are sent on every call: OrganCode as a 20-length string, CommID and
        /// IsOrgan as Int and MerchID as BigInt.
        /// </summary>
        public DataTable Club_Store_LoadSafeStoreList(string OrganCode, int CommID, long MerchID, int IsOrgan)
        {
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_StoreSafeStoreList_Filter";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@OrganCode,@CommID,@MerchID,@IsOrgan,";
            myDbParms.Add("OrganCode", OrganCode, 20);
            myDbParms.Add("CommID", CommID, SqlDbType.Int);
            myDbParms.Add("MerchID", MerchID, SqlDbType.BigInt);
            myDbParms.Add("IsOrgan",IsOrgan , SqlDbType.Int);
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
            return myDT;
        }

        /// <summary>
        /// Sends a proposed Decimal quantity for a warehouse and material pair to
        /// Proc_Club_Store_CheckMaxCount and returns the first-row TempID, again without a
        /// row-count guard.
        /// </summary>
        public string Club_Store_CheckMaxCount(long WareHouseID, long MerchID, decimal Quantity)
        {
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_Store_CheckMaxCount";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@WareHouseID,@MerchID,@Quantity";
            myDbParms.Add("WareHouseID", WareHouseID, SqlDbType.BigInt);
            myDbParms.Add("MerchID", MerchID, SqlDbType.BigInt);
            myDbParms.Add("Quantity", Quantity, SqlDbType.Decimal);
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
            return myDT.Rows[0]["TempID"].ToString();
        }

        /// <summary>
        /// Quantity is declared long here but is added with SqlDbType.Int, whereas the other
        /// quantity checks send Decimal.
        /// </summary>
        public string Club_Store_CheckDefaultStoreCount(int CommID, long MerchID,long Quantity)
        {
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_Store_CheckDefaultStoreCount";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@CommID,@MerchID,@Quantity";
            myDbParms.Add("CommID", CommID, SqlDbType.Int);
            myDbParms.Add("MerchID", MerchID, SqlDbType.BigInt);
            myDbParms.Add("Quantity", Quantity, SqlDbType.Int);
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
            // Unlike the checks above, an empty result returns "0" instead of throwing, so the
            // caller always gets a string.
            if (myDT.Rows.Count > 0)
            {
                return myDT.Rows[0]["TempID"].ToString();
            }
            else
             return "0";
        }

        /// <summary>
        /// Follows the same guarded pattern: one CommID goes in, and the first-row TempID comes
        /// out, or "0" when the procedure returns no rows.
        /// </summary>
        public string Club_Store_CheckStoreCount(int CommID)
        {
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_Store_CheckStoreCount";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@CommID";
            myDbParms.Add("CommID", CommID, SqlDbType.Int);
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
            if (myDT.Rows.Count > 0)
            {
                return myDT.Rows[0]["TempID"].ToString();
            }
            else
                return "0";
        }
        /// <summary>
        /// Works like Club_Store_CheckStoreCount but is keyed by an OrganCode string of length 20
        /// instead of CommID, with the same "0" fallback.
        /// </summary>
        public string Club_Store_CheckStoreCountCorp(string OrganCode)
        {
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_Store_CheckStoreCountCorp";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@OrganCode";
            myDbParms.Add("OrganCode", OrganCode, 20);
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
            if (myDT.Rows.Count > 0)
            {
                return myDT.Rows[0]["TempID"].ToString();
            }
            else
                return "0";
        }

        /// <summary>
        /// <![CDATA[ 
        /// /// 检查当前物料是否已设置物料出入库金蝶科目
        /// ]]>
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="MerchID"></param>
        public string Club_Merchandise_CheckCostID(int CommID, long MerchID)
        {
            // Sends CommID and MerchID to Proc_Club_CheckMerchandiseCostID and returns the
            // first-row TempID, or "0" when no row comes back.
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_CheckMerchandiseCostID";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@CommID,@MerchID";
            myDbParms.Add("CommID", CommID, SqlDbType.Int);
            myDbParms.Add("MerchID", MerchID, SqlDbType.BigInt);
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
            if (myDT.Rows.Count > 0)
            {
                return myDT.Rows[0]["TempID"].ToString();
            }
            else
                return "0";
        }

        /// <summary>
        /// <![CDATA[ 
        /// /// 界面显示物料自动价格确认
        /// ]]>
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <param name="MerchID"></param>
        public DataTable Club_Store_PurchaseHistoryPrice(string OrganCode, long MerchID)
        {
            // OrganCode is sent with length 50, wider than the 20 used elsewhere here.
            // DAccess.DataTable's result is returned directly, without calling Dispose().
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_PurchaseHistoryPrice_Filter";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@OrganCode,@MerchID";
            myDbParms.Add("OrganCode", OrganCode, 50);
            myDbParms.Add("MerchID", MerchID, SqlDbType.BigInt);
            return DAccess.DataTable(myDbParms);
        }

        /// <summary>
        /// <![CDATA[ 
        /// /// 查询物料成本项目
        /// ]]>
        /// </summary>
        /// <param name="CommID"></param>
        public DataTable Club_CostItem_Filter(int CommID)
        {
            // Returns Proc_Club_CostItem_Filter rows for one CommID directly; like
            // Club_Store_PurchaseHistoryPrice, it does not call Dispose().
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_CostItem_Filter";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@CommID";
            myDbParms.Add("CommID", CommID, SqlDbType.Int);
            return DAccess.DataTable(myDbParms);
        }
        /// <summary>
        /// 物料申请单单主表插入
        /// </summary> 
        public void Club_AskForReceipt_Base_Insert(ref DBComTables.Club.TbClubAskForReceipt Item)
        {

            // Inserts the request header. The new key comes back in the IDENTITY column and is
            // stored in Item.ReceiptID; since the method returns nothing, the ref item is the
            // caller's only way to learn the id.
            RuleDataAchieve.Club.RDAClubAskForReceipt myRDA = new RuleDataAchieve.Club.RDAClubAskForReceipt();
            myRDA.Item = Item;
            KernelDev.DataAccess.DbParamters myDbParms = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable InfoIdTable = DAccess.DataTable(myDbParms);
            // For example, an IDENTITY value of "2051" sets Item.ReceiptID to 2051.
            Item.ReceiptID = Convert.ToInt64(InfoIdTable.Rows[0]["IDENTITY"].ToString());
            Dispose();
        }
        /// <summary>
        /// 物料申请单单主表更新
        /// </summary>
        public void Club_AskForReceipt_Base_Update(ref DBComTables.Club.TbClubAskForReceipt Item)
        {
            // Updates the header through Excute, with every field taken from the caller's Item.
            RuleDataAchieve.Club.RDAClubAskForReceipt myRDA = new RuleDataAchieve.Club.RDAClubAskForReceipt();
            myRDA.Item = Item;
            KernelDev.DataAccess.DbParamters myDbParms = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(myDbParms);
            Dispose();
        }
        /// <summary>
        /// 物料申请单单主表删除
        /// </summary>
        /// <param name="ReceiptID">单据编号</param> 
        public void Club_AskForReceipt_Base_Delete(long ReceiptID)
        {
            // Deletes by ReceiptID alone, which is set on the helper's own Item.
            RuleDataAchieve.Club.RDAClubAskForReceipt myRDA = new RuleDataAchieve.Club.RDAClubAskForReceipt();
            myRDA.Item.ReceiptID = ReceiptID;
            KernelDev.DataAccess.DbParamters myDbParms = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(myDbParms);
            Dispose();
        }
        /// <summary>
        /// 物料申请单单主表查询
        /// </summary>
        public DataTable Club_AskForReceipt_Base_Filter(ref DBComTables.Club.TbClubAskForReceipt Item)
        {
            RuleDataAchieve.Club.RDAClubAskForReceipt myRDA = new RuleDataAchieve.Club.RDAClubAskForReceipt();
            myRDA.Item = Item;
            KernelDev.DataAccess.DbParamters myDbParms = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(myDbParms);
            Dispose();
            return dt;
        }
        /// <summary>  
        /// 插入物料申请单
        /// <param name="Item">单据明细类对象</param> 
        /// </summary>
        public void Club_AskForReceiptDetail_Base_Insert(ref DBComTables.Club.TbClubAskForReceiptDetail Item)
        {
            // The detail insert goes through Excute, so, unlike the header insert, no generated
            // key is read back into Item.
            RuleDataAchieve.Club.RDAClubAskForReceiptDetail myRDA = new RuleDataAchieve.Club.RDAClubAskForReceiptDetail();
            myRDA.Item = Item;
            KernelDev.DataAccess.DbParamters myDbParms = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(myDbParms);
            Dispose();
        }

        /// <summary>  
        /// 更新物料申请单
        /// <param name="Item">单据明细类对象</param> 
        /// </summary>
        public void Club_AskForReceiptDetail_Base_Update(ref DBComTables.Club.TbClubAskForReceiptDetail Item)
        {
            // Updates a detail row from the caller's Item through Excute; nothing is returned.
            RuleDataAchieve.Club.RDAClubAskForReceiptDetail myRDA = new RuleDataAchieve.Club.RDAClubAskForReceiptDetail();
            myRDA.Item = Item;
            KernelDev.DataAccess.DbParamters myDbParms = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(myDbParms);
            Dispose();
        }

        /// <summary>      
        /// 物料申请单
        /// 删除物料申请单
        /// </summary>
        public void Club_AskForReceiptDetail_Base_Delete(int RecordID)
        {
            // Deletes a detail by RecordID, an int here, while header ids in this class are long.
            RuleDataAchieve.Club.RDAClubAskForReceiptDetail myRDA = new RuleDataAchieve.Club.RDAClubAskForReceiptDetail();
            myRDA.Item.RecordID = RecordID;
            KernelDev.DataAccess.DbParamters myDbParms = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(myDbParms);
            Dispose();
        }

        /// <summary>  
        /// 物料申请单
        /// 查询物料申请单
        /// </summary>
        public DataTable Club_AskForReceiptDetail_Base_Filter(ref DBComTables.Club.TbClubAskForReceiptDetail Item)
        {
            // Plain filter on request details; the rows are returned without the extra columns
            // that the method below adds.
            RuleDataAchieve.Club.RDAClubAskForReceiptDetail myRDA = new RuleDataAchieve.Club.RDAClubAskForReceiptDetail();
            myRDA.Item = Item;
            KernelDev.DataAccess.DbParamters myDbParms = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(myDbParms);
            Dispose();
            return dt;
        }

        /// <summary>    
        /// 物料申请单
        /// 查询物料申请单
        /// </summary>
        public DataTable Club_AskForReceiptDetail_Base_GetDetailFilter(ref DBComTables.Club.TbClubAskForReceiptDetail Item)
        {
            // Does the same as Club_ReceiptDetail_Base_GetDetailFilter for request details, adding
            // the same RandCode and IsTempDelete string columns.
            RuleDataAchieve.Club.RDAClubAskForReceiptDetail myRDA = new RuleDataAchieve.Club.RDAClubAskForReceiptDetail();
            myRDA.Item = Item;
            KernelDev.DataAccess.DbParamters myDbParms = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable myDT = DAccess.DataTable(myDbParms);

            DataColumn myDC = new DataColumn();
            myDC.ColumnName = "RandCode";
            myDC.DataType = Type.GetType("System.String");
            myDT.Columns.Add(myDC);

            foreach (DataRow myDR in myDT.Rows)
            {
                // RandCode copies RecordID, so two rows share a RandCode only if they share a
                // RecordID.
                myDR["RandCode"] = myDR["RecordID"].ToString();
            }
            myDC = new DataColumn();
            myDC.ColumnName = "IsTempDelete";
            myDC.DataType = Type.GetType("System.String");
            myDT.Columns.Add(myDC);

            foreach (DataRow myDR in myDT.Rows)
            {
                // Every loaded request detail row starts with 0 in IsTempDelete.
                myDR["IsTempDelete"] = 0;
            }
            // Replaces the static request-detail session table on TbClubAskForReceipt. The
            // receipt-detail table set by Club_ReceiptDetail_Base_GetDetailFilter is a separate
            // member and stays untouched.
            DBComTables.Club.TbClubAskForReceipt.SessionTbClubAskForReceiptDetail = myDT;
            return myDT;
        }




        /// <summary>
        /// 物料领用单单主表查询
        /// </summary>
        /// <param name="ReceiptSign"></param>
        /// <param name="Type"></param>
        public DataTable Club_AskForReceipt_GetOaMaterial(string ReceiptSign, string Type)
        {
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_AskForReceipt_GetOaMaterial";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@ReceiptSign,@Type";
            // Both string parameters use length 3999, so long values are passed through to
            // Proc_Club_AskForReceipt_GetOaMaterial.
            myDbParms.Add("ReceiptSign", ReceiptSign, 3999);
            myDbParms.Add("Type", Type, 3999);
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
            return myDT;
        }

        /// <summary>
        /// 功能：取单据号，如果只有4位按3位给出
        /// </summary>
        /// <param name="TypeCode"></param>
        /// <param name="CommID"></param>
        /// <param name="IsOrgan"></param>
        public string Club_AskForReceipt_GetMaxNumComm(string TypeCode, string CommID, int IsOrgan)
        {
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_AskForReceipt_GetMaxNumComm";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@TypeCode,@CommID,@IsOrgan";
            myDbParms.Add("TypeCode", TypeCode, 20);
            // CommID is a string in this method and is sent as VarChar without a length argument,
            // beside TypeCode (length 20) and IsOrgan (Int).
            myDbParms.Add("CommID", CommID, SqlDbType.VarChar);
            myDbParms.Add("IsOrgan", IsOrgan, SqlDbType.Int);

            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
            // The first-row TempID is read without a row-count guard, so an empty result throws
            // here.
            return myDT.Rows[0]["TempID"].ToString();
        }


        /// <summary>
        /// 物料申请单分页查询
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        public DataTable Club_AskForReceipt_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Builds the paged request-header listing. Keys holds a multi-column list, "IsCheck
            // ASC,CommID,WareHouseID,RegDate", with Order 1, while OrderfldName is ReceiptID.
            DataTable dt = null;
            string TableName = "view_Club_AskForReceipt_Filter";
            string Source = "*";
            string Keys = "IsCheck ASC,CommID,WareHouseID,RegDate";
            int Order = 1;
            string querySql = "";
            string OrderfldName = "ReceiptID";
            int Sorttype = 0;

            querySql = " ";
            // The view is aliased A, so SQLEx may name columns as A.Column; for example, " AND
            // A.CommID = 12".
            querySql = "SELECT * FROM view_Club_AskForReceipt_Filter A WHERE 1=1 " + SQLEx;
            dt = GetProcCutPagesPage(out Counts, out pageCount, TableName, Source, PageSize, PageNo, Keys, Order, querySql, OrderfldName, Sorttype);
            return dt;
        }

        /// <summary> 
        /// 物料申请单合计金额查询
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        public DataTable Club_AskForReceipt_GetAmount(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Reuses the paging helper to run an aggregate. The query sums PaidAmount into one
            // column of the same name, and PaidAmount is also given as both key and order field.
            DataTable dt = null;
            string TableName = "view_Club_AskForReceipt_Filter";
            string Source = "*";
            string Keys = "PaidAmount";
            int Order = 1;
            string querySql = "";
            string OrderfldName = "PaidAmount";
            int Sorttype = 0;

            querySql = " ";
            // When no rows match, SUM yields NULL, and that result is returned as is;
            // Club_Receipt_GetAmount below replaces this case with "0".
            querySql = "SELECT SUM(PaidAmount) AS PaidAmount FROM view_Club_AskForReceipt_Filter A WHERE 1=1 " + SQLEx;
            dt = GetProcCutPagesPage(out Counts, out pageCount, TableName, Source, PageSize, PageNo, Keys, Order, querySql, OrderfldName, Sorttype);
            return dt;
        }


        /// <summary>
        /// 物料领用单单 合计金额查询
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        public DataTable Club_Receipt_GetAmount(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Totals ReceAbleAmount from view_Club_Receipt_Filter but names the result PaidAmount,
            // so callers read the same column name as from Club_AskForReceipt_GetAmount.
            DataTable dt = null;
            string TableName = "view_Club_Receipt_Filter";
            string Source = "*";
            string Keys = "PaidAmount";
            int Order = 1;
            string querySql = "";
            string OrderfldName = "PaidAmount";
            int Sorttype = 0;

            querySql = " ";
            querySql = "SELECT SUM(ReceAbleAmount) AS PaidAmount FROM view_Club_Receipt_Filter A WHERE 1=1 " + SQLEx;
            dt = GetProcCutPagesPage(out Counts, out pageCount, TableName, Source, PageSize, PageNo, Keys, Order, querySql, OrderfldName, Sorttype);
            // If no receipt matches SQLEx, the single cell holds DBNull, whose ToString() is "",
            // so it is overwritten with "0". A non-empty total such as "350.00" is left untouched.
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["PaidAmount"].ToString() == "")
                {
                    dt.Rows[0]["PaidAmount"] = "0";
                }
            }
            return dt;
        }

        /// <summary>
        /// 物料申请单单分页查询
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        public DataTable Club_AskForReceiptDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Builds the paged request-detail listing over view_Club_AskForReceiptDetail_Filter,
            // with RegDate as the key, Order 1 and ReceiptID as the order field.
            DataTable dt = null;
            string TableName = "view_Club_AskForReceiptDetail_Filter";
            string Source = "*";
            string Keys = "RegDate";
            int Order = 1;
            string querySql = "";
            string OrderfldName = "ReceiptID";
            int Sorttype = 0;

            querySql = " ";
            // The same aliasing and "WHERE 1=1 " rule as the header listing applies, so SQLEx can
            // use A.Column names.
            querySql = "SELECT * FROM view_Club_AskForReceiptDetail_Filter A WHERE 1=1 " + SQLEx;
            dt = GetProcCutPagesPage(out Counts, out pageCount, TableName, Source, PageSize, PageNo, Keys, Order, querySql, OrderfldName, Sorttype);
            return dt;
        }


        /// <summary>
        /// 物料供应商修改
        /// </summary>
        /// <param name="RecordID"></param>
        /// <param name="SupplierID"></param>
        public void Club_Receipt_SupplierUpdate(string RecordID, string SupplierID)
        {
            // RecordID and SupplierID are both strings sent with length 20; the returned table is
            // discarded.
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_Receipt_SupplierUpdate";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@RecordID,@SupplierID";
            myDbParms.Add("RecordID", RecordID, 20);
            myDbParms.Add("SupplierID", SupplierID, 20);
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
        }

        /// <summary>
        /// 物料批量供应商修改
        /// </summary>
        /// <param name="RecordID"></param>
        /// <param name="SupplierID"></param>
        public void Club_Receipt_SupplierUpdateAll(string RecordID, string SupplierID)
        {
            // The batch variant calls Proc_Club_Receipt_SupplierUpdateAll with the same two string
            // parameters and also discards the result.
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_Receipt_SupplierUpdateAll";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@RecordID,@SupplierID";
            myDbParms.Add("RecordID", RecordID, 20);
            myDbParms.Add("SupplierID", SupplierID, 20);
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
        }

        /// <summary>
        /// 生成新的申请单，即新生成单据
        /// </summary>
        /// <param name="ReceiptID"></param>
        public void Club_Receipt_BuildAskForReceipt(long ReceiptID)
        {
            // Calls Proc_Club_Receipt_BuildAskForReceipt for one ReceiptID sent as BigInt; the
            // method depends only on the procedure's effects, since the table is unused.
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_Receipt_BuildAskForReceipt";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@ReceiptID";
            myDbParms.Add("ReceiptID", ReceiptID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(myDbParms);
            Dispose();
        }
        /// <summary>
        /// 物料插入单据表明细
        /// </summary>
        /// <param name="ReceiptID"></param>
        public void Club_Receipt_InsertAskForReceipt(long ReceiptID)
        {
            // Calls Proc_Club_Receipt_InsertAskForReceipt with the same single BigInt ReceiptID
            // and ignores the result.
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_Receipt_InsertAskForReceipt";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@ReceiptID";
            myDbParms.Add("ReceiptID", ReceiptID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(myDbParms);
            Dispose();
        }

        /// <summary>
        /// 更新单据价格
        /// </summary>
        /// <param name="RecordID"></param>
        /// <param name="Price"></param>
        /// <param name="Quantity"></param>
        /// <param name="PlanMoney"></param>
        /// <param name="PlanQuantity"></param>
        /// <param name="MaterialSupplierID"></param>
        public void Club_Receipt_UpdateAskForReceipt(int RecordID, decimal Price, decimal Quantity, decimal PlanMoney, decimal PlanQuantity, string MaterialSupplierID)
        {
            // Sends a price, quantity, planned money, planned quantity and supplier id for one
            // RecordID. The decimals keep their fractions, and the supplier id allows 50
            // characters.
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_Receipt_UpdateAskForReceipt";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@RecordID,@Price,@Quantity,@PlanMoney,@PlanQuantity,@MaterialSupplierID";
            myDbParms.Add("RecordID", RecordID, SqlDbType.Int);
            myDbParms.Add("Price", Price, SqlDbType.Decimal);
            myDbParms.Add("Quantity", Quantity, SqlDbType.Decimal);
            myDbParms.Add("PlanQuantity", PlanQuantity, SqlDbType.Decimal);
            myDbParms.Add("PlanMoney", PlanMoney, SqlDbType.Decimal);
            myDbParms.Add("MaterialSupplierID", MaterialSupplierID, 50);
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
        }


        /// <summary>
        /// 物料删除单据
        /// </summary>
        /// <param name="RecordID"></param>
        public void Club_Receipt_DeleteAskForReceipt(int RecordID)
        {
            // Calls Proc_Club_Receipt_DeleteAskForReceipt for one int RecordID and discards the
            // result.
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_Receipt_DeleteAskForReceipt";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@RecordID";
            myDbParms.Add("RecordID", RecordID, SqlDbType.Int);
            DataTable myDT = DAccess.DataTable(myDbParms);
            Dispose();
        }


        /// <summary>
        /// Runs Proc_Club_Store_BuildData for one warehouse and CommID, both sent as BigInt, with
        /// CommID declared long here unlike the int CommID elsewhere, and returns the procedure's
        /// table.
        /// </summary>
        public DataTable Club_Store_BuildData(long WareHouseID, long CommID)
        {
            KernelDev.DataAccess.DbParamters myDbParms = new KernelDev.DataAccess.DbParamters();
            myDbParms.CommandText = "Proc_Club_Store_BuildData";
            myDbParms.CommandType = CommandType.StoredProcedure;
            myDbParms.ProcParamters = "@WareHouseID,@CommID";
            myDbParms.Add("WareHouseID", WareHouseID, SqlDbType.BigInt);
            myDbParms.Add("CommID", CommID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(myDbParms);
            Dispose();
            return dt;
        }
    }
}
