/*
 * Builds stored-procedure parameters for one record held in Item that pairs an RdCode with a
 * RoleCode under its own LRCode key. RdCode is the same name that RDAIncidentTaskLevelReason uses
 * as its record key. SQLParamters chooses the procedure and @-name list by operation, then adds
 * all four columns. For Filter it first gets a condition from GetFilterFields.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Incident;

namespace RuleDataAchieve.Incident
{
    public class RDAIncidentTaskLevelRole
    {
        TbIncidentTaskLevelRole mItem;
        public RDAIncidentTaskLevelRole()
        {
              Item = new TbIncidentTaskLevelRole();
        }
        public TbIncidentTaskLevelRole Item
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
                     	Prms.CommandText = "Proc_Incident_TaskLevelRole_Insert";
                        Prms.CommandType = System.Data.CommandType.StoredProcedure;
                        Prms.ProcParamters = "@LRCode,@RdCode,@RoleCode,@IsDelete";
                     break;
                case DbParamtersEnum.Update:
                     	Prms.CommandText = "Proc_Incident_TaskLevelRole_Update";
                        Prms.CommandType = System.Data.CommandType.StoredProcedure;
                        Prms.ProcParamters = "@LRCode,@RdCode,@RoleCode,@IsDelete";
                     break;
                case DbParamtersEnum.Delete:
                      Prms.CommandText = "Proc_Incident_TaskLevelRole_Delete";
                      Prms.CommandType = System.Data.CommandType.StoredProcedure;
                      Prms.ProcParamters = "@LRCode";
                    break;
                // DeleteAll is keyed by RdCode instead of LRCode, so the procedure receives the
                // code shared by the role rows rather than one row's key.
                case DbParamtersEnum.DeleteAll:
                      Prms.CommandText = "Proc_Incident_TaskLevelRole_DeleteALL";
                      Prms.CommandType = System.Data.CommandType.StoredProcedure;
                      Prms.ProcParamters = "@RdCode";
                    break;
                // The condition is added ahead of the columns with a length of 1000.
                case DbParamtersEnum.Filter:
                      Prms.CommandText = "Proc_Incident_TaskLevelRole_Filter";
                      Prms.CommandType = System.Data.CommandType.StoredProcedure;
                      Prms.ProcParamters = "@SQLEx";
                      FilterSQLEx = GetFilterFields();
                      Prms.Add("SQLEx", FilterSQLEx,1000);
                    break;
                // No procedure is set for UpdateState; only the columns below are added.
                case DbParamtersEnum.UpdateState:
                    break;

            }
            // All four columns go with every operation; the names match ProcParamters without the
            // @.
            Prms.Add("LRCode", Item.LRCode, 36);
            Prms.Add("RdCode", Item.RdCode, 36);
            Prms.Add("RoleCode", Item.RoleCode, 36);
            Prms.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.Int);
         
            return Prms;
        }
        /// <summary>
        /// Puts the key condition first, then SQLEx unchanged. Quotes in LRCode are doubled, so a'b
        /// becomes " And LRCode='a''b'". A null LRCode skips the key part.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SB = new StringBuilder("");
            if (mItem.LRCode != null) 
            {
                SB.Append(" And LRCode='"+ mItem.LRCode.ToString().Replace("'", "''")+"'");
            }
            if (mItem.SQLEx != null)
            {
                SB.Append(mItem.SQLEx.ToString());
            }
            return SB.ToString();
        }
    }
}
