/*
 * Holds a record over ExtensibleObjectBase that pairs a text code and name with an integer CommID,
 * each stored under the key of the same name. Text reads map null or empty to null. CommID maps
 * them to 0 and otherwise parses with Convert.ToInt32, which throws on non-numeric text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Shop
{
    [Serializable]
    public class TbShopCommodityType : ExtensibleObjectBase
    {
        public TbShopCommodityType()
        {
        }

        public TbShopCommodityType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// CommTypeCode is text, not a number, so a code such as "007" keeps its leading zeros
        /// exactly as written.
        /// </summary>
        public string CommTypeCode
        {
            get { if (GetValue("CommTypeCode") != null && GetValue("CommTypeCode") != "") return GetValue("CommTypeCode"); else return null; }
            set { SetValue("CommTypeCode", value); }
        }

        public string CommTypeName
        {
            get { if (GetValue("CommTypeName") != null && GetValue("CommTypeName") != "") return GetValue("CommTypeName"); else return null; }
            set { SetValue("CommTypeName", value); }
        }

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
    }
}
