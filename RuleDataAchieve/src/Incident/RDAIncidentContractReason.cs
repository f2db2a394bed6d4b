/*
 * Wraps one contract-to-reason link record (TbIncidentContractReason) and builds a call
 * description for the Proc_Incident_ContractReason_* stored procedures. The caller sets Item and
 * calls SQLParamters with a DbParamtersEnum. The switch picks the procedure and the parameter-name
 * list, then the four record fields are added for every type. For Filter, GetFilterFields turns
 * Item.SQLEx into the SQLEx parameter.
 */
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Incident
{
    /// <summary>
    /// 合同关联原因表  
    /// </summary>
    public class RDAIncidentContractReason
    {
        /// <summary>
        /// Used directly by GetFilterFields, so Item must not be null when SQLParamters runs.
        /// </summary>
        private DBComTables.Incident.TbIncidentContractReason mItem;

        /// <summary>
        /// 对象初始化
        /// </summary>
        public RDAIncidentContractReason()
        {
            Item = new DBComTables.Incident.TbIncidentContractReason();
        }

        /// <summary>
        /// 合同关联原因表  
        /// </summary>
        public DBComTables.Incident.TbIncidentContractReason Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }

        /// <summary>
        /// 获取对应Sql命令 
        /// </summary>
        /// <param name="Type">取Sql命令类型</param>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLString = new StringBuilder("");
            KernelDev.DataAccess.DbParamters DbParams = new KernelDev.DataAccess.DbParamters();
            string FilterFields = "";

            // Type decides only the procedure and name list. The same four field parameters follow
            // in every case.
            switch (Type)
            {
                case DbParamtersEnum.Insert:

                    DbParams.CommandText = "Proc_Incident_ContractReason_Insert";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update share the names RdCode, ContractCode, ReasonCode,
                    // IsDelete.
                    DbParams.ProcParamters = "@RdCode,@ContractCode,@ReasonCode,@IsDelete";

                    break;

                case DbParamtersEnum.Update:

                    DbParams.CommandText = "Proc_Incident_ContractReason_Update";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@RdCode,@ContractCode,@ReasonCode,@IsDelete";

                    break;

                case DbParamtersEnum.Delete:

                    DbParams.CommandText = "Proc_Incident_ContractReason_Delete";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete keys on RdCode only.
                    DbParams.ProcParamters = "@RdCode";

                    break;

                case DbParamtersEnum.Filter:

                    DbParams.CommandText = "Proc_Incident_ContractReason_Filter";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@SQLEx";

                    // Gives an empty string when Item.SQLEx is null, so SQLEx is always added with
                    // a value.
                    FilterFields = GetFilterFields();
                    DbParams.Add("SQLEx", FilterFields, 1000);

                    break;

                case DbParamtersEnum.UpdateState:

                    // UpdateState adds nothing of its own, so only the four field parameters end
                    // up in the result.
                    break;
            }

            // The three codes are added with the number 36, and IsDelete with SqlDbType.Int.
            DbParams.Add("RdCode", Item.RdCode, 36);
            DbParams.Add("ContractCode", Item.ContractCode, 36);
            DbParams.Add("ReasonCode", Item.ReasonCode, 36);
            DbParams.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.Int);


            return DbParams;
        }

        /// <summary>
        /// 获取过滤条件 
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");

            // The whole filter is SQLEx's text, or empty when SQLEx is null.
            if (mItem.SQLEx != null)
            {
                SQLString.Append(mItem.SQLEx.ToString());
            }

            return SQLString.ToString();
        }
    }
}
