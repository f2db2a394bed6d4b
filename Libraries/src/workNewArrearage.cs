/*
 * Generates arrearage notices in the background: for each row of the first table in myDataSet,
 * dowork calls the report web service to build one notice, then updates Percent so another thread
 * can poll progress. The caller must fill the public fields, including the dataset, connection
 * strings and service URL, before calling dowork. The outcome is reported through State, ErrMsg,
 * ErrorTime and FinishTime rather than a return value.
 */
using System;
using System.Data;
using System.Transactions;
using Common;
using DapperExtensions;

namespace Libraries
{
    // 打印包间催款函
    public class workNewArrearage
    {
        #region 结果字段
        /// <summary>
        /// 线程做业是否完成,0表示线程还在进行中 1:开始，2:结束，3:出错
        /// </summary>
        public int State = 0;
        /// <summary>
        /// 线程做业完成百分比
        /// </summary>
        public int Percent = 0;
        /// <summary>
        /// 线程做业是否成功
        /// </summary>
        public bool Result = false;
        /// <summary>
        /// 线程做业开始时间
        /// </summary>
        public DateTime StartTime;
        /// <summary>
        /// 线程做业结束时间
        /// </summary>
        public DateTime FinishTime;
        /// <summary>
        /// 出错时间
        /// </summary>
        public DateTime ErrorTime;

        /// <summary>
        /// Used only to look up the community name at the start of dowork.
        /// </summary>
        public string SQLConnStr_Base;
        /// <summary>
        /// Handed unchanged to the web service for each notice.
        /// </summary>
        public string SQLConnStr_Main;
        /// <summary>
        /// 小区
        /// </summary>
        public int iCommID;
        /// <summary>
        /// 公司编号
        /// </summary>
        public int iCorpID;
        public string dFeesStateDate;
        /// <summary>
        /// 起始行数
        /// </summary>
        public int iStartNum;
        /// <summary>
        /// 用户定义尾注内容
        /// </summary>
        public string PrintContent;
        /// <summary>
        /// 纸张高度
        /// </summary>
        public int iPagerHeight;
        /// <summary>
        /// 纸张宽度
        /// </summary>
        public int iPagerWidth;
        /// <summary>
        /// 纸张类型
        /// </summary>
        public string PagerType;
        /// <summary>
        /// 题头
        /// </summary>
        public string InscribeName;
        /// <summary>
        /// 数据集
        /// </summary>
        public DataSet myDataSet;
        /// <summary>
        /// 条数
        /// </summary>
        public int DataCount;
        /// <summary>
        /// 选项
        /// </summary>
        public string strCostIDs;
        /// <summary>
        /// 业主
        /// </summary>
        public int iLiveType;
        /// <summary>
        /// 类型
        /// </summary>
        public int iIsProperty;
        /// <summary>
        /// 创建类型(1：按房屋创建，2：按住户创建)
        /// </summary>
        public int iCreat;
        /// <summary>
        /// 公司名称
        /// </summary>
        public string CorpName;
        /// <summary>
        /// 小区名称
        /// </summary>
        public string CommName;
        /// <summary>
        /// 图片路径
        /// </summary>
        public string strImage;
        public string UserCode;
        /// <summary>
        /// 登录模式
        /// </summary>
        public int LoginRegMode;
        public string LoginReportWebServiceUrl;
        /// <summary>
        /// Filled with the exception message when dowork fails.
        /// </summary>
        public string ErrMsg;

        /// <summary>
        /// Passed to the error log so a failure can be traced to its request.
        /// </summary>
        public string ReqPath;
        #endregion

        #region 做业线程
        /// <summary>
        /// 做业线程
        /// </summary>
        public void dowork()
        {
            try
            {
                int iCounter = 0; //循环计数器
                // A start of 0 is treated as 1. The number then grows by one per row, so after 5
                // rows it reads 6.
                if (iStartNum == 0)
                {
                    iStartNum = 1;
                }
                // This local name hides the CommName field, so the service receives the looked-up
                // name, not the field's value.
                string CommName = AppGlobal.GetCommName(iCommID, SQLConnStr_Base).ToString();
                int iCount = myDataSet.Tables[0].Rows.Count;
                // A decimal divisor keeps the progress division from truncating to zero. For 3 of
                // 8 rows, 3/8 × 100 = 37.5, and Convert.ToInt32 rounds it half-to-even to 38.
                decimal Counter = System.Convert.ToDecimal(iCount);
                foreach (DataRow drFor in myDataSet.Tables[0].Rows)
                {
                    long CustID = AppGlobal.StrToLong(drFor["CustID"].ToString());

                    long RoomID = 0;
                    // When creating by resident (iCreat 2), the RoomID column is not read and 0 is
                    // sent instead.
                    if (iCreat != 2)
                    {
                        RoomID = AppGlobal.StrToLong(drFor["RoomID"].ToString());
                    }
                    iStartNum++;
                    //生成催款函
                    var url = LoginReportWebServiceUrl;
                    // A new service client is built for every row, each pointed at the same URL.
                    ReceiveService client = new ReceiveService();
                    client.Url = url;
                    client.ALLSetArrearageRepName(iCreat, SQLConnStr_Main, CustID.ToString(), RoomID.ToString(), iCommID.ToString(), iCorpID.ToString()
                        , dFeesStateDate, PrintContent, iIsProperty.ToString(), strCostIDs, CorpName, CommName, UserCode, strImage, InscribeName);

                    //显示进度是绝对数*百分比。
                    iCounter++;
                    Percent = System.Convert.ToInt32((iCounter / Counter) * 100);
                }
                State = BgWorkState.完成;
            }
            catch (System.Exception ex)
            {
                // Any exception stops the loop, and notices already requested stay generated.
                // State then marks the error.
                AppGlobal.LogError(ex, ReqPath);
                ErrMsg = ex.Message;
                ErrorTime = System.DateTime.Now;
                Percent = 0;
                State = BgWorkState.发生错误;

            }
            finally
            {
                // Set whether the run succeeded or failed.
                FinishTime = System.DateTime.Now;
                Percent = 0;
            }
        }
        #endregion
    }
}
