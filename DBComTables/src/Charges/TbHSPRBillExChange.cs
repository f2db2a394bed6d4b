/*
 * Exposes one record as typed properties over the ExtensibleObjectBase text store, with the same
 * read rule throughout. Null or empty text gives 0 or null, and any other text is returned or
 * parsed. BeginNum and EndNum are strings here, not longs, and every date field is text, so these
 * values pass through with no conversion at all.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBillExChange : ExtensibleObjectBase
    {
        public TbHSPRBillExChange()
        {
        }

        /// <summary>
        /// Deserialization entry point; the base class's Deserialize restores the store contents
        /// from info before any property is read.
        /// </summary>
        public TbHSPRBillExChange(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long ExID
        {
            // ExID is parsed as a long, so text such as "12.0" throws FormatException instead of
            // being rounded.
            get { if (GetValue("ExID") != null && GetValue("ExID") != "") return Convert.ToInt64(GetValue("ExID")); else return 0; }
            set { SetValue("ExID", value.ToString()); }
        }

        public string DelUserCode
        {
            get { if (GetValue("DelUserCode") != null && GetValue("DelUserCode") != "") return GetValue("DelUserCode"); else return null; }
            // Setting null passes null straight to SetValue. The getter reports null both for that
            // and for an empty string.
            set { SetValue("DelUserCode", value); }
        }

        public string DelDateTime
        {
            get { if (GetValue("DelDateTime") != null && GetValue("DelDateTime") != "") return GetValue("DelDateTime"); else return null; }
            set { SetValue("DelDateTime", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string BillType
        {
            get { if (GetValue("BillType") != null && GetValue("BillType") != "") return GetValue("BillType"); else return null; }
            set { SetValue("BillType", value); }
        }

        public string BeginNum
        {
            // Kept as text, so "000150" comes back as "000150" with its zeros, whereas the long
            // BeginNum of TbHSPRBillData would read the same text as 150.
            get { if (GetValue("BeginNum") != null && GetValue("BeginNum") != "") return GetValue("BeginNum"); else return null; }
            set { SetValue("BeginNum", value); }
        }

        public string EndNum
        {
            get { if (GetValue("EndNum") != null && GetValue("EndNum") != "") return GetValue("EndNum"); else return null; }
            set { SetValue("EndNum", value); }
        }

        public string ExChangeUserCode
        {
            get { if (GetValue("ExChangeUserCode") != null && GetValue("ExChangeUserCode") != "") return GetValue("ExChangeUserCode"); else return null; }
            set { SetValue("ExChangeUserCode", value); }
        }

        public string SuccessionUserCode
        {
            get { if (GetValue("SuccessionUserCode") != null && GetValue("SuccessionUserCode") != "") return GetValue("SuccessionUserCode"); else return null; }
            set { SetValue("SuccessionUserCode", value); }
        }

        /// <summary>
        /// No date parsing happens here, so how these strings order or compare depends on the
        /// format callers store.
        /// </summary>
        public string ExChangeDateTime
        {
            get { if (GetValue("ExChangeDateTime") != null && GetValue("ExChangeDateTime") != "") return GetValue("ExChangeDateTime"); else return null; }
            set { SetValue("ExChangeDateTime", value); }
        }

        public string ExMemo
        {
            get { if (GetValue("ExMemo") != null && GetValue("ExMemo") != "") return GetValue("ExMemo"); else return null; }
            set { SetValue("ExMemo", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SuccessionDateTime
        {
            // SuccessionDateTime is independent of SuccessionUserCode; setting one neither fills
            // nor clears the other.
            get { if (GetValue("SuccessionDateTime") != null && GetValue("SuccessionDateTime") != "") return GetValue("SuccessionDateTime"); else return null; }
            set { SetValue("SuccessionDateTime", value); }
        }

        public string SuccessionMemo
        {
            get { if (GetValue("SuccessionMemo") != null && GetValue("SuccessionMemo") != "") return GetValue("SuccessionMemo"); else return null; }
            set { SetValue("SuccessionMemo", value); }
        }

        public int IsChange
        {
            // Like IsDelete, this int accepts any value, and an unset field reads as 0.
            get { if (GetValue("IsChange") != null && GetValue("IsChange") != "") return Convert.ToInt32(GetValue("IsChange")); else return 0; }
            set { SetValue("IsChange", value.ToString()); }
        }
    }
}
