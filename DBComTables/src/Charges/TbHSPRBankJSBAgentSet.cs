/*
 * Holds one JSB agent settings row as a serializable object. Each value is kept as text in the
 * base class store under a key matching its property name. IID is parsed as a long and CommID as
 * an int, and both read 0 when absent or empty. Every other property, including MerchantID, PosID,
 * BranchID and the two PUB32 values, is a string returned as stored, or null when empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBankJSBAgentSet : ExtensibleObjectBase
    {
        public TbHSPRBankJSBAgentSet()
        {
        }

        /// <summary>
        /// Passes the serialization data to the base Deserialize, which supplies all property
        /// values.
        /// </summary>
        public TbHSPRBankJSBAgentSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // An absent IID and a stored "0" both read as 0 here.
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

        public string JSBUserName
        {
            // JSBUserName, JSBUserPass and JSBAccount use JSB-prefixed keys, so they do not share
            // storage with similarly named fields in the other agent classes.
            get { if (GetValue("JSBUserName") != null && GetValue("JSBUserName") != "") return GetValue("JSBUserName"); else return null; }
            set { SetValue("JSBUserName", value); }
        }

        public string JSBUserPass
        {
            get { if (GetValue("JSBUserPass") != null && GetValue("JSBUserPass") != "") return GetValue("JSBUserPass"); else return null; }
            set { SetValue("JSBUserPass", value); }
        }

        public string JSBAccount
        {
            get { if (GetValue("JSBAccount") != null && GetValue("JSBAccount") != "") return GetValue("JSBAccount"); else return null; }
            set { SetValue("JSBAccount", value); }
        }

        public string MerchantID
        {
            get { if (GetValue("MerchantID") != null && GetValue("MerchantID") != "") return GetValue("MerchantID"); else return null; }
            set { SetValue("MerchantID", value); }
        }

        public string PosID
        {
            // PosID and BranchID are strings, so numeric-looking values keep leading zeros and are
            // never range-checked.
            get { if (GetValue("PosID") != null && GetValue("PosID") != "") return GetValue("PosID"); else return null; }
            set { SetValue("PosID", value); }
        }

        public string BranchID
        {
            get { if (GetValue("BranchID") != null && GetValue("BranchID") != "") return GetValue("BranchID"); else return null; }
            set { SetValue("BranchID", value); }
        }

        public string PUB32
        {
            // PUB32 and PUB32TR2 are separate keys holding arbitrary text; the class neither
            // checks nor derives one from the other.
            get { if (GetValue("PUB32") != null && GetValue("PUB32") != "") return GetValue("PUB32"); else return null; }
            set { SetValue("PUB32", value); }
        }

        public string PUB32TR2
        {
            get { if (GetValue("PUB32TR2") != null && GetValue("PUB32TR2") != "") return GetValue("PUB32TR2"); else return null; }
            set { SetValue("PUB32TR2", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
