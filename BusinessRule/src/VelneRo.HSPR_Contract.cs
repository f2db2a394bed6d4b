/*
 * Data methods of the partial class VelneRo for property contracts and their related records:
 * public-area maintenance details and materials, maintenance service replies, contracts, contract
 * bill settings, contract fees, contract types and contract attachments. The record methods all
 * work the same way. They put a Tb item into a new RDA object and ask it for the DbParamters of
 * one DbParamtersEnum operation. They run those through DAccess.DataTable or DAccess.Excute and
 * then call this.Dispose(). Inserts for details, materials, contracts, contract fees and contract
 * types first call a private GetMaxNum for the item's CommID and write its result into the key.
 * Stored-procedure calls build DbParamters by hand, and the CutPage methods pass a table or view
 * name and SQLEx to GetProcCutPages.
 */
namespace BusinessRule  //商业逻辑层命名空间
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using DBComTables;
    using DBComTables.TELTEVIA;
    using KernelDev;
    using KernelDev.DataAccess;
    using RuleDataAchieve;
    using RuleDataAchieve.HSPR;


    /// <summary>
    /// 业务逻辑规则基类
    /// </summary>
    public partial class VelneRo
    {
        #region 【合同】

        #region 【物业维修-公共部位】

        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_MaintPublicDetail_Base_Insert(ref TbHSPRMaintPublicDetail Item)
        {
            // Fetches the value for the item's community through GetMaxNum, with an empty extra
            // condition, and uses it unchanged as the new IID. No increment happens in this
            // method, so whatever GetMaxNum returns becomes the key, including its 0 fallback.
            long tempIID = HSPR_MaintPublicDetail_Base_GetMaxNum(Item.CommID, "");
            // Item is passed by ref, so the caller's Item holds the assigned IID when the method
            // returns. The same object is then handed to the RDA instance.
            Item.IID = tempIID;

            RDAHSPRMaintPublicDetail TRDB = new RDAHSPRMaintPublicDetail();
            TRDB.Item = (TbHSPRMaintPublicDetail)Item;
            // The RDA object builds the command and its values from its Item. This method only
            // chooses the Insert operation.
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Insert);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            // this.Dispose() comes last in every data method here. It runs after the DAccess call
            // and after any result has been kept in a local.
            Dispose();
            
        }
        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_MaintPublicDetail_Base_Update(ref TbHSPRMaintPublicDetail Item)
        {
            // Unlike Insert, no key is fetched. The item goes out with the keys the caller has
            // already set.
            RDAHSPRMaintPublicDetail TRDB = new RDAHSPRMaintPublicDetail();
            TRDB.Item = (TbHSPRMaintPublicDetail)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Update);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
        }
        /// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="CommID">小区ID</param>
        public void HSPR_MaintPublicDetail_Base_Delete(long IID, int CommID, long MainID)
        {
            RDAHSPRMaintPublicDetail TRDB = new RDAHSPRMaintPublicDetail();
            // The keys are written into the Item the RDA constructor created, not into a new one.
            // A null Item there would make these assignments throw.
            TRDB.Item.IID = IID;
            TRDB.Item.CommID = CommID;
            TRDB.Item.MainID = MainID;
            // Only IID, CommID and MainID are set on the item before the Delete parameters are
            // built.
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Delete);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 普通查询功能，根据检索条件查询符合条件的记录
        /// 如果检索条件为空，则返回表中所有记录，如果表中没有一条
        /// 记录则返回空数据集
        /// </summary>
        /// <param name="Item">检索条件(可以根据业务需要添加其它条件)</param>
        public DataTable HSPR_MaintPublicDetail_Base_Filter(ref TbHSPRMaintPublicDetail Item)
        {
            RDAHSPRMaintPublicDetail TRDB = new RDAHSPRMaintPublicDetail();
            // Item serves as the search template for the Filter operation. It is passed through
            // without changes.
            TRDB.Item = (TbHSPRMaintPublicDetail)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Filter);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
            // The table is taken from DAccess before Dispose() and returned to the caller.
            return tempDT;
        }
        /// <summary>
        /// 分页查询
        /// </summary>
        public System.Data.DataTable HSPR_MaintPublicDetail_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // dt is replaced by the result of GetProcCutPages and returned as is.
            System.Data.DataTable dt = null;

            // The page query reads the base table directly with all columns (fldName "*"), keyed
            // and ordered on IID.
            string tableName = "Tb_HSPR_MaintPublicDetail";
            string fldName = "*";
            string PrimaryKey = "IID";
            int SortType = 1;
            string Condition = " ";
            string OrderSeg = "IID";

            // SQLEx is appended after a single space and passed through verbatim, so it must
            // already be a complete condition fragment. An empty SQLEx leaves Condition as just
            // the space.
            Condition += SQLEx;

            // GetProcCutPages takes Counts before pageCount and PageSize before PageNo, the
            // reverse of this method's own parameter order. Keep that mapping when editing the
            // call. The trailing 0 is passed as given.
            dt = GetProcCutPages(out Counts, out pageCount, tableName, fldName, PageSize, PageNo, PrimaryKey, SortType, Condition, OrderSeg, 0);

            int ff = dt.Rows.Count;
            return dt;
        }
        /// <summary>
        /// 获取对应小区的最大内码
        /// </summary>
        /// <param name="CommID"></param>
        /// <returns></returns>
        private long HSPR_MaintPublicDetail_Base_GetMaxNum(int CommID, string strSQL)
        {
            // Starts at 0, so an empty result, or a cell that cannot be converted, leaves 0 as the
            // key.
            long MaxNum = 0;

            RDAHSPRMaintPublicDetail rdb = new RDAHSPRMaintPublicDetail();
            rdb.Item.CommID = CommID;
            rdb.Item.SQLEx = strSQL;
            DbParamters paramsearch = rdb.SQLParamters(DbParamtersEnum.GetMaxNum);

            // Only the first column of the first row is read. Any further rows or columns are
            // ignored.
            DataTable TempDT = DAccess.DataTable(paramsearch);
            if (TempDT.Rows.Count > 0)
            {
                try
                {
                    // Converts through ToString and then Convert.ToInt64, so a cell 57 becomes
                    // "57" and then 57. A DBNull cell, or text such as "A1", throws
                    // FormatException, which the empty catch swallows, so 0 is returned.
                    MaxNum = Convert.ToInt64(TempDT.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the local table is disposed here. this.Dispose() is left to the calling insert,
            // which calls it once after its own statement.
            TempDT.Dispose();
            return MaxNum;
        }
        #endregion

        #region 【物业维修-公共部位材料】

        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_MaintPublicMaterial_Base_Insert(ref TbHSPRMaintPublicMaterial Item)
        {
            // Same key step as the detail insert, except that this section's GetMaxNum returns an
            // int.
            int tempIID = HSPR_MaintPublicMaterial_Base_GetMaxNum(Item.CommID, "");
            Item.IID = tempIID;

            RDAHSPRMaintPublicMaterial TRDB = new RDAHSPRMaintPublicMaterial();
            TRDB.Item = (TbHSPRMaintPublicMaterial)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Insert);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();

        }
        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_MaintPublicMaterial_Base_Update(ref TbHSPRMaintPublicMaterial Item)
        {
            RDAHSPRMaintPublicMaterial TRDB = new RDAHSPRMaintPublicMaterial();
            // Sends the whole material item for the Update operation. No key is fetched.
            TRDB.Item = (TbHSPRMaintPublicMaterial)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Update);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="CommID">小区ID</param>
        public void HSPR_MaintPublicMaterial_Base_Delete(long IID, int CommID, long MainID)
        {
            RDAHSPRMaintPublicMaterial TRDB = new RDAHSPRMaintPublicMaterial();
            // As in the detail delete, the three keys go into the RDA's own Item before the Delete
            // parameters are built.
            TRDB.Item.IID = IID;
            TRDB.Item.CommID = CommID;
            TRDB.Item.MainID = MainID;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Delete);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 普通查询功能，根据检索条件查询符合条件的记录
        /// 如果检索条件为空，则返回表中所有记录，如果表中没有一条
        /// 记录则返回空数据集
        /// </summary>
        /// <param name="Item">检索条件(可以根据业务需要添加其它条件)</param>
        public DataTable HSPR_MaintPublicMaterial_Base_Filter(ref TbHSPRMaintPublicMaterial Item)
        {
            RDAHSPRMaintPublicMaterial TRDB = new RDAHSPRMaintPublicMaterial();
            // Item is the search template, and the result is captured before Dispose() and
            // returned.
            TRDB.Item = (TbHSPRMaintPublicMaterial)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Filter);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
            return tempDT;
        }
        /// <summary>
        /// 分页查询
        /// </summary>
        public System.Data.DataTable HSPR_MaintPublicMaterial_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dt = null;

            // Same page query shape as the detail section; only the table name differs.
            string tableName = "Tb_HSPR_MaintPublicMaterial";
            string fldName = "*";
            string PrimaryKey = "IID";
            int SortType = 1;
            string Condition = " ";
            string OrderSeg = "IID";

            Condition += SQLEx;

            // The same argument order applies: Counts before pageCount, and PageSize before
            // PageNo.
            dt = GetProcCutPages(out Counts, out pageCount, tableName, fldName, PageSize, PageNo, PrimaryKey, SortType, Condition, OrderSeg, 0);

            int ff = dt.Rows.Count;
            return dt;
        }
        /// <summary>
        /// 获取对应小区的最大内码
        /// </summary>
        /// <param name="CommID"></param>
        /// <returns></returns>
        private int HSPR_MaintPublicMaterial_Base_GetMaxNum(int CommID, string strSQL)
        {
            // The key is an int in this section, so the range differs from the Int64 sections.
            int MaxNum = 0;

            RDAHSPRMaintPublicMaterial rdb = new RDAHSPRMaintPublicMaterial();
            rdb.Item.CommID = CommID;
            rdb.Item.SQLEx = strSQL;
            DbParamters paramsearch = rdb.SQLParamters(DbParamtersEnum.GetMaxNum);

            DataTable TempDT = DAccess.DataTable(paramsearch);
            if (TempDT.Rows.Count > 0)
            {
                try
                {
                    // Convert.ToInt32 limits the value to the int range. A cell 3000000000 throws
                    // OverflowException and is swallowed, so 0 is returned, just as for a DBNull
                    // or non-numeric cell.
                    MaxNum = Convert.ToInt32(TempDT.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the local table is disposed; the calling insert calls this.Dispose()
            // afterwards.
            TempDT.Dispose();
            return MaxNum;
        }
        #endregion

        #region 【装修-维修-服务回访】

        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_MaintShareReply_Insert(ref TbHSPRMaintShareReply Item)
        {
            // Service replies are inserted without a GetMaxNum step. Keys are left as the caller
            // set them.
            RDAHSPRMaintShareReply TRDB = new RDAHSPRMaintShareReply();
            TRDB.Item = (TbHSPRMaintShareReply)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Insert);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();

        }
        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_MaintShareReply_Update(ref TbHSPRMaintShareReply Item)
        {
            // Sends the full reply item for the Update operation.
            RDAHSPRMaintShareReply TRDB = new RDAHSPRMaintShareReply();
            TRDB.Item = (TbHSPRMaintShareReply)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Update);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="IID">记录ID</param>
        public void HSPR_MaintShareReply_Delete(long IID)
        {
            RDAHSPRMaintShareReply TRDB = new RDAHSPRMaintShareReply();
            // Delete needs only IID here, unlike the maintenance sections, which also set CommID
            // and MainID.
            TRDB.Item.IID = IID;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Delete);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 普通查询功能，根据检索条件查询符合条件的记录
        /// 如果检索条件为空，则返回表中所有记录，如果表中没有一条
        /// 记录则返回空数据集
        /// </summary>
        /// <param name="Item">检索条件(可以根据业务需要添加其它条件)</param>
        public DataTable HSPR_MaintShareReply_Filter(ref TbHSPRMaintShareReply Item)
        {
            RDAHSPRMaintShareReply TRDB = new RDAHSPRMaintShareReply();
            // Item is the search template; the table is captured before Dispose() and returned.
            TRDB.Item = (TbHSPRMaintShareReply)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Filter);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
            return tempDT;
        }
        /// <summary>
        /// 分页查询
        /// </summary>
        public System.Data.DataTable HSPR_MaintShareReply_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dt = null;

            // Pages over Tb_HSPR_MaintShareReply with the same fixed key, order and sort settings
            // as the sections above.
            string tableName = "Tb_HSPR_MaintShareReply";
            string fldName = "*";
            string PrimaryKey = "IID";
            int SortType = 1;
            string Condition = " ";
            string OrderSeg = "IID";

            Condition += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, tableName, fldName, PageSize, PageNo, PrimaryKey, SortType, Condition, OrderSeg, 0);

            int ff = dt.Rows.Count;
            return dt;
        }
        #endregion

        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="Item"></param>
        public long HSPR_Contract_Base_Insert(ref TbHSPRContract Item)
        {
            // The contract key comes from HSPR_Contract_GetMaxNum for the item's CommID and is
            // written into ContID.
            long tempContID = HSPR_Contract_GetMaxNum(Item.CommID, "");
            Item.ContID = tempContID;

            RDAHSPRContract TRDB = new RDAHSPRContract();
            TRDB.Item = (TbHSPRContract)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Insert);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
            // The same ContID is both written into the caller's Item and returned.
            return tempContID;
        }
        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_Contract_Base_Update(ref TbHSPRContract Item)
        {
            RDAHSPRContract TRDB = new RDAHSPRContract();
            // Sends the full contract item for the Update operation. ContID is not reassigned.
            TRDB.Item = (TbHSPRContract)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Update);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
        }
        /// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="ContID">合同ID</param>
        public void HSPR_Contract_Base_Delete(long ContID)
        {
            RDAHSPRContract TRDB = new RDAHSPRContract();
            // Only ContID is set, so the delete is keyed by contract alone.
            TRDB.Item.ContID = ContID;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Delete);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 普通查询功能，根据检索条件查询符合条件的记录
        /// 如果检索条件为空，则返回表中所有记录，如果表中没有一条
        /// 记录则返回空数据集
        /// </summary>
        /// <param name="Item">检索条件(可以根据业务需要添加其它条件)</param>
        public DataTable HSPR_Contract_Base_Filter(ref TbHSPRContract Item)
        {
            RDAHSPRContract TRDB = new RDAHSPRContract();
            // Item is the search template; the table is kept in tempDT before Dispose() and
            // returned.
            TRDB.Item = (TbHSPRContract)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Filter);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
            return tempDT;
        }

        /// <summary>
        /// 检查合同中是否存在未缴费月份，不存在，则返回要删除
        /// </summary>
        /// <param name="ContID"></param>
        /// <returns></returns>
        public Boolean HSPR_Contract_CheckDel_DebtsFee(long ContID)
        {
            // Starts as true, and only turns false when the procedure returns at least one row.
            Boolean CanDel = true;

            // There is no RDA class here. The procedure name, its parameter list and the values
            // are set by hand.
            DbParamters paramsearch = new DbParamters();
            paramsearch.CommandText = "Proc_HSPR_Contract_CheckDebtsFee";
            paramsearch.CommandType = CommandType.StoredProcedure;
            // ProcParamters lists the parameter names with @, while Add takes the same names
            // without it. A new procedure parameter needs an entry in both.
            paramsearch.ProcParamters = "@ContID";
            paramsearch.Add("ContID", ContID, SqlDbType.BigInt);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            // Any returned row blocks deletion, whatever it contains. A zero-row result returns
            // true.
            if (tempDT.Rows.Count > 0)
            {
                CanDel = false;
            }
            Dispose();
            return CanDel;
        }
        /// <summary>
        /// 关闭合同操作
        /// </summary>
        public void HSPR_Contract_Close(long ContID, string CloseUserCode, DateTime CloseDate, string CloseMemo)
        {
            DbParamters paramsearch = new DbParamters();
            paramsearch.CommandText = "Proc_HSPR_Contract_Close";
            paramsearch.CommandType = CommandType.StoredProcedure;
            // Four names in the same order as the Add calls below. CloseDate and CloseMemo come
            // straight from the caller; nothing is defaulted here.
            paramsearch.ProcParamters = "@ContID,@CloseUserCode,@CloseDate,@CloseMemo";
            paramsearch.Add("ContID", ContID, SqlDbType.BigInt);
            paramsearch.Add("CloseUserCode", CloseUserCode, SqlDbType.NVarChar);
            paramsearch.Add("CloseDate", CloseDate, SqlDbType.DateTime);
            paramsearch.Add("CloseMemo", CloseMemo, SqlDbType.NVarChar);

            // Runs through Excute, because only the procedure's effect is needed and no result is
            // read.
            DAccess.Excute(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 合同关闭提交审核
        /// </summary>
        public void HSPR_Contract_CloseSubmit(long ContID, string CloseAuditUserCode, DateTime CloseAuditDate)
        {
            DbParamters paramsearch = new DbParamters();
            // Records the submitting user code and date for one contract. Unlike the close call,
            // it takes no memo.
            paramsearch.CommandText = "Proc_HSPR_Contract_CloseSubmit";
            paramsearch.CommandType = CommandType.StoredProcedure;
            paramsearch.ProcParamters = "@ContID,@CloseAuditUserCode,@CloseAuditDate";
            paramsearch.Add("ContID", ContID, SqlDbType.BigInt);
            paramsearch.Add("CloseAuditUserCode", CloseAuditUserCode, SqlDbType.NVarChar);
            paramsearch.Add("CloseAuditDate", CloseAuditDate, SqlDbType.DateTime);

            DAccess.Excute(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 物业合同[审核状态更改]的数据库操作
        /// 更改合同的审核状态：1为审核，0为未审核
        /// </summary>
        public void HSPR_Contract_Base_Audit(long ContID, int IsAuditing, string AuditUserCode, string AuditUserRoles)
        {
            DbParamters paramsearch = new DbParamters();
            paramsearch.CommandText = "Proc_HSPR_Contract_Audit";
            paramsearch.CommandType = CommandType.StoredProcedure;
            paramsearch.ProcParamters = "@ContID,@IsAuditing,@AuditUserCode,@AuditUserRoles";
            paramsearch.Add("ContID", ContID, SqlDbType.BigInt);
            // IsAuditing goes out as SmallInt without any range check, so only the values the
            // procedure accepts matter.
            paramsearch.Add("IsAuditing", IsAuditing, SqlDbType.SmallInt);
            // These two use the Add overload that takes a length, 20 and 1000, instead of a
            // SqlDbType.
            paramsearch.Add("AuditUserCode", AuditUserCode, 20);
            paramsearch.Add("AuditUserRoles", AuditUserRoles, 1000);

            DAccess.Excute(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 物业审核结果新增记录
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="ContID"></param>
        /// <param name="CostID"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomID"></param>
        /// <param name="FeesDueDate"></param>
        /// <param name="FeesStateDate"></param>
        /// <param name="FeesEndDate"></param>
        /// <param name="DueAmount"></param>
        /// <param name="FeesMemo"></param>
        /// <param name="UserCode"></param>
        /// <param name="IsAuditing"></param>
        /// <param name="AuditUserCode"></param>
        /// <param name="AuditData"></param>
        /// <param name="StanMemo"></param>
        public void HSPR_AuditingConFees_Insert(int CommID, long ContID, long CostID, long CustID, long RoomID, DateTime FeesDueDate, DateTime FeesStateDate, DateTime FeesEndDate, decimal DueAmount, DateTime AccountsDueDate, string FeesMemo, string UserCode, int IsAuditing, string AuditUserCode, DateTime AuditData, string StanMemo, string ReceivableSource)
        {
            DbParamters paramsearch = new DbParamters();
            paramsearch.CommandText = "Proc_HSPR_AuditingConFees_Insert";
            paramsearch.CommandType = CommandType.StoredProcedure;
            // Seventeen names, matching the seventeen Add calls one for one and in the same order.
            paramsearch.ProcParamters = "@CommID,@ContID,@CostID,@CustID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,@AccountsDueDate,@FeesMemo,@UserCode,@IsAuditing,@AuditUserCode,@AuditData,@StanMemo,@ReceivableSource";
            paramsearch.Add("CommID", CommID, SqlDbType.Int);
            paramsearch.Add("ContID", ContID, SqlDbType.BigInt);
            paramsearch.Add("CostID", CostID, SqlDbType.BigInt);
            paramsearch.Add("CustID", CustID, SqlDbType.BigInt);
            paramsearch.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramsearch.Add("FeesDueDate", FeesDueDate, SqlDbType.DateTime);
            paramsearch.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            paramsearch.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            // DueAmount is sent as Decimal, with no precision or scale given here.
            paramsearch.Add("DueAmount", DueAmount, SqlDbType.Decimal);
            paramsearch.Add("AccountsDueDate", AccountsDueDate, SqlDbType.DateTime);
            paramsearch.Add("FeesMemo", FeesMemo, SqlDbType.NVarChar);
            paramsearch.Add("UserCode", UserCode, SqlDbType.NVarChar);
            paramsearch.Add("IsAuditing", IsAuditing, SqlDbType.SmallInt);
            paramsearch.Add("AuditUserCode", AuditUserCode, SqlDbType.NVarChar);
            paramsearch.Add("AuditData", AuditData, SqlDbType.DateTime);
            // StanMemo and ReceivableSource use the length overload of Add (200 and 100), while
            // the other text values use SqlDbType.NVarChar.
            paramsearch.Add("StanMemo", StanMemo, 200);
            paramsearch.Add("ReceivableSource", ReceivableSource, 100);

            // Runs through Excute, so nothing from the insert, such as a new IID, comes back to
            // the caller.
            DAccess.Excute(paramsearch);
            Dispose();

        }
        /// <summary>
        /// 获取物业费用审核情况
        /// </summary>
        public DataTable HSPR_AuditingConFeesDetail_filter(string SQLEx)
        {
            DbParamters paramsearch = new DbParamters();
            paramsearch.CommandText = "Proc_HSPR_AuditingConFeesDetail_filter";
            paramsearch.CommandType = CommandType.StoredProcedure;
            paramsearch.ProcParamters = "@SQLEx";
            // The whole condition travels as one parameter value, with length 1000, and reaches
            // the procedure as given.
            paramsearch.Add("SQLEx", SQLEx, 1000);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
            return tempDT;
        }
        /// <summary>
        /// 物业账单修改审核
        /// </summary>
        /// <param name="IID"></param>
        /// <param name="IsAuditing"></param>
        /// <param name="AuditUserCode"></param>
        /// <param name="AuditData"></param>
        public void HSPR_HSPR_AuditingConFeesDetail_Audit(long IID, int IsAuditing, string AuditUserCode, DateTime AuditData)
        {
            DbParamters paramsearch = new DbParamters();
            paramsearch.CommandText = "Proc_HSPR_AuditingConFeesDetail_Audit";
            paramsearch.CommandType = CommandType.StoredProcedure;
            paramsearch.ProcParamters = "@IID,@IsAuditing,@AuditUserCode,@AuditData";
            // Audits a single fee-detail row chosen by IID. It takes an audit date where the
            // contract audit takes user roles.
            paramsearch.Add("IID", IID, SqlDbType.BigInt);
            paramsearch.Add("IsAuditing", IsAuditing, SqlDbType.SmallInt);
            paramsearch.Add("AuditUserCode", AuditUserCode, SqlDbType.NVarChar);
            paramsearch.Add("AuditData", AuditData, SqlDbType.DateTime);

            DAccess.Excute(paramsearch);
            Dispose();

        }


        /// <summary>
        /// 获取对应小区的最大内码
        /// </summary>
        /// <param name="CommID"></param>
        /// <returns></returns>
        private long HSPR_Contract_GetMaxNum(int CommID, string strSQL)
        {
            // Starts at 0, which is returned when no row comes back or the conversion fails.
            long MaxNum = 0;

            RDAHSPRContract rdb = new RDAHSPRContract();
            rdb.Item.CommID = CommID;
            rdb.Item.SQLEx = strSQL;
            DbParamters paramsearch = rdb.SQLParamters(DbParamtersEnum.GetMaxNum);

            DataTable TempDT = DAccess.DataTable(paramsearch);
            if (TempDT.Rows.Count > 0)
            {
                try
                {
                    // Same first-cell Int64 parsing as the detail key: ToString, then
                    // Convert.ToInt64, with any exception swallowed.
                    MaxNum = Convert.ToInt64(TempDT.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the local table is disposed; the contract insert calls this.Dispose() after its
            // own statement.
            TempDT.Dispose();
            return MaxNum;
        }
        /// <summary>
        /// 分页查询
        /// </summary>
        public System.Data.DataTable HSPR_Contract_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dt = null;

            // Pages over the view view_HSPR_Contract_Filter rather than a base table, keyed and
            // ordered by ContID, so SQLEx can refer to any column the view exposes.
            string tableName = "view_HSPR_Contract_Filter";
            string fldName = "*";
            string PrimaryKey = "ContID";
            int SortType = 1;
            string Condition = " ";
            string OrderSeg = "ContID";

            Condition += SQLEx;

            // Same argument mapping as the other page queries: Counts before pageCount, and
            // PageSize before PageNo.
            dt = GetProcCutPages(out Counts, out pageCount, tableName, fldName, PageSize, PageNo, PrimaryKey, SortType, Condition, OrderSeg, 0);

            int ff = dt.Rows.Count;
            return dt;
        }

        #endregion

        #region 【费用缴费 - 合同账单生成】
        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_ContractBillSetting_Base_Insert(ref TbHSPRContractBillSetting Item)
        {
            // Bill settings are inserted with no key fetch and run through DAccess.Excute, so no
            // result table is produced.
            RDAHSPRContractBillSetting TRDB = new RDAHSPRContractBillSetting();
            TRDB.Item = (TbHSPRContractBillSetting)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_ContractBillSetting_Base_Update(ref TbHSPRContractBillSetting Item)
        {
            RDAHSPRContractBillSetting TRDB = new RDAHSPRContractBillSetting();
            // Sends the full setting item for the Update operation through Excute.
            TRDB.Item = (TbHSPRContractBillSetting)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="IID">记录ID</param>
        public void HSPR_ContractBillSetting_Base_Delete(long IID)
        {
            RDAHSPRContractBillSetting TRDB = new RDAHSPRContractBillSetting();
            // Delete is keyed by IID alone.
            TRDB.Item.IID = IID;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 普通查询功能，根据检索条件查询符合条件的信息
        /// 如果检索条件为空，则返回表中所有记录，如果表中没有一条
        /// 记录则返回空数据集
        /// </summary>
        /// <param name="Item">检索条件(可以根据业务需要添加其它条件)</param>
        public DataTable HSPR_ContractBillSetting_Base_Filter(ref TbHSPRContractBillSetting Item)
        {
            RDAHSPRContractBillSetting TRDB = new RDAHSPRContractBillSetting();
            // Item is the search template; the table is captured before Dispose() and returned.
            TRDB.Item = (TbHSPRContractBillSetting)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Filter);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
            return tempDT;
        }
        /// <summary>
        /// 新增/更新记录
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_ContractBillSetting_InsUpdate(ref TbHSPRContractBillSetting Item)
        {
            RDAHSPRContractBillSetting TRDB = new RDAHSPRContractBillSetting();
            TRDB.Item = (TbHSPRContractBillSetting)Item;
            // Both cases go through the RDA's single InsUpdate operation. This method does not
            // check whether the row already exists.
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.InsUpdate);

            DAccess.Excute(paramsearch);
            Dispose();
        }
        #endregion


        #region 【费用缴费 - 合同账单生成-合同费用】
        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_ContractFee_Base_Insert(ref TbHSPRContractFee Item)
        {
            // The contract-fee key comes from this section's GetMaxNum, parsed as Int64, and is
            // written into IID.
            long tempMaxNum = HSPR_ContractFee_Base_GetMaxNum(Item.CommID, "");
            Item.IID = tempMaxNum;

            RDAHSPRContractFee TRDB = new RDAHSPRContractFee();
            TRDB.Item = (TbHSPRContractFee)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Insert);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_ContractFee_Base_Update(ref TbHSPRContractFee Item)
        {
            RDAHSPRContractFee TRDB = new RDAHSPRContractFee();
            // Sends the full fee item for the Update operation. No key is fetched.
            TRDB.Item = (TbHSPRContractFee)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Update);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="IID">记录ID</param>
        public void HSPR_ContractFee_Base_Delete(long IID)
        {
            RDAHSPRContractFee TRDB = new RDAHSPRContractFee();
            // Only IID is set before the Delete parameters are built.
            TRDB.Item.IID = IID;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Delete);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 普通查询功能，根据检索条件查询符合条件的信息
        /// 如果检索条件为空，则返回表中所有记录，如果表中没有一条
        /// 记录则返回空数据集
        /// </summary>
        /// <param name="Item">检索条件(可以根据业务需要添加其它条件)</param>
        public DataTable HSPR_ContractFee_Base_Filter(ref TbHSPRContractFee Item)
        {
            RDAHSPRContractFee TRDB = new RDAHSPRContractFee();
            // Item is the search template; the table is captured before Dispose() and returned.
            TRDB.Item = (TbHSPRContractFee)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Filter);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
            return tempDT;
        }

        /// <summary>
        /// 获取对应小区的最大内码
        /// </summary>
        /// <param name="CommID"></param>
        /// <returns></returns>
        private long HSPR_ContractFee_Base_GetMaxNum(int CommID, string strSQL)
        {
            long MaxNum = 0;

            RDAHSPRContractFee rdb = new RDAHSPRContractFee();
            rdb.Item.CommID = CommID;
            rdb.Item.SQLEx = strSQL;
            DbParamters paramsearch = rdb.SQLParamters(DbParamtersEnum.GetMaxNum);

            DataTable TempDT = DAccess.DataTable(paramsearch);
            if (TempDT.Rows.Count > 0)
            {
                try
                {
                    // Same parsing as the other Int64 keys: the first cell of the first row, with
                    // 0 when there is no row or the conversion throws.
                    MaxNum = Convert.ToInt64(TempDT.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the local table is disposed; the fee insert calls this.Dispose() afterwards.
            TempDT.Dispose();
            return MaxNum;
        }
        #endregion



        #region 【物业合同类型】
        /// <summary>
        /// 生成合同类型，不存在，则插入对应类型
        /// </summary>
        public void HSPR_ContractType_Check(int CommID)
        {
            DbParamters paramsearch = new DbParamters();
            paramsearch.CommandText = "Proc_HSPR_ContractType_Check";
            paramsearch.CommandType = CommandType.StoredProcedure;
            paramsearch.ProcParamters = "@CommID";
            // Runs the procedure for one community. The method takes no item and returns nothing.
            paramsearch.Add("CommID", CommID, SqlDbType.Int);

            // The procedure runs through DAccess.DataTable, and the returned table is disposed at
            // once, before this.Dispose().
            DataTable dtTemp = DAccess.DataTable(paramsearch);
            dtTemp.Dispose();
            Dispose();
        }
        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_ContractType_Base_Insert(ref TbHSPRContractType Item)
        {
            // The contract type code is a string from GetMaxNum and is written into ContTypeCode
            // exactly as returned, without numeric parsing.
            string tempMaxContTypeCode = HSPR_ContractType_Base_GetMaxNum(Item.CommID, "");
            Item.ContTypeCode = tempMaxContTypeCode;

            RDAHSPRContractType TRDB = new RDAHSPRContractType();
            TRDB.Item = (TbHSPRContractType)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Insert);

            // Insert runs through Excute, while Update and Delete in this section go through
            // DataTable.
            DAccess.Excute(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_ContractType_Base_Update(ref TbHSPRContractType Item)
        {
            RDAHSPRContractType TRDB = new RDAHSPRContractType();
            // Sends the full type item for the Update operation.
            TRDB.Item = (TbHSPRContractType)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Update);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="ContTypeCode">合同类型编码</param>
        public void HSPR_ContractType_Base_Delete(string ContTypeCode)
        {
            RDAHSPRContractType TRDB = new RDAHSPRContractType();
            // Delete is keyed by ContTypeCode alone; CommID is not set.
            TRDB.Item.ContTypeCode = ContTypeCode;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Delete);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 普通查询功能，根据检索条件查询符合条件的信息
        /// 如果检索条件为空，则返回表中所有记录，如果表中没有一条
        /// 记录则返回空数据集
        /// </summary>
        /// <param name="Item">检索条件(可以根据业务需要添加其它条件)</param>
        public DataTable HSPR_ContractType_Base_Filter(ref TbHSPRContractType Item)
        {
            RDAHSPRContractType TRDB = new RDAHSPRContractType();
            // Item is the search template; the table is captured before Dispose() and returned.
            TRDB.Item = (TbHSPRContractType)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Filter);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
            return tempDT;
        }

        /// <summary>
        /// 获取对应小区的最大内码
        /// </summary>
        /// <param name="CommID"></param>
        /// <returns></returns>
        private string HSPR_ContractType_Base_GetMaxNum(int CommID, string strSQL)
        {
            // This initial value is returned when the query yields no rows or when reading the
            // cell throws.
            string MaxNum = "";

            RDAHSPRContractType rdb = new RDAHSPRContractType();
            rdb.Item.CommID = CommID;
            rdb.Item.SQLEx = strSQL;
            DbParamters paramsearch = rdb.SQLParamters(DbParamtersEnum.GetMaxNum);

            DataTable TempDT = DAccess.DataTable(paramsearch);
            if (TempDT.Rows.Count > 0)
            {
                try
                {
                    // The cell is used as text without conversion, so a DBNull cell gives DBNull's
                    // string form instead of throwing.
                    MaxNum = TempDT.Rows[0][0].ToString();
                }
                catch { }
            }
            // Only the local table is disposed; the type insert calls this.Dispose() afterwards.
            TempDT.Dispose();
            return MaxNum;
        }
        #endregion

        #region 【合同相关附件】
        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_ContractAdjunct_Base_Insert(TbHSPRContractAdjunct Item)
        {

            // Attachments get no generated key. Item is taken by value rather than by ref and is
            // sent with the values the caller set.
            RDAHSPRContractAdjunct TRDB = new RDAHSPRContractAdjunct();
            TRDB.Item = (TbHSPRContractAdjunct)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Insert);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();

        }
        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_ContractAdjunct_Base_Update(ref TbHSPRContractAdjunct Item)
        {
            RDAHSPRContractAdjunct TRDB = new RDAHSPRContractAdjunct();
            // Sends the full attachment item for the Update operation.
            TRDB.Item = (TbHSPRContractAdjunct)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Update);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="AdjunctCode">附件编码</param>
        public void HSPR_ContractAdjunct_Base_Delete(string AdjunctCode)
        {
            RDAHSPRContractAdjunct TRDB = new RDAHSPRContractAdjunct();
            // Only AdjunctCode is set, so a single attachment is chosen by its code.
            TRDB.Item.AdjunctCode = AdjunctCode;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Delete);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="ContID">合同ID</param>
        public void HSPR_ContractAdjunct_Base_DeleteMain(long ContID)
        {
            RDAHSPRContractAdjunct TRDB = new RDAHSPRContractAdjunct();
            TRDB.Item.ContID = ContID;
            // DeleteMain is a separate RDA operation that selects by ContID instead of
            // AdjunctCode.
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.DeleteMain);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            Dispose();
        }
        /// <summary>
        /// 普通查询功能，根据检索条件查询符合条件的信息
        /// 如果检索条件为空，则返回表中所有记录，如果表中没有一条
        /// 记录则返回空数据集
        /// </summary>
        /// <param name="Item">检索条件(可以根据业务需要添加其它条件)</param>
        public DataTable HSPR_ContractAdjunct_Base_Filter(ref TbHSPRContractAdjunct Item)
        {
            RDAHSPRContractAdjunct TRDB = new RDAHSPRContractAdjunct();
            // Item is the search template for attachments.
            TRDB.Item = (TbHSPRContractAdjunct)Item;
            DbParamters paramsearch = TRDB.SQLParamters(DbParamtersEnum.Filter);

            DataTable tempDT = DAccess.DataTable(paramsearch);
            // As in the other filters, the table is captured before Dispose() and returned.
            Dispose();
            return tempDT;
        }
        #endregion

    }
}
