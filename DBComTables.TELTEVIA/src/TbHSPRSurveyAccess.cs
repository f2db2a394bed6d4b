/*
 * Typed entity for one survey access row, backed by the string store of ExtensibleObjectBase. Each
 * property uses its own name as the key for GetValue and SetValue. Long and int properties convert
 * through text and read 0 when the value is missing or empty, and string properties read null.
 * HSPR_SurveyAccess_Insert and HSPR_SurveyAccess_Update pass the whole instance to
 * RDAHSPRSurveyAccess. Besides identifiers, ordering and flags, the row carries ten independent
 * option-name slots.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRSurveyAccess : ExtensibleObjectBase
    {
        public TbHSPRSurveyAccess()
        {
        }

        public TbHSPRSurveyAccess(SerializationInfo info, StreamingContext context)
        {
            // Deserialize restores the stored values from info and context.
            Deserialize(info, context);
        }

        public long AccID
        {
            // AccID reads 0 until set. A stored "900" reads 900, and non-numeric text throws
            // FormatException.
            get { if (GetValue("AccID") != null && GetValue("AccID") != "") return Convert.ToInt64(GetValue("AccID")); else return 0; }
            set { SetValue("AccID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long SurveyTypeID
        {
            // SurveyTypeID has the same name and long type as the key of TbHSPRSurveyType. This
            // class does not check that such a type exists.
            get { if (GetValue("SurveyTypeID") != null && GetValue("SurveyTypeID") != "") return Convert.ToInt64(GetValue("SurveyTypeID")); else return 0; }
            set { SetValue("SurveyTypeID", value.ToString()); }
        }

        public int AccType
        {
            // AccType is an int. When unset it reads 0, so a stored 0 cannot be told apart from a
            // missing value.
            get { if (GetValue("AccType") != null && GetValue("AccType") != "") return Convert.ToInt32(GetValue("AccType")); else return 0; }
            set { SetValue("AccType", value.ToString()); }
        }

        public string AccName
        {
            get { if (GetValue("AccName") != null && GetValue("AccName") != "") return GetValue("AccName"); else return null; }
            set { SetValue("AccName", value); }
        }

        public int IsPriority
        {
            // IsPriority and IsDelete are ints, so "1" reads 1 and an unset flag reads 0.
            get { if (GetValue("IsPriority") != null && GetValue("IsPriority") != "") return Convert.ToInt32(GetValue("IsPriority")); else return 0; }
            set { SetValue("IsPriority", value.ToString()); }
        }

        public int AccSort
        {
            // AccSort is an int, and its text must convert with Convert.ToInt32: "3" reads 3,
            // while "3.5" throws FormatException.
            get { if (GetValue("AccSort") != null && GetValue("AccSort") != "") return Convert.ToInt32(GetValue("AccSort")); else return 0; }
            set { SetValue("AccSort", value.ToString()); }
        }

        public string AccLevel
        {
            // AccLevel is text, unlike the int AccSort, and reads null when unset.
            get { if (GetValue("AccLevel") != null && GetValue("AccLevel") != "") return GetValue("AccLevel"); else return null; }
            set { SetValue("AccLevel", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string OptionsName1
        {
            // OptionsName1 to OptionsName10 are ten separate keys, not a collection. There is no
            // count, so an unused slot reads null, and an eleventh option would need a new
            // property.
            get { if (GetValue("OptionsName1") != null && GetValue("OptionsName1") != "") return GetValue("OptionsName1"); else return null; }
            set { SetValue("OptionsName1", value); }
        }

        public string OptionsName2
        {
            get { if (GetValue("OptionsName2") != null && GetValue("OptionsName2") != "") return GetValue("OptionsName2"); else return null; }
            set { SetValue("OptionsName2", value); }
        }

        public string OptionsName3
        {
            get { if (GetValue("OptionsName3") != null && GetValue("OptionsName3") != "") return GetValue("OptionsName3"); else return null; }
            set { SetValue("OptionsName3", value); }
        }

        public string OptionsName4
        {
            get { if (GetValue("OptionsName4") != null && GetValue("OptionsName4") != "") return GetValue("OptionsName4"); else return null; }
            set { SetValue("OptionsName4", value); }
        }

        public string OptionsName5
        {
            get { if (GetValue("OptionsName5") != null && GetValue("OptionsName5") != "") return GetValue("OptionsName5"); else return null; }
            set { SetValue("OptionsName5", value); }
        }

        public string OptionsName6
        {
            get { if (GetValue("OptionsName6") != null && GetValue("OptionsName6") != "") return GetValue("OptionsName6"); else return null; }
            set { SetValue("OptionsName6", value); }
        }

        public string OptionsName7
        {
            get { if (GetValue("OptionsName7") != null && GetValue("OptionsName7") != "") return GetValue("OptionsName7"); else return null; }
            set { SetValue("OptionsName7", value); }
        }

        public string OptionsName8
        {
            get { if (GetValue("OptionsName8") != null && GetValue("OptionsName8") != "") return GetValue("OptionsName8"); else return null; }
            set { SetValue("OptionsName8", value); }
        }

        public string OptionsName9
        {
            get { if (GetValue("OptionsName9") != null && GetValue("OptionsName9") != "") return GetValue("OptionsName9"); else return null; }
            set { SetValue("OptionsName9", value); }
        }

        public string OptionsName10
        {
            get { if (GetValue("OptionsName10") != null && GetValue("OptionsName10") != "") return GetValue("OptionsName10"); else return null; }
            set { SetValue("OptionsName10", value); }
        }

        public string SQLEx
        {
            // SQLEx shares the store with the row fields and reads null when unset or empty.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
