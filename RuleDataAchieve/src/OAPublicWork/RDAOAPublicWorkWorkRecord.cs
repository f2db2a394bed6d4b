/*
 * Maps one work-record entry onto its stored procedures. SQLParamters picks the procedure for the
 * given Type and then adds all eleven fields of the current Item. GetFilterFields supplies the
 * text that Filter sends.
 */
using System;
using System.Text;
using System.Data;

using KernelDev.DataAccess;
using DBComTables.OAPublicWork;

namespace RuleDataAchieve.OAPublicWork
{
    public class RDAOAPublicWorkWorkRecord
    {
        #region Instance members

        private TbOAPublicWorkWorkRecord mItem;
        /// <summary>
        /// A new empty record lets a fresh instance build parameters at once; a caller may replace
        /// it through Item.
        /// </summary>
        public RDAOAPublicWorkWorkRecord()
        {
            Item = new TbOAPublicWorkWorkRecord();
        }

        public TbOAPublicWorkWorkRecord Item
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
                    cps.CommandText = "Proc_OAPublicWork_WorkRecord_Insert";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@UserCode,@NowRecord,@AfterRecord,@WriteDate,@Ex1,@Ex2,@Ex3,@Ex4,@Ex5,@Ex6";
                    break;
                case DbParamtersEnum.Update:
                    cps.CommandText = "Proc_OAPublicWork_WorkRecord_Update";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@InfoId,@UserCode,@NowRecord,@AfterRecord,@WriteDate,@Ex1,@Ex2,@Ex3,@Ex4,@Ex5,@Ex6";
                    break;
                // Delete names only @InfoId, yet all eleven field values are still attached.
                case DbParamtersEnum.Delete:
                    cps.CommandText = "Proc_OAPublicWork_WorkRecord_Delete";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    cps.CommandText = "Proc_OAPublicWork_WorkRecord_Filter";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@SQLEx";
                    // SQLEx is added inside this case, so a Filter result holds 12 parameters with
                    // @SQLEx first.
                    sqlWhere = GetFilterFields();
                    cps.Add("SQLEx", sqlWhere, 1000);
                    break;
                // UpdateState leaves the command unset and returns only field values.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            cps.Add("InfoId", this.Item.InfoId, SqlDbType.Int);
            cps.Add("UserCode", this.Item.UserCode, 20);
            // The two record texts get 3000 and the six Ex fields get 200, numbers given where
            // dates and ids give an SqlDbType.
            cps.Add("NowRecord", this.Item.NowRecord, 3000);
            cps.Add("AfterRecord", this.Item.AfterRecord, 3000);
            cps.Add("WriteDate", this.Item.WriteDate, SqlDbType.DateTime);
            cps.Add("Ex1", this.Item.Ex1, 200);
            cps.Add("Ex2", this.Item.Ex2, 200);
            cps.Add("Ex3", this.Item.Ex3, 200);
            cps.Add("Ex4", this.Item.Ex4, 200);
            cps.Add("Ex5", this.Item.Ex5, 200);
            cps.Add("Ex6", this.Item.Ex6, 200);

            return cps;
        }

        /// <summary>
        /// A null SQLEx gives an empty string instead of null.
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
