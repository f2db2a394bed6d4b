/*
 * Reads and writes personnel records (pay levels, pay item meanings, insurance types, protective
 * material sets, material types and items, holidays, check days, attendance statistics, shift
 * details and certificates) by turning each call into one database command. Most methods hand an
 * entity or a single key to a matching RDA access object. They ask that object for a DbParamters
 * bundle in one mode (Insert, Update, JoinUpdate, Delete or Filter) and pass it to DAccess: Excute
 * for writes, DataTable for reads. Other methods build a DbParamters by hand for a named stored
 * procedure, listing argument names in ProcParamters in the same order as the Add calls. The three
 * paged queries fill fixed view, sort and key settings and defer to GetProcCutPages. Every method
 * except those paged queries ends by calling this.Dispose() after its single data call.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using BusinessRule;
using RuleDataAchieve;
using RuleDataAchieve.Personnel;
using DBComTables.Personnel;
namespace BusinessRule
{
    /// <summary>
    /// 规则类
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 添加员工工资级别资料
        /// </summary>
        /// <param name="Item">员工工资级别资料表实体</param>
        public void Personnel_PayLevel_Base_Insert(ref TbPersonnelPayLevel Item)
        {
            //封装数据访问类
            RDAPersonnelPayLevel RDA = new RDAPersonnelPayLevel();
            // The caller's entity goes to the access object as is, and the Insert parameter list
            // is derived from its fields. The method never reassigns Item, so the ref leaves the
            // caller's variable pointing where it did.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Insert);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 修改员工工资级别资料
        /// </summary>
        /// <param name="Item">员工工资级别资料表实体</param>
        public void Personnel_PayLevel_Base_Update(ref TbPersonnelPayLevel Item)
        {
            //封装数据访问类
            RDAPersonnelPayLevel RDA = new RDAPersonnelPayLevel();
            // Same steps as the insert above with only the mode changed to Update. Which row
            // changes is decided by the key fields already set on Item and by the access object's
            // Update command.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Update);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 批量修改员工工资级别资料
        /// </summary>
        /// <param name="Item">员工工资级别资料表实体</param>
        public void Personnel_PayLevel_Base_JoinUpdate(ref TbPersonnelPayLevel Item)
        {
            //封装数据访问类
            RDAPersonnelPayLevel RDA = new RDAPersonnelPayLevel();
            // JoinUpdate is requested only for pay levels in this file. The entity's fields are
            // the sole input, so any batch criteria must already be on Item before the call.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.JoinUpdate);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 删除员工工资级别资料
        /// </summary>
        /// <param name="PayLevelCode">员工工资级别编码</param>
        public void Personnel_PayLevel_Base_Delete(string PayLevelCode)
        {
            //封装数据访问类
            RDAPersonnelPayLevel RDA = new RDAPersonnelPayLevel();
            // Delete fills the access object's own Item rather than a caller entity. Only
            // PayLevelCode is assigned, so the Delete command is built from that code plus
            // whatever the newly constructed Item holds by default.
            RDA.Item.PayLevelCode = PayLevelCode;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Delete);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 查询员工工资级别资料
        /// </summary>
        /// <param name="Item">员工工资级别资料表实体</param>
        /// <returns>员工工资级别资料表</returns>
        public DataTable Personnel_PayLevel_Base_Filter(ref TbPersonnelPayLevel Item)
        {
            //封装数据访问类
            RDAPersonnelPayLevel RDA = new RDAPersonnelPayLevel();
            // For a query, the entity's fields serve as the filter values for the Filter mode.
            // DAccess.DataTable is used instead of Excute because rows come back.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Filter);
            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            //关闭数据连接
            this.Dispose();
            // Dispose above was called on this rule object, not on Table, so the table reaches the
            // caller undisposed.
            return Table;
        }

        /// <summary>
        /// 添加员工工资项目含义
        /// </summary>
        /// <param name="Item">员工工资项目含义表实体</param>
        public void Personnel_PayMeanings_Base_Insert(ref TbPersonnelPayMeanings Item)
        {
            //封装数据访问类
            RDAPersonnelPayMeanings RDA = new RDAPersonnelPayMeanings();
            // Pay meaning writes follow the pay level pattern, but RDAPersonnelPayMeanings
            // supplies the command and the field mapping.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Insert);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 修改员工工资项目含义
        /// </summary>
        /// <param name="Item">员工工资项目含义表实体</param>
        public void Personnel_PayMeanings_Base_Update(ref TbPersonnelPayMeanings Item)
        {
            //封装数据访问类
            RDAPersonnelPayMeanings RDA = new RDAPersonnelPayMeanings();
            // Update mode. If DAccess.Excute throws, the exception leaves this method before the
            // Dispose call below is reached.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Update);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 删除员工工资项目含义
        /// </summary>
        /// <param name="PayMeaningsCode">员工工资项目含义编码</param>
        public void Personnel_PayMeanings_Base_Delete(string PayMeaningsCode)
        {
            //封装数据访问类
            RDAPersonnelPayMeanings RDA = new RDAPersonnelPayMeanings();
            // Only PayMeaningsCode identifies the row to remove. A null or empty code is still
            // sent to the database, since nothing here checks the value.
            RDA.Item.PayMeaningsCode = PayMeaningsCode;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Delete);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 查询员工工资项目含义
        /// </summary>
        /// <param name="Item">员工工资项目含义表实体</param>
        /// <returns>员工工资项目含义表</returns>
        public DataTable Personnel_PayMeanings_Base_Filter(ref TbPersonnelPayMeanings Item)
        {
            //封装数据访问类
            RDAPersonnelPayMeanings RDA = new RDAPersonnelPayMeanings();
            // Filter mode with the caller's entity as criteria. The result columns are whatever
            // the access object's query selects.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Filter);
            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            //关闭数据连接
            this.Dispose();
            return Table;
        }

        /// <summary>
        /// 添加员工保险类型
        /// </summary>
        /// <param name="Item">员工保险类型表实体</param>
        public void Personnel_InsuranceType_Base_Insert(ref TbPersonnelInsuranceType Item)
        {
            //封装数据访问类
            RDAPersonnelInsuranceType RDA = new RDAPersonnelInsuranceType();
            // Insurance types use the same insert path. The entity type TbPersonnelInsuranceType
            // fixes which access class and parameter set apply.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Insert);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 修改员工保险类型
        /// </summary>
        /// <param name="Item">员工保险类型表实体</param>
        public void Personnel_InsuranceType_Base_Update(ref TbPersonnelInsuranceType Item)
        {
            //封装数据访问类
            RDAPersonnelInsuranceType RDA = new RDAPersonnelInsuranceType();
            // Update mode for insurance types. The parameter list is rebuilt from the entity on
            // every call; nothing is kept between calls.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Update);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 删除员工保险类型
        /// </summary>
        /// <param name="InsuranceTypeCode">员工保险类型编码</param>
        public void Personnel_InsuranceType_Base_Delete(string InsuranceTypeCode)
        {
            //封装数据访问类
            RDAPersonnelInsuranceType RDA = new RDAPersonnelInsuranceType();
            // The code string is the only value set before the Delete parameters are derived.
            RDA.Item.InsuranceTypeCode = InsuranceTypeCode;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Delete);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 查询员工保险类型
        /// </summary>
        /// <param name="Item">员工保险类型表实体</param>
        /// <returns>员工保险类型表</returns>
        public DataTable Personnel_InsuranceType_Base_Filter(ref TbPersonnelInsuranceType Item)
        {
            //封装数据访问类
            RDAPersonnelInsuranceType RDA = new RDAPersonnelInsuranceType();
            // Filter mode for insurance types, driven by the entity. Compare the two hand-built
            // procedure calls below, which take no criteria at all.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Filter);
            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            //关闭数据连接
            this.Dispose();
            return Table;
        }

        /// <summary>
        /// 查询缴费基数
        /// </summary>
        /// <returns>员工保险类型表</returns>
        public DataTable Personnel_InsuranceType_FilterBaseMoney()
        {
            // A bare DbParamters is built here instead of one from an access object, because the
            // stored procedure is called directly by name.
            DbParamters SQLParamter = new DbParamters();
            SQLParamter.CommandText = "Proc_Personnel_InsuranceType_FilterBaseMoney";
            // StoredProcedure marks CommandText as a procedure name, not SQL text.
            SQLParamter.CommandType = CommandType.StoredProcedure;
            // An empty ProcParamters and no Add calls mean the procedure runs with no arguments.
            // The request is therefore the same on every call, whatever the caller's state.
            SQLParamter.ProcParamters = "";
            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            //关闭数据连接
            this.Dispose();
            // The table is returned undisposed; only the rule object was disposed.
            return Table;
        }

        /// <summary>
        /// 获取员工保险类型树节点
        /// </summary>
        /// <returns>员工保险类型表</returns>
        public DataTable Personnel_InsuranceType_GetAllNodes()
        {
            // Same shape as the base money query: one named procedure, no parameters, one read.
            DbParamters SQLParamter = new DbParamters();
            SQLParamter.CommandText = "Proc_Personnel_InsuranceType_GetAllNodes";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            // With no parameters supplied, every call sends an identical request.
            SQLParamter.ProcParamters = "";
            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            //关闭数据连接
            this.Dispose();
            return Table;
        }


#region 劳保物品配置资料
        /// <summary>
        /// 添加人员劳保物品配置资料
        /// </summary>
        /// <param name="Item">人员劳保物品配置资料表实体</param>
        public void Personnel_MaterialSet_Base_Insert(ref TbPersonnelMaterialSet Item)
        {
            //封装数据访问类
            RDAPersonnelMaterialSet RDA = new RDAPersonnelMaterialSet();
            // Material set inserts go through RDAPersonnelMaterialSet. Item is passed by ref but
            // never replaced.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Insert);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 修改人员劳保物品配置资料
        /// </summary>
        /// <param name="Item">人员劳保物品配置资料表实体</param>
        public void Personnel_MaterialSet_Base_Update(ref TbPersonnelMaterialSet Item)
        {
            //封装数据访问类
            RDAPersonnelMaterialSet RDA = new RDAPersonnelMaterialSet();
            // Update mode. The key that picks the row travels inside Item along with the new
            // values.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Update);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 删除人员劳保物品配置资料
        /// </summary>
        /// <param name="MaterialID">人员劳保物品配置</param>
        public void Personnel_MaterialSet_Base_Delete(string MaterialID)
        {
            //封装数据访问类
            RDAPersonnelMaterialSet RDA = new RDAPersonnelMaterialSet();
            // The delete key here is a string MaterialID, while the paged query below names IID as
            // its key column. The two are different fields.
            RDA.Item.MaterialID = MaterialID;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Delete);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 查询人员劳保物品配置资料
        /// </summary>
        /// <param name="Item">人员劳保物品配置资料表实体</param>
        /// <returns>人员劳保物品配置资料表</returns>
        public DataTable Personnel_MaterialSet_Base_Filter(ref TbPersonnelMaterialSet Item)
        {
            //封装数据访问类
            RDAPersonnelMaterialSet RDA = new RDAPersonnelMaterialSet();
            // Filter mode. Unlike the paged query below, it returns every matching row in one
            // table and produces no page or record counts.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Filter);
            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            //关闭数据连接
            this.Dispose();
            return Table;
        }

        /// <summary>
        /// 分页查询人员劳保物品配置资料
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">记录总数</param>
        /// <param name="SQLEx">条件SQL,如:and name='uu'</param>
        /// <param name="PageNo">页码:为空则默认为1</param>
        /// <param name="PageSize">页面大小:为空则默认20条</param>
        /// <returns>人员劳保物品配置资料表</returns>
        public System.Data.DataTable Personnel_MaterialSet_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // The paged query reads the view view_Personnel_MaterialSet_Filter. The fixed settings
            // below give GetProcCutPages its column list, order and key.
            DataTable Table = null;
            string StrTabName = "view_Personnel_MaterialSet_Filter";
            string ColumnList = "*";
            // With OrderType 0, rows are ordered by MaterialName ascending.
            string OrderColumnName="MaterialName";  //排序字段
            int OrderType=0;          //排序类型 0:升序 1:降序
            string ConditionSQL="";     //检索条件 
            // IID is handed to GetProcCutPages as the key column name, next to the order column.
            string PKColumnName="IID";  //主键字段名
            int CompareMethod=0;        //大小写比较方式0:不区分大小写  1:区分大小写
            // ConditionSQL is reset to a single space, so the caller's fragment is always preceded
            // by one space. For example, SQLEx "and name='uu'" becomes " and name='uu'". A null
            // SQLEx concatenates as empty and leaves just " ".
            ConditionSQL=" ";
            // SQLEx is appended as raw SQL text. It must be a complete fragment that starts with
            // its own connector, such as and.
            ConditionSQL += SQLEx;
            // Argument order matters here. The first out of GetProcCutPages receives Counts and
            // the second receives pageCount, the reverse of this method's own out order, and
            // PageSize is passed before PageNo. No Dispose call follows in this method.
            Table = GetProcCutPages(out Counts, out pageCount, StrTabName, ColumnList, PageSize, PageNo, OrderColumnName, OrderType, ConditionSQL, PKColumnName, CompareMethod);
            return Table;
        }
        
#endregion

#region 劳保物品类型配置资料
        /// <summary>
        /// 添加人员劳保物品类型配置资料
        /// </summary>
        /// <param name="Item">人员劳保物品类型配置资料表实体</param>
        public void Personnel_MaterialType_Base_Insert(ref TbPersonnelMaterialType Item)
        {
            //封装数据访问类
            RDAPersonnelMaterialType RDA = new RDAPersonnelMaterialType();
            // Material type inserts use RDAPersonnelMaterialType. As with the other inserts,
            // nothing checks Item before it is handed over.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Insert);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 修改人员劳保物品类型配置资料
        /// </summary>
        /// <param name="Item">人员劳保物品类型配置资料表实体</param>
        public void Personnel_MaterialType_Base_Update(ref TbPersonnelMaterialType Item)
        {
            //封装数据访问类
            RDAPersonnelMaterialType RDA = new RDAPersonnelMaterialType();
            // One entity class serves insert, update and filter; the mode alone selects which
            // command is built.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Update);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 删除人员劳保物品类型配置资料
        /// </summary>
        /// <param name="MaterialTypeID">人员劳保物品类型配置</param>
        public void Personnel_MaterialType_Base_Delete(long MaterialTypeID)
        {
            //封装数据访问类
            RDAPersonnelMaterialType RDA = new RDAPersonnelMaterialType();
            // Material types are keyed by a long MaterialTypeID, which is also the PKColumnName
            // the paged query below passes.
            RDA.Item.MaterialTypeID = MaterialTypeID;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Delete);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 查询人员劳保物品类型配置资料
        /// </summary>
        /// <param name="Item">人员劳保物品类型配置资料表实体</param>
        /// <returns>人员劳保物品类型配置资料表</returns>
        public DataTable Personnel_MaterialType_Base_Filter(ref TbPersonnelMaterialType Item)
        {
            //封装数据访问类
            RDAPersonnelMaterialType RDA = new RDAPersonnelMaterialType();
            // Filter mode; the entity fields set by the caller become the query criteria.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Filter);
            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            //关闭数据连接
            this.Dispose();
            return Table;
        }

        /// <summary>
        /// 分页查询人员劳保物品类型配置资料
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">记录总数</param>
        /// <param name="SQLEx">条件SQL,如:and name='uu'</param>
        /// <param name="PageNo">页码:为空则默认为1</param>
        /// <param name="PageSize">页面大小:为空则默认20条</param>
        /// <returns>人员劳保物品类型配置资料表</returns>
        public System.Data.DataTable Personnel_MaterialType_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Unlike the other two paged queries, this one reads the table
            // Tb_Personnel_MaterialType directly rather than a view.
            DataTable Table = null;
            string StrTabName = "Tb_Personnel_MaterialType";
            string ColumnList = "*";
            // Rows are sorted by MaterialTypeNo ascending.
            string OrderColumnName = "MaterialTypeNo";  //排序字段
            int OrderType = 0;          //排序类型 0:升序 1:降序
            string ConditionSQL = "";     //检索条件 
            // MaterialTypeID is the key column, the same field the delete above sets.
            string PKColumnName = "MaterialTypeID";  //主键字段名
            int CompareMethod = 0;        //大小写比较方式0:不区分大小写  1:区分大小写
            // As in the material set query, a space is placed before SQLEx. An empty SQLEx
            // therefore gives a condition of just one space.
            ConditionSQL = " ";
            ConditionSQL += SQLEx;
            // Counts is the first out argument and pageCount the second, and PageSize precedes
            // PageNo.
            Table = GetProcCutPages(out Counts, out pageCount, StrTabName, ColumnList, PageSize, PageNo, OrderColumnName, OrderType, ConditionSQL, PKColumnName, CompareMethod);
            return Table;
        }
        #endregion

#region 节日设置资料
        /// <summary>
        /// 添加节日设置资料
        /// </summary>
        /// <param name="Item">节日设置资料表实体</param>
        public void Personnel_HolidaySet_Base_Insert(ref TbPersonnelHolidaySet Item)
        {
            //封装数据访问类
            RDAPersonnelHolidaySet RDA = new RDAPersonnelHolidaySet();
            // Holiday settings go through RDAPersonnelHolidaySet with the Insert mode.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Insert);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 修改节日设置资料
        /// </summary>
        /// <param name="Item">节日设置资料表实体</param>
        public void Personnel_HolidaySet_Base_Update(ref TbPersonnelHolidaySet Item)
        {
            //封装数据访问类
            RDAPersonnelHolidaySet RDA = new RDAPersonnelHolidaySet();
            // Update mode for holiday settings; the row is chosen by the key inside Item.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Update);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 删除节日设置资料
        /// </summary>
        /// <param name="IID">节日设置</param>
        public void Personnel_HolidaySet_Base_Delete(long IID)
        {
            //封装数据访问类
            RDAPersonnelHolidaySet RDA = new RDAPersonnelHolidaySet();
            // IID is already a long, so Convert.ToInt64 returns the same value; for example, 42
            // stays 42.
            RDA.Item.IID = Convert.ToInt64(IID);
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Delete);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 查询节日设置资料
        /// </summary>
        /// <param name="Item">节日设置资料表实体</param>
        /// <returns>节日设置资料表</returns>
        public DataTable Personnel_HolidaySet_Base_Filter(ref TbPersonnelHolidaySet Item)
        {
            //封装数据访问类
            RDAPersonnelHolidaySet RDA = new RDAPersonnelHolidaySet();
            // Filter mode. The returned table reflects whatever fields of Item the access object
            // treats as criteria.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Filter);
            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            //关闭数据连接
            this.Dispose();
            return Table;
        }
        #endregion

#region 考勤不计算日期设置
        /// <summary>
        /// 添加考勤不计算日期设置
        /// </summary>
        /// <param name="Item">考勤不计算日期设置表实体</param>
        public void Personnel_CheckDay_Base_Insert(ref TbPersonnelCheckDay Item)
        {
            //封装数据访问类
            RDAPersonnelCheckDay RDA = new RDAPersonnelCheckDay();
            // Check day records go through RDAPersonnelCheckDay with the Insert mode.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Insert);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 修改考勤不计算日期设置
        /// </summary>
        /// <param name="Item">考勤不计算日期设置表实体</param>
        public void Personnel_CheckDay_Base_Update(ref TbPersonnelCheckDay Item)
        {
            //封装数据访问类
            RDAPersonnelCheckDay RDA = new RDAPersonnelCheckDay();
            // Update mode. The method returns nothing, so success shows only as the absence of an
            // exception.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Update);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 删除考勤不计算日期设置
        /// </summary>
        /// <param name="IID">考勤不计算日期设置</param>
        public void Personnel_CheckDay_Base_Delete(long IID)
        {
            //封装数据访问类
            RDAPersonnelCheckDay RDA = new RDAPersonnelCheckDay();
            // Only IID is set for the delete, with no conversion because the parameter is already
            // a long.
            RDA.Item.IID = IID;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Delete);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 查询考勤不计算日期设置
        /// </summary>
        /// <param name="Item">考勤不计算日期设置表实体</param>
        /// <returns>考勤不计算日期设置表</returns>
        public DataTable Personnel_CheckDay_Base_Filter(ref TbPersonnelCheckDay Item)
        {
            //封装数据访问类
            RDAPersonnelCheckDay RDA = new RDAPersonnelCheckDay();
            // Filter mode for check day records. The caller's entity is not changed by this
            // method.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Filter);
            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            //关闭数据连接
            this.Dispose();
            return Table;
        }
        #endregion

#region 劳保物品信息配置资料
        /// <summary>
        /// 添加人员劳保物品信息配置资料
        /// </summary>
        /// <param name="Item">人员劳保物品信息配置资料表实体</param>
        public void Personnel_Material_Base_Insert(ref TbPersonnelMaterial Item)
        {
            //封装数据访问类
            RDAPersonnelMaterial RDA = new RDAPersonnelMaterial();
            // Material item inserts use RDAPersonnelMaterial with the Insert mode.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Insert);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 修改人员劳保物品信息配置资料
        /// </summary>
        /// <param name="Item">人员劳保物品信息配置资料表实体</param>
        public void Personnel_Material_Base_Update(ref TbPersonnelMaterial Item)
        {
            //封装数据访问类
            RDAPersonnelMaterial RDA = new RDAPersonnelMaterial();
            // Update mode for material items; the key and the new values both come from Item.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Update);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 删除人员劳保物品信息配置资料
        /// </summary>
        /// <param name="IID">人员劳保物品信息配置</param>
        public void Personnel_Material_Base_Delete(long IID)
        {
            //封装数据访问类
            RDAPersonnelMaterial RDA = new RDAPersonnelMaterial();
            // Keyed by IID, the same column name the paged query below passes as its key.
            RDA.Item.IID = IID;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Delete);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 查询人员劳保物品信息配置资料
        /// </summary>
        /// <param name="Item">人员劳保物品信息配置资料表实体</param>
        /// <returns>人员劳保物品信息配置资料表</returns>
        public DataTable Personnel_Material_Base_Filter(ref TbPersonnelMaterial Item)
        {
            //封装数据访问类
            RDAPersonnelMaterial RDA = new RDAPersonnelMaterial();
            // Filter returns every match in one table, without the page and record counts the
            // paged query gives.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Filter);
            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            //关闭数据连接
            this.Dispose();
            return Table;
        }

        /// <summary>
        /// 分页查询人员劳保物品信息配置资料
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">记录总数</param>
        /// <param name="SQLEx">条件SQL,如:and name='uu'</param>
        /// <param name="PageNo">页码:为空则默认为1</param>
        /// <param name="PageSize">页面大小:为空则默认20条</param>
        /// <returns>人员劳保物品信息配置资料表</returns>
        public System.Data.DataTable Personnel_Material_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Paged reads come from view_Personnel_Material_Filter, ordered by MaterialCode
            // ascending with IID as key.
            DataTable Table = null;
            string StrTabName = "view_Personnel_Material_Filter";
            string ColumnList = "*";
            string OrderColumnName = "MaterialCode";  //排序字段
            int OrderType = 0;          //排序类型 0:升序 1:降序
            string ConditionSQL = "";     //检索条件 
            string PKColumnName = "IID";  //主键字段名
            int CompareMethod = 0;        //大小写比较方式0:不区分大小写  1:区分大小写
            // A leading space again precedes SQLEx. For example, "and MaterialCode like 'A%'"
            // becomes " and MaterialCode like 'A%'".
            ConditionSQL = " ";
            ConditionSQL += SQLEx;
            // Same argument order as the other paged queries: Counts then pageCount as outs, then
            // PageSize then PageNo.
            Table = GetProcCutPages(out Counts, out pageCount, StrTabName, ColumnList, PageSize, PageNo, OrderColumnName, OrderType, ConditionSQL, PKColumnName, CompareMethod);
            return Table;
        }
        #endregion

#region 人员考勤统计表
        /// <summary>
        /// 添加人员考勤统计表
        /// </summary>
        /// <param name="Item">人员考勤统计表实体</param>
        public void Personnel_CheckOnCalStat_Base_Insert(TbPersonnelCheckOnCalStat Item)
        {
            //封装数据访问类
            RDAPersonnelCheckOnCalStat RDA = new RDAPersonnelCheckOnCalStat();
            // This insert takes Item by value rather than by ref. Since none of these methods
            // reassign Item, callers see no difference from that alone.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Insert);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 修改人员考勤统计表
        /// </summary>
        /// <param name="Item">人员考勤统计表实体</param>
        public void Personnel_CheckOnCalStat_Base_Update(ref TbPersonnelCheckOnCalStat Item)
        {
            //封装数据访问类
            RDAPersonnelCheckOnCalStat RDA = new RDAPersonnelCheckOnCalStat();
            // Update mode for attendance statistics rows; the key inside Item picks the row.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Update);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 删除人员考勤统计表
        /// </summary>
        /// <param name="IID">人员考勤统计表</param>
        public void Personnel_CheckOnCalStat_Base_Delete(long IID)
        {
            //封装数据访问类
            RDAPersonnelCheckOnCalStat RDA = new RDAPersonnelCheckOnCalStat();
            // Only IID is set before the Delete parameters are built.
            RDA.Item.IID = IID;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Delete);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 查询人员考勤统计表
        /// </summary>
        /// <param name="Item">人员考勤统计表实体</param>
        /// <returns>人员考勤统计表</returns>
        public DataTable Personnel_CheckOnCalStat_Base_Filter(ref TbPersonnelCheckOnCalStat Item)
        {
            //封装数据访问类
            RDAPersonnelCheckOnCalStat RDA = new RDAPersonnelCheckOnCalStat();
            // Filter mode; the entity fields serve as criteria for the returned table.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Filter);
            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            //关闭数据连接
            this.Dispose();
            return Table;
        }

        /// <summary>
        /// 插入生成与修改人事考勤统计表
        /// </summary>
        /// <param name="OrganCode">公司编码</param>
        /// <param name="StatYear">统计年份</param>
        /// <param name="StatMonth">统计月份</param>
        /// <param name="DepCode">部门编码</param>
        public void Personnel_CheckOnCalStat_InsUpdate(string OrganCode, int StatYear, int StatMonth, string DepCode)
        {
            // This procedure is called directly with four named arguments. ProcParamters lists
            // them in the same order as the Add calls below, so a new argument needs an entry in
            // both places.
            DbParamters SQLParamter = new DbParamters();
            SQLParamter.CommandText = "Proc_Personnel_CheckOnCalStat_InsUpdate";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@OrganCode,@StatYear,@StatMonth,@DepCode";
            // OrganCode is passed with SqlDbType.NVarChar, whereas DepCode below uses the overload
            // taking the number 20.
            SQLParamter.Add("OrganCode", OrganCode, SqlDbType.NVarChar);
            // Year and month are separate Int parameters. Nothing here checks that StatMonth lies
            // in 1 to 12.
            SQLParamter.Add("StatYear", StatYear, SqlDbType.Int);
            SQLParamter.Add("StatMonth", StatMonth, SqlDbType.Int);
            // DepCode is forwarded unchanged, null and empty included, since this method does no
            // checking.
            SQLParamter.Add("DepCode", DepCode, 20);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }


        /// <summary>
        /// 生成人事考勤统计表(按人员)
        /// </summary>
        /// <param name="OrganCode">公司编码</param>
        /// <param name="StatYear">统计年份</param>
        /// <param name="StatMonth">统计月份</param>
        /// <param name="UserFilesCode">人员编码</param>
        public void Personnel_CheckOnCalStat_InsUpdateOne(string OrganCode, int StatYear, int StatMonth, string UserFilesCode)
        {
            // Per-person variant of the procedure above: the department code is replaced by
            // UserFilesCode.
            DbParamters SQLParamter = new DbParamters();
            SQLParamter.CommandText = "Proc_Personnel_CheckOnCalStat_InsUpdateOne";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@OrganCode,@StatYear,@StatMonth,@UserFilesCode";
            // Here OrganCode uses the overload with the number 20, unlike the NVarChar type the
            // department-level call gives the same name.
            SQLParamter.Add("OrganCode", OrganCode, 20);
            SQLParamter.Add("StatYear", StatYear, SqlDbType.Int);
            SQLParamter.Add("StatMonth", StatMonth, SqlDbType.Int);
            // UserFilesCode is sent with the same numeric 20 argument that DepCode gets above.
            SQLParamter.Add("UserFilesCode", UserFilesCode, 20);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 个人人事考勤统计表
        /// </summary>
        /// <param name="IID">主索引</param>
        /// <param name="Times">单据数</param>
        /// <param name="Amount">合计</param>
        /// <param name="Num">考勤次数</param>
        public void Personnel_CheckOnCalStat_UpdateOne(long IID,decimal Times,decimal Amount,int Num)
        {
            // Writes the totals of one statistics row, identified by IID, through a dedicated
            // procedure instead of the access object's Update mode.
            DbParamters SQLParamter = new DbParamters();
            SQLParamter.CommandText = "Proc_Personnel_CheckOnCalStat_UpdateOne";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@IID,@Times,@Amount,@Num";
            // Each .NET type is paired with the matching SQL type: long with BigInt, decimal with
            // Decimal, int with Int.
            SQLParamter.Add("IID", IID, SqlDbType.BigInt);
            SQLParamter.Add("Times", Times, SqlDbType.Decimal);
            SQLParamter.Add("Amount", Amount, SqlDbType.Decimal);
            SQLParamter.Add("Num", Num, SqlDbType.Int);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 判断人事考勤统计数据是否存在
        /// </summary>
        /// <param name="OrganCode">公司编号</param>
        /// <param name="StatYear">统计年份</param>
        /// <param name="StatMonth">统计月份</param>
        /// <param name="DepCode">部门编码</param>
        /// <returns>true:存在</returns>
        public bool Personnel_CheckOnCalStat_CheckExists(string OrganCode, int StatYear, int StatMonth,string DepCode)
        {
            // Starts as false and is then set from the row count below.
            bool returns = false;
            DbParamters SQLParamter = new DbParamters();
            SQLParamter.CommandText = "Proc_Personnel_CheckOnCalStat_CheckExists";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            // Same four names and types as Personnel_CheckOnCalStat_InsUpdate, so a caller can
            // pass identical values to the check and to the generation call.
            SQLParamter.ProcParamters = "@OrganCode,@StatYear,@StatMonth,@DepCode";
            SQLParamter.Add("OrganCode", OrganCode, SqlDbType.NVarChar);
            SQLParamter.Add("StatYear", StatYear, SqlDbType.Int);
            SQLParamter.Add("StatMonth", StatMonth, SqlDbType.Int);
            SQLParamter.Add("DepCode", DepCode, 20);
            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            // Any returned row counts as existing: one row or fifty both give true, and zero rows
            // gives false. No column value is read.
            if (Table.Rows.Count > 0)
            {
                returns = true;
            }
            else
            {
                returns = false;
            }
            // Only the row count was needed, so the table is disposed here; the rule object is
            // disposed next.
            Table.Dispose();
            this.Dispose();
            return returns;
        }
        #endregion

#region 考勤明细汇总表
        /// <summary>
        /// 添加考勤明细汇总表
        /// </summary>
        /// <param name="Item">考勤明细汇总表实体</param>
        public void Personnel_CheckOnStatistics_Base_Insert(ref TbPersonnelCheckOnStatistics Item)
        {
            //封装数据访问类
            RDAPersonnelCheckOnStatistics RDA = new RDAPersonnelCheckOnStatistics();
            // Insert mode for statistics detail rows through RDAPersonnelCheckOnStatistics.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Insert);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 查询考勤明细汇总表
        /// </summary>
        /// <param name="Item">考勤明细汇总表实体</param>
        /// <returns>考勤明细汇总表</returns>
        public DataTable Personnel_CheckOnStatistics_Base_Filter(ref TbPersonnelCheckOnStatistics Item)
        {
            //封装数据访问类
            RDAPersonnelCheckOnStatistics RDA = new RDAPersonnelCheckOnStatistics();

            // Filter mode with the whole entity. The three queries below share this entity type
            // but send only its SQLEx field.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Filter);
            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            //关闭数据连接
            this.Dispose();
            return Table;
        }
        #endregion

#region 考勤统计


        /// <summary>
        /// 查询生产计件统计(按人员加物品统计)
        /// </summary>
        /// <param name="Item">考勤明细汇总表实体</param>
        /// <returns>生产计件统计表</returns>
        public DataTable Personnel_CheckOnStatistics_Item_Filter(ref TbPersonnelCheckOnStatistics Item)
        {
            // A fresh DbParamters is built for a named procedure instead of using the access
            // object's Filter mode.
            DbParamters SQLParamter = new DbParamters();
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.CommandText = "Proc_Personnel_CheckOnStatistics_Item_Filter";
            // Clear empties the parameter collection before the single Add, so SQLEx is the only
            // argument sent.
            SQLParamter.Clear();
            // SQLEx is added with no type or size given. Item must not be null, or reading SQLEx
            // throws a NullReferenceException.
            SQLParamter.Add("SQLEx", Item.SQLEx);
            // ProcParamters is set after the Add here; it names the single argument in the same @
            // form as the other calls.
            SQLParamter.ProcParamters = "@SQLEx";

            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            //关闭数据连接
            this.Dispose();
            return Table;
        }
        /// <summary>
        /// 查询生产计件统计(部门加计件归类统计)
        /// </summary>
        /// <param name="Item">考勤明细汇总表实体</param>
        /// <returns>生产计件统计表</returns>
        public DataTable Personnel_CheckOnStatistics_Class_Filter(ref TbPersonnelCheckOnStatistics Item)
        {
            // Same shape as the item query above, differing only in the procedure name, so both
            // receive the same SQLEx text.
            DbParamters SQLParamter = new DbParamters();
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.CommandText = "Proc_Personnel_CheckOnStatistics_Class_Filter";
            SQLParamter.Clear();
            SQLParamter.Add("SQLEx", Item.SQLEx);
            SQLParamter.ProcParamters = "@SQLEx";

            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            //关闭数据连接
            this.Dispose();
            return Table;
        }
        /// <summary>
        /// 查询人员考餐次数统计表
        /// </summary>
        /// <param name="Item">考勤明细汇总表实体</param>
        /// <returns>考勤明细汇总表</returns>
        public DataTable Personnel_CheckOnStatistics_WorkMeal_Filter(ref TbPersonnelCheckOnStatistics Item)
        {
            // Third procedure of the same shape. The entity's other fields are ignored and only
            // SQLEx is sent.
            DbParamters SQLParamter = new DbParamters();
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.CommandText = "Proc_Personnel_CheckOnStatistics_WorkMeal_Filter";
            SQLParamter.Clear();
            SQLParamter.Add("SQLEx", Item.SQLEx);
            SQLParamter.ProcParamters = "@SQLEx";

            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            //关闭数据连接
            this.Dispose();
            return Table;
        }
        #endregion

#region 人员班次明细资料
        /// <summary>
        /// 添加人员班次明细资料
        /// </summary>
        /// <param name="Item">人员班次明细资料表实体</param>
        public void Personnel_ClassRole_Insert(ref TbPersonnelClassRole Item)
        {
            //封装数据访问类
            RDAPersonnelClassRole RDA = new RDAPersonnelClassRole();
            // Shift detail writes use RDAPersonnelClassRole with the Insert mode, in the same
            // steps as the other entities.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Insert);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 修改人员班次明细资料
        /// </summary>
        /// <param name="Item">人员班次明细资料表实体</param>
        public void Personnel_ClassRole_Update(ref TbPersonnelClassRole Item)
        {
            //封装数据访问类
            RDAPersonnelClassRole RDA = new RDAPersonnelClassRole();
            // Update mode; the row is chosen by the key carried in Item.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Update);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 删除人员班次明细资料
        /// </summary>
        /// <param name="InfoId">人员班次明细资料表统一ID</param>
        public void Personnel_ClassRole_Delete(long InfoId)
        {
            //封装数据访问类
            RDAPersonnelClassRole RDA = new RDAPersonnelClassRole();
            // Shift detail rows are keyed by a long InfoId rather than IID.
            RDA.Item.InfoId = InfoId;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Delete);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 查询人员班次明细资料
        /// </summary>
        /// <param name="Item">人员班次明细资料表实体</param>
        /// <returns>人员班次明细资料表</returns>
        public DataTable Personnel_ClassRole_Filter(ref TbPersonnelClassRole Item)
        {
            
            //封装数据访问类
            RDAPersonnelClassRole RDA = new RDAPersonnelClassRole();
            // Filter mode with the caller's entity as criteria.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Filter);
            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            //关闭数据连接
            this.Dispose();
            return Table;
        }
        #endregion

        #region 验证人员班次数据是否存在
        /// <summary>
        /// 验证人员班次数据是否存在
        /// </summary>
        /// <param name="OrganCode">公司编码</param>
        /// <param name="CommID">人员工号</param>
        /// <param name="ClassRoleCode">班次</param>
        /// <returns></returns>
        public string Personnel_UserFiles_CheckClassRole(string OrganCode, string CommID, string ClassRoleCode)
        {
            // Defaults to the string "0", which is what the caller gets when the procedure returns
            // no rows.
            string returns = "0";
            DbParamters SQLParamter = new DbParamters();
            SQLParamter.CommandText = "Proc_Personnel_UserFiles_CheckClassRoleCode";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@OrganCode,@CommID,@ClassRoleCode";
            SQLParamter.Add("OrganCode", OrganCode, 20);
            SQLParamter.Add("CommID", CommID, 20);
            // All three codes are sent with the numeric 20 argument.
            SQLParamter.Add("ClassRoleCode", ClassRoleCode, 20);
            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            // Only the first column of the first row is read, and extra rows or columns are
            // ignored. A DBNull there becomes an empty string, not "0".
            if (Table.Rows.Count > 0)
            {
                returns = Table.Rows[0][0].ToString();
            }
            // Only the scalar string is kept, so the table is disposed before returning.
            Table.Dispose();
            this.Dispose();
            return returns;
        }
        #endregion

        #region 验证员工资料表数据是否存在
        /// <summary>
        /// 验证员工资料表数据是否存在
        /// </summary>
        /// <param name="UserFilesCode">人员编码</param>
        /// <param name="WorkerSign">员工编码</param>
        /// <returns></returns>
        public string Personnel_UserFiles_CheckWorkerSign(string UserFilesCode, string WorkerSign)
        {
            // Same contract as the shift check: "0" when no row comes back, otherwise the first
            // cell as text.
            string returns = "0";
            DbParamters SQLParamter = new DbParamters();
            SQLParamter.CommandText = "Proc_Personnel_CheckWorkerSign";
            SQLParamter.CommandType = CommandType.StoredProcedure;
            SQLParamter.ProcParamters = "@UserFilesCode,@WorkerSign";
            SQLParamter.Add("UserFilesCode", UserFilesCode, 20);
            // WorkerSign gets the number 50 where UserFilesCode gets 20.
            SQLParamter.Add("WorkerSign", WorkerSign, 50);
            //调用数据访问接口
            DataTable Table = DAccess.DataTable(SQLParamter);
            if (Table.Rows.Count > 0)
            {
                // For example, a first cell holding 1 returns "1", and a DBNull cell returns an
                // empty string.
                returns = Table.Rows[0][0].ToString();
            }
            Table.Dispose();
            this.Dispose();
            return returns;
        }
        #endregion

#region 员工证件资料
        /// <summary>
        /// 添加员工证件资料
        /// </summary>
        /// <param name="Item">员工证件资料表实体</param>
        public void Personnel_Certificate_Insert(ref TbPersonnelCertificate Item)
        {
            //封装数据访问类
            RDAPersonnelCertificate RDA = new RDAPersonnelCertificate();
            // Certificate inserts use RDAPersonnelCertificate with the Insert mode.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Insert);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }

        /// <summary>
        /// 修改员工证件资料
        /// </summary>
        /// <param name="Item">员工证件资料表实体</param>
        public void Personnel_Certificate_Update(ref TbPersonnelCertificate Item)
        {
            //封装数据访问类
            RDAPersonnelCertificate RDA = new RDAPersonnelCertificate();
            // Update mode for certificates. The method returns nothing and reports failure only
            // through an exception.
            RDA.Item = Item;
            //获取参数列表
            DbParamters SQLParamter = RDA.SQLParamters(DbParamtersEnum.Update);
            //调用数据访问接口
            DAccess.Excute(SQLParamter);
            //关闭数据连接
            this.Dispose();
        }
        #endregion

    }
}
