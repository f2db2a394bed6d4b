/*
 * Exposes values held in the inherited key/value store as typed properties, so the class keeps no
 * fields of its own. Each getter reads its key with GetValue and each setter writes a string back
 * with SetValue. Numeric properties return 0 when the stored value is null or empty and parse
 * anything else with Convert. Text properties return null in the same case. The serialization
 * constructor refills the store before any property is read.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    /// <summary>
    /// Marked serializable so the runtime formatter can handle it; the values it carries are
    /// whatever the inherited store holds.
    /// </summary>
    [Serializable]
    public class TbHSPRLeaseEngage : ExtensibleObjectBase
    {
        public TbHSPRLeaseEngage()
        {
        }

        /// <summary>
        /// Has the constructor signature .NET serialization calls on types that implement
        /// ISerializable; it hands both arguments to the inherited Deserialize so the keyed values
        /// exist before any getter runs.
        /// </summary>
        public TbHSPRLeaseEngage(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long EngageID
        {
            // GetValue is called up to three times per read. Only null or empty falls back to 0,
            // so an unset ID and a stored "0" look the same. Text that is not a whole number makes
            // Convert.ToInt64 throw FormatException.
            get { if (GetValue("EngageID") != null && GetValue("EngageID") != "") return Convert.ToInt64(GetValue("EngageID")); else return 0; }
            set { SetValue("EngageID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            // Writing 0 stores "0", not an empty value, so the key then exists in the store even
            // though the getter reports the same 0 as when it was absent.
            set { SetValue("CommID", value.ToString()); }
        }

        public string UserCode
        {
            // Empty text reads back as null, so setting "" and then reading gives null.
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public long ContID
        {
            get { if (GetValue("ContID") != null && GetValue("ContID") != "") return Convert.ToInt64(GetValue("ContID")); else return 0; }
            set { SetValue("ContID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public string FeesDueDate
        {
            // Date-like values are kept and returned as raw text; nothing here parses or checks
            // their format.
            get { if (GetValue("FeesDueDate") != null && GetValue("FeesDueDate") != "") return GetValue("FeesDueDate"); else return null; }
            set { SetValue("FeesDueDate", value); }
        }

        public string AccountsDueDate
        {
            get { if (GetValue("AccountsDueDate") != null && GetValue("AccountsDueDate") != "") return GetValue("AccountsDueDate"); else return null; }
            set { SetValue("AccountsDueDate", value); }
        }

        public string FeesStateDate
        {
            get { if (GetValue("FeesStateDate") != null && GetValue("FeesStateDate") != "") return GetValue("FeesStateDate"); else return null; }
            set { SetValue("FeesStateDate", value); }
        }

        public string FeesEndDate
        {
            get { if (GetValue("FeesEndDate") != null && GetValue("FeesEndDate") != "") return GetValue("FeesEndDate"); else return null; }
            set { SetValue("FeesEndDate", value); }
        }

        public decimal EngageAmount
        {
            // Example: setting 12.50m stores "12.50" through decimal.ToString under the current
            // culture, and the getter parses it with Convert.ToDecimal under the current culture
            // too, so the round trip depends on both sides using the same decimal separator.
            get { if (GetValue("EngageAmount") != null && GetValue("EngageAmount") != "") return Convert.ToDecimal(GetValue("EngageAmount")); else return 0; }
            set { SetValue("EngageAmount", value.ToString()); }
        }

        public string EngageMemo
        {
            get { if (GetValue("EngageMemo") != null && GetValue("EngageMemo") != "") return GetValue("EngageMemo"); else return null; }
            set { SetValue("EngageMemo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
