/*
 * Builds the stored-procedure call for one company magazine page record, with fields IID, CorpID,
 * TypeCode, PageNum and ImageName. A caller sets Item and calls SQLParamters with a command type.
 * The switch picks the procedure and its parameter-name list, and all five fields are then added
 * as parameters. Filter also passes a condition string from GetFilterFields. GetSNum calls its own
 * procedure, which takes only CorpID and TypeCode.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using TbCorpMagazine = DBComTables.Corp.TbCorpMagazine;
namespace RuleDataAchieve.Corp
{
    /// <summary>
    /// Tb_Corp_Magazine,企业杂志库数据访问管理类。
    /// </summary>
    public class RDACorpMagazine
    {
        #region Public Property
        /// <summary>
        /// Backing field for Item, read directly by GetFilterFields, so it must be non-null.
        /// </summary>
        private TbCorpMagazine mItem;
        public RDACorpMagazine()
        {
            // Starts with an empty record, so SQLParamters works before Item is assigned.
            this.Item = new TbCorpMagazine();
        }
        public TbCorpMagazine Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #endregion  增加属性
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters dbParamters = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParamters.CommandText = "Proc_Corp_Magazine_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert names four parameters without @IID. Update puts @IID in front of the
                    // same four.
                    dbParamters.ProcParamters = "@CorpID,@TypeCode,@PageNum,@ImageName";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_Corp_Magazine_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@IID,@CorpID,@TypeCode,@PageNum,@ImageName";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_Corp_Magazine_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_Corp_Magazine_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // Added before the five field parameters, with 1000 passed in place of a
                    // SqlDbType.
                    dbParamters.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.GetSNum:
                    dbParamters.CommandText = "Proc_Corp_Magazine_GetSNum";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // GetSNum is the one case that names only @CorpID and @TypeCode, so those two
                    // Item fields must be set before this call.
                    dbParamters.ProcParamters = "@CorpID,@TypeCode";
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // All five fields are added for every command type, GetSNum included.
            dbParamters.Add("IID", Item.IID, SqlDbType.BigInt);
            dbParamters.Add("CorpID", Item.CorpID, SqlDbType.Int);
            dbParamters.Add("TypeCode", Item.TypeCode, 20);
            dbParamters.Add("PageNum", Item.PageNum, SqlDbType.Int);
            dbParamters.Add("ImageName", Item.ImageName, 50);
            return dbParamters;

        }
        ///<summary>
        ///过滤字段
        ///</summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            // A non-zero IID adds one quoted condition. For example, IID 3 gives " And IID='3'".
            if (mItem.IID != 0)
            {
                SQLEx.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // The caller's text is appended after any id condition. With IID 0 and SQLEx null
                // the result is empty.
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}
