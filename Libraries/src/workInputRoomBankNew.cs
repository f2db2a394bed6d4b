/*
 * Imports customer, paper code, bank and room sign data from the first table of a DataSet, one
 * VelneRo.HSPR_RoomBank_InputExcel call per qualifying row, on a worker thread started by runwork.
 * The caller prepares SQLConnStr, iCommID, iStartNum, MinCount, the DataSet and the parallel
 * arrays RightItems and ListItems. RightItems maps positions to field names, and ListItems maps
 * the same positions to DataRow column names. dowork publishes progress in Percent and its outcome
 * in State, ErrMsg, ErrorTime and FinishTime for callers to poll.
 */
#region Using Define

using System;
using System.Data;

#endregion


namespace Libraries
{
    /// <summary>
    /// InputRoomBankNew 的摘要说明。
    /// </summary>
    public class workInputRoomBankNew
    {
        public DateTime StartTime;
        public DateTime FinishTime;
        public DateTime ErrorTime;

        public string SQLConnStr;

        public int iCommID;
        public int iStartNum;
        public int MinCount;

        public string[] RightItems;
        public string[] ListItems;

        public DataSet myDataSet;

        public int DataCount;

        public string ErrMsg;
        public string ReqPath;

        /// <summary>
        /// State holds 1 from runwork until dowork finishes, and then holds BgWorkState.完成 or
        /// BgWorkState.发生错误; runwork only starts a thread when State is not 1.
        /// </summary>
        public int State = 0;
        public int Percent = 0;
        public bool Result = false;

        public void runwork()
        {
            // The lock turns the test of State and its assignment into one step, so concurrent
            // runwork calls on the same instance start at most one worker; calling dowork directly
            // has no such guard.
            lock (this)
            {
                if (State != 1)
                {
                    State = 1;
                    StartTime = DateTime.Now;
                    System.Threading.Thread a = new System.Threading.Thread(new System.Threading.ThreadStart(this.dowork));
                    a.Start();
                }
            }
        }

        /// <summary>
        /// Removes only the first character, and only when it is an apostrophe: "'6222" becomes
        /// "6222", "''1" becomes "'1", and "" stays "".
        /// </summary>
        private string CutFirstChar(string tmpStr)
        {
            string rsStr = tmpStr;
            if (rsStr != "")
            {
                string strNext = rsStr.Substring(0, 1).ToLower();
                if (strNext == "'")
                {
                    rsStr = rsStr.Substring(1);
                }
            }
            return rsStr;
        }

        public void dowork()
        {
            try
            {
                // Zero or a negative MinCount skips all rows and still reports 完成. A MinCount
                // larger than RightItems or ListItems throws on indexing and the run ends in the
                // error state.
                if (MinCount > 0)
                {
                    int iCustName = -1;
                    int iPaperCode = -1;
                    int iBankName = -1;
                    int iBankIDs = -1;
                    int iBankAccount = -1;
                    int iRoomSign = -1;

                    string[] inArr = new string[MinCount];
                    int[] orderArr = new int[MinCount];

                    // Locates each recognised field name in RightItems. When a name appears more
                    // than once, the later position wins, and a name never given leaves its index
                    // at -1, so that field stays empty.
                    for (int t = 0; t < MinCount; t++)
                    {
                        string tmpStr = this.RightItems[t];
                        if (tmpStr != "")
                        {
                            if (tmpStr == "CustName") { iCustName = t; }
                            if (tmpStr == "PaperCode") { iPaperCode = t; }
                            if (tmpStr == "BankName") { iBankName = t; }
                            if (tmpStr == "BankIDs") { iBankIDs = t; }
                            if (tmpStr == "BankAccount") { iBankAccount = t; }
                            if (tmpStr == "RoomSign") { iRoomSign = t; }

                            inArr[t] = tmpStr;
                            orderArr[t] = t;
                        }
                    }

                    int rdr_Num = 0;

                    string CustName = "";
                    string PaperCode = "";
                    string BankName = "";
                    string BankIDs = "";
                    string BankAccount = "";
                    string RoomSign = "";

                    int rdrC = myDataSet.Tables[0].Rows.Count;
                    decimal valALL = Convert.ToDecimal(rdrC);

                    foreach (DataRow rdr in myDataSet.Tables[0].Rows)
                    {
                        rdr_Num++;

                        // Resetting all six values per row means a row only carries values
                        // actually read from its own columns.
                        CustName = "";  PaperCode = "";
                        BankName = "";  BankIDs = "";
                        BankAccount = ""; RoomSign = "";

                        // Updated for every row before the start check, so rows skipped by
                        // iStartNum still count; with 8 rows, row 3 gives 37.5, which
                        // Convert.ToInt32 rounds to the even value 38.
                        Percent = Convert.ToInt32((decimal)rdr_Num / valALL * 100);

                        // The row counter starts at 1, so iStartNum of 1 or less imports every row
                        // and iStartNum of 2 skips the first.
                        if (rdr_Num >= iStartNum)
                        {

                            for (int t = 0; t < MinCount; t++)
                            {
                                // RightItems[t] and ListItems[t] describe the same position, so
                                // the two arrays must line up; a ListItems entry that names no
                                // column in the table throws and ends the run.
                                string tmpStr = this.ListItems[t];

                                if (t == iCustName) { CustName = rdr[tmpStr].ToString(); CustName = CutFirstChar(CustName); }
                                if (t == iPaperCode) { PaperCode = rdr[tmpStr].ToString(); PaperCode = CutFirstChar(PaperCode); }
                                if (t == iBankName) { BankName = rdr[tmpStr].ToString(); BankName = CutFirstChar(BankName); }
                                if (t == iBankIDs) { BankIDs = rdr[tmpStr].ToString(); BankIDs = CutFirstChar(BankIDs); }
                                if (t == iBankAccount) { BankAccount = rdr[tmpStr].ToString(); BankAccount = CutFirstChar(BankAccount); }
                                if (t == iRoomSign) { RoomSign = rdr[tmpStr].ToString(); RoomSign = CutFirstChar(RoomSign); }
                            }

                            // Customer name, paper code and room sign must all be non-empty after
                            // the leading apostrophe is stripped; otherwise the row is skipped
                            // without error.
                            if (CustName != "" && PaperCode != "" && RoomSign != "")
                            {
                                // Every qualifying row constructs its own VelneRo from SQLConnStr.
                                // If a later row throws, the rows already passed on stay as they
                                // are, because the exception only exits the loop.
                                new BusinessRule.VelneRo(SQLConnStr).HSPR_RoomBank_InputExcel(iCommID, CustName, PaperCode, BankName, BankIDs, BankAccount, RoomSign);
                            }
                        }
                    }
                }

                this.State = BgWorkState.完成;
            }
            catch (Exception ex)
            {
                // Failures anywhere in the loop, including a bad column name or the VelneRo call,
                // are logged against ReqPath, and their message is copied to ErrMsg.
                AppGlobal.LogError(ex, this.ReqPath);
                this.ErrMsg = ex.Message;
                this.ErrorTime = System.DateTime.Now;
                this.Percent = 0;
                this.State = BgWorkState.发生错误;
            }
            finally
            {
                // The finally block runs on both paths, so FinishTime is always set and Percent
                // returns to 0. Callers therefore distinguish success from failure by State, not
                // by progress.
                this.FinishTime = System.DateTime.Now;
                this.Percent = 0;
            }
        }

        public workInputRoomBankNew()
        {

        }


    }



}
