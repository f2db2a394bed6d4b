/*
 * Represents one storeroom as the string entries StoreroomCode, StoreroomName and SQLEx, all held
 * in the ExtensibleObjectBase store and read back as null when null or empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Material
{
    [Serializable]
    public class TbMaterialStoreroom : ExtensibleObjectBase
    {
        public TbMaterialStoreroom()
        {
        }

        /// <summary>
        /// Defers entirely to the base Deserialize.
        /// </summary>
        public TbMaterialStoreroom(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string StoreroomCode
        {
            // Uses the same key name as the archive type, batch and check records.
            get { if (GetValue("StoreroomCode") != null && GetValue("StoreroomCode") != "") return GetValue("StoreroomCode"); else return null; }
            set { SetValue("StoreroomCode", value); }
        }

        public string StoreroomName
        {
            get { if (GetValue("StoreroomName") != null && GetValue("StoreroomName") != "") return GetValue("StoreroomName"); else return null; }
            set { SetValue("StoreroomName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
