// Stands in for the client helpers of the YJT clearing gateway (Bocom smart village, an API gateway that signs
// requests the way the Aliyun API gateway does): the message classes header/body/message/transaction/Context,
// MessageDigestUtil.Base64AndMD5 and HttpUtilYJT.HttpPost, which posts to the gateway address the caller gives.
// Only the members the code calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace Libraries
{
    /// <summary>报文头</summary>
    public class header
    {
        public string fileName { get; set; }
        public string referenceFileName { get; set; }
        public string initiateCode { get; set; }
        public string initiateDepositBankNumber { get; set; }
        public string initiateDepositBankAccount { get; set; }
        public string receiverCode { get; set; }
        public string businessType { get; set; }
        public string transactionType { get; set; }
        public string messageType { get; set; }
        public string currencyCode { get; set; }
        public string transactionSize { get; set; }
        public string totalAmount { get; set; }
        public string failedSize { get; set; }
        public string failedAmount { get; set; }
        public string responseCode { get; set; }
        public string customizeMessage { get; set; }
        public string customizeMessageLength { get; set; }
        public string mac { get; set; }
    }

    /// <summary>报文体（每笔扣款一条）</summary>
    public class body
    {
        public string serialNumber { get; set; }
        public string entrustDate { get; set; }
        public string clearingDate { get; set; }
        public string userNumber { get; set; }
        public string initiateBranchCode { get; set; }
        public string receiverBranchCode { get; set; }
        public string payerAccount { get; set; }
        public string payerName { get; set; }
        public string payerContact { get; set; }
        public string agreementNumber { get; set; }
        public string amount { get; set; }
        public string serviceFee { get; set; }
        public string memo { get; set; }
        public string customizeMessage { get; set; }
        public string customizeMessageLength { get; set; }
        public string processingSerialNumber { get; set; }
        public string responseCode { get; set; }
        public string mac { get; set; }
    }

    /// <summary>
    /// One message carries a single header and the list of body records under it.
    /// </summary>
    public class message
    {
        public header header { get; set; }
        public List<body> body { get; set; }
    }

    /// <summary>
    /// Nesting runs Context → transaction → message → header and body. transaction adds the routing
    /// codes, and Context adds clearing and callback beside it.
    /// </summary>
    public class transaction
    {
        public string organCode { get; set; }
        public string transactionTypeCode { get; set; }
        public string clearingBankNumber { get; set; }
        public string extraParameter { get; set; }
        public message message { get; set; }
    }

    public class Context
    {
        public string clearing { get; set; }
        public transaction transaction { get; set; }
        public string callback { get; set; }
    }

    public static class MessageDigestUtil
    {
        /// <summary>Base64(MD5(bytes))</summary>
        public static string Base64AndMD5(byte[] bytes)
        {
            using (MD5 md5 = MD5.Create())
            {
                // MD5 yields 16 bytes, so the result is a 24-character Base64 string ending in ==.
                return Convert.ToBase64String(md5.ComputeHash(bytes));
            }
        }
    }

    public static class HttpUtilYJT
    {
        /// <summary>
        /// POST 到网关（host + path）：bodys 中键为空串的值是整个请求体，否则按表单发送；
        /// 请求按网关规则签名（X-Ca-Key、X-Ca-Stage、X-Ca-Timestamp、X-Ca-Nonce、X-Ca-Signature-Headers、X-Ca-Signature）
        /// </summary>
        public static HttpWebResponse HttpPost(string host, string path, string stage, string appKey, string appSecret, int timeout,
            Dictionary<string, string> headers, Dictionary<string, string> querys, Dictionary<string, string> bodys, List<string> signHeaderPrefixList)
        {
            // Query pairs are sorted ordinally and joined without URL encoding. The same string is
            // both signed and sent, so the signature and the URL agree.
            string query = string.Join("&", querys.OrderBy(q => q.Key, StringComparer.Ordinal).Select(q => q.Key + "=" + q.Value));
            string pathAndQuery = path + (query != "" ? "?" + query : "");
            string content;
            // A body entry keyed "" is sent verbatim and the other entries are ignored. Otherwise
            // every pair is URL-encoded as a form.
            if (bodys.ContainsKey(""))
                content = bodys[""];
            else
                content = string.Join("&", bodys.Select(b => HttpUtility.UrlEncode(b.Key) + "=" + HttpUtility.UrlEncode(b.Value)));

            // Copying keeps the caller's dictionary free of the added X-Ca headers and the
            // signature.
            Dictionary<string, string> h = new Dictionary<string, string>(headers);
            h["X-Ca-Key"] = appKey;
            h["X-Ca-Stage"] = stage;
            // Milliseconds since the Unix epoch in UTC. Together with the fresh GUID nonce, this
            // makes each signed request distinct.
            h["X-Ca-Timestamp"] = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString();
            h["X-Ca-Nonce"] = Guid.NewGuid().ToString();
            if (!h.ContainsKey("Content-Type")) h["Content-Type"] = "application/x-www-form-urlencoded; charset=utf-8";

            // Signed headers are every X-Ca- header plus those matching a caller prefix, minus the
            // two signature headers, in ordinal order. By default that is X-Ca-Key, X-Ca-Nonce,
            // X-Ca-Stage, X-Ca-Timestamp.
            List<string> signHeaders = h.Keys.Where(k => k.StartsWith("X-Ca-") || signHeaderPrefixList.Any(p => k.StartsWith(p)))
                .Where(k => k != "X-Ca-Signature" && k != "X-Ca-Signature-Headers").OrderBy(k => k, StringComparer.Ordinal).ToList();
            StringBuilder toSign = new StringBuilder();
            toSign.Append("POST\n");
            // After the method come these four headers in fixed order, one per line, with an empty
            // line for any header that is absent.
            foreach (string k in new[] { "Accept", "Content-MD5", "Content-Type", "Date" })
                toSign.Append(h.ContainsKey(k) ? h[k] : "").Append("\n");
            foreach (string k in signHeaders)
                toSign.Append(k).Append(":").Append(h[k]).Append("\n");
            // The path and sorted query end the string, with no trailing newline.
            toSign.Append(pathAndQuery);
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(appSecret ?? "")))
            {
                h["X-Ca-Signature"] = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(toSign.ToString())));
            }
            // This is set only after signing, so the header never signs itself.
            h["X-Ca-Signature-Headers"] = string.Join(",", signHeaders);

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(host.TrimEnd('/') + pathAndQuery);
            req.Method = "POST";
            // The timeout is in milliseconds.
            req.Timeout = timeout;
            foreach (KeyValuePair<string, string> kv in h)
            {
                // HttpWebRequest rejects Content-Type and Accept through Headers, so they are set
                // through their properties.
                if (kv.Key == "Content-Type") req.ContentType = kv.Value;
                else if (kv.Key == "Accept") req.Accept = kv.Value;
                else req.Headers[kv.Key] = kv.Value;
            }
            byte[] data = Encoding.UTF8.GetBytes(content ?? "");
            // The length is the UTF-8 byte count, which is larger than the character count for
            // non-ASCII text; a Chinese character takes three bytes.
            req.ContentLength = data.Length;
            using (Stream s = req.GetRequestStream())
            {
                s.Write(data, 0, data.Length);
            }
            try
            {
                return (HttpWebResponse)req.GetResponse();
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                return (HttpWebResponse)ex.Response;
            }
        }
    }
}
