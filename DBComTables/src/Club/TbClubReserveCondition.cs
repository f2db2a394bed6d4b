/*
 * Holds one reservation-condition record as properties over the inherited string key/value store,
 * with a time window split into four int fields and deletion details kept as text. Each numeric
 * field is parsed with Convert.ToInt32 or Convert.ToInt64 and reads 0 when missing or empty. Each
 * text field reads null when empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubReserveCondition : ExtensibleObjectBase
    {
        public TbClubReserveCondition()
        {
        }

        public TbClubReserveCondition(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string DelUserCode
        {
            get { if (GetValue("DelUserCode") != null && GetValue("DelUserCode") != "") return GetValue("DelUserCode"); else return null; }
            set { SetValue("DelUserCode", value); }
        }

        public string DelReason
        {
            get { if (GetValue("DelReason") != null && GetValue("DelReason") != "") return GetValue("DelReason"); else return null; }
            set { SetValue("DelReason", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int ConsumeType
        {
            get { if (GetValue("ConsumeType") != null && GetValue("ConsumeType") != "") return Convert.ToInt32(GetValue("ConsumeType")); else return 0; }
            set { SetValue("ConsumeType", value.ToString()); }
        }

        /// <summary>
        /// A plain int with no lower bound; a negative limit is stored as, for example, "-1".
        /// </summary>
        public int ReserveLimit
        {
            get { if (GetValue("ReserveLimit") != null && GetValue("ReserveLimit") != "") return Convert.ToInt32(GetValue("ReserveLimit")); else return 0; }
            set { SetValue("ReserveLimit", value.ToString()); }
        }

        /// <summary>
        /// No range check on the hour and minute fields: 25 or -1 is stored and read back
        /// unchanged, and nothing requires the start to come before the end.
        /// </summary>
        public int StartHour
        {
            get { if (GetValue("StartHour") != null && GetValue("StartHour") != "") return Convert.ToInt32(GetValue("StartHour")); else return 0; }
            set { SetValue("StartHour", value.ToString()); }
        }

        public int StartMinute
        {
            get { if (GetValue("StartMinute") != null && GetValue("StartMinute") != "") return Convert.ToInt32(GetValue("StartMinute")); else return 0; }
            set { SetValue("StartMinute", value.ToString()); }
        }

        /// <summary>
        /// An unset end reads as hour 0 minute 0, the same as a stored 0:00, so a window starting
        /// at 8:30 with nothing set for the end reads as 8:30 to 0:00.
        /// </summary>
        public int EndHour
        {
            get { if (GetValue("EndHour") != null && GetValue("EndHour") != "") return Convert.ToInt32(GetValue("EndHour")); else return 0; }
            set { SetValue("EndHour", value.ToString()); }
        }

        public int EndMinute
        {
            get { if (GetValue("EndMinute") != null && GetValue("EndMinute") != "") return Convert.ToInt32(GetValue("EndMinute")); else return 0; }
            set { SetValue("EndMinute", value.ToString()); }
        }

        /// <summary>
        /// Kept as text like DelUserCode and DelReason; the three are independent, so setting one
        /// leaves the others null until they are set.
        /// </summary>
        public string DelDate
        {
            get { if (GetValue("DelDate") != null && GetValue("DelDate") != "") return GetValue("DelDate"); else return null; }
            set { SetValue("DelDate", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
