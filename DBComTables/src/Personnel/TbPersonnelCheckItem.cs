/*
 * Represents one check-item record whose values all live as text in ExtensibleObjectBase, under
 * keys named after the properties. Every property is a string, including IsDeduct, PayPercent,
 * PayFixed and DeductBound. No parsing or range check happens here, and an empty stored value
 * reads as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelCheckItem : ExtensibleObjectBase
    {
        public TbPersonnelCheckItem()
        {
        }

        /// <summary>
        /// Used when the object is rebuilt from serialized data. Deserialize fills the base storage
        /// directly, without the property setters.
        /// </summary>
        public TbPersonnelCheckItem(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string CheckItemCode
        {
            get { if (GetValue("CheckItemCode") != null && GetValue("CheckItemCode") != "") return GetValue("CheckItemCode"); else return null; }
            set { SetValue("CheckItemCode", value); }
        }

        public string CheckItemName
        {
            get { if (GetValue("CheckItemName") != null && GetValue("CheckItemName") != "") return GetValue("CheckItemName"); else return null; }
            set { SetValue("CheckItemName", value); }
        }

        public string ItemCode
        {
            get { if (GetValue("ItemCode") != null && GetValue("ItemCode") != "") return GetValue("ItemCode"); else return null; }
            set { SetValue("ItemCode", value); }
        }

        public string IsDeduct
        {
            // IsDeduct is stored exactly as given, so forms such as "1" and "true" are both kept
            // unchanged. Readers must agree on one form, because nothing here converts it.
            get { if (GetValue("IsDeduct") != null && GetValue("IsDeduct") != "") return GetValue("IsDeduct"); else return null; }
            set { SetValue("IsDeduct", value); }
        }

        public string PayPercent
        {
            // PayPercent, PayFixed and DeductBound are numeric-looking text. Setting "12.5" stores
            // "12.5", and a value that is not a number is accepted without error.
            get { if (GetValue("PayPercent") != null && GetValue("PayPercent") != "") return GetValue("PayPercent"); else return null; }
            set { SetValue("PayPercent", value); }
        }

        public string PayFixed
        {
            get { if (GetValue("PayFixed") != null && GetValue("PayFixed") != "") return GetValue("PayFixed"); else return null; }
            set { SetValue("PayFixed", value); }
        }

        public string DeductBound
        {
            get { if (GetValue("DeductBound") != null && GetValue("DeductBound") != "") return GetValue("DeductBound"); else return null; }
            set { SetValue("DeductBound", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
