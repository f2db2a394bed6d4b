/*
 * Room state change records are handled in two ways. Plain insert, update, delete and filter go
 * through an RDAHSPRRoomStateHis helper, and other operations call stored procedures directly.
 * HSPR_RoomState_InsUpdate sends one state change and reads back an IsAudit output value through
 * DAccess's prepare, register, execute and read sequence. Two pagers list changes from a general
 * view and an audit view, both keyed by IID. HSPR_RoomStateHis_Audit_Update records an audit
 * decision on one IID, and HSPR_Room_UpdateResideType writes a room's ResideType.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
using RuleDataAchieve.House;
using DBComTables.House;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 详细信息
        /// <summary>
        /// 功能函数:插入物业状态变动情况,2007-10-12
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_RoomStateHis_Insert(ref TbHSPRRoomStateHis Item)
        {
            // Unlike the area history insert, no ID lookup runs first; the item goes in with
            // whatever IID the caller set.
            RDAHSPRRoomStateHis DataAchi = new RDAHSPRRoomStateHis();
            DataAchi.Item = Item;
            DbParamters SQLPara;
            SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SQLPara);
            this.Dispose();
        }
        /// <summary>
        /// 功能函数:更新物业状态变动情况,2007-10-12
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_RoomStateHis_Update(ref TbHSPRRoomStateHis Item)
        {
            RDAHSPRRoomStateHis DataAchi = new RDAHSPRRoomStateHis();
            DataAchi.Item = Item;
            DbParamters SQLPara;
            SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SQLPara);
            this.Dispose();
        }
        /// <summary>
        /// 功能函数:删除物业状态变动情况,2007-10-12
        /// </summary>
        public void HSPR_RoomStateHis_Delete(long IID)
        {
            RDAHSPRRoomStateHis DataAchi = new RDAHSPRRoomStateHis();
            // Only IID is set, so the delete is keyed by that ID alone.
            DataAchi.Item.IID = IID;
            DbParamters SQLPara;
            SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SQLPara);
            this.Dispose();
        }
        /// <summary>
        /// 功能函数:查询物业状态变动情况,2007-10-12
        /// </summary>
        public DataTable HSPR_RoomStateHis_Filter(ref TbHSPRRoomStateHis Item)
        {
            RDAHSPRRoomStateHis DataAchi = new RDAHSPRRoomStateHis();
            DataAchi.Item = Item;
            DbParamters SQLPara;
            SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Filter);
            DataTable DT = DAccess.DataTable(SQLPara);
            this.Dispose();
            return DT;
        }
        #endregion
        #region 物业状态变动情况------存储过程
        /// <summary>
        /// 物业状态变动情况-CutPage 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">扩展倦剧条件</param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_RoomStateHis_CutPage(out int pageCount, out int Counts,
                                                    string SQLEx,
                                                    int PageNo, int PageSize)
        {
            DataTable DT = null;

            string _TabViewName = "View_HSPR_RoomStateHis_Filter";
            string _ColumnName = "*";
            string _OnlyColumnName = "IID";
            //检查条件的匹配性
            int chkFiCondition = 1;
            string _pubWhere = "";
            string _Filter = "IID";
            int _flag = 0;
            _pubWhere = " ";
            _pubWhere += SQLEx;
            DT = GetProcCutPages(out Counts, out pageCount, _TabViewName, _ColumnName,
                                        PageSize, PageNo, _OnlyColumnName, chkFiCondition,
                                        _pubWhere, _Filter, _flag);
            return DT;
        }
        /// <summary>
        /// 物业状态变动情况-CutPage 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">扩展倦剧条件</param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_RoomStateHis_Audit_CutPage(out int pageCount,
                                        out int Counts,
                                         string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;

            // The audit pager differs from HSPR_RoomStateHis_CutPage only in the view it reads.
            string _TabViewName = "view_HSPR_RoomStateHis_Audit_Filter";
            string _ColumnName = "*";
            string _OnlyColumnName = "IID";
            //检查条件的匹配性
            int chkFiCondition = 1;
            string _pubWhere = "";
            string _Filter = "IID";
            int _flag = 0;
            _pubWhere = " ";
            _pubWhere += SQLEx;
            DT = GetProcCutPages(out Counts, out pageCount, _TabViewName, _ColumnName,
                                        PageSize, PageNo, _OnlyColumnName, chkFiCondition,
                                        _pubWhere, _Filter, _flag);
            return DT;
        }
        /// <summary>
        ///物业状态-插入或更新变动情况          
        /// </summary>
        /// <returns></returns>
        public int HSPR_RoomState_InsUpdate(int CommID, long RoomID, int RoomState, 
                                        string UserCode,string ChangeMemo,DateTime ChangeDate)
        {
            // Stays 0 only until GetInt32 overwrites it with the procedure's output value.
            int IsAudit = 0;
            DbParamters SQLPara = new DbParamters();

            SQLPara.CommandText = "proc_HSPR_RoomState_InsUpdate";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@CommID,@RoomID,@RoomState,@UserCode,@ChangeMemo,"
                                + "@ChangeDate";
            SQLPara.Add("CommID", CommID, SqlDbType.Int);
            SQLPara.Add("RoomID", RoomID, SqlDbType.BigInt);
            SQLPara.Add("RoomState", RoomState, SqlDbType.Int);
            SQLPara.Add("UserCode", UserCode, SqlDbType.NVarChar);
            SQLPara.Add("ChangeMemo", ChangeMemo, SqlDbType.NVarChar);
            SQLPara.Add("ChangeDate", ChangeDate, SqlDbType.DateTime);

            // DAccess keeps the prepared call between the steps that follow, so PrepareCall, then
            // RegisterOutParameter, then DataTable() and then GetInt32 must run in this order.
            DAccess.PrepareCall(SQLPara);
            //输出参数必须添加
            DAccess.RegisterOutParameter("@IsAudit", SqlDbType.Int, 0);
            // The no-argument DataTable() runs the call prepared above; the returned table is not
            // read.
            DataTable dtMain = DAccess.DataTable();          
            //输出参数接收
            IsAudit = DAccess.GetInt32("IsAudit");          
            this.Dispose();
            return IsAudit;
        }
        /// <summary>
        /// 房屋状态更新房屋的使用性质描述---当房屋状态为收回房屋的时候用2007/8/7
        /// </summary>
        /// <param name="RoomID"></param>
        /// <param name="ResideType"></param>
        public void HSPR_Room_UpdateResideType(long RoomID, int ResideType)
        {
            DbParamters SQLPara = new DbParamters();

            SQLPara.CommandText = "Proc_HSPR_Room_UpdateResideType";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@RoomID,@ResideType";
            SQLPara.Add("RoomID", RoomID, SqlDbType.BigInt);
            // ResideType is sent as SmallInt even though the method takes an int.
            SQLPara.Add("ResideType", ResideType, SqlDbType.SmallInt);

            DAccess.Excute(SQLPara);
            this.Dispose();
        }
        /// <summary>
        /// 变动审核
        /// </summary>
        /// <param name="IID"></param>
        /// <param name="IsAuditing"></param>
        /// <param name="AuditUserCode"></param>
        /// <param name="AuditUserRoles"></param>
        public void HSPR_RoomStateHis_Audit_Update(long IID, int IsAuditing, string AuditUserCode,
            string AuditUserRoles)
        {
            DbParamters SQLPara = new DbParamters();

            SQLPara.CommandText = "Proc_HSPR_RoomStateHis_Audit_Update";
            SQLPara.CommandType = CommandType.StoredProcedure;
            SQLPara.ProcParamters = "@IID,@IsAuditing,@AuditUserCode,@AuditUserRoles";
            SQLPara.Add("IID", IID, SqlDbType.BigInt);
            // IsAuditing goes as SmallInt; AuditUserCode is limited to 20 characters and
            // AuditUserRoles to 1000.
            SQLPara.Add("IsAuditing", IsAuditing, SqlDbType.SmallInt);
            SQLPara.Add("AuditUserCode", AuditUserCode, 20);
            SQLPara.Add("AuditUserRoles", AuditUserRoles, 1000);

            DAccess.Excute(SQLPara);
            this.Dispose();
        }

        #endregion
    }
}
