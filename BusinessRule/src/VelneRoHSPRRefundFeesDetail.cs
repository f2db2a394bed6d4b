/*
 * Lists and filters refund and receivable fee detail data for a partial VelneRo class, and
 * generates and maintains receivable rows held per department user. Paged methods pass the
 * caller's condition with a leading space to GetProcCutPages and sort on a fixed key column.
 * Filter methods send the condition text as @SQLEx to a stored procedure. The generate, delete and
 * update methods run their procedures through DAccess.Excute and return nothing, keyed by CommID;
 * the department ones also take a UserCode sent with length 20. The filter and paged methods only
 * read.
 */
using System;
using System.Data;

using RuleDataAchieve.Charges;
using KernelDev.DataAccess;
using DBComTables;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 退款明细 多功能筛选
        /// </summary>
        public DataTable HSPR_RefundFeesDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The refund listing reads this view with RecdID as its key column and first sort flag
            // 1.
            string FilesView = "view_HSPR_RefundFeesDetail_Filter";
            string FilesFields = "*";
            string ID1Name = "RecdID";
            int Sort1OrderByDesc = 1;
            string SQLEx1 = "";
            string Sort2OrderField = "RecdID";
            int Sort2OrderByDesc = 0;

            // A leading space is put before the caller's text, so "and CommID=8" is sent as " and
            // CommID=8", and a null SQLEx is sent as " ".
            SQLEx1 = " ";
            SQLEx1 += SQLEx;
            // GetProcCutPages receives Counts before pageCount and PageSize before PageNo, the
            // reverse of this method's parameters.
            dt = GetProcCutPages(out Counts, out pageCount, FilesView, FilesFields, PageSize, PageNo, ID1Name,
                Sort1OrderByDesc, SQLEx1, Sort2OrderField, Sort2OrderByDesc);
            return dt;
        }

        /// <summary>
        /// 多功能筛选
        /// </summary>
        public DataTable HSPR_OffsetPreRefundFeesDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string FilesView = "view_HSPR_OffsetPreRefundFeesDetail_Filter";
            string FilesFields = "*";
            // The offset listing is keyed and second-sorted on IID rather than RecdID.
            string ID1Name = "IID";
            int Sort1OrderByDesc = 1;
            string SQLEx1 = "";
            string Sort2OrderField = "IID";
            int Sort2OrderByDesc = 0;

            SQLEx1 = " ";
            SQLEx1 += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, FilesView, FilesFields, PageSize, PageNo, ID1Name,
                Sort1OrderByDesc, SQLEx1, Sort2OrderField, Sort2OrderByDesc);
            return dt;
        }

        /// <summary>
        /// 筛选
        /// </summary>
        public DataTable HSPR_RefundFeesDetail_Filter(string SQLEx)
        {
            DbParamters sqlPr = new DbParamters();
            sqlPr.CommandText = "proc_HSPR_RefundFeesDetail_Filter";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@SQLEx";
            // SQLEx is added with SqlDbType.NVarChar and no length here, whereas the sum filter
            // and cost item filter give it a length of 1000.
            sqlPr.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable ResultTable = DAccess.DataTable(sqlPr);
            Dispose();
            return ResultTable;
        }

        /// <summary>
        /// 应收款合计筛选
        /// </summary>
        public DataTable HSPR_FeesDueRefundSeach_SumFilter(string SQLEx)
        {
            DbParamters sqlPr = new DbParamters();
            sqlPr.CommandText = "Proc_HSPR_FeesDueRefundSeach_SumFilter";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@SQLEx";
            // The third argument is an int length of 1000, not an SqlDbType.
            sqlPr.Add("SQLEx", SQLEx, 1000);
            DataTable ResultTable = DAccess.DataTable(sqlPr);
            Dispose();
            return ResultTable;
        }

        /// <summary>
        /// 应收款 分页
        /// </summary>
        public DataTable HSPR_FeesDueRefundSeach_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The receivable listing pages this view with RecdID keys and first sort flag 1, the
            // same as the refund listing.
            string FilesView = "view_HSPR_FeesDueRefundSeach_filter";
            string FilesFields = "*";
            string ID1Name = "RecdID";
            int Sort1OrderByDesc = 1;
            string SQLEx1 = "";
            string Sort2OrderField = "RecdID";
            int Sort2OrderByDesc = 0;

            SQLEx1 = " ";
            SQLEx1 += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, FilesView, FilesFields, PageSize, PageNo, ID1Name,
                Sort1OrderByDesc, SQLEx1, Sort2OrderField, Sort2OrderByDesc);
            return dt;
        }

        /// <summary>
        /// 应收款 筛选
        /// </summary>
        public DataTable HSPR_FeesDueRefundSeach_Filter(string SQLEx)
        {
            DbParamters sqlPr = new DbParamters();
            sqlPr.CommandText = "Proc_HSPR_FeesDueRefundSeach_Filter";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@SQLEx";
            sqlPr.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable ResultTable = DAccess.DataTable(sqlPr);
            Dispose();
            return ResultTable;
        }

        /// <summary>
        /// 应收款 生成
        /// </summary>
        public void HSPR_FeesDueRefundSeach_Cre(int CommID, DateTime FeeDueDate1, DateTime FeeDueDate2, DateTime CutEndDate,
            int FeesDateType, int CostType)
        {
            DbParamters sqlPr = new DbParamters();
            sqlPr.CommandText = "Proc_HSPR_FeesDueRefundSeach_Cre";
            sqlPr.CommandType = CommandType.StoredProcedure;
            // The names in ProcParamters follow the order of the Add calls below.
            sqlPr.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@CostType";
            sqlPr.Add("CommID", CommID, SqlDbType.Int);
            // Both due dates and CutEndDate are passed through unchanged as DateTime; this method
            // does not compare them.
            sqlPr.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            sqlPr.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            sqlPr.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            sqlPr.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            sqlPr.Add("CostType", CostType, SqlDbType.Int);

            // The generation runs through Excute and returns nothing before Dispose() is called.
            DAccess.Excute(sqlPr);
            Dispose();
        }

        /// <summary>
        /// 应收款 删除部门生成的数据
        /// </summary>
        public void HSPR_FeesDueRefundDepartmentSeach_DeleteMain(int CommID, string UserCode)
        {
            // Deletes by CommID together with a UserCode sent with length 20.
            DbParamters sqlPr = new DbParamters();
            sqlPr.CommandText = "Proc_HSPR_FeesDueRefundDepartmentSeach_DeleteMain";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@CommID,@UserCode";
            sqlPr.Add("CommID", CommID, SqlDbType.Int);
            sqlPr.Add("UserCode", UserCode, 20);

            DAccess.Excute(sqlPr);
            Dispose();
        }

        /// <summary>
        /// Takes the same CommID and UserCode pair as the main delete, but calls the cost item
        /// delete procedure.
        /// </summary>
        public void HSPR_FeesDueRefundDepartmentSeach_CostItem_DeleteMain(int CommID, string UserCode)
        {
            DbParamters sqlPr = new DbParamters();
            sqlPr.CommandText = "Proc_HSPR_FeesDueRefundDepartmentSeach_CostItem_DeleteMain";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@CommID,@UserCode";
            sqlPr.Add("CommID", CommID, SqlDbType.Int);
            sqlPr.Add("UserCode", UserCode, 20);

            DAccess.Excute(sqlPr);
            Dispose();
        }

        /// <summary>
        /// 应收款 生成 费用科目
        /// </summary>
        public void HSPR_FeesDueRefundDepartmentSeach_CostItem_Ins(int CommID, string UserCode, int CostType)
        {
            // CostType is added as an int after the CommID and UserCode pair.
            DbParamters sqlPr = new DbParamters();
            sqlPr.CommandText = "Proc_HSPR_FeesDueRefundDepartmentSeach_CostItem_Ins";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@CommID,@UserCode,@CostType";
            sqlPr.Add("CommID", CommID, SqlDbType.Int);
            sqlPr.Add("UserCode", UserCode, 20);
            sqlPr.Add("CostType", CostType, SqlDbType.Int);

            DAccess.Excute(sqlPr);
            Dispose();
        }

        /// <summary>
        /// Takes the same date range and FeesDateType as HSPR_FeesDueRefundSeach_Cre, adds the
        /// UserCode, and leaves out CostType.
        /// </summary>
        public void HSPR_FeesDueRefundDepartmentSeach_InsInitFees(int CommID, string UserCode, DateTime FeeDueDate1,
            DateTime FeeDueDate2, DateTime CutEndDate, int FeesDateType)
        {
            DbParamters sqlPr = new DbParamters();
            sqlPr.CommandText = "Proc_HSPR_FeesDueRefundDepartmentSeach_InsInitFees";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            sqlPr.Add("CommID", CommID, SqlDbType.Int);
            sqlPr.Add("UserCode", UserCode, 20);
            sqlPr.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            sqlPr.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            sqlPr.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            sqlPr.Add("FeesDateType", FeesDateType, SqlDbType.Int);

            DAccess.Excute(sqlPr);
            Dispose();
        }

        /// <summary>
        /// 应收款 筛选 费用科目
        /// </summary>
        public DataTable HSPR_FeesDueRefundDepartmentSeach_CostItem_Filter(string SQLEx)
        {
            DbParamters sqlPr = new DbParamters();
            // Filters the cost item data with SQLEx sent at length 1000.
            sqlPr.CommandText = "Proc_HSPR_FeesDueRefundDepartmentSeach_CostItem_Filter";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@SQLEx";
            sqlPr.Add("SQLEx", SQLEx, 1000);
            DataTable ResultTable = DAccess.DataTable(sqlPr);
            Dispose();
            return ResultTable;
        }

        /// <summary>
        /// 应收单到期日修改
        /// </summary>
        public void HSPR_FeesDueRefundDepartmentSeach_UpdateDueFees(int CommID, string UserCode,
            DateTime FeeDueDate1, DateTime FeeDueDate2,
            long CostID, int FeesDateType, int iCount)
        {
            DbParamters sqlPr = new DbParamters();
            sqlPr.CommandText = "Proc_HSPR_FeesDueRefundDepartmentSeach_UpdateDueFees";
            sqlPr.CommandType = CommandType.StoredProcedure;
            // The seven names are listed in ProcParamters in the same order as the Add calls.
            // CostID goes as BigInt to match its long argument, and iCount goes as Int.
            sqlPr.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CostID,@FeesDateType,@iCount";
            sqlPr.Add("CommID", CommID, SqlDbType.Int);
            sqlPr.Add("UserCode", UserCode, 20);
            sqlPr.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            sqlPr.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            sqlPr.Add("CostID", CostID, SqlDbType.BigInt);
            sqlPr.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            sqlPr.Add("iCount", iCount, SqlDbType.Int);

            DAccess.Excute(sqlPr);
            Dispose();
        }

    }
}
