/*
 * Runs stored procedures and entity statements for inventory work: store checks, monthly inbound
 * and outbound ledgers, shelf-transfer receipts, store settings, receipt review and print history,
 * and records for suppliers, supplier archive types, supplier archives and batches. Most methods
 * fill a DbParamters with a procedure name, a comma-separated parameter list and typed values,
 * then pass it to DAccess and either return the DataTable or discard it. The entity sections
 * instead let an RDA helper build the parameters from an item and a DbParamtersEnum action. Each
 * insert first gets a new number from a max-number lookup and writes it into the item, so that
 * lookup has to run before the insert parameters are built. Paged lists hand a view or table name,
 * sort field, key field and condition to GetProcCutPages or GetProcCutPagesPage.
 */
using System;
using System.Data;


using KernelDev.DataAccess;

namespace BusinessRule
{
    //==========================================================
    // 文件名:  TWMaterial
    // 文件说明:BusinessRule_Material
    // 功能模块:    //物资相关 
    //==========================================================

    #region 物资相关

    public partial class TWMaterial
    {
        

        #region 门诊库房*************

        /// <summary>
        /// 门诊药房开发单时检查下属库房是否允许开发单
        /// 返回当前登录者的仓库编号
        /// </summary>
        /// <param name="CommID">当前登录用户单位ID</param>
        public string Club_Store_CheckCanChinventory(int CommID)
        {
            // The unit ID goes to the procedure as a BigInt. The answer is read from the TempID
            // column of the first row, so the procedure must return at least one row. With no
            // rows, Rows[0] throws IndexOutOfRangeException. A DBNull TempID comes back as an
            // empty string, because DBNull.ToString() returns "".
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_Inventory_CheckCanChinventory";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CommID";
            Params.Add("CommID", CommID, SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(Params);

            // Dispose runs after DAccess has filled the table, and the row read on the next line
            // comes from that already-loaded DataTable. The other TempID lookups in this class
            // follow the same fill, Dispose, read order.
            Dispose();

            return dt.Rows[0]["TempID"].ToString();
        }

        /// <summary>
        /// 检查机构是否有小库房
        /// </summary>
        /// <param name="OrganCode">机构编码</param>
        public string Club_Store_CheckCanChinventoryOrgan(string OrganCode)
        {
            // Same single-TempID pattern as the unit-ID check above, but keyed by an organization
            // code. The code is sent as a string with a size argument of 20 instead of as a
            // BigInt, and an empty result still throws on Rows[0].
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_Inventory_CheckCanChinventoryOrgan";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@OrganCode";
            Params.Add("OrganCode", OrganCode, 20);

            DataTable dt = DAccess.DataTable(Params);

            Dispose();

            return dt.Rows[0]["TempID"].ToString();
        }

         
        /// <summary>
        /// 药品入库月统计 流水账3 明细
        /// </summary>
        /// <returns>DataTable</returns>
        public System.Data.DataTable Club_Receipt_StoreStatics3(string CommID, string StartDate, string EndDate,
            string WareHouseID, string MerchName, string MerchTypeCode, string OprType, string DepCode, string PurposeCode)
        {
            // Nine string filters go to the inbound ledger procedure in the order written in
            // ProcParamters. CommID and both dates are passed as text rather than typed values, so
            // the date strings must be in a form the procedure can read.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_ReceiptStoreStatics3";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CommID,@StartDate,@EndDate,@WareHouseID,@MerchName,@MerchTypeCode,@OprType,@DepCode,@PurposeCode";

            Params.Add("CommID", CommID, 10);
            Params.Add("StartDate", StartDate, 20);
            Params.Add("EndDate", EndDate, 20);
            Params.Add("WareHouseID", WareHouseID, 100);
            Params.Add("MerchName", MerchName, 100);
            Params.Add("MerchTypeCode", MerchTypeCode, 100);
            Params.Add("OprType", OprType, 100);
            Params.Add("DepCode", DepCode, 100);
            Params.Add("PurposeCode", PurposeCode, 100);

            return DAccess.DataTable(Params);
        }


        /// <summary>
        /// 药品出库月统计 流水账5 明细
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable Club_Receipt_StoreStatics5(string CommID,string StartDate, string EndDate, string WareHouseID)
        {
            // Narrower outbound detail ledger: only the unit, the date range and the warehouse
            // filter the result. The table comes straight back from DAccess.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_ReceiptStoreStatics5";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CommID,@StartDate,@EndDate,@WareHouseID";

            Params.Add("CommID",CommID, 10);
            Params.Add("StartDate", StartDate, 20);
            Params.Add("EndDate", EndDate, 20);
            Params.Add("WareHouseID", WareHouseID, 100);

            return DAccess.DataTable(Params);
        }

        /// <summary>
        /// 药品出库月统计 流水账5 明细机构
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable Club_Receipt_StoreStaticsOrgan5(string OrganCode, string StartDate, string EndDate, string WareHouseID)
        {
            // Organization form of ledger 5. OrganCode takes CommID's place and keeps CommID's
            // size argument of 10, while the other organization codes in this class are sent with
            // 20 or 50.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_ReceiptStoreStaticsOrgan5";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@OrganCode,@StartDate,@EndDate,@WareHouseID";

            Params.Add("OrganCode", OrganCode, 10);
            Params.Add("StartDate", StartDate, 20);
            Params.Add("EndDate", EndDate, 20);
            Params.Add("WareHouseID", WareHouseID, 100);

            return DAccess.DataTable(Params);
        }

        /// <summary>
        /// 药品出库月统计 流水账4
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable Club_Receipt_StoreStatics4(string CommID, string StartDate, string EndDate,
            string WareHouseID, string MerchName, string MerchTypeCode, string OprType)
        {
            // Outbound ledger 4 takes the first seven filters of inbound ledger 3 and leaves out
            // DepCode and PurposeCode.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_ReceiptStoreStatics4";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CommID,@StartDate,@EndDate,@WareHouseID,@MerchName,@MerchTypeCode,@OprType";

            Params.Add("CommID", CommID, 10);
            Params.Add("StartDate", StartDate, 20);
            Params.Add("EndDate", EndDate, 20);
            Params.Add("WareHouseID", WareHouseID, 100);
            Params.Add("MerchName", MerchName, 100);
            Params.Add("MerchTypeCode", MerchTypeCode, 100);
            Params.Add("OprType", OprType, 100);

            return DAccess.DataTable(Params);
        }

        /// <summary>
        /// 药品入库月统计 流水账3 明细机构
        /// </summary>
        /// <returns>DataTable</returns>
        public System.Data.DataTable Club_Receipt_StoreStaticsOrgan3(string OrganCorp, string StartDate, string EndDate,
            string WareHouseID, string MerchName, string MerchTypeCode, string OprType, string DepCode, string PurposeCode)
        {
            // Organization form of ledger 3. OrganCorp replaces CommID with a size argument of 20,
            // and the other eight filters match Club_Receipt_StoreStatics3 in name and order.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_ReceiptStoreStaticsOrgan3";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@OrganCorp,@StartDate,@EndDate,@WareHouseID,@MerchName,@MerchTypeCode,@OprType,@DepCode,@PurposeCode";

            Params.Add("OrganCorp", OrganCorp, 20);
            Params.Add("StartDate", StartDate, 20);
            Params.Add("EndDate", EndDate, 20);
            Params.Add("WareHouseID", WareHouseID, 100);
            Params.Add("MerchName", MerchName, 100);
            Params.Add("MerchTypeCode", MerchTypeCode, 100);
            Params.Add("OprType", OprType, 100);
            Params.Add("DepCode", DepCode, 100);
            Params.Add("PurposeCode", PurposeCode, 100);

            return DAccess.DataTable(Params);
        }

        /// <summary>
        /// 药品出库月统计 流水账4 机构
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable Club_Receipt_StoreStaticsOrgan4(string OrganCorpCode, string StartDate, string EndDate,
            string WareHouseID, string MerchName, string MerchTypeCode, string OprType)
        {
            // Organization form of ledger 4. The filter list is the same as in
            // Club_Receipt_StoreStatics4 except that OrganCorpCode replaces CommID.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_ReceiptStoreStaticsOrgan4";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@OrganCorpCode,@StartDate,@EndDate,@WareHouseID,@MerchName,@MerchTypeCode,@OprType";

            Params.Add("OrganCorpCode", OrganCorpCode, 20);
            Params.Add("StartDate", StartDate, 20);
            Params.Add("EndDate", EndDate, 20);
            Params.Add("WareHouseID", WareHouseID, 100);
            Params.Add("MerchName", MerchName, 100);
            Params.Add("MerchTypeCode", MerchTypeCode, 100);
            Params.Add("OprType", OprType, 100);

            return DAccess.DataTable(Params);
        }

        /// <summary>
        /// 按机构填充计费单位物资
        /// </summary>
        /// <param name="OrganCode">机构编码</param>
        public void Club_MaterialFillComm(string OrganCode)
        {
            // All filling work happens inside the procedure, and the table DAccess returns is
            // ignored. Nothing here catches exceptions, so any error from DAccess reaches the
            // caller.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_MaterialFillComm";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@OrganCode";
            Params.Add("OrganCode", OrganCode, 50);


            DataTable dt = DAccess.DataTable(Params);
            Dispose();

        }
        /// <summary>
        /// 将机构物资填充到目标机构
        /// </summary>
        /// <param name="OrganCode">机构编码</param>
        /// <param name="ToOrganCode">目标机构编码</param>
        public void Club_MaterialFillOrganToOrgan(string OrganCode, string ToOrganCode)
        {
            // Both codes are strings with the same size argument. Swapping the two arguments at a
            // call site still compiles, but it sends each code to the other procedure parameter.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_MaterialFillOrganToOrgan";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@OrganCode,@ToOrganCode";
            Params.Add("OrganCode", OrganCode, 50);
            Params.Add("ToOrganCode", ToOrganCode, 50);

            DataTable dt = DAccess.DataTable(Params);
            Dispose();

        }

        /// <summary>
        /// 获取机构下 计费单位列表
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <returns></returns>
        public DataTable Club_GetOrganCommList(string OrganCode)
        {
            // Returns the organization's unit list straight from DAccess, without the Dispose call
            // that the lookups use.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_GetOrganCommList";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@OrganCode";
            Params.Add("OrganCode", OrganCode, 50);


            return DAccess.DataTable(Params);

        }

        /// <summary>
        /// 药品调架列表分页
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable Club_MaterialTrac_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages the shelf-transfer view in ascending TracDate order, with MaterialTracId as
            // the key field. The filter is handed to GetProcCutPagesPage as a full SELECT
            // statement, not as a bare condition.
            DataTable dt = null;

            string AuthTableName = "view_Club_MaterialTrac_Filter";	// 表名称或视图名称或SQL语句(带括号)
            string AuthFieldList = "*";							// 返回数据的字段列表
            string AuthKeyFields = "TracDate";			// 排序的字段(必须)
            int AuthOrderType = 1;						// 排序规则(必须：0-不排序;1-升序排列;2-降序排列)
            string AuthCondition = "";						// 过滤条件
            string AuthTableKey = "MaterialTracId";					// 键值字段(必须)
            int AuthIsDistinct = 0;						// 是否不允许重复(0-允许重复;1-不允许重复)

            AuthCondition = " ";
            // SQLEx is appended after "WHERE 1=1 ", so it must start with its own connector. For
            // example, " AND MaterialTracId='A1'" gives "SELECT * FROM
            // view_Club_MaterialTrac_Filter WHERE 1=1  AND MaterialTracId='A1'". An empty SQLEx
            // selects the whole view.
            AuthCondition = "SELECT * FROM view_Club_MaterialTrac_Filter WHERE 1=1 " + SQLEx + "";


            // The helper's out arguments come in the order Counts, then pageCount, which is the
            // reverse of this method's own signature. PageSize is also passed before PageNo, so
            // keep this order if the call is edited.
            dt = GetProcCutPagesPage(out Counts, out pageCount, AuthTableName, AuthFieldList, PageSize, PageNo, AuthKeyFields,
                AuthOrderType, AuthCondition, AuthTableKey, AuthIsDistinct);


            return dt;
        }

