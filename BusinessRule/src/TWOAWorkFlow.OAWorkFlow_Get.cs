/*
 * Wraps the database calls for a workflow module. Work-report and job-connection rows are deleted,
 * filtered, inserted or updated through typed data objects, which build the DbParamters passed to
 * DAccess. The lookup methods instead build DbParamters by hand to run named stored procedures and
 * return the resulting DataTable. Most workflow-detail lookups come as a plain variant plus View
 * and/or Reference variants that run the same procedure with the same arguments; only the plain
 * variant stores its table on TOFN, each call replacing what was there. The child-table lookups
 * and three of the node lookups add a string RandCode column filled from a node id, so node,
 * department, role, user, level and record rows carry their node's id as text.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Data;
using KernelDev.DataAccess;

using RuleDataAchieve;
using DBComTables;

using RuleDataAchieve.OAPublicWork;
using DBComTables.OAPublicWork;

namespace BusinessRule
{
    /// <summary>
    /// 功能操作类:定义系统中功能相关操作的数据调用方法
    /// </summary>
    public partial class TWOAWorkFlow
    {
        /// <summary>
        /// 工作报告-删除操作
        /// </summary>
        public void OAPublicWork_WorkReportTT_Delete(int InfoId)
        {
            //实例化数据实现类            
            RDAOOAPublicWorkWorkReportTT ROOAPWWRTT = new RDAOOAPublicWorkWorkReportTT();
            //设置实体类的属性值
            ROOAPWWRTT.Item.InfoId = InfoId;
            //调用相应的参数化方法
            DbParamters dbparams = ROOAPWWRTT.SQLParamters( DbParamtersEnum.Delete);
            //根据参数化变量，调用删除SQL方法
            DAccess.Excute(dbparams);
            //释放内存
            Dispose();
        }
        /// <summary>
        /// 工作报告-过滤方法
        /// </summary>
        public DataTable OAPublicWork_WorkReportTT_Filter(ref TbOAPublicWorkWorkReportTT Item)
        {
            //实例化数据实现类
            RDAOOAPublicWorkWorkReportTT ROOAPWWRTT = new RDAOOAPublicWorkWorkReportTT();
            //设置实体类的属性
            ROOAPWWRTT.Item = Item;
            //调用相应的参数化方法
            DbParamters dbparams = ROOAPWWRTT.SQLParamters( DbParamtersEnum.Filter);
            //根据参数化变量，调用过滤SQL方法
            DataTable DTable = DAccess.DataTable(dbparams);
            //释放内存
            Dispose();
            //返回数据表结果给调用接口
            return DTable;
        }

        /// <summary>
        /// 任务相关 增加
        /// </summary>
        /// <remarks>    
        /// </remarks>
        public void OAPublicWork_JobConnection_Insert(ref TbOAPublicWorkJobConnection Item)
        {
            //实例化数据实现类            
            RDAOOAPublicWorkJobConnection ROOAPWWRTT = new RDAOOAPublicWorkJobConnection();
            //设置实体类的属性值
            ROOAPWWRTT.Item = Item;            
            //调用相应的参数化方法
            DbParamters dbparams = ROOAPWWRTT.SQLParamters(DbParamtersEnum.Insert);
            //根据参数化变量，调用插入SQL方法
            DataTable DTable = DAccess.DataTable(dbparams);
            //将插入获得的id赋值给实体类
            Item.InfoId = Convert.ToInt32(DTable.Rows[0]["IDENTITY"].ToString());
            //释放内存
            Dispose();
        }        

        /// <summary>
        /// 任务相关 修改
        /// </summary>
        /// <remarks>    
        /// </remarks>
        public void OAPublicWork_JobConnection_Update(ref TbOAPublicWorkJobConnection Item)
        {
            //实例化数据实现类            
            RDAOOAPublicWorkJobConnection ROOAPWWRTT = new RDAOOAPublicWorkJobConnection();
            //设置实体类的属性值
            ROOAPWWRTT.Item = Item;
            //调用相应的参数化方法
            DbParamters dbparams = ROOAPWWRTT.SQLParamters(DbParamtersEnum.Update);
            //根据参数化变量，调用修改SQL方法
            DAccess.Excute(dbparams);
            //释放内存
            Dispose();
        }

        /// <summary>
        /// 任务相关 删除
        /// </summary>
        /// <remarks>    
        /// </remarks>
        public void OAPublicWork_JobConnection_Delete(int InfoId)
        {
            //实例化数据实现类            
            RDAOOAPublicWorkJobConnection ROOAPWWRTT = new RDAOOAPublicWorkJobConnection();
            //设置实体类的属性值
            ROOAPWWRTT.Item.InfoId = InfoId;
            //调用相应的参数化方法
            DbParamters dbparams = ROOAPWWRTT.SQLParamters(DbParamtersEnum.Delete);
            //根据参数化变量，调用删除SQL方法
            DAccess.Excute(dbparams);
            //释放内存
            Dispose();
        }

        /// <summary>
        /// 任务相关 过滤
        /// </summary>
        /// <remarks>    
        /// </remarks>
        public DataTable OAPublicWork_JobConnection_Filter(ref TbOAPublicWorkJobConnection Item)
        {
            //实例化数据实现类
            RDAOOAPublicWorkJobConnection ROOAPWWRTT = new RDAOOAPublicWorkJobConnection();
            //设置实体类的属性
            ROOAPWWRTT.Item = Item;
            //调用相应的参数化方法
            DbParamters dbparams = ROOAPWWRTT.SQLParamters(DbParamtersEnum.Filter);
            //根据参数化变量，调用过滤SQL方法
            DataTable DTable = DAccess.DataTable(dbparams);
            //释放内存
            Dispose();
            //返回数据表结果给调用接口
            return DTable;
        }

        /// <summary>
        /// 获取机构列表
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetDepart_Filter(string DepCode,string DepName)
        {
            //定义数据参数类
            DbParamters DParams = new DbParamters();
            //设置数据调用的sql语句
            DParams.CommandText = "Proc_OAWorkFlow_GetDepart";
            //设置数据调用的命令类形
            DParams.CommandType = CommandType.StoredProcedure;
            //设置数据调用参数 DepCode,DepName的逗号在分割查询条件时用到,如有需要修改时请一并修改逗号分割的代码
            DParams.ProcParamters = "@DepCode,@DepName";
            //根据数据参数，获得参数值
            DParams.Add("DepCode", DepCode, SqlDbType.VarChar);
            // Both values are sent as VarChar with no size given. The names passed to Add are the
            // ProcParamters entries without the @, in the same order, so a new procedure parameter
            // has to be added in both places.
            DParams.Add("DepName", DepName, SqlDbType.VarChar);
            //根据数据参数，执行获得结果
            DataTable dtable = DAccess.DataTable(DParams);
            // Unlike the work-report and job-connection methods, this lookup does not call
            // Dispose(). The table goes back exactly as the procedure returned it, with no added
            // columns and nothing stored on TOFN.
            return dtable;
        }
        /// <summary>
        /// 获取角色列表
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetRoleList_Filter(string DepCode,string RoleName)
        {
            // Same pattern as the department lookup: a fresh DbParamters for each call, naming a
            // stored procedure and its two VarChar parameters.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetRoleList";
            DParams.CommandType = CommandType.StoredProcedure;
            // The comma-separated list pairs in order with the two Add calls below: @DepCode with
            // DepCode, then @RoleName with RoleName.
            DParams.ProcParamters = "@DepCode,@RoleName";
            DParams.Add("DepCode", DepCode, SqlDbType.VarChar);
            DParams.Add("RoleName", RoleName, SqlDbType.VarChar);
            // The DataTable from DAccess is returned directly and not cached, so every call
            // queries the database again.
            return DAccess.DataTable(DParams);
        }
        /// <summary>
        /// 获取用户列表
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetUserList_Filter(string DepCode,string UserName)
        {
            // Builds the user-list query the same way as the role list, with UserName in the
            // second position instead of RoleName.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetUserList";
            DParams.CommandType = CommandType.StoredProcedure;
            // The order here must match the Add calls that follow, because the list is split on
            // its commas.
            DParams.ProcParamters = "@DepCode,@UserName";
            DParams.Add("DepCode", DepCode, SqlDbType.VarChar);
            DParams.Add("UserName", UserName, SqlDbType.VarChar);
            // Returned without post-processing; no RandCode column is added and TOFN is untouched.
            return DAccess.DataTable(DParams);
        }
        /// <summary>
        /// 获取职务等级列表
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetLevelList_Filter(string DepCode,string LevelName)
        {
            // Level-list lookup, the fourth procedure in this group keyed by DepCode plus a
            // name-like string.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetLevelList";
            DParams.CommandType = CommandType.StoredProcedure;
            // Again two VarChar parameters in the same order as the Add calls below.
            DParams.ProcParamters = "@DepCode,@LevelName";
            DParams.Add("DepCode", DepCode, SqlDbType.VarChar);
            DParams.Add("LevelName", LevelName, SqlDbType.VarChar);
            // Returned as is, with no caching or added columns.
            return DAccess.DataTable(DParams);
        }        

        /// <summary>
        /// 获取工作流对象列表
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowInstance_Filter(int InstanceId, string DictionaryCode)
        {
            // Loads the workflow instance rows for one InstanceId and DictionaryCode. This is the
            // editing variant that also records the result on TOFN.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowInstance";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode";
            // InstanceId goes in as Int, while DictionaryCode stays VarChar like the string
            // parameters of the earlier lookups.
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            DataTable dtable = DAccess.DataTable(DParams);
            // Stores the very object being returned, so edits the caller makes to the returned
            // table also show in TOFN.Tb_WorkFlow_Instance. Each call replaces the table stored
            // there.
            TOFN.Tb_WorkFlow_Instance = dtable;
            return dtable;
        }

        /// <summary>
        /// 获取工作流对象列表
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowInstanceView_Filter(int InstanceId, string DictionaryCode)
        {
            // Same procedure and arguments as the instance lookup above, but the TOFN assignment
            // is left out. Calling this view variant therefore leaves the table stored on TOFN
            // unchanged.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowInstance";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            // Returned directly; the caller gets a table separate from any table held on TOFN.
            return DAccess.DataTable(DParams);
        }

        /// <summary>
        /// 获取已存信息列表里的节点
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowNode_Filter(int InstanceId, string DictionaryCode)
        {
            // Loads the flow nodes for an instance and prepares them for editing. It adds helper
            // columns, publishes the table on TOFN, and gives TOFN an empty table with the same
            // columns for nodes to be deleted.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowNode";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            DataTable dtable = DAccess.DataTable(DParams);

            // Columns can only be added after the fill, because the schema comes from whatever the
            // procedure returns. If the procedure already returned a column with one of these
            // names, DataColumnCollection.Add would throw DuplicateNameException.
            DataColumn DC;
            DC = new DataColumn();
            // RandCode holds the node's InfoId as text, giving each row a string key in the same
            // format the child-table lookups use.
            DC.ColumnName = "RandCode";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);
            DC = new DataColumn();
            // DealUserList and IsStartUserName are only created here and are left empty on every
            // row; nothing in this method fills them.
            DC.ColumnName = "DealUserList";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);
            DC = new DataColumn();
            DC.ColumnName = "IsStartUserName";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);

            // Runs once per fetched row, so an empty result just yields a table with the extra
            // columns and no rows. For example, a node whose InfoId is 12 gets RandCode "12".
            foreach (DataRow r in dtable.Rows)
            {
                // ToString() on the raw value gives the text form; a DBNull InfoId would become an
                // empty string.
                r["RandCode"] = r["InfoId"].ToString();
            }
            // The stored table is the same object returned below, so later edits through either
            // reference are visible through both.
            TOFN.Tb_WorkFlow_FlowNode = dtable;

            DataTable DTDelete;
            // Clone copies the column schema, including the three columns added above, but no
            // rows. That is why it must come after those columns are added. The result is an empty
            // table ready to receive node rows marked for deletion.
            DTDelete = dtable.Clone();
            // Each call resets the delete table to empty, so any rows placed there earlier are
            // dropped from TOFN.
            TOFN.Tb_WorkFlow_DeleteFlowNode = DTDelete;
            return dtable;
        }

        /// <summary>
        /// 获取已存信息列表里的节点-查看模式下
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowNodeView_Filter(int InstanceId, string DictionaryCode)
        {
            // View variant of the node lookup. It runs the same procedure but adds only RandCode,
            // not DealUserList or IsStartUserName, and touches neither TOFN table.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowNode";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            DataTable dtable = DAccess.DataTable(DParams);

            DataColumn DC;
            DC = new DataColumn();
            DC.ColumnName = "RandCode";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);
            // Fills RandCode from InfoId exactly as the editing variant does, so rows from either
            // variant can be matched by the same key.
            foreach (DataRow r in dtable.Rows)
            {
                r["RandCode"] = r["InfoId"].ToString();
            }
            // Nothing is stored, so viewing a flow does not replace the node tables held on TOFN.
            return dtable;
        }

        /// <summary>
        /// 获取已存信息列表里的节点-引用过来的流程
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowNodeReference_Filter(int InstanceId, string DictionaryCode)
        {
            // Reference variant for nodes. Its body matches the view variant: one RandCode column,
            // no TOFN assignment and no delete table.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowNode";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            DataTable dtable = DAccess.DataTable(DParams);

            DataColumn DC;
            DC = new DataColumn();
            DC.ColumnName = "RandCode";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);

            // Same conversion as above: InfoId 7 becomes RandCode "7".
            foreach (DataRow r in dtable.Rows)
            {
                r["RandCode"] = r["InfoId"].ToString();
            }
            // The table is returned only to the caller; TOFN keeps whatever tables were stored
            // before.
            return dtable;
        }

        /// <summary>
        /// 获取已存信息列表里的节点-检验是否能重复发起流程
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowNode_FilterRepeatCheck(int InstanceId, string DictionaryCode)
        {
            // Runs the node procedure with no post-processing. There is no RandCode column and no
            // caching, so the caller sees only the columns the procedure returns.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowNode";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            // Returned directly; an empty table means the procedure found no nodes for this
            // instance and code.
            return DAccess.DataTable(DParams);
        }        

        /// <summary>
        /// 获取已存机构列表
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowNodeDepart_Filter(int InstanceId, string DictionaryCode)
        {
            // Child-table lookup for departments. The shared procedure takes a third parameter,
            // Type, which selects the child table by name.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowChildTable";
            DParams.CommandType = CommandType.StoredProcedure;
            // Three entries now, paired in order with the three Add calls below.
            DParams.ProcParamters = "@InstanceId,@DictionaryCode,@Type";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            // The Type value is a fixed table name. Passing a different name here is how the role,
            // user, level and record lookups reuse the same procedure.
            DParams.Add("Type", "Tb_WorkFlow_NodeDepart", SqlDbType.VarChar);
            DataTable dtable = DAccess.DataTable(DParams);

            DataColumn DC;
            DC = new DataColumn();
            DC.ColumnName = "RandCode";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);
            // For child rows, RandCode comes from Tb_WorkFlow_FlowNode_InfoId rather than InfoId.
            // A department row whose node id is 12 therefore gets RandCode "12", the same text as
            // node 12's RandCode from the node lookup.
            foreach (DataRow r in dtable.Rows)
            {
                r["RandCode"] = r["Tb_WorkFlow_FlowNode_InfoId"].ToString();
            }
            // Each call replaces the department table on TOFN with this same returned object.
            TOFN.Tb_WorkFlow_NodeDepart = dtable;
            return dtable;
        }

        /// <summary>
        /// 获取已存机构列表-查看模式
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowNodeDepartView_Filter(int InstanceId, string DictionaryCode)
        {
            // View variant of the department lookup: same procedure, Type and RandCode column, but
            // nothing is stored on TOFN.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowChildTable";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode,@Type";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            DParams.Add("Type", "Tb_WorkFlow_NodeDepart", SqlDbType.VarChar);
            DataTable dtable = DAccess.DataTable(DParams);

            DataColumn DC;
            DC = new DataColumn();
            DC.ColumnName = "RandCode";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);
            foreach (DataRow r in dtable.Rows)
            {
                // Key taken from the parent node id column, matching the editing variant.
                r["RandCode"] = r["Tb_WorkFlow_FlowNode_InfoId"].ToString();
            }           
            // Returned only to the caller.
            return dtable;
        }

        /// <summary>
        /// 获取已存机构列表-引用过来的流程
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowNodeDepartReference_Filter(int InstanceId, string DictionaryCode)
        {
            // Reference variant of the department lookup; its body is identical to the view
            // variant.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowChildTable";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode,@Type";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            DParams.Add("Type", "Tb_WorkFlow_NodeDepart", SqlDbType.VarChar);
            DataTable dtable = DAccess.DataTable(DParams);

            DataColumn DC;
            DC = new DataColumn();
            DC.ColumnName = "RandCode";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);
            foreach (DataRow r in dtable.Rows)
            {
                // Same node-id-to-text conversion as the other department lookups.
                r["RandCode"] = r["Tb_WorkFlow_FlowNode_InfoId"].ToString();
            }            
            // TOFN.Tb_WorkFlow_NodeDepart is not touched here.
            return dtable;
        }

        /// <summary>
        /// 获取已存角色列表
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowNodeRole_Filter(int InstanceId, string DictionaryCode)
        {
            // Role child table for the editing flow, stored on TOFN after RandCode is added.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowChildTable";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode,@Type";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            // Selects the role child table in the shared procedure.
            DParams.Add("Type", "Tb_WorkFlow_NodeRole", SqlDbType.VarChar);
            DataTable dtable = DAccess.DataTable(DParams);

            DataColumn DC;
            DC = new DataColumn();
            DC.ColumnName = "RandCode";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);
            foreach (DataRow r in dtable.Rows)
            {
                // Role rows inherit their node's id as RandCode; several roles on one node all
                // share that node's RandCode.
                r["RandCode"] = r["Tb_WorkFlow_FlowNode_InfoId"].ToString();
            }
            // Replaces the stored role table with this object.
            TOFN.Tb_WorkFlow_NodeRole = dtable;
            return dtable;
        }

        /// <summary>
        /// 获取已存角色列表-查看模式
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowNodeRoleView_Filter(int InstanceId, string DictionaryCode)
        {
            // View variant of the role lookup: same query and key column, with no TOFN assignment.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowChildTable";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode,@Type";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            DParams.Add("Type", "Tb_WorkFlow_NodeRole", SqlDbType.VarChar);
            DataTable dtable = DAccess.DataTable(DParams);

            DataColumn DC;
            DC = new DataColumn();
            DC.ColumnName = "RandCode";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);
            foreach (DataRow r in dtable.Rows)
            {
                // Uses the same key source as the editing variant, so rows line up with node
                // RandCode values.
                r["RandCode"] = r["Tb_WorkFlow_FlowNode_InfoId"].ToString();
            }
            // Returned only to the caller.
            return dtable;
        }

        /// <summary>
        /// 获取已存角色列表-引用过来的流程
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowNodeRoleReference_Filter(int InstanceId, string DictionaryCode)
        {
            // Reference variant of the role lookup; its body matches the view variant.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowChildTable";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode,@Type";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            DParams.Add("Type", "Tb_WorkFlow_NodeRole", SqlDbType.VarChar);
            DataTable dtable = DAccess.DataTable(DParams);

            DataColumn DC;
            DC = new DataColumn();
            DC.ColumnName = "RandCode";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);
            foreach (DataRow r in dtable.Rows)
            {
                // Same parent-node key as the other role lookups.
                r["RandCode"] = r["Tb_WorkFlow_FlowNode_InfoId"].ToString();
            }
            // Nothing is stored on TOFN.
            return dtable;
        }

        /// <summary>
        /// 获取已存用户列表
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowNodeUser_Filter(int InstanceId, string DictionaryCode)
        {
            // User child table for the editing flow. It follows the same steps as the role lookup,
            // with a different Type value.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowChildTable";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode,@Type";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            // Selects the user child table.
            DParams.Add("Type", "Tb_WorkFlow_NodeUser", SqlDbType.VarChar);
            DataTable dtable = DAccess.DataTable(DParams);

            DataColumn DC;
            DC = new DataColumn();
            DC.ColumnName = "RandCode";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);
            foreach (DataRow r in dtable.Rows)
            {
                // Each user row is keyed by its node id as text, so users of node 5 all get
                // RandCode "5".
                r["RandCode"] = r["Tb_WorkFlow_FlowNode_InfoId"].ToString();
            }
            // Each call replaces the stored user table with this same object.
            TOFN.Tb_WorkFlow_NodeUser = dtable;
            return dtable;
        }

        /// <summary>
        /// 获取已存用户列表
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowNodeUserView_Filter(int InstanceId, string DictionaryCode)
        {
            // View variant of the user lookup: identical query and key column, no TOFN assignment.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowChildTable";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode,@Type";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            DParams.Add("Type", "Tb_WorkFlow_NodeUser", SqlDbType.VarChar);
            DataTable dtable = DAccess.DataTable(DParams);

            DataColumn DC;
            DC = new DataColumn();
            DC.ColumnName = "RandCode";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);
            foreach (DataRow r in dtable.Rows)
            {
                // Same key source as the editing variant.
                r["RandCode"] = r["Tb_WorkFlow_FlowNode_InfoId"].ToString();
            }            
            // Returned only to the caller.
            return dtable;
        }

        /// <summary>
        /// 获取已存用户列表-引用过来的流程
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowNodeUserReference_Filter(int InstanceId, string DictionaryCode)
        {
            // Reference variant of the user lookup; its body matches the view variant.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowChildTable";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode,@Type";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            DParams.Add("Type", "Tb_WorkFlow_NodeUser", SqlDbType.VarChar);
            DataTable dtable = DAccess.DataTable(DParams);

            DataColumn DC;
            DC = new DataColumn();
            DC.ColumnName = "RandCode";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);
            foreach (DataRow r in dtable.Rows)
            {
                // Same parent-node key conversion.
                r["RandCode"] = r["Tb_WorkFlow_FlowNode_InfoId"].ToString();
            }
            // TOFN.Tb_WorkFlow_NodeUser is left unchanged.
            return dtable;
        }

        /// <summary>
        /// 获取已存等级列表
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowOprLevelTable_Filter(int InstanceId, string DictionaryCode)
        {
            // Level child table for the editing flow, stored on TOFN after the key column is
            // added.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowChildTable";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode,@Type";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            // Selects the level child table.
            DParams.Add("Type", "Tb_WorkFlow_OprLevelTable", SqlDbType.VarChar);
            DataTable dtable = DAccess.DataTable(DParams);

            DataColumn DC;
            DC = new DataColumn();
            DC.ColumnName = "RandCode";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);
            foreach (DataRow r in dtable.Rows)
            {
                // Keyed by the parent node id, like the other child tables.
                r["RandCode"] = r["Tb_WorkFlow_FlowNode_InfoId"].ToString();
            }
            // Replaces the stored level table with the returned object.
            TOFN.Tb_WorkFlow_OprLevelTable = dtable;
            return dtable;
        }

        /// <summary>
        /// 获取已存等级列表-查看模式
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowOprLevelTableView_Filter(int InstanceId, string DictionaryCode)
        {
            // View variant of the level lookup, with no TOFN assignment.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowChildTable";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode,@Type";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            DParams.Add("Type", "Tb_WorkFlow_OprLevelTable", SqlDbType.VarChar);
            DataTable dtable = DAccess.DataTable(DParams);

            DataColumn DC;
            DC = new DataColumn();
            DC.ColumnName = "RandCode";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);
            foreach (DataRow r in dtable.Rows)
            {
                // Same parent-node key conversion.
                r["RandCode"] = r["Tb_WorkFlow_FlowNode_InfoId"].ToString();
            }
            // Returned only to the caller.
            return dtable;
        }

        /// <summary>
        /// 获取已存等级列表-引用过来的流程
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowOprLevelTableReference_Filter(int InstanceId, string DictionaryCode)
        {
            // Reference variant of the level lookup; its body matches the view variant.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowChildTable";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode,@Type";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            DParams.Add("Type", "Tb_WorkFlow_OprLevelTable", SqlDbType.VarChar);
            DataTable dtable = DAccess.DataTable(DParams);

            DataColumn DC;
            DC = new DataColumn();
            DC.ColumnName = "RandCode";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);
            foreach (DataRow r in dtable.Rows)
            {
                // Same parent-node key conversion.
                r["RandCode"] = r["Tb_WorkFlow_FlowNode_InfoId"].ToString();
            }
            // Nothing is stored on TOFN.
            return dtable;
        }

        /// <summary>
        /// 获取已存流程轨迹列表
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowNodeRecord_Filter(int InstanceId, string DictionaryCode)
        {
            // Flow-record child table for the editing flow. Besides the RandCode key, it rewrites
            // RecordUserName on some rows before storing the table on TOFN.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowChildTable";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode,@Type";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            // Selects the record child table.
            DParams.Add("Type", "Tb_WorkFlow_FlowRecord", SqlDbType.VarChar);
            DataTable dtable = DAccess.DataTable(DParams);

            DataColumn DC;
            DC = new DataColumn();
            DC.ColumnName = "RandCode";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);
            foreach (DataRow r in dtable.Rows)
            {
                // Records are keyed by their node id like the other child tables.
                r["RandCode"] = r["Tb_WorkFlow_FlowNode_InfoId"].ToString();
            }
            //把带操作描述的流程轨迹在这里的状态只显示操作动作
            foreach (DataRow r in dtable.Select("RecordContent='发起' OR RecordContent='发起系统维护跳转' or RecordContent='驳 回完结成功'"))
            {
                // Select returns an array of matching rows. This filter matches three
                // RecordContent values, while the view variant below matches only the first two.
                // Because the loop walks that array rather than the live row collection, editing
                // RecordUserName inside it does not disturb the iteration.
                string str = r["RecordUserName"].ToString();
                // Keeps only the text after the first full-width colon. For example, "Name：Action"
                // becomes "Action". If there is no such colon, IndexOf returns -1, the start index
                // becomes 0, and the value is kept unchanged.
                r["RecordUserName"] = r["RecordUserName"].ToString().Substring(str.IndexOf("：") + 1);
            }
            // The stored table already holds the shortened RecordUserName values, so anything read
            // from TOFN sees them too.
            TOFN.Tb_WorkFlow_FlowRecord = dtable;
            return dtable;
        }

        /// <summary>
        /// 获取已存流程轨迹列表
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowNodeRecordView_Filter(int InstanceId, string DictionaryCode)
        {
            // View variant of the record lookup. It performs the same key and RecordUserName steps
            // but matches fewer RecordContent values and does not store the table on TOFN.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetWorkFlowChildTable";
            DParams.CommandType = CommandType.StoredProcedure;
            DParams.ProcParamters = "@InstanceId,@DictionaryCode,@Type";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            DParams.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);
            DParams.Add("Type", "Tb_WorkFlow_FlowRecord", SqlDbType.VarChar);
            DataTable dtable = DAccess.DataTable(DParams);

            DataColumn DC;
            DC = new DataColumn();
            DC.ColumnName = "RandCode";
            DC.DataType = System.Type.GetType("System.String");
            dtable.Columns.Add(DC);
            foreach (DataRow r in dtable.Rows)
            {
                // Same parent-node key conversion as the editing variant.
                r["RandCode"] = r["Tb_WorkFlow_FlowNode_InfoId"].ToString();
            }
            //把带操作描述的流程轨迹在这里的状态只显示操作动作
            foreach (DataRow r in dtable.Select("RecordContent='发起' OR RecordContent='发起系统维护跳转'"))
            { 
                //此处只截出操作动作
                string str = r["RecordUserName"].ToString();
                // Same colon split as the editing variant: text after the first full-width colon,
                // or the whole value when no colon is present.
                r["RecordUserName"] = r["RecordUserName"].ToString().Substring(str.IndexOf("：") + 1);
            }
            // Returned only to the caller; TOFN.Tb_WorkFlow_FlowRecord is left unchanged.
            return dtable;
        }        

        /// <summary>
        /// 获取获取下一节点处理人
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetWorkFlowUsers_Filter(string UserCode, int WorkFlowId)
        {
            // Looks up the users for the next node. It takes a user code and a workflow id rather
            // than an instance id and dictionary code.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_WorkFlow_GetNodeUsers";
            DParams.CommandType = CommandType.StoredProcedure;
            // UserCode is sent as VarChar and WorkFlowId as Int, in the order listed here.
            DParams.ProcParamters = "@UserCode,@WorkFlowId";
            DParams.Add("UserCode", UserCode, SqlDbType.VarChar);
            DParams.Add("WorkFlowId", WorkFlowId, SqlDbType.Int);
            // Returned directly, with no key column or caching.
            return DAccess.DataTable(DParams);
        } 

        /// <summary>
        /// 获取获取流程操作指定位置的人员信息
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAWorkFlow_GetFlowRecordUser_Filter(int InstanceId)
        {
            // Queries by instance alone; this is the only lookup here with a single parameter.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAWorkFlow_GetFlowRecordUser";
            DParams.CommandType = CommandType.StoredProcedure;
            // A one-entry list, so there is no comma to split.
            DParams.ProcParamters = "@InstanceId";
            DParams.Add("InstanceId", InstanceId, SqlDbType.Int);
            // Returned as the procedure produced it.
            return DAccess.DataTable(DParams);
        } 

        /// <summary>
        /// 获取待办工作列表
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataTable OAPublicWork_GetWaitWorkList_Filter(string UserCode,string Type)
        {
            // Waiting-work list for a user, selected by a Type string.
            DbParamters DParams = new DbParamters();
            DParams.CommandText = "Proc_OAPublicWork_GetWaitWorkList";
            DParams.CommandType = CommandType.StoredProcedure;
            // The procedure parameter is named Code, not UserCode, so the Add call below must use
            // "Code" to line up with this entry.
            DParams.ProcParamters = "@Code,@Type";
            DParams.Add("Code", UserCode, SqlDbType.VarChar);
            DParams.Add("Type", Type, SqlDbType.VarChar);
            // Returned directly; nothing is cached, so each call reflects the current database
            // state.
            return DAccess.DataTable(DParams);
        } 
    }
}
