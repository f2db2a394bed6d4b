/*
 * Produces stored-procedure call descriptions for one incident change record kept in Item.
 * SQLParamters chooses the procedure and @-name list by operation, then attaches the record's four
 * columns in every case. The filter case derives @SQLEx from IID and the record's SQLEx via
 * GetFilterFields. Values come from Item as it stands when SQLParamters is called.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Text;
using System.EnterpriseServices;
using KernelDev.DataAccess;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// RDAHSPRIncidentAcceptChange
    /// </summary>
    public class RDAHSPRIncidentAcceptChange
    {
        /// <summary>
        /// Read directly by GetFilterFields, so a record set through Item drives the next filter.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRIncidentAcceptChange mItem;

        /// <summary>
        /// RDAHSPRIncidentAcceptChange
        /// </summary>
        public RDAHSPRIncidentAcceptChange()
        {
            // Creates an empty record so the methods can run before a caller supplies one.
            Item = new DBComTables.TELTEVIA.TbHSPRIncidentAcceptChange();
        }

        #region "Item"
        /// <summary>
        /// Item
        /// </summary>
        /// <value>Item</value>
        /// <returns>Item</returns>
        /// <remarks>Item</remarks>
        public DBComTables.TELTEVIA.TbHSPRIncidentAcceptChange Item
        {
            set { mItem = value; }
            get { return mItem; }
        }
        #endregion

        #region "SQL"
        /// <summary>
        /// SQL
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters section = new DbParamters();
            string sql = "";

            // Only command text, type and @-names vary; unmatched values of Type leave CommandText
            // unset but still get the four columns.
            switch (Type)
            {
                //插入
                case DbParamtersEnum.Insert:

                    section.CommandText = "Proc_HSPR_IncidentAccept_Change_Insert";
                    section.CommandType = CommandType.StoredProcedure;
                    // Insert omits @IID, while Update and Delete key on it.
                    section.ProcParamters = "@IncidentID,@ChangeDate,@ChangeUserCode";
                    break;

                //更新
                case DbParamtersEnum.Update:

                    section.CommandText = "Proc_HSPR_IncidentAccept_Change_Update";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@IID,@IncidentID,@ChangeDate,@ChangeUserCode";
                    break;

                //删除
                case DbParamtersEnum.Delete:

                    section.CommandText = "Proc_HSPR_IncidentAccept_Change_Delete";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@IID";
                    break;

                //自定义条件
                case DbParamtersEnum.Filter:

                    section.CommandText = "Proc_HSPR_IncidentAccept_Change_Filter";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@SQLEx";
                    sql = GetFilterFields();
                    // The filter fragment is added with 1000 as its third argument.
                    section.Add("SQLEx", sql, 1000);
                    break;

                //更新状态
                case DbParamtersEnum.UpdateState:
                    // UpdateState sets no procedure; the result holds only the columns added
                    // below.
                    break;
            }

            // Added for every Type; ChangeUserCode goes through the overload that takes a number,
            // 20.
            section.Add("IID", this.Item.IID, SqlDbType.BigInt);
            section.Add("IncidentID", this.Item.IncidentID, SqlDbType.BigInt);
            section.Add("ChangeDate", this.Item.ChangeDate, SqlDbType.DateTime);
            section.Add("ChangeUserCode", this.Item.ChangeUserCode, 20);

            return section;
        }
        #endregion

        #region "URL参数拼接"
        /// <summary>
        /// GetFilterFields
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");

            // Any nonzero IID adds a quoted condition; 0 adds nothing.
            if (mItem.IID != 0)
            {
                sb.Append(" And IID='" + mItem.IID.ToString() + "'");
            }

            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }

            // Example: IID 9 and SQLEx " And IncidentID=3" give " And IID='9' And IncidentID=3";
            // IID 0 with a null SQLEx gives an empty string.
            return sb.ToString();
        }
        #endregion
    }
}