        /// <summary>
        /// 药品调架单据 取最大号
        /// </summary>
        public string Club_MaterialTrac_GetMaxNumComm(string TypeCode, string OrganCode)
        {

            // Reads the highest transfer receipt number for a type code and organization and
            // returns it as TempID text. Like every TempID lookup here, it needs at least one row
            // back.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_MaterialTrac_GetMaxNumComm";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@TypeCode,@OrganCode,";
            Params.Add("TypeCode", TypeCode, 20);
            Params.Add("OrganCode", OrganCode, 50);


            DataTable dt = DAccess.DataTable(Params);

            Dispose();

            return dt.Rows[0]["TempID"].ToString();

        }

        /// <summary>
        /// 出入库数据初始化
        /// </summary>
        public DataTable Club_Store_MaterialTracBuildDataOrgan(string MaterialTracId)
        {
            // Asks the procedure to build inbound and outbound data for one transfer and returns
            // the resulting table. The table is filled before Dispose runs.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_Store_MaterialTracBuildDataOrgan";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@MaterialTracId";
            Params.Add("MaterialTracId", MaterialTracId, 50);

            DataTable dt = DAccess.DataTable(Params);

            Dispose();

            return dt;

        }

        /// <summary>
        /// 药品调架列表批量转出
        /// </summary>
        public void Club_Club_MaterialTrac_Exec(string SQLEx, string MaterialTracId, int IsCheck)
        {

            // SQLEx is sent as a VarChar parameter value, so the filter text reaches the procedure
            // as data and is not concatenated into a statement here. The table the procedure
            // returns is discarded.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_MaterialTrac_Exec";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@SQLEx,@MaterialTracId,@IsCheck";
            Params.Add("SQLEx", SQLEx, SqlDbType.VarChar);
            Params.Add("MaterialTracId", MaterialTracId, 50);
            Params.Add("IsCheck", IsCheck, 50);

            DataTable dt = DAccess.DataTable(Params);

            Dispose();

        }

