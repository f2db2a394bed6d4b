/*
 * Gives typed access to a record in the inherited name-value store, one property per key of the
 * same name. IID and EquipmentCode are parsed as 64-bit integers and written back as their decimal
 * text. The other properties pass strings through, and a null or empty stored value reads as null.
 * No property reads or checks another, so callers choose which keys to fill.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentAdjunct : ExtensibleObjectBase
    {
        public TbEquipmentAdjunct()
        {
        }

        /// <summary>
        /// Serialization entry point. It forwards the data to the inherited Deserialize and adds no
        /// defaults of its own.
        /// </summary>
        public TbEquipmentAdjunct(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // Convert.ToInt64 accepts a value such as "9000000000", which would overflow an int. A
            // missing key yields 0, the same as a stored "0", so the two cannot be told apart
            // through this property.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long EquipmentCode
        {
            // Unlike the string EquipmentCode in TbEquipmentAdMain, this one must hold digits. A
            // stored "A12" throws FormatException on read, and the setter writes 345 as "345".
            get { if (GetValue("EquipmentCode") != null && GetValue("EquipmentCode") != "") return Convert.ToInt64(GetValue("EquipmentCode")); else return 0; }
            set { SetValue("EquipmentCode", value.ToString()); }
        }

        public string AdjunctCode
        {
            get { if (GetValue("AdjunctCode") != null && GetValue("AdjunctCode") != "") return GetValue("AdjunctCode"); else return null; }
            set { SetValue("AdjunctCode", value); }
        }

        public string AdjunctName
        {
            get { if (GetValue("AdjunctName") != null && GetValue("AdjunctName") != "") return GetValue("AdjunctName"); else return null; }
            set { SetValue("AdjunctName", value); }
        }

        public string AdjunctMode
        {
            get { if (GetValue("AdjunctMode") != null && GetValue("AdjunctMode") != "") return GetValue("AdjunctMode"); else return null; }
            set { SetValue("AdjunctMode", value); }
        }

        public string TechPer
        {
            get { if (GetValue("TechPer") != null && GetValue("TechPer") != "") return GetValue("TechPer"); else return null; }
            set { SetValue("TechPer", value); }
        }

        public string ProducingArea
        {
            get { if (GetValue("ProducingArea") != null && GetValue("ProducingArea") != "") return GetValue("ProducingArea"); else return null; }
            set { SetValue("ProducingArea", value); }
        }

        public string FactoryNum
        {
            get { if (GetValue("FactoryNum") != null && GetValue("FactoryNum") != "") return GetValue("FactoryNum"); else return null; }
            set { SetValue("FactoryNum", value); }
        }

        /// <summary>
        /// Kept as raw text with no date parsing, so whatever format was stored comes back
        /// unchanged.
        /// </summary>
        public string FactoryDate
        {
            get { if (GetValue("FactoryDate") != null && GetValue("FactoryDate") != "") return GetValue("FactoryDate"); else return null; }
            set { SetValue("FactoryDate", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
