/*
 * Maintains charge bill rules: insert, update, delete, filter, paging over
 * view_HSPR_CostStandard_Filter, and a sequence number lookup. Insert uses a key fetched from the
 * private GetMaxNum query. Every record operation loads an RDAHSPRCostStandard builder and takes
 * the command for a DbParamtersEnum value. It runs that command through DAccess and calls
 * this.Dispose. Insert returns the key it assigned.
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
        /// 收费账单规则的基本添加
        /// </summary>
        public long HSPR_CostStandard_Base_Insert(ref TbHSPRCostStandard Item)
        {
            // GetMaxNum leaves this.Dispose to Insert, so fetching the key and inserting both run
            // before the single Dispose. If GetMaxNum gets no usable value, the record goes in
            // with StanID 0.
            long StanID = HSPR_CostStandard_GetMaxNum(Item.CommID, ""); //主键的设置没有依靠数据库的  identity() 设定
            Item.StanID = StanID;

            RuleDataAchieve.Charges.RDAHSPRCostStandard achiCostStandard = new RuleDataAchieve.Charges.RDAHSPRCostStandard();
            achiCostStandard.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = achiCostStandard.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            this.DAccess.Excute(dbp);
            this.Dispose();
            // The same StanID written onto Item is returned. For example, fetching 25 makes both
            // Item.StanID and the return value 25.
            return StanID;
        }

        public void HSPR_CostStandard_Base_Update(ref TbHSPRCostStandard Item)
        {
            RuleDataAchieve.Charges.RDAHSPRCostStandard achiCostStandard = new RuleDataAchieve.Charges.RDAHSPRCostStandard();
            achiCostStandard.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = achiCostStandard.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        public void HSPR_CostStandard_Base_Delete(long StanID)
        {
            RuleDataAchieve.Charges.RDAHSPRCostStandard achiCostStandard = new RuleDataAchieve.Charges.RDAHSPRCostStandard();
            // Only StanID is set on the builder's Item for the delete command.
            achiCostStandard.Item.StanID = StanID;
            KernelDev.DataAccess.DbParamters dbp = achiCostStandard.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        /// <summary>
        /// 根据查询条件获取数据
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable HSPR_CostStandard_Base_Filter(ref TbHSPRCostStandard Item)
        {
            RuleDataAchieve.Charges.RDAHSPRCostStandard achiCostStandard = new RuleDataAchieve.Charges.RDAHSPRCostStandard();
            achiCostStandard.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = achiCostStandard.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable Reval = this.DAccess.DataTable(dbp);
            this.Dispose();
            return Reval;
        }

        /// <summary>
        /// 分页获取数据
        /// </summary>
        public DataTable HSPR_CostStandard_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable Reval = null;
            string strTabName = "view_HSPR_CostStandard_Filter";
            string strFields = "*";
            string strIDFld = "StanID";
            int sortType = 0; //0-desc 1-asc
            string strWhereEx = "";
            string strSortFld = "StanID";
            int isGetRecCount = 0; //0-getData and totalCount 1-getData 2-totalCount

            strWhereEx = " ";
            strWhereEx += SQLEx;
            // StanID is both the ID field and the sort field, in descending order. Counts is
            // passed before pageCount, as GetProcCutPages expects.
            Reval = GetProcCutPages(out Counts, out pageCount, strTabName, strFields,
                PageSize, PageNo, strIDFld, sortType, strWhereEx, strSortFld, isGetRecCount);

            return Reval;
        }

        /// <summary>
        /// 获取最大编号
        /// </summary>
        private long HSPR_CostStandard_GetMaxNum(int CommID, string strSQL)
        {
            long Reval = 0;

            RuleDataAchieve.Charges.RDAHSPRCostStandard achiCostStandard = new RuleDataAchieve.Charges.RDAHSPRCostStandard();
            achiCostStandard.Item.CommID = CommID;
            achiCostStandard.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters dbp = achiCostStandard.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable dt = this.DAccess.DataTable(dbp);
            // The result is 0 when no row comes back or the first cell does not parse as an Int64.
            // A DBNull cell becomes an empty string and ends in the catch.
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


        /// <summary>
        /// 获取从1开始的最小的序列号(收费项目)
        /// </summary>
        public int HSPR_CostStandard_GetSNum(int CommID)
        {
            int Reval = 0;

            RuleDataAchieve.Charges.RDAHSPRCostStandard achiSchoolsGradeSetting = new RuleDataAchieve.Charges.RDAHSPRCostStandard();
            achiSchoolsGradeSetting.Item.CommID = CommID;
            KernelDev.DataAccess.DbParamters dbp = achiSchoolsGradeSetting.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetSNum);

            DataTable dt = this.DAccess.DataTable(dbp);
            // This follows the same pattern as HSPR_CostItem_GetSNum, but the GetSNum command
            // comes from the RDAHSPRCostStandard builder. The result is 0 when there is no row or
            // no parsable integer.
            if (dt.Rows.Count > 0)
            {
                try
                {
                    Reval = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            dt.Dispose();
            this.Dispose();

            return Reval;
        }

    }
}
