/*
 * Holds one vehicle expense record over string fields that the inherited GetValue and SetValue
 * calls keep. The numeric properties convert between text and numbers on every access: IID to
 * long, each expense amount to decimal, Flag to int. An absent or empty field reads as 0 for
 * numbers and as null for text. Writes store value.ToString(), and reads parse it back with the
 * Convert class, so both directions depend on the current culture. Records come from the
 * parameterless constructor or from serialized data that the inherited Deserialize restores.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Material
{
    [Serializable]
    public class TbMaterialVoitureExpense : ExtensibleObjectBase
    {
        public TbMaterialVoitureExpense()
        {
        }

        /// <summary>
        /// Serialization constructor. It does no work of its own beyond handing info and context to
        /// the base class's Deserialize.
        /// </summary>
        public TbMaterialVoitureExpense(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // Writing 42 stores "42" and reading gives 42L back. A field holding "" or nothing
            // reads as 0, which looks the same as an IID of 0.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string VoitureCode
        {
            get { if (GetValue("VoitureCode") != null && GetValue("VoitureCode") != "") return GetValue("VoitureCode"); else return null; }
            set { SetValue("VoitureCode", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string UseTime
        {
            get { if (GetValue("UseTime") != null && GetValue("UseTime") != "") return GetValue("UseTime"); else return null; }
            set { SetValue("UseTime", value); }
        }

        public decimal FuelExpense
        {
            // Both directions use the current culture. Under a comma-decimal culture, 12.5m is
            // written as "12,5". Convert.ToDecimal under a period-decimal culture reads that text
            // as 125, because it takes the comma as a group separator. Text that is not a number,
            // such as "abc", throws a FormatException.
            get { if (GetValue("FuelExpense") != null && GetValue("FuelExpense") != "") return Convert.ToDecimal(GetValue("FuelExpense")); else return 0; }
            set { SetValue("FuelExpense", value.ToString()); }
        }

        public decimal PassbyExpense
        {
            get { if (GetValue("PassbyExpense") != null && GetValue("PassbyExpense") != "") return Convert.ToDecimal(GetValue("PassbyExpense")); else return 0; }
            // Same decimal round trip as FuelExpense. An unset amount reads as 0m, so totals taken
            // over many records treat missing amounts as zero.
            set { SetValue("PassbyExpense", value.ToString()); }
        }

        public decimal ParkingExpense
        {
            get { if (GetValue("ParkingExpense") != null && GetValue("ParkingExpense") != "") return Convert.ToDecimal(GetValue("ParkingExpense")); else return 0; }
            set { SetValue("ParkingExpense", value.ToString()); }
        }

        public decimal CarWashExpense
        {
            get { if (GetValue("CarWashExpense") != null && GetValue("CarWashExpense") != "") return Convert.ToDecimal(GetValue("CarWashExpense")); else return 0; }
            set { SetValue("CarWashExpense", value.ToString()); }
        }

        public decimal MaintenanceExpense
        {
            get { if (GetValue("MaintenanceExpense") != null && GetValue("MaintenanceExpense") != "") return Convert.ToDecimal(GetValue("MaintenanceExpense")); else return 0; }
            // Returns 0 when absent. Setting a value of 0 stores "0", which then reads the same as
            // a record that never had this amount.
            set { SetValue("MaintenanceExpense", value.ToString()); }
        }

        public decimal RepairExpense
        {
            get { if (GetValue("RepairExpense") != null && GetValue("RepairExpense") != "") return Convert.ToDecimal(GetValue("RepairExpense")); else return 0; }
            set { SetValue("RepairExpense", value.ToString()); }
        }

        public decimal MaintainRoadExpense
        {
            get { if (GetValue("MaintainRoadExpense") != null && GetValue("MaintainRoadExpense") != "") return Convert.ToDecimal(GetValue("MaintainRoadExpense")); else return 0; }
            set { SetValue("MaintainRoadExpense", value.ToString()); }
        }

        public decimal CheckExpense
        {
            get { if (GetValue("CheckExpense") != null && GetValue("CheckExpense") != "") return Convert.ToDecimal(GetValue("CheckExpense")); else return 0; }
            set { SetValue("CheckExpense", value.ToString()); }
        }

        public decimal TaxExpense
        {
            get { if (GetValue("TaxExpense") != null && GetValue("TaxExpense") != "") return Convert.ToDecimal(GetValue("TaxExpense")); else return 0; }
            // Same culture-bound decimal conversion as the other amounts. A negative value such as
            // -3.2m is stored as "-3.2" and parsed back unchanged.
            set { SetValue("TaxExpense", value.ToString()); }
        }

        public decimal InsuranceExpense
        {
            get { if (GetValue("InsuranceExpense") != null && GetValue("InsuranceExpense") != "") return Convert.ToDecimal(GetValue("InsuranceExpense")); else return 0; }
            set { SetValue("InsuranceExpense", value.ToString()); }
        }

        public decimal AmerceExpense
        {
            get { if (GetValue("AmerceExpense") != null && GetValue("AmerceExpense") != "") return Convert.ToDecimal(GetValue("AmerceExpense")); else return 0; }
            set { SetValue("AmerceExpense", value.ToString()); }
        }

        public decimal OtherExpense
        {
            get { if (GetValue("OtherExpense") != null && GetValue("OtherExpense") != "") return Convert.ToDecimal(GetValue("OtherExpense")); else return 0; }
            // Like every expense property above, this reads 0m when empty. Adding up all the
            // amounts on a record with no expense data therefore gives 0 rather than an error.
            set { SetValue("OtherExpense", value.ToString()); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string StartDate
        {
            // StartDate and EndDate are plain text. Nothing here parses them or checks that the
            // start comes before the end.
            get { if (GetValue("StartDate") != null && GetValue("StartDate") != "") return GetValue("StartDate"); else return null; }
            set { SetValue("StartDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public int Flag
        {
            // Parsed with Convert.ToInt32, so "1.0" throws a FormatException, and text beyond the
            // int range throws an OverflowException. Empty text reads as 0.
            get { if (GetValue("Flag") != null && GetValue("Flag") != "") return Convert.ToInt32(GetValue("Flag")); else return 0; }
            set { SetValue("Flag", value.ToString()); }
        }

        public string SQLEx
        {
            // Text field that follows the same rule as the others: empty or absent text reads as
            // null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
