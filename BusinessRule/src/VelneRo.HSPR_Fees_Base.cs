/*
 * Creates, changes, deletes and queries fee records and the records linked to them. Inserts get a
 * key from the private HSPR_Fees_GetMaxNum, write it into the caller's TbHSPRFees and return it,
 * then run through an RDA object chosen by the kind of fee. Update, delete and several filters use
 * RDAHSPRFees with a DbParamtersEnum action. Other methods wrap named stored procedures, and the
 * paged queries pass fixed view names to GetProcCutPages. Every method except the paged ones and
 * GetMaxNum reaches this.Dispose(), either directly or through the method it forwards to.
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
        public long HSPR_Fees_Base_Insert(ref TbHSPRFees Item)
        {
            long FeesID = 0;
            //--氓聬聨氓聫掳莽聰鲁忙聼聨莽录聳氓聫路:芒聙聹 BEGIN
            FeesID = HSPR_Fees_GetMaxNum(Item.CommID, "");
            // The key is used exactly as GetMaxNum returns it. It is set on Item before Item goes
            // to myTable, so the Insert parameters carry it. Because Item is passed by ref, the
            // caller sees it as well.
            Item.FeesID = FeesID;
            //--氓聬聨氓聫掳莽聰鲁忙聼聨莽录聳氓聫路:芒聙聹 END
            
            RDAHSPRFees myTable = new RDAHSPRFees();
            myTable.Item = Item;

            DbParamters Parms = myTable.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Parms);

            this.Dispose();

            // The new FeesID is returned so the caller can pass it to the FeesID-based methods
            // below.
            return FeesID;
        }

        /// <summary>氓聸潞氓庐職猫碌聞盲潞搂(氓聧陇猫庐戮氓陇聡)忙聢驴猫麓鹿猫碌聞忙聳聶忙路禄氓聤聽忙聲掳忙聧庐氓聺聴
        /// </summary>
        /// <param name="Item">忙聲掳忙聧庐氓庐聻盲陆聯</param>
        public long HSPR_Fees_Base_LeaseContractFeesInsert(ref TbHSPRFees Item)
        {
            long FeesID = 0;
            //--氓聬聨氓聫掳莽聰鲁忙聼聨莽录聳氓聫路:芒聙聹 BEGIN
            FeesID = HSPR_Fees_GetMaxNum(Item.CommID, "");
            Item.FeesID = FeesID;
            //--氓聬聨氓聫掳莽聰鲁忙聼聨莽录聳氓聫路:芒聙聹 END

            RDAHSPRFees myTable = new RDAHSPRFees();
            myTable.Item = Item;

            // Key handling is the same as in HSPR_Fees_Base_Insert. Only the DbParamtersEnum
            // action differs, so RDAHSPRFees builds the LeaseContractFeesInsert command instead of
            // the plain Insert.
            DbParamters Parms = myTable.SQLParamters(DbParamtersEnum.LeaseContractFeesInsert);
            DAccess.Excute(Parms);

            this.Dispose();

            return FeesID;
        }

        /// <summary>猫麓鲁盲陆聧莽鲁禄莽禄聼盲驴聺忙聤陇忙聢驴猫麓鹿(忙颅陇忙聨楼氓聫拢盲赂聧猫聝陆氓掳聠忙聲掳忙聧庐忙聫聮氓聟楼忙聢驴忙聴楼氓聢聠忙聻聬猫隆篓盲赂颅)
        /// </summary>
        /// <param name="Item">忙聲掳忙聧庐氓庐聻盲陆聯</param>
        public long HSPR_Fees_Base_InsertParkLend(ref TbHSPRFees Item)
        {
            long FeesID = 0;

            // The park-lend insert gets its key the same way as the other inserts: from GetMaxNum
            // for the item's CommID with an empty extra condition.
            FeesID = HSPR_Fees_GetMaxNum(Item.CommID, "");
            Item.FeesID = FeesID;
            
            // A different RDA type, RDAHSPRFeesParkLend, builds this insert from the same
            // TbHSPRFees. The key still comes from the same GetMaxNum lookup used by the other fee
            // inserts.
            RDAHSPRFeesParkLend  myTable = new RDAHSPRFeesParkLend();
            myTable.Item = Item;

            DbParamters Parms = myTable.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Parms);

            this.Dispose();

            return FeesID;
        }

        /// <summary>猫麓鲁盲陆聧莽鲁禄莽禄聼盲驴聺忙聤陇忙聢驴猫麓鹿(盲禄聟盲禄聟猫庐掳氓陆聲氓聫聵忙聸麓猫庐掳氓陆聲)
        /// </summary>
        /// <param name="FeesID">猫麓鹿莽聰篓ID</param>
        /// <param name="RenoID">盲驴庐莽录聳氓聫路</param>
        public void HSPR_Fees_RenoFeesIns(long FeesID, string RenoID)
        {
            // The three FeesID wrappers that follow each take an existing FeesID, run one stored
            // procedure with it and one or two more values, and read nothing back.
            DbParamters Parms = new DbParamters();


            Parms.CommandText = "Proc_HSPR_Fees_RenoFeesIns";
            Parms.CommandType = CommandType.StoredProcedure;
            // ProcParamters lists the arguments in the same order as the Add calls. RenoID is sent
            // as VarChar, while CustCardID below is sent as NVarChar.
            Parms.ProcParamters = "@FeesID,@RenoID";

            Parms.Add("FeesID", FeesID, System.Data.SqlDbType.BigInt);
            Parms.Add("RenoID", RenoID, System.Data.SqlDbType.VarChar);
            
            DAccess.Excute(Parms);

            this.Dispose();
        }      

        /// <summary>莽陇戮盲陆聧莽鲁禄莽禄聼盲驴聺忙聤陇忙聢驴猫麓鹿(盲禄聟盲禄聟猫庐掳氓陆聲)
        /// </summary>
        /// <param name="FeesID">猫麓鹿莽聰篓ID</param>
        public void HSPR_Fees_NewParkHandFees(long FeesID , long HandID)
        {
            DbParamters Parms = new DbParamters();


            Parms.CommandText = "Proc_HSPR_Fees_NewParkHandFees";
            Parms.CommandType = CommandType.StoredProcedure;
            // HandID is passed next to FeesID, and both go out as BigInt.
            Parms.ProcParamters = "@FeesID,@HandID";

            Parms.Add("FeesID", FeesID, System.Data.SqlDbType.BigInt);
            Parms.Add("HandID", HandID, System.Data.SqlDbType.BigInt);

            DAccess.Excute(Parms);

            this.Dispose();
        }

        /// <summary>氓庐垄忙聢路氓聧隆猫麓鹿莽聰篓忙路禄氓聤聽
        /// </summary>
        /// <param name="FeesID">猫麓鹿莽聰篓ID</param>
        public void HSPR_Fees_CustCardIns(long FeesID, string CustCardID, long HoldID)
        {
            DbParamters Parms = new DbParamters();


            Parms.CommandText = "Proc_HSPR_Fees_CustCardIns";
            Parms.CommandType = CommandType.StoredProcedure;
            // CustCardID is text and HoldID is a BigInt. This list and the three Add calls are in
            // the same order.
            Parms.ProcParamters = "@FeesID,@CustCardID,@HoldID";

            Parms.Add("FeesID", FeesID, System.Data.SqlDbType.BigInt);
            Parms.Add("CustCardID", CustCardID, System.Data.SqlDbType.NVarChar);
            Parms.Add("HoldID", HoldID, System.Data.SqlDbType.BigInt);

            DAccess.Excute(Parms);

            this.Dispose();
        }
	

        #endregion

        #region 盲驴庐忙聰鹿
        /// <summary>茅聙職莽聰篓忙聨楼氓聫拢 - 忙聸麓忙聳掳忙聲掳忙聧庐氓聺聴
        /// </summary>
        /// <param name="Item">忙聲掳忙聧庐氓庐聻盲陆聯</param>
        public void HSPR_Fees_Base_Update(ref TbHSPRFees Item)
        {
            RDAHSPRFees myTable = new RDAHSPRFees();
            // The caller's item, including its key, is handed over unchanged. No key is generated
            // for updates.
            myTable.Item = Item;

            DbParamters Parms = myTable.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Parms);

            this.Dispose();
        }
        #endregion

        #region 氓聢聽茅聶陇
        /// <summary>茅聙職莽聰篓忙聨楼氓聫拢 - 氓聢聽茅聶陇忙聲掳忙聧庐氓陇聡盲禄陆
        /// </summary>
        public void HSPR_Fees_Base_Delete(long FeesID)
        {
            RDAHSPRFees myTable = new RDAHSPRFees();
            // Only FeesID is set on a new item, so the Delete command depends on that key alone.
            myTable.Item.FeesID = FeesID;

            DbParamters Parms = myTable.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Parms);

            this.Dispose();
        }
	
        #endregion

        #region 忙聼楼猫炉垄
        /// <summary>茅聙職莽聰篓忙聨楼氓聫拢 - 忙聼楼猫炉垄忙聲掳忙聧庐氓聺聴(忙聥录忙聨楼忙聺隆盲禄露,B.Pname='盲陆聲氓路聻' and A.Pname like '%氓聲聠氓聰卢氓楼聴氓聙聼氓陆录%')
        /// <returns>忙聲掳忙聧庐盲赂拢芒聙聹忙聲掳忙聧庐猫隆篓</returns>
        /// </summary>
        public DataTable HSPR_Fees_Base_Filter(ref TbHSPRFees Item)
        {
            RDAHSPRFees myTable = new RDAHSPRFees();
            myTable.Item = Item;

            DbParamters Parms = myTable.SQLParamters(DbParamtersEnum.Filter);

            // The DataTable is filled before this.Dispose() runs, so the caller receives rows that
            // are already loaded in memory.
            DataTable dt = DAccess.DataTable(Parms);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 猫麓鹿莽聰篓忙聼楼猫炉垄
        /// <summary>猫麓鹿莽聰篓忙聼楼猫炉垄
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_ContributionsFees_Filter(string SQLEx)
        {
            DbParamters Parms = new DbParamters();

            Parms.CommandText = "Proc_HSPR_ContributionsFees_Filter";
            Parms.CommandType = CommandType.StoredProcedure;
            Parms.ProcParamters = "@SQLEx";

            // SQLEx goes to the procedure as one NVarChar argument and is not read or checked
            // here. The late-fee and summary filters below have the same form with different
            // procedure names.
            Parms.Add("SQLEx", SQLEx, System.Data.SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(Parms);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 猫麓鹿莽聰篓忙聼楼猫炉垄(氓赂娄忙禄聻莽潞鲁茅聡聭)
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_ContributionsFeesWithLateFee_Filter(string SQLEx)
        {
            DbParamters Parms = new DbParamters();

            Parms.CommandText = "Proc_HSPR_ContributionsFeesWithLateFee_Filter";
            Parms.CommandType = CommandType.StoredProcedure;
            Parms.ProcParamters = "@SQLEx";

            Parms.Add("SQLEx", SQLEx, System.Data.SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(Parms);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 猫麓鹿莽聰篓忙聙禄猫隆篓
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_Fees_Summary_Filter(string SQLEx)
        {
            DbParamters Parms = new DbParamters();

            Parms.CommandText = "Proc_HSPR_Fees_Summary_Filter";
            Parms.CommandType = CommandType.StoredProcedure;
            Parms.ProcParamters = "@SQLEx";

            Parms.Add("SQLEx", SQLEx, System.Data.SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(Parms);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 猫麓鹿莽聰篓忙聼楼猫炉垄
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_Fees_ReceiveFilter(int CommID, long CustID, long RoomID, long HandID, int YearMonth, int IsShieldPrec)
        {
            DbParamters Parms = new DbParamters();

            Parms.CommandText = "Proc_HSPR_Fees_ReceiveFilter";
            Parms.CommandType = CommandType.StoredProcedure;
            Parms.ProcParamters = "@CommID,@CustID,@RoomID,@HandID,@YearMonth,@IsShieldPrec";

            Parms.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Parms.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Parms.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            Parms.Add("HandID", HandID, System.Data.SqlDbType.BigInt);
            Parms.Add("YearMonth", YearMonth, System.Data.SqlDbType.Int);
            // IsShieldPrec is taken as an int but declared SmallInt, so only values from -32768 to
            // 32767 fit. The six arguments are listed in the same order as the Add calls.
            Parms.Add("IsShieldPrec", IsShieldPrec, System.Data.SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(Parms);
            this.Dispose();
            return dt;
        }
        #endregion

        //茅隆戮氓庐垄猫麓鹿莽聰篓 - 氓聢聽茅聶陇
        #region 氓聢聽茅聶陇茅隆戮氓庐垄猫麓鹿莽聰篓
        /// <summary>茅隆戮氓庐垄猫麓鹿莽聰篓 - 氓聢聽茅聶陇茅隆戮氓庐垄猫麓鹿莽聰篓
        /// <remarks>氓聬聨氓聫掳猫碌掳忙颅陇忙聳鹿忙鲁聲氓聢聽茅聶陇, 氓聠聶氓聟楼氓聢聽茅聶陇忙聴楼氓驴聴忙聳聡盲禄露, 氓聫聵忙聸麓盲驴隆忙聛炉猫陆卢氓聧聲芒聙聹猫麓鹿莽聰篓氓楼聴氓垄聻盲驴隆忙聛炉猫隆篓氓聢聽茅聶陇芒聙聹忙聫聬氓聟楼氓聢聽茅聶陇猫录聝钮露赂忙聳媒盲驴隆忙聛</remarks>
        /// </summary>
        /// <param name="CommID">盲禄拢莽聬聠氓潞聯ID</param>
        /// <param name="CustID">氓庐垄忙聢路ID</param>
        /// <param name="RoomID">忙聢驴氓卤聥ID</param>
        /// <param name="ContID">莽搂聼莽潞娄ID</param>
        /// <param name="CaluEndDate">猫庐隆猫麓鹿莽禄聯忙聺聼忙聴楼忙聹聼</param>
        public void HSPR_Fees_DeleteLeaseContract(int CommID, long CustID, long RoomID, long ContID, string CaluEndDate)
        {
            // Lease-contract deletion passes the given ContID as LeaseContID and 0 as ContID. For
            // example, for ContID 12 the procedure receives LeaseContID 12 and ContID 0.
            HSPR_Fees_DeleteCont(CommID, CustID, RoomID, ContID, 0, CaluEndDate);
        }

        /// <summary>茅隆戮氓庐垄猫麓鹿莽聰篓 - 氓聢聽茅聶陇茅隆戮氓庐垄猫麓鹿莽聰篓
        /// <remarks>氓聬聨氓聫掳猫碌掳忙颅陇忙聳鹿忙鲁聲氓聢聽茅聶陇, 氓聠聶氓聟楼氓聢聽茅聶陇忙聴楼氓驴聴忙聳聡盲禄露, 氓聫聵忙聸麓盲驴隆忙聛炉猫陆卢氓聧聲芒聙聹猫麓鹿莽聰篓氓楼聴氓垄聻盲驴隆忙聛炉猫隆篓氓聢聽茅聶陇芒聙聹忙聫聬氓聟楼氓聢聽茅聶陇猫录聝钮露赂忙聳媒盲驴隆忙聛</remarks>
        /// </summary>
        /// <param name="CommID">盲禄拢莽聬聠氓潞聯ID</param>
        /// <param name="CustID">氓庐垄忙聢路ID</param>
        /// <param name="RoomID">忙聢驴氓卤聥ID</param>
        /// <param name="ContID">氓聲聠氓聰庐氓楼聴氓聧聲ID</param>
        /// <param name="CaluEndDate">猫庐隆猫麓鹿莽禄聯忙聺聼忙聴楼忙聹聼</param>
        public void HSPR_Fees_DeleteContract(int CommID, long CustID, long RoomID, long ContID, string CaluEndDate)
        {
            // Sales-contract deletion calls the same procedure with the roles swapped. For ContID
            // 12 the procedure receives LeaseContID 0 and ContID 12.
            HSPR_Fees_DeleteCont(CommID, CustID, RoomID, 0, ContID, CaluEndDate);
        }

        /// <summary>茅隆戮氓庐垄猫麓鹿莽聰篓 - 氓聢聽茅聶陇茅隆戮氓庐垄猫麓鹿莽聰篓
        /// <remarks>氓聬聨氓聫掳猫碌掳忙颅陇忙聳鹿忙鲁聲氓聢聽茅聶陇, 氓聠聶氓聟楼氓聢聽茅聶陇忙聴楼氓驴聴忙聳聡盲禄露, 氓聫聵忙聸麓盲驴隆忙聛炉猫陆卢氓聧聲芒聙聹猫麓鹿莽聰篓氓楼聴氓垄聻盲驴隆忙聛炉猫隆篓氓聢聽茅聶陇芒聙聹忙聫聬氓聟楼氓聢聽茅聶陇猫录聝钮露赂忙聳媒盲驴隆忙聛</remarks>
        /// </summary>
        /// <param name="CommID">盲禄拢莽聬聠氓潞聯ID</param>
        /// <param name="CustID">氓庐垄忙聢路ID</param>
        /// <param name="RoomID">忙聢驴氓卤聥ID</param>
        /// <param name="LeaseContID">莽搂聼莽潞娄ID</param>
        /// <param name="ContID">氓聲聠氓聰庐氓楼聴氓聧聲ID</param>
        /// <param name="CaluEndDate">猫庐隆猫麓鹿莽禄聯忙聺聼忙聴楼忙聹聼</param>
        public void HSPR_Fees_DeleteCont(int CommID, long CustID, long RoomID, long LeaseContID, long ContID, string CaluEndDate)
        {
            DbParamters Parms = new DbParamters();


            Parms.CommandText = "Proc_HSPR_Fees_DeleteCont";
            Parms.CommandType = CommandType.StoredProcedure;
            // LeaseContID and ContID are separate arguments. The two wrappers above each set one
            // of them and pass 0 for the other.
            Parms.ProcParamters = "@CommID,@CustID,@RoomID,@LeaseContID,@ContID,@CaluEndDate";

            Parms.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Parms.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Parms.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            Parms.Add("LeaseContID", LeaseContID, System.Data.SqlDbType.BigInt);
            Parms.Add("ContID", ContID, System.Data.SqlDbType.BigInt);
            // CaluEndDate is a string declared as DateTime, so it must convert to a date when the
            // command runs.
            Parms.Add("CaluEndDate", CaluEndDate, System.Data.SqlDbType.DateTime);

            DAccess.Excute(Parms);
            this.Dispose();
        }
	
        #endregion        
        #endregion
        
        #region 忙聰露猫麓鹿 HSPR_HandFees 

        #region 氓聢聽茅聶陇
        /// <summary>忙聰露猫麓鹿 - 氓聢聽茅聶陇忙聰露猫麓鹿氓聹篓忙聲掳忙聧庐氓潞聯盲赂颅忙聹聣氓聟鲁氓聠聧忙卢隆盲陆驴莽聰篓莽職聞盲驶禄猫麓鹿氓聦潞忙聲掳忙聧庐盲驶楼氓觉聲
        /// </summary>
        public void HSPR_Fees_DeleteReasons(long FeesID, DateTime ChangeTime, string UserCode, string ChangeMemo, int ChanegeAction)
        {
            
      
            // This overload forwards with IsPast fixed at 0, so both overloads reach the same
            // procedure.
            HSPR_Fees_DeleteReasons(FeesID, ChangeTime, UserCode, ChangeMemo, ChanegeAction,0);
        }

        /// <summary>忙聰露猫麓鹿 - 氓聢聽茅聶陇忙聲掳忙聧庐盲禄楼氓聫聤氓聠聶氓聟楼氓聢聽茅聶陇忙聴楼氓驴聴
        /// </summary>
        public void HSPR_Fees_DeleteReasons_New(long FeesID, DateTime ChangeTime, string UserCode, string ChangeMemo, int ChanegeAction,int IsPast ,int IsRecovery)
        {
            DbParamters Parms = new DbParamters();

            // This uses a different procedure from HSPR_Fees_DeleteReasons and also takes
            // IsRecovery. Both flags go out as SmallInt.
            Parms.CommandText = "Proc_HSPR_Fees_DeleteReasons_New";
            Parms.CommandType = CommandType.StoredProcedure;
            Parms.ProcParamters = "@FeesID,@ChangeTime,@UserCode,@ChangeMemo,@ChanegeAction,@IsPast,@IsRecovery";

            Parms.Add("FeesID", FeesID, System.Data.SqlDbType.BigInt);
            Parms.Add("ChangeTime", ChangeTime, System.Data.SqlDbType.DateTime);
            Parms.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);
            Parms.Add("ChangeMemo", ChangeMemo, System.Data.SqlDbType.NVarChar);
            Parms.Add("ChanegeAction", ChanegeAction, System.Data.SqlDbType.SmallInt);
            Parms.Add("IsPast", IsPast, System.Data.SqlDbType.SmallInt);
            Parms.Add("IsRecovery", IsRecovery, System.Data.SqlDbType.SmallInt);

            DAccess.Excute(Parms);
            this.Dispose();
        }

        /// <summary>忙聰露猫麓鹿 - 氓聢聽茅聶陇忙聲掳忙聧庐盲禄楼氓聫聤氓聠聶氓聟楼氓聢聽茅聶陇忙聴楼氓驴聴
        /// </summary>
        public void HSPR_Fees_DeleteReasons(long FeesID, DateTime ChangeTime, string UserCode, string ChangeMemo, int ChanegeAction,int IsPast)
        {
            DbParamters Parms = new DbParamters();

            // This is the procedure without IsRecovery. The five-argument overload arrives here
            // with IsPast set to 0.
            Parms.CommandText = "Proc_HSPR_Fees_DeleteReasons";
            Parms.CommandType = CommandType.StoredProcedure;
            Parms.ProcParamters = "@FeesID,@ChangeTime,@UserCode,@ChangeMemo,@ChanegeAction,@IsPast";

            Parms.Add("FeesID", FeesID, System.Data.SqlDbType.BigInt);
            Parms.Add("ChangeTime", ChangeTime, System.Data.SqlDbType.DateTime);
            Parms.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);
            Parms.Add("ChangeMemo", ChangeMemo, System.Data.SqlDbType.NVarChar);
            Parms.Add("ChanegeAction", ChanegeAction, System.Data.SqlDbType.SmallInt);
            Parms.Add("IsPast", IsPast, System.Data.SqlDbType.SmallInt);

            DAccess.Excute(Parms);
            this.Dispose();
        }

        /// <summary>
        /// Asks the database whether a fee can be deleted. It returns the IsDel column of the first
        /// row and writes that row's ErrMsg column into ErrMsg. With no row, it returns 0 and
        /// leaves ErrMsg as the caller passed it.
        /// </summary>
        public int HSPR_Fees_CheckIsDel(long FeesID, ref string ErrMsg)
        {
            int IsOwnDel = 0;

            DbParamters Parms = new DbParamters();

            Parms.CommandText = "Proc_HSPR_Fees_CheckIsDel";
            Parms.CommandType = CommandType.StoredProcedure;
            Parms.ProcParamters = "@FeesID";

            Parms.Add("FeesID", FeesID, System.Data.SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(Parms);

            // Only the first row is read, and any further rows are ignored.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // There is no catch here, unlike in GetMaxNum. An IsDel value that does not parse
                // as an integer, including DBNull (which becomes an empty string), throws out of
                // the method, and this.Dispose() below is not reached.
                IsOwnDel = Convert.ToInt32(dr["IsDel"].ToString());
                ErrMsg = dr["ErrMsg"].ToString();
            }

            this.Dispose();
            return IsOwnDel;
        }
        #endregion

        #region 忙聼楼猫炉垄
        /// <summary>忙聰露猫麓鹿 - 忙聼楼猫炉垄忙聲掳忙聧庐
        /// <return>忙聲掳忙聧庐猫隆篓</return>
        /// </summary>
        public DataTable HSPR_HandFees_Base_Filter(ref TbHSPRFees Item)
        {
            RDAHSPRFees myTable = new RDAHSPRFees();
            myTable.Item = Item;

            // The HandFilter action makes RDAHSPRFees build a different query than the plain
            // Filter from the same TbHSPRFees.
            DbParamters Parms = myTable.SQLParamters(DbParamtersEnum.HandFilter);

            DataTable dt = DAccess.DataTable(Parms);
            this.Dispose();
            return dt;
        }

        /// <summary>猫庐掳猫麓鹿莽聰篓猫隆篓
        /// </summary>
        /// <param name="pageCount">盲赂聤氓聫掳忙聲掳忙聧庐忙聙禄茅隆碌忙聲掳</param>
        /// <param name="Counts">忙聲掳忙聧庐忙聙禄忙聲掳</param>
        /// <param name="SQLEx">忙聺隆盲禄露猫炉颅氓聫楼</param>
        /// <param name="PageNo">茅隆碌氓聫路</param>
        /// <param name="PageSize">忙炉聫茅隆碌氓陇搂氓掳聫</param>
        /// <returns></returns>
        public DataTable HSPR_HandFees_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strTable = "view_HSPR_HandFees_Filter";
            string fldName = "*";
            string Key = "FeesID";
            int Sorted = 0;
            string strSQL = "";
            string orderfld = "FeesID";
            int OrderType = 0;
            // The view is fixed, and FeesID is both the key and the order column. SQLEx follows
            // one space, and Counts goes before pageCount in the call, the reverse of this
            // method's signature. The paged methods below use the same form over other views.
            strSQL = " ";
            strSQL += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTable, fldName, PageSize, PageNo, Key, Sorted, strSQL, orderfld, OrderType);
            return dt;
        }

        /// <summary>猫庐掳猫麓鹿莽聰篓猫隆篓
        /// </summary>
        /// <param name="pageCount">盲赂聤氓聫掳忙聲掳忙聧庐忙聙禄茅隆碌忙聲掳</param>
        /// <param name="Counts">忙聲掳忙聧庐忙聙禄忙聲掳</param>
        /// <param name="SQLEx">忙聺隆盲禄露猫炉颅氓聫楼</param>
        /// <param name="PageNo">茅隆碌氓聫路</param>
        /// <param name="PageSize">忙炉聫茅隆碌氓陇搂氓掳聫</param>
        /// <returns></returns>
        public DataTable HSPR_HandFees_Base_List_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Same form as HSPR_HandFees_Base_CutPage, but over the list view.
            string strTable = "view_HSPR_HandFees_ListFilter";
            string fldName = "*";
            string Key = "FeesID";
            int Sorted = 0;
            string strSQL = "";
            string orderfld = "FeesID";
            int OrderType = 0;
            strSQL = " ";
            strSQL += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTable, fldName, PageSize, PageNo, Key, Sorted, strSQL, orderfld, OrderType);
            return dt;
        }

        /// <summary>猫庐掳猫麓鹿莽聰篓猫隆篓
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_HandFees_Base_List_Filter(string SQLEx)
        {
            DbParamters Parms = new DbParamters();


            Parms.CommandText = "Proc_HSPR_HandFees_Base_List_Filter";
            Parms.CommandType = CommandType.StoredProcedure;
            Parms.ProcParamters = "@SQLEx";

            // This Add call passes the number 1000 instead of a SqlDbType. The same overload is
            // used below with 4000, 30, 20 and 500.
            Parms.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(Parms);
            this.Dispose();

            return dt;
        }
        #endregion

        #region 谩鹿霉碌梅录脝路脩鹿娄猫聝陆
        /// <summary>猫聨路氓聫聳猫炉楼忙聲掳忙聧庐氓潞聯盲赂颅忙聹聙氓陇搂莽录聳氓聫路
        /// </summary>
        /// <param name="CommID">忙聲掳忙聧庐氓潞聯</param>
        /// <param name="strSQL">忙聺隆盲禄露"盲禄楼忙聼鲁忙聳聡忙聥录忙聨楼莽炉搂茅聙聣忙垄聺盲禄露"</param>
        private long HSPR_Fees_GetMaxNum(int CommID, string strSQL)
        {
            //--氓聬聨氓聫掳盲驴聺猫炉聛莽聰鲁忙聼聨莽录聳氓聫路

            long maxnum = 0;
            // Same key lookup as the charge-type GetMaxNum, but for fees: it returns the first
            // cell of the first row as an Int64, or 0 when there is no row or Convert.ToInt64
            // rejects the value.
            RDAHSPRFees Item = new RDAHSPRFees();
            Item.Item.CommID = CommID;
            Item.Item.SQLEx = strSQL;
            DbParamters Parms = Item.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(Parms);
            // For example, a first cell of 1200 gives 1200, and an empty table gives 0.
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
            // this.Dispose() is not called here, so the insert that calls this method can still
            // run its own command before it disposes.
            dt.Dispose();
            return maxnum;
        }

        #region 忙聬聹莽麓垄氓聼潞忙聹卢盲驶隆忙聛炉
        /// <summary>忙聬聹莽麓垄氓聼潞忙聹卢盲驶隆忙聛炉氓聢聠茅聺垄忙聼楼猫炉垄 View_HSPR_Fees_Search
        /// </summary>
        /// <param name="pageCount">盲赂聤氓聫掳忙聲掳忙聧庐忙聙禄茅隆碌忙聲掳</param>
        /// <param name="Counts">忙聲掳忙聧庐忙聙禄忙聲掳</param>
        /// <param name="SQLEx">忙聺隆盲禄露猫炉颅氓聫楼</param>
        /// <param name="PageNo">茅隆碌氓聫路</param>
        /// <param name="PageSize">忙炉聫茅隆碌氓陇搂氓掳聫</param>
        /// <returns></returns>
        public DataTable HSPR_Fees_Search_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The table string includes the SQL Server hint WITH(NOLOCK), which reads the view
            // without taking shared locks and so can return rows from uncommitted changes. The
            // trailing space is passed into GetProcCutPages along with it.
            string strTable = "view_HSPR_Fees_SearchFilter WITH(NOLOCK) ";
            string fldName = "*";
            string Key = "FeesID";
            int Sorted = 0;
            string strSQL = "";
            string orderfld = "FeesID";
            int OrderType = 0;
            strSQL = " ";
            strSQL += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTable, fldName, PageSize, PageNo, Key, Sorted, strSQL, orderfld, OrderType);

            return dt;
        }
        #endregion

        #region 猫庐掳猫麓鹿忙隆拢氓聫掳猫麓娄忙聼楼猫炉垄麓虏氓聣陋氓聢聠茅隆碌
        /// <summary>猫庐掳猫麓鹿忙隆拢氓聫掳猫麓娄忙聼楼猫炉垄麓虏氓聣陋氓聢聠茅隆碌 view_HSPR_Fees_MultiSearch
        /// </summary>
        /// <param name="pageCount">盲赂聤氓聫掳忙聲掳忙聧庐忙聙禄茅隆碌忙聲掳</param>
        /// <param name="Counts">忙聲掳忙聧庐忙聙禄忙聲掳</param>
        /// <param name="SQLEx">忙聺隆盲禄露猫炉颅氓聫楼</param>
        /// <param name="PageNo">茅隆碌氓聫路</param>
        /// <param name="PageSize">忙炉聫茅隆碌氓陇搂氓掳聫</param>
        /// <returns>忙聲掳忙聧庐盲赂拢芒聙聹忙聲掳忙聧庐猫隆篓</returns>
        public DataTable HSPR_Fees_MultiSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize, string strFlag)
        {
            DataTable dt = null;
            // strFlag is appended to the view name unchanged. An empty flag gives
            // view_HSPR_Fees_MultiSearchFilter, and a flag of 2 gives
            // view_HSPR_Fees_MultiSearchFilter2.
            string strTable = "view_HSPR_Fees_MultiSearchFilter" + strFlag;
            string fldName = "*";
            string Key = "FeesID";
            int Sorted = 0;
            string strSQL = "";
            string orderfld = "FeesID";
            int OrderType = 0;
            strSQL = " ";
            strSQL += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTable, fldName, PageSize, PageNo, Key, Sorted, strSQL, orderfld, OrderType);

            return dt;
        }
        #endregion

        #region 猫庐掳猫麓鹿忙隆拢氓聫掳猫麓娄忙聼楼猫炉垄
        /// <summary>猫庐掳猫麓鹿忙隆拢氓聫掳猫麓娄忙聼楼猫炉垄 view_HSPR_Fees_Search
        /// </summary>
        /// <param name="strSQL">忙聺隆盲禄露猫炉颅氓聫楼</param>
        public DataTable HSPR_Fees_SearchFilter(string strSQL)
        {
            RDAHSPRFees myTable = new RDAHSPRFees();
            // Only SQLEx is set on a new item before the SearchFilter action builds the command.
            myTable.Item.SQLEx = strSQL;
            DbParamters Parms = myTable.SQLParamters(DbParamtersEnum.SearchFilter);

            DataTable dt = DAccess.DataTable(Parms);
            this.Dispose();
            return dt;
        }

        /// <summary>猫庐掳猫麓鹿忙隆拢氓聫掳猫麓娄忙聼楼猫炉垄
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_Fees_MultiSearchFilter(string SQLEx,string strFlag)
        {
            DbParamters Parms = new DbParamters();


            Parms.CommandText = "Proc_HSPR_Fees_MultiSearchFilter";
            Parms.CommandType = CommandType.StoredProcedure;
            Parms.ProcParamters = "@SQLEx,@Flag";

            // Here the flag is sent to the procedure as an argument, not joined to a view name as
            // in HSPR_Fees_MultiSearch_CutPage.
            Parms.Add("SQLEx", SQLEx, 4000);
            Parms.Add("Flag",strFlag , 30);
            DataTable dt = DAccess.DataTable(Parms);
            this.Dispose();

            return dt;
        }
        #endregion
     
        #region 忙聢驴莽搂聼忙聹聢氓潞娄忙聤聲氓庐職
        /// <summary>忙聢驴莽搂聼忙聹聢氓潞娄忙聤聲氓庐職/// </summary>
        public void HSPR_Fees_MonthCre(int CommID, string UserCode, string SqlCx)
        {
            DbParamters Parms = new DbParamters();

            Parms.CommandText = "Proc_HSPR_Fees_MonthCre";
            Parms.CommandType = CommandType.StoredProcedure;
            Parms.ProcParamters = "@CommID,@UserCode,@SqlCx";

            // Runs one procedure for a CommID with UserCode and the condition text SqlCx. No
            // result is read back.
            Parms.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Parms.Add("UserCode", UserCode, 20);
            Parms.Add("SqlCx", SqlCx, 500);

            DAccess.Excute(Parms);
            this.Dispose();
        }

        /// <summary>忙聢驴莽搂聼忙聹聢氓潞娄忙聤聲氓庐職 - 忙聼楼猫炉垄
        /// <return>忙聲掳忙聧庐猫隆篓</return>
        /// </summary>
        public DataTable HSPR_Fees_MonthCreFilter(string SQLEx)
        {
            DbParamters Parms = new DbParamters();

            Parms.CommandText = "Proc_HSPR_Fees_MonthCreFilter";
            Parms.CommandType = CommandType.StoredProcedure;
            Parms.ProcParamters = "@SQLEx";

            Parms.Add("SQLEx", SQLEx, 500);
            DataTable dt = DAccess.DataTable(Parms);
            this.Dispose();

            return dt;
        }
	
        #region  忙聢驴莽搂聼忙聹聢氓潞娄忙聤聲氓庐職 - 忙聼楼猫炉垄忙聲掳忙聧庐
        /// <summary>岣鈹宏灻 - 忙聼楼猫炉垄忙聲掳忙聧庐
        /// <remarks>氓聢聠茅隆碌忙聼楼猫炉垄</remarks>
        /// <param name="pageCount">茅隆碌忙聲掳</param>
        /// <param name="Counts">忙聲掳忙聧庐忙聲掳</param>
        /// <param name="SQLEx">忙聺隆盲禄露猫炉颅氓聫楼</param>
        /// <param name="PageNo">茅隆碌氓聫路</param>
        /// <param name="PageSize">茅隆碌氓陇搂氓掳聫</param>
        /// <returns>忙聲掳忙聧庐猫隆篓</returns>
        /// </summary>
        public DataTable HSPR_Fees_MonthCre_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strTable = "view_HSPR_Fees_MonthCre_Filter";
            string fldName = "*";
            string Key = "FeesID";
            int Sorted = 0;
            string strSQL = "";
            string orderfld = "FeesID";
            int OrderType = 0;
            strSQL = " ";
            strSQL += SQLEx;
            // Same paged form over view_HSPR_Fees_MonthCre_Filter, keyed and ordered by FeesID.
            // Like the other paged methods, it does not call this.Dispose().
            dt = GetProcCutPages(out Counts, out pageCount, strTable, fldName, PageSize, PageNo, Key, Sorted, strSQL, orderfld, OrderType);

            
            return dt;
        }
	
        #endregion        
        #endregion
        #endregion
        #endregion
    }
}
