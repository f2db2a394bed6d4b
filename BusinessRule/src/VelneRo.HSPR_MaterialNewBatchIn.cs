/*
 * Handles material purchase receipt batches in the same RDA-based pattern: an Item is put on an
 * RDAMaterialNewBatchIn, which builds the parameters for the chosen operation. Insert first
 * fetches a numeric BatchID through HSPR_MaterialNewBatchIn_GetMaxBatchID and writes it onto the
 * caller's Item before the insert runs. A second lookup, HSPR_Material_BatchInGetMaxNumComm, runs
 * the GetMaxNumComm operation and returns its first cell as text. Paging queries the
 * Tb_Material_NewBatchIn table directly through GetProcCutPages.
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
        #region 物资采购入库单(TbMaterialNewBatchIn)

        /// <summary>
        /// 添加物资采购入库单
        /// </summary>
        /// <param name="Item">物资采购入库单表实体</param>
        public void HSPR_MaterialNewBatchIn_Insert(ref DBComTables.TELTEVIA.TbMaterialNewBatchIn Item)
        {
            //----------保存前业务逻辑处理
            long MaxNum = HSPR_MaterialNewBatchIn_GetMaxBatchID(Item.CommID,"" );//获取最大流水号
            // BatchID takes whatever number GetMaxBatchID returns, which is 0 when its query gives
            // no rows or an unconvertible value; because Item is passed by ref, the caller's
            // variable ends up holding it.
            Item.BatchID = MaxNum;

            ////----------
            RDAMaterialNewBatchIn cTemp_RDA = new RDAMaterialNewBatchIn();
            cTemp_RDA.Item = Item;
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.Insert);//并且指定返回表名
            // DAccess.Excute runs the insert without returning rows; the BatchID placed on Item is
            // the only result the caller can see.
            DAccess.Excute(dbParam);
            //----------保存后业务逻辑处理

            //----------
            this.Dispose();
        }

        /// <summary>
        /// 修改物资采购入库单
        /// </summary>
        /// <param name="Item">物资采购入库单表实体</param>
        public void HSPR_MaterialNewBatchIn_Update(ref DBComTables.TELTEVIA.TbMaterialNewBatchIn Item)
        {
            //----------保存前业务逻辑处理

            ////----------
            RDAMaterialNewBatchIn cTemp_RDA = new RDAMaterialNewBatchIn();
            cTemp_RDA.Item = Item;
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.Update);//并且指定返回表名
            DAccess.Excute(dbParam);

            //----------保存后业务逻辑处理

            //----------
            this.Dispose();
        }

        /// <summary>
        /// 删除物资采购入库单
        /// </summary>
        /// <param name="BatchID">物资采购入库单表实体</param>
        public void HSPR_MaterialNewBatchIn_Delete(long BatchID)
        {
            //----------保存前业务逻辑处理

            ////----------
            RDAMaterialNewBatchIn cTemp_RDA = new RDAMaterialNewBatchIn();
            // Only BatchID is filled on the RDA's Item for the delete call; every other field
            // stays at its default.
            cTemp_RDA.Item.BatchID = BatchID;
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.Delete);//并且指定返回表名
            DAccess.Excute(dbParam);

            //----------保存后业务逻辑处理

            //----------
            this.Dispose();
        }

        /// <summary>
        /// 获取物资采购入库单
        /// </summary>
        /// <param name="Item">物资采购入库单表实体</param>
        /// <returns></returns>
        public DataTable HSPR_MaterialNewBatchIn_Filter(ref DBComTables.TELTEVIA.TbMaterialNewBatchIn Item)
        {
            //----------保存前业务逻辑处理

            ////----------
            RDAMaterialNewBatchIn cTemp_RDA = new RDAMaterialNewBatchIn();
            cTemp_RDA.Item = Item;
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.Filter);//并且指定返回表名
            // The caller's Item shapes the filter query, and the resulting rows are returned after
            // this.Dispose().
            DataTable dt = DAccess.DataTable(dbParam);

            //----------保存后业务逻辑处理

            //----------
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 获取物资采购入库单最大编码
        /// </summary>
        /// <param name="strSQL">SQL子查询语句</param>
        /// <returns></returns>
        public long HSPR_MaterialNewBatchIn_GetMaxBatchID(int CommID, string strSQL)
        {
            long MaxNum = 0;//结果
            RDAMaterialNewBatchIn cTemp_RDA = new RDAMaterialNewBatchIn();
            cTemp_RDA.Item.CommID = CommID;//赋予小区编码
            cTemp_RDA.Item.SQLEx = strSQL;//SQL子查询语句
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dttable = DAccess.DataTable(dbParam);
            if (dttable.Rows.Count > 0)
            {
                // The first cell is converted to long. An empty string, DBNull or non-numeric text
                // throws, the error is caught, and MaxNum stays 0; "42" gives 42.
                try { MaxNum = Convert.ToInt64(dttable.Rows[0][0].ToString()); }
                catch { }
            }
            // Only the table is disposed, so this method can run inside Insert without calling
            // this.Dispose() on the instance partway through.
            dttable.Dispose();
            return MaxNum;//通过TempID给出返回值
        }

        /// <summary>
        /// 获取物资采购入库单最大编码(TempID)
        /// </summary>
        /// <returns></returns>
        public string HSPR_Material_BatchInGetMaxNumComm(int CommID)
        {
            // Returns text instead of a long and uses the GetMaxNumComm operation with only CommID
            // set. The first cell is returned as it is, or the empty string when there are no
            // rows.
            string MaxNum = "";//结果
            RDAMaterialNewBatchIn cTemp_RDA = new RDAMaterialNewBatchIn();
            cTemp_RDA.Item.CommID = CommID;
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.GetMaxNumComm);
            DataTable dttable = DAccess.DataTable(dbParam);
            if (dttable.Rows.Count > 0)
            {
                MaxNum = dttable.Rows[0][0].ToString();
            }
            dttable.Dispose();
            // Unlike GetMaxBatchID, this method also calls this.Dispose() on the instance, which
            // makes it a standalone call rather than a helper inside Insert.
            this.Dispose();
            return MaxNum;//通过TempID给出返回值
        }
         
        /// <summary>
        /// 取得物资采购入库单分页的方法
        /// </summary>
        /// <param name="pageCount">输出参数：总页数</param>
        /// <param name="Counts">输出参数：当前查询的结果数</param>
        /// <param name="SQLEx">SQL构建函数（SQL子查询语句）</param>
        /// <param name="PageNo">传入参数：当前页码数</param>
        /// <param name="PageSize">传入参数：每页显示行数</param>
        /// <returns>分页结果列表</returns>
        public DataTable HSPR_MaterialNewBatchIn_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string tableName = "Tb_Material_NewBatchIn"; //主查询表
            string ColList = "*"; //要查询的列  str0
            // Batches are ordered on InDate, which also serves as the record key, so unlike the
            // other pages the key here is a date rather than an id.
            string Primarykey = "InDate";  //排序列名 （主键或索引）str1
            int OrderType = 1; //是否有排序（0 = 控制无排序，1 = 控制有排序）int 1
            string strWhere = "";
            string RecordKey = "InDate";  //记录集绑定主键
            int IsReCount = 0; //是否需要重新统计

            //-------------------时间子查询SQL（可以自定义，此行语句只为演示代码）--------------------
            strWhere = " ";
            // strWhere is only a filter fragment, a space followed by SQLEx, and it is passed with
            // the table name to GetProcCutPages, which also fills Counts and pageCount.
            strWhere += SQLEx;
            //----------------------------------------------------------
            dt = GetProcCutPages(out Counts, out pageCount, tableName, ColList, PageSize, PageNo, Primarykey, OrderType, strWhere, RecordKey, IsReCount);
            return dt;
        }
        #endregion
    }
}
