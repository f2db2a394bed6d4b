/*
 * Presents a device record as typed properties over the inherited name-value store, one key per
 * property with the key equal to the property name. Identifiers are parsed as long, CommID,
 * DepreciationPeriod, IsDelete and DeviceStatus as int, and DepreciationRate as decimal.
 * Everything else, including price, dates and phone numbers, stays text. Getters return 0 or null
 * when the key is missing or empty, and setters write numbers back as their ToString text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentDevice : ExtensibleObjectBase
    {
        public TbEquipmentDevice()
        {
        }

        /// <summary>
        /// Serialization constructor. It passes its data to the inherited Deserialize and sets no
        /// defaults.
        /// </summary>
        public TbEquipmentDevice(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Int parse, so text above 2147483647 throws OverflowException, while DeviceID beside it
        /// is a long.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// Stored "5000000000" reads intact. A missing ID reads as 0.
        /// </summary>
        public long DeviceID
        {
            get { if (GetValue("DeviceID") != null && GetValue("DeviceID") != "") return Convert.ToInt64(GetValue("DeviceID")); else return 0; }
            set { SetValue("DeviceID", value.ToString()); }
        }

        /// <summary>
        /// TwoCode is kept as text with no format check.
        /// </summary>
        public string TwoCode
        {
            get { if (GetValue("TwoCode") != null && GetValue("TwoCode") != "") return GetValue("TwoCode"); else return null; }
            set { SetValue("TwoCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// Parsed as long. Nothing here checks that the type exists.
        /// </summary>
        public long DeviceTypeID
        {
            get { if (GetValue("DeviceTypeID") != null && GetValue("DeviceTypeID") != "") return Convert.ToInt64(GetValue("DeviceTypeID")); else return 0; }
            set { SetValue("DeviceTypeID", value.ToString()); }
        }

        public string DeviceModel
        {
            get { if (GetValue("DeviceModel") != null && GetValue("DeviceModel") != "") return GetValue("DeviceModel"); else return null; }
            set { SetValue("DeviceModel", value); }
        }

        public string SetPlace
        {
            get { if (GetValue("SetPlace") != null && GetValue("SetPlace") != "") return GetValue("SetPlace"); else return null; }
            set { SetValue("SetPlace", value); }
        }

        public string DeviceOrigin
        {
            get { if (GetValue("DeviceOrigin") != null && GetValue("DeviceOrigin") != "") return GetValue("DeviceOrigin"); else return null; }
            set { SetValue("DeviceOrigin", value); }
        }

        /// <summary>
        /// Price is text, so nothing here combines it with DepreciationRate or DepreciationPeriod.
        /// </summary>
        public string DevicePrice
        {
            get { if (GetValue("DevicePrice") != null && GetValue("DevicePrice") != "") return GetValue("DevicePrice"); else return null; }
            set { SetValue("DevicePrice", value); }
        }

        /// <summary>
        /// Convert.ToDecimal and decimal.ToString both use the current culture. So 0.05m is written
        /// as "0.05" under a culture with a point separator and as "0,05" under one with a comma.
        /// Text written under one of those cultures is not read back as the same value under the
        /// other. Trailing zeros survive, so 0.050m is stored as "0.050".
        /// </summary>
        public decimal DepreciationRate
        {
            get { if (GetValue("DepreciationRate") != null && GetValue("DepreciationRate") != "") return Convert.ToDecimal(GetValue("DepreciationRate")); else return 0; }
            set { SetValue("DepreciationRate", value.ToString()); }
        }

        /// <summary>
        /// No unit or range is enforced. Stored "60" reads as 60, and setting 0 reads back the same
        /// as a missing period.
        /// </summary>
        public int DepreciationPeriod
        {
            get { if (GetValue("DepreciationPeriod") != null && GetValue("DepreciationPeriod") != "") return Convert.ToInt32(GetValue("DepreciationPeriod")); else return 0; }
            set { SetValue("DepreciationPeriod", value.ToString()); }
        }

        public string UseLife
        {
            get { if (GetValue("UseLife") != null && GetValue("UseLife") != "") return GetValue("UseLife"); else return null; }
            set { SetValue("UseLife", value); }
        }

        /// <summary>
        /// FactoryTime, UseTime and PrepareTime are raw text and never parsed, so any format is
        /// kept.
        /// </summary>
        public string FactoryTime
        {
            get { if (GetValue("FactoryTime") != null && GetValue("FactoryTime") != "") return GetValue("FactoryTime"); else return null; }
            set { SetValue("FactoryTime", value); }
        }

        public string FactoryNumber
        {
            get { if (GetValue("FactoryNumber") != null && GetValue("FactoryNumber") != "") return GetValue("FactoryNumber"); else return null; }
            set { SetValue("FactoryNumber", value); }
        }

        public string ProductionStard
        {
            get { if (GetValue("ProductionStard") != null && GetValue("ProductionStard") != "") return GetValue("ProductionStard"); else return null; }
            set { SetValue("ProductionStard", value); }
        }

        public string UseTime
        {
            get { if (GetValue("UseTime") != null && GetValue("UseTime") != "") return GetValue("UseTime"); else return null; }
            set { SetValue("UseTime", value); }
        }

        public string DeviceSign
        {
            get { if (GetValue("DeviceSign") != null && GetValue("DeviceSign") != "") return GetValue("DeviceSign"); else return null; }
            set { SetValue("DeviceSign", value); }
        }

        public string CardNumber
        {
            get { if (GetValue("CardNumber") != null && GetValue("CardNumber") != "") return GetValue("CardNumber"); else return null; }
            set { SetValue("CardNumber", value); }
        }

        public string Responsible
        {
            get { if (GetValue("Responsible") != null && GetValue("Responsible") != "") return GetValue("Responsible"); else return null; }
            set { SetValue("Responsible", value); }
        }

        public string PrepareAccounts
        {
            get { if (GetValue("PrepareAccounts") != null && GetValue("PrepareAccounts") != "") return GetValue("PrepareAccounts"); else return null; }
            set { SetValue("PrepareAccounts", value); }
        }

        public string PrepareTime
        {
            get { if (GetValue("PrepareTime") != null && GetValue("PrepareTime") != "") return GetValue("PrepareTime"); else return null; }
            set { SetValue("PrepareTime", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        /// <summary>
        /// The Master, Motor and Control groups each hold their ratings as text, so units such as
        /// "380V" stay part of the value.
        /// </summary>
        public string MasterOutputPower
        {
            get { if (GetValue("MasterOutputPower") != null && GetValue("MasterOutputPower") != "") return GetValue("MasterOutputPower"); else return null; }
            set { SetValue("MasterOutputPower", value); }
        }

        public string MasterInputPower
        {
            get { if (GetValue("MasterInputPower") != null && GetValue("MasterInputPower") != "") return GetValue("MasterInputPower"); else return null; }
            set { SetValue("MasterInputPower", value); }
        }

        public string MasterGeometry
        {
            get { if (GetValue("MasterGeometry") != null && GetValue("MasterGeometry") != "") return GetValue("MasterGeometry"); else return null; }
            set { SetValue("MasterGeometry", value); }
        }

        public string MasterEnergyConsumption
        {
            get { if (GetValue("MasterEnergyConsumption") != null && GetValue("MasterEnergyConsumption") != "") return GetValue("MasterEnergyConsumption"); else return null; }
            set { SetValue("MasterEnergyConsumption", value); }
        }

        public string MasterOther
        {
            get { if (GetValue("MasterOther") != null && GetValue("MasterOther") != "") return GetValue("MasterOther"); else return null; }
            set { SetValue("MasterOther", value); }
        }

        public string MotorPower
        {
            get { if (GetValue("MotorPower") != null && GetValue("MotorPower") != "") return GetValue("MotorPower"); else return null; }
            set { SetValue("MotorPower", value); }
        }

        public string MotorRatedVoltage
        {
            get { if (GetValue("MotorRatedVoltage") != null && GetValue("MotorRatedVoltage") != "") return GetValue("MotorRatedVoltage"); else return null; }
            set { SetValue("MotorRatedVoltage", value); }
        }

        public string MotorRatedCurrent
        {
            get { if (GetValue("MotorRatedCurrent") != null && GetValue("MotorRatedCurrent") != "") return GetValue("MotorRatedCurrent"); else return null; }
            set { SetValue("MotorRatedCurrent", value); }
        }

        public string MotorOrigin
        {
            get { if (GetValue("MotorOrigin") != null && GetValue("MotorOrigin") != "") return GetValue("MotorOrigin"); else return null; }
            set { SetValue("MotorOrigin", value); }
        }

        public string MotorOther
        {
            get { if (GetValue("MotorOther") != null && GetValue("MotorOther") != "") return GetValue("MotorOther"); else return null; }
            set { SetValue("MotorOther", value); }
        }

        public string ControlGeometry
        {
            get { if (GetValue("ControlGeometry") != null && GetValue("ControlGeometry") != "") return GetValue("ControlGeometry"); else return null; }
            set { SetValue("ControlGeometry", value); }
        }

        public string ControlRatedVoltage
        {
            get { if (GetValue("ControlRatedVoltage") != null && GetValue("ControlRatedVoltage") != "") return GetValue("ControlRatedVoltage"); else return null; }
            set { SetValue("ControlRatedVoltage", value); }
        }

        public string ControlRatedCurrent
        {
            get { if (GetValue("ControlRatedCurrent") != null && GetValue("ControlRatedCurrent") != "") return GetValue("ControlRatedCurrent"); else return null; }
            set { SetValue("ControlRatedCurrent", value); }
        }

        public string ControlOrigin
        {
            get { if (GetValue("ControlOrigin") != null && GetValue("ControlOrigin") != "") return GetValue("ControlOrigin"); else return null; }
            set { SetValue("ControlOrigin", value); }
        }

        public string ControlOther
        {
            get { if (GetValue("ControlOther") != null && GetValue("ControlOther") != "") return GetValue("ControlOther"); else return null; }
            set { SetValue("ControlOther", value); }
        }

        /// <summary>
        /// The three numbered FactoryInformation and TestData slots are separate keys with no link
        /// between them.
        /// </summary>
        public string FactoryInformation1
        {
            get { if (GetValue("FactoryInformation1") != null && GetValue("FactoryInformation1") != "") return GetValue("FactoryInformation1"); else return null; }
            set { SetValue("FactoryInformation1", value); }
        }

        public string FactoryInformation2
        {
            get { if (GetValue("FactoryInformation2") != null && GetValue("FactoryInformation2") != "") return GetValue("FactoryInformation2"); else return null; }
            set { SetValue("FactoryInformation2", value); }
        }

        public string FactoryInformation3
        {
            get { if (GetValue("FactoryInformation3") != null && GetValue("FactoryInformation3") != "") return GetValue("FactoryInformation3"); else return null; }
            set { SetValue("FactoryInformation3", value); }
        }

        public string TestData1
        {
            get { if (GetValue("TestData1") != null && GetValue("TestData1") != "") return GetValue("TestData1"); else return null; }
            set { SetValue("TestData1", value); }
        }

        public string TestData2
        {
            get { if (GetValue("TestData2") != null && GetValue("TestData2") != "") return GetValue("TestData2"); else return null; }
            set { SetValue("TestData2", value); }
        }

        public string TestData3
        {
            get { if (GetValue("TestData3") != null && GetValue("TestData3") != "") return GetValue("TestData3"); else return null; }
            set { SetValue("TestData3", value); }
        }

        /// <summary>
        /// The maker, dealer and installer contacts repeat the same rule as in TbEquipmentArchives:
        /// text returned as stored, and null when missing or empty.
        /// </summary>
        public string ManuName
        {
            get { if (GetValue("ManuName") != null && GetValue("ManuName") != "") return GetValue("ManuName"); else return null; }
            set { SetValue("ManuName", value); }
        }

        public string ManuLinkMan
        {
            get { if (GetValue("ManuLinkMan") != null && GetValue("ManuLinkMan") != "") return GetValue("ManuLinkMan"); else return null; }
            set { SetValue("ManuLinkMan", value); }
        }

        public string ManuLinkTel
        {
            get { if (GetValue("ManuLinkTel") != null && GetValue("ManuLinkTel") != "") return GetValue("ManuLinkTel"); else return null; }
            set { SetValue("ManuLinkTel", value); }
        }

        public string DealerName
        {
            get { if (GetValue("DealerName") != null && GetValue("DealerName") != "") return GetValue("DealerName"); else return null; }
            set { SetValue("DealerName", value); }
        }

        public string DealerLinkMan
        {
            get { if (GetValue("DealerLinkMan") != null && GetValue("DealerLinkMan") != "") return GetValue("DealerLinkMan"); else return null; }
            set { SetValue("DealerLinkMan", value); }
        }

        public string DealerLinkTel
        {
            get { if (GetValue("DealerLinkTel") != null && GetValue("DealerLinkTel") != "") return GetValue("DealerLinkTel"); else return null; }
            set { SetValue("DealerLinkTel", value); }
        }

        public string ErectName
        {
            get { if (GetValue("ErectName") != null && GetValue("ErectName") != "") return GetValue("ErectName"); else return null; }
            set { SetValue("ErectName", value); }
        }

        public string ErectLinkMan
        {
            get { if (GetValue("ErectLinkMan") != null && GetValue("ErectLinkMan") != "") return GetValue("ErectLinkMan"); else return null; }
            set { SetValue("ErectLinkMan", value); }
        }

        public string ErectLinkTel
        {
            get { if (GetValue("ErectLinkTel") != null && GetValue("ErectLinkTel") != "") return GetValue("ErectLinkTel"); else return null; }
            set { SetValue("ErectLinkTel", value); }
        }

        /// <summary>
        /// Not limited to 0 and 1. A missing value reads as 0.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string Identification
        {
            get { if (GetValue("Identification") != null && GetValue("Identification") != "") return GetValue("Identification"); else return null; }
            set { SetValue("Identification", value); }
        }

        /// <summary>
        /// GenreID and GenreUnitID are parsed as long. Text with letters throws FormatException on
        /// read.
        /// </summary>
        public long GenreID
        {
            get { if (GetValue("GenreID") != null && GetValue("GenreID") != "") return Convert.ToInt64(GetValue("GenreID")); else return 0; }
            set { SetValue("GenreID", value.ToString()); }
        }

        public long GenreUnitID
        {
            get { if (GetValue("GenreUnitID") != null && GetValue("GenreUnitID") != "") return Convert.ToInt64(GetValue("GenreUnitID")); else return 0; }
            set { SetValue("GenreUnitID", value.ToString()); }
        }

        public string GenreLinkTel
        {
            get { if (GetValue("GenreLinkTel") != null && GetValue("GenreLinkTel") != "") return GetValue("GenreLinkTel"); else return null; }
            set { SetValue("GenreLinkTel", value); }
        }

        /// <summary>
        /// A date kept as text with no parsing or check.
        /// </summary>
        public string GenreStartDate
        {
            get { if (GetValue("GenreStartDate") != null && GetValue("GenreStartDate") != "") return GetValue("GenreStartDate"); else return null; }
            set { SetValue("GenreStartDate", value); }
        }

        /// <summary>
        /// Stored "3" reads as 3. The meaning of each status number is not defined in this class.
        /// </summary>
        public int DeviceStatus
        {
            get { if (GetValue("DeviceStatus") != null && GetValue("DeviceStatus") != "") return Convert.ToInt32(GetValue("DeviceStatus")); else return 0; }
            set { SetValue("DeviceStatus", value.ToString()); }
        }

        /// <summary>
        /// FileList and ImgList are each one string. The getter does no splitting, so any separator
        /// format is left to callers.
        /// </summary>
        public string FileList
        {
            get { if (GetValue("FileList") != null && GetValue("FileList") != "") return GetValue("FileList"); else return null; }
            set { SetValue("FileList", value); }
        }

        public string ImgList
        {
            get { if (GetValue("ImgList") != null && GetValue("ImgList") != "") return GetValue("ImgList"); else return null; }
            set { SetValue("ImgList", value); }
        }
    }
}
