/*
 * Wraps an accessory record in typed properties over the inherited name-value store. AccessoriesID
 * is parsed as long and IsDelete as int, each written back as decimal text. The name and memo are
 * text, and a null or empty stored value reads as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentCorpAccessories : ExtensibleObjectBase
    {
        public TbEquipmentCorpAccessories()
        {
        }

        /// <summary>
        /// Hands serialization data to the inherited Deserialize.
        /// </summary>
        public TbEquipmentCorpAccessories(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// A stored "123456789012" reads intact as a long. Letters throw FormatException.
        /// </summary>
        public long AccessoriesID
        {
            get { if (GetValue("AccessoriesID") != null && GetValue("AccessoriesID") != "") return Convert.ToInt64(GetValue("AccessoriesID")); else return 0; }
            set { SetValue("AccessoriesID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string AccessoriesName
        {
            get { if (GetValue("AccessoriesName") != null && GetValue("AccessoriesName") != "") return GetValue("AccessoriesName"); else return null; }
            set { SetValue("AccessoriesName", value); }
        }

        public string AccessoriesMemo
        {
            get { if (GetValue("AccessoriesMemo") != null && GetValue("AccessoriesMemo") != "") return GetValue("AccessoriesMemo"); else return null; }
            set { SetValue("AccessoriesMemo", value); }
        }

        /// <summary>
        /// Any integer text is accepted. A missing value reads as 0, the same as a stored "0".
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
