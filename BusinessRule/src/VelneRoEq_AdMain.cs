/*
 * Inserts, updates, deletes, filters and pages fixed-asset main records. Insert, Update, Delete
 * and Filter each create an RDAEquipmentAdMain and hand it the caller's item or a MainID. They get
 * DbParamters for one DbParamtersEnum operation, run them through DAccess.DataTable and call
 * Dispose. The paged listing reads view_Equipment_AdMain_Filter in MainID order with hasDesc 0,
 * through GetProcCutPages.
 */
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;

namespace BusinessRule
{
    /// <summary>
    /// 固定资产信息表
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 新增固定资产信息
        /// </summary>
        /// <param name="Item"></param>
        public void Equipment_AdMain_Base_Insert(ref DBComTables.Equipment.TbEquipmentAdMain Item)
        {
            // The caller's whole item is handed over; Update is identical apart from the enum.
            RuleDataAchieve.Equipment.RDAEquipmentAdMain Data = new RuleDataAchieve.Equipment.RDAEquipmentAdMain();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Insert);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }
        /// <summary>
        /// 更新固定资产信息
        /// </summary>
        /// <param name="Item"></param>
        public void Equipment_AdMain_Base_Update(ref DBComTables.Equipment.TbEquipmentAdMain Item)
        {
            RuleDataAchieve.Equipment.RDAEquipmentAdMain Data = new RuleDataAchieve.Equipment.RDAEquipmentAdMain();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Update);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }
        /// <summary>
        /// 删除固定资产信息
        /// </summary>
        /// <param name="MainID"></param>
        public void Equipment_AdMain_Base_Delete(string MainID)
        {
            RuleDataAchieve.Equipment.RDAEquipmentAdMain Data = new RuleDataAchieve.Equipment.RDAEquipmentAdMain();
            // MainID arrives as a string, but the item holds an int, so int.Parse converts it
            // first: "15" becomes 15. A null, "", "abc" or out-of-range value throws before any
            // database call, and Dispose is then not reached.
            Data.Item.MainID = int.Parse(MainID);
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Delete);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }
        /// <summary>
        /// 筛选固定资产信息
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable Equipment_AdMain_Base_Filter(ref DBComTables.Equipment.TbEquipmentAdMain Item)
        {
            RuleDataAchieve.Equipment.RDAEquipmentAdMain Data = new RuleDataAchieve.Equipment.RDAEquipmentAdMain();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Filter);
            // Rows matching the caller's item are returned after Dispose.
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
            return DT;
        }
        /// <summary>
        /// 分页筛选固定资产信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageNo"></param>
        /// <returns></returns>
        public DataTable Equipment_AdMain_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // hasDesc is 0 here, unlike most of the other paged lists, and MainID serves as both
            // the sort field and the key column.
            DataTable DT = null;
            //分页表名
            string strTableName = "view_Equipment_AdMain_Filter";
            //查询字段
            string strFields = "*";
            //排序字段
            string strSortField = "MainID";
            //降序
            int hasDesc = 0;
            //过滤条件
            string strWhere = "";
            //分页查询的字段
            string p_vcSearchFields = "MainID";
            //1:只统计记录集行总数 0:分页查询
            int p_biCountFlag = 0;
            //---
            strWhere = " ";
            // SQLEx is appended after one space: "AND MainID>10" gives " AND MainID>10".
            strWhere += SQLEx;
            //---
            DT = GetProcCutPages(out Counts, out pageCount, strTableName, strFields, PageSize, PageNo, strSortField, hasDesc, strWhere, p_vcSearchFields, p_biCountFlag);
            // Counts and pageCount come from GetProcCutPages, which is called with PageSize before
            // PageNo.
            return DT;
        }
    }
}
