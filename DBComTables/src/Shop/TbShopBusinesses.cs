/*
 * Holds one record over ExtensibleObjectBase with integer keys BusiID and CommID and a set of
 * free-text contact and description fields. Each property reads and writes the base entry whose
 * key is a string literal equal to the property's name. That literal, not the property name, is
 * what reaches the store, so renaming one does not rename the other. Text getters fold null and
 * empty into null. Integer getters fold them into 0 and otherwise parse with Convert.ToInt32.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Shop
{
    [Serializable]
    public class TbShopBusinesses : ExtensibleObjectBase
    {
        public TbShopBusinesses()
        {
        }

        /// <summary>
        /// Only forwards info and context to the base Deserialize, so every field value afterwards
        /// comes from whatever that call restores.
        /// </summary>
        public TbShopBusinesses(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int BusiID
        {
            // Example: a stored "15" reads as 15, and "" or a missing entry reads as 0. "15a"
            // makes Convert.ToInt32 throw FormatException, and text beyond the Int32 range throws
            // OverflowException.
            get { if (GetValue("BusiID") != null && GetValue("BusiID") != "") return Convert.ToInt32(GetValue("BusiID")); else return 0; }
            set { SetValue("BusiID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string BusiType
        {
            // BusiType is plain text here, and this property enforces no set of allowed values.
            get { if (GetValue("BusiType") != null && GetValue("BusiType") != "") return GetValue("BusiType"); else return null; }
            set { SetValue("BusiType", value); }
        }

        public string BusiName
        {
            get { if (GetValue("BusiName") != null && GetValue("BusiName") != "") return GetValue("BusiName"); else return null; }
            set { SetValue("BusiName", value); }
        }

        public string BusiAddress
        {
            get { if (GetValue("BusiAddress") != null && GetValue("BusiAddress") != "") return GetValue("BusiAddress"); else return null; }
            set { SetValue("BusiAddress", value); }
        }

        public string BusiShortName
        {
            get { if (GetValue("BusiShortName") != null && GetValue("BusiShortName") != "") return GetValue("BusiShortName"); else return null; }
            set { SetValue("BusiShortName", value); }
        }

        public string LegalRepresentative
        {
            get { if (GetValue("LegalRepresentative") != null && GetValue("LegalRepresentative") != "") return GetValue("LegalRepresentative"); else return null; }
            set { SetValue("LegalRepresentative", value); }
        }

        public string LinkMan
        {
            get { if (GetValue("LinkMan") != null && GetValue("LinkMan") != "") return GetValue("LinkMan"); else return null; }
            set { SetValue("LinkMan", value); }
        }

        public string BusiMobileTel
        {
            get { if (GetValue("BusiMobileTel") != null && GetValue("BusiMobileTel") != "") return GetValue("BusiMobileTel"); else return null; }
            set { SetValue("BusiMobileTel", value); }
        }

        public string BusiWorkedTel
        {
            get { if (GetValue("BusiWorkedTel") != null && GetValue("BusiWorkedTel") != "") return GetValue("BusiWorkedTel"); else return null; }
            set { SetValue("BusiWorkedTel", value); }
        }

        public string BusiFax
        {
            get { if (GetValue("BusiFax") != null && GetValue("BusiFax") != "") return GetValue("BusiFax"); else return null; }
            set { SetValue("BusiFax", value); }
        }

        public string BusiWeb
        {
            get { if (GetValue("BusiWeb") != null && GetValue("BusiWeb") != "") return GetValue("BusiWeb"); else return null; }
            set { SetValue("BusiWeb", value); }
        }

        public string ServiceRange
        {
            get { if (GetValue("ServiceRange") != null && GetValue("ServiceRange") != "") return GetValue("ServiceRange"); else return null; }
            set { SetValue("ServiceRange", value); }
        }

        public string BusiMemo
        {
            // Like every getter in the class, this calls GetValue up to three times for one read:
            // once for the null check, once for the empty check and once for the result.
            get { if (GetValue("BusiMemo") != null && GetValue("BusiMemo") != "") return GetValue("BusiMemo"); else return null; }
            set { SetValue("BusiMemo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
