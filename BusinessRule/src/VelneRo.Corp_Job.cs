/*
 * Provides the business-layer entry points for a group of corporate record kinds in the partial
 * class VelneRo, from dynamic info and video URLs through contacts, job postings, candidates and
 * messages to introductions and magazines. Each Insert, Update, Delete and Filter method builds a
 * fresh RuleDataAchieve object for its record kind and hands it either the caller's whole item or
 * just a key. It then asks that object's SQLParamters for DbParamters tagged with the matching
 * DbParamtersEnum value and runs them through the shared DAccess member, using Excute for some
 * kinds' writes and DataTable for reads and for the other kinds' writes. Each of these methods
 * calls Dispose() on this instance once the database call returns. The CutPage methods instead fix
 * a view or table name, field list, sort field, sort direction and key column, prefix the caller's
 * SQL fragment with a space, and delegate to GetProcCutPages, which fills the two out counts; they
 * do not call Dispose.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 插入员工动态企业信息
        /// </summary>
        /// <param name="Item"></param>
        public void Corp_InfoDynamic_Base_Insert(ref DBComTables.Corp.TbCorpInfoDynamic Item)
        {
            // A new RDACorpInfoDynamic is built on every call, so no parameter state from an
            // earlier operation is reused. The caller's Item is handed to it, SQLParamters is
            // asked for the Insert parameters, and DAccess.Excute runs them.
            RuleDataAchieve.Corp.RDACorpInfoDynamic RDACorpInfoDynamic = new RuleDataAchieve.Corp.RDACorpInfoDynamic();
            RDACorpInfoDynamic.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpInfoDynamic.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(Paramters);
            // Dispose is called on this VelneRo instance, not on the RDA object. Nothing wraps
            // Excute in try/finally, so if Excute throws, Dispose is never reached.
            Dispose();
        }
        /// <summary>
        /// 更新员工动态企业信息
        /// </summary>
        /// <param name="Item"></param>
        public void Corp_InfoDynamic_Base_Update(ref DBComTables.Corp.TbCorpInfoDynamic Item)
        {
            // Same sequence as the insert, differing only in the Update value given to
            // SQLParamters. The whole Item is handed over rather than individual fields, so the
            // caller must pass a fully populated record that includes its key.
            RuleDataAchieve.Corp.RDACorpInfoDynamic RDACorpInfoDynamic = new RuleDataAchieve.Corp.RDACorpInfoDynamic();
            RDACorpInfoDynamic.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpInfoDynamic.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 删除员工动态企业信息
        /// </summary>
        /// <param name="InfoID">InfoID</param>
        public void Corp_InfoDynamic_Base_Delete(long InfoID)
        {
            // Delete needs only the key, so no record is taken from the caller. The new
            // RDACorpInfoDynamic's own Item gets InfoID set, and every other field stays as the
            // constructor left it.
            RuleDataAchieve.Corp.RDACorpInfoDynamic RDACorpInfoDynamic = new RuleDataAchieve.Corp.RDACorpInfoDynamic();
            RDACorpInfoDynamic.Item.InfoID = InfoID;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpInfoDynamic.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 过滤员工动态企业信息
        /// </summary>
        /// <param name="Item"></param>
        /// <returns>返回DataTable</returns>
        public DataTable Corp_InfoDynamic_Base_Filter(ref DBComTables.Corp.TbCorpInfoDynamic Item)
        {
            // The caller's Item is the only input SQLParamters sees for the Filter parameters.
            // DAccess.DataTable then returns the rows as a DataTable rather than executing a
            // write.
            RuleDataAchieve.Corp.RDACorpInfoDynamic RDACorpInfoDynamic = new RuleDataAchieve.Corp.RDACorpInfoDynamic();
            RDACorpInfoDynamic.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpInfoDynamic.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            // The result is captured in TB before Dispose runs and is returned after it. An
            // exception from DAccess.DataTable leaves the method before Dispose or the return is
            // reached.
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
            return TB;
        }
        /// <summary>
        /// 分页员工动态企业信息
        /// </summary>
        /// <param name="pageCount">返回记录</param>
        /// <param name="Counts">返回页数</param>
        /// <param name="SQLEx">SQl Ex</param>
        /// <param name="PageNo">Page编号</param>
        /// <param name="PageSize">Page大小</param>
        /// <returns>返回DataTable</returns>
        public DataTable Corp_InfoDynamic_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Paging does not go through RDACorpInfoDynamic. All settings are fixed here and
            // passed to GetProcCutPages, and unlike the CRUD methods this path never calls
            // Dispose.
            DataTable DT = null;
            string viewName = "Tb_Corp_InfoDynamic";       //   视图（表）名 
            string fieldList = "*";    //   要显示的字段列表 
            string sortField = "InfoID";  //   用于排序的字段名 
            int sortType = 1;   //   排序类型,0-asc,1-desc 
            string sqlEx = "";
            string primaryKey = "InfoID";   //   主键
            int queryType = 0; ;
            // sqlEx becomes a single space followed by the caller's fragment, so SQLEx " and
            // InfoID>10" becomes "  and InfoID>10". A null SQLEx leaves just " ", because C#
            // string concatenation treats null as empty.
            sqlEx = " ";
            sqlEx += SQLEx;
            // Counts is passed as the first out argument and pageCount as the second, and PageSize
            // comes before PageNo, the reverse of this method's own parameter order. These
            // positions decide which value lands in which caller variable, so reordering either
            // pair would silently swap them.
            DT = GetProcCutPages(out Counts, out pageCount, viewName, fieldList, PageSize, PageNo, sortField, sortType, sqlEx, primaryKey, queryType);
            // Reading Rows.Count before returning means a null table from GetProcCutPages raises
            // NullReferenceException here instead of reaching the caller.
            int iii = DT.Rows.Count;
            return DT;
        }
        /// <summary>
        /// 插入企业动态视频的URL
        /// </summary>
        /// <param name="Item"></param>
        public void Corp_VedioDynamicUrl_Base_Insert(ref DBComTables.Corp.TbCorpVedioDynamicUrl Item)
        {
            // Mirrors the InfoDynamic insert with RDACorpVedioDynamicUrl. The item goes in whole
            // and DAccess.Excute runs the Insert parameters, with Dispose following only on
            // success.
            RuleDataAchieve.Corp.RDACorpVedioDynamicUrl RDACorpVedioDynamicUrl = new RuleDataAchieve.Corp.RDACorpVedioDynamicUrl();
            RDACorpVedioDynamicUrl.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpVedioDynamicUrl.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 更新企业动态视频的URL
        /// </summary>
        /// <param name="Item"></param>
        public void Corp_VedioDynamicUrl_Base_Update(ref DBComTables.Corp.TbCorpVedioDynamicUrl Item)
        {
            // The whole TbCorpVedioDynamicUrl is passed for the Update parameters, so its key
            // field must already identify the stored row.
            RuleDataAchieve.Corp.RDACorpVedioDynamicUrl RDACorpVedioDynamicUrl = new RuleDataAchieve.Corp.RDACorpVedioDynamicUrl();
            RDACorpVedioDynamicUrl.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpVedioDynamicUrl.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 删除企业动态视频的URL
        /// </summary>
        /// <param name="VedioID">VedioID</param>
        public void Corp_VedioDynamicUrl_Base_Delete(int VedioID)
        {
            // The key here is an int VedioID, not a long as in the InfoDynamic delete. Only that
            // field is set on the freshly built RDA object's Item before the Delete parameters are
            // requested.
            RuleDataAchieve.Corp.RDACorpVedioDynamicUrl RDACorpVedioDynamicUrl = new RuleDataAchieve.Corp.RDACorpVedioDynamicUrl();
            RDACorpVedioDynamicUrl.Item.VedioID = VedioID;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpVedioDynamicUrl.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 过滤企业动态视频的URL
        /// </summary>
        /// <param name="Item"></param>
        /// <returns>返回DataTable</returns>
        public DataTable Corp_VedioDynamicUrl_Base_Filter(ref DBComTables.Corp.TbCorpVedioDynamicUrl Item)
        {
            // Returns whatever rows DAccess.DataTable produces for the Filter parameters built
            // from the caller's item. The table is kept in TB across the Dispose call.
            RuleDataAchieve.Corp.RDACorpVedioDynamicUrl RDACorpVedioDynamicUrl = new RuleDataAchieve.Corp.RDACorpVedioDynamicUrl();
            RDACorpVedioDynamicUrl.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpVedioDynamicUrl.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
            return TB;
        }
        #region  Column -> Corp_Survey

        /// <summary>
        /// 企业问卷调查 -> Corp_Survey  -> 插入
        /// <param name="Item">TbCorp_Survey类子段</param>
        /// </summary>
        public void Corp_Survey_Insert(ref DBComTables.TELTEVIA.TbCorpSurvey Item)
        {
            // The survey record type comes from DBComTables.TELTEVIA, while its RDA class lives in
            // RuleDataAchieve.HSPR. Both must stay paired as shown for the Item assignment to
            // compile.
            RuleDataAchieve.HSPR.RDACorpSurvey RDACorpSurvey = new RuleDataAchieve.HSPR.RDACorpSurvey();
            RDACorpSurvey.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpSurvey.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            // This insert runs through DAccess.DataTable rather than Excute. The returned table
            // lives only in TB until the method ends, so the caller gets nothing back from the
            // insert.
            DataTable TB = DAccess.DataTable(Paramters);

            // Reached only if DAccess.DataTable returns normally.
            Dispose();
        }
        /// <summary>
        ///  企业问卷调查 -> Corp_Survey  -> 更新
        /// </summary>
        /// <param name="Item">TbCorp_Survey类子段</param>
        public void Corp_Survey_Update(ref DBComTables.TELTEVIA.TbCorpSurvey Item)
        {
            // Same shape as the survey insert but with the Update value. The result table is again
            // dropped when the method returns.
            RuleDataAchieve.HSPR.RDACorpSurvey RDACorpSurvey = new RuleDataAchieve.HSPR.RDACorpSurvey();
            RDACorpSurvey.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpSurvey.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
        }
        /// <summary>
        /// 企业问卷调查 -> Corp_Survey  -> 删除
        /// </summary>
        /// <param name="SurveyID">要删除的记录关键字(SurveyID)</param>
        public void Corp_Survey_Delete(string SurveyID)
        {
            // The key arrives as text, so long.Parse runs before anything else. "42" sets SurveyID
            // to 42, while null throws ArgumentNullException, "abc" throws FormatException and a
            // number beyond long's range throws OverflowException. In each failing case no
            // parameters are built and Dispose is not reached.
            RuleDataAchieve.HSPR.RDACorpSurvey RDACorpSurvey = new RuleDataAchieve.HSPR.RDACorpSurvey();
            RDACorpSurvey.Item.SurveyID = long.Parse(SurveyID);
            KernelDev.DataAccess.DbParamters Paramters = RDACorpSurvey.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
        }
        /// <summary>
        /// 企业问卷调查 -> Corp_Survey  -> 过滤
        /// <param name="Item">TbCorp_Survey类子段</param>
        /// </summary>
        public DataTable Corp_Survey_Filter(ref DBComTables.TELTEVIA.TbCorpSurvey Item)
        {
            // Reads survey rows through DAccess.DataTable using the Filter parameters. This is one
            // of the few survey methods whose table is actually returned.
            RuleDataAchieve.HSPR.RDACorpSurvey RDACorpSurvey = new RuleDataAchieve.HSPR.RDACorpSurvey();
            RDACorpSurvey.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpSurvey.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
            return TB;
        }
        /// <summary>
        /// 企业问卷调查 -> Corp_Survey  -> 分页
        /// </summary>
        /// <param name="pageCount">返回记录</param>
        /// <param name="Counts">返回页数</param>
        /// <param name="SQLEx">SQL语句</param>
        /// <param name="PageNo">页数</param>
        /// <param name="PageSize">每页记录</param>
        public DataTable Corp_Survey_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages the view_Corp_Survey_Filter view rather than a base table, with every column.
            // Rows are sorted on IssueDate with sortType 1, and SurveyID is given as the key
            // column.
            DataTable DT = null;
            string viewName = "view_Corp_Survey_Filter";       
        
            string fieldList = "*";   
            string sortField = "IssueDate"; 
            int sortType = 1;   
            string sqlEx = "";
            string primaryKey = "SurveyID";   //   主键
            int queryType = 0; 

            // The caller's fragment is appended after a single space. An empty SQLEx therefore
            // sends " " to GetProcCutPages.
            sqlEx = " ";
            sqlEx += SQLEx;
    
            // As in the other paging methods, Counts fills first and pageCount second, and
            // PageSize precedes PageNo. The table is returned as is, with no null check.
            DT = GetProcCutPages(out Counts, out pageCount, viewName, fieldList, PageSize, PageNo, sortField, sortType, sqlEx, primaryKey, queryType);
          
            return DT;
        }
        #endregion
        #region  Column -> Corp_RelationConnect

        /// <summary>
        /// 企业问题关联 -> Corp_RelationConnect  -> 插入
        /// <param name="Item">TbCorp_RelationConnect类子段</param>
        /// </summary>
        public void Corp_RelationConnect_Insert(ref DBComTables.Corp.TbCorpRelationConnect Item)
        {
         
            // A fresh RDACorpRelationConnect carries the caller's item into the Insert parameters.
            // The write runs through DAccess.DataTable, whose result is not handed back.
            RuleDataAchieve.Corp.RDACorpRelationConnect RDACorpRelationConnect = new RuleDataAchieve.Corp.RDACorpRelationConnect();
            RDACorpRelationConnect.Item=Item;
             KernelDev.DataAccess.DbParamters Paramters= RDACorpRelationConnect.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
             DataTable TB = DAccess.DataTable(Paramters);
             Dispose();

        }
        /// <summary>
        ///  企业问题关联 -> Corp_RelationConnect  -> 更新
        /// </summary>
        /// <param name="Item">TbCorp_RelationConnect类子段</param>
        public void Corp_RelationConnect_Update(ref DBComTables.Corp.TbCorpRelationConnect Item)
        {
          
            // Update follows the same path with the Update value. The whole relation record goes
            // in and nothing is returned to the caller.
            RuleDataAchieve.Corp.RDACorpRelationConnect RDACorpRelationConnect = new RuleDataAchieve.Corp.RDACorpRelationConnect();
            RDACorpRelationConnect.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpRelationConnect.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();

        }
        /// <summary>
        /// 企业问题关联 -> Corp_RelationConnect  -> 删除
        /// </summary>
        /// <param name="IID">要删除的记录关键字(IID)</param>
        public void Corp_RelationConnect_Delete(long IID)
        {
            // IID is a long here and is assigned directly, so no parsing can fail before the
            // Delete parameters are built.
            RuleDataAchieve.Corp.RDACorpRelationConnect RDACorpRelationConnect = new RuleDataAchieve.Corp.RDACorpRelationConnect();
            RDACorpRelationConnect.Item.IID = IID;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpRelationConnect.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();

        }
        /// <summary>
        /// 企业问题关联 -> Corp_RelationConnect  -> 过滤
        /// <param name="Item">TbCorp_RelationConnect类子段</param>
        /// </summary>
        public DataTable Corp_RelationConnect_Filter(ref DBComTables.Corp.TbCorpRelationConnect Item)
        {

            // The relation filter returns the table produced by DAccess.DataTable. Dispose runs
            // between fetching it and returning it.
            RuleDataAchieve.Corp.RDACorpRelationConnect RDACorpRelationConnect = new RuleDataAchieve.Corp.RDACorpRelationConnect();
            RDACorpRelationConnect.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpRelationConnect.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
            return TB;

        }
        /// <summary>
        /// 企业问题关联 -> Corp_RelationConnect  -> 分页
        /// </summary>
        /// <param name="pageCount">返回记录</param>
        /// <param name="Counts">返回页数</param>
        /// <param name="SQLEx">SQL语句</param>
        /// <param name="PageNo">页数</param>
        /// <param name="PageSize">每页记录</param>
        public DataTable Corp_RelationConnect_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages Tb_Corp_RelationConnect directly, sorted on IID with sortType 0, where the
            // InfoDynamic paging uses 1.
            DataTable DT = null;
            string viewName = "Tb_Corp_RelationConnect";       //   视图（表）名 
            string fieldList = "*";    //   要显示的字段列表 
            string sortField = "IID";  //   用于排序的字段名 
            int sortType = 0;   //   排序类型,0-asc,1-desc 
            string sqlEx = "";
            string primaryKey = "IID";   //   主键
            int queryType = 0; ;
            sqlEx = " ";
            sqlEx += SQLEx;
            // Counts and pageCount are filled through GetProcCutPages in that order, and the
            // space-prefixed fragment is passed as the filter text.
            DT = GetProcCutPages(out Counts, out pageCount, viewName, fieldList, PageSize, PageNo, sortField, sortType, sqlEx, primaryKey, queryType);
            return DT;
        }
        #endregion

        #region  Column -> Corp_Contact

        /// <summary>
        /// 企业联系方式 -> Corp_Contact  -> 插入
        /// <param name="Item">TbCorp_Contact类子段</param>
        /// </summary>
        public void Corp_Contact_Insert(ref DBComTables.Corp.TbCorpContact Item)
        {


            // Contact writes use RDACorpContact with the caller's item and run through
            // DAccess.DataTable, so the insert gives no result back.
            RuleDataAchieve.Corp.RDACorpContact RDACorpContact = new RuleDataAchieve.Corp.RDACorpContact();
            RDACorpContact.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpContact.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
        }
        /// <summary>
        ///  企业联系方式 -> Corp_Contact  -> 更新
        /// </summary>
        /// <param name="Item">TbCorpContact类子段</param>
        public void Corp_Contact_Update(ref DBComTables.Corp.TbCorpContact Item)
        {

            // Same as the contact insert but with the Update value, so the item's ContactID must
            // already match a stored row.
            RuleDataAchieve.Corp.RDACorpContact RDACorpContact = new RuleDataAchieve.Corp.RDACorpContact();
            RDACorpContact.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpContact.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
        }
        /// <summary>
        /// 企业联系方式 -> Corp_Contact  -> 删除
        /// </summary>
        /// <param name="ContactID">要删除的记录关键字(ContactID)</param>
        public void Corp_Contact_Delete(int ContactID)
        {
            // ContactID is an int and is set on the new RDA object's own Item before the Delete
            // parameters are requested.
            RuleDataAchieve.Corp.RDACorpContact RDACorpContact = new RuleDataAchieve.Corp.RDACorpContact();
            RDACorpContact.Item.ContactID = ContactID;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpContact.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
        }
        /// <summary>
        /// 企业联系方式 -> Corp_Contact  -> 过滤
        /// <param name="Item">TbCorp_Contact类子段</param>
        /// </summary>
        public DataTable Corp_Contact_Filter(ref DBComTables.Corp.TbCorpContact Item)
        {
         
            // Returns the contact rows that DAccess.DataTable yields for the Filter parameters
            // built from the caller's item.
            RuleDataAchieve.Corp.RDACorpContact RDACorpContact = new RuleDataAchieve.Corp.RDACorpContact();
            RDACorpContact.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpContact.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
            return TB;
        }
        #endregion

        #region 企业简历投递箱
        #region  Column ->Shop_Invite_Base

        /// <summary>
        /// 企业简历投递箱 插入
        /// </summary>
        /// <param name="Item">TbCorpInvite 类字段</param>
        public void Shop_Invite_Base_Insert(ref DBComTables.Corp.TbCorpInvite Item)
        {

            // The resume-box record is TbCorpInvite handled by RDACorpInvite. Its writes go
            // through DAccess.DataTable and return nothing.
            RuleDataAchieve.Corp.RDACorpInvite RDACorpInvite = new RuleDataAchieve.Corp.RDACorpInvite();
            RDACorpInvite.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpInvite.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
        }
    
        /// <summary>
        /// 企业简历投递箱 更新
        /// </summary>
        /// <param name="Item">TbCorpInvite 类字段</param>
        public void Shop_Invite_Base_Update(ref DBComTables.Corp.TbCorpInvite Item)
        {
           
            // Update sends the whole TbCorpInvite through the same path, differing only in the
            // enum value.
            RuleDataAchieve.Corp.RDACorpInvite RDACorpInvite = new RuleDataAchieve.Corp.RDACorpInvite();
            RDACorpInvite.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpInvite.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
        }
       
        /// <summary>
        /// 企业简历投递箱 删除
        /// </summary>
        /// <param name="InviID">要删除的记录关键字(InviID)</param>
        public void Shop_Invite_Base_Delete(string InviID)
        {
          
            // Convert.ToInt32 turns the text key into InviID: "12" gives 12, null gives 0, so a
            // Delete for key 0 is still issued, "x" throws FormatException and values beyond int's
            // range throw OverflowException.
            RuleDataAchieve.Corp.RDACorpInvite RDACorpInvite = new RuleDataAchieve.Corp.RDACorpInvite();
            RDACorpInvite.Item.InviID = Convert.ToInt32(InviID);
            KernelDev.DataAccess.DbParamters Paramters = RDACorpInvite.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();

        }
       
        /// <summary>
        /// 企业简历投递箱 过滤
        /// </summary>
        /// <param name="Item"></param>
        public DataTable Shop_Invite_Base_Filter(ref DBComTables.Corp.TbCorpInvite Item)
        {
        
            // Filters invite rows from the caller's item. The DataTable is captured before Dispose
            // and then returned.
            RuleDataAchieve.Corp.RDACorpInvite RDACorpInvite = new RuleDataAchieve.Corp.RDACorpInvite();
            RDACorpInvite.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpInvite.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
            return TB;
        }
        #endregion
        /// <summary>
        /// 企业简历投递箱 分页
        /// <param name="pageCount">返回记录</param>
        /// <param name="Counts">返回页数</param>
        /// <param name="SQLEx">SQL语句</param>
        /// <param name="PageNo">页数</param>
        /// <param name="PageSize">每页记录</param>
        /// </summary>
        public DataTable Shop_Invite_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;
            // Pages view_Corp_Invite_Filter. IssueDate serves as both the sort field and the value
            // passed as primaryKey.
            string viewName = "view_Corp_Invite_Filter";       //   视图（表）名 
            string fieldList = "*";    //   要显示的字段列表 
            string sortField = "IssueDate";  //   用于排序的字段名 
            int sortType = 1;   //   排序类型,0-asc,1-desc 
            string sqlEx = "";
            string primaryKey = "IssueDate";   //   主键
            int queryType = 0; ;
            sqlEx = " ";
            // The space-prefixed caller fragment is the only part of the query text the caller
            // controls here.
            sqlEx += SQLEx;
            DT = GetProcCutPages(out Counts, out pageCount, viewName, fieldList, PageSize, PageNo, sortField, sortType, sqlEx, primaryKey, queryType);
            // A null result from GetProcCutPages throws NullReferenceException at this Rows.Count
            // read instead of being returned.
            int iii = DT.Rows.Count;
            return DT;

        }
        #endregion

        #region 企业招聘信息
        #region  Column -> Shop_JobReg_base

        /// <summary>
        /// 企业招聘信息 -> Shop_JobReg_base  -> 插入
        /// <param name="Item">TbShopJobReg类字段</param>
        /// </summary>
        public void Shop_JobReg_base_Insert(ref DBComTables.Corp.TbShopJobReg Item)
        {
            // The local is named RDACorpInvite but holds an RDAShopJobReg. Job registration writes
            // build their parameters from TbShopJobReg and run through DAccess.DataTable.
            RuleDataAchieve.Corp.RDAShopJobReg RDACorpInvite = new RuleDataAchieve.Corp.RDAShopJobReg();
            RDACorpInvite.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpInvite.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
        }
        /// <summary>
        /// 企业招聘信息 -> Shop_JobReg_base  -> 更新
        /// </summary>
        /// <param name="Item">TbShopJobReg类字段</param>
        public void Shop_JobReg_base_Update(ref DBComTables.Corp.TbShopJobReg Item)
        {

            // Same as the job registration insert but with the Update value. The whole
            // TbShopJobReg is handed over.
            RuleDataAchieve.Corp.RDAShopJobReg RDACorpInvite = new RuleDataAchieve.Corp.RDAShopJobReg();
            RDACorpInvite.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpInvite.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();

        }
        /// <summary>
        /// 企业招聘信息 -> Shop_JobReg_base  -> 删除
        /// </summary>
        /// <param name="JobID">要删除的记录关键字(JobID)</param>
        public void Shop_JobReg_base_Delete(string JobID)
        {
            RuleDataAchieve.Corp.RDAShopJobReg RDACorpInvite = new RuleDataAchieve.Corp.RDAShopJobReg();
            // Convert.ToInt32 applies here too: "7" sets JobID to 7, a null JobID becomes 0, and
            // non-numeric or out-of-range text throws before any parameters exist.
            RDACorpInvite.Item.JobID = Convert.ToInt32(JobID);
            KernelDev.DataAccess.DbParamters Paramters = RDACorpInvite.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
        }
        /// <summary>
        /// 企业招聘信息 -> Shop_JobReg_base  -> 过滤
        /// <param name="Item">TbShopJobReg类字段</param>
        /// </summary>
        public DataTable Shop_JobReg_base_Filter(ref DBComTables.Corp.TbShopJobReg Item)
        {

          
            // Returns the job registration rows from DAccess.DataTable for the caller's item.
            RuleDataAchieve.Corp.RDAShopJobReg RDACorpInvite = new RuleDataAchieve.Corp.RDAShopJobReg();
            RDACorpInvite.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpInvite.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
            return TB;




        }
        #endregion

        /// <summary>
        /// 企业招聘信息 -> Shop_JobReg_base  -> 分页
        /// <param name="pageCount">返回记录</param>
        /// <param name="Counts">返回页数</param>
        /// <param name="SQLEx">SQL语句</param>
        /// <param name="PageNo">页数</param>
        /// <param name="PageSize">每页记录</param>
        /// </summary>
        public DataTable Shop_JobReg_base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;
            // Pages Tb_Shop_JobReg with all columns, sorted on InviID with sortType 1, and passes
            // InviID as the key column as well.
            string viewName = "Tb_Shop_JobReg";       //   视图（表）名 
            string fieldList = "*";    //   要显示的字段列表 
            string sortField = "InviID";  //   用于排序的字段名 
            int sortType = 1;   //   排序类型,0-asc,1-desc 
            string sqlEx = "";
            string primaryKey = "InviID";   //   主键
            int queryType = 0; ;
            sqlEx = " ";
            sqlEx += SQLEx;
            // Counts and pageCount are filled through GetProcCutPages in that order, with PageSize
            // given before PageNo.
            DT = GetProcCutPages(out Counts, out pageCount, viewName, fieldList, PageSize, PageNo, sortField, sortType, sqlEx, primaryKey, queryType);
            // Rows.Count is read before returning, so a null table throws here rather than at the
            // caller.
            int iii = DT.Rows.Count;
            return DT;
        }
        #endregion

        #region  Column -> Corp_JobPublished

        /// <summary>
        /// 企业发布过的招聘 -> Corp_JobPublished  -> 插入
        /// <param name="Item">TbCorp_JobPublished类字段</param>
        /// </summary>
        public void Corp_JobPublished_Insert(ref DBComTables.Corp.TbCorpJobPublished Item)
        {
           
            // Published-job writes use RDACorpJobPublished and run through DAccess.Excute rather
            // than DataTable, like the InfoDynamic group.
            RuleDataAchieve.Corp.RDACorpJobPublished RDACorpJobPublished = new RuleDataAchieve.Corp.RDACorpJobPublished();
            RDACorpJobPublished.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpJobPublished.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        ///  企业发布过的招聘 -> Corp_JobPublished  -> 更新
        /// </summary>
        /// <param name="Item">TbCorp_JobPublished类字段</param>
        public void Corp_JobPublished_Update(ref DBComTables.Corp.TbCorpJobPublished Item)
        {
         
            // Update runs the whole TbCorpJobPublished through Excute with the Update value.
            RuleDataAchieve.Corp.RDACorpJobPublished RDACorpJobPublished = new RuleDataAchieve.Corp.RDACorpJobPublished();
            RDACorpJobPublished.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpJobPublished.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(Paramters);
            Dispose();

        }
        /// <summary>
        /// 企业发布过的招聘 -> Corp_JobPublished  -> 删除
        /// </summary>
        /// <param name="IID">要删除的记录关键字(IID)</param>
        public void Corp_JobPublished_Delete(string IID)
        {
          
            RuleDataAchieve.Corp.RDACorpJobPublished RDACorpJobPublished = new RuleDataAchieve.Corp.RDACorpJobPublished();
            // Int64.Parse requires numeric text: "1001" sets IID to 1001, and null, non-numeric or
            // out-of-range text throws before the Delete parameters are built and before Dispose.
            RDACorpJobPublished.Item.IID = Int64.Parse(IID);
            KernelDev.DataAccess.DbParamters Paramters = RDACorpJobPublished.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 企业发布过的招聘 -> Corp_JobPublished  -> 过滤
        /// <param name="Item">TbCorp_JobPublished类字段</param>
        /// </summary>
        public DataTable Corp_JobPublished_Filter(ref DBComTables.Corp.TbCorpJobPublished Item)
        {

          
            // Returns the published-job rows that DAccess.DataTable gives for the Filter
            // parameters.
            RuleDataAchieve.Corp.RDACorpJobPublished RDACorpJobPublished = new RuleDataAchieve.Corp.RDACorpJobPublished();
            RDACorpJobPublished.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpJobPublished.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
            return TB;




        }
        /// <summary>
        /// 企业发布过的招聘 -> Corp_JobPublished  -> 分页
        /// <param name="pageCount">返回记录</param>
        /// <param name="Counts">返回页数</param>
        /// <param name="SQLEx">SQL语句</param>
        /// <param name="PageNo">页数</param>
        /// <param name="PageSize">每页记录</param>
        /// </summary>
        public DataTable Corp_JobPublished_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;
            // Pages Tb_Corp_JobPublished on IID with sortType 0, so the same column is both sort
            // field and key.
            string viewName = "Tb_Corp_JobPublished";       //   视图（表）名 
            string fieldList = "*";    //   要显示的字段列表 
            string sortField = "IID";  //   用于排序的字段名 
            int sortType = 0;   //   排序类型,0-asc,1-desc 
            string sqlEx = "";
            string primaryKey = "IID";   //   主键
            int queryType = 0; ;
            sqlEx = " ";
            sqlEx += SQLEx;
            // As in every paging method here, the space-prefixed fragment goes through unchanged
            // and the result is returned without a null check.
            DT = GetProcCutPages(out Counts, out pageCount, viewName, fieldList, PageSize, PageNo, sortField, sortType, sqlEx, primaryKey, queryType);
            return DT;
        }
        #endregion

        #region  Column -> Corp_JobCandidate

        /// <summary>
        /// 企业被应聘的人员列表 -> Corp_JobCandidate  -> 插入
        /// <param name="Item">TbCorpJobCandidate类字段</param>
        /// </summary>
        public void Corp_JobCandidate_Insert(ref DBComTables.Corp.TbCorpJobCandidate Item)
        {

            // Candidate records go through RDACorpJobCandidate and DAccess.Excute with the
            // caller's item.
            RuleDataAchieve.Corp.RDACorpJobCandidate RDACorpJobCandidate = new RuleDataAchieve.Corp.RDACorpJobCandidate();
            RDACorpJobCandidate.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpJobCandidate.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        ///  企业被应聘的人员列表 -> Corp_JobCandidate  -> 更新
        /// </summary>
        /// <param name="Item">TbCorpJobCandidate类字段</param>
        public void Corp_JobCandidate_Update(ref DBComTables.Corp.TbCorpJobCandidate Item)
        {

            // The Update value marks the only difference from the candidate insert.
            RuleDataAchieve.Corp.RDACorpJobCandidate RDACorpJobCandidate = new RuleDataAchieve.Corp.RDACorpJobCandidate();
            RDACorpJobCandidate.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpJobCandidate.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(Paramters);
            Dispose();

        }
        /// <summary>
        /// 企业被应聘的人员列表 -> Corp_JobCandidate  -> 删除
        /// </summary>
        /// <param name="IID">要删除的记录关键字(IID)</param>
        public void Corp_JobCandidate_Delete(string IID)
        {

            RuleDataAchieve.Corp.RDACorpJobCandidate RDACorpJobCandidate = new RuleDataAchieve.Corp.RDACorpJobCandidate();
            // Int64.Parse makes the text IID mandatory and numeric: "15" gives 15, and anything
            // unparsable throws before the database is touched.
            RDACorpJobCandidate.Item.IID = Int64.Parse(IID);
            KernelDev.DataAccess.DbParamters Paramters = RDACorpJobCandidate.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 企业被应聘的人员列表 -> Corp_JobCandidate  -> 过滤
        /// <param name="Item">TbCorpJobCandidate类字段</param>
        /// </summary>
        public DataTable Corp_JobCandidate_Filter(ref DBComTables.Corp.TbCorpJobCandidate Item)
        {


            // Returns candidate rows from DAccess.DataTable, built from the caller's
            // TbCorpJobCandidate.
            RuleDataAchieve.Corp.RDACorpJobCandidate RDACorpJobCandidate = new RuleDataAchieve.Corp.RDACorpJobCandidate();
            RDACorpJobCandidate.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpJobCandidate.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
            return TB;
        }
        /// <summary>
        /// 企业被应聘的人员列表 -> Corp_JobCandidate  -> 分页
        /// <param name="pageCount">返回记录</param>
        /// <param name="Counts">返回页数</param>
        /// <param name="SQLEx">SQL语句</param>
        /// <param name="PageNo">页数</param>
        /// <param name="PageSize">每页记录</param>
        /// </summary>
        public DataTable Corp_JobCandidate_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;
            // Candidate paging reads view_Corp_JobCandidate_Filter rather than a base table,
            // sorted on IID with sortType 0.
            string viewName = "view_Corp_JobCandidate_Filter";       //   视图（表）名 
            string fieldList = "*";    //   要显示的字段列表 
            string sortField = "IID";  //   用于排序的字段名 
            int sortType = 0;   //   排序类型,0-asc,1-desc 
            string sqlEx = "";
            string primaryKey = "IID";   //   主键
            int queryType = 0; ;
            sqlEx = " ";
            sqlEx += SQLEx;
            // GetProcCutPages receives the fixed view settings plus the caller's page number, page
            // size and space-prefixed fragment.
            DT = GetProcCutPages(out Counts, out pageCount, viewName, fieldList, PageSize, PageNo, sortField, sortType, sqlEx, primaryKey, queryType);
            return DT;
        }
        #endregion

        #region  Column -> Corp_BelriliaJobCandidate

        /// <summary>
        /// 前台应聘 -> Corp_BelriliaJobCandidate  -> 插入
        /// <param name="Item">TbCorpBelriliaJobCandidate类字段</param>
        /// </summary>
        public void Corp_BelriliaJobCandidate_Insert(ref DBComTables.Corp.TbCorpBelriliaJobCandidate Item)
        {
            // Storefront application records use RDACorpBelriliaJobCandidate and run their writes
            // through DAccess.Excute.
            RuleDataAchieve.Corp.RDACorpBelriliaJobCandidate RDACorpBelriliaJobCandidate = new RuleDataAchieve.Corp.RDACorpBelriliaJobCandidate();
            RDACorpBelriliaJobCandidate.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpBelriliaJobCandidate.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(Paramters);
            Dispose();

        }
        /// <summary>
        /// 前台应聘 -> Corp_BelriliaJobCandidate  -> 更新
        /// </summary>
        /// <param name="Item">TbCorpBelriliaJobCandidate类字段</param>
        public void Corp_BelriliaJobCandidate_Update(ref DBComTables.Corp.TbCorpBelriliaJobCandidate Item)
        {
            // The whole TbCorpBelriliaJobCandidate is handed to SQLParamters with the Update
            // value.
            RuleDataAchieve.Corp.RDACorpBelriliaJobCandidate RDACorpBelriliaJobCandidate = new RuleDataAchieve.Corp.RDACorpBelriliaJobCandidate();
            RDACorpBelriliaJobCandidate.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpBelriliaJobCandidate.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 前台应聘 -> Corp_BelriliaJobCandidate  -> 删除
        /// </summary>
        /// <param name="IID">要删除的记录关键字(IID)</param>
        public void Corp_BelriliaJobCandidate_Delete(long IID)
        {
            RuleDataAchieve.Corp.RDACorpBelriliaJobCandidate RDACorpBelriliaJobCandidate = new RuleDataAchieve.Corp.RDACorpBelriliaJobCandidate();
            // IID is already a long here, so unlike the string-keyed deletes no parsing can fail.
            RDACorpBelriliaJobCandidate.Item.IID = IID;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpBelriliaJobCandidate.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 前台应聘 -> Corp_BelriliaJobCandidate  -> 过滤
        /// <param name="Item">TbCorpBelriliaJobCandidate类字段</param>
        /// </summary>
        public DataTable Corp_BelriliaJobCandidate_Filter(ref DBComTables.Corp.TbCorpBelriliaJobCandidate Item)
        {
            // Returns the rows that DAccess.DataTable gives for this record kind's Filter
            // parameters.
            RuleDataAchieve.Corp.RDACorpBelriliaJobCandidate RDACorpBelriliaJobCandidate = new RuleDataAchieve.Corp.RDACorpBelriliaJobCandidate();
            RDACorpBelriliaJobCandidate.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpBelriliaJobCandidate.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
            return TB;

        }
        /// <summary>
        /// 前台应聘 -> Corp_BelriliaJobCandidate  -> 分页
        /// <param name="pageCount">返回记录</param>
        /// <param name="Counts">返回页数</param>
        /// <param name="SQLEx">SQL语句</param>
        /// <param name="PageNo">页数</param>
        /// <param name="PageSize">每页记录</param>
        /// </summary>
        public DataTable Corp_BelriliaJobCandidate_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;
            // Pages view_Corp_BelriliaJobCandidate_Filter on IID with sortType 0, the same
            // settings as the plain candidate paging but against a different view.
            string viewName = "view_Corp_BelriliaJobCandidate_Filter";       //   视图（表）名 
            string fieldList = "*";    //   要显示的字段列表 
            string sortField = "IID";  //   用于排序的字段名 
            int sortType = 0;   //   排序类型,0-asc,1-desc 
            string sqlEx = "";
            string primaryKey = "IID";   //   主键
            int queryType = 0; ;
            sqlEx = " ";
            sqlEx += SQLEx;
            // Counts and pageCount fill in that order through GetProcCutPages, and the table is
            // returned directly.
            DT = GetProcCutPages(out Counts, out pageCount, viewName, fieldList, PageSize, PageNo, sortField, sortType, sqlEx, primaryKey, queryType);
            return DT;
        }
        #endregion

        #region  Column -> Corp_LeaveWord

        /// <summary>
        /// 企业向会员留言  -> Corp_LeaveWord  -> 插入
        /// <param name="Item">TbCorp_LeaveWord类字段</param>
        /// </summary>
        public void Corp_LeaveWord_Insert(ref DBComTables.Corp.TbCorpLeaveWord Item)
        {
            // Leave-word writes use RDACorpLeaveWord and DAccess.Excute with the caller's item.
            RuleDataAchieve.Corp.RDACorpLeaveWord RDACorpLeaveWord = new RuleDataAchieve.Corp.RDACorpLeaveWord();
            RDACorpLeaveWord.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpLeaveWord.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 企业向会员留言  -> Corp_LeaveWord  -> 更新
        /// <param name="Item">TbCorp_LeaveWord类字段</param>
        /// </summary>
        public void Corp_LeaveWord_Update(ref DBComTables.Corp.TbCorpLeaveWord Item)
        {
            // Update sends the whole TbCorpLeaveWord, so its InfoID must already name a stored
            // row.
            RuleDataAchieve.Corp.RDACorpLeaveWord RDACorpLeaveWord = new RuleDataAchieve.Corp.RDACorpLeaveWord();
            RDACorpLeaveWord.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpLeaveWord.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 企业向会员留言  -> Corp_LeaveWord  -> 删除
        /// </summary>
        /// <param name="InfoID">要删除的记录关键字(InfoID)</param>
        public void Corp_LeaveWord_Delete(long InfoID)
        {
            RuleDataAchieve.Corp.RDACorpLeaveWord RDACorpLeaveWord = new RuleDataAchieve.Corp.RDACorpLeaveWord();
            // Only InfoID is set on the new RDA object's Item before the Delete parameters are
            // built.
            RDACorpLeaveWord.Item.InfoID = InfoID;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpLeaveWord.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 企业向会员留言  -> Corp_LeaveWord  -> 过滤
        /// <param name="Item">TbCorp_LeaveWord类字段</param>
        /// </summary>
        public DataTable Corp_LeaveWord_Filter(ref DBComTables.Corp.TbCorpLeaveWord Item)
        {
            // Returns leave-word rows for the Filter parameters built from the caller's item.
            RuleDataAchieve.Corp.RDACorpLeaveWord RDACorpLeaveWord = new RuleDataAchieve.Corp.RDACorpLeaveWord();
            RDACorpLeaveWord.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpLeaveWord.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
            return TB;
        }
        /// <summary>
        /// 企业向会员留言  -> Corp_LeaveWord  -> 分页
        /// <param name="pageCount">返回记录</param>
        /// <param name="Counts">返回页数</param>
        /// <param name="SQLEx">SQL语句</param>
        /// <param name="PageNo">页数</param>
        /// <param name="PageSize">每页记录</param>
        /// </summary>
        public DataTable Corp_LeaveWord_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;
            // Sorting is on LeaveDate, while InfoID is passed as the key column, so the order
            // follows the date rather than the identifier.
            string viewName = "Tb_Corp_LeaveWord";       //   视图（表）名 
            string fieldList = "*";    //   要显示的字段列表 
            string sortField = "LeaveDate";  //   用于排序的字段名 
            int sortType = 1;   //   排序类型,0-asc,1-desc 
            string sqlEx = "";
            string primaryKey = "InfoID";   //   主键
            int queryType = 0; ;
            sqlEx = " ";
            sqlEx += SQLEx;
            // The space-prefixed fragment and the fixed settings go to GetProcCutPages, with
            // Counts filled first and pageCount second.
            DT = GetProcCutPages(out Counts, out pageCount, viewName, fieldList, PageSize, PageNo, sortField, sortType, sqlEx, primaryKey, queryType);
            return DT;
        }
        #endregion

        #region  Column -> Corp_LeaveMessage

        /// <summary>
        /// 信息或留言 -> Corp_LeaveMessage  -> 插入
        /// <param name="Item">TbCorp_LeaveMessage类字段</param>
        /// </summary>
        public void Corp_LeaveMessage_Insert(ref DBComTables.Corp.TbCorpLeaveMessage Item)
        {
            // Leave-message writes run through DAccess.DataTable rather than Excute, and nothing
            // is returned to the caller.
            RuleDataAchieve.Corp.RDACorpLeaveMessage RDACorpLeaveMessage = new RuleDataAchieve.Corp.RDACorpLeaveMessage();
            RDACorpLeaveMessage.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpLeaveMessage.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
        }
        /// <summary>
        ///  信息或留言 -> Corp_LeaveMessage  -> 更新
        /// </summary>
        /// <param name="Item">TbCorp_LeaveMessage类字段</param>
        public void Corp_LeaveMessage_Update(ref DBComTables.Corp.TbCorpLeaveMessage Item)
        {
           
            // Same as the message insert but with the Update value.
            RuleDataAchieve.Corp.RDACorpLeaveMessage RDACorpLeaveMessage = new RuleDataAchieve.Corp.RDACorpLeaveMessage();
            RDACorpLeaveMessage.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpLeaveMessage.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
        }
        /// <summary>
        /// 信息或留言 -> Corp_LeaveMessage  -> 删除
        /// </summary>
        /// <param name="IID">要删除的记录关键字(IID)</param>
        public void Corp_LeaveMessage_Delete(long IID)
        {
            RuleDataAchieve.Corp.RDACorpLeaveMessage RDACorpLeaveMessage = new RuleDataAchieve.Corp.RDACorpLeaveMessage();
            // IID is a long assigned directly onto the new RDA object's Item, then the Delete
            // parameters are run through DAccess.DataTable.
            RDACorpLeaveMessage.Item.IID = IID;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpLeaveMessage.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
        }
        /// <summary>
        /// 信息或留言 -> Corp_LeaveMessage  -> 过滤
        /// <param name="Item">TbCorp_LeaveMessage类字段</param>
        /// </summary>
        public DataTable Corp_LeaveMessage_Filter(ref DBComTables.Corp.TbCorpLeaveMessage Item)
        {
         
            // Returns leave-message rows. The table is fetched before Dispose and returned after
            // it.
            RuleDataAchieve.Corp.RDACorpLeaveMessage RDACorpLeaveMessage = new RuleDataAchieve.Corp.RDACorpLeaveMessage();
            RDACorpLeaveMessage.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpLeaveMessage.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
            return TB;



        }
        /// <summary>
        /// 信息或留言 -> Corp_LeaveMessage  -> 分页
        /// <param name="pageCount">返回记录</param>
        /// <param name="Counts">返回页数</param>
        /// <param name="SQLEx">SQL语句</param>
        /// <param name="PageNo">页数</param>
        /// <param name="PageSize">每页记录</param>
        /// </summary>
        public DataTable Corp_LeaveMessage_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;
            // Sorting is on SendDate with sortType 1, while IID is passed as the key column.
            string viewName = "Tb_Corp_LeaveMessage";       //   视图（表）名 
            string fieldList = "*";    //   要显示的字段列表 
            string sortField = "SendDate";  //   用于排序的字段名 
            int sortType = 1;   //   排序类型,0-asc,1-desc 
            string sqlEx = "";
            string primaryKey = "IID";   //   主键
            int queryType = 0; ;
            sqlEx = " ";
            sqlEx += SQLEx;
            // As elsewhere, Counts precedes pageCount and PageSize precedes PageNo in the
            // GetProcCutPages call.
            DT = GetProcCutPages(out Counts, out pageCount, viewName, fieldList, PageSize, PageNo, sortField, sortType, sqlEx, primaryKey, queryType);
            return DT;
        }
        #endregion

        #region Column -> Corp_Introduction

        /// <summary>
        /// 企业宣传单页 -> Corp_Introduction  -> 插入
        /// <param name="Item">TbCorpIntroduction类字段</param>
        /// </summary>
        public void Corp_Introduction_Base_Insert(ref DBComTables.Corp.TbCorpIntroduction Item)
        {
            // Introduction-page records use RDACorpIntroduction and DAccess.Excute. This group has
            // no paging method in this file.
            RuleDataAchieve.Corp.RDACorpIntroduction RDACorpIntroduction = new RuleDataAchieve.Corp.RDACorpIntroduction();
            RDACorpIntroduction.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpIntroduction.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 企业宣传单页 -> Corp_Introduction  -> 更新
        /// </summary>
        /// <param name="Item">TbCorpIntroduction类字段</param>
        public void Corp_Introduction_Base_Update(ref DBComTables.Corp.TbCorpIntroduction Item)
        {
            // Update hands the whole TbCorpIntroduction to SQLParamters with the Update value.
            RuleDataAchieve.Corp.RDACorpIntroduction RDACorpIntroduction = new RuleDataAchieve.Corp.RDACorpIntroduction();
            RDACorpIntroduction.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpIntroduction.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 企业宣传单页 -> Corp_Introduction  -> 删除
        /// </summary>
        /// <param name="InfoID">要删除的记录关键字(InfoID)</param>
        public void Corp_Introduction_Base_Delete(long InfoID)
        {
            RuleDataAchieve.Corp.RDACorpIntroduction RDACorpIntroduction = new RuleDataAchieve.Corp.RDACorpIntroduction();
            // InfoID is the only field set on the new RDA object's Item for the Delete parameters.
            RDACorpIntroduction.Item.InfoID = InfoID;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpIntroduction.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 企业宣传单页 -> Corp_Introduction  -> 过滤
        /// <param name="Item">TbCorpIntroduction类字段</param>
        /// </summary>
        public DataTable Corp_Introduction_Base_Filter(ref DBComTables.Corp.TbCorpIntroduction Item)
        {
            // Returns introduction rows from DAccess.DataTable.
            RuleDataAchieve.Corp.RDACorpIntroduction RDACorpIntroduction = new RuleDataAchieve.Corp.RDACorpIntroduction();
            RDACorpIntroduction.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpIntroduction.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
            return TB;
        }
        #endregion
        #region Column -> Corp_Magazine
        /// <summary>
        /// 企业刊物 -> Corp_Magazine  -> 插入
        /// <param name="Item">TbCorpMagazine类字段</param>
        /// </summary>
        public void Corp_Magazine_Base_Insert(ref DBComTables.Corp.TbCorpMagazine Item)
        {
            // Magazine records follow the same Excute-based pattern as introductions, with
            // RDACorpMagazine building the parameters.
            RuleDataAchieve.Corp.RDACorpMagazine RDACorpMagazine = new RuleDataAchieve.Corp.RDACorpMagazine();
            RDACorpMagazine.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpMagazine.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 企业刊物 -> Corp_Magazine  -> 更新
        /// </summary>
        /// <param name="Item">TbCorpMagazine类字段</param>
        public void Corp_Magazine_Base_Update(ref DBComTables.Corp.TbCorpMagazine Item)
        {
            // Update passes the whole TbCorpMagazine and differs from the insert only in the enum
            // value.
            RuleDataAchieve.Corp.RDACorpMagazine RDACorpMagazine = new RuleDataAchieve.Corp.RDACorpMagazine();
            RDACorpMagazine.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpMagazine.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 企业刊物 -> Corp_Magazine  -> 删除
        /// </summary>
        /// <param name="IID">要删除的记录关键字(IID)</param>
        public void Corp_Magazine_Base_Delete(long IID)
        {
            RuleDataAchieve.Corp.RDACorpMagazine RDACorpMagazine = new RuleDataAchieve.Corp.RDACorpMagazine();
            // IID is a long set directly on the new RDA object's Item, so the delete cannot fail
            // on parsing.
            RDACorpMagazine.Item.IID = IID;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpMagazine.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 企业刊物 -> Corp_Magazine  -> 过滤
        /// <param name="Item">TbCorpMagazine类字段</param>
        /// </summary>
        public DataTable Corp_Magazine_Base_Filter(ref DBComTables.Corp.TbCorpMagazine Item)
        {
            // Returns magazine rows for the Filter parameters, with Dispose running before the
            // table is returned.
            RuleDataAchieve.Corp.RDACorpMagazine RDACorpMagazine = new RuleDataAchieve.Corp.RDACorpMagazine();
            RDACorpMagazine.Item = Item;
            KernelDev.DataAccess.DbParamters Paramters = RDACorpMagazine.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable TB = DAccess.DataTable(Paramters);
            Dispose();
            return TB;
        }
        #endregion
    }
}
