/*
 * Presents one vehicle record as text properties over string fields that the inherited GetValue
 * and SetValue calls keep, each keyed by the literal in its getter and setter. No getter parses
 * anything, so reading a property cannot throw a format error. Empty and absent fields both come
 * back as null. Weights, capacities and dates are held only as text, so any checking or conversion
 * is left to the caller. Records are built empty with the parameterless constructor or refilled
 * from serialized data through the inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Material
{
    [Serializable]
    public class TbMaterialVoiture : ExtensibleObjectBase
    {
        public TbMaterialVoiture()
        {
        }

        /// <summary>
        /// The runtime uses this signature to rebuild the object from serialized data. Field
        /// restoring is done by the base class's Deserialize, so properties read correctly only
        /// after it returns.
        /// </summary>
        public TbMaterialVoiture(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string VoitureCode
        {
            // Returns null both when the field was never set and when it holds "". A caller
            // checking for a missing code therefore needs only a null test.
            get { if (GetValue("VoitureCode") != null && GetValue("VoitureCode") != "") return GetValue("VoitureCode"); else return null; }
            set { SetValue("VoitureCode", value); }
        }

        public string VoitureName
        {
            get { if (GetValue("VoitureName") != null && GetValue("VoitureName") != "") return GetValue("VoitureName"); else return null; }
            set { SetValue("VoitureName", value); }
        }

        public string VoitureDriver
        {
            get { if (GetValue("VoitureDriver") != null && GetValue("VoitureDriver") != "") return GetValue("VoitureDriver"); else return null; }
            set { SetValue("VoitureDriver", value); }
        }

        public string VoitureType
        {
            get { if (GetValue("VoitureType") != null && GetValue("VoitureType") != "") return GetValue("VoitureType"); else return null; }
            set { SetValue("VoitureType", value); }
        }

        public string VoitureColor
        {
            get { if (GetValue("VoitureColor") != null && GetValue("VoitureColor") != "") return GetValue("VoitureColor"); else return null; }
            set { SetValue("VoitureColor", value); }
        }

        public string EngineSign
        {
            get { if (GetValue("EngineSign") != null && GetValue("EngineSign") != "") return GetValue("EngineSign"); else return null; }
            set { SetValue("EngineSign", value); }
        }

        public string CarcaseSign
        {
            get { if (GetValue("CarcaseSign") != null && GetValue("CarcaseSign") != "") return GetValue("CarcaseSign"); else return null; }
            set { SetValue("CarcaseSign", value); }
        }

        public string VoitureModel
        {
            get { if (GetValue("VoitureModel") != null && GetValue("VoitureModel") != "") return GetValue("VoitureModel"); else return null; }
            set { SetValue("VoitureModel", value); }
        }

        /// <summary>
        /// Kept as raw text, so a value like "1.5t" is stored and returned unchanged. Any
        /// arithmetic on it has to parse the text first.
        /// </summary>
        public string GrossWeight
        {
            get { if (GetValue("GrossWeight") != null && GetValue("GrossWeight") != "") return GetValue("GrossWeight"); else return null; }
            set { SetValue("GrossWeight", value); }
        }

        public string CheckLoad
        {
            get { if (GetValue("CheckLoad") != null && GetValue("CheckLoad") != "") return GetValue("CheckLoad"); else return null; }
            set { SetValue("CheckLoad", value); }
        }

        /// <summary>
        /// Like GrossWeight, this is stored as text with no range or unit check. Setting it to null
        /// is allowed and reads back as null.
        /// </summary>
        public string CarryingCapacity
        {
            get { if (GetValue("CarryingCapacity") != null && GetValue("CarryingCapacity") != "") return GetValue("CarryingCapacity"); else return null; }
            set { SetValue("CarryingCapacity", value); }
        }

        public string PermitPerson
        {
            get { if (GetValue("PermitPerson") != null && GetValue("PermitPerson") != "") return GetValue("PermitPerson"); else return null; }
            set { SetValue("PermitPerson", value); }
        }

        /// <summary>
        /// The date is text in whatever format the caller wrote. Nothing here parses it or checks
        /// its order against RegisterDate or CertificateDate.
        /// </summary>
        public string BuyDate
        {
            get { if (GetValue("BuyDate") != null && GetValue("BuyDate") != "") return GetValue("BuyDate"); else return null; }
            set { SetValue("BuyDate", value); }
        }

        public string RegisterDate
        {
            get { if (GetValue("RegisterDate") != null && GetValue("RegisterDate") != "") return GetValue("RegisterDate"); else return null; }
            set { SetValue("RegisterDate", value); }
        }

        public string CertificateDate
        {
            get { if (GetValue("CertificateDate") != null && GetValue("CertificateDate") != "") return GetValue("CertificateDate"); else return null; }
            set { SetValue("CertificateDate", value); }
        }

        /// <summary>
        /// The key literal, not the property name, decides which field is touched. Changing the
        /// "OwnerAdress" string would make this property read and write a different field, even
        /// though the property keeps its name.
        /// </summary>
        public string OwnerAdress
        {
            get { if (GetValue("OwnerAdress") != null && GetValue("OwnerAdress") != "") return GetValue("OwnerAdress"); else return null; }
            set { SetValue("OwnerAdress", value); }
        }

        public string ParkingSign
        {
            get { if (GetValue("ParkingSign") != null && GetValue("ParkingSign") != "") return GetValue("ParkingSign"); else return null; }
            set { SetValue("ParkingSign", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        /// <summary>
        /// Any text is accepted, and the set of allowed states is not checked here. Writing ""
        /// makes later reads return null.
        /// </summary>
        public string State
        {
            get { if (GetValue("State") != null && GetValue("State") != "") return GetValue("State"); else return null; }
            set { SetValue("State", value); }
        }

        public string CarBrand
        {
            get { if (GetValue("CarBrand") != null && GetValue("CarBrand") != "") return GetValue("CarBrand"); else return null; }
            set { SetValue("CarBrand", value); }
        }

        /// <summary>
        /// Stored under its own key like the other fields, and read with the same rule that turns
        /// empty text into null.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
