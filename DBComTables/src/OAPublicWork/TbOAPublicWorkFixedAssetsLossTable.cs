/*
 * Types the values of a record in the inherited ExtensibleObjectBase value store as properties,
 * each reading and writing its own key through GetValue and SetValue. Text fields map missing or
 * empty values to null, and the int fields parse with Convert.ToInt32, giving 0 when absent. Two
 * static DataTable properties sit beside the per-record fields. They are process-wide slots shared
 * by every caller and are not stored in any instance's value map.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkFixedAssetsLossTable : ExtensibleObjectBase
    {
        public TbOAPublicWorkFixedAssetsLossTable()
        {
        }

        public TbOAPublicWorkFixedAssetsLossTable(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Static auto-property: one DataTable reference for the whole process, null until
        /// assigned, and replaced for every caller when any code sets it.
        /// </summary>
        public static DataTable Tb_OAPublicWork_FixedAssetsLossTableDetail { get; set; }

        /// <summary>
        /// A second, separate static slot of the same kind; setting one does not change the other.
        /// </summary>
        public static DataTable Tb_OAPublicWork_FixedAssetsLossTableDetailTemp { get; set; }

        public int InfoID
        {
            // The key here is "InfoID", which differs in case from the "InfoId" key used by the
            // sibling record classes; it reads 0 when unset.
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt32(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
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

        public string LossUserName
        {
            get { if (GetValue("LossUserName") != null && GetValue("LossUserName") != "") return GetValue("LossUserName"); else return null; }
            set { SetValue("LossUserName", value); }
        }

        public string LossAssets
        {
            get { if (GetValue("LossAssets") != null && GetValue("LossAssets") != "") return GetValue("LossAssets"); else return null; }
            set { SetValue("LossAssets", value); }
        }

        public string LossDepart
        {
            get { if (GetValue("LossDepart") != null && GetValue("LossDepart") != "") return GetValue("LossDepart"); else return null; }
            set { SetValue("LossDepart", value); }
        }

        public string LossDate
        {
            get { if (GetValue("LossDate") != null && GetValue("LossDate") != "") return GetValue("LossDate"); else return null; }
            // LossDate is kept as text with no date parsing or validation.
            set { SetValue("LossDate", value); }
        }

        public string LossMark
        {
            get { if (GetValue("LossMark") != null && GetValue("LossMark") != "") return GetValue("LossMark"); else return null; }
            set { SetValue("LossMark", value); }
        }

        public string WorkStartDate
        {
            get { if (GetValue("WorkStartDate") != null && GetValue("WorkStartDate") != "") return GetValue("WorkStartDate"); else return null; }
            set { SetValue("WorkStartDate", value); }
        }

        public string DocumentUrl
        {
            get { if (GetValue("DocumentUrl") != null && GetValue("DocumentUrl") != "") return GetValue("DocumentUrl"); else return null; }
            set { SetValue("DocumentUrl", value); }
        }

        public string LossMoney
        {
            get { if (GetValue("LossMoney") != null && GetValue("LossMoney") != "") return GetValue("LossMoney"); else return null; }
            // LossMoney is a string, so amounts are returned exactly as written and any arithmetic
            // requires the caller to parse them.
            set { SetValue("LossMoney", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
