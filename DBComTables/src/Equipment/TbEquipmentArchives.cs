/*
 * Holds an equipment archive record as typed properties over the inherited name-value store, keyed
 * by the property names. EquipmentCode, AdjunctAmount and CommID are parsed as int, and everything
 * else, including dates, money amounts and phone numbers, stays as text. Getters turn a null or
 * empty stored value into 0 or null. Setters write numbers as their ToString text, so reads and
 * writes go through the same keys with no caching in this class.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentArchives : ExtensibleObjectBase
    {
        public TbEquipmentArchives()
        {
        }

        /// <summary>
        /// Serialization constructor. All state comes from the inherited Deserialize, so a newly
        /// built instance has nothing set until then.
        /// </summary>
        public TbEquipmentArchives(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Stored "1024" reads as 1024, and setting 1024 writes "1024". A negative value keeps its
        /// minus sign both ways. Empty or missing text reads as 0.
        /// </summary>
        public int EquipmentCode
        {
            get { if (GetValue("EquipmentCode") != null && GetValue("EquipmentCode") != "") return Convert.ToInt32(GetValue("EquipmentCode")); else return 0; }
            set { SetValue("EquipmentCode", value.ToString()); }
        }

        public string TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public string EquipmentName
        {
            get { if (GetValue("EquipmentName") != null && GetValue("EquipmentName") != "") return GetValue("EquipmentName"); else return null; }
            set { SetValue("EquipmentName", value); }
        }

        public string EquipmentSign
        {
            get { if (GetValue("EquipmentSign") != null && GetValue("EquipmentSign") != "") return GetValue("EquipmentSign"); else return null; }
            set { SetValue("EquipmentSign", value); }
        }

        public string Model
        {
            get { if (GetValue("Model") != null && GetValue("Model") != "") return GetValue("Model"); else return null; }
            set { SetValue("Model", value); }
        }

        public string FactorySign
        {
            get { if (GetValue("FactorySign") != null && GetValue("FactorySign") != "") return GetValue("FactorySign"); else return null; }
            set { SetValue("FactorySign", value); }
        }

        /// <summary>
        /// Dates here are plain strings and are never parsed, so invalid dates are not rejected by
        /// this class.
        /// </summary>
        public string FactoryDate
        {
            get { if (GetValue("FactoryDate") != null && GetValue("FactoryDate") != "") return GetValue("FactoryDate"); else return null; }
            set { SetValue("FactoryDate", value); }
        }

        public string SetPlace
        {
            get { if (GetValue("SetPlace") != null && GetValue("SetPlace") != "") return GetValue("SetPlace"); else return null; }
            set { SetValue("SetPlace", value); }
        }

        public string Principal
        {
            get { if (GetValue("Principal") != null && GetValue("Principal") != "") return GetValue("Principal"); else return null; }
            set { SetValue("Principal", value); }
        }

        /// <summary>
        /// The total is text rather than a number, so "12.50" comes back exactly as stored and
        /// nothing here checks its range or format.
        /// </summary>
        public string TotalValue
        {
            get { if (GetValue("TotalValue") != null && GetValue("TotalValue") != "") return GetValue("TotalValue"); else return null; }
            set { SetValue("TotalValue", value); }
        }

        /// <summary>
        /// Like FactoryDate, this is raw text with no ordering or validity check against other
        /// dates.
        /// </summary>
        public string RunDate
        {
            get { if (GetValue("RunDate") != null && GetValue("RunDate") != "") return GetValue("RunDate"); else return null; }
            set { SetValue("RunDate", value); }
        }

        /// <summary>
        /// AgioYear, UseLife and Agio are all text, and nothing in this class derives one from
        /// another.
        /// </summary>
        public string AgioYear
        {
            get { if (GetValue("AgioYear") != null && GetValue("AgioYear") != "") return GetValue("AgioYear"); else return null; }
            set { SetValue("AgioYear", value); }
        }

        public string UseLife
        {
            get { if (GetValue("UseLife") != null && GetValue("UseLife") != "") return GetValue("UseLife"); else return null; }
            set { SetValue("UseLife", value); }
        }

        public string Agio
        {
            get { if (GetValue("Agio") != null && GetValue("Agio") != "") return GetValue("Agio"); else return null; }
            set { SetValue("Agio", value); }
        }

        /// <summary>
        /// Held as text, so leading zeros such as "0042" survive a round trip.
        /// </summary>
        public string CardNum
        {
            get { if (GetValue("CardNum") != null && GetValue("CardNum") != "") return GetValue("CardNum"); else return null; }
            set { SetValue("CardNum", value); }
        }

        /// <summary>
        /// The maker, dealer and installer groups, from ManuName through ErectLinkTel, follow the
        /// same null-or-empty rule. Phone numbers stay text, so prefixes and leading zeros are
        /// kept.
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
        /// IdentifiCon and IdentifiCyc are stored as text. A numeric-looking cycle such as "12" is
        /// not converted.
        /// </summary>
        public string IdentifiCon
        {
            get { if (GetValue("IdentifiCon") != null && GetValue("IdentifiCon") != "") return GetValue("IdentifiCon"); else return null; }
            set { SetValue("IdentifiCon", value); }
        }

        public string IdentifiCyc
        {
            get { if (GetValue("IdentifiCyc") != null && GetValue("IdentifiCyc") != "") return GetValue("IdentifiCyc"); else return null; }
            set { SetValue("IdentifiCyc", value); }
        }

        /// <summary>
        /// This is just the stored number and is not computed from any TbEquipmentAdjunct objects.
        /// A missing value reads as 0 and "5" reads as 5.
        /// </summary>
        public int AdjunctAmount
        {
            get { if (GetValue("AdjunctAmount") != null && GetValue("AdjunctAmount") != "") return Convert.ToInt32(GetValue("AdjunctAmount")); else return 0; }
            set { SetValue("AdjunctAmount", value.ToString()); }
        }

        public string Remark
        {
            get { if (GetValue("Remark") != null && GetValue("Remark") != "") return GetValue("Remark"); else return null; }
            set { SetValue("Remark", value); }
        }

        /// <summary>
        /// Read with Convert.ToInt32, so text above 2147483647 throws OverflowException, unlike the
        /// long identifiers in the sibling record classes.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// Returns null when nothing or an empty string is stored under SQLEx.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
