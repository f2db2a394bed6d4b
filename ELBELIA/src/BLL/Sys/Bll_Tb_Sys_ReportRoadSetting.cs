/*
 * Inserts, updates and deletes Tb_Sys_ReportRoadSetting rows through TableSql, matching rows on
 * InfoId for update and delete.
 */
using ELBELIA.Common;
using ELBELIA.Model.Sys;

namespace ELBELIA.BLL.Sys
{
    /// <summary>Rows of table Tb_Sys_ReportRoadSetting (see TableSql).</summary>
    public class Bll_Tb_Sys_ReportRoadSetting
    {
        /// <summary>
        /// Every row sharing the InfoId is removed; true when at least one was.
        /// </summary>
        public bool Delete(string InfoId) { return TableSql.Delete<Tb_Sys_ReportRoadSetting>("InfoId", InfoId) > 0; }
        public bool Update(Tb_Sys_ReportRoadSetting model) { return TableSql.Update(model, "InfoId") > 0; }
        public bool Add(Tb_Sys_ReportRoadSetting model) { return TableSql.Insert(model) > 0; }
    }
}
