/*
 * Builds stored-procedure call descriptions for Tb_Common_LeadOration rows, which hold an IID, a
 * title, content and an IntoType code. A caller fills Item and calls SQLParamters with an
 * operation kind. The switch picks the procedure and its parameter-name list, and the four fields
 * are then added whatever the kind. For Filter, GetFilterFields builds the SQLEx condition from
 * Item.IID and Item.SQLEx.
 */
using System;
using System.Data;
using System.Text;
using System.Transactions;
using KernelDev.DataAccess;
using DBComTables.Common;

namespace RuleDataAchieve.Common
{
    ///<summary>
    ///表数据库访问层 Tb_Common_LeadOration
    ///</summary>
    public class RDACommonLeadOration
    {
        #region 实体对象
        ///<summary>
        ///得到实体对象
        ///</summary>
        private TbCommonLeadOration mItem;

        ///<summary>
        /// 构造
        ///</summary>
        public RDACommonLeadOration()
        {
             // Item is set at construction, so later reads of mItem find an entity.
             Item = new DBComTables.Common.TbCommonLeadOration();
        }

        ///<summary>
        /// 构属性
        ///</summary>
        public TbCommonLeadOration Item
        {
            // Assigning here changes what the next SQLParamters call reads.
            set { mItem = value; }
            get { return mItem; }
        }
        #endregion
        #region SQL 参数


        ///<summary>
        ///得到参数 新增 修改 删除
        ///</summary>
        ///<param name="DbParamtersEnum">数据库参数访问类型</param>
        ///<returns>参数</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder ObjSql = new StringBuilder("");
            DbParamters ObjParamters = new DbParamters();
            string SQLEx = "";
            // UpdateState and any kind without a case set no procedure and return only the field
            // parameters.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    ObjParamters.CommandText = "Proc_Common_LeadOration_Insert";
                    ObjParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list the four fields in the order they are added after the
                    // switch.
                    ObjParamters.ProcParamters = "@IID,@Title,@Content,@IntoType"; //存储过程参数
                    break;
                case DbParamtersEnum.Update:
                    ObjParamters.CommandText = "Proc_Common_LeadOration_Update";
                    ObjParamters.CommandType = CommandType.StoredProcedure;
                    ObjParamters.ProcParamters = "@IID,@Title,@Content,@IntoType"; //存储过程参数
                    break;
                case DbParamtersEnum.Delete:
                    ObjParamters.CommandText = "Proc_Common_LeadOration_Delete";
                    ObjParamters.CommandType = CommandType.StoredProcedure;
                    // Delete lists only @IID, so Item.IID picks the row.
                    ObjParamters.ProcParamters = "@IID"; //存储过程参数
                    break;
                case DbParamtersEnum.Filter:
                    ObjParamters.CommandText = "Proc_Common_LeadOration_Filter";
                    ObjParamters.CommandType = CommandType.StoredProcedure;
                    ObjParamters.ProcParamters = "@SQLEx"; //存储过程参数
                    // Only Filter adds SQLEx, and it comes before the field parameters.
                    SQLEx = GetFilterFields();
                    ObjParamters.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // IID goes as Int and Content as NText. These adds run for every kind.
            ObjParamters.Add("IID", Item.IID,SqlDbType.Int);//SqlDbType.Int
            ObjParamters.Add("Title", Item.Title, 100);
            ObjParamters.Add("Content", Item.Content,SqlDbType.NText);//SqlDbType.NText
            // IntoType is passed with length 2, so longer values do not fit that size.
            ObjParamters.Add("IntoType", Item.IntoType, 2);
            return ObjParamters;
        }

        #endregion
        #region 辅助过程
        ///<summary>
        ///得到辅助过程
        ///</summary>
        ///<returns>得到辅助过程</returns>
        private string GetFilterFields()
        {
            StringBuilder objSQLEx = new StringBuilder("");
            // An IID of 0 adds no key clause. IID 3 gives " And IID='3'".
            if (mItem.IID != 0)
            {
                objSQLEx.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
                
            // SQLEx follows unchanged. With IID 0 and SQLEx null, the condition sent is empty.
            if (mItem.SQLEx != null)
            { objSQLEx.Append(mItem.SQLEx.ToString()); }
            return objSQLEx.ToString();
        }
        #endregion
    }
}
