/*
 * Builds the stored-procedure call for one manager record held in Item. SQLParamters picks the
 * procedure name, command type and parameter-name list for the requested operation, then adds
 * every field of Item as a parameter whatever the operation. For Filter and GetMaxNum,
 * GetFilterFields first turns ManagerCode and the record's SQLEx into a condition fragment, which
 * is sent as the SQLEx parameter. Item's fields are read at call time, so callers set them before
 * calling SQLParamters.
 */
namespace RuleDataAchieve.BackSys
{

    public class RDASystemManager
    {
        /// <summary>
        /// Filled by the constructor, so GetFilterFields can read it directly without a fresh
        /// instance being null.
        /// </summary>
        private DBComTables.BackSys.TbSystemManager mItem;

        public RDASystemManager()
        {
            Item = new DBComTables.BackSys.TbSystemManager();
        }

        /// <summary>
        /// The record whose values SQLParamters reads on each call; replacing it changes what later
        /// calls send.
        /// </summary>
        public DBComTables.BackSys.TbSystemManager Item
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
                        DbPars.CommandText = "Proc_System_Manager_Insert";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@ManagerCode,@ManagerType,@ManagerName,@LoginCode,@LoginPassWD,@IPAddress,@MobileTel,@EMail,@Province,@City,@Borough,@IsDelete";

                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        DbPars.CommandText = "Proc_System_Manager_Update";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@ManagerCode,@ManagerType,@ManagerName,@LoginCode,@LoginPassWD,@IPAddress,@MobileTel,@EMail,@Province,@City,@Borough,@IsDelete";

                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        DbPars.CommandText = "Proc_System_Manager_Delete";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        // Only @ManagerCode is named here, yet all the field parameters below are
                        // still added to DbPars.
                        DbPars.ProcParamters = "@ManagerCode";

                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        DbPars.CommandText = "Proc_System_Manager_Filter";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@SQLEx";

                        //可选字段全加，根据参数串自动选择
                        SQLEx = GetFilterFields();

                        // The size of 1000 bounds the condition text passed to the filter
                        // procedure.
                        DbPars.Add("SQLEx", SQLEx, 1000);


                        break;
                    }
                case DbParamtersEnum.GetMaxNum:
                    {
                        DbPars.CommandText = "Proc_System_Manager_GetMaxNum";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@SQLEx";

                        //可选字段全加，根据参数串自动选择
                        SQLEx = GetFilterFields();

                        DbPars.Add("SQLEx", SQLEx, 1000);


                        break;
                    }
                case DbParamtersEnum.UpdateState:
                    {

                        break;
                    }
            }

            // These adds run after the switch for every operation, so DbPars carries all twelve
            // fields alongside whichever names ProcParamters lists.
            DbPars.Add("ManagerCode", Item.ManagerCode, 20);
            DbPars.Add("ManagerType", Item.ManagerType, 20);
            DbPars.Add("ManagerName", Item.ManagerName, 100);
            DbPars.Add("LoginCode", Item.LoginCode, 20);
            DbPars.Add("LoginPassWD", Item.LoginPassWD, 20);
            DbPars.Add("IPAddress", Item.IPAddress, 30);
            DbPars.Add("MobileTel", Item.MobileTel, 20);
            DbPars.Add("EMail", Item.EMail, 50);
            DbPars.Add("Province", Item.Province, 20);
            DbPars.Add("City", Item.City, 20);
            DbPars.Add("Borough", Item.Borough, 20);
            // IsDelete is given an explicit SmallInt type where the other fields are given a size.
            DbPars.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);


            return DbPars;

        }

        /// <summary>
        /// Returns conditions that each start with " And". For example, ManagerCode A'1 with a null
        /// SQLEx yields " And ManagerCode='A''1'".
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder FilterSQLExStr = new System.Text.StringBuilder("");



            // Only null is skipped, so an empty ManagerCode still adds " And ManagerCode=''". Each
            // single quote in the value is doubled.
            if ((mItem.ManagerCode != null)) { FilterSQLExStr.Append(" And ManagerCode='" + mItem.ManagerCode.ToString().Replace("'", "''") + "'"); }

            if (mItem.SQLEx != null)
            {
                // SQLEx is appended as given after the ManagerCode clause. If both fields are
                // null, the result is an empty string.
                FilterSQLExStr.Append(mItem.SQLEx.ToString());
            }

            return FilterSQLExStr.ToString();
        }
    }
}
