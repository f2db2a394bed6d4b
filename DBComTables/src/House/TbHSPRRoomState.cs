/*
 * Holds one room-state definition row as named string values in the inherited store: a numeric
 * RoomState key, sort order, name, fee rate, memo, delete flag and four free-text fields.
 * Properties parse numbers on read and format them with ToString on write, so missing or empty
 * entries read as 0 or null. SQLEx carries filter text that RDAHSPRRoomState appends to its query
 * conditions.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRRoomState : ExtensibleObjectBase
    {
        public TbHSPRRoomState()
        {
        }

        public TbHSPRRoomState(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Key of the row; 0 and unset look alike, and the data-access filter skips the key
        /// condition for 0.
        /// </summary>
        public int RoomState
        {
            get { if (GetValue("RoomState") != null && GetValue("RoomState") != "") return Convert.ToInt32(GetValue("RoomState")); else return 0; }
            set { SetValue("RoomState", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int SortNum
        {
            get { if (GetValue("SortNum") != null && GetValue("SortNum") != "") return Convert.ToInt32(GetValue("SortNum")); else return 0; }
            set { SetValue("SortNum", value.ToString()); }
        }

        public string StateName
        {
            get { if (GetValue("StateName") != null && GetValue("StateName") != "") return GetValue("StateName"); else return null; }
            set { SetValue("StateName", value); }
        }

        /// <summary>
        /// Goes through value.ToString() and Convert.ToDecimal, both using the current culture, so
        /// a value written and read under one culture round-trips; 0.8 is stored as "0.8" where the
        /// decimal separator is a dot and as "0,8" where it is a comma.
        /// </summary>
        public decimal FeesRate
        {
            get { if (GetValue("FeesRate") != null && GetValue("FeesRate") != "") return Convert.ToDecimal(GetValue("FeesRate")); else return 0; }
            set { SetValue("FeesRate", value.ToString()); }
        }

        public string StateMemo
        {
            get { if (GetValue("StateMemo") != null && GetValue("StateMemo") != "") return GetValue("StateMemo"); else return null; }
            set { SetValue("StateMemo", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        /// <summary>
        /// CorpCostIDs, CorpCostItems, NowRoomStates and NowStateNames are single strings; any
        /// structure inside them is not parsed here.
        /// </summary>
        public string CorpCostIDs
        {
            get { if (GetValue("CorpCostIDs") != null && GetValue("CorpCostIDs") != "") return GetValue("CorpCostIDs"); else return null; }
            set { SetValue("CorpCostIDs", value); }
        }

        public string CorpCostItems
        {
            get { if (GetValue("CorpCostItems") != null && GetValue("CorpCostItems") != "") return GetValue("CorpCostItems"); else return null; }
            set { SetValue("CorpCostItems", value); }
        }

        public string NowRoomStates
        {
            get { if (GetValue("NowRoomStates") != null && GetValue("NowRoomStates") != "") return GetValue("NowRoomStates"); else return null; }
            set { SetValue("NowRoomStates", value); }
        }

        public string NowStateNames
        {
            get { if (GetValue("NowStateNames") != null && GetValue("NowStateNames") != "") return GetValue("NowStateNames"); else return null; }
            set { SetValue("NowStateNames", value); }
        }
    }
}
