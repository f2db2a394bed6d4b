/*
 * Gives typed access to a rental deal record with the same keys as TbHSPRRentalHand except
 * RentAmount, plus IsRelet, CancelCause and CancelDate. Values live in the ExtensibleObjectBase
 * store, and each property uses its own name as the key, turning missing or empty text into null
 * and missing numbers into 0. The class copies nothing from a TbHSPRRentalHand, so moving data
 * between the two means setting each property.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRRentalHandHis : ExtensibleObjectBase
    {
        public TbHSPRRentalHandHis()
        {
        }

        public TbHSPRRentalHandHis(SerializationInfo info, StreamingContext context)
        {
            // Passes the serialized data to the inherited Deserialize, and the properties read
            // through GetValue after that.
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long HandID
        {
            // HandID is long, as in TbHSPRRentalHand, so the same values fit both classes, and a
            // missing value reads as 0.
            get { if (GetValue("HandID") != null && GetValue("HandID") != "") return Convert.ToInt64(GetValue("HandID")); else return 0; }
            set { SetValue("HandID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long RentalID
        {
            // RentalID is stored as long text, and this class does not check it against any
            // TbHSPRRental.
            get { if (GetValue("RentalID") != null && GetValue("RentalID") != "") return Convert.ToInt64(GetValue("RentalID")); else return 0; }
            set { SetValue("RentalID", value.ToString()); }
        }

        public string Buyer
        {
            get { if (GetValue("Buyer") != null && GetValue("Buyer") != "") return GetValue("Buyer"); else return null; }
            set { SetValue("Buyer", value); }
        }

        public string BuyerTel
        {
            get { if (GetValue("BuyerTel") != null && GetValue("BuyerTel") != "") return GetValue("BuyerTel"); else return null; }
            set { SetValue("BuyerTel", value); }
        }

        public string Vender
        {
            // The key "Vender" is used as spelled, and the same spelling appears in
            // TbHSPRRentalHand.
            get { if (GetValue("Vender") != null && GetValue("Vender") != "") return GetValue("Vender"); else return null; }
            set { SetValue("Vender", value); }
        }

        public string VenderTel
        {
            get { if (GetValue("VenderTel") != null && GetValue("VenderTel") != "") return GetValue("VenderTel"); else return null; }
            set { SetValue("VenderTel", value); }
        }

        public string PaperSign
        {
            get { if (GetValue("PaperSign") != null && GetValue("PaperSign") != "") return GetValue("PaperSign"); else return null; }
            set { SetValue("PaperSign", value); }
        }

        public string WorkUnit
        {
            get { if (GetValue("WorkUnit") != null && GetValue("WorkUnit") != "") return GetValue("WorkUnit"); else return null; }
            set { SetValue("WorkUnit", value); }
        }

        public string SignDate
        {
            get { if (GetValue("SignDate") != null && GetValue("SignDate") != "") return GetValue("SignDate"); else return null; }
            set { SetValue("SignDate", value); }
        }

        public string RentStartDate
        {
            // Rent dates are kept as text exactly as set, and an empty string reads as null.
            get { if (GetValue("RentStartDate") != null && GetValue("RentStartDate") != "") return GetValue("RentStartDate"); else return null; }
            set { SetValue("RentStartDate", value); }
        }

        public string RentEndDate
        {
            get { if (GetValue("RentEndDate") != null && GetValue("RentEndDate") != "") return GetValue("RentEndDate"); else return null; }
            set { SetValue("RentEndDate", value); }
        }

        public string RentPayproid
        {
            get { if (GetValue("RentPayproid") != null && GetValue("RentPayproid") != "") return GetValue("RentPayproid"); else return null; }
            set { SetValue("RentPayproid", value); }
        }

        public string RentMode
        {
            get { if (GetValue("RentMode") != null && GetValue("RentMode") != "") return GetValue("RentMode"); else return null; }
            set { SetValue("RentMode", value); }
        }

        public int IsRelet
        {
            // IsRelet is an int flag read with Convert.ToInt32. Values other than 0 and 1 are
            // returned unchanged, a missing value gives 0, and non-numeric text throws
            // FormatException.
            get { if (GetValue("IsRelet") != null && GetValue("IsRelet") != "") return Convert.ToInt32(GetValue("IsRelet")); else return 0; }
            set { SetValue("IsRelet", value.ToString()); }
        }

        public string CancelCause
        {
            // CancelCause and CancelDate are independent text values: setting one does not set the
            // other, and neither is filled automatically.
            get { if (GetValue("CancelCause") != null && GetValue("CancelCause") != "") return GetValue("CancelCause"); else return null; }
            set { SetValue("CancelCause", value); }
        }

        public string CancelDate
        {
            // CancelDate is not parsed, so comparing it with RentEndDate requires the caller to
            // parse both strings.
            get { if (GetValue("CancelDate") != null && GetValue("CancelDate") != "") return GetValue("CancelDate"); else return null; }
            set { SetValue("CancelDate", value); }
        }
    }
}