        /// <summary>
        /// 药品调架删除
        /// </summary>
        public void Club_MaterialTrac_Delete(string MaterialTracId)
        {

            // Deletes one transfer by its string id. The returned table is not used.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_MaterialTrac_Delete";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@MaterialTracId";
            Params.Add("MaterialTracId", MaterialTracId, 50);

            DataTable dt = DAccess.DataTable(Params);

            Dispose();

        }

        /// <summary>
        /// 药品调架确认生成单据
        /// </summary>
        public void Club_MaterialTrac_Delete(int InOutType, string ReceiptId, string UserCode)
        {
            // This overload is chosen over the one-argument delete by its three arguments. It runs
            // Proc_Club_MaterialTracSureOk to confirm a transfer and produce its receipts.
            // InOutType travels as an Int, and the receipt id and user code travel as strings.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_MaterialTracSureOk";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@InOutType,@ReceiptId,@UserCode";
            Params.Add("InOutType", InOutType, SqlDbType.Int);
            Params.Add("ReceiptId", ReceiptId, 50);
            Params.Add("UserCode", UserCode, 50);

            DataTable dt = DAccess.DataTable(Params);

            Dispose();
        }


        /// <summary>
        /// 查询物资基础信息配置
        /// </summary>
        /// <returns></returns>
        public DataTable Club_StoreConfig_Filter()
        {

            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_StoreConfig_Filter";
            Params.CommandType = CommandType.StoredProcedure;
            // The parameter list is empty and no values are added, so the procedure is called
            // without arguments.
            Params.ProcParamters = "";

            return DAccess.DataTable(Params);

        }


         

