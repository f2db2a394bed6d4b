/*
 * Maps a manager-to-role link record onto parameters for the manager-role stored procedures.
 * SQLParamters selects the procedure and argument list for Insert, Update, Delete, DeleteMain or
 * Filter, then adds the three fields of Item. Filter first builds its condition text in
 * GetFilterFields from ManagerRoleCode and SQLEx.
 */
namespace RuleDataAchieve.BackSys
{

    public class RDASystemManagerRole
    {
        /// <summary>
        /// Backing field shared by Item and GetFilterFields.
        /// </summary>
        private DBComTables.BackSys.TbSystemManagerRole mItem;

        public RDASystemManagerRole()
        {
            // Default record so field reads work before a caller assigns one.
            Item = new DBComTables.BackSys.TbSystemManagerRole();
        }

        public DBComTables.BackSys.TbSystemManagerRole Item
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
                        DbPars.CommandText = "Proc_System_ManagerRole_Insert";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        // Insert and Update carry all three fields, in Add order.
                        DbPars.ProcParamters = "@ManagerRoleCode,@RoleCode,@ManagerCode";

                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        DbPars.CommandText = "Proc_System_ManagerRole_Update";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@ManagerRoleCode,@RoleCode,@ManagerCode";

                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        DbPars.CommandText = "Proc_System_ManagerRole_Delete";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        // Delete addresses one link by its ManagerRoleCode.
                        DbPars.ProcParamters = "@ManagerRoleCode";

                        break;
                    }
                case DbParamtersEnum.DeleteMain:
                    {
                        DbPars.CommandText = "Proc_System_ManagerRole_DeleteMain";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        // DeleteMain passes ManagerCode rather than the link key, so only
                        // Item.ManagerCode matters for it.
                        DbPars.ProcParamters = "@ManagerCode";

                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        DbPars.CommandText = "Proc_System_ManagerRole_Filter";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@SQLEx";

                        //可选字段全加，根据参数串自动选择
                        SQLEx = GetFilterFields();

                        // The filter string, sized 1000, precedes the field parameters.
                        DbPars.Add("SQLEx", SQLEx, 1000);


                        break;
                    }
                case DbParamtersEnum.UpdateState:
                    {

                        break;
                    }
            }

            // ManagerRoleCode is a UniqueIdentifier; RoleCode and ManagerCode are strings of
            // length 20.
            DbPars.Add("ManagerRoleCode", Item.ManagerRoleCode, System.Data.SqlDbType.UniqueIdentifier);
            DbPars.Add("RoleCode", Item.RoleCode, 20);
            DbPars.Add("ManagerCode", Item.ManagerCode, 20);


            return DbPars;

        }

        private string GetFilterFields()
        {
            System.Text.StringBuilder FilterSQLExStr = new System.Text.StringBuilder("");



            // A non-null ManagerRoleCode is quoted into " And ManagerRoleCode='...'"; a null one
            // adds nothing.
            if ((mItem.ManagerRoleCode != null)) { FilterSQLExStr.Append(" And ManagerRoleCode='" + mItem.ManagerRoleCode.ToString() + "'"); }

            if (mItem.SQLEx != null)
            {
                // Caller conditions follow the key clause verbatim.
                FilterSQLExStr.Append(mItem.SQLEx.ToString());
            }

            return FilterSQLExStr.ToString();
        }
    }
}
