/*
 * Turns the incident object link record held in Item into a DbParamters set for one stored
 * procedure. The record pairs an ObjectID with an IncidentID under a CommID. The caller fills
 * Item, then calls SQLParamters with the wanted operation. The switch sets the procedure and
 * @-name list, and then all five fields of Item are added whatever the case. Filter and GetMaxNum
 * also send a condition string from GetFilterFields as SQLEx.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRIncidentAcceptObject
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly, so it must be set before
        /// Filter or GetMaxNum is requested.
        /// </summary>
        private TbHSPRIncidentAcceptObject mItem;

        public RDAHSPRIncidentAcceptObject()
        {
            // Starts with an empty record so parameters can be built on a fresh instance.
            Item = new TbHSPRIncidentAcceptObject();
        }

        public TbHSPRIncidentAcceptObject Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLTxt = new StringBuilder("");
            DbParamters Parm = new DbParamters();

            String FilterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Parm.CommandText = "Proc_HSPR_IncidentAcceptObject_Insert";
                    Parm.CommandType = CommandType.StoredProcedure;
                    // Insert names IncidentAcceptObjectID too, so the key value comes from Item.
                    Parm.ProcParamters = "@IncidentAcceptObjectID,@ObjectID,@IncidentID,@IsDelete,@CommID";
                    break;
                case DbParamtersEnum.Update:
                    Parm.CommandText = "Proc_HSPR_IncidentAcceptObject_Update";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@IncidentAcceptObjectID,@ObjectID,@IncidentID,@IsDelete,@CommID";
                    break;
                case DbParamtersEnum.Delete:
                    Parm.CommandText = "Proc_HSPR_IncidentAcceptObject_Delete";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@IncidentAcceptObjectID";
                    break;
                // Removes by IncidentID rather than by the row key, so it targets all links of one
                // incident.
                case DbParamtersEnum.DeleteAll:
                    Parm.CommandText = "Proc_HSPR_IncidentAcceptObject_DeleteALL";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@IncidentID";
                    break;
                case DbParamtersEnum.Filter:
                    Parm.CommandText = "Proc_HSPR_IncidentAcceptObject_Filter";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();
                    Parm.Add("SQLEx", FilterFields, 1000);
                    break;
                // The enum value is GetMaxNum but the procedure ends in GetMaxID. It takes CommID
                // plus the condition string.
                case DbParamtersEnum.GetMaxNum:
                    Parm.CommandText = "Proc_HSPR_IncidentAcceptObject_GetMaxID";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@CommID,@SQLEx";
                    FilterFields = GetFilterFields();
                    Parm.Add("SQLEx", FilterFields, 1000);
                    break;
                // Sets no command, so only the five field parameters below are added.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These five are added for every case, including ones whose ProcParamters list names
            // only one of them.
            Parm.Add("IncidentAcceptObjectID", Item.IncidentAcceptObjectID, SqlDbType.BigInt);
            Parm.Add("ObjectID", Item.ObjectID, SqlDbType.BigInt);
            Parm.Add("IncidentID", Item.IncidentID, SqlDbType.BigInt);
            Parm.Add("IsDelete", Item.IsDelete, SqlDbType.Int);
            Parm.Add("CommID", Item.CommID, SqlDbType.Int);



            return Parm;
        }



        private string GetFilterFields()
        {
            StringBuilder SQLTxt = new StringBuilder("");

            // The column is qualified with the table name Tb_HSPR_IncidentAcceptObject. For
            // example, key 7 gives " And Tb_HSPR_IncidentAcceptObject.IncidentAcceptObjectID='7'".
            // A zero key adds nothing.
            if (mItem.IncidentAcceptObjectID != 0)
            {
                SQLTxt.Append(" And Tb_HSPR_IncidentAcceptObject.IncidentAcceptObjectID='" + mItem.IncidentAcceptObjectID.ToString() + "'");
            }
            // SQLEx follows the key condition as given. If the key is 0 and SQLEx is null, the
            // result is empty.
            if (mItem.SQLEx != null)
            {
                SQLTxt.Append(mItem.SQLEx.ToString());
            }
            return SQLTxt.ToString();
        }

    }
}
