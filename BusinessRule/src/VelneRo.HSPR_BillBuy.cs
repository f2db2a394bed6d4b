/*
 * Provides the data-access layer for bill handling: usage lookups, stock operations, bill and
 * cheque exchange records, temporary receipts, bill purchase, statistics, and handover types and
 * units. Most methods follow one of two patterns. In the first, a DbParamters is filled with a
 * stored procedure name and its values, then run through DAccess.DataTable or DAccess.Excute. In
 * the second, a RuleDataAchieve object is given an entity and produces the parameters for a
 * DbParamtersEnum operation. Every Insert first calls a private GetMaxNum helper and writes the
 * value it returns into the entity's key field before building the insert. Paged lists hand a view
 * name, key field and sort settings to GetProcCutPages, and every public method here that issues
 * its own command calls Dispose() after it runs.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Charges;
using DBComTables.ProHandover;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 票据使用表处理
        /// <summary>
        /// 获得【票据领用】记录集
        /// </summary>
        /// <param name="CommID">分院ID</param>
        /// <param name="SelUserCode">当前操作员</param>
        /// <param name="SelCode">当前账户</param>
        /// <returns></returns>
        public DataTable HSPR_BillUse_SelRece_Stat(int CommID, string SelUserCode, string SelCode)
        {
            // Each call builds a new DbParamters. ProcParamters names the @-parameters in the same
            // order as the Add calls below, as every direct procedure call in this file does, so
            // both must change together when a parameter is added, removed or reordered.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_BillUse_SelRece_Stat";
            dbp.CommandType = CommandType.StoredProcedure;

            dbp.ProcParamters = "@CommID,@SelUserCode,@SelCode";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            // String parameters use the Add overload that takes a number (20 here) instead of an
            // SqlDbType; CommID and SelCode use the typed overload.
            dbp.Add("SelUserCode", SelUserCode, 20);
            // SelCode is received as a C# string but declared UniqueIdentifier, so the caller
            // supplies it as text.
            dbp.Add("SelCode", SelCode, SqlDbType.UniqueIdentifier);
            // The table is read through DAccess before Dispose() runs, and the same DataTable
            // object is returned to the caller afterwards.
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 获得【票据领用】记录集
        /// </summary>
        /// <param name="SQLEx">查询条件</param>
        /// <returns></returns>
        public DataTable HSPR_BillUse_SelRece_Filter(string SQLEx)
        {
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_BillUse_SelRece_Filter";
            dbp.CommandType = CommandType.StoredProcedure;

            dbp.ProcParamters = "@SQLEx";
            // The whole filter is built by the caller and arrives as one string value through the
            // numeric overload with 1000. The procedure receives it as a parameter, and this
            // method adds nothing to it.
            dbp.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 获得【具有数据】记录集
        /// </summary>
        /// <param name="CommID">分院ID</param>
        /// <param name="SelUserCode">当前操作员</param>
        /// <param name="SelCode">当前账户</param>
        /// <returns></returns>
        public DataTable HSPR_BillUse_SelRece_Has(int CommID, string SelUserCode, string SelCode)
        {
            // Takes the same three inputs, built the same way as in HSPR_BillUse_SelRece_Stat, but
            // sends them to a different procedure.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_BillUse_SelRece_Has";
            dbp.CommandType = CommandType.StoredProcedure;

            dbp.ProcParamters = "@CommID,@SelUserCode,@SelCode";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("SelUserCode", SelUserCode, 20);
            dbp.Add("SelCode", SelCode, SqlDbType.UniqueIdentifier);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        #endregion

        #region 票据仓储管理
        /// <summary>
        /// 【票据代用】处理操作
        /// </summary>
        /// <param name="CommID">分院ID</param>
        /// <param name="BillTypeID">票据种类</param>
        /// <param name="BillsSign">科室票据号</param>
        /// <param name="SourceID">关联标识</param>
        /// <param name="SourceType">关联类型</param>
        /// <param name="BillUseCase">票据事件</param>
        public void HSPR_BillUseInstead_Cancel(int CommID,long BillTypeID,string BillsSign,long SourceID,int SourceType,int BillUseCase)
        {
            // Runs the procedure through Excute and reads nothing back, so the caller sees the
            // effect only through later queries against the database.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_BillUseInstead_Cancel";
            dbp.CommandType = CommandType.StoredProcedure;

            dbp.ProcParamters = "@CommID,@BillTypeID,@BillsSign,@SourceID,@SourceType,@BillUseCase";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            // BillsSign is a string here through the 20 overload, while the auditing methods below
            // take their bill numbers as long and BigInt.
            dbp.Add("BillsSign", BillsSign, 20);
            dbp.Add("SourceID", SourceID, SqlDbType.BigInt);
            // SourceType and BillUseCase are C# int but declared SmallInt, so the procedure
            // receives them in the narrower SQL type.
            dbp.Add("SourceType", SourceType, SqlDbType.SmallInt);
            dbp.Add("BillUseCase", BillUseCase, SqlDbType.SmallInt);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 检查【票据校验】处理
        /// </summary>
        /// <param name="CommID">分院ID</param>
        /// <param name="BillSign">票据号</param>
        /// <param name="BillID">票据关联ID</param>
        /// <returns></returns>
        public string HSPR_BillData_CheckSign(int CommID, string BillSign, long BillID)
        {
            // Msg starts empty and stays empty when the procedure returns no rows, so callers get
            // an empty string rather than null in that case.
            string Msg = "";
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_BillData_CheckSign";
            dbp.CommandType = CommandType.StoredProcedure;

            dbp.ProcParamters = "@CommID,@BillSign,@BillID";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("BillSign", BillSign, 20);
            dbp.Add("BillID", BillID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(dbp);
            // Only the first cell of the first row becomes the message; any further rows or
            // columns in the result are ignored.
            if (dt.Rows.Count > 0)
            {
                Msg = dt.Rows[0][0].ToString();
            }
            // This table is disposed here because, unlike in the query methods, it is not
            // returned. Dispose() on this object follows it.
            dt.Dispose();
            Dispose();
            return Msg;
        }
        /// <summary>
        /// 【票据扫描】与金额同步
        /// </summary>
        /// <param name="CommID">分院ID</param>
        /// <param name="BillID">票据关联ID</param>
        public void HSPR_BillData_SysScan(int CommID, long BillID)
        {
            // Sends only CommID and BillID, and nothing is returned.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_BillData_SysScan";
            dbp.CommandType = CommandType.StoredProcedure;

            dbp.ProcParamters = "@CommID,@BillID";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("BillID", BillID, SqlDbType.BigInt);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 【票据校对】处理
        /// </summary>
        /// <param name="CommID">分院ID</param>
        /// <param name="BillID">票据关联ID</param>
        /// <param name="UserCode">操作员</param>
        /// <param name="BillsSign1">票据号1</param>
        /// <param name="BillsSign2">票据号2</param>
        public void HSPR_BillData_Auditing(int CommID, long BillID, string UserCode, long BillsSign1, long BillsSign2)
        {
            // BillsSign1 and BillsSign2 are long values sent as BigInt, and UserCode uses the 20
            // overload; the procedure gets all five values in the order listed.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_BillData_Auditing";
            dbp.CommandType = CommandType.StoredProcedure;

            dbp.ProcParamters = "@CommID,@BillID,@UserCode,@BillsSign1,@BillsSign2";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("BillID", BillID, SqlDbType.BigInt);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("BillsSign1", BillsSign1, SqlDbType.BigInt);
            dbp.Add("BillsSign2", BillsSign2, SqlDbType.BigInt);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 【票据校对】取消处理
        /// </summary>
        /// <param name="CommID">分院ID</param>
        /// <param name="BillID">票据关联ID</param>
        /// <param name="BillsSign1">票据号1</param>
        /// <param name="BillsSign2">票据号2</param>
        public void HSPR_BillData_AuditCancel(int CommID, long BillID, long BillsSign1, long BillsSign2)
        {
            // Takes the same keys as HSPR_BillData_Auditing but without UserCode, so the procedure
            // receives four parameters instead of five.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_BillData_AuditCancel";
            dbp.CommandType = CommandType.StoredProcedure;

            dbp.ProcParamters = "@CommID,@BillID,@BillsSign1,@BillsSign2";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("BillID", BillID, SqlDbType.BigInt);
            dbp.Add("BillsSign1", BillsSign1, SqlDbType.BigInt);
            dbp.Add("BillsSign2", BillsSign2, SqlDbType.BigInt);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 【可用票据数量】处理
        /// </summary>
        /// <param name="OrganCode">科室</param>
        /// <param name="CommID">分院ID</param>
        public void HSPR_BillData_UpdateCount(string OrganCode, int CommID)
        {
            // The parameter order is OrganCode then CommID, which differs from most methods here
            // where CommID comes first. ProcParamters and the Add calls both follow that order.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_BillData_UpdateCount";
            dbp.CommandType = CommandType.StoredProcedure;

            dbp.ProcParamters = "@OrganCode,@CommID";
            dbp.Add("OrganCode", OrganCode, 20);
            dbp.Add("CommID", CommID, SqlDbType.Int);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 【票据使用】生成明细
        /// </summary>
        /// <param name="BillID">票据ID</param>
        public void HSPR_BillData_CreUse(long BillID)
        {
            // Takes only BillID, and nothing is returned.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_BillData_CreUse";
            dbp.CommandType = CommandType.StoredProcedure;

            dbp.ProcParamters = "@BillID";
            dbp.Add("BillID", BillID, SqlDbType.BigInt);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 【票据处理】清理数据
        /// </summary>
        /// <param name="CommID">分院ID</param>
        public void HSPR_BillData_Clean(int CommID)
        {
            // Runs with CommID alone; the method neither filters nor checks anything itself before
            // calling the procedure.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_BillData_Clean";
            dbp.CommandType = CommandType.StoredProcedure;

            dbp.ProcParamters = "@CommID";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            DAccess.Excute(dbp);
            Dispose();
        }
        #endregion

        #region 票据换票登记
        /// <summary>
        /// 添加【票据更换】记录表的记录
        /// </summary>
        /// <param name="Item">【票据更换】记录表实体类</param>
        public void HSPR_BillExChange_Insert(ref TbHSPRBillExChange Item)
        {
            // The key comes from HSPR_BillExChange_GetMaxNum for this item's CommID and is written
            // into ExID before the item goes to the RDA object. If the helper fails to read a
            // number, it returns 0, and 0 becomes the ExID sent with the insert.
            long Num = HSPR_BillExChange_GetMaxNum(Item.CommID, "");
            Item.ExID = Num;
            // A new RDAHSPRBillExChange is created per call, and its Item is replaced by the
            // caller's entity with the key already filled in.
            RuleDataAchieve.Charges.RDAHSPRBillExChange rda = new RuleDataAchieve.Charges.RDAHSPRBillExChange();
            rda.Item = Item;
            // SQLParamters(Insert) builds the command from the Item fields as they are at this
            // point, so the ExID assignment above must come first.
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            // Dispose() runs after the insert. Because Item is passed by ref, the caller's
            // variable carries the assigned ExID when the method returns.
            Dispose();
        }
        /// <summary>
        /// 更新【票据更换】记录表的记录
        /// </summary>
        /// <param name="Item">【票据更换】记录表实体类</param>
        public void HSPR_BillExChange_Update(ref TbHSPRBillExChange Item)
        {
            // Update sends the caller's entity as it stands. Nothing here reads or changes ExID,
            // so the entity must already carry the key of the row to change.
            RuleDataAchieve.Charges.RDAHSPRBillExChange rda = new RuleDataAchieve.Charges.RDAHSPRBillExChange();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 删除【票据更换】记录表的记录
        /// </summary>
        /// <param name="ExID">票据更换ID</param>
        /// <param name="UserCode">操作员</param>
        /// <param name="deldate">删除时间</param>
        public void HSPR_BillExChange_Delete(long ExID, string UserCode,string deldate)
        {
            // The delete does not take an entity. It writes ExID, DelUserCode and DelDateTime into
            // the Item that the new RDA object already holds, then builds the Delete command from
            // those fields.
            RuleDataAchieve.Charges.RDAHSPRBillExChange rda = new RuleDataAchieve.Charges.RDAHSPRBillExChange();
            rda.Item.ExID = ExID;
            rda.Item.DelUserCode = UserCode;
            // deldate is a string and is assigned as is; nothing in this method parses or checks
            // its format.
            rda.Item.DelDateTime = deldate;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 获得【票据更换】记录表的记录集
        /// </summary>
        /// <param name="Item">【票据更换】记录表实体类</param>
        /// <returns></returns>
        public DataTable HSPR_BillExChange_Filter(ref TbHSPRBillExChange Item)
        {
            // The entity passed in is used as the filter: its current field values feed the Filter
            // command, and the matching rows come back as a table.
            RuleDataAchieve.Charges.RDAHSPRBillExChange rda = new RuleDataAchieve.Charges.RDAHSPRBillExChange();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 获得【票据更换】记录表的下一个id
        /// </summary>
        /// <param name="strSQL">Where条件</param>
        /// <returns>返回当前最大id</returns>
        private long HSPR_BillExChange_GetMaxNum(int CommID, string strSQL)
        {
            // msg starts at 0, so the method returns 0 when the query yields no rows or the first
            // cell is not a whole number. For example, a first cell holding 57 gives 57, and the
            // Insert above stores 57 as ExID.
            long msg = 0;
            RuleDataAchieve.Charges.RDAHSPRBillExChange rda = new RuleDataAchieve.Charges.RDAHSPRBillExChange();
            rda.Item.CommID = CommID;
            // strSQL is placed in the item's SQLEx field for the GetMaxNum command; the only
            // caller in this file passes an empty string.
            rda.Item.SQLEx = strSQL;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbp);
            if (dt.Rows.Count > 0)
            {
                // The conversion goes through ToString then Convert.ToInt64. Any exception, such
                // as a null cell or non-numeric text, is swallowed, and msg keeps its 0.
                try
                {
                    msg = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                { }
            }
            // Only the local table is disposed. This private helper does not call Dispose(); the
            // public Insert that called it does so after its own command.
            dt.Dispose();
            return msg;
        }
        /// <summary>
        /// 获得【票据更换】分页记录集
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页显示数</param>
        /// <returns></returns>
        public DataTable HSPR_BillExChange_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The paged list reads from view_HSPR_BillExChange_filter, keys on ExID, and sorts by
            // ExID in the order set by Sorttype.
            string Tables = "view_HSPR_BillExChange_filter";//表名或视图名
            string Fields = "*";//返回字段
            string KeyField = "ExID";//主键
            int Sorttype = 0;//排序类型：0为降序 1为升序
            string Safilt = "";
            string Sort = "ExID";
            int Recount = 0;
            // Safilt becomes a space followed by SQLEx. For example, SQLEx " and CommID=1" gives "
            // and CommID=1", which is passed to GetProcCutPages unchanged.
            Safilt = " ";
            Safilt += SQLEx;
            // Counts is passed before pageCount and PageSize before PageNo, which is the reverse
            // of this method's own parameter order. Recount is always 0 here.
            dt = GetProcCutPages(out Counts, out pageCount, Tables, Fields, PageSize, PageNo, KeyField, Sorttype, Safilt, Sort, Recount);
            return dt;
        }
        #endregion

        #region 日志查询
        /// <summary>
        /// 获得【收据历史】记录表的记录集
        /// </summary>
        /// <param name="SQLEx">sql语句条件</param>
        /// <returns></returns>
        public DataTable HSPR_ReceiptsHis_filter(string SQLEx)
        {
            // Reads receipt history rows matching the caller's SQLEx.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_ReceiptsHis_Filter";
            dbp.CommandType = CommandType.StoredProcedure;

            dbp.ProcParamters = "@SQLEx";
            // SQLEx is declared with SqlDbType.VarChar here, whereas the other filter methods in
            // this file use the numeric 1000 overload for the same kind of value.
            dbp.Add("SQLEx", SQLEx, SqlDbType.VarChar);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        #endregion
                
        #region 临时收据数据管理
        /// <summary>
        /// 添加【临时收据】记录表的记录
        /// </summary>
        /// <param name="Item">【临时收据】记录表实体类</param>
        public void HSPR_Report_PreReceipt_Insert(ref TbReportPreReceipt Item)
        {
            // This follows the same key-then-insert order as the bill exchange insert:
            // Report_PreReceipt_GetMaxNum for Item.CommID sets RepID before the RDA object builds
            // the insert.
            long Num = Report_PreReceipt_GetMaxNum(Item.CommID, "");
            Item.RepID = Num;
            RuleDataAchieve.Charges.RDAReportPreReceipt rda = new RuleDataAchieve.Charges.RDAReportPreReceipt();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 更新【临时收据】记录表的记录
        /// </summary>
        /// <param name="Item">【临时收据】记录表实体类</param>
        public void HSPR_Report_PreReceipt_Update(ref TbReportPreReceipt Item)
        {
            // Sends the caller's entity unchanged as an Update; RepID must already be set to the
            // row being changed.
            RuleDataAchieve.Charges.RDAReportPreReceipt rda = new RuleDataAchieve.Charges.RDAReportPreReceipt();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 删除【临时收据】记录表的记录
        /// </summary>
        /// <param name="RepID">临时收据ID</param>
        public void HSPR_Report_PreReceipt_Delete(long RepID)
        {
            // Only RepID is set on the RDA object's own Item before the Delete command is built,
            // so the remaining fields keep whatever that Item already holds.
            RuleDataAchieve.Charges.RDAReportPreReceipt rda = new RuleDataAchieve.Charges.RDAReportPreReceipt();
            rda.Item.RepID = RepID;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 获得【临时收据】记录表的记录集
        /// </summary>
        /// <param name="Item">【临时收据】记录表实体类</param>
        /// <returns></returns>
        public DataTable HSPR_Report_PreReceipt_Filter(ref TbReportPreReceipt Item)
        {
            // The entity's fields act as the filter for the Filter operation, and the resulting
            // table is returned after Dispose().
            RuleDataAchieve.Charges.RDAReportPreReceipt rda = new RuleDataAchieve.Charges.RDAReportPreReceipt();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 获得【临时收据】记录表的下一个id
        /// </summary>
        /// <param name="strSQL">Where条件</param>
        /// <returns>返回当前最大id</returns>
        private long Report_PreReceipt_GetMaxNum(int CommID, string strSQL)
        {
            // This works like HSPR_BillExChange_GetMaxNum. A null cell, non-numeric text or an
            // empty result gives 0; a first cell of 12 gives RepID 12.
            long msg = 0;
            RuleDataAchieve.Charges.RDAReportPreReceipt rda = new RuleDataAchieve.Charges.RDAReportPreReceipt();
            rda.Item.CommID = CommID;
            rda.Item.SQLEx = strSQL;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbp);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    msg = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                { }
            }
            dt.Dispose();
            return msg;
        }
        /// <summary>
        /// 清空【临时收据】记录表的记录集
        /// </summary>
        /// <param name="Item">【临时收据】记录表实体类</param>
        public void HSPR_Report_PreReceipt_DeleteAll(ref TbReportPreReceipt Item)
        {
            // DeleteAll builds its command from the whole caller's entity rather than from one
            // key. Which rows it removes depends on how RDAReportPreReceipt uses those fields.
            RuleDataAchieve.Charges.RDAReportPreReceipt rda = new RuleDataAchieve.Charges.RDAReportPreReceipt();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteAll);
            DAccess.Excute(dbp);
            Dispose();
        }
        #endregion

        #region 领票监制
        /// <summary>
        /// 添加【领票管理】记录表的记录
        /// </summary>
        /// <param name="Item">【领票管理】记录表实体类</param>
        public void HSPR_BillBuy_Insert(ref TbHSPRBillBuy Item)
        {
            // The key lookup passes the fixed value 1000 as CommID instead of Item.CommID, so the
            // number read does not depend on the item's CommID. The result is written into
            // BillBuyID before the insert.
            long Num = HSPR_BillBuy_GetMaxNum(1000, "");
            Item.BillBuyID = Num;
            RuleDataAchieve.Charges.RDAHSPRBillBuy rda = new RuleDataAchieve.Charges.RDAHSPRBillBuy();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 更新【领票管理】记录表的记录
        /// </summary>
        /// <param name="Item">【领票管理】记录表实体类</param>
        public void HSPR_BillBuy_Update(ref TbHSPRBillBuy Item)
        {
            // This is an update by entity; BillBuyID in Item must identify the existing row.
            RuleDataAchieve.Charges.RDAHSPRBillBuy rda = new RuleDataAchieve.Charges.RDAHSPRBillBuy();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 删除【领票管理】记录表的记录
        /// </summary>
        /// <param name="BillBuyID">领票ID</param>
        public void HSPR_BillBuy_Delete(long BillBuyID)
        {
            // Only BillBuyID is written into the RDA object's Item before the Delete command is
            // built.
            RuleDataAchieve.Charges.RDAHSPRBillBuy rda = new RuleDataAchieve.Charges.RDAHSPRBillBuy();
            rda.Item.BillBuyID = BillBuyID;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 获得【领票管理】记录表的记录集
        /// </summary>
        /// <param name="Item">【领票管理】记录表实体类</param>
        /// <returns></returns>
        public DataTable HSPR_BillBuy_Filter(ref TbHSPRBillBuy Item)
        {
            // The caller's entity carries the filter values for the Filter command.
            RuleDataAchieve.Charges.RDAHSPRBillBuy rda = new RuleDataAchieve.Charges.RDAHSPRBillBuy();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 获得【领票管理】记录表的下一个id
        /// </summary>
        /// <param name="strSQL">Where条件</param>
        /// <returns>返回当前最大id</returns>
        private long HSPR_BillBuy_GetMaxNum(int CommID, string strSQL)
        {
            // The result is whatever whole number the first cell holds, or 0 when there are no
            // rows or the conversion throws. Here CommID arrives as 1000 from HSPR_BillBuy_Insert.
            long msg = 0;
            RuleDataAchieve.Charges.RDAHSPRBillBuy rda = new RuleDataAchieve.Charges.RDAHSPRBillBuy();
            rda.Item.CommID = CommID;
            rda.Item.SQLEx = strSQL;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbp);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    msg = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                { }
            }
            dt.Dispose();
            return msg;
        }
        /// <summary>
        /// 获得【领票管理】分页记录集
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页显示数</param>
        /// <returns></returns>
        public DataTable HSPR_BillBuy_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // This lists pages of view_HSPR_BillBuy_Filter keyed and sorted by BillBuyID, with
            // Sorttype 0, which the inline note describes as descending.
            string Tables = "view_HSPR_BillBuy_Filter";//表名或视图名
            string Fields = "*";//返回字段
            string KeyField = "BillBuyID";//主键
            int Sorttype = 0;//排序类型：0为降序 1为升序
            string Safilt = "";
            string Sort = "BillBuyID";
            int Recount = 0;
            // A leading space is placed before SQLEx, so the filter text reaches GetProcCutPages
            // as " " plus the caller's condition.
            Safilt = " ";
            Safilt += SQLEx;
            // The out values are passed as Counts then pageCount, the reverse of this method's
            // parameter list.
            dt = GetProcCutPages(out Counts, out pageCount, Tables, Fields, PageSize, PageNo, KeyField, Sorttype, Safilt, Sort, Recount);
            return dt;
        }
        /// <summary>
        /// 【可用票据数量】处理
        /// </summary>
        /// <param name="BillBuyID">领票ID</param>
        public void HSPR_BillBuy_UpdateCount(long BillBuyID)
        {
            // Runs the procedure for a single purchase record identified by BillBuyID, and nothing
            // is returned.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_BillBuy_UpdateCount";
            dbp.CommandType = CommandType.StoredProcedure;

            dbp.ProcParamters = "@BillBuyID";
            dbp.Add("BillBuyID", BillBuyID, SqlDbType.BigInt);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 获得未登记的【领票管理】记录集
        /// </summary>
        /// <param name="BillTypeID">票据种类</param>
        /// <returns></returns>
        public DataTable HSPR_BillBuy_SearchNoIssue(long BillTypeID)
        {
            // Returns the rows the procedure yields for one BillTypeID; the table is handed back
            // to the caller as is.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_BillBuy_SearchNoIssue";
            dbp.CommandType = CommandType.StoredProcedure;

            dbp.ProcParamters = "@BillTypeID";
            dbp.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 获得【领票统计】操作
        /// </summary>
        public DataTable HSPR_BillBuy_UpdateHas(long BillTypeID)
        {
            // Although the procedure name contains Update, this method reads its result through
            // DAccess.DataTable and returns that table instead of using Excute.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_BillBuy_UpdateHas";
            dbp.CommandType = CommandType.StoredProcedure;

            dbp.ProcParamters = "@BillTypeID";
            dbp.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        #endregion

        #region 票据统计
        /// <summary>
        /// 【票据统计】操作
        /// </summary>
        /// <param name="UserCode">操作员</param>
        /// <param name="BeginDate">开始时间</param>
        /// <param name="EndDate">结束时间</param>
        /// <param name="OrganCode">科室</param>
        /// <param name="CommID">分院ID</param>
        /// <param name="BillKind">票据级别</param>
        /// <param name="BillTypeID">票据种类</param>
        public void HSPR_BillStatist_Stat(string UserCode,string BeginDate,string EndDate,string OrganCode,int CommID,int BillKind,long BillTypeID)
        {
            // The procedure only executes; results are read later through HSPR_BillStatist_CutPage
            // or HSPR_BillStatist_Filter, so this call has to run first for those reads to reflect
            // the given range.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_BillStatist_Stat";
            dbp.CommandType = CommandType.StoredProcedure;

            dbp.ProcParamters = "@UserCode,@BeginDate,@EndDate,@OrganCode,@CommID,@BillKind,@BillTypeID";
            dbp.Add("UserCode", UserCode, 20);
            // BeginDate and EndDate arrive as strings but are declared DateTime, so the text must
            // be in a form the data layer can turn into a date.
            dbp.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbp.Add("OrganCode",OrganCode,20);
            dbp.Add("CommID", CommID, SqlDbType.Int);
            // BillKind is a C# int declared SmallInt; BillTypeID is long and declared BigInt.
            dbp.Add("BillKind", BillKind, SqlDbType.SmallInt);
            dbp.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 获得【票据统计】分页记录集
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页显示数</param>
        /// <returns></returns>
        public DataTable HSPR_BillStatist_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages through view_HSPR_BillStatist_Filter keyed and sorted by StatID, using
            // descending Sorttype 0.
            string Tables = "view_HSPR_BillStatist_Filter";//表名或视图名
            string Fields = "*";//返回字段
            string KeyField = "StatID";//主键
            int Sorttype = 0;//排序类型：0为降序 1为升序
            string Safilt = "";
            string Sort = "StatID";
            int Recount = 0;
            // The filter is a space plus SQLEx; for example " and BillKind=1" becomes "  and
            // BillKind=1".
            Safilt = " ";
            Safilt += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, Tables, Fields, PageSize, PageNo, KeyField, Sorttype, Safilt, Sort, Recount);
            return dt;
        }
        /// <summary>
        /// 获得【票据统计】记录表的记录集
        /// </summary>
        /// <param name="SQLEx">sql语句条件</param>
        /// <returns></returns>
        public DataTable HSPR_BillStatist_Filter(string SQLEx)
        {
            // Returns all matching statistics rows without paging, using the same 1000 overload
            // for SQLEx as HSPR_BillUse_SelRece_Filter.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_BillStatist_Filter";
            dbp.CommandType = CommandType.StoredProcedure;

            dbp.ProcParamters = "@SQLEx";
            dbp.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }        
        #endregion

        #region 支票更换
        /// <summary>
        /// 添加【票据支票兑换】记录表的记录
        /// </summary>
        /// <param name="Item">【票据支票兑换】记录表实体类</param>
        /// <returns></returns>
        public long HSPR_ChequeExChange_Base_Insert(ref TbHSPRChequeExChange Item)
        {
            // HSPR_ChequeExChange_GetMaxNum for Item.CommID provides ExID before the insert, just
            // as in the bill exchange insert.
            long Num = HSPR_ChequeExChange_GetMaxNum(Item.CommID, "");
            Item.ExID = Num;
            RuleDataAchieve.Charges.RDAHSPRChequeExChange rda = new RuleDataAchieve.Charges.RDAHSPRChequeExChange();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            Dispose();
            // Unlike the other inserts here, this one returns the key it assigned. The value is
            // the same as Item.ExID after the call, including 0 when the lookup could not read a
            // number.
            return Num;
        }
        /// <summary>
        /// 更新【票据支票兑换】记录表的记录
        /// </summary>
        /// <param name="Item">【票据支票兑换】记录表实体类</param>
        public void HSPR_ChequeExChange_Base_Update(ref TbHSPRChequeExChange Item)
        {
            // Updates using the caller's entity, which must already carry the ExID of the row to
            // change.
            RuleDataAchieve.Charges.RDAHSPRChequeExChange rda = new RuleDataAchieve.Charges.RDAHSPRChequeExChange();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 删除【票据支票兑换】记录表的记录
        /// </summary>
        /// <param name="ExID">兑换ID</param>
        public void HSPR_ChequeExChange_Base_Delete(long ExID)
        {
            // Only ExID is set on the RDA object's Item for the Delete command.
            RuleDataAchieve.Charges.RDAHSPRChequeExChange rda = new RuleDataAchieve.Charges.RDAHSPRChequeExChange();
            rda.Item.ExID = ExID;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 获得【票据支票兑换】记录表的记录集
        /// </summary>
        /// <param name="Item">【票据支票兑换】记录表实体类</param>
        /// <returns></returns>
        public DataTable HSPR_ChequeExChange_Base_Filter(ref TbHSPRChequeExChange Item)
        {
            RuleDataAchieve.Charges.RDAHSPRChequeExChange rda = new RuleDataAchieve.Charges.RDAHSPRChequeExChange();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 获得【票据支票兑换】分页记录集
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页显示数</param>
        /// <returns></returns>
        public DataTable HSPR_ChequeExChange_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages through view_HSPR_ChequeExChange_Filter keyed and sorted by ExID, descending
            // by Sorttype 0.
            string Tables = "view_HSPR_ChequeExChange_Filter";//表名或视图名
            string Fields = "*";//返回字段
            string KeyField = "ExID";//主键
            int Sorttype = 0;//排序类型：0为降序 1为升序
            string Safilt = "";
            string Sort = "ExID";
            int Recount = 0;
            // A space is placed before SQLEx before the filter is handed on.
            Safilt = " ";
            Safilt += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, Tables, Fields, PageSize, PageNo, KeyField, Sorttype, Safilt, Sort, Recount);
            return dt;
        }
        /// <summary>
        /// 获得【票据支票兑换】记录表的下一个id
        /// </summary>
        /// <param name="strSQL">Where条件</param>
        /// <returns>返回当前最大id</returns>
        private long HSPR_ChequeExChange_GetMaxNum(int CommID, string strSQL)
        {
            // The helper returns 0 unless the first cell of the first row converts to a whole
            // number. It leaves Dispose() to its caller.
            long msg = 0;
            RuleDataAchieve.Charges.RDAHSPRChequeExChange rda = new RuleDataAchieve.Charges.RDAHSPRChequeExChange();
            rda.Item.CommID = CommID;
            rda.Item.SQLEx = strSQL;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbp);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    msg = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                { }
            }
            dt.Dispose();
            return msg;
        }
        /// <summary>
        /// 替换【票据支票兑换】记录表的记录
        /// </summary>
        /// <param name="Item">【票据支票兑换】记录表实体类</param>
        public void HSPR_ChequeExChange_InsUpdate(ref TbHSPRChequeExChange Item)
        {
            // Uses the InsUpdate operation with the caller's entity as is. No GetMaxNum call
            // happens here, so ExID is whatever the caller set.
            RuleDataAchieve.Charges.RDAHSPRChequeExChange rda = new RuleDataAchieve.Charges.RDAHSPRChequeExChange();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.InsUpdate);
            DAccess.Excute(dbp);
            Dispose();
        }
        #endregion

        #region 交班登记类型
        /// <summary>
        /// 添加【交班登记类型】记录表的记录
        /// </summary>
        /// <param name="Item">【交班登记类型】记录表实体类</param>
        public void HSPR_HandoverType_Base_Insert(ref TbHSPRHandoverType Item)
        {
            // The handover type key is a string: HSPR_HandoverType_Base_GetMaxNum returns text,
            // and that text is written directly into HandTypeCode without any conversion.
            string Num = HSPR_HandoverType_Base_GetMaxNum(Item.CommID, "");
            Item.HandTypeCode = Num;
            RuleDataAchieve.ProHandover.RDAHSPRHandoverType rda = new RuleDataAchieve.ProHandover.RDAHSPRHandoverType();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 更新【交班登记类型】记录表的记录
        /// </summary>
        /// <param name="Item">【交班登记类型】记录表实体类</param>
        public void HSPR_HandoverType_Base_Update(ref TbHSPRHandoverType Item)
        {
            // Updates by entity; HandTypeCode must name the existing row.
            RuleDataAchieve.ProHandover.RDAHSPRHandoverType rda = new RuleDataAchieve.ProHandover.RDAHSPRHandoverType();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 删除【交班登记类型】记录表的记录
        /// </summary>
        /// <param name="HandTypeCode">交班类型</param>
        public void HSPR_HandoverType_Base_Delete(string HandTypeCode)
        {
            // The delete is keyed by the string HandTypeCode written into the RDA object's own
            // Item.
            RuleDataAchieve.ProHandover.RDAHSPRHandoverType rda = new RuleDataAchieve.ProHandover.RDAHSPRHandoverType();
            rda.Item.HandTypeCode = HandTypeCode;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 获得【交班登记类型】记录表的记录集
        /// </summary>
        /// <param name="Item">【交班登记类型】记录表实体类</param>
        /// <returns></returns>
        public DataTable HSPR_HandoverType_Base_Filter(ref TbHSPRHandoverType Item)
        {
            // The entity's fields drive the Filter command, and the table returned by DAccess is
            // passed back.
            RuleDataAchieve.ProHandover.RDAHSPRHandoverType rda = new RuleDataAchieve.ProHandover.RDAHSPRHandoverType();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 获得【交班登记类型】记录表的最大字符
        /// </summary>
        /// <param name="strSQL">Where条件</param>
        /// <returns>返回字符串最大值</returns>
        private string HSPR_HandoverType_Base_GetMaxNum(int CommID,string strSQL)
        {
            // msg starts as an empty string and is returned unchanged when the query yields no
            // rows.
            string msg = "";
            RuleDataAchieve.ProHandover.RDAHSPRHandoverType rda = new RuleDataAchieve.ProHandover.RDAHSPRHandoverType();
            rda.Item.CommID = CommID;
            rda.Item.SQLEx = strSQL;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbp);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // There is no numeric conversion, so the first cell's text becomes the key
                    // exactly as it reads.
                    msg = dt.Rows[0][0].ToString();
                }
                catch
                { }
            }
            dt.Dispose();
            return msg;
        }
        #endregion

        #region 交班登记账户类型
        /// <summary>
        /// 添加【交班登记账户类型】记录表的记录
        /// </summary>
        /// <param name="Item">【交班登记账户类型】记录表实体类</param>
        public void HSPR_HandoverUnits_Base_Insert(ref TbHSPRHandoverUnits Item)
        {
            // The long key comes from HSPR_HandoverUnits_GetMaxNum for Item.CommID and is written
            // into UnitID before the insert parameters are built.
            long Num = HSPR_HandoverUnits_GetMaxNum(Item.CommID, "");
            Item.UnitID = Num;
            RuleDataAchieve.ProHandover.RDAHSPRHandoverUnits rda = new RuleDataAchieve.ProHandover.RDAHSPRHandoverUnits();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 更新【交班登记账户类型】记录表的记录
        /// </summary>
        /// <param name="Item">【交班登记账户类型】记录表实体类</param>
        public void HSPR_HandoverUnits_Base_Update(ref TbHSPRHandoverUnits Item)
        {
            // Updates using the caller's entity; UnitID must identify the row.
            RuleDataAchieve.ProHandover.RDAHSPRHandoverUnits rda = new RuleDataAchieve.ProHandover.RDAHSPRHandoverUnits();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 删除【交班登记账户类型】记录表的记录
        /// </summary>
        /// <param name="UnitID">账户类型</param>
        public void HSPR_HandoverUnits_Base_Delete(long UnitID)
        {
            // Only UnitID is set on the RDA object's Item before the Delete command is built.
            RuleDataAchieve.ProHandover.RDAHSPRHandoverUnits rda = new RuleDataAchieve.ProHandover.RDAHSPRHandoverUnits();
            rda.Item.UnitID = UnitID;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 获得【交班登记账户类型】记录表的记录集
        /// </summary>
        /// <param name="Item">【交班登记账户类型】记录表实体类</param>
        /// <returns></returns>
        public DataTable HSPR_HandoverUnits_Base_Filter(ref TbHSPRHandoverUnits Item)
        {
            // The entity carries the filter values for the Filter operation.
            RuleDataAchieve.ProHandover.RDAHSPRHandoverUnits rda = new RuleDataAchieve.ProHandover.RDAHSPRHandoverUnits();
            rda.Item = Item;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 获得【交班登记账户类型】记录表的下一个id
        /// </summary>
        /// <param name="strSQL">Where条件</param>
        /// <returns>返回当前最大id</returns>
        private long HSPR_HandoverUnits_GetMaxNum(int CommID, string strSQL)
        {
            // Returns 0 when there are no rows or the first cell does not convert with
            // Convert.ToInt64; otherwise it returns that number, such as 8 giving UnitID 8.
            long msg = 0;
            RuleDataAchieve.ProHandover.RDAHSPRHandoverUnits rda = new RuleDataAchieve.ProHandover.RDAHSPRHandoverUnits();
            rda.Item.CommID = CommID;
            rda.Item.SQLEx = strSQL;
            DbParamters dbp = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbp);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    msg = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                { }
            }
            dt.Dispose();
            return msg;
        }
        /// <summary>
        /// 获得【交班登记账户类型】分页记录集
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页显示数</param>
        /// <returns></returns>
        public DataTable HSPR_ProHandover_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages through view_ProHandover_UnitBrowse_Filter keyed and sorted by UnitID.
            string Tables = "view_ProHandover_UnitBrowse_Filter";//表名或视图名
            string Fields = "*";//返回字段
            string KeyField = "UnitID";//主键
            // Sorttype is 1, ascending by the inline note, while every other paged list in this
            // file uses 0.
            int Sorttype = 1;//排序类型：0为降序 1为升序
            string Safilt = "";
            string Sort = "UnitID";
            int Recount = 0;
            // As in the other paged lists, a space is placed before SQLEx, and Counts then
            // pageCount are passed to GetProcCutPages with Recount 0.
            Safilt = " ";
            Safilt += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, Tables, Fields, PageSize, PageNo, KeyField, Sorttype, Safilt, Sort, Recount);
            return dt;
        }
        #endregion

    }
}
