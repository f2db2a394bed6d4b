/*
 * Stores attachment rows. Insert, update, delete by InfoId and filter run through
 * RDACommonFilesAdjunct and DAccess, and each is followed by Dispose.
 * OAPublicWork_FilesAdjunct_DeleteFilter calls a stored procedure directly with an IID and a type
 * code, and returns whatever table the procedure produces.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.Common;
using RuleDataAchieve.Common;
namespace BusinessRule
{
    public partial class VelneRo
    {
        #region

        /// <summary>
        /// 插入功能
        /// </summary>
        public void Common_FilesAdjunct_Base_Insert(ref TbCommonFilesAdjunct Item)
        {
            #region 添加部分

            RDACommonFilesAdjunct RDA = new RDACommonFilesAdjunct();
            RDA.Item = Item;
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            // Excute is used here, so no generated key is copied back into Item.
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }


        /// <summary>
        /// 修改功能
        /// </summary>
        public void Common_FilesAdjunct_Base_Update(ref TbCommonFilesAdjunct Item)
        {
            #region 修改部分

            RDACommonFilesAdjunct RDA = new RDACommonFilesAdjunct();
            RDA.Item = Item;
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="InfoId">信息ID</param>
        public void Common_FilesAdjunct_Base_Delete(int InfoId)
        {
            #region "删除操作"

            RDACommonFilesAdjunct RDA = new RDACommonFilesAdjunct();
            // The delete is keyed on InfoId, an int, rather than IID, so the generated command
            // selects rows by that field. This assignment relies on the helper's Item existing
            // after construction.
            RDA.Item.InfoId = InfoId;

            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }

        /// <summary>
        /// 符合条件的记录
        /// </summary>
        /// <returns>DataTable</returns>       
        public DataTable Common_FilesAdjunct_Base_Filter(ref TbCommonFilesAdjunct Item)
        {
            RDACommonFilesAdjunct RDA = new RDACommonFilesAdjunct();
            RDA.Item = Item;
            // The caller's Item supplies the values for the generated Filter command.
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(parmaters);
            Dispose();
            return tb;
        }

        /// <summary>
        /// 删除日志附件表中无表头记录的附件数据
        /// </summary>
        public DataTable OAPublicWork_FilesAdjunct_DeleteFilter(int IID, string TypeCode)
        {
            DbParamters parmaters = new DbParamters();
            parmaters.CommandText = "Proc_Common_FilesAdjunct_DeleteFilter";
            parmaters.CommandType = CommandType.StoredProcedure;
            parmaters.ProcParamters = "@IID,@TypeCode";

            // The int IID is sent as BigInt, a wider type that holds every int value, so no range
            // problem arises on this parameter.
            parmaters.Add("IID", IID, SqlDbType.BigInt);
            parmaters.Add("TypeCode", TypeCode, 20);

            // The table from the procedure is returned as is; an empty table is passed straight
            // back to the caller.
            return DAccess.DataTable(parmaters);
        }

        #endregion
    }
}
