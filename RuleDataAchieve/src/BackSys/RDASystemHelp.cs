/*
 * Turns a help-entry record into parameters for the Help2 stored procedures. A caller fills Item
 * and calls SQLParamters with an operation. The switch picks the procedure and its argument list,
 * and all five fields are then added. The Filter path builds its condition text in GetFilterFields
 * from IID and SQLEx.
 */
namespace RuleDataAchieve.BackSys
{

    public class RDASystemHelp
    {
        /// <summary>
        /// Backing field shared by Item and GetFilterFields.
        /// </summary>
        private DBComTables.BackSys.TbSystemHelp mItem;

        public RDASystemHelp()
        {
            // Empty record so the field reads in SQLParamters have something to read.
            Item = new DBComTables.BackSys.TbSystemHelp();
        }

        public DBComTables.BackSys.TbSystemHelp Item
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
                        DbPars.CommandText = "Proc_System_Help2_Insert";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        // Insert and Update share this list, which leads with IID and CorpID as
                        // the Add calls do.
                        DbPars.ProcParamters = "@IID,@CorpID,@PNodeCode,@HelpTitle,@HelpContent";

                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        DbPars.CommandText = "Proc_System_Help2_Update";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@IID,@CorpID,@PNodeCode,@HelpTitle,@HelpContent";

                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        DbPars.CommandText = "Proc_System_Help2_Delete";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        // Delete is keyed on IID alone.
                        DbPars.ProcParamters = "@IID";

                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        DbPars.CommandText = "Proc_System_Help2_Filter";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@SQLEx";

                        //可选字段全加，根据参数串自动选择
                        SQLEx = GetFilterFields();

                        // Filter adds SQLEx, size 1000, before the shared field parameters.
                        DbPars.Add("SQLEx", SQLEx, 1000);


                        break;
                    }
                case DbParamtersEnum.UpdateState:
                    {

                        break;
                    }
            }

            // These five Adds run for every operation, reading Item at call time.
            DbPars.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            DbPars.Add("CorpID", Item.CorpID, System.Data.SqlDbType.Int);
            DbPars.Add("PNodeCode", Item.PNodeCode, 20);
            DbPars.Add("HelpTitle", Item.HelpTitle, 50);
            // HelpContent is NText and takes no length; PNodeCode and HelpTitle are capped at 20
            // and 50.
            DbPars.Add("HelpContent", Item.HelpContent, System.Data.SqlDbType.NText);


            return DbPars;

        }

        private string GetFilterFields()
        {
            System.Text.StringBuilder FilterSQLExStr = new System.Text.StringBuilder("");



            // An IID of 0 means no key condition; IID 15 yields " And IID='15'".
            if ((mItem.IID != 0)) { FilterSQLExStr.Append(" And IID='" + mItem.IID.ToString() + "'"); }

            if (mItem.SQLEx != null)
            {
                // Caller SQLEx text follows the key clause verbatim.
                FilterSQLExStr.Append(mItem.SQLEx.ToString());
            }

            return FilterSQLExStr.ToString();
        }
    }
}
