/*
 * Produces the stored-procedure call description for one TbPersonnelHandover record in Item. The
 * switch sets the procedure name and declared parameter names for each operation, and then the
 * four record fields are added as typed or sized parameters. For Filter, GetFilterFields turns
 * HandoverCode and SQLEx into the single @SQLEx string. Item is shared by both methods, so its
 * values must be in place before SQLParamters is called.
 */
using DBComTables.Personnel;
using KernelDev.DataAccess;
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 功能概述：Personnel_人事交接辅助类  
    /// 作成日期：2015/8/2 7:38:37
    /// </summary>
    public class RDAPersonnelHandover
    {

        #region 当前操作数据
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly, so a null assigned through
        /// Item fails there and in SQLParamters with NullReferenceException.
        /// </summary>
        private TbPersonnelHandover mItem = null;
        //构造函数
        public RDAPersonnelHandover()
         {
            // An empty record keeps Item non-null from construction on.
            Item = new TbPersonnelHandover();
         }
        /// <summary>
        /// 当前操作数据
        /// </summary>
        public TbPersonnelHandover Item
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
            // Only Insert, Update, Delete and Filter set a procedure, and Delete declares just
            // @HandoverCode. UpdateState, or any other value, leaves command text and type unset
            // here.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    paramters.CommandText = "Proc_Personnel_Handover_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@HandoverCode,@HandoverName,@CommID,@HandoverTypeCode";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Personnel_Handover_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@HandoverCode,@HandoverName,@CommID,@HandoverTypeCode";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Personnel_Handover_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@HandoverCode";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Personnel_Handover_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    Fields = GetFilterFields();
                    paramters.Add("SQLEx", Fields, 1000);
                    break;
                    case DbParamtersEnum.UpdateState:
                    break;
            }

            // ======== 列出字典对象所有字段（Item.)
            paramters.Add("HandoverCode", Item.HandoverCode, System.Data.SqlDbType.UniqueIdentifier);
            // Added for every operation. HandoverCode goes as UniqueIdentifier and
            // HandoverTypeCode as BigInt, the same SqlDbType that RDAPersonnelHandoverType uses
            // for its own HandoverTypeCode.
            paramters.Add("HandoverName", Item.HandoverName, 400);
            paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            paramters.Add("HandoverTypeCode", Item.HandoverTypeCode, System.Data.SqlDbType.BigInt);
            return paramters;
        }


        /// <summary>
        /// 返回过滤条件语句
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strSQL = new StringBuilder("");
            if (mItem.HandoverCode != null)
            {
                // A null HandoverCode contributes nothing. A present one is compared as a quoted
                // string, with any single quotes doubled.
                strSQL.Append(" And HandoverCode='" + mItem.HandoverCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null )
            {
                // SQLEx follows with no separator: code G and SQLEx " And CommID=3" give " And
                // HandoverCode='G' And CommID=3". If neither is set, the string is empty.
                strSQL.Append(mItem.SQLEx.ToString());
            }
            return strSQL.ToString();
        }


    }
}
