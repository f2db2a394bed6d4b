/*
 * Holds one configuration record as text in the store inherited from ExtensibleObjectBase: an id,
 * a CommID, and a set of string settings including user name, password, merchant id, certificate
 * file names and a certificate password. The two number properties convert the stored text with
 * Convert.ToInt64 or ToInt32 and fall back to 0 when it is null or empty; the string properties
 * return the stored text or null. Setters write through SetValue, so every value lives in the
 * inherited store and the serialization constructor restores them all at once.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBankTLAgentSet : ExtensibleObjectBase
    {
        public TbHSPRBankTLAgentSet()
        {
        }

        public TbHSPRBankTLAgentSet(SerializationInfo info, StreamingContext context)
        {
            // The inherited Deserialize refills the store that every getter below reads.
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string HashEncrypt
        {
            // Returned exactly as stored; this class does not compute or check a hash.
            get { if (GetValue("HashEncrypt") != null && GetValue("HashEncrypt") != "") return GetValue("HashEncrypt"); else return null; }
            set { SetValue("HashEncrypt", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string TLUserName
        {
            get { if (GetValue("TLUserName") != null && GetValue("TLUserName") != "") return GetValue("TLUserName"); else return null; }
            set { SetValue("TLUserName", value); }
        }

        public string TLUserPass
        {
            // TLUserPass and CertiFilePwd are set and returned as the same strings they were
            // given; no transformation happens here.
            get { if (GetValue("TLUserPass") != null && GetValue("TLUserPass") != "") return GetValue("TLUserPass"); else return null; }
            set { SetValue("TLUserPass", value); }
        }

        public string MerchantID
        {
            get { if (GetValue("MerchantID") != null && GetValue("MerchantID") != "") return GetValue("MerchantID"); else return null; }
            set { SetValue("MerchantID", value); }
        }

        public string CertiFilePwd
        {
            get { if (GetValue("CertiFilePwd") != null && GetValue("CertiFilePwd") != "") return GetValue("CertiFilePwd"); else return null; }
            set { SetValue("CertiFilePwd", value); }
        }

        public string CertiFileName
        {
            // CertiFileName and PublicCertiFileName are only names; no file is opened or checked
            // by this class.
            get { if (GetValue("CertiFileName") != null && GetValue("CertiFileName") != "") return GetValue("CertiFileName"); else return null; }
            set { SetValue("CertiFileName", value); }
        }

        public string BusinessCode
        {
            get { if (GetValue("BusinessCode") != null && GetValue("BusinessCode") != "") return GetValue("BusinessCode"); else return null; }
            set { SetValue("BusinessCode", value); }
        }

        public string PublicCertiFileName
        {
            get { if (GetValue("PublicCertiFileName") != null && GetValue("PublicCertiFileName") != "") return GetValue("PublicCertiFileName"); else return null; }
            set { SetValue("PublicCertiFileName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            // Null and empty text both read as null.
            set { SetValue("SQLEx", value); }
        }
    }
}
