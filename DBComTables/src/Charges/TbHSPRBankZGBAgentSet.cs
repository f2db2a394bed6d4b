/*
 * Holds one configuration record as text in the store inherited from ExtensibleObjectBase: an id,
 * a CommID and string settings for a user name, password, account, merchant id, organisation code,
 * signing code and hash setting. Number getters convert with Convert.ToInt64 or ToInt32 and return
 * 0 for null or empty text, string getters return null for it, and setters write through SetValue.
 * The serialization constructor restores every value through the inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBankZGBAgentSet : ExtensibleObjectBase
    {
        public TbHSPRBankZGBAgentSet()
        {
        }

        public TbHSPRBankZGBAgentSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // Missing or empty text reads as 0, the same as an explicit 0.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string HashEncrypt
        {
            get { if (GetValue("HashEncrypt") != null && GetValue("HashEncrypt") != "") return GetValue("HashEncrypt"); else return null; }
            set { SetValue("HashEncrypt", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string ZGBUserName
        {
            get { if (GetValue("ZGBUserName") != null && GetValue("ZGBUserName") != "") return GetValue("ZGBUserName"); else return null; }
            set { SetValue("ZGBUserName", value); }
        }

        public string ZGBUserPass
        {
            // Stored and returned as the given string; nothing here transforms it.
            get { if (GetValue("ZGBUserPass") != null && GetValue("ZGBUserPass") != "") return GetValue("ZGBUserPass"); else return null; }
            set { SetValue("ZGBUserPass", value); }
        }

        public string ZGBAccount
        {
            // ZGBAccount, TradeOrganCode and SigningCode are kept as text, so leading zeros and
            // non-digit characters are preserved exactly.
            get { if (GetValue("ZGBAccount") != null && GetValue("ZGBAccount") != "") return GetValue("ZGBAccount"); else return null; }
            set { SetValue("ZGBAccount", value); }
        }

        public string MerchantID
        {
            get { if (GetValue("MerchantID") != null && GetValue("MerchantID") != "") return GetValue("MerchantID"); else return null; }
            set { SetValue("MerchantID", value); }
        }

        public string TradeOrganCode
        {
            get { if (GetValue("TradeOrganCode") != null && GetValue("TradeOrganCode") != "") return GetValue("TradeOrganCode"); else return null; }
            set { SetValue("TradeOrganCode", value); }
        }

        public string SigningCode
        {
            // Null and empty text both read as null; setting "" and reading back gives null.
            get { if (GetValue("SigningCode") != null && GetValue("SigningCode") != "") return GetValue("SigningCode"); else return null; }
            set { SetValue("SigningCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
