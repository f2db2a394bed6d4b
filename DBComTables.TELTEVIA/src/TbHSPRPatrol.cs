/*
 * Holds one patrol summary row as keyed text values in the ExtensibleObjectBase store. Typed
 * properties read through GetValue and write through SetValue. Id, CommID and the count properties
 * convert to numbers and read missing or empty values as 0. Dates, times, names and remarks stay
 * as text and read empty values as null. The class keeps no state of its own beyond the base
 * store.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRPatrol : ExtensibleObjectBase
    {
        public TbHSPRPatrol()
        {
        }

        /// <summary>
        /// Refills the base store from serialized data through Deserialize.
        /// </summary>
        public TbHSPRPatrol(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long Id
        {
            get { if (GetValue("Id") != null && GetValue("Id") != "") return Convert.ToInt64(GetValue("Id")); else return 0; }
            set { SetValue("Id", value.ToString()); }
        }

        /// <summary>
        /// CommID is a long in this class, but an int in the parking and pass rows. A value such as
        /// 3000000000 therefore reads here without overflow, whereas an int getter would throw on
        /// it.
        /// </summary>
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

        /// <summary>
        /// routePerson is an int here but a string in TbHSPRPatrolDetail. In this class, empty text
        /// reads as 0.
        /// </summary>
        public int routePerson
        {
            get { if (GetValue("routePerson") != null && GetValue("routePerson") != "") return Convert.ToInt32(GetValue("routePerson")); else return 0; }
            set { SetValue("routePerson", value.ToString()); }
        }

        /// <summary>
        /// beginTime and endTime stay as text with no time parsing. Nothing checks that the end
        /// comes after the begin.
        /// </summary>
        public string beginTime
        {
            get { if (GetValue("beginTime") != null && GetValue("beginTime") != "") return GetValue("beginTime"); else return null; }
            set { SetValue("beginTime", value); }
        }

        public string endTime
        {
            get { if (GetValue("endTime") != null && GetValue("endTime") != "") return GetValue("endTime"); else return null; }
            set { SetValue("endTime", value); }
        }

        /// <summary>
        /// OnTimeNum, MissedNum, EarlyNum and LateNum are separate stored counts, and each reads 0
        /// when missing or empty. Nothing here adds them up or checks them against one another.
        /// </summary>
        public int OnTimeNum
        {
            get { if (GetValue("OnTimeNum") != null && GetValue("OnTimeNum") != "") return Convert.ToInt32(GetValue("OnTimeNum")); else return 0; }
            set { SetValue("OnTimeNum", value.ToString()); }
        }

        public int MissedNum
        {
            get { if (GetValue("MissedNum") != null && GetValue("MissedNum") != "") return Convert.ToInt32(GetValue("MissedNum")); else return 0; }
            set { SetValue("MissedNum", value.ToString()); }
        }

        public int EarlyNum
        {
            get { if (GetValue("EarlyNum") != null && GetValue("EarlyNum") != "") return Convert.ToInt32(GetValue("EarlyNum")); else return 0; }
            set { SetValue("EarlyNum", value.ToString()); }
        }

        public int LateNum
        {
            get { if (GetValue("LateNum") != null && GetValue("LateNum") != "") return Convert.ToInt32(GetValue("LateNum")); else return 0; }
            set { SetValue("LateNum", value.ToString()); }
        }

        /// <summary>
        /// result and memo use lower-case key strings, and each getter and setter pair uses the
        /// same key, so both sides stay in step.
        /// </summary>
        public string result
        {
            get { if (GetValue("result") != null && GetValue("result") != "") return GetValue("result"); else return null; }
            set { SetValue("result", value); }
        }

        public string RemarkType
        {
            get { if (GetValue("RemarkType") != null && GetValue("RemarkType") != "") return GetValue("RemarkType"); else return null; }
            set { SetValue("RemarkType", value); }
        }

        public string memo
        {
            get { if (GetValue("memo") != null && GetValue("memo") != "") return GetValue("memo"); else return null; }
            set { SetValue("memo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
