/*
 * Maintains rows of the charge-type search table using the same pattern as the charge-type
 * methods. Each base method fills an RDAHSPRChargeTypeSearch with the caller's
 * TbHSPRChargeTypeSearch, gets the DbParamters for one DbParamtersEnum action, runs them through
 * DAccess and calls this.Dispose(). Unlike the charge-type insert, no key is generated here, so
 * the caller must supply RoomID. The paged query reads a fixed view through GetProcCutPages, and
 * HSPR_ChargeTypeSearch_InsUpdate runs one stored procedure for a single CommID.
 */
using System.Data;
using DBComTables.Charges;
using RuleDataAchieve.Charges;
using KernelDev.DataAccess;
using RuleDataAchieve;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 氓聼潞忙聹卢
        #region 氓垄聻氓聤聽
        /// <summary>茅聙職莽聰篓忙聨楼氓聫拢 - 忙路禄氓聤聽忙聲掳忙聧庐氓聺聴
        /// </summary>
        /// <param name="Item">忙聲掳忙聧庐氓庐聻盲陆聯</param>
        public void HSPR_ChargeTypeSearch_Base_Insert(ref TbHSPRChargeTypeSearch Item)
        {            
            // The item goes in exactly as given. Any key, including RoomID, must already be set by
            // the caller, because nothing here assigns one.
            RDAHSPRChargeTypeSearch myTable = new RDAHSPRChargeTypeSearch();
            myTable.Item = Item;

            DbParamters Parms = myTable.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Parms);

            this.Dispose();
        }


        #endregion

        #region 盲驴庐忙聰鹿
        /// <summary>茅聙職莽聰篓忙聨楼氓聫拢 - 忙聸麓忙聳掳忙聲掳忙聧庐氓聺聴
        /// </summary>
        /// <param name="Item">忙聲掳忙聧庐氓庐聻盲陆聯</param>
        public void HSPR_ChargeTypeSearch_Base_Update(ref TbHSPRChargeTypeSearch Item)
        {
            RDAHSPRChargeTypeSearch myTable = new RDAHSPRChargeTypeSearch();
            myTable.Item = Item;

            DbParamters Parms = myTable.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Parms);

            this.Dispose();
        }
        #endregion

        #region 氓聢聽茅聶陇
        /// <summary>茅聙職莽聰篓忙聨楼氓聫拢 - 氓聢聽茅聶陇忙聲掳忙聧庐氓陇聡盲禄陆
        /// </summary>
        public void HSPR_ChargeTypeSearch_Base_Delete(long RoomID)
        {
            RDAHSPRChargeTypeSearch myTable = new RDAHSPRChargeTypeSearch();
            // Rows are deleted by RoomID alone. No other field is set on the new item.
            myTable.Item.RoomID = RoomID;

            DbParamters Parms = myTable.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Parms);

            this.Dispose();
        }
	
        #endregion

        #region 忙聼楼猫炉垄
        /// <summary>茅聙職莽聰篓忙聨楼氓聫拢 - 忙聼楼猫炉垄忙聲掳忙聧庐氓聺聴(忙聥录忙聨楼忙聺隆盲禄露,B.Pname='盲陆聲氓路聻' and A.Pname like '%氓聲聠氓聰卢氓楼聴氓聙聼氓陆录%')
        /// <returns>忙聲掳忙聧庐盲赂拢芒聙聹忙聲掳忙聧庐猫隆篓</returns>
        /// </summary>
        public DataTable HSPR_ChargeTypeSearch_Base_Filter(ref TbHSPRChargeTypeSearch Item)
        {
            RDAHSPRChargeTypeSearch myTable = new RDAHSPRChargeTypeSearch();
            myTable.Item = Item;

            DbParamters Parms = myTable.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(Parms);
            this.Dispose();
            return dt;
        }
        #endregion
        #endregion

        #region 氓聢聠茅聺垄忙聼楼猫炉垄
        /// <summary>猫庐隆猫麓鹿猫庐戮莽陆庐猫隆篓氓聢聠茅聺垄忙聼楼猫炉垄 View_HSPR_ChargeTypeSearch
        /// </summary>
        /// <param name="pageCount">盲赂聤氓聫掳忙聲掳忙聧庐忙聙禄茅隆碌忙聲掳</param>
        /// <param name="Counts">忙聲掳忙聧庐忙聙禄忙聲掳</param>
        /// <param name="SQLEx">忙聺隆盲禄露猫炉颅氓聫楼</param>
        /// <param name="PageNo">茅隆碌氓聫路</param>
        /// <param name="PageSize">忙炉聫茅隆碌氓陇搂氓掳聫</param>
        /// <returns></returns>
        public DataTable HSPR_ChargeTypeSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strTable = "view_HSPR_ChargeTypeSearch_Filter";
            string fldName = "*";
            string Key = "RoomID";
            int Sorted = 0;
            string strSQL = "";
            string orderfld = "RoomID";
            int OrderType = 0;
            // The filter text follows a single space and is not checked here. Counts and pageCount
            // are passed in the reverse of this method's parameter order, and RoomID is used as
            // both the key and the sort column.
            strSQL = " ";
            strSQL += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTable, fldName, PageSize, PageNo, Key, Sorted, strSQL, orderfld, OrderType);

            return dt;
        }
        #endregion

        #region 氓鹿鲁氓聫掳盲禄拢莽聬聠忙聫聬忙聢聬 - 忙聸麓忙聳掳茅鲁聞忙聧庐莽卤禄氓聼潞茅隆鹿
        /// <summary>
        /// 氓鹿鲁氓聫掳盲禄拢莽聬聠忙聫聬忙聢聬 - 忙聸麓忙聳掳忙聲掳忙聧庐
        /// <remarks>忙聬聹猫聬聧莽昧碌猫碌聞忙聳聶氓潞聯盲赂颅莽職聞忙聲掳忙聧庐茅隆鹿莽聸庐氓聬聭莽鲁禄莽禄聼莽聸赂氓潞聰氓潞聯氓颅聵忙聲掳忙聧庐猫隆篓忙聸麓忙聳掳</remarks>
        /// </summary>
        /// <param name="CommID">忙聲掳忙聧庐氓潞聯</param>
        public void HSPR_ChargeTypeSearch_InsUpdate(int CommID)
        {
            DbParamters Parms = new DbParamters();


            Parms.CommandText = "Proc_HSPR_ChargeTypeSearch_InsUpdate";
            Parms.CommandType = CommandType.StoredProcedure;
            // ProcParamters lists the procedure's argument names and matches the single Add call
            // below. The whole CommID is handled by the procedure in one call, and nothing is read
            // back.
            Parms.ProcParamters = "@CommID";

            Parms.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DAccess.Excute(Parms);
            this.Dispose();
        }
        #endregion            
    }
}
