/*
 * Equipment-change flow form built on BussFlowForm. View returns a fixed page path. Save, Del,
 * Complete, Cancel and Reject return "true" without doing any work, while Edit, Select,
 * DataRequest and GetChangeList return an empty string. Only DelEqChange and GetList reach the
 * database. Each first sets the static BusinessRule.DbHelperSQL.ConnectionString from
 * Bp.LoginSQLConnStr, then runs its stored procedure through a new DbHelperSQLP built on
 * PubConstant.PrivateConnectionString.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 设备变更
    /// </summary>
    public class ydsp : BussFlowForm
    {
        /// <summary>
        /// Each form instance gets its own BasePage, which is read only for LoginSQLConnStr in
        /// DelEqChange and GetList.
        /// </summary>
        private BasePage Bp = new BasePage();
        /// <summary>
        /// 加载页面
        /// </summary>
        /// <returns></returns>
        public override string View()
        {
            // Fixed relative path that does not depend on any instance state.
            return "../EquipmentNew/FormView/ydsp.htm";
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public override string Save(DataRow Row)
        {
            // Row is ignored, and the result is always "true" whatever it holds.
            return "true";
        }
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Edit(string Id)
        {
            return "";
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Del(string Id)
        {
            return "true";
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public override string Select(DataRow Row)
        {
            return "";
        }
        /// <summary>
        /// 用户需求
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public override string DataRequest(DataRow Row)
        {
            string AA = "";
            return AA;
        }
        /// <summary>
        /// 审批后操作
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Complete(string Id)
        {
            return "true";
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="Id"></param>
        public override string Cancel(string Id)
        {
            return "true";
        }
        /// <summary>
        /// 驳回
        /// </summary>
        /// <param name="Id"></param>
        public override string Reject(string Id)
        {
            return "true";
        }

        /// <summary>
        /// 获得本月变更明细列表
        /// </summary>
        /// <returns></returns>
        public string GetChangeList(DataRow Row)
        {
            return "";
        }
        /// <summary>
        /// 删除变更清单中的一条数据
        /// </summary>
        /// <param name="Id"></param>
        public void DelEqChange(string Id)
        {
            // DbHelperSQL is reached through its type name, so this is static state shared by
            // every caller in the process, not just by this form.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();

            //调用两个参数的RunProcedure方法
            //第一个参数为存储过程的名字，第二个参数为参数名，数据类型，尺寸。
            SqlParameter[] parameters =
            {
                 new SqlParameter("@Id", SqlDbType.VarChar,36)

            };
            parameters[0].Value = Id;
            DbHelperSQLP aa = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // The two-argument overload's result is dropped and the method is void, so the caller
            // learns nothing about how many rows were removed; any exception from the procedure
            // reaches the caller.
            aa.RunProcedure("Proc_Eq_Change_DelChange", parameters);
        }
        /// <summary>
        /// 获得本月变更明细列表
        /// </summary>
        /// <param name="PageCount">返回总页数</param>
        /// <param name="Counts">返回总数</param>
        /// <param name="StrCondition">SQL格式的条件 如 id=1</param>
        /// <param name="PageIndex">页号，从1开始</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="ViewName">视图名</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="KeyId">关键字名称，比如ID,User等等</param>
        /// <param name="Sort">排序方式 1/顺序 0/倒序</param>
        /// <returns></returns>
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string ViewName, string SortField, string KeyId, int Sort)
        {
            //Bp.LoginSQLConnStr.ToString()为操作数据库ConnectionString赋值
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();

            //调用三个参数的RunProcedure方法
            //第一个参数为存储过程的名字，第二个参数为参数名，数据类型，尺寸，第三个参数为返回表名。
            SqlParameter[] parameters =
            { 
                new SqlParameter("@FldName", SqlDbType.VarChar,255),  
                new SqlParameter("@PageSize", SqlDbType.Int),   
                new SqlParameter("@PageIndex", SqlDbType.Int),  
                new SqlParameter("@FldSort", SqlDbType.VarChar,1000),  
                new SqlParameter("@Sort", SqlDbType.Int),  
                new SqlParameter("@StrCondition", SqlDbType.VarChar,8000),  
                new SqlParameter("@Id", SqlDbType.VarChar,50),  
                new SqlParameter("@PageCount", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),  
                new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
            };

            // "*" asks the paging procedure for every column of the view.
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // StrCondition is pasted straight after "WHERE 1=1 ", so it must begin with a
            // connector. For example, view V and condition "AND Id='5'" give "SELECT * FROM V
            // WHERE 1=1 AND Id='5'", and an empty condition returns every row.
            parameters[5].Value = "SELECT * FROM " + ViewName + " WHERE 1=1 " + StrCondition;
            parameters[6].Value = KeyId;

            DbHelperSQLP aa = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // The three-argument overload returns the page as a DataSet whose table is named
            // "RetDataSet".
            DataSet ds = aa.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            // Output parameters hold their values only after the procedure has run, so these reads
            // must stay after the RunProcedure call.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }
    }
}
