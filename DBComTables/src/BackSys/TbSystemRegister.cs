/*
 * Carries one registration record whose fields all sit as strings in the inherited
 * GetValue/SetValue store, under keys equal to the property names. Each getter reads its key and
 * returns 0 (numbers) or null (text) when the entry is null or empty; otherwise it parses the
 * entry or returns it as it is. Each setter writes its value back as text. The deserialization
 * constructor refills the same store from SerializationInfo, so the getters behave alike whether
 * the object was filled by setters or rebuilt by a formatter.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemRegister : ExtensibleObjectBase
    {
        public TbSystemRegister()
        {
        }

        /// <summary>
        /// A formatter calls this constructor when it rebuilds the [Serializable] object. It passes
        /// info and context to the inherited Deserialize, which supplies the entries the getters
        /// later read.
        /// </summary>
        public TbSystemRegister(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int RegType
        {
            // GetValue runs up to three times per read. An entry "2" gives 2, while null or ""
            // gives 0, so a stored 0 and a missing entry look the same. Text such as "2.5" makes
            // Convert.ToInt32 throw FormatException.
            get { if (GetValue("RegType") != null && GetValue("RegType") != "") return Convert.ToInt32(GetValue("RegType")); else return 0; }
            // int.ToString and Convert.ToInt32 both use the current culture, so the written text
            // and the later read agree as long as that culture stays the same.
            set { SetValue("RegType", value.ToString()); }
        }

        public long RegID
        {
            // Parsed as 64-bit, so "3000000000" reads back as 3000000000 here, while the same text
            // in an int property such as RegType would throw OverflowException.
            get { if (GetValue("RegID") != null && GetValue("RegID") != "") return Convert.ToInt64(GetValue("RegID")); else return 0; }
            set { SetValue("RegID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int RegMode
        {
            get { if (GetValue("RegMode") != null && GetValue("RegMode") != "") return Convert.ToInt32(GetValue("RegMode")); else return 0; }
            set { SetValue("RegMode", value.ToString()); }
        }

        public string RegUserName
        {
            // A setter given "" stores it as is, but this getter hands it back as null, so an
            // empty string never round-trips; callers see null for both empty and missing.
            get { if (GetValue("RegUserName") != null && GetValue("RegUserName") != "") return GetValue("RegUserName"); else return null; }
            set { SetValue("RegUserName", value); }
        }

        public string RegPassWord
        {
            get { if (GetValue("RegPassWord") != null && GetValue("RegPassWord") != "") return GetValue("RegPassWord"); else return null; }
            set { SetValue("RegPassWord", value); }
        }

        public string RegQuestion
        {
            get { if (GetValue("RegQuestion") != null && GetValue("RegQuestion") != "") return GetValue("RegQuestion"); else return null; }
            set { SetValue("RegQuestion", value); }
        }

        public string RegAnswer
        {
            get { if (GetValue("RegAnswer") != null && GetValue("RegAnswer") != "") return GetValue("RegAnswer"); else return null; }
            set { SetValue("RegAnswer", value); }
        }

        public string RegCorpName
        {
            get { if (GetValue("RegCorpName") != null && GetValue("RegCorpName") != "") return GetValue("RegCorpName"); else return null; }
            set { SetValue("RegCorpName", value); }
        }

        public string CorpAddress
        {
            get { if (GetValue("CorpAddress") != null && GetValue("CorpAddress") != "") return GetValue("CorpAddress"); else return null; }
            set { SetValue("CorpAddress", value); }
        }

        public string ZipCode
        {
            get { if (GetValue("ZipCode") != null && GetValue("ZipCode") != "") return GetValue("ZipCode"); else return null; }
            set { SetValue("ZipCode", value); }
        }

        public string LinkMan
        {
            get { if (GetValue("LinkMan") != null && GetValue("LinkMan") != "") return GetValue("LinkMan"); else return null; }
            set { SetValue("LinkMan", value); }
        }

        public string Tel
        {
            get { if (GetValue("Tel") != null && GetValue("Tel") != "") return GetValue("Tel"); else return null; }
            set { SetValue("Tel", value); }
        }

        public string Fax
        {
            get { if (GetValue("Fax") != null && GetValue("Fax") != "") return GetValue("Fax"); else return null; }
            set { SetValue("Fax", value); }
        }

        public string Email
        {
            get { if (GetValue("Email") != null && GetValue("Email") != "") return GetValue("Email"); else return null; }
            set { SetValue("Email", value); }
        }

        public string WebName
        {
            get { if (GetValue("WebName") != null && GetValue("WebName") != "") return GetValue("WebName"); else return null; }
            set { SetValue("WebName", value); }
        }

        public string RegDate
        {
            // The date is kept and returned as raw text. Nothing here parses or checks its format,
            // so callers convert it themselves.
            get { if (GetValue("RegDate") != null && GetValue("RegDate") != "") return GetValue("RegDate"); else return null; }
            set { SetValue("RegDate", value); }
        }

        public int IsAuditing
        {
            // Read through Convert.ToInt32 like the other int fields. Only null or "" fall back to
            // 0; any other text that is not a whole number makes the read throw instead of
            // returning a default.
            get { if (GetValue("IsAuditing") != null && GetValue("IsAuditing") != "") return Convert.ToInt32(GetValue("IsAuditing")); else return 0; }
            set { SetValue("IsAuditing", value.ToString()); }
        }

        public int IsSucc
        {
            get { if (GetValue("IsSucc") != null && GetValue("IsSucc") != "") return Convert.ToInt32(GetValue("IsSucc")); else return 0; }
            set { SetValue("IsSucc", value.ToString()); }
        }

        public string ReturnMsg
        {
            get { if (GetValue("ReturnMsg") != null && GetValue("ReturnMsg") != "") return GetValue("ReturnMsg"); else return null; }
            set { SetValue("ReturnMsg", value); }
        }

        public string Province
        {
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

        public string CorpTypeName
        {
            get { if (GetValue("CorpTypeName") != null && GetValue("CorpTypeName") != "") return GetValue("CorpTypeName"); else return null; }
            set { SetValue("CorpTypeName", value); }
        }

        public int VSPID
        {
            // A whitespace-only entry such as " " passes the null/empty check and then makes
            // Convert.ToInt32 throw FormatException, rather than reading as 0.
            get { if (GetValue("VSPID") != null && GetValue("VSPID") != "") return Convert.ToInt32(GetValue("VSPID")); else return 0; }
            set { SetValue("VSPID", value.ToString()); }
        }
    }
}
