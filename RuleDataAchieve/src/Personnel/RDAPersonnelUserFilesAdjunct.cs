/*
 * Turns one attachment record of a personnel file, held in Item, into a DbParamters object for the
 * Proc_Personnel_UserFilesAdjunct_* stored procedures. SQLParamters picks the procedure by
 * operation and then adds all six fields every time. For Filter it first gets a condition string
 * from GetFilterFields, which uses the attachment code and Item's SQLEx.
 */
using System;
using System.Linq;
using System.Text;

using KernelDev;

using DBComTables;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    ///  传递操作类
    /// </summary>
    public class RDAPersonnelUserFilesAdjunct
    {
        /// <summary>
        /// Backing field for Item, which GetFilterFields reads directly.
        /// </summary>
        private TbPersonnelUserFilesAdjunct mItem;

        public RDAPersonnelUserFilesAdjunct()
        {
            Item = new TbPersonnelUserFilesAdjunct();
        }

        public TbPersonnelUserFilesAdjunct Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        ///  生成函数
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sBuilder = new StringBuilder("");
            DbParamters sDbParamters = new DbParamters();
            string sFilter = "";
            // An operation with no case leaves CommandText unset but still adds the six fields.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    sDbParamters.CommandText = "Proc_Personnel_UserFilesAdjunct_Insert";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    sDbParamters.ProcParamters = "@UserAdjunctCode,@UserFilesCode,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    break;
                case DbParamtersEnum.Update:
                    sDbParamters.CommandText = "Proc_Personnel_UserFilesAdjunct_Update";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    sDbParamters.ProcParamters = "@UserAdjunctCode,@UserFilesCode,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    break;
                case DbParamtersEnum.Delete:
                    sDbParamters.CommandText = "Proc_Personnel_UserFilesAdjunct_Delete";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete keys on the attachment's own code.
                    sDbParamters.ProcParamters = "@UserAdjunctCode";
                    break;
                case DbParamtersEnum.DeleteMain:
                    sDbParamters.CommandText = "Proc_Personnel_UserFilesAdjunct_DeleteMain";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // DeleteMain names only @UserFilesCode, the owning file's code, rather than an
                    // attachment code, so its procedure receives the parent key.
                    sDbParamters.ProcParamters = "@UserFilesCode";
                    break;
                case DbParamtersEnum.Filter:
                    sDbParamters.CommandText = "Proc_Personnel_UserFilesAdjunct_Filter";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    sDbParamters.ProcParamters = "@SQLEx";
                    sFilter = GetFilterFields();
                    sDbParamters.Add("SQLEx", sFilter, 1000);
                    break;
            }

            // Both codes use the number overload with 20. FileSize is the only numeric field and
            // is sent as Decimal.
            sDbParamters.Add("UserAdjunctCode", Item.UserAdjunctCode, 20);
            sDbParamters.Add("UserFilesCode", Item.UserFilesCode, 20);
            sDbParamters.Add("AdjunctName", Item.AdjunctName, 100);
            sDbParamters.Add("FilPath", Item.FilPath, 300);
            sDbParamters.Add("FileExName", Item.FileExName, 10);
            sDbParamters.Add("FileSize", Item.FileSize, System.Data.SqlDbType.Decimal);
            return sDbParamters;
        }
        /// <summary>
        ///  筛选字段语句
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder sBuilder = new StringBuilder("");
            //and关系
            if (mItem.UserAdjunctCode != null)
            {
                // Quotes are doubled before the code is wrapped, so code A'1 yields " And
                // UserAdjunctCode='A''1'". This filters by attachment code, not by the owning
                // UserFilesCode.
                sBuilder.Append(" And UserAdjunctCode='" + mItem.UserAdjunctCode.ToString().Replace("'", "''") + "'");
            }
            //sql语句过滤
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended as given. When both are null, the result is empty.
                sBuilder.Append(mItem.SQLEx.ToString());
            }
            return sBuilder.ToString();
        }
    }
}
