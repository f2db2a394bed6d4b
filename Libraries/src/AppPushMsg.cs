/*
 * Handles app-related requests: it routes named operations, texts a six-digit verification code to
 * a user's stored mobile number, overwrites a user's password and saves the company's app push
 * switch. The switch is saved only after the company record shows app service is enabled.
 * SendAppPushMsg is called on its own: it looks up the login company's enabled push package, signs
 * an XML attribute block with a hash of the block, the current day and a token, and posts it
 * through SendHttp. Each database call opens its own connection, and the login company ID from Bp
 * scopes the push settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Configuration;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Dapper;
using DBComTables.Corp;
using BusinessRule;
using ELBELIA.BLL.System;
using ELBELIA.Model.System;
using ELBELIA.DBUtility;
using Common;

namespace Libraries
{
    /// <summary>
    /// APP消息推送
    /// </summary>
    public class AppPushMsg : PubInfo
    {
        /// <summary>
        /// Dispatches on OpType, and an unmatched name returns an empty string. Data must hold at
        /// least one row, because row 0 is read before the switch for every operation, including
        /// the one that is given the whole table.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string ret = "";
            //定义字符串拼接变量
            StringBuilder sb = new StringBuilder();
            //定义easyUI 的Tree数据模型
            EasyUiTree EasyUiTree = new EasyUiTree();
            //定义数据集
            DataSet ds = new DataSet();
            //表示从前台传入的只有一行的数据
            DataRow Row = Data.Rows[0];
            switch (OpType)
            {
                case "SaveAppPushMsgSet"://保存APP消息推送参数
                    ret = SaveAppPushMsgSet(Data);
                    break;
                case "SendBGYSMS"://发送验证码
                    // Despite the operation name, this runs the code generator, and the generated
                    // code itself becomes the response.
                    ret = SendBRATARENMsg(Row);
                    break;
                case "ChangePassword"://找回密码
                    ret = ChangePassword(Row);
                    break;
            }
            return ret;
        }
        /// <summary>
        /// 找回密码
        /// </summary>
        /// <returns></returns>
        private string ChangePassword(DataRow Row)
        {
            // The result is "1" in every case, so it does not show whether the update ran or
            // matched any row.
            string ret = "1";

            // Without a non-empty LoginCode nothing changes. The connection string is picked by
            // the row's CorpId, and the trimmed CheckPassWord value is written as PassWord for
            // every user row with that login code.
            if (Row.Table.Columns.Contains("LoginCode") && !string.IsNullOrEmpty(Row["LoginCode"].ToString()))
            {
                System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(new VelneRo().GetConnStr(Row["CorpId"].ToString()));
                string result = conn.Query<string>("update TB_SYS_USER set PassWord=@PassWord  where LoginCode=@LoginCode", new { PassWord = Row["CheckPassWord"].ToString().Trim(), LoginCode = Row["LoginCode"].ToString().Trim() }).FirstOrDefault();
            }
           
            return ret;
        }

        /// <summary>
        /// Builds a six-digit code and texts it when the row names a user with a stored mobile
        /// number. The code is returned either way, so it comes back even when no message was sent.
        /// </summary>
        private string SendBRATARENMsg(DataRow Row)
        {
            string ret = "";
            //发送验证码
            RandomNumberGenerator rad = RandomNumberGenerator.Create();
            byte[] randomBytes = new byte[4];
            // Each digit comes from a fresh 4-byte cryptographic random value taken modulo 9, plus
            // 1, so digits run from 1 to 9 and zero never appears. For example, a value of 20
            // gives 20 % 9 = 2, which becomes the digit 3.
            for (int i = 0; i < 6; i++)
            {
                rad.GetBytes(randomBytes);
                ret += BitConverter.ToUInt32(randomBytes, 0) % 9 + 1;
            }
            if (Row.Table.Columns.Contains("LoginCode") && !string.IsNullOrEmpty(Row["LoginCode"].ToString()))
            {
                System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(new VelneRo().GetConnStr(Row["CorpId"].ToString()));
                // isnull turns a NULL MobileTel into an empty string, which the next check skips;
                // the literal text "null" is skipped too.
                string mobileTel = conn.Query<string>("SELECT top 1 isnull(MobileTel,'') FROM TB_SYS_USER  where LoginCode=@LoginCode", new { LoginCode = Row["LoginCode"].ToString().Trim() }).FirstOrDefault();
                if(mobileTel!= "" && mobileTel!="null")
                {
                    SendBGYSMS(mobileTel,"ERP密码找回验证码:" + ret + ",请在有效时间内输入!");
                }
            }
            return ret;
        }
        /// <summary>
        /// 发送短信验证码
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="strContent"></param>
        /// <returns></returns>
        public static string SendBGYSMS(string mobile, string strContent)
        {
            string result = "";
            string account = "YOUR_SMS_ACCOUNT";
            string pswd = "YOUR_SMS_PASSWORD";
            //253云通讯配置的Url
            string Url = ConfigurationManager.AppSettings["SmsSendUrl"];
            // The form body carries the account, password, phone and message, with the fixed
            // signature put in front of the message, plus rd=1 as a fixed flag. The values are
            // placed as they are and the whole body is encoded as UTF-8.
            string mobileno = mobile;
            string sign = "【253云通讯】";
            string Contents = "un={0}&pw={1}&phone={2}&msg={3}&rd=1";
             
            UTF8Encoding ecod = new UTF8Encoding();
            byte[] DataArray = ecod.GetBytes(string.Format(Contents, account, pswd, mobileno, sign + strContent));
            GC.Collect();
            // The URL comes from the SmsSendUrl app setting, which must be present, because
            // WebRequest.Create rejects a null URL.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);

            request.KeepAlive = false;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";

            // ContentLength is the byte count of the UTF-8 body, not its character count, so
            // multi-byte message text is counted correctly.
            request.ContentLength = DataArray.Length;
            request.Timeout = 5000;//设置请求超时时间，单位为毫秒
            //添加POST参数
            Stream writer = request.GetRequestStream();
            writer.Write(DataArray, 0, DataArray.Length);
            writer.Flush();
            writer.Close();

            // GetResponse throws WebException for error statuses and on the 5-second timeout, so
            // those failures reach the caller. The "0" branch below runs only for a non-200
            // response that does not throw.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            // On 200 the response body is returned as raw text, without parsing.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                result = sr.ReadToEnd();
                response.Close();
                request.Abort();
            }
            else
            {
                request.Abort();
                response.Close();
                result = "0";
            }
            return result;
        }
        /// <summary>
        /// 保存APP消息推送参数
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SaveAppPushMsgSet(DataTable Data)
        {
            // Saves the push switch only when the login company's record exists and its MobileSnum
            // is above zero. Results are strings of the form "true|..." or "false|...", with the
            // status before the pipe and a user message after it.
            DataRow Row = Data.Rows[0];
            //扩展tb_system_corp的搜索条件
            TbSystemCorp corp = new TbSystemCorp();
            corp.SQLEx = " and CorpID = " + Bp.LoginCorpID;

            DataTable filter_dt = new VelneRo().System_Corp_Base_Filter(ref corp);
            if (filter_dt.Rows.Count > 0)
            {
                DataRow filter_dr = filter_dt.Rows[0];
                //是否开通物业APP服务
                int MobileSnum = AppGlobal.StrToInt(filter_dr["MobileSnum"].ToString());
                if (MobileSnum > 0)
                {

                    Tb_System_CorpAppPushSet tm1 = BaseModel<Tb_System_CorpAppPushSet>.ToModel(Row);

                    Bll_Tb_System_CorpAppPushSet Bll_tm1 = new Bll_Tb_System_CorpAppPushSet();
                    Tb_System_CorpAppPushSet dm1 = new Tb_System_CorpAppPushSet();
                    // A blank IID means no setting row exists yet, so a new GUID is made and the
                    // row is added. Otherwise the IID must parse as a GUID, or the Guid
                    // constructor throws, and that row is updated. Only IID, CorpID and
                    // IsAppPushMsg are set in either branch.
                    if (Row["IID"].ToString() == "")
                    {
                        dm1.IID = System.Guid.NewGuid(); ;
                        dm1.CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
                        dm1.IsAppPushMsg = AppGlobal.StrToInt(Row["IsAppPushMsg"].ToString());

                        Bll_tm1.Add(dm1);
                    }
                    else
                    {
                        dm1.IID = new System.Guid(Row["IID"].ToString()); ;
                        dm1.CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
                        dm1.IsAppPushMsg = AppGlobal.StrToInt(Row["IsAppPushMsg"].ToString());

                        Bll_tm1.Update(dm1);
                    }
                    return "true|消息推送服务启用成功";
                }
                else
                {
                    return "false|保存失败，公司未开通物业APP服务，不能启用消息推送";
                }
            }
            else {
                return "false|保存失败";
            }
        }
        /// <summary>
        /// APP推送消息
        /// </summary>
        /// <param name="Tag"></param>
        /// <param name="TITLE"></param>
        /// <param name="MSG_CONTENT"></param>
        public void SendAppPushMsg(string Tag, string TITLE, string MSG_CONTENT)
        {
            // The AppPushMessage setting must exist, because calling ToString on a missing setting
            // throws before anything else runs.
            string AppPushUrl = System.Configuration.ConfigurationManager.AppSettings["AppPushMessage"].ToString();
            string AppPushSet = "";
            // Any lookup failure, including a NULL package value that makes ToString throw, is
            // swallowed and leaves AppPushSet empty, which stops the send below. This connection
            // comes from the SQLContionString setting, not from the company's own connection
            // string.
            try
            {
                System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.AppSettings["SQLContionString"].ToString());
                // Only rows with IsAppPushMsg = 1 for the login company qualify, and only the
                // first one is used.
                List<string> PushSet = conn.Query<string>("select AppPushPackage from Tb_System_CorpAppPushSet where CorpID = @CorpID and IsAppPushMsg = 1 ", new { CorpID = Bp.LoginCorpID }).AsList();
                if (PushSet.Count() > 0)
                {
                    AppPushSet = PushSet[0].ToString();
                }
            }
            catch { }
            if (AppPushUrl != "" && AppPushSet != "")
            {
                // The MAC covers the attribute block, the server's local day as yyyyMMdd and the
                // token, in that order, so the signature changes at local midnight.
                string Date = DateTime.Now.ToString("yyyyMMdd");
                string Token = "YOUR_APP_PUSH_TOKEN";
                // Tag, title and content are inserted into the XML block as given.
                string Attribute = "<attributes><Package>" + AppPushSet + "</Package><Tag>" + Tag.ToString() + "</Tag><Title>" + TITLE.ToString() + "</Title><MsgContent>" + MSG_CONTENT.ToString() + "</MsgContent></attributes>";
                string Mac = CreMAC(Attribute, Date, Token);
                string Content = "Class=AppPush" + "&Command=PushTag" + "&Attribute=" + Attribute + "&Mac=" + Mac;
                string Url = AppPushUrl + "?" + Content;
                // All data travels in the query string: the POST body is empty, and the response
                // text is discarded.
                SendHttp(Url, "");
            }
        }

        /// <summary>
        /// Accepts a server certificate only when there are no SSL policy errors. Any error throws
        /// instead of returning false, so the request fails with that exception.
        /// </summary>
        private bool CheckValidationResult(object sender, X509Certificate certificate,
             X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
                return true;
            else
                throw new Exception("SSL验证失败");
        }

        /// <summary>
        /// 请求推送消息
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="Contents"></param>
        /// <returns></returns>
        private string SendHttp(string Url, string Contents)
        {
            HttpWebRequest httpWebRequest = null;
            byte[] data;
            Uri uri = new Uri(Url);
            if (uri.Scheme == "https")
            {
                // ServerCertificateValidationCallback is process-wide, so after one https URL is
                // sent, this check applies to every later HTTPS request in the process, not only
                // this one.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            }
            //客户端缓存相关的选项
            System.Net.Cache.HttpRequestCachePolicy policy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.Revalidate);
            // DefaultCachePolicy is static, so this Revalidate policy also becomes the default for
            // other HttpWebRequest instances in the process.
            HttpWebRequest.DefaultCachePolicy = policy;
            httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            httpWebRequest.AllowAutoRedirect = false;
            // With write buffering off, ContentLength must be set before GetRequestStream, and the
            // order below keeps that rule. The length is 0 when Contents is empty.
            httpWebRequest.AllowWriteStreamBuffering = false;
            httpWebRequest.Method = "POST";
            data = System.Text.Encoding.GetEncoding("utf-8").GetBytes(Contents);
            httpWebRequest.ContentType = "application/x-www-form-urlencoded";
            httpWebRequest.ContentLength = data.Length;
            httpWebRequest.KeepAlive = false;
            Stream outstrem = httpWebRequest.GetRequestStream();
            outstrem.Write(data, 0, data.Length);
            outstrem.Close();
            string content = "";
            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            Stream respStream = httpWebResponse.GetResponseStream();
            MemoryStream ms = new MemoryStream();
            //定义缓冲区大小。
            byte[] buffer = new byte[4096];
            //读取数据流。
            int size;
            // The body is collected into memory in 4096-byte chunks and decoded as UTF-8 in one
            // step, so a multi-byte character split across two chunks still decodes intact.
            while ((size = respStream.Read(buffer, 0, buffer.Length)) > 0)
            {
                ms.Write(buffer, 0, size);
            }
            respStream.Close();
            content = System.Text.Encoding.GetEncoding("utf-8").GetString(ms.ToArray());
            return content;
        }

        /// <summary>
        /// MAC生成规则
        /// </summary>
        /// <param name="Attribute"></param>
        /// <param name="Date"></param>
        /// <param name="Token"></param>
        /// <returns></returns>
        private string CreMAC(string Attribute, string Date, string Token)
        {
            // The hash input is the plain concatenation Attribute + Date + Token, with no
            // separators; AppPKI.getMd5Hash turns it into the MAC string.
            string Mac = AppPKI.getMd5Hash(Attribute + Date + Token);
            return Mac;
        }

    }
}
