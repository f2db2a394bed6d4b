/*
 * Records a prepayment for one customer and room as a background task: the caller fills the public
 * fields and tables, calls dowork, then reads State, HitResult, IsPrint and iReceID. dowork turns
 * each positive amount in dTableDetail into an exec statement, packs the statements into ten
 * strings and inserts the prepayment receipt with them. The returned receipt ID then drives the
 * bill and invoice usage records, the per-mode payment rows and the attachment rows taken from
 * dTableAdjunct, and it sets the result message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BusinessRule;
using DBComTables;

namespace Libraries
{
    /// <summary>
    /// The public fields are the inputs of one run. The exceptions are State, Percent, HitResult,
    /// IsPrint, iReceID, ErrMsg, FinishTime and ErrorTime, which dowork writes.
    /// </summary>
    public class workReceFeesPreCost
    {
        /// <summary>
        /// 经办状态
        /// </summary>
        public int State = 0;
        /// <summary>
        /// 当前进度百分比
        /// </summary>
        public int Percent = 0;
        /// <summary>
        /// 经办任务提示
        /// </summary>
        public string HitResult = "";
        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsPrint = true;

        /// <summary>
        /// 开始处理时间
        /// </summary>
        public DateTime StartTime;
        /// <summary>
        /// 处理完成时间
        /// </summary>
        public DateTime FinishTime;
        /// <summary>
        /// 操作出错时间
        /// </summary>
        public DateTime ErrorTime;

        /// <summary>
        ///SQL连接字符串
        /// </summary>
        public string SQLConnStr;

        /// <summary>
        /// 费用表
        /// </summary>
        public DataTable dTableDetail;

        /// <summary>
        /// 交费人信息
        /// </summary>
        public DataTable PostTable;

        /// <summary>
        /// 附件表
        /// </summary>
        public DataTable dTableAdjunct;

        //###################################
        //## 费用预存
        //###################################
        /// <summary>
        /// 预存费用ID
        /// </summary>
        public long iReceID;

        /// <summary>
        /// 小区ID
        /// </summary>
        public int iCommID;
        /// <summary>
        /// 客户ID
        /// </summary>
        public long iCustID;
        /// <summary>
        /// 房间ID
        /// </summary>
        public long iRoomID;
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string strCustName;
        /// <summary>
        /// 房间编码
        /// </summary>
        public string strRoomSign;
        /// <summary>
        /// 单据编码
        /// </summary>
        public string strBillsSign;
        /// <summary>
        /// 总计金额
        /// </summary>
        public decimal iTotalAmount;
        /// <summary>
        /// 打印次数
        /// </summary>
        public int iPrintTimes;
        /// <summary>
        /// 营业日期
        /// </summary>
        public string strBillsDate;
        /// <summary>
        /// 操作人员
        /// </summary>
        public string strUserCode;
        /// <summary>
        /// 收费方式ID串
        /// </summary>
        public string strChargeMode;
        /// <summary>
        /// 收费方式信息
        /// </summary>
        public string strChargeModes;

        /// <summary>
        /// 银行账户ID
        /// </summary>
        public int iAccountWay;
        /// <summary>
        /// 备注说明
        /// </summary>
        public string strReceMemo;
        /// <summary>
        /// 是否删除
        /// </summary>
        public int iIsDelete;

        /// <summary>
        /// 是否发票编号固定 0：可修改
        /// </summary>
        public int iIsFixed;
        /// <summary>
        /// 发票单据编号串
        /// </summary>
        public string strInvoiceBills;


        /// <summary>
        /// 发票分类ID
        /// </summary>
        public long iInvoiceTypeID;
        /// <summary>
        /// 发票单据编号
        /// </summary>
        public string strInvoiceBill;
        /// <summary>
        /// 开票单位
        /// </summary>
        public string strInvoiceUnit;

        /// <summary>
        /// 汇款单位
        /// </summary>
        public string strRemitterUnit;

        /// <summary>
        /// 银行名称
        /// </summary>
        public string strBankName;

        /// <summary>
        /// 银行账号
        /// </summary>
        public string strBankAccount;

        /// <summary>
        /// 支票单号
        /// </summary>
        public string strChequeBill;

        /// <summary>
        /// 单据分类ID
        /// </summary>
        public long iBillTypeID;

        //##############################################################
        //## 错误信息
        //##############################################################
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrMsg;


        /// <summary>
        /// 请求路径
        /// </summary>
        public string ReqPath;

        /// <summary>
        /// 处理
        /// </summary>
        public void dowork()
        {
            // Any failure is logged in the catch and sets the error state. This covers a missing
            // PostTable row, a missing column or too many statements.
            try
            {
                // Reset first, so a run that stops early reports no message and no print.
                HitResult = "";
                IsPrint = false;

                //预存总计金额
                decimal iTotalAmount = 0;

                //当前语句串序号
                int iErrorC = 0;

                string SQLr = "";

                //拼接后的费用收取语句串
                string[] SQLs = new string[10];

                //费用收取的SQL
                string ReceSql = "Proc_HSPR_PreCosts_InsertAuto";

                //单据分类使用类型
                int ReceiveType = 0;

                //记录表格
                int iRows = 0;
                //组装对象语句
                int iRu = 0;
                //拼接费用收取语句串
                int iRuEq = 10;

                // iCount becomes the detail row count plus one. With four detail rows the loop
                // reports 20 to 80 percent and never reaches 100.
                int iForCount = 0;
                decimal iCount = decimal.One;
                // Customer and room come from the first PostTable row. A table with no rows throws
                // here before any detail is read.
                DataRow iRow = PostTable.Rows[0];

                // A null dTableDetail skips everything and ends as complete with an empty message.
                // An empty table reports that fees must be added.
                if (dTableDetail != null)
                {
                    if (dTableDetail.Rows.Count > 0)
                    {
                        iCount = Convert.ToDecimal(dTableDetail.Rows.Count + 1);
                        foreach (DataRow ie in dTableDetail.Rows)
                        {
                            iForCount++;
                            this.Percent = Convert.ToInt32((decimal)iForCount / iCount * 100);

                            // These iCommID, iCustID and iRoomID are loop locals used only to
                            // build statements. The receipt insert after the loop sees the fields
                            // of the same names.
                            int iCommID = AppGlobal.StrToInt(this.iCommID.ToString());
                            long iCustID = AppGlobal.StrToLong(iRow["CustID"].ToString());
                            long iRoomID = AppGlobal.StrToLong(iRow["RoomID"].ToString());
                            long iCostID = AppGlobal.StrToLong(ie["CostID"].ToString());
                            decimal iPrecAmount = AppGlobal.StrToDec(ie["PrecAmount"].ToString());
                            string strPrecMemo = ie["PrecMemo"].ToString();

                            //预存责任人ID
                            long PreChgPayerID = 0;

                            //预存费用原因描述
                            string PrecReason = iCostID.ToString(); //相关收费项目ID
                            // Each statement uses payer ID 0, the cost ID as reason text and fee
                            // type "0".
                            string PreFeeType = "0";
                            // Every row adds to the total, including zero or negative amounts that
                            // produce no statement. Amounts of 100, 0 and 50 total 150 with two
                            // statements.
                            iTotalAmount += iPrecAmount;
                            //拼装费用存储过程
                            if (iPrecAmount > decimal.Zero)
                            {
                                iRows++;
                            }

                            if (iPrecAmount > decimal.Zero)
                            {
                                // The receipt ID is not known yet, so the statement carries the
                                // literal token $ReceID$. The memo has its single quotes doubled;
                                // the cost ID text needs none.
                                SQLr = " exec " + ReceSql + " " + iCommID + "," + iCustID + "," + iRoomID + "," + iCostID + ","
                                    + iPrecAmount + ",$ReceID$,N'" + strPrecMemo.Replace("'", "''") + "'," + PreChgPayerID + ",N'" + PrecReason + "',N'" + PreFeeType + "'\r\n";

                                // Statements go ten per string: the first ten into SQLs[0], the
                                // next ten into SQLs[1], and so on. After the 100th statement
                                // iErrorC becomes 10, so a 101st indexes past SQLs and ends in the
                                // catch.
                                if (iRu < iRuEq * (iErrorC + 1) && iRu >= (iRuEq * iErrorC))
                                {
                                    SQLs[iErrorC] = SQLs[iErrorC] + SQLr;
                                }
                                iRu++;
                                if (iRu >= iRuEq * (iErrorC + 1))
                                {
                                    iErrorC++;
                                }
                            }
                        }

                        // Without any positive amount, no receipt is created and HitResult stays
                        // empty.
                        if (iRows > 0)
                        {
                            // A bill code without a bill type is dropped before the insert.
                            if (iBillTypeID == 0L)
                            {
                                strBillsSign = "";
                            }
                            VelneRo busin = new VelneRo(this.SQLConnStr);

                            // The receipt header takes the public fields, the summed local total
                            // and all ten statement strings. Strings that received no statement
                            // are passed as null.
                            iReceID = busin.HSPR_PreCostsReceipts_InsertAuto(iCommID,//小区ID
                                        iCustID,//客户ID
                                        iRoomID,//房间ID
                                        strBillsSign,//单据编码
                                        iPrintTimes,//打印次数
                                        strBillsDate,//营业日期
                                        strUserCode,//操作人员
                                        strChargeMode,//收费方式
                                        iAccountWay,//账户ID
                                        strReceMemo,//备注说明
                                        iTotalAmount,//总计金额
                                        iIsDelete,//是否删除
                                        strInvoiceBill,//发票单据编号
                                        strInvoiceUnit,//发票单位
                                        strRemitterUnit,//汇款单位名称
                                        strBankName,//银行名称
                                        strBankAccount,//银行账号
                                        strChequeBill,//支票单号
                                        iBillTypeID,//单据分类ID
                                        SQLs[0],
                                        SQLs[1],
                                        SQLs[2],
                                        SQLs[3],
                                        SQLs[4],
                                        SQLs[5],
                                        SQLs[6],
                                        SQLs[7],
                                        SQLs[8],
                                        SQLs[9]);


                            if (strBillsSign != "")
                            {
                                // Bill usage is recorded for any nonzero receipt ID, with use type
                                // 2 and the prepayment use case.
                                if (iReceID != 0)
                                {
                                    //单据使用过程添加
                                    ReceiveType = 2;
                                    busin.HSPR_BillUseInstead_InsUpdate(iCommID, iBillTypeID, strBillsSign, strUserCode, iReceID, ReceiveType, TypeRule.TWBillUseCase.PreCosts);
                                }
                            }

                            // With fixed invoice numbers, strInvoiceBills holds comma-separated
                            // "typeID|code" items, each recorded against the receipt. An item
                            // without "|" throws on InvoiceBill[1].
                            if (iIsFixed == 1)
                            {
                                if (strInvoiceBills != "")
                                {
                                    string[] InvoiceBills = strInvoiceBills.Split(',');
                                    string strBillCode = "";
                                    foreach (string strInvoiceBillsItem in InvoiceBills)
                                    {
                                        if (strInvoiceBillsItem != "")
                                        {
                                            string[] InvoiceBill = strInvoiceBillsItem.Split('|');
                                            iInvoiceTypeID = AppGlobal.StrToLong(InvoiceBill[0]);
                                            strBillCode = InvoiceBill[1];

                                            if (iReceID != 0)
                                            {
                                                ReceiveType = 2;
                                                busin.HSPR_BillUseInstead_FixInsUpdate(iCommID, iInvoiceTypeID, strBillCode, strUserCode, iReceID, ReceiveType, TypeRule.TWBillUseCase.PreCosts);
                                            }
                                        }

                                    }

                                }

                            }
                            else
                            {
                                // Otherwise the single strInvoiceBill is recorded with the
                                // iInvoiceTypeID set by the caller.
                                if (strInvoiceBill != "")
                                {
                                    if (iReceID != 0)
                                    {
                                        ReceiveType = 2;
                                        busin.HSPR_BillUseInstead_InsUpdate(iCommID, iInvoiceTypeID, strInvoiceBill, strUserCode, iReceID, ReceiveType, TypeRule.TWBillUseCase.PreCosts);
                                    }
                                }
                            }


                            if (iReceID != 0 && iReceID != -1)
                            {
                                // Per-mode rows are written only when no single charge mode is
                                // set. Each non-empty "modeID|amount" item in strChargeModes
                                // becomes one row.
                                if (strChargeMode == "" && strChargeModes != "")
                                {
                                    string[] strChgModes = strChargeModes.Split(',');
                                    string strModeID = "";
                                    decimal iModeValue = 0;
                                    foreach (string strChgMode in strChgModes)
                                    {
                                        if (strChgMode != "")
                                        {
                                            string[] strChgModeItem = strChgMode.Split('|');
                                            strModeID = strChgModeItem[0];
                                            iModeValue = AppGlobal.StrToDec(strChgModeItem[1]);
                                            busin.HSPR_PreCostsReceiptsMode_InsUpdate(iCommID, iReceID, strModeID, iModeValue);
                                        }


                                    }
                                }
                            }

                            //保存附件信息
                            DBComTables.TELTEVIA.TbHSPRPreCostsReceiptsAdjunct[] ADJs = null;
                            // The array is sized to the attachment rows and filled in row order.
                            // An empty table leaves it null, so nothing is inserted.
                            if (dTableAdjunct != null)
                            {
                                if (dTableAdjunct.Rows.Count > 0)
                                {
                                    ADJs = new DBComTables.TELTEVIA.TbHSPRPreCostsReceiptsAdjunct[dTableAdjunct.Rows.Count];
                                }

                                int iadj = 0;
                                foreach (DataRow ROW in dTableAdjunct.Rows)
                                {
                                    DBComTables.TELTEVIA.TbHSPRPreCostsReceiptsAdjunct ADJ = new DBComTables.TELTEVIA.TbHSPRPreCostsReceiptsAdjunct();
                                    ADJ.AdjunctCode = ROW["AdjunctCode"].ToString();
                                    ADJ.ReceID = iReceID;
                                    ADJ.AdjunctName = ROW["AdjunctName"].ToString();
                                    ADJ.FilPath = ROW["FilPath"].ToString();
                                    ADJ.FileExName = ROW["FileExName"].ToString();
                                    // FileSize is converted from text to double, so an empty or
                                    // non-numeric size throws and the run ends in the catch.
                                    ADJ.FileSize = Convert.ToDouble(ROW["FileSize"].ToString());
                                    ADJs[iadj] = ADJ;

                                    iadj++;
                                }
                            }

                            //处理数据
                            if (ADJs != null)
                            {
                                // ReceID is set again right before each insert, to the ID the
                                // receipt insert returned.
                                foreach (var ADJ in ADJs)
                                {
                                    //添加预交费用附件
                                    ADJ.ReceID = iReceID;
                                    busin.HSPR_PreCostsReceiptsAdjunct_Insert(ADJ);
                                }
                            }

                            // Any nonzero receipt ID counts as success and turns on printing.
                            if (iReceID != 0)
                            {
                                HitResult = "预存费用已收取！";

                                IsPrint = true;
                            }
                            else
                            {
                                HitResult = "预存费用失败！";
                                IsPrint = false;
                            }
                        }

                    }
                    else
                    {
                        HitResult = "请添加需要预交的费用！";
                        IsPrint = false;
                    }
                }
                // This is also reached when no receipt was made, so State alone does not show
                // success; HitResult and iReceID do.
                this.State = BgWorkState.完成;
            }
            catch (Exception E)
            {
                AppGlobal.LogError(E, this.ReqPath);
                this.ErrMsg = E.Message;
                this.ErrorTime = System.DateTime.Now;

                this.Percent = 0;
                this.State = BgWorkState.发生错误;
            }
            finally
            {
                // Runs on every outcome, so FinishTime is always set and Percent always ends at 0.
                this.FinishTime = System.DateTime.Now;
                this.Percent = 0;
            }
        }

    }
}
