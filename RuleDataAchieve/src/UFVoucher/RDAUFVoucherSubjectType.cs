/*
 * Produces the stored-procedure call description for one subject-category row in Item whose key,
 * SubjectTypeID, is text. SQLParamters chooses a procedure and @-name list for the operation, then
 * adds the six Item fields whatever the operation. For Filter it also adds SQLEx from
 * GetFilterFields, which quotes the text key with its single quotes doubled, followed by any
 * caller fragment.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.UFVoucher;

namespace RuleDataAchieve.UFVoucher
{
    /// <summary>
    /// 科目类别表
    /// </summary>
    public class RDAUFVoucherSubjectType
    {
        /// <summary>
        /// Backing field for Item; GetFilterFields reads it directly, so it must be non-null.
        /// </summary>
        private TbUFVoucherSubjectType mItem;
        public RDAUFVoucherSubjectType()
        {
            // An empty row gives both methods an object before a caller assigns one.
            Item = new TbUFVoucherSubjectType();
        }
        public TbUFVoucherSubjectType Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region 返回相应的操作存储过程参数
        /// <summary>
        /// 返回相应的操作存储过程参数
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbField = new StringBuilder("");
            DbParamters myParamters = new DbParamters();
            string szFilterFields = "";
            // Insert and Update share the six-name list, Delete names only @SubjectTypeID, and
            // Filter only @SQLEx. Other Type values set no procedure.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myParamters.CommandText = "Proc_UFVoucher_SubjectType_Insert";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@SubjectTypeID,@SubjectTypeCode,@SubjectTypeName,@SubjectTypePID,@IsDirty,@UpTimes";
                    break;
                case DbParamtersEnum.Update:
                    myParamters.CommandText = "Proc_UFVoucher_SubjectType_Update";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@SubjectTypeID,@SubjectTypeCode,@SubjectTypeName,@SubjectTypePID,@IsDirty,@UpTimes";
                    break;
                case DbParamtersEnum.Delete:
                    myParamters.CommandText = "Proc_UFVoucher_SubjectType_Delete";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@SubjectTypeID";
                    break;
                case DbParamtersEnum.Filter:
                    myParamters.CommandText = "Proc_UFVoucher_SubjectType_Filter";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@SQLEx";
                    szFilterFields = GetFilterFields();
                    // Filter text is built from Item at this point and added ahead of the field
                    // values.
                    myParamters.Add("SQLEx", szFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }

            // SubjectTypeID is text passed with 30, like the code and parent fields; only IsDirty
            // and UpTimes use a SqlDbType.
            myParamters.Add("SubjectTypeID", Item.SubjectTypeID, 30);
            myParamters.Add("SubjectTypeCode", Item.SubjectTypeCode, 30);
            myParamters.Add("SubjectTypeName", Item.SubjectTypeName, 50);
            myParamters.Add("SubjectTypePID", Item.SubjectTypePID, 30);
            myParamters.Add("IsDirty", Item.IsDirty, System.Data.SqlDbType.SmallInt);
            myParamters.Add("UpTimes", Item.UpTimes, System.Data.SqlDbType.DateTime);
            return myParamters;
        }

        /// <summary>
        /// 得到查询字段
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder filterStrBuilder = new StringBuilder("");
            // An empty string and null both skip the clause. For null, the first test passes and
            // the second fails, so the ID is never dereferenced.
            if (mItem.SubjectTypeID != "" && mItem.SubjectTypeID != null)
            {
                // Single quotes are doubled so the ID stays one literal; B'2 becomes " And
                // SubjectTypeID= 'B''2' ".
                filterStrBuilder.Append(" And SubjectTypeID= '" + mItem.SubjectTypeID.ToString().Replace("'", "''") + "' ");
            }
            // The caller's fragment is appended after the ID clause; with neither set the method
            // returns an empty string.
            if (mItem.SQLEx != null)
            {
                filterStrBuilder.Append(mItem.SQLEx.ToString());
            }
            return filterStrBuilder.ToString();
        }
        #endregion
    }
}
