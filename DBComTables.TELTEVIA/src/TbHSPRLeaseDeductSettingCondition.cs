/*
 * Holds one row as named string slots in the inherited store. Each row carries its own IID, a
 * string DeductSetID matching the type of TbHSPRLeaseDeductSetting.DeductSetID, and a numeric
 * ContID. Three decimal amounts follow. Getters return null or 0 for a null or "" slot and
 * otherwise convert the text, and setters store ToString text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRLeaseDeductSettingCondition : ExtensibleObjectBase
    {
        public TbHSPRLeaseDeductSettingCondition()
        {
        }

        /// <summary>
        /// ISerializable deserialization calls a constructor with this signature; it passes the
        /// data to the inherited Deserialize.
        /// </summary>
        public TbHSPRLeaseDeductSettingCondition(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return GetValue("IID"); else return null; }
            set { SetValue("IID", value); }
        }

        public string DeductSetID
        {
            get { if (GetValue("DeductSetID") != null && GetValue("DeductSetID") != "") return GetValue("DeductSetID"); else return null; }
            set { SetValue("DeductSetID", value); }
        }

        public long ContID
        {
            get { if (GetValue("ContID") != null && GetValue("ContID") != "") return Convert.ToInt64(GetValue("ContID")); else return 0; }
            set { SetValue("ContID", value.ToString()); }
        }

        public decimal StartCondition
        {
            // StartCondition and EndCondition are stored independently, with no check that start
            // is at most end. An unset bound reads as 0.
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
            // A stored "250.00" reads as 250.00m, since decimal keeps the scale of the parsed
            // text.
            get { if (GetValue("CondStanAmount") != null && GetValue("CondStanAmount") != "") return Convert.ToDecimal(GetValue("CondStanAmount")); else return 0; }
            set { SetValue("CondStanAmount", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
