/*
 * Handles detail records keyed by RecdID through RDAHSPRPreCostsDetail. Insert first gets a number
 * for the item's CommID through the GetMaxNum command, stores it in Item.RecdID and returns it.
 * Update, delete and the two filters pass the item or the key to a fresh source object. The sum
 * query sends a caller-built condition string to a stored procedure and returns whatever table it
 * produces. The public methods call Dispose() after their database call, while the private number
 * lookup disposes only its table.
 */
using System;
using System.Data;
using DBComTables;
using DBComTables.Charges;
using RuleDataAchieve;
using RuleDataAchieve.Charges;
using KernelDev.DataAccess;
using BusinessRule;


namespace BusinessRule
{
    public partial class VelneRo
    {
        //=======================================================
        //======================================================
        // 应收单表相关方法
        /// <summary>
        /// 应收单明细表 - 增加
        /// </summary>
        public long HSPR_PreCostsDetail_Base_Insert(ref TbHSPRPreCostsDetail Item)
        {
            // RecdID is set before Source.Item is assigned, so the insert carries it; because Item
            // is passed by ref, the caller sees it too. A failed lookup makes it 0.
            long RecdID = HSPR_PreCostsDetail_GetMaxNum(Item.CommID, "");
            Item.RecdID = RecdID;
            RDAHSPRPreCostsDetail Source = new RDAHSPRPreCostsDetail();
            Source.Item = Item;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(paras);
            Dispose();
            return RecdID;
        }

        /// <summary>
        /// 应收单明细表 - 修改
        /// </summary>
        public void HSPR_PreCostsDetail_Base_Update(ref TbHSPRPreCostsDetail Item)
        {
            RDAHSPRPreCostsDetail Source = new RDAHSPRPreCostsDetail();
            Source.Item = Item;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(paras);
            Dispose();
        }

        /// <summary>
        /// 应收单明细表 - 删除
        /// </summary>
        public void HSPR_PreCostsDetail_Base_Delete(long RecdID)
        {
            RDAHSPRPreCostsDetail Source = new RDAHSPRPreCostsDetail();
            // Only RecdID is set before the Delete command is built.
            Source.Item.RecdID = RecdID;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(paras);
            Dispose();
        }

        /// <summary>
        /// 应收单明细表 - 条件查询
        /// </summary>
        public DataTable HSPR_PreCostsDetail_Base_Filter(ref TbHSPRPreCostsDetail Item)
        {
            RDAHSPRPreCostsDetail Source = new RDAHSPRPreCostsDetail();
            Source.Item = Item;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paras);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 应收单明细-打印-条件查询(半年账单和全年账单合并)
        /// </summary>
        public DataTable HSPR_PreCostsDetailPrint_Base_Filter(ref TbHSPRPreCostsDetail Item)
        {
            RDAHSPRPreCostsDetail Source = new RDAHSPRPreCostsDetail();
            Source.Item = Item;
            // Takes the same steps and the same Filter operation as
            // HSPR_PreCostsDetail_Base_Filter, so for the same Item both build the same command.
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paras);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 应收单明细 - 获取当前编号最大值（视图有Null值）
        /// </summary>
        private long HSPR_PreCostsDetail_GetMaxNum(int CommID, string strSQL)
        {
            long iCurrNum = 0;
            RDAHSPRPreCostsDetail Source = new RDAHSPRPreCostsDetail();
            Source.Item.CommID = CommID;
            Source.Item.SQLEx = strSQL;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(paras);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // The cell is read as text: "8" becomes 8, while a DBNull cell gives "", the
                    // FormatException is caught, and 0 is returned.
                    iCurrNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the table is disposed; the public insert calls Dispose() after its own command.
            dt.Dispose();
            return iCurrNum;
        }

        /// <summary>
        /// 应收单明细表 - 求和
        /// </summary>
        public DataTable HSPR_PreCostsDetail_SumFilter(string SQLEx)
        {
            DbParamters paras = new DbParamters();
            paras.CommandText = "Proc_HSPR_PreCostsDetail_SumFilter";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@SQLEx";
            // The SQLEx string is handed over whole as @SQLEx, and the procedure decides how the
            // condition is applied.
            paras.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(paras);
            Dispose();
            return dt;
        }

    }
}
