/*
 * Carries a community's fields, from codes and region ids through login details and contact data
 * to status flags, as properties over the inherited string store keyed by property name. Every
 * numeric property returns 0 when its stored text is null or empty and otherwise parses it with
 * Convert, so bad text throws on read, not on write. Every string property returns null for empty
 * text. Setters do no checking: numbers are written with ToString and strings exactly as given,
 * null included.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemCommunity : ExtensibleObjectBase
    {
        public TbSystemCommunity()
        {
        }

        /// <summary>
        /// Forwards the serialization data to Deserialize, so the restored strings back the
        /// properties once the object is rebuilt.
        /// </summary>
        public TbSystemCommunity(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// CommCode is text and is separate from the numeric CommID; the two are stored and read
        /// independently.
        /// </summary>
        public string CommCode
        {
            get { if (GetValue("CommCode") != null && GetValue("CommCode") != "") return GetValue("CommCode"); else return null; }
            set { SetValue("CommCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// CommID is parsed as long here, unlike the int CommID on TbSystemBankUseSet, so a stored
        /// "3000000000" reads here as 3000000000.
        /// </summary>
        public long CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// RegType and RegMode are plain ints with no range check in either direction. Any value
        /// written is stored as its ToString text and read back unchanged, and an absent value
        /// reads 0.
        /// </summary>
        public int RegType
        {
            get { if (GetValue("RegType") != null && GetValue("RegType") != "") return Convert.ToInt32(GetValue("RegType")); else return 0; }
            set { SetValue("RegType", value.ToString()); }
        }

        public int RegMode
        {
            get { if (GetValue("RegMode") != null && GetValue("RegMode") != "") return Convert.ToInt32(GetValue("RegMode")); else return 0; }
            set { SetValue("RegMode", value.ToString()); }
        }

        public string CommName
        {
            get { if (GetValue("CommName") != null && GetValue("CommName") != "") return GetValue("CommName"); else return null; }
            set { SetValue("CommName", value); }
        }

        public string CommShortName
        {
            get { if (GetValue("CommShortName") != null && GetValue("CommShortName") != "") return GetValue("CommShortName"); else return null; }
            set { SetValue("CommShortName", value); }
        }

        /// <summary>
        /// ProvinceID, CityID, BoroughID and StreetID are held independently. Nothing here checks
        /// that they agree with each other or with the TbSystemCity and TbSystemBorough objects of
        /// the same ids.
        /// </summary>
        public int ProvinceID
        {
            get { if (GetValue("ProvinceID") != null && GetValue("ProvinceID") != "") return Convert.ToInt32(GetValue("ProvinceID")); else return 0; }
            set { SetValue("ProvinceID", value.ToString()); }
        }

        public int CityID
        {
            get { if (GetValue("CityID") != null && GetValue("CityID") != "") return Convert.ToInt32(GetValue("CityID")); else return 0; }
            set { SetValue("CityID", value.ToString()); }
        }

        public int BoroughID
        {
            get { if (GetValue("BoroughID") != null && GetValue("BoroughID") != "") return Convert.ToInt32(GetValue("BoroughID")); else return 0; }
            set { SetValue("BoroughID", value.ToString()); }
        }

        public int StreetID
        {
            get { if (GetValue("StreetID") != null && GetValue("StreetID") != "") return Convert.ToInt32(GetValue("StreetID")); else return 0; }
            set { SetValue("StreetID", value.ToString()); }
        }

        public string GateSign
        {
            get { if (GetValue("GateSign") != null && GetValue("GateSign") != "") return GetValue("GateSign"); else return null; }
            set { SetValue("GateSign", value); }
        }

        public string CommSpell
        {
            get { if (GetValue("CommSpell") != null && GetValue("CommSpell") != "") return GetValue("CommSpell"); else return null; }
            set { SetValue("CommSpell", value); }
        }

        public string LoginCode
        {
            get { if (GetValue("LoginCode") != null && GetValue("LoginCode") != "") return GetValue("LoginCode"); else return null; }
            set { SetValue("LoginCode", value); }
        }

        /// <summary>
        /// The password text is stored and returned exactly as set, with no transformation in this
        /// class; an empty string reads back as null.
        /// </summary>
        public string LoginPassWD
        {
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

        public string CommAddress
        {
            get { if (GetValue("CommAddress") != null && GetValue("CommAddress") != "") return GetValue("CommAddress"); else return null; }
            set { SetValue("CommAddress", value); }
        }

        public string CommPost
        {
            get { if (GetValue("CommPost") != null && GetValue("CommPost") != "") return GetValue("CommPost"); else return null; }
            set { SetValue("CommPost", value); }
        }

        public string CommDeputy
        {
            get { if (GetValue("CommDeputy") != null && GetValue("CommDeputy") != "") return GetValue("CommDeputy"); else return null; }
            set { SetValue("CommDeputy", value); }
        }

        public string CommLinkMan
        {
            get { if (GetValue("CommLinkMan") != null && GetValue("CommLinkMan") != "") return GetValue("CommLinkMan"); else return null; }
            set { SetValue("CommLinkMan", value); }
        }

        /// <summary>
        /// The telephone and fax numbers are strings, so text such as "0123" keeps its leading
        /// zero, which an int property would drop.
        /// </summary>
        public string CommMobileTel
        {
            get { if (GetValue("CommMobileTel") != null && GetValue("CommMobileTel") != "") return GetValue("CommMobileTel"); else return null; }
            set { SetValue("CommMobileTel", value); }
        }

        public string CommWorkedTel
        {
            get { if (GetValue("CommWorkedTel") != null && GetValue("CommWorkedTel") != "") return GetValue("CommWorkedTel"); else return null; }
            set { SetValue("CommWorkedTel", value); }
        }

        public string CommFax
        {
            get { if (GetValue("CommFax") != null && GetValue("CommFax") != "") return GetValue("CommFax"); else return null; }
            set { SetValue("CommFax", value); }
        }

        public string CommEmail
        {
            get { if (GetValue("CommEmail") != null && GetValue("CommEmail") != "") return GetValue("CommEmail"); else return null; }
            set { SetValue("CommEmail", value); }
        }

        public string CommWeb
        {
            get { if (GetValue("CommWeb") != null && GetValue("CommWeb") != "") return GetValue("CommWeb"); else return null; }
            set { SetValue("CommWeb", value); }
        }

        /// <summary>
        /// SysVersion is kept as text, so a value such as "2.10" stays distinct from "2.1".
        /// </summary>
        public string SysVersion
        {
            get { if (GetValue("SysVersion") != null && GetValue("SysVersion") != "") return GetValue("SysVersion"); else return null; }
            set { SetValue("SysVersion", value); }
        }

        /// <summary>
        /// RegDate is kept as text. No date parsing or format check happens here, so any string set
        /// is returned as is.
        /// </summary>
        public string RegDate
        {
            get { if (GetValue("RegDate") != null && GetValue("RegDate") != "") return GetValue("RegDate"); else return null; }
            set { SetValue("RegDate", value); }
        }

        /// <summary>
        /// IsDelete reads 0 both when "0" is stored and when nothing is stored, so a missing value
        /// cannot be told apart from an explicit 0.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        /// <summary>
        /// SynchFlag follows the same int rule: a stored "1.0" is not an integer and throws
        /// FormatException on read.
        /// </summary>
        public int SynchFlag
        {
            get { if (GetValue("SynchFlag") != null && GetValue("SynchFlag") != "") return Convert.ToInt32(GetValue("SynchFlag")); else return 0; }
            set { SetValue("SynchFlag", value.ToString()); }
        }
    }
}
