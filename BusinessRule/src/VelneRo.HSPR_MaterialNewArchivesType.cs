/*
 * Maintains material archive categories as a tree of codes, with CRUD through
 * RDAMaterialNewArchivesType in the same pattern as the archive records. Insert needs two lookups
 * before it saves. First, a numeric TypeID comes from HSPR_NewArchivesType_GetMaxNum. Second, a
 * child code is derived from the incoming TypeCode: the private tree lookup returns a code, and
 * BulidTreeNumNext turns that code plus the incoming TypeCode into the new code. GetAllNodes
 * bypasses the RDA and calls its stored procedure directly with a caller-built SQL fragment.
 */
using System;
using KernelDev;
using System.Data;
using RuleDataAchieve;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.TELTEVIA;
using RuleDataAchieve.HSPR;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 物资档案类别(TbMaterialNewArchivesType)

        /// <summary>
        /// 添加物资档案类别
        /// </summary>
        /// <param name="Item">物资档案类别表实体</param>
        public void HSPR_MaterialNewArchivesType_Insert(ref DBComTables.TELTEVIA.TbMaterialNewArchivesType Item)
        {
            //----------保存前业务逻辑处理
            long MaxNum = HSPR_NewArchivesType_GetMaxNum(Item.CommID,"");
            // The incoming TypeCode is used as the lookup key for the tree query. Its result and
            // that same incoming TypeCode are then passed to BulidTreeNumNext with 4.
            // Item.TypeCode is overwritten only after both calls, so moving the assignment earlier
            // would feed the generated code back into the lookup.
            string strTypeCode = HSPR_MaterialNewArchivesType_GetTreeNodeMaxChildNum(Item.TypeCode);
            strTypeCode = BulidTreeNumNext(strTypeCode, Item.TypeCode, 4);
            Item.TypeID = MaxNum;
            // After this line the caller's Item (passed by ref) holds both the generated TypeID
            // and the generated TypeCode, replacing the TypeCode it was called with.
            Item.TypeCode = strTypeCode;
            ////----------
            RDAMaterialNewArchivesType cTemp_RDA = new RDAMaterialNewArchivesType();
            cTemp_RDA.Item = Item;
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.Insert);//并且指定返回表名
            DAccess.Excute(dbParam);
            //----------保存后业务逻辑处理

            //----------
            this.Dispose();
        }

        /// <summary>
        /// 修改物资档案类别
        /// </summary>
        /// <param name="Item">物资档案类别表实体</param>
        public void HSPR_MaterialNewArchivesType_Update(ref DBComTables.TELTEVIA.TbMaterialNewArchivesType Item)
        {
            //----------保存前业务逻辑处理

            ////----------
            RDAMaterialNewArchivesType cTemp_RDA = new RDAMaterialNewArchivesType();
            cTemp_RDA.Item = Item;
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.Update);//并且指定返回表名
            DAccess.Excute(dbParam);

            //----------保存后业务逻辑处理

            //----------
            this.Dispose();
        }

        /// <summary>
        /// 删除物资档案类别
        /// </summary>
        /// <param name="TypeID">物资档案类别表实体</param>
        public void HSPR_MaterialNewArchivesType_Delete(long TypeID)
        {
            //----------保存前业务逻辑处理

            ////----------
            RDAMaterialNewArchivesType cTemp_RDA = new RDAMaterialNewArchivesType();
            // Only TypeID is set on the RDA's own Item before the delete parameters are built;
            // every other field keeps its default.
            cTemp_RDA.Item.TypeID = TypeID;
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.Delete);//并且指定返回表名
            DAccess.Excute(dbParam);

            //----------保存后业务逻辑处理

            //----------
            this.Dispose();
        }

        /// <summary>
        /// 获取物资档案类别
        /// </summary>
        /// <param name="Item">物资档案类别表实体</param>
        /// <returns></returns>
        public DataTable HSPR_MaterialNewArchivesType_Filter(ref DBComTables.TELTEVIA.TbMaterialNewArchivesType Item)
        {
            //----------保存前业务逻辑处理

            ////----------
            RDAMaterialNewArchivesType cTemp_RDA = new RDAMaterialNewArchivesType();
            cTemp_RDA.Item = Item;
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.Filter);//并且指定返回表名
            // The caller's Item drives the filter query, and the resulting rows are returned after
            // this.Dispose().
            DataTable dt = DAccess.DataTable(dbParam);

            //----------保存后业务逻辑处理

            //----------
            this.Dispose();
            return dt;
        }


        /// <summary>
        /// 取出树的全部节点
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_MaterialNewArchivesType_GetAllNodes(string SQLEx)
        {
            DbParamters dbParam = new DbParamters();
            dbParam.CommandText = "Proc_HSPR_MaterialNewArchivesType_GetAllNodes";//存储过程名称
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.ProcParamters = "@SQLEx";
            // SQLEx is sent as SqlDbType.NVarChar, not with a size; the caller builds the
            // fragment, and the procedure receives it unchanged.
            dbParam.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(dbParam);//并且指定返回表名
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 物资档案类别树获取子节点父节点类别编码
        /// </summary>
        /// <param name="TypeCode">物资档案类别类别编码</param>
        /// <returns></returns>
        private string HSPR_MaterialNewArchivesType_GetTreeNodeMaxChildNum(string TypeCode)
        {
            string MaxNum = "";//结果
            RDAMaterialNewArchivesType cTemp_RDA = new RDAMaterialNewArchivesType();
            cTemp_RDA.Item.TypeCode = TypeCode;
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.GetTreeNodeMaxChildNum);
            DataTable dttable = DAccess.DataTable(dbParam);
            if (dttable.Rows.Count > 0)
            {
                // Returns the first cell as text, or the empty string when no rows come back; a
                // DBNull cell also gives an empty string through ToString.
                MaxNum = dttable.Rows[0][0].ToString();
            }
            dttable.Dispose();
            return MaxNum;//通过TempID给出返回值
        }


        /// <summary>
        /// Yields the number that Insert stores as TypeID: the first cell of the GetMaxNum query
        /// for this CommID and fragment, converted to long. No rows, DBNull or non-numeric text all
        /// leave the result at 0 because the conversion error is caught. Like the other GetMaxNum
        /// helpers, it disposes only its table and not the instance.
        /// </summary>
        public long HSPR_NewArchivesType_GetMaxNum(int CommID, string strSQL)
        {
            long MaxNum = 0;//结果
            RDAMaterialNewArchivesType cTemp_RDA = new RDAMaterialNewArchivesType();
            cTemp_RDA.Item.CommID = CommID;//赋予小区编码
            cTemp_RDA.Item.SQLEx = strSQL;//SQL子查询语句
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dttable = DAccess.DataTable(dbParam);
            if (dttable.Rows.Count > 0)
            {
                try { MaxNum = Convert.ToInt64(dttable.Rows[0][0].ToString()); }
                catch { }
            }
            dttable.Dispose();
            return MaxNum;//通过TempID给出返回值
        }
        #endregion
    }
}
