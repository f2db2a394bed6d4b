/*
 * Maintains charge items through update, delete, filter and two paged lists. It also has lookups
 * that give out a sequence number, check a number or a name for conflicts, and check whether
 * standards already exist for a set of items. Other methods change the fixed bill date and run a
 * fee offset check. Record operations go through an RDAHSPRCostItem command builder. CheckIsCre,
 * UpdateDuePlot and FeesOffSet_Check build stored-procedure parameter sets by hand. Every method
 * except the two paging methods and the private GetMaxNum ends with this.Dispose.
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
        /// 收费项目及标准的基本修改
        /// </summary>
        public void HSPR_CostItem_Base_Update(ref TbHSPRCostItem Item)
        {
            RuleDataAchieve.Charges.RDAHSPRCostItem achiCostItem = new RuleDataAchieve.Charges.RDAHSPRCostItem();
            achiCostItem.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = achiCostItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        public void HSPR_CostItem_Base_Delete(long CostID)
        {
            RuleDataAchieve.Charges.RDAHSPRCostItem achiCostItem = new RuleDataAchieve.Charges.RDAHSPRCostItem();
            // Only CostID is set on the builder's Item for the delete command.
            achiCostItem.Item.CostID = CostID;
            KernelDev.DataAccess.DbParamters dbp = achiCostItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        /// <summary>
        /// 根据查询条件获取数据
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable HSPR_CostItem_Base_Filter(ref TbHSPRCostItem Item)
        {
            RuleDataAchieve.Charges.RDAHSPRCostItem achiCostItem = new RuleDataAchieve.Charges.RDAHSPRCostItem();
            achiCostItem.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = achiCostItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable Reval = this.DAccess.DataTable(dbp);
            this.Dispose();
            return Reval;
        }

        /// <summary>
        /// 分页获取收费项目信息列表
        /// </summary>
        public DataTable HSPR_CostItem_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable Reval = null;
            string strTabName = "view_HSPR_CostItem_Filter";
            string strFields = "*";
            // The ID field passed to paging is CostSNum, while rows are sorted on CostID, so these
            // two arguments name different columns.
            string strIDFld = "CostSNum";
            int sortType = 0; //0-desc 1-asc
            string strWhereEx = "";
            string strSortFld = "CostID";
            int isGetRecCount = 0; //0-getData and totalCount 1-getData 2-totalCount

            strWhereEx = " ";
            strWhereEx += SQLEx;
            // Counts is passed before pageCount to match GetProcCutPages, not this method's order.
            // sortType 0 with isGetRecCount 0 returns both the page rows and the total in
            // descending order.
            Reval = GetProcCutPages(out Counts, out pageCount, strTabName, strFields,
                PageSize, PageNo, strIDFld, sortType, strWhereEx, strSortFld, isGetRecCount);

            return Reval;
        }

        /// <summary>
        /// 分页获取收费项目信息列表(账单)
        /// </summary>
        public DataTable HSPR_CostItem_List_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable Reval = null;
            // This is the same paging setup as HSPR_CostItem_CutPage, with the same ID and sort
            // columns, but it reads the bill-list view.
            string strTabName = "view_HSPR_CostItem_ListFilter";
            string strFields = "*";
            string strIDFld = "CostSNum";
            int sortType = 0; //0-desc 1-asc
            string strWhereEx = "";
            string strSortFld = "CostID";
            int isGetRecCount = 0; //0-getData and totalCount 1-getData 2-totalCount

            strWhereEx = " ";
            strWhereEx += SQLEx;
            Reval = GetProcCutPages(out Counts, out pageCount, strTabName, strFields,
                PageSize, PageNo, strIDFld, sortType, strWhereEx, strSortFld, isGetRecCount);

            return Reval;
        }


        /// <summary>
        /// 获取最大编号
        /// </summary>
        private long HSPR_CostItem_GetMaxNum(int CommID, string strSQL)
        {
            long Reval = 0;

            RuleDataAchieve.Charges.RDAHSPRCostItem achiSchoolsGradeSetting = new RuleDataAchieve.Charges.RDAHSPRCostItem();
            achiSchoolsGradeSetting.Item.CommID = CommID;
            achiSchoolsGradeSetting.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters dbp = achiSchoolsGradeSetting.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable dt = this.DAccess.DataTable(dbp);
            // The result is 0 for an empty result, or for a first cell that does not parse as an
            // Int64, such as DBNull, whose ToString is empty; the conversion error is caught here.
            // This helper leaves this.Dispose to whoever calls it.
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
        public int HSPR_CostItem_GetSNum(int CommID)
        {
            int Reval = 0;

            RuleDataAchieve.Charges.RDAHSPRCostItem achiSchoolsGradeSetting = new RuleDataAchieve.Charges.RDAHSPRCostItem();
            achiSchoolsGradeSetting.Item.CommID = CommID;
            KernelDev.DataAccess.DbParamters dbp = achiSchoolsGradeSetting.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetSNum);

            DataTable dt = this.DAccess.DataTable(dbp);
            // The sequence number is the first cell of the first row. For example, "3" gives 3,
            // while no row or a non-integer cell leaves 0. Unlike GetMaxNum, this method calls
            // this.Dispose itself.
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

        /// <summary>
        /// 检查项目在系统中是否已经编号有冲突
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="CostID">主键编号</param>
        /// <param name="CostSNum">序列号</param>
        public bool HSPR_CostItem_CheckSNum(int CommID, long CostID, int CostSNum)
        {
            bool Reval = false;

            RuleDataAchieve.Charges.RDAHSPRCostItem achiSchoolsGradeSetting = new RuleDataAchieve.Charges.RDAHSPRCostItem();
            achiSchoolsGradeSetting.Item.CommID = CommID;
            achiSchoolsGradeSetting.Item.CostID = CostID;
            achiSchoolsGradeSetting.Item.CostSNum = CostSNum;
            // CommID, CostID and CostSNum are all placed on the builder's Item. The CheckSNum
            // command built from them decides what counts as a match.
            KernelDev.DataAccess.DbParamters dbp = achiSchoolsGradeSetting.SQLParamters(RuleDataAchieve.DbParamtersEnum.CheckSNum);
            DataTable dt = this.DAccess.DataTable(dbp);
            // Any returned row, however many, gives true, meaning the number is taken. An empty
            // result gives false.
            if (dt.Rows.Count > 0)
            {
                Reval = true;
            }
            else
            {
                Reval = false;
            }
            dt.Dispose();
            this.Dispose();
            return Reval;
        }

        /// <summary>
        /// 检查项目在系统中是否已经名称有冲突
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="CostID">主键编号</param>
        /// <param name="CostName">名称</param>
        public bool HSPR_CostItem_CheckName(int CommID, long CostID, string CostName)
        {
            bool Reval = false;

            RuleDataAchieve.Charges.RDAHSPRCostItem achiSchoolsGradeSetting = new RuleDataAchieve.Charges.RDAHSPRCostItem();
            achiSchoolsGradeSetting.Item.CommID = CommID;
            achiSchoolsGradeSetting.Item.CostID = CostID;
            achiSchoolsGradeSetting.Item.CostName = CostName;
            KernelDev.DataAccess.DbParamters dbp = achiSchoolsGradeSetting.SQLParamters(RuleDataAchieve.DbParamtersEnum.CheckName);
            DataTable dt = this.DAccess.DataTable(dbp);
            // Same rule as CheckSNum: one or more returned rows give true for a name conflict, and
            // no rows give false.
            if (dt.Rows.Count > 0)
            {
                Reval = true;
            }
            else
            {
                Reval = false;
            }
            dt.Dispose();
            this.Dispose();
            return Reval;
        }

        /// <summary>
        /// 检查项目是否已经做过标准设置
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="CostIDs">收费项目IDs</param>
        public bool HSPR_CostItem_CheckIsCre(int CommID, string CostIDs)
        {
            bool Reval = false;

            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_HSPR_CostItem_CheckIsCre";
            dbp.CommandType = CommandType.StoredProcedure;
            // ProcParamters names the parameters in the same order as the Add calls that follow.
            dbp.ProcParamters = "@CommID,@CostIDs";

            dbp.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // CostIDs travels as one string through the Add overload that takes the number 4000 in
            // place of a SqlDbType.
            dbp.Add("CostIDs", CostIDs, 4000);

            DataTable dt = this.DAccess.DataTable(dbp);
            if (dt.Rows.Count > 0)
            {
                Reval = true; // 已经创建过标准
            }
            else
            {
                Reval = false; // 否则
            }
            dt.Dispose();
            this.Dispose();
            return Reval;
        }

        /// <summary>
        /// 收费项目-修改固定的账单出账日
        /// </summary>
        public void HSPR_CostItem_UpdateDuePlot(long CostID, int CommID, int DuePlotDate)
        {
            // The stored procedure is run for its effect only, and nothing is read back. CostID is
            // sent as BigInt, while CommID and DuePlotDate are sent as Int.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_HSPR_CostItem_UpdateDuePlot";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CostID,@CommID,@DuePlotDate";
            dbp.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            dbp.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbp.Add("DuePlotDate", DuePlotDate, System.Data.SqlDbType.Int);

            this.DAccess.Excute(dbp);

            this.Dispose();
        }

        /// <summary>
        /// 房屋对冲接口 - 房屋对冲检查
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="NowDate">从客户缴费时间开始计算罚金</param>
        /// <param name="FeesDate">MIS操作时间为缴费日期</param>
        public bool HSPR_FeesOffSet_Check(int CommID, DateTime NowDate, DateTime FeesDate)
        {
            bool Reval = false;

            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();

            dbp.CommandText = "Proc_HSPR_FeesOffSet_Check";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@NowDate,@FeesDate";

            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("NowDate", NowDate, SqlDbType.DateTime);
            dbp.Add("FeesDate", FeesDate, SqlDbType.DateTime);


            DataTable dt = this.DAccess.DataTable(dbp);
            if (dt.Rows.Count > 0)
            {
                int IsChecked = 0;
                // Only the first row's IsChecked column is read. A value of 1 gives true, any
                // other number gives false, and no rows at all also gives false. A value that is
                // not an integer throws from Convert.ToInt32, because this method has no try
                // around it.
                IsChecked = Convert.ToInt32(dt.Rows[0]["IsChecked"].ToString());
                if (IsChecked == 1)
                {
                    Reval = true;
                }
                else
                {
                    Reval = false;
                }
            }

            dt.Dispose();
            this.Dispose();
            return Reval;

        }
    }
}
