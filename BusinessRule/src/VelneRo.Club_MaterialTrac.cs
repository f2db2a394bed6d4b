/*
 * Wraps stored procedures for receipt statistics, material transfer documents, store
 * configuration, purchase plans, check rejections and print history. Most methods fill a
 * DbParamters by hand with the procedure name, the StoredProcedure command type, a comma-separated
 * list of parameter names and one Add call per value. DAccess.DataTable then runs the procedure.
 * Depending on the method, the result is returned as a table, reduced to the TempID text of its
 * first row, or not returned at all. Many methods call this.Dispose() right after the query,
 * including those that go on to read the table. Two paging methods instead build a full SELECT and
 * pass it to GetProcCutPagesPage together with fixed sort and key settings.
 */
using System;
using System.Data;
using RuleDataAchieve;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 药房出库统计
        /// </summary>
        /// <param name="OrganCode">药房编码</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <returns></returns>
        public DataTable Club_Receipt_StoreStaticsOrgan5(string OrganCode, string StartDate, string EndDate, string WareHouseID)
        {
            // Every hand-built call follows the same steps: CommandText names the procedure,
            // CommandType marks it as a stored procedure, and ProcParamters lists the parameter
            // names. The Add calls that follow supply values for those names in the same order.
            // When a parameter is added or removed, both the name list and the Add calls must
            // change together.
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_ReceiptStoreStaticsOrgan5";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@OrganCode,@StartDate,@EndDate,@WareHouseID";
            dbParam.Add("OrganCode", OrganCode, 10);
            // StartDate and EndDate are passed as strings, not DateTime values, so their format is
            // left to the caller and the procedure; nothing here parses or checks it.
            dbParam.Add("StartDate", StartDate, 20);
            dbParam.Add("EndDate", EndDate, 20);
            dbParam.Add("WareHouseID", WareHouseID, 100);
            // DAccess.DataTable runs the procedure and gives back its result set, which this
            // method returns as it is.
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            return dt;
        }

        /// <summary>
        /// 药房出库统计
        /// </summary>
        /// <param name="CommID">小区</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <returns></returns>
        public DataTable Club_Receipt_StoreStatics4(string CommID, string StartDate, string EndDate, string WareHouseID,
            string MerchName, string MerchTypeCode, string OprType)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_ReceiptStoreStatics4";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            // Same shape as the Organ5 statistics, but filtered by CommID instead of an organ
            // code, with merchandise name, merchandise type code and operation type added as
            // filters; WareHouseID is passed while the summary lists only three parameters.
            dbParam.ProcParamters = "@CommID,@StartDate,@EndDate,@WareHouseID,@MerchName,@MerchTypeCode,@OprType";
            dbParam.Add("CommID", CommID, 10);
            dbParam.Add("StartDate", StartDate, 20);
            dbParam.Add("EndDate", EndDate, 20);
            dbParam.Add("WareHouseID", WareHouseID, 100);
            dbParam.Add("MerchName", MerchName, 100);
            dbParam.Add("MerchTypeCode", MerchTypeCode, 100);
            dbParam.Add("OprType", OprType, 100);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            return dt;
        }

        /// <summary>
        /// 药房出库统计
        /// </summary>
        /// <param name="OrganCorp">药房集团编码</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <returns></returns>
        public DataTable Club_Receipt_StoreStaticsOrgan3(string OrganCorp, string StartDate, string EndDate,
            string WareHouseID, string MerchName, string MerchTypeCode, string OprType, string DepCode)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_ReceiptStoreStaticsOrgan3";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            // The group-level variant: it keys on OrganCorp and is the only statistics method here
            // that also sends a DepCode filter, making eight parameters in all.
            dbParam.ProcParamters = "@OrganCorp,@StartDate,@EndDate,@WareHouseID,@MerchName,@MerchTypeCode,@OprType,@DepCode";
            dbParam.Add("OrganCorp", OrganCorp, 20);
            dbParam.Add("StartDate", StartDate, 20);
            dbParam.Add("EndDate", EndDate, 20);
            dbParam.Add("WareHouseID", WareHouseID, 100);
            dbParam.Add("MerchName", MerchName, 100);
            dbParam.Add("MerchTypeCode", MerchTypeCode, 100);
            dbParam.Add("OprType", OprType, 100);
            dbParam.Add("DepCode", DepCode, 100);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            return dt;
        }

        /// <summary>
        /// 药房出库统计
        /// </summary>
        /// <param name="OrganCorpCode">药房集团编码</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <returns></returns>
        public DataTable Club_Receipt_StoreStaticsOrgan4(string OrganCorpCode, string StartDate, string EndDate,
            string WareHouseID, string MerchName, string MerchTypeCode, string OprType)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_ReceiptStoreStaticsOrgan4";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            // Same parameters as the Organ3 call except that DepCode is absent, and the group code
            // is sent under the name OrganCorpCode instead of OrganCorp.
            dbParam.ProcParamters = "@OrganCorpCode,@StartDate,@EndDate,@WareHouseID,@MerchName,@MerchTypeCode,@OprType";
            dbParam.Add("OrganCorpCode", OrganCorpCode, 20);
            dbParam.Add("StartDate", StartDate, 20);
            dbParam.Add("EndDate", EndDate, 20);
            dbParam.Add("WareHouseID", WareHouseID, 100);
            dbParam.Add("MerchName", MerchName, 100);
            dbParam.Add("MerchTypeCode", MerchTypeCode, 100);
            dbParam.Add("OprType", OprType, 100);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            return dt;
        }

        /// <summary>
        /// 填充药房物资字典
        /// </summary>
        /// <param name="OrganCode">药房编码</param>
        public void Club_MaterialFillComm(string OrganCode)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_MaterialFillComm";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@OrganCode";
            dbParam.Add("OrganCode", OrganCode, 50);
            // This is a void method: the procedure is run for what it does to the data, no rows
            // reach the caller, and this.Dispose() is called on the instance afterwards.
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            this.Dispose();
        }

        /// <summary>
        /// 填充药房物资字典(药房转药房)
        /// </summary>
        /// <param name="OrganCode">药房编码</param>
        public void Club_MaterialFillOrganToOrgan(string OrganCode)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_MaterialFillOrganToOrgan";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@OrganCode";
            dbParam.Add("OrganCode", OrganCode, 50);
            // Same steps as Club_MaterialFillComm with the same single OrganCode parameter; only
            // the procedure that runs differs.
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            this.Dispose();
        }

        /// <summary>
        /// 获取药房中小区字典项
        /// </summary>
        /// <param name="OrganCode">药房编码</param>
        public DataTable Club_GetOrganCommList(string OrganCode)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_GetOrganCommList";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@OrganCode";
            dbParam.Add("OrganCode", OrganCode, 50);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            return dt;
        }


        /// <summary>
        /// 药房物资调拨分页
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable Club_MaterialTrac_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Paging for the material transfer view. The settings below go positionally to
            // GetProcCutPagesPage, which also reports the row total and page count through the out
            // parameters. Note that the helper takes Counts before pageCount, the reverse of this
            // method's own signature, so the argument order in the call must be kept as it is.
            DataTable dt = null;
            string tableName = "view_Club_MaterialTrac_Filter"; //主查询表
            string ColList = "*"; //要查询的列  str0
            // Rows are ordered on TracDate, while MaterialTracId is the key each record is bound
            // by; the sort column and the record key are separate settings.
            string Primarykey = "TracDate";  //排序列名 （主键或索引）str1
            int OrderType = 1; //是否有排序（0 = 控制无排序，1 = 控制有排序）int 1
            string strWhere = "";
            string RecordKey = "MaterialTracId";  //记录集绑定主键
            int IsReCount = 0; //是否需要重新统计

            //-------------------时间子查询SQL（可以自定义，此行语句只为演示代码）--------------------
            strWhere = " ";
            // Unlike the HSPR paging methods, strWhere here holds a whole SELECT statement. SQLEx
            // is appended after "WHERE 1=1 " as is, so it must begin with its own AND. For
            // example, " AND CommID=5" yields "SELECT * FROM view_Club_MaterialTrac_Filter WHERE
            // 1=1  AND CommID=5", and an empty SQLEx selects the whole view.
            strWhere = "SELECT * FROM view_Club_MaterialTrac_Filter WHERE 1=1 " + SQLEx;
            //----------------------------------------------------------
            dt = GetProcCutPagesPage(out Counts, out pageCount, tableName, ColList, PageSize, PageNo, Primarykey, OrderType, strWhere, RecordKey, IsReCount);
            return dt;
        }


        /// <summary>
        /// 获取物资调拨最大编码(TempID)
        /// </summary>
        /// <param name="TypeCode">类型代码(30第3方增加调拨，31第3方消耗,32小区增加调拨(药房向小区配送),33小区消耗(药房向小区配送),34药房增加调拨(药品向药房配送),35药房消耗(药房向药房配送))</param>
        /// <param name="OrganCode">科室编码</param>
        /// <returns></returns>
        public string Club_MaterialTrac_GetMaxNumComm(string TypeCode, string OrganCode)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_MaterialTrac_GetMaxNumComm";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@TypeCode,@OrganCode,";
            dbParam.Add("TypeCode", TypeCode, 20);
            dbParam.Add("OrganCode", OrganCode, 50);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            this.Dispose();
            // The number comes back in the TempID column of the first row and is returned as text.
            // An empty result set throws at Rows[0]. The read happens after this.Dispose() above.
            return dt.Rows[0]["TempID"].ToString();
        }

        /// <summary>
        /// 药房生成物资调拨的单据
        /// </summary>
        /// <param name="MaterialTracId">编码</param>
        public DataTable Club_Store_MaterialTracBuildDataOrgan(string MaterialTracId)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_Store_MaterialTracBuildDataOrgan";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@MaterialTracId";
            dbParam.Add("MaterialTracId", MaterialTracId, 50);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            // Unlike most table-returning methods in this file, this one calls this.Dispose()
            // before handing the table back.
            this.Dispose();
            return dt;
        }


        /// <summary>
        /// 配送单执行追加
        /// </summary>
        /// <param name="SQLEx">SQL子查询</param>
        /// <param name="MaterialTracId">编码</param>
        public void Club_Club_MaterialTrac_Exec(string SQLEx, string MaterialTracId,int IsCheck)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_MaterialTrac_Exec";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@SQLEx,@MaterialTracId,@IsCheck";
            // SQLEx is added with an explicit SqlDbType.VarChar instead of a numeric size like its
            // neighbours. The text is built by the caller and passed through without changes.
            dbParam.Add("SQLEx", SQLEx, SqlDbType.VarChar);
            dbParam.Add("MaterialTracId", MaterialTracId, 50);
            dbParam.Add("IsCheck", IsCheck, 50);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            this.Dispose();
        }

        /// <summary>
        /// 配送单删除操作
        /// </summary>
        /// <param name="MaterialTracId">编码</param>
        public void Club_MaterialTrac_Delete(string MaterialTracId)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_MaterialTrac_Delete";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@MaterialTracId";
            dbParam.Add("MaterialTracId", MaterialTracId, 50);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            this.Dispose();
        }

        /// <summary>
        /// 药房向小区配送单撤销增加
        /// </summary>
        /// <param name="InOutType">入库出库类型(1出库2入库)</param>
        /// <param name="ReceiptId">单号</param>
        /// <param name="UserCode">操作人</param>
        public void Club_MaterialTrac_Delete(int InOutType, string ReceiptId, string UserCode)
        {
            DbParamters dbParam = new DbParamters();
            // This overload shares the name Club_MaterialTrac_Delete with the one above but runs
            // Proc_Club_MaterialTracSureOk. The argument types decide which procedure runs: one
            // string argument calls the delete procedure, while (int, string, string) calls this
            // one.
            dbParam.CommandText = "Proc_Club_MaterialTracSureOk";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@InOutType,@ReceiptId,@UserCode";
            dbParam.Add("InOutType", InOutType, SqlDbType.Int);
            dbParam.Add("ReceiptId", ReceiptId, 50);
            dbParam.Add("UserCode", UserCode, 50);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            this.Dispose();
        }

        /// <summary>
        /// 获取小区的仓储维护信息
        /// </summary>
        /// <returns></returns>
        public DataTable Club_StoreConfig_Filter()
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_StoreConfig_Filter";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            // The procedure takes no parameters, so ProcParamters is an empty list and no Add
            // calls follow.
            dbParam.ProcParamters = "";
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            return dt;
        }

        /// <summary>
        /// 修改仓储维护信息
        /// </summary>
        /// <param name="OutStoreMethodCode">物资出库规则 1注销物资先出，2两头均摊出</param>
        /// <param name="DecimalPoint">保留小数位数</param>
        /// <returns></returns>
        public DataTable Club_StoreConfig_Update(string OutStoreMethodCode, int DecimalPoint)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_StoreConfig_Update";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@OutStoreMethodCode,@DecimalPoint";
            dbParam.Add("OutStoreMethodCode", OutStoreMethodCode, 20);
            // DecimalPoint is sent as SqlDbType.Int, while OutStoreMethodCode stays a string code.
            // Whatever table the update procedure returns is passed back to the caller.
            dbParam.Add("DecimalPoint", DecimalPoint, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            return dt;
        }

        /// <summary>
        /// 统计当前物品库存对应自身数量与单价计算金额
        /// </summary>
        /// <param name="WareHouseID">仓库编码</param>
        /// <param name="MerchID">物品编号</param>
        /// <returns></returns>
        public string Club_Store_OutInStoreCount(long WareHouseID, long MerchID)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_OutInStoreCount";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@WareHouseID,@MerchID";
            // Both identifiers are long values and are sent as SqlDbType.BigInt instead of with a
            // size.
            dbParam.Add("WareHouseID", WareHouseID, SqlDbType.BigInt);
            dbParam.Add("MerchID", MerchID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            this.Dispose();
            // Like the max-number lookups, the result is taken from the TempID column of the first
            // row and returned as text, so callers convert it if they need a number; an empty
            // result throws at Rows[0].
            return dt.Rows[0]["TempID"].ToString();
        }

        /// <summary>
        /// 库存预警分页
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable Club_StoreWarnInfomation_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string tableName = "View_Club_StorewWarnInfomation_Filter"; //主查询表
            string ColList = "*"; //要查询的列  str0
            string Primarykey = "MerchID";  //排序列名 （主键或索引）str1
            // Here OrderType is 0, so unlike the transfer page no ordering is requested, even
            // though MerchID is still passed as the sort column; RecordID is the key each record
            // is bound by.
            int OrderType = 0; //是否有排序（0 = 控制无排序，1 = 控制有排序）int 1
            string strWhere = "";
            string RecordKey = "RecordID";  //记录集绑定主键
            int IsReCount = 0; //是否需要重新统计

            //-------------------时间子查询SQL（可以自定义，此行语句只为演示代码）--------------------
            strWhere = " ";
            // Same construction as the transfer page: SQLEx follows "WHERE 1=1 " directly and
            // needs its own leading AND.
            strWhere = "SELECT * FROM View_Club_StorewWarnInfomation_Filter WHERE 1=1 " + SQLEx;
            //----------------------------------------------------------
            dt = GetProcCutPagesPage(out Counts, out pageCount, tableName, ColList, PageSize, PageNo, Primarykey, OrderType, strWhere, RecordKey, IsReCount);
            return dt;
        }

        /// <summary>
        /// 获取采购单最大编码(TempID)
        /// </summary>
        /// <param name="OrganCode">科室编码</param>
        /// <returns></returns>
        public string Club_PurchasePlan_GetMaxNumComm(string OrganCode)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_PurchasePlan_GetMaxNumComm";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@OrganCode";
            dbParam.Add("OrganCode", OrganCode, 50);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            this.Dispose();
            // Same TempID read as Club_MaterialTrac_GetMaxNumComm, but with only the OrganCode and
            // no type code.
            return dt.Rows[0]["TempID"].ToString();
        }

        /// <summary>
        /// 处置提交
        /// </summary>
        /// <param name="ReceiptID">处置id</param>
        /// <param name="Type">药房/小区药房O/包装/小区包装</param>
        public DataTable Club_Material_Submit(string ReceiptID, string Type)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_Material_Submit";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@ReceiptID,@Type";
            dbParam.Add("ReceiptID", ReceiptID, 50);
            dbParam.Add("Type", Type, 50);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            return dt;
        }

        /// <summary>
        /// 转入OA处理
        /// </summary>
        /// <param name="PlanId">采购计划ID</param>
        public DataTable Club_PurchasePlan_Submit(int PlanId)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_PurchasePlan_TurnOa";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@InfoId";
            // The procedure's parameter is named @InfoId, and PlanId is bound to it under that
            // name, so the C# name and the SQL name differ here.
            dbParam.Add("InfoId", PlanId, 50);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            return dt;
        }

        /// <summary>
        /// 领用单执行不通过
        /// </summary>
        /// <param name="ReceiptID">单号</param>
        public void Club_AskForReceipt_CheckNoPass(long ReceiptID)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_AskForReceipt_CheckNoPass";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@ReceiptID";
            // Each CheckNoPass method sends one identifier to its own procedure and discards the
            // result. The ask-for, receipt and inventory identifiers are long values; the transfer
            // identifier is a string.
            dbParam.Add("ReceiptID", ReceiptID, 50);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            this.Dispose();
        }


        /// <summary>
        /// 入库单执行不通过
        /// </summary>
        /// <param name="ReceiptID">单号</param>
        public void Club_Receipt_CheckNoPass(long ReceiptID)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_Receipt_CheckNoPass";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@ReceiptID";
            dbParam.Add("ReceiptID", ReceiptID, 50);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            this.Dispose();
        }

        /// <summary>
        /// 配送单执行不通过
        /// </summary>
        /// <param name="MaterialTracId">编码</param>
        public void Club_MaterialTracReceipt_CheckNoPass(string MaterialTracId)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_MaterialTrac_CheckNoPass";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@MaterialTracId";
            dbParam.Add("@MaterialTracId", MaterialTracId, 50);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            this.Dispose();
        }

        /// <summary>
        /// 盘点单执行不通过
        /// </summary>
        /// <param name="InventoryId">单号</param>
        public void Club_Chinventory_CheckNoPass(long InventoryId)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_Chinventory_CheckNoPass";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@InventoryId";
            dbParam.Add("InventoryId", InventoryId, 50);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            this.Dispose();
        }


        /// <summary>
        /// 收发存打印历史记录
        /// </summary>
        /// <param name="ReceiptID">打印表主键</param>
        public void Club_Receipt_PrintHistoryUpdate(long ReceiptID, string UserName)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_Receipt_PrintHistoryUpdate";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@ReceiptID,@UserName";
            dbParam.Add("ReceiptID", ReceiptID, 50);
            // The user name is stored alongside the receipt identifier by the history procedure;
            // nothing is returned to the caller.
            dbParam.Add("UserName", UserName, 50); 
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            this.Dispose();
        }



        /// <summary>
        /// 收发存单据历史记录查询
        /// </summary>
        /// <param name="ReceiptID">打印表主键</param>
        public DataTable Club_Receipt_PrintHistoryFilter(long ReceiptID)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_Club_Receipt_PrintHistoryFilter";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@ReceiptID";
            // This is the read side of Club_Receipt_PrintHistoryUpdate: it uses the same ReceiptID
            // key and returns the history rows as a table.
            dbParam.Add("ReceiptID", ReceiptID, 50);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            return dt;
        }




    }
}
