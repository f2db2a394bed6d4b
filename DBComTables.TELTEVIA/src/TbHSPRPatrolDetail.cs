/*
 * Holds one patrol detail row as keyed text values in the ExtensibleObjectBase store. Properties
 * read through GetValue and write through SetValue. Id, CommID and EventId convert to longs and
 * read missing or empty values as 0. The other fields, including routePerson and both date fields,
 * stay as text and read empty values as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRPatrolDetail : ExtensibleObjectBase
    {
        public TbHSPRPatrolDetail()
        {
        }

        /// <summary>
        /// Refills the base store from serialized data through Deserialize.
        /// </summary>
        public TbHSPRPatrolDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long Id
        {
            get { if (GetValue("Id") != null && GetValue("Id") != "") return Convert.ToInt64(GetValue("Id")); else return 0; }
            set { SetValue("Id", value.ToString()); }
        }

        public long CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string CheckDate
        {
            get { if (GetValue("CheckDate") != null && GetValue("CheckDate") != "") return GetValue("CheckDate"); else return null; }
            set { SetValue("CheckDate", value); }
        }

        public string routeName
        {
            get { if (GetValue("routeName") != null && GetValue("routeName") != "") return GetValue("routeName"); else return null; }
            set { SetValue("routeName", value); }
        }

        public string placeName
        {
            get { if (GetValue("placeName") != null && GetValue("placeName") != "") return GetValue("placeName"); else return null; }
            set { SetValue("placeName", value); }
        }

        public string Result
        {
            get { if (GetValue("Result") != null && GetValue("Result") != "") return GetValue("Result"); else return null; }
            set { SetValue("Result", value); }
        }

        /// <summary>
        /// CheckDate and CheckDateTime are two separate text keys. Nothing here derives one from
        /// the other or keeps them consistent.
        /// </summary>
        public string CheckDateTime
        {
            get { if (GetValue("CheckDateTime") != null && GetValue("CheckDateTime") != "") return GetValue("CheckDateTime"); else return null; }
            set { SetValue("CheckDateTime", value); }
        }

        /// <summary>
        /// routePerson is a string here, though TbHSPRPatrol reads a key of the same name as an
        /// int. In this class, text such as "A1" is returned as stored.
        /// </summary>
        public string routePerson
        {
            get { if (GetValue("routePerson") != null && GetValue("routePerson") != "") return GetValue("routePerson"); else return null; }
            set { SetValue("routePerson", value); }
        }

        public string beginTime
        {
            get { if (GetValue("beginTime") != null && GetValue("beginTime") != "") return GetValue("beginTime"); else return null; }
            set { SetValue("beginTime", value); }
        }

        /// <summary>
        /// EventId is read with Convert.ToInt64, so "9" gives 9 and missing or empty gives 0.
        /// Unparsable text throws FormatException on read.
        /// </summary>
        public long EventId
        {
            get { if (GetValue("EventId") != null && GetValue("EventId") != "") return Convert.ToInt64(GetValue("EventId")); else return 0; }
            set { SetValue("EventId", value.ToString()); }
        }

        public string RemarkType
        {
            get { if (GetValue("RemarkType") != null && GetValue("RemarkType") != "") return GetValue("RemarkType"); else return null; }
            set { SetValue("RemarkType", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
