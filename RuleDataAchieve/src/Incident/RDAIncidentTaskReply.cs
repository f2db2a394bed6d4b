/*
 * Builds the stored-procedure call for one reply record held in Item, made of ReplyID, ReplyCount
 * and ReplyHours. SQLParamters sets the procedure and its parameter names by operation, with
 * Filter taking its condition from GetFilterFields. All three field parameters are then added for
 * any operation.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.Incident;

namespace RuleDataAchieve.Incident
{
    public class RDAIncidentTaskReply
    {
        /// <summary>
        /// The record the parameters and the filter text are read from.
        /// </summary>
        private TbIncidentTaskReply mItem;

        public RDAIncidentTaskReply()
        {
            Item = new TbIncidentTaskReply();
        }

        public TbIncidentTaskReply Item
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
                    result.CommandText = "Proc_Incident_TaskReply_Insert";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name all three fields, while Delete names only ReplyID.
                    result.ProcParamters = "@ReplyID,@ReplyCount,@ReplyHours";

                    break;
                case DbParamtersEnum.Update:
                    result.CommandText = "Proc_Incident_TaskReply_Update";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@ReplyID,@ReplyCount,@ReplyHours";
                    break;
                case DbParamtersEnum.Delete:
                    result.CommandText = "Proc_Incident_TaskReply_Delete";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@ReplyID";
                    break;
                case DbParamtersEnum.Filter:
                    result.CommandText = "Proc_Incident_TaskReply_Filter";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // The condition holds the ReplyID clause, if any, followed by SQLEx.
                    result.Add("SQLEx", SQLEx, 1000);

                    break;
                case DbParamtersEnum.UpdateState:

                    break;

            }

            // Added for any Type. ReplyID is text and passes 50, while the two counts pass Int.
            result.Add("ReplyID", Item.ReplyID, 50);
            result.Add("ReplyCount", Item.ReplyCount, SqlDbType.Int);
            result.Add("ReplyHours", Item.ReplyHours, SqlDbType.Int);

            return result;
        }

        private string GetFilterFields()
        {
            StringBuilder sqlstr = new StringBuilder("");
            // A null ReplyID adds nothing. Otherwise its quotes are doubled: "R'2" gives " And
            // ReplyID='R''2'".
            if (mItem.ReplyID != null)
            {
                sqlstr.Append(" And ReplyID='" + mItem.ReplyID.ToString().Replace("'", "''") + "'");
            }
            // SQLEx follows the ReplyID clause unchanged. "R2" with " And ReplyHours>4" gives "
            // And ReplyID='R2' And ReplyHours>4".
            if (mItem.SQLEx != null)
            {
                sqlstr.Append(mItem.SQLEx.ToString());
            }
            return sqlstr.ToString();
        }

    }

}
