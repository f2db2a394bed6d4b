// ELBELIA BLL class : the methods on table Tb_HSPR_CustVATSetting through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_CustVATSetting
    {
        /// <summary>
        /// Holds no state.
        /// </summary>
        public Bll_Tb_HSPR_CustVATSetting() { }

        public bool Add(Tb_HSPR_CustVATSetting model)
        {
            // True only when TableSql's insert result is positive.
            return TableSql.Insert(model) > 0;
        }

        public List<Tb_HSPR_CustVATSetting> GetModelList(string strWhere)
        {
            // strWhere goes unchanged to TableSql, which returns the matching rows as typed
            // models.
            return TableSql.ModelList<Tb_HSPR_CustVATSetting>(strWhere);
        }
    }
}
