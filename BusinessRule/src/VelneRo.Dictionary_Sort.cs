/*
 * Wraps the data dictionary table in insert, update, delete, filter and lookup calls, with a
 * parallel set for the charge-mode variant that picks its own DbParamtersEnum values. Each call
 * builds a fresh RDADictionarySort, loads its Item, asks it for the DbParamters matching one enum
 * value and runs them through DAccess, using Excute for writes and DataTable for reads. Inserts
 * first call a private max-number helper whose first result cell replaces the item's
 * DictionaryCode, so the stored code comes from the database rather than the caller. Public
 * methods end by calling Dispose, and the private helpers leave that to their caller.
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
        #region 新增修改删除业务

        /// <summary>
        /// 数据字典管理-系统数据类型管理 
        /// </summary>
        /// <param name="Item">系统数据类型表</param>
        public void Dictionary_Sort_Base_Insert(ref DBComTables.Sys.TbDictionarySort Item)
        {
            // The caller's DictionaryCode and DictionarySort are the lookup keys. The helper
            // returns the first cell of the GetMaxNum query as a string, or an empty string when
            // the query returns no rows.
            string code = Dictionary_Sort_GetMaxNum(Item.DictionaryCode, Item.DictionarySort);
            // Overwrites the incoming code. Because Item is passed by ref, the caller sees the
            // assigned code once the method returns.
            Item.DictionaryCode = code;
            RDADictionarySort rda = new RDADictionarySort();
            rda.Item = Item;
            // The Insert enum value selects which statement RDADictionarySort builds from Item.
            // Excute runs it without reading any result.
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// 数据字典管理处理方式新增 
        /// </summary>
        /// <param name="Item">系统数据类型表</param>
        public void Dictionary_ChargeModeNew_Base_Insert(ref DBComTables.Sys.TbDictionarySort Item)
        {
            // Same flow as Dictionary_Sort_Base_Insert, but the code comes from the charge-mode
            // max query and the write uses ChargeModeNewInsert. The two kinds of entry therefore
            // take their codes from different queries.
            string code = Dictionary_ChargeModeNew_GetMaxNum(Item.DictionaryCode, Item.DictionarySort);
            Item.DictionaryCode = code;
            RDADictionarySort rda = new RDADictionarySort();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.ChargeModeNewInsert);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// 数据字典管理-系统数据类型修改 
        /// </summary>
        /// <param name="Item">系统数据类型表</param>
        public void Dictionary_Sort_Base_Update(ref DBComTables.Sys.TbDictionarySort Item)
        {
            // No new code is generated on update; the item's existing fields are sent as they are.
            RDADictionarySort rda = new RDADictionarySort();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(param);
            Dispose();

        }

        /// <summary>
        /// 数据字典管理处理方式修改 
        /// </summary>
        /// <param name="Item">系统数据类型表</param>
        public void Dictionary_ChargeModeNew_Base_Update(ref DBComTables.Sys.TbDictionarySort Item)
        {
            RDADictionarySort rda = new RDADictionarySort();
            rda.Item = Item;
            // ChargeModeNewUpdate selects the charge-mode statement in place of the plain Update
            // one.
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.ChargeModeNewUpdate);
            DAccess.Excute(param);
            Dispose();
        }


        /// <summary>
        ///数据字典管理-系统数据类型删除 
        /// </summary>
        /// <param name="DictionaryCode">字典编码</param>
        /// <param name="DictionarySort">字典类型</param>
        public void Dictionary_Sort_Base_Delete(string DictionaryCode, string DictionarySort)
        {
            RDADictionarySort rda = new RDADictionarySort();
            // The fields are set on the Item that RDADictionarySort already holds after
            // construction. Only the two keys are filled, and every other field keeps its default.
            rda.Item.DictionaryCode = DictionaryCode;
            rda.Item.DictionarySort = DictionarySort;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        ///数据字典管理处理方式删除 
        /// </summary>
        /// <param name="DictionaryCode">字典编码</param>
        public void Dictionary_Sort_ChargeModeNew_Delete(string DictionaryCode)
        {
            // The charge-mode delete sets only DictionaryCode, while Dictionary_Sort_Base_Delete
            // also passes DictionarySort.
            RDADictionarySort rda = new RDADictionarySort();
            rda.Item.DictionaryCode = DictionaryCode;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.ChargeModeNewDelete);
            DAccess.Excute(param);
            Dispose();
        }


        /// <summary>
        /// 数据字典管理-系统数据类型查询 数据集
        /// </summary>
        /// <param name="Item">系统数据类型表</param>
        public DataTable Dictionary_Sort_Base_Filter(ref DBComTables.Sys.TbDictionarySort Item)
        {
            RDADictionarySort rda = new RDADictionarySort();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Filter);
            // The table is not disposed here; it is handed to the caller after the class-level
            // Dispose runs.
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }


        /// <summary>
        /// 数据字典管理-处理方式查询 数据集
        /// </summary>
        /// <param name="Item">系统数据类型表</param>
        public DataTable Dictionary_Sort_ChargeModeNew_Filter(ref DBComTables.Sys.TbDictionarySort Item)
        {
            RDADictionarySort rda = new RDADictionarySort();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.ChargeModeNewFilter);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }
        #endregion

        #region 其他
       /// <summary>
        /// 获取最大字典编码
       /// </summary>
        /// <param name="DictionaryCode">字典编码</param>
        /// <param name="DictionarySort">字典类型</param>
        private string Dictionary_Sort_GetMaxNum(string DictionaryCode, string DictionarySort)
        {
            // Starts empty, so a query with no rows yields an empty string rather than null.
            string i = "";
            RDADictionarySort rda = new RDADictionarySort();
            rda.Item.DictionaryCode = DictionaryCode;
            rda.Item.DictionarySort = DictionarySort;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(param);
            if (dt.Rows.Count > 0)
            {
                // Only the first column of the first row is read. A DBNull cell turns into an
                // empty string through ToString.
                i = dt.Rows[0][0].ToString();
            }
            // Only the table is disposed here; the class-level Dispose is left to the calling
            // insert.
            dt.Dispose();
            return i;
        }

        /// <summary>
        /// 获取最大处理方式字典编码
        /// </summary>
        /// <param name="DictionaryCode">字典编码</param>
        /// <param name="DictionarySort">字典类型</param>
        private string Dictionary_ChargeModeNew_GetMaxNum(string DictionaryCode, string DictionarySort)
        {
            // Mirror of Dictionary_Sort_GetMaxNum, with GetChargeModeNewMaxNum as the query and
            // the same two keys set.
            string i = "";
            RDADictionarySort rda = new RDADictionarySort();
            rda.Item.DictionaryCode = DictionaryCode;
            rda.Item.DictionarySort = DictionarySort;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.GetChargeModeNewMaxNum);
            DataTable dt = DAccess.DataTable(param);
            if (dt.Rows.Count > 0)
            {
                i = dt.Rows[0][0].ToString();
            }
            dt.Dispose();
            return i;
        }


        /// <summary>
        /// 获取实体排序字段
        /// </summary>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="DictionarySort">字典类型</param>
        /// <returns></returns>
        public string Dictionary_Sort_GetOrderID(string SQLEx, string DictionarySort)
        {
            string OrderID = "";
            RDADictionarySort rda = new RDADictionarySort();
            // SQLEx carries the caller's query condition into the RDA item alongside the
            // dictionary type, and the GetOrderID statement is built from both.
            rda.Item.SQLEx = SQLEx;
            rda.Item.DictionarySort = DictionarySort;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.GetOrderID);
            DataTable dt = DAccess.DataTable(param);
            if (dt.Rows.Count > 0)
            {
                // The first cell becomes the returned order value as text. An empty result gives
                // an empty string.
                OrderID = dt.Rows[0][0].ToString();
            }
            dt.Dispose();
            Dispose();
            return OrderID;
        }

        /// <summary>
        /// 获取处理方式实体排序字段
        /// </summary>
        /// <param name="SQLEx">查询条件</param>
        /// <returns></returns>
        public string Dictionary_ChargeModeNew_GetOrderID(string SQLEx)
        {
            string OrderID = "";
            RDADictionarySort rda = new RDADictionarySort();
            // Only SQLEx is set here; no dictionary type goes into the charge-mode order lookup.
            rda.Item.SQLEx = SQLEx;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.GetChargeModeNewOrderID);
            DataTable dt = DAccess.DataTable(param);
            if (dt.Rows.Count > 0)
            {
                OrderID = dt.Rows[0][0].ToString();
            }
            dt.Dispose();
            Dispose();
            return OrderID;
        }
        #endregion

    }
}
