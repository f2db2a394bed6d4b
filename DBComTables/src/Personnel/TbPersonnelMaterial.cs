/*
 * Holds one row pairing UserFilesCode with MaterialID, with PaymentDate and ReturnDate strings, an
 * int IsReturn and SQLEx, all stored as text in the inherited value store. Strings read null when
 * blank and numbers read 0. Nothing here keeps IsReturn consistent with ReturnDate.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelMaterial : ExtensibleObjectBase
    {
        public TbPersonnelMaterial()
        {
        }

        public TbPersonnelMaterial(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // IID parses as a long on each read, and a missing value gives 0.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string UserFilesCode
        {
            get { if (GetValue("UserFilesCode") != null && GetValue("UserFilesCode") != "") return GetValue("UserFilesCode"); else return null; }
            set { SetValue("UserFilesCode", value); }
        }

        public string MaterialID
        {
            // MaterialID is a string here, the same type as TbPersonnelMaterialSet.MaterialID.
            get { if (GetValue("MaterialID") != null && GetValue("MaterialID") != "") return GetValue("MaterialID"); else return null; }
            set { SetValue("MaterialID", value); }
        }

        public string PaymentDate
        {
            get { if (GetValue("PaymentDate") != null && GetValue("PaymentDate") != "") return GetValue("PaymentDate"); else return null; }
            set { SetValue("PaymentDate", value); }
        }

        public string ReturnDate
        {
            // ReturnDate is stored as given, and empty text reads as null.
            get { if (GetValue("ReturnDate") != null && GetValue("ReturnDate") != "") return GetValue("ReturnDate"); else return null; }
            set { SetValue("ReturnDate", value); }
        }

        public int IsReturn
        {
            // IsReturn is an int, not a bool, so any whole number is accepted and returned. A
            // missing value reads as 0, the same as an explicit 0.
            get { if (GetValue("IsReturn") != null && GetValue("IsReturn") != "") return Convert.ToInt32(GetValue("IsReturn")); else return 0; }
            set { SetValue("IsReturn", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
