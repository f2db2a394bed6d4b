/*
 * Static helpers for outgoing HTTP calls and for building request signatures. Post and Get wrap
 * WebClient: Post sends form-encoded data and turns any exception into the returned text, while
 * Get returns the body and rethrows failures. GXHttpPost and HttpGet use HttpWebRequest with TLS
 * 1.2 and an optional Authorization header. They return a status word joined by '◆' to either the
 * body or the error message. Post, GXHttpPost and HttpGet overwrite the process-wide
 * ServicePointManager settings, so each call changes certificate handling for every later request
 * in the process. geAuthCode and getauthcode build MD5 signatures from fixed client values plus
 * the request fields.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Net.Security;
using ELBELIA.DBUtility;
using System.Collections.Generic;

namespace Libraries
{
    public sealed class HttpHelper
    {
        /// <summary>
        /// Accepts a server certificate only when SslPolicyErrors reports no problem; GXHttpPost
        /// and HttpGet install it as the global validation callback.
        /// </summary>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        { return errors == SslPolicyErrors.None; }

        #region Post请求
        /// <summary>
        /// post请求
        /// </summary>
        /// <param name="url">请求地址</param>
        /// <param name="paramData">请求数据：utf8编码</param>
        /// <returns></returns>
        public static string Post(string url, string paramData)
        {
            return Post(url, paramData, Encoding.UTF8);
        }

        /// <summary>
        /// post请求
        /// </summary>
        /// <param name="url">请求地址</param>
        /// <param name="paramData">请求数据</param>
        /// <param name="encoding">请求数据编码</param>
        /// <returns></returns>
        public static string Post(string url, string paramData, Encoding encoding)
        {
            //http(s)
            if (url.ToLower().IndexOf("https", StringComparison.Ordinal) > -1)
            {
                //验证服务器证书回调自动验证
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
                {
                    // The https test matches that text anywhere in the lowercased URL, not just in
                    // the scheme; once set, this callback stays in ServicePointManager for every
                    // later request in the process.
                    return errors == SslPolicyErrors.None;
                };
            }

            string result;
            try
            {
                // A new WebClient starts with no headers, so the check below always adds the
                // form-encoded Content-Type.
                var wc = new WebClient();
                //添加HEADER请求
                if (String.IsNullOrEmpty(wc.Headers["Content-Type"]))
                    wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");

                // The same encoding turns paramData into bytes and decodes the response text.
                wc.Encoding = encoding;

                result = wc.UploadString(url, "POST", paramData);
            }
            catch (Exception ex)
            {
                // On failure the caller gets the exception message, the URL and the payload joined
                // by '>', so the returned string alone does not tell success from failure.
                result = ex.Message + ">" + url + ">" + paramData;
                //返回结果可自定义
            }
            return result;
        }

        #endregion

        #region Get请求

        /// <summary>
        /// get请求
        /// </summary>
        /// <param name="url">el:http://localhost/api/v1/process/23432?key=YOUR_KEY</param>
        /// <returns></returns>
        public static string Get(string url)
        {
            return Get(url, Encoding.UTF8);
        }

        /// <summary>
        /// get请求
        /// </summary>
        /// <param name="url">el:http://localhost/api/v1/process/23432?key=YOUR_KEY</param>
        /// <param name="encoding">请求编码</param>
        /// <returns></returns>
        public static string Get(string url, Encoding encoding)
        {
            try
            {
                var mywebclient = new WebClient { Encoding = encoding };
                // The reader wraps this response stream and closes it when the using block ends.
                var objstream = mywebclient.OpenRead(url);
                using (var objstreamreader = new StreamReader(objstream, encoding))
                {
                    var rt = objstreamreader.ReadToEnd();
                    return rt;
                }
            }
            catch (Exception e)
            {
                // Failures are passed on to the caller, whereas Post returns them as text.
                throw e;
            }
        }

        /// <summary>
        /// 拼接竣工发参数
        /// </summary>
        /// <param name="req_time"></param>
        /// <param name="viewTime"></param>
        /// <param name="viewRecord"></param>
        /// <param name="contactTime"></param>
        /// <param name="result"></param>
        /// <param name="head"></param>
        /// <param name="headTelephone"></param>
        /// <param name="planEndTime"></param>
        /// <param name="handleTime"></param>
        /// <param name="endTime"></param>
        /// <param name="handleResult"></param>
        /// <param name="imgsId"></param>
        /// <returns></returns>
        public static string geAuthCode(long req_time, string viewTime, string viewRecord, string contactTime, string result, string head, string headTelephone, string planEndTime, string handleTime, string endTime, string handleResult, string imgsId)
        {
            // The client code and secret are fixed here and are sorted together with the other
            // keys.
            string client_code = "YOUR_CLIENT_CODE";
            string client_secret = "YOUR_CLIENT_SECRET";

            // SortedDictionary orders entries by key using the default string comparer, so values
            // are joined in key order, whatever order they are assigned in below.
            SortedDictionary<string, string> dictionary = new SortedDictionary<string, string>();
            dictionary["client_code"] = client_code;
            dictionary["client_secret"] = client_secret;
            // ToString on a long never returns null, so the ?? fallback never takes effect.
            dictionary["req_time"] = req_time.ToString() ?? "";
            dictionary["viewTime"] = viewTime;
            dictionary["viewRecord"] = viewRecord;
            dictionary["contactTime"] = contactTime;
            dictionary["result"] = result;
            dictionary["head"] = head;
            dictionary["headTelephone"] = headTelephone;
            dictionary["planEndTime"] = planEndTime;
            dictionary["handleTime"] = handleTime;
            dictionary["endTime"] = endTime;
            dictionary["handleResult"] = handleResult;
            dictionary["imgsId"] = imgsId;
            string signSource = "";
            // Only values are joined, with no keys and no separators, and empty values are
            // skipped; a null argument makes pair.Value.ToString() throw.
            foreach (KeyValuePair<string, string> pair in dictionary)
            {
                if (pair.Value.ToString() != "")
                {
                    signSource += pair.Value;
                }
            }
            // The joined string is hashed by AppPKI.getMd5Hash, and that hash is returned as the
            // signature.
            string authCode = AppPKI.getMd5Hash(signSource);
            return authCode;
        }

        /// <summary>
        /// 验证签名  getJobParams ，arriveJobParams
        /// </summary>
        /// <param name="req_time">获取时间戳</param>
        /// <param name="jobid">工单ID</param>
        /// <returns></returns>
        public static string getauthcode(long req_time, string jobid)
        {
            string client_code = "YOUR_CLIENT_CODE";
            string client_secret = "YOUR_CLIENT_SECRET";
            
            SortedDictionary<string, string> dictionary = new SortedDictionary<string, string>();
            dictionary["client_code"] = client_code;
            dictionary["client_secret"] = client_secret;
            dictionary["req_time"] = req_time.ToString() ?? "";
            dictionary["jobId"] = jobid;
            string signSource = "";
            // Example: jobid 42 and req_time 5 sort as client_code, client_secret, jobId,
            // req_time, so the hashed text is the code, then the secret, then "42", then "5".
            foreach (KeyValuePair<string, string> pair in dictionary)
            {
                if (pair.Value.ToString() != "")
                {
                    signSource += pair.Value;
                }
            }
            string authCode = AppPKI.getMd5Hash(signSource);
            return authCode;
        }

        #endregion

        /// <summary>
        /// Sends Contents as a UTF-8 JSON body with the given verb. It returns "true◆" plus the
        /// body on success, or "false◆" plus the exception message on any exception; an error
        /// status makes GetResponse throw, so that also ends in the false form.
        /// </summary>
        public static string GXHttpPost(string Url, string Method, string Contents, string authorization="")
        {
            // Forces a full garbage collection on every call, before the request is made.
            GC.Collect();
            string srtResult = ""; //返回数值
            string rtResult = "true";
            HttpWebRequest req = null;
            HttpWebResponse res = null;
            Stream reqStream = null;
            try
            {
                Uri uri = new Uri(Url);
                // Both settings apply to the whole process and replace whatever other code had
                // set.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;  
                req = (HttpWebRequest)WebRequest.Create(uri);
                req.AllowAutoRedirect = false;  //不要自动设置跳转地址(指token检查规则，但非SSO接口是需要取消,且使用anysitelogon，token检查规则,否则造成循环跳转)
                req.AllowWriteStreamBuffering = false;  //不要缓存对服务端的写入数据，但要状态/返回值
                req.Method = Method;
                // The timeout is 60000 ms, or 60 seconds, and covers both GetRequestStream and
                // GetResponse.
                req.Timeout = 60000;
                //Api升级增加授权认证
                if (!string.IsNullOrEmpty(authorization))
                {
                    req.Headers.Add(HttpRequestHeader.Authorization,authorization);
                }


                // ContentLength counts bytes, not characters: "中" is 3 UTF-8 bytes. Because write
                // buffering is off, the length has to be set before GetRequestStream is called.
                byte[] buf = System.Text.Encoding.GetEncoding("utf-8").GetBytes(Contents);
                req.ContentType = "application/json";
                req.ContentLength = buf.Length;
                req.KeepAlive = false;  //对远端服务器的连接，使用非长连接方式
                reqStream = req.GetRequestStream();
                reqStream.Write(buf, 0, buf.Length);
                // The request stream is closed before GetResponse so the body is complete when the
                // response is requested.
                reqStream.Close();
                // 获取响应，阻塞式方法, 响应头不包括正文，存放在内部Stream中
                res = (HttpWebResponse)req.GetResponse();
                // 为分离Header和正文，通知HttpWebResponse获取正文Stream
                Stream resStream = res.GetResponseStream();
                // 读取正文Stream
                StreamReader sr = new StreamReader(resStream);
                // The reader uses its default UTF-8 decoding with byte-order-mark detection, not
                // any charset the response declares.
                srtResult = sr.ReadToEnd();
            }
            catch (Exception e)
            {
                rtResult = "false";
                //针对调用平台的不同特殊处理
                srtResult = e.Message;
            }
            finally
            {
                // The finally block closes the response and aborts the request whether or not an
                // exception occurred.
                if (res != null)
                {
                    res.Close();
                }
                if (req != null)
                {
                    req.Abort();
                }
            }
            return rtResult + "◆" + srtResult;
        }

        /// <summary>
        /// 封装HttpGet方法
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static string HttpGet(string Url,string token=null)
        {
            // Uses the same "true◆" / "false◆" result format as GXHttpPost.
            string strResult = ""; //返回数值
            string rtResult = "true";

            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Url);
                // Set after Create but before GetResponse, which is when the connection is opened,
                // so the settings still apply to this request.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;  
                req.Method = "GET";
                req.ContentType = "text/html;charset=UTF-8";
                // Only null skips the header here; GXHttpPost also skips an empty string.
                if (token!=null)
                {
                    req.Headers.Add(HttpRequestHeader.Authorization, token);
                }

                HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                Stream usestream = res.GetResponseStream();
                // The body is always decoded as UTF-8, whatever charset the response declares.
                StreamReader reader = new StreamReader(usestream, System.Text.Encoding.UTF8);

                string content = reader.ReadToEnd();
                reader.Close();
                usestream.Close();

                strResult = content;
            }
            catch (Exception e)
            {
                rtResult = "false";
                //针对调用平台的不同特殊处理
                strResult = e.Message;
            }
            return rtResult + "◆" + strResult;

        }

    }
}
