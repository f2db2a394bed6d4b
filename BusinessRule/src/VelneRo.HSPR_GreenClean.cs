/*
 * Pages owner-change records and manages the security, cleaning and greening records of property
 * management: alarm and manoeuvre logs, cleaning settings, projects and inspections, and
 * green-belt plants, belts, planting and inspections. Each record type follows one pattern: a
 * fresh RDAHSPR data-access object receives the entity, or just a key parsed from a string,
 * SQLParamters turns it into a DbParamters for an Insert, Update, Delete, Filter or GetMaxNum
 * operation, and DAccess.DataTable runs it. Paging methods skip the data-access objects and pass a
 * table or view name, sort keys and the caller's SQL text to GetProcCutPages. Every public
 * non-paging method calls this.Dispose() after its query, while the paging methods and the private
 * max-number helper do not.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;
namespace BusinessRule
{
    public partial class VelneRo
    {
       #region 业主变更信息

        public DataTable HSPR_PersonnelChange_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Owner changes are paged from view_HSPR_PersonnelChange_Filter, with ChangeID as both
            // ProKey and RowNOKey and OrderBy 0, the same settings the rental-setting paging uses.
            DataTable dtbl = null;
            //业主变更信息，视图
            string TabCode = "view_HSPR_PersonnelChange_Filter";
            string FieldsList = "*";
            //主键ID，用来排序 
            string ProKey = "ChangeID";
            int OrderBy = 0;
            string SQLString =  "";
            string RowNOKey = "ChangeID";
            //0 : 主键倒序
            int P_RowNo = 0;
            // The caller's SQLEx is appended after a single space and passed on unchanged; SQLEx
            // "and CommID=7" becomes " and CommID=7".
            SQLString = " ";
            SQLString += SQLEx;

            // The argument order differs from this method's signature: Counts comes before
            // pageCount, and PageSize comes before PageNo.
            dtbl = GetProcCutPages(out Counts, out pageCount, TabCode, FieldsList, PageSize, PageNo, ProKey, OrderBy, SQLString, RowNOKey, P_RowNo);

            return dtbl;
        }
       #endregion

       #region 物业管理-保安管理 （记录管理）
        /// <summary>
        /// 保安管理-报警记录添加
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_SecurityAlarm_Insert(ref DBComTables.TELTEVIA.TbHSPRSecurityAlarm Item)
        {
            // Unlike the rental-setting writes, which call DAccess.Excute, every insert, update
            // and delete in this file runs through DAccess.DataTable.
            RuleDataAchieve.HSPR.RDAHSPRSecurityAlarm cls = new RuleDataAchieve.HSPR.RDAHSPRSecurityAlarm();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Insert);
            DataTable dtbl = DAccess.DataTable(dbp);
            // No try/finally wraps the query, so if DAccess throws, this.Dispose() is skipped and
            // the exception reaches the caller.
            this.Dispose();
         
        }
        /// <summary>
        /// 保安管理-报警记录修改
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_SecurityAlarm_Update(ref DBComTables.TELTEVIA.TbHSPRSecurityAlarm Item)
        {
            // The update follows the insert path; which alarm row is matched depends on the key
            // the caller left in Item and on SQLParamters.
            RuleDataAchieve.HSPR.RDAHSPRSecurityAlarm cls = new RuleDataAchieve.HSPR.RDAHSPRSecurityAlarm();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Update);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 保安管理-报警记录删除
        /// </summary>
        /// <param name="AlarmID"></param>
        public void HSPR_SecurityAlarm_Delete(string AlarmID)
        {
            RuleDataAchieve.HSPR.RDAHSPRSecurityAlarm cls = new RuleDataAchieve.HSPR.RDAHSPRSecurityAlarm();
            // long.Parse runs before any database call and throws FormatException for text that
            // isn't a whole number, ArgumentNullException for null, and OverflowException outside
            // the Int64 range; only AlarmID is set on the fresh Item.
            cls.Item.AlarmID = long.Parse(AlarmID);
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Delete);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 保安管理-报警记录过滤
        /// </summary>
        /// <param name="Item"></param>
        public DataTable HSPR_SecurityAlarm_Filter(ref DBComTables.TELTEVIA.TbHSPRSecurityAlarm Item)
        {
            // The filter criteria are whatever fields the caller filled in Item; the table is
            // returned after this.Dispose() has run.
            RuleDataAchieve.HSPR.RDAHSPRSecurityAlarm cls = new RuleDataAchieve.HSPR.RDAHSPRSecurityAlarm();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Filter);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
            return dtbl;
        }
         /// <summary>
        /// 保安管理-报警记录分页
        /// </summary>
        /// <param name="PageSize">每页显示记录数</param>
        /// <param name="PageNo">当前页码 1 2 3传</param>
        public DataTable HSPR_SecurityAlarm_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // ProKey here is the date column AlarmDate rather than the key, and OrderBy is 1
            // instead of the 0 used for owner changes; AlarmID stays the RowNOKey.
            DataTable dtbl = null;
            //保安报警记录 按报警时间，视图
            string TabCode = "view_HSPR_SecurityAlarm_Filter";
            string FieldsList = "*";
            //用来排序 
            string ProKey = "AlarmDate";
            int OrderBy = 1;
            string SQLString = "";
            string RowNOKey = "AlarmID";
            //0 : 主键倒序
            int P_RowNo = 0;
            // SQLString is one space plus SQLEx, so an empty SQLEx leaves a single space.
            SQLString = " ";
            SQLString += SQLEx;

            // This call uses the same swapped order as the other paging calls: Counts, pageCount,
            // then PageSize before PageNo.
            dtbl = GetProcCutPages(out Counts, out pageCount, TabCode, FieldsList, PageSize, PageNo, ProKey, OrderBy, SQLString, RowNOKey, P_RowNo);

            return dtbl;
        }
        /// <summary>
        /// 保安管理-保安操纵记录添加
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_SecurityManoeuvre_Insert(ref DBComTables.TELTEVIA.TbHSPRSecurityManoeuvre Item)
        {
            // Manoeuvre records reuse the alarm pattern with RDAHSPRSecurityManoeuvre in place of
            // the alarm data-access class.
            RuleDataAchieve.HSPR.RDAHSPRSecurityManoeuvre cls = new RuleDataAchieve.HSPR.RDAHSPRSecurityManoeuvre();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Insert);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 保安管理-保安操纵记录修改
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_SecurityManoeuvre_Update(ref DBComTables.TELTEVIA.TbHSPRSecurityManoeuvre Item)
        {
            // The update passes the whole entity, so the key used for matching must already be set
            // in Item by the caller.
            RuleDataAchieve.HSPR.RDAHSPRSecurityManoeuvre cls = new RuleDataAchieve.HSPR.RDAHSPRSecurityManoeuvre();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Update);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 保安管理-保安操纵记录删除
        /// </summary>
        /// <param name="ManoID"></param>
        public void HSPR_SecurityManoeuvre_Delete(string ManoID)
        {
            RuleDataAchieve.HSPR.RDAHSPRSecurityManoeuvre cls = new RuleDataAchieve.HSPR.RDAHSPRSecurityManoeuvre();
            // ManoID is parsed as long, like AlarmID, so the same parse exceptions are thrown
            // before the query for bad, null or out-of-range text.
            cls.Item.ManoID = long.Parse(ManoID);
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Delete);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 保安管理-保安操纵记录过滤
        /// </summary>
        /// <param name="Item"></param>
        public DataTable HSPR_SecurityManoeuvre_Filter(ref DBComTables.TELTEVIA.TbHSPRSecurityManoeuvre Item)
        {
            // The filtered rows come back to the caller after this instance has been disposed.
            RuleDataAchieve.HSPR.RDAHSPRSecurityManoeuvre cls = new RuleDataAchieve.HSPR.RDAHSPRSecurityManoeuvre();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Filter);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
            return dtbl;
        }
        /// <summary>
        /// 保安管理-保安操纵记录分页
        /// </summary>
        /// <param name="PageSize">每页显示记录数</param>
        /// <param name="PageNo">当前页码 1 2 3传</param>
        public DataTable HSPR_SecurityManoeuvre_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // This mirrors the alarm paging: ManoDate is the ProKey with OrderBy 1, and ManoID is
            // the RowNOKey.
            DataTable dtbl = null;
            //保安操纵记录 按操纵时间，视图
            string TabCode = "view_HSPR_SecurityManoeuvre_Filter";
            string FieldsList = "*";
            //用来排序 
            string ProKey = "ManoDate";
            int OrderBy = 1;
            string SQLString = "";
            string RowNOKey = "ManoID";
            //0 : 主键倒序
            int P_RowNo = 0;
            // The caller's condition text follows a single leading space, unchanged.
            SQLString = " ";
            SQLString += SQLEx;

            // Keep Counts before pageCount and PageSize before PageNo when editing this call.
            dtbl = GetProcCutPages(out Counts, out pageCount, TabCode, FieldsList, PageSize, PageNo, ProKey, OrderBy, SQLString, RowNOKey, P_RowNo);

            return dtbl;
        }
       #endregion

       #region 物业管理-保洁管理 （保洁基本设置）
      /// <summary>
       /// 保洁管理-保洁设置-保洁基本设置-添加
      /// </summary>
      /// <param name="Item"></param>
       public void HSPR_CleanSet_base_Insert(ref DBComTables.TELTEVIA.TbHSPRCleanSet Item)
        {
            // Cleaning base settings use RDAHSPRCleanSet; the entity is passed through unchanged
            // for the insert.
            RuleDataAchieve.HSPR.RDAHSPRCleanSet cls = new RuleDataAchieve.HSPR.RDAHSPRCleanSet();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Insert);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
         
        }
       /// <summary>
       /// 保洁管理-保洁设置-保洁基本设置-修改
       /// </summary>
       /// <param name="Item"></param>
       public void HSPR_CleanSet_base_Update(ref DBComTables.TELTEVIA.TbHSPRCleanSet Item)
        {
            // The update sends the caller's full entity; the row it affects is decided inside
            // SQLParamters from Item.
            RuleDataAchieve.HSPR.RDAHSPRCleanSet cls = new RuleDataAchieve.HSPR.RDAHSPRCleanSet();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Update);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
        }
       /// <summary>
       /// 保洁管理-保洁设置-保洁基本设置-删除
       /// </summary>
       /// <param name="SetID"></param>
      public void HSPR_CleanSet_base_Delete(string SetID)
      {
          RuleDataAchieve.HSPR.RDAHSPRCleanSet cls = new RuleDataAchieve.HSPR.RDAHSPRCleanSet();
            // SetID uses int.Parse, not long.Parse like the other keys in this file, so
            // "2147483648" already throws OverflowException before the query runs.
            cls.Item.SetID = int.Parse(SetID);
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Delete);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
          
      }
        /// <summary>
       /// 保洁管理-保洁设置-保洁基本设置-过滤
      /// </summary>
      /// <param name="Item"></param>
      /// <returns></returns>
      public DataTable HSPR_CleanSet_base_Filter(ref DBComTables.TELTEVIA.TbHSPRCleanSet Item)
      {
          // The filter returns the rows matching the fields set in Item, read before
          // this.Dispose() runs.
          RuleDataAchieve.HSPR.RDAHSPRCleanSet cls = new RuleDataAchieve.HSPR.RDAHSPRCleanSet();
          cls.Item = Item;
          DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Filter);
          DataTable dtbl = DAccess.DataTable(dbp);
          this.Dispose();
          return dtbl;
          
      }
       /// <summary>
       /// 保洁管理-保洁设置-保洁基本设置-分页
      /// </summary>
       /// <param name="PageSize">每页显示记录数</param>
       /// <param name="PageNo">当前页码 1 2 3传</param>
      public DataTable HSPR_CleanSet_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
      {
          // This pages the table Tb_HSPR_CleanSet directly, not a view, using SetID as both ProKey
          // and RowNOKey with OrderBy 1.
          DataTable dtbl = null;
          //保洁管理-保洁基本设置，表
          string TabCode = "Tb_HSPR_CleanSet";
          string FieldsList = "*";
          //主键ID，用来排序 
          string ProKey = "SetID";
          int OrderBy = 1;
          string SQLString = "";
          string RowNOKey = "SetID";
          //0 : 主键倒序
          int P_RowNo = 0;
          // SQLString is a space followed by the caller's SQLEx, with no further checks here.
          SQLString = " ";
          SQLString += SQLEx;

          // The positions are Counts, pageCount, then PageSize, PageNo, the reverse of this
          // method's parameter order.
          dtbl = GetProcCutPages(out Counts, out pageCount, TabCode, FieldsList, PageSize, PageNo, ProKey, OrderBy, SQLString, RowNOKey, P_RowNo);

          return dtbl;
      }
       #endregion

       #region 物业管理-保洁管理-项目信息
      /// <summary>
       /// 保洁管理-保洁项目信息-添加
      /// </summary>
      /// <param name="Item"></param>
       public void HSPR_CleanProject_Insert(ref DBComTables.TELTEVIA.TbHSPRCleanProject Item)
        {
            // Cleaning projects follow the same pattern through RDAHSPRCleanProject.
            RuleDataAchieve.HSPR.RDAHSPRCleanProject cls = new RuleDataAchieve.HSPR.RDAHSPRCleanProject();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Insert);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
         
        }
       /// <summary>
       /// 保洁管理-保洁项目信息-修改
       /// </summary>
       /// <param name="Item"></param>
       public void HSPR_CleanProject_Update(ref DBComTables.TELTEVIA.TbHSPRCleanProject Item)
        {
            // The update passes the entity as given, including its ClPjID.
            RuleDataAchieve.HSPR.RDAHSPRCleanProject cls = new RuleDataAchieve.HSPR.RDAHSPRCleanProject();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Update);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
        }
       /// <summary>
       /// 保洁管理-保洁项目信息-删除
       /// </summary>
       /// <param name="ClPjID"></param>
      public void HSPR_CleanProject_Delete(string ClPjID)
      {
          RuleDataAchieve.HSPR.RDAHSPRCleanProject cls = new RuleDataAchieve.HSPR.RDAHSPRCleanProject();
          // ClPjID is parsed as long before the query, so non-numeric, null or out-of-range text
          // throws here instead of reaching the database.
          cls.Item.ClPjID = long.Parse(ClPjID);
          DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Delete);
          DataTable dtbl = DAccess.DataTable(dbp);
          this.Dispose();
          
      }
        /// <summary>
       /// 保洁管理-保洁项目信息-过滤
      /// </summary>
      /// <param name="Item"></param>
      /// <returns></returns>
      public DataTable HSPR_CleanProject_Filter(ref DBComTables.TELTEVIA.TbHSPRCleanProject Item)
      {
          // The rows matching Item come back to the caller after Dispose.
          RuleDataAchieve.HSPR.RDAHSPRCleanProject cls = new RuleDataAchieve.HSPR.RDAHSPRCleanProject();
          cls.Item = Item;
          DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Filter);
          DataTable dtbl = DAccess.DataTable(dbp);
          this.Dispose();
          return dtbl;
          
      }
       /// <summary>
       /// 保洁管理-保洁项目信息-分页
      /// </summary>
       /// <param name="PageSize">每页显示记录数</param>
       /// <param name="PageNo">当前页码 1 2 3传</param>
      public DataTable HSPR_CleanProject_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
      {
          // Projects are paged from the table Tb_HSPR_CleanProject, with ClPjID as both ProKey and
          // RowNOKey and OrderBy 1.
          DataTable dtbl = null;
          //保洁管理-保洁项目信息，表
          string TabCode = "Tb_HSPR_CleanProject";
          string FieldsList = "*";
          //主键ID，用来排序 
          string ProKey = "ClPjID";
          int OrderBy = 1;
          string SQLString = "";
          string RowNOKey = "ClPjID";
          //0 : 主键倒序
          int P_RowNo = 0;
          // The caller's SQLEx is appended after one space.
          SQLString = " ";
          SQLString += SQLEx;

          // Counts, pageCount, PageSize and PageNo are passed in that order.
          dtbl = GetProcCutPages(out Counts, out pageCount, TabCode, FieldsList, PageSize, PageNo, ProKey, OrderBy, SQLString, RowNOKey, P_RowNo);

          return dtbl;
      }
       #endregion

       #region 物业管理-保洁管理-日常检查记录
      /// <summary>
       /// 保洁管理-日常检查记录-添加
      /// </summary>
      /// <param name="Item"></param>
       public void HSPR_CleanInspections_Insert(ref DBComTables.TELTEVIA.TbHSPRCleanInspections Item)
        {
            // Daily cleaning inspections use RDAHSPRCleanInspections with the same insert path.
            RuleDataAchieve.HSPR.RDAHSPRCleanInspections cls = new RuleDataAchieve.HSPR.RDAHSPRCleanInspections();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Insert);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
         
        }
       /// <summary>
       /// 保洁管理-日常检查记录-修改
       /// </summary>
       /// <param name="Item"></param>
       public void HSPR_CleanInspections_Update(ref DBComTables.TELTEVIA.TbHSPRCleanInspections Item)
        {
            // The update goes through DAccess.DataTable, like the other writes in this file.
            RuleDataAchieve.HSPR.RDAHSPRCleanInspections cls = new RuleDataAchieve.HSPR.RDAHSPRCleanInspections();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Update);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
        }
       /// <summary>
       /// 保洁管理-日常检查记录-删除
       /// </summary>
       /// <param name="InspID"></param>
      public void HSPR_CleanInspections_Delete(string InspID)
      {
          RuleDataAchieve.HSPR.RDAHSPRCleanInspections cls = new RuleDataAchieve.HSPR.RDAHSPRCleanInspections();
          // InspID is parsed as long; this key name also appears in the greening inspections, but
          // there it goes to a different data-access class.
          cls.Item.InspID = long.Parse(InspID);
          DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Delete);
          DataTable dtbl = DAccess.DataTable(dbp);
          this.Dispose();
          
      }
        /// <summary>
       /// 保洁管理-日常检查记录-过滤
      /// </summary>
      /// <param name="Item"></param>
      /// <returns></returns>
      public DataTable HSPR_CleanInspections_Filter(ref DBComTables.TELTEVIA.TbHSPRCleanInspections Item)
      {
          // Dispose runs before the filtered table is returned.
          RuleDataAchieve.HSPR.RDAHSPRCleanInspections cls = new RuleDataAchieve.HSPR.RDAHSPRCleanInspections();
          cls.Item = Item;
          DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Filter);
          DataTable dtbl = DAccess.DataTable(dbp);
          this.Dispose();
          return dtbl;
          
      }
       /// <summary>
       /// 保洁管理-日常检查记录-分页
      /// </summary>
       /// <param name="PageSize">每页显示记录数</param>
       /// <param name="PageNo">当前页码 1 2 3传</param>
      public DataTable HSPR_CleanInspections_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
      {
          // Cleaning inspections sort on the date column InspDate with OrderBy 1, keeping InspID
          // as the RowNOKey, from view_HSPR_CleanInspections_Filter.
          DataTable dtbl = null;
          //保洁管理-日常检查记录 按检查时间，视图
          string TabCode = "view_HSPR_CleanInspections_Filter";
          string FieldsList = "*";
          //用来排序 
          string ProKey = "InspDate";
          int OrderBy = 1;
          string SQLString = "";
          string RowNOKey = "InspID";
          //0 : 主键倒序
          int P_RowNo = 0;
          // SQLString is one space plus SQLEx.
          SQLString = " ";
          SQLString += SQLEx;

          // The swapped argument order is the same as in the other paging calls.
          dtbl = GetProcCutPages(out Counts, out pageCount, TabCode, FieldsList, PageSize, PageNo, ProKey, OrderBy, SQLString, RowNOKey, P_RowNo);

          return dtbl;
      }
       #endregion

       #region 物业管理-绿化管理 （绿化带植物管理）
       
       /// <summary>
       /// 绿化管理--绿化带植物管理-添加
       /// </summary>
       /// <param name="Item"></param>
       public void HSPR_GreenVegetation_Insert(ref DBComTables.TELTEVIA.TbHSPRGreenVegetation Item)
       {
           // Green-belt plants go through RDAHSPRGreenVegetation; the insert passes the caller's
           // entity unchanged.
           RuleDataAchieve.HSPR.RDAHSPRGreenVegetation cls = new RuleDataAchieve.HSPR.RDAHSPRGreenVegetation();
           cls.Item = Item;
           DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Insert);
           DataTable dtbl = DAccess.DataTable(dbp);
           this.Dispose();

       }
       /// <summary>
       /// 绿化管理--绿化带植物管理-修改
       /// </summary>
       /// <param name="Item"></param>
       public void HSPR_GreenVegetation_Update(ref DBComTables.TELTEVIA.TbHSPRGreenVegetation Item)
       {
           // The update sends the whole entity, so VegeID must already identify the plant in Item.
           RuleDataAchieve.HSPR.RDAHSPRGreenVegetation cls = new RuleDataAchieve.HSPR.RDAHSPRGreenVegetation();
           cls.Item = Item;
           DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Update);
           DataTable dtbl = DAccess.DataTable(dbp);
           this.Dispose();
       }
       /// <summary>
       /// 绿化管理--绿化带植物管理-删除
       /// </summary>
       /// <param name="VegeID"></param>
       public void HSPR_GreenVegetation_Delete(string VegeID)
       {
           RuleDataAchieve.HSPR.RDAHSPRGreenVegetation cls = new RuleDataAchieve.HSPR.RDAHSPRGreenVegetation();
           // VegeID is parsed as long before the query, and bad text throws here.
           cls.Item.VegeID = long.Parse(VegeID);
           DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Delete);
           DataTable dtbl = DAccess.DataTable(dbp);
           this.Dispose();

       }
       /// <summary>
       /// 绿化管理--绿化带植物管理-过滤
       /// </summary>
       /// <param name="Item"></param>
       /// <returns></returns>
       public DataTable HSPR_GreenVegetation_Filter(ref DBComTables.TELTEVIA.TbHSPRGreenVegetation Item)
       {
           // The filter returns rows matching Item after this instance has been disposed.
           RuleDataAchieve.HSPR.RDAHSPRGreenVegetation cls = new RuleDataAchieve.HSPR.RDAHSPRGreenVegetation();
           cls.Item = Item;
           DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Filter);
           DataTable dtbl = DAccess.DataTable(dbp);
           this.Dispose();
           return dtbl;

       }
       /// <summary>
       /// 绿化管理--绿化带植物管理-分页
       /// </summary>
       /// <param name="PageSize">每页显示记录数</param>
       /// <param name="PageNo">当前页码 1 2 3传</param>
       public DataTable HSPR_GreenVegetation_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
       {
           // Plants are paged from view_HSPR_GreenVegetation_Filter, with VegeID as both ProKey
           // and RowNOKey and OrderBy 1.
           DataTable dtbl = null;
           //绿化管理--绿化带植物，视图
           string TabCode = "view_HSPR_GreenVegetation_Filter";
           string FieldsList = "*";
           //主键ID，用来排序 
           string ProKey = "VegeID";
           int OrderBy = 1;
           string SQLString = "";
           string RowNOKey = "VegeID";
           //0 : 主键倒序
           int P_RowNo = 0;
           // The caller's condition is appended after one space.
           SQLString = " ";
           SQLString += SQLEx;

           // Counts, pageCount, PageSize and PageNo are passed in that order.
           dtbl = GetProcCutPages(out Counts, out pageCount, TabCode, FieldsList, PageSize, PageNo, ProKey, OrderBy, SQLString, RowNOKey, P_RowNo);

           return dtbl;
       }
       #endregion

       #region 物业管理-绿化管理 （绿化带管理）
        /// <summary>
        /// 绿化管理--绿化带管理-添加
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_Greenbelt_Insert(ref DBComTables.TELTEVIA.TbHSPRGreenbelt Item)
        {
            // Green belts use RDAHSPRGreenbelt; this insert goes through the same
            // DAccess.DataTable path.
            RuleDataAchieve.HSPR.RDAHSPRGreenbelt cls = new RuleDataAchieve.HSPR.RDAHSPRGreenbelt();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Insert);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();

        }
        /// <summary>
        /// 绿化管理--绿化带管理-修改
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_Greenbelt_Update(ref DBComTables.TELTEVIA.TbHSPRGreenbelt Item)
        {
            // The update passes the caller's entity, including its BeltID.
            RuleDataAchieve.HSPR.RDAHSPRGreenbelt cls = new RuleDataAchieve.HSPR.RDAHSPRGreenbelt();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Update);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 绿化管理--绿化带管理-删除
        /// </summary>
        /// <param name="BeltID"></param>
        public void HSPR_Greenbelt_Delete(string BeltID)
        {
            RuleDataAchieve.HSPR.RDAHSPRGreenbelt cls = new RuleDataAchieve.HSPR.RDAHSPRGreenbelt();
            // BeltID is parsed as long, so null, non-numeric or out-of-range text throws before
            // any query.
            cls.Item.BeltID = long.Parse(BeltID);
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Delete);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();

        }
        /// <summary>
        /// 绿化管理--绿化带管理-过滤
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_Greenbelt_Filter(ref DBComTables.TELTEVIA.TbHSPRGreenbelt Item)
        {
            // The rows matching Item come back after Dispose.
            RuleDataAchieve.HSPR.RDAHSPRGreenbelt cls = new RuleDataAchieve.HSPR.RDAHSPRGreenbelt();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Filter);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
            return dtbl;

        }
        /// <summary>
        /// 绿化管理--绿化带管理-分页
        /// </summary>
        /// <param name="PageSize">每页显示记录数</param>
        /// <param name="PageNo">当前页码 1 2 3传</param>
        public DataTable HSPR_Greenbelt_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Belts are paged from view_HSPR_Greenbelt_Filter, with BeltID as both ProKey and
            // RowNOKey and OrderBy 1.
            DataTable dtbl = null;
            //绿化管理--绿化带，视图
            string TabCode = "view_HSPR_Greenbelt_Filter";
            string FieldsList = "*";
            //主键ID，用来排序 
            string ProKey = "BeltID";
            int OrderBy = 1;
            string SQLString = "";
            string RowNOKey = "BeltID";
            //0 : 主键倒序
            int P_RowNo = 0;
            // SQLString is a space followed by SQLEx.
            SQLString = " ";
            SQLString += SQLEx;

            // The argument order matches the other paging calls.
            dtbl = GetProcCutPages(out Counts, out pageCount, TabCode, FieldsList, PageSize, PageNo, ProKey, OrderBy, SQLString, RowNOKey, P_RowNo);

            return dtbl;
        }
        /// <summary>
        /// 绿化管理--绿化带修剪记录-分页
        /// </summary>
        /// <param name="PageSize">每页显示记录数</param>
        /// <param name="PageNo">当前页码 1 2 3传</param>
        public DataTable HSPR_GreenVegetationBelt_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Trimming records use view_HSPR_GreenVegetationBelt_Filter with the same VegeID keys
            // as the plant paging, but a different view.
            DataTable dtbl = null;
            //绿化管理--绿化带修剪记录，视图
            string TabCode = "view_HSPR_GreenVegetationBelt_Filter";
            string FieldsList = "*";
            //主键ID，用来排序 
            string ProKey = "VegeID";
            int OrderBy = 1;
            string SQLString = "";
            string RowNOKey = "VegeID";
            //0 : 主键倒序
            int P_RowNo = 0;
            // The caller's SQLEx follows a single leading space.
            SQLString = " ";
            SQLString += SQLEx;

            // Keep Counts before pageCount and PageSize before PageNo here too.
            dtbl = GetProcCutPages(out Counts, out pageCount, TabCode, FieldsList, PageSize, PageNo, ProKey, OrderBy, SQLString, RowNOKey, P_RowNo);

            return dtbl;
        }
         /// <summary>
        /// 绿化管理-绿化带-绿化带Max编号
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        private Int64 m_HSPR_Greenbelt_GetMaxNum(string strSQL)
        {
            // Counts stays 0 when the query returns no rows or when its first cell cannot be
            // converted, so 0 covers both cases.
            Int64 Counts = 0;
            RuleDataAchieve.HSPR.RDAHSPRGreenbelt cls = new RuleDataAchieve.HSPR.RDAHSPRGreenbelt();
            // The caller's strSQL goes into Item.SQLEx, and SQLParamters with GetMaxNum decides
            // how it is used.
            cls.Item.SQLEx = strSQL;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable datatbl = DAccess.DataTable(dbp);
            // Only the first column of the first row is read; any other rows or columns are
            // ignored.
            if (datatbl.Rows.Count > 0)
            {
                try
                {
                    // The cell is converted through its text, so a cell holding 15 gives "15" and
                    // then 15; any cell whose text isn't a whole number throws, and the empty
                    // catch leaves Counts at 0.
                    Counts = Convert.ToInt64(datatbl.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the table is disposed here; this private helper does not call this.Dispose().
            datatbl.Dispose();
            return Counts;

        }
        /// <summary>
        /// 绿化管理-绿化带-绿化带Max编号
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public Int64 HSPR_Greenbelt_GetMaxNum(string strSQL)
        {
            // This body matches the private helper above, except that it also disposes this
            // instance before returning.
            Int64 Counts = 0;
            RuleDataAchieve.HSPR.RDAHSPRGreenbelt cls = new RuleDataAchieve.HSPR.RDAHSPRGreenbelt();
            cls.Item.SQLEx = strSQL;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable datatbl = DAccess.DataTable(dbp);
            if (datatbl.Rows.Count > 0)
            {
                try
                {
                    // A value that fails conversion is swallowed by the catch, so callers cannot
                    // tell a failed read from a true 0.
                    Counts = Convert.ToInt64(datatbl.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            datatbl.Dispose();
            // This.Dispose() follows the table's disposal, which is the only step the private
            // helper leaves out.
            this.Dispose();
            return Counts;

        }
       #endregion

       #region 物业管理-绿化管理 （绿化种植与维护）
       /// <summary>
       /// 绿化管理-绿化种植与维护-添加
      /// </summary>
      /// <param name="Item"></param>
       public void HSPR_GreenPlanting_Insert(ref DBComTables.TELTEVIA.TbHSPRGreenPlanting Item)
        {
            // Planting and maintenance records use RDAHSPRGreenPlanting; this section has no
            // paging method.
            RuleDataAchieve.HSPR.RDAHSPRGreenPlanting cls = new RuleDataAchieve.HSPR.RDAHSPRGreenPlanting();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Insert);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
         
        }
       /// <summary>
       /// 绿化管理-绿化种植与维护-修改
       /// </summary>
       /// <param name="Item"></param>
       public void HSPR_GreenPlanting_Update(ref DBComTables.TELTEVIA.TbHSPRGreenPlanting Item)
        {
            // The update passes the entity as given, so PlantID must already be set in Item.
            RuleDataAchieve.HSPR.RDAHSPRGreenPlanting cls = new RuleDataAchieve.HSPR.RDAHSPRGreenPlanting();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Update);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
        }
       /// <summary>
       /// 绿化管理-绿化种植与维护-删除
       /// </summary>
       /// <param name="PlantID"></param>
      public void HSPR_GreenPlanting_Delete(string PlantID)
      {
          RuleDataAchieve.HSPR.RDAHSPRGreenPlanting cls = new RuleDataAchieve.HSPR.RDAHSPRGreenPlanting();
          // PlantID is parsed as long before the query, so invalid text throws here.
          cls.Item.PlantID = long.Parse(PlantID);
          DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Delete);
          DataTable dtbl = DAccess.DataTable(dbp);
          this.Dispose();
          
      }
        /// <summary>
       /// 绿化管理-绿化种植与维护-过滤
      /// </summary>
      /// <param name="Item"></param>
      /// <returns></returns>
      public DataTable HSPR_GreenPlanting_Filter(ref DBComTables.TELTEVIA.TbHSPRGreenPlanting Item)
      {
          // The filter is the only read for planting records here, and its table is returned after
          // Dispose.
          RuleDataAchieve.HSPR.RDAHSPRGreenPlanting cls = new RuleDataAchieve.HSPR.RDAHSPRGreenPlanting();
          cls.Item = Item;
          DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Filter);
          DataTable dtbl = DAccess.DataTable(dbp);
          this.Dispose();
          return dtbl;
          
      }
       #endregion

       #region 物业管理-绿化管理 （绿化检查记录）
      /// <summary>
       /// 绿化管理-绿化检查记录-添加
      /// </summary>
      /// <param name="Item"></param>
       public void HSPR_GreenInspections_Insert(ref DBComTables.TELTEVIA.TbHSPRGreenInspections Item)
        {
            // Green inspections use RDAHSPRGreenInspections, separate from the cleaning
            // inspections, even though both use an InspID key.
            RuleDataAchieve.HSPR.RDAHSPRGreenInspections cls = new RuleDataAchieve.HSPR.RDAHSPRGreenInspections();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Insert);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
         
        }
       /// <summary>
       /// 绿化管理-绿化检查记录--修改
       /// </summary>
       /// <param name="Item"></param>
       public void HSPR_GreenInspections_Update(ref DBComTables.TELTEVIA.TbHSPRGreenInspections Item)
        {
            // The update sends the caller's full entity through DAccess.DataTable.
            RuleDataAchieve.HSPR.RDAHSPRGreenInspections cls = new RuleDataAchieve.HSPR.RDAHSPRGreenInspections();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Update);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
        }
       /// <summary>
       /// 绿化管理-绿化检查记录-删除
       /// </summary>
       /// <param name="InspID"></param>
      public void HSPR_GreenInspections_Delete(string InspID)
      {
          RuleDataAchieve.HSPR.RDAHSPRGreenInspections cls = new RuleDataAchieve.HSPR.RDAHSPRGreenInspections();
          // InspID is parsed as long, so bad, null or out-of-range text throws before the query.
          cls.Item.InspID = long.Parse(InspID);
          DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Delete);
          DataTable dtbl = DAccess.DataTable(dbp);
          this.Dispose();
          
      }
        /// <summary>
       /// 绿化管理-绿化检查记录-过滤
      /// </summary>
      /// <param name="Item"></param>
      /// <returns></returns>
      public DataTable HSPR_GreenInspections_Filter(ref DBComTables.TELTEVIA.TbHSPRGreenInspections Item)
      {
          // The rows matching Item come back to the caller after this instance has been disposed.
          RuleDataAchieve.HSPR.RDAHSPRGreenInspections cls = new RuleDataAchieve.HSPR.RDAHSPRGreenInspections();
          cls.Item = Item;
          DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Filter);
          DataTable dtbl = DAccess.DataTable(dbp);
          this.Dispose();
          return dtbl;
          
      }
       /// <summary>
       /// 绿化管理-绿化检查记录-分页
      /// </summary>
       /// <param name="PageSize">每页显示记录数</param>
       /// <param name="PageNo">当前页码 1 2 3传</param>
      public DataTable HSPR_GreenInspections_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
      {
          // ProKey here is the key InspID, not a date, unlike the cleaning inspections, which sort
          // by InspDate.
          DataTable dtbl = null;
          //绿化管理-绿化检查记录，视图
          string TabCode = "view_HSPR_GreenInspections_Filter";
          string FieldsList = "*";
          //主键ID，用来排序 
          string ProKey = "InspID";
          int OrderBy = 1;
          string SQLString = "";
          string RowNOKey = "InspID";
          //0 : 主键倒序
          int P_RowNo = 0;
          // SQLString is one space plus the caller's SQLEx.
          SQLString = " ";
          SQLString += SQLEx;

          // The swapped argument order is the same as in every other paging call in this file.
          dtbl = GetProcCutPages(out Counts, out pageCount, TabCode, FieldsList, PageSize, PageNo, ProKey, OrderBy, SQLString, RowNOKey, P_RowNo);

          return dtbl;
      }
       #endregion

    }
}
