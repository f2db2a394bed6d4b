/*
 * Puts a thin rule layer over a set of maintenance tables: service items, services, service
 * handlers, maintenance records with their details and materials, follow-up replies, public-area
 * maintenance and cost shares. Each public method creates a new data-access object of the matching
 * RuleDataAchieve.HSPR type and copies either the whole entity or a few key fields into its Item.
 * It then asks SQLParamters for the parameter set of one operation, runs it through DAccess, and
 * calls this.Dispose before returning. Most inserts first call the private GetMaxNum of the same
 * table, scoped by the entity's CommID, and write that number into the entity's key. The CutPage
 * methods bypass the access objects and pass a fixed table or view name, key column, order column
 * and the caller's where text to GetProcCutPages.
 */
using DBComTables;
using DBComTables.TELTEVIA;
using System;
using System.Data;

//-------------BE--------------
namespace BusinessRule
{
    /// <summary>
    /// 事务规则类
    /// </summary>
    public partial class VelneRo
    {

        #region 【HSPR_服务项目_TbHSPRServiceItem】规则方法
        /// <summary>
        /// 添加【服务项目表】
        /// </summary>
        /// <param name="Item">要添加的数据实体属性，Item.SvImID返回添加后生成的ID值</param>
        public void HSPR_ServiceItem_Base_Insert(ref TbHSPRServiceItem Item)
        {
            // The key is fetched before any insert parameters exist, scoped by the entity's own
            // CommID, with an empty SQLEx passed through. The number the query yields is used
            // as-is: this method adds nothing to it, so any offset from the current maximum must
            // already be in the result.
            long maxNum = this.HSPR_ServiceItem_Base_GetMaxNum(Item.CommID, "");
            // The long is narrowed to int by formatting and reparsing it. For example, 57 becomes
            // "57" and then 57. A value above 2147483647 makes int.Parse throw OverflowException,
            // and that happens before the insert statement is built.
            Item.SvImID = int.Parse(maxNum.ToString());

            RuleDataAchieve.HSPR.RDAHSPRServiceItem classBase = new RuleDataAchieve.HSPR.RDAHSPRServiceItem();
            // The entity is handed over only after its SvImID has been set, so the insert
            // parameters carry the new key. Because Item is a ref parameter, the caller sees the
            // same key afterwards.
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbParam);

            // Dispose runs only after the database call has finished. The earlier GetMaxNum call
            // does not dispose this object, so the insert can still use it.
            this.Dispose();
        }

        /// <summary>
        /// 更新【服务项目表】
        /// </summary>
        /// <param name="Item">要更新的数据实体属性</param>
        public void HSPR_ServiceItem_Base_Update(ref TbHSPRServiceItem Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRServiceItem classBase = new RuleDataAchieve.HSPR.RDAHSPRServiceItem();
            // The whole entity is passed over, and SQLParamters decides which of its fields the
            // update writes and which identify the row.
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }

        /// <summary>
        /// 删除【服务项目表】
        /// </summary>
        /// <param name="SvImID">表中主键字段</param>
        public void HSPR_ServiceItem_Base_Delete(int SvImID)
        {
            RuleDataAchieve.HSPR.RDAHSPRServiceItem classBase = new RuleDataAchieve.HSPR.RDAHSPRServiceItem();
            // Only SvImID is set on the new access object's Item, so the Delete parameters are
            // built from that key plus whatever defaults the rest of the Item starts with.
            classBase.Item.SvImID = SvImID;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }

        /// <summary>
        /// 【服务项目表】条件筛选
        /// </summary>
        /// <param name="Item">要查找的实体属性</param>
        /// <returns>DataTable</returns>
        public DataTable HSPR_ServiceItem_Base_Filter(ref TbHSPRServiceItem Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRServiceItem classBase = new RuleDataAchieve.HSPR.RDAHSPRServiceItem();
            // Filtering passes the caller's entity unchanged; which of its fields act as criteria
            // is decided inside SQLParamters for the Filter operation.
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbParam);

            // The DataTable read above is returned after this.Dispose, so the caller receives it
            // undisposed and is responsible for it.
            this.Dispose();

