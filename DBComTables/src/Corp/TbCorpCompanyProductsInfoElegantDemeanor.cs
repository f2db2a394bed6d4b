/*
 * Wraps a small set of integer keys and one image name, all stored in the ExtensibleObjectBase
 * base and exposed as typed properties keyed by their own names. Integer reads turn null or empty
 * text into 0 and parse anything else, throwing on non-numeric or out-of-range text; the text
 * fields give null for missing or empty values.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpCompanyProductsInfoElegantDemeanor : ExtensibleObjectBase
    {
        public TbCorpCompanyProductsInfoElegantDemeanor()
        {
        }

        public TbCorpCompanyProductsInfoElegantDemeanor(SerializationInfo info, StreamingContext context)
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

        public long CPID
        {
            // CPID is Int64 here, as in TbCorpCompanyProductsInfo, so the same value fits both
            // types without overflow.
            get { if (GetValue("CPID") != null && GetValue("CPID") != "") return Convert.ToInt64(GetValue("CPID")); else return 0; }
            set { SetValue("CPID", value.ToString()); }
        }

        public int CPType
        {
            get { if (GetValue("CPType") != null && GetValue("CPType") != "") return Convert.ToInt32(GetValue("CPType")); else return 0; }
            set { SetValue("CPType", value.ToString()); }
        }

        public string ImageName
        {
            // Only the name text is held; no path or file check happens here.
            get { if (GetValue("ImageName") != null && GetValue("ImageName") != "") return GetValue("ImageName"); else return null; }
            set { SetValue("ImageName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
