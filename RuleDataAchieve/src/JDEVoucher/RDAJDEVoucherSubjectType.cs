/*
 * Wraps one subject-type record (TbJDEVoucherSubjectType) and builds a call description for the
 * Proc_JDEVoucher_SubjectType_* stored procedures. After Item is set, SQLParamters chooses the
 * procedure and its parameter-name list by DbParamtersEnum, then adds the six record fields for
 * every type. For Filter, GetFilterFields builds the SQLEx text. That text is a quoted
 * SubjectTypeID clause when the ID is non-empty, followed by Item.SQLEx.
 */
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.JDEVoucher
{
    /// <summary>
    /// 科目类型表 
    /// </summary>
    public class RDAJDEVoucherSubjectType
    {
        /// <summary>
        /// GetFilterFields reads this directly, so Item must not be null when SQLParamters runs.
        /// </summary>
        private DBComTables.JDEVoucher.TbJDEVoucherSubjectType mItem;

        /// <summary>
        /// 对象初始化
        /// </summary>
        public RDAJDEVoucherSubjectType()
        {
            Item = new DBComTables.JDEVoucher.TbJDEVoucherSubjectType();
        }

        /// <summary>
        /// 科目类型表 
        /// </summary>
        public DBComTables.JDEVoucher.TbJDEVoucherSubjectType Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }

        /// <summary>
        /// 获取对应Sql命令 
        /// </summary>
        /// <param name="Type">取Sql命令类型</param>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLString = new StringBuilder("");
            KernelDev.DataAccess.DbParamters DbParams = new KernelDev.DataAccess.DbParamters();
            string FilterFields = "";

            // Only the command and name list vary by Type. The six field parameters follow in all
            // cases.
            switch (Type)
            {
                case DbParamtersEnum.Insert:

                    DbParams.CommandText = "Proc_JDEVoucher_SubjectType_Insert";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update share six names, in the same order as the Add calls below.
                    DbParams.ProcParamters = "@SubjectTypeID,@SubjectTypeCode,@SubjectTypeName,@SubjectTypePID,@IsDirty,@UpTimes";

                    break;

                case DbParamtersEnum.Update:

                    DbParams.CommandText = "Proc_JDEVoucher_SubjectType_Update";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@SubjectTypeID,@SubjectTypeCode,@SubjectTypeName,@SubjectTypePID,@IsDirty,@UpTimes";

                    break;

                case DbParamtersEnum.Delete:

                    DbParams.CommandText = "Proc_JDEVoucher_SubjectType_Delete";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete keys on SubjectTypeID only.
                    DbParams.ProcParamters = "@SubjectTypeID";

                    break;

                case DbParamtersEnum.Filter:

                    DbParams.CommandText = "Proc_JDEVoucher_SubjectType_Filter";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@SQLEx";

                    // A null SQLEx and an empty or null SubjectTypeID give an empty filter string.
                    FilterFields = GetFilterFields();
                    DbParams.Add("SQLEx", FilterFields, 1000);

                    break;

                case DbParamtersEnum.UpdateState:

                    // UpdateState sets no command, so the result holds only the six field
                    // parameters.
                    break;
            }

            // SubjectTypeID and SubjectTypePID are added with the number 30, like the text fields.
            // IsDirty goes as SmallInt and UpTimes as DateTime.
            DbParams.Add("SubjectTypeID", Item.SubjectTypeID, 30);
            DbParams.Add("SubjectTypeCode", Item.SubjectTypeCode, 30);
            DbParams.Add("SubjectTypeName", Item.SubjectTypeName, 50);
            DbParams.Add("SubjectTypePID", Item.SubjectTypePID, 30);
            DbParams.Add("IsDirty", Item.IsDirty, System.Data.SqlDbType.SmallInt);
            DbParams.Add("UpTimes", Item.UpTimes, System.Data.SqlDbType.DateTime);

            return DbParams;
        }

        /// <summary>
        /// 获取过滤条件 
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");

            // Both the empty string and null skip the clause. For example, an ID of 1'2 gives "
            // And SubjectTypeID= '1''2' ", with doubled quote and a trailing space.
            if (mItem.SubjectTypeID != "" && mItem.SubjectTypeID != null)
            {
                SQLString.Append(" And SubjectTypeID= '" + mItem.SubjectTypeID.ToString().Replace("'", "''") + "' ");
            }

            // Appended after the ID clause with no separator of its own, so SQLEx must begin with
            // " And ".
            if (mItem.SQLEx != null)
            {
                SQLString.Append(mItem.SQLEx.ToString());
            }

            return SQLString.ToString();
        }
    }
}
