/*
 * Keeps one corp record as text values in the ExtensibleObjectBase store, accessed by key.
 * JDECorpID differs from every other string getter in these classes because it returns "" instead
 * of null when the text is missing. IsDirty is parsed as an int and reads 0 when empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.JDEVoucher
{
    [Serializable]
    public class TbJDEVoucherCorp : ExtensibleObjectBase
    {
        public TbJDEVoucherCorp()
        {
        }

        public TbJDEVoucherCorp(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// This getter never returns null: stored null or "" both come back as "". A caller testing
        /// JDECorpID == null therefore never detects a missing id, while a test against "" does.
        /// </summary>
        public string JDECorpID
        {
            get { if (GetValue("JDECorpID") != null && GetValue("JDECorpID") != "") return GetValue("JDECorpID"); else return ""; }
            set { SetValue("JDECorpID", value); }
        }

        public string JDECorpCode
        {
            get { if (GetValue("JDECorpCode") != null && GetValue("JDECorpCode") != "") return GetValue("JDECorpCode"); else return null; }
            set { SetValue("JDECorpCode", value); }
        }

        public string JDECorpName
        {
            get { if (GetValue("JDECorpName") != null && GetValue("JDECorpName") != "") return GetValue("JDECorpName"); else return null; }
            set { SetValue("JDECorpName", value); }
        }

        /// <summary>
        /// JDECorpPID is plain text. Nothing here checks that it matches another record's
        /// JDECorpID.
        /// </summary>
        public string JDECorpPID
        {
            get { if (GetValue("JDECorpPID") != null && GetValue("JDECorpPID") != "") return GetValue("JDECorpPID"); else return null; }
            set { SetValue("JDECorpPID", value); }
        }

        /// <summary>
        /// IsDirty writes value.ToString() and parses back with Convert.ToInt32. An unset value and
        /// a stored "0" both read 0.
        /// </summary>
        public int IsDirty
        {
            get { if (GetValue("IsDirty") != null && GetValue("IsDirty") != "") return Convert.ToInt32(GetValue("IsDirty")); else return 0; }
            set { SetValue("IsDirty", value.ToString()); }
        }

        public string UpTimes
        {
            get { if (GetValue("UpTimes") != null && GetValue("UpTimes") != "") return GetValue("UpTimes"); else return null; }
            set { SetValue("UpTimes", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
