/*
 * Presents one record as typed properties over the string store of ExtensibleObjectBase, using one
 * key per property. The ID properties and IsDelete are parsed on read, with a missing or empty
 * value read as 0. DoorTypeName, DoorTypeNum and SQLEx are returned as raw text, or as null when
 * empty. Setters convert numbers to text with ToString before storing them.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRCustomerCardDoorType : ExtensibleObjectBase
    {
        public TbHSPRCustomerCardDoorType()
        {
        }

        /// <summary>
        /// Called by runtime serialization; it delegates all state restoration to the base
        /// Deserialize.
        /// </summary>
        public TbHSPRCustomerCardDoorType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long DoorTypeID
        {
            get { if (GetValue("DoorTypeID") != null && GetValue("DoorTypeID") != "") return Convert.ToInt64(GetValue("DoorTypeID")); else return 0; }
            set { SetValue("DoorTypeID", value.ToString()); }
        }

        public long CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string DoorTypeName
        {
            get { if (GetValue("DoorTypeName") != null && GetValue("DoorTypeName") != "") return GetValue("DoorTypeName"); else return null; }
            set { SetValue("DoorTypeName", value); }
        }

        public string DoorTypeNum
        {
            // Because DoorTypeNum is stored and returned as a string, the getter never parses it
            // and it can't throw.
            get { if (GetValue("DoorTypeNum") != null && GetValue("DoorTypeNum") != "") return GetValue("DoorTypeNum"); else return null; }
            set { SetValue("DoorTypeNum", value); }
        }

        public int IsDelete
        {
            // Stored text outside the Int32 range makes Convert.ToInt32 throw OverflowException.
            // An absent value gives 0.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
