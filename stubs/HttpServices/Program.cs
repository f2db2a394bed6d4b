// Stand-in for the outside HTTP services that the handlers call, each on its own port of 127.0.0.1 (HttpListener),
// as Web.config names them:
// - the payment platform's interface (TWInterfaceUrl, AllinPayInterfaceUrl; BankAgentSet):
//   /TWInterface/Service/Service.ashx?Class=..&Command=..&Attribute=<attributes>..</attributes>&Mac=.. and
//   /TWInterface/Service/AllinPayCallBack/AllinPay_RX.ashx?CommID=..&Query=1&OrderSN=..&UserCode=..;
// - the SMS gateway (SmsSendUrl; AppPushMsg): POST /msg/send un=..&pw=..&phone=..&msg=..&rd=1;
// - the partner's room and customer data (MURL; RoomSynchronization, MarketingLoop): POST /GetArea, /GetBld, /GetRoom,
//   /GetCustomers, /GetRoomAndCustomers_ByIncremental with JSON {CompanyID, ChannelID, EncJson or Package, TimeStamp},
//   the package and time stamp 3DES-encrypted (TripleDES CBC PKCS7, key and IV the UTF-8 bytes of --des-key/--des-iv,
//   which are Web.config's KEY/IV), and the identity card push (FHHMURL; CustomerSYLABEX): POST /TPI_SaveIdCardInfo, the
//   same envelope (FHHKEY/FHHIV);
// - the repair platform (YBURL; NewIncidentManage): POST /api/appWorkingOrder/send, GET /getMaintainInfo, POST /visitResult;
// - the attendance devices' server ZKEco (ZKEcoUrl; CSPerson): POST /login/, POST /data/?table=..&token=.. (bodies of
//   tab-separated name=value), GET /query/?table=checkinout&token=..&startdate=..&enddate=..;
// - the YJT clearing gateway (yjthost; BankSurrTLAudit, BankSurrTLAuditIndex): POST /transaction with a JSON Context;
// - the identity audit (identityAudited; Authentication): POST / with a JSON body;
// - the e-seal service (BRATARENSealHttp; ComprehensiveAuditing): POST / with the form esealId, pdfBase64, xIncrement, yIncrement, text.
// Logs each request, one line: time, method, address, its query and body fields (form, JSON members or tab-separated
// name=value; the 3DES packages decrypted) and the answer it gave.
// It holds no data and accepts every call; an answer only repeats what the request names: the order calls
// "true|<Class> <Command> <the Attribute's elements as name=value>", the AllinPay query "true|CommID=.. OrderSN=..",
// an SMS "<yyyyMMddHHmmss>,0" (0: accepted) and, for rd=1, a message id on the second line; the partner's lists
// {"Ret":"0","Err":"","Package":..} holding the request's package as their one item (none when it names nothing), the
// card push its package again; the repair order {"result":0,"recordId":<thirdPartyTaskId>,"oddNum":<thirdPartyTaskId>},
// the repair query {"result":0,"content":[{thirdPartyHouseId, thirdPartyOwnerId}]}, a visit result {"result":0};
// ZKEco's login {"ret":"0","msg":<username as the token>}, a data post {"ret":"0"}, the punch query no items;
// a YJT transaction 200 OK with {"extraParameter":..}; the identity audit {"exceptionCode":0,"id":..}; the e-seal
// {"code":200,"msg":<the pdfBase64 it got>}.
// Usage: mono HttpServices.exe --port 9999 --port 9996 ... --des-key <KEY> --des-iv <IV> --log interface.log
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml;

namespace HttpServices
{
    static class Program
    {
        static readonly JavaScriptSerializer Json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
        static StreamWriter _log;
        static int _smsId;
        static string _desKey = "", _desIv = "";

