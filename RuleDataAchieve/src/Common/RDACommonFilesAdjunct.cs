/*
 * Builds stored-procedure call descriptions for Tb_Common_FilesAdjunct rows. Each row holds an
 * InfoId key, an IID, a type code and file details: name, path, extension, size and a download
 * flag. SQLParamters picks the procedure and its parameter-name list from the operation kind, then
 * adds all nine fields of Item. Filter also adds an SQLEx condition from GetFilterFields, which is
 * keyed on InfoId rather than IID.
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
    ///表数据库访问层 Tb_Common_FilesAdjunct
    ///</summary>
    public class RDACommonFilesAdjunct
    {
        #region 实体对象
        ///<summary>
        ///得到实体对象
        ///</summary>
        private TbCommonFilesAdjunct mItem;

        ///<summary>
        /// 构造
        ///</summary>
        public RDACommonFilesAdjunct()
        {
             // Item is set at construction, so later reads of mItem find an entity.
             Item = new DBComTables.Common.TbCommonFilesAdjunct();
        }

        ///<summary>
        /// 构属性
        ///</summary>
        public TbCommonFilesAdjunct Item
        {
            // SQLParamters and GetFilterFields both read the entity assigned here.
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
                    ObjParamters.CommandText = "Proc_Common_FilesAdjunct_Insert";
                    ObjParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list all nine fields in the order they are added after the
                    // switch.
                    ObjParamters.ProcParamters = "@InfoId,@IID,@TypeCode,@UserFilesCode,@AdjunctName,@FilPath,@FileExName,@FileSize,@IsCanDown"; //存储过程参数
                    break;
                case DbParamtersEnum.Update:
                    ObjParamters.CommandText = "Proc_Common_FilesAdjunct_Update";
                    ObjParamters.CommandType = CommandType.StoredProcedure;
                    ObjParamters.ProcParamters = "@InfoId,@IID,@TypeCode,@UserFilesCode,@AdjunctName,@FilPath,@FileExName,@FileSize,@IsCanDown"; //存储过程参数
                    break;
                case DbParamtersEnum.Delete:
                    ObjParamters.CommandText = "Proc_Common_FilesAdjunct_Delete";
                    ObjParamters.CommandType = CommandType.StoredProcedure;
                    // Delete identifies the row by @InfoId, not by IID.
                    ObjParamters.ProcParamters = "@InfoId"; //存储过程参数
                    break;
                case DbParamtersEnum.Filter:
                    ObjParamters.CommandText = "Proc_Common_FilesAdjunct_Filter";
                    ObjParamters.CommandType = CommandType.StoredProcedure;
                    ObjParamters.ProcParamters = "@SQLEx"; //存储过程参数
                    // Only Filter adds SQLEx, and it does so before the field parameters.
                    SQLEx = GetFilterFields();
                    ObjParamters.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // InfoId goes as BigInt and IID as Int. FileSize and IsCanDown are passed with lengths
            // 20 and 50, the same way as the text fields.
            ObjParamters.Add("InfoId", Item.InfoId, SqlDbType.BigInt);//SqlDbType.BigInt
            ObjParamters.Add("IID", Item.IID, SqlDbType.Int);//SqlDbType.Int
            ObjParamters.Add("TypeCode", Item.TypeCode, 20);
            ObjParamters.Add("UserFilesCode", Item.UserFilesCode, 20);
            ObjParamters.Add("AdjunctName", Item.AdjunctName, 100);
            ObjParamters.Add("FilPath", Item.FilPath, 300);
            ObjParamters.Add("FileExName", Item.FileExName, 10);
            ObjParamters.Add("FileSize", Item.FileSize, 20);
            ObjParamters.Add("IsCanDown", Item.IsCanDown, 50);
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
            // An InfoId of 0 adds no key clause. The column is qualified with the table name, so
            // InfoId 15 gives " And Tb_Common_FilesAdjunct.InfoId='15'".
            if (mItem.InfoId != 0)
            {
                objSQLEx.Append(" And Tb_Common_FilesAdjunct.InfoId='" + mItem.InfoId.ToString() + "'");
            }
                
            // Caller-supplied SQLEx follows the InfoId clause as it stands.
            if (mItem.SQLEx != null)
            { objSQLEx.Append(mItem.SQLEx.ToString()); }
            return objSQLEx.ToString();
        }
        #endregion
    }
}
