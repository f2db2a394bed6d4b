/*
 * Stores one company record as named string entries in ExtensibleObjectBase, with one key per
 * property. Every property here is a string, so nothing is parsed and no getter can throw on
 * malformed content; null or empty entries come back as null. The keys match TbMaterialSupply one
 * for one, though the two are separate types.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Material
{
    [Serializable]
    public class TbMaterialClient : ExtensibleObjectBase
    {
        public TbMaterialClient()
        {
        }

        public TbMaterialClient(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string CorpCode
        {
            get { if (GetValue("CorpCode") != null && GetValue("CorpCode") != "") return GetValue("CorpCode"); else return null; }
            set { SetValue("CorpCode", value); }
        }

        /// <summary>
        /// CommID is text here, unlike the int CommID of the archive records, so "0" stays "0" and
        /// only an empty entry turns into null.
        /// </summary>
        public string CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return GetValue("CommID"); else return null; }
            set { SetValue("CommID", value); }
        }

        public string CorpName
        {
            get { if (GetValue("CorpName") != null && GetValue("CorpName") != "") return GetValue("CorpName"); else return null; }
            set { SetValue("CorpName", value); }
        }

        public string CorpProperty
        {
            get { if (GetValue("CorpProperty") != null && GetValue("CorpProperty") != "") return GetValue("CorpProperty"); else return null; }
            set { SetValue("CorpProperty", value); }
        }

        public string Linkman
        {
            get { if (GetValue("Linkman") != null && GetValue("Linkman") != "") return GetValue("Linkman"); else return null; }
            set { SetValue("Linkman", value); }
        }

        public string Telephone
        {
            // Telephone is kept as free text, and no format is checked on set or get.
            get { if (GetValue("Telephone") != null && GetValue("Telephone") != "") return GetValue("Telephone"); else return null; }
            set { SetValue("Telephone", value); }
        }

        public string Address
        {
            get { if (GetValue("Address") != null && GetValue("Address") != "") return GetValue("Address"); else return null; }
            set { SetValue("Address", value); }
        }

        public string Production
        {
            get { if (GetValue("Production") != null && GetValue("Production") != "") return GetValue("Production"); else return null; }
            set { SetValue("Production", value); }
        }

        public string Appraise
        {
            // Assigning an empty string to any of these properties reads back the same as never
            // assigning it: both return null.
            get { if (GetValue("Appraise") != null && GetValue("Appraise") != "") return GetValue("Appraise"); else return null; }
            set { SetValue("Appraise", value); }
        }

        public string Memo
        {
            // Memo follows the same null-for-empty rule, so code that displays it has to handle
            // null.
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