        /// <summary>
        /// 物资基本信息更新
        /// </summary>
        /// <param name="OutStoreMethodCode"></param>
        /// <param name="DecimalPoint"></param>
        /// <returns></returns>
        public DataTable Club_StoreConfig_Update(string OutStoreMethodCode, int DecimalPoint)
        {

            // Writes the outbound method code and the decimal-place count, then returns whatever
            // table the procedure produces.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_StoreConfig_Update";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@OutStoreMethodCode,@DecimalPoint";
            Params.Add("OutStoreMethodCode", OutStoreMethodCode, 20);
            Params.Add("DecimalPoint", DecimalPoint, SqlDbType.Int);

            return DAccess.DataTable(Params);

        }
        

        /// <summary>
        /// 查询出入库数量
        /// </summary>
        /// <param name="WareHouseID"></param>
        /// <param name="MerchID"></param>
        /// <returns></returns>
        public string Club_Store_OutInStoreCount(long WareHouseID, long MerchID)
        {

            // Both IDs are sent as BigInt. The count comes back as TempID text rather than as a
            // number, so callers must parse it themselves. An empty result throws on Rows[0].
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_OutInStoreCount";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@WareHouseID,@MerchID";
            Params.Add("WareHouseID", WareHouseID, SqlDbType.BigInt);
            Params.Add("MerchID", MerchID, SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(Params);

            Dispose();

            return dt.Rows[0]["TempID"].ToString();


        }


        /// <summary>
        /// 药品库存预警信息分页列表
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable Club_StoreWarnInfomation_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages the stock warning view. The sort field is MerchID, the key field is RecordID,
            // and the order type is 0. The view name appears both here and in the SELECT below, so
            // the two must be changed together.
            DataTable dt = null;

            string AuthTableName = "View_Club_StorewWarnInfomation_Filter";	// 表名称或视图名称或SQL语句(带括号)
            string AuthFieldList = "*";							// 返回数据的字段列表
            string AuthKeyFields = "MerchID";         // 排序的字段(必须)
            int AuthOrderType = 0;						// 排序规则(必须：0-不排序;1-升序排列;2-降序排列)
            string AuthCondition = "";							// 过滤条件
            string AuthTableKey = "RecordID";					// 键值字段(必须)
            int AuthIsDistinct = 0;						// 是否不允许重复(0-允许重复;1-不允许重复)

            AuthCondition = " ";
            // As in the transfer list, SQLEx follows "WHERE 1=1 " and needs a leading " AND ...".
            // An empty string returns every warning row the view holds.
            AuthCondition = "SELECT * FROM View_Club_StorewWarnInfomation_Filter WHERE 1=1 " + SQLEx + "";


            dt = GetProcCutPagesPage(out Counts, out pageCount, AuthTableName, AuthFieldList, PageSize, PageNo, AuthKeyFields,
                AuthOrderType, AuthCondition, AuthTableKey, AuthIsDistinct);


            return dt;
        }

        /// <summary>
        /// 采购计划单据 取最大号
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <returns></returns>
        public string Club_PurchasePlan_GetMaxNumComm(string OrganCode)
        {
            // Returns the next purchase-plan number for one organization as TempID text, using the
            // same fill, Dispose, read order as the other lookups.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_PurchasePlan_GetMaxNumComm";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@OrganCode";
            Params.Add("OrganCode", OrganCode,50);


            DataTable dt = DAccess.DataTable(Params);

            Dispose();

            return dt.Rows[0]["TempID"].ToString();

        }

        /// <summary>
        /// 物资单据提交
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable Club_Material_Submit(string ReceiptID, string Type)
        {
            // Submits a material receipt. Type is a free string with a size argument of 50, and
            // the procedure decides which values it accepts. The procedure's table is returned as
            // is.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_Material_Submit";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@ReceiptID,@Type";

            Params.Add("ReceiptID", ReceiptID, 50);
            Params.Add("Type", Type, 50);
             

            return DAccess.DataTable(Params);
        }


