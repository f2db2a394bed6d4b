/*
 * Presents one record as typed properties over the key/value store of ExtensibleObjectBase, with
 * property names used as keys. InfoId and Tb_WorkFlow_FlowSort_InfoId are parsed as int and
 * BuyPlanMoney as decimal; these read 0 when their text is null or empty. The remaining properties
 * are strings returned as stored, or null when empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkMaterialBuyPlan : ExtensibleObjectBase
    {
        public TbOAPublicWorkMaterialBuyPlan()
        {
        }

        /// <summary>
        /// Rebuilds the stored values by passing the serialized data to the base Deserialize.
        /// </summary>
        public TbOAPublicWorkMaterialBuyPlan(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            // Stored text "8" reads as 8. A missing or empty value gives 0, and non-numeric text
            // throws FormatException.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public int Tb_WorkFlow_FlowSort_InfoId
        {
            get { if (GetValue("Tb_WorkFlow_FlowSort_InfoId") != null && GetValue("Tb_WorkFlow_FlowSort_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowSort_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_FlowSort_InfoId", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string Title
        {
            get { if (GetValue("Title") != null && GetValue("Title") != "") return GetValue("Title"); else return null; }
            set { SetValue("Title", value); }
        }

        public string DepCode
        {
            get { if (GetValue("DepCode") != null && GetValue("DepCode") != "") return GetValue("DepCode"); else return null; }
            set { SetValue("DepCode", value); }
        }

        public string BuyPlanDate
        {
            get { if (GetValue("BuyPlanDate") != null && GetValue("BuyPlanDate") != "") return GetValue("BuyPlanDate"); else return null; }
            set { SetValue("BuyPlanDate", value); }
        }

        public decimal BuyPlanMoney
        {
            // Convert.ToDecimal parses with the current culture. A value written as 1500.75 is
            // stored as "1500.75" under a culture that uses a dot, or as "1500,75" under one that
            // uses a comma. It reads back correctly when the same culture is in effect for both
            // the write and the read.
            get { if (GetValue("BuyPlanMoney") != null && GetValue("BuyPlanMoney") != "") return Convert.ToDecimal(GetValue("BuyPlanMoney")); else return 0; }
            // The setter also uses the current culture through decimal.ToString, which is what
            // lets the getter parse the text back.
            set { SetValue("BuyPlanMoney", value.ToString()); }
        }

        public string NeedDate
        {
            get { if (GetValue("NeedDate") != null && GetValue("NeedDate") != "") return GetValue("NeedDate"); else return null; }
            set { SetValue("NeedDate", value); }
        }

        public string BuyPlanReadMe
        {
            get { if (GetValue("BuyPlanReadMe") != null && GetValue("BuyPlanReadMe") != "") return GetValue("BuyPlanReadMe"); else return null; }
            set { SetValue("BuyPlanReadMe", value); }
        }

        public string DocumentUrl
        {
            get { if (GetValue("DocumentUrl") != null && GetValue("DocumentUrl") != "") return GetValue("DocumentUrl"); else return null; }
            set { SetValue("DocumentUrl", value); }
        }

        public string WorkStartDate
        {
            get { if (GetValue("WorkStartDate") != null && GetValue("WorkStartDate") != "") return GetValue("WorkStartDate"); else return null; }
            set { SetValue("WorkStartDate", value); }
        }

        public string UseUser
        {
            get { if (GetValue("UseUser") != null && GetValue("UseUser") != "") return GetValue("UseUser"); else return null; }
            set { SetValue("UseUser", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            // An empty or missing value reads as null, like the other string properties.
            set { SetValue("SQLEx", value); }
        }
    }
}
