/*
 * Business-rule methods on the partial class VelneRo that turn arguments into stored-procedure
 * calls through DAccess. Most methods fill a new DbParamters with a procedure name, the
 * StoredProcedure command type, a comma list of parameter names and typed values, then run it and
 * call Dispose(). The paging methods instead hand a fixed view, sort column, sort direction and
 * the caller's SQL fragment to GetProcCutPages. HSPR_RefundCollectReport insert, update, delete
 * and filter build their parameters through RDAHSPRRefundCollectReport from a
 * TbHSPRRefundCollectReport item. Insert first asks the private GetMaxNum for a number and stamps
 * it on the item. The six fee-detail queries share one seventeen-parameter set and differ only in
 * the procedure they call.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using KernelDev.DataAccess; //帮助类中的文件表头引用
using RuleDataAchieve;
using RuleDataAchieve.HSPR;//表区域电和水费计算配置
using DBComTables.TELTEVIA;//对应数据库结构的class成员

namespace BusinessRule
{
    /// <summary>
    /// TW业务规则层：对数据访问层进行处理
    /// </summary>
    public partial class VelneRo
    {
        #region Uni_Bill 渠道单笔信息表
        #region 修改返回状态
        /// <summary>
        /// Sends one SNID and its IsSucc value to Proc_Uni_Bill_UpdateIsSucc and reads nothing
        /// back, so the caller gets no sign of how many rows changed.
        /// </summary>
        public void Uni_Bill_UpdateIsSucc(string SNID, int IsSucc)
        {
            DbParamters paramsIn = new DbParamters();
            paramsIn.CommandText = "Proc_Uni_Bill_UpdateIsSucc";
            paramsIn.CommandType = CommandType.StoredProcedure;
            // Lists the same names, in the same order, as the Add calls that follow.
            paramsIn.ProcParamters = "@SNID,@IsSucc";

            // String parameters are added with a size as the third argument; SNID is given 30 here
            // and in Uni_Bill_UpdateIsSend.
            paramsIn.Add("SNID", SNID, 30);
            // The int is sent as SmallInt, so IsSucc has to fit the SQL Server smallint range of
            // -32768 to 32767.
            paramsIn.Add("IsSucc", IsSucc, SqlDbType.SmallInt);

            // Excute runs the procedure without reading a result set; Dispose() follows once the
            // call returns.
            DAccess.Excute(paramsIn);
            Dispose();
        }
        #endregion
        #region Uni_Bill 渠道单笔信息表  快速查询
        /// <summary>
        /// Returns one page of view_Uni_Bill_Filter, newest SNID first (CFC 1 means descending per
        /// the local comment), and fills pageCount and Counts through GetProcCutPages; note that
        /// GetProcCutPages takes Counts first and pageCount second, the reverse of this signature.
        /// </summary>
        public DataTable Uni_Bill_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // The view, the "*" column list, SNID as both sort field and primary key, and
            // TbViewType 0 (view, not temp table) are fixed; only the filter, page number and page
            // size come from the caller.
            DataTable dt = null;
            //使用的View
            string Views = "view_Uni_Bill_Filter";
            //按排序字段排序
            string ColsRtn = "*";
            //排序字段
            string OrderByFields = "SNID";
            //排序方式（0升序，1降序）
            int CFC = 1;
            //筛选条件
            string RecordFilter = "";
            //主键，一定要是唯一非重复值
            string PrimaryKey = "SNID";
            //是查询视图还是临时表（0视图，1临时表）
            int TbViewType = 0;
            //筛选条件的组合
            RecordFilter = " ";
            // The caller's fragment is appended after a single space and passed unchanged as the
            // filter, so SQLEx must already be valid filter text; for example SQLEx "and IsSucc=1"
            // becomes " and IsSucc=1".
            RecordFilter += SQLEx;
            //分页存储过程
            dt = GetProcCutPages(out Counts, out pageCount,
                                    Views,//查询的视图或表
                                    ColsRtn,//返回字段

                                    PageSize,//每页记录数
                                    PageNo,//当前页
                                    OrderByFields,//排序字段
                                    CFC,//排序方式
                                    RecordFilter,//筛选条件     
                                    PrimaryKey,//主键
                                    TbViewType//是查询视图还是临时表
                                    );
            // dt is whatever GetProcCutPages returned; this method adds no check or Dispose() of
            // its own.
            return dt;
        }
        #endregion

        #endregion

        #region 返回给市场的state
        /// <summary>
        /// Same shape as Uni_Bill_UpdateIsSucc but calls Proc_Uni_Bill_UpdateIsSend to record the
        /// IsSend value for one SNID.
        /// </summary>
        public void Uni_Bill_UpdateIsSend(string SNID, int IsSend)
        {
            DbParamters paramsIn = new DbParamters();
            paramsIn.CommandText = "Proc_Uni_Bill_UpdateIsSend";
            paramsIn.CommandType = CommandType.StoredProcedure;
            paramsIn.ProcParamters = "@SNID,@IsSend";

            paramsIn.Add("SNID", SNID, 30);
            // IsSend is sent as SmallInt, so it must stay within -32768 to 32767.
            paramsIn.Add("IsSend", IsSend, SqlDbType.SmallInt);

            DAccess.Excute(paramsIn);
            Dispose();
        }
        #endregion

        #region NCC_Info 通用主表
        #region 增加
        /// <summary>
        /// 通用新增主表
        /// </summary>
        /// <param name="MerchantID">供应商ID</param>
        /// <param name="Account">供应商账户</param>
        /// <param name="UserName">供应商账户名称</param>
        /// <param name="SurrID">供应商业务编号</param>
        /// <param name="SourceFlag">发送操作类型</param>
        /// <returns>平台订单号</returns>
        public long NCC_Info_CommInsert(string MerchantID, string Account, string UserName, long SurrID, string SourceFlag)
        {
            // Starts at 0 but is overwritten from the output parameter after the procedure runs.
            long TbID = 0;
            DbParamters paramsIn = new DbParamters();
            paramsIn.CommandText = "Proc_NCC_Info_CommInsert";
            paramsIn.CommandType = CommandType.StoredProcedure;
            paramsIn.ProcParamters = "@MerchantID,@Account,@UserName,@SurrID,@SourceFlag";

            // Sizes given here are 30 for MerchantID and Account, 50 for UserName and 10 for
            // SourceFlag; SurrID goes as BigInt, matching its long type.
            paramsIn.Add("MerchantID", MerchantID, 30);
            paramsIn.Add("Account", Account, 30);
            paramsIn.Add("UserName", UserName, 50);
            paramsIn.Add("SurrID", SurrID, SqlDbType.BigInt);
            paramsIn.Add("SourceFlag", SourceFlag, 10);

            // Unlike the other methods this one uses PrepareCall followed by RegisterOutParameter,
            // because @OrderNo is an output parameter that is not in the ProcParamters list and
            // must be registered before the procedure runs.
            DAccess.PrepareCall(paramsIn);
            //获得平台订单号的输出参数
            DAccess.RegisterOutParameter("@OrderNo", SqlDbType.BigInt, 0);

            // This DataTable() call is what runs the prepared procedure; the output value is only
            // available after it.
            DataTable dt = DAccess.DataTable();
            // Reads the output under the name "OrderNo" without the @ used when registering it,
            // and returns it as the new platform order number.
            TbID = DAccess.GetInt64("OrderNo");

            // Dispose() comes only after the output value has been copied into TbID.
            Dispose();
            return TbID;
        }
        #endregion

        #region 更新
        /// <summary>
        /// 通用更新 updateflag 0放入队列需要发送，1已加密，2已发送，9发送返回，-1返回异常
        /// </summary>
        /// <param name="OrderNo">唯一编号</param>
        /// <param name="HashEncrypt">加密信息</param>
        public void NCC_Info_CommUpdate(long OrderNo, string HashEncrypt)
        {
            // Sends an OrderNo and its HashEncrypt text to Proc_NCC_Info_CommUpdate; which flag
            // values change is decided inside that procedure.
            DbParamters paramsIn = new DbParamters();
            paramsIn.CommandText = "Proc_NCC_Info_CommUpdate";
            paramsIn.CommandType = CommandType.StoredProcedure;
            paramsIn.ProcParamters = "@OrderNo,@HashEncrypt";
            //传入参数
            paramsIn.Add("OrderNo", OrderNo, SqlDbType.BigInt);
            // HashEncrypt is sized 100, the same size NCC_InfoDetail_CommInsert gives its
            // HashEncrypt.
            paramsIn.Add("HashEncrypt", HashEncrypt, 100);
            DAccess.Excute(paramsIn);
            Dispose();
        }
        #endregion

        #region 审核
        /// <summary>
        /// 通用审核主表updateflag=3审核通过
        /// </summary>
        /// <param name="OrderNo">唯一编号</param>
        public void NCC_Info_CommAudit(long OrderNo)
        {
            // Passes only the OrderNo to Proc_NCC_Info_CommAudit; nothing is read back.
            DbParamters paramsIn = new DbParamters();
            paramsIn.CommandText = "Proc_NCC_Info_CommAudit";
            paramsIn.CommandType = CommandType.StoredProcedure;
            paramsIn.ProcParamters = "@OrderNo";
            //传入参数
            paramsIn.Add("OrderNo", OrderNo, SqlDbType.BigInt);
            DAccess.Excute(paramsIn);
            Dispose();
        }
        #endregion

        #region 删除
        /// <summary>
        /// 根据唯一编号删除主表以及从表
        /// </summary>
        /// <param name="OrderNo">唯一编号</param>
        public void NCC_Info_CommDelete(long OrderNo)
        {
            // Passes only the OrderNo to Proc_NCC_Info_CommDelete; per the summary the procedure
            // removes the master row and its detail rows together.
            DbParamters paramsIn = new DbParamters();
            paramsIn.CommandText = "Proc_NCC_Info_CommDelete";
            paramsIn.CommandType = CommandType.StoredProcedure;
            paramsIn.ProcParamters = "@OrderNo";
            //传入参数
            paramsIn.Add("OrderNo", OrderNo, SqlDbType.BigInt);
            DAccess.Excute(paramsIn);
            Dispose();
        }
        #endregion

        #region 创建详情信息
        /// <summary>
        /// 通用新增从表
        /// </summary>
        public void NCC_InfoDetail_CommInsert(long OrderNo, string OutBizNo, string HouseNumber, string PaymentUser, string CertType, string CertNum, string Mobile, string BankName, string AccountNo, string AccountName, string Province, string City,string PaymentTime, decimal PropertyAmount, decimal ParkingAmount,decimal OtherAmount,string CustUserID, string Remark, string ContractID, string HashEncrypt)
        {
            // Sends twenty values to Proc_NCC_InfoDetail_CommInsert, keyed by the same kind of
            // OrderNo that NCC_Info_CommInsert returns, so the master row is expected to exist
            // first.
            DbParamters paramsIn = new DbParamters();
            paramsIn.CommandText = "Proc_NCC_InfoDetail_CommInsert";
            paramsIn.CommandType = CommandType.StoredProcedure;
            paramsIn.ProcParamters = "@OrderNo,@OutBizNo,@HouseNumber,@PaymentUser,@CertType,@CertNum,@Mobile,@BankName,@AccountNo,@AccountName,@Province,@City,@PaymentTime,@PropertyAmount,@ParkingAmount,@OtherAmount,@CustUserID,@Remark,@ContractID,@HashEncrypt";

            // OrderNo is the only BigInt here; all other identifiers, including CustUserID and
            // ContractID, go as sized strings.
            paramsIn.Add("OrderNo", OrderNo, SqlDbType.BigInt);
            paramsIn.Add("OutBizNo", OutBizNo, 20);
            paramsIn.Add("HouseNumber", HouseNumber, 50);
            paramsIn.Add("PaymentUser", PaymentUser, 100);
            paramsIn.Add("CertType", CertType, 50);
            paramsIn.Add("CertNum", CertNum, 50);
            paramsIn.Add("Mobile", Mobile, 20);
            paramsIn.Add("BankName", BankName, 50);
            paramsIn.Add("AccountNo", AccountNo, 50);
            paramsIn.Add("AccountName", AccountName, 60);
            paramsIn.Add("Province", Province, 20);
            paramsIn.Add("City", City, 20);
            // PaymentTime is passed as text of up to 50 characters, not as a DateTime parameter.
            paramsIn.Add("PaymentTime", PaymentTime, 50);
            // The three amounts go as SqlDbType.Decimal with no precision or scale set in this
            // call.
            paramsIn.Add("PropertyAmount", PropertyAmount, SqlDbType.Decimal);
            paramsIn.Add("ParkingAmount", ParkingAmount, SqlDbType.Decimal);
            paramsIn.Add("OtherAmount", OtherAmount, SqlDbType.Decimal);
            paramsIn.Add("CustUserID", CustUserID, 20);
            paramsIn.Add("Remark", Remark, 50);
            paramsIn.Add("ContractID", ContractID, 20);
            paramsIn.Add("HashEncrypt", HashEncrypt, 100);
            DAccess.Excute(paramsIn);
            Dispose();
        }
        #endregion

        #region 更新详情信息
        /// <summary>
        /// Updates detail data through Proc_NCC_InfoDetail_CommUpdate; unlike the insert it takes
        /// no OrderNo, and ContractID is the first value sent.
        /// </summary>
        public void NCC_InfoDetail_CommUpdate(string ContractID,  string CertCode, string CertNo, string AccName,  string BankArea, string BankCode, string BankInfo, string BankAcct,
            int CardFlag, int PrivateFlag, string ContactPhone, string ContactAddr, string CreditvalidTime, string CredivalidCode)
        {
            DbParamters paramsIn = new DbParamters();
            paramsIn.CommandText = "Proc_NCC_InfoDetail_CommUpdate";
            paramsIn.CommandType = CommandType.StoredProcedure;
            paramsIn.ProcParamters = "@ContractID,@CertCode,@CertNo,@AccName,@BankArea,@BankCode,@BankInfo,@BankAcct,@CardFlag,@PrivateFlag,@ContactPhone,@ContactAddr,@CreditvalidTime,@CredivalidCode";
             
            // ContractID keeps size 20, the same size used for it in the insert.
            paramsIn.Add("ContractID", ContractID, 20);
            paramsIn.Add("CertCode", CertCode, 20);
            paramsIn.Add("CertNo", CertNo, 50);
            paramsIn.Add("AccName", AccName, 20);
            paramsIn.Add("BankArea", BankArea, 10);
            paramsIn.Add("BankCode", BankCode, 50);
            paramsIn.Add("BankInfo", BankInfo, 50);
            paramsIn.Add("BankAcct", BankAcct, 100);
            // CardFlag and PrivateFlag are ints sent as SmallInt, so each must fit -32768 to
            // 32767.
            paramsIn.Add("CardFlag", CardFlag,SqlDbType.SmallInt);
            paramsIn.Add("PrivateFlag", PrivateFlag, SqlDbType.SmallInt);
            paramsIn.Add("ContactPhone", ContactPhone, 20);
            paramsIn.Add("ContactAddr", ContactAddr, 100);
            // CreditvalidTime and CredivalidCode are both limited to 10 characters.
            paramsIn.Add("CreditvalidTime", CreditvalidTime, 10);
            paramsIn.Add("CredivalidCode", CredivalidCode, 10);
            DAccess.Excute(paramsIn);
            Dispose(); 
        }
        #endregion

        #region NCC_Info 通用主表  快速查询
        /// <summary>
        /// Pages view_NCC_Info_Filter by OrderNo in descending order (CFC 1); out values come back
        /// as in Uni_Bill_CutPage.
        /// </summary>
        public DataTable NCC_Info_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            //使用的View
            string Views = "view_NCC_Info_Filter";
            //按排序字段排序
            string ColsRtn = "*";
            //排序字段
            string OrderByFields = "OrderNo";
            //排序方式（0升序，1降序）
            int CFC = 1;
            //筛选条件
            string RecordFilter = "";
            //主键，一定要是唯一非重复值
            string PrimaryKey = "OrderNo";
            //是查询视图还是临时表（0视图，1临时表）
            int TbViewType = 0;
            //筛选条件的组合
            RecordFilter = " ";
            // SQLEx is appended after one space with no change, so it must be a complete filter
            // fragment for the view.
            RecordFilter += SQLEx;
            //分页存储过程
            dt = GetProcCutPages(out Counts, out pageCount,
                                    Views,//查询的视图或表
                                    ColsRtn,//返回字段

                                    PageSize,//每页记录数
                                    PageNo,//当前页
                                    OrderByFields,//排序字段
                                    CFC,//排序方式
                                    RecordFilter,//筛选条件     
                                    PrimaryKey,//主键
                                    TbViewType//是查询视图还是临时表
                                    );
            return dt;
        }
        #endregion
        #region NCC_InfoDetail 通用从表  快速查询
        /// <summary>
        /// Pages view_NCC_InfoDetail_Filter by DetailID; CFC is 0 here, so rows come in ascending
        /// order, unlike the two master-level pagers above.
        /// </summary>
        public DataTable NCC_InfoDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            //使用的View
            string Views = "view_NCC_InfoDetail_Filter";
            //按排序字段排序
            string ColsRtn = "*";
            //排序字段
            string OrderByFields = "DetailID";
            //排序方式（0升序，1降序）
            int CFC = 0;
            //筛选条件
            string RecordFilter = "";
            //主键，一定要是唯一非重复值
            string PrimaryKey = "DetailID";
            //是查询视图还是临时表（0视图，1临时表）
            int TbViewType = 0;
            //筛选条件的组合
            RecordFilter = " ";
            // Same filter building as the other pagers: a space followed by the caller's fragment.
            RecordFilter += SQLEx;
            //分页存储过程
            dt = GetProcCutPages(out Counts, out pageCount,
                                    Views,//查询的视图或表
                                    ColsRtn,//返回字段

                                    PageSize,//每页记录数
                                    PageNo,//当前页
                                    OrderByFields,//排序字段
                                    CFC,//排序方式
                                    RecordFilter,//筛选条件     
                                    PrimaryKey,//主键
                                    TbViewType//是查询视图还是临时表
                                    );
            return dt;
        }
        #endregion

        #endregion
        #region HSPR退房抄表费用统计

        #region HSPR_RefundCollectReport HSPR 退房抄表费用统计表
        /// <summary>
        /// 插入表HSPR_RefundCollectReport
        /// </summary>
        /// <param name="Item">从前台页面向后台传过来的数组组成的一个记录</param>
        public void HSPR_RefundCollectReport_Insert(ref TbHSPRRefundCollectReport Item)
        {
            //自动获取编号
            long TmpNum = HSPR_RefundCollectReport_GetMaxNum(Item.CommID, "");
            // The new StatisticsID comes from GetMaxNum for this CommID; if that lookup finds no
            // row or an unconvertible value it returns 0, and 0 is stored.
            Item.StatisticsID = TmpNum;
            // New rows always start with IsDelete 0, whatever the caller set; because Item is
            // passed by ref, the caller sees both assigned values after the call.
            Item.IsDelete = 0;

            // RDAHSPRRefundCollectReport turns the item into a DbParamters for the chosen
            // operation; here DbParamtersEnum.Insert picks the insert form.
            RDAHSPRRefundCollectReport paraData = new RDAHSPRRefundCollectReport();
            paraData.Item = Item;
            DbParamters paramsIn = paraData.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(paramsIn);
            Dispose();
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="Item">从前台页面向后台传过来的数组组成的一个记录</param>
        public void HSPR_RefundCollectReport_Update(ref TbHSPRRefundCollectReport Item)
        {
            // Unlike Insert, nothing on the item is changed before it is sent, so StatisticsID and
            // IsDelete go as the caller set them.
            RDAHSPRRefundCollectReport paraData = new RDAHSPRRefundCollectReport();
            paraData.Item = Item;
            DbParamters paramsIn = paraData.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(paramsIn);
            Dispose();
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="CommID">项目编号</param>
        /// <param name="UserCode">用户工号</param>
        public void HSPR_RefundCollectReport_Delete(int CommID, string UserCode)
        {
            // Only CommID and UserCode are set on the helper's item before the Delete parameters
            // are built; any other field keeps whatever the helper's item starts with.
            RDAHSPRRefundCollectReport paraData = new RDAHSPRRefundCollectReport();

            paraData.Item.CommID = CommID;
            paraData.Item.UserCode = UserCode;

            DbParamters paramsIn = paraData.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(paramsIn);
            Dispose();
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="Item">从前台页面向后台传过来的数组组成的一个记录</param>
        /// <returns></returns>
        public DataTable HSPR_RefundCollectReport_Filter(ref TbHSPRRefundCollectReport Item)
        {
            // Runs the Filter form built from the caller's item and returns the rows from
            // DAccess.DataTable; Dispose() is called before the table is returned.
            RDAHSPRRefundCollectReport paraData = new RDAHSPRRefundCollectReport();
            paraData.Item = Item;
            DbParamters paramsIn = paraData.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paramsIn);
            Dispose();

            return dt;
        }
        /// <summary>
        /// 获取下一个最大编号
        /// </summary>
        /// <param name="CommID">项目编号</param>
        /// <param name="strSQL">拼接的SQL语句</param>
        /// <returns></returns>
        private long HSPR_RefundCollectReport_GetMaxNum(int CommID, string strSQL)
        {
            // Stays 0 when the query returns no rows or its first cell cannot be converted.
            long TmpNum = 0;
            RDAHSPRRefundCollectReport paraData = new RDAHSPRRefundCollectReport();
            //初始化
            paraData.Item.CommID = CommID;
            // SQLEx on the helper's item is cleared before the GetMaxNum parameters are built; the
            // strSQL argument is not passed on.
            paraData.Item.SQLEx = "";

            DbParamters paramsIn = paraData.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(paramsIn);
            // Only the first column of the first row is read; for example a cell holding 15 gives
            // 15.
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // The cell goes through ToString() before Convert.ToInt64, so a DBNull cell
                    // becomes an empty string, Convert throws FormatException, the catch swallows
                    // it and 0 is returned.
                    TmpNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the result table is disposed; the class-level Dispose() is left to the calling
            // Insert, which calls it after its own insert.
            dt.Dispose();
            return TmpNum;
        }
        #endregion
        #region HSPR_RefundCollectReport HSPR 退房抄表费用统计表  快速查询
        /// <summary>
        /// Pages view_HSPR_RefundCollectReport_Filter by StatisticsID in ascending order (CFC 0);
        /// StatisticsID is also the primary key, so it must be unique within the view.
        /// </summary>
        public DataTable HSPR_RefundCollectReport_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            //使用的View
            string Views = "view_HSPR_RefundCollectReport_Filter";
            //按排序字段排序
            string ColsRtn = "*";
            //排序字段
            string OrderByFields = "StatisticsID";
            //排序方式（0升序，1降序）
            int CFC = 0;
            //筛选条件
            string RecordFilter = "";
            //主键，一定要是唯一非重复值
            string PrimaryKey = "StatisticsID";
            //是查询视图还是临时表（0视图，1临时表）
            int TbViewType = 0;
            //筛选条件的组合
            RecordFilter = " ";
            // The filter is a space plus SQLEx with no change; for example "and CommID=5" becomes
            // " and CommID=5".
            RecordFilter += SQLEx;
            //分页存储过程
            dt = GetProcCutPages(out Counts, out pageCount,
                                    Views,//查询的视图或表
                                    ColsRtn,//返回字段

                                    PageSize,//每页记录数
                                    PageNo,//当前页
                                    OrderByFields,//排序字段
                                    CFC,//排序方式
                                    RecordFilter,//筛选条件     
                                    PrimaryKey,//主键
                                    TbViewType//是查询视图还是临时表
                                    );
            return dt;
        }
        #endregion
        #region 退房费用明细 
        /// <summary>
        ///游离费用
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_RefundCollectReport_DueFeesFilter(int CommID,
                                            string FeeDueDate1, string FeeDueDate2, string RegionSNums,
                                            long CustTypeID, long ChargeTypeID, int RoomState, long CustID,
                                            long RoomID, string BuildSNums, string CarparkIDs,
                                            int ListType, int FeesDateType, string PeriodType,
                                            string OptUserCode, string OptCode,
                                            int IsHis)
        {
            // Queries Proc_HSPR_RefundCollectReport_DueFeesFilter with the seventeen filter values
            // shared by all six fee-detail methods and returns the rows it produces.
            DbParamters paramsIn = new DbParamters();
            paramsIn.CommandText = "Proc_HSPR_RefundCollectReport_DueFeesFilter";
            paramsIn.CommandType = CommandType.StoredProcedure;
            // The name list is identical in all six fee-detail methods; a new filter has to be
            // added to each method's list and Add calls separately.
            paramsIn.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            paramsIn.Add("CommID", CommID, SqlDbType.Int);
            // Both due-date bounds arrive as strings but are typed DateTime, so they must be text
            // the database can read as dates.
            paramsIn.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paramsIn.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            // RegionSNums, BuildSNums and CarparkIDs are each passed as one string of up to 2000
            // characters, not as separate values.
            paramsIn.Add("RegionSNums", RegionSNums, 2000);
            paramsIn.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paramsIn.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramsIn.Add("RoomState", RoomState, SqlDbType.Int);
            paramsIn.Add("CustID", CustID, SqlDbType.BigInt);
            paramsIn.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramsIn.Add("BuildSNums", BuildSNums, 2000);
            paramsIn.Add("CarparkIDs", CarparkIDs, 2000);
            // ListType and FeesDateType are ints sent as SmallInt, so they must fit -32768 to
            // 32767.
            paramsIn.Add("ListType", ListType, SqlDbType.SmallInt);
            paramsIn.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paramsIn.Add("PeriodType", PeriodType, 20);
            paramsIn.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a string declared as UniqueIdentifier, so it has to be GUID text.
            paramsIn.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            paramsIn.Add("IsHis", IsHis, SqlDbType.Int);

            // Returns the table from the procedure; Dispose() is called before it is returned.
            DataTable dt = DAccess.DataTable(paramsIn);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 已交费用
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_RefundCollectReport_PaidFilter(int CommID,
                               string FeeDueDate1, string FeeDueDate2, string RegionSNums,
                               long CustTypeID, long ChargeTypeID, int RoomState, long CustID,
                               long RoomID, string BuildSNums, string CarparkIDs,
                               int ListType, int FeesDateType, string PeriodType,
                               string OptUserCode, string OptCode,
                               int IsHis)
        {
            // Same seventeen parameters and types as the due-fees query, sent to
            // Proc_HSPR_RefundCollectReport_PaidFilter instead.
            DbParamters paramsIn = new DbParamters();
            paramsIn.CommandText = "Proc_HSPR_RefundCollectReport_PaidFilter";
            paramsIn.CommandType = CommandType.StoredProcedure;
            paramsIn.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            paramsIn.Add("CommID", CommID, SqlDbType.Int);
            // Dates are typed DateTime here as in every fee-detail query, even though the method
            // takes strings.
            paramsIn.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paramsIn.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paramsIn.Add("RegionSNums", RegionSNums, 2000);
            paramsIn.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paramsIn.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramsIn.Add("RoomState", RoomState, SqlDbType.Int);
            paramsIn.Add("CustID", CustID, SqlDbType.BigInt);
            paramsIn.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramsIn.Add("BuildSNums", BuildSNums, 2000);
            paramsIn.Add("CarparkIDs", CarparkIDs, 2000);
            paramsIn.Add("ListType", ListType, SqlDbType.SmallInt);
            paramsIn.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paramsIn.Add("PeriodType", PeriodType, 20);
            paramsIn.Add("OptUserCode", OptUserCode, 20);
            // OptCode is typed UniqueIdentifier here as in the other fee-detail queries.
            paramsIn.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            paramsIn.Add("IsHis", IsHis, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(paramsIn);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 在账费用
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_RefundCollectReport_PrecOffsetFilter(int CommID,
                              string FeeDueDate1, string FeeDueDate2, string RegionSNums,
                              long CustTypeID, long ChargeTypeID, int RoomState, long CustID,
                              long RoomID, string BuildSNums, string CarparkIDs,
                              int ListType, int FeesDateType, string PeriodType,
                              string OptUserCode, string OptCode,
                              int IsHis)
        {
            // Same parameter set again, sent to Proc_HSPR_RefundCollectReport_PrecOffsetFilter;
            // only the procedure name differs.
            DbParamters paramsIn = new DbParamters();
            paramsIn.CommandText = "Proc_HSPR_RefundCollectReport_PrecOffsetFilter";
            paramsIn.CommandType = CommandType.StoredProcedure;
            paramsIn.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            paramsIn.Add("CommID", CommID, SqlDbType.Int);
            paramsIn.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paramsIn.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paramsIn.Add("RegionSNums", RegionSNums, 2000);
            paramsIn.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paramsIn.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramsIn.Add("RoomState", RoomState, SqlDbType.Int);
            paramsIn.Add("CustID", CustID, SqlDbType.BigInt);
            paramsIn.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramsIn.Add("BuildSNums", BuildSNums, 2000);
            paramsIn.Add("CarparkIDs", CarparkIDs, 2000);
            paramsIn.Add("ListType", ListType, SqlDbType.SmallInt);
            paramsIn.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paramsIn.Add("PeriodType", PeriodType, 20);
            paramsIn.Add("OptUserCode", OptUserCode, 20);
            paramsIn.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            paramsIn.Add("IsHis", IsHis, SqlDbType.Int);

            // The table is returned as built by DAccess; this method does not post-process rows.
            DataTable dt = DAccess.DataTable(paramsIn);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 在账已删费用
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_RefundCollectReport_PrecOffsetDelFilter(int CommID,
                              string FeeDueDate1, string FeeDueDate2, string RegionSNums,
                              long CustTypeID, long ChargeTypeID, int RoomState, long CustID,
                              long RoomID, string BuildSNums, string CarparkIDs,
                              int ListType, int FeesDateType, string PeriodType,
                              string OptUserCode, string OptCode,
                              int IsHis)
        {
            // Same parameter set, sent to Proc_HSPR_RefundCollectReport_PrecOffsetDelFilter.
            DbParamters paramsIn = new DbParamters();
            paramsIn.CommandText = "Proc_HSPR_RefundCollectReport_PrecOffsetDelFilter";
            paramsIn.CommandType = CommandType.StoredProcedure;
            paramsIn.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            paramsIn.Add("CommID", CommID, SqlDbType.Int);
            paramsIn.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paramsIn.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paramsIn.Add("RegionSNums", RegionSNums, 2000);
            paramsIn.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paramsIn.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramsIn.Add("RoomState", RoomState, SqlDbType.Int);
            paramsIn.Add("CustID", CustID, SqlDbType.BigInt);
            paramsIn.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramsIn.Add("BuildSNums", BuildSNums, 2000);
            paramsIn.Add("CarparkIDs", CarparkIDs, 2000);
            paramsIn.Add("ListType", ListType, SqlDbType.SmallInt);
            paramsIn.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paramsIn.Add("PeriodType", PeriodType, 20);
            paramsIn.Add("OptUserCode", OptUserCode, 20);
            paramsIn.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            paramsIn.Add("IsHis", IsHis, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(paramsIn);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 折前费用
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_RefundCollectReport_WaivOffsetFilter(int CommID,
                               string FeeDueDate1, string FeeDueDate2, string RegionSNums,
                               long CustTypeID, long ChargeTypeID, int RoomState, long CustID,
                               long RoomID, string BuildSNums, string CarparkIDs,
                               int ListType, int FeesDateType, string PeriodType,
                               string OptUserCode, string OptCode,
                               int IsHis)
        {
            // Same parameter set, sent to Proc_HSPR_RefundCollectReport_WaivOffsetFilter.
            DbParamters paramsIn = new DbParamters();
            paramsIn.CommandText = "Proc_HSPR_RefundCollectReport_WaivOffsetFilter";
            paramsIn.CommandType = CommandType.StoredProcedure;
            paramsIn.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            paramsIn.Add("CommID", CommID, SqlDbType.Int);
            paramsIn.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paramsIn.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paramsIn.Add("RegionSNums", RegionSNums, 2000);
            paramsIn.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paramsIn.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramsIn.Add("RoomState", RoomState, SqlDbType.Int);
            paramsIn.Add("CustID", CustID, SqlDbType.BigInt);
            paramsIn.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramsIn.Add("BuildSNums", BuildSNums, 2000);
            paramsIn.Add("CarparkIDs", CarparkIDs, 2000);
            paramsIn.Add("ListType", ListType, SqlDbType.SmallInt);
            paramsIn.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paramsIn.Add("PeriodType", PeriodType, 20);
            paramsIn.Add("OptUserCode", OptUserCode, 20);
            paramsIn.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            paramsIn.Add("IsHis", IsHis, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(paramsIn);
            Dispose();
            return dt;
        }
        /// <summary>
        ///折前已删费用
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_RefundCollectReport_WaivOffsetDelFilter(int CommID,
                                string FeeDueDate1, string FeeDueDate2, string RegionSNums,
                                long CustTypeID, long ChargeTypeID, int RoomState, long CustID,
                                long RoomID, string BuildSNums, string CarparkIDs,
                                int ListType, int FeesDateType, string PeriodType,
                                string OptUserCode, string OptCode,
                                int IsHis)
        {
            // Same parameter set; CommandText names the procedure exactly as written, which does
            // not match the method name letter for letter.
            DbParamters paramsIn = new DbParamters();
            paramsIn.CommandText = "Proc_HSPR_RefundCollectReport_WaivOffseDelFilter";
            paramsIn.CommandType = CommandType.StoredProcedure;
            paramsIn.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            paramsIn.Add("CommID", CommID, SqlDbType.Int);
            paramsIn.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paramsIn.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paramsIn.Add("RegionSNums", RegionSNums, 2000);
            paramsIn.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paramsIn.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramsIn.Add("RoomState", RoomState, SqlDbType.Int);
            paramsIn.Add("CustID", CustID, SqlDbType.BigInt);
            paramsIn.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramsIn.Add("BuildSNums", BuildSNums, 2000);
            paramsIn.Add("CarparkIDs", CarparkIDs, 2000);
            paramsIn.Add("ListType", ListType, SqlDbType.SmallInt);
            paramsIn.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paramsIn.Add("PeriodType", PeriodType, 20);
            paramsIn.Add("OptUserCode", OptUserCode, 20);
            paramsIn.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            paramsIn.Add("IsHis", IsHis, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(paramsIn);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 返退费用
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_RefundCollectReport_RefundFilter(int CommID,
                              string FeeDueDate1, string FeeDueDate2, string RegionSNums,
                              long CustTypeID, long ChargeTypeID, int RoomState, long CustID,
                              long RoomID, string BuildSNums, string CarparkIDs,
                              int ListType, int FeesDateType, string PeriodType,
                              string OptUserCode, string OptCode,
                              int IsHis)
        {
            // Same parameter set, sent to Proc_HSPR_RefundCollectReport_RefundFilter, the last of
            // the six fee-detail queries.
            DbParamters paramsIn = new DbParamters();
            paramsIn.CommandText = "Proc_HSPR_RefundCollectReport_RefundFilter";
            paramsIn.CommandType = CommandType.StoredProcedure;
            paramsIn.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            paramsIn.Add("CommID", CommID, SqlDbType.Int);
            paramsIn.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paramsIn.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paramsIn.Add("RegionSNums", RegionSNums, 2000);
            paramsIn.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paramsIn.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramsIn.Add("RoomState", RoomState, SqlDbType.Int);
            paramsIn.Add("CustID", CustID, SqlDbType.BigInt);
            paramsIn.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramsIn.Add("BuildSNums", BuildSNums, 2000);
            paramsIn.Add("CarparkIDs", CarparkIDs, 2000);
            paramsIn.Add("ListType", ListType, SqlDbType.SmallInt);
            paramsIn.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paramsIn.Add("PeriodType", PeriodType, 20);
            paramsIn.Add("OptUserCode", OptUserCode, 20);
            paramsIn.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            paramsIn.Add("IsHis", IsHis, SqlDbType.Int);

            // As in the other five, the rows go straight back to the caller after Dispose().
            DataTable dt = DAccess.DataTable(paramsIn);
            Dispose();
            return dt;
        }
        #endregion
        #endregion
    }
}
