/*
 * Builds the stored-procedure call for the entity in Item, which carries CBCode, ContractCode and
 * BuildID. SQLParamters sets the procedure and its parameter names by operation, with Filter
 * taking its condition from GetFilterFields. All three field parameters are then added for any
 * operation.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.Incident;

namespace RuleDataAchieve.Incident
{
    public class RDAIncidentContractBuild
    {
        /// <summary>
        /// Source of every parameter value and of the filter text.
        /// </summary>
        private TbIncidentContractBuild mItem;
        public RDAIncidentContractBuild()
        {
            Item = new TbIncidentContractBuild();
        }
        public TbIncidentContractBuild Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sqlstr = new StringBuilder("");
            DbParamters result = new DbParamters();
            string SQLEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    result.CommandText = "Proc_Incident_ContractBuild_Insert";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@CBCode,@ContractCode,@BuildID";
                    break;
                case DbParamtersEnum.Update:
                    result.CommandText = "Proc_Incident_ContractBuild_Update";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@CBCode,@ContractCode,@BuildID";
                    break;
                case DbParamtersEnum.Delete:
                    result.CommandText = "Proc_Incident_ContractBuild_Delete";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete uses CBCode alone as the key.
                    result.ProcParamters = "@CBCode";
                    break;
                case DbParamtersEnum.Filter:
                    result.CommandText = "Proc_Incident_ContractBuild_Filter";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@SQLEx";
                    // The condition here comes only from SQLEx. No CBCode clause is built, so a
                    // filter by key has to be written into SQLEx by the caller.
                    SQLEx = GetFilterFields();
                    result.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Added for any Type. CBCode and ContractCode pass 36 and BuildID passes BigInt.
            result.Add("CBCode", Item.CBCode, 36);
            result.Add("ContractCode", Item.ContractCode, 36);
            result.Add("BuildID", Item.BuildID, SqlDbType.BigInt);
            return result;
        }
        private string GetFilterFields()
        {
            StringBuilder sqlstr = new StringBuilder("");
            // A null SQLEx yields no condition text. Otherwise the text is passed on unchanged.
            if (mItem.SQLEx != null)
            {
                sqlstr.Append(mItem.SQLEx.ToString());
            }
            return sqlstr.ToString();
        }
    }
}
