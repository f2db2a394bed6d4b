/*
 * Holds one alliance business record keyed by name in the inherited string store. ABID is a 64-bit
 * integer and CorpID a 32-bit integer; the name, image URL, phone, address, contact and memo are
 * text. Empty or missing text reads as null, and empty or missing numbers read as 0.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpAllianceBusiness : ExtensibleObjectBase
    {
        public TbCorpAllianceBusiness()
        {
        }

        /// <summary>
        /// Rebuilds an instance from serialized data by passing info and context to the inherited
        /// Deserialize.
        /// </summary>
        public TbCorpAllianceBusiness(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long ABID
        {
            // ABID and CorpID differ in width: ABID parses as Int64 and CorpID as Int32. So
            // "3000000000" is a valid ABID but makes CorpID throw OverflowException.
            get { if (GetValue("ABID") != null && GetValue("ABID") != "") return Convert.ToInt64(GetValue("ABID")); else return 0; }
            set { SetValue("ABID", value.ToString()); }
        }

        public int CorpID
        {
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public string ABName
        {
            get { if (GetValue("ABName") != null && GetValue("ABName") != "") return GetValue("ABName"); else return null; }
            set { SetValue("ABName", value); }
        }

        public string ABImgUrl
        {
            get { if (GetValue("ABImgUrl") != null && GetValue("ABImgUrl") != "") return GetValue("ABImgUrl"); else return null; }
            set { SetValue("ABImgUrl", value); }
        }

        /// <summary>
        /// ABTelePhone is text, so leading zeros and separators are kept as stored.
        /// </summary>
        public string ABTelePhone
        {
            get { if (GetValue("ABTelePhone") != null && GetValue("ABTelePhone") != "") return GetValue("ABTelePhone"); else return null; }
            set { SetValue("ABTelePhone", value); }
        }

        public string ABAddress
        {
            get { if (GetValue("ABAddress") != null && GetValue("ABAddress") != "") return GetValue("ABAddress"); else return null; }
            set { SetValue("ABAddress", value); }
        }

        public string ABLinkMan
        {
            get { if (GetValue("ABLinkMan") != null && GetValue("ABLinkMan") != "") return GetValue("ABLinkMan"); else return null; }
            set { SetValue("ABLinkMan", value); }
        }

        /// <summary>
        /// ABMemo stores free text; setting null or "" makes the getter return null.
        /// </summary>
        public string ABMemo
        {
            get { if (GetValue("ABMemo") != null && GetValue("ABMemo") != "") return GetValue("ABMemo"); else return null; }
            set { SetValue("ABMemo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
