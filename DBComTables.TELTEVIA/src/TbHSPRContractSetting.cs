/*
 * Keeps one contract setting record in the keyed value store of ExtensibleObjectBase, exposing
 * IDs, price, quantity, Incre values, dates and type codes through properties bound to same-named
 * entries. Missing or empty entries read as 0 or null. Other entries are converted with Convert on
 * each read, and setters store numbers via ToString. No property computes anything from another,
 * so ContPrice, ContNum and the Incre values are only held, never combined, in this class.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRContractSetting : ExtensibleObjectBase
    {
        public TbHSPRContractSetting()
        {
        }

        public TbHSPRContractSetting(SerializationInfo info, StreamingContext context)
        {
            // All restoring is left to the base class's Deserialize, which fills the same store
            // the properties read.
            Deserialize(info, context);
        }

        public long SetID
        {
            get { if (GetValue("SetID") != null && GetValue("SetID") != "") return Convert.ToInt64(GetValue("SetID")); else return 0; }
            set { SetValue("SetID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long ContID
        {
            get { if (GetValue("ContID") != null && GetValue("ContID") != "") return Convert.ToInt64(GetValue("ContID")); else return 0; }
            set { SetValue("ContID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public decimal ContPrice
        {
            // ContPrice and ContNum are decimal, so a fractional quantity such as 2.5 is kept
            // exactly; the string form follows the current culture on both write and read.
            get { if (GetValue("ContPrice") != null && GetValue("ContPrice") != "") return Convert.ToDecimal(GetValue("ContPrice")); else return 0; }
            set { SetValue("ContPrice", value.ToString()); }
        }

        public decimal ContNum
        {
            get { if (GetValue("ContNum") != null && GetValue("ContNum") != "") return Convert.ToDecimal(GetValue("ContNum")); else return 0; }
            set { SetValue("ContNum", value.ToString()); }
        }

        public int IncreType
        {
            // IncreType, IncrePeriod and CalcType accept any integer. An unset entry and an
            // explicit 0 both read as 0, so 0 cannot mark "not set" apart from a real zero.
            get { if (GetValue("IncreType") != null && GetValue("IncreType") != "") return Convert.ToInt32(GetValue("IncreType")); else return 0; }
            set { SetValue("IncreType", value.ToString()); }
        }

        public decimal IncreRate
        {
            // IncreRate is stored as given without scaling: 0.05 written is 0.05 read, and 5
            // written is 5 read.
            get { if (GetValue("IncreRate") != null && GetValue("IncreRate") != "") return Convert.ToDecimal(GetValue("IncreRate")); else return 0; }
            set { SetValue("IncreRate", value.ToString()); }
        }

        public int IncrePeriod
        {
            get { if (GetValue("IncrePeriod") != null && GetValue("IncrePeriod") != "") return Convert.ToInt32(GetValue("IncrePeriod")); else return 0; }
            set { SetValue("IncrePeriod", value.ToString()); }
        }

        public string BeginDate
        {
            // BeginDate, EndDate and DueDate are raw text; nothing here parses them or checks that
            // BeginDate comes before EndDate.
            get { if (GetValue("BeginDate") != null && GetValue("BeginDate") != "") return GetValue("BeginDate"); else return null; }
            set { SetValue("BeginDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public string DueDate
        {
            get { if (GetValue("DueDate") != null && GetValue("DueDate") != "") return GetValue("DueDate"); else return null; }
            set { SetValue("DueDate", value); }
        }

        public int CalcType
        {
            get { if (GetValue("CalcType") != null && GetValue("CalcType") != "") return Convert.ToInt32(GetValue("CalcType")); else return 0; }
            set { SetValue("CalcType", value.ToString()); }
        }

        public string StandCommName
        {
            get { if (GetValue("StandCommName") != null && GetValue("StandCommName") != "") return GetValue("StandCommName"); else return null; }
            set { SetValue("StandCommName", value); }
        }

        public string StandCommID
        {
            // StandCommID is text while CommID is an int, so a value like "007" keeps its leading
            // zeros here but would read as 7 through CommID.
            get { if (GetValue("StandCommID") != null && GetValue("StandCommID") != "") return GetValue("StandCommID"); else return null; }
            set { SetValue("StandCommID", value); }
        }

        public string ChargeType
        {
            // ChargeType is text as well, so numeric-looking codes come back as strings, not
            // numbers.
            get { if (GetValue("ChargeType") != null && GetValue("ChargeType") != "") return GetValue("ChargeType"); else return null; }
            set { SetValue("ChargeType", value); }
        }
    }
}
