/*
 * Handles revenue-fee rows and the search and statistics data built around them in the partial
 * VelneRo class. Plain insert, update, delete and filter of TbHSPRRevenueFees and
 * TbHSPRRevenueFeesSeach items go through their RDA objects and DAccess. The search, statistics
 * and exception methods build stored-procedure calls by hand and pass SQLEx, CommID, CostID,
 * RoomID or UserCode straight to the procedure. The Statist methods all take CommID and UserCode:
 * DeleteMain and StatistUpdate take only those two, while Insert and FeesUpdate add CostID,
 * BuildSNum, RegionSNum and year and month values. Both CutPage methods hand a fixed view and key
 * to GetProcCutPages.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
using DBComTables.TELTEVIA;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 插入
        /// </summary>
        public void HSPR_RevenueFees_Insert(ref TbHSPRRevenueFees Item)
        {
            // Unlike the audit header insert, no number is fetched here and nothing in this method
            // assigns to Item, despite the ref.
            RDAHSPRRevenueFees rda = new RDAHSPRRevenueFees();
            rda.Item = Item;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void HSPR_RevenueFees_Update(ref TbHSPRRevenueFees Item)
        {
            RDAHSPRRevenueFees rda = new RDAHSPRRevenueFees();
            rda.Item = Item;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Update);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void HSPR_RevenueFees_Delete(long RvFeesID)
        {
            RDAHSPRRevenueFees rda = new RDAHSPRRevenueFees();
            // Revenue-fee rows are deleted by RvFeesID, which is the only field set on the RDA's
            // Item.
            rda.Item.RvFeesID = RvFeesID;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();
        }

        /// <summary>
        /// 筛选
        /// </summary>
        public DataTable HSPR_RevenueFees_Filter(ref TbHSPRRevenueFees Item)
        {
            RDAHSPRRevenueFees rda = new RDAHSPRRevenueFees();
            rda.Item = Item;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();
            return dt1;
        }

        /// <summary>
        /// 统计结果查询-分页
        /// </summary>
        public DataTable HSPR_RevenueFees_Search_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable tb = null;
            string strViewName = "view_HSPR_RevenueFees_SearchFilter";
            string strGetFields = "*";
            string keyName = "IID";
            // This follows the same paging pattern as the audit CutPage methods: IID key,
            // OrderType 0, and doCount formed as a space plus SQLEx.
            int OrderType = 0;
            string doCount = "";
            string strWhere = "IID";
            int ID = 0;

            doCount = " ";
            doCount += SQLEx;
            // Counts and pageCount come back from GetProcCutPages in that order, the reverse of
            // this method's signature.
            tb = GetProcCutPages(out Counts, out pageCount, strViewName, strGetFields, PageSize, PageNo, keyName, OrderType, doCount, strWhere, ID);
            return tb;
        }

        /// <summary>
        /// 统计结果查询
        /// </summary>
        public DataTable HSPR_RevenueFees_SearchFilter(string SQLEx)
        {
            DbParamters t = new DbParamters();
            t.CommandText = "Proc_HSPR_RevenueFees_SeachFilter";
            t.CommandType = CommandType.StoredProcedure;
            t.ProcParamters = "@SQLEx";
            // SQLEx is passed as NVarChar with no length, and the rows come back unpaged, unlike
            // Search_CutPage.
            t.Add("SQLEx", SQLEx, System.Data.SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(t);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 删除统计记录
        /// </summary>
        public void HSPR_RevenueFees_Statist_DeleteMain(int CommID, string UserCode)
        {
            DbParamters t = new DbParamters();
            t.CommandText = "Proc_HSPR_RevenueFees_Statist_DeleteMain";
            t.CommandType = CommandType.StoredProcedure;
            t.ProcParamters = "@CommID,@UserCode";
            t.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // UserCode here goes through the Add overload that takes the number 20, whereas the
            // other Statist methods send UserCode as NVarChar.
            t.Add("UserCode", UserCode, 20);
            DAccess.Excute(t);
            Dispose();
        }

        /// <summary>
        /// 插入统计数据
        /// </summary>
        public void HSPR_RevenueFees_Statist_Insert(int CommID, long CostID, string UserCode, int BuildSNum, int RegionSNum, 
            int StartYear, int StartMonth, int EndYear, int EndMonth)
        {
            DbParamters t = new DbParamters();
            t.CommandText = "Proc_HSPR_RevenueFees_Statist_Insert";
            t.CommandType = CommandType.StoredProcedure;
            // The nine names in ProcParamters match the nine Add calls in the same order. The
            // start and end points are sent as separate year and month integers rather than as a
            // date value.
            t.ProcParamters = "@CommID,@CostID,@UserCode,@BuildSNum,@RegionSNum,@StartYear,@StartMonth,@EndYear,@EndMonth";
            t.Add("CommID", CommID, System.Data.SqlDbType.Int);
            t.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            t.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);
            t.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            t.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            t.Add("StartYear", StartYear, System.Data.SqlDbType.Int);
            t.Add("StartMonth", StartMonth, System.Data.SqlDbType.Int);
            t.Add("EndYear", EndYear, System.Data.SqlDbType.Int);
            t.Add("EndMonth", EndMonth, System.Data.SqlDbType.Int);            
            DAccess.Excute(t);
            Dispose();
        }

        /// <summary>
        /// 更新月数与缴费月份字符串
        /// </summary>
        public void HSPR_RevenueFees_Statist_FeesUpdate(int CommID, long CostID, string UserCode, int BuildSNum, int RegionSNum, 
            int FeesYear, int FeesMonth, int iMonCount)
        {
            DbParamters t = new DbParamters();
            t.CommandText = "proc_HSPR_RevenueFees_Statist_FeesUpdate";
            t.CommandType = CommandType.StoredProcedure;
            // FeesYear and FeesMonth are sent as separate integers together with iMonCount. The
            // other five values match the ones Statist_Insert sends: CommID, CostID, UserCode,
            // BuildSNum and RegionSNum.
            t.ProcParamters = "@CommID,@CostID,@UserCode,@BuildSNum,@RegionSNum,@FeesYear,@FeesMonth,@iMonCount";
            t.Add("CommID", CommID, System.Data.SqlDbType.Int);
            t.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            t.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);
            t.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            t.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            t.Add("FeesYear", FeesYear, System.Data.SqlDbType.Int);
            t.Add("FeesMonth", FeesMonth, System.Data.SqlDbType.Int);            
            t.Add("iMonCount", iMonCount, System.Data.SqlDbType.Int);
            DAccess.Excute(t);
            Dispose();
        }

        /// <summary>
        /// 统计缴费月度缴费情况
        /// </summary>
        public void HSPR_RevenueFees_Statist_StatistUpdate(int CommID, string UserCode)
        {
            DbParamters t = new DbParamters();
            t.CommandText = "proc_HSPR_RevenueFees_Statist_StatistUpdate";
            t.CommandType = CommandType.StoredProcedure;
            t.ProcParamters = "@CommID,@UserCode";
            t.Add("CommID", CommID, System.Data.SqlDbType.Int);
            t.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);
            // Takes only CommID and UserCode, the same pair that DeleteMain uses.
            DAccess.Excute(t);
            Dispose();
        }

        /// <summary>
        /// 缴费统计-分页
        /// </summary>
        public DataTable HSPR_RevenueFees_Statist_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable tb = null;
            string strViewName = "view_HSPR_RevenueFees_Statist_Filter";
            string strGetFields = "*";
            string keyName = "IID";
            int OrderType = 0;
            string doCount = "";
            string strWhere = "IID";
            int ID = 0;

            doCount = " ";
            doCount += SQLEx;
            // Pages view_HSPR_RevenueFees_Statist_Filter the same way Search_CutPage pages its own
            // view, again swapping Counts and pageCount in the call.
            tb = GetProcCutPages(out Counts, out pageCount, strViewName, strGetFields, PageSize, PageNo, keyName, OrderType, doCount, strWhere, ID);
            return tb;
        }

        /// <summary>
        /// This has the same body as Statist_SearchFilter below, since both call
        /// Proc_HSPR_RevenueFees_StatistFilter with SQLEx. A change to one does not reach the
        /// other.
        /// </summary>
        public DataTable HSPR_RevenueFees_Statist_Filter(string SQLEx)
        {
            DbParamters t = new DbParamters();
            t.CommandText = "Proc_HSPR_RevenueFees_StatistFilter";
            t.CommandType = CommandType.StoredProcedure;
            t.ProcParamters = "@SQLEx";
            t.Add("SQLEx", SQLEx, System.Data.SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(t);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 修改-缴费异常
        /// </summary>
        public void HSPR_RevenueFees_Update_Exception(long IID, decimal DueAmount, string ExceptionMemo)
        {
            DbParamters t = new DbParamters();
            t.CommandText = "Proc_HSPR_RevenueFeesSeach_Update_Exception";
            t.CommandType = CommandType.StoredProcedure;
            t.ProcParamters = "@IID,@DueAmount,@ExceptionMemo";
            // IID selects the row, DueAmount and ExceptionMemo are sent with it, and nothing is
            // read back.
            t.Add("IID", IID, System.Data.SqlDbType.BigInt);
            t.Add("DueAmount", DueAmount, System.Data.SqlDbType.Decimal);
            t.Add("ExceptionMemo", ExceptionMemo, System.Data.SqlDbType.NVarChar);
            DAccess.Excute(t);
            Dispose();
        }

        /// <summary>
        /// 缴费统计-筛选
        /// </summary>
        public DataTable HSPR_RevenueFees_Statist_SearchFilter(string SQLEx)
        {
            DbParamters t = new DbParamters();
            // Calls the same procedure as Statist_Filter above.
            t.CommandText = "Proc_HSPR_RevenueFees_StatistFilter";
            t.CommandType = CommandType.StoredProcedure;
            t.ProcParamters = "@SQLEx";
            t.Add("SQLEx", SQLEx, System.Data.SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(t);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 缴费查询-筛选
        /// </summary>
        public DataTable HSPR_RevenueFeesSeach_Filter(string SQLEx)
        {
            DbParamters t = new DbParamters();
            t.CommandText = "Proc_HSPR_RevenueFeesSeach_Filter";
            t.CommandType = CommandType.StoredProcedure;
            t.ProcParamters = "@SQLEx";
            t.Add("SQLEx", SQLEx, System.Data.SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(t);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 缴费查询-删除
        /// </summary>
        public void HSPR_RevenueFeesSeach_DeleteALL(int CommID, long CostID, long RoomID, string UserCode)
        {
            DbParamters t = new DbParamters();
            t.CommandText = "Proc_HSPR_RevenueFeesSeach_DeleteAll";
            t.CommandType = CommandType.StoredProcedure;
            // Passes CommID, CostID, RoomID and UserCode together to one procedure, whereas Delete
            // below removes a single row by IID.
            t.ProcParamters = "@CommID,@CostID,@RoomID,@UserCode";
            t.Add("CommID", CommID, System.Data.SqlDbType.Int);
            t.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            t.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            t.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);
            DAccess.Excute(t);
            Dispose();
        }

        /// <summary>
        /// 缴费查询-插入、修改
        /// </summary>
        public void HSPR_RevenueFeesSeach_Update(int CommID, long RoomID, long CostID, string FeesDueDate, decimal DueAmount, string UserCode)
        {
            // This overload takes separate values and calls the InsUpdate procedure, while the ref
            // overload below updates through the RDA.
            DbParamters t = new DbParamters();
            t.CommandText = "Proc_HSPR_RevenueFeesSeach_InsUpdate";
            t.CommandType = CommandType.StoredProcedure;
            t.ProcParamters = "@CommID,@RoomID,@CostID,@FeesDueDate,@DueAmount,@UserCode";
            t.Add("CommID", CommID, System.Data.SqlDbType.Int);
            t.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            t.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            // FeesDueDate is a string but is declared as DateTime, so it must be text that the
            // data layer or server can convert to a date; an unconvertible string fails when the
            // call runs.
            t.Add("FeesDueDate", FeesDueDate, System.Data.SqlDbType.DateTime);            
            t.Add("DueAmount", DueAmount, System.Data.SqlDbType.Decimal);
            t.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);
            DAccess.Excute(t);
            Dispose();
        }

        /// <summary>
        /// 插入[统计结果查询]
        /// </summary>
        public void HSPR_RevenueFeesSeach_Insert(ref TbHSPRRevenueFeesSeach Item)
        {
            // Seach items follow the RDA pattern, and no key is assigned in this method.
            RDAHSPRRevenueFeesSeach rda = new RDAHSPRRevenueFeesSeach();
            rda.Item = Item;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();
        }

        /// <summary>
        /// 修改[统计结果查询]
        /// </summary>
        public void HSPR_RevenueFeesSeach_Update(ref TbHSPRRevenueFeesSeach Item)
        {
            RDAHSPRRevenueFeesSeach rda = new RDAHSPRRevenueFeesSeach();
            rda.Item = Item;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Update);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();
        }

        /// <summary>
        /// 删除[统计结果查询]
        /// </summary>
        public void HSPR_RevenueFeesSeach_Delete(long IID)
        {
            RDAHSPRRevenueFeesSeach rda = new RDAHSPRRevenueFeesSeach();
            // Only IID is set on the RDA's Item before the delete parameters are built.
            rda.Item.IID = IID;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();
        }

    }
}
