/*
 * Presents one TbHSPRBed record as typed properties over the inherited ExtensibleObjectBase string
 * store, using the property name as the storage key. Integer fields come back as 0 and text fields
 * as null whenever the stored entry is null or empty. UseDate stays a string with no date
 * conversion.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Hostel
{
    [Serializable]
    public class TbHSPRBed : ExtensibleObjectBase
    {
        public TbHSPRBed()
        {
        }

        /// <summary>
        /// Serialization constructor: state is restored solely by the base Deserialize call.
        /// </summary>
        public TbHSPRBed(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long BedID
        {
            // A stored "2147483648" reads back here as a long. The same text under CommID would
            // throw OverflowException from Convert.ToInt32.
            get { if (GetValue("BedID") != null && GetValue("BedID") != "") return Convert.ToInt64(GetValue("BedID")); else return 0; }
            set { SetValue("BedID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public string BedSign
        {
            get { if (GetValue("BedSign") != null && GetValue("BedSign") != "") return GetValue("BedSign"); else return null; }
            set { SetValue("BedSign", value); }
        }

        public string BedName
        {
            get { if (GetValue("BedName") != null && GetValue("BedName") != "") return GetValue("BedName"); else return null; }
            set { SetValue("BedName", value); }
        }

        public int BedState
        {
            // Returns whatever integer was stored. Nothing here limits BedState to a set of
            // values, so any Int32 written through the setter reads back unchanged.
            get { if (GetValue("BedState") != null && GetValue("BedState") != "") return Convert.ToInt32(GetValue("BedState")); else return 0; }
            set { SetValue("BedState", value.ToString()); }
        }

        public string UseDate
        {
            get { if (GetValue("UseDate") != null && GetValue("UseDate") != "") return GetValue("UseDate"); else return null; }
            set { SetValue("UseDate", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public int BedSNum
        {
            // Read through Convert.ToInt32 like the other int fields, so negative text such as
            // "-1" parses as -1.
            get { if (GetValue("BedSNum") != null && GetValue("BedSNum") != "") return Convert.ToInt32(GetValue("BedSNum")); else return 0; }
            set { SetValue("BedSNum", value.ToString()); }
        }
    }
}
