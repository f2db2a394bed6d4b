/*
 * Holds one configuration record as text in the store inherited from ExtensibleObjectBase: an id,
 * a CommID, a user name, a password, a merchant id and a hash setting. Each getter reads its key
 * with GetValue, returning 0 or null for null or empty text and otherwise converting to the
 * declared type; each setter writes through SetValue. The serialization constructor restores the
 * whole store through the inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBankYJFAgentSet : ExtensibleObjectBase
    {
        public TbHSPRBankYJFAgentSet()
        {
        }

        public TbHSPRBankYJFAgentSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            // Text outside the int range makes Convert.ToInt32 throw OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string YJFUserName
        {
            get { if (GetValue("YJFUserName") != null && GetValue("YJFUserName") != "") return GetValue("YJFUserName"); else return null; }
            set { SetValue("YJFUserName", value); }
        }

        public string YJFUserPass
        {
            // Stored and returned as the given string; nothing here transforms it.
            get { if (GetValue("YJFUserPass") != null && GetValue("YJFUserPass") != "") return GetValue("YJFUserPass"); else return null; }
            set { SetValue("YJFUserPass", value); }
        }

        public string MerchantID
        {
            get { if (GetValue("MerchantID") != null && GetValue("MerchantID") != "") return GetValue("MerchantID"); else return null; }
            set { SetValue("MerchantID", value); }
        }

        public string HashEncrypt
        {
            // Returned exactly as stored; no hashing is done in this class.
            get { if (GetValue("HashEncrypt") != null && GetValue("HashEncrypt") != "") return GetValue("HashEncrypt"); else return null; }
            set { SetValue("HashEncrypt", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
