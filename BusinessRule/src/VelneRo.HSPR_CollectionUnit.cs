/*
 * Creates, updates, deletes, filters and pages collection-unit records. Each single-record
 * operation follows the same steps. It builds an RDAHSPRCollectionUnit and sets its Item. It asks
 * that object for the command matching a DbParamtersEnum value, runs the command through DAccess,
 * and then calls this.Dispose. Paging goes through GetProcCutPages against a view instead. Insert
 * first gets a key from the private GetMaxNum query and writes it onto the Item before the insert
 * command is built.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.Charges;

namespace BusinessRule
{
    public partial class VelneRo
    {

        /// <summary>
        /// 收缴对象（邮寄人）的基本添加
        /// </summary>
        public void HSPR_CollectionUnit_Base_Insert(ref TbHSPRCollectionUnit Item)
        {
            // The key comes from GetMaxNum, with an empty string as its extra condition. GetMaxNum
            // does not call this.Dispose, so the insert below still runs before the one Dispose at
            // the end of this method.
            long CustomerID = HSPR_CollectionUnit_GetMaxNum(Item.CommID, "");
            // The value GetMaxNum returns is used as-is, with no increment here. For example, if
            // it yields 17, the record is inserted with CollUnitID 17 and the caller's Item
            // carries 17 afterwards. If GetMaxNum finds nothing usable, the key is 0.
            Item.CollUnitID = CustomerID;

            RuleDataAchieve.Charges.RDAHSPRCollectionUnit achiCollectionUnit = new RuleDataAchieve.Charges.RDAHSPRCollectionUnit();
            achiCollectionUnit.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = achiCollectionUnit.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        public void HSPR_CollectionUnit_Base_Update(ref TbHSPRCollectionUnit Item)
        {
            RuleDataAchieve.Charges.RDAHSPRCollectionUnit achiSchools = new RuleDataAchieve.Charges.RDAHSPRCollectionUnit();
            achiSchools.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = achiSchools.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        public void HSPR_CollectionUnit_Base_Delete(long CollUnitID)
        {
            RuleDataAchieve.Charges.RDAHSPRCollectionUnit achiCollectionUnit = new RuleDataAchieve.Charges.RDAHSPRCollectionUnit();
            // Only the key is set on the builder's own Item before the delete command is built.
            achiCollectionUnit.Item.CollUnitID = CollUnitID;
            KernelDev.DataAccess.DbParamters dbp = achiCollectionUnit.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        /// <summary>
        /// 根据查询条件获取数据
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable HSPR_CollectionUnit_Base_Filter(ref TbHSPRCollectionUnit Item)
        {
            RuleDataAchieve.Charges.RDAHSPRCollectionUnit achiCollectionUnit = new RuleDataAchieve.Charges.RDAHSPRCollectionUnit();
            achiCollectionUnit.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = achiCollectionUnit.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable Reval = this.DAccess.DataTable(dbp);
            this.Dispose();
            return Reval;
        }

        /// <summary>
        /// 分页获取数据
        /// </summary>
        public DataTable HSPR_CollectionUnit_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable Reval = null;
            string strTabName = "view_HSPR_CollectionUnit_Filter";
            string strFields = "*";
            string strIDFld = "CollUnitID";
            int sortType = 0; //0-desc 1-asc
            string strWhereEx = "";
            string strSortFld = "CollUnitID";
            int isGetRecCount = 0; //0-getData and totalCount 1-getData 2-totalCount

            // strWhereEx becomes one space followed by SQLEx. For example, SQLEx " AND CommID=5"
            // gives "  AND CommID=5", and an empty SQLEx passes a single space.
            strWhereEx = " ";
            strWhereEx += SQLEx;
            // GetProcCutPages takes Counts before pageCount, the reverse of this method's own out
            // parameters, and PageSize before PageNo.
            Reval = GetProcCutPages(out Counts, out pageCount, strTabName, strFields,
                PageSize, PageNo, strIDFld, sortType, strWhereEx, strSortFld, isGetRecCount);

            return Reval;
        }

        /// <summary>
        /// 获取最大编号
        /// </summary>
        private long HSPR_CollectionUnit_GetMaxNum(int CommID, string strSQL)
        {
            long Reval = 0;

            RuleDataAchieve.Charges.RDAHSPRCollectionUnit achiCollectionUnit = new RuleDataAchieve.Charges.RDAHSPRCollectionUnit();
            achiCollectionUnit.Item.CommID = CommID;
            achiCollectionUnit.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters dbp = achiCollectionUnit.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable dt = this.DAccess.DataTable(dbp);
            // The result is 0 when the query returns no rows or when its first cell does not parse
            // as an Int64. A DBNull cell turns into an empty string through ToString, fails in
            // Convert.ToInt64, is caught, and so also gives 0.
            if (dt.Rows.Count > 0)
            {
                try
                {
                    Reval = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            dt.Dispose();
            return Reval;
        }
    }
}
