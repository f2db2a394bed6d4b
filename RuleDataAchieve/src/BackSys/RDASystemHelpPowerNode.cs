/*
 * Builds filter parameters for help power-node records. SQLParamters sets up a command only for
 * the Filter operation, with GetFilterFields supplying the condition text. It then adds all seven
 * fields of Item as parameters for any operation.
 */
namespace RuleDataAchieve.BackSys
{

    public class RDASystemHelpPowerNode
    {
        private DBComTables.BackSys.TbSystemHelpPowerNode mItem;

        public RDASystemHelpPowerNode()
        {
            Item = new DBComTables.BackSys.TbSystemHelpPowerNode();
        }

        public DBComTables.BackSys.TbSystemHelpPowerNode Item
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
                case DbParamtersEnum.Filter:
                    {
                        // Filter is the only operation with a procedure here; any other value
                        // leaves the command settings untouched and returns just the field
                        // parameters.
                        DbPars.CommandText = "Proc_System_HelpPowerNode2_Filter";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@SQLEx";

                        //可选字段全加，根据参数串自动选择
                        SQLEx = GetFilterFields();

                        // The condition text goes in first, sized 1000.
                        DbPars.Add("SQLEx", SQLEx, 1000);


                        break;
                    }
            }

            // Only @SQLEx is named in ProcParamters, although these seven parameters are added
            // after it.
            DbPars.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            DbPars.Add("CorpID", Item.CorpID, System.Data.SqlDbType.Int);
            DbPars.Add("PNodeCode", Item.PNodeCode, 20);
            DbPars.Add("PNodeName", Item.PNodeName, 50);
            DbPars.Add("InPopedom", Item.InPopedom, System.Data.SqlDbType.SmallInt);
            DbPars.Add("NodeType", Item.NodeType, System.Data.SqlDbType.SmallInt);
            DbPars.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);


            return DbPars;

        }

        private string GetFilterFields()
        {
            System.Text.StringBuilder FilterSQLExStr = new System.Text.StringBuilder("");



            // The key column is qualified as Tb_System_HelpPowerNode.IID, unlike the bare names in
            // the other filters. IID 9 gives " And Tb_System_HelpPowerNode.IID='9'"; IID 0 adds
            // nothing.
            if ((mItem.IID != 0)) { FilterSQLExStr.Append(" And Tb_System_HelpPowerNode.IID='" + mItem.IID.ToString() + "'"); }

            if (mItem.SQLEx != null)
            {
                // SQLEx text is appended unchanged after the key clause.
                FilterSQLExStr.Append(mItem.SQLEx.ToString());
            }

            return FilterSQLExStr.ToString();
        }
    }
}
