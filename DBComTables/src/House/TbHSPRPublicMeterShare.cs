/*
 * Presents one share record as typed properties over the ExtensibleObjectBase value store, keyed
 * by property name. CommID, MeterID, RoomID and CustID use the same key names as the other classes
 * here. GrossAmount, ShareAmount and ModifyAmount are stored separately, and no property computes
 * one from the others. Reads turn null or empty text into 0 or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRPublicMeterShare : ExtensibleObjectBase
    {
        public TbHSPRPublicMeterShare()
        {
        }

        /// <summary>
        /// Rebuilds the record from serialization data by calling the base Deserialize.
        /// </summary>
        public TbHSPRPublicMeterShare(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long ShareID
        {
            get { if (GetValue("ShareID") != null && GetValue("ShareID") != "") return Convert.ToInt64(GetValue("ShareID")); else return 0; }
            // ShareID is a long, and setting it writes value.ToString(), so 9001 becomes "9001".
            set { SetValue("ShareID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long MeterID
        {
            get { if (GetValue("MeterID") != null && GetValue("MeterID") != "") return Convert.ToInt64(GetValue("MeterID")); else return 0; }
            set { SetValue("MeterID", value.ToString()); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public int PoolType
        {
            // PoolType is an int code under the same key name as in the scope and meter classes,
            // and an unset value reads as 0.
            get { if (GetValue("PoolType") != null && GetValue("PoolType") != "") return Convert.ToInt32(GetValue("PoolType")); else return 0; }
            set { SetValue("PoolType", value.ToString()); }
        }

        public int CreYear
        {
            // CreYear and CreMonth are two int keys with no range check. "13" reads as month 13,
            // and an unset month reads as 0.
            get { if (GetValue("CreYear") != null && GetValue("CreYear") != "") return Convert.ToInt32(GetValue("CreYear")); else return 0; }
            set { SetValue("CreYear", value.ToString()); }
        }

        public int CreMonth
        {
            get { if (GetValue("CreMonth") != null && GetValue("CreMonth") != "") return Convert.ToInt32(GetValue("CreMonth")); else return 0; }
            set { SetValue("CreMonth", value.ToString()); }
        }

        /// <summary>
        /// GrossNum and BaseNum parse as decimals, so a fractional quantity such as "12.5" reads
        /// exactly as 12.5m.
        /// </summary>
        public decimal GrossNum
        {
            get { if (GetValue("GrossNum") != null && GetValue("GrossNum") != "") return Convert.ToDecimal(GetValue("GrossNum")); else return 0; }
            set { SetValue("GrossNum", value.ToString()); }
        }

        public decimal BaseNum
        {
            get { if (GetValue("BaseNum") != null && GetValue("BaseNum") != "") return Convert.ToDecimal(GetValue("BaseNum")); else return 0; }
            set { SetValue("BaseNum", value.ToString()); }
        }

        public decimal GrossAmount
        {
            get { if (GetValue("GrossAmount") != null && GetValue("GrossAmount") != "") return Convert.ToDecimal(GetValue("GrossAmount")); else return 0; }
            set { SetValue("GrossAmount", value.ToString()); }
        }

        public decimal ShareAmount
        {
            get { if (GetValue("ShareAmount") != null && GetValue("ShareAmount") != "") return Convert.ToDecimal(GetValue("ShareAmount")); else return 0; }
            set { SetValue("ShareAmount", value.ToString()); }
        }

        public decimal ModifyAmount
        {
            // ModifyAmount may be negative: "-3.20" parses to -3.20m and is written back as
            // "-3.20".
            get { if (GetValue("ModifyAmount") != null && GetValue("ModifyAmount") != "") return Convert.ToDecimal(GetValue("ModifyAmount")); else return 0; }
            set { SetValue("ModifyAmount", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
