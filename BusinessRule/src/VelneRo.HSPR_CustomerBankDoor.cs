/*
 * Wraps stored procedures and row-builder classes for customer accounts, customer, room and
 * parking-space bank data, door cards, door ranges and intercom records as methods on the shared
 * partial class. The hand-written methods fill a DbParamters with a procedure name, a
 * comma-separated parameter list and typed values. They then send it to DAccess, either through
 * DataTable when a result is read or through Excute when it is not. The record methods instead
 * give an entity or a key to a matching RDA object, which builds the DbParamters for Insert,
 * Update, Delete or Filter. The paging methods pass a fixed table or view, key and sort column to
 * GetProcCutPages. Every method except the paging ones ends by calling this.Dispose() on the
 * instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using RuleDataAchieve.House;
using RuleDataAchieve;
using DBComTables.House;
namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 客户档案管理【Tb_HSPR_Customer】 --2015/05/16
        /// <summary>
        /// 查询客户是否存在
        /// </summary>
        /// <param name="CommID">公司编号</param>
        /// <param name="InquireAccount">用户名</param>
        /// <returns>是否存在,True为存在,False为不存在</returns>
        public int HSPR_Customer_CheckAccount(int CommID, string InquireAccount, string OldInquireAccount)
        {
            // Stays 0 when the procedure returns no rows, so a caller cannot tell an empty result
            // from a returned zero.
            int iRet = 0;
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_Customer_CheckAccount";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            // The names here follow the Add calls below in the same order; a new parameter must go
            // into both places.
            param.ProcParamters = "@CommID,@InquireAccount,@OldInquireAccount";
            param.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // The strings use the Add overload that takes a number, here 20, instead of the
            // SqlDbType overload used for CommID.
            param.Add("InquireAccount", InquireAccount, 20);
            param.Add("OldInquireAccount", OldInquireAccount, 20);
            // The whole result comes back as a table, though only one cell of it is used.
            DataTable Table = DAccess.DataTable(param);
            if (Table.Rows.Count > 0)
            {
                DataRow dr = Table.Rows[0];
                // Only the first column of the first row counts. The cell goes through ToString,
                // so "1" becomes 1, while a DBNull cell becomes an empty string, which
                // Convert.ToInt32 rejects with a FormatException.
                iRet = Convert.ToInt32(dr[0].ToString());
            }
            // The table is disposed here because only the integer leaves the method; the instance
            // is then disposed as in the other database methods here.
            Table.Dispose();
            this.Dispose();
            return iRet;
        }

        /// <summary>
        /// 查询客户登录核对
        /// </summary>
        /// <param name="CommID">公司编号</param>
        /// <param name="InquireAccount">用户名</param>
        /// <param name="InquirePwd">密码</param>
        /// <returns>是否登录成功,True为成功,False为失败</returns>
        public int HSPR_Customer_CheckLogin(int CommID, string InquireAccount, string InquirePwd)
        {
            // Same shape as HSPR_Customer_CheckAccount: 0 unless the procedure returns a row,
            // otherwise that row's first cell as an integer.
            int iRet = 0;
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_Customer_CheckLogin";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            // Three names in the same order as the Add calls: company number, account and
            // password.
            param.ProcParamters = "@CommID,@InquireAccount,@InquirePwd";
            param.Add("CommID", CommID, System.Data.SqlDbType.Int);
            param.Add("InquireAccount", InquireAccount, 20);
            // The password is added like the account, as a string with the number 20.
            param.Add("InquirePwd", InquirePwd, 20);
            DataTable Table = DAccess.DataTable(param);
            if (Table.Rows.Count > 0)
            {
                DataRow dr = Table.Rows[0];
                // As in the account check, a DBNull first cell turns into "" and makes
                // Convert.ToInt32 throw instead of returning 0.
                iRet = Convert.ToInt32(dr[0].ToString());
            }
            Table.Dispose();
            this.Dispose();
            return iRet;
        }

        /// <summary>
        /// 作废客户筛选
        /// </summary>
        /// <param name="SQLEx">筛选语句</param>
        /// <returns>查询结果集</returns>
        public DataTable HSPR_Customer_ExcelFilter(String SQLEx)
        {
            // Unlike the two check methods, the table is returned undisposed, because the caller
            // reads it.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_Customer_ExcelFilter";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@SQLEx";
            // SQLEx goes in as a single string argument with the number 1000; how the procedure
            // applies it is decided in the database.
            param.Add("SQLEx", SQLEx, 1000);
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
            return Table;
        }


        /// <summary>
        /// 将客户银行信息插入临时表
        /// </summary>
        public void HSPR_CustomerBank_InputExcel(int CommID, string CustName, string PaperCode, string BankName, string BankIDs, string BankAccount)
        {
            // Sends one customer bank record per call; Excute is used because any output of the
            // procedure is not read.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_CustomerBank_InPutExcel";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@CustName,@PaperCode,@BankName,@BankIDs,@BankAccount";
            param.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // Text fields are declared NVarChar with no length argument, unlike the account
            // checks, which pass a number instead of a type.
            param.Add("CustName", CustName, System.Data.SqlDbType.NVarChar);
            param.Add("PaperCode", PaperCode, System.Data.SqlDbType.NVarChar);
            param.Add("BankName", BankName, System.Data.SqlDbType.NVarChar);
            param.Add("BankIDs", BankIDs, System.Data.SqlDbType.NVarChar);
            param.Add("BankAccount", BankAccount, System.Data.SqlDbType.NVarChar);
            DAccess.Excute(param);
            this.Dispose();
        }


        /// <summary>
        /// 将客户银行信息插入临时表
        /// </summary>
        public void HSPR_CustomerBank_Tmp_Input(int CommID, string CustName, string PaperCode, string BankName, string BankIDs, string BankAccount)
        {
            // Takes the same six values, in the same order, as HSPR_CustomerBank_InputExcel, but
            // runs Proc_HSPR_CustomerBank_Tmp_Insert instead.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_CustomerBank_Tmp_Insert";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@CustName,@PaperCode,@BankName,@BankIDs,@BankAccount";
            param.Add("CommID", CommID, System.Data.SqlDbType.Int);
            param.Add("CustName", CustName, System.Data.SqlDbType.NVarChar);
            param.Add("PaperCode", PaperCode, System.Data.SqlDbType.NVarChar);
            param.Add("BankName", BankName, System.Data.SqlDbType.NVarChar);
            param.Add("BankIDs", BankIDs, System.Data.SqlDbType.NVarChar);
            param.Add("BankAccount", BankAccount, System.Data.SqlDbType.NVarChar);
            DAccess.Excute(param);
            this.Dispose();
        }


        /// <summary>
        /// 删除客户银行临时表
        /// </summary>
        public void HSPR_CustomerBank_Tmp_Del(int CommID)
        {
            // Only CommID is sent, so the rows the procedure removes are chosen by company number
            // alone.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_CustomerBank_Tmp_Del";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CommID";
            param.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DAccess.Excute(param);
            this.Dispose();
        }


        /// <summary>
        /// 将房间银行信息插入临时表
        /// </summary>
        public void HSPR_RoomBank_InputExcel(int CommID, string CustName, string PaperCode, string BankName, string BankIDs, string BankAccount,string RoomSign)
        {
            // RoomSign is the last argument here but the third in HSPR_RoomBank_Tmp_Input. All of
            // these are strings, so a call that mixes up the two orders still compiles.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_RoomBank_InPutExcel";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@CustName,@PaperCode,@BankName,@BankIDs,@BankAccount,@RoomSign";
            param.Add("CommID", CommID, System.Data.SqlDbType.Int);
            param.Add("CustName", CustName, System.Data.SqlDbType.NVarChar);
            param.Add("PaperCode", PaperCode, System.Data.SqlDbType.NVarChar);
            param.Add("BankName", BankName, System.Data.SqlDbType.NVarChar);
            param.Add("BankIDs", BankIDs, System.Data.SqlDbType.NVarChar);
            param.Add("BankAccount", BankAccount, System.Data.SqlDbType.NVarChar);
            // RoomSign is added last, matching its place at the end of the list string above.
            param.Add("RoomSign", RoomSign, System.Data.SqlDbType.NVarChar);
            DAccess.Excute(param);
            this.Dispose();
        }


        /// <summary>
        /// 将房间银行信息插入临时表
        /// </summary>
        public void HSPR_RoomBank_Tmp_Input(int CommID, string CustName, string RoomSign, string PaperCode, string BankName, string BankIDs, string BankAccount)
        {
            // The order here is CommID, CustName, RoomSign, then the identity and bank fields; the
            // list string and the Add calls keep that same order.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_RoomBank_Tmp_Insert";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@CustName,@RoomSign,@PaperCode,@BankName,@BankIDs,@BankAccount";
            param.Add("CommID", CommID, System.Data.SqlDbType.Int);
            param.Add("CustName", CustName, System.Data.SqlDbType.NVarChar);
            param.Add("RoomSign", RoomSign, System.Data.SqlDbType.NVarChar);
            param.Add("PaperCode", PaperCode, System.Data.SqlDbType.NVarChar);
            param.Add("BankName", BankName, System.Data.SqlDbType.NVarChar);
            param.Add("BankIDs", BankIDs, System.Data.SqlDbType.NVarChar);
            param.Add("BankAccount", BankAccount, System.Data.SqlDbType.NVarChar);
            DAccess.Excute(param);
            this.Dispose();
        }


        /// <summary>
        /// 删除房间银行临时表
        /// </summary>
        public void HSPR_RoomBank_Tmp_Del(int CommID)
        {
            // Like the customer version, the removal is scoped only by CommID.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_RoomBank_Tmp_Del";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CommID";
            param.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DAccess.Excute(param);
            this.Dispose();
        }


        /// <summary>
        /// 将车位银行信息插入临时表
        /// </summary>
        public void HSPR_ParkBank_InputExcel(int CommID, string CustName, string BankName, string BankIDs, string BankAccount, string RoomSign, string ParkName)
        {
            // There is no PaperCode here, and RoomSign and ParkName come after the bank fields.
            // HSPR_ParkBank_Tmp_Input puts them before the bank fields and adds CarSign.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_ParkBank_InPutExcel";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@CustName,@BankName,@BankIDs,@BankAccount,@RoomSign,@ParkName";
            param.Add("CommID", CommID, System.Data.SqlDbType.Int);
            param.Add("CustName", CustName, System.Data.SqlDbType.NVarChar);
            param.Add("BankName", BankName, System.Data.SqlDbType.NVarChar);
            param.Add("BankIDs", BankIDs, System.Data.SqlDbType.NVarChar);
            param.Add("BankAccount", BankAccount, System.Data.SqlDbType.NVarChar);
            param.Add("RoomSign", RoomSign, System.Data.SqlDbType.NVarChar);
            param.Add("ParkName", ParkName, System.Data.SqlDbType.NVarChar);
            DAccess.Excute(param);
            this.Dispose();
        }


        /// <summary>
        /// 将车位银行信息插入临时表
        /// </summary>
        public void HSPR_ParkBank_Tmp_Input(int CommID, string CustName, string RoomSign, string ParkName, string CarSign, string BankName, string BankIDs, string BankAccount)
        {
            // Eight values: CommID and CustName, then RoomSign, ParkName and CarSign, then the
            // three bank fields, each string as NVarChar.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_ParkBank_Tmp_Insert";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@CustName,@RoomSign,@ParkName,@CarSign,@BankName,@BankIDs,@BankAccount";
            param.Add("CommID", CommID, System.Data.SqlDbType.Int);
            param.Add("CustName", CustName, System.Data.SqlDbType.NVarChar);
            param.Add("RoomSign", RoomSign, System.Data.SqlDbType.NVarChar);
            param.Add("ParkName", ParkName, System.Data.SqlDbType.NVarChar);
            param.Add("CarSign", CarSign, System.Data.SqlDbType.NVarChar);
            param.Add("BankName", BankName, System.Data.SqlDbType.NVarChar);
            param.Add("BankIDs", BankIDs, System.Data.SqlDbType.NVarChar);
            param.Add("BankAccount", BankAccount, System.Data.SqlDbType.NVarChar);
            DAccess.Excute(param);
            this.Dispose();
        }


        /// <summary>
        /// 删除车位银行临时表
        /// </summary>
        public void HSPR_ParkBank_Tmp_Del(int CommID)
        {
            // Scoped by CommID alone, like the customer and room versions.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_ParkBank_Tmp_Del";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CommID";
            param.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DAccess.Excute(param);
            this.Dispose();
        }



        /// <summary>
        /// 客户编辑银行账户
        /// </summary>
        public void HSPR_Customer_UpdateBank(Int64 CustID, String BankName, String BankCode, String BankNo, String BankIDs, String BankAccount, String BankAgreement, String BankProvince, String BankCity, String BankInfo, string BankPaperName, string BankPaperCode, string BankMobilePhone, string BankCustCode, int IsSelfPay)
        {

            // Fifteen parameters; the list string and the Add calls both follow the method
            // signature's order, so a new field needs a matching entry in all three.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_Customer_UpdateBank";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CustID,@BankName,@BankCode,@BankNo,@BankIDs,@BankAccount,@BankAgreement,@BankProvince,@BankCity,@BankInfo,@BankPaperName,@BankPaperCode,@BankMobilePhone,@BankCustCode,@IsSelfPay";
            // CustID goes as BigInt to match the Int64 argument.
            param.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            // Each string goes with its own number: 20 for the first three, 30 for BankAccount and
            // 50 for the rest.
            param.Add("BankName", BankName, 20);
            param.Add("BankCode", BankCode, 20);
            param.Add("BankNo", BankNo, 20);
            param.Add("BankIDs", BankIDs, 50);
            param.Add("BankAccount", BankAccount, 30);
            param.Add("BankAgreement", BankAgreement, 50);
            param.Add("BankProvince", BankProvince, 50);
            param.Add("BankCity", BankCity, 50);
            param.Add("BankInfo", BankInfo, 50);
            param.Add("BankPaperName", BankPaperName, 50);
            param.Add("BankPaperCode", BankPaperCode, 50);
            param.Add("BankMobilePhone", BankMobilePhone, 50);
            param.Add("BankCustCode", BankCustCode, 50);
            // IsSelfPay is an int in C# but is declared SmallInt, so the value has to fit the
            // SmallInt range of -32768 to 32767.
            param.Add("IsSelfPay", IsSelfPay, System.Data.SqlDbType.SmallInt);
            DAccess.Excute(param);
            this.Dispose();
        }



        /// <summary>
        /// 客户编辑银行账户银结通
        /// </summary>
        /// <param name="CustID">客户编号</param>
        /// <param name="DateSigning">签约日期</param>
        /// <param name="BusinessTypes">交易类别</param>
        /// <param name="DelegateUnitCode">委托单位客户编号</param>
        public void HSPR_Customer_UpdateBankYinJieTong(Int64 CustID, String DateSigning, String BusinessTypes, String DelegateUnitCode)
        {

            // DateSigning arrives as a string, not a DateTime, and is sent as text with the number
            // 36 like the other two fields; this method does no date conversion.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_Customer_UpdateBankYinJieTong";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CustID,@DateSigning,@BusinessTypes,@DelegateUnitCode";
            param.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            param.Add("DateSigning", DateSigning, 36);
            param.Add("BusinessTypes", BusinessTypes, 36);
            param.Add("DelegateUnitCode", DelegateUnitCode, 36);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 客户修改电话
        /// </summary>
        /// <param name="CustID">客户编号</param>
        /// <param name="Telephone">电话</param>
        public void HSPR_Customer_UpdateTel(int CommID, Int64 CustID, String Telephone)
        {
            // Both CommID and CustID are sent, so the procedure gets the company number along with
            // the customer id.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_Customer_UpdateTel";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@CustID,@Telephone";
            param.Add("CommID", CommID, System.Data.SqlDbType.Int);
            param.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            // The telephone is a string with the number 20, the same form the account checks use.
            param.Add("Telephone", Telephone, 20);
            DAccess.Excute(param);
            this.Dispose();
        }

        #endregion


        #region 客户门卡类型【Tb_HSPR_CustomerCardDoorType】 --2015/05/16
        /// <summary>
        /// 插入[Tb_HSPR_CustomerCardDoorType]记录方法
        /// </summary>
        /// <param name="Item">客户门卡类型[Tb_HSPR_CustomerCardDoorType]实体类</param>
        public void HSPR_CustomerDoorType_Insert(ref TbHSPRCustomerCardDoorType Item)
        {
            // The RDA object turns the entity into a ready DbParamters; DbParamtersEnum.Insert
            // selects which command it builds.
            RDAHSPRCustomerCardDoorType thevalue = new RDAHSPRCustomerCardDoorType();
            thevalue.Item = Item;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Insert);
            // The insert runs through DAccess.DataTable rather than Excute, as do the other door
            // and intercom record methods.
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
        }


        /// <summary>
        /// 更新[Tb_HSPR_CustomerCardDoorType]记录方法
        /// </summary>
        /// <param name="Item">客户门卡类型[Tb_HSPR_CustomerCardDoorType]实体类</param>
        public void HSPR_CustomerDoorType_Update(ref TbHSPRCustomerCardDoorType Item)
        {
            // Same builder as the insert, with DbParamtersEnum.Update; which entity fields
            // identify the row is decided inside RDAHSPRCustomerCardDoorType.
            RDAHSPRCustomerCardDoorType thevalue = new RDAHSPRCustomerCardDoorType();
            thevalue.Item = Item;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Update);
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
        }

        /// <summary>
        /// 删除[Tb_HSPR_CustomerCardDoorType]记录方法
        /// </summary>
        /// <param name="DoorTypeID">标识</param>
        public void HSPR_CustomerDoorType_Delete(Int64 DoorTypeID)
        {
            // Only DoorTypeID is set on the Item that the new builder already holds; the Delete
            // command is built from that key.
            RDAHSPRCustomerCardDoorType thevalue = new RDAHSPRCustomerCardDoorType();
            thevalue.Item.DoorTypeID = DoorTypeID;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Delete);
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
        }

        /// <summary>
        /// 按条件筛选[Tb_HSPR_CustomerCardDoorType]方法
        /// </summary>
        /// <param name="Item">客户门卡类型[Tb_HSPR_CustomerCardDoorType]实体类</param>
        /// <returns>查询结果集</returns>
        public DataTable HSPR_CustomerDoorType_Filter(ref TbHSPRCustomerCardDoorType Item)
        {
            // The caller's Item goes to the builder as is; which of its fields become filter
            // conditions is decided by RDAHSPRCustomerCardDoorType.
            RDAHSPRCustomerCardDoorType thevalue = new RDAHSPRCustomerCardDoorType();
            thevalue.Item = Item;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Filter);
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
            return Table;
        }

        /// <summary>
        /// 按条件筛选[Tb_HSPR_CustomerCardDoorType]分页方法
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总行数</param>
        /// <param name="SQLEx">筛选语句</param>
        /// <param name="PageNo">当前页码数</param>
        /// <param name="PageSize">当前行数</param>
        /// <returns>查询结果集</returns>
        public DataTable HSPR_CustomerDoorType_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Table = null;
            String TableName = "Tb_HSPR_CustomerCardDoorType";
            String Params = "*";
            // The key and the sort column are both DoorTypeID. Fields 0 and sortorder 0 go to
            // GetProcCutPages unchanged.
            String KeyIndexName = "DoorTypeID";
            int Fields = 0;
            String CriteriaEx = "";
            String sortname = "DoorTypeID";
            int sortorder = 0;
            // CriteriaEx starts empty and gets a leading space, so SQLEx "and CommID=5" becomes "
            // and CommID=5" and an empty SQLEx becomes " ". The text then reaches GetProcCutPages
            // exactly as given.
            CriteriaEx += " " + SQLEx;
            // GetProcCutPages takes Counts before pageCount, the reverse of this method's own out
            // parameters, so the names line up and the positions do not. This method does not call
            // this.Dispose.
            Table = GetProcCutPages(out Counts, out pageCount, TableName, Params, PageSize, PageNo, KeyIndexName, Fields, CriteriaEx, sortname, sortorder);
            return Table;
        }
        #endregion

        #region 客户门卡楼盘范围【Tb_HSPR_CustomerCardDoorRange】 --2015/05/16
        /// <summary>
        /// 插入[Tb_HSPR_CustomerCardDoorRange]记录方法
        /// </summary>
        /// <param name="Item">客户门卡楼盘范围[Tb_HSPR_CustomerCardDoorRange]实体类</param>
        public void HSPR_CustomerDoorRange_Insert(ref TbHSPRCustomerCardDoorRange Item)
        {
            // Same pattern as the door-type insert, with the door-range entity and builder.
            RDAHSPRCustomerCardDoorRange thevalue = new RDAHSPRCustomerCardDoorRange();
            thevalue.Item = Item;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Insert);
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
        }


        /// <summary>
        /// 更新[Tb_HSPR_CustomerCardDoorRange]记录方法
        /// </summary>
        /// <param name="Item">客户门卡楼盘范围[Tb_HSPR_CustomerCardDoorRange]实体类</param>
        public void HSPR_CustomerDoorRange_Update(ref TbHSPRCustomerCardDoorRange Item)
        {
            // Update through RDAHSPRCustomerCardDoorRange; the whole caller entity is given to the
            // builder.
            RDAHSPRCustomerCardDoorRange thevalue = new RDAHSPRCustomerCardDoorRange();
            thevalue.Item = Item;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Update);
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
        }

        /// <summary>
        /// 删除[Tb_HSPR_CustomerCardDoorRange]记录方法
        /// </summary>
        /// <param name="DoorRangeID">标识</param>
        public void HSPR_CustomerDoorRange_Delete(Int64 DoorRangeID)
        {
            RDAHSPRCustomerCardDoorRange thevalue = new RDAHSPRCustomerCardDoorRange();
            // Only DoorRangeID is set before the Delete command is built.
            thevalue.Item.DoorRangeID = DoorRangeID;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Delete);
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
        }

        /// <summary>
        /// 按条件筛选[Tb_HSPR_CustomerCardDoorRange]方法
        /// </summary>
        /// <param name="Item">客户门卡楼盘范围[Tb_HSPR_CustomerCardDoorRange]实体类</param>
        /// <returns>查询结果集</returns>
        public DataTable HSPR_CustomerDoorRange_Filter(ref TbHSPRCustomerCardDoorRange Item)
        {
            // Filter conditions come from the caller's door-range entity as the builder reads it.
            RDAHSPRCustomerCardDoorRange thevalue = new RDAHSPRCustomerCardDoorRange();
            thevalue.Item = Item;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Filter);
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
            return Table;
        }

        /// <summary>
        /// 按条件筛选[Tb_HSPR_CustomerCardDoorRange]分页方法
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总行数</param>
        /// <param name="SQLEx">筛选语句</param>
        /// <param name="PageNo">当前页码数</param>
        /// <param name="PageSize">当前行数</param>
        /// <returns>查询结果集</returns>
        public DataTable HSPR_CustomerDoorRange_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Table = null;
            String TableName = "Tb_HSPR_CustomerCardDoorRange";
            String Params = "*";
            // Same paging setup as the door-type list, keyed and sorted on DoorRangeID.
            String KeyIndexName = "DoorRangeID";
            int Fields = 0;
            String CriteriaEx = "";
            String sortname = "DoorRangeID";
            int sortorder = 0;
            CriteriaEx += " " + SQLEx;
            // The out parameters are again passed Counts first, matching the helper's order and
            // not this method's.
            Table = GetProcCutPages(out Counts, out pageCount, TableName, Params, PageSize, PageNo, KeyIndexName, Fields, CriteriaEx, sortname, sortorder);
            return Table;
        }
        #endregion


        #region 客户门卡【Tb_HSPR_CustomerCardDoor】 --2015/05/16
        /// <summary>
        /// 插入[Tb_HSPR_CustomerCardDoor]记录方法
        /// </summary>
        /// <param name="Item">客户门卡[Tb_HSPR_CustomerCardDoor]实体类</param>
        public void HSPR_CustomerDoor_Insert(ref TbHSPRCustomerCardDoor Item)
        {
            // Door-card insert through RDAHSPRCustomerCardDoor, in the same pattern as the type
            // and range inserts.
            RDAHSPRCustomerCardDoor thevalue = new RDAHSPRCustomerCardDoor();
            thevalue.Item = Item;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Insert);
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
        }


        /// <summary>
        /// 更新[Tb_HSPR_CustomerCardDoor]记录方法
        /// </summary>
        /// <param name="Item">客户门卡[Tb_HSPR_CustomerCardDoor]实体类</param>
        public void HSPR_CustomerDoor_Update(ref TbHSPRCustomerCardDoor Item)
        {
            // Door-card update; the builder decides which fields of Item are written.
            RDAHSPRCustomerCardDoor thevalue = new RDAHSPRCustomerCardDoor();
            thevalue.Item = Item;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Update);
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
        }

        /// <summary>
        /// 删除[Tb_HSPR_CustomerCardDoor]记录方法
        /// </summary>
        /// <param name="DoorID">标识</param>
        public void HSPR_CustomerDoor_Delete(Int64 DoorID)
        {
            RDAHSPRCustomerCardDoor thevalue = new RDAHSPRCustomerCardDoor();
            // Only DoorID is set on the builder's Item for the Delete command.
            thevalue.Item.DoorID = DoorID;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Delete);
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
        }

        /// <summary>
        /// 按条件筛选[Tb_HSPR_CustomerCardDoor]方法
        /// </summary>
        /// <param name="Item">客户门卡[Tb_HSPR_CustomerCardDoor]实体类</param>
        /// <returns>查询结果集</returns>
        public DataTable HSPR_CustomerDoor_Filter(ref TbHSPRCustomerCardDoor Item)
        {
            // Filters door cards by whatever fields of Item the builder uses as conditions.
            RDAHSPRCustomerCardDoor thevalue = new RDAHSPRCustomerCardDoor();
            thevalue.Item = Item;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Filter);
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
            return Table;
        }

        /// <summary>
        /// 按条件筛选[Tb_HSPR_CustomerCardDoor]分页方法
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总行数</param>
        /// <param name="SQLEx">筛选语句</param>
        /// <param name="PageNo">当前页码数</param>
        /// <param name="PageSize">当前行数</param>
        /// <returns>查询结果集</returns>
        public DataTable HSPR_CustomerDoor_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Table = null;
            // This list pages over the view view_HSPR_CustomerDoor_Filter, not over
            // Tb_HSPR_CustomerCardDoor, so SQLEx criteria apply to the view's columns.
            String TableName = "view_HSPR_CustomerDoor_Filter";
            String Params = "*";
            // DoorID serves as both key and sort column, so the view must expose a DoorID column.
            String KeyIndexName = "DoorID";
            int Fields = 0;
            String CriteriaEx = "";
            String sortname = "DoorID";
            int sortorder = 0;
            CriteriaEx += " " + SQLEx;
            Table = GetProcCutPages(out Counts, out pageCount, TableName, Params, PageSize, PageNo, KeyIndexName, Fields, CriteriaEx, sortname, sortorder);
            return Table;
        }

        #endregion

         #region 客户智能锁门禁类型【Tb_HSPR_CustIntercomType】 --2015/05/16
        /// <summary>
        /// 插入[Tb_HSPR_CustIntercomType]记录方法
        /// </summary>
        /// <param name="Item">客户智能锁门禁类型[Tb_HSPR_CustIntercomType]实体类</param>
        public void HSPR_CustIntercomType_Insert(ref TbHSPRCustIntercomType Item)
        {
            // Intercom-type insert, in the same builder pattern as the door records.
            RDAHSPRCustIntercomType thevalue = new RDAHSPRCustIntercomType();
            thevalue.Item = Item;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Insert);
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
        }


        /// <summary>
        /// 更新[Tb_HSPR_CustIntercomType]记录方法
        /// </summary>
        /// <param name="Item">客户智能锁门禁类型[Tb_HSPR_CustIntercomType]实体类</param>
        public void HSPR_CustIntercomType_Update(ref TbHSPRCustIntercomType Item)
        {
            // Intercom-type update through RDAHSPRCustIntercomType.
            RDAHSPRCustIntercomType thevalue = new RDAHSPRCustIntercomType();
            thevalue.Item = Item;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Update);
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
        }

        /// <summary>
        /// 删除[Tb_HSPR_CustIntercomType]记录方法
        /// </summary>
        /// <param name="IntercomTypeID">标识</param>
        public void HSPR_CustIntercomType_Delete(Int64 IntercomTypeID)
        {
            RDAHSPRCustIntercomType thevalue = new RDAHSPRCustIntercomType();
            // Only IntercomTypeID is set before the Delete command is built.
            thevalue.Item.IntercomTypeID = IntercomTypeID;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Delete);
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
        }

        /// <summary>
        /// 按条件筛选[Tb_HSPR_CustIntercomType]方法
        /// </summary>
        /// <param name="Item">客户智能锁门禁类型[Tb_HSPR_CustIntercomType]实体类</param>
        /// <returns>查询结果集</returns>
        public DataTable HSPR_CustIntercomType_Filter(ref TbHSPRCustIntercomType Item)
        {
            // Filters intercom types using the fields of Item that the builder reads.
            RDAHSPRCustIntercomType thevalue = new RDAHSPRCustIntercomType();
            thevalue.Item = Item;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Filter);
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
            return Table;
        }

        /// <summary>
        /// 按条件筛选[Tb_HSPR_CustIntercomType]分页方法
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总行数</param>
        /// <param name="SQLEx">筛选语句</param>
        /// <param name="PageNo">当前页码数</param>
        /// <param name="PageSize">当前行数</param>
        /// <returns>查询结果集</returns>
        public DataTable HSPR_CustIntercomType_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Table = null;
            String TableName = "Tb_HSPR_CustIntercomType";
            String Params = "*";
            // Paged on the table itself, keyed and sorted on IntercomTypeID, with the same
            // criteria handling as the other lists.
            String KeyIndexName = "IntercomTypeID";
            int Fields = 0;
            String CriteriaEx = "";
            String sortname = "IntercomTypeID";
            int sortorder = 0;
            CriteriaEx += " " + SQLEx;
            Table = GetProcCutPages(out Counts, out pageCount, TableName, Params, PageSize, PageNo, KeyIndexName, Fields, CriteriaEx, sortname, sortorder);
            return Table;
        }
        #endregion

        #region 客户智能锁门禁【Tb_HSPR_CustIntercom】 --2015/05/16
        /// <summary>
        /// 插入[Tb_HSPR_CustIntercom]记录方法
        /// </summary>
        /// <param name="Item">客户智能锁门禁[Tb_HSPR_CustIntercom]实体类</param>
        /// <returns>查询结果集</returns>
        public DataTable HSPR_CustIntercom_Insert(ref TbHSPRCustIntercom Item)
        {
            // Unlike the other insert methods here, this one returns the table that
            // DAccess.DataTable produces for the insert, so callers can read any rows the command
            // yields.
            RDAHSPRCustIntercom thevalue = new RDAHSPRCustIntercom();
            thevalue.Item = Item;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Insert);
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
            return Table;
        }
        #endregion
    }
}
