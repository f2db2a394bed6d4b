/*
 * Passes fee-payment, invoice and report requests to database commands. Each method fills a
 * DbParamters object in one of two ways: by hand, with a stored procedure name and its parameters,
 * or through an RDA rule object whose SQLParamters call builds an Insert, Update, Delete, Filter,
 * InsUpdate or GetMaxNum command. The method then runs that command through DAccess and calls
 * Dispose. The CutPage methods instead hand a view name, a sort column, a key column and the
 * caller's filter to GetProcCutPages, which returns one page and fills the row and page counts.
 * Several insert methods first get a key from a lookup helper and write it into the item before
 * building the insert. Query methods return the DataTable itself, while the check methods reduce
 * it to a string or a bool depending on whether any row came back.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Charges;
using DBComTables.Charges;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 水电收费

        /// <summary>
        /// 收费查询
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_FeesPayment_CustDaily_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Returns one page from view_HSPR_FeesPayment_CustDaily_Filter, sorted and keyed by
            // IID with IsDesc 0. The caller's SQLEx reaches GetProcCutPages as the filter,
            // unchanged apart from a leading space.
            DataTable TempTable = null;

            string ProcName1 = "view_HSPR_FeesPayment_CustDaily_Filter";
            string Columns = "*";
            string OrderCols = "IID";
            int IsDesc = 0;
            string SQLEx1 = "";
            string mainKey = "IID";
            int RepPageNo = 0;

            // The filter always starts with a space. An SQLEx of "A=1" is sent as " A=1", and an
            // empty or null SQLEx is sent as a single space, because concatenating null onto a
            // string adds nothing.
            SQLEx1 = " ";
            SQLEx1 += SQLEx;

            // The out arguments are passed in the opposite order to this method's own signature,
            // and PageSize comes before PageNo. The first out argument of GetProcCutPages
            // therefore fills Counts, and the second fills pageCount.
            TempTable = GetProcCutPages(out Counts, out pageCount, ProcName1, Columns, PageSize, PageNo, OrderCols, IsDesc, SQLEx1, mainKey, RepPageNo);

            return TempTable;
        }

        /// <summary>
        /// 日常业务单位结算查询列表
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_FeesPayment_FeesDailyCorpCommiss_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Same paging pattern as the customer daily query, but over the corporate commission
            // view. Rows are sorted by DailySNum while IID stays the key column, so the sort
            // column and the key column differ here.
            DataTable TempTable = null;

            string ProcName1 = "view_HSPR_FeesPayment_FeesDailyCorpCommiss_Filter";
            string Columns = "*";
            string OrderCols = "DailySNum";
            int IsDesc = 0;
            string SQLEx1 = "";
            string mainKey = "IID";
            int RepPageNo = 0;

            SQLEx1 = " ";
            SQLEx1 += SQLEx;

            TempTable = GetProcCutPages(out Counts, out pageCount, ProcName1, Columns, PageSize, PageNo, OrderCols, IsDesc, SQLEx1, mainKey, RepPageNo);

            return TempTable;
        }

        /// <summary>
        /// 日常业务单位结算查询列表查询
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesPayment_FeesDailyCorpCommiss_Filter(string SQLEx)
        {
            // Runs Proc_HSPR_FeesPayment_FeesDailyCorpCommiss_Filter with the caller's SQLEx as
            // its only parameter. It returns every matching row in one table, with no page or
            // count outputs, unlike the CutPage method above.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_HSPR_FeesPayment_FeesDailyCorpCommiss_Filter";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@SQLEx";
            // SQLEx is added with the number 1000 as its third argument instead of a SqlDbType,
            // the form this file uses for several text parameters.
            Parm.Add("SQLEx", SQLEx, 1000);
            // The table is taken from DAccess before Dispose runs, and that same table is what the
            // caller receives.
            DataTable Temp = DAccess.DataTable(Parm);
            Dispose();

            return Temp;
        }

        /// <summary>
        /// 收费发票查询
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_FeesPayment_Bill_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages the invoice view view_HSPR_FeesPayment_Bill_Filter by IID with IsDesc 0. The
            // filter gets the same leading-space handling as the other CutPage methods.
            DataTable TempTable = null;

            string ProcName1 = "view_HSPR_FeesPayment_Bill_Filter";
            string Columns = "*";
            string OrderCols = "IID";
            int IsDesc = 0;
            string SQLEx1 = "";
            string mainKey = "IID";
            int RepPageNo = 0;

            SQLEx1 = " ";
            SQLEx1 += SQLEx;

            TempTable = GetProcCutPages(out Counts, out pageCount, ProcName1, Columns, PageSize, PageNo, OrderCols, IsDesc, SQLEx1, mainKey, RepPageNo);

            return TempTable;
        }

        /// <summary>
        /// 收费发票查询列表
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesPayment_Bill_Filter(string SQLEx)
        {
            // Unpaged counterpart of HSPR_FeesPayment_Bill_CutPage. The SQLEx filter goes to the
            // stored procedure Proc_HSPR_FeesPayment_Bill_Filter instead of the view, and all rows
            // come back in one table.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_HSPR_FeesPayment_Bill_Filter";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@SQLEx";
            Parm.Add("SQLEx", SQLEx, 1000);
            DataTable Temp = DAccess.DataTable(Parm);
            Dispose();

            return Temp;
        }
        
        /// <summary>
        /// 收费列表查询
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_FeesPayment_FeesReceipts_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_HSPR_FeesPayment_FeesReceipts_Filter by IID with IsDesc 0. Only the view
            // name differs from the other fee-payment CutPage methods.
            DataTable TempTable = null;

            string ProcName1 = "view_HSPR_FeesPayment_FeesReceipts_Filter";
            string Columns = "*";
            string OrderCols = "IID";
            int IsDesc = 0;
            string SQLEx1 = "";
            string mainKey = "IID";
            int RepPageNo = 0;

            SQLEx1 = " ";
            SQLEx1 += SQLEx;

            TempTable = GetProcCutPages(out Counts, out pageCount, ProcName1, Columns, PageSize, PageNo, OrderCols, IsDesc, SQLEx1, mainKey, RepPageNo);

            return TempTable;
        }

        /// <summary>
        /// 收费单栏查询列表
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesPayment_FeesReceipts_Filter(string SQLEx)
        {
            // Sends SQLEx, with the same length of 1000, to
            // Proc_HSPR_FeesPayment_FeesReceipts_Filter and returns the whole result without
            // paging.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_HSPR_FeesPayment_FeesReceipts_Filter";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@SQLEx";
            Parm.Add("SQLEx", SQLEx, 1000);
            DataTable Temp = DAccess.DataTable(Parm);
            Dispose();

            return Temp;
        }
        
        /// <summary>
        /// 收费记录查询
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_FeesPayment_FeesDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_HSPR_FeesPayment_FeesDetail_Filter by IID with IsDesc 0, using the same
            // leading-space filter and out-argument order as the other CutPage methods.
            DataTable TempTable = null;

            string ProcName1 = "view_HSPR_FeesPayment_FeesDetail_Filter";
            string Columns = "*";
            string OrderCols = "IID";
            int IsDesc = 0;
            string SQLEx1 = "";
            string mainKey = "IID";
            int RepPageNo = 0;

            SQLEx1 = " ";
            SQLEx1 += SQLEx;

            TempTable = GetProcCutPages(out Counts, out pageCount, ProcName1, Columns, PageSize, PageNo, OrderCols, IsDesc, SQLEx1, mainKey, RepPageNo);

            return TempTable;
        }

        /// <summary>
        /// 收费记录查询
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesPayment_FeesDetail_Filter(string SQLEx)
        {
            // Unpaged detail query: Proc_HSPR_FeesPayment_FeesDetail_Filter receives SQLEx and the
            // full table is returned after Dispose.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_HSPR_FeesPayment_FeesDetail_Filter";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@SQLEx";
            Parm.Add("SQLEx", SQLEx, 1000);
            DataTable Temp = DAccess.DataTable(Parm);
            Dispose();

            return Temp;
        }

        /// <summary>
        /// 收费发票
        /// </summary>
        /// <param name="PayID"></param>
        /// <param name="CommID"></param>
        /// <param name="BillTypeID"></param>
        /// <param name="BillNum"></param>
        /// <param name="BillAmount"></param>
        /// <param name="BillUseCase"></param>
        /// <param name="IsRevo"></param>
        /// <param name="BillsSigns"></param>
        public void HSPR_FeesPayment_Bill_Insert(long PayID, int CommID, long BillTypeID, int BillNum, decimal BillAmount, int BillUseCase, int IsRevo, string BillsSigns)
        {
            // Writes one invoice record for a payment by executing
            // Proc_HSPR_FeesPayment_Bill_Insert. Nothing is read back, so no generated key or
            // status reaches the caller.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_HSPR_FeesPayment_Bill_Insert";
            Parm.CommandType = CommandType.StoredProcedure;
            // The names in ProcParamters follow the same order as the Add calls below, so adding
            // or removing a parameter means changing both places together.
            Parm.ProcParamters = "@PayID,@CommID,@BillTypeID,@BillNum,@BillAmount,@BillUseCase,@IsRevo,@BillsSigns";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            Parm.Add("BillNum", BillNum, SqlDbType.Int);
            Parm.Add("BillAmount", BillAmount, SqlDbType.Decimal);
            Parm.Add("BillUseCase", BillUseCase, SqlDbType.Int);
            // IsRevo is bound as SmallInt although the method takes an int. BillsSigns is bound as
            // NText rather than with a numeric length like the shorter strings in this file.
            Parm.Add("IsRevo", IsRevo, SqlDbType.SmallInt);
            Parm.Add("BillsSigns", BillsSigns, SqlDbType.NText);
            
            DAccess.Excute(Parm);
            Dispose();
        }

        /// <summary>
        /// 付款方式列表插入或更新
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="PayID"></param>
        /// <param name="PaymentMethod"></param>
        /// <param name="ChargeAmount"></param>
        public void HSPR_FeesPaymentMethod_InsUpdate(int CommID, long PayID, string PaymentMethod, decimal ChargeAmount)
        {
            // Sends one payment method and its amount for a PayID to
            // Proc_HSPR_FeesPaymentMethod_InsUpdate. This method does not itself choose between
            // insert and update; that choice is left to the procedure.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_HSPR_FeesPaymentMethod_InsUpdate";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@CommID,@PayID,@PaymentMethod,@ChargeAmount";
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("PayID", PayID, SqlDbType.BigInt);
            Parm.Add("PaymentMethod", PaymentMethod, 50);
            Parm.Add("ChargeAmount", ChargeAmount, SqlDbType.Decimal);

            DAccess.Excute(Parm);
            Dispose();
        }
        /// <summary>
        /// 修改数据写入时的在住判断，写到此表中
        /// </summary>
        /// <param name="PayID"></param>
        /// <param name="CommID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        public void HSPR_FeesPayment_FeesConSign_Occ(long PayID, int CommID, string StateDate, string EndDate)
        {
            // Executes Proc_HSPR_FeesPayment_FeesConSign_Occ for one payment and date range.
            // StateDate and EndDate arrive as strings and are handed to DateTime parameters
            // without being parsed here.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_HSPR_FeesPayment_FeesConSign_Occ";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@PayID,@CommID,@StateDate,@EndDate";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("StateDate", StateDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);

            DAccess.Excute(Parm);
            Dispose();
        }

        /// <summary>
        /// 已确认的在确认表和源表中更新登记内容
        /// </summary>
        /// <param name="PayID"></param>
        /// <param name="CommID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        public void HSPR_FeesPayment_FeesConSign_Confirm(long PayID, int CommID, string StateDate, string EndDate)
        {
            // Same four parameters and bindings as HSPR_FeesPayment_FeesConSign_Occ, including
            // string dates bound as DateTime. The two methods differ only in the procedure they
            // name, here Proc_HSPR_FeesPayment_FeesConSign_Confirm.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_HSPR_FeesPayment_FeesConSign_Confirm";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@PayID,@CommID,@StateDate,@EndDate";
            Parm.Add("PayID", PayID, SqlDbType.BigInt);
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("StateDate", StateDate, SqlDbType.DateTime);
            Parm.Add("EndDate", EndDate, SqlDbType.DateTime);

            DAccess.Excute(Parm);
            Dispose();
        }

        /// <summary>
        /// 水电签收查询
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_FeesPayment_FeesConSign_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_HSPR_FeesPayment_FeesConSign_Filter by IID with IsDesc 0, following the
            // same pattern as the fee-payment CutPage methods above.
            DataTable TempTable = null;

            string ProcName1 = "view_HSPR_FeesPayment_FeesConSign_Filter";
            string Columns = "*";
            string OrderCols = "IID";
            int IsDesc = 0;
            string SQLEx1 = "";
            string mainKey = "IID";
            int RepPageNo = 0;

            SQLEx1 = " ";
            SQLEx1 += SQLEx;

            TempTable = GetProcCutPages(out Counts, out pageCount, ProcName1, Columns, PageSize, PageNo, OrderCols, IsDesc, SQLEx1, mainKey, RepPageNo);

            return TempTable;
        }

        /// <summary>
        /// 过户水电表执行
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="lastlistdate"></param>
        /// <param name="listdate"></param>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public DataTable HSPR_CustomerMeter(string CommID, DateTime lastlistdate, DateTime listdate, string strSQL)
        {
            // Returns the rows from proc_HSPR_CustomerMeter for one CommID and the pair of dates
            // lastlistdate and listdate, with strSQL sent as the SQLEx parameter.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "proc_HSPR_CustomerMeter"; //这里是存储过程名称            
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@CommID,@lastlistdate,@listdate,@SQLEx"; //存储过程的参数定义
            // CommID is taken as a string but bound as SqlDbType.Int, so this method neither
            // converts nor checks it.
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("lastlistdate", lastlistdate, SqlDbType.DateTime);
            Parm.Add("listdate", listdate, SqlDbType.DateTime);
            // Unlike the Filter methods, SQLEx here is bound as NVarChar with no numeric length
            // given.
            Parm.Add("SQLEx", strSQL, SqlDbType.NVarChar);
            DataTable Temp = DAccess.DataTable(Parm);
            Dispose();

            return Temp;
        }
        #endregion

        #region 历史报表查询
        #region 日水电收费报表查询


        /// <summary>
        /// Filter
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable Report_PaymentD_PaymentD_Filter(ref DBComTables.Charges.TbReportPaymentD Item)
        {
            // Builds the filter command from the caller's TbReportPaymentD through
            // RDAReportPaymentD rather than a hand-written procedure call. Item is passed by ref,
            // but this method does not assign to it.
            RDAReportPaymentD myRule = new RDAReportPaymentD();
            myRule.Item = Item;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Filter);
            DataTable Temp = DAccess.DataTable(Parm); ;
            Dispose();

            return Temp;
        }

        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable Report_PaymentD_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_Report_PaymentD_Filter with RepID as both sort and key column. IsDesc is
            // 1 here, where the fee-payment queries pass 0.
            DataTable TempTable = null;

            string ProcName1 = "view_Report_PaymentD_Filter";
            string Columns = "*";
            string OrderCols = "RepID";
            int IsDesc = 1;
            string SQLEx1 = "";
            string mainKey = "RepID";
            int RepPageNo = 0;

            SQLEx1 = " ";
            SQLEx1 += SQLEx;

            TempTable = GetProcCutPages(out Counts, out pageCount, ProcName1, Columns, PageSize, PageNo, OrderCols, IsDesc, SQLEx1, mainKey, RepPageNo);

            return TempTable;
        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="Item"></param>
        public void Report_PaymentD_Insert(ref DBComTables.Charges.TbReportPaymentD Item)
        {
            // The new key comes from Report_PaymentD_GetMaxNum for this CommID with an empty
            // filter, and this method adds no increment to it. The lookup gives 0 when it finds no
            // row or a value that cannot be parsed.
            long Num = Report_PaymentD_GetMaxNum(Item.CommID, "");
            // RepID is set before Item is handed to the rule, so the insert parameters carry it.
            // Because Item is passed by ref, the caller's variable also holds the new RepID after
            // the call.
            Item.RepID = Num;

            RDAReportPaymentD myRule = new RDAReportPaymentD();
            myRule.Item = Item;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Parm);
            Dispose();
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="CommID"></param>
        public void Report_PaymentD_Delete(int CommID)
        {
            // Only CommID is set on the rule's own Item, and no RepID is supplied, before the
            // Delete command is built and executed.
            RDAReportPaymentD myRule = new RDAReportPaymentD();
            myRule.Item.CommID = CommID;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Parm);
            Dispose();
        }

        /// <summary>
        /// GetMaxNum
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        private long Report_PaymentD_GetMaxNum(int CommID, string strSQL)
        {
            // Returns the first cell of the first row from the GetMaxNum command, read as a long.
            // With no rows, Num stays 0. A cell that Convert.ToInt64 rejects is swallowed by the
            // empty catch and also leaves 0. For example, "125" gives 125, while DBNull turns into
            // "" through ToString, fails to convert and gives 0.
            long Num = 0;
            RDAReportPaymentD myRule = new RDAReportPaymentD();
            myRule.Item.CommID = CommID;
            myRule.Item.SQLEx = strSQL;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable MyTable = DAccess.DataTable(Parm);
            if (MyTable.Rows.Count > 0)
            {
                try
                {
                    Num = Convert.ToInt64(MyTable.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the local table is disposed here. The class-level Dispose() is left to the
            // calling insert, which calls it after its own Excute.
            MyTable.Dispose();

            return Num;
        }
        #endregion

        #region 日水电收费统计报表
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="CommID"></param>
        public void Report_PaymentC_Delete(int CommID)
        {
            // Same shape as Report_PaymentD_Delete but through RDAReportPaymentC: only CommID is
            // set on the rule's Item before the Delete command is built.
            RDAReportPaymentC myRule = new RDAReportPaymentC();
            myRule.Item.CommID = CommID;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Parm);
            Dispose();
        }

        /// <summary>
        /// Gets RepID from Report_PaymentC_GetMaxNum and writes it into Item before building the
        /// insert, in the same order and for the same reason as Report_PaymentD_Insert. Each report
        /// type takes its key from its own rule's GetMaxNum command.
        /// </summary>
        public void Report_PaymentC_Insert(ref DBComTables.Charges.TbReportPaymentC Item)
        {
            long Num = Report_PaymentC_GetMaxNum(Item.CommID, "");
            Item.RepID = Num;

            RDAReportPaymentC myRule = new RDAReportPaymentC();
            myRule.Item = Item;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Parm);
            Dispose();
        }


        /// <summary>
        /// Filter
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable Report_PaymentC_PaymentC_Filter(ref DBComTables.Charges.TbReportPaymentC Item)
        {
            // Builds the filter command from the caller's TbReportPaymentC through
            // RDAReportPaymentC and returns the resulting table. This method does not assign to
            // the ref Item.
            RDAReportPaymentC myRule = new RDAReportPaymentC();
            myRule.Item = Item;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Filter);
            DataTable Temp = DAccess.DataTable(Parm); ;
            Dispose();

            return Temp;
        }

        private long Report_PaymentC_GetMaxNum(int CommID, string strSQL)
        {
            // Matches Report_PaymentD_GetMaxNum except that the command comes from
            // RDAReportPaymentC. The same fallback to 0 applies when there is no row or the cell
            // cannot be parsed.
            long Num = 0;
            RDAReportPaymentC myRule = new RDAReportPaymentC();
            myRule.Item.CommID = CommID;
            myRule.Item.SQLEx = strSQL;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable MyTable = DAccess.DataTable(Parm);
            if (MyTable.Rows.Count > 0)
            {
                try
                {
                    Num = Convert.ToInt64(MyTable.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            MyTable.Dispose();

            return Num;
        }


        /// <summary>
        /// 统计报表查询
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="lastlistdate"></param>
        /// <param name="listdate"></param>
        /// <param name="strSQL"></param>
        /// <param name="strwznr"></param>
        /// <returns></returns>
        public DataTable Report_PaymentConfigC(string CommID, DateTime lastlistdate, DateTime listdate, string strSQL,string strwznr)
        {
            // Returns the rows from proc_Report_PaymentConfigC for one CommID and date range. It
            // takes the same parameters as HSPR_CustomerMeter plus strwznr, and binds both text
            // parameters as NVarChar without a length.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "proc_Report_PaymentConfigC"; //这里是存储过程名称            
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@CommID,@lastlistdate,@listdate,@SQLEx,@strwznr"; //存储过程的参数定义
            // As in HSPR_CustomerMeter, the string CommID is bound directly as SqlDbType.Int.
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("lastlistdate", lastlistdate, SqlDbType.DateTime);
            Parm.Add("listdate", listdate, SqlDbType.DateTime);
            Parm.Add("SQLEx", strSQL, SqlDbType.NVarChar);
            Parm.Add("strwznr", strwznr, SqlDbType.NVarChar);
            DataTable Temp = DAccess.DataTable(Parm);
            Dispose();

            return Temp;
        }


        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable Report_PaymentC_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_Report_PaymentC_Filter with IsDesc 1. Roomid, not RepID, serves as both
            // the sort and the key column here, unlike the PaymentD report view.
            DataTable TempTable = null;

            string ProcName1 = "view_Report_PaymentC_Filter";
            string Columns = "*";
            string OrderCols = "Roomid";
            int IsDesc = 1;
            string SQLEx1 = "";
            string mainKey = "Roomid";
            int RepPageNo = 0;

            SQLEx1 = " ";
            SQLEx1 += SQLEx;

            TempTable = GetProcCutPages(out Counts, out pageCount, ProcName1, Columns, PageSize, PageNo, OrderCols, IsDesc, SQLEx1, mainKey, RepPageNo);

            return TempTable;
        }
        #endregion
        #endregion

        #region 业务数据

        /// <summary>
        /// 发票自动判断是否有
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="BillSign"></param>
        /// <param name="UserCode"></param>
        /// <param name="BillPurpose"></param>
        /// <returns></returns>
        public string HSPR_BillAuto_CheckSign(int CommID, string BillSign, string UserCode, int BillPurpose)
        {
            // Runs Proc_HSPR_BillAuto_CheckSign and returns the first cell of its first row as
            // text. An empty result returns "", and a DBNull cell also becomes "" through
            // ToString, so a caller cannot tell the two cases apart.
            string Result = "";
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_HSPR_BillAuto_CheckSign";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@CommID,@BillSign,@UserCode,@BillPurpose";
            Parm.Add("CommID", CommID, SqlDbType.Int);
            // BillSign and UserCode are added with a length of 20, while CommID and BillPurpose
            // are bound as Int.
            Parm.Add("BillSign", BillSign, 20);
            Parm.Add("UserCode", UserCode, 20);
            Parm.Add("BillPurpose", BillPurpose, SqlDbType.Int);
            DataTable TempTable = DAccess.DataTable(Parm);

            if (TempTable.Rows.Count > 0)
            {
                Result = TempTable.Rows[0][0].ToString();
            }
            // The local table and the class are disposed only after the value has been copied into
            // Result.
            TempTable.Dispose();
            Dispose();

            return Result;
        }

        #region 发票
        public void HSPR_BillAuto_Base_Insert( ref DBComTables.Charges.TbHSPRBillAuto Item)
        {
            // BillID comes from HSPR_BillAuto_GetMaxNum for this CommID and is written into Item
            // before the rule is built. The insert therefore carries it, and the caller's ref Item
            // holds it after the call.
            long Num = HSPR_BillAuto_GetMaxNum(Item.CommID, "");
            Item.BillID = Num;

            RDAHSPRBillAuto myRule = new RDAHSPRBillAuto();
            myRule.Item = Item;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Parm);
            Dispose();
        }
        public void HSPR_BillAuto_Base_Update(ref DBComTables.Charges.TbHSPRBillAuto Item)
        {

            // No BillID is allocated here, unlike the insert. The Item goes to the rule exactly as
            // the caller filled it.
            RDAHSPRBillAuto myRule = new RDAHSPRBillAuto();
            myRule.Item = Item;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Parm);
            Dispose();
        }
        public void HSPR_BillAuto_Base_Delete(long BillID)
        {
           // Only BillID is set on the rule's own Item before the Delete command is built.
           RDAHSPRBillAuto myRule = new RDAHSPRBillAuto();
           myRule.Item.BillID = BillID;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Parm);
            Dispose();
        }

        /// <summary>
        /// Filter
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_BillAuto_Base_Filter(ref DBComTables.Charges.TbHSPRBillAuto Item)
        {
            // Builds the filter command from the caller's TbHSPRBillAuto and returns the resulting
            // table. This method does not assign to Item.
            RDAHSPRBillAuto myRule = new RDAHSPRBillAuto();
            myRule.Item = Item;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Filter);
            DataTable Temp = DAccess.DataTable(Parm); ;
            Dispose();

            return Temp;
        }

        private long HSPR_BillAuto_GetMaxNum(int CommID, string strSQL)
        {
            // Same first-cell lookup and fallback to 0 as the report helpers. CommID and the SQLEx
            // passed by the insert (empty there) are set on RDAHSPRBillAuto's Item first.
            long Num = 0;
            RDAHSPRBillAuto myRule = new RDAHSPRBillAuto();
            myRule.Item.CommID = CommID;
            myRule.Item.SQLEx = strSQL;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable MyTable = DAccess.DataTable(Parm);
            if (MyTable.Rows.Count > 0)
            {
                try
                {
                    Num = Convert.ToInt64(MyTable.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            MyTable.Dispose();

            return Num;
        }
        #endregion

        #region 发票当前号

        /// <summary>
        /// 发票的编号自动更新，该步只更新编号，
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="BillType"></param>
        /// <param name="BillHead"></param>
        /// <param name="BillTail"></param>
        /// <returns></returns>
        public string HSPR_BillAuto_InsUpdate(int CommID, int BillType, string BillHead, string BillTail)
        {
            // Runs Proc_HSPR_BillAuto_InsUpdate for a CommID and BillType and returns the first
            // cell of its first row as text, or "" when no row comes back.
            string Result = "";
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_HSPR_BillAuto_InsUpdate";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@CommID,@BillType,@BillHead,@BillTail";
            Parm.Add("CommID", CommID, SqlDbType.Int);
            // BillType arrives as an int but is bound as SmallInt. BillHead and BillTail are added
            // with a length of 10.
            Parm.Add("BillType", BillType, SqlDbType.SmallInt);
            Parm.Add("BillHead", BillHead, 10);
            Parm.Add("BillTail", BillTail, 10);
            DataTable TempTable = DAccess.DataTable(Parm);

            if (TempTable.Rows.Count > 0)
            {
                Result = TempTable.Rows[0][0].ToString();
            }
            Dispose();

            return Result;
        }


        /// <summary>
        /// 发票的编号自动更新，该步更新编号
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="BillType"></param>
        /// <param name="BillHead"></param>
        /// <param name="BillTail"></param>
        public void HSPR_BillAuto_UpdateSNum(int CommID, int BillType, string BillHead, string BillTail)
        {
            // Takes the same four values and bindings as HSPR_BillAuto_InsUpdate but executes
            // Proc_HSPR_BillAuto_UpdateSNum without reading any result, so nothing is returned to
            // the caller.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_HSPR_BillAuto_UpdateSNum";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@CommID,@BillType,@BillHead,@BillTail";
            Parm.Add("CommID", CommID, SqlDbType.Int);
            Parm.Add("BillType", BillType, SqlDbType.SmallInt);
            Parm.Add("BillHead", BillHead, 10);
            Parm.Add("BillTail", BillTail, 10);

            DAccess.Excute(Parm);
            Dispose();
        }
        #endregion

        #region 发票样式设置
        public void HSPR_BillSetting_Base_Insert(ref DBComTables.Charges.TbHSPRBillSetting Item)
        {
            // Unlike the BillAuto and BillType inserts, no key is looked up first, so the Item
            // goes to the rule as the caller filled it.
            RDAHSPRBillSetting myRule = new RDAHSPRBillSetting();
            myRule.Item = Item;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Parm);
            Dispose();
        }
        public void HSPR_BillSetting_Base_Update(ref DBComTables.Charges.TbHSPRBillSetting Item)
        {
            // Update built from the caller's TbHSPRBillSetting as given; no key is assigned here.
            RDAHSPRBillSetting myRule = new RDAHSPRBillSetting();
            myRule.Item = Item;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Parm);
            Dispose();
        }
        public void HSPR_BillSetting_Base_Delete(long IID)
        {
            // Only IID is set on the rule's own Item before the Delete command is built.
            RDAHSPRBillSetting myRule = new RDAHSPRBillSetting();
            myRule.Item.IID = IID;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Parm);
            Dispose();
        }

        /// <summary>
        /// Filter
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_BillSetting_Base_Filter(ref DBComTables.Charges.TbHSPRBillSetting Item)
        {
            // Builds the filter command from the caller's TbHSPRBillSetting and returns the table.
            // This method does not assign to Item.
            RDAHSPRBillSetting myRule = new RDAHSPRBillSetting();
            myRule.Item = Item;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Filter);
            DataTable Temp = DAccess.DataTable(Parm); ;
            Dispose();

            return Temp;
        }

        /// <summary>
        /// 发票样式插入或更新
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_BillSetting_InsUpdate(ref DBComTables.Charges.TbHSPRBillSetting Item)
        {
            // Uses the rule's InsUpdate command, so the choice between inserting and updating is
            // made inside the command the rule builds, not by this method.
            RDAHSPRBillSetting myRule = new RDAHSPRBillSetting();
            myRule.Item = Item;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.InsUpdate);
            DAccess.Excute(Parm);
            Dispose();
        }

        #endregion

        #region 发票类型
        public void HSPR_BillType_Base_Insert(ref DBComTables.Charges.TbHSPRBillType Item)
        {
            // The key lookup receives only an empty SQLEx and no CommID, unlike the BillAuto and
            // BillData inserts. Its result becomes BillTypeID before the rule is built.
            long Num = HSPR_BillType_GetMaxNum("");
            Item.BillTypeID = Num;

            RDAHSPRBillType myRule = new RDAHSPRBillType();
            myRule.Item = Item;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Parm);
            Dispose();
        }
        public void HSPR_BillType_Base_Update(ref DBComTables.Charges.TbHSPRBillType Item)
        {

            // No BillTypeID is allocated here; the caller's Item is passed to the rule's Update
            // command unchanged.
            RDAHSPRBillType myRule = new RDAHSPRBillType();
            myRule.Item = Item;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Parm);
            Dispose();
        }
        public void HSPR_BillType_Base_Delete(long BillTypeID)
        {
            // Deletes without any check. HSPR_BillType_CheckUse and HSPR_BillType_CheckDel are
            // separate methods that a caller has to run before this one if it wants that check.
            RDAHSPRBillType myRule = new RDAHSPRBillType();
            myRule.Item.BillTypeID = BillTypeID;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Parm);
            Dispose();
        }

        /// <summary>
        /// Filter
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_BillType_Base_Filter(ref DBComTables.Charges.TbHSPRBillType Item)
        {
            // Builds the filter command from the caller's TbHSPRBillType and returns the resulting
            // table.
            RDAHSPRBillType myRule = new RDAHSPRBillType();
            myRule.Item = Item;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Filter);
            DataTable Temp = DAccess.DataTable(Parm); ;
            Dispose();

            return Temp;
        }

        /// <summary>
        /// 发票代码查询
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_BillType_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_HSPR_BillType_Filter with BillTypeID as both sort and key column and
            // IsDesc 0.
            DataTable TempTable = null;

            string ProcName1 = "view_HSPR_BillType_Filter";
            string Columns = "*";
            string OrderCols = "BillTypeID";
            int IsDesc = 0;
            string SQLEx1 = "";
            string mainKey = "BillTypeID";
            int RepPageNo = 0;

            SQLEx1 = " ";
            SQLEx1 += SQLEx;

            TempTable = GetProcCutPages(out Counts, out pageCount, ProcName1, Columns, PageSize, PageNo, OrderCols, IsDesc, SQLEx1, mainKey, RepPageNo);

            return TempTable;
        }

        private long HSPR_BillType_GetMaxNum(string strSQL)
        {
            // Sets only SQLEx on the rule's Item, with no CommID. It then reads the first cell and
            // falls back to 0 in the same way as the other GetMaxNum helpers.
            long Num = 0;
            RDAHSPRBillType myRule = new RDAHSPRBillType();
            myRule.Item.SQLEx = strSQL;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable MyTable = DAccess.DataTable(Parm);
            if (MyTable.Rows.Count > 0)
            {
                try
                {
                    Num = Convert.ToInt64(MyTable.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            MyTable.Dispose();

            return Num;
        }

        /// <summary>
        /// BillTypeID是否使用检查
        /// </summary>
        /// <param name="BillTypeID"></param>
        /// <returns></returns>
        public bool HSPR_BillType_CheckUse(long BillTypeID)
        {
            // Returns true whenever Proc_HSPR_BillType_CheckUse yields any row, whatever the row
            // holds. One row containing 0 still gives true, and an empty result gives false.
            bool Result = false;
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_HSPR_BillType_CheckUse"; //这里是存储过程名称            
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@BillTypeID"; //存储过程的参数定义
            Parm.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            DataTable Temp = DAccess.DataTable(Parm);
            if (Temp.Rows.Count > 0)
            {
                Result = true;
            }
            Dispose();
            Temp.Dispose();
            return Result;
        }

        /// <summary>
        /// BillTypeID是否可删除检查
        /// </summary>
        /// <param name="BillTypeID"></param>
        /// <returns></returns>
        public bool HSPR_BillType_CheckDel(long BillTypeID)
        {
            // Starts from true and turns false as soon as the procedure returns a row. This is the
            // reverse reading of HSPR_BillType_CheckUse: here a returned row means the type is
            // reported as not deletable.
            bool Result = true;
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_HSPR_BillType_CheckDel"; //这里是存储过程名称            
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@BillTypeID"; //存储过程的参数定义
            Parm.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            DataTable Temp = DAccess.DataTable(Parm);
            if (Temp.Rows.Count > 0)
            {
                Result = false;
            }
            Dispose();

            return Result;
        }


        #endregion

        #region 加打发票记录相关
        /// <summary>
        /// 发票记录添加
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public long HSPR_BillData_Base_Insert(ref DBComTables.Charges.TbHSPRBillData Item)
        {
            // Takes BillID from HSPR_BillData_GetMaxNum for Item.CommID with an empty filter and
            // writes it into Item before building the insert. It also returns the same value, so
            // the caller gets the new key through both the return value and the ref Item.
            long Num = HSPR_BillData_GetMaxNum(Item.CommID, "");
            Item.BillID = Num;

            RDAHSPRBillData myRule = new RDAHSPRBillData();
            myRule.Item = Item;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Parm);
            Dispose();

            return Num;
        }
        /// <summary>
        /// 发票记录修改
        /// </summary>
        /// <param name="Item"></param>
        public void  HSPR_BillData_Base_Update(ref DBComTables.Charges.TbHSPRBillData Item)
        {

            // No BillID is allocated here; the caller's Item goes to the Update command as given.
            RDAHSPRBillData myRule = new RDAHSPRBillData();
            myRule.Item = Item;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Parm);
            Dispose();
        }
        /// <summary>
        /// 发票记录删除
        /// </summary>
        /// <param name="BillID"></param>
        public void HSPR_BillData_Base_Delete(long BillID)
        {
            // Only BillID is set on the rule's own Item before the Delete command is built and
            // executed.
            RDAHSPRBillData myRule = new RDAHSPRBillData();
            myRule.Item.BillID = BillID;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Parm);
            Dispose();
        }

         /// <summary>
        /// 发票记录查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_BillData_Base_Filter(ref DBComTables.Charges.TbHSPRBillData Item)
        {
            // Builds the filter command from the caller's TbHSPRBillData and returns the table
            // after Dispose.
            RDAHSPRBillData myRule = new RDAHSPRBillData();
            myRule.Item = Item;
            DbParamters Parm = myRule.SQLParamters(DbParamtersEnum.Filter);
            DataTable Temp = DAccess.DataTable(Parm); ;
            Dispose();

            return Temp;
        }
         /// <summary>
         /// 发票记录显示
         /// </summary>
         /// <param name="pageCount"></param>
         /// <param name="Counts"></param>
         /// <param name="SQLEx"></param>
         /// <param name="PageNo"></param>
         /// <param name="PageSize"></param>
         /// <returns></returns>
        public System.Data.DataTable HSPR_BillData_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_HSPR_BillData_Filter by BillID with IsDesc 1, the same flag the report
            // views use and the opposite of the fee-payment queries.
            DataTable TempTable = null;

            string ProcName1 = "view_HSPR_BillData_Filter";
            string Columns = "*";
            string OrderCols = "BillID";
            int IsDesc = 1;
            string SQLEx1 = "";
            string mainKey = "BillID";
            int RepPageNo = 0;

            SQLEx1 = " ";
            SQLEx1 += SQLEx;

            TempTable = GetProcCutPages(out Counts, out pageCount, ProcName1, Columns, PageSize, PageNo, OrderCols, IsDesc, SQLEx1, mainKey, RepPageNo);

            return TempTable;
        }

        #endregion

        #endregion
    }
}