            return dt;
        }
        /// <summary>
        /// 获取【服务项目表】最大编号
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <returns>long</returns>
        private long HSPR_ServiceItem_Base_GetMaxNum(int CommID, string strSQL)
        {
            //------将传入的变量赋初始值--------
            long rtnValue = 0;

            //------创建BLL层类实例，读取行数据-------
            RuleDataAchieve.HSPR.RDAHSPRServiceItem classBase = new RuleDataAchieve.HSPR.RDAHSPRServiceItem();
            // Only CommID and SQLEx are set. The query therefore depends on the community id and
            // the extra SQL text, and on no other field of the item.
            classBase.Item.CommID = CommID;
            classBase.Item.SQLEx = strSQL;

            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable Dtb = DAccess.DataTable(dbParam);
            // With no rows, rtnValue stays 0, and an insert then uses 0 as the new key.
            if (Dtb.Rows.Count > 0)
            {

                // The first cell is read as a string and converted. A cell "57" gives 57, while a
                // database NULL (DBNull.Value) gives "", which makes Convert.ToInt64 throw
                // FormatException. The empty catch swallows that and the method returns 0.
                try
                {
                    rtnValue = Convert.ToInt64(Dtb.Rows[0][0].ToString());
                }
                catch
                {
                }
            }

            // Only the local table is disposed here. this.Dispose is left to the public caller, so
            // the insert can keep going after getting its key.
            Dtb.Dispose();

            return rtnValue;
        }

        #endregion


        #region 【HSPR_服务目录_TbHSPRService】规则方法
        /// <summary>
        /// 添加【服务目录】
        /// </summary>
        /// <param name="Item">要添加的数据实体属性，Item.ServID返回添加后生成的ID值</param>
        public long HSPR_Service_Base_Insert(ref TbHSPRService Item)
        {
            // This table's key is a long, so the value from GetMaxNum is stored without the int
            // narrowing that the service-item insert does.
            long maxNum = this.HSPR_Service_Base_GetMaxNum(Item.CommID, "");
            Item.ServID = maxNum;
            RuleDataAchieve.HSPR.RDAHSPRService classBase = new RuleDataAchieve.HSPR.RDAHSPRService();
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();

            // Returns the same value just written into Item.ServID. Callers can use either the
            // return value or the ref entity to learn the new key.
            return maxNum;
        }

        /// <summary>
        /// 更新【服务目录】
        /// </summary>
        /// <param name="Item">要更新的数据实体属性</param>
        public void HSPR_Service_Base_Update(ref TbHSPRService Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRService classBase = new RuleDataAchieve.HSPR.RDAHSPRService();
            classBase.Item = Item;
            // Same pattern as the other updates: the entity is attached as-is, and the Update
            // parameter set is built from it.
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }

        /// <summary>
        /// 删除【服务目录】
        /// </summary>
        /// <param name="ServID">表中主键字段</param>
        public void HSPR_Service_Base_Delete(long ServID)
        {
            RuleDataAchieve.HSPR.RDAHSPRService classBase = new RuleDataAchieve.HSPR.RDAHSPRService();
            // Delete sets only ServID on a fresh Item. No CommID is supplied, unlike the handler
            // and detail deletes further down.
            classBase.Item.ServID = ServID;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }

        /// <summary>
        /// 【服务目录】条件筛选
        /// </summary>
        /// <param name="Item">要查找的实体属性</param>
        /// <returns>DataTable</returns>
        public DataTable HSPR_Service_Base_Filter(ref TbHSPRService Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRService classBase = new RuleDataAchieve.HSPR.RDAHSPRService();
            // The caller's entity supplies the filter values. Nothing is cleared or defaulted here
            // before SQLParamters reads it.
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();

            return dt;
        }
        /// <summary>
        /// 获取【服务目录】最大编号
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <returns>long</returns>
        private long HSPR_Service_Base_GetMaxNum(int CommID, string strSQL)
        {
            //------将传入的变量赋初始值--------
            long rtnValue = 0;

            //------创建BLL层类实例，读取行数据-------
            RuleDataAchieve.HSPR.RDAHSPRService classBase = new RuleDataAchieve.HSPR.RDAHSPRService();
            // The community id scopes the number lookup. SQLEx receives the strSQL argument, which
            // the insert passes as an empty string.
            classBase.Item.CommID = CommID;
            classBase.Item.SQLEx = strSQL;

            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable Dtb = DAccess.DataTable(dbParam);
            if (Dtb.Rows.Count > 0)
            {

                // Any conversion failure is swallowed, so a non-numeric or NULL first cell yields
                // 0 rather than an exception.
                try
                {
                    rtnValue = Convert.ToInt64(Dtb.Rows[0][0].ToString());
                }
                catch
                {
                }
            }

            Dtb.Dispose();

            return rtnValue;
        }

        /// <summary>
        /// Pages through the view_HSPR_Service_Filter view instead of going through RDAHSPRService.
        /// The returned table holds one page, and the two out values come back from the paging
        /// helper.
        /// </summary>
        public DataTable HSPR_Service_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable tmpTable = null;
            string tableName = "view_HSPR_Service_Filter";//表名
            string tableColumns = "*";//读取字段
            string tableKeyID = "ServID";//主键字段
            int tableKeyIDDesc = 1;//1降序，2升序
            string tableSQLWhere = "";
            string tableSQLOrder = "ServID";//排序字段
            int strSQLTag = 0;
            //------处理语句
            tableSQLWhere = " ";
            // The where text is a single space followed by the caller's SQLEx, unchanged. A null
            // SQLEx concatenates as nothing, leaving just " ".
            tableSQLWhere += SQLEx;

            //------调用分页存储过程，提供表名、显示字段、排序字段获得DataTable
            tmpTable = GetProcCutPages(out Counts, out pageCount, tableName, tableColumns, PageSize, PageNo, tableKeyID, tableKeyIDDesc, tableSQLWhere, tableSQLOrder, strSQLTag);
            int tp = tmpTable.Rows.Count;
            return tmpTable;
        }
        #endregion


        #region 【HSPR_服务目录执行人_TbHSPRServiceHand】规则方法
        /// <summary>
        /// 添加【服务目录执行人】
        /// </summary>
        /// <param name="Item">要添加的数据实体属性，Item.IID返回添加后生成的ID值</param>
        public void HSPR_ServiceHand_Base_Insert(ref TbHSPRServiceHand Item)
        {
            // The handler's IID comes from the handler table's own GetMaxNum, scoped by CommID.
            // ServID is not touched and must already be set by the caller.
            long maxNum = this.HSPR_ServiceHand_Base_GetMaxNum(Item.CommID, "");
            Item.IID = maxNum;
            RuleDataAchieve.HSPR.RDAHSPRServiceHand classBase = new RuleDataAchieve.HSPR.RDAHSPRServiceHand();
            // The entity is assigned after IID is written, so the insert sees the generated key.
            // Being a ref parameter, the caller's entity also carries it afterwards.
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }

        /// <summary>
        /// 更新【服务目录执行人】
        /// </summary>
        /// <param name="Item">要更新的数据实体属性</param>
        public void HSPR_ServiceHand_Base_Update(ref TbHSPRServiceHand Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRServiceHand classBase = new RuleDataAchieve.HSPR.RDAHSPRServiceHand();
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }

        /// <summary>
        /// Unlike the single-key deletes, this one fills IID, CommID and ServID on the Item, so all
        /// three values are available to the Delete parameter set.
        /// </summary>
        public void HSPR_ServiceHand_Base_Delete(long IID, int CommID, long ServID)
        {
            RuleDataAchieve.HSPR.RDAHSPRServiceHand classBase = new RuleDataAchieve.HSPR.RDAHSPRServiceHand();
            classBase.Item.IID = IID;
            classBase.Item.CommID = CommID;
            classBase.Item.ServID = ServID;
            // The Delete operation is issued through the same DataTable call the filters use,
            // after the three key fields are in place.
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }

        /// <summary>
        /// 【服务目录执行人】条件筛选
        /// </summary>
        /// <param name="Item">要查找的实体属性</param>
        /// <returns>DataTable</returns>
        public DataTable HSPR_ServiceHand_Base_Filter(ref TbHSPRServiceHand Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRServiceHand classBase = new RuleDataAchieve.HSPR.RDAHSPRServiceHand();
            // Filter criteria come entirely from the caller's handler entity, passed by ref but
            // not modified here.
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();

            return dt;
        }
        /// <summary>
        /// 获取【服务目录执行人】最大编号
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <returns>long</returns>
        private long HSPR_ServiceHand_Base_GetMaxNum(int CommID, string strSQL)
        {
            //------将传入的变量赋初始值--------
            long rtnValue = 0;

            //------创建BLL层类实例，读取行数据-------
            RuleDataAchieve.HSPR.RDAHSPRServiceHand classBase = new RuleDataAchieve.HSPR.RDAHSPRServiceHand();
            // Same number lookup as the other tables, but through the handler access class, so the
            // value reflects the handler table for that CommID.
            classBase.Item.CommID = CommID;
            classBase.Item.SQLEx = strSQL;

            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable Dtb = DAccess.DataTable(dbParam);
            if (Dtb.Rows.Count > 0)
            {

                try
                {
                    // For example, "12" becomes 12; an empty or non-numeric cell is caught below
                    // and leaves 0.
                    rtnValue = Convert.ToInt64(Dtb.Rows[0][0].ToString());
                }
                catch
                {
                }
            }

            Dtb.Dispose();

            return rtnValue;
        }
        /// <summary>
        /// Reads the base table Tb_HSPR_ServiceHand directly, not a filter view, keyed and ordered
        /// by IID.
        /// </summary>
        public DataTable HSPR_ServiceHand_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable tmpTable = null;
            string tableName = "Tb_HSPR_ServiceHand";//表名
            string tableColumns = "*";//读取字段
            string tableKeyID = "IID";//主键字段
            int tableKeyIDDesc = 1;//1降序，2升序
            string tableSQLWhere = "";
            string tableSQLOrder = "IID";//排序字段
            int strSQLTag = 0;
            //------处理语句
            tableSQLWhere = " ";
            // SQLEx is appended after one space. Whatever condition text it holds goes to the
            // paging helper exactly as given.
            tableSQLWhere += SQLEx;

            //------调用分页存储过程，提供表名、显示字段、排序字段获得DataTable
            tmpTable = GetProcCutPages(out Counts, out pageCount, tableName, tableColumns, PageSize, PageNo, tableKeyID, tableKeyIDDesc, tableSQLWhere, tableSQLOrder, strSQLTag);
            int tp = tmpTable.Rows.Count;
            return tmpTable;
        }
        #endregion


        #region 【HSPR_维修主表_TbHSPRMaintCust】规则方法
        /// <summary>
        /// 添加【维修主表】
        /// </summary>
        /// <param name="Item">要添加的数据实体属性，Item.MainID返回添加后生成的ID值</param>
        public long HSPR_MaintCust_Base_Insert(ref TbHSPRMaintCust Item)
        {
            // The maintenance record's MainID is taken from its own GetMaxNum. The same number is
            // written into Item.MainID and returned, so callers can link detail and material rows
            // to it.
            long maxNum = this.HSPR_MaintCust_Base_GetMaxNum(Item.CommID, "");
            Item.MainID = maxNum;
            RuleDataAchieve.HSPR.RDAHSPRMaintCust classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCust();
            // The entity is attached only after MainID is set, so the insert parameters include
            // the new key.
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();

            return maxNum;
        }

        /// <summary>
        /// 更新【维修主表】
        /// </summary>
        /// <param name="Item">要更新的数据实体属性</param>
        public void HSPR_MaintCust_Base_Update(ref TbHSPRMaintCust Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintCust classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCust();
            classBase.Item = Item;
            // An update sends the full maintenance entity. No key is generated or altered here, so
            // MainID must already identify the row.
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }

        /// <summary>
        /// 删除【维修主表】
        /// </summary>
        /// <param name="MainID">表中主键字段</param>
        public void HSPR_MaintCust_Base_Delete(long MainID)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintCust classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCust();
            // Only MainID is supplied for this delete, with no community id or other field.
            classBase.Item.MainID = MainID;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }
        /// <summary>
        /// 提交【维修主表】
        /// </summary>
        /// <param name="MainID">表中主键字段</param>
        public void HSPR_MaintCust_Base_Submit(long MainID)
        {
            // Submit builds a SubmitClose parameter set from MainID alone. It runs through
            // DAccess.Excute, so no result table is read, and Dispose follows once that call
            // returns.
            RuleDataAchieve.HSPR.RDAHSPRMaintCust classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCust();
            classBase.Item.MainID = MainID;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.SubmitClose);
            DAccess.Excute(dbParam);

            this.Dispose();

        }
        /// <summary>
        /// 【维修主表】条件筛选
        /// </summary>
        /// <param name="Item">要查找的实体属性</param>
        /// <returns>DataTable</returns>
        public DataTable HSPR_MaintCust_Base_Filter(ref TbHSPRMaintCust Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintCust classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCust();
            classBase.Item = Item;
            // Uses the Filter operation. The Top variant below differs only in asking for
            // ListFilter, with the same entity as input.
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbParam);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Identical to the filter above except for the operation passed to SQLParamters, so any
        /// difference in rows or columns comes from the ListFilter parameter set.
        /// </summary>
        public DataTable HSPR_MaintCust_Top_Base_Filter(ref TbHSPRMaintCust Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintCust classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCust();
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.ListFilter);
            DataTable dt = DAccess.DataTable(dbParam);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 获取【维修主表】最大编号
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <returns>long</returns>
        private long HSPR_MaintCust_Base_GetMaxNum(int CommID, string strSQL)
        {
            //------将传入的变量赋初始值--------
            long rtnValue = 0;

            //------创建BLL层类实例，读取行数据-------
            RuleDataAchieve.HSPR.RDAHSPRMaintCust classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCust();
            // The lookup is scoped by the community id from the entity being inserted, so the
            // result depends on that CommID.
            classBase.Item.CommID = CommID;
            classBase.Item.SQLEx = strSQL;

            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable Dtb = DAccess.DataTable(dbParam);
            if (Dtb.Rows.Count > 0)
            {

                try
                {
                    // A numeric cell such as "305" gives 305. A NULL cell formats as "" and is
                    // turned into 0 by the empty catch.
                    rtnValue = Convert.ToInt64(Dtb.Rows[0][0].ToString());
                }
                catch
                {
                }
            }

            // Disposes only the lookup table. The public insert calls this.Dispose after its own
            // database work.
            Dtb.Dispose();

            return rtnValue;
        }
        public DataTable HSPR_MaintCust_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable tmpTable = null;
            // Pages through view_HSPR_MaintCust_Filter, with the key and order column names below
            // passed straight to GetProcCutPages.
            string tableName = "view_HSPR_MaintCust_Filter";//表名
            string tableColumns = "*";//读取字段
            string tableKeyID = "RepairDate";//主键字段
            int tableKeyIDDesc = 1;//1降序，2升序
            string tableSQLWhere = "";
            string tableSQLOrder = "MainID";//排序字段
            int strSQLTag = 0;
            //------处理语句
            tableSQLWhere = " ";
            tableSQLWhere += SQLEx;

            //------调用分页存储过程，提供表名、显示字段、排序字段获得DataTable
            tmpTable = GetProcCutPages(out Counts, out pageCount, tableName, tableColumns, PageSize, PageNo, tableKeyID, tableKeyIDDesc, tableSQLWhere, tableSQLOrder, strSQLTag);
            int tp = tmpTable.Rows.Count;
            return tmpTable;
        }

        #endregion


        #region 【HSPR_维修本表明细_TbHSPRMaintCustDetail】规则方法
        /// <summary>
        /// 添加【维修本表明细】
        /// </summary>
        /// <param name="Item">要添加的数据实体属性，Item.IID返回添加后生成的ID值</param>
        public void HSPR_MaintCustDetail_Base_Insert(ref TbHSPRMaintCustDetail Item)
        {
            // The detail row's IID is generated from the detail table's own lookup. The parent
            // MainID is not set here and has to arrive on the entity from the caller.
            long maxNum = this.HSPR_MaintCustDetail_Base_GetMaxNum(Item.CommID, "");
            Item.IID = maxNum;
            RuleDataAchieve.HSPR.RDAHSPRMaintCustDetail classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCustDetail();
            // Attached after IID is written, so the insert includes the generated detail key,
            // which the caller also sees through the ref parameter.
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }

        /// <summary>
        /// 更新【维修本表明细】
        /// </summary>
        /// <param name="Item">要更新的数据实体属性</param>
        public void HSPR_MaintCustDetail_Base_Update(ref TbHSPRMaintCustDetail Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintCustDetail classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCustDetail();
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }
        /// <summary>
        /// This delete fills IID, CommID, MainID and IsHandling on a fresh item. Those four values
        /// are what the Delete parameter set has to work with.
        /// </summary>
        public void HSPR_MaintCustDetail_Base_Delete(long IID, int CommID, long MainID, string IsHandling)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintCustDetail classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCustDetail();
            classBase.Item.IID = IID;
            classBase.Item.CommID = CommID;
            classBase.Item.MainID = MainID;
            classBase.Item.IsHandling = IsHandling;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbParam);
            this.Dispose();
        }

        /// <summary>
        /// 【维修本表明细】条件筛选
        /// </summary>
        /// <param name="Item">要查找的实体属性</param>
        /// <returns>DataTable</returns>
        public DataTable HSPR_MaintCustDetail_Base_Filter(ref TbHSPRMaintCustDetail Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintCustDetail classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCustDetail();
            classBase.Item = Item;
            // The caller's detail entity provides every filter value. Nothing is defaulted here
            // before the Filter parameters are built.
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();

            return dt;
        }
        /// <summary>
        /// Pages over view_HSPR_MaintCustDetail_Filter, keyed and ordered by IID, using the same
        /// descending flag as the other pagers in this class.
        /// </summary>
        public DataTable HSPR_MaintCustDetail_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable tmpTable = null;
            string tableName = "view_HSPR_MaintCustDetail_Filter";//表名
            string tableColumns = "*";//读取字段
            string tableKeyID = "IID";//主键字段
            int tableKeyIDDesc = 1;//1降序，2升序
            string tableSQLWhere = "";
            string tableSQLOrder = "IID";//排序字段
            int strSQLTag = 0;
            //------处理语句
            tableSQLWhere = " ";
            // The where text is a leading space plus SQLEx, untouched, so any condition must be
            // complete SQL as the paging helper expects.
            tableSQLWhere += SQLEx;

            //------调用分页存储过程，提供表名、显示字段、排序字段获得DataTable
            tmpTable = GetProcCutPages(out Counts, out pageCount, tableName, tableColumns, PageSize, PageNo, tableKeyID, tableKeyIDDesc, tableSQLWhere, tableSQLOrder, strSQLTag);
            int tp = tmpTable.Rows.Count;
            return tmpTable;
        }
        /// <summary>
        /// 获取【维修本表明细】最大编号
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <returns>long</returns>
        private long HSPR_MaintCustDetail_Base_GetMaxNum(int CommID, string strSQL)
        {
            //------将传入的变量赋初始值--------
            long rtnValue = 0;

            //------创建BLL层类实例，读取行数据-------
            RuleDataAchieve.HSPR.RDAHSPRMaintCustDetail classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCustDetail();
            // The detail number lookup uses the detail access class with CommID and an SQLEx
            // value. No MainID is set, so the number does not depend on the parent record.
            classBase.Item.CommID = CommID;
            classBase.Item.SQLEx = strSQL;

            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable Dtb = DAccess.DataTable(dbParam);
            if (Dtb.Rows.Count > 0)
            {

                try
                {
                    // A value such as "8" gives 8. A NULL or blank first cell throws inside
                    // Convert.ToInt64, is caught, and leaves the 0 set at the top.
                    rtnValue = Convert.ToInt64(Dtb.Rows[0][0].ToString());
                }
                catch
                {
                }
            }

            Dtb.Dispose();

            return rtnValue;
        }
        #endregion


        #region 【HSPR_维修本表使用材料_TbHSPRMaintCustMaterial】规则方法
        /// <summary>
        /// 添加【维修本表使用材料】
        /// </summary>
        /// <param name="Item">要添加的数据实体属性，Item.IID返回添加后生成的ID值</param>
        public void HSPR_MaintCustMaterial_Base_Insert(ref TbHSPRMaintCustMaterial Item)
        {
            // The material row's IID comes from the material table's own lookup for the entity's
            // CommID. MainID and the other fields are whatever the caller set.
            long maxNum = this.HSPR_MaintCustMaterial_Base_GetMaxNum(Item.CommID, "");
            Item.IID = maxNum;
            RuleDataAchieve.HSPR.RDAHSPRMaintCustMaterial classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCustMaterial();
            // The key is already on the entity when it is attached, so the generated IID reaches
            // both the insert parameters and the caller's ref variable.
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }

        /// <summary>
        /// 更新【维修本表使用材料】
        /// </summary>
        /// <param name="Item">要更新的数据实体属性</param>
        public void HSPR_MaintCustMaterial_Base_Update(ref TbHSPRMaintCustMaterial Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintCustMaterial classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCustMaterial();
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }

        /// <summary>
        /// The material delete receives IID, CommID and MainID, the same trio as the detail delete
        /// but without IsHandling.
        /// </summary>
        public void HSPR_MaintCustMaterial_Base_Delete(long IID, int CommID, long MainID)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintCustMaterial classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCustMaterial();
            classBase.Item.IID = IID;
            classBase.Item.CommID = CommID;
            classBase.Item.MainID = MainID;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }

        /// <summary>
        /// 【维修本表使用材料】条件筛选
        /// </summary>
        /// <param name="Item">要查找的实体属性</param>
        /// <returns>DataTable</returns>
        public DataTable HSPR_MaintCustMaterial_Base_Filter(ref TbHSPRMaintCustMaterial Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintCustMaterial classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCustMaterial();
            classBase.Item = Item;
            // The Filter parameter set is built from the caller's material entity as passed.
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();

            return dt;
        }
        public DataTable HSPR_MaintCustMaterial_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable tmpTable = null;
            // Pages over view_HSPR_MaintCustMaterial_Filter, keyed and ordered by IID.
            string tableName = "view_HSPR_MaintCustMaterial_Filter";//表名
            string tableColumns = "*";//读取字段
            string tableKeyID = "IID";//主键字段
            int tableKeyIDDesc = 1;//1降序，2升序
            string tableSQLWhere = "";
            string tableSQLOrder = "IID";//排序字段
            int strSQLTag = 0;
            //------处理语句
            tableSQLWhere = " ";
            tableSQLWhere += SQLEx;

            //------调用分页存储过程，提供表名、显示字段、排序字段获得DataTable
            tmpTable = GetProcCutPages(out Counts, out pageCount, tableName, tableColumns, PageSize, PageNo, tableKeyID, tableKeyIDDesc, tableSQLWhere, tableSQLOrder, strSQLTag);
            int tp = tmpTable.Rows.Count;
            return tmpTable;
        }
        /// <summary>
        /// 获取【维修本表使用材料】最大编号
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <returns>long</returns>
        private long HSPR_MaintCustMaterial_Base_GetMaxNum(int CommID, string strSQL)
        {
            //------将传入的变量赋初始值--------
            long rtnValue = 0;

            //------创建BLL层类实例，读取行数据-------
            RuleDataAchieve.HSPR.RDAHSPRMaintCustMaterial classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCustMaterial();
            // The number lookup for materials is scoped by CommID only.
            classBase.Item.CommID = CommID;
            classBase.Item.SQLEx = strSQL;

            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable Dtb = DAccess.DataTable(dbParam);
            if (Dtb.Rows.Count > 0)
            {

                try
                {
                    // "23" gives 23. Any conversion exception leaves rtnValue at 0.
                    rtnValue = Convert.ToInt64(Dtb.Rows[0][0].ToString());
                }
                catch
                {
                }
            }

            Dtb.Dispose();

            return rtnValue;
        }
        #endregion


        #region 【HSPR_维修回访信息_TbHSPRMaintCustReply】规则方法
        /// <summary>
        /// 添加【维修回访信息】
        /// </summary>
        /// <param name="Item">要添加的数据实体属性</param>
        public void HSPR_MaintCust_Reply_Insert(ref TbHSPRMaintCustReply Item)
        {
            // Reply inserts do not call any number lookup, so whatever IID the caller put on the
            // entity is sent unchanged.
            RuleDataAchieve.HSPR.RDAHSPRMaintCustReply classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCustReply();
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }

        /// <summary>
        /// 更新【维修回访信息】
        /// </summary>
        /// <param name="Item">要更新的数据实体属性</param>
        public void HSPR_MaintCust_Reply_Update(ref TbHSPRMaintCustReply Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintCustReply classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCustReply();
            // Update attaches the reply entity as given, with the key supplied by the caller.
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }

        /// <summary>
        /// 删除【维修回访信息】
        /// </summary>
        /// <param name="IID">表中主键字段</param>
        public void HSPR_MaintCust_Reply_Delete(long IID)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintCustReply classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCustReply();
            // Reply deletion is keyed by IID alone on a fresh Item.
            classBase.Item.IID = IID;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }

        /// <summary>
        /// 【维修回访信息】条件筛选
        /// </summary>
        /// <param name="Item">要查找的实体属性</param>
        /// <returns>DataTable</returns>
        public DataTable HSPR_MaintCust_Reply_Filter(ref TbHSPRMaintCustReply Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintCustReply classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintCustReply();
            // Reply filtering uses the caller's entity fields as the criteria source, as the other
            // filters do.
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();

            return dt;
        }
        /// <summary>
        /// 【维修回访信息】分页读取
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable HSPR_MaintCust_Reply_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable tmpTable = null;
            // Reads the base table Tb_HSPR_MaintCust_Reply rather than a view, keyed and ordered
            // by IID.
            string tableName = "Tb_HSPR_MaintCust_Reply";//表名
            string tableColumns = "*";//读取字段
            string tableKeyID = "IID";//主键字段
            int tableKeyIDDesc = 1;//1降序，2升序
            string tableSQLWhere = "";
            string tableSQLOrder = "IID";//排序字段
            int strSQLTag = 0;
            //------处理语句
            tableSQLWhere = " ";
            // SQLEx is appended after one space and passed through unchanged.
            tableSQLWhere += SQLEx;

            //------调用分页存储过程，提供表名、显示字段、排序字段获得DataTable
            tmpTable = GetProcCutPages(out Counts, out pageCount, tableName, tableColumns, PageSize, PageNo, tableKeyID, tableKeyIDDesc, tableSQLWhere, tableSQLOrder, strSQLTag);
            int tp = tmpTable.Rows.Count;
            return tmpTable;
        }
        #endregion


        #region 【HSPR_维修公共部位_TbHSPRMaintPublic】规则方法
        /// <summary>
        /// 添加【维修公共部位】
        /// </summary>
        /// <param name="Item">要添加的数据实体属性，Item.MainID返回添加后生成的ID值</param>
        public void HSPR_MaintPublic_Base_Insert(ref TbHSPRMaintPublic Item)
        {
            // The public-area record's MainID comes from the MaintPublic access class's lookup,
            // not the MaintCust one. This insert returns nothing, so the new key reaches the
            // caller only through the ref entity.
            long maxNum = this.HSPR_MaintPublic_Base_GetMaxNum(Item.CommID, "");
            Item.MainID = maxNum;
            RuleDataAchieve.HSPR.RDAHSPRMaintPublic classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintPublic();
            // Attached after MainID is set, so the insert parameters include the generated key.
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }

        /// <summary>
        /// 更新【维修公共部位】
        /// </summary>
        /// <param name="Item">要更新的数据实体属性</param>
        public void HSPR_MaintPublic_Base_Update(ref TbHSPRMaintPublic Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintPublic classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintPublic();
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbParam);
            this.Dispose();
        }

        /// <summary>
        /// 删除【维修公共部位】
        /// </summary>
        /// <param name="MainID">表中主键字段</param>
        public void HSPR_MaintPublic_Base_Delete(long MainID)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintPublic classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintPublic();
            // Only MainID is set for the public-area delete.
            classBase.Item.MainID = MainID;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbParam);
            this.Dispose();
        }

        /// <summary>
        /// 【维修公共部位】条件筛选
        /// </summary>
        /// <param name="Item">要查找的实体属性</param>
        /// <returns>DataTable</returns>
        public DataTable HSPR_MaintPublic_Base_Filter(ref TbHSPRMaintPublic Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintPublic classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintPublic();
            classBase.Item = Item;
            // The public-area filter builds the Filter set from the caller's entity, and the
            // returned table is left for the caller to dispose.
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbParam);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// Same as the filter above but with the ListFilter operation, so any difference in result
        /// shape comes from that parameter set.
        /// </summary>
        public DataTable HSPR_MaintPublic_top_Base_Filter(ref TbHSPRMaintPublic Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintPublic classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintPublic();
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.ListFilter);
            DataTable dt = DAccess.DataTable(dbParam);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 获取【维修公共部位】最大编号
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <returns>long</returns>
        private long HSPR_MaintPublic_Base_GetMaxNum(int CommID, string strSQL)
        {
            //------将传入的变量赋初始值--------
            long rtnValue = 0;

            //------创建BLL层类实例，读取行数据-------
            RuleDataAchieve.HSPR.RDAHSPRMaintPublic classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintPublic();
            // The public-area number lookup is scoped by CommID, with strSQL as the extra text.
            classBase.Item.CommID = CommID;
            classBase.Item.SQLEx = strSQL;

            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable Dtb = DAccess.DataTable(dbParam);
            if (Dtb.Rows.Count > 0)
            {

                try
                {
                    // "40" gives 40, while a NULL cell gives 0 through the swallowed
                    // FormatException.
                    rtnValue = Convert.ToInt64(Dtb.Rows[0][0].ToString());
                }
                catch
                {
                }
            }

            Dtb.Dispose();

            return rtnValue;
        }
        public DataTable HSPR_MaintPublic_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable tmpTable = null;
            // Pages over view_HSPR_MaintPublic_Filter, with MainID as both key column and order
            // column.
            string tableName = "view_HSPR_MaintPublic_Filter";//表名
            string tableColumns = "*";//读取字段
            string tableKeyID = "MainID";//主键字段
            int tableKeyIDDesc = 1;//1降序，2升序
            string tableSQLWhere = "";
            string tableSQLOrder = "MainID";//排序字段
            int strSQLTag = 0;
            //------处理语句
            tableSQLWhere = " ";
            tableSQLWhere += SQLEx;

            //------调用分页存储过程，提供表名、显示字段、排序字段获得DataTable
            tmpTable = GetProcCutPages(out Counts, out pageCount, tableName, tableColumns, PageSize, PageNo, tableKeyID, tableKeyIDDesc, tableSQLWhere, tableSQLOrder, strSQLTag);
            int tp = tmpTable.Rows.Count;
            return tmpTable;
        }

        #endregion


        #region 【HSPR_维修分摊_TbHSPRMaintShare】规则方法
        /// <summary>
        /// 添加【维修分摊】
        /// </summary>
        /// <param name="Item">要添加的数据实体属性，Item.ShareID返回添加后生成的ID值</param>
        public void HSPR_MaintShare_Insert(ref TbHSPRMaintShare Item)
        {
            // The share's ShareID comes from the share table's own lookup, scoped by the entity's
            // CommID.
            long maxNum = this.HSPR_MaintShare_GetMaxNum(Item.CommID, "");
            Item.ShareID = maxNum;
            RuleDataAchieve.HSPR.RDAHSPRMaintShare classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintShare();
            // Attached after ShareID is written, so both the insert and the caller see the
            // generated key.
            classBase.Item = Item;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }

        /// <summary>
        /// 更新【维修分摊】
        /// </summary>
        /// <param name="Item">要更新的数据实体属性</param>
        public void HSPR_MaintShare_Update(ref TbHSPRMaintShare Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintShare classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintShare();
            classBase.Item = Item;
            // Update attaches the share entity unchanged, so ShareID must already identify the
            // row.
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbParam);
            this.Dispose();
        }

        /// <summary>
        /// 删除【维修分摊】
        /// </summary>
        /// <param name="ShareID">表中主键字段</param>
        public void HSPR_MaintShare_Delete(long ShareID)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintShare classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintShare();
            // Deletion by ShareID alone on a fresh Item.
            classBase.Item.ShareID = ShareID;
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();
        }

        /// <summary>
        /// 【维修分摊】条件筛选
        /// </summary>
        /// <param name="Item">要查找的实体属性</param>
        /// <returns>DataTable</returns>
        public DataTable HSPR_MaintShare_Filter(ref TbHSPRMaintShare Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRMaintShare classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintShare();
            classBase.Item = Item;
            // The Filter parameter set comes from the caller's share entity.
            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbParam);

            this.Dispose();

            return dt;
        }
        /// <summary>
        /// 获取【维修分摊】最大编号
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <returns>long</returns>
        private long HSPR_MaintShare_GetMaxNum(int CommID, string strSQL)
        {
            //------将传入的变量赋初始值--------
            long rtnValue = 0;

            //------创建BLL层类实例，读取行数据-------
            RuleDataAchieve.HSPR.RDAHSPRMaintShare classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintShare();
            // Same lookup shape as the other tables: CommID and SQLEx set, with the first cell of
            // the first row parsed below.
            classBase.Item.CommID = CommID;
            classBase.Item.SQLEx = strSQL;

            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable Dtb = DAccess.DataTable(dbParam);
            if (Dtb.Rows.Count > 0)
            {

                try
                {
                    // "1001" gives 1001. A failed conversion is swallowed and leaves 0, which the
                    // insert then stores as ShareID.
                    rtnValue = Convert.ToInt64(Dtb.Rows[0][0].ToString());
                }
                catch
                {
                }
            }

            Dtb.Dispose();

            return rtnValue;
        }
        /// <summary>
        /// 获取【维修分摊】最大分摊编号
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <returns>string</returns>
        public string HSPR_MaintShareGetMaxNumComm(int CommID)
        {
            //------将传入的变量赋初始值--------
            string strWhere = "";

            //------创建BLL层类实例，读取行数据-------
            RuleDataAchieve.HSPR.RDAHSPRMaintShare classBase = new RuleDataAchieve.HSPR.RDAHSPRMaintShare();
            // Only CommID is set. Unlike the private lookups, no SQLEx is assigned, and the
            // GetMaxNumComm operation is requested instead of GetMaxNum.
            classBase.Item.CommID = CommID;

            KernelDev.DataAccess.DbParamters dbParam = classBase.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNumComm);
            DataTable Dtb = DAccess.DataTable(dbParam);
            if (Dtb.Rows.Count > 0)
            {
                // The first cell is returned as text without numeric parsing, so whatever format
                // the query yields reaches the caller unchanged. A NULL cell formats as an empty
                // string.
                strWhere = Dtb.Rows[0][0].ToString();
            }

            // With no rows, the method returns the empty string it started with. Both the lookup
            // table and this object are disposed before returning.
            Dtb.Dispose();
            this.Dispose();
            return strWhere;
        }

        public DataTable HSPR_MaintShare_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable tmpTable = null;
            // Pages over view_HSPR_MaintShare_Filter, keyed and ordered by ShareID.
            string tableName = "view_HSPR_MaintShare_Filter";//表名
            string tableColumns = "*";//读取字段
            string tableKeyID = "ShareID";//主键字段
            int tableKeyIDDesc = 1;//1降序，2升序
            string tableSQLWhere = "";
            string tableSQLOrder = "ShareID";//排序字段
            int strSQLTag = 0;
            //------处理语句
            tableSQLWhere = " ";
            // The final where text is a single space plus the caller's SQLEx, passed to the paging
            // helper as-is.
            tableSQLWhere += SQLEx;

            //------调用分页存储过程，提供表名、显示字段、排序字段获得DataTable
            tmpTable = GetProcCutPages(out Counts, out pageCount, tableName, tableColumns, PageSize, PageNo, tableKeyID, tableKeyIDDesc, tableSQLWhere, tableSQLOrder, strSQLTag);
            int tp = tmpTable.Rows.Count;
            return tmpTable;
        }
        #endregion

    }
}
