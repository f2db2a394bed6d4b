/*
 * Handles organization records with RDACommonOrganization: insert, update, delete by IID and
 * filter each build a command from an item and an operation code, run it through DAccess and then
 * call Dispose. Filter returns the resulting DataTable, while the other three return nothing.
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
        public void Common_Organization_Base_Insert(ref TbCommonOrganization Item)
        {
            #region 添加部分

            RDACommonOrganization RDA = new RDACommonOrganization();
            RDA.Item = Item;
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            // Excute is used, so Item.IID is not filled from the database after the insert, unlike
            // the inserts that read an IDENTITY row.
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }


        /// <summary>
        /// 修改功能
        /// </summary>
        public void Common_Organization_Base_Update(ref TbCommonOrganization Item)
        {
            #region 修改部分

            RDACommonOrganization RDA = new RDACommonOrganization();
            RDA.Item = Item;
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="IID">ID</param>

        public void Common_Organization_Base_Delete(Int64 IID)
        {
            #region "删除操作"

            RDACommonOrganization RDA = new RDACommonOrganization();
            // The delete command is built from a helper item carrying only IID.
            RDA.Item.IID = IID;
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }

        /// <summary>
        /// 符合条件的记录
        /// </summary>
        /// <returns>DataTable</returns>       
        public DataTable Common_Organization_Base_Filter(ref TbCommonOrganization Item)
        {
            RDACommonOrganization RDA = new RDACommonOrganization();
            RDA.Item = Item;
            // The caller's Item supplies the values for the generated Filter command; the matching
            // rows come back as the returned table.
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(parmaters);
            Dispose();
            return tb;
        }

        #endregion
    }
}
