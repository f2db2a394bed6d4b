/*
 * Builds stored-procedure parameters for one task-level record held in Item, choosing the
 * procedure and @-name list by operation and then adding all six columns. For Filter,
 * GetFilterFields turns the TaskCode key and Item.SQLEx into one condition string passed as SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Incident;

namespace RuleDataAchieve.Incident
{
    public class RDAIncidentTaskLevel
    {
        TbIncidentTaskLevel mItem;
        public RDAIncidentTaskLevel()
        {
              Item = new TbIncidentTaskLevel();
        }
        public TbIncidentTaskLevel Item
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
                // Insert and Update name the same six columns and differ only in the procedure.
                case DbParamtersEnum.Insert:
                     	Prms.CommandText = "Proc_Incident_TaskLevel_Insert";
                        Prms.CommandType = System.Data.CommandType.StoredProcedure;
                        Prms.ProcParamters = "@TaskCode,@TaskType,@TaskSort,@TaskName,@Memo,@IsDelete";
                     break;
                case DbParamtersEnum.Update:
                     	Prms.CommandText = "Proc_Incident_TaskLevel_Update";
                        Prms.CommandType = System.Data.CommandType.StoredProcedure;
                        Prms.ProcParamters = "@TaskCode,@TaskType,@TaskSort,@TaskName,@Memo,@IsDelete";
                     break;
                case DbParamtersEnum.Delete:
                      Prms.CommandText = "Proc_Incident_TaskLevel_Delete";
                      Prms.CommandType = System.Data.CommandType.StoredProcedure;
                      Prms.ProcParamters = "@TaskCode";
                    break;
                // The condition is added before the column parameters, with a length of 1000.
                case DbParamtersEnum.Filter:
                      Prms.CommandText = "Proc_Incident_TaskLevel_Filter";
                      Prms.CommandType = System.Data.CommandType.StoredProcedure;
                      Prms.ProcParamters = "@SQLEx";
                      FilterSQLEx = GetFilterFields();
                      Prms.Add("SQLEx", FilterSQLEx,1000);
                    break;
                // UpdateState has no procedure of its own here; only the column parameters are
                // added.
                case DbParamtersEnum.UpdateState:
                    break;

            }
            // Each column is added whatever the operation. TaskSort and IsDelete go as Int, and
            // the rest go with a text length.
            Prms.Add("TaskCode", Item.TaskCode, 36);
            Prms.Add("TaskType", Item.TaskType, 36);
            Prms.Add("TaskSort", Item.TaskSort, System.Data.SqlDbType.Int);
            Prms.Add("TaskName", Item.TaskName, 36);
            Prms.Add("Memo", Item.Memo, 3999);
            Prms.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.Int);
         
            return Prms;
        }
        /// <summary>
        /// Puts the key condition first, then SQLEx unchanged. Quotes in TaskCode are doubled, so
        /// L'1 becomes " And TaskCode='L''1'". The key part is left out when TaskCode is null, and
        /// the whole result is empty when both are null.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SB = new StringBuilder("");
            if (mItem.TaskCode != null) 
            {
                SB.Append(" And TaskCode='"+ mItem.TaskCode.ToString().Replace("'", "''")+"'");
            }
            if (mItem.SQLEx != null)
            {
                SB.Append(mItem.SQLEx.ToString());
            }
            return SB.ToString();
        }
    }
}
