/*
 * Holds one NCC agent settings row as a serializable object, with every field kept as text in the
 * base class store under its property name. IID is parsed as a long and CommID as an int, and both
 * yield 0 when the text is null or empty. All remaining properties are strings that read null when
 * empty and are stored unchanged otherwise, including null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBankNCCAgentSet : ExtensibleObjectBase
    {
        public TbHSPRBankNCCAgentSet()
        {
        }

        /// <summary>
        /// Restores state only by forwarding the serialization data to the base Deserialize.
        /// </summary>
        public TbHSPRBankNCCAgentSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string MerchantKey
        {
            // MerchantKey is stored and returned as the exact string given, with no transformation
            // or length check here.
            get { if (GetValue("MerchantKey") != null && GetValue("MerchantKey") != "") return GetValue("MerchantKey"); else return null; }
            set { SetValue("MerchantKey", value); }
        }

        public string HashEncrypt
        {
            get { if (GetValue("HashEncrypt") != null && GetValue("HashEncrypt") != "") return GetValue("HashEncrypt"); else return null; }
            set { SetValue("HashEncrypt", value); }
        }

        public int CommID
        {
            // An int, so text beyond int range throws OverflowException, and non-numeric text
            // throws FormatException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string NCCUserName
        {
            // NCCUserName, NCCUserPass and NCCAccount are independent strings under NCC-prefixed
            // keys.
            get { if (GetValue("NCCUserName") != null && GetValue("NCCUserName") != "") return GetValue("NCCUserName"); else return null; }
            set { SetValue("NCCUserName", value); }
        }

        public string NCCUserPass
        {
            get { if (GetValue("NCCUserPass") != null && GetValue("NCCUserPass") != "") return GetValue("NCCUserPass"); else return null; }
            set { SetValue("NCCUserPass", value); }
        }

        public string NCCAccount
        {
            get { if (GetValue("NCCAccount") != null && GetValue("NCCAccount") != "") return GetValue("NCCAccount"); else return null; }
            set { SetValue("NCCAccount", value); }
        }

        public string MerchantID
        {
            get { if (GetValue("MerchantID") != null && GetValue("MerchantID") != "") return GetValue("MerchantID"); else return null; }
            set { SetValue("MerchantID", value); }
        }

        public string SubProduct
        {
            // SubProduct is free text, and no set of allowed values is enforced by this class.
            get { if (GetValue("SubProduct") != null && GetValue("SubProduct") != "") return GetValue("SubProduct"); else return null; }
            set { SetValue("SubProduct", value); }
        }

        public string TradeOrganCode
        {
            get { if (GetValue("TradeOrganCode") != null && GetValue("TradeOrganCode") != "") return GetValue("TradeOrganCode"); else return null; }
            set { SetValue("TradeOrganCode", value); }
        }

        public string SigningCode
        {
            // TradeOrganCode and SigningCode are kept as text, so codes like "001" are returned
            // unchanged.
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
