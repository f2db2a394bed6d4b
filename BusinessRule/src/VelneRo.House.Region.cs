/*
 * Region records pass through an RDAHSPRRegion helper. It turns a TbHSPRRegion into a DbParamters
 * command for insert, update, delete or filter, or for one of two single-value lookups, and
 * DAccess runs that command. Paging and the tree query skip the helper and name a view or stored
 * procedure directly. Insert first asks the private HSPR_Region_GetMaxNum for the value it stores
 * as RegionID, then builds the insert from the same item. Each public method calls this.Dispose
 * once after its database call; the private lookup does not, so inside Insert the only Dispose
 * call comes after the insert itself.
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
        #region 操作------片区资料
        /// <summary>
        /// 功能函数:插入片区,2007-04-02
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_Region_Base_Insert(ref TbHSPRRegion Item)
        {
            #region 先检索获取自增长ID
            // The empty string goes in as the SQLEx condition. The first cell returned by the
            // GetMaxNum command becomes RegionID, or 0 when no row comes back or the cell will not
            // convert.
            long regionId = HSPR_Region_GetMaxNum(Item.CommID, "");
            // Assigning here, before Item is handed to DataAchi, is what puts this RegionID into
            // the insert command; through the ref parameter the caller's variable sees the same
            // value.
            Item.RegionID = regionId;
            #endregion

            RDAHSPRRegion DataAchi = new RDAHSPRRegion();
            DataAchi.Item  = Item;
            DbParamters SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SQLPara);
            this.Dispose();
        }
        /// <summary>
        /// 功能函数:更新片区,2007-04-02
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_Region_Base_Update(ref TbHSPRRegion Item)
        {
            RDAHSPRRegion DataAchi = new RDAHSPRRegion();
            DataAchi.Item  = Item;
            DbParamters SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SQLPara);
            this.Dispose();
        }
        /// <summary>
        /// 功能函数:删除片区,2007-04-02
        /// </summary>
        public void HSPR_Region_Base_Delete(long RegionID)
        {
            RDAHSPRRegion DataAchi = new RDAHSPRRegion();
            // Only RegionID is set, on the Item that a new RDAHSPRRegion already holds, so the
            // delete command is keyed by that ID alone.
            DataAchi.Item.RegionID = RegionID;
            DbParamters SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SQLPara);
            this.Dispose();
        }
        /// <summary>
        /// 功能函数:查询片区,2007-04-02
        /// </summary>
        public DataTable HSPR_Region_Base_Filter(ref TbHSPRRegion Item)
        {
            RDAHSPRRegion DataAchi = new RDAHSPRRegion();
            DataAchi.Item  = Item;
            DbParamters SQLPara = DataAchi.SQLParamters(DbParamtersEnum.Filter);
            // The filter reads whatever conditions the caller filled into Item; the table comes
            // back to the caller after this.Dispose has been called.
            DataTable DT = DAccess.DataTable(SQLPara);
            this.Dispose();
            return DT;
        }
        #endregion
        #region 片区资料------存储过程
        /// <summary>
        /// 片区-CutPage 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">扩展倦剧条件</param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_Region_CutPage(out int pageCount, out int Counts,
                                                    string SQLEx,
                                                    int PageNo, int PageSize)
        {
            DataTable DT = null;

            string _TabViewName = "view_HSPR_Region_Filter";
            string _ColumnName = "*";
            // RegionSNum serves both as the unique column and as the filter column for this view.
            string _OnlyColumnName = "RegionSNum";
            //检查条件的匹配性
            int chkFiCondition = 0;
            string _pubWhere = "";
            string _Filter = "RegionSNum";
            int _flag = 0;
            _pubWhere = " ";
            // SQLEx is passed on as the where text with one leading space added; an empty SQLEx
            // leaves just " ".
            _pubWhere += SQLEx;
            // Counts goes before pageCount, and PageSize before PageNo, which is the reverse of
            // this method's own parameter order; keep that order when editing the call.
            DT = GetProcCutPages(out Counts, out pageCount, _TabViewName, _ColumnName,
                                        PageSize, PageNo, _OnlyColumnName, chkFiCondition,
                                        _pubWhere, _Filter, _flag);
            return DT;
        }
        #endregion
        #region 功能函数
        /// <summary>
        /// 功能函数:获取最大ID值,
        /// </summary>
        private long HSPR_Region_GetMaxNum(int CommID, string strSQL)
        {
            long intM = 0;

            RDAHSPRRegion DataAchi = new RDAHSPRRegion();
            DataAchi.Item.CommID = CommID;
            DataAchi.Item.SQLEx = strSQL;

            DbParamters SQLPara = DataAchi.SQLParamters(DbParamtersEnum.GetMaxNum);

            //查数据
            DataTable DTF = DAccess.DataTable(SQLPara);
            // With no rows, intM stays 0. A cell holding 42 becomes "42" and then 42L; a null cell
            // becomes an empty string, the conversion throws, and the empty catch leaves 0.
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
      
        /// <summary>
        /// 功能函数:获取片区编码最大值,
        /// </summary>
        public int HSPR_Region_GetSNum(int CommID)
        {
            int intM = 0;

            RDAHSPRRegion DataAchi = new RDAHSPRRegion();
            DataAchi.Item.CommID = CommID;

            DbParamters SQLPara = DataAchi.SQLParamters(DbParamtersEnum.GetSNum);

            //查数据
            DataTable DTF = DAccess.DataTable(SQLPara);
            // Same pattern with Convert.ToInt32: no row, a null cell, or a value outside the int
            // range all yield 0.
            if (DTF.Rows.Count > 0)
            {
                try
                {
                    intM = Convert.ToInt32(DTF.Rows[0][0].ToString());
                }
                catch { }
            }

            DTF.Dispose();
            // Unlike HSPR_Region_GetMaxNum, this public lookup calls this.Dispose itself before
            // returning.
            this.Dispose();
            return intM;
        }
        #endregion


        #region 绑定片区树状结构
        /// <summary>
        /// 物业资料  绑定片区树状结构
        /// </summary>
        /// <param name="CommID"></param>
        /// <returns></returns>
        public DataTable HSPR_Region_TreeFilter(int CommID)
        {
            DbParamters SQLParamters = new DbParamters();
            SQLParamters.CommandText = "Proc_HSPR_Region_TreeFilter";
            SQLParamters.CommandType = CommandType.StoredProcedure;
            // The procedure parameter is named "@CommID" in ProcParamters but is added as "CommID"
            // without the prefix, as in every call in these files.
            SQLParamters.ProcParamters = "@CommID"; 
            SQLParamters.Add("CommID", CommID, SqlDbType.Int);
            DataTable DT = DAccess.DataTable(SQLParamters);
            this.Dispose();
            return DT;
        }
        #endregion


    }
}
