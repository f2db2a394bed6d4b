/*
 * Wraps database work for spare parts, the devices a spare part supports, calibration plans,
 * device checks and device purchases. Most operations follow one path: the matching RDA helper
 * gets the entity in its Item, SQLParamters builds a DbParamters for the requested DbParamtersEnum
 * action, and DAccess.DataTable runs it. Inserts for spare parts, calibration plans and device
 * checks first call a private GetMaxNum helper scoped by CommID and write its result into the key
 * field. The CutPage methods hand a view name, key and condition to the shared GetProcCutPages
 * pager. Every public method except the pagers ends by calling this.Dispose(), while the GetMaxNum
 * helpers dispose only their result table.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Equipment;
using RuleDataAchieve.Equipment; 
using RuleDataAchieve;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 备件相关

        /// <summary>
        /// 增加备件
        /// </summary>
        public long Equipment_SpareParts_Insert(  ref DBComTables.Equipment.TbEquipmentSpareParts Item)
        {
           
            //插入数据库
            long ReturnNum = this.Equipment_SpareParts_GetMaxNum(Item.CommID, "");
            // The value from GetMaxNum, looked up for this item's CommID with an empty extra
            // condition, becomes the new SPID and is also the return value. Item is updated in
            // place, so the caller's object holds the same SPID afterwards.
            Item.SPID = ReturnNum;
            RDAEquipmentSpareParts Rda = new RDAEquipmentSpareParts();
            Rda.Item = Item;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);

           

            // GetMaxNum does not call this.Dispose(), so the instance is disposed only once, here,
            // after both the lookup and the insert have run.
            this.Dispose();
            return ReturnNum;
        }

        /// <summary>
        /// 修改备件
        /// </summary>
        public void Equipment_SpareParts_Update(  ref DBComTables.Equipment.TbEquipmentSpareParts Item)
        {
           
            //修改数据库
            RDAEquipmentSpareParts Rda = new RDAEquipmentSpareParts();
            // The update command is built from Item's fields for the Update action. No key is
            // assigned in this method, so Item must already hold the SPID of the row to change.
            Rda.Item = Item;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);

           
            this.Dispose();
        }


        /// <summary>
        /// 删除备件
        /// </summary>
        public void Equipment_SpareParts_Delete(long SPID)
        {
            RDAEquipmentSpareParts Rda = new RDAEquipmentSpareParts();
            // Only SPID is set on the helper's own Item, so the delete command is built from that
            // key while the other fields keep the helper's defaults.
            Rda.Item.SPID = SPID;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 获取备件
        /// </summary>
        public System.Data.DataTable Equipment_SpareParts_Filter(ref DBComTables.Equipment.TbEquipmentSpareParts Item)
        {
            RDAEquipmentSpareParts Rda = new RDAEquipmentSpareParts();
            // Item's fields set the criteria SQLParamters uses for the Filter action.
            Rda.Item = Item;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
            return dt;
        }



        /// <summary>
        /// 获取表的最大编号
        /// </summary>
        /// <returns></returns>
        private long Equipment_SpareParts_GetMaxNum(int CommID, string strSQL)
        {
            long ReturnNum = 0; ;
            RDAEquipmentSpareParts Rda = new RDAEquipmentSpareParts();
            // The lookup is scoped by CommID plus the extra SQLEx text; its one caller, the spare
            // part insert, passes an empty string.
            Rda.Item.CommID = CommID;
            Rda.Item.SQLEx = strSQL;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);

            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // Only cell [0][0] is read. For example, "57" gives 57, while a DBNull cell
                    // turns into "" and the resulting FormatException is caught, so the method
                    // returns 0.
                    ReturnNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the table is disposed here; disposing the instance is left to the calling
            // insert.
            dt.Dispose();
            return ReturnNum;
        }



        /// <summary>
        /// 分页获取数据
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public System.Data.DataTable Equipment_SpareParts_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dt = null;

            // The paged read runs over the view_Equipment_SpareParts_Filter view, keyed and
            // ordered on SPID, with isDesc set to 1.
            String tbName = "view_Equipment_SpareParts_Filter";
            String fldName = "*";
            String pk = "SPID";
            int isDesc = 1;
            String order = "SPID";
            string pageWhere = "";
            int isTemp = 0;

            // pageWhere is the caller's condition behind one space: SQLEx "and CommID=3" reaches
            // the pager as " and CommID=3".
            pageWhere = " ";
            pageWhere += SQLEx;

            // Arguments go in the pager's order: record count before page count, and PageSize
            // before PageNo, the reverse of this method's own parameter order.
            dt = GetProcCutPages(out Counts, out pageCount, tbName, fldName, PageSize, PageNo, pk, isDesc, pageWhere, order, isTemp);
            return dt;
        }
        #endregion








        #region 备件支持设备相关

        /// <summary>
        /// 增加备件支持设备
        /// </summary>
        public void Equipment_SparePartsDevice_Insert(  ref DBComTables.Equipment.TbEquipmentSparePartsDevice Item)
        {

            //插入数据库
            RDAEquipmentSparePartsDevice Rda = new RDAEquipmentSparePartsDevice();
            // Unlike the spare part insert, no key is fetched first; the item is inserted with the
            // values the caller set, and nothing is returned.
            Rda.Item = Item;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);

           


            this.Dispose();
        }

        /// <summary>
        /// 修改备件支持设备
        /// </summary>
        public void Equipment_SparePartsDevice_Update(  ref DBComTables.Equipment.TbEquipmentSparePartsDevice Item)
        {

            //修改数据库
            RDAEquipmentSparePartsDevice Rda = new RDAEquipmentSparePartsDevice();
            Rda.Item = Item;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);

            

            this.Dispose();
        }


        /// <summary>
        /// 删除备件支持设备
        /// </summary>
        public void Equipment_SparePartsDevice_Delete(long SPID)
        {
            RDAEquipmentSparePartsDevice Rda = new RDAEquipmentSparePartsDevice();
            // Rows are selected for deletion by SPID alone, the same key name the spare part
            // methods use.
            Rda.Item.SPID = SPID;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 获取备件支持设备
        /// </summary>
        public System.Data.DataTable Equipment_SparePartsDevice_Filter(ref DBComTables.Equipment.TbEquipmentSparePartsDevice Item)
        {
            RDAEquipmentSparePartsDevice Rda = new RDAEquipmentSparePartsDevice();
            // Item's fields are passed as the criteria for the Filter action, and the instance is
            // disposed before the rows are returned.
            Rda.Item = Item;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
            return dt;
        }

        #endregion









        #region 设备校准设备相关

        /// <summary>
        /// 增加设备校准计划
        /// </summary>
        public void Equipment_CalibrationPlan_Insert(  ref DBComTables.Equipment.TbEquipmentCalibrationPlan Item)
        {
            //获取最大编号
            long MaxEquipCPID = this.Equipment_CalibrationPlan_GetMaxNum(Item.CommID, "");
            // The number from GetMaxNum for this CommID becomes the CPID before the insert, and
            // the caller's Item keeps that CPID. Unlike the spare part insert, the value is not
            // returned.
            Item.CPID = MaxEquipCPID;

            //插入数据库
            RDAEquipmentCalibrationPlan Rda = new RDAEquipmentCalibrationPlan();
            Rda.Item = Item;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);

            this.Dispose();
        }

        /// <summary>
        /// 修改设备校准计划
        /// </summary>
        public void Equipment_CalibrationPlan_Update(  ref DBComTables.Equipment.TbEquipmentCalibrationPlan Item)
        {

            //修改数据库
            RDAEquipmentCalibrationPlan Rda = new RDAEquipmentCalibrationPlan();
            // As with the spare part update, no key is assigned here, so Item must already carry
            // the CPID of the plan to change.
            Rda.Item = Item;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 删除设备校准计划
        /// </summary>
        public void Equipment_CalibrationPlan_Delete(long CPID)
        {
            RDAEquipmentCalibrationPlan Rda = new RDAEquipmentCalibrationPlan();
            // Only CPID is set on the helper's Item before the Delete command is built.
            Rda.Item.CPID = CPID;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 获取设备校准计划
        /// </summary>
        public System.Data.DataTable Equipment_CalibrationPlan_Filter(ref DBComTables.Equipment.TbEquipmentCalibrationPlan Item)
        {
            RDAEquipmentCalibrationPlan Rda = new RDAEquipmentCalibrationPlan();
            Rda.Item = Item;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
            return dt;
        }



        /// <summary>
        /// 获取表的最大编号
        /// </summary>
        /// <returns></returns>
        private long Equipment_CalibrationPlan_GetMaxNum(int CommID,string strSQL)
        {
            long ReturnNum = 0; ;
            RDAEquipmentCalibrationPlan Rda = new RDAEquipmentCalibrationPlan();
            // CommID narrows the lookup, and strSQL travels as SQLEx; the single caller passes an
            // empty string.
            Rda.Item.CommID = CommID;
            Rda.Item.SQLEx = strSQL;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);

            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // A failure converting the first cell, such as a DBNull read as "", is caught
                    // and 0 is returned; an empty result also gives 0.
                    ReturnNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            return ReturnNum;
        }



        /// <summary>
        /// 分页获取数据
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public System.Data.DataTable Equipment_CalibrationPlan_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dt = null;

            // Pages over view_Equipment_CalibrationPlan_Filter with CPID as both key and sort
            // column; the other settings match the rest of the pagers here.
            String tbName = "view_Equipment_CalibrationPlan_Filter";
            String fldName = "*";
            String pk = "CPID";
            int isDesc = 1;
            String order = "CPID";
            string pageWhere = "";
            int isTemp = 0;

            pageWhere = " ";
            pageWhere += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, tbName, fldName, PageSize, PageNo, pk, isDesc, pageWhere, order, isTemp);
            return dt;
        }

        #endregion







        #region 设备检查相关

        /// <summary>
        /// 增加设备检查
        /// </summary>
        public void Equipment_DeviceCheck_Insert(  ref DBComTables.Equipment.TbEquipmentDeviceCheck Item)
        {
            //获取最大编号
            long MaxEquipDCID = this.Equipment_DeviceCheck_GetMaxNum(Item.CommID, "");
            // DCID comes from GetMaxNum for the item's CommID before the insert, and the caller's
            // Item carries it afterwards because it is set in place.
            Item.DCID = MaxEquipDCID;

            //插入数据库
            RDAEquipmentDeviceCheck Rda = new RDAEquipmentDeviceCheck();
            Rda.Item = Item;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);

            this.Dispose();
        }

        /// <summary>
        /// 修改设备检查
        /// </summary>
        public void Equipment_DeviceCheck_Update(  ref DBComTables.Equipment.TbEquipmentDeviceCheck Item)
        {

            //修改数据库
            RDAEquipmentDeviceCheck Rda = new RDAEquipmentDeviceCheck();
            // No DCID is assigned here, so the Item passed in must already identify the check to
            // update.
            Rda.Item = Item;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 删除设备检查
        /// </summary>
        public void Equipment_DeviceCheck_Delete(long DCID)
        {
            RDAEquipmentDeviceCheck Rda = new RDAEquipmentDeviceCheck();
            // The delete command is built from DCID alone.
            Rda.Item.DCID = DCID;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 获取设备检查
        /// </summary>
        public System.Data.DataTable Equipment_DeviceCheck_Filter(ref DBComTables.Equipment.TbEquipmentDeviceCheck Item)
        {
            RDAEquipmentDeviceCheck Rda = new RDAEquipmentDeviceCheck();
            Rda.Item = Item;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
            return dt;
        }



        /// <summary>
        /// 获取表的最大编号
        /// </summary>
        /// <returns></returns>
        private long Equipment_DeviceCheck_GetMaxNum(int CommID, string strSQL)
        {
            long ReturnNum = 0; ;
            RDAEquipmentDeviceCheck Rda = new RDAEquipmentDeviceCheck();
            // Scoped by CommID. Because only the first cell is read, a missing or non-numeric
            // value yields 0.
            Rda.Item.CommID = CommID;
            Rda.Item.SQLEx = strSQL;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);

            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    ReturnNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            return ReturnNum;
        }



        /// <summary>
        /// 分页获取数据
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public System.Data.DataTable Equipment_DeviceCheck_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dt = null;

            // DCID is both the pager key and the sort column over
            // view_Equipment_DeviceCheck_Filter.
            String tbName = "view_Equipment_DeviceCheck_Filter";
            String fldName = "*";
            String pk = "DCID";
            int isDesc = 1;
            String order = "DCID";
            string pageWhere = "";
            int isTemp = 0;

            pageWhere = " ";
            pageWhere += SQLEx;

            // The arguments follow the pager's order: count outputs first, then view, field list,
            // PageSize, PageNo, key, direction, condition, order column and isTemp.
            dt = GetProcCutPages(out Counts, out pageCount, tbName, fldName, PageSize, PageNo, pk, isDesc, pageWhere, order, isTemp);
            return dt;
        }




        /// <summary>
        /// 返回所有计划以及其最后一个计划执行的信息
        /// </summary>
        public System.Data.DataTable Equipment_DeviceCheck_LastDate_Filter(string SQLEx)
        {
            // Calls Proc_Equipment_DeviceCheck_LastDate_Filter directly, without an RDA helper,
            // passing the caller's condition as one NVarChar parameter.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_Equipment_DeviceCheck_LastDate_Filter";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SQLEx";
            DbParam.Add("SQLEx", SQLEx, SqlDbType.NVarChar);



            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
            return dt;
        }
        #endregion







        #region 设备采购设备相关

        /// <summary>
        /// 增加设备采购
        /// </summary>
        public void Equipment_DeviceMerchandise_Insert(  ref DBComTables.Equipment.TbEquipmentDeviceMerchandise Item)
        {


            //插入数据库
            RDAEquipmentDeviceMerchandise Rda = new RDAEquipmentDeviceMerchandise();
            // No number is fetched before this insert; the purchase goes to the database as
            // supplied.
            Rda.Item = Item;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);

            this.Dispose();
        }

        /// <summary>
        /// 修改设备采购
        /// </summary>
        public void Equipment_DeviceMerchandise_Update(  ref DBComTables.Equipment.TbEquipmentDeviceMerchandise Item)
        {

            //修改数据库
            RDAEquipmentDeviceMerchandise Rda = new RDAEquipmentDeviceMerchandise();
            // The purchase update is built from Item as supplied, with no key assigned in this
            // method.
            Rda.Item = Item;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 删除设备采购
        /// </summary>
        public void Equipment_DeviceMerchandise_Delete(long IID)
        {
            RDAEquipmentDeviceMerchandise Rda = new RDAEquipmentDeviceMerchandise();
            // A row is chosen by IID, while DeleteAll below uses MerchID instead.
            Rda.Item.IID = IID;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 删除设备采购中所有记录
        /// </summary>
        public void Equipment_DeviceMerchandise_DeleteAll(long MerchID)
        {
            RDAEquipmentDeviceMerchandise Rda = new RDAEquipmentDeviceMerchandise();
            // Only MerchID is set, and the DeleteAll action is requested instead of Delete; which
            // rows go depends on the command SQLParamters builds for that action.
            Rda.Item.MerchID = MerchID;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteAll);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 获取设备采购
        /// </summary>
        public System.Data.DataTable Equipment_DeviceMerchandise_Filter(ref DBComTables.Equipment.TbEquipmentDeviceMerchandise Item)
        {
            RDAEquipmentDeviceMerchandise Rda = new RDAEquipmentDeviceMerchandise();
            Rda.Item = Item;
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
            return dt;
        }


         /// <summary>
        /// 分页获取数据
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public System.Data.DataTable Equipment_Merchandise_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dt = null;

            // The pager reads view_Equipment_Merchandise_Filter keyed and sorted on Receiptid, not
            // on the IID or MerchID the delete methods use.
            String tbName = "view_Equipment_Merchandise_Filter";
            String fldName = "*";
            String pk = "Receiptid";
            int isDesc = 1;
            String order = "Receiptid";
            string pageWhere = "";
            int isTemp = 0;

            pageWhere = " ";
            pageWhere += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, tbName, fldName, PageSize, PageNo, pk, isDesc, pageWhere, order, isTemp);
            return dt;
        }

        /// <summary>
        /// 获取采购信息     
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable Equipment_Merchandise_Filter(  string SQLEx)
        {
            // Builds the stored-procedure call by hand, like the device check last-date filter,
            // and binds SQLEx as NVarChar.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_Equipment_Merchandise_Filter";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SQLEx";
            DbParam.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
            return dt;
        }


        #endregion

    }
}
