/*
 * Represents one material line used on a service, linked through ServiceID, with name, model,
 * unit, unit price, amount and money. Values are kept as strings in the base class's store.
 * UnitPrice and Money are decimals and Amount is an int, and each reads as 0 when missing or
 * empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentServiceMaterial : ExtensibleObjectBase
    {
        public TbEquipmentServiceMaterial()
        {
        }

        /// <summary>
        /// Deserialization constructor: it forwards to the base class's Deserialize.
        /// </summary>
        public TbEquipmentServiceMaterial(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // IID and ServiceID are longs, matching the range of TbEquipmentService.ServiceID.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long ServiceID
        {
            get { if (GetValue("ServiceID") != null && GetValue("ServiceID") != "") return Convert.ToInt64(GetValue("ServiceID")); else return 0; }
            set { SetValue("ServiceID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string MaterialName
        {
            get { if (GetValue("MaterialName") != null && GetValue("MaterialName") != "") return GetValue("MaterialName"); else return null; }
            set { SetValue("MaterialName", value); }
        }

        public string MaterialModel
        {
            get { if (GetValue("MaterialModel") != null && GetValue("MaterialModel") != "") return GetValue("MaterialModel"); else return null; }
            set { SetValue("MaterialModel", value); }
        }

        public string Unit
        {
            get { if (GetValue("Unit") != null && GetValue("Unit") != "") return GetValue("Unit"); else return null; }
            set { SetValue("Unit", value); }
        }

        /// <summary>
        /// UnitPrice round-trips through decimal.ToString() and Convert.ToDecimal under the current
        /// culture. Both keep the decimal's scale, so 12.50 reads back as 12.50, not 12.5.
        /// </summary>
        public decimal UnitPrice
        {
            get { if (GetValue("UnitPrice") != null && GetValue("UnitPrice") != "") return Convert.ToDecimal(GetValue("UnitPrice")); else return 0; }
            set { SetValue("UnitPrice", value.ToString()); }
        }

        public int Amount
        {
            // Amount is a whole number, so a stored "2.5" throws FormatException rather than
            // reading as 2.
            get { if (GetValue("Amount") != null && GetValue("Amount") != "") return Convert.ToInt32(GetValue("Amount")); else return 0; }
            set { SetValue("Amount", value.ToString()); }
        }

        public decimal Money
        {
            // Money is read and written as given and is not recalculated from UnitPrice and
            // Amount. A price of 12.50 with an Amount of 4 reads as 50 only if 50 was stored.
            get { if (GetValue("Money") != null && GetValue("Money") != "") return Convert.ToDecimal(GetValue("Money")); else return 0; }
            set { SetValue("Money", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
