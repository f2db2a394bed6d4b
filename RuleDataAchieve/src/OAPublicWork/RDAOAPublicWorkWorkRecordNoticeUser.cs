/*
 * Builds stored-procedure parameters for rows that pair a MyUserCode with a ToUserCode.
 * SQLParamters chooses the procedure by Type and then adds the three fields of the current Item.
 */
using System;
using System.Text;
using System.Data;

using KernelDev.DataAccess;
using DBComTables.OAPublicWork;

namespace RuleDataAchieve.OAPublicWork
{
    public class RDAOAPublicWorkWorkRecordNoticeUser
    {
        #region Instance members

        private TbOAPublicWorkWorkRecordNoticeUser mItem;
        /// <summary>
        /// Starts from an empty row, so SQLParamters has an Item to read straight away.
        /// </summary>
        public RDAOAPublicWorkWorkRecordNoticeUser()
        {
            Item = new TbOAPublicWorkWorkRecordNoticeUser();
        }

        public TbOAPublicWorkWorkRecordNoticeUser Item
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

        /// <summary>
        /// The three field adds after the switch run for every Type. Insert therefore lists two
        /// names against three values, and Update lists all three.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters cps = new DbParamters();
            string sqlWhere = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    cps.CommandText = "Proc_OAPublicWork_WorkRecordNoticeUser_Insert";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@MyUserCode,@ToUserCode";
                    break;
                case DbParamtersEnum.Update:
                    cps.CommandText = "Proc_OAPublicWork_WorkRecordNoticeUser_Update";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@InfoId,@MyUserCode,@ToUserCode";
                    break;
                // Unlike the other operations, Delete is keyed on @MyUserCode rather than @InfoId,
                // so its list names the user code alone.
                case DbParamtersEnum.Delete:
                    cps.CommandText = "Proc_OAPublicWork_WorkRecordNoticeUser_Delete";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@MyUserCode";
                    break;
                case DbParamtersEnum.Filter:
                    cps.CommandText = "Proc_OAPublicWork_WorkRecordNoticeUser_Filter";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@SQLEx";
                    // Filter puts @SQLEx ahead of the three fields, four parameters in total.
                    sqlWhere = GetFilterFields();
                    cps.Add("SQLEx", sqlWhere, 1000);
                    break;
                // UpdateState names no procedure, so the result has only the field values.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // InfoId goes as SqlDbType.Int, and both user codes pass 20 in place of a type.
            cps.Add("InfoId", this.Item.InfoId, SqlDbType.Int);
            cps.Add("MyUserCode", this.Item.MyUserCode, 20);
            cps.Add("ToUserCode", this.Item.ToUserCode, 20);

            return cps;
        }

        /// <summary>
        /// Yields Item.SQLEx as a string, or an empty string if it is null.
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
