/*
 * Shift settings are keyed by "ShiftSettingID": GetModel, Update and Delete pass that column to
 * TableSql, and GetModelList returns typed models for a filter.
 */
using System.Collections.Generic;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_ShiftSetting (see TableSql).</summary>
    public class Bll_Tb_Pm_ShiftSetting
    {
        public List<Tb_Pm_ShiftSetting> GetModelList(string strWhere) { return TableSql.ModelList<Tb_Pm_ShiftSetting>(strWhere); }
        public Tb_Pm_ShiftSetting GetModel(string ShiftSettingID) { return TableSql.GetModel<Tb_Pm_ShiftSetting>("ShiftSettingID", ShiftSettingID); }
        public bool Update(Tb_Pm_ShiftSetting model) { return TableSql.Update(model, "ShiftSettingID") > 0; }
        /// <summary>
        /// True only when TableSql.Delete gives more than zero.
        /// </summary>
        public bool Delete(string ShiftSettingID) { return TableSql.Delete<Tb_Pm_ShiftSetting>("ShiftSettingID", ShiftSettingID) > 0; }
    }
}
