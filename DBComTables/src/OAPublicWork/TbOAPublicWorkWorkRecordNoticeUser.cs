/*
 * Exposes a record in the ExtensibleObjectBase keyed store made of two user-code strings, an int
 * InfoId and SQLEx. Each property reads through GetValue and writes through SetValue under its own
 * name. Blank strings read as null and a blank id reads as 0.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkWorkRecordNoticeUser : ExtensibleObjectBase
    {
        public TbOAPublicWorkWorkRecordNoticeUser()
        {
        }

        public TbOAPublicWorkWorkRecordNoticeUser(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string MyUserCode
        {
            get { if (GetValue("MyUserCode") != null && GetValue("MyUserCode") != "") return GetValue("MyUserCode"); else return null; }
            set { SetValue("MyUserCode", value); }
        }

        /// <summary>
        /// Stored independently of MyUserCode, so nothing stops both entries from holding the same
        /// text.
        /// </summary>
        public string ToUserCode
        {
            get { if (GetValue("ToUserCode") != null && GetValue("ToUserCode") != "") return GetValue("ToUserCode"); else return null; }
            set { SetValue("ToUserCode", value); }
        }

        public int InfoId
        {
            // Reads 0 when unset, and "5" gives 5. Declaring InfoId after the strings has no
            // effect on storage, because each entry is found by its key.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
