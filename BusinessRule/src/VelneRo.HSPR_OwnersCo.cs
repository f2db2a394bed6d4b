/*
 * Runs create, update, delete and query commands for owners' committee records: office meeting
 * days, their members, conferences, conference attachments, resolutions, notices and community
 * suggestions. Each single-record method wraps the caller's item, or just its key, in a new RDA
 * object. It then asks that object for a DbParamters set through SQLParamters with one
 * DbParamtersEnum value, sends the set to DAccess and calls Dispose(). Each paged method instead
 * fixes a view name, sort, key and page settings and hands them, with the caller's condition text,
 * to GetProcCutPages. The methods don't call one another, so each runs as its own command.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
using DBComTables.TELTEVIA;

namespace BusinessRule
{
    /// <summary>
    /// 业主委员会业务规则
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 插入业委办公会议安排
        /// </summary>
        /// <param name="Item">业委办公会议DO对象</param>
        public void HSPR_OwnersCoDays_Insert(ref TbHSPROwnersCoDays Item)
        {
            // Wraps the caller's item in a new RDA object so the parameter builder sees every
            // field of it; the matching Update and Filter methods wrap the item the same way, and
            // only the DbParamtersEnum value separates them.
            RDAHSPROwnersCoDays o = new RDAHSPROwnersCoDays();
            o.Item = Item;
            // DbParamtersEnum.Insert picks which command the RDA object describes; the DbParamters
            // it returns is the whole request this method sends.
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Insert);
            // Even this write goes through DAccess.DataTable, the same call the Filter methods use
            // to read rows.
            DataTable Dt = DAccess.DataTable(sqlParameters);
            // Dispose runs after the command; if DAccess throws, the exception leaves the method
            // first and Dispose is not reached.
            Dispose();
        }
        /// <summary>
        /// 更新业委办公会议安排
        /// </summary>
        /// <param name="Item">业委办公会议DO对象</param>
        public void HSPR_OwnersCoDays_Update(ref TbHSPROwnersCoDays Item)
        {
            // Same flow as the insert above with DbParamtersEnum.Update, so a change to how items
            // are wrapped belongs in both methods.
            RDAHSPROwnersCoDays o = new RDAHSPROwnersCoDays();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Update);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 删除业委办公会议安排
        /// </summary>
        /// <param name="OCDayID">业委办公会议ID</param>
        public void HSPR_OwnersCoDays_Delete(string OCDayID)
        {
            RDAHSPROwnersCoDays o = new RDAHSPROwnersCoDays();
            // Only the key is set on the new object's Item. long.Parse turns "42" into 42; null
            // throws ArgumentNullException, "" or "abc" throws FormatException, and a number past
            // long's range throws OverflowException, each before any database call.
            o.Item.OCDayID = long.Parse(OCDayID);
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Delete);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 获取业委办公会议--过滤查询
        /// </summary>
        /// <param name="Item">业委办公会议DO对象</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_OwnersCoDays_Filter(ref TbHSPROwnersCoDays Item)
        {
            RDAHSPROwnersCoDays o = new RDAHSPROwnersCoDays();
            // The caller's whole item goes to the builder with DbParamtersEnum.Filter, so which of
            // its fields narrow the result is decided inside SQLParamters, not here.
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            // Dt is filled before Dispose runs and is handed back only afterwards, so the caller
            // gets the table DAccess produced.
            Dispose();
            return Dt;
        }
        /// <summary>
        /// 获取业委办公会议--分页查询
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">附加查询语句</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页显示记录</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_OwnersCoDays_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Only SQLEx, PageNo and PageSize come from the caller; view, columns, sort, sort
            // type, key and page type are fixed for this list, so changing the listing means
            // editing these locals.
            DataTable _do = null;
             string vbase="view_HSPR_OwnersCoDays_Filter";
            string column="*";
            // Rows are ordered on BeginDate with sorttype 1; the member list below uses 0, so copy
            // the value together with the column it belongs to.
            string sort="BeginDate";
            int sorttype=1;
            string condition="";
            // OCDayID is the key column, the same id the Delete method above parses.
            string primarykey="OCDayID";
            int pagetype=0;
            // condition is a single space followed by SQLEx: " and CommID=3" becomes "  and
            // CommID=3", while a null or empty SQLEx leaves just " ", since C# concatenation
            // treats null as empty.
            condition=" " ;
            condition+=SQLEx;
            // Arguments go in the order Counts, pageCount and PageSize, PageNo, the reverse of
            // this method's own out and page parameters, so keep that order when editing the call;
            // both out values are assigned by GetProcCutPages.
            _do = this.GetProcCutPages(out Counts, out  pageCount, vbase, column, PageSize, PageNo,
                                       sort, sorttype,condition, primarykey, pagetype);
            return _do;
        }
        /// <summary>
        /// 插入业委办公会议安排_成员表
        /// </summary>
        /// <param name="Item">业委办公会议_成员DO对象</param>
        public void HSPR_OwnersCoMembers_Insert(ref TbHSPROwnersCoMembers Item)
        {
            // Member rows follow the same wrap, build, execute and Dispose steps as the
            // meeting-day rows, with RDAHSPROwnersCoMembers as the builder.
            RDAHSPROwnersCoMembers o = new RDAHSPROwnersCoMembers();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Insert);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 更新业委办公会议安排_成员表
        /// </summary>
        /// <param name="Item">业委办公会议_成员DO对象</param>
        public void HSPR_OwnersCoMembers_Update(ref TbHSPROwnersCoMembers Item)
        {
            // Differs from the member insert only in DbParamtersEnum.Update.
            RDAHSPROwnersCoMembers o = new RDAHSPROwnersCoMembers();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Update);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 删除业委办公会议安排_成员表
        /// </summary>
        /// <param name="MemberID">成员ID</param>
        public void HSPR_OwnersCoMembers_Delete(string MemberID)
        {
            RDAHSPROwnersCoMembers o = new RDAHSPROwnersCoMembers();
            // MemberID is parsed with long.Parse, so a non-numeric, null or out-of-range string
            // throws before the RDA object builds any parameters.
            o.Item.MemberID = long.Parse(MemberID);
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Delete);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 获取业委办公会议--_成员表过滤查询
        /// </summary>
        /// <param name="Item">业委办公会议_成员DO对象</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_OwnersCoMembers_Filter(ref TbHSPROwnersCoMembers Item)
        {
            // The whole member item is passed to the builder, and the DataTable from DAccess is
            // returned after Dispose.
            RDAHSPROwnersCoMembers o = new RDAHSPROwnersCoMembers();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
            return Dt;
        }
        /// <summary>
        /// 获取业委办公会议--_成员表分页查询
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">附加查询语句</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页显示记录</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_OwnersCoMembers_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable _do = null;
            // Reads from view_HSPR_OwnersCoMembers_Filter; the caller's SQLEx is appended to a
            // leading space, as in the meeting-day list.
            string vbase = "view_HSPR_OwnersCoMembers_Filter";
            string column = "*";
            // MemberID is both the sort column and the key, and sorttype is 0, the only list in
            // this file that uses 0.
            string sort = "MemberID";
            int sorttype = 0;
            string condition = "";
            string primarykey = "MemberID";
            int pagetype = 0;
            condition = " ";
            condition += SQLEx;
            // Uses the same swapped Counts/pageCount and PageSize/PageNo argument order as the
            // other paged calls.
            _do = this.GetProcCutPages(out Counts, out  pageCount, vbase, column, PageSize, PageNo,
                                       sort, sorttype, condition, primarykey, pagetype);
            return _do;
        }
        /// <summary>
        /// 插入会议表
        /// </summary>
        /// <param name="Item">业委-会议DO对象</param>
        public void HSPR_OwnersCoConference_Insert(ref TbHSPROwnersCoConference Item)
        {
            // Conference rows use RDAHSPROwnersCoConference with the same steps; its Delete below
            // keys on ConfID, the column the paged list also uses as key.
            RDAHSPROwnersCoConference o = new RDAHSPROwnersCoConference();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Insert);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 更新会议表
        /// </summary>
        /// <param name="Item">业委-会议DO对象</param>
        public void HSPR_OwnersCoConference_Update(ref TbHSPROwnersCoConference Item)
        {
            // Only DbParamtersEnum.Update separates this from the conference insert.
            RDAHSPROwnersCoConference o = new RDAHSPROwnersCoConference();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Update);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 删除会议表
        /// </summary>
        /// <param name="ConfID">会议ID</param>
        public void HSPR_OwnersCoConference_Delete(string ConfID)
        {
            RDAHSPROwnersCoConference o = new RDAHSPROwnersCoConference();
            // ConfID goes through long.Parse, so "7" becomes 7, and text that is not a whole
            // number in long's range throws before any command is built.
            o.Item.ConfID = long.Parse(ConfID);
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Delete);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 获取会议表--过滤查询
        /// </summary>
        /// <param name="Item">业委-会议DO对象</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_OwnersCoConference_Filter(ref TbHSPROwnersCoConference Item)
        {
            // The conference item is passed whole to SQLParamters with Filter, as in the other
            // Filter methods.
            RDAHSPROwnersCoConference o = new RDAHSPROwnersCoConference();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
            return Dt;
        }
        /// <summary>
        /// 获取会议表--分页查询
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">附加查询语句</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页显示记录</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_OwnersCoConference_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable _do = null;
            string vbase = "view_HSPR_OwnersCoConference_Filter";
            string column = "*";
            // Conferences are listed by ConfDate with sorttype 1 and keyed on ConfID.
            string sort = "ConfDate";
            int sorttype = 1;
            string condition = "";
            string primarykey = "ConfID";
            int pagetype = 0;
            condition = " ";
            condition += SQLEx;
            _do = this.GetProcCutPages(out Counts, out  pageCount, vbase, column, PageSize, PageNo,
                                       sort, sorttype, condition, primarykey, pagetype);
            return _do;
        }
        /// <summary>
        /// 插入会议附件表
        /// </summary>
        /// <param name="Item">业委-会议附件DO对象</param>
        public void HSPR_OwnersCoConferenceAdjunct_Insert(TbHSPROwnersCoConferenceAdjunct Item)
        {
            // Unlike the other Insert methods here, the attachment item is taken without ref, so
            // callers pass it without the ref keyword; the steps are otherwise the same.
            RDAHSPROwnersCoConferenceAdjunct o = new RDAHSPROwnersCoConferenceAdjunct();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Insert);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 更新会议附件表
        /// </summary>
        /// <param name="Item">业委-会议附件DO对象</param>
        public void HSPR_OwnersCoConferenceAdjunct_Update(ref TbHSPROwnersCoConferenceAdjunct Item)
        {
            // Update keeps the ref parameter, so its call sites differ in form from the attachment
            // insert.
            RDAHSPROwnersCoConferenceAdjunct o = new RDAHSPROwnersCoConferenceAdjunct();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Update);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 删除会议附件表
        /// </summary>
        /// <param name="AdjunctCode">会议附件编码</param>
        public void HSPR_OwnersCoConferenceAdjunct_Delete(string AdjunctCode)
        {
            RDAHSPROwnersCoConferenceAdjunct o = new RDAHSPROwnersCoConferenceAdjunct();
            // AdjunctCode is a string key stored without parsing, so any value, including null or
            // an empty string, reaches the builder unchecked.
            o.Item.AdjunctCode = AdjunctCode;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Delete);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 删除会议主题附件表
        /// </summary>
        /// <param name="ConfID">会议ID</param>
        public void HSPR_OwnersCoConferenceAdjunct_DeleteMain(long ConfID)
        {
            // Keyed on ConfID instead of AdjunctCode and built with DbParamtersEnum.DeleteMain, so
            // the rows it targets are chosen by conference id, not by attachment code; the id
            // arrives as a long and needs no parsing.
            RDAHSPROwnersCoConferenceAdjunct o = new RDAHSPROwnersCoConferenceAdjunct();
            o.Item.ConfID = ConfID;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.DeleteMain);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 获取会议附件表--过滤查询
        /// </summary>
        /// <param name="Item">业委-会议附件DO对象</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_OwnersCoConferenceAdjunct_Filter(ref TbHSPROwnersCoConferenceAdjunct Item)
        {
            // The whole attachment item goes to the builder with Filter; the table is returned
            // after Dispose.
            RDAHSPROwnersCoConferenceAdjunct o = new RDAHSPROwnersCoConferenceAdjunct();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
            return Dt;
        }
        /// <summary>
        /// 获取会议附件表--分页查询
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">附加查询语句</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页显示记录</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_OwnersCoConferenceAdjunct_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable _do = null;
            string vbase = "view_HSPR_OwnersCoConferenceAdjunct_Filter";
            string column = "*";
            // ConfID serves as both the sort column and the key for this list, with sorttype 1.
            string sort = "ConfID";
            int sorttype = 1;
            string condition = "";
            string primarykey = "ConfID";
            int pagetype = 0;
            condition = " ";
            condition += SQLEx;
            _do = this.GetProcCutPages(out Counts, out  pageCount, vbase, column, PageSize, PageNo,
                                       sort, sorttype, condition, primarykey, pagetype);
            return _do;
        }
        /// <summary>
        /// 插入决议表
        /// </summary>
        /// <param name="Item">业委-会议决议DO对象</param>
        public void HSPR_OwnersCoResolution_Base_Insert(ref TbHSPROwnersCoResolution Item)
        {
            // Resolution rows use RDAHSPROwnersCoResolution with the same wrap, build, execute and
            // Dispose steps.
            RDAHSPROwnersCoResolution o = new RDAHSPROwnersCoResolution();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Insert);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 更新决议表
        /// </summary>
        /// <param name="Item">业委-会议决议DO对象</param>
        public void HSPR_OwnersCoResolution_Base_Update(ref TbHSPROwnersCoResolution Item)
        {
            // Only DbParamtersEnum.Update differs from the resolution insert.
            RDAHSPROwnersCoResolution o = new RDAHSPROwnersCoResolution();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Update);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 删除决议表
        /// </summary>
        /// <param name="ResoID">会议决议ID</param>
        public void HSPR_OwnersCoResolution_Base_Delete(string ResoID)
        {
            RDAHSPROwnersCoResolution o = new RDAHSPROwnersCoResolution();
            // ResoID must parse as a long; otherwise long.Parse throws and nothing is sent.
            o.Item.ResoID = long.Parse(ResoID);
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Delete);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 获取决议表--过滤查询
        /// </summary>
        /// <param name="Item">业委-会议决议DO对象</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_OwnersCoResolution_Base_Filter(ref TbHSPROwnersCoResolution Item)
        {
            RDAHSPROwnersCoResolution o = new RDAHSPROwnersCoResolution();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
            return Dt;
        }
        /// <summary>
        /// 获取决议表--分页查询
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">附加查询语句</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页显示记录</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_OwnersCoResolution_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable _do = null;
            string vbase = "view_HSPR_OwnersCoResolution_Filter";
            string column = "*";
            // Resolutions sort by ResoID with sorttype 1, and ResoID is also the key.
            string sort = "ResoID";
            int sorttype = 1;
            string condition = "";
            string primarykey = "ResoID";
            int pagetype = 0;
            condition = " ";
            condition += SQLEx;
            _do = this.GetProcCutPages(out Counts, out  pageCount, vbase, column, PageSize, PageNo,
                                       sort, sorttype, condition, primarykey, pagetype);
            return _do;
        }
        /// <summary>
        /// 插入业委公告信息
        /// </summary>
        /// <param name="Item">业委公告DO对象</param>
        public void HSPR_OwnersNotice_Base_Insert(ref TbHSPROwnersNotice Item)
        {
            // Notices follow the same steps with RDAHSPROwnersNotice.
            RDAHSPROwnersNotice o = new RDAHSPROwnersNotice();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Insert);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 更新业委公告信息
        /// </summary>
        /// <param name="Item">业委公告DO对象</param>
        public void HSPR_OwnersNotice_Base_Update(ref TbHSPROwnersNotice Item)
        {
            RDAHSPROwnersNotice o = new RDAHSPROwnersNotice();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Update);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 删除业委公告信息
        /// </summary>
        /// <param name="InfoID">业委公告信息ID</param>
        public void HSPR_OwnersNotice_Base_Delete(long InfoID)
        {
            RDAHSPROwnersNotice o = new RDAHSPROwnersNotice();
            // The notice id arrives as a long, so unlike most Delete methods here there is no
            // string parsing step and no parse exception.
            o.Item.InfoID = InfoID;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Delete);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 获取业委公告--过滤查询
        /// </summary>
        /// <param name="Item">业委公告DO对象</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_OwnersNotice_Base_Filter(ref TbHSPROwnersNotice Item)
        {
            RDAHSPROwnersNotice o = new RDAHSPROwnersNotice();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
            return Dt;
        }
        /// <summary>
        /// 获取业委公告--分页查询
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">附加查询语句</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页显示记录</param>
        /// <returns>查询DataTable</returns>
        public DataTable HSPR_OwnersNotice_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable _do = null;
            string vbase = "view_HSPR_OwnersNotice_Filter";
            string column = "*";
            // Notices are ordered on IssueDate with sorttype 1 and keyed on InfoID.
            string sort = "IssueDate";
            int sorttype = 1;
            string condition = "";
            string primarykey = "InfoID";
            int pagetype = 0;
            condition = " ";
            condition += SQLEx;
            // The call is wrapped after sort rather than after PageNo, but the argument order is
            // the same as in the other paged methods.
            _do = this.GetProcCutPages(out Counts, out  pageCount, vbase, column, PageSize, PageNo,sort, 
                                       sorttype,condition, primarykey, pagetype);
            return _do;
        }
        /// <summary>
        /// 插入小区征询意见表DO
        /// </summary>
        /// <param name="Item">小区征询意见表</param>
        public void HSPR_CommunitySuggestions_Insert(ref TbHSPRCommunitySuggestions Item)
        {
            // Community suggestions use RDAHSPRCommunitySuggestions; this file has Insert, Update
            // and Delete for them but no query method.
            RDAHSPRCommunitySuggestions o = new RDAHSPRCommunitySuggestions();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Insert);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 更新小区征询意见表DO
        /// </summary>
        /// <param name="Item">小区征询意见表</param>
        public void HSPR_CommunitySuggestions_Update(ref TbHSPRCommunitySuggestions Item)
        {
            // Only DbParamtersEnum.Update differs from the suggestion insert.
            RDAHSPRCommunitySuggestions o = new RDAHSPRCommunitySuggestions();
            o.Item = Item;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Update);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
        /// <summary>
        /// 删除小区征询意见表
        /// </summary>
        /// <param name="SuggestionsID">小区征询意见ID</param>
        public void HSPR_CommunitySuggestions_Delete(string SuggestionsID)
        {
            RDAHSPRCommunitySuggestions o = new RDAHSPRCommunitySuggestions();
            // SuggestionsID is assigned as a string with no parsing, so any text, including null,
            // reaches the builder as the key.
            o.Item.SuggestionsID = SuggestionsID;
            DbParamters sqlParameters = o.SQLParamters(DbParamtersEnum.Delete);
            DataTable Dt = DAccess.DataTable(sqlParameters);
            Dispose();
        }
    }
}
