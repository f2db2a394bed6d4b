/*
 * Builds stored-procedure parameters for one record held in Item that ties a TaskCode to a
 * ReasonCode with TaskHours, keyed by RdCode. SQLParamters picks the procedure and @-name list by
 * operation and then adds all six columns. For Filter it first builds a condition from RdCode and
 * Item.SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Incident;

namespace RuleDataAchieve.Incident
{
    public class RDAIncidentTaskLevelReason
    {
        TbIncidentTaskLevelReason mItem;
        public RDAIncidentTaskLevelReason()
        {
              Item = new TbIncidentTaskLevelReason();
        }
        public TbIncidentTaskLevelReason Item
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
                // Insert and Update name the same columns; only the procedure differs.
                case DbParamtersEnum.Insert:
                     	Prms.CommandText = "Proc_Incident_TaskLevelReason_Insert";
                        Prms.CommandType = System.Data.CommandType.StoredProcedure;
                        Prms.ProcParamters = "@RdCode,@TaskCode,@ReasonCode,@TaskHours,@Memo,@IsDelete";
                     break;
                case DbParamtersEnum.Update:
                     	Prms.CommandText = "Proc_Incident_TaskLevelReason_Update";
                        Prms.CommandType = System.Data.CommandType.StoredProcedure;
                        Prms.ProcParamters = "@RdCode,@TaskCode,@ReasonCode,@TaskHours,@Memo,@IsDelete";
                     break;
                // Delete names only the RdCode key.
                case DbParamtersEnum.Delete:
                      Prms.CommandText = "Proc_Incident_TaskLevelReason_Delete";
                      Prms.CommandType = System.Data.CommandType.StoredProcedure;
                      Prms.ProcParamters = "@RdCode";
                    break;
                // The condition goes in ahead of the column parameters, with a length of 1000.
                case DbParamtersEnum.Filter:
                      Prms.CommandText = "Proc_Incident_TaskLevelReason_Filter";
                      Prms.CommandType = System.Data.CommandType.StoredProcedure;
                      Prms.ProcParamters = "@SQLEx";
                      FilterSQLEx = GetFilterFields();
                      Prms.Add("SQLEx", FilterSQLEx,1000);
                    break;
                // UpdateState sets no procedure here, leaving the DbParamters command fields as
                // constructed while the columns are still added.
                case DbParamtersEnum.UpdateState:
                    break;

            }
            Prms.Add("RdCode", Item.RdCode, 36);
            Prms.Add("TaskCode", Item.TaskCode, 36);
            Prms.Add("ReasonCode", Item.ReasonCode, 36);
            // TaskHours goes as an Int, like IsDelete; the code columns and Memo go with a text
            // length.
            Prms.Add("TaskHours", Item.TaskHours, System.Data.SqlDbType.Int);
            Prms.Add("Memo", Item.Memo, 3999);
            Prms.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.Int);
         
            return Prms;
        }
        /// <summary>
        /// Puts the key condition first, then SQLEx as given. For RdCode R'7 the fragment is " And
        /// RdCode='R''7'"; a null RdCode drops it, so only SQLEx, or nothing, is returned.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SB = new StringBuilder("");
            if (mItem.RdCode != null) 
            {
                SB.Append(" And RdCode='"+ mItem.RdCode.ToString().Replace("'", "''")+"'");
            }
            if (mItem.SQLEx != null)
            {
                SB.Append(mItem.SQLEx.ToString());
            }
            return SB.ToString();
        }
    }
}
