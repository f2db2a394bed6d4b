/*
 * Builds stored-procedure parameters for one document-approval record linked to a flow sort
 * through Tb_WorkFlow_FlowSort_InfoId. A caller fills Item, then calls SQLParamters with a Type.
 * It gets back the procedure name, its @-name list and values for all seventeen fields. For
 * Filter, GetFilterFields supplies the @SQLEx text.
 */
using System;
using System.Text;
using System.Data;

using KernelDev.DataAccess;
using DBComTables.OAPublicWork;

namespace RuleDataAchieve.OAPublicWork
{
    public class RDAOOAPublicWorkDocumentApproval
    {
        #region Instance members

        private TbOAPublicWorkDocumentApproval mItem;
        /// <summary>
        /// Assigns a new empty approval record, so SQLParamters can run before a caller supplies
        /// one.
        /// </summary>
        public RDAOOAPublicWorkDocumentApproval()
        {
            Item = new TbOAPublicWorkDocumentApproval();
        }

        /// <summary>
        /// Assigning null here makes the next SQLParamters call fail, because every branch reads
        /// Item's fields.
        /// </summary>
        public TbOAPublicWorkDocumentApproval Item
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
                    cps.CommandText = "Proc_OAPublicWork_DocumentApproval_Insert";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@Tb_WorkFlow_FlowSort_InfoId,@UserName,@WorkStartDate,@FileTitle,@DispatchUnits,@IsSign,@SignDepartment,@FileCode,@FileCount,@Nervous,@FileSecret,@MainDelivery,@CopyDelivery,@WriteDate,@InfoContent,@DocumentUrl";
                    break;
                case DbParamtersEnum.Update:
                    cps.CommandText = "Proc_OAPublicWork_DocumentApproval_Update";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@InfoId,@Tb_WorkFlow_FlowSort_InfoId,@UserName,@WorkStartDate,@FileTitle,@DispatchUnits,@IsSign,@SignDepartment,@FileCode,@FileCount,@Nervous,@FileSecret,@MainDelivery,@CopyDelivery,@WriteDate,@InfoContent,@DocumentUrl";
                    break;
                // Delete's list is just @InfoId, but the sixteen other values still follow.
                case DbParamtersEnum.Delete:
                    cps.CommandText = "Proc_OAPublicWork_DocumentApproval_Delete";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    cps.CommandText = "Proc_OAPublicWork_DocumentApproval_Filter";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@SQLEx";
                    // Filter adds @SQLEx before the fields, 18 parameters in all.
                    sqlWhere = GetFilterFields();
                    cps.Add("SQLEx", sqlWhere, 1000);
                    break;
                // UpdateState sets no procedure name, so the object holds only field values.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            cps.Add("InfoId", this.Item.InfoId, SqlDbType.Int);
            cps.Add("Tb_WorkFlow_FlowSort_InfoId", this.Item.Tb_WorkFlow_FlowSort_InfoId, SqlDbType.Int);
            // This record carries UserName rather than the UserCode used by the other tables here;
            // it still passes 20 in place of a type.
            cps.Add("UserName", this.Item.UserName, 20);
            cps.Add("WorkStartDate", this.Item.WorkStartDate, SqlDbType.DateTime);
            // FileTitle passes 4000 and SignDepartment 3999; WorkStartDate and WriteDate are the
            // two DateTime fields.
            cps.Add("FileTitle", this.Item.FileTitle, 4000);
            cps.Add("DispatchUnits", this.Item.DispatchUnits, 500);
            cps.Add("IsSign", this.Item.IsSign, 50);
            cps.Add("SignDepartment", this.Item.SignDepartment, 3999);
            cps.Add("FileCode", this.Item.FileCode, 100);
            cps.Add("FileCount", this.Item.FileCount, 100);
            cps.Add("Nervous", this.Item.Nervous, 20);
            cps.Add("FileSecret", this.Item.FileSecret, 20);
            cps.Add("MainDelivery", this.Item.MainDelivery, 500);
            cps.Add("CopyDelivery", this.Item.CopyDelivery, 500);
            cps.Add("WriteDate", this.Item.WriteDate, SqlDbType.DateTime);
            cps.Add("InfoContent", this.Item.InfoContent, SqlDbType.Text);
            cps.Add("DocumentUrl", this.Item.DocumentUrl, 2000);

            return cps;
        }

        /// <summary>
        /// Produces Item.SQLEx as text, or an empty string for null.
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
