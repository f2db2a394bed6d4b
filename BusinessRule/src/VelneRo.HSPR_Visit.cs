/*
 * Business operations of the VelneRo class for pay-collection modes and their details, hospital
 * patient visits and their phrases, batch-generated receipts, and equipment repair categories,
 * each method turning its arguments into one database call. Most methods create a RuleDataAchieve
 * object, load its Item, and ask SQLParamters for an operation kind to get the parameter set. A
 * few build stored-procedure calls by hand, and the paging methods fill fixed arguments for the
 * shared GetProcCutPages helper. All calls go through the DAccess member, and most public methods
 * call Dispose after their database work. The insert methods for visits and repair categories
 * first compute keys through helper queries, write them into the caller's Item, and only then
 * insert.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBComTables;
using DBComTables.Personnel;
using DBComTables.TELTEVIA;
using DBComTables.Equipment;
using RuleDataAchieve;
using KernelDev.DataAccess;
namespace BusinessRule
{
    /// <summary>
    /// 自定义业务类
    /// </summary>
    public partial class VelneRo
    {
        #region 工资领取方式

        /// <summary>
        /// 最大编码
        /// </summary>
        /// <returns>最大编码</returns>
        public string Personnel_PayGetMode_GetMaxNum(string GetModeCode)
        {
            // Only GetModeCode is set on the new Item, so the GetMaxNum parameter set built from
            // it decides which rows the maximum is taken over.
            RuleDataAchieve.Personnel.RDAPersonnelPayGetMode rda;
            rda = new RuleDataAchieve.Personnel.RDAPersonnelPayGetMode();
            rda.Item.GetModeCode = GetModeCode;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbp);
            if (dt.Rows.Count > 0)
            {
                // The first column of the first row is returned as text; an empty string comes
                // back when the query yields no rows, so callers get one of two shapes of result.
                return dt.Rows[0][0].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 获得列表　排序
        /// </summary>
        /// <returns>列表　排序</returns>
        public string Personnel_PayGetMode_GetOrderID(string SQLEx)
        {
            // Same shape as Personnel_PayGetMode_GetMaxNum, but the Item carries only the SQLEx
            // fragment and the GetOrderID operation is requested.
            RuleDataAchieve.Personnel.RDAPersonnelPayGetMode rda;
            rda = new RuleDataAchieve.Personnel.RDAPersonnelPayGetMode();
            rda.Item.SQLEx = SQLEx;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetOrderID);
            DataTable dt = DAccess.DataTable(dbp);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 判断是否下面含有数据记录
        /// </summary>
        /// <param name="GetModeCode">GetModeCode</param>
        /// <returns>true=无数据记录 false=含有数据记录</returns>
        public bool Personnel_PayGetMode_Checked(string GetModeCode)
        {
            // Starts as true and turns false as soon as the procedure returns any row, so an empty
            // result means nothing is recorded under GetModeCode; the row contents themselves are
            // never read.
            bool retValue = true;
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            // A hand-built stored-procedure call instead of an RDA parameter set; the names listed
            // in ProcParamters and the Add calls below are kept matching, so adding a parameter
            // means changing both.
            dbp.CommandText = "Proc_Personnel_PayGetMode_Checked";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@GetModeCode";
            dbp.Add("GetModeCode", GetModeCode, 20);

            DataTable dt = DAccess.DataTable(dbp);
            if (dt.Rows.Count > 0)
            {
                retValue = false;
            }
            // The table is disposed before Dispose and before the return because only its row
            // count was needed.
            dt.Dispose();
            Dispose();
            return retValue;
        }
        #endregion

        #region 工资领取方式明细

        /// <summary>
        /// 保存信息
        /// </summary>
        /// <param name="Item">实体数据</param>
        public void Personnel_PayGetModeDetail_Base_Insert(ref TbPersonnelPayGetModeDetail Item)
        {
            // Insert, update and delete for the detail rows all pass through DAccess.Excute and
            // return nothing; the RDA object only produces the parameter set for the requested
            // operation.
            RuleDataAchieve.Personnel.RDAPersonnelPayGetModeDetail rda;
            rda = new RuleDataAchieve.Personnel.RDAPersonnelPayGetModeDetail();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            Dispose();
        }

        /// <summary>
        /// 更新信息
        /// </summary>
        /// <param name="Item">实体数据</param>
        public void Personnel_PayGetModeDetail_Base_Update(ref TbPersonnelPayGetModeDetail Item)
        {
            // Update takes the caller's whole Item, so every field it carries goes into the Update
            // parameter set.
            RuleDataAchieve.Personnel.RDAPersonnelPayGetModeDetail rda;
            rda = new RuleDataAchieve.Personnel.RDAPersonnelPayGetModeDetail();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            Dispose();
        }

        /// <summary>
        /// 删除信息
        /// </summary>
        /// <param name="GetModeCode">GetModeCode</param>
        public void Personnel_PayGetModeDetail_Base_Delete(string GetModeCode)
        {
            // Deletion is keyed on GetModeCode alone, so the parameter set covers whatever detail
            // rows the Delete operation matches for that code rather than one row by id.
            RuleDataAchieve.Personnel.RDAPersonnelPayGetModeDetail rda;
            rda = new RuleDataAchieve.Personnel.RDAPersonnelPayGetModeDetail();
            rda.Item.GetModeCode = GetModeCode;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            Dispose();
        }

        /// <summary>
        /// 查询获得信息
        /// </summary>
        /// <returns>实体数据</returns>
        public DataTable Personnel_PayGetModeDetail_Base_Filter(ref TbPersonnelPayGetModeDetail Item)
        {
            // The caller's Item acts as the filter criteria; the table is read before Dispose is
            // called and returned afterwards.
            RuleDataAchieve.Personnel.RDAPersonnelPayGetModeDetail rda;
            rda = new RuleDataAchieve.Personnel.RDAPersonnelPayGetModeDetail();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 得到DataTable列表
        /// </summary>
        /// <returns>列表</returns>
        public DataTable Personnel_PayGetModeDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Fixed arguments for GetProcCutPages: the view to read, selected columns, the column
            // named as Sql_Column, ordering and flag; only SQLEx, PageNo and PageSize come from
            // the caller.
            DataTable dt = null;
            string TableName = "view_Personnel_PayGetModeDetail_Filter";
            string Pk_Column = "*";
            string Sql_Column = "UserCode";
            // 0 here asks for ascending order on OrderFild, so details come back by increasing
            // IID.
            int OrderType = 0;                         //　不排序=2,升序=0,降序=1
            string SqlWhere = ""; //条件　子查询方式时需写成:P.ResourceTypeID in(SELECT R.ResourceTypeID FROM Business.dbo.Tb_Equipment_Resource R where R.ResourceID=12353)
            string OrderFild = "IID";
            int Flag = 0;                              //    0<--SqlWhere  ---grp_DepConfig    1<--null

            // The where text starts with a space and the caller's SQLEx is appended verbatim, so
            // SQLEx must be a SQL fragment that reads correctly after that space.
            SqlWhere = " ";
            SqlWhere += SQLEx;
            // GetProcCutPages takes Counts before pageCount, the reverse of this method's own out
            // parameters; they are bound by position, so swapping the arguments would swap the
            // returned totals.
            dt = GetProcCutPages(out Counts, out pageCount, TableName, Pk_Column, PageSize, PageNo, Sql_Column, OrderType, SqlWhere, OrderFild, Flag);
            return dt;
        }

        /// <summary>
        /// Runs the InsUpdate stored procedure for one GetModeCode and DepCode pair; whether rows
        /// are inserted or updated is decided inside the procedure, and nothing is returned to the
        /// caller.
        /// </summary>
        public void Personnel_PayGetModeDetail_InsUpdate(string GetModeCode, string DepCode)
        {
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_Personnel_PayGetModeDetail_InsUpdate";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@GetModeCode,@DepCode";
            dbp.Add("GetModeCode", GetModeCode, 20);
            dbp.Add("DepCode", DepCode, 20);

            // Executed through DAccess.Excute with no result read back.
            DAccess.Excute(dbp);
            Dispose();
        }
        #endregion

        #region 医院病人访问记录

        /// <summary>
        /// 保存信息
        /// </summary>
        /// <param name="Item">实体数据</param>
        public void HSPR_Visit_Insert(ref TbHSPRVisit Item)
        {
            // The key comes from HSPR_Visit_GetMaxNum scoped by the item's CommID and is used
            // unchanged as VisitID, so the new key is exactly what that query returns, or 0 if it
            // returned nothing numeric.
            long ID = HSPR_Visit_GetMaxNum(Item.CommID, "");
            // Written onto the caller's Item, and through ref the caller sees the assigned VisitID
            // after the method returns.
            Item.VisitID = ID;
            RuleDataAchieve.HSPR.RDAHSPRVisit rda;
            rda = new RuleDataAchieve.HSPR.RDAHSPRVisit();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            // The insert runs through DAccess.DataTable and the returned table is not used; the
            // update and delete below do the same.
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
        }

        /// <summary>
        /// 更新信息
        /// </summary>
        /// <param name="Item">实体数据</param>
        public void HSPR_Visit_Update(ref TbHSPRVisit Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRVisit rda;
            rda = new RuleDataAchieve.HSPR.RDAHSPRVisit();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
        }

        /// <summary>
        /// 删除信息
        /// </summary>
        /// <param name="VisitID">VisitID</param>
        public void HSPR_Visit_Delete(long VisitID)
        {
            RuleDataAchieve.HSPR.RDAHSPRVisit rda;
            rda = new RuleDataAchieve.HSPR.RDAHSPRVisit();
            // Only VisitID is set, so the Delete parameter set is keyed on that id alone.
            rda.Item.VisitID = VisitID;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
        }

        /// <summary>
        /// 查询获得信息
        /// </summary>
        /// <returns>实体数据</returns>
        public DataTable HSPR_Visit_Filter(ref TbHSPRVisit Item)
        {
            // Same filter pattern as the detail rows: the caller's Item is the criteria and the
            // table is returned after Dispose.
            RuleDataAchieve.HSPR.RDAHSPRVisit rda;
            rda = new RuleDataAchieve.HSPR.RDAHSPRVisit();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 得到DataTable列表
        /// </summary>
        /// <returns>列表</returns>
        public DataTable HSPR_Visit_Seach_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Paging over Tb_HSPR_Visit with VisitID as both the Sql_Column and the order column,
            // so the highest-numbered visits come first.
            DataTable dt = null;
            string TableName = "Tb_HSPR_Visit";
            string Pk_Column = "*";
            string Sql_Column = "VisitID";
            // 1 asks for descending order, unlike the ascending 0 used for pay-mode details.
            int OrderType = 1;                         //　不排序=2,升序=0,降序=1
            string SqlWhere = ""; //条件　子查询方式时需写成:P.ResourceTypeID in(SELECT R.ResourceTypeID FROM Business.dbo.Tb_Equipment_Resource R where R.ResourceID=12353)
            string OrderFild = "VisitID";
            int Flag = 0;                              //    0<--SqlWhere  ---grp_DepConfig    1<--null

            // Same space-then-SQLEx construction as the other paging methods; SQLEx is appended as
            // given.
            SqlWhere = " ";
            SqlWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, TableName, Pk_Column, PageSize, PageNo, Sql_Column, OrderType, SqlWhere, OrderFild, Flag);
            return dt;
        }

        /// <summary>
        /// 按SQL语句返回最大值
        /// </summary>
        /// <param name="CommID">CommID</param>
        /// <param name="strSQL">strSQL</param>
        /// <returns>最大值</returns>
        private long HSPR_Visit_GetMaxNum(int CommID, string strSQL)
        {
            // Starts at 0 and stays 0 when the query returns no rows or its first cell cannot be
            // converted.
            long ID = 0;
            RuleDataAchieve.HSPR.RDAHSPRVisit rda;
            rda = new RuleDataAchieve.HSPR.RDAHSPRVisit();
            rda.Item.CommID = CommID;
            rda.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbp);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // The cell is converted through its text; a non-numeric value such as a
                    // database null makes Convert.ToInt64 throw, the empty catch swallows it, and
                    // 0 is returned. A cell holding 1024 yields 1024.
                    ID = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Unlike the public methods, this private helper ends without calling Dispose; its
            // caller HSPR_Visit_Insert calls Dispose after the insert.
            dt.Dispose();
            return ID;
        }
        #endregion

        #region 医院病人访问记录--访问事项

        /// <summary>
        /// 保存信息
        /// </summary>
        /// <param name="Item">实体数据</param>
        public void HSPR_VisitPhrases_Insert(ref TbHSPRVisitPhrases Item)
        {
            // Phrase rows follow the same RDA pattern as visits but get no computed key before
            // inserting, so any key value is whatever the caller put on Item.
            RuleDataAchieve.HSPR.RDAHSPRVisitPhrases rda;
            rda = new RuleDataAchieve.HSPR.RDAHSPRVisitPhrases();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
        }

        /// <summary>
        /// 更新信息
        /// </summary>
        /// <param name="Item">实体数据</param>
        public void HSPR_VisitPhrases_Update(ref TbHSPRVisitPhrases Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRVisitPhrases rda;
            rda = new RuleDataAchieve.HSPR.RDAHSPRVisitPhrases();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
        }

        /// <summary>
        /// 删除信息
        /// </summary>
        /// <param name="IID">IID</param>
        public void HSPR_VisitPhrases_Delete(long IID)
        {
            RuleDataAchieve.HSPR.RDAHSPRVisitPhrases rda;
            rda = new RuleDataAchieve.HSPR.RDAHSPRVisitPhrases();
            // Only IID is set, so one phrase row is addressed by IID alone.
            rda.Item.IID = IID;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
        }

        /// <summary>
        /// 查询获得信息
        /// </summary>
        /// <returns>实体数据</returns>
        public DataTable HSPR_VisitPhrases_Filter(ref TbHSPRVisitPhrases Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRVisitPhrases rda;
            rda = new RuleDataAchieve.HSPR.RDAHSPRVisitPhrases();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 得到DataTable列表
        /// </summary>
        /// <returns>列表</returns>
        public DataTable HSPR_VisitPhrases_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Paging over Tb_HSPR_VisitPhrases by IID in descending order, since OrderType is 1.
            DataTable dt = null;
            string TableName = "Tb_HSPR_VisitPhrases";
            string Pk_Column = "*";
            string Sql_Column = "IID";
            int OrderType = 1;                         //　不排序=2,升序=0,降序=1
            string SqlWhere = ""; //条件　子查询方式时需写成:P.ResourceTypeID in(SELECT R.ResourceTypeID FROM Business.dbo.Tb_Equipment_Resource R where R.ResourceID=12353)
            string OrderFild = "IID";
            int Flag = 0;                              //    0<--SqlWhere  ---grp_DepConfig    1<--null

            SqlWhere = " ";
            SqlWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, TableName, Pk_Column, PageSize, PageNo, Sql_Column, OrderType, SqlWhere, OrderFild, Flag);
            return dt;
        }
        #endregion

        #region 收款单批量生成

        /// <summary>
        /// 批量生成收款单
        /// </summary>
        /// <returns>收款单ID</returns>
        public long HSPR_FeesReceipts_InsertBatchAuto(int CommID, long CustID, long RoomID, string BillsSign, int PrintTimes, string BillsDate, string UserCode, string ChargeMode, int AccountWay, string ReceMemo, decimal PerSurplus, decimal SurplusAmount, decimal PrecAmount, decimal PaidAmount, int IsDelete, long UseRepID, string InvoiceBill, string InvoiceUnit, string RemitterUnit, string BankName, string BankAccount, string ChequeBill, int RenderType, long RenderCustID, string RenderCustName, string ReceCode, long BillTypeID, string SQLEx0, string SQLEx1, string SQLEx2, string SQLEx3, string SQLEx4, string SQLEx5, string SQLEx6, string SQLEx7, string SQLEx8, string SQLEx9, string SQLEx10, string SQLEx11, string SQLEx12, string SQLEx13, string SQLEx14, string SQLEx15, string SQLEx16, string SQLEx17, string SQLEx18, string SQLEx19, string SQLEx20, string SQLEx21, string SQLEx22, string SQLEx23, string SQLEx24, string SQLEx25, string SQLEx26, string SQLEx27, string SQLEx28, string SQLEx29, string SQLEx30, string SQLEx31, string SQLEx32, string SQLEx33, string SQLEx34, string SQLEx35, string SQLEx36, string SQLEx37, string SQLEx38, string SQLEx39, string SQLEx40, string SQLEx41, string SQLEx42, string SQLEx43, string SQLEx44, string SQLEx45, string SQLEx46, string SQLEx47, string SQLEx48, string SQLEx49, string SQLEx50, string SQLEx51, string SQLEx52, string SQLEx53, string SQLEx54, string SQLEx55, string SQLEx56, string SQLEx57, string SQLEx58, string SQLEx59)
        {
            // Stays 0 unless the procedure sets the @ReceID output parameter read back below.
            long ReceID = 0;
            // 27 named parameters in the order of the Add calls below; the loop then appends
            // @SQLEx0 through @SQLEx59, giving 87 names in all.
            string ProcParamters = "@CommID,@CustID,@RoomID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@PerSurplus,@SurplusAmount,@PrecAmount,@PaidAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@RenderType,@RenderCustID,@RenderCustName,@ReceCode,@BillTypeID";
            // The bound 60 is written out here while the Add loop below uses SQLExs.Length; both
            // must stay equal to the number of SQLEx arguments.
            for (int i = 0; i < 60; i++)
            {
                ProcParamters = ProcParamters + ",@SQLEx" + i.ToString();
            }
            // Collecting the sixty fragments in an array lets one loop bind them as SQLEx0 to
            // SQLEx59 in index order, matching the appended names.
            string[] SQLExs = new string[] {
                SQLEx0, SQLEx1, SQLEx2, SQLEx3, SQLEx4, SQLEx5, SQLEx6, SQLEx7, SQLEx8, SQLEx9,
                SQLEx10, SQLEx11, SQLEx12, SQLEx13, SQLEx14, SQLEx15, SQLEx16, SQLEx17, SQLEx18, SQLEx19,
                SQLEx20, SQLEx21, SQLEx22, SQLEx23, SQLEx24, SQLEx25, SQLEx26, SQLEx27, SQLEx28, SQLEx29,
                SQLEx30, SQLEx31, SQLEx32, SQLEx33, SQLEx34, SQLEx35, SQLEx36, SQLEx37, SQLEx38, SQLEx39,
                SQLEx40, SQLEx41, SQLEx42, SQLEx43, SQLEx44, SQLEx45, SQLEx46, SQLEx47, SQLEx48, SQLEx49,
                SQLEx50, SQLEx51, SQLEx52, SQLEx53, SQLEx54, SQLEx55, SQLEx56, SQLEx57, SQLEx58, SQLEx59 };

            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesReceipts_InsertBatchAuto";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = ProcParamters;
            // Numeric, date and key parameters use the overload taking a SqlDbType; the text
            // parameters use the overload taking an integer as its third argument.
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("CustID", CustID, SqlDbType.BigInt);
            dbp.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbp.Add("BillsSign", BillsSign, 20);
            dbp.Add("PrintTimes", PrintTimes, SqlDbType.Int);
            dbp.Add("BillsDate", BillsDate, SqlDbType.DateTime);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("ChargeMode", ChargeMode, 20);
            dbp.Add("AccountWay", AccountWay, SqlDbType.SmallInt);
            dbp.Add("ReceMemo", ReceMemo, 500);
            dbp.Add("PerSurplus", PerSurplus, SqlDbType.Decimal);
            dbp.Add("SurplusAmount", SurplusAmount, SqlDbType.Decimal);
            dbp.Add("PrecAmount", PrecAmount, SqlDbType.Decimal);
            dbp.Add("PaidAmount", PaidAmount, SqlDbType.Decimal);
            dbp.Add("IsDelete", IsDelete, SqlDbType.SmallInt);
            dbp.Add("UseRepID", UseRepID, SqlDbType.BigInt);
            dbp.Add("InvoiceBill", InvoiceBill, 20);
            dbp.Add("InvoiceUnit", InvoiceUnit, 100);
            dbp.Add("RemitterUnit", RemitterUnit, 100);
            dbp.Add("BankName", BankName, 50);
            dbp.Add("BankAccount", BankAccount, 30);
            dbp.Add("ChequeBill", ChequeBill, 30);
            dbp.Add("RenderType", RenderType, SqlDbType.SmallInt);
            dbp.Add("RenderCustID", RenderCustID, SqlDbType.BigInt);
            dbp.Add("RenderCustName", RenderCustName, 50);
            // ReceCode is a string bound as UniqueIdentifier; this parameter appears only in the
            // receipt method, not in the advance-receipt one.
            dbp.Add("ReceCode", ReceCode, SqlDbType.UniqueIdentifier);
            dbp.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            // Binds each fragment as SQLEx plus its index, so element 0 becomes SQLEx0 and element
            // 59 becomes SQLEx59.
            for (int i = 0; i < SQLExs.Length; i++)
            {
                dbp.Add("SQLEx" + i.ToString(), SQLExs[i], 8000);
            }

            // Output handling follows a fixed sequence: PrepareCall with the parameter set,
            // register @ReceID as output, execute with the argument-less DataTable call, then read
            // ReceID. @ReceID is registered separately and is not in the ProcParamters list.
            DAccess.PrepareCall(dbp);
            DAccess.RegisterOutParameter("@ReceID", SqlDbType.BigInt, 0);
            // The returned table is not used; only the output value matters to this method.
            DataTable dt = DAccess.DataTable();
            // Read by name without the @ prefix, while it was registered as @ReceID.
            ReceID = DAccess.GetInt64("ReceID");
            Dispose();
            return ReceID;
        }

        /// <summary>
        /// 批量生成预收款单
        /// </summary>
        /// <returns>收款单ID</returns>
        public long HSPR_AdvanceFeesReceipts_InsertBatchAuto(int CommID, long CustID, long RoomID, string BillsSign, int PrintTimes, string BillsDate, string UserCode, string ChargeMode, int AccountWay, string ReceMemo, decimal PerSurplus, decimal SurplusAmount, decimal PrecAmount, decimal PaidAmount, int IsDelete, long UseRepID, string InvoiceBill, string InvoiceUnit, string RemitterUnit, string BankName, string BankAccount, string ChequeBill, int RenderType, long RenderCustID, string RenderCustName, long BillTypeID, string SQLEx0, string SQLEx1, string SQLEx2, string SQLEx3, string SQLEx4, string SQLEx5, string SQLEx6, string SQLEx7, string SQLEx8, string SQLEx9, string SQLEx10, string SQLEx11, string SQLEx12, string SQLEx13, string SQLEx14, string SQLEx15, string SQLEx16, string SQLEx17, string SQLEx18, string SQLEx19, string SQLEx20, string SQLEx21, string SQLEx22, string SQLEx23, string SQLEx24, string SQLEx25, string SQLEx26, string SQLEx27, string SQLEx28, string SQLEx29, string SQLEx30, string SQLEx31, string SQLEx32, string SQLEx33, string SQLEx34, string SQLEx35, string SQLEx36, string SQLEx37, string SQLEx38, string SQLEx39, string SQLEx40, string SQLEx41, string SQLEx42, string SQLEx43, string SQLEx44, string SQLEx45, string SQLEx46, string SQLEx47, string SQLEx48, string SQLEx49, string SQLEx50, string SQLEx51, string SQLEx52, string SQLEx53, string SQLEx54, string SQLEx55, string SQLEx56, string SQLEx57, string SQLEx58, string SQLEx59)
        {
            // Same flow as HSPR_FeesReceipts_InsertBatchAuto, calling
            // Proc_HSPR_AdvanceFeesReceipts_InsertBatchAuto and returning the @ReceID output.
            long ReceID = 0;
            // 26 named parameters, the receipt list without ReceCode; with the sixty SQLEx names
            // appended the call carries 86 names.
            string ProcParamters = "@CommID,@CustID,@RoomID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@PerSurplus,@SurplusAmount,@PrecAmount,@PaidAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@RenderType,@RenderCustID,@RenderCustName,@BillTypeID";
            for (int i = 0; i < 60; i++)
            {
                ProcParamters = ProcParamters + ",@SQLEx" + i.ToString();
            }
            string[] SQLExs = new string[] {
                SQLEx0, SQLEx1, SQLEx2, SQLEx3, SQLEx4, SQLEx5, SQLEx6, SQLEx7, SQLEx8, SQLEx9,
                SQLEx10, SQLEx11, SQLEx12, SQLEx13, SQLEx14, SQLEx15, SQLEx16, SQLEx17, SQLEx18, SQLEx19,
                SQLEx20, SQLEx21, SQLEx22, SQLEx23, SQLEx24, SQLEx25, SQLEx26, SQLEx27, SQLEx28, SQLEx29,
                SQLEx30, SQLEx31, SQLEx32, SQLEx33, SQLEx34, SQLEx35, SQLEx36, SQLEx37, SQLEx38, SQLEx39,
                SQLEx40, SQLEx41, SQLEx42, SQLEx43, SQLEx44, SQLEx45, SQLEx46, SQLEx47, SQLEx48, SQLEx49,
                SQLEx50, SQLEx51, SQLEx52, SQLEx53, SQLEx54, SQLEx55, SQLEx56, SQLEx57, SQLEx58, SQLEx59 };

            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_HSPR_AdvanceFeesReceipts_InsertBatchAuto";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = ProcParamters;
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("CustID", CustID, SqlDbType.BigInt);
            dbp.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbp.Add("BillsSign", BillsSign, 20);
            dbp.Add("PrintTimes", PrintTimes, SqlDbType.Int);
            dbp.Add("BillsDate", BillsDate, SqlDbType.DateTime);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("ChargeMode", ChargeMode, 20);
            dbp.Add("AccountWay", AccountWay, SqlDbType.SmallInt);
            dbp.Add("ReceMemo", ReceMemo, 500);
            dbp.Add("PerSurplus", PerSurplus, SqlDbType.Decimal);
            dbp.Add("SurplusAmount", SurplusAmount, SqlDbType.Decimal);
            dbp.Add("PrecAmount", PrecAmount, SqlDbType.Decimal);
            dbp.Add("PaidAmount", PaidAmount, SqlDbType.Decimal);
            dbp.Add("IsDelete", IsDelete, SqlDbType.SmallInt);
            dbp.Add("UseRepID", UseRepID, SqlDbType.BigInt);
            dbp.Add("InvoiceBill", InvoiceBill, 20);
            dbp.Add("InvoiceUnit", InvoiceUnit, 100);
            dbp.Add("RemitterUnit", RemitterUnit, 100);
            dbp.Add("BankName", BankName, 50);
            dbp.Add("BankAccount", BankAccount, 30);
            dbp.Add("ChequeBill", ChequeBill, 30);
            dbp.Add("RenderType", RenderType, SqlDbType.SmallInt);
            dbp.Add("RenderCustID", RenderCustID, SqlDbType.BigInt);
            dbp.Add("RenderCustName", RenderCustName, 50);
            // BillTypeID follows RenderCustName directly here because there is no ReceCode
            // parameter, keeping the Add order in step with the name list above.
            dbp.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            for (int i = 0; i < SQLExs.Length; i++)
            {
                dbp.Add("SQLEx" + i.ToString(), SQLExs[i], 8000);
            }

            // Same prepare, register, execute and read sequence as the receipt method.
            DAccess.PrepareCall(dbp);
            DAccess.RegisterOutParameter("@ReceID", SqlDbType.BigInt, 0);
            DataTable dt = DAccess.DataTable();
            ReceID = DAccess.GetInt64("ReceID");
            Dispose();
            return ReceID;
        }
        #endregion

        #region 设备维修类别表

        /// <summary>
        /// 保存信息
        /// </summary>
        /// <param name="Item">实体数据</param>
        public void Equipment_CorpType_Insert(ref TbEquipmentCorpType Item)
        {
            // The new CorpTypeID comes from Equipment_CorpType_GetMaxNum and is used unchanged as
            // the key.
            long ID = Equipment_CorpType_GetMaxNum("");
            // On entry Item.TypeCode is the code passed to the tree helpers: first the highest
            // existing child code under it is fetched, then the next code is built from that
            // result and the same TypeCode.
            string MaxCode = Equipment_CorpType_GetTreeNodeMaxChildNum(Item.TypeCode);
            //取同级码最大值
            MaxCode = BulidTreeNumNext(MaxCode, Item.TypeCode, 4);
            //生成新的同级码
            Item.CorpTypeID = ID;
            // TypeCode is overwritten with the generated code, so after return the caller's Item,
            // through ref, holds both the new CorpTypeID and the new TypeCode rather than the code
            // it passed in.
            Item.TypeCode = MaxCode;
            RuleDataAchieve.Equipment.RDAEquipmentCorpType rda;
            rda = new RuleDataAchieve.Equipment.RDAEquipmentCorpType();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            // The insert runs only after both keys are set; the returned table is not used.
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
        }

        /// <summary>
        /// 更新信息
        /// </summary>
        /// <param name="Item">实体数据</param>
        public void Equipment_CorpType_Update(ref TbEquipmentCorpType Item)
        {
            RuleDataAchieve.Equipment.RDAEquipmentCorpType rda;
            rda = new RuleDataAchieve.Equipment.RDAEquipmentCorpType();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
        }

        /// <summary>
        /// 删除信息
        /// </summary>
        /// <param name="CorpTypeID">CorpTypeID</param>
        public void Equipment_CorpType_Delete(long CorpTypeID)
        {
            RuleDataAchieve.Equipment.RDAEquipmentCorpType rda;
            rda = new RuleDataAchieve.Equipment.RDAEquipmentCorpType();
            // Only CorpTypeID is set, so deletion addresses one category by its id.
            rda.Item.CorpTypeID = CorpTypeID;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
        }

        /// <summary>
        /// 查询获得信息
        /// </summary>
        /// <returns>实体数据</returns>
        public DataTable Equipment_CorpType_Filter(ref TbEquipmentCorpType Item)
        {
            RuleDataAchieve.Equipment.RDAEquipmentCorpType rda;
            rda = new RuleDataAchieve.Equipment.RDAEquipmentCorpType();
            // The caller's Item supplies the filter values for the Filter parameter set; the table
            // is returned after Dispose.
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        #endregion
    }
}
