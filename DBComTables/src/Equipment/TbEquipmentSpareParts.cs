/*
 * Represents one spare part record keyed by SPID, with its name, sign, model, unit, manufacturer,
 * supplier, position, stock count and memo, plus an AccessoriesID link. Values live as strings in
 * the base class's store. Ids and counts are parsed on each read and default to 0 when missing or
 * empty, while text fields default to null. This class has no DeviceID;
 * TbEquipmentSparePartsDevice pairs an SPID with a DeviceID.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentSpareParts : ExtensibleObjectBase
    {
        public TbEquipmentSpareParts()
        {
        }

        /// <summary>
        /// Deserialization constructor: it delegates to the base class's Deserialize.
        /// </summary>
        public TbEquipmentSpareParts(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // CommID is parsed as an int and reads 0 when unset.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long SPID
        {
            // SPID is a long, the same type as TbEquipmentSparePartsDevice.SPID, so a value from
            // one fits the other.
            get { if (GetValue("SPID") != null && GetValue("SPID") != "") return Convert.ToInt64(GetValue("SPID")); else return 0; }
            set { SetValue("SPID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string SPName
        {
            get { if (GetValue("SPName") != null && GetValue("SPName") != "") return GetValue("SPName"); else return null; }
            set { SetValue("SPName", value); }
        }

        public string SPSign
        {
            // SPSign is stored as given, with no uniqueness or format check in this class.
            get { if (GetValue("SPSign") != null && GetValue("SPSign") != "") return GetValue("SPSign"); else return null; }
            set { SetValue("SPSign", value); }
        }

        public string SPModel
        {
            get { if (GetValue("SPModel") != null && GetValue("SPModel") != "") return GetValue("SPModel"); else return null; }
            set { SetValue("SPModel", value); }
        }

        public long AccessoriesID
        {
            // AccessoriesID reads 0 when unset, which is the same as a stored 0.
            get { if (GetValue("AccessoriesID") != null && GetValue("AccessoriesID") != "") return Convert.ToInt64(GetValue("AccessoriesID")); else return 0; }
            set { SetValue("AccessoriesID", value.ToString()); }
        }

        public string SPUnit
        {
            get { if (GetValue("SPUnit") != null && GetValue("SPUnit") != "") return GetValue("SPUnit"); else return null; }
            set { SetValue("SPUnit", value); }
        }

        public string Manufacturer
        {
            get { if (GetValue("Manufacturer") != null && GetValue("Manufacturer") != "") return GetValue("Manufacturer"); else return null; }
            set { SetValue("Manufacturer", value); }
        }

        public string Supplier
        {
            get { if (GetValue("Supplier") != null && GetValue("Supplier") != "") return GetValue("Supplier"); else return null; }
            set { SetValue("Supplier", value); }
        }

        public string Position
        {
            // Position, Manufacturer and Supplier are free text, not ids.
            get { if (GetValue("Position") != null && GetValue("Position") != "") return GetValue("Position"); else return null; }
            set { SetValue("Position", value); }
        }

        public int InventorySNUM
        {
            // InventorySNUM is an int read with Convert.ToInt32, and no lower bound is enforced,
            // so a stored "-3" reads as -3.
            get { if (GetValue("InventorySNUM") != null && GetValue("InventorySNUM") != "") return Convert.ToInt32(GetValue("InventorySNUM")); else return 0; }
            set { SetValue("InventorySNUM", value.ToString()); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public int IsDelete
        {
            // IsDelete accepts any int and reads 0 until set.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
