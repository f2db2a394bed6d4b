/*
 * Holds one check-class record as text values in ExtensibleObjectBase, each property mapped to the
 * key of its own name. Codes, names, the description and the four meal fields stay strings, and an
 * empty stored value reads as null. ClassTimeBegin, ClassTimeEnd, BeginMinute and EndMinute are
 * written as the decimal text of an int and parsed back with Convert.ToInt32, giving 0 when
 * absent.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelCheckClass : ExtensibleObjectBase
    {
        public TbPersonnelCheckClass()
        {
        }

        /// <summary>
        /// Rebuilds the instance by handing info and context to the base Deserialize, so values
        /// return as the stored text rather than passing through the setters.
        /// </summary>
        public TbPersonnelCheckClass(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string CheckClassCode
        {
            get { if (GetValue("CheckClassCode") != null && GetValue("CheckClassCode") != "") return GetValue("CheckClassCode"); else return null; }
            set { SetValue("CheckClassCode", value); }
        }

        public string CheckClassName
        {
            get { if (GetValue("CheckClassName") != null && GetValue("CheckClassName") != "") return GetValue("CheckClassName"); else return null; }
            set { SetValue("CheckClassName", value); }
        }

        public int ClassTimeBegin
        {
            // ClassTimeBegin and ClassTimeEnd are separate keys, and no check here keeps the begin
            // value below the end. A caller that needs a valid range must check it itself.
            get { if (GetValue("ClassTimeBegin") != null && GetValue("ClassTimeBegin") != "") return Convert.ToInt32(GetValue("ClassTimeBegin")); else return 0; }
            set { SetValue("ClassTimeBegin", value.ToString()); }
        }

        public int ClassTimeEnd
        {
            get { if (GetValue("ClassTimeEnd") != null && GetValue("ClassTimeEnd") != "") return Convert.ToInt32(GetValue("ClassTimeEnd")); else return 0; }
            set { SetValue("ClassTimeEnd", value.ToString()); }
        }

        public string ClassDescribe
        {
            get { if (GetValue("ClassDescribe") != null && GetValue("ClassDescribe") != "") return GetValue("ClassDescribe"); else return null; }
            set { SetValue("ClassDescribe", value); }
        }

        public int BeginMinute
        {
            // Setting 30 stores "30", and reading parses it back to 30. A stored value above
            // int.MaxValue makes Convert.ToInt32 throw OverflowException.
            get { if (GetValue("BeginMinute") != null && GetValue("BeginMinute") != "") return Convert.ToInt32(GetValue("BeginMinute")); else return 0; }
            set { SetValue("BeginMinute", value.ToString()); }
        }

        public int EndMinute
        {
            get { if (GetValue("EndMinute") != null && GetValue("EndMinute") != "") return Convert.ToInt32(GetValue("EndMinute")); else return 0; }
            set { SetValue("EndMinute", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        /// <summary>
        /// Supper, Lunch, Breakfast and NightNosh are free text. Whatever string is set is stored
        /// unchanged, and only an empty string becomes null when read.
        /// </summary>
        public string Supper
        {
            get { if (GetValue("Supper") != null && GetValue("Supper") != "") return GetValue("Supper"); else return null; }
            set { SetValue("Supper", value); }
        }

        public string Lunch
        {
            get { if (GetValue("Lunch") != null && GetValue("Lunch") != "") return GetValue("Lunch"); else return null; }
            set { SetValue("Lunch", value); }
        }

        public string Breakfast
        {
            get { if (GetValue("Breakfast") != null && GetValue("Breakfast") != "") return GetValue("Breakfast"); else return null; }
            set { SetValue("Breakfast", value); }
        }

        public string NightNosh
        {
            get { if (GetValue("NightNosh") != null && GetValue("NightNosh") != "") return GetValue("NightNosh"); else return null; }
            set { SetValue("NightNosh", value); }
        }

        /// <summary>
        /// SQLEx is kept under its own key like any other value. This class only stores and returns
        /// it and never runs or applies it.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
