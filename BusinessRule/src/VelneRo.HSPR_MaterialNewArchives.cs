/*
 * Provides create, update, delete, filter, paging and next-number access for material archive
 * records. Every call goes through an RDAMaterialNewArchives whose Item is filled and whose
 * SQLParamters method builds the DbParamters for the chosen DbParamtersEnum operation. Writes run
 * through DAccess.Excute, while reads run through DAccess.DataTable. Insert first asks
 * HSPR_MaterialNewArchives_GetMaxNum for a number for the record's CommID and stores it as AhvID.
 * The public CRUD methods end with this.Dispose(), whereas GetMaxNum only disposes its own table,
 * so Insert can call it and then continue.
 */
using System;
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
        #region 物资档案(TbMaterialNewArchives)

        /// <summary>
        /// 添加物资档案
        /// </summary>
        /// <param name="Item">物资档案表实体</param>
        public void HSPR_MaterialNewArchives_Insert(ref DBComTables.TELTEVIA.TbMaterialNewArchives Item)
        {
            //----------保存前业务逻辑处理
            long MaxNum = HSPR_MaterialNewArchives_GetMaxNum(Item.CommID,"");
            // Whatever number the GetMaxNum query yields becomes AhvID as is; it is 0 when that
            // query returns no rows or a non-numeric first cell. Because Item is passed by ref,
            // the caller's variable carries the assigned AhvID after the call.
            Item.AhvID = MaxNum;

            ////----------
            RDAMaterialNewArchives cTemp_RDA = new RDAMaterialNewArchives();
            cTemp_RDA.Item = Item;
            // SQLParamters turns the whole Item into the insert call. DAccess.Excute runs it and
            // returns no rows, so the assigned AhvID is the only result visible to the caller.
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.Insert);//并且指定返回表名
            DAccess.Excute(dbParam);
            //----------保存后业务逻辑处理

            //----------
            this.Dispose();
        }

        /// <summary>
        /// 修改物资档案
        /// </summary>
        /// <param name="Item">物资档案表实体</param>
        public void HSPR_MaterialNewArchives_Update(ref DBComTables.TELTEVIA.TbMaterialNewArchives Item)
        {
            //----------保存前业务逻辑处理

            ////----------
            RDAMaterialNewArchives cTemp_RDA = new RDAMaterialNewArchives();
            cTemp_RDA.Item = Item;
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.Update);//并且指定返回表名
            DAccess.Excute(dbParam);

            //----------保存后业务逻辑处理

            //----------
            this.Dispose();
        }

        /// <summary>
        /// 删除物资档案
        /// </summary>
        /// <param name="AhvID">物资档案表实体</param>
        public void HSPR_MaterialNewArchives_Delete(long AhvID)
        {
            //----------保存前业务逻辑处理

            ////----------
            RDAMaterialNewArchives cTemp_RDA = new RDAMaterialNewArchives();
            // Delete fills only AhvID on the RDA's own Item, which therefore has to exist once the
            // RDA is constructed; every other field keeps its default.
            cTemp_RDA.Item.AhvID = AhvID;
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.Delete);//并且指定返回表名
            DAccess.Excute(dbParam);

            //----------保存后业务逻辑处理

            //----------
            this.Dispose();
        }

        /// <summary>
        /// 获取物资档案
        /// </summary>
        /// <param name="Item">物资档案表实体</param>
        /// <returns></returns>
        public DataTable HSPR_MaterialNewArchives_Filter(ref DBComTables.TELTEVIA.TbMaterialNewArchives Item)
        {
            //----------保存前业务逻辑处理

            ////----------
            RDAMaterialNewArchives cTemp_RDA = new RDAMaterialNewArchives();
            cTemp_RDA.Item = Item;
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.Filter);//并且指定返回表名
            // Filter sends the caller's Item, so whichever of its fields are set shape the query,
            // and the rows come back through DAccess.DataTable.
            DataTable dt = DAccess.DataTable(dbParam);

            //----------保存后业务逻辑处理

            //----------
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 取得物资档案分页的方法
        /// </summary>
        /// <param name="pageCount">输出参数：总页数</param>
        /// <param name="Counts">输出参数：当前查询的结果数</param>
        /// <param name="SQLEx">SQL构建函数（SQL子查询语句）</param>
        /// <param name="PageNo">传入参数：当前页码数</param>
        /// <param name="PageSize">传入参数：每页显示行数</param>
        /// <returns>分页结果列表</returns>
        public DataTable HSPR_MaterialNewArchives_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string tableName = "view_Material_NewArchives_Filter"; //主查询表
            string ColList = "*"; //要查询的列  str0
            string Primarykey = "AhvID";  //排序列名 （主键或索引）str1
            int OrderType = 1; //是否有排序（0 = 控制无排序，1 = 控制有排序）int 1
            string strWhere = "";
            string RecordKey = "AhvID";  //记录集绑定主键
            int IsReCount = 0; //是否需要重新统计

            //-------------------时间子查询SQL（可以自定义，此行语句只为演示代码）--------------------
            strWhere = " ";
            // Here strWhere is only a filter fragment: a space followed by SQLEx. GetProcCutPages
            // receives it alongside the view name, with AhvID as both the sort column and the
            // record key, and fills the totals through Counts and pageCount.
            strWhere += SQLEx;
            //----------------------------------------------------------
            dt = GetProcCutPages(out Counts, out pageCount, tableName, ColList, PageSize, PageNo, Primarykey, OrderType, strWhere, RecordKey, IsReCount);
            return dt;
        }

        /// <summary>
        /// 获取物资档案最大编码
        /// </summary>
        /// <param name="strSQL">SQL子查询语句</param>
        /// <returns></returns>
        public long HSPR_MaterialNewArchives_GetMaxNum(int CommID, string strSQL)
        {
            long MaxNum = 0;//结果
            RDAMaterialNewArchives cTemp_RDA = new RDAMaterialNewArchives();
            // CommID and the SQL fragment are placed on the RDA's Item so that SQLParamters can
            // build the GetMaxNum query from them.
            cTemp_RDA.Item.CommID = CommID;//赋予小区编码
            cTemp_RDA.Item.SQLEx = strSQL;//SQL子查询语句
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dttable = DAccess.DataTable(dbParam);
            if (dttable.Rows.Count > 0)
            {
                // The first cell is read as text and converted. A DBNull cell becomes an empty
                // string and makes Convert.ToInt64 throw, which is caught, so MaxNum stays 0. A
                // result of "17" gives 17, and no rows at all also gives 0.
                try { MaxNum = Convert.ToInt64(dttable.Rows[0][0].ToString()); }
                catch { }
            }
            // Only the local table is disposed; this.Dispose() is not called, so Insert can call
            // this method and then carry on with its own work.
            dttable.Dispose();
            return MaxNum;//通过TempID给出返回值
        }
        #endregion
    }
}
