/*
 * Exposes one record of named string entries as typed properties backed by the base class's
 * GetValue and SetValue store. IsDelete is the only property parsed into a number: Convert.ToInt32
 * converts it on each read, and it reads as 0 when unset. Every other property is text that reads
 * as null when empty. Nothing here validates codes, phone numbers or address parts, and values
 * pass through as given.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Management
{
    [Serializable]
    public class TbManagementSupplier : ExtensibleObjectBase
    {
        public TbManagementSupplier()
        {
        }

        /// <summary>
        /// Called by the serialization runtime. The base class's Deserialize restores the entries,
        /// after which the getters read them as usual.
        /// </summary>
        public TbManagementSupplier(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string SupplierCode
        {
            get { if (GetValue("SupplierCode") != null && GetValue("SupplierCode") != "") return GetValue("SupplierCode"); else return null; }
            set { SetValue("SupplierCode", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        /// <summary>
        /// Kept as text, so "7" and "07" are different values here.
        /// </summary>
        public string CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return GetValue("CommID"); else return null; }
            set { SetValue("CommID", value); }
        }

        /// <summary>
        /// A date kept as raw text; it is neither parsed nor checked.
        /// </summary>
        public string RefDate
        {
            get { if (GetValue("RefDate") != null && GetValue("RefDate") != "") return GetValue("RefDate"); else return null; }
            set { SetValue("RefDate", value); }
        }

        /// <summary>
        /// BussType and BussName are separate text entries, and nothing here keeps the name in step
        /// with the type.
        /// </summary>
        public string BussType
        {
            get { if (GetValue("BussType") != null && GetValue("BussType") != "") return GetValue("BussType"); else return null; }
            set { SetValue("BussType", value); }
        }

        public string BussName
        {
            get { if (GetValue("BussName") != null && GetValue("BussName") != "") return GetValue("BussName"); else return null; }
            set { SetValue("BussName", value); }
        }

        public string LegalPerson
        {
            get { if (GetValue("LegalPerson") != null && GetValue("LegalPerson") != "") return GetValue("LegalPerson"); else return null; }
            set { SetValue("LegalPerson", value); }
        }

        /// <summary>
        /// Identification and registration codes such as this one, LicenseNum, OrganizationCode and
        /// RegNumber stay strings, which keeps leading zeros and letters intact.
        /// </summary>
        public string LegalPaperCode
        {
            get { if (GetValue("LegalPaperCode") != null && GetValue("LegalPaperCode") != "") return GetValue("LegalPaperCode"); else return null; }
            set { SetValue("LegalPaperCode", value); }
        }

        public string LicenseNum
        {
            get { if (GetValue("LicenseNum") != null && GetValue("LicenseNum") != "") return GetValue("LicenseNum"); else return null; }
            set { SetValue("LicenseNum", value); }
        }

        public string OrganizationCode
        {
            get { if (GetValue("OrganizationCode") != null && GetValue("OrganizationCode") != "") return GetValue("OrganizationCode"); else return null; }
            set { SetValue("OrganizationCode", value); }
        }

        public string RegNumber
        {
            get { if (GetValue("RegNumber") != null && GetValue("RegNumber") != "") return GetValue("RegNumber"); else return null; }
            set { SetValue("RegNumber", value); }
        }

        /// <summary>
        /// Province, City, Street, Addr and ZipCode are separate entries with no combining or
        /// format check. Holding ZipCode as text keeps its leading zeros.
        /// </summary>
        public string Province
        {
            get { if (GetValue("Province") != null && GetValue("Province") != "") return GetValue("Province"); else return null; }
            set { SetValue("Province", value); }
        }

        public string City
        {
            get { if (GetValue("City") != null && GetValue("City") != "") return GetValue("City"); else return null; }
            set { SetValue("City", value); }
        }

        public string Street
        {
            get { if (GetValue("Street") != null && GetValue("Street") != "") return GetValue("Street"); else return null; }
            set { SetValue("Street", value); }
        }

        public string Addr
        {
            get { if (GetValue("Addr") != null && GetValue("Addr") != "") return GetValue("Addr"); else return null; }
            set { SetValue("Addr", value); }
        }

        public string ZipCode
        {
            get { if (GetValue("ZipCode") != null && GetValue("ZipCode") != "") return GetValue("ZipCode"); else return null; }
            set { SetValue("ZipCode", value); }
        }

        public string ContactPerson
        {
            get { if (GetValue("ContactPerson") != null && GetValue("ContactPerson") != "") return GetValue("ContactPerson"); else return null; }
            set { SetValue("ContactPerson", value); }
        }

        /// <summary>
        /// Returned as stored text. An empty phone reads as null, so callers need a null check
        /// before formatting it.
        /// </summary>
        public string ContactPhone
        {
            get { if (GetValue("ContactPhone") != null && GetValue("ContactPhone") != "") return GetValue("ContactPhone"); else return null; }
            set { SetValue("ContactPhone", value); }
        }

        public string MainBusiness
        {
            get { if (GetValue("MainBusiness") != null && GetValue("MainBusiness") != "") return GetValue("MainBusiness"); else return null; }
            set { SetValue("MainBusiness", value); }
        }

        /// <summary>
        /// Free text; setting "" or null both read back as null.
        /// </summary>
        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        /// <summary>
        /// An int flag parsed on each read. An unset entry reads as 0, the same as an explicit 0,
        /// and any other integer is returned unchanged, so nothing limits it to 0 and 1.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
