/*
 * Adds, changes, deletes, filters and pages rental-house settings, and looks up household keys for
 * batch data import. The four record methods share one path: a fresh RDAHSPRRoomRentalSetting
 * receives the entity or its key fields, SQLParamters turns it into a DbParamters for the chosen
 * DbParamtersEnum operation, and DAccess runs it, with Excute for writes and DataTable for the
 * filter. The paging method hands a view name and sort settings to GetProcCutPages instead, and
 * the batch lookup builds its stored-procedure call by hand. Every method except the paging one
 * calls this.Dispose() once its database call returns.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;
namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 出租房屋设置
        /// <summary>
        /// 物管-出租房屋设置-添加
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_RoomRentalSetting_Insert(ref DBComTables.TELTEVIA.TbHSPRRoomRentalSetting Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRRoomRentalSetting cls = new RuleDataAchieve.HSPR.RDAHSPRRoomRentalSetting();
            // The caller's Item is handed to the data-access object as it is; nothing is assigned
            // back through the ref parameter.
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            // Nothing here catches exceptions, so if Excute throws, this.Dispose() is skipped and
            // the exception reaches the caller.
            this.Dispose();
        }
        /// <summary>
        /// 物管-出租房屋设置-修改
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_RoomRentalSetting_Update(ref DBComTables.TELTEVIA.TbHSPRRoomRentalSetting Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRRoomRentalSetting cls = new RuleDataAchieve.HSPR.RDAHSPRRoomRentalSetting();
            cls.Item = Item;
            // The update takes the same path as the insert, with only the operation changed; which
            // columns are written is decided inside SQLParamters.
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            this.Dispose();
            
        }
        /// <summary>
        /// 物管-出租房屋设置-删除
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="RoomID">房间ID</param>
        public void HSPR_RoomRentalSetting_Delete(int CommID, Int64 RoomID,string DelUserCode)
        {
            RuleDataAchieve.HSPR.RDAHSPRRoomRentalSetting cls = new RuleDataAchieve.HSPR.RDAHSPRRoomRentalSetting();
            // Only CommID, RoomID and DelUserCode are set on the Item of a fresh data-access
            // object; every other field keeps the value that object starts with.
            cls.Item.CommID = CommID;
            cls.Item.RoomID = RoomID;
            cls.Item.DelUserCode = DelUserCode;

            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 物管-出租房屋设置-过滤
        /// </summary>
        /// <param name="Item"></param>
        public DataTable HSPR_RoomRentalSetting_Filter(ref DBComTables.TELTEVIA.TbHSPRRoomRentalSetting Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRRoomRentalSetting cls = new RuleDataAchieve.HSPR.RDAHSPRRoomRentalSetting();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Filter);
            // The filter reads rows, so it uses DAccess.DataTable; Dispose runs before the return,
            // and the table already read is still handed back.
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
            return dtbl;
        }
        /// <summary>
        /// 物管-出租房屋设置-分页
        /// </summary>
        /// <param name="PageSize">每页显示记录数</param>
        /// <param name="PageNo">当前页码 1 2 3传</param>
        public DataTable HSPR_RoomRentalSetting_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtbl = null;
            //出租房屋设置，视图
            string TabCode = "view_HSPR_RoomRentalSetting_Filter";
            string FieldsList = "*";
            //主键ID，用来排序 
            string ProKey = "RoomID";
            int OrderBy = 0;
            string SQLString = "";
            string RowNOKey = "RoomID";
            //0 : 主键倒序
            int P_RowNo = 0;
            // SQLString becomes one space followed by the caller's SQLEx, passed on unchanged; for
            // example, SQLEx "and CommID=3" gives " and CommID=3".
            SQLString = " ";
            SQLString += SQLEx;

            // GetProcCutPages takes Counts before pageCount and PageSize before PageNo, the
            // reverse of this method's own parameter order, so keep these positions when editing.
            dtbl = GetProcCutPages(out Counts, out pageCount, TabCode, FieldsList, PageSize, PageNo, ProKey, OrderBy, SQLString, RowNOKey, P_RowNo);

            return dtbl;
        }
        #endregion

        #region 用户数据批量导入
        /// <summary>
        /// 用户数据批量导入-户表主键批量
        /// </summary>
        /// <param name="RoomID"></param>
        /// <returns></returns>
        public DataTable HSPR_DataTransferDetail_CustIDListBatch(int CommID,Int64 CustID,Int64 RoomID)
        {
            // ProcParamters lists the same three names, in the same order, as the Add calls below;
            // CommID is sent as Int and the two Int64 keys as BigInt.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_DataTransferDetail_CustListBatch";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@CustID,@RoomID";
            dbp.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbp.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            dbp.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
            return dtbl;
        }
        #endregion
    }
}
