/*
 * Wraps one transfer detail record's named string fields as typed properties. IID, InspID and
 * TranID parse as 64-bit numbers and read 0 when null or empty; TranContent, Memo and SQLEx return
 * their text or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRDataTransferDetail : ExtensibleObjectBase
    {
        public TbHSPRDataTransferDetail()
        {
        }

        /// <summary>
        /// Restores the instance only through the inherited Deserialize, with no property set
        /// directly.
        /// </summary>
        public TbHSPRDataTransferDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long InspID
        {
            get { if (GetValue("InspID") != null && GetValue("InspID") != "") return Convert.ToInt64(GetValue("InspID")); else return 0; }
            set { SetValue("InspID", value.ToString()); }
        }

        public long TranID
        {
            // TranID here and on TbHSPRDataTransfer are both long, so copying one into the other
            // needs no conversion or narrowing.
            get { if (GetValue("TranID") != null && GetValue("TranID") != "") return Convert.ToInt64(GetValue("TranID")); else return 0; }
            set { SetValue("TranID", value.ToString()); }
        }

        public string TranContent
        {
            // TranContent keeps its text as set; only null and "" are both reported as null.
            get { if (GetValue("TranContent") != null && GetValue("TranContent") != "") return GetValue("TranContent"); else return null; }
            set { SetValue("TranContent", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
