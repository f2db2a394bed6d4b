/*
 * Holds one advertisement record in the inherited string store: AdvsID as a 64-bit integer, CorpID
 * as a 32-bit integer, and the type, code, name, address and image URL as text. Numeric getters
 * return 0 and text getters return null when the key is missing or empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpAdvertisement : ExtensibleObjectBase
    {
        public TbCorpAdvertisement()
        {
        }

        public TbCorpAdvertisement(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long AdvsID
        {
            get { if (GetValue("AdvsID") != null && GetValue("AdvsID") != "") return Convert.ToInt64(GetValue("AdvsID")); else return 0; }
            set { SetValue("AdvsID", value.ToString()); }
        }

        /// <summary>
        /// CorpID parses with Convert.ToInt32, so a value above 2147483647 throws
        /// OverflowException, whereas AdvsID accepts the full 64-bit range.
        /// </summary>
        public int CorpID
        {
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public string AdvsType
        {
            get { if (GetValue("AdvsType") != null && GetValue("AdvsType") != "") return GetValue("AdvsType"); else return null; }
            set { SetValue("AdvsType", value); }
        }

        /// <summary>
        /// AdvsType and AdvsCode are plain text with no check against any list of allowed values.
        /// </summary>
        public string AdvsCode
        {
            get { if (GetValue("AdvsCode") != null && GetValue("AdvsCode") != "") return GetValue("AdvsCode"); else return null; }
            set { SetValue("AdvsCode", value); }
        }

        public string AdvsName
        {
            get { if (GetValue("AdvsName") != null && GetValue("AdvsName") != "") return GetValue("AdvsName"); else return null; }
            set { SetValue("AdvsName", value); }
        }

        public string AdvsAddr
        {
            get { if (GetValue("AdvsAddr") != null && GetValue("AdvsAddr") != "") return GetValue("AdvsAddr"); else return null; }
            set { SetValue("AdvsAddr", value); }
        }

        /// <summary>
        /// The image URL is stored as given, without validation. An empty string reads as null, so
        /// callers must handle null before building a link.
        /// </summary>
        public string AdvsImgUrl
        {
            get { if (GetValue("AdvsImgUrl") != null && GetValue("AdvsImgUrl") != "") return GetValue("AdvsImgUrl"); else return null; }
            set { SetValue("AdvsImgUrl", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
