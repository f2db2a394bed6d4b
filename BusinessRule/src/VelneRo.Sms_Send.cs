/*
 * Exposes the short-message tables and two planning tables (budget and revenue estimates) to
 * callers as methods on the shared partial class VelneRo. Each method builds a DbParamters command
 * and runs it through DAccess. Some methods fill the command by hand with a stored procedure name,
 * its parameter list and typed or sized values. Others hand an entity to an RDA helper together
 * with a DbParamtersEnum operation and let the helper produce the command. After its database
 * call, each method that uses DAccess directly calls Dispose(). The paging methods instead pass a
 * view name, key and order fields and the caller's condition text to GetProcCutPages.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Sms;
using DBComTables.TELTEVIA;
using RuleDataAchieve;
using RuleDataAchieve.Sms;
using RuleDataAchieve.HSPR;

namespace BusinessRule
{
    /// <summary>
    /// 通用业务规则类
    /// </summary>
    public partial class VelneRo
    {

        //------------------------------------------------------------
        //短信模块
        //------------------------------------------------------------

        #region 短信信息（tb_Sms_Info）
        //2011-06-23
        //------------------------------------------------------------

        /// <summary>
        /// 短信信息表过滤查询
        /// </summary>
        /// <param name="Item"> TbSmsInfo</param>
        public DataTable Sms_Info_Base_Filter(ref TbSmsInfo Item)
        {
            // The RDA helper holds the caller's entity so that SQLParamters can read its fields
            // when it builds the filter command; Item is passed by ref but this method never
            // reassigns it.
            RDASmsInfo RDABase = new RDASmsInfo();
            RDABase.Item = Item;

            // DbParamtersEnum.Filter selects the query form of the command, so the same helper can
            // also produce the Insert, Update and Delete commands used elsewhere in this class.
            DbParamters DB_P = RDABase.SQLParamters(DbParamtersEnum.Filter);

            // The rows come back as a DataTable and are returned to the caller unchanged; an empty
            // result gives a table with no rows, which the method does not check.
            DataTable dt = DAccess.DataTable(DB_P);
            // Dispose() runs after the table has been filled, so the returned DataTable is already
            // built before the instance's cleanup. This read-then-Dispose order repeats in every
            // method below that calls DAccess itself.
            Dispose();

            return dt;
        }

        #region ------------ CutPage --------

        ///短信信息表分页
        /// <summary>
        ///短信信息表分页
        /// </summary>
        /// <param name="pageCount">返回总页数 (out)</param>
        /// <param name="Counts">返回总行数   (out)</param>
        /// <param name="SQLEx">条件表达式</param>
        /// <param name="PageNo">返回页码</param>
        /// <param name="PageSize">每页行数</param>
        /// <returns></returns>
        public DataTable Sms_Info_CutPage(out int pageCount, out int Counts,
                                            string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // Paging reads from a view rather than from the base table, and tableFields "*"
            // returns every column the view exposes.
            string tableName = "view_Sms_Info_Filter";
            string tableFields = "*";
            string strKeyFld = "IID";//主键
            // Two separate sort flags are passed: isDESC goes with the key field strKeyFld and
            // isDesc goes with the order field strOrder. Both are 0 here.
            int isDESC = 0;//是否升序
            string strWhere = "";

            string strOrder = "IID"; //排序字段
            int isDesc = 0;

            // The condition is prefixed with a single space before it is handed on. For example,
            // SQLEx " AND CommID=5" becomes "  AND CommID=5", and a null SQLEx yields just " "
            // because C# string concatenation treats null as empty.
            strWhere = " ";
            strWhere += SQLEx;
            // GetProcCutPages takes the row count first and the page count second, the reverse of
            // this method's own out parameters. It also takes PageSize before PageNo, so keep this
            // argument order if the call is edited.
            dt = GetProcCutPages(out Counts, out pageCount, tableName, tableFields,
                            PageSize, PageNo, strKeyFld, isDESC, strWhere, strOrder, isDesc);

            return dt;
        }

        #endregion ---------------------
        #endregion

        #region 短信发送表（tb_Sms_Send）
        //2011-06-23
        //------------------------------------------------------------

        /// <summary>
        ///存储过程批量插入短信信息
        /// </summary>
        public void Sms_Send_Insert(string OrganCode, int CommID, string Mobile, string Message,
                                            string UserCode, string SendAtTime, string SiSMSID)
        {
            // The command is built by hand rather than by an RDA helper: CommandText names the
            // stored procedure, and CommandType.StoredProcedure tells the data layer not to treat
            // it as SQL text.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_Send_Insert";
            DB_P.CommandType = CommandType.StoredProcedure;
            // ProcParamters lists the procedure's parameter names with the @ prefix, and the Add
            // calls below supply a value under each of those names without the prefix.
            DB_P.ProcParamters = "@OrganCode,@CommID,@Mobile,@Message,@UserCode,@SendAtTime,@SiSMSID";
            DB_P.Add("OrganCode", OrganCode, 20);
            DB_P.Add("CommID", CommID, SqlDbType.Int);
            DB_P.Add("Mobile", Mobile, 20);
            DB_P.Add("Message", Message, 2000);
            DB_P.Add("UserCode", UserCode, 20);
            // SendAtTime arrives as a string but is declared as SqlDbType.DateTime, so the text
            // must be in a form that converts to a date when the command runs.
            DB_P.Add("SendAtTime", SendAtTime, SqlDbType.DateTime);
            DB_P.Add("SiSMSID", SiSMSID, 50);

            // Excute is used because this procedure returns no rows that the method reads; nothing
            // is returned to the caller.
            DAccess.Excute(DB_P);
            Dispose();
        }

        /// <summary>
        ///短信批量插入（实时发送）
        /// </summary>
        public void Sms_Send_BatchIns(string OrganCode, string UserCode)
        {
            // Only the organisation code and user code are sent; which pending messages the
            // procedure batches is decided by Proc_Sms_Send_BatchIns itself.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_Send_BatchIns";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@OrganCode,@UserCode";
            DB_P.Add("OrganCode", OrganCode, 20);
            DB_P.Add("UserCode", UserCode, 20);

            DAccess.Excute(DB_P);
            Dispose();
        }

        /// <summary>
        ///短信发送（取得前面几条）
        /// </summary>
        public DataTable Sms_send_TopFilter(string SQLEx, int Num)
        {
            // SQLEx is a raw condition expression declared with size 1000, and Num is the row
            // limit handed to the procedure. For example, Num = 10 asks Proc_Sms_send_TopFilter
            // for at most its first ten matches.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_send_TopFilter";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@SQLEx,@Num";
            DB_P.Add("SQLEx", SQLEx, 1000);
            DB_P.Add("Num", Num, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();

            return dt;
        }

        /// <summary>
        ///短信发送（取得前面几条）
        /// </summary>
        public DataTable Sms_send_TopMultiFilter(string SQLEx, int Num)
        {
            // This method has the same parameters as Sms_send_TopFilter and differs only in
            // calling Proc_Sms_send_TopMultiFilter, so callers choose between the two procedures
            // by method.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_send_TopMultiFilter";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@SQLEx,@Num";
            DB_P.Add("SQLEx", SQLEx, 1000);
            DB_P.Add("Num", Num, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();

            return dt;
        }

        /// <summary>
        ///短信发送（删除）
        /// </summary>
        public void Sms_Send_Delete(string SiSMSID, string ErrMsg)
        {
            // The send record is identified by SiSMSID, declared with size 50. ErrMsg, declared
            // with size 1000, travels with the delete so the procedure receives the failure text
            // in the same call.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_Send_Delete";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@SiSMSID,@ErrMsg";
            DB_P.Add("SiSMSID", SiSMSID, 50);
            DB_P.Add("ErrMsg", ErrMsg, 1000);

            DAccess.Excute(DB_P);
            Dispose();
        }

        #region ------------ CutPage --------

        ///短信发送表分页
        /// <summary>
        ///短信发送表分页
        /// </summary>
        /// <param name="pageCount">返回总页数 (out)</param>
        /// <param name="Counts">返回总行数   (out)</param>
        /// <param name="SQLEx">条件表达式</param>
        /// <param name="PageNo">返回页码</param>
        /// <param name="PageSize">每页行数</param>
        /// <returns></returns>
        public DataTable Sms_Send_CutPage(out int pageCount, out int Counts,
                                            string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // The view for the send table is paged on CutID rather than IID.
            string tableName = "view_Sms_Send_Filter";
            string tableFields = "*";
            string strKeyFld = "CutID";//主键
            // This is the only paging method in the class that passes 1 for the key-field flag;
            // every other paging method passes 0.
            int isDESC = 1;//是否升序
            string strWhere = "";

            string strOrder = "CutID"; //排序字段
            int isDesc = 0;

            strWhere = " ";
            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, tableName, tableFields,
                            PageSize, PageNo, strKeyFld, isDESC, strWhere, strOrder, isDesc);

            return dt;
        }

        #endregion ---------------------
        #endregion

        #region 已发送短信（tb_Sms_HasSend）
        //2011-06-23
        //------------------------------------------------------------

        /// <summary>
        ///已发送短信（存储过程）过滤查询
        /// </summary>
        public DataTable Sms_HasSend_Filter(string SQLEx)
        {
            // The filter runs through a stored procedure that receives the whole condition string,
            // instead of through an RDA helper with an entity.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_HasSend_Filter";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@SQLEx";
            DB_P.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();

            return dt;
        }

        #region ------------ CutPage --------

        ///已发送短信表分页
        /// <summary>
        ///已发送短信表分页
        /// </summary>
        /// <param name="pageCount">返回总页数 (out)</param>
        /// <param name="Counts">返回总行数   (out)</param>
        /// <param name="SQLEx">条件表达式</param>
        /// <param name="PageNo">返回页码</param>
        /// <param name="PageSize">每页行数</param>
        /// <returns></returns>
        public DataTable Sms_HasSend_CutPage(out int pageCount, out int Counts,
                                            string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // The sent-message view is paged on CutID with both sort flags set to 0.
            string tableName = "view_Sms_HasSend_Filter";
            string tableFields = "*";
            string strKeyFld = "CutID";//主键
            int isDESC = 0;//是否升序
            string strWhere = "";

            string strOrder = "CutID"; //排序字段
            int isDesc = 0;

            strWhere = " ";
            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, tableName, tableFields,
                            PageSize, PageNo, strKeyFld, isDESC, strWhere, strOrder, isDesc);

            return dt;
        }

        #endregion ---------------------

        /// <summary>
        ///短信发送表读每个应用程序最大日期
        /// </summary>
        public string Sms_HasSend_MaxDate(string AppID)
        {
            // Starts empty so that a caller gets "" when the procedure returns no rows.
            string StatusDate = "";
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_HasSend_MaxDate";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@AppID";
            DB_P.Add("AppID", AppID, 20);

            DataTable dt = DAccess.DataTable(DB_P);

            // Only the first column of the first row is read. If that cell is NULL,
            // DBNull.ToString() also yields "", so an empty string covers both the no-row case and
            // the NULL-date case.
            if (dt.Rows.Count > 0)
            {
                StatusDate = dt.Rows[0][0].ToString();
            }

            // The local table is disposed here because, unlike the filter methods, this method
            // returns a string rather than the table.
            dt.Dispose();
            Dispose();

            return StatusDate;
        }

        /// <summary>
        ///短信更新状态
        /// </summary>
        public void Sms_HasSend_UpdateStatus(string SiSMSID, string MasSMSID, string GwSMSID,
                                               string Mobile, string SmsStatus, string StatusDate, string AppID)
        {
            // A status update for one message is keyed by the local SiSMSID together with two
            // further ids, and is scoped by Mobile and AppID. All id strings are declared with
            // size 50.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_HasSend_UpdateStatus";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@SiSMSID,@MasSMSID,@GwSMSID,@Mobile,@SmsStatus,@StatusDate,@AppID";
            DB_P.Add("SiSMSID", SiSMSID, 50);
            DB_P.Add("MasSMSID", MasSMSID, 50);
            DB_P.Add("GwSMSID", GwSMSID, 50);
            DB_P.Add("Mobile", Mobile, 20);
            DB_P.Add("SmsStatus", SmsStatus, 20);
            // StatusDate is passed in as a string and declared as SqlDbType.DateTime, the same
            // pattern as SendAtTime in Sms_Send_Insert.
            DB_P.Add("StatusDate", StatusDate, SqlDbType.DateTime);
            DB_P.Add("AppID", AppID, 20);

            DAccess.Excute(DB_P);
            Dispose();


        }

        /// <summary>
        ///美联软通配的参数更新短信发送状态
        /// </summary>
        public void Sms_HasSend_UpdateStatus_OL(string SiSMSID, string SMID,
                                             string Mobile, int StatusCode, string SmsStatus, string StatusDate)
        {
            // This is the alternative status-update path, which uses an SMID and an integer
            // StatusCode in place of the two gateway ids and the AppID.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_HasSend_UpdateStatus_OL";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters =
                    "@SiSMSID,@SMID,@Mobile,@StatusCode,@SmsStatus,@StatusDate";
            // SiSMSID keeps size 50, while SMID is declared with size 20, shorter than the id
            // fields in Sms_HasSend_UpdateStatus.
            DB_P.Add("SiSMSID", SiSMSID, 50);
            DB_P.Add("SMID", SMID, 20);
            DB_P.Add("Mobile", Mobile, 20);
            DB_P.Add("StatusCode", StatusCode, SqlDbType.Int);
            DB_P.Add("SmsStatus", SmsStatus, 20);
            DB_P.Add("StatusDate", StatusDate, SqlDbType.DateTime);

            DAccess.Excute(DB_P);
            Dispose();
        }

        /// <summary>
        ///短信发送表（取得前面几条）
        /// </summary>
        public DataTable Sms_HasSend_TopFilter(string SQLEx, int Num)
        {
            // This returns a top-N slice of the sent-message table; Num bounds the row count in
            // the same way as in Sms_send_TopFilter.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_HasSend_TopFilter";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@SQLEx,@Num";
            DB_P.Add("SQLEx", SQLEx, 1000);
            DB_P.Add("Num", Num, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();

            return dt;
        }

        // 短信发送表（状态统计）
        //------------------------------------------------------------

        /// <summary>
        ///短信发送表（状态统计）过滤查询
        /// </summary>
        public DataTable Sms_HasSend_FilterCounts(string SQLEx)
        {
            // The procedure receives the same kind of condition string as Sms_HasSend_Filter, but
            // returns per-status counts rather than message rows.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_HasSend_FilterCounts";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@SQLEx";
            DB_P.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();

            return dt;
        }

        #endregion

        #region 短信回复（tb_Sms_Accept）
        //2011-06-23
        //------------------------------------------------------------

        /// <summary>
        ///短信回复（存储过程）过滤查询
        /// </summary>
        public DataTable Sms_Accept_Filter(string SQLEx)
        {
            // Replies are filtered through a stored procedure that receives the raw condition
            // string, which is declared with size 1000.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_Accept_Filter";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@SQLEx";
            DB_P.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();

            return dt;
        }

        #region ------------ CutPage --------

        ///短信回复表分页
        /// <summary>
        ///短信回复表分页
        /// </summary>
        /// <param name="pageCount">返回总页数 (out)</param>
        /// <param name="Counts">返回总行数   (out)</param>
        /// <param name="SQLEx">条件表达式</param>
        /// <param name="PageNo">返回页码</param>
        /// <param name="PageSize">每页行数</param>
        /// <returns></returns>
        public DataTable Sms_Accept_CutPage(out int pageCount, out int Counts,
                                            string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // The reply view is paged on CutID, with both sort flags at 0.
            string tableName = "view_Sms_Accept_Filter";
            string tableFields = "*";
            string strKeyFld = "CutID";//主键
            int isDESC = 0;//是否升序
            string strWhere = "";

            string strOrder = "CutID"; //排序字段
            int isDesc = 0;

            strWhere = " ";
            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, tableName, tableFields,
                            PageSize, PageNo, strKeyFld, isDESC, strWhere, strOrder, isDesc);

            return dt;
        }

        #endregion ---------------------

        /// <summary>
        ///短信回复表读每个应用程序最大日期
        /// </summary>
        public string Sms_Accept_MaxDate(string AppID)
        {
            // This mirrors Sms_HasSend_MaxDate, but for replies. It returns "" when there are no
            // rows or the date cell is NULL.
            string ReceiveDate = "";
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_Accept_MaxDate";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@AppID";
            DB_P.Add("AppID", AppID, 20);

            DataTable dt = DAccess.DataTable(DB_P);

            // Only row 0, column 0 is read; any further rows or columns the procedure returns are
            // ignored.
            if (dt.Rows.Count > 0)
            {
                ReceiveDate = dt.Rows[0][0].ToString();
            }

            dt.Dispose();
            Dispose();

            return ReceiveDate;
        }

        /// <summary>
        /// 短信回复插入
        /// </summary>
        public void Sms_Accept_Insert(string SMSID, string MasSMSID, string ExtCode, string Mobile,
                                         string Message, int MsgFormat, string ReceiveDate, string AppID)
        {
            // An incoming reply is stored with both its own SMSID and a MasSMSID, plus an ExtCode
            // declared with size 30, which is longer than Mobile at 20.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_Accept_Insert";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@SMSID,@MasSMSID,@ExtCode,@Mobile,@Message,@MsgFormat,@ReceiveDate,@AppID";
            DB_P.Add("SMSID", SMSID, 50);
            DB_P.Add("MasSMSID", MasSMSID, 50);
            DB_P.Add("ExtCode", ExtCode, 30);
            DB_P.Add("Mobile", Mobile, 20);
            DB_P.Add("Message", Message, 2000);
            // MsgFormat is sent as SqlDbType.SmallInt even though the C# parameter is an int, so
            // values outside the smallint range, -32768 to 32767, cannot be stored as given.
            DB_P.Add("MsgFormat", MsgFormat, SqlDbType.SmallInt);
            DB_P.Add("ReceiveDate", ReceiveDate, SqlDbType.DateTime);
            DB_P.Add("AppID", AppID, 20);

            DAccess.Excute(DB_P);
            Dispose();
        }

        /// <summary>
        /// 短信回复插入美联软通版
        /// </summary>
        public void Sms_Accept_Insert_OL(string SMSID, string ExtCode, string Mobile, string Message,
                                                string ReceiveDate)
        {
            // This is the reduced insert form, with no MasSMSID, MsgFormat or AppID; its field
            // sizes match those used by Sms_Accept_Insert.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_Accept_Insert_OL";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@SMSID,@ExtCode,@Mobile,@Message,@ReceiveDate";
            DB_P.Add("SMSID", SMSID, 50);
            DB_P.Add("ExtCode", ExtCode, 30);
            DB_P.Add("Mobile", Mobile, 20);
            DB_P.Add("Message", Message, 2000);
            DB_P.Add("ReceiveDate", ReceiveDate, SqlDbType.DateTime);

            DAccess.Excute(DB_P);
            Dispose();
        }

        /// <summary>
        ///短信回复表更新 标记为已回复
        /// </summary>
        public void Sms_Accept_Reply(string SMSID, string ReplyMsg, string ReplyerCode)
        {
            // Marks a reply as answered by recording the reply text and the code of the person who
            // replied.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_Accept_Reply";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@SMSID,@ReplyMsg,@ReplyerCode";
            // Here SMSID is declared as SqlDbType.UniqueIdentifier, whereas the insert methods
            // send SMSID as a string of size 50, so the value passed must parse as a GUID.
            DB_P.Add("SMSID", SMSID, SqlDbType.UniqueIdentifier);
            DB_P.Add("ReplyMsg", ReplyMsg, 2000);
            DB_P.Add("ReplyerCode", ReplyerCode, 20);

            DAccess.Excute(DB_P);
            Dispose();
        }

        /// <summary>
        ///短信回复表是否存在手机号码
        /// </summary>
        public bool Sms_Accept_IsExistMobile(string ExtCode, string Mobile)
        {
            // The flag defaults to false, so a query that returns no rows reports that the mobile
            // number is not present.
            bool ExistFlag = false;
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_Accept_IsExistMobile";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@ExtCode,@Mobile";
            DB_P.Add("ExtCode", ExtCode, 30);
            DB_P.Add("Mobile", Mobile, 20);

            DataTable dt = DAccess.DataTable(DB_P);
            // Existence is judged only by row count. For example, one returned row gives true and
            // zero rows gives false, and no column values are inspected.
            if (dt.Rows.Count > 0)
            {
                ExistFlag = true;
            }
            dt.Dispose();
            Dispose();
            return ExistFlag;
        }

        #endregion

        #region 系统短信回应（system.tb_Sms_Accept）
        //2011-06-23
        //------------------------------------------------------------

        /// <summary>
        ///系统（店小二人）短信回复（存储过程）过滤查询
        /// </summary>
        public DataTable System_SmsAccept_Filter(string SQLEx)
        {
            // This reads replies from the separate system reply table, again through a procedure
            // that takes the raw condition string.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_System_SmsAccept_Filter";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@SQLEx";
            DB_P.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();

            return dt;
        }

        /// <summary>
        ///系统（店小二人）短信回复（取得前面几条）
        /// </summary>
        public DataTable System_SmsAccept_TopFilter(string SQLEx, int Num)
        {
            // This is the top-N variant for the system reply table, with Num as the row limit.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_System_SmsAccept_TopFilter";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@SQLEx,@Num";
            DB_P.Add("SQLEx", SQLEx, 1000);
            DB_P.Add("Num", Num, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();

            return dt;
        }

        /// <summary>
        /// 系统（店小二人）短信回复插入
        /// </summary>
        public void System_SmsAccept_Insert(string SMSID, string ExtCode, string Mobile, string Message,
                                                string ReceiveDate)
        {
            // The parameter set and sizes match Sms_Accept_Insert_OL, but the rows go to the
            // system reply procedure instead.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_System_SmsAccept_Insert";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@SMSID,@ExtCode,@Mobile,@Message,@ReceiveDate";
            DB_P.Add("SMSID", SMSID, 50);
            DB_P.Add("ExtCode", ExtCode, 30);
            DB_P.Add("Mobile", Mobile, 20);
            DB_P.Add("Message", Message, 2000);
            DB_P.Add("ReceiveDate", ReceiveDate, SqlDbType.DateTime);

            DAccess.Excute(DB_P);
            Dispose();
        }

        /// <summary>
        ///系统（店小二人）短信回复（删除）
        /// </summary>
        public void System_SmsAccept_Delete(string SMSID)
        {
            // Deletes by SMSID sent as a string of size 50, not as the UniqueIdentifier type used
            // in Sms_Accept_Reply.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_System_SmsAccept_Delete";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@SMSID";
            DB_P.Add("SMSID", SMSID, 50);

            DAccess.Excute(DB_P);
            Dispose();
        }

        #endregion

        #region 短信自动发送表（tb_Sms_AutoSend）
        //2011-07-26

        /// <summary>
        /// 短信自动发送表表插入
        /// </summary>
        public void Sms_AutoSend_Base_Insert(ref TbSmsAutoSend Item)
        {
            // The auto-send entity is handed to its RDA helper, and DbParamtersEnum.Insert makes
            // SQLParamters build the insert command from the entity's fields.
            RDASmsAutoSend RDABase = new RDASmsAutoSend();
            RDABase.Item = Item;

            DbParamters DB_P = RDABase.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(DB_P);
            Dispose();
        }

        /// <summary>
        ///短信自动发送表表更新
        /// </summary>
        public void Sms_AutoSend_Base_Update(ref TbSmsAutoSend Item)
        {
            // The update command is produced by the same helper from the full entity, so the
            // fields that are set on Item decide what is written.
            RDASmsAutoSend RDABase = new RDASmsAutoSend();
            RDABase.Item = Item;

            DbParamters DB_P = RDABase.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(DB_P);
            Dispose();
        }

        /// <summary>
        /// 短信自动发送表表删除
        /// </summary>
        public void Sms_AutoSend_Base_Delete(long IID)
        {
            // For delete, no caller entity is used. Only the IID on the helper's own Item is set
            // before the Delete command is built.
            RDASmsAutoSend RDABase = new RDASmsAutoSend();
            RDABase.Item.IID = IID;

            DbParamters DB_P = RDABase.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(DB_P);
            Dispose();
        }

        /// <summary>
        ///短信自动发送表表过滤查询
        /// </summary>
        /// <param name="Item"> TbSmsAutoSend</param>
        public DataTable Sms_AutoSend_Base_Filter(ref TbSmsAutoSend Item)
        {
            // The filter form is built from whatever fields the caller set on Item, and the
            // resulting rows are returned as a DataTable.
            RDASmsAutoSend RDABase = new RDASmsAutoSend();
            RDABase.Item = Item;

            DbParamters DB_P = RDABase.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();

            return dt;
        }

        /// <summary>
        /// 单笔短信自动发送执行后修改发送时间
        /// </summary>
        public void Sms_AutoSend_UpdateSendDate(long IID)
        {
            // After one auto-send has run, this stamps its send time. The record is identified by
            // IID, which is declared as SqlDbType.BigInt to match the long parameter.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_AutoSend_UpdateSendDate";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@IID";
            DB_P.Add("IID", IID, SqlDbType.BigInt);

            DAccess.Excute(DB_P);
            Dispose();
        }

        #endregion

        #region 短信发送小区权限表（tb_Sms_Limit）
        //2011-09-24

        /// <summary>
        /// 短信发送小区权限表表插入
        /// </summary>
        public void Sms_Limit_Base_Insert(ref TbSmsLimit Item)
        {
            // The limit entity goes through RDASmsLimit with the Insert operation, the same
            // pattern as the auto-send table.
            RDASmsLimit RDABase = new RDASmsLimit();
            RDABase.Item = Item;

            DbParamters DB_P = RDABase.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(DB_P);
            Dispose();
        }

        /// <summary>
        ///短信发送小区权限表表更新
        /// </summary>
        public void Sms_Limit_Base_Update(ref TbSmsLimit Item)
        {
            // The whole entity is given to the helper, which builds the update command from it.
            RDASmsLimit RDABase = new RDASmsLimit();
            RDABase.Item = Item;

            DbParamters DB_P = RDABase.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(DB_P);
            Dispose();
        }

        /// <summary>
        /// 短信发送小区权限表表删除
        /// </summary>
        public void Sms_Limit_Base_Delete(long IID)
        {
            // As with the other Delete methods, only the key IID is placed on the helper's own
            // Item.
            RDASmsLimit RDABase = new RDASmsLimit();
            RDABase.Item.IID = IID;

            DbParamters DB_P = RDABase.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(DB_P);
            Dispose();
        }

        /// <summary>
        ///短信发送小区权限表过滤查询
        /// </summary>
        /// <param name="Item"> TbSmsLimit</param>
        public DataTable Sms_Limit_Base_Filter(ref TbSmsLimit Item)
        {
            // This filters the limit table by the fields set on the caller's entity.
            RDASmsLimit RDABase = new RDASmsLimit();
            RDABase.Item = Item;

            DbParamters DB_P = RDABase.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();

            return dt;
        }

        #region ------------ CutPage --------

        ///短信发送小区权限表表分页
        /// <summary>
        ///短信发送小区权限表表分页
        /// </summary>
        /// <param name="pageCount">返回总页数 (out)</param>
        /// <param name="Counts">返回总行数   (out)</param>
        /// <param name="SQLEx">条件表达式</param>
        /// <param name="PageNo">返回页码</param>
        /// <param name="PageSize">每页行数</param>
        /// <returns></returns>
        public DataTable Sms_Limit_CutPage(out int pageCount, out int Counts,
                                            string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // The limit view is paged on IID with both sort flags at 0.
            string tableName = "view_Sms_Limit_Filter";
            string tableFields = "*";
            string strKeyFld = "IID";//主键
            int isDESC = 0;//是否升序
            string strWhere = "";

            string strOrder = "IID"; //排序字段
            int isDesc = 0;

            strWhere = " ";
            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, tableName, tableFields,
                            PageSize, PageNo, strKeyFld, isDESC, strWhere, strOrder, isDesc);

            return dt;
        }

        #endregion ---------------------

        #region 自定义


        /// <summary>
        ///检查小区是否开启了短信功能
        /// </summary>
        public DataTable Sms_Limit_IsSend(int CommID)
        {
            // The raw table for the given CommID is returned for the caller to interpret; this
            // method does not reduce it to a boolean.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_Limit_IsSend";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@CommID";
            DB_P.Add("CommID", CommID, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();

            return dt;
        }

        /// <summary>
        ///检查小区-发送日期是否超过限制日发送量
        /// </summary>
        public DataTable Sms_Limit_FilterCount(int CommID)
        {
            // This also returns the procedure's table as is, so the caller compares the counts
            // against the daily limit itself.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_Sms_Limit_FilterCount";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters = "@CommID";
            DB_P.Add("CommID", CommID, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();

            return dt;
        }

        #endregion
        #endregion

        #region 收入测算表（HSPR.TbHSPRRevenueEstimatesSetting）
        //2013-01-29
        #region 基本的增删改查等操作

        /// <summary>
        /// 收入测算表插入
        /// </summary>
        public void HSPR_RevenueEstimatesSetting_Insert(ref TbHSPRRevenueEstimatesSetting Item)
        {
            // The revenue-estimate entity goes through its RDA helper with the Insert operation,
            // like the SMS helpers above.
            RDAHSPRRevenueEstimatesSetting RDABase = new RDAHSPRRevenueEstimatesSetting();
            RDABase.Item = Item;

            DbParamters DB_P = RDABase.SQLParamters(DbParamtersEnum.Insert);

            // Unlike the SMS insert methods, this runs the command through DAccess.DataTable, and
            // the resulting table is neither read nor returned.
            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();
        }

        /// <summary>
        ///收入测算表更新
        /// </summary>
        public void HSPR_RevenueEstimatesSetting_Update(ref TbHSPRRevenueEstimatesSetting Item)
        {
            // The update command is built from the full entity and executed through
            // DAccess.DataTable, and the result is discarded.
            RDAHSPRRevenueEstimatesSetting RDABase = new RDAHSPRRevenueEstimatesSetting();
            RDABase.Item = Item;

            DbParamters DB_P = RDABase.SQLParamters(DbParamtersEnum.Update);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();
        }

        /// <summary>
        /// 收入测算表删除
        /// </summary>
        public void HSPR_RevenueEstimatesSetting_Delete(long IID)
        {
            // Only the key IID is set on the helper's own Item before the Delete command is built.
            RDAHSPRRevenueEstimatesSetting RDABase = new RDAHSPRRevenueEstimatesSetting();
            RDABase.Item.IID = IID;

            DbParamters DB_P = RDABase.SQLParamters(DbParamtersEnum.Delete);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();
        }

        /// <summary>
        ///收入测算表过滤查询
        /// </summary>
        /// <param name="Item"> TbHSPRRevenueEstimatesSetting</param>
        public DataTable HSPR_RevenueEstimatesSetting_Filter(ref TbHSPRRevenueEstimatesSetting Item)
        {
            // This filters revenue-estimate rows by the fields set on the caller's entity and
            // returns them.
            RDAHSPRRevenueEstimatesSetting RDABase = new RDAHSPRRevenueEstimatesSetting();
            RDABase.Item = Item;

            DbParamters DB_P = RDABase.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();

            return dt;
        }

        #endregion
        #endregion

        #region 预算表（HSPR.TbHSPRBudgetSetting）
        //2013-01-29
        #region 基本的增删改查等操作

        /// <summary>
        /// 预算表插入
        /// </summary>
        public void HSPR_BudgetSetting_Insert(ref TbHSPRBudgetSetting Item)
        {
            // The budget insert follows the same pattern as the revenue-estimate insert, running
            // through DAccess.DataTable with its result unused.
            RDAHSPRBudgetSetting RDABase = new RDAHSPRBudgetSetting();
            RDABase.Item = Item;

            DbParamters DB_P = RDABase.SQLParamters(DbParamtersEnum.Insert);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();
        }

        /// <summary>
        ///预算表更新
        /// </summary>
        public void HSPR_BudgetSetting_Update(ref TbHSPRBudgetSetting Item)
        {
            // The update command is built from the whole budget entity.
            RDAHSPRBudgetSetting RDABase = new RDAHSPRBudgetSetting();
            RDABase.Item = Item;

            DbParamters DB_P = RDABase.SQLParamters(DbParamtersEnum.Update);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();
        }

        /// <summary>
        /// 预算表删除
        /// </summary>
        public void HSPR_BudgetSetting_Delete(long IID)
        {
            // The delete is keyed only by IID on the helper's own Item.
            RDAHSPRBudgetSetting RDABase = new RDAHSPRBudgetSetting();
            RDABase.Item.IID = IID;

            DbParamters DB_P = RDABase.SQLParamters(DbParamtersEnum.Delete);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();
        }

        /// <summary>
        ///预算表过滤查询
        /// </summary>
        /// <param name="Item"> TbHSPRBudgetSetting</param>
        public DataTable HSPR_BudgetSetting_Filter(ref TbHSPRBudgetSetting Item)
        {
            // Returns the budget rows that match the fields set on Item.
            RDAHSPRBudgetSetting RDABase = new RDAHSPRBudgetSetting();
            RDABase.Item = Item;

            DbParamters DB_P = RDABase.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(DB_P);
            Dispose();

            return dt;
        }

        #region ------------ CutPage --------


        ///预算表表分页
        /// <summary>
        ///预算表表分页
        /// </summary>
        /// <param name="pageCount">返回总页数 (out)</param>
        /// <param name="Counts">返回总行数   (out)</param>
        /// <param name="SQLEx">条件表达式</param>
        /// <param name="PageNo">返回页码</param>
        /// <param name="PageSize">每页行数</param>
        /// <returns></returns>
        public DataTable HSPR_BudgetSetting_CutPage(out int pageCount, out int Counts,
                                            string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // Budget rows are paged from their filter view on IID, with both sort flags at 0.
            string tableName = "view_HSPR_BudgetSetting_Filter";
            string tableFields = "*";
            string strKeyFld = "IID";//主键
            int isDESC = 0;//是否升序
            string strWhere = "";

            string strOrder = "IID"; //排序字段
            int isDesc = 0;

            strWhere = " ";
            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, tableName, tableFields,
                            PageSize, PageNo, strKeyFld, isDESC, strWhere, strOrder, isDesc);

            return dt;
        }

        #endregion ---------------------

        #endregion

        #region ------------ CutPage --------

        ///收入测算表表分页
        /// <summary>
        ///收入测算表表分页
        /// </summary>
        /// <param name="pageCount">返回总页数 (out)</param>
        /// <param name="Counts">返回总行数   (out)</param>
        /// <param name="SQLEx">条件表达式</param>
        /// <param name="PageNo">返回页码</param>
        /// <param name="PageSize">每页行数</param>
        /// <returns></returns>
        public DataTable HSPR_RevenueEstimates_CutPage(out int pageCount, out int Counts,
                                            string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // Revenue-estimate rows are paged from their own view on IID, with the same arguments
            // as the budget paging method.
            string tableName = "view_HSPR_RevenueEstimates_Filter";
            string tableFields = "*";
            string strKeyFld = "IID";//主键
            int isDESC = 0;//是否升序
            string strWhere = "";

            string strOrder = "IID"; //排序字段
            int isDesc = 0;

            strWhere = " ";
            strWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, tableName, tableFields,
                            PageSize, PageNo, strKeyFld, isDESC, strWhere, strOrder, isDesc);

            return dt;
        }

        #endregion ---------------------

        /// <summary>
        /// 预算表EXCEL导入检查
        /// </summary>
        public string HSPR_BudgetSetting_InputExcelCheck(int CommID, string BuildName, string RoomSign,
                            string CostName, DateTime DueDate, DateTime BeginDate, DateTime EndDate,
                            decimal Area, decimal Price, string IncreTypeName, decimal IncreRate,
                            int IncrePeriod, out int IsPass)
        {
            // IsPass is an out parameter and must be assigned before the method returns, so it
            // starts at 0; the value read back from the procedure replaces it later.
            IsPass = 0;
            string Result = "";
            DbParamters DB_P = new DbParamters();

            // One Excel row is checked by sending its values to the check procedure. That
            // procedure returns a pass flag through the @IsPass output parameter and a message in
            // a result column.
            DB_P.CommandText = "Proc_HSPR_BudgetSetting_InputExcelCheck";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters =
                        "@CommID,@BuildName,@RoomSign,@CostName,@DueDate,@BeginDate,@EndDate,"
                        + "@Area,@Price,@IncreTypeName,@IncreRate,@IncrePeriod,@IsPass";
            DB_P.Add("CommID", CommID, SqlDbType.Int);
            DB_P.Add("BuildName", BuildName, 20);
            DB_P.Add("RoomSign", RoomSign, 20);
            DB_P.Add("CostName", CostName, 30);
            DB_P.Add("DueDate", DueDate, SqlDbType.DateTime);
            DB_P.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            DB_P.Add("EndDate", EndDate, SqlDbType.DateTime);
            DB_P.Add("Area", Area, SqlDbType.Decimal);
            DB_P.Add("Price", Price, SqlDbType.Decimal);
            DB_P.Add("IncreTypeName", IncreTypeName, 20);
            DB_P.Add("IncreRate", IncreRate, SqlDbType.Decimal);
            DB_P.Add("IncrePeriod", IncrePeriod, SqlDbType.Int);

            // Unlike the other methods, this one uses a prepare-then-execute sequence. PrepareCall
            // loads the command, RegisterOutParameter declares @IsPass as an int output, and only
            // then is the command run.
            DAccess.PrepareCall(DB_P);
            // The output parameter has to be registered before DataTable() runs; otherwise there
            // is no @IsPass slot for the procedure to fill.
            DAccess.RegisterOutParameter("@IsPass", SqlDbType.Int, 0);

            // The parameterless DataTable() executes the command prepared by PrepareCall rather
            // than taking a new DbParamters.
            DataTable dt = DAccess.DataTable();

            // The output value is read after execution, under the name "IsPass" without the @
            // prefix.
            IsPass = DAccess.GetInt32("IsPass");
            // The message is taken from the column named "Result" in the first row. If no rows
            // come back, the method returns "" while IsPass still carries the procedure's flag.
            if (dt.Rows.Count > 0)
            {
                Result = dt.Rows[0]["Result"].ToString();
            }

            dt.Dispose();
            Dispose();

            return Result;
        }

        /// <summary>
        /// 预算表EXCEL导入
        /// </summary>
        public void HSPR_BudgetSetting_InputExcel(int CommID, string RoomSign, string CostName,
                        DateTime DueDate, DateTime BeginDate, DateTime EndDate,
                        decimal Area, decimal Price, string IncreTypeName, decimal IncreRate,
                        int IncrePeriod)
        {
            // This writes one Excel row to the budget table after it has passed
            // HSPR_BudgetSetting_InputExcelCheck. Unlike the check, it sends no BuildName.
            DbParamters DB_P = new DbParamters();

            DB_P.CommandText = "Proc_HSPR_BudgetSetting_InputExcel";
            DB_P.CommandType = CommandType.StoredProcedure;
            DB_P.ProcParamters =
                        "@CommID,@RoomSign,@CostName,@DueDate,@BeginDate,@EndDate,"
                        + "@Area,@Price,@IncreTypeName,@IncreRate,@IncrePeriod,@IsPass";
            // The values and their declared sizes and types match the check method, apart from the
            // missing BuildName, so a row is sent in the same form it was checked in.
            DB_P.Add("CommID", CommID, SqlDbType.Int);
            DB_P.Add("RoomSign", RoomSign, 20);
            DB_P.Add("CostName", CostName, 30);
            DB_P.Add("DueDate", DueDate, SqlDbType.DateTime);
            DB_P.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            DB_P.Add("EndDate", EndDate, SqlDbType.DateTime);
            DB_P.Add("Area", Area, SqlDbType.Decimal);
            DB_P.Add("Price", Price, SqlDbType.Decimal);
            DB_P.Add("IncreTypeName", IncreTypeName, 20);
            DB_P.Add("IncreRate", IncreRate, SqlDbType.Decimal);
            DB_P.Add("IncrePeriod", IncrePeriod, SqlDbType.Int);


            DAccess.Excute(DB_P);
            Dispose();
        }

        #endregion


    }
}
