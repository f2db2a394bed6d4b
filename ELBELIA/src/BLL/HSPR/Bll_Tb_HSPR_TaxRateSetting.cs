// ELBELIA BLL class : the methods on table Tb_HSPR_TaxRateSetting through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_TaxRateSetting
    {
        public Bll_Tb_HSPR_TaxRateSetting() { }

        public bool Add(Tb_HSPR_TaxRateSetting model)
        {
            // True when the insert reported at least one row.
            return TableSql.Insert(model) > 0;
        }

        public Tb_HSPR_TaxRateSetting GetModel(string TaxRateSettingID)
        {
            // Reads the setting by its TaxRateSettingID column. Update keys on the same column, so
            // a model read here can be written back.
            return TableSql.GetModel<Tb_HSPR_TaxRateSetting>("TaxRateSettingID", TaxRateSettingID);
        }

        public bool Update(Tb_HSPR_TaxRateSetting model)
        {
            // True when a row with the model's TaxRateSettingID was updated.
            return TableSql.Update(model, "TaxRateSettingID") > 0;
        }
    }
}
