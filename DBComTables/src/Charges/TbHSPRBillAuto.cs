/*
 * Holds one numbering setup as text in the store inherited from ExtensibleObjectBase: ids, a type,
 * a number, three text parts named head, body and tail, and a digit count. Numeric getters convert
 * with Convert.ToInt32 or ToInt64 and give 0 when the text is null or empty, string getters give
 * null in that case, and setters write through SetValue. The class only stores these values; it
 * does not build any number from them.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBillAuto : ExtensibleObjectBase
    {
        public TbHSPRBillAuto()
        {
        }

        public TbHSPRBillAuto(SerializationInfo info, StreamingContext context)
        {
            // The inherited Deserialize restores every property in one call.
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long BillID
        {
            get { if (GetValue("BillID") != null && GetValue("BillID") != "") return Convert.ToInt64(GetValue("BillID")); else return 0; }
            set { SetValue("BillID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int BillType
        {
            get { if (GetValue("BillType") != null && GetValue("BillType") != "") return Convert.ToInt32(GetValue("BillType")); else return 0; }
            set { SetValue("BillType", value.ToString()); }
        }

        public int BillSNum
        {
            // Missing or empty text reads as 0, so an unset BillSNum cannot be told apart from 0.
            get { if (GetValue("BillSNum") != null && GetValue("BillSNum") != "") return Convert.ToInt32(GetValue("BillSNum")); else return 0; }
            set { SetValue("BillSNum", value.ToString()); }
        }

        public string BillHead
        {
            // BillHead, BillBody and BillTail are three separate strings, each read as null when
            // empty; this class does not join them.
            get { if (GetValue("BillHead") != null && GetValue("BillHead") != "") return GetValue("BillHead"); else return null; }
            set { SetValue("BillHead", value); }
        }

        public string BillTail
        {
            get { if (GetValue("BillTail") != null && GetValue("BillTail") != "") return GetValue("BillTail"); else return null; }
            set { SetValue("BillTail", value); }
        }

        public string BillBody
        {
            get { if (GetValue("BillBody") != null && GetValue("BillBody") != "") return GetValue("BillBody"); else return null; }
            set { SetValue("BillBody", value); }
        }

        public int BillDigit
        {
            // Text such as "abc" makes Convert.ToInt32 throw FormatException, and a value beyond
            // the int range throws OverflowException.
            get { if (GetValue("BillDigit") != null && GetValue("BillDigit") != "") return Convert.ToInt32(GetValue("BillDigit")); else return 0; }
            set { SetValue("BillDigit", value.ToString()); }
        }
    }
}
