/*
 * Converts an operation-log record into parameters for the log stored procedures. SQLParamters
 * picks the procedure and argument list for Insert, Update, Delete, DeleteDate or Filter. It then
 * adds all ten fields of Item, including begin and end, which only DeleteDate lists. Filter builds
 * its condition text in GetFilterFields from LogCode and SQLEx.
 */
namespace RuleDataAchieve.BackSys
{

    public class RDASystemLog
    {
        /// <summary>
        /// Backing field shared by Item and GetFilterFields.
        /// </summary>
        private DBComTables.BackSys.TbSystemLog mItem;

        public RDASystemLog()
        {
            // Default record so SQLParamters can read every field before a caller assigns one.
            Item = new DBComTables.BackSys.TbSystemLog();
        }

        public DBComTables.BackSys.TbSystemLog Item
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
                        DbPars.CommandText = "Proc_System_Log_Insert";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        // Insert and Update share these eight arguments; begin and end are added
                        // below but not listed.
                        DbPars.ProcParamters = "@LogCode,@ManagerCode,@LocationIP,@LogTime,@PNodeName,@OperateName,@OperateURL,@Memo";

                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        DbPars.CommandText = "Proc_System_Log_Update";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@LogCode,@ManagerCode,@LocationIP,@LogTime,@PNodeName,@OperateName,@OperateURL,@Memo";

                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        DbPars.CommandText = "Proc_System_Log_Delete";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        // Single-row delete by LogCode.
                        DbPars.ProcParamters = "@LogCode";

                        break;
                    }
                case DbParamtersEnum.DeleteDate:
                    {
                        DbPars.CommandText = "Proc_System_Log_DeleteDate";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        // DeleteDate passes a range rather than a key. Both bounds come from Item,
                        // so begin and end must be set before asking for this operation.
                        DbPars.ProcParamters = "@begin,@end";

                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        DbPars.CommandText = "Proc_System_Log_Filter";

                        DbPars.CommandType = System.Data.CommandType.StoredProcedure;

                        DbPars.ProcParamters = "@SQLEx";

                        //可选字段全加，根据参数串自动选择
                        SQLEx = GetFilterFields();

                        // The filter string is sized 1000 and added ahead of the field parameters.
                        DbPars.Add("SQLEx", SQLEx, 1000);


                        break;
                    }
                case DbParamtersEnum.UpdateState:
                    {

                        break;
                    }
            }

            DbPars.Add("LogCode", Item.LogCode, System.Data.SqlDbType.BigInt);
            DbPars.Add("ManagerCode", Item.ManagerCode, 20);
            DbPars.Add("LocationIP", Item.LocationIP, 50);
            DbPars.Add("LogTime", Item.LogTime, System.Data.SqlDbType.DateTime);
            DbPars.Add("PNodeName", Item.PNodeName, 50);
            DbPars.Add("OperateName", Item.OperateName, 50);
            // OperateURL and Memo are NText with no length; the other strings are capped at 20 or
            // 50.
            DbPars.Add("OperateURL", Item.OperateURL, System.Data.SqlDbType.NText);
            DbPars.Add("Memo", Item.Memo, System.Data.SqlDbType.NText);
            // begin and end pass a length of 20 like the string fields, unlike LogTime, which is
            // typed DateTime.
            DbPars.Add("begin", Item.begin, 20);
            DbPars.Add("end", Item.end, 20);


            return DbPars;

        }

        private string GetFilterFields()
        {
            System.Text.StringBuilder FilterSQLExStr = new System.Text.StringBuilder("");



            // A LogCode of 0 means no key condition; LogCode 120 gives " And LogCode='120'".
            if ((mItem.LogCode != 0)) { FilterSQLExStr.Append(" And LogCode='" + mItem.LogCode.ToString() + "'"); }

            if (mItem.SQLEx != null)
            {
                // Caller SQLEx follows the key clause verbatim.
                FilterSQLExStr.Append(mItem.SQLEx.ToString());
            }

            return FilterSQLExStr.ToString();
        }
    }
}