        /// <summary>
        /// 采购计划提交
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable Club_PurchasePlan_Submit(int PlanId)
        {
            // PlanId is sent under the procedure's parameter name @InfoId to
            // Proc_Club_PurchasePlan_TurnOa. The method name and the procedure name differ, so
            // search for the procedure name when tracing this call.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_PurchasePlan_TurnOa";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@InfoId";

            Params.Add("InfoId", PlanId, 50); 

            return DAccess.DataTable(Params);
        }

        /// <summary>
        /// 请领单据审核不通过
        /// </summary>
        public void Club_AskForReceipt_CheckNoPass(long ReceiptID)
        { 
            // Marks a request receipt as failing review. The long id is the only argument, and the
            // returned table is discarded.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_AskForReceipt_CheckNoPass";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@ReceiptID";

            Params.Add("ReceiptID", ReceiptID, 50);
             
            DataTable dt = DAccess.DataTable(Params);

            Dispose();
        }


        /// <summary>
        /// 出入库单据审核不通过
        /// </summary>
        public void Club_Receipt_CheckNoPass(long ReceiptID)
        {
            // Marks an inbound or outbound receipt as failing review. The flow is the same as the
            // request-receipt version, with a different procedure.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_Receipt_CheckNoPass";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@ReceiptID";

            Params.Add("ReceiptID", ReceiptID, 50);

            DataTable dt = DAccess.DataTable(Params);

            Dispose();
        }

        /// <summary>
        /// 药品调架单据审核不通过
        /// </summary>
        public void Club_MaterialTracReceipt_CheckNoPass(string MaterialTracId)
        {
            // Marks a shelf-transfer receipt as failing review. It is keyed by the string transfer
            // id, unlike the long receipt ids above.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_MaterialTrac_CheckNoPass";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@MaterialTracId";

            Params.Add("@MaterialTracId", MaterialTracId, 50);

            DataTable dt = DAccess.DataTable(Params);

            Dispose();
        }


        /// <summary>
        /// 药品盘点作废盘点单
        /// </summary>
        public void Club_Chinventory_CheckNoPass(long InventoryId)
        { 
            // Voids an inventory count document by its long id. All changes happen in the
            // procedure.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_Chinventory_CheckNoPass";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@InventoryId";

            Params.Add("InventoryId", InventoryId, 50);
             
            DataTable dt = DAccess.DataTable(Params);

            Dispose();
        }


        /// <summary>
        /// 药品 入库记录更新
        /// </summary>
        public void Club_Receipt_PrintHistoryUpdate(long ReceiptID, string UserName)
        { 
            // Stores the receipt id together with the user name in the print history procedure.
            // Nothing is returned to the caller.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_Receipt_PrintHistoryUpdate";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@ReceiptID,@UserName";

            Params.Add("ReceiptID", ReceiptID, 50);
            Params.Add("UserName", UserName, 50);
            DataTable dt = DAccess.DataTable(Params);

            Dispose();
        }


        /// <summary>
        /// 药品 入库记录(第一次打印)
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable Club_Receipt_PrintHistoryFilter(long ReceiptID)
        {
            // Reads the print history rows for one receipt and returns them without calling
            // Dispose.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_Club_Receipt_PrintHistoryFilter";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@ReceiptID";

            Params.Add("ReceiptID", ReceiptID,50); 
             
            return DAccess.DataTable(Params);
        }

        #endregion

        #region /// 物资供应商基本信息相关操作 *************

        /// <summary>
        /// 插入一条记录并返回主键
        /// </summary>
        /// <param name="Item">实体类</param>
        public void HSPR_MaterialNewSupply_Insert(ref DBComTables.TELTEVIA.TbMaterialNewSupply Item)
        {
            // The new SupplyID comes from the max-number lookup, called with the item's CommID and
            // an empty extra condition. If that lookup finds no row or cannot convert the value,
            // it returns 0, and 0 is what gets written.
            long supplyId = HSPR_MaterialNewSupply_GetMaxNum(Item.CommID, "");
            // The number is set before the RDA helper builds the parameters. Item is passed by
            // ref, so the caller sees the assigned SupplyID after the call returns.
            Item.SupplyID = supplyId;
             
            RuleDataAchieve.HSPR.RDAMaterialNewSupply objRDA = new RuleDataAchieve.HSPR.RDAMaterialNewSupply();
            objRDA.Item = Item;
            // The helper turns the item and the Insert action into the statement and its values.
            // Excute then runs the statement without reading rows back.
            DbParamters Params = objRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(Params);

            Dispose();
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="Item">实体类</param>
        public void HSPR_MaterialNewSupply_Update(ref DBComTables.TELTEVIA.TbMaterialNewSupply Item)
        {
            // Update uses the keys already present in Item; no number is fetched or assigned here.
            RuleDataAchieve.HSPR.RDAMaterialNewSupply objRDA = new RuleDataAchieve.HSPR.RDAMaterialNewSupply();
            objRDA.Item = Item;
            DbParamters Params = objRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(Params);
            Dispose();
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="SupplyID">主键</param>
        public void HSPR_MaterialNewSupply_Delete(Int64 SupplyID)
        {
            // SupplyID is the only field this method sets on the helper's Item before the Delete
            // parameters are built.
            RuleDataAchieve.HSPR.RDAMaterialNewSupply objRDA = new RuleDataAchieve.HSPR.RDAMaterialNewSupply();
            objRDA.Item.SupplyID = SupplyID;
            DbParamters Params = objRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Params); Dispose();
        }

        /// <summary>
        /// 查询单个实体的所有字段
        /// </summary>
        /// <param name="Item">实体类</param>
        /// <returns></returns>
        public DataTable HSPR_MaterialNewSupply_Filter(ref DBComTables.TELTEVIA.TbMaterialNewSupply Item)
        {
            // Filter parameters are built from the passed Item, and the filled table is returned
            // after Dispose has run.
            RuleDataAchieve.HSPR.RDAMaterialNewSupply objRDA = new RuleDataAchieve.HSPR.RDAMaterialNewSupply();
            objRDA.Item = Item;
            DbParamters Params = objRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Params); Dispose();
            return dt;
        }

