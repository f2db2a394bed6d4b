/*
 * Runs customer-record database work for sale, lease and living customers. Each method builds a
 * DbParamters object in one of two ways: an RDAHSPRCustomer helper produces it from a
 * TbHSPRCustomer record and a DbParamtersEnum operation, or the method names a stored procedure
 * and adds typed parameters itself. The object then goes to DAccess, through Excute for writes or
 * DataTable for reads. Every public method except the paging ones calls Dispose after its database
 * call, so each is a single round trip. The paging methods pass a view, sort field, key and where
 * fragment to GetProcCutPages or GetProcCutPagesPage. Insert first reads a customer number through
 * the private m_HSPR_Customer_GetMaxNum, which does not call Dispose, so the insert still runs on
 * the same instance.
 */
namespace BusinessRule
{
    #region 引用命名空间
    using KernelDev.DataAccess;
    using System;
    using System.Data;
    using RuleDataAchieve;
    using RuleDataAchieve.House;
    using DBComTables.House;
    using DBComTables;
    #endregion


    public partial class VelneRo
    {
        /// <summary>
        /// 客户资料_增加
        /// </summary>
        public Int64 HSPR_Customer_Base_Insert(ref TbHSPRCustomer Item)
        {
            // The new customer number comes from the GetMaxNum query, scoped to this CommID with
            // no extra SQL. It is used as is: if the query's first cell is "1025", the record is
            // inserted with CustID 1025. If the cell is empty or does not parse, the value is 0
            // and the insert goes ahead with 0.
            Int64 _CustID = m_HSPR_Customer_GetMaxNum(Item.CommID, "");
            // The number is written onto Item before the parameters are built, so the insert
            // carries it and the caller's record holds the new ID afterwards.
            Item.CustID = _CustID;

            // The helper turns Item's fields into the SQL and parameters for the chosen operation.
            // This method only supplies the record and picks Insert.
            RDAHSPRCustomer RDAItem = new RDAHSPRCustomer();
            RDAItem.Item = Item; //关系
            DbParamters DBParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);//SQL参数

            // The returned ID is the one computed before the insert, not one read back from the
            // database.
            DAccess.Excute(DBParam);
            Dispose();
            return _CustID;
        }
        /// <summary>
        /// 客户资料_更新
        /// </summary>
        public void HSPR_Customer_Base_Update(ref TbHSPRCustomer Item)
        {
            // Same flow as insert, but with the Update operation and no ID lookup; whatever fields
            // Item holds are what the helper builds the statement from.
            RDAHSPRCustomer RDAItem = new RDAHSPRCustomer();
            RDAItem.Item = Item; //关系
            DbParamters DBParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);//SQL参数


