/*
 * Builds stored-procedure parameters for a city record keyed by CityID, with ProvinceID and
 * CityName as its other columns. Item holds the record. SQLParamters selects the procedure for
 * Insert, Update, Delete or Filter, then adds all three fields as parameters. The Filter path
 * first calls GetFilterFields to turn CityID and SQLEx into condition text.
 */
namespace RuleDataAchieve.BackSys
{

    public class RDASystemCity
    {
        /// <summary>
        /// Backing field shared by the Item property and GetFilterFields.
        /// </summary>
        private DBComTables.BackSys.TbSystemCity mItem;

        public RDASystemCity()
        {
            // Default record, so Item is not null unless a caller sets it so.
            Item = new DBComTables.BackSys.TbSystemCity();
        }

        public DBComTables.BackSys.TbSystemCity Item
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
                        DbPars.CommandText = "Proc_System_City_Insert";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        // Insert and Update share one argument list, in the same order as the Add
                        // calls below; Delete needs only the key.
                        DbPars.ProcParamters = "@CityID,@ProvinceID,@CityName";

                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        DbPars.CommandText = "Proc_System_City_Update";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@CityID,@ProvinceID,@CityName";

                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        DbPars.CommandText = "Proc_System_City_Delete";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@CityID";

                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        DbPars.CommandText = "Proc_System_City_Filter";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@SQLEx";

                        //可选字段全加，根据参数串自动选择
                        SQLEx = GetFilterFields();

                        // The filter string, sized 1000, is added before the three field
                        // parameters.
                        DbPars.Add("SQLEx", SQLEx, 1000);


                        break;
                    }
                case DbParamtersEnum.UpdateState:
                    {

                        break;
                    }
            }

            // Runs for every operation, including Delete and Filter, which list fewer arguments
            // than are added.
            DbPars.Add("CityID", Item.CityID, System.Data.SqlDbType.Int);
            DbPars.Add("ProvinceID", Item.ProvinceID, System.Data.SqlDbType.Int);
            // CityName passes a length of 30 while the two IDs are typed as Int.
            DbPars.Add("CityName", Item.CityName, 30);


            return DbPars;

        }

        private string GetFilterFields()
        {
            System.Text.StringBuilder FilterSQLExStr = new System.Text.StringBuilder("");



            // A CityID of 0 means no city condition. CityID 7 gives " And CityID='7'", with the
            // number wrapped in quotes.
            if ((mItem.CityID != 0)) { FilterSQLExStr.Append(" And CityID='" + mItem.CityID.ToString() + "'"); }

            if (mItem.SQLEx != null)
            {
                // Extra conditions from SQLEx follow the CityID clause, so a default record with
                // SQLEx null yields an empty filter.
                FilterSQLExStr.Append(mItem.SQLEx.ToString());
            }

            return FilterSQLExStr.ToString();
        }
    }
}
