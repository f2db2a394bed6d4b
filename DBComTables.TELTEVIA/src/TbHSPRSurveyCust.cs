/*
 * Typed entity for one survey customer row, backed by the string store of ExtensibleObjectBase.
 * Each property uses its own name as the key for GetValue and SetValue. SCID, CommID,
 * SurveyTypeID, CustID and AccID convert through text and read 0 when missing or empty; the string
 * properties read null. SCID is the delete key and the paged list's order column, and the answers
 * are held in the single string OptionsValues.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRSurveyCust : ExtensibleObjectBase
    {
        public TbHSPRSurveyCust()
        {
        }

        public TbHSPRSurveyCust(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long SCID
        {
            // SCID reads 0 until set. "64" reads 64, and non-numeric text throws FormatException.
            get { if (GetValue("SCID") != null && GetValue("SCID") != "") return Convert.ToInt64(GetValue("SCID")); else return 0; }
            set { SetValue("SCID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long SurveyTypeID
        {
            // SurveyTypeID and AccID are longs that share their names with the keys of the survey
            // type and survey access entities. No link between them is checked here.
            get { if (GetValue("SurveyTypeID") != null && GetValue("SurveyTypeID") != "") return Convert.ToInt64(GetValue("SurveyTypeID")); else return 0; }
            set { SetValue("SurveyTypeID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public string FixedTel
        {
            // FixedTel, MobilePhone and LinkManTel are text, so leading zeros and separators are
            // kept as stored.
            get { if (GetValue("FixedTel") != null && GetValue("FixedTel") != "") return GetValue("FixedTel"); else return null; }
            set { SetValue("FixedTel", value); }
        }

        public string MobilePhone
        {
            get { if (GetValue("MobilePhone") != null && GetValue("MobilePhone") != "") return GetValue("MobilePhone"); else return null; }
            set { SetValue("MobilePhone", value); }
        }

        public string LinkManTel
        {
            get { if (GetValue("LinkManTel") != null && GetValue("LinkManTel") != "") return GetValue("LinkManTel"); else return null; }
            set { SetValue("LinkManTel", value); }
        }

        /// <summary>
        /// AccessTime is plain text, with no date parsing or checks.
        /// </summary>
        public string AccessTime
        {
            get { if (GetValue("AccessTime") != null && GetValue("AccessTime") != "") return GetValue("AccessTime"); else return null; }
            set { SetValue("AccessTime", value); }
        }

        public string AccessUser
        {
            get { if (GetValue("AccessUser") != null && GetValue("AccessUser") != "") return GetValue("AccessUser"); else return null; }
            set { SetValue("AccessUser", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public long AccID
        {
            get { if (GetValue("AccID") != null && GetValue("AccID") != "") return Convert.ToInt64(GetValue("AccID")); else return 0; }
            set { SetValue("AccID", value.ToString()); }
        }

        public string OptionsValues
        {
            // OptionsValues is one string, and this class neither splits nor checks it.
            get { if (GetValue("OptionsValues") != null && GetValue("OptionsValues") != "") return GetValue("OptionsValues"); else return null; }
            set { SetValue("OptionsValues", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
