/*
 * Builds stored-procedure parameters for entries tied to a work record through WorkRecord_InfoId.
 * Each call to SQLParamters reads the current Item, chooses the procedure by Type, and adds all
 * five fields.
 */
using System;
using System.Text;
using System.Data;

using KernelDev.DataAccess;
using DBComTables.OAPublicWork;

namespace RuleDataAchieve.OAPublicWork
{
    public class RDAOAPublicWorkWorkRecordIdea
    {
        #region Instance members

        private TbOAPublicWorkWorkRecordIdea mItem;
        /// <summary>
        /// Item begins as a new empty entry, so parameters can be built before a caller assigns
        /// one.
        /// </summary>
        public RDAOAPublicWorkWorkRecordIdea()
        {
            Item = new TbOAPublicWorkWorkRecordIdea();
        }

        public TbOAPublicWorkWorkRecordIdea Item
        {
            get
            {
                return this.mItem;
            }
            set
            {
                this.mItem = value;
            }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters cps = new DbParamters();
            string sqlWhere = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    cps.CommandText = "Proc_OAPublicWork_WorkRecordIdea_Insert";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@WorkRecord_InfoId,@UserCode,@IdeaContent,@WriteDate";
                    break;
                case DbParamtersEnum.Update:
                    cps.CommandText = "Proc_OAPublicWork_WorkRecordIdea_Update";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@InfoId,@WorkRecord_InfoId,@UserCode,@IdeaContent,@WriteDate";
                    break;
                // Delete's list holds only @InfoId, but the other four values are still added
                // below.
                case DbParamtersEnum.Delete:
                    cps.CommandText = "Proc_OAPublicWork_WorkRecordIdea_Delete";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    cps.CommandText = "Proc_OAPublicWork_WorkRecordIdea_Filter";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@SQLEx";
                    // With Filter the object gets @SQLEx first and then the five field values, six
                    // in all.
                    sqlWhere = GetFilterFields();
                    cps.Add("SQLEx", sqlWhere, 1000);
                    break;
                // UpdateState sets no procedure, so only the field values come back.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            cps.Add("InfoId", this.Item.InfoId, SqlDbType.Int);
            // WorkRecord_InfoId is the integer link to the parent work record; it is sent as
            // SqlDbType.Int like InfoId.
            cps.Add("WorkRecord_InfoId", this.Item.WorkRecord_InfoId, SqlDbType.Int);
            cps.Add("UserCode", this.Item.UserCode, 20);
            cps.Add("IdeaContent", this.Item.IdeaContent, 1000);
            cps.Add("WriteDate", this.Item.WriteDate, SqlDbType.DateTime);

            return cps;
        }

        /// <summary>
        /// Turns Item.SQLEx into text, using an empty string when it is null.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            if (this.mItem.SQLEx != null)
            { sb.Append(this.mItem.SQLEx.ToString()); }
            return sb.ToString();
        }

        #endregion
    }
}
