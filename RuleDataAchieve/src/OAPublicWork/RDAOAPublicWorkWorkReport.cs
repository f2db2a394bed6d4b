/*
 * Builds stored-procedure parameters for one work report linked to a flow sort through
 * Tb_WorkFlow_FlowSort_InfoId. SQLParamters reads the current Item, picks the procedure by Type,
 * and adds all eleven fields. Filter also sends the text that GetFilterFields returns.
 */
using System;
using System.Text;
using System.Data;

using KernelDev.DataAccess;
using DBComTables.OAPublicWork;

namespace RuleDataAchieve.OAPublicWork
{
    public class RDAOAPublicWorkWorkReport
    {
        #region Instance members

        private TbOAPublicWorkWorkReport mItem;
        /// <summary>
        /// An empty report object is assigned at once, so the first call to SQLParamters has fields
        /// to read.
        /// </summary>
        public RDAOAPublicWorkWorkReport()
        {
            Item = new TbOAPublicWorkWorkReport();
        }

        public TbOAPublicWorkWorkReport Item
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
                    cps.CommandText = "Proc_OAPublicWork_WorkReport_Insert";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@Title,@ContactNervous,@InfoContent,@ReportExplain,@ReportDate,@DocumentUrl,@UseDepart,@UseUser";
                    break;
                case DbParamtersEnum.Update:
                    cps.CommandText = "Proc_OAPublicWork_WorkReport_Update";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@InfoId,@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@Title,@ContactNervous,@InfoContent,@ReportExplain,@ReportDate,@DocumentUrl,@UseDepart,@UseUser";
                    break;
                // Delete names only @InfoId; the remaining ten values are attached anyway.
                case DbParamtersEnum.Delete:
                    cps.CommandText = "Proc_OAPublicWork_WorkReport_Delete";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    cps.CommandText = "Proc_OAPublicWork_WorkReport_Filter";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@SQLEx";
                    // For Filter, @SQLEx is added inside the case and comes first, giving 12
                    // parameters.
                    sqlWhere = GetFilterFields();
                    cps.Add("SQLEx", sqlWhere, 1000);
                    break;
                // UpdateState sets no command, so just the field values are returned.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            cps.Add("InfoId", this.Item.InfoId, SqlDbType.Int);
            cps.Add("Tb_WorkFlow_FlowSort_InfoId", this.Item.Tb_WorkFlow_FlowSort_InfoId, SqlDbType.Int);
            cps.Add("UserCode", this.Item.UserCode, 20);
            cps.Add("Title", this.Item.Title, 100);
            cps.Add("ContactNervous", this.Item.ContactNervous, 20);
            // InfoContent uses SqlDbType.Text, while UseDepart and UseUser pass 3999, the largest
            // number given in this file.
            cps.Add("InfoContent", this.Item.InfoContent, SqlDbType.Text);
            cps.Add("ReportExplain", this.Item.ReportExplain, 500);
            cps.Add("ReportDate", this.Item.ReportDate, SqlDbType.DateTime);
            cps.Add("DocumentUrl", this.Item.DocumentUrl, 2000);
            cps.Add("UseDepart", this.Item.UseDepart, 3999);
            cps.Add("UseUser", this.Item.UseUser, 3999);

            return cps;
        }

        /// <summary>
        /// Returns an empty string when Item.SQLEx is null, otherwise its ToString result.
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
