/*
 * Stores and reads charge-type rows. The base insert, update, delete and filter methods each
 * follow the same steps: they put a TbHSPRChargeType into a new RDAHSPRChargeType, get the
 * DbParamters for one DbParamtersEnum action, run them through DAccess and then call
 * this.Dispose(). Insert first gets its key from the private HSPR_ChargeType_GetMaxNum, which does
 * not call Dispose, so the insert can still run its own command afterwards. The paged query uses
 * GetProcCutPages over a fixed view instead of the RDA object, and it does not call Dispose.
 */
using System;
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
        public void HSPR_ChargeType_Base_Insert(ref TbHSPRChargeType Item)
        {
            long ChargeTypeID = 0;
            //--氓聬聨氓聫掳莽聰鲁忙聼聨莽录聳氓聫路:芒聙聹 BEGIN
            ChargeTypeID = HSPR_ChargeType_GetMaxNum(Item.CommID, "");
            // The key is set before Item is handed to myTable, so the Insert parameters carry it.
            // Because Item is passed by ref, the caller sees the new key too.
            Item.ChargeTypeID = ChargeTypeID;
            //--氓聬聨氓聫掳莽聰鲁忙聼聨莽录聳氓聫路:芒聙聹 END

            RDAHSPRChargeType myTable = new RDAHSPRChargeType();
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
        public void HSPR_ChargeType_Base_Update(ref TbHSPRChargeType Item)
        {
            RDAHSPRChargeType myTable = new RDAHSPRChargeType();
            myTable.Item = Item;

            DbParamters Parms = myTable.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Parms);

            this.Dispose();
        }
        #endregion

        #region 氓聢聽茅聶陇
        /// <summary>茅聙職莽聰篓忙聨楼氓聫拢 - 氓聢聽茅聶陇忙聲掳忙聧庐氓陇聡盲禄陆
        /// </summary>
        public void HSPR_ChargeType_Base_Delete(long ChargeTypeID)
        {
            RDAHSPRChargeType myTable = new RDAHSPRChargeType();
            // Only the key is set on a new object, so the Delete command depends on ChargeTypeID
            // alone.
            myTable.Item.ChargeTypeID = ChargeTypeID;

            DbParamters Parms = myTable.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Parms);

            this.Dispose();
        }
	
        #endregion

        #region 忙聼楼猫炉垄
        /// <summary>茅聙職莽聰篓忙聨楼氓聫拢 - 忙聼楼猫炉垄忙聲掳忙聧庐氓聺聴(忙聥录忙聨楼忙聺隆盲禄露,B.Pname='盲陆聲氓路聻' and A.Pname like '%氓聲聠氓聰卢氓楼聴氓聙聼氓陆录%')
        /// <returns>忙聲掳忙聧庐盲赂拢芒聙聹忙聲掳忙聧庐猫隆篓</returns>
        /// </summary>
        public DataTable HSPR_ChargeType_Base_Filter(ref TbHSPRChargeType Item)
        {
            RDAHSPRChargeType myTable = new RDAHSPRChargeType();
            myTable.Item = Item;

            DbParamters Parms = myTable.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(Parms);
            this.Dispose();
            return dt;
        }
        #endregion
        #endregion

        #region 氓聢聠茅聺垄忙聼楼猫炉垄
        /// <summary>猫庐隆猫麓鹿莽卤禄氓聻聥盲禄楼氓聫聤猫庐隆猫麓鹿氓聟鲁莽鲁禄猫隆篓氓聢聠茅聺垄忙聼楼猫炉垄 View_HSPR_ChargeType
        /// </summary>
        /// <param name="pageCount">盲赂聤氓聫掳忙聲掳忙聧庐忙聙禄茅隆碌忙聲掳</param>
        /// <param name="Counts">忙聲掳忙聧庐忙聙禄忙聲掳</param>
        /// <param name="SQLEx">忙聺隆盲禄露猫炉颅氓聫楼</param>
        /// <param name="PageNo">茅隆碌氓聫路</param>
        /// <param name="PageSize">忙炉聫茅隆碌氓陇搂氓掳聫</param>
        /// <returns></returns>
        public DataTable HSPR_ChargeType_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strTable = "view_HSPR_ChargeType_Filter";
            string fldName = "*";
            string Key = "ChargeTypeID";
            int Sorted = 0;
            string strSQL = "";
            string orderfld = "ChargeTypeID";
            int OrderType = 0;
            // SQLEx is appended after one leading space and passed on unchanged. An empty SQLEx
            // leaves just the space.
            strSQL = " ";
            strSQL += SQLEx;
            // Counts is passed before pageCount, and PageSize before PageNo, which is the reverse
            // of this method's own parameter order. GetProcCutPages fills both out values.
            dt = GetProcCutPages(out Counts, out pageCount, strTable, fldName, PageSize, PageNo, Key, Sorted, strSQL, orderfld, OrderType);

            return dt;
        }
        #endregion

        #region 谩鹿霉碌梅录脝路脩鹿娄猫聝陆
        /// <summary>猫聨路氓聫聳猫炉楼忙聲掳忙聧庐氓潞聯盲赂颅忙聹聙氓陇搂莽录聳氓聫路
        /// </summary>
        /// <param name="CommID">忙聲掳忙聧庐氓潞聯</param>
        /// <param name="strSQL">忙聺隆盲禄露"盲禄楼忙聼鲁忙聳聡忙聥录忙聨楼莽炉搂茅聙聣忙垄聺盲禄露"</param>
        private long HSPR_ChargeType_GetMaxNum(int CommID, string strSQL)
        {
            //--氓聬聨氓聫掳盲驴聺猫炉聛莽聰鲁忙聼聨莽录聳氓聫路
            long maxnum = 0;
            RDAHSPRChargeType Item = new RDAHSPRChargeType();
            Item.Item.CommID = CommID;
            Item.Item.SQLEx = strSQL;
            DbParamters Parms = Item.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(Parms);
            // An empty result keeps maxnum at 0. If the first cell holds 57, the result is 57. A
            // DBNull cell becomes an empty string, Convert.ToInt64 throws, and the empty catch
            // leaves 0.
            if (dt.Rows.Count > 0)
            {
                try
                {
                    maxnum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the table is disposed here. this.Dispose() is not called, unlike in the public
            // methods, so the insert that calls this method can go on with its own command.
            dt.Dispose();
            return maxnum;
        }

        /// <summary>猫聨路氓聫聳猫炉楼忙聲掳忙聧庐氓潞聯盲赂颅氓陆聯氓聣聧莽录聳氓聫路
        /// </summary>
        /// <param name="CommID">忙聲掳忙聧庐氓潞聯</param>
        public int HSPR_ChargeType_GetSNum(int CommID)
        {
            //--氓聬聨氓聫掳盲驴聺猫炉聛莽聰鲁忙聼聨莽录聳氓聫路
            int Num = 0;
            RDAHSPRChargeType Item = new RDAHSPRChargeType();
            Item.Item.CommID = CommID;

            DbParamters Parms = Item.SQLParamters(DbParamtersEnum.GetSNum);
            DataTable dt = DAccess.DataTable(Parms);
            // This is the same read as GetMaxNum but converted to Int32. No row, or a first cell
            // that does not parse, returns 0. This method also calls this.Dispose().
            if (dt.Rows.Count > 0)
            {
                try
                {
                    Num = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            this.Dispose();
            return Num;
        }
        #endregion
    }
}
