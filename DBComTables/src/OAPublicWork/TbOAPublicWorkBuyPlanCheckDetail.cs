/*
 * Holds one purchase-plan detail line as properties over string fields kept by the inherited
 * GetValue and SetValue calls. InfoId, Tb_OAPublicWork_BuyPlanCheck_InfoId, Num and HowMany parse
 * to int, and BuyPlanMoney parses to decimal. All of these read 0 when empty, while the text
 * properties read null. No value is derived from another, so totals and line ordering are left to
 * the caller. The inherited Deserialize restores serialized copies.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkBuyPlanCheckDetail : ExtensibleObjectBase
    {
        public TbOAPublicWorkBuyPlanCheckDetail()
        {
        }

        public TbOAPublicWorkBuyPlanCheckDetail(SerializationInfo info, StreamingContext context)
        {
            // Delegates all field restoring to the base class's Deserialize.
            Deserialize(info, context);
        }

        public int InfoId
        {
            // Returns 0 for empty text, and throws a FormatException for non-integer text.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public int Tb_OAPublicWork_BuyPlanCheck_InfoId
        {
            // Parsed like InfoId. The value is taken as given and not checked against any
            // TbOAPublicWorkBuyPlanCheck record here.
            get { if (GetValue("Tb_OAPublicWork_BuyPlanCheck_InfoId") != null && GetValue("Tb_OAPublicWork_BuyPlanCheck_InfoId") != "") return Convert.ToInt32(GetValue("Tb_OAPublicWork_BuyPlanCheck_InfoId")); else return 0; }
            set { SetValue("Tb_OAPublicWork_BuyPlanCheck_InfoId", value.ToString()); }
        }

        public int Num
        {
            // Int parsed from text. Writing 3 stores "3", and an unset Num reads as 0.
            get { if (GetValue("Num") != null && GetValue("Num") != "") return Convert.ToInt32(GetValue("Num")); else return 0; }
            set { SetValue("Num", value.ToString()); }
        }

        public string SubjectName
        {
            get { if (GetValue("SubjectName") != null && GetValue("SubjectName") != "") return GetValue("SubjectName"); else return null; }
            set { SetValue("SubjectName", value); }
        }

        public string SubjectType
        {
            get { if (GetValue("SubjectType") != null && GetValue("SubjectType") != "") return GetValue("SubjectType"); else return null; }
            set { SetValue("SubjectType", value); }
        }

        public decimal BuyPlanMoney
        {
            // Culture-bound decimal conversion, the same as on the plan record. Nothing here
            // multiplies it by HowMany or adds it into the plan's BuyPlanMoney.
            get { if (GetValue("BuyPlanMoney") != null && GetValue("BuyPlanMoney") != "") return Convert.ToDecimal(GetValue("BuyPlanMoney")); else return 0; }
            set { SetValue("BuyPlanMoney", value.ToString()); }
        }

        public int HowMany
        {
            // Text such as "2.5" throws a FormatException, because Convert.ToInt32 accepts only
            // whole numbers. Empty text reads as 0.
            get { if (GetValue("HowMany") != null && GetValue("HowMany") != "") return Convert.ToInt32(GetValue("HowMany")); else return 0; }
            set { SetValue("HowMany", value.ToString()); }
        }

        public string NeedDate
        {
            get { if (GetValue("NeedDate") != null && GetValue("NeedDate") != "") return GetValue("NeedDate"); else return null; }
            set { SetValue("NeedDate", value); }
        }

        public string HowUse
        {
            get { if (GetValue("HowUse") != null && GetValue("HowUse") != "") return GetValue("HowUse"); else return null; }
            set { SetValue("HowUse", value); }
        }

        public string Mark
        {
            get { if (GetValue("Mark") != null && GetValue("Mark") != "") return GetValue("Mark"); else return null; }
            set { SetValue("Mark", value); }
        }

        public string SQLEx
        {
            // Follows the common rule of returning null for empty text.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
