/*
 * Models one record as properties over the string-keyed ExtensibleObjectBase store. Each property
 * uses GetValue and SetValue with a key equal to its own name. InfoID is long and CommID is int,
 * and both read as 0 when their stored text is missing or empty. Every other field is text and
 * reads as null in that case. Deserialization goes through the base class and fills the same store
 * the getters read.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.ProHandover
{
    [Serializable]
    public class TbHSPRRectification : ExtensibleObjectBase
    {
        public TbHSPRRectification()
        {
        }

        public TbHSPRRectification(SerializationInfo info, StreamingContext context)
        {
            // The store is rebuilt by the inherited Deserialize, so any key present in the
            // serialized data becomes visible through the matching property.
            Deserialize(info, context);
        }

        public long InfoID
        {
            // Read with Convert.ToInt64: "900" gives 900, and null or "" gives 0. The setter
            // stores value.ToString(), e.g. "900".
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public int CommID
        {
            // CommID uses Convert.ToInt32, so stored text beyond the int range throws
            // OverflowException rather than reading as 0.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public string RectInfoType
        {
            get { if (GetValue("RectInfoType") != null && GetValue("RectInfoType") != "") return GetValue("RectInfoType"); else return null; }
            set { SetValue("RectInfoType", value); }
        }

        /// <summary>
        /// RectInfoID is text, not a number, so it is returned without parsing and can hold any
        /// characters. Empty text reads as null.
        /// </summary>
        public string RectInfoID
        {
            get { if (GetValue("RectInfoID") != null && GetValue("RectInfoID") != "") return GetValue("RectInfoID"); else return null; }
            set { SetValue("RectInfoID", value); }
        }

        public string DispSign
        {
            get { if (GetValue("DispSign") != null && GetValue("DispSign") != "") return GetValue("DispSign"); else return null; }
            set { SetValue("DispSign", value); }
        }

        public string RectParts
        {
            get { if (GetValue("RectParts") != null && GetValue("RectParts") != "") return GetValue("RectParts"); else return null; }
            set { SetValue("RectParts", value); }
        }

        public string RectContent
        {
            get { if (GetValue("RectContent") != null && GetValue("RectContent") != "") return GetValue("RectContent"); else return null; }
            set { SetValue("RectContent", value); }
        }

        public string HandTypeCode
        {
            get { if (GetValue("HandTypeCode") != null && GetValue("HandTypeCode") != "") return GetValue("HandTypeCode"); else return null; }
            set { SetValue("HandTypeCode", value); }
        }

        public string RectUnitCode
        {
            get { if (GetValue("RectUnitCode") != null && GetValue("RectUnitCode") != "") return GetValue("RectUnitCode"); else return null; }
            set { SetValue("RectUnitCode", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string RectDep
        {
            get { if (GetValue("RectDep") != null && GetValue("RectDep") != "") return GetValue("RectDep"); else return null; }
            set { SetValue("RectDep", value); }
        }

        public string AcceptMan
        {
            get { if (GetValue("AcceptMan") != null && GetValue("AcceptMan") != "") return GetValue("AcceptMan"); else return null; }
            set { SetValue("AcceptMan", value); }
        }

        public string Accept
        {
            get { if (GetValue("Accept") != null && GetValue("Accept") != "") return GetValue("Accept"); else return null; }
            set { SetValue("Accept", value); }
        }

        /// <summary>
        /// AcceptDate is raw text and is never parsed or checked, so its format is whatever the
        /// writer stored.
        /// </summary>
        public string AcceptDate
        {
            get { if (GetValue("AcceptDate") != null && GetValue("AcceptDate") != "") return GetValue("AcceptDate"); else return null; }
            set { SetValue("AcceptDate", value); }
        }

        public string UnitType
        {
            get { if (GetValue("UnitType") != null && GetValue("UnitType") != "") return GetValue("UnitType"); else return null; }
            set { SetValue("UnitType", value); }
        }

        public string UnitCode
        {
            get { if (GetValue("UnitCode") != null && GetValue("UnitCode") != "") return GetValue("UnitCode"); else return null; }
            set { SetValue("UnitCode", value); }
        }

        public string Register
        {
            get { if (GetValue("Register") != null && GetValue("Register") != "") return GetValue("Register"); else return null; }
            set { SetValue("Register", value); }
        }

        public string SQLEx
        {
            // Like the other text fields, SQLEx reads as null when empty, so setting it to "" is
            // the same as leaving it unset when read.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
