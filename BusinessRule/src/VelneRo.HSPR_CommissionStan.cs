using System;
using KernelDev.DataAccess;
using RuleDataAchieve;
using System.Data;




namespace BusinessRule
{
    public partial class VelneRo
    {
        #region HSPR_CommissionStan
        #region HSPR_CommissionStan_Base  

        public void HSPR_CommissionStan_Insert(ref DBComTables.Charges.TbHSPRCommissionStan Item)
        {
            // An empty condition is passed, and whatever number GetMaxNum returns is written into
            // Item.CSID, replacing any CSID the caller set. Because Item is passed by ref, the
            // caller sees the assigned CSID once the method returns.
            System.Int64 CSID = HSPR_CommissionStan_GetMaxNum("");
            Item.CSID = CSID;//获取最大标识
            RuleDataAchieve.Charges.RDAHSPRCommissionStan RDAObj = new RuleDataAchieve.Charges.RDAHSPRCommissionStan();
            RDAObj.Item = Item;
            DbParamters DPStrc = RDAObj.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(DPStrc);

            Dispose();
        }

        public void HSPR_CommissionStan_Update(ref DBComTables.Charges.TbHSPRCommissionStan Item)
        {
            RuleDataAchieve.Charges.RDAHSPRCommissionStan RDAObj = new RuleDataAchieve.Charges.RDAHSPRCommissionStan();
            RDAObj.Item = Item;
            DbParamters DPStrc = RDAObj.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(DPStrc);

            Dispose();
        }

        public void HSPR_CommissionStan_Delete(System.Int64 CSID)
        {
            RuleDataAchieve.Charges.RDAHSPRCommissionStan RDAObj = new RuleDataAchieve.Charges.RDAHSPRCommissionStan();
            // The delete is keyed on CSID only, set on the builder's existing Item.
            RDAObj.Item.CSID = CSID;
            DbParamters DPStrc = RDAObj.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(DPStrc);

            Dispose();
        }

        public DataTable HSPR_CommissionStan_Filter(ref DBComTables.Charges.TbHSPRCommissionStan Item)
        {

            RuleDataAchieve.Charges.RDAHSPRCommissionStan RDAObj = new RuleDataAchieve.Charges.RDAHSPRCommissionStan();
            RDAObj.Item = Item;
            DbParamters DPStrc = RDAObj.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(DPStrc);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 指定条件的 佣金标准标识最大值,返回 long ,无记录则返回 0
        /// </summary>
        private System.Int64 HSPR_CommissionStan_GetMaxNum(String strSQL)
        {
            // Stays 0 when the query returns no rows or when the first cell cannot be parsed.
            System.Int64 ret = 0;
            RuleDataAchieve.Charges.RDAHSPRCommissionStan RDAObj = new RuleDataAchieve.Charges.RDAHSPRCommissionStan();
            RDAObj.Item.SQLEx = strSQL;
            DbParamters DPStrc = RDAObj.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(DPStrc);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // The first cell is read as text and parsed. A cell holding 42 gives "42",
                    // which becomes 42. A database null gives "", which throws inside
                    // Convert.ToInt64 and is swallowed, leaving 0.
                    ret = System.Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the DataTable is disposed here, not this instance, so a caller such as Insert
            // can go on to run its own command.
            dt.Dispose();
            return ret;
        }
        #endregion

        /// <summary>
        /// GetProcCutPages returns the out values in the order Counts then pageCount, and takes
        /// PageSize before PageNo, the reverse of this signature. Paging runs ascending on CSID
        /// over view_HSPR_CommissionStan_Filter.
        /// </summary>
        public DataTable HSPR_CommissionStan_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null; //此三个是用于存储视图中可获得的表数据
            string TabName = "view_HSPR_CommissionStan_Filter";//数据库完整地址
            string Fileds = "*";//查询全部字段
            string OrderfldName = "CSID";//排序的主关键字
            int OrderType = 0;//排量的类型，0：升序，1：倒序
            string strSQL = "";        //空条件
            string Rid = "CSID";//数据库中不经常重复，的关键字，用于非排序分页
            int PageType = 0;//0：单关联分页，1：多重排序分页
            strSQL = " ";
            // The condition becomes one space plus SQLEx, so "abc" is sent as " abc" and null as "
            // ".
            strSQL += SQLEx;
            //执行分页语句
            dt = GetProcCutPages(out Counts, out pageCount, TabName, Fileds, PageSize, PageNo, OrderfldName, OrderType, strSQL, Rid, PageType);

            return dt;
        }
    }
    #endregion
}
