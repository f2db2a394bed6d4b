/*
 * Converts an error-log record into parameters for the error-table stored procedures. SQLParamters
 * chooses the procedure and its argument list from the operation, then adds all five fields of
 * Item. The Filter operation first gets its condition text from GetFilterFields, keyed on
 * ErrorCode plus any SQLEx the caller set.
 */
namespace RuleDataAchieve.BackSys
{

    public class RDASystemError
    {
        /// <summary>
        /// Backing field read both through Item and directly by GetFilterFields.
        /// </summary>
        private DBComTables.BackSys.TbSystemError mItem;

        public RDASystemError()
        {
            // Ensures a record exists before the first SQLParamters call.
            Item = new DBComTables.BackSys.TbSystemError();
        }

        public DBComTables.BackSys.TbSystemError Item
        {
            get
            {
                return (mItem);
            }
            set
            {
                mItem = value;
            }
        }

        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder SQLExStr = new System.Text.StringBuilder("");
            KernelDev.DataAccess.DbParamters DbPars = new KernelDev.DataAccess.DbParamters();
            string SQLEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        DbPars.CommandText = "Proc_System_Error_Insert";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        // Insert and Update pass the same five arguments, in the order the Add
                        // calls use.
                        DbPars.ProcParamters = "@ErrorCode,@ErrorTime,@ErrorURL,@ErrorSource,@ErrorMessage";

                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        DbPars.CommandText = "Proc_System_Error_Update";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@ErrorCode,@ErrorTime,@ErrorURL,@ErrorSource,@ErrorMessage";

                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        DbPars.CommandText = "Proc_System_Error_Delete";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        // Only the ErrorCode key is listed for Delete.
                        DbPars.ProcParamters = "@ErrorCode";

                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        DbPars.CommandText = "Proc_System_Error_Filter";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@SQLEx";

                        //可选字段全加，根据参数串自动选择
                        SQLEx = GetFilterFields();

                        // The filter string is added first, sized 1000.
                        DbPars.Add("SQLEx", SQLEx, 1000);


                        break;
                    }
                case DbParamtersEnum.UpdateState:
                    {

                        break;
                    }
            }

            // ErrorCode goes as a UniqueIdentifier. The three text fields go as NText with no
            // length, unlike the sized string fields of the other records.
            DbPars.Add("ErrorCode", Item.ErrorCode, System.Data.SqlDbType.UniqueIdentifier);
            DbPars.Add("ErrorTime", Item.ErrorTime, System.Data.SqlDbType.DateTime);
            DbPars.Add("ErrorURL", Item.ErrorURL, System.Data.SqlDbType.NText);
            DbPars.Add("ErrorSource", Item.ErrorSource, System.Data.SqlDbType.NText);
            DbPars.Add("ErrorMessage", Item.ErrorMessage, System.Data.SqlDbType.NText);


            return DbPars;

        }

        private string GetFilterFields()
        {
            System.Text.StringBuilder FilterSQLExStr = new System.Text.StringBuilder("");



            // A non-null ErrorCode becomes " And ErrorCode='<code>'" using its string form; a null
            // one adds nothing.
            if ((mItem.ErrorCode != null)) { FilterSQLExStr.Append(" And ErrorCode='" + mItem.ErrorCode.ToString() + "'"); }

            if (mItem.SQLEx != null)
            {
                // SQLEx follows the key clause unchanged; with ErrorCode and SQLEx both null, the
                // filter is empty.
                FilterSQLExStr.Append(mItem.SQLEx.ToString());
            }

            return FilterSQLExStr.ToString();
        }
    }
}
