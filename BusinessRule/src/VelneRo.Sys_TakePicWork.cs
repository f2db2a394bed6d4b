/*
 * Reads and refreshes the photo-time lists in the partial VelneRo class, with each method building
 * one stored-procedure call by hand and running it through DAccess. InsUpdateAll writes from
 * UserCode and LoginRoles and returns nothing, while the three filter methods return DataTables.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve.Sys;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 按角色更新拍照时间列表
        /// </summary>
        public void Sys_TakePicWork_InsUpdateAll(string UserCode, string LoginRoles)
        {
            DbParamters t = new DbParamters();
            t.CommandText = "Proc_Sys_TakePicWork_InsUpdateAll";
            t.CommandType = CommandType.StoredProcedure;
            t.ProcParamters = "@UserCode,@LoginRoles";
            // UserCode and LoginRoles go through the Add overload that takes a number, here 20 and
            // 2000, in place of a SqlDbType.
            t.Add("UserCode", UserCode, 20);
            t.Add("LoginRoles", LoginRoles, 2000);
            DAccess.Excute(t);
            Dispose();
        }

        /// <summary>
        /// 拍照时间列表-筛选
        /// </summary>
        public DataTable Sys_TakePicWork_Filter(string SQLEx)
        {            
            DbParamters t = new DbParamters();
            t.CommandText = "Proc_Sys_TakePicWork_Filter";
            t.CommandType = CommandType.StoredProcedure;
            t.ProcParamters = "@SQLEx";
            // SQLEx is sent through the same overload with 1000, and both older filters take only
            // this string.
            t.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(t);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 拍照时间列表详细-筛选
        /// </summary>
        public DataTable Sys_TakePicWorkDetail_Filter(string SQLEx)
        {
            DbParamters t = new DbParamters();
            t.CommandText = "Proc_Sys_TakePicWorkDetail_Filter";
            t.CommandType = CommandType.StoredProcedure;
            t.ProcParamters = "@SQLEx";
            t.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(t);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 拍照时间列表详细-筛选(新)
        /// </summary>
        public DataTable Sys_TakePicWorkDetailNew_Filter(string LoginUserCode, string types, string LoginRoles, string CommID)
        {
            DbParamters t = new DbParamters();
            t.CommandText = "Proc_Sys_TakePicWorkDetailNew_Filter";
            t.CommandType = CommandType.StoredProcedure;
            t.ProcParamters = "@LoginUserCode,@Types,@LoginRoles,@CommID";
            // The newer filter takes four separate values instead of SQLEx. CommID is a string
            // here, sent with 36, and the C# parameter types feeds @Types.
            t.Add("LoginUserCode", LoginUserCode, 36);
            t.Add("Types", types, 36);
            t.Add("LoginRoles", LoginRoles, 1000);
            t.Add("CommID", CommID, 36);
            DataTable dt = DAccess.DataTable(t);
            Dispose();
            return dt;
        }
    }
}
