/*
 * Builds the stored-procedure call for a reside-type lookup row, a small-integer ResideType code
 * with its ResideName. The caller sets Item and calls SQLParamters with an operation kind. The
 * switch names the procedure. Filter and GetMaxNum both send an SQLEx fragment built by
 * GetFilterFields from Item. ResideType and ResideName are then added for every operation, so Item
 * must not be null.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using DBComTables.Charges;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    public class RDAHSPRPropertyResideType
    {
        /// <summary>
        /// Backing field read directly by GetFilterFields.
        /// </summary>
        private TbHSPRPropertyResideType mItem;

        /// <summary>
        /// 表数据层类构造函数
        /// </summary>
        public RDAHSPRPropertyResideType()
        {
            // An empty entity so SQLParamters can run without a prior assignment.
            Item = new TbHSPRPropertyResideType();
        }

        /// <summary>
        /// 表实体
        /// </summary>
        public TbHSPRPropertyResideType Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        #region 生成sql参数
        /// <summary>
        /// 生成sql参数
        /// </summary>
        /// <param name="Type">（枚举）修改类型</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLString = new StringBuilder("");
            DbParamters sqlParam = new DbParamters();
            string strFilterFields = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    sqlParam.CommandText = "Proc_HSPR_PropertyResideType_Insert";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    // The code itself is the key. Insert and Update both pass ResideType and
                    // ResideName, and Delete passes only ResideType.
                    sqlParam.ProcParamters = "@ResideType,@ResideName";
                    break;
                case DbParamtersEnum.Update:
                    sqlParam.CommandText = "Proc_HSPR_PropertyResideType_Update";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    sqlParam.ProcParamters = "@ResideType,@ResideName";
                    break;
                case DbParamtersEnum.Delete:
                    sqlParam.CommandText = "Proc_HSPR_PropertyResideType_Delete";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    sqlParam.ProcParamters = "@ResideType";
                    break;
                case DbParamtersEnum.Filter:
                    sqlParam.CommandText = "Proc_HSPR_PropertyResideType_Filter";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    sqlParam.ProcParamters = "@SQLEx";
                    strFilterFields = GetFilterFields();
                    sqlParam.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    sqlParam.CommandText = "Proc_HSPR_PropertyResideType_GetMaxNum";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum takes only the fragment here, with no CommID as in the receipt and
                    // detail records.
                    sqlParam.ProcParamters = "@SQLEx";
                    strFilterFields = GetFilterFields();
                    sqlParam.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }
            // ResideType is sent as SmallInt and ResideName with 20 as its size argument, for
            // every operation.
            sqlParam.Add("ResideType", Item.ResideType, SqlDbType.SmallInt);
            sqlParam.Add("ResideName", Item.ResideName, 20);
            return sqlParam;
        }

        #region 获取主Filter查询语句中的FilterField部分
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");
            // A ResideType of 0 adds no condition. For ResideType 3 and SQLEx " And
            // ResideName<>''", the result is " And ResideType=3 And ResideName<>''", with the code
            // unquoted.
            if (mItem.ResideType != 0)
            { SQLString.Append(" And ResideType=" + mItem.ResideType.ToString()); };
            if (mItem.SQLEx != null) { SQLString.Append(mItem.SQLEx.ToString()); }
            return SQLString.ToString();
        }
        #endregion
        #endregion
    }
}
