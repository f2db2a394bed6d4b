// ELBELIA BLL class : the methods on table Tb_HSPR_CommunityVATSetting through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_CommunityVATSetting
    {
        /// <summary>
        /// Holds no state.
        /// </summary>
        public Bll_Tb_HSPR_CommunityVATSetting() { }

        public bool Add(Tb_HSPR_CommunityVATSetting model)
        {
            // Inserts a setting; true only for a positive TableSql result.
            return TableSql.Insert(model) > 0;
        }

        public bool Delete(string VATCode)
        {
            // Deletes by VATCode; false when TableSql returns zero.
            return TableSql.Delete<Tb_HSPR_CommunityVATSetting>("VATCode", VATCode) > 0;
        }

        public List<Tb_HSPR_CommunityVATSetting> GetModelList(string strWhere)
        {
            // Returns typed models for strWhere instead of a DataSet, so callers read properties
            // rather than columns.
            return TableSql.ModelList<Tb_HSPR_CommunityVATSetting>(strWhere);
        }

        public bool Update(Tb_HSPR_CommunityVATSetting model)
        {
            // Matches the row to change on VATCode.
            return TableSql.Update(model, "VATCode") > 0;
        }
    }
}
