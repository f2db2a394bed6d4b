/*
 * Holds the six Allinpay payment settings as named string entries in the key-value store of
 * ExtensibleObjectBase. Each property reads and writes, through GetValue and SetValue, the key
 * that has the same name as the property. A getter turns a missing value or an empty string into
 * null, so callers never see "". The second constructor rebuilds an instance from
 * SerializationInfo, so the same values survive binary serialization as well as the JSON form
 * mentioned above.
 */
using System;
using System.Runtime.Serialization;

namespace DBComTables.TELTEVIA
{
    /// <summary>
    /// 通联支付参数：PaymentConfig 把它序列化为 JSON 存入支付配置（TbPaymentConfig.Config）
    /// </summary>
    [Serializable]
    public class AllinConfig : KernelDev.DataAccess.ExtensibleObjectBase
    {
        public AllinConfig()
        {
        }

        /// <summary>
        /// 从序列化信息中加载对象（一般用于PRC调用过程，对象无法直接在端到端之间传输时）
        /// </summary>
        /// <param name="info">序列化信息</param>
        /// <param name="context">文本信息描述</param>
        public AllinConfig(SerializationInfo info, StreamingContext context)
        {
            // Deserialize fills the key store, and the properties then read from it unchanged.
            Deserialize(info, context);
        }

        /// <summary>机构号</summary>
        public string orgid
        {
            // GetValue is called up to three times per read. A stored "" comes back as null, so an
            // empty orgid and an unset one look the same.
            get { if (GetValue("orgid") != null && GetValue("orgid") != "") return GetValue("orgid"); else return null; }
            // A null or empty value is written as given; the getter still reports it as null.
            set { SetValue("orgid", value); }
        }

        /// <summary>应用号</summary>
        public string appid
        {
            get { if (GetValue("appid") != null && GetValue("appid") != "") return GetValue("appid"); else return null; }
            set { SetValue("appid", value); }
        }

        /// <summary>商户号</summary>
        public string custid
        {
            get { if (GetValue("custid") != null && GetValue("custid") != "") return GetValue("custid"); else return null; }
            set { SetValue("custid", value); }
        }

        /// <summary>应用密钥</summary>
        public string appkey
        {
            // The key is stored and returned as plain text, like the other settings.
            get { if (GetValue("appkey") != null && GetValue("appkey") != "") return GetValue("appkey"); else return null; }
            set { SetValue("appkey", value); }
        }

        /// <summary>支行</summary>
        public string subbranch
        {
            get { if (GetValue("subbranch") != null && GetValue("subbranch") != "") return GetValue("subbranch"); else return null; }
            set { SetValue("subbranch", value); }
        }

        /// <summary>渠道</summary>
        public string channel
        {
            get { if (GetValue("channel") != null && GetValue("channel") != "") return GetValue("channel"); else return null; }
            set { SetValue("channel", value); }
        }
    }
}
