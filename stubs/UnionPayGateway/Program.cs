// Stand-in for the bank's UnionPay batch gateway that TwUnionPayService posts to (SERVER_URL): plain HTTP on 127.0.0.1.
// Takes the GBK XML messages, logs each (two lines: a summary with the signature check, then the message as received),
// refuses a message whose signature fails the check against --cert (RET_CODE 1000, ERR_MSG 签名验证失败), answers a
// submit (TRX_CODE 100001) with RET_CODE 0000 and remembers its details, and answers a query (QUERY_SN) with
// RET_CODE 0000 and one RET_DETAIL per submitted item, or with 2000 (still processing) for a batch it has not seen.
// Usage: mono UnionPayGateway.exe --port 18091 --log gateway.log [--cert merchant.cer]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;

namespace UnionPayGateway
{
    static class Program
    {
        static readonly Encoding Gbk = Encoding.GetEncoding("GBK");
        static readonly Dictionary<string, XmlNodeList> Batches = new Dictionary<string, XmlNodeList>();
        static StreamWriter _log;
        static X509Certificate2 _cert;

        static void Main(string[] args)
        {
            int port = 18091; string log = "gateway.log", cert = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--log": log = args[i + 1]; break;
                    case "--cert": cert = args[i + 1]; break;
                }
            if (cert != null) _cert = new X509Certificate2(cert);
            _log = new StreamWriter(new FileStream(log, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete), new UTF8Encoding(false)) { AutoFlush = true };

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("UnionPayGateway listening on http://127.0.0.1:" + port + "/");
            while (true)
            {
                var ctx = listener.GetContext();
                string answer;
                try
                {
                    string body;
                    using (var ms = new MemoryStream()) { ctx.Request.InputStream.CopyTo(ms); body = Gbk.GetString(ms.ToArray()); }
                    answer = Answer(body);
                }
                catch (Exception e)
                {
                    _log.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " error " + e.Message);
                    answer = Message("", "", "0001", "报文错误", "");
                }
                byte[] bytes = Gbk.GetBytes(answer);
                ctx.Response.ContentType = "text/xml; charset=GBK";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        static string Answer(string body)
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(body);
            string trx = Text(doc, "/GZELINK/INFO/TRX_CODE"), reqSn = Text(doc, "/GZELINK/INFO/REQ_SN"), querySn = Text(doc, "//QUERY_SN");
            string signature = CheckSign(body, Text(doc, "/GZELINK/INFO/SIGNED_MSG"));
            _log.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " received TRX_CODE=" + trx + " REQ_SN=" + reqSn
                + " QUERY_SN=" + querySn + " USER_NAME=" + Text(doc, "/GZELINK/INFO/USER_NAME") + " signature=" + signature);
            _log.WriteLine(body);

            if (signature == "bad" || signature == "missing") return Message(trx, reqSn, "1000", "签名验证失败", "");

            if (trx == "100001")
            {
                lock (Batches) Batches[reqSn] = doc.SelectNodes("/GZELINK/BODY/TRANS_DETAILS/TRANS_DETAIL");
                return Message(trx, reqSn, "0000", "提交成功", "");
            }

            XmlNodeList items;
            lock (Batches) Batches.TryGetValue(querySn, out items);
            if (items == null) return Message(trx, reqSn, "2000", "处理中", "");
            var details = new StringBuilder("<RET_DETAILS>");
            foreach (XmlNode item in items)
                details.Append("<RET_DETAIL><SN>" + Text(item, "SN") + "</SN><ACCOUNT>" + Text(item, "ACCOUNT_NO") + "</ACCOUNT><ACCOUNT_NAME>" + Text(item, "ACCOUNT_NAME")
                    + "</ACCOUNT_NAME><AMOUNT>" + Text(item, "AMOUNT") + "</AMOUNT><RET_CODE>0000</RET_CODE><ERR_MSG>交易成功</ERR_MSG></RET_DETAIL>");
            details.Append("</RET_DETAILS>");
            return Message(trx, reqSn, "0000", "处理完成", details.ToString());
        }

        // The declaration on line 1 and the whole message on line 2: the service reads line 2 of the saved answer.
        static string Message(string trx, string reqSn, string retCode, string errMsg, string body) =>
            "<?xml version=\"1.0\" encoding=\"GBK\"?>\n<GZELINK><INFO><TRX_CODE>" + trx + "</TRX_CODE><VERSION>05</VERSION><DATA_TYPE>2</DATA_TYPE><REQ_SN>" + reqSn
            + "</REQ_SN><RET_CODE>" + retCode + "</RET_CODE><ERR_MSG>" + errMsg + "</ERR_MSG><SIGNED_MSG></SIGNED_MSG></INFO><BODY>" + body + "</BODY></GZELINK>\n";

        // The service signs the GBK bytes of the message without its <SIGNED_MSG></SIGNED_MSG> (SHA1 with RSA, hex).
        static string CheckSign(string body, string signHex)
        {
            if (_cert == null) return "unchecked";
            if (string.IsNullOrEmpty(signHex)) return "missing";
            byte[] sign = new byte[signHex.Length / 2];
            for (int i = 0; i < sign.Length; i++) sign[i] = Convert.ToByte(signHex.Substring(i * 2, 2), 16);
            byte[] data = Gbk.GetBytes(body.Replace("<SIGNED_MSG>" + signHex + "</SIGNED_MSG>", ""));
            return ((RSACryptoServiceProvider)_cert.PublicKey.Key).VerifyData(data, "SHA1", sign) ? "ok" : "bad";
        }

        static string Text(XmlNode node, string path) => node.SelectSingleNode(path)?.InnerText ?? "";
    }
}
