/*
 * Produces stored-procedure calls for a staff post-change record held in Item, for insert, update,
 * delete, delete by PerID, and filter. SQLParamters fixes the procedure name and parameter names
 * per operation, then adds the six fields of Item; for Filter it also adds the condition text from
 * GetFilterFields. Both methods read Item at call time, so it must be set first.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 员工人事变动 RDA
    /// </summary>
    public class RDAHSPRPersonnelChange
    {
        /// <summary>
        /// Record read by SQLParamters and GetFilterFields; the constructor gives it a value so
        /// calls work before any assignment.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRPersonnelChange mItem;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRPersonnelChange()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRPersonnelChange();
        }
        
        /// <summary>
        /// 数据对象
        /// </summary>
        /// <value>The item.</value>
        public DBComTables.TELTEVIA.TbHSPRPersonnelChange Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        
        /// <summary>
        /// 根据操作类型形成操作参数
        /// </summary>
        /// <param name="Type">操作类型</param>
        /// <returns></returns>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder sb = new StringBuilder("");
            KernelDev.DataAccess.DbParamters rdbPara = new KernelDev.DataAccess.DbParamters();
            string strFilterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    rdbPara.CommandText = "Proc_HSPR_PersonnelChange_Insert";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert omits @ChangeID, which Update and Delete carry as the key.
                    rdbPara.ProcParamters = "@CommID,@PerID,@ChangePost,@ChangeDate,@Remark";
                    break;
                case DbParamtersEnum.Update:
                    rdbPara.CommandText = "Proc_HSPR_PersonnelChange_Update";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@ChangeID,@CommID,@PerID,@ChangePost,@ChangeDate,@Remark";
                    break;
                case DbParamtersEnum.Delete:
                    rdbPara.CommandText = "Proc_HSPR_PersonnelChange_Delete";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@ChangeID";
                    break;
                case DbParamtersEnum.DeleteMain:
                    rdbPara.CommandText = "Proc_HSPR_PersonnelChange_DeleteMain";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // DeleteMain keys on @PerID rather than @ChangeID, so it targets rows by that
                    // column.
                    rdbPara.ProcParamters = "@PerID";
                    break;
                case DbParamtersEnum.Filter:
                    rdbPara.CommandText = "Proc_HSPR_PersonnelChange_Filter";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@SQLEx";
                    strFilterFields = this.GetFilterFields();
                    // The condition text is added ahead of the six field values.
                    rdbPara.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // ChangeID and PerID are BigInt and CommID Int; ChangeDate goes through the numeric
            // overload with 20, like the text fields, not as DateTime.
            rdbPara.Add("ChangeID", Item.ChangeID, SqlDbType.BigInt);
            rdbPara.Add("CommID", Item.CommID, SqlDbType.Int);
            rdbPara.Add("PerID", Item.PerID, SqlDbType.BigInt);
            rdbPara.Add("ChangePost", Item.ChangePost, 20);
            rdbPara.Add("ChangeDate", Item.ChangeDate, 20);
            rdbPara.Add("Remark", Item.Remark, 100);
            return rdbPara;
        }

        /// <summary>
        /// 获得过滤条件
        /// </summary>
        /// <returns>过滤条件的SQL</returns>
        private string GetFilterFields()
        {
            System.Text.StringBuilder sb = new StringBuilder("");
            // A ChangeID of 0 adds nothing; ChangeID 6 gives " And ChangeID=6" with no quotes,
            // unlike the quoted keys of the sibling classes.
            if (mItem.ChangeID != 0)
            {
                sb.Append(" And ChangeID=" + mItem.ChangeID.ToString());
            }
            // SQLEx follows the key clause unchanged and needs its own leading " And".
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }
            // Empty when ChangeID is 0 and SQLEx is null.
            return sb.ToString();
        }


    }
}
