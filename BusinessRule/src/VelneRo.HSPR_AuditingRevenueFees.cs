/*
 * Wraps the revenue-fee audit data in methods of the partial VelneRo class: a header table with
 * AuditID, a fee detail table and a budget detail table, whose rows are deleted by IID. Plain
 * insert, update, delete and filter calls hand a Tb item to the matching RDA object, ask it for
 * DbParamters of the chosen DbParamtersEnum kind and run them through DAccess. The audit, budget
 * and InsUpdate steps instead build stored-procedure calls by hand. A header insert first fetches
 * a number from GetMaxNum and stores it as the item's AuditID, and every CutPage method delegates
 * to GetProcCutPages with a fixed view and key.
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
        public long HSPR_AuditingRevenueFees_Insert(ref TbHSPRAuditingRevenueFees Item)
        {
            // The value from GetMaxNum becomes the new AuditID, with an empty string passed as its
            // SQLEx. If GetMaxNum cannot read a number it returns 0, and the header is then built
            // with AuditID 0.
            long id = HSPR_AuditingRevenueFees_GetMaxNum(Item.CommID, "");
            // Item is passed by ref, so the caller's variable sees this AuditID after the call,
            // and the same value is also the return value.
            Item.AuditID = id;

            RDAHSPRAuditingRevenueFees rda = new RDAHSPRAuditingRevenueFees();
            rda.Item = Item;
            // The insert parameters are built from Item only after AuditID has been set, which is
            // why the number is fetched before this step.
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();

            return id;
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void HSPR_AuditingRevenueFees_Update(ref TbHSPRAuditingRevenueFees Item)
        {
            RDAHSPRAuditingRevenueFees rda = new RDAHSPRAuditingRevenueFees();
            rda.Item = Item;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Update);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void HSPR_AuditingRevenueFees_Delete(long AuditID)
        {
            RDAHSPRAuditingRevenueFees rda = new RDAHSPRAuditingRevenueFees();
            // Only the key is set on the fresh RDA's Item, so all its other fields keep their
            // defaults. This relies on the RDA constructor supplying an Item; otherwise this line
            // throws NullReferenceException.
            rda.Item.AuditID = AuditID;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();
        }

        /// <summary>
        /// 筛选
        /// </summary>
        public DataTable HSPR_AuditingRevenueFees_Filter(ref TbHSPRAuditingRevenueFees Item)
        {
            RDAHSPRAuditingRevenueFees rda = new RDAHSPRAuditingRevenueFees();
            rda.Item = Item;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();

            return dt1;
        }

        /// <summary>
        /// 删除历史数据
        /// </summary>
        public void HSPR_AuditingRevenueFees_DelHis(int CommID)
        {
            RDAHSPRAuditingRevenueFees rda = new RDAHSPRAuditingRevenueFees();
            // Only CommID is set and the DeleteMain parameter set is chosen, so this call is
            // scoped by CommID rather than by AuditID. Excute is used because no rows are read
            // back.
            rda.Item.CommID = CommID;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(t1);
            Dispose();
        }

        /// <summary>
        /// 获得最大单号
        /// </summary>
        private long HSPR_AuditingRevenueFees_GetMaxNum(int CommID, string strSQL)
        {
            // Starts at 0, which is what comes back when the query yields no rows or the first
            // cell cannot be converted.
            long MaxNum = 0;
            RDAHSPRAuditingRevenueFees rda = new RDAHSPRAuditingRevenueFees();
            rda.Item.CommID = CommID;
            // strSQL reaches the RDA through Item.SQLEx; Insert passes an empty string here.
            rda.Item.SQLEx = strSQL;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(t1);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // The first cell of the first row is converted through its string form. A cell
                    // holding 42 yields 42, while a DBNull cell becomes an empty string,
                    // Convert.ToInt64 throws FormatException, and the empty catch leaves MaxNum at
                    // 0.
                    MaxNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                { }
            }

            // Only the DataTable is disposed here and Dispose() is not called; Insert calls
            // Dispose() once, after its own insert.
            dt.Dispose();
            return MaxNum;
        }

        /// <summary>
        /// 缴费资金稽核-更新、插入
        /// </summary>
        public string HSPR_AuditingRevenueFees_InsUpdate(long AuditID, int CommID, long RoomID, long CostID, long StanID,
            int CreYear, int CreMonth, int ChargeCycle, out int IsPass)
        {
            // IsPass is assigned up front because it is an out parameter; its real value is read
            // from the procedure's output further down.
            IsPass = 0;
            string strResult = "";
            DbParamters t = new DbParamters();
            t.CommandText = "Proc_HSPR_AuditingRevenueFeesDetail_InsUpdate";
            t.CommandType = CommandType.StoredProcedure;
            // @IsPass appears in the parameter list but gets no t.Add call; it is registered as an
            // output parameter after PrepareCall instead.
            t.ProcParamters = "@AuditID,@CommID,@RoomID,@CostID,@StanID,@CreYear,@CreMonth,@ChargeCycle,@IsPass";
            t.Add("AuditID", AuditID, SqlDbType.BigInt);
            t.Add("CommID", CommID, SqlDbType.Int);
            t.Add("RoomID", RoomID, SqlDbType.BigInt);
            t.Add("CostID", CostID, SqlDbType.BigInt);
            t.Add("StanID", StanID, SqlDbType.BigInt);
            t.Add("CreYear", CreYear, SqlDbType.Int);
            t.Add("CreMonth", CreMonth, SqlDbType.Int);
            t.Add("ChargeCycle", ChargeCycle, SqlDbType.Int);
            // The order is fixed: PrepareCall loads t, RegisterOutParameter declares @IsPass, the
            // parameterless DataTable() reads the prepared call's rows, and only after that can
            // GetInt32 read the output value.
            DAccess.PrepareCall(t);
            DAccess.RegisterOutParameter("@IsPass", SqlDbType.Int, 0);
            DataTable dt = DAccess.DataTable();
            IsPass = DAccess.GetInt32("IsPass");
            if (dt.Rows.Count > 0)
            {
                // Only the Result column of the first row is returned. With no rows the method
                // returns an empty string, while IsPass still carries the output value.
                strResult = dt.Rows[0]["Result"].ToString();
            }
            dt.Dispose();
            Dispose();
            return strResult;
        }

        /// <summary>
        /// 插入预算明细项目
        /// </summary>
        public void HSPR_AuditBudgetFeesDetail_Insert(long AuditID, int CommID, long RoomID, long CostID, DateTime FeesDueDate,
            DateTime FeesStateDate, DateTime FeesEndDate, decimal DueAmount, DateTime AccountsDueDate, string FeesMemo)
        {
            // This overload passes the budget detail values one by one to a stored procedure. The
            // ref overload further down goes through RDAHSPRAuditBudgetFeesDetail instead.
            DbParamters t = new DbParamters();
            t.CommandText = "Proc_HSPR_AuditBudgetFeesDetail_Insert";
            t.CommandType = CommandType.StoredProcedure;
            t.ProcParamters = "@AuditID,@CommID,@RoomID,@CostID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,@AccountsDueDate,@FeesMemo";
            t.Add("AuditID", AuditID, SqlDbType.BigInt);
            t.Add("CommID", CommID, SqlDbType.Int);
            t.Add("RoomID", RoomID, SqlDbType.BigInt);
            t.Add("CostID", CostID, SqlDbType.BigInt);
            t.Add("FeesDueDate", FeesDueDate, SqlDbType.DateTime);
            t.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            t.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            t.Add("DueAmount", DueAmount, SqlDbType.Decimal);
            t.Add("AccountsDueDate", AccountsDueDate, SqlDbType.DateTime);
            t.Add("FeesMemo", FeesMemo, SqlDbType.NVarChar);
            DAccess.Excute(t);
            Dispose();
        }

        /// <summary>
        /// 插入-缴费资金稽核明细
        /// </summary>
        public void HSPR_AuditingRevenueFeesDetail_Insert(ref TbHSPRAuditingRevenueFeesDetail Item)
        {
            // Detail rows use the same RDA pattern as the header, but no number is fetched and
            // nothing in this method assigns to Item.
            RDAHSPRAuditingRevenueFeesDetail rda = new RDAHSPRAuditingRevenueFeesDetail();
            rda.Item = Item;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();
        }

        /// <summary>
        /// 修改-缴费资金稽核明细
        /// </summary>
        public void HSPR_AuditingRevenueFeesDetail_Update(ref TbHSPRAuditingRevenueFeesDetail Item)
        {
            RDAHSPRAuditingRevenueFeesDetail rda = new RDAHSPRAuditingRevenueFeesDetail();
            rda.Item = Item;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Update);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();
        }

        /// <summary>
        /// 删除-缴费资金稽核明细
        /// </summary>
        public void HSPR_AuditingRevenueFeesDetail_Delete(long IID)
        {
            RDAHSPRAuditingRevenueFeesDetail rda = new RDAHSPRAuditingRevenueFeesDetail();
            // Detail rows are deleted by IID, not by AuditID; only IID is set on the RDA's Item.
            rda.Item.IID = IID;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();
        }

        /// <summary>
        /// 筛选-缴费资金稽核明细
        /// </summary>
        public DataTable HSPR_AuditingRevenueFeesDetail_Filter(ref TbHSPRAuditingRevenueFeesDetail Item)
        {
            RDAHSPRAuditingRevenueFeesDetail rda = new RDAHSPRAuditingRevenueFeesDetail();
            rda.Item = Item;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();

            return dt1;
        }

        /// <summary>
        /// 插入-缴费资金稽核预算明细
        /// </summary>
        public void HSPR_AuditBudgetFeesDetail_Insert(ref TbHSPRAuditBudgetFeesDetail Item)
        {
            // This is the same RDA pattern as the value-by-value overload above; C# picks this one
            // when a ref TbHSPRAuditBudgetFeesDetail is passed.
            RDAHSPRAuditBudgetFeesDetail rda = new RDAHSPRAuditBudgetFeesDetail();
            rda.Item = Item;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();
        }

        /// <summary>
        /// 修改-缴费资金稽核预算明细
        /// </summary>
        public void HSPR_AuditBudgetFeesDetail_Update(ref TbHSPRAuditBudgetFeesDetail Item)
        {
            RDAHSPRAuditBudgetFeesDetail rda = new RDAHSPRAuditBudgetFeesDetail();
            rda.Item = Item;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Update);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();
        }

        /// <summary>
        /// 删除-缴费资金稽核预算明细
        /// </summary>
        public void HSPR_AuditBudgetFeesDetail_Delete(long IID)
        {
            RDAHSPRAuditBudgetFeesDetail rda = new RDAHSPRAuditBudgetFeesDetail();
            rda.Item.IID = IID;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();
        }

        /// <summary>
        /// 筛选-缴费资金稽核预算明细
        /// </summary>
        public DataTable HSPR_AuditBudgetFeesDetail_Filter(ref TbHSPRAuditBudgetFeesDetail Item)
        {
            RDAHSPRAuditBudgetFeesDetail rda = new RDAHSPRAuditBudgetFeesDetail();
            rda.Item = Item;
            DbParamters t1 = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt1 = DAccess.DataTable(t1);
            Dispose();
            return dt1;
        }

        /// <summary>
        /// 缴费资金稽核-分页
        /// </summary>
        public DataTable HSPR_AuditingRevenueFees_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Each CutPage method fixes the view, the key column and the sort type, and passes
            // through only the caller's SQLEx, PageNo and PageSize.
            DataTable tb = null;
            string strViewName = "view_HSPR_AuditingRevenueFees_Filter";
            string strGetFields = "*";
            string keyName = "AuditID";
            // OrderType is 1 here, while both detail CutPage methods pass 0.
            int OrderType = 1;
            string doCount = "";
            string strWhere = "AuditID";
            int ID = 0;

            // doCount is a single space followed by SQLEx, so SQLEx "X" gives " X". A null SQLEx
            // leaves just " ", because concatenating null adds nothing.
            doCount = " ";
            doCount += SQLEx;
            // GetProcCutPages takes Counts before pageCount, the reverse of this method's own out
            // parameters, and it also takes PageSize before PageNo.
            tb = GetProcCutPages(out Counts, out pageCount, strViewName, strGetFields, PageSize, PageNo, keyName, OrderType, doCount, strWhere, ID);
            return tb;
        }

        /// <summary>
        /// 缴费资金稽核明细-分页
        /// </summary>
        public DataTable HSPR_AuditingRevenueFeesDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable tb = null;
            string strViewName = "view_HSPR_AuditingRevenueFeesDetail_Filter";
            string strGetFields = "*";
            string keyName = "IID";
            int OrderType = 0;
            string doCount = "";
            string strWhere = "IID";
            int ID = 0;

            doCount = " ";
            doCount += SQLEx;
            // The call has the same shape as the header CutPage; only the view, the IID key and
            // OrderType 0 differ.
            tb = GetProcCutPages(out Counts, out pageCount, strViewName, strGetFields, PageSize, PageNo, keyName, OrderType, doCount, strWhere, ID);
            return tb;
        }

        /// <summary>
        /// 缴费资金稽核预算明细-分页
        /// </summary>
        public DataTable HSPR_AuditBudgetFeesDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable tb = null;
            string strViewName = "view_HSPR_AuditBudgetFeesDetail_Filter";
            string strGetFields = "*";
            string keyName = "IID";
            int OrderType = 0;
            string doCount = "";
            string strWhere = "IID";
            int ID = 0;

            doCount = " ";
            doCount += SQLEx;
            // The budget detail view is paged by IID with OrderType 0, exactly like the fee detail
            // view.
            tb = GetProcCutPages(out Counts, out pageCount, strViewName, strGetFields, PageSize, PageNo, keyName, OrderType, doCount, strWhere, ID);
            return tb;
        }

        /// <summary>
        /// 缴费资金稽核-稽核
        /// </summary>
        public void HSPR_AuditingRevenueFees_Audit(long AuditID, int IsAuditing, string AuditUserCode)
        {
            DbParamters t = new DbParamters();
            t.CommandText = "Proc_HSPR_AuditingRevenueFees_Audit";
            t.CommandType = CommandType.StoredProcedure;
            t.ProcParamters = "@AuditID,@IsAuditing,@AuditUserCode";
            t.Add("AuditID", AuditID, SqlDbType.BigInt);
            // IsAuditing is an int in C# but is sent to the procedure as SmallInt.
            t.Add("IsAuditing", IsAuditing, SqlDbType.SmallInt);
            // AuditUserCode goes through an Add overload that takes the number 20 in place of a
            // SqlDbType, unlike the typed parameters above it.
            t.Add("AuditUserCode", AuditUserCode, 20);
            DAccess.Excute(t);
            Dispose();
        }

        /// <summary>
        /// 缴费资金稽核明细-稽核
        /// </summary>
        public void HSPR_AuditingRevenueFeesDetail_Audit(long IID, long AuditID, int CommID)
        {
            DbParamters t = new DbParamters();
            t.CommandText = "Proc_HSPR_AuditingRevenueFeesDetail_Audit";
            t.CommandType = CommandType.StoredProcedure;
            t.ProcParamters = "@IID,@AuditID,@CommID";
            t.Add("IID", IID, SqlDbType.BigInt);
            t.Add("AuditID", AuditID, SqlDbType.BigInt);
            t.Add("CommID", CommID, SqlDbType.Int);
            // Runs the detail audit procedure with the detail IID, its AuditID and CommID, and
            // nothing is read back.
            DAccess.Excute(t);
            Dispose();
        }

        /// <summary>
        /// 缴费资金稽核明细-预算
        /// </summary>
        public void HSPR_AuditBudgetFeesDetail_Audit(long IID, long AuditID, int CommID)
        {
            DbParamters t = new DbParamters();
            t.CommandText = "Proc_HSPR_AuditBudgetFeesDetail_Audit";
            t.CommandType = CommandType.StoredProcedure;
            t.ProcParamters = "@IID,@AuditID,@CommID";
            t.Add("IID", IID, SqlDbType.BigInt);
            t.Add("AuditID", AuditID, SqlDbType.BigInt);
            t.Add("CommID", CommID, SqlDbType.Int);
            // This has the same shape as the detail audit above but calls the budget detail
            // procedure.
            DAccess.Excute(t);
            Dispose();
        }
    }
}
