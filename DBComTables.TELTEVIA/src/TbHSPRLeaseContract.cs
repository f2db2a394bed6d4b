/*
 * Represents one lease contract record as typed properties over the base class's string values.
 * Each getter fetches its key with GetValue, returns null or 0 when the text is null or empty, and
 * otherwise returns the text or converts it with Convert.ToInt32, ToInt64 or ToDecimal; each
 * setter writes the value, stringified if numeric, through SetValue. Dates, prices and most money
 * fields stay strings and are never parsed here, while the areas, DelinRates and the two amount
 * fields are decimals. The properties do not depend on one another and can be set in any order.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRLeaseContract : ExtensibleObjectBase
    {
        public TbHSPRLeaseContract()
        {
        }

        public TbHSPRLeaseContract(SerializationInfo info, StreamingContext context)
        {
            // Serialization constructor; it sets nothing itself and leaves restoring the record to
            // the base Deserialize.
            Deserialize(info, context);
        }

        public int CommID
        {
            // CommID uses Convert.ToInt32 whereas the other IDs use ToInt64, so text such as
            // "2147483648" reads fine through ContID but throws OverflowException here.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long ContID
        {
            // Like every getter here, this one calls GetValue up to three times per read: once for
            // the null check, once for the empty check and once for the value it converts.
            get { if (GetValue("ContID") != null && GetValue("ContID") != "") return Convert.ToInt64(GetValue("ContID")); else return 0; }
            set { SetValue("ContID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long LiveID
        {
            // LiveID, CustID and RoomID give 0 both for a stored "0" and for a key with no text,
            // so 0 alone does not show whether a value was set.
            get { if (GetValue("LiveID") != null && GetValue("LiveID") != "") return Convert.ToInt64(GetValue("LiveID")); else return 0; }
            set { SetValue("LiveID", value.ToString()); }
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

        public string ContSign
        {
            get { if (GetValue("ContSign") != null && GetValue("ContSign") != "") return GetValue("ContSign"); else return null; }
            // Passing null or an empty string hands that value to SetValue unchanged; either way
            // the getter then returns null.
            set { SetValue("ContSign", value); }
        }

        /// <summary>
        /// SignDate is a string, so whatever format the caller writes is returned unchanged; no
        /// date parsing or validation happens here, and empty text reads back as null.
        /// </summary>
        public string SignDate
        {
            get { if (GetValue("SignDate") != null && GetValue("SignDate") != "") return GetValue("SignDate"); else return null; }
            set { SetValue("SignDate", value); }
        }

        public string Leaser
        {
            get { if (GetValue("Leaser") != null && GetValue("Leaser") != "") return GetValue("Leaser"); else return null; }
            set { SetValue("Leaser", value); }
        }

        public string LeaseRegAddr
        {
            get { if (GetValue("LeaseRegAddr") != null && GetValue("LeaseRegAddr") != "") return GetValue("LeaseRegAddr"); else return null; }
            set { SetValue("LeaseRegAddr", value); }
        }

        public string LeaseRegSign
        {
            get { if (GetValue("LeaseRegSign") != null && GetValue("LeaseRegSign") != "") return GetValue("LeaseRegSign"); else return null; }
            set { SetValue("LeaseRegSign", value); }
        }

        public string Renter
        {
            get { if (GetValue("Renter") != null && GetValue("Renter") != "") return GetValue("Renter"); else return null; }
            set { SetValue("Renter", value); }
        }

        public string RenterRegAddr
        {
            get { if (GetValue("RenterRegAddr") != null && GetValue("RenterRegAddr") != "") return GetValue("RenterRegAddr"); else return null; }
            set { SetValue("RenterRegAddr", value); }
        }

        public string RentPaperName
        {
            get { if (GetValue("RentPaperName") != null && GetValue("RentPaperName") != "") return GetValue("RentPaperName"); else return null; }
            set { SetValue("RentPaperName", value); }
        }

        public string RentPaperCode
        {
            get { if (GetValue("RentPaperCode") != null && GetValue("RentPaperCode") != "") return GetValue("RentPaperCode"); else return null; }
            set { SetValue("RentPaperCode", value); }
        }

        public string RentLinkMan
        {
            get { if (GetValue("RentLinkMan") != null && GetValue("RentLinkMan") != "") return GetValue("RentLinkMan"); else return null; }
            set { SetValue("RentLinkMan", value); }
        }

        /// <summary>
        /// RentLinkTel is text, so leading zeros and separators in a phone number are kept as
        /// written.
        /// </summary>
        public string RentLinkTel
        {
            get { if (GetValue("RentLinkTel") != null && GetValue("RentLinkTel") != "") return GetValue("RentLinkTel"); else return null; }
            set { SetValue("RentLinkTel", value); }
        }

        public string RentDoorPlace
        {
            get { if (GetValue("RentDoorPlace") != null && GetValue("RentDoorPlace") != "") return GetValue("RentDoorPlace"); else return null; }
            set { SetValue("RentDoorPlace", value); }
        }

        public string RentDwellPlace
        {
            get { if (GetValue("RentDwellPlace") != null && GetValue("RentDwellPlace") != "") return GetValue("RentDwellPlace"); else return null; }
            set { SetValue("RentDwellPlace", value); }
        }

        public string ContRoomSign
        {
            get { if (GetValue("ContRoomSign") != null && GetValue("ContRoomSign") != "") return GetValue("ContRoomSign"); else return null; }
            set { SetValue("ContRoomSign", value); }
        }

        /// <summary>
        /// ContBuildArea and ContInteriorArea round-trip through the current culture: setting 85.5m
        /// stores "85.5" under a dot-decimal culture, and the getter's Convert.ToDecimal parses it
        /// back to 85.5 only if a culture with the same separator is current when it is read.
        /// </summary>
        public decimal ContBuildArea
        {
            get { if (GetValue("ContBuildArea") != null && GetValue("ContBuildArea") != "") return Convert.ToDecimal(GetValue("ContBuildArea")); else return 0; }
            set { SetValue("ContBuildArea", value.ToString()); }
        }

        public decimal ContInteriorArea
        {
            get { if (GetValue("ContInteriorArea") != null && GetValue("ContInteriorArea") != "") return Convert.ToDecimal(GetValue("ContInteriorArea")); else return 0; }
            set { SetValue("ContInteriorArea", value.ToString()); }
        }

        /// <summary>
        /// LeasePrice is text, not a decimal, so a value like "12.5" is returned as a string and
        /// any arithmetic must parse it first; only empty text becomes null.
        /// </summary>
        public string LeasePrice
        {
            get { if (GetValue("LeasePrice") != null && GetValue("LeasePrice") != "") return GetValue("LeasePrice"); else return null; }
            set { SetValue("LeasePrice", value); }
        }

        public string IncreRate
        {
            get { if (GetValue("IncreRate") != null && GetValue("IncreRate") != "") return GetValue("IncreRate"); else return null; }
            set { SetValue("IncreRate", value); }
        }

        /// <summary>
        /// IncreRate above is text while IncrePeriod is an int; IncrePeriod parses "12" to 12 and
        /// reads 0 when absent, the same as an explicit 0.
        /// </summary>
        public int IncrePeriod
        {
            get { if (GetValue("IncrePeriod") != null && GetValue("IncrePeriod") != "") return Convert.ToInt32(GetValue("IncrePeriod")); else return 0; }
            set { SetValue("IncrePeriod", value.ToString()); }
        }

        public string DealPromise
        {
            get { if (GetValue("DealPromise") != null && GetValue("DealPromise") != "") return GetValue("DealPromise"); else return null; }
            set { SetValue("DealPromise", value); }
        }

        public string DealBrand
        {
            get { if (GetValue("DealBrand") != null && GetValue("DealBrand") != "") return GetValue("DealBrand"); else return null; }
            set { SetValue("DealBrand", value); }
        }

        public string DealLevel
        {
            get { if (GetValue("DealLevel") != null && GetValue("DealLevel") != "") return GetValue("DealLevel"); else return null; }
            set { SetValue("DealLevel", value); }
        }

        public string YearHold
        {
            get { if (GetValue("YearHold") != null && GetValue("YearHold") != "") return GetValue("YearHold"); else return null; }
            set { SetValue("YearHold", value); }
        }

        /// <summary>
        /// The lease, Fav and Postpone dates are all plain strings; this class does not compare
        /// LeaseBeginDate with LeaseEndDate, so an end earlier than the start is stored as given.
        /// </summary>
        public string LeaseBeginDate
        {
            get { if (GetValue("LeaseBeginDate") != null && GetValue("LeaseBeginDate") != "") return GetValue("LeaseBeginDate"); else return null; }
            set { SetValue("LeaseBeginDate", value); }
        }

        public string LeaseEndDate
        {
            get { if (GetValue("LeaseEndDate") != null && GetValue("LeaseEndDate") != "") return GetValue("LeaseEndDate"); else return null; }
            set { SetValue("LeaseEndDate", value); }
        }

        public string FavBeginDate
        {
            get { if (GetValue("FavBeginDate") != null && GetValue("FavBeginDate") != "") return GetValue("FavBeginDate"); else return null; }
            set { SetValue("FavBeginDate", value); }
        }

        public string FavEndDate
        {
            get { if (GetValue("FavEndDate") != null && GetValue("FavEndDate") != "") return GetValue("FavEndDate"); else return null; }
            set { SetValue("FavEndDate", value); }
        }

        public string PostponeDate
        {
            get { if (GetValue("PostponeDate") != null && GetValue("PostponeDate") != "") return GetValue("PostponeDate"); else return null; }
            set { SetValue("PostponeDate", value); }
        }

        public string PostponeReason
        {
            get { if (GetValue("PostponeReason") != null && GetValue("PostponeReason") != "") return GetValue("PostponeReason"); else return null; }
            set { SetValue("PostponeReason", value); }
        }

        /// <summary>
        /// StayTime is text rather than a number; no arithmetic or range check is applied to it
        /// here.
        /// </summary>
        public string StayTime
        {
            get { if (GetValue("StayTime") != null && GetValue("StayTime") != "") return GetValue("StayTime"); else return null; }
            set { SetValue("StayTime", value); }
        }

        public string ContFeesPeriod
        {
            get { if (GetValue("ContFeesPeriod") != null && GetValue("ContFeesPeriod") != "") return GetValue("ContFeesPeriod"); else return null; }
            set { SetValue("ContFeesPeriod", value); }
        }

        /// <summary>
        /// ContBail, ContTotal and ContDeposit are strings, while ContTotalAmount and
        /// ContDepositAmount near the end are decimals under their own keys; nothing in this class
        /// keeps the text and decimal forms in step, so each must be set separately.
        /// </summary>
        public string ContBail
        {
            get { if (GetValue("ContBail") != null && GetValue("ContBail") != "") return GetValue("ContBail"); else return null; }
            set { SetValue("ContBail", value); }
        }

        public string ContTotal
        {
            get { if (GetValue("ContTotal") != null && GetValue("ContTotal") != "") return GetValue("ContTotal"); else return null; }
            set { SetValue("ContTotal", value); }
        }

        public string ContDeposit
        {
            get { if (GetValue("ContDeposit") != null && GetValue("ContDeposit") != "") return GetValue("ContDeposit"); else return null; }
            set { SetValue("ContDeposit", value); }
        }

        public string OtherPromise
        {
            get { if (GetValue("OtherPromise") != null && GetValue("OtherPromise") != "") return GetValue("OtherPromise"); else return null; }
            set { SetValue("OtherPromise", value); }
        }

        /// <summary>
        /// IsDelete is an int flag read with Convert.ToInt32; missing text reads as 0, the same as
        /// a stored "0".
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        /// <summary>
        /// PayPeriod and PayType are int-coded; non-integer text such as "monthly" throws
        /// FormatException instead of reading as 0.
        /// </summary>
        public int PayPeriod
        {
            get { if (GetValue("PayPeriod") != null && GetValue("PayPeriod") != "") return Convert.ToInt32(GetValue("PayPeriod")); else return 0; }
            set { SetValue("PayPeriod", value.ToString()); }
        }

        public int PayType
        {
            get { if (GetValue("PayType") != null && GetValue("PayType") != "") return Convert.ToInt32(GetValue("PayType")); else return 0; }
            set { SetValue("PayType", value.ToString()); }
        }

        /// <summary>
        /// DelinRates is a decimal formatted and parsed with the current culture; 0.0005m set under
        /// a dot-decimal culture is stored as "0.0005" and reads back as 0.0005m.
        /// </summary>
        public decimal DelinRates
        {
            get { if (GetValue("DelinRates") != null && GetValue("DelinRates") != "") return Convert.ToDecimal(GetValue("DelinRates")); else return 0; }
            set { SetValue("DelinRates", value.ToString()); }
        }

        /// <summary>
        /// DelinDelay is a plain int and reads 0 when its key has no text.
        /// </summary>
        public int DelinDelay
        {
            get { if (GetValue("DelinDelay") != null && GetValue("DelinDelay") != "") return Convert.ToInt32(GetValue("DelinDelay")); else return 0; }
            set { SetValue("DelinDelay", value.ToString()); }
        }

        public string ContMemo
        {
            get { if (GetValue("ContMemo") != null && GetValue("ContMemo") != "") return GetValue("ContMemo"); else return null; }
            set { SetValue("ContMemo", value); }
        }

        public string LeaseContName
        {
            get { if (GetValue("LeaseContName") != null && GetValue("LeaseContName") != "") return GetValue("LeaseContName"); else return null; }
            set { SetValue("LeaseContName", value); }
        }

        public string SignAddress
        {
            get { if (GetValue("SignAddress") != null && GetValue("SignAddress") != "") return GetValue("SignAddress"); else return null; }
            set { SetValue("SignAddress", value); }
        }

        public string LeaserPaperName
        {
            get { if (GetValue("LeaserPaperName") != null && GetValue("LeaserPaperName") != "") return GetValue("LeaserPaperName"); else return null; }
            set { SetValue("LeaserPaperName", value); }
        }

        public string LeaserCode
        {
            get { if (GetValue("LeaserCode") != null && GetValue("LeaserCode") != "") return GetValue("LeaserCode"); else return null; }
            set { SetValue("LeaserCode", value); }
        }

        /// <summary>
        /// Leaser2, LeaseRegAddr2, LeaserPaperName2 and LeaserCode2 use their own keys, separate
        /// from the unsuffixed Leaser fields; setting one set does not copy into the other.
        /// </summary>
        public string Leaser2
        {
            get { if (GetValue("Leaser2") != null && GetValue("Leaser2") != "") return GetValue("Leaser2"); else return null; }
            set { SetValue("Leaser2", value); }
        }

        public string LeaseRegAddr2
        {
            get { if (GetValue("LeaseRegAddr2") != null && GetValue("LeaseRegAddr2") != "") return GetValue("LeaseRegAddr2"); else return null; }
            set { SetValue("LeaseRegAddr2", value); }
        }

        public string LeaserPaperName2
        {
            get { if (GetValue("LeaserPaperName2") != null && GetValue("LeaserPaperName2") != "") return GetValue("LeaserPaperName2"); else return null; }
            set { SetValue("LeaserPaperName2", value); }
        }

        public string LeaserCode2
        {
            get { if (GetValue("LeaserCode2") != null && GetValue("LeaserCode2") != "") return GetValue("LeaserCode2"); else return null; }
            set { SetValue("LeaserCode2", value); }
        }

        public string PreferentialPolicy
        {
            get { if (GetValue("PreferentialPolicy") != null && GetValue("PreferentialPolicy") != "") return GetValue("PreferentialPolicy"); else return null; }
            set { SetValue("PreferentialPolicy", value); }
        }

        public string PrefPolicyPaperName
        {
            get { if (GetValue("PrefPolicyPaperName") != null && GetValue("PrefPolicyPaperName") != "") return GetValue("PrefPolicyPaperName"); else return null; }
            set { SetValue("PrefPolicyPaperName", value); }
        }

        /// <summary>
        /// IsContinueTime and ContSort are ints; an unset key and a stored "0" both give 0, and
        /// text that is not an integer throws FormatException.
        /// </summary>
        public int IsContinueTime
        {
            get { if (GetValue("IsContinueTime") != null && GetValue("IsContinueTime") != "") return Convert.ToInt32(GetValue("IsContinueTime")); else return 0; }
            set { SetValue("IsContinueTime", value.ToString()); }
        }

        public int ContSort
        {
            get { if (GetValue("ContSort") != null && GetValue("ContSort") != "") return Convert.ToInt32(GetValue("ContSort")); else return 0; }
            set { SetValue("ContSort", value.ToString()); }
        }

        public string ContModel
        {
            get { if (GetValue("ContModel") != null && GetValue("ContModel") != "") return GetValue("ContModel"); else return null; }
            set { SetValue("ContModel", value); }
        }

        public string ContTypeCode
        {
            get { if (GetValue("ContTypeCode") != null && GetValue("ContTypeCode") != "") return GetValue("ContTypeCode"); else return null; }
            set { SetValue("ContTypeCode", value); }
        }

        public string ContSource
        {
            get { if (GetValue("ContSource") != null && GetValue("ContSource") != "") return GetValue("ContSource"); else return null; }
            set { SetValue("ContSource", value); }
        }

        /// <summary>
        /// ApprovalStartDate and ApprovalEndDate, like the other date fields, are stored and
        /// returned as text with no parsing.
        /// </summary>
        public string ApprovalStartDate
        {
            get { if (GetValue("ApprovalStartDate") != null && GetValue("ApprovalStartDate") != "") return GetValue("ApprovalStartDate"); else return null; }
            set { SetValue("ApprovalStartDate", value); }
        }

        public string ApprovalEndDate
        {
            get { if (GetValue("ApprovalEndDate") != null && GetValue("ApprovalEndDate") != "") return GetValue("ApprovalEndDate"); else return null; }
            set { SetValue("ApprovalEndDate", value); }
        }

        /// <summary>
        /// SignStatus and SignSchedule are strings, so no set of allowed values is enforced here;
        /// any non-empty text is returned as written.
        /// </summary>
        public string SignStatus
        {
            get { if (GetValue("SignStatus") != null && GetValue("SignStatus") != "") return GetValue("SignStatus"); else return null; }
            set { SetValue("SignStatus", value); }
        }

        public string SignSchedule
        {
            get { if (GetValue("SignSchedule") != null && GetValue("SignSchedule") != "") return GetValue("SignSchedule"); else return null; }
            set { SetValue("SignSchedule", value); }
        }

        /// <summary>
        /// EnterDate and EnterMan are plain strings; this class does not fill them in, so they stay
        /// null until a setter runs.
        /// </summary>
        public string EnterDate
        {
            get { if (GetValue("EnterDate") != null && GetValue("EnterDate") != "") return GetValue("EnterDate"); else return null; }
            set { SetValue("EnterDate", value); }
        }

        public string EnterMan
        {
            get { if (GetValue("EnterMan") != null && GetValue("EnterMan") != "") return GetValue("EnterMan"); else return null; }
            set { SetValue("EnterMan", value); }
        }

        public string ContRoomObject
        {
            get { if (GetValue("ContRoomObject") != null && GetValue("ContRoomObject") != "") return GetValue("ContRoomObject"); else return null; }
            set { SetValue("ContRoomObject", value); }
        }

        public string ContRoomUnit
        {
            get { if (GetValue("ContRoomUnit") != null && GetValue("ContRoomUnit") != "") return GetValue("ContRoomUnit"); else return null; }
            set { SetValue("ContRoomUnit", value); }
        }

        public string PriceUnit
        {
            get { if (GetValue("PriceUnit") != null && GetValue("PriceUnit") != "") return GetValue("PriceUnit"); else return null; }
            set { SetValue("PriceUnit", value); }
        }

        /// <summary>
        /// GarbageFeePrice is text with GarbageFeeUnit as a separate string; neither is parsed, so
        /// pairing a price with its unit is left to the caller.
        /// </summary>
        public string GarbageFeePrice
        {
            get { if (GetValue("GarbageFeePrice") != null && GetValue("GarbageFeePrice") != "") return GetValue("GarbageFeePrice"); else return null; }
            set { SetValue("GarbageFeePrice", value); }
        }

        public string GarbageFeeUnit
        {
            get { if (GetValue("GarbageFeeUnit") != null && GetValue("GarbageFeeUnit") != "") return GetValue("GarbageFeeUnit"); else return null; }
            set { SetValue("GarbageFeeUnit", value); }
        }

        public string ContNumUnit
        {
            get { if (GetValue("ContNumUnit") != null && GetValue("ContNumUnit") != "") return GetValue("ContNumUnit"); else return null; }
            set { SetValue("ContNumUnit", value); }
        }

        /// <summary>
        /// IsFinance reads 0 when the key is null or empty; any other text must be an integer, e.g.
        /// "1" gives 1.
        /// </summary>
        public int IsFinance
        {
            get { if (GetValue("IsFinance") != null && GetValue("IsFinance") != "") return Convert.ToInt32(GetValue("IsFinance")); else return 0; }
            set { SetValue("IsFinance", value.ToString()); }
        }

        /// <summary>
        /// PaymentDetails is one string, and any structure inside it is opaque to this class.
        /// </summary>
        public string PaymentDetails
        {
            get { if (GetValue("PaymentDetails") != null && GetValue("PaymentDetails") != "") return GetValue("PaymentDetails"); else return null; }
            set { SetValue("PaymentDetails", value); }
        }

        /// <summary>
        /// ContTotalAmount writes value.ToString() under the current culture and reads it back with
        /// Convert.ToDecimal, so 1200.50m round-trips to 1200.50m when the culture is the same at
        /// both ends; a null or empty key gives 0.
        /// </summary>
        public decimal ContTotalAmount
        {
            get { if (GetValue("ContTotalAmount") != null && GetValue("ContTotalAmount") != "") return Convert.ToDecimal(GetValue("ContTotalAmount")); else return 0; }
            set { SetValue("ContTotalAmount", value.ToString()); }
        }

        /// <summary>
        /// As with ContTotalAmount, a missing ContDepositAmount reads as 0, which callers cannot
        /// tell apart from a deposit explicitly set to zero.
        /// </summary>
        public decimal ContDepositAmount
        {
            get { if (GetValue("ContDepositAmount") != null && GetValue("ContDepositAmount") != "") return Convert.ToDecimal(GetValue("ContDepositAmount")); else return 0; }
            set { SetValue("ContDepositAmount", value.ToString()); }
        }
    }
}
