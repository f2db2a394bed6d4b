/*
 * Manages material supplier records with the same RDA pattern as the other material tables: an
 * RDAMaterialNewSupply is given the Item and builds the parameters for each operation. Writes go
 * through DAccess.Excute, and reads go through DAccess.DataTable. Insert first takes a SupplyID
 * from HSPR_MaterialNewSupply_GetMaxNum for the record's CommID and then saves the record. Paging
 * queries Tb_Material_NewSupply through GetProcCutPages with SupplyID as both the sort column and
 * the record key.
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
        #region 物资供应单位(TbMaterialNewSupply)

        /// <summary>
        /// 添加物资供应单位
        /// </summary>
        /// <param name="Item">物资供应单位表实体</param>
        public void HSPR_MaterialNewSupply_Insert(ref DBComTables.TELTEVIA.TbMaterialNewSupply Item)
        {
            //----------保存前业务逻辑处理
            long MaxNum = HSPR_MaterialNewSupply_GetMaxNum(Item.CommID,"");
            // SupplyID is set to the number GetMaxNum returns, which is 0 if that lookup yields
            // nothing usable; Item is passed by ref, so the caller sees the value.
            Item.SupplyID = MaxNum;
            ////----------
            RDAMaterialNewSupply cTemp_RDA = new RDAMaterialNewSupply();
            cTemp_RDA.Item = Item;
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.Insert);//并且指定返回表名
            // The insert runs through DAccess.Excute and returns no rows, so the SupplyID on Item
            // is what the caller keeps.
            DAccess.Excute(dbParam);
            //----------保存后业务逻辑处理

            //----------
            this.Dispose();
        }

        /// <summary>
        /// 修改物资供应单位
        /// </summary>
        /// <param name="Item">物资供应单位表实体</param>
        public void HSPR_MaterialNewSupply_Update(ref DBComTables.TELTEVIA.TbMaterialNewSupply Item)
        {
            //----------保存前业务逻辑处理

            ////----------
            RDAMaterialNewSupply cTemp_RDA = new RDAMaterialNewSupply();
            cTemp_RDA.Item = Item;
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.Update);//并且指定返回表名
            DAccess.Excute(dbParam);

            //----------保存后业务逻辑处理

            //----------
            this.Dispose();
        }

        /// <summary>
        /// 删除物资供应单位
        /// </summary>
        /// <param name="SupplyID">物资供应单位表实体</param>
        public void HSPR_MaterialNewSupply_Delete(long SupplyID)
        {
            //----------保存前业务逻辑处理

            ////----------
            RDAMaterialNewSupply cTemp_RDA = new RDAMaterialNewSupply();
            // Only SupplyID is set on the RDA's own Item before the delete parameters are built.
            cTemp_RDA.Item.SupplyID = SupplyID;
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.Delete);//并且指定返回表名
            DAccess.Excute(dbParam);

            //----------保存后业务逻辑处理

            //----------
            this.Dispose();
        }

        /// <summary>
        /// 获取物资供应单位
        /// </summary>
        /// <param name="Item">物资供应单位表实体</param>
        /// <returns></returns>
        public DataTable HSPR_MaterialNewSupply_Filter(ref DBComTables.TELTEVIA.TbMaterialNewSupply Item)
        {
            //----------保存前业务逻辑处理

            ////----------
            RDAMaterialNewSupply cTemp_RDA = new RDAMaterialNewSupply();
            cTemp_RDA.Item = Item;
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.Filter);//并且指定返回表名
            // The rows matching the caller's Item are fetched and then returned after
            // this.Dispose().
            DataTable dt = DAccess.DataTable(dbParam);

            //----------保存后业务逻辑处理

            //----------
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 取得物资供应单位分页的方法
        /// </summary>
        /// <param name="pageCount">输出参数：总页数</param>
        /// <param name="Counts">输出参数：当前查询的结果数</param>
        /// <param name="SQLEx">SQL构建函数（SQL子查询语句）</param>
        /// <param name="PageNo">传入参数：当前页码数</param>
        /// <param name="PageSize">传入参数：每页显示行数</param>
        /// <returns>分页结果列表</returns>
        public DataTable HSPR_MaterialNewSupply_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string tableName = "Tb_Material_NewSupply"; //主查询表
            string ColList = "*"; //要查询的列  str0
            string Primarykey = "SupplyID";  //排序列名 （主键或索引）str1
            int OrderType = 1; //是否有排序（0 = 控制无排序，1 = 控制有排序）int 1
            string strWhere = "";
            string RecordKey = "SupplyID";  //记录集绑定主键
            int IsReCount = 0; //是否需要重新统计

            //-------------------时间子查询SQL（可以自定义，此行语句只为演示代码）--------------------
            strWhere = " ";
            // A leading space plus SQLEx forms the filter fragment handed to GetProcCutPages.
            strWhere += SQLEx;
            //----------------------------------------------------------
            dt = GetProcCutPages(out Counts, out pageCount, tableName, ColList, PageSize, PageNo, Primarykey, OrderType, strWhere, RecordKey, IsReCount);
            return dt;
        }

        /// <summary>
        /// 获取物资供应单位最大编码
        /// </summary>
        /// <param name="strSQL">SQL子查询语句</param>
        /// <returns></returns>
        public long HSPR_MaterialNewSupply_GetMaxNum(int CommID, string strSQL)
        {
            long MaxNum = 0;//结果
            RDAMaterialNewSupply cTemp_RDA = new RDAMaterialNewSupply();
            cTemp_RDA.Item.CommID = CommID;//赋予小区编码
            cTemp_RDA.Item.SQLEx = strSQL;//SQL子查询语句
            DbParamters dbParam = cTemp_RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dttable = DAccess.DataTable(dbParam);
            if (dttable.Rows.Count > 0)
            {
                // The conversion error is swallowed, so no rows, DBNull or non-numeric text all
                // return 0; a first cell of "8" returns 8.
                try { MaxNum = Convert.ToInt64(dttable.Rows[0][0].ToString()); }
                catch { }
            }
            // Only the table is disposed, not the instance, so Insert can call this lookup and
            // continue with its save.
            dttable.Dispose();
            return MaxNum;//通过TempID给出返回值
        }
        #endregion
    }
}
