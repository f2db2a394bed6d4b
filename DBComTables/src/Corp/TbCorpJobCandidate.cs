/*
 * Holds one record as named string values with typed properties over it. IID and CorpID are
 * converted with Convert.ToInt64 and Convert.ToInt32, and the rest are returned as the stored
 * text. Every getter checks its key for null and empty first, so an absent or blank value reads as
 * 0 or null and never reaches Convert. Setters pass text to SetValue under the same key the getter
 * reads, which is the exact property name including its lower case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpJobCandidate : ExtensibleObjectBase
    {
        public TbCorpJobCandidate()
        {
        }

        public TbCorpJobCandidate(SerializationInfo info, StreamingContext context)
        {
            // Restores an instance through the inherited Deserialize and matches the constructor
            // signature that .NET serialization calls. The parameterless constructor above does no
            // loading.
            Deserialize(info, context);
        }

        public long IID
        {
            // Stored "9007199254740993" reads as that 64-bit number and a blank value reads as 0.
            // Text such as "1 2" makes Convert.ToInt64 throw FormatException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CorpID
        {
            // Unlike IID this converts to int. A stored value beyond int range throws
            // OverflowException here, even though IID's getter would accept it.
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public string SQLEx
        {
            // The value that is tested and the value that is returned come from separate GetValue
            // calls for the same key.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string UserName
        {
            get { if (GetValue("UserName") != null && GetValue("UserName") != "") return GetValue("UserName"); else return null; }
            set { SetValue("UserName", value); }
        }

        public string Sex
        {
            get { if (GetValue("Sex") != null && GetValue("Sex") != "") return GetValue("Sex"); else return null; }
            set { SetValue("Sex", value); }
        }

        public string csn
        {
            // Getter and setter share the literal key "csn". Editing it in one accessor but not
            // the other would write to one entry and read from another.
            get { if (GetValue("csn") != null && GetValue("csn") != "") return GetValue("csn"); else return null; }
            set { SetValue("csn", value); }
        }

        public string csy
        {
            get { if (GetValue("csy") != null && GetValue("csy") != "") return GetValue("csy"); else return null; }
            set { SetValue("csy", value); }
        }

        public string csr
        {
            get { if (GetValue("csr") != null && GetValue("csr") != "") return GetValue("csr"); else return null; }
            set { SetValue("csr", value); }
        }

        public string sg
        {
            // Two-letter properties such as sg follow the same pattern as the others: text in,
            // text out, with "" read back as null.
            get { if (GetValue("sg") != null && GetValue("sg") != "") return GetValue("sg"); else return null; }
            set { SetValue("sg", value); }
        }

        public string sl
        {
            get { if (GetValue("sl") != null && GetValue("sl") != "") return GetValue("sl"); else return null; }
            set { SetValue("sl", value); }
        }

        public string zgxl
        {
            get { if (GetValue("zgxl") != null && GetValue("zgxl") != "") return GetValue("zgxl"); else return null; }
            set { SetValue("zgxl", value); }
        }

        public string zy
        {
            get { if (GetValue("zy") != null && GetValue("zy") != "") return GetValue("zy"); else return null; }
            set { SetValue("zy", value); }
        }

        public string shyy
        {
            get { if (GetValue("shyy") != null && GetValue("shyy") != "") return GetValue("shyy"); else return null; }
            set { SetValue("shyy", value); }
        }

        public string gznx
        {
            get { if (GetValue("gznx") != null && GetValue("gznx") != "") return GetValue("gznx"); else return null; }
            set { SetValue("gznx", value); }
        }

        public string dgsj
        {
            get { if (GetValue("dgsj") != null && GetValue("dgsj") != "") return GetValue("dgsj"); else return null; }
            set { SetValue("dgsj", value); }
        }

        public string szdq
        {
            get { if (GetValue("szdq") != null && GetValue("szdq") != "") return GetValue("szdq"); else return null; }
            set { SetValue("szdq", value); }
        }

        public string txdz
        {
            get { if (GetValue("txdz") != null && GetValue("txdz") != "") return GetValue("txdz"); else return null; }
            set { SetValue("txdz", value); }
        }

        public string yb
        {
            // String setters pass exactly what they receive. No trimming, length limit or format
            // check happens here, so any validation is up to the caller.
            get { if (GetValue("yb") != null && GetValue("yb") != "") return GetValue("yb"); else return null; }
            set { SetValue("yb", value); }
        }

        public string gddh
        {
            get { if (GetValue("gddh") != null && GetValue("gddh") != "") return GetValue("gddh"); else return null; }
            set { SetValue("gddh", value); }
        }

        public string yddh
        {
            get { if (GetValue("yddh") != null && GetValue("yddh") != "") return GetValue("yddh"); else return null; }
            set { SetValue("yddh", value); }
        }

        public string yj
        {
            get { if (GetValue("yj") != null && GetValue("yj") != "") return GetValue("yj"); else return null; }
            set { SetValue("yj", value); }
        }

        public string grzy
        {
            get { if (GetValue("grzy") != null && GetValue("grzy") != "") return GetValue("grzy"); else return null; }
            set { SetValue("grzy", value); }
        }

        public string gzdd
        {
            get { if (GetValue("gzdd") != null && GetValue("gzdd") != "") return GetValue("gzdd"); else return null; }
            set { SetValue("gzdd", value); }
        }

        public string gzxz
        {
            get { if (GetValue("gzxz") != null && GetValue("gzxz") != "") return GetValue("gzxz"); else return null; }
            set { SetValue("gzxz", value); }
        }

        public string zwgw
        {
            get { if (GetValue("zwgw") != null && GetValue("zwgw") != "") return GetValue("zwgw"); else return null; }
            set { SetValue("zwgw", value); }
        }

        public string yxyq
        {
            get { if (GetValue("yxyq") != null && GetValue("yxyq") != "") return GetValue("yxyq"); else return null; }
            set { SetValue("yxyq", value); }
        }

        public string gzjl
        {
            // Long free text is handled the same way as short fields. No property here treats its
            // value differently by size.
            get { if (GetValue("gzjl") != null && GetValue("gzjl") != "") return GetValue("gzjl"); else return null; }
            set { SetValue("gzjl", value); }
        }

        public string jypx
        {
            get { if (GetValue("jypx") != null && GetValue("jypx") != "") return GetValue("jypx"); else return null; }
            set { SetValue("jypx", value); }
        }

        public string grzs
        {
            get { if (GetValue("grzs") != null && GetValue("grzs") != "") return GetValue("grzs"); else return null; }
            set { SetValue("grzs", value); }
        }

        public string zwpj
        {
            get { if (GetValue("zwpj") != null && GetValue("zwpj") != "") return GetValue("zwpj"); else return null; }
            set { SetValue("zwpj", value); }
        }

        public string bz
        {
            // Like the rest, an empty stored string and a missing one read back the same way, both
            // as null.
            get { if (GetValue("bz") != null && GetValue("bz") != "") return GetValue("bz"); else return null; }
            set { SetValue("bz", value); }
        }
    }
}