        /// <summary>
        /// 列表分页
        /// </summary>
        /// <param name="SQLEx">额外条件</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_MaterialNewSupply_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            // Pages Tb_Material_NewSupply in ascending SupplyID order, with SupplyID as both the
            // sort field and the key field.
            DataTable dt = null; string AuthTableName = "Tb_Material_NewSupply";	// 表名称或视图名称或SQL语句(带括号)
            string AuthFieldList = "*";							// 返回数据的字段列表
            string AuthKeyFields = "SupplyID";			// 排序的字段(必须)
            int AuthOrderType = 1;						// 排序规则(必须：0-不排序;1-升序排列;2-降序排列)
            string AuthCondition = "";						// 过滤条件
            string AuthTableKey = "SupplyID";					// 键值字段(必须)
            int AuthIsDistinct = 0;						// 是否不允许重复(0-允许重复;1-不允许重复)
           
            AuthCondition = " ";
            // The condition is a single space followed by SQLEx; an empty SQLEx leaves it as " ".
            // No SELECT is built here, unlike the transfer list, so SQLEx is a bare filter
            // fragment passed on to GetProcCutPages.
            AuthCondition += SQLEx;
           
            dt = GetProcCutPages(out Counts, out pageCount, AuthTableName, AuthFieldList, PageSize, PageNo, AuthKeyFields,
                AuthOrderType, AuthCondition, AuthTableKey, AuthIsDistinct); return dt;
        }


