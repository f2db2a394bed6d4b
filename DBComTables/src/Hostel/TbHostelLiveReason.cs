/*
 * Wraps a TbHostelLiveReason record in six properties over the ExtensibleObjectBase string store.
 * The two int fields are parsed with Convert.ToInt32 on each read, and the four text fields are
 * returned as stored. A null or empty entry reads as 0 or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Hostel
{
    [Serializable]
    public class TbHostelLiveReason : ExtensibleObjectBase
    {
        public TbHostelLiveReason()
        {
        }

        /// <summary>
        /// Values arrive only through the base Deserialize call.
        /// </summary>
        public TbHostelLiveReason(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string ReasonCode
        {
            get { if (GetValue("ReasonCode") != null && GetValue("ReasonCode") != "") return GetValue("ReasonCode"); else return null; }
            set { SetValue("ReasonCode", value); }
        }

        public int CommID
        {
            // Text outside the Int32 range, such as "2147483648", throws OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string ReasonName
        {
            get { if (GetValue("ReasonName") != null && GetValue("ReasonName") != "") return GetValue("ReasonName"); else return null; }
            set { SetValue("ReasonName", value); }
        }

        /// <summary>
        /// The storage key is "ResonSNum", spelled the same as the property, so code reading the
        /// raw store must use that exact key.
        /// </summary>
        public int ResonSNum
        {
            get { if (GetValue("ResonSNum") != null && GetValue("ResonSNum") != "") return Convert.ToInt32(GetValue("ResonSNum")); else return 0; }
            set { SetValue("ResonSNum", value.ToString()); }
        }

        public string ReasonMemo
        {
            get { if (GetValue("ReasonMemo") != null && GetValue("ReasonMemo") != "") return GetValue("ReasonMemo"); else return null; }
            set { SetValue("ReasonMemo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
