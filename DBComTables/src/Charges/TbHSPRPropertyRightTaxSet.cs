/*
 * Exposes one record as typed properties over the base object's keyed string store: a flat set of
 * decimal amounts and rates, long and int identifiers, and text fields. Each getter reads its key
 * with GetValue. It turns null or "" into 0 for numbers or null for strings, and otherwise
 * converts the text with Convert. Each setter writes the value's string form back with SetValue
 * under the same key. Both accessors of a property go through those two base calls and the same
 * literal key, so the base store is the only state. The class keeps no fields of its own.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    /// <summary>
    /// Marked [Serializable] so a runtime formatter may serialize instances; the constructor taking
    /// SerializationInfo below is the matching way back in.
    /// </summary>
    [Serializable]
    public class TbHSPRPropertyRightTaxSet : ExtensibleObjectBase
    {
        /// <summary>
        /// Adds nothing on top of the base object, so every value a getter returns comes from what
        /// the base already holds or from later setter calls.
        /// </summary>
        public TbHSPRPropertyRightTaxSet()
        {
        }

        /// <summary>
        /// Deserialization constructor with the (SerializationInfo, StreamingContext) signature; it
        /// passes both straight to the base Deserialize to rebuild the stored values, and no
        /// property setter runs on this path.
        /// </summary>
        public TbHSPRPropertyRightTaxSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// The literal "SetID" appears in the getter and the setter; if one of them is renamed or
        /// mistyped, the two accessors address different entries and the property stops
        /// round-tripping.
        /// </summary>
        public long SetID
        {
            // GetValue runs up to three times per read: for the null test, the empty test and the
            // conversion. Stored "42" returns 42, while null or "" returns 0, so an unset ID and
            // one set to 0 read the same. Non-integer text such as "4.2" makes Convert.ToInt64
            // throw FormatException, and text beyond the long range throws OverflowException.
            get { if (GetValue("SetID") != null && GetValue("SetID") != "") return Convert.ToInt64(GetValue("SetID")); else return 0; }
            // Stores the plain decimal text of the number, so 42 becomes "42" and -42 becomes
            // "-42", and both read back unchanged.
            set { SetValue("SetID", value.ToString()); }
        }

        public string SQLEx
        {
            // String getters return the stored text untouched except that "" is mapped to null, so
            // setting an empty string and reading it back yields null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            // The given string is handed to SetValue as is, null included; no trimming or checking
            // happens here.
            set { SetValue("SQLEx", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        /// <summary>
        /// Same pattern as SetID but through Convert.ToInt32. Stored text outside the int range
        /// throws OverflowException on read. Because an int always formats within range, that can
        /// only happen if this key was filled by something other than this setter.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public int ResideType
        {
            get { if (GetValue("ResideType") != null && GetValue("ResideType") != "") return Convert.ToInt32(GetValue("ResideType")); else return 0; }
            set { SetValue("ResideType", value.ToString()); }
        }

        public decimal MaintainFunds
        {
            // Decimal getters parse with Convert.ToDecimal under the current culture. "12.50"
            // reads as 12.50 where the separator is a dot. Text written as "12,50" under a comma
            // culture and read under a dot culture comes back as 1250, because the comma is taken
            // as a group separator.
            get { if (GetValue("MaintainFunds") != null && GetValue("MaintainFunds") != "") return Convert.ToDecimal(GetValue("MaintainFunds")); else return 0; }
            // decimal.ToString keeps the scale and uses the current culture, so 0.050m is stored
            // as "0.050" and reads back as 0.050m with the trailing zero intact.
            set { SetValue("MaintainFunds", value.ToString()); }
        }

        public decimal MaintainRate
        {
            get { if (GetValue("MaintainRate") != null && GetValue("MaintainRate") != "") return Convert.ToDecimal(GetValue("MaintainRate")); else return 0; }
            set { SetValue("MaintainRate", value.ToString()); }
        }

        public decimal DeedRate
        {
            get { if (GetValue("DeedRate") != null && GetValue("DeedRate") != "") return Convert.ToDecimal(GetValue("DeedRate")); else return 0; }
            set { SetValue("DeedRate", value.ToString()); }
        }

        public decimal DeedRate2
        {
            get { if (GetValue("DeedRate2") != null && GetValue("DeedRate2") != "") return Convert.ToDecimal(GetValue("DeedRate2")); else return 0; }
            set { SetValue("DeedRate2", value.ToString()); }
        }

        public decimal StampRate
        {
            get { if (GetValue("StampRate") != null && GetValue("StampRate") != "") return Convert.ToDecimal(GetValue("StampRate")); else return 0; }
            set { SetValue("StampRate", value.ToString()); }
        }

        public decimal StampFees
        {
            get { if (GetValue("StampFees") != null && GetValue("StampFees") != "") return Convert.ToDecimal(GetValue("StampFees")); else return 0; }
            set { SetValue("StampFees", value.ToString()); }
        }

        public decimal StampAddFees
        {
            get { if (GetValue("StampAddFees") != null && GetValue("StampAddFees") != "") return Convert.ToDecimal(GetValue("StampAddFees")); else return 0; }
            set { SetValue("StampAddFees", value.ToString()); }
        }

        public decimal RegistFees
        {
            get { if (GetValue("RegistFees") != null && GetValue("RegistFees") != "") return Convert.ToDecimal(GetValue("RegistFees")); else return 0; }
            set { SetValue("RegistFees", value.ToString()); }
        }

        public decimal RegistAddFees
        {
            get { if (GetValue("RegistAddFees") != null && GetValue("RegistAddFees") != "") return Convert.ToDecimal(GetValue("RegistAddFees")); else return 0; }
            set { SetValue("RegistAddFees", value.ToString()); }
        }

        public decimal TransFees
        {
            get { if (GetValue("TransFees") != null && GetValue("TransFees") != "") return Convert.ToDecimal(GetValue("TransFees")); else return 0; }
            set { SetValue("TransFees", value.ToString()); }
        }

        public decimal TransRate
        {
            get { if (GetValue("TransRate") != null && GetValue("TransRate") != "") return Convert.ToDecimal(GetValue("TransRate")); else return 0; }
            set { SetValue("TransRate", value.ToString()); }
        }

        public decimal MortgageRegistFees
        {
            get { if (GetValue("MortgageRegistFees") != null && GetValue("MortgageRegistFees") != "") return Convert.ToDecimal(GetValue("MortgageRegistFees")); else return 0; }
            set { SetValue("MortgageRegistFees", value.ToString()); }
        }

        public decimal MortgageRegistRate
        {
            get { if (GetValue("MortgageRegistRate") != null && GetValue("MortgageRegistRate") != "") return Convert.ToDecimal(GetValue("MortgageRegistRate")); else return 0; }
            set { SetValue("MortgageRegistRate", value.ToString()); }
        }

        public decimal MortgageFormFees
        {
            get { if (GetValue("MortgageFormFees") != null && GetValue("MortgageFormFees") != "") return Convert.ToDecimal(GetValue("MortgageFormFees")); else return 0; }
            set { SetValue("MortgageFormFees", value.ToString()); }
        }

        public decimal MortgageProceduresRate
        {
            get { if (GetValue("MortgageProceduresRate") != null && GetValue("MortgageProceduresRate") != "") return Convert.ToDecimal(GetValue("MortgageProceduresRate")); else return 0; }
            set { SetValue("MortgageProceduresRate", value.ToString()); }
        }

        public decimal LandCertFees
        {
            get { if (GetValue("LandCertFees") != null && GetValue("LandCertFees") != "") return Convert.ToDecimal(GetValue("LandCertFees")); else return 0; }
            set { SetValue("LandCertFees", value.ToString()); }
        }

        public decimal LandCertAddFees
        {
            get { if (GetValue("LandCertAddFees") != null && GetValue("LandCertAddFees") != "") return Convert.ToDecimal(GetValue("LandCertAddFees")); else return 0; }
            set { SetValue("LandCertAddFees", value.ToString()); }
        }

        public decimal LandCertCorpFees
        {
            get { if (GetValue("LandCertCorpFees") != null && GetValue("LandCertCorpFees") != "") return Convert.ToDecimal(GetValue("LandCertCorpFees")); else return 0; }
            set { SetValue("LandCertCorpFees", value.ToString()); }
        }

        public decimal LandCertCorpAddFees
        {
            get { if (GetValue("LandCertCorpAddFees") != null && GetValue("LandCertCorpAddFees") != "") return Convert.ToDecimal(GetValue("LandCertCorpAddFees")); else return 0; }
            set { SetValue("LandCertCorpAddFees", value.ToString()); }
        }

        /// <summary>
        /// As with every decimal here, an unset value reads as 0, so a caller cannot tell an unset
        /// limit from one set to 0 by reading this property alone.
        /// </summary>
        public decimal LimitBuildArea
        {
            get { if (GetValue("LimitBuildArea") != null && GetValue("LimitBuildArea") != "") return Convert.ToDecimal(GetValue("LimitBuildArea")); else return 0; }
            set { SetValue("LimitBuildArea", value.ToString()); }
        }

        public decimal LimitVolumeRate
        {
            get { if (GetValue("LimitVolumeRate") != null && GetValue("LimitVolumeRate") != "") return Convert.ToDecimal(GetValue("LimitVolumeRate")); else return 0; }
            set { SetValue("LimitVolumeRate", value.ToString()); }
        }

        /// <summary>
        /// The four CondPrice properties are independent keys with the same decimal rules; nothing
        /// in this class ties one to another or to the CondDate entries.
        /// </summary>
        public decimal CondPrice1
        {
            get { if (GetValue("CondPrice1") != null && GetValue("CondPrice1") != "") return Convert.ToDecimal(GetValue("CondPrice1")); else return 0; }
            set { SetValue("CondPrice1", value.ToString()); }
        }

        public decimal CondPrice2
        {
            get { if (GetValue("CondPrice2") != null && GetValue("CondPrice2") != "") return Convert.ToDecimal(GetValue("CondPrice2")); else return 0; }
            set { SetValue("CondPrice2", value.ToString()); }
        }

        public decimal CondPrice3
        {
            get { if (GetValue("CondPrice3") != null && GetValue("CondPrice3") != "") return Convert.ToDecimal(GetValue("CondPrice3")); else return 0; }
            set { SetValue("CondPrice3", value.ToString()); }
        }

        public decimal CondPrice4
        {
            get { if (GetValue("CondPrice4") != null && GetValue("CondPrice4") != "") return Convert.ToDecimal(GetValue("CondPrice4")); else return 0; }
            set { SetValue("CondPrice4", value.ToString()); }
        }

        /// <summary>
        /// Dates are kept as raw strings with no parsing or format check. Any text set here comes
        /// back unchanged, apart from "" becoming null. Ordering or comparing these values is left
        /// to the caller.
        /// </summary>
        public string CondDate1
        {
            get { if (GetValue("CondDate1") != null && GetValue("CondDate1") != "") return GetValue("CondDate1"); else return null; }
            set { SetValue("CondDate1", value); }
        }

        public string CondDate2
        {
            get { if (GetValue("CondDate2") != null && GetValue("CondDate2") != "") return GetValue("CondDate2"); else return null; }
            set { SetValue("CondDate2", value); }
        }

        public string CondDate3
        {
            get { if (GetValue("CondDate3") != null && GetValue("CondDate3") != "") return GetValue("CondDate3"); else return null; }
            set { SetValue("CondDate3", value); }
        }

        public string CondDate4
        {
            get { if (GetValue("CondDate4") != null && GetValue("CondDate4") != "") return GetValue("CondDate4"); else return null; }
            set { SetValue("CondDate4", value); }
        }

        /// <summary>
        /// The nine CorpCostID properties follow SetID's long rules: null or "" reads as 0 and
        /// non-integer text throws FormatException.
        /// </summary>
        public long CorpCostID1
        {
            get { if (GetValue("CorpCostID1") != null && GetValue("CorpCostID1") != "") return Convert.ToInt64(GetValue("CorpCostID1")); else return 0; }
            set { SetValue("CorpCostID1", value.ToString()); }
        }

        public long CorpCostID2
        {
            get { if (GetValue("CorpCostID2") != null && GetValue("CorpCostID2") != "") return Convert.ToInt64(GetValue("CorpCostID2")); else return 0; }
            set { SetValue("CorpCostID2", value.ToString()); }
        }

        public long CorpCostID3
        {
            get { if (GetValue("CorpCostID3") != null && GetValue("CorpCostID3") != "") return Convert.ToInt64(GetValue("CorpCostID3")); else return 0; }
            set { SetValue("CorpCostID3", value.ToString()); }
        }

        public long CorpCostID4
        {
            get { if (GetValue("CorpCostID4") != null && GetValue("CorpCostID4") != "") return Convert.ToInt64(GetValue("CorpCostID4")); else return 0; }
            set { SetValue("CorpCostID4", value.ToString()); }
        }

        public long CorpCostID5
        {
            get { if (GetValue("CorpCostID5") != null && GetValue("CorpCostID5") != "") return Convert.ToInt64(GetValue("CorpCostID5")); else return 0; }
            set { SetValue("CorpCostID5", value.ToString()); }
        }

        public long CorpCostID6
        {
            get { if (GetValue("CorpCostID6") != null && GetValue("CorpCostID6") != "") return Convert.ToInt64(GetValue("CorpCostID6")); else return 0; }
            set { SetValue("CorpCostID6", value.ToString()); }
        }

        public long CorpCostID7
        {
            get { if (GetValue("CorpCostID7") != null && GetValue("CorpCostID7") != "") return Convert.ToInt64(GetValue("CorpCostID7")); else return 0; }
            set { SetValue("CorpCostID7", value.ToString()); }
        }

        public long CorpCostID8
        {
            get { if (GetValue("CorpCostID8") != null && GetValue("CorpCostID8") != "") return Convert.ToInt64(GetValue("CorpCostID8")); else return 0; }
            set { SetValue("CorpCostID8", value.ToString()); }
        }

        /// <summary>
        /// Every property in the class uses its own key string; a new property that reused an
        /// existing key would overwrite that property's value.
        /// </summary>
        public long CorpCostID9
        {
            get { if (GetValue("CorpCostID9") != null && GetValue("CorpCostID9") != "") return Convert.ToInt64(GetValue("CorpCostID9")); else return 0; }
            set { SetValue("CorpCostID9", value.ToString()); }
        }
    }
}
