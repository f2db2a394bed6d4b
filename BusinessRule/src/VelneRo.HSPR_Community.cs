/*
 * Handles residential community records: insert, update, delete and filter go through
 * RDAHSPRCommunity. Direct stored procedure calls cover charge mode, parking settings, parking
 * lookups, a usage check and moving a community to another unit. Inserts take CommID from a
 * max-number query scoped by CorpID before writing, and one overload hands that id back through an
 * out parameter. The procedure-based methods build a DbParamters by hand: procedure name,
 * CommandType.StoredProcedure, a comma-separated ProcParamters list, then Add calls using those
 * same names. Paging goes through GetProcCutPages over view_HSPR_Community_Filter.
 */
using System;
using DBComTables;
using DBComTables.Sys;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Sys;
using System.Data;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 小区信息管理 
        /// </summary>
        /// <param name="Item">小区信息表</param>
        public void HSPR_Community_Base_Insert(ref DBComTables.Sys.TbHSPRCommunity Item)
        {
            // The private lookup's integer becomes CommID as it is. That integer is 0 when the
            // query gives no row or an unparsable cell.
            int id = m_HSPR_Community_GetMaxNum(Item.CorpID, "");
            Item.CommID = id;
            RDAHSPRCommunity rda = new RDAHSPRCommunity();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// Same as the single-argument insert, but the assigned CommID is also returned through the
        /// out parameter, so the caller can read the new id without going back to Item.
        /// </summary>
        public void HSPR_Community_Base_Insert(ref DBComTables.Sys.TbHSPRCommunity Item, out int CommID)
        {
            int id = m_HSPR_Community_GetMaxNum(Item.CorpID, "");
            Item.CommID = id;
            CommID = id;
            RDAHSPRCommunity rda = new RDAHSPRCommunity();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// 小区信息修改 
        /// </summary>
        /// <param name="Item">小区信息表</param>
        public void HSPR_Community_Base_Update(ref DBComTables.Sys.TbHSPRCommunity Item)
        {
            RDAHSPRCommunity rda = new RDAHSPRCommunity();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(param);
            Dispose();

        }

        /// <summary>
        ///小区信息删除 
        /// </summary>
        /// <param name="CommID">小区编码</param>
        public void HSPR_Community_Base_Delete(Int32 CommID)
        {
            RDAHSPRCommunity rda = new RDAHSPRCommunity();
            rda.Item.CommID = CommID;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// 小区信息查询 数据集
        /// </summary>
        /// <param name="Item">小区信息表</param>
        public DataTable HSPR_Community_Base_Filter(ref DBComTables.Sys.TbHSPRCommunity Item)
        {
            RDAHSPRCommunity rda = new RDAHSPRCommunity();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

        #region 其他
        /// <summary>
        /// 小区收费模式增改
        /// </summary>
        /// <param name="CommID">小区编码</param>
        /// <param name="ChargesMode">收费模式(1:先做应收,2:先收再做)</param>
        public void HSPR_Community_ChargesMode_InsUpdate(Int32 CommID,Int32 ChargesMode)
        {
            // ProcParamters lists the procedure's parameter names in order. The Add calls below
            // use the same names, without the @, in the same order.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_Community_ChargesMode_InsUpdate";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@ChargesMode";
            param.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // ChargesMode is passed as a plain Int. Nothing in this method limits it to the two
            // values listed in the summary, so any integer reaches the procedure unchanged.
            param.Add("ChargesMode", ChargesMode, System.Data.SqlDbType.Int);
            DAccess.Excute(param);
            Dispose();
        }
        /// <summary>
        /// 小区车场模式增改
        /// </summary>
        /// <param name="CommID">小区编码</param>
        /// <param name="ParkingName">车场名称</param>
        /// <param name="ParkingURL">车场连接地址</param>
        public void HSPR_Community_ParkingMode_InsUpdate(Int32 CommID, string ParkingName, string ParkingURL)
        {
            // Same hand-built pattern as the charge mode call. The two text values are sent as
            // NVarChar with no explicit length.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_Community_ParkingMode_InsUpdate";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@ParkingName,@ParkingURL";
            param.Add("CommID", CommID, System.Data.SqlDbType.Int);
            param.Add("ParkingName", ParkingName, System.Data.SqlDbType.NVarChar);
            param.Add("ParkingURL", ParkingURL, System.Data.SqlDbType.NVarChar);
            DAccess.Excute(param);
            Dispose();
        }
        /// <summary>
        /// 小区车场信息查询
        /// </summary>
        /// <param name="strSQL">查询条件</param>
        public DataTable HSPR_Community_ParkingMode_Filter(string strSQL)
        {
            // Built with an object initializer instead of separate assignments; the result is the
            // same kind of StoredProcedure call, with one parameter.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters {
                 CommandType=CommandType.StoredProcedure,
                  CommandText = "Proc_HSPR_Community_ParkingMode_Filter",
                   ProcParamters="@SQLEx"
            };
            // This Add overload takes an int cast from SqlStringLength in place of a SqlDbType.
            param.Add("SQLEx", strSQL, (int)SqlStringLength.nvarchar1000);
            DataTable dt = DAccess.DataTable( param);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 车场查询
        /// </summary>
        public DataTable HSPR_ParkingBusiness_ParkingName_Filter()
        {
            // There is no ProcParamters and no Add call, so the procedure runs without arguments
            // and its whole result comes back as the table.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters
            {
                CommandType = CommandType.StoredProcedure,
                CommandText = "Proc_HSPR_Community_ParkingName_Filter"
            };
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 获取最大ID
        /// </summary>
        /// <param name="CorpID">组织机构</param>
        /// <param name="strSQL">条件</param>
        private Int32 m_HSPR_Community_GetMaxNum(Int32  CorpID, string strSQL)
        {
            // Same parsing rules as m_HSPR_Branch_GetMaxNum: it yields 0 when there are no rows,
            // when the cell is null, or when the value does not convert to Int32.
            Int32 i = 0;
            RDAHSPRCommunity rda = new RDAHSPRCommunity();
            rda.Item.CorpID = CorpID;
            rda.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(param);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    i = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch
                { }
            }
            dt.Dispose();
            return i;
        }

        /// <summary>
        /// 获取最大ID
        /// </summary>
        /// <param name="CorpID">组织机构</param>
        /// <param name="strSQL">条件</param>
        public Int32 HSPR_Community_GetMaxNum(Int32 CorpID, string strSQL)
        {
            // Public twin of m_HSPR_Community_GetMaxNum that also calls Dispose before returning.
            Int32 i = 0;
            RDAHSPRCommunity rda = new RDAHSPRCommunity();
            rda.Item.CorpID = CorpID;
            rda.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(param);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    i = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch
                { }
            }
            dt.Dispose();
            Dispose();
            return i;
        }

        /// <summary>
        /// 分页显示记录
        /// </summary>
        /// <param name="pageCount">总页数返回</param>
        /// <param name="Counts">总记录返回</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页显示记录数</param>
        public DataTable HSPR_Community_CutPage(out int pageCount, out int Counts, string SQLEx,
              int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Differs from the branch pager only in the view and in the key and order field, which
            // are both CommID. OrderType and sqlWhere stay 0.
            string Table = "view_HSPR_Community_Filter";
            string ShowFields = "*";
            string IDField = "CommID";

            int OrderType = 0;
            string strWhere = "";
            string OrderfldName = "CommID";
            int sqlWhere = 0;
            strWhere = " ";
            strWhere = strWhere + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, Table, ShowFields, PageSize, PageNo, IDField, OrderType, strWhere, OrderfldName, sqlWhere);
            return dt;

        }

        /// <summary>
        /// 检查小区是否已使用
        /// </summary>
        /// <param name="CommID">小区编码</param>
        public bool HSPR_Community_CheckUse(Int32 CommID)
        {
            // Starts true and flips to false when the procedure returns at least one row. An empty
            // result therefore means true.
            bool use = true;
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_Community_CheckUse";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CommID";
            param.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DataTable dt= DAccess.DataTable(param);
            if (dt.Rows.Count >0)
            {
                use = false;
            }
            dt.Dispose();
            Dispose();
            return use;
        }

        /// <summary>
        /// 小区转移
        /// </summary>
        /// <param name="CommID">小区编码</param>
        /// <param name="OrganCode">单位代码</param>
        public void HSPR_Community_Move(Int32 CommID,string OrganCode)
        {
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            // Sends the community id and the target OrganCode. OrganCode is sized by
            // SqlStringLength.nvarchar20 through the int-length Add overload.
            param.CommandText = "Proc_HSPR_Community_Move";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@OrganCode";
            param.Add("CommID", CommID, System.Data.SqlDbType.Int);
            param.Add("OrganCode", OrganCode, (int)KernelDev.DataAccess.SqlStringLength.nvarchar20);
            DAccess.Excute(param);
            Dispose();
        }
        #endregion
    }
}
