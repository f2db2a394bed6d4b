/*
 * Base class for request handlers: subclasses implement Operate, each instance gets its own
 * BasePage in Bp at construction, and ResultMsg builds a JSON reply with result, msg and data
 * fields.
 */
using System;
using System.Data;

namespace Libraries
{
    public abstract class PubInfo
    {
        /// <summary>
        /// A string.Format template in which doubled braces produce literal braces. Unlike
        /// ResultMsg, it always quotes the data value.
        /// </summary>
        public const string _resultMsgTemplate = "{{ \"result\":{0},\"msg\":\"{1}\",\"data\":\"{2}\" }}";
        public abstract string Operate(string OpType, DataTable Attribute);
        public BasePage Bp { get; set; }

        public PubInfo()
            : base()
        {
            this.Bp = new BasePage();
        }
        /// <summary>
        /// On success, any passed msg is replaced by 成功! (success); on failure, a blank msg becomes
        /// 失败! (failure). Data without a '{' is wrapped in quotes, other data is inserted as raw
        /// JSON, and blank data becomes an empty string. Example: ResultMsg(false, "", "abc")
        /// returns {"result":false,"msg":"失败!","data":"abc"}.
        /// </summary>
        public string ResultMsg(bool result, string msg = "", string data = "")
        {
            if (result)
            {
                msg = "成功!";
            }
            else
            {
                msg = string.IsNullOrEmpty(msg) ? "失败!" : msg;
            }
            if (!string.IsNullOrEmpty(data))
            {
                if (data.IndexOf('{') == -1)
                {
                    data = "\"" + data + "\"";
                }
            }
            else
            {
                data = string.IsNullOrEmpty(data) ? "\"\"" : data;
            }
            return "{\"result\":" + result.ToString().ToLower() + ",\"msg\":\"" + msg + "\",\"data\":" + data + "}";

        }
    }
}
