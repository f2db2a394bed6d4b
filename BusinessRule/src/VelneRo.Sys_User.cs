/*
 * Data-access methods for system users and their permissions: role and module permissions, custom
 * role and organisation trees, role data scopes, evaluation settings, scores and statistics,
 * department leaders, the user table, and onboarding/departure handovers. Each method either
 * builds a stored procedure call on a DbParamters by hand, or lets an RDASys builder generate the
 * statement for an operation such as Insert, Update, Delete, Filter or GetMaxNum. The statement
 * then runs through DAccess.Excute or DAccess.DataTable. Paged lists all pass a view, key, sort
 * flag and the filter " " plus SQLEx to GetProcCutPages.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using KernelDev.DataAccess;

namespace BusinessRule
{
    /// <summary>
    /// 测试环境定制
    /// </summary>
    public partial class VelneRo
    {

        #region 业务逻辑定制
        /// <summary>
        /// 添加用户权限
        /// </summary>
        /// <param name="FunCode">功能项编码</param>
        /// <param name="RoleCode">角色编码</param>
        public DataTable Sys_RoleLevel_Add(string FunCode, string RoleCode)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Tb_Sys_RoleLevelPope_ADD";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@Id,@RoleCode,@CLevelCode";
            // A new Guid is generated on every call, so repeated calls with the same role and
            // function code still send different Id values.
            mPars.Add("Id", Guid.NewGuid(), SqlDbType.UniqueIdentifier);
            mPars.Add("RoleCode", RoleCode, 3999);
            // The function code is sent under the name CLevelCode. Both codes are text declared
            // with size 3999.
            mPars.Add("CLevelCode", FunCode, 3999);
            // The procedure's result table is returned directly to the caller.
            return DAccess.DataTable(mPars);
        }



        /// <summary>
        /// 删除角色模块权限
        /// </summary>
        /// <param name="RoleCode">角色编码</param>        
        public DataTable Sys_FunctionPope_Del(string RoleCode)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_FunctionPope_Del";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@RoleCode";
            // Only the role code is passed; which permission rows go is decided by the procedure.
            mPars.Add("RoleCode", RoleCode, 3999);
            return DAccess.DataTable(mPars);
        }

        /// <summary>
        /// 获取模块权限树形结构
        /// </summary>
        /// <param name="FunName">模块名称</param>
        public DataTable Sys_FunctionPope_GetData(string FunName)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_FunctionPope_GetData";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@FunName";
            // FunName is the only input. How an empty or null name is treated depends on the
            // procedure.
            mPars.Add("FunName", FunName, 3999);
            return DAccess.DataTable(mPars);
        }


        /// <summary>
        /// 获取电商模块权限树形结构
        /// </summary>
        /// <param name="FunName">模块名称</param>
        public DataTable Sys_EmFunctionPope_GetData(string FunName, string SortCode)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_EmFunctionPope_GetData";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@FunName,@SortCode";
            mPars.Add("FunName", FunName, 3999);
            // SortCode is passed alongside the module name, both as text of size 3999.
            mPars.Add("SortCode", SortCode, 3999);
            return DAccess.DataTable(mPars);
        }

        /// <summary>
        /// 获取角色权限模块列表
        /// </summary>
        /// <param name="RoleCode">角色编码</param>        
        public DataTable Sys_FunctionPopeList(string RoleCode)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_FunctionPopeList";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@RoleCode";
            mPars.Add("RoleCode", RoleCode, 3999);
            // Returns the procedure's rows for this role code as they come, without further
            // filtering here.
            return DAccess.DataTable(mPars);
        }

        /// <summary>
        /// 添加模块权限
        /// </summary>
        /// <param name="FunCode">模块编码</param>
        /// <param name="RoleCode">角色编码</param>
        public DataTable Sys_Function_Add(string RoleCode, string FunCode)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_Function_Add";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@FunCode,@RoleCode";
            mPars.Add("RoleCode", RoleCode, 3999);
            mPars.Add("FunCode", FunCode, 3999);
            return DAccess.DataTable(mPars);
        }

        /// <summary>
        /// 添加模块权限
        /// </summary>
        /// <param name="FunCode">模块编码</param>
        /// <param name="RoleCode">角色编码</param>
        public DataTable Sys_Function_NewAdd(string RoleCode, string FunCode)
        {
            DbParamters mPars = new DbParamters();
            // Calls the same procedure, with the same parameters, as Sys_Function_Add.
            mPars.CommandText = "Proc_Sys_Function_Add";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@FunCode,@RoleCode";
            mPars.Add("RoleCode", RoleCode, 3999);
            mPars.Add("FunCode", FunCode, 3999);
            return DAccess.DataTable(mPars);
        }

        #region 用户角色
        /// <summary>
        /// 更加用户编码、角色编码、角色数量定制用户角色
        /// </summary>
        /// <param name="UserCode">用户编码</param>
        /// <param name="RoleCode">角色编码</param>
        /// <param name="SNum">角色数量</param>
        public void Sys_PowerNodeSRole_InsUpdate(string UserCode, string RoleCode, int SNum)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_PowerNodeSRole_InsUpdate";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@UserCode,@RoleCode,@SNum";
            // Both codes are declared with size 20 and SNum as Int. Excute is used because nothing
            // is read back.
            mPars.Add("UserCode", UserCode, 20);
            mPars.Add("RoleCode", RoleCode, 20);
            mPars.Add("SNum", SNum, System.Data.SqlDbType.Int);
            DAccess.Excute(mPars);
            this.Dispose();
        }

        /// <summary>
        /// 定制角色树形结构
        /// </summary>
        /// <param name="mSQLEx">角色名称</param>
        public DataTable Sys_PowerNodeSRole_Filter(string mSQLEx)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_PowerNodeSRole_Filter";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@SQLEx";
            // The caller's condition text goes in as one parameter of size 1000. The procedure,
            // not this code, applies it.
            mPars.Add("SQLEx", mSQLEx, 1000);
            DataTable myTab = DAccess.DataTable(mPars);
            this.Dispose();
            return myTab;
        }

        #endregion

        #region 自定义组织机构
        /// <summary>
        /// 组织机构初始化
        /// </summary>
        /// <param name="UserCode">用户编码</param>
        public void Sys_PowerNodeSDep_InitData(string UserCode)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_PowerNodeSDep_InitData";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@UserCode";
            // Only the user code is passed, and no result is read.
            mPars.Add("UserCode", UserCode, 20);
            DAccess.Excute(mPars);
            this.Dispose();
        }

        /// <summary>
        /// 通过按用户编码、机构编码、子系统表示定制组织机构
        /// </summary>
        /// <param name="UserCode">用户编码</param>
        /// <param name="OrganCode">机构编码</param>
        /// <param name="CommID">子系统ID</param>
        public void Sys_PowerNodeSDep_InsUpdate(string UserCode, string OrganCode, int CommID)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_PowerNodeSDep_InsUpdate";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@UserCode,@OrganCode,@CommID";
            mPars.Add("UserCode", UserCode, 20);
            mPars.Add("OrganCode", OrganCode, 20);
            // CommID is an Int, while user and organisation codes are text of size 20, the same
            // sizes as in the role variant above.
            mPars.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DAccess.Excute(mPars);
            this.Dispose();
        }


        /// <summary>
        /// 定制组织机构树形结构
        /// </summary>
        /// <param name="mSQLEx">表达式</param>
        public DataTable Sys_PowerNodeSDep_Filter(string mSQLEx)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_PowerNodeSDep_Filter";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@SQLEx";
            // Same shape as Sys_PowerNodeSRole_Filter, with a different procedure.
            mPars.Add("SQLEx", mSQLEx, 1000);
            DataTable myTab = DAccess.DataTable(mPars);
            this.Dispose();
            return myTab;
        }

        #endregion

        #region 角色数据权限
        /// <summary>
        /// 添加角色数据
        /// </summary>
        /// <param name="RoleCode">角色编码</param>
        /// <param name="OrganCode">机构编码</param>
        /// <param name="CommID">子系统ID</param>
        public void Sys_RoleData_Insert(string RoleCode, string OrganCode, int CommID)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_RoleData_Insert";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@RoleCode,@OrganCode,@CommID";
            mPars.Add("RoleCode", RoleCode, 20);
            mPars.Add("OrganCode", OrganCode, 20);
            // Role, organisation code and CommID are the three inputs; Sys_RoleData_Delete takes
            // the same three.
            mPars.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DAccess.Excute(mPars);
            this.Dispose();
        }

        /// <summary>
        /// 删除角色数据
        /// </summary>
        /// <param name="RoleCode">角色编码</param>
        /// <param name="OrganCode">机构编码</param>
        /// <param name="CommID">子系统ID</param>
        public void Sys_RoleData_Delete(string RoleCode, string OrganCode, int CommID)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_RoleData_Delete";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@RoleCode,@OrganCode,@CommID";
            mPars.Add("RoleCode", RoleCode, 20);
            mPars.Add("OrganCode", OrganCode, 20);
            // Mirrors Sys_RoleData_Insert: the same three values, with the same types and sizes,
            // go to the delete procedure.
            mPars.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DAccess.Excute(mPars);
            this.Dispose();
        }
        #endregion

        #region 评定设置

        /// <summary>
        /// 向评定设置表中插入一条记录
        /// 参数含义如同对象属性说明
        /// </summary>
        public void Sys_InnerEstimateSet_Base_Insert( ref DBComTables.Sys.TbSysInnerEstimateSet Item)
        {
            RuleDataAchieve.Sys.RDASysInnerEstimateSet myRDA = new RuleDataAchieve.Sys.RDASysInnerEstimateSet();
            myRDA.Item = Item;
            // The insert is generated by RDASysInnerEstimateSet from the item's properties.
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(mPars);
            this.Dispose();
        }
        /// <summary>
        /// 修改评定设置表中的一条记录
        /// 参数含义如同对象属性说明
        /// </summary>
        public void Sys_InnerEstimateSet_Base_Update(ref DBComTables.Sys.TbSysInnerEstimateSet Item)
        {
            RuleDataAchieve.Sys.RDASysInnerEstimateSet myRDA = new RuleDataAchieve.Sys.RDASysInnerEstimateSet();
            myRDA.Item = Item;
            // Update statement from the same builder; which row it targets is decided by the
            // builder from the item.
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(mPars);
            this.Dispose();
        }
        /// <summary>
        /// 从评定设置表中删除一条记录
        /// 参数含义如同对象属性说明
        /// </summary>
        public void Sys_InnerEstimateSet_Base_Delete(long InnEstID)
        {
            RuleDataAchieve.Sys.RDASysInnerEstimateSet myRDA = new RuleDataAchieve.Sys.RDASysInnerEstimateSet();
            // Only InnEstID is set, on the Item the builder already holds, and the Delete
            // statement is keyed by it.
            myRDA.Item.InnEstID = InnEstID;
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(mPars);
            this.Dispose();
        }
        /// <summary>
        /// 根据条件从评定设置表中得到记录集容器.可有返回记录条数，但可选参数.
        /// </summary>
        /// <param name="Item">参考返回结果模型对象的属性列表</param>      
        public DataTable Sys_InnerEstimateSet_Base_Filter(ref DBComTables.Sys.TbSysInnerEstimateSet Item)
        {
            RuleDataAchieve.Sys.RDASysInnerEstimateSet myRDA = new RuleDataAchieve.Sys.RDASysInnerEstimateSet();
            myRDA.Item = Item;
            // Filter criteria are whatever properties the caller filled in on Item.
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable myTab = DAccess.DataTable(mPars);
            this.Dispose();
            return myTab;
        }
        #endregion

        #region 考核
        /// <summary>
        /// 考核分 组织过滤
        /// </summary>     
        public DataTable Sys_SectorEvaluation_Filter(string SQLEx)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_sys_SectorEvaluation_Filter";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@SQLEx";
            // Declared NVarChar without an explicit size, unlike the text parameters of size 1000
            // elsewhere in this class.
            mPars.Add("SQLEx", SQLEx, System.Data.SqlDbType.NVarChar);
            DataTable myTab = DAccess.DataTable(mPars);
            this.Dispose();
            return myTab;
        }

        /// <summary>
        /// 向考核表中插入一条记录; 
        /// ★ 参数含义如同对象属性说明,插入记录应事先加验证功能或捕捉可能的异常情况，比如已存在相同主键的记录;
        /// </summary>
        public void Sys_Evaluation_Insert(ref DBComTables.Sys.TbSysEvaluation Item)
        {
            RuleDataAchieve.Sys.RDASysEvaluation myRDA = new RuleDataAchieve.Sys.RDASysEvaluation();
            myRDA.Item = Item;
            // Runs the builder's insert as is. A failure such as a duplicate key surfaces as an
            // exception from DAccess.Excute.
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(mPars);
            this.Dispose();
        }
        /// <summary>
        /// 修改考核表中的一条记录
        /// ★ 参数含义如同对象属性说明,插入记录应事先加验证功能或捕捉可能的异常情况，比如已存在相同主键的记录;
        /// </summary>
        public void Sys_Evaluation_Update(ref DBComTables.Sys.TbSysEvaluation Item)
        {
            RuleDataAchieve.Sys.RDASysEvaluation myRDA = new RuleDataAchieve.Sys.RDASysEvaluation();
            myRDA.Item = Item;
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(mPars);
            this.Dispose();
        }

        /// <summary>
        /// 修改考核表中的一条记录中公司的分数
        /// ★ 参数含义如同对象属性说明,插入记录应事先加验证功能或捕捉可能的异常情况，比如已存在相同主键的记录;
        /// </summary>
        public void Sys_Evaluation_UpdateCompanyScore(ref DBComTables.Sys.TbSysEvaluation Item)
        {
            RuleDataAchieve.Sys.RDASysEvaluation myRDA = new RuleDataAchieve.Sys.RDASysEvaluation();
            myRDA.Item = Item;
            // Requests UpdateDown rather than Update, so only what the builder emits for that
            // operation is written.
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.UpdateDown);
            DAccess.Excute(mPars);
            this.Dispose();
        }
        /// <summary>
        /// 从考核表中删除一条记录
        /// ★ 参数含义如同对象属性说明
        /// </summary>
        public void Sys_Evaluation_Delete(long IID)
        {
            RuleDataAchieve.Sys.RDASysEvaluation myRDA = new RuleDataAchieve.Sys.RDASysEvaluation();
            // Only IID, a long, is set before asking for the Delete statement.
            myRDA.Item.IID = IID;
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(mPars);
            this.Dispose();
        }


        /// <summary>
        /// 根据条件从考核表中得到记录集容器.可有返回记录条数，但可选参数. 
        /// </summary>
        /// <param name="Item">参考返回结果模型对象的属性列表</param>      
        public DataTable Sys_Evaluation_Filter(ref DBComTables.Sys.TbSysEvaluation Item)
        {
            RuleDataAchieve.Sys.RDASysEvaluation myRDA = new RuleDataAchieve.Sys.RDASysEvaluation();
            myRDA.Item = Item;
            // Same filter pattern as the evaluation-settings filter, with RDASysEvaluation
            // building the query.
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable myTab = DAccess.DataTable(mPars);
            this.Dispose();
            return myTab;
        }

        /// <summary>
        /// 根据条件从考核表查询表中得到记录集容器
        /// </summary>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="pageCount">总页数</param>  
        public DataTable Sys_Evaluation_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable myTab = null;
            // Pages over view_Sys_Evaluation_Filter with IID as both the order key and the key
            // field. The sort flag is 1 here, where the user lists use 0.
            string V_View = "view_Sys_Evaluation_Filter";
            string V_Fields = "*";
            string V_Key = "IID";
            int V_sort = 1;
            string V_Fitler = "";
            string V_ShowField = "IID";
            int V_Divide = 0;          
                // A leading space is prepended so the caller's SQLEx, usually starting with "and",
                // is separated from what precedes it; null SQLEx leaves " ".
                V_Fitler = " ";
                V_Fitler += SQLEx;
         
            // Counts is passed before pageCount, the reverse of this method's out-parameter order.
            myTab = this.GetProcCutPages(out Counts, out pageCount, V_View, V_Fields, PageSize, PageNo, V_Key, V_sort, V_Fitler, V_ShowField, V_Divide);
            return myTab;
        }
        #endregion

        #region  绩效考核 统计
        
        /// <summary>
        /// 绩效考核 统计
        /// </summary>
        /// <param name="StartEvaluationYear">考核年（开始）</param>
        /// <param name="StartEvaluationMonth">考核月（开始）</param>
        /// <param name="EndEvaluationYear">考核年（End）</param>
        /// <param name="EndEvaluationMonth">考核月（End）</param>
        /// <param name="DepCode">部门编号</param>
        /// <param name="RoleCode">角色编号</param>
        /// <param name="UserName">员工姓名</param>
        public void Sys_Evaluation_Statist(int StartEvaluationYear, int StartEvaluationMonth, int EndEvaluationYear, int EndEvaluationMonth, string DepCode, string RoleCode, string UserName)
        {

            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_EvaluationStatist";
            mPars.CommandType = CommandType.StoredProcedure;
            // Four Int parameters for the start and end year/month, followed by three NVarChar
            // filters.
            mPars.ProcParamters = "@StartEvaluationYear,@StartEvaluationMonth,@EndEvaluationYear,@EndEvaluationMonth,@DepCode,@RoleCode,@UserName";
            mPars.Add("StartEvaluationYear", StartEvaluationYear, System.Data.SqlDbType.Int);
            mPars.Add("StartEvaluationMonth", StartEvaluationMonth, System.Data.SqlDbType.Int);
            mPars.Add("EndEvaluationYear", EndEvaluationYear, System.Data.SqlDbType.Int);
            mPars.Add("EndEvaluationMonth", EndEvaluationMonth, System.Data.SqlDbType.Int);
            mPars.Add("DepCode", DepCode, System.Data.SqlDbType.NVarChar);
            mPars.Add("RoleCode", RoleCode, System.Data.SqlDbType.NVarChar);
            mPars.Add("UserName", UserName, System.Data.SqlDbType.NVarChar);
            // Runs with Excute, so nothing is returned here. The paged statistics list is read
            // separately by Sys_Evaluation_Statist_CutPage from the table
            // Tb_Sys_Evaluation_Statist.
            DAccess.Excute(mPars);
            this.Dispose();
        }
        /// <summary>
        /// 根据条件从考核表统计表中显示内容.
        /// </summary>
        public DataTable Sys_Evaluation_Statist_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable myTab = null;
            // Pages directly over the table Tb_Sys_Evaluation_Statist rather than a view, keyed by
            // IID.
            string V_View = "Tb_Sys_Evaluation_Statist";
            string V_Fields = "*";
            string V_Key = "IID";
            int V_sort = 1;
            string V_Fitler = "";
            string V_ShowField = "IID";
            int V_Divide = 0;
            V_Fitler = " ";
            V_Fitler += SQLEx;
            myTab = this.GetProcCutPages(out Counts, out pageCount, V_View, V_Fields, PageSize, PageNo, V_Key, V_sort, V_Fitler, V_ShowField, V_Divide);
            return myTab;
        }

        /// <summary>
        /// 考核分 统计过滤
        /// </summary>     
        public DataTable Sys_Evaluation_Statist_Filter(string SQLEx)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_Evaluation_Statist_Filter";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@SQLEx";
            // SQLEx is sent as NVarChar without a size, like Sys_SectorEvaluation_Filter.
            mPars.Add("SQLEx", SQLEx, System.Data.SqlDbType.NVarChar);
            DataTable myTab = DAccess.DataTable(mPars);           
            this.Dispose();
            return myTab;
        }
        #endregion 

        #region 部门领导
        /// <summary>
        /// 根据条件得到分页记录集容器
        /// </summary>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="pageCount">总页数</param>  
        public DataTable Sys_DepartmentLeader_Filter(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable myTab = null;
            // This overload pages over a view. The other Sys_DepartmentLeader_Filter takes an item
            // by ref, and the compiler picks between them by their parameters.
            string V_View = "view_Sys_DepartmentLeader_Filter";
            string V_Fields = "*";
            string V_Key = "InfoId";
            int V_sort = 1;
            string V_Fitler = "";
            string V_ShowField = "InfoId";
            int V_Divide = 0;
            V_Fitler = " ";
            V_Fitler += SQLEx;
            // Same call shape as the other paged lists, keyed by InfoId.
            myTab = this.GetProcCutPages(out Counts, out pageCount, V_View, V_Fields, PageSize, PageNo, V_Key, V_sort, V_Fitler, V_ShowField, V_Divide);
            return myTab;
        }

        /// <summary>
        /// 部门领导添加过滤条件语句 以单引号形式
        /// </summary>    
        public DataTable Sys_DepartmentLeader_InsertFilter(string DepCode)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_DepartmentLeader_InsertFilter";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@DepCode";
            // DepCode is sent as VarChar without a size, and the procedure's table is returned
            // directly.
            mPars.Add("DepCode", DepCode, System.Data.SqlDbType.VarChar);
            return DAccess.DataTable(mPars);

        }


        /// <summary>
        /// 从部门领导表中插入，InfoId为返回的数值
        /// </summary>
        /// <param name="Item">部门领导表所有栏位只有为InfoId返回插入的值</param>
        public void Sys_DepartmentLeader_Insert(ref DBComTables.Sys.TbSysDepartmentLeader Item)
        {
            RuleDataAchieve.Sys.RDASysDepartmentLeader myRDA = new RuleDataAchieve.Sys.RDASysDepartmentLeader();
            myRDA.Item = Item;
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            // The insert runs through DAccess.DataTable rather than Excute, because the generated
            // statement returns the new identity as a result row.
            DataTable myTab = DAccess.DataTable(mPars);
            // The first row's IDENTITY value becomes Item.InfoId. No row makes Rows[0] throw, and
            // a non-integer value makes Convert.ToInt32 throw, in both cases before Dispose runs.
            Item.InfoId = Convert.ToInt32(myTab.Rows[0]["IDENTITY"].ToString());
            this.Dispose();
        }
        /// <summary>
        /// 修改部门领导表中的一条记录
        /// 参数含义如同对象属性说明
        /// </summary>
        public void Sys_DepartmentLeader_Update(ref DBComTables.Sys.TbSysDepartmentLeader Item)
        {
            RuleDataAchieve.Sys.RDASysDepartmentLeader myRDA = new RuleDataAchieve.Sys.RDASysDepartmentLeader();
            myRDA.Item = Item;
            // Update through the same builder; nothing is read back.
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(mPars);
            this.Dispose();
        }
        /// <summary>
        /// 从部门领导表中删除一条记录
        /// 参数含义如同对象属性说明
        /// </summary>
        public void Sys_DepartmentLeader_Delete(int InfoId)
        {
            RuleDataAchieve.Sys.RDASysDepartmentLeader myRDA = new RuleDataAchieve.Sys.RDASysDepartmentLeader();
            // Only InfoId, an int, is set on the builder's Item before asking for the Delete
            // statement.
            myRDA.Item.InfoId = InfoId;
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(mPars);
            this.Dispose();
        }
        /// <summary>
        /// 根据条件从部门领导表中得到记录集容器.可有返回记录条数，但可选参数.
        /// </summary>
        /// <param name="Item">参考返回结果模型对象的属性列表</param>      
        public DataTable Sys_DepartmentLeader_Filter(ref DBComTables.Sys.TbSysDepartmentLeader Item)
        {
            RuleDataAchieve.Sys.RDASysDepartmentLeader myRDA = new RuleDataAchieve.Sys.RDASysDepartmentLeader();
            myRDA.Item = Item;
            // Filter criteria come from whatever the caller set on Item.
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable myTab = DAccess.DataTable(mPars);
            this.Dispose();
            return myTab;
        }
        #endregion

        #region 用户表
        /// <summary>
        /// 向用户表中插入一条记录
        /// 参数含义如同对象属性说明
        /// </summary>
        /// <param name="Item">插入参数：参数Item内容含义如同类定义说明</param>
        /// <returns>string 返回用户编号</returns>
        public string Sys_User_Base_Insert(ref DBComTables.Sys.TbSysUser Item)
        {
            
            // The new code comes from Sys_User_GetMaxNum with an empty condition. If that yields
            // no row, the user is inserted with UserCode "".
            string Code = Sys_User_GetMaxNum("");
            // The generated code is written into the caller's item before the insert, so
            // afterwards Item.UserCode and the returned value agree.
            Item.UserCode = Code;
            RuleDataAchieve.Sys.RDASysUser myRDA = new RuleDataAchieve.Sys.RDASysUser();
            myRDA.Item = Item;
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(mPars);
            // One Dispose covers both database calls, since Sys_User_GetMaxNum leaves the instance
            // undisposed.
            this.Dispose();
            return Code;
        }
        /// <summary>
        /// 修改用户表中的一条记录
        /// 参数含义如同对象属性说明
        /// </summary>
        /// <param name="Item">修改参数：参数Item内容含义如同类定义说明</param>
        public void Sys_User_Base_Update(ref DBComTables.Sys.TbSysUser Item)
        {
            RuleDataAchieve.Sys.RDASysUser myRDA = new RuleDataAchieve.Sys.RDASysUser();
            myRDA.Item = Item;
            // Update statement generated from the item; the builder decides how the row is
            // matched.
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(mPars);
            this.Dispose();
        }
        /// <summary>
        /// 从用户表中删除一条记录
        /// 参数含义如同对象属性说明
        /// </summary>
        /// <param name="UserCode">用户编号</param>
        public void Sys_User_Base_Delete(string UserCode)
        {
            RuleDataAchieve.Sys.RDASysUser myRDA = new RuleDataAchieve.Sys.RDASysUser();
            // Only UserCode is set, and the Delete statement is keyed by it.
            myRDA.Item.UserCode = UserCode;
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(mPars);
            this.Dispose();
        }
        /// <summary>
        /// 根据条件从用户表中得到记录集容器.可有返回记录条数，但可选参数.
        /// </summary>
        /// <param name="Item">参考返回结果模型对象的属性列表</param>
        /// <returns>系统用户表所有栏位</returns>
        public DataTable Sys_User_Base_Filter(ref DBComTables.Sys.TbSysUser Item)
        {
            RuleDataAchieve.Sys.RDASysUser myRDA = new RuleDataAchieve.Sys.RDASysUser();
            myRDA.Item = Item;
            // Returns whatever rows the builder's filter selects from the item's properties.
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable myTab = DAccess.DataTable(mPars);
            this.Dispose();
            return myTab;
        }

        /// <summary>
        /// 获取编码
        /// </summary>
        private string Sys_User_GetMaxNum(string strSQL)
        {

            string Result = "";
            RuleDataAchieve.Sys.RDASysUser myRDA = new RuleDataAchieve.Sys.RDASysUser();
            // strSQL is stored in SQLEx on the builder's Item, where the GetMaxNum statement can
            // use it. Sys_User_Base_Insert passes "".
            myRDA.Item.SQLEx = strSQL;
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable myTab = DAccess.DataTable(mPars);
            //有数据时， 返回最大数值， 无数据时返回空
            if (myTab.Rows.Count > 0)
            {
                // The first column of the first row is taken as text, whatever that column is
                // called.
                Result = myTab.Rows[0][0].ToString();
            }
            // Only the table is disposed here, not the instance. Sys_User_Base_Insert still runs
            // its insert afterwards and then calls Dispose itself.
            myTab.Dispose();
            return Result;
        }

        /// <summary>
        /// 根据条件得到分页记录集容器
        /// 系统登陆用户表过滤视图
        /// </summary>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="pageCount">总页数</param>  
        public DataTable Sys_User_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable myTab = null;
            string V_View = "view_Sys_User_Filter";
            string V_Fields = "*";
            string V_Key = "UserCode";
            // The user lists use sort flag 0 and UserCode as both order key and key field.
            int V_sort = 0; 
            string V_Fitler = "";
            string V_ShowField = "UserCode";
            int V_Divide = 0;
                V_Fitler = " ";
                V_Fitler += SQLEx;
            
            myTab = this.GetProcCutPages(out Counts, out pageCount, V_View, V_Fields, PageSize, PageNo, V_Key, V_sort, V_Fitler, V_ShowField, V_Divide);
            return myTab;
        }

        /// <summary>
        /// 根据条件得到分页记录集容器
        /// 公共组织机构过滤用户表视图
        /// </summary>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="pageCount">总页数</param>  
        public DataTable Sys_UserComm_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable myTab = null;
            // Same settings as Sys_User_CutPage, read from view_CommID_User_Filter instead.
            string V_View = "view_CommID_User_Filter";
            string V_Fields = "*";
            string V_Key = "UserCode";
            int V_sort = 0; 
            string V_Fitler = "";
            string V_ShowField = "UserCode";
            int V_Divide = 0;
            V_Fitler = " ";
            V_Fitler += SQLEx;
            myTab = this.GetProcCutPages(out Counts, out pageCount, V_View, V_Fields, PageSize, PageNo, V_Key, V_sort, V_Fitler, V_ShowField, V_Divide);
            return myTab;
        }

        /// <summary>
        /// 根据条件得到分页记录集容器
        /// 用户角色数据视图
        /// </summary>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="pageCount">总页数</param>  
        public DataTable Sys_User_RoleData_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable myTab = null;
            // Same settings again, over view_Sys_User_RoleData_Filter.
            string V_View = "view_Sys_User_RoleData_Filter";
            string V_Fields = "*";
            string V_Key = "UserCode";
            int V_sort = 0; 
            string V_Fitler = "";
            string V_ShowField = "UserCode";
            int V_Divide = 0;
            V_Fitler = " ";
            V_Fitler += SQLEx;
            myTab = this.GetProcCutPages(out Counts, out pageCount, V_View, V_Fields, PageSize, PageNo, V_Key, V_sort, V_Fitler, V_ShowField, V_Divide);
            return myTab;
        }

        /// <summary>
        /// 检测登陆账号是否存在
        /// 为真代表有此登陆账号在用户表中
        /// </summary>
        /// <param name="LoginCode">登陆账号</param>
        /// <param name="OldLoginCode">修改前的登陆账号</param>
        public bool Sys_User_CheckLoginCode(string LoginCode, string OldLoginCode)
        {
             bool Result = false;
            KernelDev.DataAccess.DbParamters mPars = new KernelDev.DataAccess.DbParamters();
            mPars.CommandText = "Proc_Sys_User_CheckLoginCode";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@LoginCode,@OldLoginCode";
            // Both codes are text of size 20. The old login code is passed along with the new one.
            mPars.Add("LoginCode", LoginCode, 20);
            mPars.Add("OldLoginCode", OldLoginCode, 20);
            DataTable myTab =DAccess.DataTable(mPars);
            // The answer depends only on whether the procedure returns at least one row; no column
            // value is read.
            if (myTab.Rows.Count > 0)
            {
                Result = true;
            }
            else
            {
                Result = false;
            }

            myTab.Dispose();
            this.Dispose();
            return Result;
        }

        /// <summary>
        /// 检测登陆号是否存在
        /// 为真代表有此登陆号在用户表中
        /// </summary>
        /// <param name="EmployeeCode">登陆号</param>
        /// <param name="OldEmployeeCode">修改前的登陆号</param>
        public bool Sys_User_CheckEmployeeCode(string EmployeeCode, string OldEmployeeCode)
        {
            bool Result = false;
            KernelDev.DataAccess.DbParamters mPars = new KernelDev.DataAccess.DbParamters();
            mPars.CommandText = "Proc_Sys_User_CheckEmployeeCode";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@EmployeeCode,@OldEmployeeCode";
            // Same pattern as Sys_User_CheckLoginCode, for employee codes.
            mPars.Add("EmployeeCode", EmployeeCode, 20);
            mPars.Add("OldEmployeeCode", OldEmployeeCode, 20);
            DataTable myTab = DAccess.DataTable(mPars);
            // Any returned row means true, and an empty table means false.
            if (myTab.Rows.Count > 0)
            {
                Result = true;
            }
            else
            {
                Result = false;
            }

            myTab.Dispose();
            this.Dispose();
            return Result;
        }




        /// <summary>
        /// 更加用户编码、机构编码、子系统编号返回权限树
        /// 不设置则返回全部
        /// </summary>
        /// <param name="UserRoles">用户角色引用系统级别 "','" 隔开</param>
        public DataTable Sys_User_PopePowerNode(string UserRoles, string SQLEx)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_User_PopePowerNode";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@UserRoles,@SQLEx";
            // UserRoles is a quoted, comma-separated list, the format Sys_User_FilterRoles
            // returns, sized 1000. SQLEx is a further condition of the same size.
            mPars.Add("UserRoles", UserRoles, 1000);
            mPars.Add("SQLEx", SQLEx, 1000);
            DataTable myTab = DAccess.DataTable(mPars);
            this.Dispose();
            return myTab;
        }

        /// <summary>
        /// 修改登陆用户密码
        /// </summary>
        /// <param name="UserCode">用户编号</param>
        /// <param name="LoginCode">登陆账号</param>
        /// <param name="PassWord">密码</param>
        /// <param name="IsAdmin">是否管理员</param>
        /// <param name="WebMailPwd">邮箱服务器密码</param>
        public void Sys_User_ChanagePWD(string UserCode, string LoginCode, string PassWord, int IsAdmin, string WebMailPwd)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_User_ChanagePWD";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@UserCode,@LoginCode,@PassWord,@IsAdmin,@WebMailPwd";
            mPars.Add("UserCode", UserCode, 20);
            mPars.Add("LoginCode", LoginCode, 20);
            mPars.Add("PassWord", PassWord, 50);
            // IsAdmin is sent as SmallInt. PassWord is declared with size 50 and WebMailPwd with
            // size 1000.
            mPars.Add("IsAdmin", IsAdmin, System.Data.SqlDbType.SmallInt);
            mPars.Add("WebMailPwd", WebMailPwd, 1000);
            DAccess.Excute(mPars);
            this.Dispose();
        }

        /// <summary>
        /// 台湾项目修改登陆用户密码
        /// </summary>
        /// <param name="UserCode">用户编号</param>
        /// <param name="LoginCode">登陆账号</param>
        /// <param name="PassWord">密码</param>
        public void Sys_User_STWChanagePWD(string UserCode,string UserName, string LoginCode, string PassWord)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_User_STWChanagePWD";
            mPars.CommandType = CommandType.StoredProcedure;
            // Unlike Sys_User_ChanagePWD, this call also sends UserName and omits IsAdmin and the
            // mail password.
            mPars.ProcParamters = "@UserCode,@UserName,@LoginCode,@PassWord";
            mPars.Add("UserCode", UserCode, 20);
            mPars.Add("UserName", UserName, 50);
            mPars.Add("LoginCode", LoginCode, 20);
            mPars.Add("PassWord", PassWord, 50);
            DAccess.Excute(mPars);
            this.Dispose();
        }

        /// <summary>
        /// 过滤出机构编码带电话和传真
        /// </summary>
        /// <param name="IsDefault">0\1</param>        
        public DataTable Sys_User_FilterOrgan(int IsDefault)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_User_FilterOrgan";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@IsDefault";
            // IsDefault is sent as an Int, and the table is returned straight from DAccess.
            mPars.Add("IsDefault", IsDefault, System.Data.SqlDbType.Int);
            return DAccess.DataTable(mPars);
        }
       
        /// <summary>
        /// 入职员工登记表导入数据到系统用户表更新登入帐号和用户名
        /// </summary>     
        public void Sys_User_InputExcel(string UserName,string LoginCode)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_User_InputExcel";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@UserName,@LoginCode";
            // Both values are text of size 20. Nothing is read back.
            mPars.Add("UserName", UserName, 20);
            mPars.Add("LoginCode", LoginCode, 20);
            DAccess.Excute(mPars);
            this.Dispose();
        }


        #endregion

        /// <summary>
        /// 台湾项目导入EXCEL数据过滤登入账号检查重复
        /// </summary>
        public DataTable Sys_User_FilterCount(string SQLEx)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_User_FilterCount";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@SQLEx";
            // The caller's condition goes in as text of size 1000; the counting is done by the
            // procedure.
            mPars.Add("SQLEx", SQLEx, 1000);
            DataTable myTab = DAccess.DataTable(mPars);
            this.Dispose();
            return myTab;
        }

        /// <summary>
        /// 按条件返回用户角色数据列表
        /// </summary>
        public DataTable Sys_User_RoleData_Filter(string SQLEx)
        {
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_User_RoleData_Filter";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@SQLEx";
            // Same shape as the other SQLEx filters, with a different procedure.
            mPars.Add("SQLEx", SQLEx, 1000);
            DataTable myTab = DAccess.DataTable(mPars);
            this.Dispose();
            return myTab;
        }

        /// <summary>
        /// 按条件返回用户角色数据列表(根据用户角色组织机构分组查询)
        /// </summary>
        public DataTable Sys_User_RoleDataGroup_Filter(string SQLEx)
        {
            DbParamters mPars = new DbParamters();
            // The procedure name adds Group_ compared with Sys_User_RoleData_Filter. The input is
            // the same.
            mPars.CommandText = "Proc_Sys_User_RoleData_Group_Filter";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@SQLEx";
            mPars.Add("SQLEx", SQLEx, 1000);
            DataTable myTab = DAccess.DataTable(mPars);
            this.Dispose();
            return myTab;
        }

        /// <summary>
        /// /根据用户编码，机构编码，子系统ID得到系统角色，以引用符式返回
        /// </summary>
        /// <param name="UserCode">用户编码</param>
        /// <param name="OrganCode">机构编码</param>
        /// <param name="CommID">子系统ID</param>
        /// <returns>以单引号及英文逗号分隔</returns>
        public string Sys_User_FilterRoles(string UserCode, string OrganCode, int CommID)
        {
            // The fallback is a pair of single quotes. When no row comes back, the result still
            // has the quoted-list form callers expect.
            string Result = "''";
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_User_FilterRoles";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@UserCode,@OrganCode,@CommID";
            mPars.Add("UserCode", UserCode, 20);
            mPars.Add("OrganCode", OrganCode, 20);
            mPars.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DataTable myTab = DAccess.DataTable(mPars);
            if (myTab.Rows.Count > 0)
            {
                // The first column of the first row is the whole quoted role list.
                Result = myTab.Rows[0][0].ToString();
            }
            myTab.Dispose();
            this.Dispose();
            return Result;
        }

        /// <summary>
        /// 根据公共组织机构获取公司组织机构编码
        /// </summary>
        /// <param name="OrganCode">机构编码</param>
        public string Sys_Organ_GetComp(string OrganCode)
        {
            // Same fallback as Sys_User_FilterRoles, used when the procedure returns no row.
            string Result = "''";
            DbParamters mPars = new DbParamters();
            mPars.CommandText = "Proc_Sys_Organ_GetComp";
            mPars.CommandType = CommandType.StoredProcedure;
            mPars.ProcParamters = "@OrganCode";
            mPars.Add("OrganCode", OrganCode, 20);
            DataTable myTab = DAccess.DataTable(mPars);
            if (myTab.Rows.Count > 0)
            {
                Result = myTab.Rows[0][0].ToString();
            }
            myTab.Dispose();
            this.Dispose();
            return Result;
        }

        #region 入职、离职交接表
        /// <summary>
        /// 向入职、离职交接表中插入一条记录
        /// 参数含义如同对象属性说明
        /// </summary>
        public void Sys_UserEntry_Base_Insert(ref DBComTables.Sys.TbSysUserEntry Item)
        {
            RuleDataAchieve.Sys.RDASysUserEntry myRDA = new RuleDataAchieve.Sys.RDASysUserEntry();
            myRDA.Item = Item;
            // The insert is generated by RDASysUserEntry from the item's properties.
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(mPars);
            this.Dispose();
        }
        /// <summary>
        /// 修改入职、离职交接表中的一条记录
        /// 参数含义如同对象属性说明
        /// </summary>
        public void Sys_UserEntry_Base_Update(ref DBComTables.Sys.TbSysUserEntry Item)
        {
            RuleDataAchieve.Sys.RDASysUserEntry myRDA = new RuleDataAchieve.Sys.RDASysUserEntry();
            myRDA.Item = Item;
            // Update through the same builder; nothing is read back into Item.
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(mPars);
            this.Dispose();
        }
        /// <summary>
        /// 从入职、离职交接表中删除一条记录
        /// 参数含义如同对象属性说明
        /// </summary>
        public void Sys_UserEntry_Base_Delete(string EntryCode)
        {
            RuleDataAchieve.Sys.RDASysUserEntry myRDA = new RuleDataAchieve.Sys.RDASysUserEntry();
            // Records are keyed by the string EntryCode. Only that value is set before asking for
            // the Delete statement.
            myRDA.Item.EntryCode = EntryCode;
            DbParamters mPars = myRDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(mPars);
            this.Dispose();
        }

        #endregion

        #endregion

    }
}
