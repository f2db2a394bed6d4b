/*
 * Builds the stored-procedure call description for the document-attachment table from the row held
 * in Item. SQLParamters chooses the procedure and parameter list per operation, then adds all ten
 * column values from Item. For Filter, GetFilterFields prepends an unquoted InfoId condition when
 * InfoId is non-zero, followed by Item.SQLEx. Item must be filled before SQLParamters is called.
 */
using DBComTables.OAPublicWork;
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;

namespace RuleDataAchieve.OAPublicWork
{
    /// <summary>
    /// 【规则层】：数据表:Tb_OAPublicWork_FilesAdjunct(公文附件表)
    /// </summary>
    public class RDAOAPublicWorkFilesAdjunct
    {
        /// <summary>
        /// Backing field shared by Item and GetFilterFields.
        /// </summary>
        private TbOAPublicWorkFilesAdjunct mItem;

        public RDAOAPublicWorkFilesAdjunct()
        {
            Item = new TbOAPublicWorkFilesAdjunct();
        }

        public TbOAPublicWorkFilesAdjunct Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// Each call creates a fresh DbParamters, so results from earlier calls are unaffected.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters para = new DbParamters();
            string _FilterFields = "";
            switch (Type)
            {
                // Insert and Update share one list of ten names, both beginning with @InfoId.
                case DbParamtersEnum.Insert:
                    para.CommandText = "Proc_OAPublicWork_FilesAdjunct_Insert";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@InfoId,@DictionaryCode,@InstanceId,@UserFilesCode,@AdjunctName,@FilPath,@FileExName,@FileSize,@IsCanDown,@LookFilePath";
                    break;
                case DbParamtersEnum.Update:
                    para.CommandText = "Proc_OAPublicWork_FilesAdjunct_Update";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@InfoId,@DictionaryCode,@InstanceId,@UserFilesCode,@AdjunctName,@FilPath,@FileExName,@FileSize,@IsCanDown,@LookFilePath";
                    break;
                case DbParamtersEnum.Delete:
                    para.CommandText = "Proc_OAPublicWork_FilesAdjunct_Delete";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@InfoId";
                    break;
                // SQLEx is added before the column parameters, and only for Filter.
                case DbParamtersEnum.Filter:
                    para.CommandText = "Proc_OAPublicWork_FilesAdjunct_Filter";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@SQLEx";
                    _FilterFields = GetFilterFields();
                    para.Add("SQLEx", _FilterFields, 1000);
                    break;
                // UpdateState leaves the command unset; only column parameters are returned.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // InfoId is added as BigInt here, unlike the Int keys of the neighbouring tables;
            // every column below is added for every Type.
            para.Add("InfoId", Item.InfoId, SqlDbType.BigInt);
            para.Add("DictionaryCode", Item.DictionaryCode, 20);
            para.Add("InstanceId", Item.InstanceId, SqlDbType.Int);
            para.Add("UserFilesCode", Item.UserFilesCode, 20);
            para.Add("AdjunctName", Item.AdjunctName, 100);
            para.Add("FilPath", Item.FilPath, 300);
            para.Add("FileExName", Item.FileExName, 10);
            para.Add("FileSize", Item.FileSize, SqlDbType.NVarChar);
            para.Add("IsCanDown", Item.IsCanDown, 50);
            para.Add("LookFilePath", Item.LookFilePath, SqlDbType.VarChar);

            return para;
        }

        /// <summary>
        /// 取得过滤字串
        /// </summary>
        /// <returns>过滤字串</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // Example: InfoId 12 with SQLEx null gives " And InfoId=12", with no quotes and no
            // table prefix; InfoId 0 leaves only SQLEx, or an empty string.
            if (mItem.InfoId != 0)
            {
                sb.Append(" And InfoId=" + mItem.InfoId.ToString());
            }
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }
            return sb.ToString();
        }
    }
}
