/*
 * Builds the stored procedure parameters for attachment records of type TbDocumentAdjunct held in
 * Item. SQLParamters sets the procedure name and ordered @-names for the requested operation and
 * then adds all six item fields. Besides insert, update, delete and filter it supports DeleteMain,
 * which is keyed by the parent document's DocBaseInfoCode rather than the attachment's own code.
 * The filter condition comes from GetFilterFields, which reads the same item, so the item must be
 * filled before the call.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using System.Text;
using DBComTables.Document;

namespace RuleDataAchieve.Document
{
    /// <summary>
    ///	RDADocumentAdjunct 的规则存储。
    /// </summary>
    public class RDADocumentAdjunct
    {
        /// <summary>
        /// DBComTables.Document.TbDocumentAdjunct 的实例对象
        /// </summary>
        private TbDocumentAdjunct mItem;

        /// <summary>
        /// 类 RDADocumentAdjunct 的构造函数
        /// </summary>
        public RDADocumentAdjunct()
        {
            // The initial empty item keeps SQLParamters from reading a null Item unless a caller
            // assigns one.
            this.Item = new TbDocumentAdjunct();
        }

        /// <summary>
        /// DBComTables.Document.TbDocumentAdjunct 的实例对象（获取或设置）
        /// </summary>
        public TbDocumentAdjunct Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region 获取数据库存储参数集合

        /// <summary>
        /// 获取数据库存储参数集合
        /// </summary>
        /// <param name="Type">增加、修改 或 删除</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder mSQL = new StringBuilder("");
            DbParamters mPara = new DbParamters();
            string mFilter = "";

            // Insert and Update pass the same six names, including the spelling FilPath, which
            // matches the Add below. Delete passes the attachment key DocAdjunctCode.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mPara.CommandText = "Proc_Document_Adjunct_Insert";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@DocAdjunctCode,@DocBaseInfoCode,@DocAdjunctName,@FilPath,@FileExName,@FileSize";
                    break;

                case DbParamtersEnum.Update:
                    mPara.CommandText = "Proc_Document_Adjunct_Update";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@DocAdjunctCode,@DocBaseInfoCode,@DocAdjunctName,@FilPath,@FileExName,@FileSize";
                    break;

                case DbParamtersEnum.Delete:
                    mPara.CommandText = "Proc_Document_Adjunct_Delete";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@DocAdjunctCode";
                    break;
                 case DbParamtersEnum.DeleteMain:
                    mPara.CommandText = "Proc_Document_Adjunct_DeleteMain";
                    mPara.CommandType = CommandType.StoredProcedure;
                    // DeleteMain passes the owning document's code instead, so the caller fills
                    // DocBaseInfoCode rather than DocAdjunctCode for this operation.
                    mPara.ProcParamters = "@DocBaseInfoCode";
                    break;

                case DbParamtersEnum.Filter:
                    mPara.CommandText = "Proc_Document_Adjunct_Filter";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@SQLEx";
                    mFilter = GetFilterFields();
                    // Only Filter adds the condition text, before the six field parameters.
                    mPara.Add("SQLEx", mFilter, 1000);
                    break;

                case DbParamtersEnum.UpdateState:
                    break;
            }
            
            // Added for every operation. DocAdjunctCode is text sized 20 while DocBaseInfoCode
            // goes as a uniqueidentifier, and FileSize is a decimal. FileExName is sized 10, so an
            // extension is expected without long prefixes.
            mPara.Add("DocAdjunctCode", Item.DocAdjunctCode, 20);
            mPara.Add("DocBaseInfoCode", Item.DocBaseInfoCode, SqlDbType.UniqueIdentifier);
            mPara.Add("DocAdjunctName",Item.DocAdjunctName,100);
            mPara.Add("FilPath", Item.FilPath, 300);
            mPara.Add("FileExName", Item.FileExName, 10);
            mPara.Add("FileSize", Item.FileSize, SqlDbType.Decimal);
            return mPara;
        }

        #endregion

        /// <summary>
        /// 组织过滤数据
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mSQL = new StringBuilder("");

            // A null DocAdjunctCode adds no key clause. Otherwise quotes are doubled, so the code
            // a'b gives " And DocAdjunctCode='a''b'".
            if (mItem.DocAdjunctCode!=null)
            {
                mSQL.Append(" And DocAdjunctCode='" + mItem.DocAdjunctCode.ToString().Replace("'", "''") + "'");
            }

            if (mItem.SQLEx != null)
            {
                // SQLEx follows the key clause unchanged. When both are null the procedure
                // receives an empty string.
                mSQL.Append(mItem.SQLEx.ToString());
            }

            return mSQL.ToString();
        }
    }
}
