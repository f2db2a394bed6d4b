/*
 * Holds one row of parking data as named text values kept in the ExtensibleObjectBase store, with
 * one typed property per key. Every getter reads its key through GetValue and every setter writes
 * through SetValue. The class has no fields of its own, so the base store is the only shared
 * state. Numeric properties turn text into numbers on read and numbers into text on write, while
 * text properties pass strings through unchanged. An instance is either built empty and filled
 * through the setters, or rebuilt from serialized data through the second constructor.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    /// <summary>
    /// The attribute lets the runtime's serialization accept the type. All values live in the base
    /// store, which the second constructor refills.
    /// </summary>
    [Serializable]
    public class TbHSPRParkingLend : ExtensibleObjectBase
    {
        public TbHSPRParkingLend()
        {
        }

        /// <summary>
        /// Hands the serialized data to the base class's Deserialize. No field of this class is set
        /// here, because every property reads the base store directly.
        /// </summary>
        public TbHSPRParkingLend(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long ParkID
        {
            // Missing (null) or empty text reads as 0, so a row with no ParkID cannot be told
            // apart from one holding "0". Otherwise the text goes through Convert.ToInt64: "42"
            // gives 42, text that is not a whole number throws FormatException, and a value beyond
            // the long range throws OverflowException. GetValue is called up to three times on
            // each read.
            get { if (GetValue("ParkID") != null && GetValue("ParkID") != "") return Convert.ToInt64(GetValue("ParkID")); else return 0; }
            set { SetValue("ParkID", value.ToString()); }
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

        public string ParkType
        {
            // Empty text reads back as null, so a ParkType set to "" cannot be told apart from one
            // never set. Setting null passes null straight to SetValue, since text properties make
            // no conversion.
            get { if (GetValue("ParkType") != null && GetValue("ParkType") != "") return GetValue("ParkType"); else return null; }
            set { SetValue("ParkType", value); }
        }

        public decimal ParkArea
        {
            // The decimal is written with ToString() and read with Convert.ToDecimal, and both use
            // the current culture. A value such as 12.5 stored as "12.5" reads back as 12.5 only
            // while the decimal separator stays the same. Under a culture with another separator,
            // the same text may throw or give a different number.
            get { if (GetValue("ParkArea") != null && GetValue("ParkArea") != "") return Convert.ToDecimal(GetValue("ParkArea")); else return 0; }
            set { SetValue("ParkArea", value.ToString()); }
        }

        public int CarparkID
        {
            // CarparkID and ParkingNum follow the same rule as the other int ids: a stored value
            // above 2147483647 makes the getter throw OverflowException instead of returning a
            // number.
            get { if (GetValue("CarparkID") != null && GetValue("CarparkID") != "") return Convert.ToInt32(GetValue("CarparkID")); else return 0; }
            set { SetValue("CarparkID", value.ToString()); }
        }

        public string ParkName
        {
            get { if (GetValue("ParkName") != null && GetValue("ParkName") != "") return GetValue("ParkName"); else return null; }
            set { SetValue("ParkName", value); }
        }

        public int ParkingNum
        {
            get { if (GetValue("ParkingNum") != null && GetValue("ParkingNum") != "") return Convert.ToInt32(GetValue("ParkingNum")); else return 0; }
            set { SetValue("ParkingNum", value.ToString()); }
        }

        public string PropertyRight
        {
            get { if (GetValue("PropertyRight") != null && GetValue("PropertyRight") != "") return GetValue("PropertyRight"); else return null; }
            set { SetValue("PropertyRight", value); }
        }

        public long StanID
        {
            get { if (GetValue("StanID") != null && GetValue("StanID") != "") return Convert.ToInt64(GetValue("StanID")); else return 0; }
            set { SetValue("StanID", value.ToString()); }
        }

        public string PropertyUses
        {
            get { if (GetValue("PropertyUses") != null && GetValue("PropertyUses") != "") return GetValue("PropertyUses"); else return null; }
            set { SetValue("PropertyUses", value); }
        }

        public string UseState
        {
            get { if (GetValue("UseState") != null && GetValue("UseState") != "") return GetValue("UseState"); else return null; }
            set { SetValue("UseState", value); }
        }

        public int IsDelete
        {
            // IsDelete is read like the ids, so missing or empty text gives 0. Nothing here limits
            // which numbers it may hold.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public int ParkCategory
        {
            get { if (GetValue("ParkCategory") != null && GetValue("ParkCategory") != "") return Convert.ToInt32(GetValue("ParkCategory")); else return 0; }
            set { SetValue("ParkCategory", value.ToString()); }
        }

        public string ParkMemo
        {
            get { if (GetValue("ParkMemo") != null && GetValue("ParkMemo") != "") return GetValue("ParkMemo"); else return null; }
            set { SetValue("ParkMemo", value); }
        }

        public int IsPropertyService
        {
            get { if (GetValue("IsPropertyService") != null && GetValue("IsPropertyService") != "") return Convert.ToInt32(GetValue("IsPropertyService")); else return 0; }
            set { SetValue("IsPropertyService", value.ToString()); }
        }

        public string DevelopmentSubject
        {
            get { if (GetValue("DevelopmentSubject") != null && GetValue("DevelopmentSubject") != "") return GetValue("DevelopmentSubject"); else return null; }
            set { SetValue("DevelopmentSubject", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
