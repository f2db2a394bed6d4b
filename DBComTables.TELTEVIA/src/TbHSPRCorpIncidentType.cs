/*
 * Holds one incident type record as named string values in the inherited ExtensibleObjectBase
 * storage, with typed properties that convert on each access. Text properties return null for a
 * missing or empty value. Int, long and decimal properties return 0 for it and otherwise parse
 * with Convert, so a bad stored string surfaces as an exception on read, not on write. Flags such
 * as IsTreeRoot, IsDelete and IsEnabled are plain ints, and limits and ratios are decimals. No
 * property depends on another, so fields can be set in any order.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    /// <summary>
    /// Serializable, with a parameterless constructor for a new empty record and a serialization
    /// constructor for a rebuilt one.
    /// </summary>
    [Serializable]
    public class TbHSPRCorpIncidentType : ExtensibleObjectBase
    {
        public TbHSPRCorpIncidentType()
        {
        }

        /// <summary>
        /// Signature used by .NET serialization to rebuild an instance. Both arguments go straight
        /// to the inherited Deserialize, and no property is set here.
        /// </summary>
        public TbHSPRCorpIncidentType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string TypeCode
        {
            // Returns null both when TypeCode was never set and when it was set to an empty
            // string, so callers cannot tell the two apart.
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public long CorpTypeID
        {
            // Parsed as long: a stored "9000000000" reads back exactly, while the same text under
            // one of the int properties would throw OverflowException.
            get { if (GetValue("CorpTypeID") != null && GetValue("CorpTypeID") != "") return Convert.ToInt64(GetValue("CorpTypeID")); else return 0; }
            set { SetValue("CorpTypeID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string TypeName
        {
            get { if (GetValue("TypeName") != null && GetValue("TypeName") != "") return GetValue("TypeName"); else return null; }
            set { SetValue("TypeName", value); }
        }

        public decimal DealLimit
        {
            // DealLimit and DealLimit2 are separate keys with no link between them; setting one
            // leaves the other at its stored value or 0.
            get { if (GetValue("DealLimit") != null && GetValue("DealLimit") != "") return Convert.ToDecimal(GetValue("DealLimit")); else return 0; }
            set { SetValue("DealLimit", value.ToString()); }
        }

        public int ReserveHint
        {
            // Convert.ToInt32 accepts only integer text, so a stored "1.0" throws FormatException
            // here even though the decimal properties would read it.
            get { if (GetValue("ReserveHint") != null && GetValue("ReserveHint") != "") return Convert.ToInt32(GetValue("ReserveHint")); else return 0; }
            set { SetValue("ReserveHint", value.ToString()); }
        }

        public string TypeMemo
        {
            get { if (GetValue("TypeMemo") != null && GetValue("TypeMemo") != "") return GetValue("TypeMemo"); else return null; }
            set { SetValue("TypeMemo", value); }
        }

        public int IsTreeRoot
        {
            // The getter does not restrict the value to 0 or 1. Any int set is stored and
            // returned, and an unset flag reads as 0.
            get { if (GetValue("IsTreeRoot") != null && GetValue("IsTreeRoot") != "") return Convert.ToInt32(GetValue("IsTreeRoot")); else return 0; }
            set { SetValue("IsTreeRoot", value.ToString()); }
        }

        public int IsDelete
        {
            // Nothing in this class filters records by IsDelete; the value is only stored and
            // returned.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string IncidentPlace
        {
            get { if (GetValue("IncidentPlace") != null && GetValue("IncidentPlace") != "") return GetValue("IncidentPlace"); else return null; }
            set { SetValue("IncidentPlace", value); }
        }

        public decimal DealLimit2
        {
            get { if (GetValue("DealLimit2") != null && GetValue("DealLimit2") != "") return Convert.ToDecimal(GetValue("DealLimit2")); else return 0; }
            set { SetValue("DealLimit2", value.ToString()); }
        }

        public int ClassID
        {
            get { if (GetValue("ClassID") != null && GetValue("ClassID") != "") return Convert.ToInt32(GetValue("ClassID")); else return 0; }
            set { SetValue("ClassID", value.ToString()); }
        }

        public int CorpTypeIndex
        {
            get { if (GetValue("CorpTypeIndex") != null && GetValue("CorpTypeIndex") != "") return Convert.ToInt32(GetValue("CorpTypeIndex")); else return 0; }
            set { SetValue("CorpTypeIndex", value.ToString()); }
        }

        public int IsTousu
        {
            get { if (GetValue("IsTousu") != null && GetValue("IsTousu") != "") return Convert.ToInt32(GetValue("IsTousu")); else return 0; }
            set { SetValue("IsTousu", value.ToString()); }
        }

        public decimal RatedWorkHour
        {
            get { if (GetValue("RatedWorkHour") != null && GetValue("RatedWorkHour") != "") return Convert.ToDecimal(GetValue("RatedWorkHour")); else return 0; }
            set { SetValue("RatedWorkHour", value.ToString()); }
        }

        public decimal KPIRatio
        {
            // KPIRatio keeps whatever scale is set, for example 0.8 or 80, because nothing here
            // normalizes or bounds it.
            get { if (GetValue("KPIRatio") != null && GetValue("KPIRatio") != "") return Convert.ToDecimal(GetValue("KPIRatio")); else return 0; }
            set { SetValue("KPIRatio", value.ToString()); }
        }

        public int IsEnabled
        {
            // Missing and 0 look the same when read, so a record whose IsEnabled was never written
            // reads as 0.
            get { if (GetValue("IsEnabled") != null && GetValue("IsEnabled") != "") return Convert.ToInt32(GetValue("IsEnabled")); else return 0; }
            set { SetValue("IsEnabled", value.ToString()); }
        }

        public decimal DispLimit
        {
            get { if (GetValue("DispLimit") != null && GetValue("DispLimit") != "") return Convert.ToDecimal(GetValue("DispLimit")); else return 0; }
            set { SetValue("DispLimit", value.ToString()); }
        }

        public decimal ReplyLimit
        {
            get { if (GetValue("ReplyLimit") != null && GetValue("ReplyLimit") != "") return Convert.ToDecimal(GetValue("ReplyLimit")); else return 0; }
            set { SetValue("ReplyLimit", value.ToString()); }
        }

        /// <summary>
        /// Duty is free text and only the empty string is treated as absent, so a value of spaces
        /// comes back as spaces.
        /// </summary>
        public string Duty
        {
            get { if (GetValue("Duty") != null && GetValue("Duty") != "") return GetValue("Duty"); else return null; }
            set { SetValue("Duty", value); }
        }

        public int ComWarrantyTime
        {
            // The warranty and repair times are ints with no unit or range check here; a negative
            // value that is set is returned as set.
            get { if (GetValue("ComWarrantyTime") != null && GetValue("ComWarrantyTime") != "") return Convert.ToInt32(GetValue("ComWarrantyTime")); else return 0; }
            set { SetValue("ComWarrantyTime", value.ToString()); }
        }

        public int IndustryWarrantyTime
        {
            get { if (GetValue("IndustryWarrantyTime") != null && GetValue("IndustryWarrantyTime") != "") return Convert.ToInt32(GetValue("IndustryWarrantyTime")); else return 0; }
            set { SetValue("IndustryWarrantyTime", value.ToString()); }
        }

        public int ComRepairTime
        {
            get { if (GetValue("ComRepairTime") != null && GetValue("ComRepairTime") != "") return Convert.ToInt32(GetValue("ComRepairTime")); else return 0; }
            set { SetValue("ComRepairTime", value.ToString()); }
        }

        public int IndustryRepairTime
        {
            get { if (GetValue("IndustryRepairTime") != null && GetValue("IndustryRepairTime") != "") return Convert.ToInt32(GetValue("IndustryRepairTime")); else return 0; }
            set { SetValue("IndustryRepairTime", value.ToString()); }
        }

        public int IsBigClass
        {
            get { if (GetValue("IsBigClass") != null && GetValue("IsBigClass") != "") return Convert.ToInt32(GetValue("IsBigClass")); else return 0; }
            set { SetValue("IsBigClass", value.ToString()); }
        }

        public decimal OrderLimit
        {
            // OrderLimit and CloseLimit, like the other limits, are stored via ToString and parsed
            // with Convert.ToDecimal, both under the current culture. So 1.5 written as "1,5"
            // under one culture may not parse under another.
            get { if (GetValue("OrderLimit") != null && GetValue("OrderLimit") != "") return Convert.ToDecimal(GetValue("OrderLimit")); else return 0; }
            set { SetValue("OrderLimit", value.ToString()); }
        }

        public decimal CloseLimit
        {
            get { if (GetValue("CloseLimit") != null && GetValue("CloseLimit") != "") return Convert.ToDecimal(GetValue("CloseLimit")); else return 0; }
            set { SetValue("CloseLimit", value.ToString()); }
        }

        public int IsUploadPictures
        {
            get { if (GetValue("IsUploadPictures") != null && GetValue("IsUploadPictures") != "") return Convert.ToInt32(GetValue("IsUploadPictures")); else return 0; }
            set { SetValue("IsUploadPictures", value.ToString()); }
        }

        public int IsReturnVisit
        {
            get { if (GetValue("IsReturnVisit") != null && GetValue("IsReturnVisit") != "") return Convert.ToInt32(GetValue("IsReturnVisit")); else return 0; }
            set { SetValue("IsReturnVisit", value.ToString()); }
        }

        public decimal ReturnVisitRate
        {
            // Stored independently of IsReturnVisit, so a rate set while IsReturnVisit is 0 is
            // kept as is.
            get { if (GetValue("ReturnVisitRate") != null && GetValue("ReturnVisitRate") != "") return Convert.ToDecimal(GetValue("ReturnVisitRate")); else return 0; }
            set { SetValue("ReturnVisitRate", value.ToString()); }
        }

        public string BelongProfessional
        {
            // BelongProfessional and ReturnPerformance return null when empty, never an empty
            // string.
            get { if (GetValue("BelongProfessional") != null && GetValue("BelongProfessional") != "") return GetValue("BelongProfessional"); else return null; }
            set { SetValue("BelongProfessional", value); }
        }

        public string ReturnPerformance
        {
            get { if (GetValue("ReturnPerformance") != null && GetValue("ReturnPerformance") != "") return GetValue("ReturnPerformance"); else return null; }
            set { SetValue("ReturnPerformance", value); }
        }
    }
}
