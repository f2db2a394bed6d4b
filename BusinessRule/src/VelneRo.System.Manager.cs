/*
 * Data access for operator records. Inserts, updates, deletes and filters go through
 * RDASystemManager and DAccess, while password change and login-code check call stored procedures
 * directly. Insert obtains a ManagerCode from a private GetMaxNum helper that does not dispose
 * this instance, writes it into the item, runs the insert, and returns the code. A public
 * GetMaxNum twin runs the same query but disposes. Every public method ends with this.Dispose()
 * after its database call.
 */
using System.Data;
using KernelDev;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.BackSys;
using DBComTables.BackSys;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 操作员档案基本功能
        
        /// <summary>
        /// 操作员修改密码
        /// </summary>
        /// <param name="ManagerCode"></param>
        /// <param name="LoginCode"></param>
        /// <param name="PassWord"></param>
        /// <param name="IsAdmin"></param>
        public void System_Manager_ChanagePWD(string ManagerCode, string LoginCode, string PassWord, int IsAdmin)
        {
            DbParamters _dbParamter = new DbParamters();

            _dbParamter.CommandText = "Proc_System_Manager_ChanagePWD";
            _dbParamter.CommandType = CommandType.StoredProcedure;
            // Four parameters are sent in this order: the two codes and the password as strings
            // with lengths 20, 20 and 50, and IsAdmin as SmallInt. No result is read back.
            _dbParamter.ProcParamters = "@ManagerCode,@LoginCode,@PassWord,@IsAdmin";
            _dbParamter.Add("ManagerCode", ManagerCode, 20);
            _dbParamter.Add("LoginCode", LoginCode, 20);
            _dbParamter.Add("PassWord", PassWord, 50);
            _dbParamter.Add("IsAdmin", IsAdmin, SqlDbType.SmallInt);
            DAccess.Excute(_dbParamter);

            //释放连接
            this.Dispose();
        }

        /// <summary>
        /// 新增操作员档案
        /// </summary>
        /// <param name="Item">操作员档案集合</param>
        public string System_Manager_Base_Insert(ref DBComTables.BackSys.TbSystemManager Item)
        {
            //获取新的编号
            string _ManagerCode = m_System_Manager_GetMaxNum("");
            // The string from the private helper is used as returned. Since Item is by ref, the
            // caller's Item carries the same ManagerCode that the method returns.
            Item.ManagerCode = _ManagerCode;

            RDASystemManager _RDA = new RDASystemManager();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(_dbParamter);
            // Dispose follows the insert, so the helper query and the insert both run before this
            // instance is disposed.
            this.Dispose();

            return _ManagerCode;
        }

        /// <summary>
        /// 更新操作员档案
        /// </summary>
        /// <param name="Item">操作员档案集合</param>
        public void System_Manager_Base_Update(ref DBComTables.BackSys.TbSystemManager Item)
        {
            RDASystemManager _RDA = new RDASystemManager();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }

        /// <summary>
        /// 删除操作员档案
        /// </summary>
        /// <param name="ManagerCode">操作员编号</param>
        public void System_Manager_Base_Delete(string ManagerCode)
        {
            RDASystemManager _RDA = new RDASystemManager();
            // Only ManagerCode is filled on the RDA's own Item before the Delete command is built.
            _RDA.Item.ManagerCode = ManagerCode;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }

        /// <summary>
        /// 增查操作员档案
        /// </summary>
        /// <param name="Item">操作员档案集合</param>
        public DataTable System_Manager_Base_Filter(ref DBComTables.BackSys.TbSystemManager Item)
        {

            RDASystemManager _RDA = new RDASystemManager();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Filter);
            // The table is returned undisposed for the caller.
            DataTable _dt = DAccess.DataTable(_dbParamter);
            this.Dispose();
            return _dt;

        }

        
       
        
        #endregion
        #region 操作员档案扩展功能

        /// <summary>
        /// Reads the first cell of the first row as a string, or returns an empty string when no
        /// row comes back. It does not call Dispose, which is why Insert uses it instead of the
        /// public twin below.
        /// </summary>
        private string m_System_Manager_GetMaxNum(string strSQL)
        {
            string _ReturnValue = "";
            RDASystemManager _RDA = new RDASystemManager();
            _RDA.Item.SQLEx = strSQL;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable _dt = DAccess.DataTable(_dbParamter);
            if (_dt.Rows.Count > 0)
            {
                _ReturnValue = _dt.Rows[0][0].ToString();
            }
            _dt.Dispose();

            return _ReturnValue;
        }

        /// <summary>
        /// 自定义条件获取最大数
        /// </summary>
        /// <param name="strSQL">查询条件</param>
        /// <returns></returns>
        public string System_Manager_GetMaxNum(string strSQL)
        {
            // Same query and result rule as the private helper, but this one calls Dispose before
            // returning, so it is meant for a standalone call.
            string _ReturnValue = "";
            RDASystemManager _RDA = new RDASystemManager();
            _RDA.Item.SQLEx = strSQL;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable _dt = DAccess.DataTable(_dbParamter);
            if (_dt.Rows.Count > 0)
            {
                _ReturnValue = _dt.Rows[0][0].ToString();
            }
            _dt.Dispose();
            Dispose();
            return _ReturnValue;
        }
        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="PageNo">页次</param>
        /// <returns>DataTable</returns>
        public DataTable System_Manager_CutPage(
            out int pageCount,
            out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            DataTable _dt = null;
            string TbName = "view_System_Manager_Filter";
            string FldName = "*";

            string strOrder = "ManagerCode";	//排序字段 不可以带order by
            // OrderType is 0 here while the other page methods in this class pass 1; what each
            // value does is decided inside GetProcCutPages.
            int OrderType = 0;

            string strWhere = "";  // where 后的条件
            string PkeyName = "ManagerCode";

            #region
            //查询条件拼接
            int CheckExists = 0;
            strWhere = " " ;
            // SQLEx is appended as raw SQL text after a single space, not bound as a parameter.
            strWhere += SQLEx;

            #endregion


            // Counts comes before pageCount, and PageSize before PageNo, the reverse of the
            // signature. ManagerCode serves as both order field and key.
            _dt = GetProcCutPages(out Counts, out pageCount,
                                 TbName, FldName, PageSize, PageNo, strOrder, OrderType, strWhere, PkeyName, CheckExists);


            return _dt;
        }


        public bool System_Manager_CheckLoginCode(string LoginCode, string OldLoginCode)
        {
            bool _returnValue = false;

            DbParamters _dbParamter = new DbParamters();
            _dbParamter.CommandText = "Proc_System_Manager_CheckLoginCode";
            _dbParamter.CommandType = CommandType.StoredProcedure;
            _dbParamter.ProcParamters = "@LoginCode,@OldLoginCode";
            _dbParamter.Add("LoginCode", LoginCode, 20);
            _dbParamter.Add("OldLoginCode", OldLoginCode, 20);
            // The result is true when the procedure returns any row for this LoginCode and
            // OldLoginCode, and false on an empty result.
            DataTable _dt = DAccess.DataTable(_dbParamter);
            if (_dt.Rows.Count > 0)
            {
                _returnValue = true;
            }
            else
            {
                _returnValue = false;
            }
            _dt.Dispose();
            //释放连接
            this.Dispose();

            return _returnValue;
        }
        #endregion
	}
}