            DAccess.Excute(DBParam);
            Dispose();
        }
        /// <summary>
        /// 客户资料_删除
        /// </summary>
        public void HSPR_Customer_Base_Delete(Int64 CustID)
        {
            // This helper's own Item is used in place of a caller record, and only CustID is set
            // on it before the Delete parameters are built.
            RDAHSPRCustomer RDAItem = new RDAHSPRCustomer();
            RDAItem.Item.CustID = CustID; //关系
            DbParamters DBParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);//SQL参数


            DAccess.Excute(DBParam);
            Dispose();
        }
        /// <summary>
        /// 客户资料_查找
        /// </summary>
        public DataTable HSPR_Customer_Base_Filter(ref TbHSPRCustomer Item)
        {
            // Reads with the Filter operation, built from the fields set on Item, and returns the
            // rows as a DataTable.
            RDAHSPRCustomer RDAItem = new RDAHSPRCustomer();
            RDAItem.Item = Item; //关系
            DbParamters DBParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);//SQL参数



            DataTable dt = DAccess.DataTable(DBParam);
            Dispose();
            return dt;


        }
        /// <summary>
        /// 客户资料_查找(UserMsg)
        /// </summary>
        public DataTable HSPR_Customer_BaseUserMsg_Filter(ref TbHSPRCustomer Item)
        {
            // Bypasses the helper and calls the UserMsg procedure directly. Item.CustID is the
            // only field read from Item.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_UserMsg_Filter";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@SQLEx";
            // The filter fragment is built from the ID. CustID 123 gives " And CustID= 123", which
            // is passed as @SQLEx with size 1000.
            DBParam.Add("SQLEx", " And CustID= " + Item.CustID.ToString(), 1000);



            DataTable dt = DAccess.DataTable(DBParam);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 租售客户资料 综合
        /// </summary>
        public DataTable HSPR_Customer_Live_Filter(ref TbHSPRCustomer Item)
        {
            // Item.SQLEx is handed to the procedure unchanged, so the caller must fill it with a
            // filter fragment before calling. No other field of Item is used.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_LiveFilter";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@SQLEx";
            DBParam.Add("SQLEx", Item.SQLEx, 1000);



            DataTable dt = DAccess.DataTable(DBParam);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 租售历史客户资料 综合
        /// </summary>
        public DataTable HSPR_Customer_LiveHis_Filter(ref TbHSPRCustomer Item)
        {
            // Same shape as the live filter, against the LiveHis procedure; only Item.SQLEx is
            // read.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_LiveHisFilter";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@SQLEx";
            DBParam.Add("SQLEx", Item.SQLEx, 1000);


            DataTable dt = DAccess.DataTable(DBParam);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 售房客户资料 综合
        /// </summary>
        public DataTable HSPR_Customer_Sale_Filter(ref TbHSPRCustomer Item)
        {
            // Only Item.SQLEx is used. It calls the same procedure as HSPR_Customer_SaleFilter,
            // which takes the fragment as a plain string instead.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_SaleFilter";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@SQLEx";
            DBParam.Add("SQLEx", Item.SQLEx, 1000);

            DataTable dt = DAccess.DataTable(DBParam);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 更新客户编码
        /// </summary>
        public void HSPR_Customer_UpdateDataNo(int CommID, Int64 CustID, string fdNo, string JDENo,int CustCategory)
        {
            // Writes the two codes fdNo and JDENo and CustCategory for one customer in one
            // community.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_UpdateDataNo";
            DBParam.CommandType = CommandType.StoredProcedure;
            // This list fixes the procedure's parameter order. Each Add below supplies one entry
            // by its name without the @ prefix, so changes must touch both the list and the Add
            // calls.
            DBParam.ProcParamters = "@CommID,@CustID,@fdNo,@JDENo,@CustCategory";
            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("CustID", CustID, SqlDbType.BigInt);
            DBParam.Add("fdNo", fdNo, 100);
            DBParam.Add("JDENo", JDENo, 100);
            // CustCategory is an int here but is declared SmallInt, so it must fit that range.
            DBParam.Add("CustCategory", CustCategory, SqlDbType.SmallInt);

            DAccess.Excute(DBParam);
            Dispose();
        }
        /// <summary>
        /// Pages over view_HSPR_Customer_Filter, sorted by CustID with OrderType 0 and keyed on
        /// CustID.
        /// </summary>
        public DataTable HSPR_Customer_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable RvaluDt = null;

            // FildsWhere "*" selects every column of the view. Counter is passed as 0.
            string ViewName = "view_HSPR_Customer_Filter";
            string FildsWhere = "*";
            string OrderField = "CustID";
            int OrderType = 0;

            string WhereStr = "";
            string KeyID = "CustID";
            int Counter = 0;

            // The where string is a single space followed by the caller's fragment. SQLEx " And
            // CommID=5" becomes "  And CommID=5", so the caller supplies the connective.
            WhereStr = " ";
            WhereStr += SQLEx;

            // Counts fills GetProcCutPages's first out slot and pageCount its second, the reverse
            // of this method's own out order. PageSize is passed before PageNo, and that pairing
            // must be kept when editing.
            RvaluDt = GetProcCutPages(out Counts, out pageCount, ViewName, FildsWhere, PageSize, PageNo,
              OrderField, OrderType, WhereStr, KeyID, Counter);

            return RvaluDt;
        }
        /// <summary>
        /// Same paging request as HSPR_Customer_CutPage, against view_HSPR_Customer_LiveFilter,
        /// with the same CustID order, OrderType 0 and key.
        /// </summary>
        public DataTable HSPR_Customer_Live_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable RvaluDt = null;

            string ViewName = "view_HSPR_Customer_LiveFilter";
            string FildsWhere = "*";
            string OrderField = "CustID";
            int OrderType = 0;

            string WhereStr = "";
            string KeyID = "CustID";
            int Counter = 0;

            WhereStr = " ";
            WhereStr += SQLEx;

            RvaluDt = GetProcCutPages(out Counts, out pageCount, ViewName, FildsWhere, PageSize, PageNo,
              OrderField, OrderType, WhereStr, KeyID, Counter);

            return RvaluDt;
        }
        /// <summary>
        /// Same paging pattern over view_HSPR_Customer_LiveHisFilter, ordered by CustID with
        /// OrderType 0.
        /// </summary>
        public DataTable HSPR_Customer_LiveHis_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable RvaluDt = null;

            string ViewName = "view_HSPR_Customer_LiveHisFilter";
            string FildsWhere = "*";
            string OrderField = "CustID";
            int OrderType = 0;

            string WhereStr = "";
            string KeyID = "CustID";
            int Counter = 0;

            WhereStr = " ";
            WhereStr += SQLEx;

            RvaluDt = GetProcCutPages(out Counts, out pageCount, ViewName, FildsWhere, PageSize, PageNo,
              OrderField, OrderType, WhereStr, KeyID, Counter);

            return RvaluDt;
        }
        /// <summary>
        /// Reads the GetMaxNum result for a community and returns the first cell of the first row
        /// as Int64. It does not call Dispose, so HSPR_Customer_Base_Insert can still execute its
        /// insert afterwards.
        /// </summary>
        private Int64 m_HSPR_Customer_GetMaxNum(Int32 CommID, string strSQL)
        {
            Int64 utruntime = 0;
            #region 传变量
            RDAHSPRCustomer RDAItem = new RDAHSPRCustomer();
            RDAItem.Item.CommID = CommID;
            // strSQL rides on the record's SQLEx field for the helper to use. The insert path
            // passes "".
            RDAItem.Item.SQLEx = strSQL;
            DbParamters DBParam = RDAItem.SQLParamters(DbParamtersEnum.GetMaxNum);
            #endregion
            #region 执行SQL
            DataTable mydata = DAccess.DataTable(DBParam);
            // An empty result leaves the value at 0.
            if (mydata.Rows.Count > 0)
            {
                try
                {
                    // A cell of "37" gives 37. A DBNull cell gives "" from ToString, so
                    // Convert.ToInt64 throws; the empty catch swallows it and the result stays 0.
                    utruntime = Convert.ToInt64(mydata.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the DataTable is released here, not the instance.
            mydata.Dispose();
            #endregion
            return utruntime;
        }
        /// <summary>
        /// Public twin of m_HSPR_Customer_GetMaxNum with the same 0 fallback for an empty or
        /// unparsable result. It also calls Dispose, so it suits standalone callers, not the insert
        /// path.
        /// </summary>
        public Int64 HSPR_Customer_GetMaxNum(Int32 CommID, string strSQL)
        {
            Int64 utruntime = 0;
            #region 传变量
            RDAHSPRCustomer RDAItem = new RDAHSPRCustomer();
            RDAItem.Item.CommID = CommID;
            RDAItem.Item.SQLEx = strSQL;
            DbParamters DBParam = RDAItem.SQLParamters(DbParamtersEnum.GetMaxNum);
            #endregion
            #region 执行SQL
            DataTable mydata = DAccess.DataTable(DBParam);
            if (mydata.Rows.Count > 0)
            {
                try
                {
                    utruntime = Convert.ToInt64(mydata.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            mydata.Dispose();
            #endregion
            Dispose();
            return utruntime;
        }
        /// <summary>
        /// 录入时检测当前房屋是否被客户租赁使用
        /// </summary>
        public DataTable HSPR_CustomerRoomLive_Filter(ref TbHSPRCustomer Item)
        {
            // Uses the helper's LiveFilter operation, built from Item's fields, and returns
            // matching rows. An empty table means no match.
            RDAHSPRCustomer RDAItem = new RDAHSPRCustomer();
            RDAItem.Item = Item; //关系
            DbParamters DBParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.LiveFilter);//SQL参数



            DataTable dt = DAccess.DataTable(DBParam);
            Dispose();
            return dt;


        }
        /// <summary>
        /// 租赁客户资料 综合
        /// </summary>
        public DataTable HSPR_Customer_LiveFilter(ref TbHSPRCustomer Item)
        {
            // Same helper flow with the Live2Filter operation rather than LiveFilter.
            RDAHSPRCustomer RDAItem = new RDAHSPRCustomer();
            RDAItem.Item = Item; //关系
            DbParamters DBParam = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Live2Filter);//SQL参数



            DataTable dt = DAccess.DataTable(DBParam);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 售房客户资料
        /// </summary>
        public DataTable HSPR_Customer_SaleFilter(string SQLEx)
        {
            // Passes the caller's fragment as @SQLEx to the same procedure
            // HSPR_Customer_Sale_Filter uses.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_SaleFilter";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@SQLEx";
            DBParam.Add("SQLEx", SQLEx, 1000);



            DataTable dt = DAccess.DataTable(DBParam);
            Dispose();
            return dt;
        }
        public DataTable HSPR_Customer_SaleFilterNew(string SQLEx)
        {
            // Calls the procedure with the _New suffix, a different one from
            // HSPR_Customer_SaleFilter, with the same single @SQLEx parameter.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_SaleFilter_New";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@SQLEx";
            DBParam.Add("SQLEx", SQLEx, 1000);


            DataTable dt = DAccess.DataTable(DBParam);
            Dispose();
            return dt;
        }   
        /// <summary>
        /// 售房历史客户资料
        /// </summary>
        public DataTable HSPR_Customer_SaleHisFilter(string SQLEx)
        {
            // Sale-history counterpart of HSPR_Customer_SaleFilter, taking a raw filter fragment
            // as well.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_SaleHisFilter";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@SQLEx";
            DBParam.Add("SQLEx", SQLEx, 1000);



            DataTable dt = DAccess.DataTable(DBParam);
            Dispose();
            return dt;
        }
        /// <summary>
        /// Pages over view_HSPR_Customer_SaleFilter by CustID. OrderType here is 1, where the live
        /// and general paging methods pass 0.
        /// </summary>
        public DataTable HSPR_Customer_Sale_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable RvaluDt = null;

            string ViewName = "view_HSPR_Customer_SaleFilter";
            string FildsWhere = "*";
            string OrderField = "CustID";
            // Each sale paging method and the lease-history one passes 1. The other CustID-ordered
            // paging methods pass 0.
            int OrderType = 1;

            string WhereStr = "";
            string KeyID = "CustID";
            int Counter = 0;

            WhereStr = " ";
            WhereStr += SQLEx;

            RvaluDt = GetProcCutPages(out Counts, out pageCount, ViewName, FildsWhere, PageSize, PageNo,
              OrderField, OrderType, WhereStr, KeyID, Counter);

            return RvaluDt;
        }
        /// <summary>
        /// Sale-history paging over view_HSPR_Customer_SaleHisFilter, with the same CustID order,
        /// OrderType 1 and key as the sale paging.
        /// </summary>
        public DataTable HSPR_Customer_SaleHis_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable RvaluDt = null;

            string ViewName = "view_HSPR_Customer_SaleHisFilter";
            string FildsWhere = "*";
            string OrderField = "CustID";
            int OrderType = 1;

            string WhereStr = "";
            string KeyID = "CustID";
            int Counter = 0;

            WhereStr = " ";
            WhereStr += SQLEx;

            RvaluDt = GetProcCutPages(out Counts, out pageCount, ViewName, FildsWhere, PageSize, PageNo,
              OrderField, OrderType, WhereStr, KeyID, Counter);

            return RvaluDt;
        }
        /// <summary>
        /// 租赁客户资料
        /// </summary>
        public DataTable HSPR_Customer_LeaseFilter(string SQLEx)
        {
            // Lease filter taking a raw fragment as @SQLEx, in the same shape as the sale filters.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_LeaseFilter";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@SQLEx";
            DBParam.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(DBParam);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 租赁历史客户资料
        /// </summary>
        public DataTable HSPR_Customer_LeaseHisFilter(string SQLEx)
        {
            // Lease-history counterpart of HSPR_Customer_LeaseFilter.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_LeaseHisFilter";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@SQLEx";
            DBParam.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(DBParam);
            Dispose();
            return dt;
        }
        /// <summary>
        /// Differs from the other paging methods in three ways. It orders by RoomSign and keys on
        /// RoomID. It sends a full SELECT statement rather than a bare fragment. It calls
        /// GetProcCutPagesPage instead of GetProcCutPages.
        /// </summary>
        public DataTable HSPR_Customer_Lease_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable RvaluDt = null;

            string ViewName = "view_HSPR_Customer_LeaseFilter";
            string FildsWhere = "*";
            string OrderField = "RoomSign";
            int OrderType = 0;

            string WhereStr = "";
            string KeyID = "RoomID";
            int Counter = 0;

            WhereStr = " ";
            // The caller's fragment is appended after "where (1=1) ". SQLEx " And CommID=5" yields
            // "select * from view_HSPR_Customer_LeaseFilter where (1=1)  And CommID=5", so it
            // should begin with a connective.
            WhereStr = "select * from view_HSPR_Customer_LeaseFilter where (1=1) " + SQLEx;

            // The out slots follow the same order as the other paging calls: Counts first,
            // pageCount second.
            RvaluDt = GetProcCutPagesPage(out Counts, out pageCount, ViewName, FildsWhere, PageSize, PageNo,
              OrderField, OrderType, WhereStr, KeyID, Counter);

            return RvaluDt;
        }
        /// <summary>
        /// Lease-history paging keeps the common pattern. It passes a bare fragment to
        /// GetProcCutPages and sorts by CustID with OrderType 1, unlike the RoomSign ordering of
        /// lease paging.
        /// </summary>
        public DataTable HSPR_Customer_LeaseHis_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable RvaluDt = null;

            string ViewName = "view_HSPR_Customer_LeaseHisFilter";
            string FildsWhere = "*";
            string OrderField = "CustID";
            int OrderType = 1;

            string WhereStr = "";
            string KeyID = "CustID";
            int Counter = 0;

            WhereStr = " ";
            WhereStr += SQLEx;

            RvaluDt = GetProcCutPages(out Counts, out pageCount, ViewName, FildsWhere, PageSize, PageNo,
              OrderField, OrderType, WhereStr, KeyID, Counter);

            return RvaluDt;
        }
        /// <summary>
        /// 查询单个房间的租户
        /// </summary>
        public DataTable HSPR_Customer_FilterDebt(int CommID, Int64 CustID, Int64 RoomID)
        {
            // Looks up one customer in one room for a community, with all three IDs passed as
            // typed integer parameters.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_FilterDebt";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@CommID,@CustID,@RoomID";
            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("CustID", CustID, SqlDbType.BigInt);
            DBParam.Add("RoomID", RoomID, SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(DBParam);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 作息客户资料 综合
        /// </summary>
        public DataTable HSPR_Customer_UsualLive_Filter(ref TbHSPRCustomer Item)
        {
            // Only Item.SQLEx is read, in the same way as the other fragment-based filters.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_UsualLiveFilter";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@SQLEx";
            DBParam.Add("SQLEx", Item.SQLEx, 1000);

            DataTable dt = DAccess.DataTable(DBParam);
            Dispose();
            return dt;
        }
        /// <summary>
        /// Same paging pattern over view_HSPR_Customer_UsualLiveFilter, ordered by CustID with
        /// OrderType 0.
        /// </summary>
        public DataTable HSPR_Customer_UsualLive_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable RvaluDt = null;

            string ViewName = "view_HSPR_Customer_UsualLiveFilter";
            string FildsWhere = "*";
            string OrderField = "CustID";
            int OrderType = 0;

            string WhereStr = "";
            string KeyID = "CustID";
            int Counter = 0;

            WhereStr = " ";
            WhereStr += SQLEx;

            RvaluDt = GetProcCutPages(out Counts, out pageCount, ViewName, FildsWhere, PageSize, PageNo,
              OrderField, OrderType, WhereStr, KeyID, Counter);

            return RvaluDt;
        }
        /// <summary>
        /// Answers from row count alone. Any row returned by the CheckDel_Fees procedure makes the
        /// result false, and an empty result gives true.
        /// </summary>
        public bool HSPR_Customer_CheckDel_Fees(Int64 CustID)
        {
            bool rValue = true;
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_CheckDel_Fees";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@CustID";
            DBParam.Add("CustID", CustID, SqlDbType.BigInt);

            // The table is not disposed here, unlike in HSPR_Customer_CheckPaperCode.
            DataTable dt = DAccess.DataTable(DBParam);
            if (dt.Rows.Count > 0)
            {
                rValue = false;
            }
            Dispose();
            return rValue;

        }
        /// <summary>
        /// 更新查询账号
        /// </summary>
        public void HSPR_Customer_InquireUpdate(int CommID, Int64 CustID)
        {
            // Sends only the community and customer IDs. What gets updated is decided by the
            // procedure.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_InquireUpdate";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@CommID,@CustID";
            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("CustID", CustID, SqlDbType.BigInt);

            DAccess.Excute(DBParam);
            Dispose();
        }
        /// <summary>
        /// 客户登陆账号
        /// </summary>
        public void HSPR_Customer_UpdateAccount(int CommID, Int64 CustID,string InquireAccount)
        {
            // Stores a login account for one customer. The account parameter is declared with size
            // 20.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_UpdateAccount";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@CommID,@CustID,@InquireAccount";
            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("CustID", CustID, SqlDbType.BigInt);
            DBParam.Add("InquireAccount", InquireAccount, 20);

            DAccess.Excute(DBParam);
            Dispose();
        }
        /// <summary>
        /// 客户物业服务对象
        /// </summary>
        public void HSPR_Customer_UpdateUnCustID(int CommID, Int64 CustID, Int64 UnCustID)
        {
            // Links a customer to another customer ID, UnCustID, within the community.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_UpdateUnCustID";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@CommID,@CustID,@UnCustID";
            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("CustID", CustID, SqlDbType.BigInt);
            DBParam.Add("UnCustID", UnCustID, SqlDbType.BigInt);

            DAccess.Excute(DBParam);
            Dispose();
        }
        /// <summary>
        /// 更改客户类型
        /// </summary>
        public void HSPR_Customer_UpdateCustType(int CommID, Int64 CustID, Int64 CustTypeID)
        {
            // The procedure name ends in CustTypeID while the method name ends in CustType. The
            // new type is passed as BigInt.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_UpdateCustTypeID";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@CommID,@CustID,@CustTypeID";
            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("CustID", CustID, SqlDbType.BigInt);
            DBParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);

            DAccess.Excute(DBParam);
            Dispose();

        }
        /// <summary>
        /// 根据房屋查询客户
        /// </summary>
        public DataTable HSPR_Customer_SearchCustIDByRoomID(string sql)
        {
            // Takes a caller-built fragment as @SQLEx and returns the rows, like the other
            // fragment filters.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_SearchCustIDByRoomID";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@SQLEx";
            DBParam.Add("SQLEx", sql, 1000);

            DataTable dt = DAccess.DataTable(DBParam);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 更改客户类型记录
        /// </summary>
        public void HSPR_CustTypeChange_Ins(int CommID, Int64 CustID, Int64 OldCustTypeID, Int64 NewCustTypeID, string ChangeUserCode)
        {
            // Records a change from OldCustTypeID to NewCustTypeID together with the user code. It
            // writes only the change record; it does not call the type update itself.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_CustTypeChange_Ins";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@CommID,@CustID,@OldCustTypeID,@NewCustTypeID,@ChangeUserCode";
            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("CustID", CustID, SqlDbType.BigInt);
            DBParam.Add("OldCustTypeID", OldCustTypeID, SqlDbType.BigInt);
            DBParam.Add("NewCustTypeID", NewCustTypeID, SqlDbType.BigInt);
            // ChangeUserCode is declared NVarChar with no size, unlike the sized string parameters
            // elsewhere.
            DBParam.Add("ChangeUserCode", ChangeUserCode, SqlDbType.NVarChar);

            DAccess.Excute(DBParam);
            Dispose();
        }
        /// <summary>
        /// 更改查询密码
        /// </summary>
        public void HSPR_Customer_UpdatePassWord(int CommID, Int64 CustID,string InquirePwd)
        {
            // Writes the inquiry password as given, declared with size 20. Any hashing would have
            // to happen before this call or inside the procedure.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_UpdatePassWord";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@CommID,@CustID,@InquirePwd";
            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("CustID", CustID, SqlDbType.BigInt);
            DBParam.Add("InquirePwd", InquirePwd, 20);
            DAccess.Excute(DBParam);
            Dispose();
        }
        /// <summary>
        /// excel批量导入客户资料
        /// </summary>
        public void HSPR_Customer_InputExcel(int CommID, Int64 LiveID, string BuildName, string RoomSign, string CustName, string PassSign, string PaperName, string PaperCode, string CustTypeName, string FixedTel, string MobilePhone, string FaxTel, string EMail, string Address, string PostCode, string Recipient, string BankName, string BankIDs, string BankAccount, string BankAgreement, string ContractSign, string RightsSign, string SubmitTime, string FittingTime, string StayTime, string Surname, string Name, string Sex, string Nationality, string Birthday, string WorkUnit, string Hobbies, string LegalRepr, string LegalReprTel, string Charge, string ChargeTel, string Linkman, string LinkmanTel, string Memo)
        {
            // Imports one spreadsheet row through a single procedure call. Every field arrives as
            // a string except CommID and LiveID.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_InputExcel";
            DBParam.CommandType = CommandType.StoredProcedure;
            // The order of this 39-name list must match the Add calls below, which use the same
            // names without @.
            DBParam.ProcParamters = "@CommID,@LiveID,@BuildName,@RoomSign,@CustName,@PassSign,@PaperName,@PaperCode,@CustTypeName,@FixedTel,@MobilePhone,@FaxTel,@EMail,@Address,@PostCode,@Recipient,@BankName,@BankIDs,@BankAccount,@BankAgreement,@ContractSign,@RightsSign,@SubmitTime,@FittingTime,@StayTime,@Surname,@Name,@Sex,@Nationality,@Birthday,@WorkUnit,@Hobbies,@LegalRepr,@LegalReprTel,@Charge,@ChargeTel,@Linkman,@LinkmanTel,@Memo";
            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("LiveID", LiveID, SqlDbType.BigInt);
            DBParam.Add("BuildName", BuildName, 20);
            DBParam.Add("RoomSign", RoomSign, 200);
            DBParam.Add("CustName", CustName, 50);
            DBParam.Add("PassSign", PassSign, 20);
            DBParam.Add("PaperName", PaperName, 50);
            DBParam.Add("PaperCode", PaperCode, 30);
            DBParam.Add("CustTypeName", CustTypeName, 20);
            DBParam.Add("FixedTel", FixedTel, 20);
            // MobilePhone is declared with size 500, far wider than the other phone fields at 20.
            DBParam.Add("MobilePhone", MobilePhone, 500);
            DBParam.Add("FaxTel", FaxTel, 20);
            DBParam.Add("EMail", EMail, 50);
            DBParam.Add("Address", Address, 100);
            DBParam.Add("PostCode", PostCode, 10);
            DBParam.Add("Recipient", Recipient, 100);
            DBParam.Add("BankName", BankName, 20);
            DBParam.Add("BankIDs", BankIDs, 50);
            DBParam.Add("BankAccount", BankAccount, 30);
            DBParam.Add("BankAgreement", BankAgreement, 20);
            DBParam.Add("ContractSign", ContractSign, 20);
            DBParam.Add("RightsSign", RightsSign, 20);
            // The four date fields are strings declared as SqlDbType.DateTime, so turning the text
            // into a date is left to the data layer.
            DBParam.Add("SubmitTime", SubmitTime, SqlDbType.DateTime);
            DBParam.Add("FittingTime", FittingTime, SqlDbType.DateTime);
            DBParam.Add("StayTime", StayTime, SqlDbType.DateTime);
            DBParam.Add("Surname", Surname, 10);
            DBParam.Add("Name", Name, 20);
            DBParam.Add("Sex", Sex, 10);
            DBParam.Add("Nationality", Nationality, 20);
            DBParam.Add("Birthday", Birthday, SqlDbType.DateTime);
            DBParam.Add("WorkUnit", WorkUnit, 300);
            DBParam.Add("Hobbies", Hobbies, 200);
            DBParam.Add("LegalRepr", LegalRepr, 20);
            DBParam.Add("LegalReprTel", LegalReprTel, 20);
            DBParam.Add("Charge", Charge, 20);
            DBParam.Add("ChargeTel", ChargeTel, 20);
            DBParam.Add("Linkman", Linkman, 20);
            DBParam.Add("LinkmanTel", LinkmanTel, 20);
            DBParam.Add("Memo", Memo, 100);

            DAccess.Excute(DBParam);
            Dispose();
        }
        /// <summary>
        /// excel批量导入客户资料
        /// </summary>
        public void HSPR_Customer_InputExcel(int CommID, Int64 LiveID, string BuildName, string RoomSign, string CustName, string PassSign, string PaperName, string PaperCode, string CustTypeName, string FixedTel, string MobilePhone, string FaxTel, string EMail, string Address, string PostCode, string Recipient, string BankName, string BankIDs, string BankAccount, string BankAgreement, string ContractSign, string RightsSign, string SubmitTime, string FittingTime, string StayTime, string Surname, string Name, string Sex, string Nationality, string Birthday, string WorkUnit, string Hobbies, string LegalRepr, string LegalReprTel, string Charge, string ChargeTel, string Linkman, string LinkmanTel, string Memo, string SpecialCustomerName
            , string OtherPhone, string WorkIndustry, string CustomerRating, string IsEnterpriseWeChat, string IsCust, string Likes, string Pet
            )
        {
            // Wider import overload. It calls the same procedure name as the shorter one and
            // appends eight more parameters after Memo.
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_InputExcel";
            DBParam.CommandType = CommandType.StoredProcedure;
            // The first literal ends with a comma so that, once joined, the two halves form one
            // unbroken parameter list.
            DBParam.ProcParamters = "@CommID,@LiveID,@BuildName,@RoomSign,@CustName,@PassSign,@PaperName,@PaperCode,@CustTypeName,@FixedTel,@MobilePhone,@FaxTel,@EMail,@Address,@PostCode,@Recipient,@BankName,@BankIDs,@BankAccount,@BankAgreement,@ContractSign,@RightsSign,@SubmitTime,@FittingTime,@StayTime,@Surname,@Name,@Sex,@Nationality,@Birthday,@WorkUnit,@Hobbies,@LegalRepr,@LegalReprTel,@Charge,@ChargeTel,@Linkman,@LinkmanTel,@Memo,@SpecialCustomerName," +
                "@OtherPhone,@WorkIndustry,@CustomerRating,@IsEnterpriseWeChat,@IsCust,@Likes,@Pet";
            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("LiveID", LiveID, SqlDbType.BigInt);
            DBParam.Add("BuildName", BuildName, 20);
            DBParam.Add("RoomSign", RoomSign, 200);
            DBParam.Add("CustName", CustName, 50);
            DBParam.Add("PassSign", PassSign, 20);
            DBParam.Add("PaperName", PaperName, 50);
            DBParam.Add("PaperCode", PaperCode, 30);
            DBParam.Add("CustTypeName", CustTypeName, 20);
            DBParam.Add("FixedTel", FixedTel, 20);
            DBParam.Add("MobilePhone", MobilePhone, 500);
            DBParam.Add("FaxTel", FaxTel, 20);
            DBParam.Add("EMail", EMail, 50);
            DBParam.Add("Address", Address, 100);
            DBParam.Add("PostCode", PostCode, 10);
            DBParam.Add("Recipient", Recipient, 100);
            DBParam.Add("BankName", BankName, 20);
            DBParam.Add("BankIDs", BankIDs, 50);
            DBParam.Add("BankAccount", BankAccount, 30);
            DBParam.Add("BankAgreement", BankAgreement, 20);
            DBParam.Add("ContractSign", ContractSign, 20);
            DBParam.Add("RightsSign", RightsSign, 20);
            DBParam.Add("SubmitTime", SubmitTime, SqlDbType.DateTime);
            DBParam.Add("FittingTime", FittingTime, SqlDbType.DateTime);
            DBParam.Add("StayTime", StayTime, SqlDbType.DateTime);
            DBParam.Add("Surname", Surname, 10);
            DBParam.Add("Name", Name, 20);
            DBParam.Add("Sex", Sex, 10);
            DBParam.Add("Nationality", Nationality, 20);
            DBParam.Add("Birthday", Birthday, SqlDbType.DateTime);
            DBParam.Add("WorkUnit", WorkUnit, 300);
            DBParam.Add("Hobbies", Hobbies, 200);
            DBParam.Add("LegalRepr", LegalRepr, 20);
            DBParam.Add("LegalReprTel", LegalReprTel, 20);
            DBParam.Add("Charge", Charge, 20);
            DBParam.Add("ChargeTel", ChargeTel, 20);
            DBParam.Add("Linkman", Linkman, 20);
            DBParam.Add("LinkmanTel", LinkmanTel, 20);
            DBParam.Add("Memo", Memo, 100);
            // The added fields are strings declared with size 50, including flag-like ones such as
            // IsCust and IsEnterpriseWeChat.
            DBParam.Add("SpecialCustomerName", SpecialCustomerName, 50);
            DBParam.Add("OtherPhone", OtherPhone, 50);
            DBParam.Add("WorkIndustry", WorkIndustry, 50);
            DBParam.Add("CustomerRating", CustomerRating, 50);
            DBParam.Add("IsEnterpriseWeChat", IsEnterpriseWeChat, 50);
            DBParam.Add("IsCust", IsCust, 50);
            DBParam.Add("Likes", Likes, 50);
            DBParam.Add("Pet", Pet, 50);
            DAccess.Excute(DBParam);
            Dispose();
        }
        /// <summary>
        /// excel批量导入时，检测身份证是否重复
        /// </summary>
        public bool HSPR_Customer_CheckPaperCode(int CommID, Int64 CustID, Int64 HoldID, string PaperName, string PaperCode)
        {
            // Reports whether the ID document already exists. Any row returned gives true and an
            // empty result gives false, the opposite sense from HSPR_Customer_CheckDel_Fees.
            bool rValue = false;
            DbParamters DBParam = new DbParamters();
            DBParam.CommandText = "Proc_HSPR_Customer_CheckPaperCode";
            DBParam.CommandType = CommandType.StoredProcedure;
            DBParam.ProcParamters = "@CommID,@CustID,@HoldID,@PaperName,@PaperCode";
            DBParam.Add("CommID", CommID, SqlDbType.Int);
            DBParam.Add("CustID", CustID, SqlDbType.BigInt);
            // CustID and HoldID are both passed so the procedure can scope the check. How each is
            // used is left to the procedure.
            DBParam.Add("HoldID", HoldID, SqlDbType.BigInt);
            DBParam.Add("PaperName", PaperName, 20);
            DBParam.Add("PaperCode", PaperCode, 30);

            DataTable dt = DAccess.DataTable(DBParam);
            if (dt.Rows.Count > 0)
            {
                rValue = true;
            }
            else
            {
                rValue = false;
            }
            // The DataTable is released before Dispose, and only the boolean leaves the method.
            dt.Dispose();
            Dispose();
            return rValue;
        }
    }
}
