/*
 * Wraps stored procedures for four payment channels (TL, YJF, YZF, ZGB) and for general billing in
 * one part of the VelneRo class. Every method except the paging ones builds a DbParamters set
 * naming a procedure and its parameters, runs it through DAccess, and then calls Dispose. For YJF,
 * YZF and ZGB, the Info_CommInsert methods return an OrderNo from an output parameter; the update,
 * audit and detail-insert methods then take that OrderNo. The delete methods instead take a TrxID.
 * The CutPage methods send no procedure of their own: each passes a filter view name, key, sort
 * and the caller's condition text to GetProcCutPages, and returns a page of rows with the page and
 * row counts as out values.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using KernelDev;
using KernelDev.DataAccess;
using System.Security.Cryptography;

namespace BusinessRule
{
	/// <summary>
	/// 出纳管理业务规则
	/// </summary>
	public partial class VelneRo
	{
        #region 聚合支付->TL

        /// <summary>
        ///  删除通联付待支付信息
        /// </summary>
        /// <param name="TrxID">交易标识</param>
        public void TL_Info_CommDelete(Int64 TrxID)
        {
            // Removes the TL record for one TrxID. The method returns nothing, so callers learn
            // nothing here about whether any row matched.
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_TL_Info_CommDelete";
            dps.CommandType = CommandType.StoredProcedure;
            // ProcParamters gives each name with its @ prefix, and Add uses the bare name. In
            // every method here, the list and the Add calls name the same parameters in the same
            // order, so a new parameter has to go into both.
            dps.ProcParamters = "@TrxID";

            dps.Add("TrxID", TrxID, SqlDbType.BigInt);
            DAccess.Excute(dps);

            // Runs only after Excute returns. There is no try/finally, so if Excute throws, this
            // line is skipped.
            Dispose();
        }


        /// <summary>
        ///  通联付待付款资金信息
        /// </summary>
        public void TL_InfoDetail_CommInsert(
            long TrxID, string Sn, string EUserCode
            , string BankCode, string AccountType, string AccountNo, string AccountName
            , string Province, string City, string BankName, string AccountProp
            , decimal Amount, string Currency, string Protocol, string ProtocolUserID
            , string IDType, string ID
            , string Tel, string CustUserID, string Remark, string HashEncrypt)
        {
            // Adds one TL detail line under a caller-supplied TrxID. The YJF, YZF and ZGB detail
            // inserts take the OrderNo returned by their Info insert instead.
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_TL_InfoDetail_CommInsert";
            dps.CommandType = CommandType.StoredProcedure;
            // Names 21 parameters, matching the 21 Add calls below one for one.
            dps.ProcParamters = "@TrxID,@Sn,@EUserCode,@BankCode,@AccountType,@AccountNo,@AccountName,@Province,@City,@BankName,@AccountProp,@Amount,@Currency,@Protocol,@ProtocolUserID,@IDType,@ID,@Tel,@CustUserID,@Remark,@HashEncrypt";

            dps.Add("TrxID", TrxID, SqlDbType.BigInt);            
            // String parameters take a number as the third argument where the others take a
            // SqlDbType. Here, for example, Sn gets 4 and AccountProp gets 1.
            dps.Add("Sn", Sn, 4);
            dps.Add("EUserCode", EUserCode, 20);
            dps.Add("BankCode", BankCode, 20);
            dps.Add("AccountType", AccountType, 2);
            dps.Add("AccountNo", AccountNo, 32);
            dps.Add("AccountName", AccountName, 60);
            dps.Add("Province", Province, 20);
            dps.Add("City", City, 20);
            dps.Add("BankName", BankName, 60);
            dps.Add("AccountProp", AccountProp, 1);
            // Amount is the only decimal in this insert. It is sent as SqlDbType.Decimal, and no
            // precision or scale is set in this call.
            dps.Add("Amount", Amount, SqlDbType.Decimal);
            dps.Add("Currency", Currency, 3);
            dps.Add("Protocol", Protocol, 60);
            dps.Add("ProtocolUserID", ProtocolUserID, 30);
            dps.Add("IDType", IDType, 1);
            dps.Add("ID", ID, 22);
            dps.Add("Tel", Tel, 13);
            dps.Add("CustUserID", CustUserID, 20);
            dps.Add("Remark", Remark, 50);
            // HashEncrypt is taken from the caller as text with size 100. Nothing in this method
            // computes or checks it.
            dps.Add("HashEncrypt", HashEncrypt, 100);

            // The method returns nothing, so any key the procedure gives the new detail row does
            // not reach the caller.
            DAccess.Excute(dps);

            Dispose();

        }

        /// <summary>
        ///  通联付款分页
        /// </summary>
        /// <param name="SQLEx"> Where后条件句</param>
        public DataTable TL_Info_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages through view_TL_Info_Filter, keyed and ordered on TrxID with Sort 1. The
            // detail paging methods use Sort 0.
            DataTable  dt = null;
            string Tables = "view_TL_Info_Filter";
            string FdShows = "*";
            string FdKey = "TrxID";
            int Sort = 1;

            string Condition = "";
            string FdSort = "TrxID";
            int isCount = 0;

            // The caller's text goes through unchanged after one leading space. For example, SQLEx
            // "x" gives " x", and a null SQLEx gives just " ", because string concatenation treats
            // null as empty.
            Condition = " " + SQLEx;

            // GetProcCutPages takes Counts before pageCount, while this method's signature lists
            // pageCount first. Both are passed by name, so each out value lands in its own
            // variable. FdShows "*" asks for every column of the view.
            dt = GetProcCutPages(out Counts, out pageCount, Tables, FdShows, PageSize, PageNo,
                FdKey, Sort, Condition, FdSort, isCount);

            return dt;
        }

        /// <summary>
        ///  通联付款明细分页查询
        /// </summary>
        /// <param name="pageCount">总页数</param>
        public DataTable TL_InfoDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Same paging as TL_Info_CutPage, but over view_TL_InfoDetail_Filter, keyed and
            // ordered on DetailID.
            DataTable dt = null;
            //视图名称
            string Tables = "view_TL_InfoDetail_Filter";
            //要显示的字段
            string FdShows = "*";
            //主键
            string FdKey = "DetailID";
            //排序方式—0(倒叙)无；1(正序)；2(倒叙)
            int Sort = 0;
            //SQLEx 为 Where 后条件句
            string Condition = "";
            //排序字段
            string FdSort = "DetailID";
            // isCount is 0 in every paging method in this class part.
            int isCount = 0;

            // These two appends build the same value as the single assignment in TL_Info_CutPage,
            // including the null case, which gives " ".
            Condition += " ";
            Condition += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, Tables, FdShows,
             PageSize, PageNo, FdKey, Sort, Condition, FdSort, isCount);
                       
            return dt;
        }
        #endregion

        #region 聚合支付->YJF
        /// <summary>
        ///  新增一聚付通信息
        /// </summary>
        public long YJF_Info_CommInsert(string PartnerId, string PartnerKey, string OrderName, Int64 SurrID, string SourceFlag)
        {
            // Starts at 0 and is overwritten by the procedure's @OrderNo output. The returned
            // number is the key that YJF_Info_CommUpdate, YJF_Info_CommAudit and
            // YJF_InfoDetail_CommInsert take.
            Int64 OrderNo = 0;
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_YJF_Info_CommInsert";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@PartnerId,@PartnerKey,@OrderName,@SurrID,@SourceFlag";

            dps.Add("PartnerId", PartnerId, 20);
            dps.Add("PartnerKey", PartnerKey, 50);
            dps.Add("OrderName", OrderName, 100);
            dps.Add("SurrID", SurrID, SqlDbType.BigInt);
            dps.Add("SourceFlag", SourceFlag, 10);
            // Unlike Excute, this path runs in steps. PrepareCall sets up the command from dps,
            // the output parameter is registered next, DataTable() then runs the call, and only
            // after that is the output read.
            DAccess.PrepareCall(dps);

            // Registered with the @ prefix and size 0, and read below by the bare name "OrderNo".
            // Uni_Bill_Insert uses the same pairing for SNID.
            DAccess.RegisterOutParameter("@OrderNo", SqlDbType.BigInt, 0);
            DataTable dtTmp = DAccess.DataTable();
            // Read only after DataTable() has executed the procedure, because the output value
            // exists only once the call has run.
            OrderNo = DAccess.GetInt64("OrderNo");

            // Comes after GetInt64, so the order number is already held in the local OrderNo when
            // Dispose runs.
            Dispose();

            return OrderNo;
        }

        /// <summary>
        /// Stores a HashEncrypt value, with size 100, against an OrderNo returned by
        /// YJF_Info_CommInsert. The text is passed on as given and nothing is returned.
        /// </summary>
        public void YJF_Info_CommUpdate(Int64 OrderNo, string HashEncrypt)
        {
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_YJF_Info_CommUpdate";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@OrderNo,@HashEncrypt";

            dps.Add("OrderNo", OrderNo, SqlDbType.BigInt);
            dps.Add("HashEncrypt", HashEncrypt, 100);
            DAccess.Excute(dps);

            Dispose();
        }

        /// <summary>
        ///  确认付款
        /// </summary>
        /// <param name="OrderNo">聚付通流水号</param>
        public void YJF_Info_CommAudit(Int64 OrderNo)
        {
            // Runs the audit procedure for one OrderNo. Any change of state is made inside
            // Proc_YJF_Info_CommAudit, and nothing comes back to the caller.
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_YJF_Info_CommAudit";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@OrderNo";

            dps.Add("OrderNo", OrderNo, SqlDbType.BigInt);
            DAccess.Excute(dps);

            Dispose();
        }

        /// <summary>
        ///  删除聚付通待支付信息
        /// </summary>
        /// <param name="TrxID">交易标识</param>
        public void YJF_Info_CommDelete(Int64 TrxID)
        {
            // Deletion is keyed by TrxID, while update and audit take OrderNo.
            // view_YJF_Info_Filter is also paged on TrxID.
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_YJF_Info_CommDelete";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@TrxID";

            dps.Add("TrxID", TrxID, SqlDbType.BigInt);
            DAccess.Excute(dps);

            Dispose();
        }

        /// <summary>
        ///  聚付通独立交易信息
        /// </summary>
        public void YJF_InfoDetail_CommInsert(Int64 OrderNo, string OutBizNo, string HouseNumber, string PaymentUser, string CertType,
            string CertNum, string Mobile, string BankName, string AccountNo, string AccountName, string Province, string City,
            string PaymentTime, decimal PropertyAmount, decimal ParkingAmount, decimal OtherAmount, string CustUserID, string Remark,
            string HashEncrypt)
        {
            // Adds one YJF detail line under an OrderNo. The money is split into PropertyAmount,
            // ParkingAmount and OtherAmount, each sent as a Decimal, and no total is computed
            // here.
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_YJF_InfoDetail_CommInsert";
            dps.CommandType = CommandType.StoredProcedure;
            // Names 19 parameters across two joined literals. The second literal must start with
            // its comma, or AccountNo and AccountName would run together into one name.
            dps.ProcParamters = "@OrderNo,@OutBizNo,@HouseNumber,@PaymentUser,@CertType,@CertNum,@Mobile,@BankName,@AccountNo"
                + ",@AccountName,@Province,@City,@PaymentTime,@PropertyAmount,@ParkingAmount,@OtherAmount,@CustUserID,@Remark,@HashEncrypt";

            dps.Add("OrderNo", OrderNo, SqlDbType.BigInt);
            dps.Add("OutBizNo", OutBizNo, 20);
            dps.Add("HouseNumber", HouseNumber, 50);
            dps.Add("PaymentUser", PaymentUser, 100);
            dps.Add("CertType", CertType, 50);
            dps.Add("CertNum", CertNum, 50);
            dps.Add("Mobile", Mobile, 20);
            dps.Add("BankName", BankName, 50);
            dps.Add("AccountNo", AccountNo, 50);
            dps.Add("AccountName", AccountName, 60);
            dps.Add("Province", Province, 20);
            dps.Add("City", City, 20);
            // PaymentTime is sent as text with size 50, not as a date type, so it keeps whatever
            // format the caller gives it. Uni_Bill_Insert's BillsDate, by contrast, is sent as
            // DateTime.
            dps.Add("PaymentTime", PaymentTime, 50);
            dps.Add("PropertyAmount", PropertyAmount, SqlDbType.Decimal);
            dps.Add("ParkingAmount", ParkingAmount, SqlDbType.Decimal);
            dps.Add("OtherAmount", OtherAmount, SqlDbType.Decimal);
            dps.Add("CustUserID", CustUserID, 20);
            dps.Add("Remark", Remark, 50);
            dps.Add("HashEncrypt", HashEncrypt, 100);

            DAccess.Excute(dps);

            Dispose();
        }

        /// <summary>
        ///  聚付通款分页
        /// </summary>
        /// <param name="SQLEx"> Where后条件句</param>
        public DataTable YJF_Info_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_YJF_Info_Filter on TrxID in Sort 1, the same settings as TL_Info_CutPage.
            DataTable dt = null;
            string Tables = "view_YJF_Info_Filter";
            string FdShows = "*";
            string FdKey = "TrxID";
            int Sort = 1;

            string Condition = "";
            string FdSort = "TrxID";
            int isCount = 0;

            // A leading space is put before SQLEx; a null SQLEx yields a single space.
            Condition = " " + SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, Tables, FdShows, PageSize, PageNo,
                FdKey, Sort, Condition, FdSort, isCount);

            return dt;
        }

        /// <summary>
        ///  聚付通明细分页查询
        /// </summary>
        /// <param name="pageCount">总页数</param>
        public DataTable YJF_InfoDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_YJF_InfoDetail_Filter on DetailID with Sort 0.
            DataTable dt = null;
            //视图名称
            string Tables = "view_YJF_InfoDetail_Filter";
            //要显示的字段
            string FdShows = "*";
            //主键
            string FdKey = "DetailID";
            //排序方式—0(倒叙)无；1(正序)；2(倒叙)
            int Sort = 0;
            //SQLEx 为 Where 后条件句
            string Condition = "";
            //排序字段
            string FdSort = "DetailID";
            int isCount = 0;

            Condition += " ";
            // Gives the same " "+SQLEx text as YJF_Info_CutPage.
            Condition += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, Tables, FdShows,
             PageSize, PageNo, FdKey, Sort, Condition, FdSort, isCount);

            return dt;
        }
        #endregion

        #region 聚合支付->YZF

        /// <summary>
        ///  新增一银众付信息
        /// </summary>
        public long YZF_Info_CommInsert(string PartnerId, string PartnerKey, string OrderName, Int64 SurrID, string SourceFlag)
        {
            // Same steps and output as YJF_Info_CommInsert, against Proc_YZF_Info_CommInsert. The
            // returned OrderNo feeds the YZF update, audit and detail insert.
            Int64 OrderNo = 0;
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_YZF_Info_CommInsert";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@PartnerId,@PartnerKey,@OrderName,@SurrID,@SourceFlag";

            dps.Add("PartnerId", PartnerId, 20);
            dps.Add("PartnerKey", PartnerKey, 50);
            dps.Add("OrderName", OrderName, 100);
            dps.Add("SurrID", SurrID, SqlDbType.BigInt);
            dps.Add("SourceFlag", SourceFlag, 10);
            DAccess.PrepareCall(dps);

            // Must come after PrepareCall and before DataTable(), which runs the call that fills
            // it.
            DAccess.RegisterOutParameter("@OrderNo", SqlDbType.BigInt, 0);
            DataTable dtTmp = DAccess.DataTable();
            OrderNo = DAccess.GetInt64("OrderNo");

            Dispose();

            return OrderNo;
        }

        /// <summary>
        /// Stores a HashEncrypt value, with size 100, for a YZF OrderNo. This matches
        /// YJF_Info_CommUpdate apart from the procedure name.
        /// </summary>
        public void YZF_Info_CommUpdate(Int64 OrderNo, string HashEncrypt)
        {
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_YZF_Info_CommUpdate";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@OrderNo,@HashEncrypt";

            dps.Add("OrderNo", OrderNo, SqlDbType.BigInt);
            dps.Add("HashEncrypt", HashEncrypt, 100);
            DAccess.Excute(dps);

            Dispose();
        }

        /// <summary>
        ///  确认支付
        /// </summary>
        /// <param name="OrderNo">银众付流水号</param>
        public void YZF_Info_CommAudit(Int64 OrderNo)
        {
            // Runs Proc_YZF_Info_CommAudit for one OrderNo and returns nothing.
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_YZF_Info_CommAudit";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@OrderNo";

            dps.Add("OrderNo", OrderNo, SqlDbType.BigInt);
            DAccess.Excute(dps);

            Dispose();
        }

        /// <summary>
        ///  删除银众付待支付信息
        /// </summary>
        /// <param name="TrxID">交易标识</param>
        public void YZF_Info_CommDelete(Int64 TrxID)
        {
            // Keyed by TrxID, like the other channels' deletes, rather than by the OrderNo that
            // insert returns.
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_YZF_Info_CommDelete";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@TrxID";

            dps.Add("TrxID", TrxID, SqlDbType.BigInt);
            DAccess.Excute(dps);

            Dispose();
        }

        /// <summary>
        ///  银众付独立交易信息
        /// </summary>
        public void YZF_InfoDetail_CommInsert(Int64 OrderNo, string OutBizNo, string HouseNumber, string PaymentUser, string CertType,
            string CertNum, string Mobile, string BankName, string AccountNo, string AccountName, string Province, string City,
            string PaymentTime, decimal PropertyAmount, decimal ParkingAmount, decimal OtherAmount, string CustUserID, string Remark, string ContractID,
            string HashEncrypt)
        {
            // Differs from the YJF detail insert only by ContractID, which has size 20. It sits
            // just before HashEncrypt in both the name list and the Add calls, for 20 parameters
            // in all.
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_YZF_InfoDetail_CommInsert";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@OrderNo,@OutBizNo,@HouseNumber,@PaymentUser,@CertType,@CertNum,@Mobile,@BankName,@AccountNo"
                + ",@AccountName,@Province,@City,@PaymentTime,@PropertyAmount,@ParkingAmount,@OtherAmount,@CustUserID,@Remark,@ContractID,@HashEncrypt";

            dps.Add("OrderNo", OrderNo, SqlDbType.BigInt);
            dps.Add("OutBizNo", OutBizNo, 20);
            dps.Add("HouseNumber", HouseNumber, 50);
            dps.Add("PaymentUser", PaymentUser, 100);
            dps.Add("CertType", CertType, 50);
            dps.Add("CertNum", CertNum, 50);
            dps.Add("Mobile", Mobile, 20);
            dps.Add("BankName", BankName, 50);
            dps.Add("AccountNo", AccountNo, 50);
            dps.Add("AccountName", AccountName, 60);
            dps.Add("Province", Province, 20);
            dps.Add("City", City, 20);
            dps.Add("PaymentTime", PaymentTime, 50);
            dps.Add("PropertyAmount", PropertyAmount, SqlDbType.Decimal);
            dps.Add("ParkingAmount", ParkingAmount, SqlDbType.Decimal);
            dps.Add("OtherAmount", OtherAmount, SqlDbType.Decimal);
            dps.Add("CustUserID", CustUserID, 20);
            dps.Add("Remark", Remark, 50);
            // This ContractID is the value YZF_InfoDetail_CommUpdate uses as its first parameter.
            dps.Add("ContractID", ContractID, 20);
            dps.Add("HashEncrypt", HashEncrypt, 100);
            DAccess.Excute(dps);

            Dispose();
        }

        /// <summary>
        ///  银众付知识库信息
        /// </summary>
        public void YZF_InfoDetail_CommUpdate(string ContractID, string CertCode, string CertNo, string AccName, string BankArea,
            string BankCode, string BankInfo, string BankAcct, int CardFlag, int PrivateFlag, string ContactPhone, string ContactAddr,
            string CreditvalidTime, string CredivalidCode)
        {
            // Keyed by ContractID rather than OrderNo or DetailID. It sends certificate, bank and
            // contact fields for that contract, and returns nothing.
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_YZF_InfoDetail_CommUpdate";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@ContractID,@CertCode,@CertNo,@AccName,@BankArea,@BankCode,@BankInfo,@BankAcct,@CardFlag,@PrivateFlag"
                + ",@ContactPhone,@ContactAddr,@CreditvalidTime,@CredivalidCode";

            dps.Add("ContractID", ContractID, 20);
            dps.Add("CertCode", CertCode, 20);
            dps.Add("CertNo", CertNo, 50);
            dps.Add("AccName", AccName, 20);
            dps.Add("BankArea", BankArea, 10);
            dps.Add("BankCode", BankCode, 50);
            dps.Add("BankInfo", BankInfo, 50);
            dps.Add("BankAcct", BankAcct, 100);
            // CardFlag and PrivateFlag are C# ints but are sent as SmallInt, so their values must
            // lie within -32768 to 32767.
            dps.Add("CardFlag", CardFlag, SqlDbType.SmallInt);
            dps.Add("PrivateFlag", PrivateFlag, SqlDbType.SmallInt);
            dps.Add("ContactPhone", ContactPhone, 20);
            dps.Add("ContactAddr", ContactAddr, 100);
            dps.Add("CreditvalidTime", CreditvalidTime, 10);
            dps.Add("CredivalidCode", CredivalidCode, 10);
            DAccess.Excute(dps);

            Dispose();
        }

        /// <summary>
        ///  银众付款分页
        /// </summary>
        /// <param name="SQLEx"> Where后条件句</param>
        public DataTable YZF_Info_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_YZF_Info_Filter on TrxID in Sort 1.
            DataTable dt = null;
            string Tables = "view_YZF_Info_Filter";
            string FdShows = "*";
            string FdKey = "TrxID";
            int Sort = 1;

            string Condition = "";
            string FdSort = "TrxID";
            int isCount = 0;

            // Only a space is added before SQLEx; the caller's text is not altered otherwise.
            Condition = " " + SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, Tables, FdShows, PageSize, PageNo,
                FdKey, Sort, Condition, FdSort, isCount);

            return dt;
        }

        /// <summary>
        ///  银众付明细分页查询
        /// </summary>
        /// <param name="pageCount">总页数</param>
        public DataTable YZF_InfoDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_YZF_InfoDetail_Filter on DetailID with Sort 0.
            DataTable dt = null;
            //视图名称
            string Tables = "view_YZF_InfoDetail_Filter";
            //要显示的字段
            string FdShows = "*";
            //主键
            string FdKey = "DetailID";
            //排序方式—0(倒叙)无；1(正序)；2(倒叙)
            int Sort = 0;
            //SQLEx 为 Where 后条件句
            string Condition = "";
            //排序字段
            string FdSort = "DetailID";
            int isCount = 0;

            Condition += " ";
            Condition += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, Tables, FdShows,
             PageSize, PageNo, FdKey, Sort, Condition, FdSort, isCount);

            return dt;
        }
        #endregion

        #region 聚合支付->ZGB

        /// <summary>
        ///  新增一众广宝信息
        /// </summary>
        public long ZGB_Info_CommInsert(string MerchantID, string Account, string UserName, Int64 SurrID, string SourceFlag)
        {
            // Same steps as the YJF and YZF inserts. It sends MerchantID, Account and UserName
            // where those send PartnerId, PartnerKey and OrderName, and returns the @OrderNo
            // output.
            Int64 OrderNo = 0;
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_ZGB_Info_CommInsert";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@MerchantID,@Account,@UserName,@SurrID,@SourceFlag";

            dps.Add("MerchantID", MerchantID, 30);
            dps.Add("Account", Account, 30);
            dps.Add("UserName", UserName, 50);
            dps.Add("SurrID", SurrID, SqlDbType.BigInt);
            dps.Add("SourceFlag", SourceFlag, 10);
            DAccess.PrepareCall(dps);

            // Registered between PrepareCall and DataTable(); it is read back below without the @
            // prefix.
            DAccess.RegisterOutParameter("@OrderNo", SqlDbType.BigInt, 0);
            DataTable dtTmp = DAccess.DataTable();
            OrderNo = DAccess.GetInt64("OrderNo");

            Dispose();

            return OrderNo;
        }

        /// <summary>
        /// Stores a HashEncrypt value, with size 100, for a ZGB OrderNo returned by
        /// ZGB_Info_CommInsert.
        /// </summary>
        public void ZGB_Info_CommUpdate(Int64 OrderNo, string HashEncrypt)
        {
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_ZGB_Info_CommUpdate";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@OrderNo,@HashEncrypt";

            dps.Add("OrderNo", OrderNo, SqlDbType.BigInt);
            dps.Add("HashEncrypt", HashEncrypt, 100);
            DAccess.Excute(dps);

            Dispose();
        }

        /// <summary>
        ///  确认支付
        /// </summary>
        /// <param name="OrderNo">众广宝流水号</param>
        public void ZGB_Info_CommAudit(Int64 OrderNo)
        {
            // Runs Proc_ZGB_Info_CommAudit for one OrderNo and returns nothing.
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_ZGB_Info_CommAudit";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@OrderNo";

            dps.Add("OrderNo", OrderNo, SqlDbType.BigInt);
            DAccess.Excute(dps);

            Dispose();
        }

        /// <summary>
        ///  删除众广宝待支付信息
        /// </summary>
        /// <param name="TrxID">交易标识</param>
        public void ZGB_Info_CommDelete(Int64 TrxID)
        {
            // Deletes the ZGB record for a TrxID. No result reaches the caller.
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_ZGB_Info_CommDelete";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@TrxID";

            dps.Add("TrxID", TrxID, SqlDbType.BigInt);
            DAccess.Excute(dps);

            Dispose();
        }

        /// <summary>
        ///  众广宝独立交易信息
        /// </summary>
        public void ZGB_InfoDetail_CommInsert(Int64 OrderNo, string OutBizNo, string HouseNumber, string PaymentUser, string CertType,
            string CertNum, string Mobile, string BankName, string AccountNo, string AccountName, string Province, string City,
            string PaymentTime, decimal PropertyAmount, decimal ParkingAmount, decimal OtherAmount, string CustUserID, string Remark, string ContractID,
            string HashEncrypt)
        {
            // Takes the same 20 parameters as YZF_InfoDetail_CommInsert, in the same order, with
            // ContractID before HashEncrypt.
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_ZGB_InfoDetail_CommInsert";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@OrderNo,@OutBizNo,@HouseNumber,@PaymentUser,@CertType,@CertNum,@Mobile,@BankName,@AccountNo"
                + ",@AccountName,@Province,@City,@PaymentTime,@PropertyAmount,@ParkingAmount,@OtherAmount,@CustUserID,@Remark,@ContractID,@HashEncrypt";

            dps.Add("OrderNo", OrderNo, SqlDbType.BigInt);
            dps.Add("OutBizNo", OutBizNo, 20);
            dps.Add("HouseNumber", HouseNumber, 50);
            dps.Add("PaymentUser", PaymentUser, 100);
            dps.Add("CertType", CertType, 50);
            dps.Add("CertNum", CertNum, 50);
            dps.Add("Mobile", Mobile, 20);
            dps.Add("BankName", BankName, 50);
            dps.Add("AccountNo", AccountNo, 50);
            dps.Add("AccountName", AccountName, 60);
            dps.Add("Province", Province, 20);
            dps.Add("City", City, 20);
            dps.Add("PaymentTime", PaymentTime, 50);
            dps.Add("PropertyAmount", PropertyAmount, SqlDbType.Decimal);
            dps.Add("ParkingAmount", ParkingAmount, SqlDbType.Decimal);
            dps.Add("OtherAmount", OtherAmount, SqlDbType.Decimal);
            dps.Add("CustUserID", CustUserID, 20);
            dps.Add("Remark", Remark, 50);
            // Links the detail line to the ContractID that ZGB_InfoDetail_CommUpdate is keyed on.
            dps.Add("ContractID", ContractID, 20);
            dps.Add("HashEncrypt", HashEncrypt, 100);
            DAccess.Excute(dps);

            Dispose();
        }

        /// <summary>
        ///  众广宝知识库信息
        /// </summary>
        public void ZGB_InfoDetail_CommUpdate(string ContractID, string CertCode, string CertNo, string AccName, string BankArea,
            string BankCode, string BankInfo, string BankAcct, int CardFlag, int PrivateFlag, string ContactPhone, string ContactAddr,
            string CreditvalidTime, string CredivalidCode)
        {
            // Sends the same 14 contract fields as YZF_InfoDetail_CommUpdate, keyed by ContractID,
            // to the ZGB procedure.
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_ZGB_InfoDetail_CommUpdate";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@ContractID,@CertCode,@CertNo,@AccName,@BankArea,@BankCode,@BankInfo,@BankAcct,@CardFlag,@PrivateFlag"
                + ",@ContactPhone,@ContactAddr,@CreditvalidTime,@CredivalidCode";

            dps.Add("ContractID", ContractID, 20);
            dps.Add("CertCode", CertCode, 20);
            dps.Add("CertNo", CertNo, 50);
            dps.Add("AccName", AccName, 20);
            dps.Add("BankArea", BankArea, 10);
            dps.Add("BankCode", BankCode, 50);
            dps.Add("BankInfo", BankInfo, 50);
            dps.Add("BankAcct", BankAcct, 100);
            // These int flags go as SmallInt, so they must fit in -32768 to 32767.
            dps.Add("CardFlag", CardFlag, SqlDbType.SmallInt);
            dps.Add("PrivateFlag", PrivateFlag, SqlDbType.SmallInt);
            dps.Add("ContactPhone", ContactPhone, 20);
            dps.Add("ContactAddr", ContactAddr, 100);
            dps.Add("CreditvalidTime", CreditvalidTime, 10);
            dps.Add("CredivalidCode", CredivalidCode, 10);
            DAccess.Excute(dps);

            Dispose();
        }

        /// <summary>
        ///  众广宝款分页
        /// </summary>
        /// <param name="SQLEx"> Where后条件句</param>
        public DataTable ZGB_Info_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_ZGB_Info_Filter on TrxID in Sort 1.
            DataTable dt = null;
            string Tables = "view_ZGB_Info_Filter";
            string FdShows = "*";
            string FdKey = "TrxID";
            int Sort = 1;

            string Condition = "";
            string FdSort = "TrxID";
            int isCount = 0;

            Condition = " " + SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, Tables, FdShows, PageSize, PageNo,
                FdKey, Sort, Condition, FdSort, isCount);

            return dt;
        }

        /// <summary>
        ///  众广宝明细分页查询
        /// </summary>
        /// <param name="pageCount">总页数</param>
        public DataTable ZGB_InfoDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_ZGB_InfoDetail_Filter on DetailID with Sort 0.
            DataTable dt = null;
            //视图名称
            string Tables = "view_ZGB_InfoDetail_Filter";
            //要显示的字段
            string FdShows = "*";
            //主键
            string FdKey = "DetailID";
            //排序方式—0(倒叙)无；1(正序)；2(倒叙)
            int Sort = 0;
            //SQLEx 为 Where 后条件句
            string Condition = "";
            //排序字段
            string FdSort = "DetailID";
            int isCount = 0;

            Condition += " ";
            Condition += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, Tables, FdShows,
             PageSize, PageNo, FdKey, Sort, Condition, FdSort, isCount);

            return dt;
        }
        #endregion

        #region 通用缴费->账单处理

        /// <summary>
        ///  账单信息查询
        /// </summary>
        public DataTable Uni_Bill_Filter(string SQLEx)
        {
            // Hands SQLEx to Proc_Uni_Bill_Filter as one parameter with size 1000. Unlike the
            // paging methods, no space is added, no paging is applied, and all matching rows come
            // back in one table.
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_Uni_Bill_Filter";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@SQLEx";
            dps.Add("SQLEx", SQLEx, 1000);
                       
            // The one-step DataTable(dps) form is enough here because there is no output parameter
            // to register before the call runs.
            DataTable dt = DAccess.DataTable(dps);

            Dispose();

            return dt;
        }

        /// <summary>
        ///  新增账单信息
        /// </summary>
        public string Uni_Bill_Insert(string SPID, string ServiceID, string UserAccount, int Money, string Note, string State, string Digest
            , int CommID, string UserCode, long CustID, long RoomID, long HandID, string CustName, string RoomSign
            , string ParkName, int ReceiptType, long UseRepID, int IsOffset, int IsSurplus, int IsComb, string BillsDate, string ReceMemo, int AccountWay
            , decimal PrecAmount, string InvoiceBill, string InvoiceBills, int IsFixed, long InvoiceTypeID, string InvoiceUnit, string RemitterUnit
            , string BankName, string BankAccount, string ChequeBill, int RenderType, long RenderCustID, string RenderCustName, string ChargeMode, string ChargeModes
            , string BillsSign, long BillTypeID, decimal EditPerSurplusAmount, string SQLConnStr, string strFeesIDs)
        {
            // Starts empty and is overwritten by the @SNID output, declared as NVarChar size 30.
            // That string is what Uni_Bill_Delete takes, with the same size 30.
            String SNID = "";
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_Uni_Bill_Insert";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@SPID,@ServiceID,@UserAccount,@Money,@Note,@State,@Digest,@CommID,@UserCode"
            + ",@CustID,@RoomID,@HandID,@CustName,@RoomSign,@ParkName,@ReceiptType,@UseRepID,@IsOffset,@IsSurplus"
            + ",@IsComb,@BillsDate,@ReceMemo,@AccountWay,@PrecAmount,@InvoiceBill,@InvoiceBills,@IsFixed,@InvoiceTypeID,@InvoiceUnit"
            + ",@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@RenderType,@RenderCustID,@RenderCustName,@ChargeMode,@ChargeModes,@BillsSign"
            + ",@BillTypeID,@EditPerSurplusAmount,@SQLConnStr,@strFeesIDs";

            // The 43 Add calls below match the 43 names in the list above one for one and in
            // order.
            dps.Add("SPID", SPID, 20);
            dps.Add("ServiceID", ServiceID, 15);
            dps.Add("UserAccount", UserAccount, 15);
            // Money is an int, while PrecAmount and EditPerSurplusAmount are decimals, so Money
            // carries no fractional part.
            dps.Add("Money", Money, SqlDbType.Int);
            dps.Add("Note", Note, 255);
            dps.Add("State", State, 10);
            dps.Add("Digest", Digest, 32);
            dps.Add("CommID", CommID, SqlDbType.Int);
            dps.Add("UserCode", UserCode, 20);
            dps.Add("CustID", CustID, SqlDbType.BigInt);
            dps.Add("RoomID", RoomID, SqlDbType.BigInt);
            dps.Add("HandID", HandID, SqlDbType.BigInt);
            dps.Add("CustName", CustName, 50);
            dps.Add("RoomSign", RoomSign, 20);
            dps.Add("ParkName", ParkName, 30);
            // ReceiptType, IsOffset, IsSurplus, IsComb, IsFixed and RenderType are ints sent as
            // SmallInt, so each must fit in -32768 to 32767.
            dps.Add("ReceiptType", ReceiptType, SqlDbType.SmallInt);
            dps.Add("UseRepID", UseRepID, SqlDbType.BigInt);
            dps.Add("IsOffset", IsOffset, SqlDbType.SmallInt);
            dps.Add("IsSurplus", IsSurplus, SqlDbType.SmallInt);
            dps.Add("IsComb", IsComb, SqlDbType.SmallInt);
            // BillsDate is a string in C# but is sent as SqlDbType.DateTime, so its text must
            // convert to a date.
            dps.Add("BillsDate", BillsDate, SqlDbType.DateTime);
            dps.Add("ReceMemo", ReceMemo, 500);
            dps.Add("AccountWay", AccountWay, SqlDbType.Int);
            dps.Add("PrecAmount", PrecAmount, SqlDbType.Decimal);
            dps.Add("InvoiceBill", InvoiceBill, 20);
            dps.Add("InvoiceBills", InvoiceBills, 200);
            dps.Add("IsFixed", IsFixed, SqlDbType.SmallInt);
            dps.Add("InvoiceTypeID", InvoiceTypeID, SqlDbType.BigInt);
            dps.Add("InvoiceUnit", InvoiceUnit, 100);
            dps.Add("RemitterUnit", RemitterUnit, 100);
            dps.Add("BankName", BankName, 50);
            dps.Add("BankAccount", BankAccount, 30);
            dps.Add("ChequeBill", ChequeBill, 30);
            dps.Add("RenderType", RenderType, SqlDbType.SmallInt);
            dps.Add("RenderCustID", RenderCustID, SqlDbType.BigInt);
            dps.Add("RenderCustName", RenderCustName, 50);
            dps.Add("ChargeMode", ChargeMode, 20);
            dps.Add("ChargeModes", ChargeModes, 500);
            dps.Add("BillsSign", BillsSign, 20);
            dps.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            dps.Add("EditPerSurplusAmount", EditPerSurplusAmount, SqlDbType.Decimal);
            dps.Add("SQLConnStr", SQLConnStr, 1000);
            // strFeesIDs is the only NText parameter, so it gets a type rather than a size like
            // the other strings.
            dps.Add("strFeesIDs", strFeesIDs, SqlDbType.NText);
            DAccess.PrepareCall(dps);

            // Registered after all 43 inputs and PrepareCall, and before DataTable() runs the
            // procedure.
            DAccess.RegisterOutParameter("@SNID", SqlDbType.NVarChar, 30);
            DataTable dtTmp = DAccess.DataTable();
            // Read by the bare name "SNID" after the call has run, matching the @SNID registered
            // above.
            SNID = DAccess.GetString("SNID");
            

            Dispose();

            return SNID;
        }


        /// <summary>
        ///  删除账单信息
        /// </summary>
        /// <param name="SNID">交易标识</param>
        public void Uni_Bill_Delete(string SNID)
        {
            // Deletes by the SNID string that Uni_Bill_Insert returned. The size 30 matches the
            // output size there, and nothing is returned.
            DbParamters dps = new DbParamters();
            dps.CommandText = "Proc_Uni_Bill_Delete";
            dps.CommandType = CommandType.StoredProcedure;
            dps.ProcParamters = "@SNID";

            dps.Add("SNID", SNID, 30);
            DAccess.Excute(dps);

            Dispose();
        }

        #endregion

    }
}
