/*
 * Wraps a keyed text store from ExtensibleObjectBase in typed properties. Getters fetch their own
 * key with GetValue and map null or empty text to 0 or null. Other text is parsed with
 * Convert.ToInt32 or Convert.ToInt64. Setters write the value as text with SetValue under the same
 * key, so a set followed by a get of one property round-trips: setting RoomID to 88 stores "88"
 * and reads back 88. The properties are independent of one another.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbReportPaymentD : ExtensibleObjectBase
    {
        public TbReportPaymentD()
        {
        }

        /// <summary>
        /// Deserialization constructor: after the implicit base parameterless constructor, the
        /// inherited Deserialize refills the stored values from info and context.
        /// </summary>
        public TbReportPaymentD(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // Non-numeric text, or a number outside Int32 range, makes Convert.ToInt32 throw
            // instead of returning 0.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long RepID
        {
            get { if (GetValue("RepID") != null && GetValue("RepID") != "") return Convert.ToInt64(GetValue("RepID")); else return 0; }
            set { SetValue("RepID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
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

        public string PrintDate
        {
            get { if (GetValue("PrintDate") != null && GetValue("PrintDate") != "") return GetValue("PrintDate"); else return null; }
            set { SetValue("PrintDate", value); }
        }

        /// <summary>
        /// The period bounds are stored as free text, and no check ties FeesStateDate to
        /// FeesEndDate or confirms that either one is a date.
        /// </summary>
        public string FeesStateDate
        {
            get { if (GetValue("FeesStateDate") != null && GetValue("FeesStateDate") != "") return GetValue("FeesStateDate"); else return null; }
            set { SetValue("FeesStateDate", value); }
        }

        public string FeesEndDate
        {
            get { if (GetValue("FeesEndDate") != null && GetValue("FeesEndDate") != "") return GetValue("FeesEndDate"); else return null; }
            set { SetValue("FeesEndDate", value); }
        }

        public string Rowdata
        {
            get { if (GetValue("Rowdata") != null && GetValue("Rowdata") != "") return GetValue("Rowdata"); else return null; }
            set { SetValue("Rowdata", value); }
        }
    }
}
