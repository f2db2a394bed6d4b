/*
 * Maintains equipment archive types as a tree whose nodes are identified by DepCode. Insert first
 * takes the value the GetTreeNodeMaxChildNum operation returns for the parent code the caller
 * placed in Item.DepCode. It hands that value and the parent code to BulidTreeNumNext, writes the
 * resulting code into Item.DepCode and the out parameter, and only then inserts. Insert, Update
 * and Delete run through DAccess.Excute, while Filter and the lookup use DAccess.DataTable.
 */
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;

namespace BusinessRule
{
    /// <summary>
    /// 设备档案类型表
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 添加设备档案类型
        /// </summary>
        /// <param name="Item"></param>
        public void Equipment_ArchivesType_Insert(ref DBComTables.Equipment.TbEquipmentArchivesType Item, out string strDepCode)
        {
            //获取节点下子节点的最大数
            string StrDepCode = Equipment_ArchivesType_GetTreeNodeMaxChildNum(Item.DepCode);
            //设置输出
            strDepCode = "";
            //更新下个流水号
            strDepCode = BulidTreeNumNext(StrDepCode, Item.DepCode);
            //赋值编号
            Item.DepCode = strDepCode;
            // By this point Item.DepCode already holds the new code, so the row is inserted under
            // it; because Item is passed by ref, the caller sees the change too, as well as
            // through strDepCode.
            RuleDataAchieve.Equipment.RDAEquipmentArchivesType Data = new RuleDataAchieve.Equipment.RDAEquipmentArchivesType();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Insert);
            // This runs through Excute rather than DataTable, and no rows are read back.
            DAccess.Excute(DbParams);
            //---
            Dispose();
        }
        /// <summary>
        /// 修改设备类型档案
        /// </summary>
        /// <param name="Item"></param>
        public void Equipment_ArchivesType_Update(ref DBComTables.Equipment.TbEquipmentArchivesType Item)
        {
            RuleDataAchieve.Equipment.RDAEquipmentArchivesType Data = new RuleDataAchieve.Equipment.RDAEquipmentArchivesType();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DbParams);
            //---
            Dispose();
        }
        /// <summary>
        /// 删除设备类型档案
        /// </summary>
        /// <param name="DepCode"></param>
        public void Equipment_ArchivesType_Delete(string DepCode)
        {
            RuleDataAchieve.Equipment.RDAEquipmentArchivesType Data = new RuleDataAchieve.Equipment.RDAEquipmentArchivesType();
            // Delete is keyed by DepCode only.
            Data.Item.DepCode = DepCode;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DbParams);
            //---
            Dispose();
        }
        /// <summary>
        /// 筛选设备类型档案
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable Equipment_ArchivesType_Filter(ref DBComTables.Equipment.TbEquipmentArchivesType Item)
        {
            RuleDataAchieve.Equipment.RDAEquipmentArchivesType Data = new RuleDataAchieve.Equipment.RDAEquipmentArchivesType();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Filter);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
            return DT;
        }
       /// <summary>
        /// 获取树节点最大值
       /// </summary>
       /// <param name="DepCode">当前节点编号</param>
       /// <returns></returns>
        private string Equipment_ArchivesType_GetTreeNodeMaxChildNum(string DepCode)
        {
            // The result stays "" when the query returns no rows, and Insert then passes that
            // empty string on to BulidTreeNumNext.
            string StrResult = "";
            RuleDataAchieve.Equipment.RDAEquipmentArchivesType Data = new RuleDataAchieve.Equipment.RDAEquipmentArchivesType();
            Data.Item.DepCode = DepCode;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.GetTreeNodeMaxChildNum);
            DataTable DT = DAccess.DataTable(DbParams);
            // Only the first column of the first row is read, and a DBNull cell also becomes ""
            // through ToString.
            if (DT.Rows.Count > 0)
            {
                StrResult = DT.Rows[0][0].ToString();
            }
            //-----------
            DT.Dispose();
            // This helper disposes only its own table and does not call Dispose; Insert calls
            // Dispose after the insert.
            return StrResult;
        }
    }
}
