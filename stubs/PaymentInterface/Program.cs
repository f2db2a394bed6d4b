// Stand-in for the outside services that BankAgentSet and AppPushMsg call: the payment platform's interface
// (TWInterfaceUrl: /TWInterface/Service/Service.ashx?Class=..&Command=..&Attribute=<attributes>..</attributes>&Mac=..;
// AllinPayInterfaceUrl: /TWInterface/Service/AllinPayCallBack/AllinPay_RX.ashx?CommID=..&Query=1&OrderSN=..&UserCode=..)
// and the SMS gateway (SmsSendUrl: POST un=..&pw=..&phone=..&msg=..&rd=1). Plain HTTP on 127.0.0.1 (HttpListener).
// Logs each request, one line: time, method, address, its query and form fields, and the answer it gave.
// Answers the order calls with "true|<Class> <Command> <the Attribute's elements as name=value>", the AllinPay query
// with "true|CommID=.. OrderSN=..", and an SMS with "<yyyyMMddHHmmss>,0" (0: accepted) and, for rd=1, a message id
// on the second line. It holds no orders: the answer only repeats what the request names.
// Usage: mono PaymentInterface.exe --port 9999 --port 9996 --log interface.log
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;

namespace PaymentInterface
{
    static class Program
    {
        static StreamWriter _log;
        static int _smsId;

        static void Main(string[] args)
        {
            var ports = new List<string>(); string log = "interface.log";
            for (int i = 0; i + 1 < args.Length; i += 2)
                switch (args[i])
                {
                    case "--port": ports.Add(args[i + 1]); break;
                    case "--log": log = args[i + 1]; break;
                }
            _log = new StreamWriter(new FileStream(log, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete), new UTF8Encoding(false)) { AutoFlush = true };

            var listener = new HttpListener();
            foreach (var port in ports) listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("PaymentInterface listening on " + string.Join(", ", listener.Prefixes));
            while (true)
            {
                var ctx = listener.GetContext();
                var req = ctx.Request;
                int status = 200;
                string answer;
                var fields = HttpUtility.ParseQueryString(req.Url.Query, Encoding.UTF8);
                try
                {
                    string body;
                    using (var reader = new StreamReader(req.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                    fields.Add(HttpUtility.ParseQueryString(body, Encoding.UTF8));
                    answer = Answer(req.Url.AbsolutePath, fields);
                    if (answer == null) { status = 404; answer = "not found"; }
                }
                catch (Exception e)
                {
                    status = 500; answer = e.Message;
                }
                _log.WriteLine(string.Join("\t", new[] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), req.HttpMethod, req.Url.Authority + req.Url.AbsolutePath }
                    .Concat(fields.AllKeys.Select(k => k + "=" + fields[k]))
                    .Concat(new[] { "answer=" + answer.Replace("\n", "\\n") })));

                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "text/plain; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        static string Answer(string path, NameValueCollection fields)
        {
            switch (path.ToLowerInvariant())
            {
                case "/twinterface/service/service.ashx":
                    var doc = new XmlDocument { XmlResolver = null };
                    doc.LoadXml(fields["Attribute"]);
                    return "true|" + fields["Class"] + " " + fields["Command"] + " "
                        + string.Join(" ", doc.DocumentElement.ChildNodes.Cast<XmlNode>().Select(n => n.Name + "=" + n.InnerText));
                case "/twinterface/service/allinpaycallback/allinpay_rx.ashx":
                    return "true|CommID=" + fields["CommID"] + " OrderSN=" + fields["OrderSN"];
                case "/msg/send":
                    return DateTime.Now.ToString("yyyyMMddHHmmss") + ",0" + (fields["rd"] == "1" ? "\n" + ++_smsId : "");
            }
            return null;
        }
    }
}
