/*
 * Builds stored-procedure call descriptions for Tb_Common_Flow rows: a titled content item with
 * department, type, author, issue date and lists of intended and actual readers. A caller fills
 * Item and calls SQLParamters with an operation kind. The switch chooses the procedure and its
 * parameter-name list, and all thirteen fields are then added whatever the kind. For Filter,
 * GetFilterFields builds the SQLEx condition from Item.IID and Item.SQLEx.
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
    ///表数据库访问层 Tb_Common_Flow
    ///</summary>
    public class RDACommonFlow
    {
        #region 实体对象
        ///<summary>
        ///得到实体对象
        ///</summary>
        private TbCommonFlow mItem;

        ///<summary>
        /// 构造
        ///</summary>
        public RDACommonFlow()
        {
             // Item is set at construction, so later reads of mItem find an entity.
             Item = new DBComTables.Common.TbCommonFlow();
        }

        ///<summary>
        /// 构属性
        ///</summary>
        public TbCommonFlow Item
        {
            // Assigning here replaces the entity that the next SQLParamters call reads.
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
            // UpdateState sets no procedure, and neither does any kind without a case. Either way
            // the result holds only the field parameters.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    ObjParamters.CommandText = "Proc_Common_Flow_Insert";
                    ObjParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list all thirteen fields in the same order as the Add
                    // calls after the switch.
                    ObjParamters.ProcParamters = "@IID,@DepCode,@TypeCode,@Title,@Content,@UserName,@IssueDate,@ReadDepartName,@ReadDepartCode,@ReadUserName,@ReadUserCode,@HaveReadUserName,@HaveReadUserCode"; //存储过程参数
                    break;
                case DbParamtersEnum.Update:
                    ObjParamters.CommandText = "Proc_Common_Flow_Update";
                    ObjParamters.CommandType = CommandType.StoredProcedure;
                    ObjParamters.ProcParamters = "@IID,@DepCode,@TypeCode,@Title,@Content,@UserName,@IssueDate,@ReadDepartName,@ReadDepartCode,@ReadUserName,@ReadUserCode,@HaveReadUserName,@HaveReadUserCode"; //存储过程参数
                    break;
                case DbParamtersEnum.Delete:
                    ObjParamters.CommandText = "Proc_Common_Flow_Delete";
                    ObjParamters.CommandType = CommandType.StoredProcedure;
                    // Delete lists only @IID, so Item.IID alone picks the row.
                    ObjParamters.ProcParamters = "@IID"; //存储过程参数
                    break;
                case DbParamtersEnum.Filter:
                    ObjParamters.CommandText = "Proc_Common_Flow_Filter";
                    ObjParamters.CommandType = CommandType.StoredProcedure;
                    ObjParamters.ProcParamters = "@SQLEx"; //存储过程参数
                    // Only Filter adds SQLEx, and it comes before the field parameters.
                    SQLEx = GetFilterFields();
                    ObjParamters.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // IID goes as BigInt here, and DepCode and TypeCode are each given length 20. These
            // adds run for every kind.
            ObjParamters.Add("IID", Item.IID, SqlDbType.BigInt);//SqlDbType.BigInt
            ObjParamters.Add("DepCode", Item.DepCode, 20);
            ObjParamters.Add("TypeCode", Item.TypeCode, 20);
            ObjParamters.Add("Title", Item.Title, 100);
            // Content is passed as NText and IssueDate as DateTime.
            ObjParamters.Add("Content", Item.Content, SqlDbType.NText);//SqlDbType.NText
            ObjParamters.Add("UserName", Item.UserName, 50);
            ObjParamters.Add("IssueDate", Item.IssueDate, SqlDbType.DateTime);//SqlDbType.DateTime
            // The six reader and already-read fields are VarChar with no length argument.
            ObjParamters.Add("ReadDepartName", Item.ReadDepartName, SqlDbType.VarChar);//SqlDbType.VarChar
            ObjParamters.Add("ReadDepartCode", Item.ReadDepartCode, SqlDbType.VarChar);//SqlDbType.VarChar
            ObjParamters.Add("ReadUserName", Item.ReadUserName, SqlDbType.VarChar);//SqlDbType.VarChar
            ObjParamters.Add("ReadUserCode", Item.ReadUserCode, SqlDbType.VarChar);//SqlDbType.VarChar
            ObjParamters.Add("HaveReadUserName", Item.HaveReadUserName, SqlDbType.VarChar);//SqlDbType.VarChar
            ObjParamters.Add("HaveReadUserCode", Item.HaveReadUserCode, SqlDbType.VarChar);//SqlDbType.VarChar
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
            // An IID of 0 adds no key clause. IID 42 with SQLEx " And TypeCode='A'" gives " And
            // IID='42' And TypeCode='A'".
            if (mItem.IID != 0)
            {
                objSQLEx.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
                
            // SQLEx is appended unchanged, so its text should start with a connector to chain
            // after the IID clause.
            if (mItem.SQLEx != null)
            { objSQLEx.Append(mItem.SQLEx.ToString()); }
            // With IID 0 and SQLEx null an empty condition string is returned and still sent.
            return objSQLEx.ToString();
        }
        #endregion
    }
}
