/*
 * Wraps one contract record (TbIncidentContract) and builds a call description for the
 * Proc_Incident_Contract_* stored procedures. After the caller sets Item, SQLParamters takes a
 * DbParamtersEnum. Its switch fixes the procedure name and the parameter-name list, and then all
 * eleven record fields are added whatever the type. The Filter case also adds SQLEx, built by
 * GetFilterFields from Item.SQLEx.
 */
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Incident
{
    /// <summary>
    /// 合同表 
    /// </summary>
    public class RDAIncidentContract
    {
        /// <summary>
        /// GetFilterFields dereferences this directly, so Item must not be null at call time.
        /// </summary>
        private DBComTables.Incident.TbIncidentContract mItem;

        /// <summary>
        /// 对象初始化
        /// </summary>
        public RDAIncidentContract()
        {
            Item = new DBComTables.Incident.TbIncidentContract();
        }

        /// <summary>
        /// 合同表 
        /// </summary>
        public DBComTables.Incident.TbIncidentContract Item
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

            // Only the command and name list vary with Type. The field parameters added after the
            // switch are common to every case.
            switch (Type)
            {
                case DbParamtersEnum.Insert:

                    DbParams.CommandText = "Proc_Incident_Contract_Insert";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update both list eleven names in the same order, ending with
                    // IsDelete.
                    DbParams.ProcParamters = "@ContractCode,@TypeCode,@OrganCode,@CommID,@BuildID,@ContractType,@ContractNum,@Subcontractor,@OprUser,@OprDate,@IsDelete";

                    break;

                case DbParamtersEnum.Update:

                    DbParams.CommandText = "Proc_Incident_Contract_Update";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@ContractCode,@TypeCode,@OrganCode,@CommID,@BuildID,@ContractType,@ContractNum,@Subcontractor,@OprUser,@OprDate,@IsDelete";

                    break;

                case DbParamtersEnum.Delete:

                    DbParams.CommandText = "Proc_Incident_Contract_Delete";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete keys on ContractCode, yet all eleven field parameters are still added
                    // below.
                    DbParams.ProcParamters = "@ContractCode";

                    break;

                case DbParamtersEnum.Filter:

                    DbParams.CommandText = "Proc_Incident_Contract_Filter";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@SQLEx";

                    // SQLEx is added before the field parameters, so for Filter the result holds
                    // twelve parameters.
                    FilterFields = GetFilterFields();
                    DbParams.Add("SQLEx", FilterFields, 1000);

                    break;

                case DbParamtersEnum.UpdateState:

                    // UpdateState leaves CommandText, CommandType and ProcParamters unset. Only
                    // the field parameters follow.
                    break;
            }

            // Code fields are added with the number 36, and ContractType, ContractNum and
            // Subcontractor with 50. CommID and BuildID are added as BigInt, OprDate as DateTime
            // and IsDelete as Int.
            DbParams.Add("ContractCode", Item.ContractCode, 36);
            DbParams.Add("TypeCode", Item.TypeCode, 36);
            DbParams.Add("OrganCode", Item.OrganCode, 36);
            DbParams.Add("CommID", Item.CommID, System.Data.SqlDbType.BigInt);
            DbParams.Add("BuildID", Item.BuildID, System.Data.SqlDbType.BigInt);
            DbParams.Add("ContractType", Item.ContractType, 50);
            DbParams.Add("ContractNum", Item.ContractNum, 50);
            DbParams.Add("Subcontractor", Item.Subcontractor, 50);
            DbParams.Add("OprUser", Item.OprUser, 36);
            DbParams.Add("OprDate", Item.OprDate, System.Data.SqlDbType.DateTime);
            DbParams.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.Int);


            return DbParams;
        }

        /// <summary>
        /// 获取过滤条件 
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");

          

            // With SQLEx null the filter is an empty string, otherwise SQLEx's text as is.
            if (mItem.SQLEx != null)
            {
                SQLString.Append(mItem.SQLEx.ToString());
            }

            return SQLString.ToString();
        }
    }
}
