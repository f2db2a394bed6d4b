/*
 * Wraps one reason-to-role record (TbIncidentReasonRole) and builds a call description for the
 * Proc_Incident_ReasonRole_* stored procedures. SQLParamters chooses the procedure and
 * parameter-name list by DbParamtersEnum, then adds the five record fields for every type. Besides
 * Delete by DealCode, it offers DeleteAll keyed by ReasonCode. For Filter, GetFilterFields
 * prefixes Item.SQLEx with a DealCode clause when DealCode is set.
 */
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Incident
{
    /// <summary>
    /// 原因与角色对应表  
    /// </summary>
    public class RDAIncidentReasonRole
    {
        /// <summary>
        /// GetFilterFields reads this directly, so Item must not be null.
        /// </summary>
        private DBComTables.Incident.TbIncidentReasonRole mItem;

        /// <summary>
        /// 对象初始化
        /// </summary>
        public RDAIncidentReasonRole()
        {
            Item = new DBComTables.Incident.TbIncidentReasonRole();
        }

        /// <summary>
        /// 原因与角色对应表  
        /// </summary>
        public DBComTables.Incident.TbIncidentReasonRole Item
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

            // Type selects only the command and name list. The five field parameters follow in all
            // cases.
            switch (Type)
            {
                case DbParamtersEnum.Insert:

                    DbParams.CommandText = "Proc_Incident_ReasonRole_Insert";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update list the five names in the same order as the Add calls
                    // below.
                    DbParams.ProcParamters = "@DealCode,@ReasonCode,@TypeCode,@RoleCode,@IsDelete";

                    break;

                case DbParamtersEnum.Update:

                    DbParams.CommandText = "Proc_Incident_ReasonRole_Update";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@DealCode,@ReasonCode,@TypeCode,@RoleCode,@IsDelete";

                    break;

                case DbParamtersEnum.Delete:

                    DbParams.CommandText = "Proc_Incident_ReasonRole_Delete";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete removes by DealCode alone.
                    DbParams.ProcParamters = "@DealCode";

                    break;

                case DbParamtersEnum.DeleteAll:

                    // DeleteAll names ReasonCode instead of DealCode, so the caller sets
                    // Item.ReasonCode for it.
                    DbParams.CommandText = "Proc_Incident_ReasonRole_DeleteALL";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@ReasonCode";

                    break;

                case DbParamtersEnum.Filter:

                    DbParams.CommandText = "Proc_Incident_ReasonRole_Filter";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@SQLEx";

                    FilterFields = GetFilterFields();
                    DbParams.Add("SQLEx", FilterFields, 1000);

                    break;

                case DbParamtersEnum.UpdateState:

                    // UpdateState sets no command, so only field parameters are returned.
                    break;
            }

            // TypeCode is added with the number 12, the other codes with 36, and IsDelete as Int.
            DbParams.Add("DealCode", Item.DealCode, 36);
            DbParams.Add("ReasonCode", Item.ReasonCode, 36);
            DbParams.Add("TypeCode", Item.TypeCode, 12);
            DbParams.Add("RoleCode", Item.RoleCode, 36);
            DbParams.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.Int);


            return DbParams;
        }

        /// <summary>
        /// 获取过滤条件 
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");

            // Quotes in DealCode are doubled. For example, DealCode x'y gives " And
            // DealCode='x''y'".
            if (mItem.DealCode != null)
            {
                SQLString.Append(" And DealCode='" + mItem.DealCode.ToString().Replace("'", "''") + "'");
            }

            // Appended straight after the DealCode clause, so SQLEx needs its own leading " And ".
            // If both are null the result is empty.
            if (mItem.SQLEx != null)
            {
                SQLString.Append(mItem.SQLEx.ToString());
            }

            return SQLString.ToString();
        }
    }
}
