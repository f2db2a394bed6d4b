/*
 * Builds the stored-procedure call for the entity in Item, made of UsualCode, InfoType, InfoSort,
 * InfoContent and CommID. SQLParamters chooses the procedure and its parameter names by operation,
 * and Filter takes its condition from GetFilterFields. All five field parameters are added
 * afterwards for any operation.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.Incident;

namespace RuleDataAchieve.Incident
{
    public class RDAIncidentUsual
    {
        /// <summary>
        /// Source of the parameter values and of the filter text.
        /// </summary>
        private TbIncidentUsual mItem;
        public RDAIncidentUsual()
        {
            Item = new TbIncidentUsual();
        }
        public TbIncidentUsual Item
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
                    result.CommandText = "Proc_Incident_Usual_Insert";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name all five fields, while Delete names only UsualCode.
                    result.ProcParamters = "@UsualCode,@InfoType,@InfoSort,@InfoContent,@CommID";
                    break;
                case DbParamtersEnum.Update:
                    result.CommandText = "Proc_Incident_Usual_Update";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@UsualCode,@InfoType,@InfoSort,@InfoContent,@CommID";
                    break;
                case DbParamtersEnum.Delete:
                    result.CommandText = "Proc_Incident_Usual_Delete";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@UsualCode";
                    break;
                case DbParamtersEnum.Filter:
                    result.CommandText = "Proc_Incident_Usual_Filter";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@SQLEx";
                    // The condition comes only from SQLEx. No UsualCode clause is built, so a key
                    // filter must be written by the caller.
                    SQLEx = GetFilterFields();
                    result.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Added after the switch, so these are present for any Type. A null Item throws here.
            result.Add("UsualCode", Item.UsualCode, 36);
            result.Add("InfoType", Item.InfoType, 36);
            result.Add("InfoSort", Item.InfoSort, SqlDbType.Int);
            result.Add("InfoContent", Item.InfoContent, 3999);
            result.Add("CommID", Item.CommID, 3999);
            return result;
        }
        private string GetFilterFields()
        {
            StringBuilder sqlstr = new StringBuilder("");
            // A null SQLEx leaves the condition empty. Otherwise the caller text is passed on
            // unchanged.
            if (mItem.SQLEx != null)
            {
                sqlstr.Append(mItem.SQLEx.ToString());
            }
            return sqlstr.ToString();
        }
    }
}
