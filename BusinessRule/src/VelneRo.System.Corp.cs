/*
 * Data access for corporate records. Inserts, updates, deletes and filters load an RDASystemCorp's
 * Item, ask it for a DbParamters of the matching DbParamtersEnum kind, and run that through
 * DAccess. The other calls build stored-procedure parameters by hand. Insert first fetches a
 * number from the private GetMaxNum helper and writes it into Item.CorpSID. Every public method
 * calls this.Dispose() after its database call; the private helper leaves that to its caller.
 * Paging hands a view name, an order field and the caller's condition text to GetProcCutPages.
 */
using System;
using System.Data;
using KernelDev;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Corp;
using DBComTables.Corp;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 企业信息基本功能
        /// <summary>
        /// 新增企业信息
        /// </summary>
        /// <param name="Item">企业信息集合</param>
        public void System_Corp_Base_Insert(ref DBComTables.Corp.TbSystemCorp Item)
        {
            // The new key comes from a GetMaxNum query scoped by the item's RegType with an empty
            // extra condition, and it is stored exactly as returned. If the query yields no row,
            // or a value Convert.ToInt64 rejects, CorpSID becomes 0. Because Item is passed by
            // ref, the caller's variable also holds the assigned CorpSID afterwards.
            long _CorpSID = System_Corp_GetMaxNum(Item.RegType, "");
            Item.CorpSID = _CorpSID;

            RDASystemCorp _RDA = new RDASystemCorp();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(_dbParamter);
            // Dispose comes only after the insert command, so the helper query above and the
            // insert both run before this instance is disposed.
            this.Dispose();
        }

        /// <summary>
        /// 更新企业信息
        /// </summary>
        /// <param name="Item">企业信息集合</param>
        public void System_Corp_Base_Update(ref DBComTables.Corp.TbSystemCorp Item)
        {
            RDASystemCorp _RDA = new RDASystemCorp();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }

        public void System_Corp_Base_Delete(long CorpSID)
        {
            RDASystemCorp _RDA = new RDASystemCorp();
            // Only CorpSID is filled on the RDA's own Item; no other field is set before the
            // Delete command is built.
            _RDA.Item.CorpSID = CorpSID;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }

        /// <summary>
        /// 增查企业信息
        /// </summary>
        /// <param name="Item">企业信息集合</param>
        public DataTable System_Corp_Base_Filter(ref DBComTables.Corp.TbSystemCorp Item)
        {

            RDASystemCorp _RDA = new RDASystemCorp();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Filter);
            // Every field of the passed Item is available to the Filter command. The table is
            // returned undisposed, so the caller owns it.
            DataTable _dt = DAccess.DataTable(_dbParamter);
            this.Dispose();
            return _dt;

        }
        #endregion
        #region 企业信息扩展功能

        /// <summary>
        /// Runs the GetMaxNum query with RegType and strSQL (as SQLEx) and reads the first cell of
        /// the first row. Example: a cell "105" gives 105. A non-numeric cell throws inside the
        /// try, the exception is swallowed, and 0 is returned. The table is disposed but this
        /// instance is not, so Insert can still run its own command afterwards.
        /// </summary>
        private long System_Corp_GetMaxNum(int RegType, string strSQL)
        {
            long _ReturnValue = 0;
            RDASystemCorp _RDA = new RDASystemCorp();
            _RDA.Item.RegType = RegType;
            _RDA.Item.SQLEx = strSQL;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable _dt = DAccess.DataTable(_dbParamter);
            if (_dt.Rows.Count > 0)
            {
                try
                {
                    _ReturnValue = Convert.ToInt64(_dt.Rows[0][0].ToString());
                }
                catch { }
            }
            _dt.Dispose();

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
        public DataTable System_Corp_CutPage(
            out int pageCount,
            out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            DataTable _dt = null;
            string TbName = "view_System_Corp_Filter";
            string FldName = "*";

            string strOrder = "CorpSID";	//排序字段 不可以带order by
            int OrderType = 1;

            string strWhere = "";  // where 后的条件
            string PkeyName = "CorpSID";

            #region
            //查询条件拼接
            int CheckExists = 0;
            // SQLEx is appended as raw SQL text rather than bound as a parameter, so the caller
            // must pass a complete, valid condition.
            strWhere = " ";
            strWhere += SQLEx;

            #endregion


            // Argument order differs from this method's signature. Counts is filled before
            // pageCount, and PageSize is passed ahead of PageNo. Rows come from
            // view_System_Corp_Filter, with CorpSID as both the order field and the key.
            _dt = GetProcCutPages(out Counts, out pageCount,
                                 TbName, FldName, PageSize, PageNo, strOrder, OrderType, strWhere, PkeyName, CheckExists);


            return _dt;
        }


        public bool System_Corp_CheckLoginCode(string LoginCode, long CorpSID)
        {
            bool _returnValue = false;

            DbParamters _dbParamter = new DbParamters();
            _dbParamter.CommandText = "Proc_System_Corp_CheckLoginCode";
            _dbParamter.CommandType = CommandType.StoredProcedure;
            _dbParamter.ProcParamters = "@LoginCode,@CorpSID";
            _dbParamter.Add("LoginCode", LoginCode, 20);
            _dbParamter.Add("CorpSID", CorpSID, SqlDbType.BigInt);
            // The result is true when the procedure returns at least one row for this LoginCode
            // and CorpSID. Example: 0 rows gives false, and 1 or more gives true.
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

        /// <summary>
        /// 根据登陆信息，更新登陆会话信息
        /// </summary>
        /// <param name="Item">企业信息集合</param>
        public void System_Corp_Base_UpdateLoginInfo(ref DBComTables.Corp.TbSystemCorp Item)
        {
            RDASystemCorp _RDA = new RDASystemCorp();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.UpdateLoginInfo);
            // Same shape as Base_Update but with the UpdateLoginInfo command kind, so which
            // columns change is decided inside SQLParamters.
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }
        #region
        /// <summary>
        /// 修改用户密码
        /// </summary>
        /// <param name="LoginCode">登陆名</param>
        /// <param name="LoginPassWD">登陆密码</param>
        /// <returns></returns>
        public void System_Corp_ChanagePWD(string LoginCode, string LoginPassWD)
        {
            DbParamters _dbParamter = new DbParamters();

            _dbParamter.CommandText = "Proc_System_Corp_ChanagePWD";
            _dbParamter.CommandType = CommandType.StoredProcedure;
            _dbParamter.ProcParamters = "@LoginCode,@LoginPassWD";
            _dbParamter.Add("LoginCode", LoginCode, 50);
            _dbParamter.Add("LoginPassWD", LoginPassWD, 30);
            // LoginCode and the new password go to the procedure as given, with lengths 50 and 30.
            // Nothing is returned, so the caller gets no indication of whether any row matched.
            DAccess.Excute(_dbParamter);

            //释放连接
            this.Dispose();
        }
        #endregion

        /// <summary>
        /// 增查企业信息(或注册流水信息)
        /// </summary>
        public DataTable System_Corp_GetHaveRegStreetInfo()
        {
            DbParamters _dbParamter = new DbParamters();
            _dbParamter.CommandType = CommandType.StoredProcedure;
            _dbParamter.CommandText = "Proc_System_Corp_GetHaveRegStreetInfo";
            // No parameters are added and ProcParamters is left unset; the procedure's table is
            // returned undisposed.
            DataTable _dt = DAccess.DataTable(_dbParamter);
            this.Dispose();
            return _dt;

        }


        /// <summary>
        /// 公司获取版本信息
        /// </summary>
        /// <param name="CorpID"></param>
        /// <returns></returns>
        public DataTable System_Corp_GetVersion(int CorpID)
        {
            DbParamters _dbParamter = new DbParamters();
            _dbParamter.CommandType = CommandType.StoredProcedure;
            _dbParamter.CommandText = "Proc_System_Corp_GetVersion";
            _dbParamter.ProcParamters = "@CorpID";
            // CorpID is sent as an int, while the record methods above key corporations by a long
            // CorpSID.
            _dbParamter.Add("CorpID", CorpID, SqlDbType.Int);
            DataTable _dt = DAccess.DataTable(_dbParamter);
            this.Dispose();
            return _dt;

        }

        /// <summary>
        /// 给出站点检查到期天数
        /// </summary>
        /// <param name="CorpID"></param>
        /// <returns></returns>
        public DataTable System_Corp_CheckPrompt(int CorpID)
        {
            DbParamters _dbParamter = new DbParamters();
            _dbParamter.CommandType = CommandType.StoredProcedure;
            _dbParamter.CommandText = "Proc_System_Corp_CheckPrompt";
            _dbParamter.ProcParamters = "@CorpID";
            // Same call shape as GetVersion, with the int CorpID sent to a different procedure;
            // the caller reads the returned table.
            _dbParamter.Add("CorpID", CorpID, SqlDbType.Int);
            DataTable _dt = DAccess.DataTable(_dbParamter);
            this.Dispose();
            return _dt;

        }
        #endregion
	}
}
