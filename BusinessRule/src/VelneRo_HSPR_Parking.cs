/*
 * Manages car parks, parking space types and parking spaces in three groups that follow one
 * pattern. Each entity has an RDA accessor that turns Item into a command for a DbParamtersEnum
 * operation; DAccess.DataTable runs that command, and the CRUD method then calls Dispose(). Every
 * Insert first calls that entity's private GetMaxNum, keyed by Item.CommID, and writes the result
 * into Item's ID field, which the by-ref caller then sees. Car parks also have a paging method
 * over Tb_HSPR_Carpark and a stored-procedure tree lookup by CommID. Parking-space Insert and
 * Update use a three-argument SQLParamters overload.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using RuleDataAchieve.HSPR;
using RuleDataAchieve;
using DBComTables;


namespace BusinessRule
{
    //车场车位管理
    public partial class VelneRo
    {
        #region 车场信息
        /// <summary>
        /// 向车场表插入一条记录
        /// </summary>
        public void HSPR_Carpark_Base_Insert(ref DBComTables.TELTEVIA.TbHSPRCarpark Item)
        {
            // The ID comes from GetMaxNum with an empty condition, so only Item.CommID shapes the
            // lookup; if the lookup yields no row or text that does not parse, the car park is
            // inserted with CarparkID 0.
            long strmax = HSPR_Carpark_Base_GetMaxNum(Item.CommID, "");
            Item.CarparkID = strmax;

            RDAHSPRCarpark DAHSPRCarpark = new RDAHSPRCarpark();
            DAHSPRCarpark.Item = Item;
            DbParamters pars = DAHSPRCarpark.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(pars);
            // Dispose() is called once, after the insert, and not between the ID lookup and the
            // insert.
            Dispose();
        }

        /// <summary>
        /// 更新车场表一条记录
        /// </summary>
        public void HSPR_Carpark_Base_Update(ref DBComTables.TELTEVIA.TbHSPRCarpark Item)
        {
            RDAHSPRCarpark DAHSPRCarpark = new RDAHSPRCarpark();
            DAHSPRCarpark.Item = Item;
            DbParamters pars = DAHSPRCarpark.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(pars);

            Dispose();
        }

        /// <summary>
        /// 删除车场表一条记录
        /// </summary>
        public void HSPR_Carpark_Base_Delete(long CarparkID)
        {
            RDAHSPRCarpark DAHSPRCarpark = new RDAHSPRCarpark();
            // Only CarparkID is set on the accessor's own Item; the other fields stay as the
            // accessor created them.
            DAHSPRCarpark.Item.CarparkID = CarparkID;
            DbParamters pars = DAHSPRCarpark.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(pars);

            Dispose();
        }

        /// <summary>
        /// 返回车场表记录列表
        /// </summary>
        public DataTable HSPR_Carpark_Base_Filter(ref DBComTables.TELTEVIA.TbHSPRCarpark Item)
        {
            RDAHSPRCarpark DAHSPRCarpark = new RDAHSPRCarpark();
            DAHSPRCarpark.Item = Item;
            DbParamters pars = DAHSPRCarpark.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(pars);

            Dispose();
            return dt;
        }

        /// <summary>
        /// 得到下一个记录的内码ID
        /// </summary>
        private long HSPR_Carpark_Base_GetMaxNum(int CommID, string strSQL)
        {
            long strmax = 0;

            RDAHSPRCarpark DAHSPRCarpark = new RDAHSPRCarpark();
            DAHSPRCarpark.Item.CommID = CommID;
            // The condition string travels on Item.SQLEx; the Insert in this group passes "".
            DAHSPRCarpark.Item.SQLEx = strSQL;
            DbParamters pars = DAHSPRCarpark.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(pars);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // The first cell is parsed as long, e.g. "8" gives 8; DBNull (which ToString
                    // turns into "") or other text throws inside the try, and the result stays 0.
                    strmax = System.Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch { }

            }
            // Only the table is disposed; Dispose() on this instance is left to the calling
            // Insert, which runs its own command after this returns.
            dt.Dispose();
            return strmax;
        }
        /// <summary>
        /// 车场分页
        /// </summary>
        public DataTable HSPR_Carpark_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ptbName = "Tb_HSPR_Carpark";
            string pfldName = "*";
            string pstrSortstr = "CarparkID";
            // pOrderType is 0 here, with CarparkID as the sort and key column; the WHERE text is a
            // space followed by SQLEx.
            int pOrderType = 0;
            string pstrWhere = "";
            string pMaxfldName = "CarparkID";
            int IsReCount = 0;
            pstrWhere = " ";
            pstrWhere += SQLEx;
            // Counts is filled through the first out argument and pageCount through the second,
            // the reverse of this method's parameter order; no Dispose() follows.
            dt = GetProcCutPages(out Counts, out pageCount, ptbName, pfldName, PageSize, PageNo, pstrSortstr, pOrderType, pstrWhere, pMaxfldName, IsReCount);
            return dt;
        }

        /// <summary>
        /// 车场车位环境--树结构
        /// </summary>
        public DataTable HSPR_CarPark_TreeFilter(int CommID)
        {
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_CarPark_TreeFilter";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@CommID";
            // CommID is widened from int to long to match the BigInt declaration, and every int
            // fits, so this conversion cannot fail.
            pars.Add("CommID", System.Convert.ToInt64(CommID), SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(pars);

            Dispose();
            return dt;
        }

        #endregion
        #region 车位类型

        /// <summary>
        /// 向车位类型表插入一条记录
        /// </summary>
        public void HSPR_ParkingSpaces_Insert(ref DBComTables.TELTEVIA.TbHSPRParkingSpaces Item)
        {
            // Uses the same lookup-then-insert order as car parks, writing the value into
            // ParkingTypeID.
            long strmax = HSPR_ParkingSpaces_GetMaxNum(Item.CommID, "");
            Item.ParkingTypeID = strmax;

            RDAHSPRParkingSpaces DAHSPRParkingSpaces = new RDAHSPRParkingSpaces();
            DAHSPRParkingSpaces.Item = Item;
            DbParamters pars = DAHSPRParkingSpaces.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(pars);
            Dispose();
        }

        /// <summary>
        /// 更新车位类型表一条记录
        /// </summary>
        public void HSPR_ParkingSpaces_Update(ref DBComTables.TELTEVIA.TbHSPRParkingSpaces Item)
        {
            RDAHSPRParkingSpaces DAHSPRParkingSpaces = new RDAHSPRParkingSpaces();
            DAHSPRParkingSpaces.Item = Item;
            DbParamters pars = DAHSPRParkingSpaces.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(pars);

            Dispose();
        }

        /// <summary>
        /// 删除车位类型表一条记录
        /// </summary>
        public void HSPR_ParkingSpaces_Delete(long ParkingTypeID)
        {
            RDAHSPRParkingSpaces DAHSPRParkingSpaces = new RDAHSPRParkingSpaces();
            // Only ParkingTypeID is set, on the Item the new accessor already holds.
            DAHSPRParkingSpaces.Item.ParkingTypeID = ParkingTypeID;
            DbParamters pars = DAHSPRParkingSpaces.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(pars);

            Dispose();
        }

        /// <summary>
        /// 返回车位类型表记录列表
        /// </summary>
        public DataTable HSPR_ParkingSpaces_Filter(ref DBComTables.TELTEVIA.TbHSPRParkingSpaces Item)
        {
            RDAHSPRParkingSpaces DAHSPRParkingSpaces = new RDAHSPRParkingSpaces();
            DAHSPRParkingSpaces.Item = Item;
            DbParamters pars = DAHSPRParkingSpaces.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(pars);

            Dispose();
            return dt;
        }
        /// <summary>
        /// 得到下一个记录的内码ID
        /// </summary>
        private long HSPR_ParkingSpaces_GetMaxNum(int CommID, string strSQL)
        {
            // This lookup parses into int and widens to long only on return, so a value outside
            // the int range, e.g. "3000000000", throws OverflowException inside the try and yields
            // 0.
            int strmax = 0;

            RDAHSPRParkingSpaces DAHSPRParkingSpaces = new RDAHSPRParkingSpaces();
            DAHSPRParkingSpaces.Item.CommID = CommID;
            DAHSPRParkingSpaces.Item.SQLEx = strSQL;
            DbParamters pars = DAHSPRParkingSpaces.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(pars);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    strmax = System.Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            dt.Dispose();
            return strmax;
        }
        #endregion
        #region 车位信息
        /// <summary>
        /// 向车位表插入一条记录
        /// </summary>
        public long HSPR_Parking_Base_Insert(ref DBComTables.TELTEVIA.TbHSPRParking Item)
        {
            // The parking-space ID comes from the parking-space lookup by Item.CommID, and the
            // method both writes it into Item.ParkID and returns it.
            long strmax = HSPR_Parking_Base_GetMaxNum(Item.CommID, "");
            Item.ParkID = strmax;

            RDAHSPRParking DAHSPRParking = new RDAHSPRParking();
            DAHSPRParking.Item = Item;
            // The three-argument overload is used here, with 0 and "" in the places that Update
            // fills with ChargeCycle and UserCode.
            DbParamters pars = DAHSPRParking.SQLParamters(DbParamtersEnum.Insert, 0, "");
            DataTable dt = DAccess.DataTable(pars);
            Dispose();

            return strmax;
        }

        /// <summary>
        /// 批量生成车位信息
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public long HSPR_Parking_Insert(ref DBComTables.TELTEVIA.TbHSPRParking Item)
        {
            // Runs the same steps as HSPR_Parking_Base_Insert: one ID lookup and one insert per
            // call, returning that ID.
            long strmax = HSPR_Parking_Base_GetMaxNum(Item.CommID, "");
            Item.ParkID = strmax;

            RDAHSPRParking DAHSPRParking = new RDAHSPRParking();
            DAHSPRParking.Item = Item;
            DbParamters pars = DAHSPRParking.SQLParamters(DbParamtersEnum.Insert, 0, "");
            DataTable dt = DAccess.DataTable(pars);
            Dispose();

            return strmax;
        }

        /// <summary>
        /// 更新车位表一条记录
        /// </summary>
        /// <param name="Item">车位信息</param>
        /// <param name="ChargeCycle">物业费的计算方式：1-面积；2-车位</param>
        /// <param name="UserCode">操作员ID</param>
        public void HSPR_Parking_Base_Update(ref DBComTables.TELTEVIA.TbHSPRParking Item, int ChargeCycle, string UserCode)
        {
            RDAHSPRParking DAHSPRParking = new RDAHSPRParking();
            DAHSPRParking.Item = Item;
            // ChargeCycle and UserCode are handed to the accessor together with the Update
            // operation, and this method passes them on without checking their values.
            DbParamters pars = DAHSPRParking.SQLParamters(DbParamtersEnum.Update, ChargeCycle, UserCode);
            DataTable dt = DAccess.DataTable(pars);

            Dispose();
        }
        #endregion
    }
}
