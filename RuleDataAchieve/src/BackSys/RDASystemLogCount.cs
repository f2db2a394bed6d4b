/*
 * Maps a log-count row, a time plus two counts, onto parameters for the log-count stored
 * procedures. SQLParamters chooses the procedure for Insert, Update, Delete, Filter or InsUpdate,
 * then adds all four fields of Item. The Filter path gets its condition text from GetFilterFields,
 * built from IID and SQLEx.
 */
namespace RuleDataAchieve.BackSys
{

    public class RDASystemLogCount
    {
        /// <summary>
        /// Backing field shared by Item and GetFilterFields.
        /// </summary>
        private DBComTables.BackSys.TbSystemLogCount mItem;

        public RDASystemLogCount()
        {
            // Empty record so SQLParamters can run before a caller assigns one.
            Item = new DBComTables.BackSys.TbSystemLogCount();
        }

        public DBComTables.BackSys.TbSystemLogCount Item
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
                        DbPars.CommandText = "Proc_System_LogCount_Insert";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        // Insert and Update take all four fields, in Add order.
                        DbPars.ProcParamters = "@IID,@LogTime,@LogCount,@LogIpCount";

                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        DbPars.CommandText = "Proc_System_LogCount_Update";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@IID,@LogTime,@LogCount,@LogIpCount";

                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        DbPars.CommandText = "Proc_System_LogCount_Delete";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        // Delete is keyed on IID.
                        DbPars.ProcParamters = "@IID";

                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        DbPars.CommandText = "Proc_System_LogCount_Filter";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@SQLEx";

                        //可选字段全加，根据参数串自动选择
                        SQLEx = GetFilterFields();

                        // Filter alone adds SQLEx, size 1000, before the field parameters.
                        DbPars.Add("SQLEx", SQLEx, 1000);


                        break;
                    }
                case DbParamtersEnum.InsUpdate:
                    {
                        DbPars.CommandText = "Proc_System_LogCount_InsUpdate";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        // InsUpdate lists only LogTime, so only that field of Item matters for
                        // this operation; the other three are still added but not listed.
                        DbPars.ProcParamters = "@LogTime";

                        break;
                    }
                case DbParamtersEnum.UpdateState:
                    {

                        break;
                    }
            }

            // Runs for every operation, reading Item as it stands at call time.
            DbPars.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            DbPars.Add("LogTime", Item.LogTime, System.Data.SqlDbType.DateTime);
            // LogCount and LogIpCount go as Int, and LogTime as DateTime.
            DbPars.Add("LogCount", Item.LogCount, System.Data.SqlDbType.Int);
            DbPars.Add("LogIpCount", Item.LogIpCount, System.Data.SqlDbType.Int);


            return DbPars;

        }

        private string GetFilterFields()
        {
            System.Text.StringBuilder FilterSQLExStr = new System.Text.StringBuilder("");



            // An IID of 0 adds no condition; IID 3 gives " And IID='3'".
            if ((mItem.IID != 0)) { FilterSQLExStr.Append(" And IID='" + mItem.IID.ToString() + "'"); }

            if (mItem.SQLEx != null)
            {
                // SQLEx text follows the key clause unchanged; with IID 0 and SQLEx null, the
                // filter is empty.
                FilterSQLExStr.Append(mItem.SQLEx.ToString());
            }

            return FilterSQLExStr.ToString();
        }
    }
}
