/*
 * Holds everything needed to save one incident acceptance and performs the save on a background
 * thread. A caller sets the public parameter fields and calls runwork, which starts dowork on a
 * new thread once State is no longer 1. dowork builds an incident model and either inserts or
 * updates it, then refreshes the device link and rebuilds the incident's object rows. For class 2
 * it also updates the assignment. State (0 idle, 1 running, 2 done, 3 error), ErrMsg and the
 * timestamps are the only channel back to whoever polls the object.
 */
using System;
using System.Threading;

namespace M_Main.TorroTix
{
    /// <summary>
    /// 受理工作线程打包
    /// </summary>
    [Serializable]
    public class workIncidentAcceptNew4
    {
        #region 实体属性
        //执行状态
        public int State = 0;
        //进度
        public int Percent = 0;
        //任务开始时间
        public DateTime StartTime;
        //任务完成时间
        public DateTime FinishTime;
        //任务错误发生时间
        public DateTime ErrorTime;
        //执行后返回是否成功，你可以自由定义，然后在线程完成后返回
        public Boolean Result = false;
        //执行出错误，这里简单记下当成关键字段，方便你分析
        public string ErrMsg;
        //请求路径，记录错误日志用
        public string ReqPath;
        //匿名数据库连接
        public string SQLConnStr;
        //业务相关信息
        #region 参数
        public Int64 iIncidentID;            	// 突发事件ID 
        public Int32 iCommID;            	// 小区ID 
        public String strTypeID;            	// 分类 
        public String strIncidentNum;            	// 事件编号 
        public String strIncidentPlace;            	// 事件地点 
        public Int64 iCustID;            	// 住户ID 
        public Int64 iRoomID;            	// 住户房间 
        public Int64 iRegionalID;            	// 住户所属区 
        public String strIncidentMan;            	// 事件联系人 
        public String strIncidentDate;            	// 发生日期 
        public String strIncidentMode;            	// 上报方式 
        public int iDealLimit;            	// 办理时效
        public int iReplyLimit;            	// 回复时效 
        public String strIncidentContent;            	// 事件内容 
        public String strReserveDate;            	// 预约日期 
        public int iReserveLimit;            	// 预约时效
        public String strPhone;            	// 联系电话 
        public String strAdmiMan;            	// 投诉人 
        /// <summary>
        /// dowork compares this value to "insert" ignoring case, and any other value takes the
        /// update path. It must be non-null before runwork is called, because ToLower is called on
        /// it.
        /// </summary>
        public String strOPType;            	// 操作类型（insert=新增,update=修改）
        public int iDispType;            	// 事件派发类型编号（0：手工派发 1：自动派发 2：代办体系派发 3：预约派发）
        public String strDispMan;            	// 派发人姓名（0：手工派发 1：自动派发 2：代办体系派发 3：预约派发）
        public String strDispDate;            	// 派发日期 
        public String strDealMan;            	// 办理人姓名 
        public String strCoordinateNum;            	// 工单编号 
        public Int32 iClassID;            	// 类型编号（1：所有事件 2：报修事件 3：投诉事件 4：通知事件）
        public Int64 iDeviceID;            	// 设备ID 
        public Boolean IsObjectCheck;       //是否需要保存对象
        /// <summary>
        /// Read only when IsObjectCheck is true. It is split on commas with empty entries dropped,
        /// so "5,,7," yields IDs 5 and 7.
        /// </summary>
        public string ObjectIDList;       //对象ID列表
        public string ObjectNameList;  //对象名称，对象名与对象ID相对应，逗号分割
       /// <summary>
        /// 报修录入，巡检点和设备关联
       /// </summary>
        public Int64 LocationID;            	// 巡检点ID
        public string TaskEqId;            	// 任务下发设备id
        public string IncidentImgs; //突发事件图片
        #endregion
        #endregion
        #region runwork() 与 dowork()
        /// <summary>
        /// The lock makes the check of State and the setting of State to 1 happen together, so two
        /// callers cannot both start a thread. A call made while State is 1 returns without doing
        /// anything. After State becomes 2 or 3, the work can be started again.
        /// </summary>
        public void runwork()
        {
            lock (this)
            {
                if (State == 1)
                    return;
                State = 1;
                //初始化
                StartTime = DateTime.Now;
                //启动新线程
                System.Threading.Thread snd = new System.Threading.Thread(dowork);
                // runwork returns as soon as the thread starts, so the caller learns the outcome
                // only through State, Percent and ErrMsg.
                snd.Start();
            }
        }
        //执行事务
        private void dowork()
        {
            try
            {
                Int32 intProRate = 0;
                // Progress counts a single unit of work, so decProRate is 1.
                Int32 intTotalCount = 1;
                decimal decProRate = Convert.ToDecimal(intTotalCount);
                Int64 iMsg = 0;
                DBComTables.TELTEVIA.TbHSPRIncidentAccept model = new DBComTables.TELTEVIA.TbHSPRIncidentAccept();
                model.IncidentID = iIncidentID;
                model.CommID = iCommID;
                model.TypeID = strTypeID;
                model.IncidentNum = strIncidentNum;
                model.IncidentPlace = strIncidentPlace;
                model.CustID = iCustID;
                model.RoomID = iRoomID;
                model.RegionalID = iRegionalID;
                model.IncidentMan = strIncidentMan;
                model.IncidentDate = strIncidentDate;
                model.IncidentMode = strIncidentMode;
                model.DealLimit = iDealLimit;
                model.ReplyLimit = iReplyLimit;
                // DispLimit has no field of its own and takes the reply limit.
                model.DispLimit = iReplyLimit;
                model.IncidentContent = strIncidentContent;
                model.ReserveDate = strReserveDate;
                model.ReserveLimit = iReserveLimit;
                model.Phone = strPhone;
                model.AdmiMan = strAdmiMan;
                model.DeviceID = iDeviceID;
                model.LocationID = LocationID;
                model.IncidentImgs = IncidentImgs;
                //任务下发设备id
                model.TaskEqId = TaskEqId;
                if (strOPType.ToLower() == "insert")
                {
                    // The insert returns the new incident ID. It is copied into the model before
                    // EqUpdate, so the device update targets the newly created row.
                    iMsg = new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAccept_Insert(ref model);
                    model.IncidentID = iMsg;
                    new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAccept_EqUpdate(ref model);
                }
                else
                {
                    new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAccept_Update(ref model);
                    new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAccept_EqUpdate(ref model);
                }
                if (IsObjectCheck == true)
                {
                    // Existing object rows for iIncidentID are cleared first, so the rows inserted
                    // next replace the old list instead of adding to it.
                    new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAcceptObject_DeleteALL(iIncidentID);
                    DBComTables.TELTEVIA.TbHSPRIncidentAcceptObject Objectmodel = new DBComTables.TELTEVIA.TbHSPRIncidentAcceptObject();
                    string[] IDlist = ObjectIDList.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < IDlist.Length; i++)
                    {
                        // One model instance is reused and passed by ref on every pass, so its key
                        // is reset to 0 before each insert.
                        Objectmodel.IncidentAcceptObjectID = 0;
                        Objectmodel.IncidentID = iIncidentID;
                        Objectmodel.CommID = iCommID;
                        Objectmodel.ObjectID = AppGlobal.StrToLong(IDlist[i]);
                        new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAcceptObject_Insert(ref Objectmodel);
                    }
                }
                else
                {
                    //先删除突发事件对象
                    new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAcceptObject_DeleteALL(iIncidentID);
                }
                if (iClassID == 2)
                {
                    DBComTables.TELTEVIA.TbHSPRIncidentAccept model3 = new DBComTables.TELTEVIA.TbHSPRIncidentAccept();
                    model3.IncidentID = iMsg;
                    model3.DispType = iDispType;
                    model3.TypeID = strTypeID;
                    model3.IncidentContent = strIncidentContent;
                    model3.ReserveLimit = iReserveLimit;
                    model3.DispMan = strDispMan;
                    model3.DispDate = strDispDate;
                    model3.DealMan = strDealMan;
                    model3.CoordinateNum = strCoordinateNum;
                    new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAssigned_Update(ref model3);
                }
                //执行成功
                intProRate++;
                // With one unit done out of one, Percent becomes 1 / 1 * 100 = 100.
                Percent = Convert.ToInt32(((decimal)intProRate / decProRate) * 100);
                State = 2;
            }
            catch (Exception ex)
            {
                // Any failure in the steps above is logged against ReqPath, and its message and
                // time are kept for the polling caller. State 3 marks the error.
                AppGlobal.LogError(ex, ReqPath);
                ErrMsg = ex.Message;
                ErrorTime = DateTime.Now;
                Percent = 0;
                State = 3;//执行错误
            }
            finally
            {
                // FinishTime is set whether the work succeeded or failed.
                FinishTime = DateTime.Now;
                Percent = 0;
            }
        }
        #endregion
    }
}
