/*
 * Keeps a record's values in the ExtensibleObjectBase base and exposes them as typed properties
 * named after their keys. IID is read as Int64, and CorpID and CooperateSNum as Int32; each
 * defaults to 0 when the stored text is null or empty. The name, logo and web address fields
 * return null in that case. Writes turn numbers into text with ToString and pass strings through
 * unchanged.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpCooperate : ExtensibleObjectBase
    {
        public TbCorpCooperate()
        {
        }

        public TbCorpCooperate(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CorpID
        {
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int CooperateSNum
        {
            // Any Int32 text is accepted, negatives included. An empty value reads as 0, the same
            // as writing 0, and non-numeric text throws FormatException.
            get { if (GetValue("CooperateSNum") != null && GetValue("CooperateSNum") != "") return Convert.ToInt32(GetValue("CooperateSNum")); else return 0; }
            set { SetValue("CooperateSNum", value.ToString()); }
        }

        public string CooperateName
        {
            get { if (GetValue("CooperateName") != null && GetValue("CooperateName") != "") return GetValue("CooperateName"); else return null; }
            set { SetValue("CooperateName", value); }
        }

        public string LogoImgUrl
        {
            // The stored text is returned unaltered; nothing here checks that it forms a valid
            // URL.
            get { if (GetValue("LogoImgUrl") != null && GetValue("LogoImgUrl") != "") return GetValue("LogoImgUrl"); else return null; }
            set { SetValue("LogoImgUrl", value); }
        }

        public string WebAddress
        {
            get { if (GetValue("WebAddress") != null && GetValue("WebAddress") != "") return GetValue("WebAddress"); else return null; }
            set { SetValue("WebAddress", value); }
        }
    }
}