        static void Main(string[] args)
        {
            var ports = new List<string>(); string log = "interface.log";
            for (int i = 0; i + 1 < args.Length; i += 2)
                switch (args[i])
                {
                    case "--port": ports.Add(args[i + 1]); break;
                    case "--log": log = args[i + 1]; break;
                    case "--des-key": _desKey = args[i + 1]; break;
                    case "--des-iv": _desIv = args[i + 1]; break;
                }
            _log = new StreamWriter(new FileStream(log, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete), new UTF8Encoding(false)) { AutoFlush = true };

            var listener = new HttpListener();
            foreach (var port in ports) listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("HttpServices listening on " + string.Join(", ", listener.Prefixes));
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
                    AddBody(fields, body);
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

        /// <summary>The body's fields: a JSON object's members (nested values as JSON), tab-separated name=value, or a form.</summary>
        static void AddBody(NameValueCollection fields, string body)
        {
            if (body.TrimStart().StartsWith("{"))
                foreach (var member in (Dictionary<string, object>)Json.DeserializeObject(body))
                    fields.Add(member.Key, member.Value as string ?? Json.Serialize(member.Value));
            else if (body.Contains("\t"))
                foreach (var pair in body.Split('\t', '\n').Where(p => p.Contains("=")))
                    fields.Add(pair.Substring(0, pair.IndexOf('=')), pair.Substring(pair.IndexOf('=') + 1));
            else
                fields.Add(HttpUtility.ParseQueryString(body, Encoding.UTF8));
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
                case "/getarea":
                case "/getbld":
                case "/getroom":
                case "/getcustomers":
                case "/getroomandcustomers_byincremental":
                    Decrypt(fields, "TimeStamp");
                    string package = Decrypt(fields, fields["EncJson"] != null ? "EncJson" : "Package");
                    return Envelope(package == "" ? "[]" : "[" + Json.Serialize(Json.DeserializeObject(package)) + "]");
                case "/tpi_saveidcardinfo":
                    Decrypt(fields, "TimeStamp");
                    return Envelope(Decrypt(fields, "Package"));
                case "/api/appworkingorder/send":
                    return Json.Serialize(new { result = 0, recordId = fields["thirdPartyTaskId"], oddNum = fields["thirdPartyTaskId"] });
                case "/getmaintaininfo":
                    return Json.Serialize(new { result = 0, content = new[] { new { thirdPartyHouseId = fields["thirdPartyHouseId"], thirdPartyOwnerId = fields["thirdPartyOwnerId"] } } });
                case "/visitresult":
                    return Json.Serialize(new { result = 0 });
                case "/login/":
                    return Json.Serialize(new { ret = "0", msg = fields["username"] });
                case "/data/":
                    return Json.Serialize(new { ret = "0" });
                case "/query/":
                    return Json.Serialize(new { ret = "0", data = new { items = "" } });
                case "/transaction":
                    var transaction = (Dictionary<string, object>)Json.DeserializeObject(fields["transaction"]);
                    return Json.Serialize(new { extraParameter = transaction["extraParameter"] });
                case "/":
                    if (fields["esealId"] != null)
                        return Json.Serialize(new { code = 200, msg = fields["pdfBase64"] });
                    return Json.Serialize(new { exceptionCode = 0, id = fields["id"] });
            }
            return null;
        }

        /// <summary>Replaces the 3DES field by its plain text (so the log shows it) and returns that.</summary>
        static string Decrypt(NameValueCollection fields, string name)
        {
            byte[] data = Convert.FromBase64String(fields[name] ?? "");
            using (var des = Des())
            using (var t = des.CreateDecryptor())
                fields[name] = Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
            return fields[name];
        }

        /// <summary>The partner's answer {"Ret":"0","Err":"","Package":<the text, 3DES-encrypted>}.</summary>
        static string Envelope(string package)
        {
            byte[] data = Encoding.UTF8.GetBytes(package);
            using (var des = Des())
            using (var t = des.CreateEncryptor())
                return Json.Serialize(new { Ret = "0", Err = "", Package = Convert.ToBase64String(t.TransformFinalBlock(data, 0, data.Length)) });
        }

        static TripleDES Des()
        {
            var des = TripleDES.Create();
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;
            des.Key = Encoding.UTF8.GetBytes(_desKey);
            des.IV = Encoding.UTF8.GetBytes(_desIv);
            return des;
        }
    }
}
