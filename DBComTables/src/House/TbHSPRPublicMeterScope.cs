/*
 * Presents a record that holds the MeterID, RoomID and CustID keys together with three rate values
 * as typed properties over the ExtensibleObjectBase store. Each value is keyed by its property
 * name. Unset or empty values read as 0 or null, and writes store the text form.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRPublicMeterScope : ExtensibleObjectBase
    {
        public TbHSPRPublicMeterScope()
        {
        }

        /// <summary>
        /// Loads the value store from serialized data via the base Deserialize.
        /// </summary>
        public TbHSPRPublicMeterScope(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long ScopID
        {
            // The key is the exact text "ScopID". The getter and the setter must use the same
            // string, or written values would never be read back.
            get { if (GetValue("ScopID") != null && GetValue("ScopID") != "") return Convert.ToInt64(GetValue("ScopID")); else return 0; }
            set { SetValue("ScopID", value.ToString()); }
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
            get { if (GetValue("PoolType") != null && GetValue("PoolType") != "") return Convert.ToInt32(GetValue("PoolType")); else return 0; }
            set { SetValue("PoolType", value.ToString()); }
        }

        public decimal ShareRate
        {
            // ShareRate, SelfUseRate and CommonLayerRate are independent decimals. Nothing here
            // checks that they add up to any total or stay within a range.
            get { if (GetValue("ShareRate") != null && GetValue("ShareRate") != "") return Convert.ToDecimal(GetValue("ShareRate")); else return 0; }
            set { SetValue("ShareRate", value.ToString()); }
        }

        public long HandID
        {
            // HandID parses as a long, so text such as "12345678901" fits, while the same text in
            // an int field would overflow.
            get { if (GetValue("HandID") != null && GetValue("HandID") != "") return Convert.ToInt64(GetValue("HandID")); else return 0; }
            set { SetValue("HandID", value.ToString()); }
        }

        public decimal SelfUseRate
        {
            // A stored "0.25" reads as 0.25m under a period-decimal culture. Under another
            // culture, the same text is read with that culture's separators.
            get { if (GetValue("SelfUseRate") != null && GetValue("SelfUseRate") != "") return Convert.ToDecimal(GetValue("SelfUseRate")); else return 0; }
            set { SetValue("SelfUseRate", value.ToString()); }
        }

        public decimal CommonLayerRate
        {
            get { if (GetValue("CommonLayerRate") != null && GetValue("CommonLayerRate") != "") return Convert.ToDecimal(GetValue("CommonLayerRate")); else return 0; }
            set { SetValue("CommonLayerRate", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
