/*
 * Data-access methods for lease contracts on the partial class VelneRo: room rental orders,
 * advance-payment records, contract audit and submission, staged fee settings and their audit,
 * relet and move-out handling, room-name text, attachments and change records. Each method builds
 * a DbParamters in one of two ways. Either it sets a stored procedure name and parameter list by
 * hand, or it hands an entity Item to an RDA* accessor and asks SQLParamters for an operation such
 * as Insert or Filter. Writes run through DAccess.Excute and reads through DAccess.DataTable.
 * Every public method except the two paged queries ends by calling Dispose().
 */
using System;
using DBComTables;
using DBComTables.TELTEVIA;
using System.Data.SqlClient;
using System.Data;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region  重新将新发生的费用追加到合同里

        /// <summary>
        /// 重新将新发生的费用追加到合同里
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="CalculateID"></param>
        /// <param name="ContID"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomID"></param>
        /// <param name="CostID"></param>
        /// <param name="FeesDueDate"></param>
        /// <param name="AccountsDueDate"></param>
        /// <param name="FeesStateDate"></param>
        /// <param name="FeesEndDate"></param>
        /// <param name="EngageAmount"></param>
        public void HSPR_LeaseEngageCalculate_InsUpDateFees(int CommID, string UserCode, Int64 CalculateID, Int64 ContID, Int64 CustID, Int64 RoomID, Int64 CostID, string FeesDueDate, string AccountsDueDate
        , string FeesStateDate, string FeesEndDate, decimal EngageAmount)
        {
            // Builds the stored procedure call by hand. The names listed in ProcParamters follow
            // the same order as the Add calls below, so add or remove a parameter in both places.
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_HSPR_LeaseEngageCalculate_InsUpDateFees";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@CommID,@UserCode,@CalculateID,@ContID,@CustID,@RoomID,@CostID,@FeesDueDate,@AccountsDueDate,@FeesStateDate,@FeesEndDate,@EngageAmount";
            DbParams.Add("CommID", CommID, SqlDbType.Int);
            // The third argument here is the number 20 rather than a SqlDbType, so a different Add
            // overload is used for this string.
            DbParams.Add("UserCode", UserCode, 20);
            DbParams.Add("CalculateID", CalculateID, SqlDbType.BigInt);
            DbParams.Add("ContID", ContID, SqlDbType.BigInt);
            DbParams.Add("CustID", CustID, SqlDbType.BigInt);
            DbParams.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParams.Add("CostID", CostID, SqlDbType.BigInt);
            // The four date arguments arrive as strings but are bound with SqlDbType.DateTime, so
            // each must be text that can be read as a date.
            DbParams.Add("FeesDueDate", FeesDueDate, SqlDbType.DateTime);
            DbParams.Add("AccountsDueDate", AccountsDueDate, SqlDbType.DateTime);
            DbParams.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            DbParams.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            DbParams.Add("EngageAmount", EngageAmount, SqlDbType.Decimal);
            // No result is read back; whatever the procedure changes stays in the database.
            DAccess.Excute(DbParams);
            Dispose();
        }

        #endregion

        #region <追加租房委托单>

        /// <summary>
        /// Assigns the new order's DealID from LeaseRoomDealin_GetMaxNum before building the
        /// insert. The id is therefore already on Item when the accessor turns it into parameters,
        /// and the caller sees it after return.
        /// </summary>
        public void HSPR_LeaseRoomDealin_Base_Insert(ref TbHSPRLeaseRoomDealin Item)
        {
            // Called with an empty filter, so the id query is narrowed only by CommID. The
            // returned value is used as-is for DealID, with no increment here. If that query
            // yields no row or an unreadable value, DealID becomes 0.
            Int64 UID = LeaseRoomDealin_GetMaxNum(Item.CommID, "");
            Item.DealID = UID;
            RDAHSPRLeaseRoomDealin oRDA = new RDAHSPRLeaseRoomDealin();
            oRDA.Item = Item;
            // SQLParamters returns a general object, which is cast to DbParamters. The Insert enum
            // value picks which command the accessor prepares from the item's fields.
            DbParamters DbParams = (DbParamters)oRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(DbParams);
            Dispose();
        }

        #endregion

        #region <修改租房委托单>

        /// <summary>
        /// Sends the whole item to the accessor's Update command, so every field it maps is written
        /// from Item, not just the changed ones.
        /// </summary>
        public void HSPR_LeaseRoomDealin_Base_Update(ref TbHSPRLeaseRoomDealin Item)
        {
            RDAHSPRLeaseRoomDealin oRDA = new RDAHSPRLeaseRoomDealin();
            oRDA.Item = Item;
            DbParamters DbParams = (DbParamters)oRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(DbParams);
            Dispose();
        }

        #endregion

        #region  <删除租房委托单>

        public void HSPR_LeaseRoomDealin_Base_Delete(Int64 DealID)
        {
            // Only DealID is set on the new accessor's item. Every other field keeps whatever
            // value the accessor starts with, and the Delete command is built from that.
            RDAHSPRLeaseRoomDealin oRDA = new RDAHSPRLeaseRoomDealin();
            oRDA.Item.DealID = DealID;
            DbParamters DbParams = (DbParamters)oRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(DbParams);
            Dispose();
        }

        #endregion

        #region  <过滤查询租房委托单>

        /// <summary>
        /// The accessor builds the Filter query from the fields set on Item. The rows come back as
        /// a DataTable owned by the caller.
        /// </summary>
        public DataTable HSPR_LeaseRoomDealin_Base_Filter(ref TbHSPRLeaseRoomDealin Item)
        {
            RDAHSPRLeaseRoomDealin oRDA = new RDAHSPRLeaseRoomDealin();
            oRDA.Item = Item;
            DbParamters DbParams = (DbParamters)oRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dtbl = DAccess.DataTable(DbParams);
            Dispose();
            return dtbl;
        }

        #endregion

        #region  <分页查询租房委托单>

        /// <summary>
        /// Paged query over the view named below. The caller supplies only the extra WHERE text,
        /// the page number and the page size; the total row count and page count come back through
        /// the out parameters.
        /// </summary>
        public DataTable HSPR_LeaseRoomDealin_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable dtbl = null;
            string Source = "view_HSPR_LeaseRoomDealin_Filter";                  //数据源，可以是只读视图或表   必要参数
            string Cols = "*";                                                      // 字段名，主查询SQL的字段列表  必要参数
            string Order = "DealID";                                   // 排序字段列表，或者其他排序表达式 必要参数
            int TmpOrder = 0;                                                  //是否为临时主表（该表为SQLQuery语句） 0：非临时主表 1：临时主表
            string Filter = "";                                    // 过滤条件
            string PK = "DealID";                                                    //主表的主键 必要参数
            int FirstInTwoPage = 0;                                         //是否包含首页和末页
            // The filter is a single space followed by SQLEx. For example, SQLEx " and CommID=5"
            // gives "  and CommID=5". The caller's text therefore goes straight into the paging
            // query's condition.
            Filter = " ";
            Filter += SQLEx;
            // GetProcCutPages takes Counts as its first out argument and pageCount as its second,
            // the reverse of this method's signature. It also takes PageSize before PageNo.
            dtbl = GetProcCutPages(out Counts, out pageCount, Source, Cols, PageSize, PageNo, Order, TmpOrder, Filter, PK, FirstInTwoPage);
            return dtbl;

        }

        /// <summary>
        /// 获取最大数字
        /// </summary>
        /// <returns></returns>
        private Int64 LeaseRoomDealin_GetMaxNum(int CommID, string strSQL)
        {
            Int64 UID = 0;
            RDAHSPRLeaseRoomDealin oRDA = new RDAHSPRLeaseRoomDealin();

            // CommID and strSQL are the only fields set on the item, so they are all the GetMaxNum
            // query receives.
            oRDA.Item.CommID = CommID;
            oRDA.Item.SQLEx = strSQL;

            DbParamters DbParams = (DbParamters)oRDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dtbl = DAccess.DataTable(DbParams);
            // With zero rows the method returns the starting value 0.
            if (dtbl.Rows.Count > 0)
            {
                try
                {
                    // The cell goes through ToString and then Convert.ToInt64. For example, a cell
                    // holding 1024 gives 1024. A null cell or non-numeric text throws inside the
                    // try, and the catch leaves UID at 0.
                    UID = Convert.ToInt64(dtbl.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the table is disposed here; Dispose() is left to the caller, which calls it
            // once its own insert has run.
            dtbl.Dispose();
            return UID;
        }
        #endregion

        #region <预收款管理表增加修删改>
        /// <summary>
        /// 增加L&U
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_AvanceMaturity_Base_InsUpdate(ref TbHSPRAdvanceMaturity Item)
        {
            RDAHSPRAdvanceMaturity oRDA = new RDAHSPRAdvanceMaturity();
            oRDA.Item = Item;
            // A single InsUpdate command covers both adding and changing an advance-payment
            // record. Which one happens is decided by the accessor's command from the fields on
            // Item, not by this method.
            DbParamters DbParams = (DbParamters)oRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.InsUpdate);
            DAccess.Excute(DbParams);
            Dispose();
        }

        /// <summary>
        /// 过滤查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_AvanceMaturity_Base_Filter(ref TbHSPRAdvanceMaturity Item)
        {
            // Filters advance-payment records by the fields set on Item and returns the rows.
            RDAHSPRAdvanceMaturity oRDA = new RDAHSPRAdvanceMaturity();
            oRDA.Item = Item;
            DbParamters DbParams = (DbParamters)oRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dtbl = DAccess.DataTable(DbParams);
            Dispose();
            return dtbl;
        }
        #endregion

        #region <租赁合同审核>

        /// <summary>
        /// 租赁合同审核
        /// </summary>
        /// <param name="ContID"></param>
        /// <param name="IsAuditing"></param>
        /// <param name="AuditUserCode"></param>
        /// <param name="AuditUserRoles"></param>
        public void HSPR_LeaseContract_Base_Audit(Int64 ContID, int IsAuditing, string AuditUserCode, string AuditUserRoles)
        {
            // Audits a whole contract by ContID. The auditor's roles are passed as one string with
            // the number 1000 as its third Add argument, as opposed to the date passed by
            // HSPR_LeaseContractNew_Audit.
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_HSPR_LeaseContract_Audit";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@ContID,@IsAuditing,@AuditUserCode,@AuditUserRoles";
            DbParams.Add("ContID", ContID, SqlDbType.BigInt);
            // IsAuditing is an int but is bound as SmallInt, so values must fit in -32768 to
            // 32767.
            DbParams.Add("IsAuditing", IsAuditing, SqlDbType.SmallInt);
            DbParams.Add("AuditUserCode", AuditUserCode, 20);
            DbParams.Add("AuditUserRoles", AuditUserRoles, 1000);
            DAccess.Excute(DbParams);
            Dispose();
        }
        #endregion

        #region  <租赁合同审核>

        /// <summary>
        /// Runs a separate audit procedure that takes an explicit audit date instead of the
        /// auditor's roles. The caller chooses the date; nothing here reads the clock.
        /// </summary>
        public void HSPR_LeaseContractNew_Audit(Int64 ContID, int IsAuditing, string AuditUserCode, DateTime AuditData)
        {
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_HSPR_LeaseContractNew_Audit";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@ContID,@IsAuditing,@AuditUserCode,@AuditData";
            DbParams.Add("ContID", ContID, SqlDbType.BigInt);
            DbParams.Add("IsAuditing", IsAuditing, SqlDbType.SmallInt);
            // Bound as NVarChar with no length given, unlike the numeric 20 used for AuditUserCode
            // in HSPR_LeaseContract_Base_Audit.
            DbParams.Add("AuditUserCode", AuditUserCode, SqlDbType.NVarChar);
            DbParams.Add("AuditData", AuditData, SqlDbType.DateTime);
            DAccess.Excute(DbParams);
            Dispose();
        }

        #endregion


        #region <租赁合同费用设置批量提交审核>

        /// <summary>
        /// Submits a contract's fee settings for audit. It takes only the project id and contract
        /// id, and the procedure itself finds the rows involved.
        /// </summary>
        public void HSPR_LeaseContract_SubmitAudit(int CommID, Int64 ContID)
        {
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_HSPR_LeaseContract_SubmitAudit";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@CommID,@ContID";
            DbParams.Add("CommID", CommID, SqlDbType.Int);
            DbParams.Add("ContID", ContID, SqlDbType.BigInt);
            DAccess.Excute(DbParams);
            Dispose();
        }
        #endregion


        #region  <临时存储租赁合同费用设置数据>

        /// <summary>
        /// Stores one fee-setting row for a contract, with its fee period, due and accounting
        /// dates, amount and audit fields. All fifteen values go to the procedure in the order
        /// listed in ProcParamters.
        /// </summary>
        public void HSPR_AuditingLeaseConFees_Insert(Int32 CommID, Int64 ContID, Int64 CostID, Int64 CustID, Int64 RoomID,
            DateTime FeesDueDate, DateTime FeesStateDate, DateTime FeesEndDate, decimal DueAmount, DateTime AccountsDueDate,
            string FeesMemo, String UserCode, Int32 IsAuditing, String AuditUserCode, DateTime AuditData)
        {
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_HSPR_AuditingLeaseConFees_Insert";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@CommID,@ContID,@CostID,@CustID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,@AccountsDueDate,@FeesMemo,@UserCode,@IsAuditing,@AuditUserCode,@AuditData";
            DbParams.Add("CommID", CommID, SqlDbType.Int);
            DbParams.Add("ContID", ContID, SqlDbType.BigInt);
            DbParams.Add("CostID", CostID, SqlDbType.BigInt);
            DbParams.Add("CustID", CustID, SqlDbType.BigInt);
            DbParams.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParams.Add("FeesDueDate", FeesDueDate, SqlDbType.DateTime);
            DbParams.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            DbParams.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            DbParams.Add("DueAmount", DueAmount, SqlDbType.Decimal);
            DbParams.Add("AccountsDueDate", AccountsDueDate, SqlDbType.DateTime);
            DbParams.Add("FeesMemo", FeesMemo, SqlDbType.NVarChar);
            DbParams.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DbParams.Add("IsAuditing", IsAuditing, SqlDbType.SmallInt);
            DbParams.Add("AuditUserCode", AuditUserCode, SqlDbType.NVarChar);
            DbParams.Add("AuditData", AuditData, SqlDbType.DateTime);
            DAccess.Excute(DbParams);
            Dispose();
        }

        /// <summary>
        /// Takes the same fifteen values as the fee-setting insert above but sends them to a
        /// different stored procedure. Choosing between the two methods chooses which procedure
        /// receives the row.
        /// </summary>
        public void Tb_Lease_ContractFeesDetail_Insert(
         Int32 CommID,
         Int64 ContID,
         Int64 CostID,
         Int64 CustID,
         Int64 RoomID,
         DateTime FeesDueDate,
         DateTime FeesStateDate,
         DateTime FeesEndDate,
         decimal DueAmount,
         DateTime AccountsDueDate,
         String FeesMemo,
         String UserCode,
         Int32 IsAuditing,
         String AuditUserCode,
         DateTime AuditData
            )
        {
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_Tb_Lease_ContractFeesDetai_Insert";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@CommID,@ContID,@CostID,@CustID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,@AccountsDueDate,@FeesMemo,@UserCode,@IsAuditing,@AuditUserCode,@AuditData";
            DbParams.Add("CommID", CommID, SqlDbType.Int);
            DbParams.Add("ContID", ContID, SqlDbType.BigInt);
            DbParams.Add("CostID", CostID, SqlDbType.BigInt);
            DbParams.Add("CustID", CustID, SqlDbType.BigInt);
            DbParams.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParams.Add("FeesDueDate", FeesDueDate, SqlDbType.DateTime);
            DbParams.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            DbParams.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            DbParams.Add("DueAmount", DueAmount, SqlDbType.Decimal);
            DbParams.Add("AccountsDueDate", AccountsDueDate, SqlDbType.DateTime);
            DbParams.Add("FeesMemo", FeesMemo, SqlDbType.NVarChar);
            DbParams.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DbParams.Add("IsAuditing", IsAuditing, SqlDbType.SmallInt);
            DbParams.Add("AuditUserCode", AuditUserCode, SqlDbType.NVarChar);
            DbParams.Add("AuditData", AuditData, SqlDbType.DateTime);
            DAccess.Excute(DbParams);
            Dispose();

        }
        #endregion

        #region  <临时存储租赁合同费用设置数据>

        /// <summary>
        /// Overload of the fee-setting insert with two extra values, StanMemo and ContSetID. It
        /// calls its own procedure, so the two overloads do not share server-side logic.
        /// </summary>
        public void HSPR_AuditingLeaseConFees_Insert(Int32 CommID, Int64 ContID, Int64 CostID, Int64 CustID, Int64 RoomID,
            DateTime FeesDueDate, DateTime FeesStateDate, DateTime FeesEndDate, decimal DueAmount, DateTime AccountsDueDate,
            string FeesMemo, String UserCode, Int32 IsAuditing, String AuditUserCode, DateTime AuditData,string StanMemo,
            Int64 ContSetID)
        {
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_HSPR_AuditingLeaseConFeesNew_Insert";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@CommID,@ContID,@CostID,@CustID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,@AccountsDueDate,@FeesMemo,@UserCode,@IsAuditing,@AuditUserCode,@AuditData,@StanMemo,@ContSetID";
            DbParams.Add("CommID", CommID, SqlDbType.Int);
            DbParams.Add("ContID", ContID, SqlDbType.BigInt);
            DbParams.Add("CostID", CostID, SqlDbType.BigInt);
            DbParams.Add("CustID", CustID, SqlDbType.BigInt);
            DbParams.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParams.Add("FeesDueDate", FeesDueDate, SqlDbType.DateTime);
            DbParams.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            DbParams.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            DbParams.Add("DueAmount", DueAmount, SqlDbType.Decimal);
            DbParams.Add("AccountsDueDate", AccountsDueDate, SqlDbType.DateTime);
            DbParams.Add("FeesMemo", FeesMemo, SqlDbType.NVarChar);
            DbParams.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DbParams.Add("IsAuditing", IsAuditing, SqlDbType.SmallInt);
            DbParams.Add("AuditUserCode", AuditUserCode, SqlDbType.NVarChar);
            DbParams.Add("AuditData", AuditData, SqlDbType.DateTime);
            // StanMemo uses the overload that takes the number 200, while FeesMemo above is plain
            // NVarChar.
            DbParams.Add("StanMemo",StanMemo, 200);
            DbParams.Add("ContSetID",ContSetID, SqlDbType.BigInt);
            DAccess.Excute(DbParams);
            Dispose();
        }
        #endregion

        #region  <分页查询租赁合同费用设置审核表>

        /// <summary>
        /// Same paging pattern as HSPR_LeaseRoomDealin_CutPage, but over the fee-setting audit
        /// view, ordered and keyed by IID.
        /// </summary>
        public DataTable HSPR_AuditingLeaseConFeesDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable dtbl = null;
            string Source = "view_HSPR_AuditingLeaseConFeesDetail_Filter";                  //数据源，可以是只读视图或表   必要参数
            string Cols = "*";                                                      // 字段名，主查询SQL的字段列表  必要参数
            string Order = "IID";                                   // 排序字段列表，或者其他排序表达式 必要参数
            int TmpOrder = 0;                                                  //是否为临时主表（该表为SQLQuery语句） 0：非临时主表 1：临时主表
            string Filter = "";                                    // 过滤条件
            string PK = "IID";                                                    //主表的主键 必要参数
            int FirstInTwoPage = 0;                                         //是否包含首页和末页
            // Filter becomes " " plus SQLEx. As in the order paging, Counts and pageCount are
            // passed to GetProcCutPages in reverse order to this method's out parameters.
            Filter = " ";
            Filter += SQLEx;
            dtbl = GetProcCutPages(out Counts, out pageCount, Source, Cols, PageSize, PageNo, Order, TmpOrder, Filter, PK, FirstInTwoPage);
            return dtbl;

        }

        #endregion

        #region  <查询租赁合同费用设置审核表>

        /// <summary>
        /// Passes the caller's condition text to the procedure as a single parameter, with the
        /// number 1000 as its third Add argument. How the text is applied is up to the procedure.
        /// </summary>
        public DataTable HSPR_AuditingLeaseConFeesDetail_Filter(String SQLEx)
        {
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_HSPR_AuditingLeaseConFeesDetail_Filter";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@SQLEx";
            DbParams.Add("SQLEx", SQLEx, 1000);
            DataTable dtbl = DAccess.DataTable(DbParams);
            Dispose();
            return dtbl;
        }

        #endregion

        #region <查询租赁合同费用设置明细-租赁合同生成收费明细>

        /// <summary>
        /// Same single-condition pattern as the method above, but the procedure reads fee-setting
        /// details for generating a contract's charge details.
        /// </summary>
        public DataTable HSPR_LeaseAuditingConFeesDetail_Filter(String SQLEx)
        {
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_HSPR_LeaseAuditingConFeesDetail_Filter";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@SQLEx";
            DbParams.Add("SQLEx", SQLEx, 1000);
            DataTable dtbl = DAccess.DataTable(DbParams);
            Dispose();
            return dtbl;
        }
        #endregion

        #region  <租赁合同费用设置审核表审查>

        /// <summary>
        /// Audits one staged fee-setting row by its IID, where HSPR_LeaseContract_Base_Audit audits
        /// a whole contract by ContID.
        /// </summary>
        public void HSPR_HSPR_AuditingLeaseConFeesDetail_Audit(Int64 IID, int IsAuditing, string AuditUserCode, DateTime AuditData)
        {
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_HSPR_AuditingLeaseConFeesDetail_Audit";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@IID,@IsAuditing,@AuditUserCode,@AuditData";
            DbParams.Add("IID", IID, SqlDbType.BigInt);
            DbParams.Add("IsAuditing", IsAuditing, SqlDbType.SmallInt);
            DbParams.Add("AuditUserCode", AuditUserCode, SqlDbType.NVarChar);
            DbParams.Add("AuditData", AuditData, SqlDbType.DateTime);
            DAccess.Excute(DbParams);
            Dispose();

        }
        #endregion




        #region <租赁合同下：个人客户租用房间开始结束日期更新>

        /// <summary>
        /// Updates the stay dates of one customer-room record by LiveID. The four date values
        /// arrive as strings bound as DateTime, and IsEnd is bound as SmallInt.
        /// </summary>
        public void HSPR_CustomerLive_UpdateDate(Int64 LiveID, string StartDate, string EndDate, string ReletDate, int IsEnd, string StopDate)
        {
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_HSPR_CustomerLive_UpdateDate";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@LiveID,@StartDate,@EndDate,@ReletDate,@IsEnd,@StopDate";
            DbParams.Add("LiveID", LiveID, SqlDbType.BigInt);
            DbParams.Add("StartDate", StartDate, SqlDbType.DateTime);
            DbParams.Add("EndDate", EndDate, SqlDbType.DateTime);
            DbParams.Add("ReletDate", ReletDate, SqlDbType.DateTime);
            DbParams.Add("IsEnd", IsEnd, SqlDbType.SmallInt);
            DbParams.Add("StopDate", StopDate, SqlDbType.DateTime);
            DAccess.Excute(DbParams);
            Dispose();
        }
        #endregion

        #region <租赁合同下：更新客户资料中有无签订租赁合同>

        /// <summary>
        /// Sets the flag on a customer record that says whether the customer has a lease contract.
        /// The flag value is passed through as an int.
        /// </summary>
        public void HSPR_Customer_UpdateIsLeaseContract(int CommID, Int64 CustID, int IsLeaseContract)
        {
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_HSPR_Customer_UpdateIsLeaseContract";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@CommID,@CustID,@IsLeaseContract";
            DbParams.Add("CommID", CommID, SqlDbType.Int);
            DbParams.Add("CustID", CustID, SqlDbType.BigInt);
            DbParams.Add("IsLeaseContract", IsLeaseContract, SqlDbType.Int);
            DAccess.Excute(DbParams);
            Dispose();

        }
        #endregion

        #region <租赁合同[续租]>  客户插入处理

        /// <summary>
        /// First step of a relet. It passes project id and customer name, gets back a customer id
        /// through NewCustID, and returns a contract id. Both values come from procedure output
        /// parameters.
        /// </summary>
        public long HSPR_LeaseContract_ReletInsert(int CommID, string CustName, ref long NewCustID)
        {
            // Stays 0 only if the output read below returns 0.
            Int64 ContID = 0;
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_HSPR_LeaseContract_ReletInsert";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@CommID,@CustName,@NewCustID";
            DbParams.Add("CommID", CommID, SqlDbType.Int);
            DbParams.Add("CustName", CustName, 50);
            // PrepareCall is used here instead of Excute, so that output parameters can be
            // registered on DAccess before the call runs.
            DAccess.PrepareCall(DbParams);
            // NewCustID is sent as an input/output value. The caller's value goes in and is
            // overwritten with the procedure's value after execution.
            DAccess.RegisterInOutParameter("NewCustID", NewCustID, SqlDbType.BigInt, 0);
            DAccess.RegisterOutParameter("@ContID", SqlDbType.BigInt, 0);
            // The outputs are read only after ExecuteNonQuery; reading them earlier would not give
            // the procedure's values.
            DAccess.ExecuteNonQuery();
            NewCustID = DAccess.GetInt64("NewCustID");
            ContID = DAccess.GetInt64("ContID");
            Dispose();
            return ContID;

        }
        #endregion

        #region <租赁合同[续租]>  续租合同处理

        /// <summary>
        /// Second step of a relet. It takes the ContID and NewCustID produced by
        /// HSPR_LeaseContract_ReletInsert, together with a room and three date strings, and writes
        /// the relet detail.
        /// </summary>
        public void HSPR_LeaseContract_ReletDetailInsert(int CommID, Int64 ContID, Int64 RoomID, Int64 NewCustID, string StartDate, string EndDate, string ReletDate, string UserCode)
        {
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_HSPR_LeaseContract_ReletDetailInsert";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@CommID,@ContID,@RoomID,@NewCustID,@StartDate,@EndDate,@ReletDate,@UserCode";
            DbParams.Add("CommID", CommID, SqlDbType.Int);
            DbParams.Add("ContID", ContID, SqlDbType.BigInt);
            DbParams.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParams.Add("NewCustID", NewCustID, SqlDbType.BigInt);
            DbParams.Add("StartDate", StartDate, SqlDbType.DateTime);
            DbParams.Add("EndDate", EndDate, SqlDbType.DateTime);
            DbParams.Add("ReletDate", ReletDate, SqlDbType.DateTime);
            DbParams.Add("UserCode", UserCode, 20);
            DAccess.Excute(DbParams);
            Dispose();
        }
        #endregion

        #region <租赁合同[退租]>  退租处理

        /// <summary>
        /// Handles a move-out for one customer-room record by LiveID. It records a cause of up to
        /// the length given by the number 50, a charge time string bound as DateTime, and the room
        /// state to set.
        /// </summary>
        public void HSPR_LeaseContract_ReletQuit(int CommID, Int64 LiveID, string ChargeCause, string ChargeTime, int RoomState)
        {
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_HSPR_LeaseContract_ReletQuit";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@CommID,@LiveID,@ChargeCause,@ChargeTime,@RoomState";
            DbParams.Add("CommID", CommID, SqlDbType.Int);
            DbParams.Add("LiveID", LiveID, SqlDbType.BigInt);
            DbParams.Add("ChargeCause", ChargeCause, 50);
            DbParams.Add("ChargeTime", ChargeTime, SqlDbType.DateTime);
            DbParams.Add("RoomState", RoomState, SqlDbType.Int);
            DAccess.Excute(DbParams);
            Dispose();
        }
        #endregion
        #region <租赁合同下：更新租用房间名称正则表达式信息>

        /// <summary>
        /// Saves the contract's room-name text and room count. RoomSigns is bound as
        /// SqlDbType.Text, so its length is not capped by a number here.
        /// </summary>
        public void HSPR_LeaseContract_UpdateRoomSigns(int CommID, Int64 ContID, string RoomSigns, int RoomCount)
        {
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_HSPR_LeaseContract_UpdateRoomSigns";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@CommID,@ContID,@RoomSigns,@RoomCount";
            DbParams.Add("CommID", CommID, SqlDbType.Int);
            DbParams.Add("ContID", ContID, SqlDbType.BigInt);
            DbParams.Add("RoomSigns", RoomSigns, SqlDbType.Text);
            DbParams.Add("RoomCount", RoomCount, SqlDbType.Int);
            DAccess.Excute(DbParams);
            Dispose();
        }
        #endregion

        #region <租赁合同下：根据租赁合同查询出包含的房间名称信息>

        /// <summary>
        /// Returns the room-name rows for a contract. IsDelLive is passed through as an int and the
        /// procedure decides how it narrows the rows.
        /// </summary>
        public DataTable HSPR_LeaseContract_RoomSignsSeach(Int64 ContID, int IsDelLive)
        {
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_HSPR_LeaseContract_RoomSignsSeach";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@ContID,@IsDelLive";
            DbParams.Add("ContID", ContID, SqlDbType.BigInt);
            DbParams.Add("IsDelLive", IsDelLive, SqlDbType.Int);
            DataTable dtbl = DAccess.DataTable(DbParams);
            Dispose();
            return dtbl;

        }
        #endregion

        #region<租赁合同下：根据[合同编号]查询出合同是否已经存在>

        /// <summary>
        /// 根据[合同编号]查询出合同是否已经存在
        /// </summary>
        /// <param name="CommID">项目ID</param>
        /// <param name="ContID">合同ID，增加时为0</param>
        /// <param name="ContSign">合同编号</param>
        /// <returns></returns>
        public Boolean HSPR_LeaseContract_CheckContSign(int CommID, Int64 ContID, string ContSign)
        {
            // Reports whether the contract number is already in use. Any returned row means yes:
            // one or more rows gives true, zero rows gives false.
            Boolean Result = false;
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_HSPR_LeaseContract_CheckContSign";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@CommID,@ContID,@ContSign";
            DbParams.Add("CommID", CommID, SqlDbType.Int);
            DbParams.Add("ContID", ContID, SqlDbType.BigInt);
            DbParams.Add("ContSign", ContSign, 30);
            DataTable dtbl = DAccess.DataTable(DbParams);
            if (dtbl.Rows.Count > 0)
            {
                Result = true;
            }
            else
            {
                Result = false;
            }
            // The table is disposed before Dispose() is called, because only the row count was
            // needed.
            dtbl.Dispose();
            Dispose();
            return Result;

        }
        #endregion

        #region <租赁合同下：根据合同ID查询合同的审核状态，首列为1时返回true>

        public bool HSPR_LeaseContract_FilterAuditing(Int64 ContID)
        {
            // Returns true only when the first column of the first row reads exactly "1" as text.
            // An empty result, a 0, a null cell or any other value gives false.
            bool Result = false;
            DbParamters DbParams = new DbParamters();
            DbParams.CommandText = "Proc_HSPR_LeaseContract_FilterAuditing";
            DbParams.CommandType = CommandType.StoredProcedure;
            DbParams.ProcParamters = "@ContID";
            DbParams.Add("ContID", ContID, SqlDbType.BigInt);
            DataTable dtbl = DAccess.DataTable(DbParams);
            if (dtbl.Rows.Count > 0)
            {
                if (dtbl.Rows[0][0].ToString() == "1")
                {
                    Result = true;
                }
            }
            // Unlike HSPR_LeaseContract_CheckContSign, the table here is not disposed before
            // Dispose().
            Dispose();
            return Result;

        }
        #endregion
        #region <租赁合同附件：增加修改删除>

        /// <summary>
        /// Attachment writes build their command through RDAHSPRLeaseContractAdjunct and run it
        /// through DAccess.DataTable, returning nothing to the caller.
        /// </summary>
        public void HSPR_LeaseContractAdjunct_Base_Insert(TbHSPRLeaseContractAdjunct Item)
        {
            RDAHSPRLeaseContractAdjunct oRDA = new RDAHSPRLeaseContractAdjunct();
            oRDA.Item = Item;
            DbParamters DbParams = (DbParamters)oRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable dtbl = DAccess.DataTable(DbParams);
            Dispose();
        }
        //租赁合同附件:修改
        public void HSPR_LeaseContractAdjunct_Base_Update(ref TbHSPRLeaseContractAdjunct Item)
        {
            RDAHSPRLeaseContractAdjunct oRDA = new RDAHSPRLeaseContractAdjunct();
            oRDA.Item = Item;
            DbParamters DbParams = (DbParamters)oRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable dtbl = DAccess.DataTable(DbParams);
            Dispose();
        }
        //租赁合同附件:删除
        public void HSPR_LeaseContractAdjunct_Base_Delete(string AdjunctCode)
        {
            RDAHSPRLeaseContractAdjunct oRDA = new RDAHSPRLeaseContractAdjunct();
            // Deletes one attachment by AdjunctCode. Only that field is set on the accessor's
            // item.
            oRDA.Item.AdjunctCode = AdjunctCode;
            DbParamters DbParams = (DbParamters)oRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dtbl = DAccess.DataTable(DbParams);
            Dispose();
        }
        //根据ContID删除对应的附件信息
        public void HSPR_LeaseContractAdjunct_Base_DeleteMain(Int64 ContID)
        {
            RDAHSPRLeaseContractAdjunct oRDA = new RDAHSPRLeaseContractAdjunct();
            // DeleteMain removes attachments by ContID, the contract they belong to, rather than
            // by a single attachment code.
            oRDA.Item.ContID = ContID;
            DbParamters DbParams = (DbParamters)oRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteMain);
            DataTable dtbl = DAccess.DataTable(DbParams);
            Dispose();
        }
        #endregion
        #region <租赁合同附件:查询>
        //租赁合同附件:查询
        public DataTable HSPR_LeaseContractAdjunct_Base_Filter(ref TbHSPRLeaseContractAdjunct Item)
        {
            // Returns the attachment rows matching the fields set on Item.
            RDAHSPRLeaseContractAdjunct oRDA = new RDAHSPRLeaseContractAdjunct();
            oRDA.Item = Item;
            DbParamters DbParams = (DbParamters)oRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dtbl = DAccess.DataTable(DbParams);
            Dispose();
            return dtbl;
        }
        #endregion
        #region <租赁合同变更表：增加修改删除>

        /// <summary>
        /// Change-record writes use RDAHSPRLeaseContractChange with Insert, Update or Delete and
        /// run through DAccess.Excute, unlike the attachment writes.
        /// </summary>
        public void HSPR_LeaseContractChange_Insert(ref TbHSPRLeaseContractChange Item)
        {
            RDAHSPRLeaseContractChange oRDA = new RDAHSPRLeaseContractChange();
            oRDA.Item = Item;
            DbParamters DbParams = (DbParamters)oRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(DbParams);
            Dispose();
        }


        //租赁合同变更表:修改
        public void HSPR_LeaseContractChange_Update(ref TbHSPRLeaseContractChange Item)
        {
            RDAHSPRLeaseContractChange oRDA = new RDAHSPRLeaseContractChange();
            oRDA.Item = Item;
            DbParamters DbParams = (DbParamters)oRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(DbParams);
            Dispose();
        }


        //租赁合同变更表:删除
        public void HSPR_LeaseContractChange_Delete(Int64 ChangeID)
        {
            RDAHSPRLeaseContractChange oRDA = new RDAHSPRLeaseContractChange();
            // Deletes a change record by ChangeID alone. Other fields on the new accessor's item
            // are left as the accessor sets them.
            oRDA.Item.ChangeID = ChangeID;
            DbParamters DbParams = (DbParamters)oRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(DbParams);
            Dispose();
        }
        #endregion
        #region <租赁合同变更表:查询>
        //租赁合同变更表:查询
        public DataTable HSPR_LeaseContractChange_Filter(ref TbHSPRLeaseContractChange Item)
        {
            // Returns the change records matching the fields set on Item.
            RDAHSPRLeaseContractChange oRDA = new RDAHSPRLeaseContractChange();
            oRDA.Item = Item;
            DbParamters DbParams = (DbParamters)oRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dtbl = DAccess.DataTable(DbParams);
            Dispose();
            return dtbl;
        }
        #endregion
    }
}
