/*
 * Maintains and reads fee history and customer bill-sign data for a customer and room within a
 * community. Two write methods send CommID, CustID and RoomID to their stored procedures and
 * execute them without reading results. Two paging methods read fixed views in descending order
 * through GetProcCutPages. A filter method returns fee-history rows for a condition string. Each
 * method except the paging ones calls Dispose() on this instance after its call.
 */
using System;
using KernelDev.DataAccess;
using RuleDataAchieve;
using System.Data;




namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// CommID goes as Int and CustID and RoomID as BigInt, matching their C# widths, so no
        /// value is narrowed.
        /// </summary>
        public void HSPR_FeesHisDetail_InsUpdate(System.Int32 CommID,System.Int64 CustID,System.Int64 RoomID) 
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_HSPR_FeesHisDetail_InsUpdate";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@CommID,@CustID,@RoomID";
            DPStrc.Add("CommID", CommID, SqlDbType.Int);
            DPStrc.Add("CustID", CustID, SqlDbType.BigInt);
            DPStrc.Add("RoomID", RoomID, SqlDbType.BigInt);
            DAccess.Excute(DPStrc);
            Dispose();
        }
        /// <summary>
        /// Although named InsUpdate, this runs Proc_HSPR_CustomerBillSign_Cre with the same three
        /// arguments as the fee-history method above.
        /// </summary>
        public void HSPR_CustomerBillSign_InsUpdate(System.Int32 CommID, System.Int64 CustID, System.Int64 RoomID) 
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_HSPR_CustomerBillSign_Cre";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@CommID,@CustID,@RoomID";
            DPStrc.Add("CommID", CommID, SqlDbType.Int);
            DPStrc.Add("CustID", CustID, SqlDbType.BigInt);
            DPStrc.Add("RoomID", RoomID, SqlDbType.BigInt);
            DAccess.Excute(DPStrc);
            Dispose();
        }

        /// <summary>
        /// Pages view_HSPR_CustomerBillSign_Filter newest BillsDate first. GetProcCutPages takes
        /// Counts before pageCount and PageSize before PageNo, the reverse of this signature.
        /// </summary>
        public DataTable HSPR_CustomerBillSign_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null; //此三个是用于存储视图中可获得的表数据
            string TabName = "view_HSPR_CustomerBillSign_Filter";//数据库完整地址
            string Fileds = "*";//查询全部字段
            string OrderfldName = "BillsDate";//排序的主关键字
            int OrderType = 1;//排量的类型，0：升序，1：倒序
            string strSQL = "";        //空条件
            // BillsDate is both the ordering field and the paging key here, unlike the IID-keyed
            // views elsewhere in this class.
            string Rid = "BillsDate";//数据库中不经常重复，的关键字，用于非排序分页
            int PageType = 0;//0：单关联分页，1：多重排序分页
            strSQL = " ";
            strSQL += SQLEx;
            //执行分页语句
            dt = GetProcCutPages(out Counts, out pageCount, TabName, Fileds, PageSize, PageNo, OrderfldName, OrderType, strSQL, Rid, PageType);

            return dt;
        }

        /// <summary>
        /// Pages view_HSPR_FeesHisDetail_Filter in descending IID order, with IID as the paging
        /// key. The caller's condition is prefixed with one space, so "abc" arrives as " abc".
        /// </summary>
        public DataTable HSPR_Fees_HisDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null; //此三个是用于存储视图中可获得的表数据
            string TabName = "view_HSPR_FeesHisDetail_Filter";//数据库完整地址
            string Fileds = "*";//查询全部字段
            string OrderfldName = "IID";//排序的主关键字
            int OrderType = 1;//排量的类型，0：升序，1：倒序
            string strSQL = "";        //空条件
            string Rid = "IID";//数据库中不经常重复，的关键字，用于非排序分页
            int PageType = 0;//0：单关联分页，1：多重排序分页
            strSQL = " ";
            strSQL += SQLEx;
            //执行分页语句
            dt = GetProcCutPages(out Counts, out pageCount, TabName, Fileds, PageSize, PageNo, OrderfldName, OrderType, strSQL, Rid, PageType);

            return dt;
        }

        /// <summary>
        /// Sends the condition as one NVarChar argument to Proc_HSPR_FeesHisDetail_Filter and
        /// returns the resulting rows.
        /// </summary>
        public DataTable HSPR_FeesHisDetail_Filter(String SQLEx) {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_HSPR_FeesHisDetail_Filter";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@SQLEx";
            DPStrc.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(DPStrc);
            Dispose();
            return dt;
        }
    }
}
