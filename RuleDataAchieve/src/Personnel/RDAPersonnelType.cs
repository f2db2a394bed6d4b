/*
 * Turns one personnel type record into a DbParamters object for the Proc_Personnel_Type_* stored
 * procedures. The procedure is chosen by operation, and TypeID, TypeName and Memo are added every
 * time. For Filter, an SQLEx condition is first built from TypeID and Item's SQLEx.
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
    public class RDAPersonnelType
    {
        /// <summary>
        /// Backing field for Item, which GetFilterFields reads directly.
        /// </summary>
        private TbPersonnelType mItem;

        public RDAPersonnelType()
        {
            Item = new TbPersonnelType();
        }

        public TbPersonnelType Item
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
            // Insert and Update share the same three names, and Delete keys on @TypeID alone. An
            // unhandled operation leaves CommandText unset but still adds the three fields.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    sDbParamters.CommandText = "Proc_Personnel_Type_Insert";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    sDbParamters.ProcParamters = "@TypeID,@TypeName,@Memo";
                    break;
                case DbParamtersEnum.Update:
                    sDbParamters.CommandText = "Proc_Personnel_Type_Update";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    sDbParamters.ProcParamters = "@TypeID,@TypeName,@Memo";
                    break;
                case DbParamtersEnum.Delete:
                    sDbParamters.CommandText = "Proc_Personnel_Type_Delete";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    sDbParamters.ProcParamters = "@TypeID";
                    break;
                case DbParamtersEnum.Filter:
                    sDbParamters.CommandText = "Proc_Personnel_Type_Filter";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    sDbParamters.ProcParamters = "@SQLEx";
                    sFilter = GetFilterFields();
                    sDbParamters.Add("SQLEx", sFilter, 1000);
                    break;
            }

            // TypeID is sent as BigInt, while TypeName and Memo use the overload that takes a
            // number.
            sDbParamters.Add("TypeID", Item.TypeID, System.Data.SqlDbType.BigInt);
            sDbParamters.Add("TypeName", Item.TypeName, 50);
            sDbParamters.Add("Memo", Item.Memo, 1000);
            return sDbParamters;
        }
        /// <summary>
        ///  筛选字段语句
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder sBuilder = new StringBuilder("");
            //and关系
            if (mItem.TypeID != 0)
            {
                // A TypeID of 0 adds no clause, so 0 means "no filter" and a record whose ID is 0
                // can't be selected this way. TypeID 5 gives " And TypeID='5'", with the number
                // written inside quotes.
                sBuilder.Append(" And TypeID='" + mItem.TypeID.ToString() + "'");
            }
            //sql语句过滤
            if (mItem.SQLEx != null)
            {
                // SQLEx follows unchanged. With TypeID 5 and SQLEx " And TypeName='A'", the result
                // is " And TypeID='5' And TypeName='A'".
                sBuilder.Append(mItem.SQLEx.ToString());
            }
            return sBuilder.ToString();
        }
    }
}
