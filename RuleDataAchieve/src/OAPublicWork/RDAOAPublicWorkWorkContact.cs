/*
 * Builds the stored-procedure call for one work-contact record. A caller fills Item, then calls
 * SQLParamters with Insert, Update, Delete or Filter and gets back a DbParamters holding the
 * procedure name, its @-name list and a value for every field of Item. Item is the only state, and
 * it is read at call time, so any field change shows up in the next call.
 */
using System;
using System.Text;
using System.Data;

using KernelDev.DataAccess;
using DBComTables.OAPublicWork;

namespace RuleDataAchieve.OAPublicWork
{
    public class RDAOAPublicWorkWorkContact
    {
        #region Instance members

        private TbOAPublicWorkWorkContact mItem;
        /// <summary>
        /// Item starts as an empty table object, so SQLParamters can run before any Item is
        /// assigned.
        /// </summary>
        public RDAOAPublicWorkWorkContact()
        {
            Item = new TbOAPublicWorkWorkContact();
        }

        /// <summary>
        /// The setter accepts null, but every branch of SQLParamters reads Item's fields, so Item
        /// must be set when that method runs.
        /// </summary>
        public TbOAPublicWorkWorkContact Item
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
                    cps.CommandText = "Proc_OAPublicWork_WorkContact_Insert";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@Title,@WorkSper,@Ask,@ConferenceEndDate,@WorkEndDate,@ContactImportant,@InfoContent,@DocumentUrl,@ArrangeDate,@AssumeDepart,@AssumeUser,@CooperDepart,@CooperUser,@ContactUser";
                    break;
                case DbParamtersEnum.Update:
                    cps.CommandText = "Proc_OAPublicWork_WorkContact_Update";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@InfoId,@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@Title,@WorkSper,@Ask,@ConferenceEndDate,@WorkEndDate,@ContactImportant,@InfoContent,@DocumentUrl,@ArrangeDate,@AssumeDepart,@AssumeUser,@CooperDepart,@CooperUser,@ContactUser";
                    break;
                case DbParamtersEnum.Delete:
                    cps.CommandText = "Proc_OAPublicWork_WorkContact_Delete";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@InfoId";
                    break;
                // Filter adds @SQLEx before the field values, which gives 18 parameters in all,
                // though its name list holds only @SQLEx.
                case DbParamtersEnum.Filter:
                    cps.CommandText = "Proc_OAPublicWork_WorkContact_Filter";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@SQLEx";
                    sqlWhere = GetFilterFields();
                    cps.Add("SQLEx", sqlWhere, 1000);
                    break;
                // UpdateState sets no procedure name, type or list, so the result carries only the
                // field values.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // Integer and date fields pass an SqlDbType, text fields pass a number such as 20 or
            // 2000 in its place, and InfoContent uses SqlDbType.Text.
            cps.Add("InfoId", this.Item.InfoId, SqlDbType.Int);
            cps.Add("Tb_WorkFlow_FlowSort_InfoId", this.Item.Tb_WorkFlow_FlowSort_InfoId, SqlDbType.Int);
            cps.Add("UserCode", this.Item.UserCode, 20);
            cps.Add("Title", this.Item.Title, 100);
            cps.Add("WorkSper", this.Item.WorkSper, 50);
            cps.Add("Ask", this.Item.Ask, 50);
            cps.Add("ConferenceEndDate", this.Item.ConferenceEndDate, SqlDbType.DateTime);
            cps.Add("WorkEndDate", this.Item.WorkEndDate, SqlDbType.DateTime);
            cps.Add("ContactImportant", this.Item.ContactImportant, 20);
            cps.Add("InfoContent", this.Item.InfoContent, SqlDbType.Text);
            cps.Add("DocumentUrl", this.Item.DocumentUrl, 2000);
            cps.Add("ArrangeDate", this.Item.ArrangeDate, SqlDbType.DateTime);
            cps.Add("AssumeDepart", this.Item.AssumeDepart, 50);
            cps.Add("AssumeUser", this.Item.AssumeUser, 20);
            cps.Add("CooperDepart", this.Item.CooperDepart, 20);
            cps.Add("CooperUser", this.Item.CooperUser, 20);
            cps.Add("ContactUser", this.Item.ContactUser, 36);

            return cps;
        }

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
