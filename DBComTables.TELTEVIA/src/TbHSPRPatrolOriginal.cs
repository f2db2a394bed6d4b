/*
 * Holds one raw patrol record as keyed text values in the ExtensibleObjectBase store. Each
 * property reads its key through GetValue and writes it through SetValue. id, TermId, RecordId,
 * typeid, memberid, Eventid and CommID convert to numbers and read missing or empty values as 0.
 * Names, times, places and flags stay as text and read empty values as null. Key strings mix upper
 * and lower case, and each property always uses its own spelling for both reading and writing.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRPatrolOriginal : ExtensibleObjectBase
    {
        public TbHSPRPatrolOriginal()
        {
        }

        /// <summary>
        /// Refills the base store from serialized data through Deserialize; the properties then
        /// read from it.
        /// </summary>
        public TbHSPRPatrolOriginal(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// id is an int stored under the lower-case key "id". A stored value above 2147483647 makes
        /// this getter throw OverflowException, even though the patrol rows read their Id as a
        /// long.
        /// </summary>
        public int id
        {
            get { if (GetValue("id") != null && GetValue("id") != "") return Convert.ToInt32(GetValue("id")); else return 0; }
            set { SetValue("id", value.ToString()); }
        }

        public long TermId
        {
            get { if (GetValue("TermId") != null && GetValue("TermId") != "") return Convert.ToInt64(GetValue("TermId")); else return 0; }
            set { SetValue("TermId", value.ToString()); }
        }

        public string Termname
        {
            get { if (GetValue("Termname") != null && GetValue("Termname") != "") return GetValue("Termname"); else return null; }
            set { SetValue("Termname", value); }
        }

        /// <summary>
        /// RecordId is read with Convert.ToInt32, so "12" gives 12 and empty gives 0. A decimal
        /// text such as "12.5" throws FormatException.
        /// </summary>
        public int RecordId
        {
            get { if (GetValue("RecordId") != null && GetValue("RecordId") != "") return Convert.ToInt32(GetValue("RecordId")); else return 0; }
            set { SetValue("RecordId", value.ToString()); }
        }

        public string CardName
        {
            get { if (GetValue("CardName") != null && GetValue("CardName") != "") return GetValue("CardName"); else return null; }
            set { SetValue("CardName", value); }
        }

        public string CheckDateTime
        {
            get { if (GetValue("CheckDateTime") != null && GetValue("CheckDateTime") != "") return GetValue("CheckDateTime"); else return null; }
            set { SetValue("CheckDateTime", value); }
        }

        /// <summary>
        /// typeid and type are separate keys, one numeric and one text. Setting one does not change
        /// the other, so keeping them in step is up to the caller.
        /// </summary>
        public int typeid
        {
            get { if (GetValue("typeid") != null && GetValue("typeid") != "") return Convert.ToInt32(GetValue("typeid")); else return 0; }
            set { SetValue("typeid", value.ToString()); }
        }

        public string type
        {
            get { if (GetValue("type") != null && GetValue("type") != "") return GetValue("type"); else return null; }
            set { SetValue("type", value); }
        }

        public string placeName
        {
            get { if (GetValue("placeName") != null && GetValue("placeName") != "") return GetValue("placeName"); else return null; }
            set { SetValue("placeName", value); }
        }

        public string Location
        {
            get { if (GetValue("Location") != null && GetValue("Location") != "") return GetValue("Location"); else return null; }
            set { SetValue("Location", value); }
        }

        /// <summary>
        /// The key is "routename" in lower case here, while the patrol classes use "routeName". The
        /// key strings differ in spelling.
        /// </summary>
        public string routename
        {
            get { if (GetValue("routename") != null && GetValue("routename") != "") return GetValue("routename"); else return null; }
            set { SetValue("routename", value); }
        }

        /// <summary>
        /// strDealFlag is kept as text, so any value set comes back as stored, and empty reads as
        /// null. No particular flag values are checked here.
        /// </summary>
        public string strDealFlag
        {
            get { if (GetValue("strDealFlag") != null && GetValue("strDealFlag") != "") return GetValue("strDealFlag"); else return null; }
            set { SetValue("strDealFlag", value); }
        }

        public int memberid
        {
            get { if (GetValue("memberid") != null && GetValue("memberid") != "") return Convert.ToInt32(GetValue("memberid")); else return 0; }
            set { SetValue("memberid", value.ToString()); }
        }

        public long Eventid
        {
            get { if (GetValue("Eventid") != null && GetValue("Eventid") != "") return Convert.ToInt64(GetValue("Eventid")); else return 0; }
            set { SetValue("Eventid", value.ToString()); }
        }

        public string area
        {
            get { if (GetValue("area") != null && GetValue("area") != "") return GetValue("area"); else return null; }
            set { SetValue("area", value); }
        }

        /// <summary>
        /// CommID is an int here but a long in TbHSPRPatrol and TbHSPRPatrolDetail. The same number
        /// above the int range would read there but throw in this class.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
