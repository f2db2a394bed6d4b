/*
 * Room area history records pass through an RDAHSPRRoomAreaHis helper that turns a
 * TbHSPRRoomAreaHis into insert, update, delete, filter or lookup commands, which DAccess runs.
 * Insert first calls the private HSPR_RoomAreaHis_GetMaxNum and stores its result as AreaChangeID,
 * then builds the insert from the same item. Paging goes through GetProcCutPages over a view keyed
 * by AreaChangeID. Public methods call this.Dispose after their call; the private lookup does not.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.House;
using DBComTables.Sys;
using DBComTables.House;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 操作------房屋测量历史
        /// <summary>
        /// 功能函数:插入房屋测量历史(房屋面积变更情况历史),2007-8/7
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_RoomAreaHis_Insert(ref TbHSPRRoomAreaHis Item)
        {
            #region 先检索获取自增长ID
            // The lookup is scoped by the item's CommID with an empty extra condition; its first
            // cell becomes AreaChangeID, or 0 if no row comes back or the cell will not convert.
            long intH = HSPR_RoomAreaHis_GetMaxNum(Item.CommID, "");
            // Set before Item is copied into DataAchi, so the insert carries this ID; the caller
            // sees it through the ref parameter.
            Item.AreaChangeID = intH;
            #endregion

            RDAHSPRRoomAreaHis DataAchi = new RDAHSPRRoomAreaHis();
            DataAchi.Item = Item;
            DbParamters SQLPara;
            SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SQLPara);
            this.Dispose();
        }
        /// <summary>
        /// 功能函数:更新房屋测量历史(房屋面积变更情况历史),2007-8/7
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_RoomAreaHis_Update(ref TbHSPRRoomAreaHis Item)
        {
            RDAHSPRRoomAreaHis DataAchi = new RDAHSPRRoomAreaHis();
            DataAchi.Item = Item;
            DbParamters SQLPara;
            SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SQLPara);
            this.Dispose();
        }
        /// <summary>
        /// 功能函数:删除房屋测量历史(房屋面积变更情况历史),2007-8/7
        /// </summary>
        public void HSPR_RoomAreaHis_Delete(long AreaChangeID)
        {
            RDAHSPRRoomAreaHis DataAchi = new RDAHSPRRoomAreaHis();
            // Only AreaChangeID is set, so the delete is keyed by that ID alone.
            DataAchi.Item.AreaChangeID = AreaChangeID;
            DbParamters SQLPara;
            SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SQLPara);
            this.Dispose();
        }
        /// <summary>
        /// 功能函数:查询房屋测量历史(房屋面积变更情况历史),2007-8/7
        /// </summary>
        public DataTable HSPR_RoomAreaHis_Filter(ref TbHSPRRoomAreaHis Item)
        {
            RDAHSPRRoomAreaHis DataAchi = new RDAHSPRRoomAreaHis();
            DataAchi.Item = Item;
            DbParamters SQLPara;
            SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Filter);
            DataTable DT = DAccess.DataTable(SQLPara);
            this.Dispose();
            return DT;
        }
        /// <summary>
        /// 功能函数:获取最大ID值,
        /// </summary>
        private long HSPR_RoomAreaHis_GetMaxNum(int CommID, string strSQL)
        {
            long intM = 0;

            RDAHSPRRoomAreaHis DataAchi = new RDAHSPRRoomAreaHis();
            DataAchi.Item.CommID = CommID;
            // strSQL is passed as SQLEx; Insert always sends the empty string.
            DataAchi.Item.SQLEx = strSQL;

            DbParamters SQLPara;
            SQLPara = DataAchi.SQLParamters(DbParamtersEnum.GetMaxNum);

            //查数据
            DataTable DTF = DAccess.DataTable(SQLPara);
            // No row leaves 0. A cell of 17 gives "17" and then 17L, while a null cell or
            // non-numeric text throws inside the try, and the empty catch keeps 0.
            if (DTF.Rows.Count > 0)
            {
                try
                {
                    intM = Convert.ToInt64(DTF.Rows[0][0].ToString());
                }
                catch { }
            }

            DTF.Dispose();
            return intM;
        }
        #endregion
        #region 房屋测量历史------存储过程
        /// <summary>
        /// 房屋测量历史-CutPage 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">扩展倦剧条件</param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_RoomAreaHis_CutPage(out int pageCount, out int Counts,
                                                    string SQLEx,
                                                    int PageNo, int PageSize)
        {
            DataTable DT = null;

            string _TabViewName = "view_HSPR_RoomAreaHis_Filter";
            string _ColumnName = "*";
            string _OnlyColumnName = "AreaChangeID";
            //检查条件的匹配性
            int chkFiCondition = 1;
            string _pubWhere = "";
            string _Filter = "AreaChangeID";
            int _flag = 0;
            _pubWhere = " ";
            _pubWhere += SQLEx;
            // Counts comes before pageCount, and PageSize before PageNo, as in the other pagers.
            DT = GetProcCutPages(out Counts, out pageCount, _TabViewName, _ColumnName,
                                        PageSize, PageNo, _OnlyColumnName, chkFiCondition,
                                        _pubWhere, _Filter, _flag);
            return DT;
        }
        #endregion
    }
}
