/*
 * Holds seven named values as strings in the base class's key-value store, read and written
 * through GetValue and SetValue with the property name as the key. Each typed getter parses the
 * stored text, and each setter formats the value back into text, so the object keeps no fields of
 * its own.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRCostStanCondition : ExtensibleObjectBase
    {
        public TbHSPRCostStanCondition()
        {
        }

        /// <summary>
        /// Signature used by ISerializable deserialization: handing info and context to the base
        /// Deserialize refills the store. The parameterless constructor starts with an empty store,
        /// so every getter yields 0 or null until a value is set.
        /// </summary>
        public TbHSPRCostStanCondition(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // A missing or empty value reads as 0, so a stored "0" and an unset key look the same.
            // Text "42" gives 42, while non-numeric text makes Convert.ToInt64 throw
            // FormatException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long StanID
        {
            get { if (GetValue("StanID") != null && GetValue("StanID") != "") return Convert.ToInt64(GetValue("StanID")); else return 0; }
            set { SetValue("StanID", value.ToString()); }
        }

        public decimal StartCondition
        {
            // ToString in the setter and Convert.ToDecimal in the getter both use the current
            // culture, so 12.5 is stored as "12.5" and reads back as 12.5 under the same culture.
            get { if (GetValue("StartCondition") != null && GetValue("StartCondition") != "") return Convert.ToDecimal(GetValue("StartCondition")); else return 0; }
            set { SetValue("StartCondition", value.ToString()); }
        }

        public decimal EndCondition
        {
            get { if (GetValue("EndCondition") != null && GetValue("EndCondition") != "") return Convert.ToDecimal(GetValue("EndCondition")); else return 0; }
            set { SetValue("EndCondition", value.ToString()); }
        }

        public decimal CondStanAmount
        {
            get { if (GetValue("CondStanAmount") != null && GetValue("CondStanAmount") != "") return Convert.ToDecimal(GetValue("CondStanAmount")); else return 0; }
            set { SetValue("CondStanAmount", value.ToString()); }
        }

        public int IsFix
        {
            get { if (GetValue("IsFix") != null && GetValue("IsFix") != "") return Convert.ToInt32(GetValue("IsFix")); else return 0; }
            set { SetValue("IsFix", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