        /// <summary>
        /// 取供应商最大号
        /// </summary>
        public long HSPR_MaterialNewSupply_GetMaxNum(Int32 CommID, string strSQL)
        {
            // Starts at 0, which is also the result when the query returns no row or when its
            // first cell cannot be converted.
            long tMaxNum = 0;
            RuleDataAchieve.HSPR.RDAMaterialNewSupply objRDA = new RuleDataAchieve.HSPR.RDAMaterialNewSupply();
            objRDA.Item.CommID = CommID;
            objRDA.Item.SQLEx = strSQL;
            DbParamters Params = objRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(Params);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // The first cell of the first row is converted through its string form: "42"
                    // gives 42. A DBNull cell becomes "" and makes Convert.ToInt64 throw
                    // FormatException. A value beyond the long range throws OverflowException. The
                    // empty catch swallows both, so the result stays 0.
                    tMaxNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                { }
            } dt.Dispose();
            return tMaxNum;
        }
        #endregion


        #region // 物资供应商档案类型配置
        /// <summary>
        /// 插入一条记录并返回主键
        /// </summary>
        /// <param name="Item">实体类</param>
        public void HSPR_MaterialNewArchivesType_Insert(ref DBComTables.TELTEVIA.TbMaterialNewArchivesType Item)
        {
            // Insertion takes ordered steps. First it fetches TypeID. Next it asks for the largest
            // existing child code under the parent code that the caller left in Item.TypeCode.
            // Then BulidTreeNumNext derives the next code from that child code, the parent code
            // and 4.
            long typeId = HSPR_NewArchivesType_GetMaxNum(Item.CommID, "");
            string TypeCode = HSPR_MaterialNewArchivesType_GetTreeNodeMaxChildNum(Item.TypeCode);
            // Item.TypeCode still holds the parent code at this point. If the assignment below
            // moved above this call, the new code would be passed in where the parent code
            // belongs.
            TypeCode = BulidTreeNumNext(TypeCode, Item.TypeCode, 4);

            Item.TypeID = typeId;
            // After the call, the caller's Item.TypeCode holds the new node code instead of the
            // parent code it passed in, and Item.TypeID holds the fetched number.
            Item.TypeCode = TypeCode;
            RuleDataAchieve.HSPR.RDAMaterialNewArchivesType objRDA = new RuleDataAchieve.HSPR.RDAMaterialNewArchivesType();
            objRDA.Item = Item;
            DbParamters Params = objRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(Params);

            Dispose();
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="Item">实体类</param>
        public void HSPR_MaterialNewArchivesType_Update(ref DBComTables.TELTEVIA.TbMaterialNewArchivesType Item)
        {
            // Update runs with the item as given and does not assign a new TypeID or TypeCode.
            RuleDataAchieve.HSPR.RDAMaterialNewArchivesType objRDA = new RuleDataAchieve.HSPR.RDAMaterialNewArchivesType();
            objRDA.Item = Item;
            DbParamters Params = objRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(Params);
            Dispose();
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="TypeID">主键</param>
        public void HSPR_MaterialNewArchivesType_Delete(Int64 TypeID)
        {
            // TypeID is the only field this method sets before the Delete parameters are built.
            RuleDataAchieve.HSPR.RDAMaterialNewArchivesType objRDA = new RuleDataAchieve.HSPR.RDAMaterialNewArchivesType();
            objRDA.Item.TypeID = TypeID;
            DbParamters Params = objRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Params); Dispose();
        }

        /// <summary>
        /// 查询单个实体的所有字段
        /// </summary>
        /// <param name="Item">实体类</param>
        /// <returns></returns>
        public DataTable HSPR_MaterialNewArchivesType_Filter(ref DBComTables.TELTEVIA.TbMaterialNewArchivesType Item)
        {
            // Builds Filter parameters from the passed Item and returns the filled table after
            // Dispose.
            RuleDataAchieve.HSPR.RDAMaterialNewArchivesType objRDA = new RuleDataAchieve.HSPR.RDAMaterialNewArchivesType();
            objRDA.Item = Item;
            DbParamters Params = objRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Params); Dispose();
            return dt;
        }

        /// <summary>
        /// 查询多个档案类型
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable HSPR_MaterialNewArchivesType_GetAllNodes(string SQLEx)
        {
            // SQLEx is sent to the all-nodes procedure as an NVarChar parameter value. The table
            // is kept and returned after Dispose.
            DbParamters Params = new DbParamters();

            Params.CommandText = "Proc_HSPR_MaterialNewArchivesType_GetAllNodes";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@SQLEx";
            Params.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(Params);

            Dispose();
            return dt;
        }

        /// <summary>
        /// 查询新节点编号
        /// </summary>
        /// <param name="TypeCode">上级节点编号</param>
        private string HSPR_MaterialNewArchivesType_GetTreeNodeMaxChildNum(string TypeCode)
        {
            // Used only by the archive-type insert. It returns the first cell of the first row as
            // text, or "" when no row comes back; a DBNull cell also yields "". That value then
            // goes to BulidTreeNumNext.
            string StrChildNum = "";
            RuleDataAchieve.HSPR.RDAMaterialNewArchivesType objRDA = new RuleDataAchieve.HSPR.RDAMaterialNewArchivesType();
            objRDA.Item.TypeCode = TypeCode;
            DbParamters Params = objRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetTreeNodeMaxChildNum);
            DataTable dt = DAccess.DataTable(Params);
            if (dt.Rows.Count > 0)
            {
                StrChildNum = dt.Rows[0][0].ToString();
            }
            dt.Dispose();
            return StrChildNum;

        }

        /// <summary>
        /// 取最大号
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public long HSPR_NewArchivesType_GetMaxNum(Int32 CommID, string strSQL)
        {
            // Same conversion as the supplier lookup, but run through the archive-type helper. Any
            // conversion failure or empty result gives 0.
            long tMaxNum = 0;
            RuleDataAchieve.HSPR.RDAMaterialNewArchivesType objRDA = new RuleDataAchieve.HSPR.RDAMaterialNewArchivesType();
            objRDA.Item.CommID = CommID;
            objRDA.Item.SQLEx = strSQL;
            DbParamters Params = objRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(Params);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    tMaxNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                { }
            } dt.Dispose();
            return tMaxNum;
        }

        #endregion


        #region /// 供应商相关操作

        /// <summary>
        /// 插入一条记录并返回主键
        /// </summary>
        /// <param name="Item">实体类</param>
        public void HSPR_MaterialNewArchives_Insert(ref DBComTables.TELTEVIA.TbMaterialNewArchives Item)
        {
            // The new AhvID comes from the archive max-number lookup with the item's CommID. It is
            // stored on the ref Item before the Insert parameters are built.
            long ahvId = HSPR_MaterialNewArchives_GetMaxNum(Item.CommID, "");
            Item.AhvID = ahvId;

            RuleDataAchieve.HSPR.RDAMaterialNewArchives objRDA = new RuleDataAchieve.HSPR.RDAMaterialNewArchives();
            objRDA.Item = Item;
            DbParamters Params = objRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(Params);

            Dispose();
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="Item">实体类</param>
        public void HSPR_MaterialNewArchives_Update(ref DBComTables.TELTEVIA.TbMaterialNewArchives Item)
        {
            // Update uses the AhvID and other fields already set on the item.
            RuleDataAchieve.HSPR.RDAMaterialNewArchives objRDA = new RuleDataAchieve.HSPR.RDAMaterialNewArchives();
            objRDA.Item = Item;
            DbParamters Params = objRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(Params);
            Dispose();
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="AhvID">主键</param>
        public void HSPR_MaterialNewArchives_Delete(Int64 AhvID)
        {
            // AhvID is the only field this method sets before the Delete parameters are built.
            RuleDataAchieve.HSPR.RDAMaterialNewArchives objRDA = new RuleDataAchieve.HSPR.RDAMaterialNewArchives();
            objRDA.Item.AhvID = AhvID;
            DbParamters Params = objRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Params); Dispose();
        }

        /// <summary>
        /// 查询单个实体的所有字段
        /// </summary>
        /// <param name="Item">实体类</param>
        /// <returns></returns>
        public DataTable HSPR_MaterialNewArchives_Filter(ref DBComTables.TELTEVIA.TbMaterialNewArchives Item)
        {
            // Builds Filter parameters from the passed Item and returns the table filled before
            // Dispose.
            RuleDataAchieve.HSPR.RDAMaterialNewArchives objRDA = new RuleDataAchieve.HSPR.RDAMaterialNewArchives();
            objRDA.Item = Item;
            DbParamters Params = objRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Params); Dispose();
            return dt;
        }

        /// <summary>
        /// 列表分页
        /// </summary>
        /// <param name="SQLEx">额外条件</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_MaterialNewArchives_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            // Pages the archive view in ascending AhvID order, with AhvID as the key field.
            DataTable dt = null; string AuthTableName = "view_Material_NewArchives_Filter";	// 表名称或视图名称或SQL语句(带括号)
            string AuthFieldList = "*";							// 返回数据的字段列表
            string AuthKeyFields = "AhvID";			// 排序的字段(必须)
            int AuthOrderType = 1;						// 排序规则(必须：0-不排序;1-升序排列;2-降序排列)
            string AuthCondition = "";						// 过滤条件
            string AuthTableKey = "AhvID";					// 键值字段(必须)
            int AuthIsDistinct = 0;						// 是否不允许重复(0-允许重复;1-不允许重复)

            AuthCondition = " ";
            // The condition is " " followed by SQLEx, so an empty SQLEx leaves a single space and
            // no extra filtering comes from this method.
            AuthCondition += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, AuthTableName, AuthFieldList, PageSize, PageNo, AuthKeyFields,
                AuthOrderType, AuthCondition, AuthTableKey, AuthIsDistinct); return dt;
        }


        /// <summary>
        /// 取供应商档案最大号
        /// </summary>
        public long HSPR_MaterialNewArchives_GetMaxNum(Int32 CommID, string strSQL)
        {
            // Returns 0 when no row comes back or the first cell fails to convert to a long.
            long tMaxNum = 0;

            RuleDataAchieve.HSPR.RDAMaterialNewArchives objRDA = new RuleDataAchieve.HSPR.RDAMaterialNewArchives();
            objRDA.Item.CommID = CommID;
            objRDA.Item.SQLEx = strSQL;
            DbParamters Params = objRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(Params);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // For example, "17" gives 17, while "" from a DBNull cell throws
                    // FormatException. The empty catch swallows it, and 0 is returned.
                    tMaxNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                { }
            } dt.Dispose();
            return tMaxNum;
        }
        #endregion


        #region 物资批次信息

        /// <summary>
        /// 插入一条记录并返回主键
        /// </summary>
        /// <param name="Item">实体类</param>
        public void HSPR_MaterialNewBatchIn_Insert(ref DBComTables.TELTEVIA.TbMaterialNewBatchIn Item)
        {
            // The batch number comes from HSPR_MaterialNewBatchIn_GetMaxBatchID with the item's
            // CommID and an empty condition. It has to be stored on the ref Item before the RDA
            // helper builds the insert values.
            long batchId = HSPR_MaterialNewBatchIn_GetMaxBatchID(Item.CommID, "");
            Item.BatchID = batchId; 
            RuleDataAchieve.HSPR.RDAMaterialNewBatchIn objRDA = new RuleDataAchieve.HSPR.RDAMaterialNewBatchIn();
            objRDA.Item = Item;
            DbParamters Params = objRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(Params);

            Dispose();
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="Item">实体类</param>
        public void HSPR_MaterialNewBatchIn_Update(ref DBComTables.TELTEVIA.TbMaterialNewBatchIn Item)
        {
            // Batch update passes the item straight to the helper with the Update action, then
            // calls Dispose.
            RuleDataAchieve.HSPR.RDAMaterialNewBatchIn objRDA = new RuleDataAchieve.HSPR.RDAMaterialNewBatchIn();
            objRDA.Item = Item;
            DbParamters Params = objRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(Params);
            Dispose();
        }
        #endregion
    }



    #endregion
}
