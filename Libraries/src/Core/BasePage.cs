/*
 * Keeps per-user login and connection state as named string values: each Login*, connection and
 * ContionString property reads and writes the session entry of the same name through Get and Set,
 * which go through GetSessionValue and SetSessionValue. When there is no current request, or the
 * request has no session, the values go into one static dictionary shared by the whole process
 * instead, so every caller without a session sees the same values. The other members build on that
 * state: GetBurstConnection and Statist_IsStat start from LoginSQLConnStr, and WriteLog inserts a
 * log row tagged with the login corp, project and user.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.SessionState;

namespace Libraries
{
    /// <summary>
    /// 页面基类：登录信息（Login*）与分库连接串保存在 Session 中，各用其名，可读可写。
    /// 处理类（PubInfo.Bp）与页面都从这里取登录用户、公司、项目与数据库连接。
    /// </summary>
    public partial class BasePage : System.Web.UI.Page
    {
        /// <summary>
        /// 没有 HttpContext（服务、测试）时，登录值保存在这里
        /// </summary>
        private static readonly Dictionary<string, object> NoSession = new Dictionary<string, object>();

        /// <summary>
        /// This is null both when there is no HttpContext and when the current handler has no
        /// session state, and either case switches to the NoSession store.
        /// </summary>
        private static HttpSessionState CurrentSession
        {
            get { return HttpContext.Current == null ? null : HttpContext.Current.Session; }
        }

        /// <summary>
        /// Reads the session entry, or the NoSession entry when there is no session; a name never
        /// set returns null from either store.
        /// </summary>
        public static object GetSessionValue(string name)
        {
            HttpSessionState s = CurrentSession;
            if (s != null) return s[name];
            // The lock is needed because NoSession is static and shared by every thread running
            // without a session, and Dictionary does not support a write running alongside other
            // reads or writes.
            lock (NoSession)
            {
                object v;
                return NoSession.TryGetValue(name, out v) ? v : null;
            }
        }

        public static void SetSessionValue(string name, object value)
        {
            HttpSessionState s = CurrentSession;
            // A write goes to the store a read would use at that moment. A value set inside a
            // request is not visible later to code running without a session, and the reverse
            // holds too.
            if (s != null) { s[name] = value; return; }
            lock (NoSession) { NoSession[name] = value; }
        }

        /// <summary>
        /// Missing or null entries come back as an empty string, so the Login* properties never
        /// return null; an unset LoginCorpID reads as "".
        /// </summary>
        protected static string Get(string name)
        {
            object v = GetSessionValue(name);
            return v == null ? "" : v.ToString();
        }

        /// <summary>
        /// A null value is stored as null and later reads back as "" through Get.
        /// </summary>
        protected static void Set(string name, string value)
        {
            SetSessionValue(name, value);
        }

        /// <summary>
        /// 支付平台（通联、易极付）连接
        /// </summary>
        public enum eConn
        {
            /// <summary>
            /// The explicit values start at 1, so default(eConn), which is 0, matches none of the
            /// members.
            /// </summary>
            Pms_Trans = 1,
            Pms_YJF = 2,
            Pms_ZGBank = 3,
            Pms_Bestpay = 4,
            Pms_ncbank = 5
        }

        #region 登录信息
        /// <summary>
        /// Each property's key string equals its name; the getter and setter must use the same key,
        /// or reads would never see what was written.
        /// </summary>
        public string LoginSQLConnStr { get { return Get("LoginSQLConnStr"); } set { Set("LoginSQLConnStr", value); } }
        public string LoginSQLConnStr_Read { get { return Get("LoginSQLConnStr_Read"); } set { Set("LoginSQLConnStr_Read", value); } }
        public string LoginSQLBussConnStr { get { return Get("LoginSQLBussConnStr"); } set { Set("LoginSQLBussConnStr", value); } }
        public string LoginSQLRpConnStr { get { return Get("LoginSQLRpConnStr"); } set { Set("LoginSQLRpConnStr", value); } }
        public string LoginSQLK3MidConnStr { get { return Get("LoginSQLK3MidConnStr"); } set { Set("LoginSQLK3MidConnStr", value); } }
        public string SQLContionStringPay { get { return Get("SQLContionStringPay"); } set { Set("SQLContionStringPay", value); } }
        public string PressureTestConnStr { get { return Get("PressureTestConnStr"); } set { Set("PressureTestConnStr", value); } }
        public string LoginUserCode { get { return Get("LoginUserCode"); } set { Set("LoginUserCode", value); } }
        public string LoginUserName { get { return Get("LoginUserName"); } set { Set("LoginUserName", value); } }
        public string LoginSignCode { get { return Get("LoginSignCode"); } set { Set("LoginSignCode", value); } }
        public string LoginCommID { get { return Get("LoginCommID"); } set { Set("LoginCommID", value); } }
        public string LoginCorpID { get { return Get("LoginCorpID"); } set { Set("LoginCorpID", value); } }
        public string LoginCorpName { get { return Get("LoginCorpName"); } set { Set("LoginCorpName", value); } }
        public string LoginCorpRegionCode { get { return Get("LoginCorpRegionCode"); } set { Set("LoginCorpRegionCode", value); } }
        public string LoginOrganCode { get { return Get("LoginOrganCode"); } set { Set("LoginOrganCode", value); } }
        public string LoginOrganCorp { get { return Get("LoginOrganCorp"); } set { Set("LoginOrganCorp", value); } }
        public string LoginOrganComm { get { return Get("LoginOrganComm"); } set { Set("LoginOrganComm", value); } }
        public string LoginCurrentOrganName { get { return Get("LoginCurrentOrganName"); } set { Set("LoginCurrentOrganName", value); } }
        public string LoginDepCode { get { return Get("LoginDepCode"); } set { Set("LoginDepCode", value); } }
        public string LoginProjectID { get { return Get("LoginProjectID"); } set { Set("LoginProjectID", value); } }
        public string LoginRoles { get { return Get("LoginRoles"); } set { Set("LoginRoles", value); } }
        public string LoginFunType { get { return Get("LoginFunType"); } set { Set("LoginFunType", value); } }
        public string LoginSysCode { get { return Get("LoginSysCode"); } set { Set("LoginSysCode", value); } }
        public string LoginSysTitle { get { return Get("LoginSysTitle"); } set { Set("LoginSysTitle", value); } }
        public string LoginRegMode { get { return Get("LoginRegMode"); } set { Set("LoginRegMode", value); } }
        public string LoginImgLogo1 { get { return Get("LoginImgLogo1"); } set { Set("LoginImgLogo1", value); } }
        public string LoginReportWebServiceUrl { get { return Get("LoginReportWebServiceUrl"); } set { Set("LoginReportWebServiceUrl", value); } }
        public string LoginExcelSQL { get { return Get("LoginExcelSQL"); } set { Set("LoginExcelSQL", value); } }
        public string LoginExcelTKSQL { get { return Get("LoginExcelTKSQL"); } set { Set("LoginExcelTKSQL", value); } }
        public string LoginSysName { get { return Get("LoginSysName"); } set { Set("LoginSysName", value); } }
        public string LoginSelRoomIDs { get { return Get("LoginSelRoomIDs"); } set { Set("LoginSelRoomIDs", value); } }
        public string LoginSelRoomSigns { get { return Get("LoginSelRoomSigns"); } set { Set("LoginSelRoomSigns", value); } }
        public string OptCommName { get { return Get("OptCommName"); } set { Set("OptCommName", value); } }
        public string SystemVerion { get { return Get("SystemVerion"); } set { Set("SystemVerion", value); } }
        #endregion

        #region 分库连接
        /// <summary>
        /// 当前项目收费库（主库）
        /// </summary>
        public string ContionString_Burst_Charge_Main { get { return Get("ContionString_Burst_Charge_Main"); } set { Set("ContionString_Burst_Charge_Main", value); } }

        /// <summary>
        /// 当前项目收费库（只读库）
        /// </summary>
        public string ContionString_Burst_Charge_Read { get { return Get("ContionString_Burst_Charge_Read"); } set { Set("ContionString_Burst_Charge_Read", value); } }

        /// <summary>
        /// 取项目的分库连接
        /// </summary>
        /// <param name="CommID">项目</param>
        /// <param name="BurstType">分库类型：Charge、CP、EQ、SAFE、PATROL、AMBIENT、Supervision…</param>
        /// <param name="ConnType">Main 主库 / Read 只读库</param>
        public string GetBurstConnection(string CommID, string BurstType, string ConnType)
        {
            // The login connection and LoginCorpID are passed along with the requested project, so
            // the result depends on who is logged in as well as on CommID.
            return 核心.Burst.GetBurstConnectionStr(LoginSQLConnStr, CommID, LoginCorpID, BurstType, ConnType);
        }
        #endregion

        /// <summary>
        /// 统计是否可执行
        /// </summary>
        public bool Statist_IsStat()
        {
            // True only when the check for LoginUserCode returns exactly 1; any other value,
            // including 0, gives false.
            return new BusinessRule.VelneRo(LoginSQLConnStr).System_Statist_IsStat(LoginUserCode) == 1;
        }

        /// <summary>
        /// 写操作日志
        /// </summary>
        /// <param name="PNodeName">模块</param>
        /// <param name="OperateName">操作</param>
        /// <param name="Memo">说明</param>
        public void WriteLog(string PNodeName, string OperateName, string Memo)
        {
            // Without an HttpContext, the IP and URL are logged as empty strings instead of
            // touching Request.
            string ip = HttpContext.Current == null ? "" : HttpContext.Current.Request.UserHostAddress;
            string url = HttpContext.Current == null ? "" : HttpContext.Current.Request.RawUrl;
            using (var conn = new System.Data.SqlClient.SqlConnection(LoginSQLConnStr))
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "INSERT INTO Tb_Sys_Log (CorpID,CommID,ManagerCode,LocationIP,LogTime,PNodeName,OperateName,OperateURL,Memo) VALUES (@CorpID,@CommID,@ManagerCode,@LocationIP,GETDATE(),@PNodeName,@OperateName,@OperateURL,@Memo)";
                // CorpID and CommID are converted from the session strings by AppGlobal.StrToInt,
                // while ManagerCode is the raw LoginUserCode string. LogTime comes from the
                // database clock through GETDATE(), not from this server.
                cmd.Parameters.AddWithValue("@CorpID", AppGlobal.StrToInt(LoginCorpID));
                cmd.Parameters.AddWithValue("@CommID", AppGlobal.StrToInt(LoginCommID));
                cmd.Parameters.AddWithValue("@ManagerCode", LoginUserCode);
                cmd.Parameters.AddWithValue("@LocationIP", ip ?? "");
                cmd.Parameters.AddWithValue("@PNodeName", PNodeName ?? "");
                cmd.Parameters.AddWithValue("@OperateName", OperateName ?? "");
                cmd.Parameters.AddWithValue("@OperateURL", url ?? "");
                cmd.Parameters.AddWithValue("@Memo", Memo ?? "");
                // The connection opens only after all parameters are set, and the using blocks
                // close it even when the insert throws.
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }
    
        /// <summary>
        /// 绑定下拉框：table 的 textField / valueField 列，首项为 (firstText, firstValue)
        /// </summary>
        public void BindDrpList(System.Web.UI.WebControls.DropDownList list, System.Data.DataTable table, string textField, string valueField, string firstText, string firstValue)
        {
            list.DataSource = table;
            list.DataTextField = textField;
            list.DataValueField = valueField;
            // With AppendDataBoundItems left at its default, DataBind replaces the item list with
            // the table rows. The first item must therefore be inserted afterwards, or it would be
            // lost.
            list.DataBind();
            list.Items.Insert(0, new System.Web.UI.WebControls.ListItem(firstText, firstValue));
        }

        /// <summary>
        /// Same steps as the DropDownList overload, for an HtmlSelect whose Items also hold
        /// WebControls.ListItem entries, so the first item is again inserted after binding.
        /// </summary>
        public void BindDrpList(System.Web.UI.HtmlControls.HtmlSelect list, System.Data.DataTable table, string textField, string valueField, string firstText, string firstValue)
        {
            list.DataSource = table;
            list.DataTextField = textField;
            list.DataValueField = valueField;
            list.DataBind();
            list.Items.Insert(0, new System.Web.UI.WebControls.ListItem(firstText, firstValue));
        }
    }
}
