/*
 * Handles insert, update, delete, filter and paging for three club tables: merch standard
 * settings, reports and report-use records. Insert, Update, Delete and Filter each load a new RDA
 * object with the entity, or just its key fields for Delete. They then ask it for the DbParamters
 * matching a DbParamtersEnum value and run that through DAccess; only Filter returns a DataTable.
 * Each CutPage hands a view name, key column, sort type and filter text to GetProcCutPages.
 * ReportUse has two Delete overloads, one by UseRepID and one by RepID plus CommID.
 */
using System;
using System.Data;
using DBComTables;
using DBComTables.Club;
using RuleDataAchieve;
using RuleDataAchieve.Club;
using KernelDev.DataAccess;

namespace BusinessRule
{
    /// <summary>
    /// 会馆收费管理－TB综合业务－会员卡退款管理
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        ///【Club_MerchStanSetting】增加(Auth:1576)
        /// </summary>
        /// <param name="Item">实体对象</param>
        /// <returns>无返回</returns>
        public void Club_MerchStanSetting_Base_Insert(ref TbClubMerchStanSetting Item)
        {
            // The procedure name and parameter list come from
            // RDAClubMerchStanSetting.SQLParamters, so which columns an insert writes is decided
            // there, not in this method.
            RDAClubMerchStanSetting RDA = new RDAClubMerchStanSetting();
            RDA.Item = Item;
            DbParamters Para = RDA.SQLParamters(DbParamtersEnum.Insert);
            // Item is taken by ref but not reassigned in this method, and nothing from Excute is
            // copied back into it.
            DAccess.Excute(Para);
            Dispose();
        }
        /// <summary>
        ///【Club_MerchStanSetting】修改(Auth:1576)
        /// </summary>
        /// <param name="Item">实体对象</param>
        /// <returns>无返回</returns>
        public void Club_MerchStanSetting_Base_Update(ref TbClubMerchStanSetting Item)
        {
            // Same path as Insert but with DbParamtersEnum.Update; the whole Item is handed over,
            // so each of its fields reaches the parameter builder as the caller left it.
            RDAClubMerchStanSetting RDA = new RDAClubMerchStanSetting();
            RDA.Item = Item;
            DbParamters Para = RDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Para);
            Dispose();
        }
        /// <summary>
        ///【Club_MerchStanSetting】删除(Auth:1576)
        /// </summary>
        /// <param name="IID">康乐卡商品标准设置表[预交额和折扣率]</param>
        /// <returns>无返回</returns> 
        public void Club_MerchStanSetting_Base_Delete(Int64 IID)
        {
            RDAClubMerchStanSetting RDA = new RDAClubMerchStanSetting();
            // Only IID is set on the Item the new RDA object already holds; its other fields keep
            // the values the constructor gave them, and the Delete parameters are built from that
            // object.
            RDA.Item.IID = IID;
            DbParamters Para = RDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Para);
            Dispose();
        }
        /// <summary>
        ///【Club_MerchStanSetting】过滤(BASE6.0 存储过程)
        /// </summary>
        /// <param name="Item">IID(0-0),DiscRate(0-2),ElemValue(0-1),IsDefault(0-3),UseStatus(0-4),BusinessState(0-5),CreateDate(0-6),CreateUser(0-7),OPDate(0-8),OPUserCode(0-9),GlobalNo(0-10)</param>
        /// <returns>返回filter(0-40)</returns>
        public DataTable Club_MerchStanSetting_Base_Filter(ref TbClubMerchStanSetting Item)
        {
            RDAClubMerchStanSetting RDA = new RDAClubMerchStanSetting();
            RDA.Item = Item;
            // Item's fields are the input the Filter builder receives; the table is fetched into
            // dt before Dispose, as in the other readers.
            DbParamters Para = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Para);
            Dispose();
            return dt;
        }
        /// <summary>
        ///【Club.proc_Club_MerchStanSetting_CutPage】分页(Auth:1576)
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">记录数量</param>
        /// <param name="SQLEx">过滤条件</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数,默认15行</param>
        /// <returns>返回filter(0-40)</returns>
        public DataTable Club_MerchStanSetting_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)//分页
        {
            // OrderType 0 here, while Report and ReportUse paging pass 1; the value is handed to
            // GetProcCutPages as the sort type.
            DataTable dt = null;
            string TbName = "view_Club_MerchStanSetting_Filter";//表
            string Fields = "*";//字段
            string OrderBy = "IID";//排序依据
            int OrderType = 0;//排序类型
            string FilterKey = "";//条件
            string GroupBy = "IID";//分组字段
            int CategFlag = 0;//1--执行Categ条件字段;0--不执行Categ条件字段
            // FilterKey becomes a space plus SQLEx, so SQLEx "AND UseStatus=1" gives " AND
            // UseStatus=1".
            FilterKey = " ";
            FilterKey += SQLEx;//条件
            // Counts comes before pageCount and PageSize before PageNo, the reverse of this
            // method's signature; both pairs are ints, so a swap would compile silently.
            dt = GetProcCutPages(out Counts, out pageCount, TbName, Fields, PageSize, PageNo, OrderBy, OrderType, FilterKey, GroupBy, CategFlag);
            return dt;
        }
        /// <summary>
        ///【Club_Report】增加(Auth:Club38)
        /// </summary>
        /// <param name="Item">实体对象</param>
        /// <returns>无返回</returns>
        public void Club_Report_Base_Insert(ref TbClubReport Item)
        {
            // The Report methods repeat the MerchStanSetting pattern with RDAClubReport and
            // TbClubReport.
            RDAClubReport RDA = new RDAClubReport();
            RDA.Item = Item;
            DbParamters Para = RDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Para);
            Dispose();
        }
        /// <summary>
        ///【Club_Report】修改(Auth:Club38)
        /// </summary>
        /// <param name="Item">实体对象</param>
        /// <returns>无返回</returns>
        public void Club_Report_Base_Update(ref TbClubReport Item)
        {
            RDAClubReport RDA = new RDAClubReport();
            RDA.Item = Item;
            DbParamters Para = RDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Para);
            Dispose();
        }
        /// <summary>
        ///【Club_Report】删除(Auth:Club38)
        /// </summary>
        /// <param name="RepID">报表唯一编号</param>
        /// <returns>无返回</returns> 
        public void Club_Report_Base_Delete(Int64 RepID)
        {
            RDAClubReport RDA = new RDAClubReport();
            // Delete sets only RepID, the report's key, on the RDA object's Item.
            RDA.Item.RepID = RepID;
            DbParamters Para = RDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Para);
            Dispose();
        }
        /// <summary>
        ///【Club_Report】过滤(BASE6.0 存储过程)
        /// </summary>
        /// <param name="Item">RepID(0-0),EID(0-1),CommID(0-2),RepName(0-3),RepDes(0-4),RepPath(0-5),RepCode(0-6),OrderID(0-7),BusinessState(0-8),OPUserCode(0-9),OPDate(0-10),GlobalNo(0-11)</param>
        /// <returns>返回filter(0-40)</returns>
        public DataTable Club_Report_Base_Filter(ref TbClubReport Item)
        {
            RDAClubReport RDA = new RDAClubReport();
            RDA.Item = Item;
            DbParamters Para = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Para);
            Dispose();
            return dt;
        }
        /// <summary>
        ///【Club.proc_Club_Report_CutPage】分页(Auth:Club38)
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">记录数量</param>
        /// <param name="SQLEx">过滤条件</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数,默认15行</param>
        /// <returns>返回filter(0-40)</returns>
        public DataTable Club_Report_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)//分页
        {
            // Sorted and grouped by RepID with OrderType 1.
            DataTable dt = null;
            string TbName = "view_Club_Report_Filter";//表
            string Fields = "*";//字段
            string OrderBy = "RepID";//排序依据
            int OrderType = 1;//排序类型
            string FilterKey = "";//条件
            string GroupBy = "RepID";//分组字段
            int CategFlag = 0;//1--执行Categ条件字段;0--不执行Categ条件字段
            FilterKey = " ";
            FilterKey += SQLEx;//条件
            dt = GetProcCutPages(out Counts, out pageCount, TbName, Fields, PageSize, PageNo, OrderBy, OrderType, FilterKey, GroupBy, CategFlag);
            return dt;
        }
        /// <summary>
        ///【Club_ReportUse】增加(Auth:Club38)
        /// </summary>
        /// <param name="Item">实体对象</param>
        /// <returns>无返回</returns>
        public void Club_ReportUse_Base_Insert(ref TbClubReportUse Item)
        {
            // The ReportUse methods repeat the same pattern with RDAClubReportUse and
            // TbClubReportUse.
            RDAClubReportUse RDA = new RDAClubReportUse();
            RDA.Item = Item;
            DbParamters Para = RDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Para);
            Dispose();
        }
        /// <summary>
        ///【Club_ReportUse】修改(Auth:Club38)
        /// </summary>
        /// <param name="Item">实体对象</param>
        /// <returns>无返回</returns>
        public void Club_ReportUse_Base_Update(ref TbClubReportUse Item)
        {
            RDAClubReportUse RDA = new RDAClubReportUse();
            RDA.Item = Item;
            DbParamters Para = RDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Para);
            Dispose();
        }
        /// <summary>
        ///【Club_ReportUse】删除(Auth:Club38)
        /// </summary>
        /// <param name="UseRepID">报表使用唯一编号</param>
        /// <returns>无返回</returns> 
        public void Club_ReportUse_Base_Delete(Int64 UseRepID)
        {
            RDAClubReportUse RDA = new RDAClubReportUse();
            // This overload sets UseRepID alone; the overload at the end of the class sets RepID
            // and CommID instead.
            RDA.Item.UseRepID = UseRepID;
            DbParamters Para = RDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Para);
            Dispose();
        }
        /// <summary>
        ///【Club_ReportUse】过滤(BASE6.0 存储过程)
        /// </summary>
        /// <param name="Item">UseRepID(0-0),EID(0-1),CommID(0-2),RepID(0-3),IsUse(0-4),IsUseMenuTitle(0-5),Prop1(0-6),Prop2(0-7),OPUserCode(0-8),OPDate(0-9),GlobalNo(0-10)</param>
        /// <returns>返回filter(0-40)</returns>
        public DataTable Club_ReportUse_Base_Filter(ref TbClubReportUse Item)
        {
            RDAClubReportUse RDA = new RDAClubReportUse();
            RDA.Item = Item;
            DbParamters Para = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Para);
            Dispose();
            return dt;
        }
        /// <summary>
        ///【Club.proc_Club_ReportUse_CutPage】分页(Auth:Club38)
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">记录数量</param>
        /// <param name="SQLEx">过滤条件</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数,默认15行</param>
        /// <returns>返回filter(0-40)</returns>
        public DataTable Club_ReportUse_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)//分页
        {
            // Sorted and grouped by UseRepID with OrderType 1.
            DataTable dt = null;
            string TbName = "view_Club_ReportUse_Filter";//表
            string Fields = "*";//字段
            string OrderBy = "UseRepID";//排序依据
            int OrderType = 1;//排序类型
            string FilterKey = "";//条件
            string GroupBy = "UseRepID";//分组字段
            int CategFlag = 0;//1--执行Categ条件字段;0--不执行Categ条件字段
            FilterKey = " ";
            FilterKey += SQLEx;//条件
            dt = GetProcCutPages(out Counts, out pageCount, TbName, Fields, PageSize, PageNo, OrderBy, OrderType, FilterKey, GroupBy, CategFlag);
            return dt;
        }
        /// <summary>
        ///【Club_ReportUse】删除(Auth:Club38)
        /// </summary>
        /// <param name="RepID">企业自定义报表唯一编号</param>
        /// <param name="CommID">商户编号</param>
        /// <returns>无返回</returns> 
        public void Club_ReportUse_Base_Delete(Int64 RepID, int CommID)
        {
            // Shares its name with the UseRepID overload, and C# picks between them by arguments:
            // a call with one Int64 goes to that version, a call with an Int64 and an int comes
            // here.
            RDAClubReportUse RDA = new RDAClubReportUse();
            RDA.Item.RepID = RepID;
            // RepID and CommID are both set, so the same Delete builder receives a different pair
            // of fields than in the UseRepID overload, while UseRepID keeps its constructed value.
            RDA.Item.CommID = CommID;
            DbParamters Para = RDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Para);
            Dispose();
        }
    }
}
