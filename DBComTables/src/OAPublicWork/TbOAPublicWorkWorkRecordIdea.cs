/*
 * Exposes one record from the ExtensibleObjectBase keyed store as two ints and three text
 * properties. Every accessor reads or writes through GetValue or SetValue under its own name, so
 * no state is kept in the class. Ints are parsed from text on each read, and blank entries read as
 * 0 or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkWorkRecordIdea : ExtensibleObjectBase
    {
        public TbOAPublicWorkWorkRecordIdea()
        {
        }

        public TbOAPublicWorkWorkRecordIdea(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public int WorkRecord_InfoId
        {
            // Uses the same Int32 conversion as TbOAPublicWorkWorkRecord.InfoId, so a value copied
            // from that property fits. An unset entry reads as 0.
            get { if (GetValue("WorkRecord_InfoId") != null && GetValue("WorkRecord_InfoId") != "") return Convert.ToInt32(GetValue("WorkRecord_InfoId")); else return 0; }
            set { SetValue("WorkRecord_InfoId", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string IdeaContent
        {
            get { if (GetValue("IdeaContent") != null && GetValue("IdeaContent") != "") return GetValue("IdeaContent"); else return null; }
            set { SetValue("IdeaContent", value); }
        }

        /// <summary>
        /// The date is kept as plain text, with no parsing.
        /// </summary>
        public string WriteDate
        {
            get { if (GetValue("WriteDate") != null && GetValue("WriteDate") != "") return GetValue("WriteDate"); else return null; }
            set { SetValue("WriteDate", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
