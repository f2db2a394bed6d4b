/*
 * Holds 35 values: SetID, OrganCode, twelve int values Month1 to Month12, four numbered groups
 * each made of an Upper and a Lower decimal, a Sign string, a FullMark and a Deduction, and SQLEx.
 * Every value lives as a string in the base class's key-value store under its property name. The
 * numbered properties are therefore separate keys with no indexer, and each must be reached
 * through its own property. Numeric getters turn null or empty text into 0, and string getters
 * turn it into null, so an object from the parameterless constructor reads 0 or null for all 35
 * until they are set.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRCreditGradeSet : ExtensibleObjectBase
    {
        public TbHSPRCreditGradeSet()
        {
        }

        /// <summary>
        /// Signature used by ISerializable deserialization. The base Deserialize restores all
        /// stored strings from info at once.
        /// </summary>
        public TbHSPRCreditGradeSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long SetID
        {
            // SetID is parsed as long. "" gives 0, and text beyond the Int64 range throws
            // OverflowException on read.
            get { if (GetValue("SetID") != null && GetValue("SetID") != "") return Convert.ToInt64(GetValue("SetID")); else return 0; }
            set { SetValue("SetID", value.ToString()); }
        }

        public string OrganCode
        {
            // OrganCode is returned as stored text. An empty string reads back as null, so callers
            // that compare it with "" will not see a match.
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int Month1
        {
            // Month1 through Month12 share one pattern: each reads only its own key with
            // Convert.ToInt32, so "" gives 0 and "3" gives 3. Nothing links the twelve together or
            // bounds their values.
            get { if (GetValue("Month1") != null && GetValue("Month1") != "") return Convert.ToInt32(GetValue("Month1")); else return 0; }
            set { SetValue("Month1", value.ToString()); }
        }

        public int Month2
        {
            get { if (GetValue("Month2") != null && GetValue("Month2") != "") return Convert.ToInt32(GetValue("Month2")); else return 0; }
            set { SetValue("Month2", value.ToString()); }
        }

        public int Month3
        {
            get { if (GetValue("Month3") != null && GetValue("Month3") != "") return Convert.ToInt32(GetValue("Month3")); else return 0; }
            set { SetValue("Month3", value.ToString()); }
        }

        public int Month4
        {
            get { if (GetValue("Month4") != null && GetValue("Month4") != "") return Convert.ToInt32(GetValue("Month4")); else return 0; }
            set { SetValue("Month4", value.ToString()); }
        }

        public int Month5
        {
            get { if (GetValue("Month5") != null && GetValue("Month5") != "") return Convert.ToInt32(GetValue("Month5")); else return 0; }
            set { SetValue("Month5", value.ToString()); }
        }

        public int Month6
        {
            get { if (GetValue("Month6") != null && GetValue("Month6") != "") return Convert.ToInt32(GetValue("Month6")); else return 0; }
            set { SetValue("Month6", value.ToString()); }
        }

        public int Month7
        {
            // Setting Month7 leaves the other eleven month keys untouched. An object with only
            // Month7 = 5 reads 0 for every other month.
            get { if (GetValue("Month7") != null && GetValue("Month7") != "") return Convert.ToInt32(GetValue("Month7")); else return 0; }
            set { SetValue("Month7", value.ToString()); }
        }

        public int Month8
        {
            get { if (GetValue("Month8") != null && GetValue("Month8") != "") return Convert.ToInt32(GetValue("Month8")); else return 0; }
            set { SetValue("Month8", value.ToString()); }
        }

        public int Month9
        {
            get { if (GetValue("Month9") != null && GetValue("Month9") != "") return Convert.ToInt32(GetValue("Month9")); else return 0; }
            set { SetValue("Month9", value.ToString()); }
        }

        public int Month10
        {
            get { if (GetValue("Month10") != null && GetValue("Month10") != "") return Convert.ToInt32(GetValue("Month10")); else return 0; }
            set { SetValue("Month10", value.ToString()); }
        }

        public int Month11
        {
            get { if (GetValue("Month11") != null && GetValue("Month11") != "") return Convert.ToInt32(GetValue("Month11")); else return 0; }
            set { SetValue("Month11", value.ToString()); }
        }

        public int Month12
        {
            // Month12 is the last of the twelve month keys. Text outside the Int32 range throws
            // OverflowException here, as it does for each month.
            get { if (GetValue("Month12") != null && GetValue("Month12") != "") return Convert.ToInt32(GetValue("Month12")); else return 0; }
            set { SetValue("Month12", value.ToString()); }
        }

        public decimal Grade1Upper
        {
            // Upper and Lower are separate keys, and nothing here keeps Lower at or below Upper.
            // Setting Grade1Upper to 100 and Grade1Lower to 150 is stored exactly as given.
            get { if (GetValue("Grade1Upper") != null && GetValue("Grade1Upper") != "") return Convert.ToDecimal(GetValue("Grade1Upper")); else return 0; }
            set { SetValue("Grade1Upper", value.ToString()); }
        }

        public decimal Grade1Lower
        {
            get { if (GetValue("Grade1Lower") != null && GetValue("Grade1Lower") != "") return Convert.ToDecimal(GetValue("Grade1Lower")); else return 0; }
            set { SetValue("Grade1Lower", value.ToString()); }
        }

        public decimal Grade2Upper
        {
            // Grade2 repeats the Grade1 pattern with its own keys. Its bounds may overlap
            // Grade1's, because no check compares groups.
            get { if (GetValue("Grade2Upper") != null && GetValue("Grade2Upper") != "") return Convert.ToDecimal(GetValue("Grade2Upper")); else return 0; }
            set { SetValue("Grade2Upper", value.ToString()); }
        }

        public decimal Grade2Lower
        {
            get { if (GetValue("Grade2Lower") != null && GetValue("Grade2Lower") != "") return Convert.ToDecimal(GetValue("Grade2Lower")); else return 0; }
            set { SetValue("Grade2Lower", value.ToString()); }
        }

        public decimal Grade3Upper
        {
            get { if (GetValue("Grade3Upper") != null && GetValue("Grade3Upper") != "") return Convert.ToDecimal(GetValue("Grade3Upper")); else return 0; }
            set { SetValue("Grade3Upper", value.ToString()); }
        }

        public decimal Grade3Lower
        {
            get { if (GetValue("Grade3Lower") != null && GetValue("Grade3Lower") != "") return Convert.ToDecimal(GetValue("Grade3Lower")); else return 0; }
            set { SetValue("Grade3Lower", value.ToString()); }
        }

        public decimal Grade4Upper
        {
            // Grade4Upper is the last upper bound. Like the others, it reads as 0 when unset, so
            // an unset bound cannot be told apart from a bound of 0.
            get { if (GetValue("Grade4Upper") != null && GetValue("Grade4Upper") != "") return Convert.ToDecimal(GetValue("Grade4Upper")); else return 0; }
            set { SetValue("Grade4Upper", value.ToString()); }
        }

        public decimal Grade4Lower
        {
            get { if (GetValue("Grade4Lower") != null && GetValue("Grade4Lower") != "") return Convert.ToDecimal(GetValue("Grade4Lower")); else return 0; }
            set { SetValue("Grade4Lower", value.ToString()); }
        }

        public string Grade1Sign
        {
            // Each Sign is free text returned as stored. Setting "" reads back as null, because
            // the getter treats empty text as missing.
            get { if (GetValue("Grade1Sign") != null && GetValue("Grade1Sign") != "") return GetValue("Grade1Sign"); else return null; }
            set { SetValue("Grade1Sign", value); }
        }

        public string Grade2Sign
        {
            get { if (GetValue("Grade2Sign") != null && GetValue("Grade2Sign") != "") return GetValue("Grade2Sign"); else return null; }
            set { SetValue("Grade2Sign", value); }
        }

        public string Grade3Sign
        {
            get { if (GetValue("Grade3Sign") != null && GetValue("Grade3Sign") != "") return GetValue("Grade3Sign"); else return null; }
            set { SetValue("Grade3Sign", value); }
        }

        public string Grade4Sign
        {
            get { if (GetValue("Grade4Sign") != null && GetValue("Grade4Sign") != "") return GetValue("Grade4Sign"); else return null; }
            set { SetValue("Grade4Sign", value); }
        }

        public decimal FullMark1
        {
            // The FullMark values are decimals formatted and parsed in the current culture. For
            // example, 100.5 is stored as "100.5" and reads back as 100.5.
            get { if (GetValue("FullMark1") != null && GetValue("FullMark1") != "") return Convert.ToDecimal(GetValue("FullMark1")); else return 0; }
            set { SetValue("FullMark1", value.ToString()); }
        }

        public decimal FullMark2
        {
            get { if (GetValue("FullMark2") != null && GetValue("FullMark2") != "") return Convert.ToDecimal(GetValue("FullMark2")); else return 0; }
            set { SetValue("FullMark2", value.ToString()); }
        }

        public decimal FullMark3
        {
            get { if (GetValue("FullMark3") != null && GetValue("FullMark3") != "") return Convert.ToDecimal(GetValue("FullMark3")); else return 0; }
            set { SetValue("FullMark3", value.ToString()); }
        }

        public decimal FullMark4
        {
            get { if (GetValue("FullMark4") != null && GetValue("FullMark4") != "") return Convert.ToDecimal(GetValue("FullMark4")); else return 0; }
            set { SetValue("FullMark4", value.ToString()); }
        }

        public decimal Deduction1
        {
            // The Deduction values are stored decimals only. This class never subtracts them from
            // FullMark or any other value.
            get { if (GetValue("Deduction1") != null && GetValue("Deduction1") != "") return Convert.ToDecimal(GetValue("Deduction1")); else return 0; }
            set { SetValue("Deduction1", value.ToString()); }
        }

        public decimal Deduction2
        {
            get { if (GetValue("Deduction2") != null && GetValue("Deduction2") != "") return Convert.ToDecimal(GetValue("Deduction2")); else return 0; }
            set { SetValue("Deduction2", value.ToString()); }
        }

        public decimal Deduction3
        {
            get { if (GetValue("Deduction3") != null && GetValue("Deduction3") != "") return Convert.ToDecimal(GetValue("Deduction3")); else return 0; }
            set { SetValue("Deduction3", value.ToString()); }
        }

        public decimal Deduction4
        {
            // Deduction4 ends the four numbered groups. Groups 1 to 4 each have the same five
            // keys, and none is filled in from another.
            get { if (GetValue("Deduction4") != null && GetValue("Deduction4") != "") return Convert.ToDecimal(GetValue("Deduction4")); else return 0; }
            set { SetValue("Deduction4", value.ToString()); }
        }

        public string SQLEx
        {
            // The setter stores value as given, with no conversion. Both null and "" read back as
            // null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
