/*
 * Holds the widest record here over ExtensibleObjectBase, with integer CorpID, CommID, Num,
 * BranchID, IsDelete and CommType, and text fields for names, codes, address parts, kinds and
 * times. Every property is a thin wrapper that reads and writes the base entry whose key equals
 * its own name, so the class keeps no state of its own. Integer getters return 0 for a missing or
 * empty entry and otherwise call Convert.ToInt32, which throws on non-numeric or out-of-range
 * text. Text getters return null for a missing or empty entry, and setters store values as given.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbHSPRCommunity : ExtensibleObjectBase
    {
        public TbHSPRCommunity()
        {
        }

        /// <summary>
        /// Hands info and context to the base Deserialize unchanged, so the property values
        /// afterwards depend entirely on what that call restores.
        /// </summary>
        public TbHSPRCommunity(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CorpID
        {
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        /// <summary>
        /// CommID and BranchID are separate numbers, and nothing in this class checks that the
        /// values they hold exist anywhere.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// CommSpell is stored exactly as set and is not derived from CommName or any other
        /// property.
        /// </summary>
        public string CommSpell
        {
            get { if (GetValue("CommSpell") != null && GetValue("CommSpell") != "") return GetValue("CommSpell"); else return null; }
            set { SetValue("CommSpell", value); }
        }

        /// <summary>
        /// Example: a stored "12" reads as 12, while "12.5" throws FormatException from
        /// Convert.ToInt32 because it is not an integer string.
        /// </summary>
        public int Num
        {
            get { if (GetValue("Num") != null && GetValue("Num") != "") return Convert.ToInt32(GetValue("Num")); else return 0; }
            set { SetValue("Num", value.ToString()); }
        }

        public string Borough
        {
            get { if (GetValue("Borough") != null && GetValue("Borough") != "") return GetValue("Borough"); else return null; }
            set { SetValue("Borough", value); }
        }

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

        public string CRMCode
        {
            get { if (GetValue("CRMCode") != null && GetValue("CRMCode") != "") return GetValue("CRMCode"); else return null; }
            set { SetValue("CRMCode", value); }
        }

        public string CommName
        {
            get { if (GetValue("CommName") != null && GetValue("CommName") != "") return GetValue("CommName"); else return null; }
            set { SetValue("CommName", value); }
        }

        public int BranchID
        {
            get { if (GetValue("BranchID") != null && GetValue("BranchID") != "") return Convert.ToInt32(GetValue("BranchID")); else return 0; }
            set { SetValue("BranchID", value.ToString()); }
        }

        /// <summary>
        /// CommAddress, Street, Borough, City and Province are independent strings, so setting one
        /// does not update the others.
        /// </summary>
        public string CommAddress
        {
            get { if (GetValue("CommAddress") != null && GetValue("CommAddress") != "") return GetValue("CommAddress"); else return null; }
            set { SetValue("CommAddress", value); }
        }

        public string Street
        {
            get { if (GetValue("Street") != null && GetValue("Street") != "") return GetValue("Street"); else return null; }
            set { SetValue("Street", value); }
        }

        /// <summary>
        /// CommunityName and CommName use separate keys, so writing one leaves the other unchanged.
        /// </summary>
        public string CommunityName
        {
            get { if (GetValue("CommunityName") != null && GetValue("CommunityName") != "") return GetValue("CommunityName"); else return null; }
            set { SetValue("CommunityName", value); }
        }

        public string CommunityCode
        {
            get { if (GetValue("CommunityCode") != null && GetValue("CommunityCode") != "") return GetValue("CommunityCode"); else return null; }
            set { SetValue("CommunityCode", value); }
        }

        public string GateSign
        {
            get { if (GetValue("GateSign") != null && GetValue("GateSign") != "") return GetValue("GateSign"); else return null; }
            set { SetValue("GateSign", value); }
        }

        public string CorpGroupCode
        {
            get { if (GetValue("CorpGroupCode") != null && GetValue("CorpGroupCode") != "") return GetValue("CorpGroupCode"); else return null; }
            set { SetValue("CorpGroupCode", value); }
        }

        public string CorpRegionCode
        {
            get { if (GetValue("CorpRegionCode") != null && GetValue("CorpRegionCode") != "") return GetValue("CorpRegionCode"); else return null; }
            set { SetValue("CorpRegionCode", value); }
        }

        /// <summary>
        /// IsDelete is read like any other integer, and the class does not filter or hide anything
        /// based on its value.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        /// <summary>
        /// CommType is an int while CommKind is a string; they are stored under different keys and
        /// are not kept in step.
        /// </summary>
        public int CommType
        {
            get { if (GetValue("CommType") != null && GetValue("CommType") != "") return Convert.ToInt32(GetValue("CommType")); else return 0; }
            set { SetValue("CommType", value.ToString()); }
        }

        public string CommKind
        {
            get { if (GetValue("CommKind") != null && GetValue("CommKind") != "") return GetValue("CommKind"); else return null; }
            set { SetValue("CommKind", value); }
        }

        public string CommSource
        {
            get { if (GetValue("CommSource") != null && GetValue("CommSource") != "") return GetValue("CommSource"); else return null; }
            set { SetValue("CommSource", value); }
        }

        /// <summary>
        /// ManageTime is a plain string, so any text is accepted and returned without parsing.
        /// </summary>
        public string ManageTime
        {
            get { if (GetValue("ManageTime") != null && GetValue("ManageTime") != "") return GetValue("ManageTime"); else return null; }
            set { SetValue("ManageTime", value); }
        }

        public string ManageKind
        {
            get { if (GetValue("ManageKind") != null && GetValue("ManageKind") != "") return GetValue("ManageKind"); else return null; }
            set { SetValue("ManageKind", value); }
        }

        /// <summary>
        /// An empty string written here reads back as null, as it does for every text property in
        /// the class.
        /// </summary>
        public string RealEstatePhone
        {
            get { if (GetValue("RealEstatePhone") != null && GetValue("RealEstatePhone") != "") return GetValue("RealEstatePhone"); else return null; }
            set { SetValue("RealEstatePhone", value); }
        }
    }
}
