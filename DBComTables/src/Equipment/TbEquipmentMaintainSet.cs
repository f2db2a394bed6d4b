/*
 * Represents one maintenance setting row using the same keyed string storage as the other
 * equipment tables. Getters read by key, convert the text, and return 0 or null for a missing or
 * empty value; setters store the value's text form. The row carries DeviceID, GenreID and TypeID
 * as long ids alongside cycle, hours and text fields. Unlike TbEquipmentMaintainPlan, it has no
 * LastDate, ListDate, Responsible or IsDis field.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentMaintainSet : ExtensibleObjectBase
    {
        public TbEquipmentMaintainSet()
        {
        }

        /// <summary>
        /// Deserialization constructor: all loading is left to the base class's Deserialize.
        /// </summary>
        public TbEquipmentMaintainSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // GetValue is called up to three times per read: twice for the checks and once for the
            // conversion. The result therefore relies on the store returning the same text each
            // time.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long SetIID
        {
            // SetIID round-trips as a long; assigning 0 stores "0", which reads back as 0, exactly
            // like a field that was never set.
            get { if (GetValue("SetIID") != null && GetValue("SetIID") != "") return Convert.ToInt64(GetValue("SetIID")); else return 0; }
            set { SetValue("SetIID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long TypeID
        {
            get { if (GetValue("TypeID") != null && GetValue("TypeID") != "") return Convert.ToInt64(GetValue("TypeID")); else return 0; }
            set { SetValue("TypeID", value.ToString()); }
        }

        public long DeviceID
        {
            get { if (GetValue("DeviceID") != null && GetValue("DeviceID") != "") return Convert.ToInt64(GetValue("DeviceID")); else return 0; }
            set { SetValue("DeviceID", value.ToString()); }
        }

        public long GenreID
        {
            get { if (GetValue("GenreID") != null && GetValue("GenreID") != "") return Convert.ToInt64(GetValue("GenreID")); else return 0; }
            set { SetValue("GenreID", value.ToString()); }
        }

        /// <summary>
        /// Cycle and WorkingHours are ints parsed under the current culture, so "12" reads as 12
        /// while "12h" throws FormatException.
        /// </summary>
        public int Cycle
        {
            get { if (GetValue("Cycle") != null && GetValue("Cycle") != "") return Convert.ToInt32(GetValue("Cycle")); else return 0; }
            set { SetValue("Cycle", value.ToString()); }
        }

        public string Units
        {
            // Units, Expenses, Memo, Content and Materials are plain text, and a null assignment
            // is passed straight to SetValue.
            get { if (GetValue("Units") != null && GetValue("Units") != "") return GetValue("Units"); else return null; }
            set { SetValue("Units", value); }
        }

        public int WorkingHours
        {
            get { if (GetValue("WorkingHours") != null && GetValue("WorkingHours") != "") return Convert.ToInt32(GetValue("WorkingHours")); else return 0; }
            set { SetValue("WorkingHours", value.ToString()); }
        }

        public string Expenses
        {
            get { if (GetValue("Expenses") != null && GetValue("Expenses") != "") return GetValue("Expenses"); else return null; }
            set { SetValue("Expenses", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string Content
        {
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        public string Materials
        {
            get { if (GetValue("Materials") != null && GetValue("Materials") != "") return GetValue("Materials"); else return null; }
            set { SetValue("Materials", value); }
        }

        /// <summary>
        /// IsDelete reads 0 until something sets it; any other int is kept as given.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
