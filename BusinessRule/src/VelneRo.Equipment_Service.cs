/*
 * Reads and writes equipment records (archives, adjuncts, repairs, repair details, consumed
 * materials, efficacy, examination items and notices) and duty personnel records with their
 * article and change records, as part of the partial class VelneRo. The single-record methods
 * follow one path: create the table's RDA access object, put either the caller's entity or a
 * parsed key into its Item, ask it for DbParamters in one DbParamtersEnum mode, run them through
 * this.DAccess.DataTable, then call this object's Dispose. The paging methods instead pass a view
 * name, a key column and a free-text condition to GetProcCutPages. The GetMaxNum methods run the
 * GetMaxNum mode and read the first cell of the first row as a long, falling back to 0.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Equipment;
using RuleDataAchieve.HSPR;
using DBComTables.TELTEVIA;
using DBComTables.Equipment;


namespace BusinessRule
{
    /// <summary>
    /// 功能内容  ：规则处理
    /// </summary>
    public partial class VelneRo 
    {
       
        /// <summary>
        /// 用途：
        ///  <para>分页查询设备表</para>
        /// </summary>
        /// <param name="pageCount">返回参数。总共有多少页</param>
        /// <param name="Counts">返回参数。返回结果集总共记录数</param>
        /// <param name="SQLEx">查询条件。不带WHERE关键字</param>
        /// <param name="PageNo">查询页码</param>
        /// <param name="PageSize">每页记录数</param>
        public DataTable Equipment_Archives_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            // Sets up paging for the equipment archive. The view is queried with every column, and
            // EquipmentCode is both the key and the partition column. Ascs 1 and OrderType 0 are
            // passed on unchanged, and GetProcCutPages decides what they mean. dt starts null and
            // is replaced by whatever GetProcCutPages returns.
            DataTable dt = null;
            string ViewName = "view_Equipment_Archives_Filter";
            string Fields = "*";
            string PKeys = "EquipmentCode";
            int Ascs = 1;
            string Querys = "";
            string PartKey = "EquipmentCode";
            int OrderType = 0;
            // SQLEx is a bare condition without the WHERE keyword, and one space is put in front
            // of it. A null SQLEx still gives a single space, because C# string concatenation
            // treats null as empty. For example, "EquipmentCode like 'A%'" becomes " EquipmentCode
            // like 'A%'". The text is passed on as it is, so its content is entirely the caller's.
            Querys = " " + SQLEx;
            // Watch the argument order. Counts fills the first out slot and pageCount the second,
            // which is the reverse of this method's own signature, and PageSize comes before
            // PageNo. Swapping them while editing would quietly exchange the total row count with
            // the page count, or the page size with the page number. Unlike the single-record
            // methods, the paging methods call no Dispose.
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, Fields, PageSize, PageNo, PKeys, Ascs, Querys, PartKey, OrderType);
            return dt;

        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_附件表，插入记录</para>
        /// </summary>
        /// <param name="Item">E:装备_附件表实体</param> 
        public void Equipment_Adjunct_Insert(ref TbEquipmentAdjunct Item)
        {
            // A new access object is created on each call, so nothing from an earlier insert
            // carries into this one.
            RDAEquipmentAdjunct RDA = new RDAEquipmentAdjunct();
            RDA.Item = Item;

            // Insert mode makes the access object turn the Item's fields into insert parameters.
            // The same object and entity give update, delete or filter parameters when a different
            // DbParamtersEnum value is passed.
            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Insert);
            // The table the insert returns is kept in dt but not returned, so callers get no
            // result rows. Item is passed by ref, but this method never assigns it a new value.
            DataTable dt = this.DAccess.DataTable(sqlParams);
            // Dispose is called on this VelneRo instance after the statement has run. Every public
            // Insert, Update, Delete, Filter and Sum method here ends the same way, so it runs
            // once for each such call.
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_附件表，更新记录</para>
        /// </summary>
        /// <param name="Item">E:装备_附件表实体</param>
        public void Equipment_Adjunct_Update(ref TbEquipmentAdjunct Item)
        {
            // This has the same shape as the insert above, and only the Update mode differs. Which
            // row changes therefore depends on how the access object builds its update parameters
            // from Item.
            RDAEquipmentAdjunct RDA = new RDAEquipmentAdjunct();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_附件表，删除记录</para>
        /// </summary>
        /// <param name="IID">唯一编码</param>
        public void Equipment_Adjunct_Delete( string IID)
        {
            RDAEquipmentAdjunct RDA = new RDAEquipmentAdjunct();
            // Only IID is set, on the Item the new access object already holds. long.Parse throws
            // FormatException for non-numeric text, ArgumentNullException for null and
            // OverflowException outside the long range, and each of these happens before any
            // database call.
            RDA.Item.IID =long.Parse(IID);

            // Delete mode builds its parameters from that Item, whose other fields keep whatever
            // values the new access object gave them.
            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_附件表，装载</para>
        /// </summary>
        /// <param name="Item">通过查询参数</param>
        public DataTable Equipment_Adjunct_Filter(ref TbEquipmentAdjunct Item)
        {
            RDAEquipmentAdjunct RDA = new RDAEquipmentAdjunct();
            RDA.Item = Item;

            // Filter mode passes the caller's whole entity as query input, and the access object's
            // Filter parameters decide which fields narrow the result.
            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();

            // The table is read before Dispose runs and is then returned, so the caller receives
            // it to use and release.
            return dt;

        }


        /// <summary>
        /// 用途：
        ///  <para>分页查询E:装备_附件表</para>
        /// </summary>
        /// <param name="pageCount">返回参数。总共有多少页</param>
        /// <param name="Counts">返回参数。返回结果集总共记录数</param>
        /// <param name="SQLEx">查询条件。不带WHERE关键字</param>
        /// <param name="PageNo">查询页码</param>
        /// <param name="PageSize">每页记录数</param>
        public DataTable Equipment_Adjunct_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            // Adjunct paging uses IID as both the key and the partition column, with ascending
            // flag 1 and the same argument layout as the equipment archive paging above.
            string ViewName = "view_Equipment_Adjunct_Filter";
            string Fields = "*";
            string PKeys = "IID";
            int Ascs = 1;
            string Querys = "";
            string PartKey = "IID";
            int OrderType = 0;
            Querys = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, Fields, PageSize, PageNo, PKeys, Ascs, Querys, PartKey, OrderType);
            return dt;

        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_设备维修表，插入记录</para>
        /// </summary>
        /// <param name="Item">E:装备_设备维修表实体</param> 
        public void Equipment_Service_Insert(ref TbEquipmentService Item)
        {
            // Repair records take the same insert path, with RDAEquipmentService building the
            // parameters.
            RDAEquipmentService RDA = new RDAEquipmentService();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_设备维修表，更新记录</para>
        /// </summary>
        /// <param name="Item">E:装备_设备维修表实体</param>
        public void Equipment_Service_Update(ref TbEquipmentService Item)
        {
            RDAEquipmentService RDA = new RDAEquipmentService();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_设备维修表，删除记录</para>
        /// </summary>
        /// <param name="ServiceID">ServiceID</param>
        public void Equipment_Service_Delete(string ServiceID)
        {
            RDAEquipmentService RDA = new RDAEquipmentService();
            // A repair record is addressed by ServiceID parsed as long. Text such as "12a" throws
            // FormatException before the database is reached.
            RDA.Item.ServiceID = long.Parse(ServiceID);

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_设备维修表，装载</para>
        /// </summary>
        /// <param name="Item">通过查询参数</param>
        public DataTable Equipment_Service_Filter(ref TbEquipmentService Item)
        {
            RDAEquipmentService RDA = new RDAEquipmentService();
            RDA.Item = Item;

            // Loads repair records in Filter mode. The next method sends the same entity in
            // ListFilter mode instead.
            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();

            return dt;

        }
        /// <summary>
        /// 带变量装载_获取最新条记录
        /// </summary>
        /// <param name="Item">通过查询参数</param>
        public DataTable Equipment_Service_top_Filter(ref TbEquipmentService Item)
        {
            RDAEquipmentService RDA = new RDAEquipmentService();
            RDA.Item = Item;

            // This uses the same entity and access class as Equipment_Service_Filter, and the only
            // difference is DbParamtersEnum.ListFilter. Any difference between the two results
            // therefore comes entirely from how RDAEquipmentService builds that mode.
            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.ListFilter);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();

            return dt;

        }

        /// <summary>
        /// 用途：
        ///  <para>分页查询E:装备_设备维修表</para>
        /// </summary>
        /// <param name="pageCount">返回参数。总共有多少页</param>
        /// <param name="Counts">返回参数。返回结果集总共记录数</param>
        /// <param name="SQLEx">查询条件。不带WHERE关键字</param>
        /// <param name="PageNo">查询页码</param>
        /// <param name="PageSize">每页记录数</param>
        public DataTable Equipment_Service_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            // Repair paging reads view_Equipment_Service_Filter, keyed and partitioned by
            // ServiceID.
            string ViewName = "view_Equipment_Service_Filter";
            string Fields = "*";
            string PKeys = "ServiceID";
            int Ascs = 1;
            string Querys = "";
            string PartKey = "ServiceID";
            int OrderType = 0;
            Querys = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, Fields, PageSize, PageNo, PKeys, Ascs, Querys, PartKey, OrderType);
            return dt;

        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_设备维修明细表，汇总记录</para>
        /// </summary>
        /// <param name="Item">通过查询汇总参数</param>
        public DataTable Equipment_ServiceDetail_Sum(ref TbEquipmentServiceDetail Item)
        {
            RDAEquipmentServiceDetail RDA = new RDAEquipmentServiceDetail();
            RDA.Item = Item;

            // The repair detail summary uses the ListFilter mode of RDAEquipmentServiceDetail
            // rather than a separate sum mode. Any totals come from how that class builds its
            // ListFilter parameters.
            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.ListFilter);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();

            return dt;

        }

        /// <summary>
        ///  <para>最大值获取</para>
        /// </summary>
        /// <param name="strSQL">查询变量字符串</param>
        /// <returns>long</returns>
        private long m_Equipment_Service_GetMaxNum(string strSQL)
        {
            // The result starts at 0 and stays 0 when no row comes back or the first cell can't be
            // converted. A caller therefore gets 0 both for an empty table and for a stored
            // maximum of 0.
            long lngResult=0;
            RDAEquipmentService RDA = new RDAEquipmentService();
            // Only SQLEx is set on the Item, and the access object puts that string into the
            // GetMaxNum parameters it builds.
            RDA.Item.SQLEx = strSQL;
            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt=this.DAccess.DataTable(sqlParams);
            // With no rows the conversion is skipped and 0 is returned.
            if( dt.Rows.Count>0)
            {
                try
                {
                    // The first column of the first row is turned into text and then parsed. A
                    // cell of 42 gives "42" and then 42. A DBNull gives an empty string, and a
                    // decimal such as 3.5 gives "3.5"; both make Convert.ToInt64 throw
                    // FormatException, which the empty catch absorbs, leaving 0.
                    lngResult = System.Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the table is disposed here. Unlike the public Equipment_Service_GetMaxNum
            // below, this private copy doesn't call the object's Dispose.
            dt.Dispose();
            return lngResult;
        }
        /// <summary>
        ///  <para>最大值获取</para>
        /// </summary>
        /// <param name="strSQL">查询变量字符串</param>
        /// <returns>System.Int64</returns>
        public long Equipment_Service_GetMaxNum(string strSQL)
        {
            // This repeats the logic of m_Equipment_Service_GetMaxNum instead of calling it, and
            // adds only the call to this object's Dispose. A change to the parsing has to be made
            // in both copies.
            long lngResult=0;
            RDAEquipmentService RDA = new RDAEquipmentService();
            RDA.Item.SQLEx = strSQL;
            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt=this.DAccess.DataTable(sqlParams);
            if( dt.Rows.Count>0)
            {
                try
                {
                    lngResult = System.Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            // The object's Dispose runs after dt.Dispose and before the value is returned.
            // lngResult is a plain long, so neither call affects it.
            Dispose();
            return lngResult;
        }

        /// <summary>
        /// 用途：
        ///  <para>E:装备_维修消耗物品表，插入记录</para>
        /// </summary>
        /// <param name="Item">E:装备_维修消耗物品表实体</param> 
        public void Equipment_ServiceMaterial_Insert(ref TbEquipmentServiceMaterial Item)
        {
            // Materials consumed in a repair are written through RDAEquipmentServiceMaterial, with
            // IID as the key for deleting and paging.
            RDAEquipmentServiceMaterial RDA = new RDAEquipmentServiceMaterial();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_维修消耗物品表，更新记录</para>
        /// </summary>
        /// <param name="Item">E:装备_维修消耗物品表实体</param>
        public void Equipment_ServiceMaterial_Update(ref TbEquipmentServiceMaterial Item)
        {
            RDAEquipmentServiceMaterial RDA = new RDAEquipmentServiceMaterial();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_维修消耗物品表，删除记录</para>
        /// </summary>
        /// <param name="IID">IID</param>
        public void Equipment_ServiceMaterial_Delete( string IID)
        {
            RDAEquipmentServiceMaterial RDA = new RDAEquipmentServiceMaterial();
            // IID is parsed as long here, whereas Equipment_ServiceDetail_Delete parses its IID as
            // int.
            RDA.Item.IID =long.Parse(IID);

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_维修消耗物品表，装载</para>
        /// </summary>
        /// <param name="Item">通过查询参数</param>
        public DataTable Equipment_ServiceMaterial_Filter(ref TbEquipmentServiceMaterial Item)
        {
            RDAEquipmentServiceMaterial RDA = new RDAEquipmentServiceMaterial();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();

            return dt;

        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_维修消耗物品表，汇总记录</para>
        /// </summary>
        /// <param name="Item">通过查询汇总参数</param>
        public DataTable Equipment_ServiceMaterial_Sum(ref TbEquipmentServiceMaterial Item)
        {
            RDAEquipmentServiceMaterial RDA = new RDAEquipmentServiceMaterial();
            RDA.Item = Item;

            // Like the repair detail summary, the material summary uses its access class's
            // ListFilter mode. Passing Filter here instead would give the same plain load as
            // Equipment_ServiceMaterial_Filter.
            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.ListFilter);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();

            return dt;

        }

        /// <summary>
        /// 用途：
        ///  <para>分页查询E:装备_维修消耗物品表</para>
        /// </summary>
        /// <param name="pageCount">返回参数。总共有多少页</param>
        /// <param name="Counts">返回参数。返回结果集总共记录数</param>
        /// <param name="SQLEx">查询条件。不带WHERE关键字</param>
        /// <param name="PageNo">查询页码</param>
        /// <param name="PageSize">每页记录数</param>
        public DataTable Equipment_ServiceMaterial_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            // Material paging reads view_Equipment_ServiceMaterial_Filter, with IID as the key and
            // partition column.
            string ViewName = "view_Equipment_ServiceMaterial_Filter";
            string Fields = "*";
            string PKeys = "IID";
            int Ascs = 1;
            string Querys = "";
            string PartKey = "IID";
            int OrderType = 0;
            Querys = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, Fields, PageSize, PageNo, PKeys, Ascs, Querys, PartKey, OrderType);
            return dt;

        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_设备维修明细表，插入记录</para>
        /// </summary>
        /// <param name="Item">E:装备_设备维修明细表实体</param> 
        public void Equipment_ServiceDetail_Insert(ref TbEquipmentServiceDetail Item)
        {
            RDAEquipmentServiceDetail RDA = new RDAEquipmentServiceDetail();
            // Repair detail rows are inserted through RDAEquipmentServiceDetail, the same class
            // the Sum method above uses.
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_设备维修明细表，更新记录</para>
        /// </summary>
        /// <param name="Item">E:装备_设备维修明细表实体</param>
        public void Equipment_ServiceDetail_Update(ref TbEquipmentServiceDetail Item)
        {
            RDAEquipmentServiceDetail RDA = new RDAEquipmentServiceDetail();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_设备维修明细表，删除记录</para>
        /// </summary>
        /// <param name="IID">IID</param>
        public void Equipment_ServiceDetail_Delete( string IID)
        {
            RDAEquipmentServiceDetail RDA = new RDAEquipmentServiceDetail();
            // The detail key is parsed with int.Parse, so values above 2147483647, such as
            // "3000000000", throw OverflowException. The long.Parse used in the other delete
            // methods would accept them.
            RDA.Item.IID = int.Parse(IID);

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_设备维修明细表，装载</para>
        /// </summary>
        /// <param name="Item">通过查询参数</param>
        public DataTable Equipment_ServiceDetail_Filter(ref TbEquipmentServiceDetail Item)
        {
            RDAEquipmentServiceDetail RDA = new RDAEquipmentServiceDetail();
            RDA.Item = Item;

            // Uses Filter mode on RDAEquipmentServiceDetail, while the Sum method earlier sends
            // the same entity type in ListFilter mode.
            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();

            return dt;

        }


        /// <summary>
        /// 用途：
        ///  <para>分页查询E:装备_设备维修明细表</para>
        /// </summary>
        /// <param name="pageCount">返回参数。总共有多少页</param>
        /// <param name="Counts">返回参数。返回结果集总共记录数</param>
        /// <param name="SQLEx">查询条件。不带WHERE关键字</param>
        /// <param name="PageNo">查询页码</param>
        /// <param name="PageSize">每页记录数</param>
        public DataTable Equipment_ServiceDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            // Detail paging uses IID as the key and partition column, with ascending flag 1.
            string ViewName = "view_Equipment_ServiceDetail_Filter";
            string Fields = "*";
            string PKeys = "IID";
            int Ascs = 1;
            string Querys = "";
            string PartKey = "IID";
            int OrderType = 0;
            Querys = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, Fields, PageSize, PageNo, PKeys, Ascs, Querys, PartKey, OrderType);
            return dt;

        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_疗效记录表，插入记录</para>
        /// </summary>
        /// <param name="Item">E:装备_疗效记录表实体</param> 
        public void Equipment_Efficacy_Insert(ref TbEquipmentEfficacy Item)
        {
            // Efficacy records take the same insert path through RDAEquipmentEfficacy.
            RDAEquipmentEfficacy RDA = new RDAEquipmentEfficacy();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_疗效记录表，更新记录</para>
        /// </summary>
        /// <param name="Item">E:装备_疗效记录表实体</param>
        public void Equipment_Efficacy_Update(ref TbEquipmentEfficacy Item)
        {
            RDAEquipmentEfficacy RDA = new RDAEquipmentEfficacy();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_疗效记录表，删除记录</para>
        /// </summary>
        /// <param name="IID">唯一编码</param>
        public void Equipment_Efficacy_Delete( string IID)
        {
            RDAEquipmentEfficacy RDA = new RDAEquipmentEfficacy();
            // An efficacy record is deleted by its IID parsed as long. Null or empty text throws
            // before any query runs.
            RDA.Item.IID =long.Parse(IID);

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_疗效记录表，装载</para>
        /// </summary>
        /// <param name="Item">通过查询参数</param>
        public DataTable Equipment_Efficacy_Filter(ref TbEquipmentEfficacy Item)
        {
            RDAEquipmentEfficacy RDA = new RDAEquipmentEfficacy();
            RDA.Item = Item;

            // Loads efficacy records in Filter mode from the caller's entity.
            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();

            return dt;

        }


        /// <summary>
        /// 用途：
        ///  <para>分页查询E:装备_疗效记录表</para>
        /// </summary>
        /// <param name="pageCount">返回参数。总共有多少页</param>
        /// <param name="Counts">返回参数。返回结果集总共记录数</param>
        /// <param name="SQLEx">查询条件。不带WHERE关键字</param>
        /// <param name="PageNo">查询页码</param>
        /// <param name="PageSize">每页记录数</param>
        public DataTable Equipment_Efficacy_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            // Efficacy paging reads view_Equipment_Efficacy_Filter, keyed and partitioned by IID.
            string ViewName = "view_Equipment_Efficacy_Filter";
            string Fields = "*";
            string PKeys = "IID";
            int Ascs = 1;
            string Querys = "";
            string PartKey = "IID";
            int OrderType = 0;
            Querys = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, Fields, PageSize, PageNo, PKeys, Ascs, Querys, PartKey, OrderType);
            return dt;

        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_检定项目，插入记录</para>
        /// </summary>
        /// <param name="Item">E:装备_检定项目实体</param> 
        public void Equipment_ExamineItem_Insert(ref TbEquipmentExamineItem Item)
        {
            // Examination items are written through RDAEquipmentExamineItem. Their key for
            // deleting and paging is ItemID rather than IID.
            RDAEquipmentExamineItem RDA = new RDAEquipmentExamineItem();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_检定项目，更新记录</para>
        /// </summary>
        /// <param name="Item">E:装备_检定项目实体</param>
        public void Equipment_ExamineItem_Update(ref TbEquipmentExamineItem Item)
        {
            RDAEquipmentExamineItem RDA = new RDAEquipmentExamineItem();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_检定项目，删除记录</para>
        /// </summary>
        /// <param name="ItemID">检定项目ID</param>
        public void Equipment_ExamineItem_Delete( string ItemID)
        {
            RDAEquipmentExamineItem RDA = new RDAEquipmentExamineItem();
            // ItemID is parsed as long and is the only field set before Delete mode builds its
            // parameters.
            RDA.Item.ItemID =long.Parse(ItemID);

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_检定项目，装载</para>
        /// </summary>
        /// <param name="Item">通过查询参数</param>
        public DataTable Equipment_ExamineItem_Filter(ref TbEquipmentExamineItem Item)
        {
            RDAEquipmentExamineItem RDA = new RDAEquipmentExamineItem();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();

            return dt;

        }


        /// <summary>
        /// 用途：
        ///  <para>分页查询E:装备_检定项目</para>
        /// </summary>
        /// <param name="pageCount">返回参数。总共有多少页</param>
        /// <param name="Counts">返回参数。返回结果集总共记录数</param>
        /// <param name="SQLEx">查询条件。不带WHERE关键字</param>
        /// <param name="PageNo">查询页码</param>
        /// <param name="PageSize">每页记录数</param>
        public DataTable Equipment_ExamineItem_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            // Examination item paging uses ItemID as the key and partition column.
            string ViewName = "view_Equipment_ExamineItem_Filter";
            string Fields = "*";
            string PKeys = "ItemID";
            int Ascs = 1;
            string Querys = "";
            string PartKey = "ItemID";
            int OrderType = 0;
            Querys = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, Fields, PageSize, PageNo, PKeys, Ascs, Querys, PartKey, OrderType);
            return dt;

        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_检测通知单，插入记录</para>
        /// </summary>
        /// <param name="Item">E:装备_检测通知单实体</param> 
        public void Equipment_Examine_Insert(ref TbEquipmentExamine Item)
        {
            // Examination notices go through RDAEquipmentExamine and are keyed by ExamineID.
            RDAEquipmentExamine RDA = new RDAEquipmentExamine();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_检测通知单，更新记录</para>
        /// </summary>
        /// <param name="Item">E:装备_检测通知单实体</param>
        public void Equipment_Examine_Update(ref TbEquipmentExamine Item)
        {
            RDAEquipmentExamine RDA = new RDAEquipmentExamine();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_检测通知单，删除记录</para>
        /// </summary>
        /// <param name="ExamineID">检测通知单ID</param>
        public void Equipment_Examine_Delete( string ExamineID)
        {
            RDAEquipmentExamine RDA = new RDAEquipmentExamine();
            // ExamineID is parsed as long. A parse failure leaves the table untouched, because the
            // exception comes before DAccess is called.
            RDA.Item.ExamineID =long.Parse(ExamineID);

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>E:装备_检测通知单，装载</para>
        /// </summary>
        /// <param name="Item">通过查询参数</param>
        public DataTable Equipment_Examine_Filter(ref TbEquipmentExamine Item)
        {
            RDAEquipmentExamine RDA = new RDAEquipmentExamine();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();

            return dt;

        }

        /// <summary>
        ///  <para>最大值获取</para>
        /// </summary>
        /// <param name="strSQL">查询变量字符串</param>
        /// <returns>long</returns>
        private long Equipment_Examine_GetMaxNum(string strSQL)
        {
            // A private maximum lookup for examination notices, with the same fallback to 0 as the
            // repair version. It disposes only the result table and doesn't call this object's
            // Dispose.
            long lngResult=0;
            RDAEquipmentExamine RDA = new RDAEquipmentExamine();
            RDA.Item.SQLEx = strSQL;
            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt=this.DAccess.DataTable(sqlParams);
            if( dt.Rows.Count>0)
            {
                try
                {
                    // Uses the same text-then-parse conversion, so a DBNull, a fractional value or
                    // a number outside the long range all end in 0.
                    lngResult = System.Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            return lngResult;
        }
        /// <summary>
        /// 用途：
        ///  <para>分页查询E:装备_检测通知单</para>
        /// </summary>
        /// <param name="pageCount">返回参数。总共有多少页</param>
        /// <param name="Counts">返回参数。返回结果集总共记录数</param>
        /// <param name="SQLEx">查询条件。不带WHERE关键字</param>
        /// <param name="PageNo">查询页码</param>
        /// <param name="PageSize">每页记录数</param>
        public DataTable Equipment_Examine_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            // Examination notice paging is keyed and partitioned by ExamineID.
            string ViewName = "view_Equipment_Examine_Filter";
            string Fields = "*";
            string PKeys = "ExamineID";
            int Ascs = 1;
            string Querys = "";
            string PartKey = "ExamineID";
            int OrderType = 0;
            Querys = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, Fields, PageSize, PageNo, PKeys, Ascs, Querys, PartKey, OrderType);
            return dt;

        }


        /// <summary>
        /// 用途：
        ///  <para>H.H:人力资源_值班人员表，插入记录</para>
        /// </summary>
        /// <param name="Item">H.H:人力资源_值班人员表实体</param> 
        public void HSPR_SecurityPersonnel_Insert(ref TbHSPRSecurityPersonnel Item)
        {
            // Duty personnel records use RDAHSPRSecurityPersonnel from the HSPR namespace, with
            // the same insert flow as the equipment tables.
            RDAHSPRSecurityPersonnel RDA = new RDAHSPRSecurityPersonnel();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>H.H:人力资源_值班人员表，更新记录</para>
        /// </summary>
        /// <param name="Item">H.H:人力资源_值班人员表实体</param>
        public void HSPR_SecurityPersonnel_Update(ref TbHSPRSecurityPersonnel Item)
        {
            RDAHSPRSecurityPersonnel RDA = new RDAHSPRSecurityPersonnel();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>H.H:人力资源_值班人员表，删除记录</para>
        /// </summary>
        /// <param name="PerID">PerID</param>
        public void HSPR_SecurityPersonnel_Delete(string PerID)
        {
            RDAHSPRSecurityPersonnel RDA = new RDAHSPRSecurityPersonnel();
            // PerID is the personnel key. The DeleteMain methods for articles and changes below
            // take a key with the same name and type.
            RDA.Item.PerID = long.Parse(PerID);

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>H.H:人力资源_值班人员表，装载</para>
        /// </summary>
        /// <param name="Item">通过查询参数</param>
        public DataTable HSPR_SecurityPersonnel_Filter(ref TbHSPRSecurityPersonnel Item)
        {
            RDAHSPRSecurityPersonnel RDA = new RDAHSPRSecurityPersonnel();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Filter);
            // Loads duty personnel in Filter mode.
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();

            return dt;

        }


        /// <summary>
        /// 用途：
        ///  <para>分页查询H.H:人力资源_值班人员表</para>
        /// </summary>
        /// <param name="pageCount">返回参数。总共有多少页</param>
        /// <param name="Counts">返回参数。返回结果集总共记录数</param>
        /// <param name="SQLEx">查询条件。不带WHERE关键字</param>
        /// <param name="PageNo">查询页码</param>
        /// <param name="PageSize">每页记录数</param>
        public DataTable HSPR_SecurityPersonnel_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            // Personnel paging reads view_HSPR_SecurityPersonnel_Filter, keyed by PerID, with
            // ascending flag 1.
            string ViewName = "view_HSPR_SecurityPersonnel_Filter";
            string Fields = "*";
            string PKeys = "PerID";
            int Ascs = 1;
            string Querys = "";
            string PartKey = "PerID";
            int OrderType = 0;
            Querys = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, Fields, PageSize, PageNo, PKeys, Ascs, Querys, PartKey, OrderType);
            return dt;

        }

        /// <summary>
        ///  <para>最大值获取</para>
        /// </summary>
        /// <param name="strSQL">查询变量字符串</param>
        /// <returns>long</returns>
        private long m_HSPR_SecurityPersonnel_GetMaxNum(string strSQL)
        {
            // A private personnel maximum lookup with the same logic as
            // m_Equipment_Service_GetMaxNum, except that RDAHSPRSecurityPersonnel builds the
            // parameters. It does not call Dispose on the object.
            long lngResult=0;
            RDAHSPRSecurityPersonnel RDA = new RDAHSPRSecurityPersonnel();
            RDA.Item.SQLEx = strSQL;
            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt=this.DAccess.DataTable(sqlParams);
            if( dt.Rows.Count>0)
            {
                try
                {
                    lngResult = System.Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            return lngResult;
        }
        /// <summary>
        ///  <para>最大值获取</para>
        /// </summary>
        /// <param name="strSQL">查询变量字符串</param>
        /// <returns>System.Int64</returns>
        public long HSPR_SecurityPersonnel_GetMaxNum(string strSQL)
        {
            // The public counterpart repeats the private body and adds the call to this object's
            // Dispose.
            long lngResult=0;
            RDAHSPRSecurityPersonnel RDA = new RDAHSPRSecurityPersonnel();
            RDA.Item.SQLEx = strSQL;
            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt=this.DAccess.DataTable(sqlParams);
            if( dt.Rows.Count>0)
            {
                try
                {
                    // The cell's text must be a whole number within the long range. Anything else
                    // is absorbed by the catch, and the result stays 0.
                    lngResult = System.Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            Dispose();
            return lngResult;
        }

        /// <summary>
        /// 用途：
        ///  <para>H.H:人力资源_人员经历记录表，插入记录</para>
        /// </summary>
        /// <param name="Item">H.H:人力资源_人员经历记录表实体</param> 
        public void HSPR_PersonnelArticle_Insert(ref TbHSPRPersonnelArticle Item)
        {
            // Personnel article records use RDAHSPRPersonnelArticle. Single deletes are keyed by
            // ArtID, and DeleteMain by PerID.
            RDAHSPRPersonnelArticle RDA = new RDAHSPRPersonnelArticle();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>H.H:人力资源_人员经历记录表，更新记录</para>
        /// </summary>
        /// <param name="Item">H.H:人力资源_人员经历记录表实体</param>
        public void HSPR_PersonnelArticle_Update(ref TbHSPRPersonnelArticle Item)
        {
            RDAHSPRPersonnelArticle RDA = new RDAHSPRPersonnelArticle();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>H.H:人力资源_人员经历记录表，删除记录</para>
        /// </summary>
        /// <param name="ArtID">经历ID</param>
        public void HSPR_PersonnelArticle_Delete( string ArtID)
        {
            RDAHSPRPersonnelArticle RDA = new RDAHSPRPersonnelArticle();
            // Deletes one article by its ArtID parsed as long.
            RDA.Item.ArtID =long.Parse(ArtID);

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }
        /// <summary>
        /// Deletes by PerID instead of ArtID. The Item gets only the person key and DeleteMain mode
        /// builds the parameters, so that mode decides which article rows are removed. A PerID that
        /// isn't a long in text form throws before the query runs.
        /// </summary>
        public void HSPR_PersonnelArticle_DeleteMain(string PerID)
        {
            RDAHSPRPersonnelArticle RDA = new RDAHSPRPersonnelArticle();
            RDA.Item.PerID = long.Parse(PerID);

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.DeleteMain);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }

        /// <summary>
        /// 用途：
        ///  <para>H.H:人力资源_人员经历记录表，装载</para>
        /// </summary>
        /// <param name="Item">通过查询参数</param>
        public DataTable HSPR_PersonnelArticle_Filter(ref TbHSPRPersonnelArticle Item)
        {
            RDAHSPRPersonnelArticle RDA = new RDAHSPRPersonnelArticle();
            RDA.Item = Item;

            // Loads articles in Filter mode from the caller's entity.
            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();

            return dt;

        }


        /// <summary>
        /// 用途：
        ///  <para>分页查询H.H:人力资源_人员经历记录表</para>
        /// </summary>
        /// <param name="pageCount">返回参数。总共有多少页</param>
        /// <param name="Counts">返回参数。返回结果集总共记录数</param>
        /// <param name="SQLEx">查询条件。不带WHERE关键字</param>
        /// <param name="PageNo">查询页码</param>
        /// <param name="PageSize">每页记录数</param>
        public DataTable HSPR_PersonnelArticle_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable dt = null;
            // Article paging reads view_HSPR_PersonnelArticle_Filter, keyed and partitioned by
            // ArtID.
            string ViewName = "view_HSPR_PersonnelArticle_Filter";
            string Fields = "*";
            string PKeys = "ArtID";
            // This is the only paging method here that passes Ascs 0; every other one passes 1.
            // GetProcCutPages decides what that changes, so keep the value in mind when copying
            // this block.
            int Ascs = 0;
            string Querys = "";
            string PartKey = "ArtID";
            int OrderType = 0;
            Querys = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, Fields, PageSize, PageNo, PKeys, Ascs, Querys, PartKey, OrderType);
            return dt;

        }

        /// <summary>
        /// 用途：
        ///  <para>H.H:人力资源_人员变动记录表，插入记录</para>
        /// </summary>
        /// <param name="Item">H.H:人力资源_人员变动记录表实体</param> 
        public void HSPR_PersonnelChange_Insert(ref TbHSPRPersonnelChange Item)
        {
            // Personnel change records use RDAHSPRPersonnelChange. Single deletes are keyed by
            // ChangeID, and DeleteMain by PerID.
            RDAHSPRPersonnelChange RDA = new RDAHSPRPersonnelChange();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>H.H:人力资源_人员变动记录表，更新记录</para>
        /// </summary>
        /// <param name="Item">H.H:人力资源_人员变动记录表实体</param>
        public void HSPR_PersonnelChange_Update(ref TbHSPRPersonnelChange Item)
        {
            RDAHSPRPersonnelChange RDA = new RDAHSPRPersonnelChange();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }


        /// <summary>
        /// 用途：
        ///  <para>H.H:人力资源_人员变动记录表，删除记录</para>
        /// </summary>
        /// <param name="ChangeID">ChangeID</param>
        public void HSPR_PersonnelChange_Delete( string ChangeID)
        {
            RDAHSPRPersonnelChange RDA = new RDAHSPRPersonnelChange();
            // ChangeID is parsed as long and is the only field set.
            RDA.Item.ChangeID =long.Parse(ChangeID);

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }
        /// <summary>
        /// Works like HSPR_PersonnelArticle_DeleteMain but on change records. PerID goes into the
        /// Item, and DeleteMain mode builds the statement.
        /// </summary>
        public void HSPR_PersonnelChange_DeleteMain(string PerID)
        {
            RDAHSPRPersonnelChange RDA = new RDAHSPRPersonnelChange();
            RDA.Item.PerID = long.Parse(PerID);

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.DeleteMain);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            Dispose();
        }

        /// <summary>
        /// 用途：
        ///  <para>H.H:人力资源_人员变动记录表，装载</para>
        /// </summary>
        /// <param name="Item">通过查询参数</param>
        public DataTable HSPR_PersonnelChange_Filter(ref TbHSPRPersonnelChange Item)
        {
            RDAHSPRPersonnelChange RDA = new RDAHSPRPersonnelChange();
            RDA.Item = Item;

            DbParamters sqlParams = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = this.DAccess.DataTable(sqlParams);
            // The table is captured before Dispose and then returned, as in the other Filter
            // methods.
            Dispose();

            return dt;

        }


    }

}
