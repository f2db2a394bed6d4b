/*
 * Builds the stored-procedure call for the entity in Item, made of ThreeCompanyCode, CommID, Name
 * and IsDelete. SQLParamters sets the procedure and its parameter names by operation, and for
 * Filter it uses a condition string from GetFilterFields. All four field parameters are then added
 * whatever the operation.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.Incident;

namespace RuleDataAchieve.Incident
{
    public class RDAIncidentThreeCompany
    {
        /// <summary>
        /// Source of every parameter value and of the filter text.
        /// </summary>
        private TbIncidentThreeCompany mItem;
        public RDAIncidentThreeCompany()
        {
            Item = new TbIncidentThreeCompany();
        }
        public TbIncidentThreeCompany Item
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
                    result.CommandText = "Proc_Incident_ThreeCompany_Insert";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name all four fields, including IsDelete, while Delete
                    // names only ThreeCompanyCode.
                    result.ProcParamters = "@ThreeCompanyCode,@CommID,@Name,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    result.CommandText = "Proc_Incident_ThreeCompany_Update";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@ThreeCompanyCode,@CommID,@Name,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    result.CommandText = "Proc_Incident_ThreeCompany_Delete";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@ThreeCompanyCode";
                    break;
                case DbParamtersEnum.Filter:
                    result.CommandText = "Proc_Incident_ThreeCompany_Filter";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@SQLEx";
                    // The condition comes from SQLEx alone. No clause is built from
                    // ThreeCompanyCode.
                    SQLEx = GetFilterFields();
                    result.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Added for any Type. CommID passes BigInt and IsDelete passes Int.
            result.Add("ThreeCompanyCode", Item.ThreeCompanyCode, 36);
            result.Add("CommID", Item.CommID, SqlDbType.BigInt);
            result.Add("Name", Item.Name, 50);
            result.Add("IsDelete", Item.IsDelete, SqlDbType.Int);
            return result;
        }
        private string GetFilterFields()
        {
            StringBuilder sqlstr = new StringBuilder("");
            // A null SQLEx gives no condition. Otherwise the caller text goes through unchanged.
            if (mItem.SQLEx != null)
            {
                sqlstr.Append(mItem.SQLEx.ToString());
            }
            return sqlstr.ToString();
        }
    }
}
