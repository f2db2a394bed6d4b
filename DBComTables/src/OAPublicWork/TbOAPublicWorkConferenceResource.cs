/*
 * Wraps the string values kept by the inherited ExtensibleObjectBase store in typed properties,
 * one key per property, with each key spelled exactly as its property name. Reads go through
 * GetValue and writes through SetValue, so the store is the only instance state and no property
 * caches a value. String getters turn a missing or empty value into null. The int getter parses
 * with Convert.ToInt32 and gives 0 when nothing is stored. The class is marked serializable and
 * has a constructor that rebuilds an instance from serialized data.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkConferenceResource : ExtensibleObjectBase
    {
        public TbOAPublicWorkConferenceResource()
        {
        }

        /// <summary>
        /// Constructor with the shape that serialization formatters call to rebuild an object; it
        /// passes the serialized data straight to the inherited Deserialize and sets no property
        /// itself.
        /// </summary>
        public TbOAPublicWorkConferenceResource(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            // Example: stored "42" reads as 42, null or "" reads as 0, and text such as "abc"
            // makes Convert.ToInt32 throw FormatException.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string ConferenceName
        {
            get { if (GetValue("ConferenceName") != null && GetValue("ConferenceName") != "") return GetValue("ConferenceName"); else return null; }
            set { SetValue("ConferenceName", value); }
        }

        public string ConferencePlace
        {
            get { if (GetValue("ConferencePlace") != null && GetValue("ConferencePlace") != "") return GetValue("ConferencePlace"); else return null; }
            set { SetValue("ConferencePlace", value); }
        }

        public string ConferenceMj
        {
            get { if (GetValue("ConferenceMj") != null && GetValue("ConferenceMj") != "") return GetValue("ConferenceMj"); else return null; }
            set { SetValue("ConferenceMj", value); }
        }

        public string ConferenceHowMany
        {
            get { if (GetValue("ConferenceHowMany") != null && GetValue("ConferenceHowMany") != "") return GetValue("ConferenceHowMany"); else return null; }
            set { SetValue("ConferenceHowMany", value); }
        }

        public string ConferenceThing
        {
            get { if (GetValue("ConferenceThing") != null && GetValue("ConferenceThing") != "") return GetValue("ConferenceThing"); else return null; }
            set { SetValue("ConferenceThing", value); }
        }

        public string ConferencePrice
        {
            get { if (GetValue("ConferencePrice") != null && GetValue("ConferencePrice") != "") return GetValue("ConferencePrice"); else return null; }
            set { SetValue("ConferencePrice", value); }
        }

        public string ConferencePassWord
        {
            get { if (GetValue("ConferencePassWord") != null && GetValue("ConferencePassWord") != "") return GetValue("ConferencePassWord"); else return null; }
            set { SetValue("ConferencePassWord", value); }
        }

        public string Mark
        {
            get { if (GetValue("Mark") != null && GetValue("Mark") != "") return GetValue("Mark"); else return null; }
            set { SetValue("Mark", value); }
        }

        /// <summary>
        /// Kept as text and returned unchanged, with null for missing or empty text; this class
        /// never parses it.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
