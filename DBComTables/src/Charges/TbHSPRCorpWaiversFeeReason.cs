/*
 * Wraps one reason record, stored as text in the ExtensibleObjectBase store, with typed accessors
 * that read and write under fixed keys. IID parses as a long and returns 0 for null or empty text.
 * WaivReason, IsPolicy and SQLEx are strings, returned as stored or as null when empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRCorpWaiversFeeReason : ExtensibleObjectBase
    {
        public TbHSPRCorpWaiversFeeReason()
        {
        }

        public TbHSPRCorpWaiversFeeReason(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string WaivReason
        {
            get { if (GetValue("WaivReason") != null && GetValue("WaivReason") != "") return GetValue("WaivReason"); else return null; }
            set { SetValue("WaivReason", value); }
        }

        /// <summary>
        /// IsPolicy is a string, unlike the int flags in the other charge types, so "1" stays "1"
        /// and empty text reads as null rather than 0.
        /// </summary>
        public string IsPolicy
        {
            get { if (GetValue("IsPolicy") != null && GetValue("IsPolicy") != "") return GetValue("IsPolicy"); else return null; }
            set { SetValue("IsPolicy", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
