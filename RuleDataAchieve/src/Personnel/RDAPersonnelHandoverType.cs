/*
 * Builds the stored-procedure call for one TbPersonnelHandoverType record kept in Item. The
 * operation type chooses the procedure name and the parameter names it declares, and the record's
 * four fields are then added for every operation. For Filter, GetFilterFields derives the @SQLEx
 * clause from the numeric key and SQLEx. Both methods read the same Item, which must be filled
 * before SQLParamters is called.
 */
using DBComTables.Personnel;
using KernelDev.DataAccess;
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 功能概述：Personnel_人事交接类别辅助类  
    /// 作成日期：2015/8/2 7:38:37
    /// </summary>
    public class RDAPersonnelHandoverType
    {

        #region 当前操作数据
        /// <summary>
        /// Read directly by GetFilterFields and through Item by SQLParamters. A null here throws
        /// NullReferenceException in either.
        /// </summary>
        private TbPersonnelHandoverType mItem = null;
        //构造函数
        public RDAPersonnelHandoverType()
         {
            // An empty record lets SQLParamters run straight after construction.
            Item = new TbPersonnelHandoverType();
         }
        /// <summary>
        /// 当前操作数据
        /// </summary>
        public TbPersonnelHandoverType Item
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
        #endregion

        /// <summary>
        /// 参数集合(Add@")
        /// </summary>
        /// <returns>参数集合</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strSQL = new StringBuilder("");
            DbParamters paramters = new DbParamters();
            string Fields = "";
            // Insert and Update declare all four fields in the order of the shared Add calls, and
            // Delete keys on @HandoverTypeCode only. UpdateState sets no command text or type
            // here.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    paramters.CommandText = "Proc_Personnel_HandoverType_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@HandoverTypeCode,@HandoverTypeName,@HandoverTypeDescribe,@CommID";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Personnel_HandoverType_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@HandoverTypeCode,@HandoverTypeName,@HandoverTypeDescribe,@CommID";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Personnel_HandoverType_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@HandoverTypeCode";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Personnel_HandoverType_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    Fields = GetFilterFields();
                    // Added before the shared block, so @SQLEx is first and the four field
                    // parameters follow it, though ProcParamters names only @SQLEx.
                    paramters.Add("SQLEx", Fields, 1000);
                    break;
                    case DbParamtersEnum.UpdateState:
                    break;
            }

            // ======== 列出字典对象所有字段（Item.)
            paramters.Add("HandoverTypeCode", Item.HandoverTypeCode, System.Data.SqlDbType.BigInt);
            // Reached by every operation type. The name carries size 20 and the description 200,
            // while the key and CommID pass a SqlDbType.
            paramters.Add("HandoverTypeName", Item.HandoverTypeName, 20);
            paramters.Add("HandoverTypeDescribe", Item.HandoverTypeDescribe, 200);
            paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            return paramters;
        }


        /// <summary>
        /// 返回过滤条件语句
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strSQL = new StringBuilder("");
            // The key is numeric, so zero rather than null means no key clause. A value of 15
            // gives " And HandoverTypeCode='15'". No quote doubling is applied to this numeric
            // value.
            if (mItem.HandoverTypeCode != 0)
            {
                strSQL.Append(" And HandoverTypeCode='" + mItem.HandoverTypeCode.ToString() + "'");
            }
            if (mItem.SQLEx != null )
            {
                // SQLEx is appended as-is right after the key clause, so it needs its own leading
                // " And ". With a zero key and no SQLEx, the result is empty.
                strSQL.Append(mItem.SQLEx.ToString());
            }
            return strSQL.ToString();
        }


    }
}
