/*
 * Inserts, updates, deletes and filters equipment archive records. Each method creates an
 * RDAEquipmentArchives and gives it the caller's item or an EquipmentCode. It turns that into
 * DbParamters for one DbParamtersEnum operation, runs them through DAccess.DataTable and then
 * calls Dispose.
 */
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;

namespace BusinessRule
{
    /// <summary>
    /// 设备档案信息表
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 新增设备档案信息
        /// </summary>
        /// <param name="Item"></param>
        public void Equipment_Archives_Insert(ref DBComTables.Equipment.TbEquipmentArchives Item)
        {
            // Insert and Update pass the whole item and differ only in the enum.
            RuleDataAchieve.Equipment.RDAEquipmentArchives Data = new RuleDataAchieve.Equipment.RDAEquipmentArchives();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Insert);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }
        /// <summary>
        /// 更新设备档案信息
        /// </summary>
        /// <param name="Item"></param>
        public void Equipment_Archives_Update(ref DBComTables.Equipment.TbEquipmentArchives Item)
        {
            RuleDataAchieve.Equipment.RDAEquipmentArchives Data = new RuleDataAchieve.Equipment.RDAEquipmentArchives();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Update);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }
        /// <summary>
        /// 删除设备档案信息
        /// </summary>
        /// <param name="EquipmentCode"></param>
        public void Equipment_Archives_Delete(string EquipmentCode)
        {
            RuleDataAchieve.Equipment.RDAEquipmentArchives Data = new RuleDataAchieve.Equipment.RDAEquipmentArchives();
            // EquipmentCode comes in as text and is parsed to int, so "208" becomes 208. A
            // non-numeric or empty value throws FormatException, null throws ArgumentNullException
            // and an out-of-range value throws OverflowException, all before the delete runs.
            Data.Item.EquipmentCode = int.Parse(EquipmentCode);
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Delete);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }
        /// <summary>
        /// 筛选设备档案信息
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable Equipment_Archives_Filter(ref DBComTables.Equipment.TbEquipmentArchives Item)
        {
            RuleDataAchieve.Equipment.RDAEquipmentArchives Data = new RuleDataAchieve.Equipment.RDAEquipmentArchives();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Filter);
            // Filter returns the rows matching the caller's item, fetched before Dispose.
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
            return DT;
        }
    }
}
