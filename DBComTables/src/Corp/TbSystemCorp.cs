/*
 * Wraps one organisation record as a serializable object over the base class's keyed string store,
 * with seven int fields, one long field (CorpSID) and the rest held as text. Each property
 * converts between its own type and the stored string: numbers go through Convert.ToInt32 or
 * Convert.ToInt64 on read and ToString on write, and text is kept as given. A null or empty stored
 * string reads as 0 for numbers and as null for text, so a blank field and an explicit zero look
 * the same to callers. All state belongs to the base class and is restored through its
 * Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbSystemCorp : ExtensibleObjectBase
    {
        /// <summary>
        /// Sets no values, so the properties read whatever the base class's store starts with.
        /// </summary>
        public TbSystemCorp()
        {
        }

        /// <summary>
        /// Restores the keyed values through the base Deserialize, and getters convert on every
        /// read, so a malformed number restored this way throws only when its property is accessed.
        /// </summary>
        public TbSystemCorp(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int RegType
        {
            // RegType is an int: "2" reads as 2 and a blank value reads as 0, while any
            // non-integer text throws FormatException from Convert.ToInt32.
            get { if (GetValue("RegType") != null && GetValue("RegType") != "") return Convert.ToInt32(GetValue("RegType")); else return 0; }
            set { SetValue("RegType", value.ToString()); }
        }

        public long CorpSID
        {
            // CorpSID is the one 64-bit field here, so a value past int range such as "5000000000"
            // reads correctly.
            get { if (GetValue("CorpSID") != null && GetValue("CorpSID") != "") return Convert.ToInt64(GetValue("CorpSID")); else return 0; }
            set { SetValue("CorpSID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int CorpID
        {
            // CorpID and CorpSID are separate keys with separate types, and writing one never
            // updates the other.
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public int RegMode
        {
            get { if (GetValue("RegMode") != null && GetValue("RegMode") != "") return Convert.ToInt32(GetValue("RegMode")); else return 0; }
            set { SetValue("RegMode", value.ToString()); }
        }

        public string CorpName
        {
            // This text getter returns the stored string, or null when the stored value is null or
            // empty, so a name set to "" reads back as null.
            get { if (GetValue("CorpName") != null && GetValue("CorpName") != "") return GetValue("CorpName"); else return null; }
            set { SetValue("CorpName", value); }
        }

        public string CorpShortName
        {
            get { if (GetValue("CorpShortName") != null && GetValue("CorpShortName") != "") return GetValue("CorpShortName"); else return null; }
            set { SetValue("CorpShortName", value); }
        }

        public string CorpTypeName
        {
            get { if (GetValue("CorpTypeName") != null && GetValue("CorpTypeName") != "") return GetValue("CorpTypeName"); else return null; }
            set { SetValue("CorpTypeName", value); }
        }

        public string Province
        {
            // Province, City and Borough hold text rather than numeric ids, and nothing in this
            // class checks them against each other.
            get { if (GetValue("Province") != null && GetValue("Province") != "") return GetValue("Province"); else return null; }
            set { SetValue("Province", value); }
        }

        public string City
        {
            get { if (GetValue("City") != null && GetValue("City") != "") return GetValue("City"); else return null; }
            set { SetValue("City", value); }
        }

        public string Borough
        {
            get { if (GetValue("Borough") != null && GetValue("Borough") != "") return GetValue("Borough"); else return null; }
            set { SetValue("Borough", value); }
        }

        public string LoginCode
        {
            get { if (GetValue("LoginCode") != null && GetValue("LoginCode") != "") return GetValue("LoginCode"); else return null; }
            set { SetValue("LoginCode", value); }
        }

        public string LoginPassWD
        {
            // LoginPassWD is stored and returned exactly as given, with no transformation in
            // either direction, so whatever form the caller sets is what is read back.
            get { if (GetValue("LoginPassWD") != null && GetValue("LoginPassWD") != "") return GetValue("LoginPassWD"); else return null; }
            set { SetValue("LoginPassWD", value); }
        }

        public string PwdQuestion
        {
            get { if (GetValue("PwdQuestion") != null && GetValue("PwdQuestion") != "") return GetValue("PwdQuestion"); else return null; }
            set { SetValue("PwdQuestion", value); }
        }

        public string PwdAnswer
        {
            get { if (GetValue("PwdAnswer") != null && GetValue("PwdAnswer") != "") return GetValue("PwdAnswer"); else return null; }
            set { SetValue("PwdAnswer", value); }
        }

        public string CorpAddress
        {
            get { if (GetValue("CorpAddress") != null && GetValue("CorpAddress") != "") return GetValue("CorpAddress"); else return null; }
            set { SetValue("CorpAddress", value); }
        }

        public string CorpPost
        {
            get { if (GetValue("CorpPost") != null && GetValue("CorpPost") != "") return GetValue("CorpPost"); else return null; }
            set { SetValue("CorpPost", value); }
        }

        public string CorpDeputy
        {
            get { if (GetValue("CorpDeputy") != null && GetValue("CorpDeputy") != "") return GetValue("CorpDeputy"); else return null; }
            set { SetValue("CorpDeputy", value); }
        }

        public string CorpLinkMan
        {
            get { if (GetValue("CorpLinkMan") != null && GetValue("CorpLinkMan") != "") return GetValue("CorpLinkMan"); else return null; }
            set { SetValue("CorpLinkMan", value); }
        }

        public string CorpMobileTel
        {
            get { if (GetValue("CorpMobileTel") != null && GetValue("CorpMobileTel") != "") return GetValue("CorpMobileTel"); else return null; }
            set { SetValue("CorpMobileTel", value); }
        }

        public string CorpWorkedTel
        {
            get { if (GetValue("CorpWorkedTel") != null && GetValue("CorpWorkedTel") != "") return GetValue("CorpWorkedTel"); else return null; }
            set { SetValue("CorpWorkedTel", value); }
        }

        public string CorpFax
        {
            get { if (GetValue("CorpFax") != null && GetValue("CorpFax") != "") return GetValue("CorpFax"); else return null; }
            set { SetValue("CorpFax", value); }
        }

        public string CorpEmail
        {
            get { if (GetValue("CorpEmail") != null && GetValue("CorpEmail") != "") return GetValue("CorpEmail"); else return null; }
            set { SetValue("CorpEmail", value); }
        }

        public string CorpWeb
        {
            get { if (GetValue("CorpWeb") != null && GetValue("CorpWeb") != "") return GetValue("CorpWeb"); else return null; }
            set { SetValue("CorpWeb", value); }
        }

        public string AdminUserName
        {
            get { if (GetValue("AdminUserName") != null && GetValue("AdminUserName") != "") return GetValue("AdminUserName"); else return null; }
            set { SetValue("AdminUserName", value); }
        }

        public string AdminSex
        {
            get { if (GetValue("AdminSex") != null && GetValue("AdminSex") != "") return GetValue("AdminSex"); else return null; }
            set { SetValue("AdminSex", value); }
        }

        public string AdminUserTel
        {
            get { if (GetValue("AdminUserTel") != null && GetValue("AdminUserTel") != "") return GetValue("AdminUserTel"); else return null; }
            set { SetValue("AdminUserTel", value); }
        }

        public string AdminUserEmail
        {
            get { if (GetValue("AdminUserEmail") != null && GetValue("AdminUserEmail") != "") return GetValue("AdminUserEmail"); else return null; }
            set { SetValue("AdminUserEmail", value); }
        }

        public string DBServer
        {
            // The four DB fields are independent text values that are neither combined nor
            // validated here, and an unset one reads as null, so code that builds anything from
            // them must handle null.
            get { if (GetValue("DBServer") != null && GetValue("DBServer") != "") return GetValue("DBServer"); else return null; }
            set { SetValue("DBServer", value); }
        }

        public string DBName
        {
            get { if (GetValue("DBName") != null && GetValue("DBName") != "") return GetValue("DBName"); else return null; }
            set { SetValue("DBName", value); }
        }

        public string DBUser
        {
            get { if (GetValue("DBUser") != null && GetValue("DBUser") != "") return GetValue("DBUser"); else return null; }
            set { SetValue("DBUser", value); }
        }

        public string DBPwd
        {
            get { if (GetValue("DBPwd") != null && GetValue("DBPwd") != "") return GetValue("DBPwd"); else return null; }
            set { SetValue("DBPwd", value); }
        }

        public string RegDate
        {
            // RegDate is text, so its format is whatever the writer used, and it is not parsed as
            // a date here.
            get { if (GetValue("RegDate") != null && GetValue("RegDate") != "") return GetValue("RegDate"); else return null; }
            set { SetValue("RegDate", value); }
        }

        public int BranchNum
        {
            // BranchNum and CommNum read as 0 when blank, which cannot be told apart from a stored
            // "0".
            get { if (GetValue("BranchNum") != null && GetValue("BranchNum") != "") return Convert.ToInt32(GetValue("BranchNum")); else return 0; }
            set { SetValue("BranchNum", value.ToString()); }
        }

        public int CommNum
        {
            get { if (GetValue("CommNum") != null && GetValue("CommNum") != "") return Convert.ToInt32(GetValue("CommNum")); else return 0; }
            set { SetValue("CommNum", value.ToString()); }
        }

        public int IsDelete
        {
            // IsDelete is an int, not a bool: any integer text is accepted, and 0 is returned both
            // for a stored "0" and for a blank value.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string ImgLogo1
        {
            get { if (GetValue("ImgLogo1") != null && GetValue("ImgLogo1") != "") return GetValue("ImgLogo1"); else return null; }
            set { SetValue("ImgLogo1", value); }
        }

        public string ImgLogo2
        {
            get { if (GetValue("ImgLogo2") != null && GetValue("ImgLogo2") != "") return GetValue("ImgLogo2"); else return null; }
            set { SetValue("ImgLogo2", value); }
        }

        public string SysDir
        {
            get { if (GetValue("SysDir") != null && GetValue("SysDir") != "") return GetValue("SysDir"); else return null; }
            set { SetValue("SysDir", value); }
        }

        public string SysVersion
        {
            get { if (GetValue("SysVersion") != null && GetValue("SysVersion") != "") return GetValue("SysVersion"); else return null; }
            set { SetValue("SysVersion", value); }
        }

        public string Street
        {
            get { if (GetValue("Street") != null && GetValue("Street") != "") return GetValue("Street"); else return null; }
            set { SetValue("Street", value); }
        }

        public string QQ
        {
            // QQ is stored as text, so leading zeros and long digit strings are kept unchanged.
            get { if (GetValue("QQ") != null && GetValue("QQ") != "") return GetValue("QQ"); else return null; }
            set { SetValue("QQ", value); }
        }

        public string StoreImage
        {
            get { if (GetValue("StoreImage") != null && GetValue("StoreImage") != "") return GetValue("StoreImage"); else return null; }
            set { SetValue("StoreImage", value); }
        }

        public int CorpSort
        {
            // CorpSort is parsed by Convert.ToInt32, which accepts a sign and surrounding
            // whitespace, so " -3 " reads as -3.
            get { if (GetValue("CorpSort") != null && GetValue("CorpSort") != "") return Convert.ToInt32(GetValue("CorpSort")); else return 0; }
            set { SetValue("CorpSort", value.ToString()); }
        }

        public string RecommendIndex
        {
            // RecommendIndex is text, so any ordering done on the raw value is string ordering,
            // with "10" before "9", not numeric ordering.
            get { if (GetValue("RecommendIndex") != null && GetValue("RecommendIndex") != "") return GetValue("RecommendIndex"); else return null; }
            set { SetValue("RecommendIndex", value); }
        }

        public string LogoImgUrl
        {
            // LogoImgUrl, ImgLogo1, ImgLogo2 and StoreImage are unrelated keys, so setting one
            // leaves the others unchanged.
            get { if (GetValue("LogoImgUrl") != null && GetValue("LogoImgUrl") != "") return GetValue("LogoImgUrl"); else return null; }
            set { SetValue("LogoImgUrl", value); }
        }
    }
}
