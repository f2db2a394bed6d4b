using System;
using KernelDev.DataAccess;
using RuleDataAchieve;
using System.Data;
using BusinessRule;




namespace BusinessRule
{
    #region 佣金估算
    public partial class VelneRo
    {

        #region HSPR_CostItemCommissionStan_Filter

        /// <summary>
        /// 条件查询-to datatable 佣金标准查询
        /// </summary>
        public DataTable HSPR_CostItemCommissionStan_Filter(string SQLEx)
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_HSPR_CostItemCommissionStan_Filter";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@SQLEx";
            // The whole condition travels as one NVarChar argument, and the procedure applies it
            // on the server.
            DPStrc.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(DPStrc);

            Dispose();
            return dt;
        }
        #endregion

        /// <summary>
        /// Ascending order on CSID, with CSID also as the paging key. The out values are filled by
        /// GetProcCutPages, whose parameter order is Counts before pageCount and PageSize before
        /// PageNo.
        /// </summary>
        public DataTable HSPR_CostItemCommissionStan_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null; //此三个是用于存储视图中可获得的表数据
            string TabName = "view_HSPR_CostItemCommissionStan_Filter";//数据库完整地址
            string Fileds = "*";//查询全部字段
            string OrderfldName = "CSID";//排序的主关键字
            int OrderType = 0;//排量的类型，0：升序，1：倒序
            string strSQL = "";        //空条件
            string Rid = "CSID";//数据库中不经常重复，的关键字，用于非排序分页
            int PageType = 0;//0：单关联分页，1：多重排序分页
            strSQL = " ";
            strSQL += SQLEx;
            //执行分页语句
            dt = GetProcCutPages(out Counts, out pageCount, TabName, Fileds, PageSize, PageNo, OrderfldName, OrderType, strSQL, Rid, PageType);
            return dt;
        }

        
        /// <summary>
        /// 检查佣金标准
        /// </summary>
        public String CommissionStan_Check(System.Int64 CSID, System.Int32 CommID, System.Int64 CorpCostID, System.Int64 CorpStanID, System.String ExtractBeginDate, System.String ExtractEndDate, System.Int64 OldCorpCostID)
        {
            // The result defaults to the text "0" and is returned unchanged when the procedure
            // yields no rows.
            String UserCost = "0";
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_HSPR_CommissionStan_Check";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@CSID,@CommID,@CorpCostID,@CorpStanID,@ExtractBeginDate,@ExtractEndDate,@IsAuditing,@UserCode,@OldCorpCostID";
            DPStrc.Add("CSID", CSID, SqlDbType.BigInt);
            DPStrc.Add("CommID", CommID, SqlDbType.Int);
            DPStrc.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            DPStrc.Add("CorpStanID", CorpStanID, SqlDbType.BigInt);
            DPStrc.Add("ExtractBeginDate", ExtractBeginDate, SqlDbType.DateTime);
            DPStrc.Add("ExtractEndDate", ExtractEndDate, SqlDbType.DateTime);
            DPStrc.Add("OldCorpCostID", OldCorpCostID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(DPStrc);
            if (dt.Rows.Count > 0)
            {
                // Only the first column of the first row is returned, as text. A database null
                // there yields "" rather than "0", so callers comparing against "0" must allow for
                // both.
                UserCost = dt.Rows[0][0].ToString();
            }
            dt.Dispose();

            Dispose();

            return UserCost;
        }


    }
    #endregion
}
