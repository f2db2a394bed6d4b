/*
 * Wraps one record holding a SafeCount for a merchandise id, warehouse id and CommID, as
 * properties over the inherited string key/value store. IDs are parsed as long or int and the
 * count as int. A missing or empty value reads as 0 or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubStoreSafeCount : ExtensibleObjectBase
    {
        public TbClubStoreSafeCount()
        {
        }

        public TbClubStoreSafeCount(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long MerchID
        {
            get { if (GetValue("MerchID") != null && GetValue("MerchID") != "") return Convert.ToInt64(GetValue("MerchID")); else return 0; }
            set { SetValue("MerchID", value.ToString()); }
        }

        /// <summary>
        /// Read as long here, while TbClubPurchasePlan reads its InfoId as int.
        /// </summary>
        public long InfoId
        {
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt64(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// The key is spelled "WareHouseID" with a capital H, unlike the "WarehouseID" key that
        /// TbClubReceipt uses.
        /// </summary>
        public long WareHouseID
        {
            get { if (GetValue("WareHouseID") != null && GetValue("WareHouseID") != "") return Convert.ToInt64(GetValue("WareHouseID")); else return 0; }
            set { SetValue("WareHouseID", value.ToString()); }
        }

        /// <summary>
        /// An int count, so fractional stock such as 2.5 cannot be stored through this property,
        /// and Convert.ToInt32 throws FormatException on stored text like "2.5".
        /// </summary>
        public int SafeCount
        {
            get { if (GetValue("SafeCount") != null && GetValue("SafeCount") != "") return Convert.ToInt32(GetValue("SafeCount")); else return 0; }
            set { SetValue("SafeCount", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
