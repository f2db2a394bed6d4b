/*
 * Typed entity for one Bosom row, backed by the string store of ExtensibleObjectBase. Each
 * property uses its own name as the key for GetValue and SetValue. Long and int properties convert
 * through text and read 0 when the value is missing or empty; string properties read null in that
 * case. BosomID is the key the business delete parses from text. MostlyID and ReferTypeCode share
 * their names with the arguments of Submit and DeleteMostly, which take those values directly
 * rather than through this class.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCommunityBosom : ExtensibleObjectBase
    {
        public TbHSPRCommunityBosom()
        {
        }

        public TbHSPRCommunityBosom(SerializationInfo info, StreamingContext context)
        {
            // Deserialize restores the stored values from info and context.
            Deserialize(info, context);
        }

        public long BosomID
        {
            // Null or "" gives 0, and "2048" gives 2048. Non-numeric text throws FormatException.
            get { if (GetValue("BosomID") != null && GetValue("BosomID") != "") return Convert.ToInt64(GetValue("BosomID")); else return 0; }
            set { SetValue("BosomID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string ReferType
        {
            get { if (GetValue("ReferType") != null && GetValue("ReferType") != "") return GetValue("ReferType"); else return null; }
            set { SetValue("ReferType", value); }
        }

        public string RoomSign
        {
            get { if (GetValue("RoomSign") != null && GetValue("RoomSign") != "") return GetValue("RoomSign"); else return null; }
            set { SetValue("RoomSign", value); }
        }

        public string ReferMan
        {
            get { if (GetValue("ReferMan") != null && GetValue("ReferMan") != "") return GetValue("ReferMan"); else return null; }
            set { SetValue("ReferMan", value); }
        }

        public string ReferDate
        {
            // ReferDate is plain text with no date parsing. The paged list orders by the ReferDate
            // column.
            get { if (GetValue("ReferDate") != null && GetValue("ReferDate") != "") return GetValue("ReferDate"); else return null; }
            set { SetValue("ReferDate", value); }
        }

        public long MostlyID
        {
            get { if (GetValue("MostlyID") != null && GetValue("MostlyID") != "") return Convert.ToInt64(GetValue("MostlyID")); else return 0; }
            set { SetValue("MostlyID", value.ToString()); }
        }

        public int ReferTypeCode
        {
            // Convert.ToInt32 throws OverflowException for text beyond the int range, such as
            // "3000000000".
            get { if (GetValue("ReferTypeCode") != null && GetValue("ReferTypeCode") != "") return Convert.ToInt32(GetValue("ReferTypeCode")); else return 0; }
            set { SetValue("ReferTypeCode", value.ToString()); }
        }

        /// <summary>
        /// IsSubmit is an int and reads 0 when unset, whereas IsReply and IsHandling are strings
        /// and read null when unset.
        /// </summary>
        public int IsSubmit
        {
            get { if (GetValue("IsSubmit") != null && GetValue("IsSubmit") != "") return Convert.ToInt32(GetValue("IsSubmit")); else return 0; }
            set { SetValue("IsSubmit", value.ToString()); }
        }

        public string IsReply
        {
            get { if (GetValue("IsReply") != null && GetValue("IsReply") != "") return GetValue("IsReply"); else return null; }
            set { SetValue("IsReply", value); }
        }

        public string IsHandling
        {
            get { if (GetValue("IsHandling") != null && GetValue("IsHandling") != "") return GetValue("IsHandling"); else return null; }
            set { SetValue("IsHandling", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
