/*
 * Runs commands for survey data and its statistics. Access and survey rows use RDAHSPRSurveyAccess
 * and RDAHSPRSurvey, which build a DbParamters set from an item or a key for a DbParamtersEnum
 * value. DAccess runs that set, and Dispose() is called afterwards. The statistics methods skip
 * the RDA layer: they fill a DbParamters by hand for a named stored procedure, list the parameter
 * names in ProcParamters and add each value. Paged lists pass a fixed view, sort and key with the
 * caller's condition to GetProcCutPages. A second, New set of statistics procedures adds AccID as
 * a key.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
using DBComTables.TELTEVIA;

namespace BusinessRule
{
    /// <summary>
    /// 数据通报业务规则（树节点展示数据的业务规则类）
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 删除操作权限信息
        /// </summary>
        /// <param name="AccID">操作权限ID</param>
        public void HSPR_SurveyAccess_Delete(long AccID)
        {
            // Takes the id as a long, so there is no parsing step; only AccID is set on the new
            // object's Item.
            RDAHSPRSurveyAccess o = new RDAHSPRSurveyAccess();
            o.Item.AccID = AccID;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Delete);
            // Uses DAccess.Excute rather than DAccess.DataTable, so no result table is produced;
            // an exception from it skips Dispose.
            DAccess.Excute(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 获取操作权限--过滤查询
        /// </summary>
        /// <param name="Item">操作权限对象</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_SurveyAccess_Filter(ref TbHSPRSurveyAccess Item)
        {
            // The access item is passed whole to SQLParamters with Filter, and its DataTable is
            // returned after Dispose.
            RDAHSPRSurveyAccess o = new RDAHSPRSurveyAccess();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
            return Dt;
        }
        /// <summary>
        /// 获取操作权限--分页查询
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">附加查询语句</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页显示记录</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_SurveyAccess_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable _do = null;
             string vbase="view_HSPR_SurveyAccess_Filter";
            string column="*";
            // The sort string names two columns, AccLevel then AccSort, in one comma list, with
            // sorttype 0.
            string sort="AccLevel,AccSort";
            int sorttype=0;
            string condition="";
            string primarykey="AccID";
            int pagetype=0;
            condition=" " ;
            // condition is a space plus SQLEx; a null SQLEx leaves a single space.
            condition+=SQLEx;
            // Counts and pageCount, and PageSize and PageNo, are passed in the reverse of this
            // method's own parameter order.
            _do = this.GetProcCutPages(out Counts, out  pageCount, vbase, column, PageSize, PageNo,sort, sorttype,condition, primarykey, pagetype);
            return _do;
        }
        /// <summary>
        /// 插入数据通报信息
        /// </summary>
        /// <param name="Item">数据通报信息对象</param>
        public void HSPR_CommunitySurvey_Insert(ref TbHSPRSurvey Item)
        {
            // Survey rows follow the same wrap, build, DataTable and Dispose steps with
            // RDAHSPRSurvey.
            RDAHSPRSurvey o = new RDAHSPRSurvey();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Insert);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 更新数据通报信息
        /// </summary>
        /// <param name="Item">数据通报信息对象</param>
        public void HSPR_CommunitySurvey_Update(ref TbHSPRSurvey Item)
        {
            // Only DbParamtersEnum.Update differs from the survey insert.
            RDAHSPRSurvey o = new RDAHSPRSurvey();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Update);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 删除数据通报信息
        /// </summary>
        /// <param name="SurveyID">数据通报ID</param>
        public void HSPR_CommunitySurvey_Delete(string SurveyID)
        {
            RDAHSPRSurvey o = new RDAHSPRSurvey();
            // SurveyID is parsed with long.Parse here, while the Shield method below takes it as a
            // long; a string such as "x", or null, throws before any command.
            o.Item.SurveyID = long.Parse(SurveyID);
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Delete);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 获取数据通报信息--过滤查询
        /// </summary>
        /// <param name="Item">数据通报信息对象</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_CommunitySurvey_Filter(ref TbHSPRSurvey Item)
        {
            // The whole survey item is given to the builder with Filter; the resulting table is
            // returned after Dispose.
            RDAHSPRSurvey o = new RDAHSPRSurvey();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
            return Dt;
        }
        /// <summary>
        /// 获取数据通报信息--浏览操作（浏览过的记录将屏蔽掉）
        /// </summary>
        /// <param name="SurveyID">数据通报ID</param>
        /// <returns></returns>
        public DataTable HSPR_CommunitySurvey_Shield(long SurveyID)
        {
            // Builds from the survey id alone with DbParamtersEnum.Shield; the other fields of the
            // new object's Item stay as the object created them.
            RDAHSPRSurvey o = new RDAHSPRSurvey();
            o.Item.SurveyID = SurveyID;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Shield);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            // Dispose runs before the return, as in the other query methods.
            Dispose();
            return Dt;
        }
        /// <summary>
        /// 获取数据通报信息--分页查询
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">附加查询语句</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页显示记录</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_CommunitySurvey_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable _do = null;
            // The view is view_HSPR_Survey_Filter, without the Community prefix the method names
            // carry; rows are sorted on IssueDate with sorttype 1 and keyed on SurveyID.
            string vbase = "view_HSPR_Survey_Filter";
            string column = "*";
            string sort = "IssueDate";
            int sorttype = 1;
            string condition = "";
            string primarykey = "SurveyID";
            int pagetype = 0;
            condition = " ";
            condition += SQLEx;
            _do = this.GetProcCutPages(out Counts, out  pageCount, vbase, column, PageSize, PageNo, sort, sorttype, condition, primarykey, pagetype);
            return _do;
        }
        /// <summary>
        /// 删除数据统计表
        /// </summary>
        /// <param name="UserCode">用户编码</param>
        /// <param name="CommID">小区ID</param>
        public void HSPR_SurveyStatic_Delete(string UserCode, int CommID)
        {
            // Builds the request by hand: CommandText holds the procedure name, CommandType marks
            // it as a stored procedure, and ProcParamters lists the parameter names the Add calls
            // below supply.
            DbParamters sqlParameters = new DbParamters();
            sqlParameters.CommandText = "Proc_HSPR_SurveyStatic_Delete";
            sqlParameters.CommandType = System.Data.CommandType.StoredProcedure;
            // Each name in this list has a matching Add call, so adding a parameter to the
            // procedure means editing both.
            sqlParameters.ProcParamters = "@UserCode,@CommID";
            sqlParameters.Add("UserCode",UserCode, System.Data.SqlDbType.NVarChar);
            sqlParameters.Add("CommID",CommID, System.Data.SqlDbType.Int);
            DAccess.Excute(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 插入数据统计表
        /// </summary>
        /// <param name="UserCode">用户编码</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="SurveyTypeID">数据通报类型ID</param>
        public void HSPR_SurveyStatic_Insert(string UserCode, int CommID, string StartDate, string EndDate, long SurveyTypeID)
        {
            // Unlike the paged and RDA-based methods, nothing here reads back a result; the
            // procedure is run once through Excute and Dispose follows.
            DbParamters sqlParameters = new DbParamters();
            sqlParameters.CommandText = "Proc_HSPR_SurveyStatic_Insert";
            sqlParameters.CommandType = System.Data.CommandType.StoredProcedure;
            sqlParameters.ProcParamters = "@UserCode,@CommID,@StartDate,@EndDate,@SurveyTypeID";
            sqlParameters.Add("UserCode",UserCode, System.Data.SqlDbType.NVarChar);
            sqlParameters.Add("CommID",CommID, System.Data.SqlDbType.Int);
            // StartDate and EndDate arrive as strings and are added with SqlDbType.DateTime
            // without any parsing or range check in this method.
            sqlParameters.Add("StartDate",StartDate, System.Data.SqlDbType.DateTime);
            sqlParameters.Add("EndDate",EndDate, System.Data.SqlDbType.DateTime);
            sqlParameters.Add("SurveyTypeID",SurveyTypeID, System.Data.SqlDbType.BigInt);
            DAccess.Excute(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 更新数据统计表的人数
        /// </summary>
        /// <param name="UserCode">用户编码</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="SurveyTypeID">数据通报类型ID</param>
        /// <param name="SurveyID">数据通报ID</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="UserName">用户名称</param>
        public void HSPR_SurveyStatic_UpdatePersonNum(string UserCode, int CommID, long SurveyTypeID, long SurveyID, string StartDate, string EndDate,string UserName)
        {
            // Seven parameters are sent; SurveyID and UserName are what this update has beyond the
            // insert's set.
            DbParamters sqlParameters = new DbParamters();
            sqlParameters.CommandText = "Proc_HSPR_SurveyStatic_UpdatePersonNum";
            sqlParameters.CommandType = System.Data.CommandType.StoredProcedure;
            // The name list puts SurveyTypeID and SurveyID before the dates, while the Add calls
            // add the dates first; each Add carries its own name, so keep the names consistent
            // when reordering either.
            sqlParameters.ProcParamters = "@UserCode,@CommID,@SurveyTypeID,@SurveyID,@StartDate,@EndDate,@UserName";
            sqlParameters.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);
            sqlParameters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            sqlParameters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            sqlParameters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            sqlParameters.Add("SurveyTypeID", SurveyTypeID, System.Data.SqlDbType.BigInt);
            sqlParameters.Add("SurveyID",SurveyID, System.Data.SqlDbType.BigInt);
            sqlParameters.Add("UserName", UserName, System.Data.SqlDbType.NVarChar);
            DAccess.Excute(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 更新数据统计表的权重值
        /// </summary>
        /// <param name="UserCode">用户编码</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="SurveyID">数据通报ID</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        public void HSPR_SurveyStatic_UpdateProportion(string UserCode, int CommID, long SurveyID, string StartDate, string EndDate)
        {
            // Same shape as the person-count update without SurveyTypeID and UserName; SurveyID is
            // added last although it is third in the name list.
            DbParamters sqlParameters = new DbParamters();
            sqlParameters.CommandText = "Proc_HSPR_SurveyStatic_UpdateProportion";
            sqlParameters.CommandType = System.Data.CommandType.StoredProcedure;
            sqlParameters.ProcParamters = "@UserCode,@CommID,@SurveyID,@StartDate,@EndDate";
            sqlParameters.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);
            sqlParameters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            sqlParameters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            sqlParameters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            sqlParameters.Add("SurveyID", SurveyID, System.Data.SqlDbType.BigInt);
            DAccess.Excute(sqlParameters);
            Dispose();
        } 
        /// <summary>
        /// 获取数据统计表--分页查询
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">附加查询语句</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页显示记录</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_SurveyStatic_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // The statistics list reads view_HSPR_SurveyStatic_Filter, sorted and keyed on IID
            // with sorttype 0.
            DataTable _do = null;
            string vbase = "view_HSPR_SurveyStatic_Filter";
            string column = "*";
            string sort = "IID";
            int sorttype = 0;
            string condition = "";
            string primarykey = "IID";
            int pagetype = 0;
            condition = " ";
            condition += SQLEx;
            _do = this.GetProcCutPages(out Counts, out  pageCount, vbase, column, PageSize, PageNo, sort, sorttype, condition, primarykey, pagetype);
            return _do;
        }
        /// <summary>
        /// 获取数据统计表--过滤查询
        /// </summary>
        /// <param name="SQLEx">附加查询语句</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_SurveyStatic_Filter(string SQLEx)
        {
            // Unlike the paged lists, SQLEx is not appended to a condition here but passed whole
            // as the @SQLEx parameter of Proc_HSPR_SurveyStatic_Filter.
            DbParamters sqlParameters = new DbParamters();
            sqlParameters.CommandText = "Proc_HSPR_SurveyStatic_Filter";
            sqlParameters.CommandType = System.Data.CommandType.StoredProcedure;
            sqlParameters.ProcParamters = "@SQLEx";
            // This Add overload takes 1000 as its third argument in place of an SqlDbType, unlike
            // the typed Add calls above.
            sqlParameters.Add("SQLEx", SQLEx, 1000);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
            return Dt;
        }
        /// <summary>
        /// 删除数据统计表--新
        /// </summary>
        /// <param name="UserCode">用户编码</param>
        /// <param name="CommID">小区ID</param>
        public void HSPR_SurveyStaticNew_Delete(string UserCode, int CommID)
        {
            // The New statistics set mirrors the one above through separate procedures; its delete
            // takes the same user code and community id.
            DbParamters sqlParameters = new DbParamters();
            sqlParameters.CommandText = "Proc_HSPR_SurveyStaticNew_Delete";
            sqlParameters.CommandType = System.Data.CommandType.StoredProcedure;
            sqlParameters.ProcParamters = "@UserCode,@CommID";
            sqlParameters.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);
            sqlParameters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DAccess.Excute(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 插入数据统计表---新
        /// </summary>
        /// <param name="UserCode">用户编码</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="SurveyTypeID">数据通报类型ID</param>
        /// <param name="AccID">操作权限ID</param>
        public void HSPR_SurveyStaticNew_Insert(string UserCode, int CommID, string StartDate, string EndDate, long SurveyTypeID,long AccID)
        {
            // Sends the same five values as the earlier insert plus AccID as a BigInt; the name
            // list and the Add calls are in the same order.
            DbParamters sqlParameters = new DbParamters();
            sqlParameters.CommandText = "Proc_HSPR_SurveyStaticNew_Insert";
            sqlParameters.CommandType = System.Data.CommandType.StoredProcedure;
            sqlParameters.ProcParamters = "@UserCode,@CommID,@StartDate,@EndDate,@SurveyTypeID,@AccID";
            sqlParameters.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);
            sqlParameters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            sqlParameters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            sqlParameters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            sqlParameters.Add("SurveyTypeID", SurveyTypeID, System.Data.SqlDbType.BigInt);
            sqlParameters.Add("AccID", AccID, System.Data.SqlDbType.BigInt);
            DAccess.Excute(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 获取数据统计表--新--分页查询
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">附加查询语句</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页显示记录</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_SurveyStaticNew_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Reads view_HSPR_SurveyStaticNew_Filter, sorted and keyed on IID with sorttype 0,
            // like the earlier statistics list.
            DataTable _do = null;
            string vbase = "view_HSPR_SurveyStaticNew_Filter";
            string column = "*";
            string sort = "IID";
            int sorttype = 0;
            string condition = "";
            string primarykey = "IID";
            int pagetype = 0;
            condition = " ";
            condition += SQLEx;
            _do = this.GetProcCutPages(out Counts, out  pageCount, vbase, column, PageSize, PageNo, sort, sorttype, condition, primarykey, pagetype);
            return _do;
        }
        /// <summary>
        /// 获取数据统计表--新--过滤查询
        /// </summary>
        /// <param name="SQLEx">附加查询语句</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_SurveyStaticNew_Filter(string SQLEx)
        {
            // SQLEx goes whole into the @SQLEx parameter of the New filter procedure, with the
            // same untyped Add overload and 1000 argument.
            DbParamters sqlParameters = new DbParamters();
            sqlParameters.CommandText = "Proc_HSPR_SurveyStaticNew_Filter";
            sqlParameters.CommandType = System.Data.CommandType.StoredProcedure;
            sqlParameters.ProcParamters = "@SQLEx";
            sqlParameters.Add("SQLEx", SQLEx, 1000);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
            return Dt;
        }
        /// <summary>
        /// 更新数据统计表的权重值--新
        /// </summary>
        /// <param name="UserCode">用户编码</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="AccID">操作权限ID</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        public void HSPR_SurveyStaticNew_UpdateProportion(string UserCode, int CommID, long AccID, string StartDate, string EndDate)
        {
            // Keys the weight update on AccID where the earlier version uses SurveyID; here the
            // name list and the Add calls share one order.
            DbParamters sqlParameters = new DbParamters();
            sqlParameters.CommandText = "Proc_HSPR_SurveyStaticNew_UpdateProportion";
            sqlParameters.CommandType = System.Data.CommandType.StoredProcedure;
            sqlParameters.ProcParamters = "@UserCode,@CommID,@AccID,@StartDate,@EndDate";
            sqlParameters.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);
            sqlParameters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            sqlParameters.Add("AccID", AccID, System.Data.SqlDbType.BigInt);
            sqlParameters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            sqlParameters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            // As with every procedure call in this file, nothing ties the Delete, Insert and
            // Update steps together; a caller runs each as a separate command.
            DAccess.Excute(sqlParameters);
            Dispose();
        } 
    }
}
