/*
 * Builds stored-procedure parameters for one task-to-company link record held in Item.
 * SQLParamters selects the procedure and @-name list by operation, then adds all five columns of
 * Item. For Filter it first composes a condition from the link key and Item.SQLEx through
 * GetFilterFields.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Incident;

namespace RuleDataAchieve.Incident
{
    public class RDAIncidentTaskCompany
    {
        TbIncidentTaskCompany mItem;
        /// <summary>
        /// Starts with an empty record so SQLParamters can run before any column is set.
        /// </summary>
        public RDAIncidentTaskCompany()
        {
              Item = new TbIncidentTaskCompany();
        }
        public TbIncidentTaskCompany Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SB = new StringBuilder("");

            DbParamters Prms = new DbParamters();
            string FilterSQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                     	Prms.CommandText = "Proc_Incident_TaskCompany_Insert";
                        Prms.CommandType = System.Data.CommandType.StoredProcedure;
                        Prms.ProcParamters = "@TaskCompanyCode,@TaskCode,@CompanyCode,@Type,@IsDelete";
                     break;
                case DbParamtersEnum.Update:
                     	Prms.CommandText = "Proc_Incident_TaskCompany_Update";
                        Prms.CommandType = System.Data.CommandType.StoredProcedure;
                        Prms.ProcParamters = "@TaskCompanyCode,@TaskCode,@CompanyCode,@Type,@IsDelete";
                     break;
                case DbParamtersEnum.Delete:
                      Prms.CommandText = "Proc_Incident_TaskCompany_Delete";
                      Prms.CommandType = System.Data.CommandType.StoredProcedure;
                      Prms.ProcParamters = "@TaskCompanyCode";
                    break;
                // DeleteAll passes TaskCode rather than the link key TaskCompanyCode, so the
                // procedure receives the parent task's code.
                case DbParamtersEnum.DeleteAll:
                      Prms.CommandText = "Proc_Incident_TaskCompany_DeleteALL";
                      Prms.CommandType = System.Data.CommandType.StoredProcedure;
                      Prms.ProcParamters = "@TaskCode";
                    break;
                case DbParamtersEnum.Filter:
                      Prms.CommandText = "Proc_Incident_TaskCompany_Filter";
                      Prms.CommandType = System.Data.CommandType.StoredProcedure;
                      Prms.ProcParamters = "@SQLEx";
                      FilterSQLEx = GetFilterFields();
                      Prms.Add("SQLEx", FilterSQLEx,1000);
                    break;
                // UpdateState sets no procedure; only the column parameters below are added.
                case DbParamtersEnum.UpdateState:
                    break;

            }
            // All columns are added for every operation; the names match the ProcParamters entries
            // without the @.
            Prms.Add("TaskCompanyCode", Item.TaskCompanyCode, 36);
            Prms.Add("TaskCode", Item.TaskCode, 36);
            Prms.Add("CompanyCode", Item.CompanyCode, 36);
            Prms.Add("Type", Item.Type, 50);
            Prms.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.Int);
         
            return Prms;
        }
        /// <summary>
        /// Joins up to two fragments: the key condition first, then Item.SQLEx as it is. Single
        /// quotes in the key are doubled so the value stays one SQL literal; for example
        /// TaskCompanyCode A'1 with SQLEx " And Type='x'" gives " And TaskCompanyCode='A''1' And
        /// Type='x'". With both null the result is empty.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SB = new StringBuilder("");
            if (mItem.TaskCompanyCode != null) 
            {
                SB.Append(" And TaskCompanyCode='"+ mItem.TaskCompanyCode.ToString().Replace("'", "''")+"'");
            }
            if (mItem.SQLEx != null)
            {
                SB.Append(mItem.SQLEx.ToString());
            }
            return SB.ToString();
        }
    }
}
