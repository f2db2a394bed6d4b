/*
 * Manages knowledge archive categories kept as a tree whose node codes are built from a parent
 * code and a child segment. On insert, the incoming KnowTypeCode is treated as the parent code: a
 * private query reads a child value under it, BulidTreeNumNext builds the next code from both, and
 * the result replaces KnowTypeCode before the write. Update, delete, filter and a list-style
 * filter follow the usual RDA pattern, each ending with Dispose.
 */
using DBComTables;
using DBComTables.Sys;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Sys;
using System.Data;

namespace BusinessRule
{
    public partial class VelneRo
    {

        /// <summary>
        /// 知识档案类型管理 
        /// </summary>
        /// <param name="Item">(HA标准表)知识档案类型表</param>
        public void Sys_KnowledgeType_Base_Insert(ref DBComTables.Sys.TbSysKnowledgeType Item)
        {
            string strNext = Sys_KnowledgeType_GetTreeNodeMaxChildNum(Item.KnowTypeCode);//获取子节点下一个可用编码
            //节点组成:节点编码(6) + 节点名称;树形节点编码规则:编码规则为六位方式...
            string TreeNum = BulidTreeNumNext(strNext, Item.KnowTypeCode, 6);
            // KnowTypeCode enters holding the parent's code and leaves holding the new node's
            // code. With Item passed by ref, the caller sees the change.
            Item.KnowTypeCode = TreeNum;
            RDASysKnowledgeType rda = new RDASysKnowledgeType();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// 知识档案类型修改 
        /// </summary>
        /// <param name="Item">(HA标准表)知识档案类型表</param>
        public void Sys_KnowledgeType_Base_Update(ref DBComTables.Sys.TbSysKnowledgeType Item)
        {
            RDASysKnowledgeType rda = new RDASysKnowledgeType();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(param);
            Dispose();

        }

        /// <summary>
        ///知识档案类型删除 
        /// </summary>
        /// <param name="KnowTypeCode">知识档案类型编码</param>
        public void Sys_KnowledgeType_Base_Delete(string KnowTypeCode)
        {
            RDASysKnowledgeType rda = new RDASysKnowledgeType();
            // Only KnowTypeCode is set on the RDA item before the Delete statement is built.
            rda.Item.KnowTypeCode = KnowTypeCode;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// 知识档案类型查询 数据集
        /// </summary>
        /// <param name="Item">(HA标准表)知识档案类型表</param>
        public DataTable Sys_KnowledgeType_Base_Filter(ref DBComTables.Sys.TbSysKnowledgeType Item)
        {
            RDASysKnowledgeType rda = new RDASysKnowledgeType();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 知识档案类型列表形式查询 数据集
        /// </summary>
        /// <param name="Item">(HA标准表)知识档案类型表</param>
        public DataTable Sys_KnowledgeType_Base_ListFilter(ref DBComTables.Sys.TbSysKnowledgeType Item)
        {
            RDASysKnowledgeType rda = new RDASysKnowledgeType();
            rda.Item = Item;
            // ListFilter selects a different statement from the Filter used by
            // Sys_KnowledgeType_Base_Filter, built from the same Item.
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.ListFilter);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 获取树形节点子节点最大值
        /// </summary>
        /// <param name="KnowTypeCode">父节点编码</param>
        private string Sys_KnowledgeType_GetTreeNodeMaxChildNum(string KnowTypeCode)
        {
            // Stays empty when the query returns no rows, and BulidTreeNumNext then receives an
            // empty string as the child value.
            string i = "";
            RDASysKnowledgeType rda = new RDASysKnowledgeType();
            rda.Item.KnowTypeCode = KnowTypeCode;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.GetTreeNodeMaxChildNum); //树形节点子节点查询
            DataTable dt = DAccess.DataTable(param);
            if (dt.Rows.Count > 0)
            {
                i = dt.Rows[0][0].ToString();
            }
            // Only the table is disposed; the class-level Dispose is left to the insert that calls
            // this.
            dt.Dispose();
            return i;
        }
    }

    
}
