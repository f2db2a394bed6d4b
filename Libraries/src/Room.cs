/*
 * Handles room operations that Operate dispatches by operation name. These cover the payers,
 * parking lots and cars stored for a room, and the unit or floor lists for a region and building
 * selection. Parking lots and cars are kept in one Tb_HSPR_RoomSupplementInfo row per community
 * and room, as '|'-joined "name,memo" strings. SaveRoomSupplementInfo writes them, and
 * RoomSupplementInfo_Park and RoomSupplementInfo_Car split them back into grid rows. Payers live
 * in their own table and are replaced as a whole on each save. Room-state audit progress sits in a
 * Tb_Task row keyed by user code and task name: CreateRoomStateProgress resets it,
 * UpdateRoomStateProgress advances it and RoomStateTakeProgress reads it back.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using ELBELIA.Model;
using ELBELIA.Model.Task;
using ELBELIA.DAL;
using ELBELIA.DBUtility;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using DBComTables.House; 
using System.Transactions;
using KernelDev;
using NPOI.SS.UserModel;
using System.Linq;
using BusinessRule;
using Dapper;
using DapperExtensions;

namespace Libraries
{
    /// <summary>
    ///Room 的摘要说明
    /// </summary>
    public class Room : PubInfo
    {
        /// <summary>
        /// Reads only the first row of Data, so the table must hold at least one row. An OpType
        /// with no matching case falls through and returns an empty string. RoomStateTakeProgress
        /// is the only handler given the whole table instead of the row.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            DataRow Row = Data.Rows[0];
            switch (OpType)
            {
                case "SaveRoomSupplementInfoPayer":
                    strResult = SaveRoomSupplementInfoPayer(Row);
                    break;
                case "RoomSupplementInfo_Payer":
                    strResult = RoomSupplementInfo_Payer(Row);
                    break;
                case "SaveRoomSupplementInfo":
                    strResult = SaveRoomSupplementInfo(Row);
                    break;
                case "RoomSupplementInfo_Park":
                    strResult = RoomSupplementInfo_Park(Row);
                    break;
                case "RoomSupplementInfo_Car":
                    strResult = RoomSupplementInfo_Car(Row);
                    break;
                case "RoomStateTakeProgress":
                    strResult = RoomStateTakeProgress(Data);
                    break;
                case "GetUnitOrFloorList":
                    strResult = GetUnitOrFloorList(Row);
                    break;
            }
            return strResult;
        }

        #region 保存代缴费人
        /// <summary>
        /// Replaces every payer of the room with the rows in GridData3, a JSON array with Payer,
        /// MobilePhone, PaymentHabits and NoPayReasonRemark. A room ID that converts to 0, or an
        /// empty GridData3, returns at once and leaves the stored payers untouched. "[]" deletes
        /// them all and inserts none. The method always returns an empty string.
        /// </summary>
        private string SaveRoomSupplementInfoPayer(DataRow Row)
        {
            long RoomID = AppGlobal.StrToLong(Row["RoomID"].ToString());
            if (RoomID == 0)
            {
                return "";
            }
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID.ToString());
            string GridData = Row["GridData3"].ToString();
            // Only a non-empty grid triggers the delete, so a request without payer data cannot
            // wipe the existing payers.
            if (GridData != "")
            {
                // Existing rows are removed first so that resubmitting the same grid does not
                // duplicate payers; the inserts below then rebuild the full list.
                string sql = "DELETE FROM Tb_HSPR_RoomSupplementInfoPayer WHERE CommID=" + CommID + " AND RoomID=" + RoomID + "";
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
                // A null conversion result becomes an empty table, which turns the loop into a
                // no-op instead of throwing.
                DataTable dt1 = JSONHelper.JsonToDataTable(GridData) ?? new DataTable();
                foreach (DataRow Row1 in dt1.Rows)
                {
                    string Payer = Row1["Payer"].ToString();//代缴费人
                    string MobilePhone = Row1["MobilePhone"].ToString();//手机号码
                    string PaymentHabits = Row1["PaymentHabits"].ToString();//缴费习惯
                    string NoPayReasonRemark = Row1["NoPayReasonRemark"].ToString();//未交原因说明
                    // CommID and RoomID are numeric and built into the text, while the four
                    // free-text fields are passed as Dapper parameters.
                    sql = @"INSERT INTO [dbo].[Tb_HSPR_RoomSupplementInfoPayer]
                               ([CommID],[RoomID],[Payer],[MobilePhone],[PaymentHabits],[NoPayReasonRemark])
                    VALUES
                               (" + CommID + "," + RoomID + ",@Payer,@MobilePhone,@PaymentHabits,@NoPayReasonRemark)";
                    // Each payer row opens and disposes its own connection.
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        conn.Execute(sql, new { Payer, MobilePhone, PaymentHabits, NoPayReasonRemark });
                    }
                }
            }
            return "";
        }


        /// <summary>
        /// Returns one page of the room's payer rows as EasyUI grid JSON, taking the page number
        /// and page size from the request's page and rows fields. A room ID of 0 yields an empty
        /// string rather than an empty grid.
        /// </summary>
        private string RoomSupplementInfo_Payer(DataRow Row)
        {
            long RoomID = AppGlobal.StrToLong(Row["RoomID"].ToString());
            string resultData = "";
            if (RoomID == 0)
            {
                return "";
            }
            else
            {
                string sWhere = " AND CommID=" + Bp.LoginCommID + " AND RoomID=" + RoomID + "";
                string TableName = "Tb_HSPR_RoomSupplementInfoPayer";
                int pageCount, recordCount;
                DataSet ds_EasyUi = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "RoomID", 0, TableName, "ID");
                resultData = JSONHelper.ToEasyUiGrid(ds_EasyUi);
            }
            return resultData;
        }

        #endregion


        #region 保存辅助信息
        /// <summary>
        /// Stores the parking-lot grid (GridData) and the car grid (GridData2) of one room as two
        /// strings in a single row, inserting or updating it. Rows are flattened to name,memo pairs
        /// joined by '|': parks A with memo x and B without a memo become "A,x|B,". Both columns
        /// are rewritten on every call, so an empty or "[]" grid clears its column.
        /// </summary>
        private string SaveRoomSupplementInfo(DataRow Row)
        {
            long RoomID = AppGlobal.StrToLong(Row["RoomID"].ToString());
            if (RoomID == 0)
            {
                return "";
            }
            string strPark = "", strCar = "";
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID.ToString());
            string GridData = Row["GridData"].ToString();//车位
            string GridData2 = Row["GridData2"].ToString();//车辆

            if (GridData != "" || GridData2 != "")
            {
                // "[]" is skipped like an empty string, so no conversion runs for an empty JSON
                // array and the column is saved as "".
                if (GridData != "" && GridData != "[]")
                {
                    DataTable dt = JSONHelper.JsonToDataTable(GridData);
                    foreach (DataRow Row1 in dt.Rows)
                    {
                        strPark = strPark + Row1["ParkName"].ToString() + "," + Row1["ParkMemo"].ToString() + "|";
                    }
                    // Drops the '|' after the last pair; without this the readers would split off
                    // a trailing empty entry.
                    strPark = strPark.TrimEnd('|');
                }
                if (GridData2 != "" && GridData2 != "[]")
                {
                    DataTable dt = JSONHelper.JsonToDataTable(GridData2);
                    foreach (DataRow Row1 in dt.Rows)
                    {
                        strCar = strCar + Row1["CarNo"].ToString() + "," + Row1["CarMemo"].ToString() + "|";
                    }
                    strCar = strCar.TrimEnd('|');
                }
            }
            // Update-or-insert in one batch: an existing row for this community and room is
            // updated in place, otherwise one is created, so repeated saves do not add rows.
            string sql = @"if exists(select ID from Tb_HSPR_RoomSupplementInfo where CommID=" + CommID + " and RoomID=" + RoomID + @")
                begin
                    update Tb_HSPR_RoomSupplementInfo set ParkingLots = @ParkingLots,Cars=@Cars where CommID = " + CommID + " and RoomID=" + RoomID + @"
                end
                else
                begin
                        insert into Tb_HSPR_RoomSupplementInfo(CommID,RoomID,ParkingLots,Cars)
                        values(" + CommID + "," + RoomID + ",@ParkingLots,@Cars)\r\n                end";
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                conn.Execute(sql, new { ParkingLots = strPark, Cars = strCar });
            }
            return "";
        }


        /// <summary>
        /// Rebuilds the parking-lot grid from the ParkingLots column written by
        /// SaveRoomSupplementInfo. "A,x|B," is split on '|' into entries, and each entry on ','
        /// into ParkName "A"/"B" and ParkMemo "x"/"". The result table always has both columns, so
        /// a room with no row or an empty string still yields a valid empty EasyUI grid.
        /// </summary>
        private string RoomSupplementInfo_Park(DataRow Row)
        {
            long RoomID = AppGlobal.StrToLong(Row["RoomID"].ToString());
            string sql = @"select * from Tb_HSPR_RoomSupplementInfo where CommID=" + Bp.LoginCommID + " and RoomID=" + RoomID + "";
            DataTable Park = new DataTable();
            Park.Columns.Add("ParkName", typeof(string));
            Park.Columns.Add("ParkMemo", typeof(string));
            // Every matching row is walked below, and each adds its own entries to the same result
            // table.
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            string JsonStr;
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow InfoRow in dt.Rows)
                {
                    string strPark = InfoRow["ParkingLots"].ToString();
                    string strCar = InfoRow["Cars"].ToString();

                    if (strPark != "")
                    {
                        if (strPark != "")
                        {
                            string[] Rows = strPark.Split('|');

                            foreach (string Row1 in Rows)
                            {
                                DataRow dr = Park.NewRow();
                                dr["ParkName"] = Row1.Split(',')[0];
                                // Takes the second comma piece, so each entry must contain a
                                // comma, as the "name,memo" form written on save provides.
                                dr["ParkMemo"] = Row1.Split(',')[1];
                                Park.Rows.Add(dr);
                                Park.AcceptChanges();
                            }
                        }

                    }

                }
            }
            JsonStr = JSONHelper.DataTableToEasyUiJson(Park);
            return JsonStr;
        }



        /// <summary>
        /// Mirrors RoomSupplementInfo_Park for the Cars column. It turns the same
        /// "number,memo|number,memo" layout into CarNo and CarMemo rows, and also returns an empty
        /// grid with both columns when nothing is stored.
        /// </summary>
        private string RoomSupplementInfo_Car(DataRow Row)
        {
            long RoomID = AppGlobal.StrToLong(Row["RoomID"].ToString());
            string sql = @"select * from Tb_HSPR_RoomSupplementInfo where CommID=" + Bp.LoginCommID + " and RoomID=" + RoomID + "";
            DataTable Car = new DataTable();
            Car.Columns.Add("CarNo", typeof(string));
            Car.Columns.Add("CarMemo", typeof(string));
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            string JsonStr;
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow InfoRow in dt.Rows)
                {
                    string strPark = InfoRow["ParkingLots"].ToString();
                    string strCar = InfoRow["Cars"].ToString();

                    if (strCar != "")
                    {
                        if (strCar != "")
                        {
                            string[] Rows = strCar.Split('|');

                            foreach (string Row1 in Rows)
                            {
                                DataRow dr = Car.NewRow();
                                dr["CarNo"] = Row1.Split(',')[0];
                                // Relies on the comma that SaveRoomSupplementInfo always writes
                                // between the car number and its memo.
                                dr["CarMemo"] = Row1.Split(',')[1];
                                Car.Rows.Add(dr);
                                Car.AcceptChanges();
                            }
                        }

                    }

                }
            }
            JsonStr = JSONHelper.DataTableToEasyUiJson(Car);
            return JsonStr;
        }
        #endregion

        #region 保存附件
        /// <summary>
        /// Replaces all attachments of a room: the stored set is deleted first and each entry of
        /// listFile is then inserted. An empty list therefore leaves the room with no attachments.
        /// </summary>
        private void SaveAdjunct(long RoomID, List<UpLoadFileInfo> listFile)
        {
            //删除原始文件
            new VelneRo(Bp.LoginSQLConnStr).HSPR_RoomAdjunct_Base_DeleteMain(RoomID);
            //重新保存文件
            listFile.ForEach(i =>
            {
                TbHSPRRoomAdjunct M = new TbHSPRRoomAdjunct();
                M.AdjunctCode = i.AdjunctCode;
                M.RoomID = RoomID;
                M.AdjunctName = i.AdjunctName;
                M.FilPath = i.FilPath;
                // The extension comes from the last dot of the display name, dot included:
                // "plan.v2.pdf" gives ".pdf", and a name without a dot gives an empty string.
                M.FileExName = i.AdjunctName.LastIndexOf('.') >= 0 ? i.AdjunctName.Substring(i.AdjunctName.LastIndexOf('.')) : "";
                new VelneRo(Bp.LoginSQLConnStr).HSPR_RoomAdjunct_Base_Insert(M);
            });
        }
        #endregion


        #region 检查房屋重复编码
        /// <summary>
        /// Asks VelneRo for rooms of the building whose sequence numbers clash, after converting
        /// BuildSNum to an integer. Returns false when any exist, and appends an HTML list of their
        /// RoomSign values to tmpHint, which the caller owns and may already contain text.
        /// </summary>
        private bool CheckTree(int iCommID, string BuildSNum, ref StringBuilder tmpHint)
        {
            bool bRet = true;
            int iBuildSNum = AppGlobal.StrToInt(BuildSNum.ToString());
            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_Room_TreeCheckFilter(iCommID, iBuildSNum);
            if (dt.Rows.Count > 0)
            {
                bRet = false;
                tmpHint.Append("以下房屋的序号重复:<br>");
                int i = 0;
                foreach (DataRow Row in dt.Rows)
                {
                    i++;
                    tmpHint.Append(Row["RoomSign"].ToString() + "<br>");
                    // The counter is raised before the check, so at most 31 room signs are listed:
                    // the 31st is appended, then the loop stops.
                    if (i > 30)
                    {
                        break;
                    }
                }
            }
            else
            {

            }
            return bRet;
        }
        #endregion

        #region 加载房屋树
        /// <summary>
        /// Builds EasyUI tree JSON for the building from the filtered rows. Nodes are linked by
        /// BuildTreeCode and PrentBuildTreeCode and carry BuildSNum, UnitSNum and FloorSNum as
        /// extra fields.
        /// </summary>
        private void LoadBuildTree(int iCommID, string BuildSNum, ref string Result)
        {
            int iBuildSNum = AppGlobal.StrToInt(BuildSNum.ToString());
            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_Building_TreeFilter(iCommID, iBuildSNum);
            EasyUiTree ObjEUJSON = new EasyUiTree();
            dt.AcceptChanges();
            Result = ObjEUJSON.GetTreeJsonByTable(dt, "BuildTreeCode", "BuildTreeName", "PrentBuildTreeCode", "", "BuildSNum,UnitSNum,FloorSNum");
            // Prepends "true|" to the tree JSON, so Result holds "true|" followed by the tree.
            Result = "true|" + Result;
        }
        #endregion

        #region 检查房屋重复编码
        /// <summary>
        /// Same duplicate check and 31-entry listing limit as CheckTree. Here BuildSNums goes to
        /// the newer filter as a string instead of being converted to one integer.
        /// </summary>
        private bool NewCheckTree(int iCommID, string BuildSNums, ref StringBuilder tmpHint)
        {
            bool bRet = true;
            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_Room_NewTreeCheckFilter(iCommID, BuildSNums.ToString());
            if (dt.Rows.Count > 0)
            {
                bRet = false;
                tmpHint.Append("以下房屋的序号重复:<br>");
                int i = 0;
                foreach (DataRow Row in dt.Rows)
                {
                    i++;
                    tmpHint.Append(Row["RoomSign"].ToString() + "<br>");
                    if (i > 30)
                    {
                        break;
                    }
                }
            }
            else
            {

            }
            return bRet;
        }
        #endregion

        #region 加载房屋树
        /// <summary>
        /// Same as LoadBuildTree, except that BuildSNums goes unchanged to
        /// HSPR_Building_NewTreeFilter; the tree mapping and the "true|" prefix are identical.
        /// </summary>
        private void LoadNewBuildTree(int iCommID, string BuildSNums, ref string Result)
        {
            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_Building_NewTreeFilter(iCommID, BuildSNums);
            EasyUiTree ObjEUJSON = new EasyUiTree();
            dt.AcceptChanges();
            Result = ObjEUJSON.GetTreeJsonByTable(dt, "BuildTreeCode", "BuildTreeName", "PrentBuildTreeCode", "", "BuildSNum,UnitSNum,FloorSNum");
            Result = "true|" + Result;
        }
        #endregion

        #region 保存状态变更日志和审核信息
        /// <summary>
        /// Records a state change for a non-zero RoomID and adds the value returned by
        /// HSPR_RoomState_InsUpdate to IsAudits, so a caller looping over rooms accumulates a
        /// total. If the matching audit record has no fee role codes, it is approved here. The room
        /// sign of each customer living in the room is then refreshed. ChangeDate must parse as a
        /// date, or Convert.ToDateTime throws.
        /// </summary>
        private void SaveRoomState(int CommID, long RoomID, string NewRoomState, string ChageMemo, string ChangeDate, ref int IsAudits)
        {
            if (RoomID != 0)
            {
                int iRet = new VelneRo(Bp.LoginSQLConnStr).HSPR_RoomState_InsUpdate(CommID, RoomID, AppGlobal.StrToInt(NewRoomState), Bp.LoginUserCode, ChageMemo, Convert.ToDateTime(ChangeDate));
                IsAudits = IsAudits + iRet;

                // Finds the audit record just written by matching community, room, new state, user
                // and change date. The FeesRoleCodes value from funGetFeesRoleCodes(7, IID)
                // decides below whether it is approved directly.
                string sql = "select IID,CustID,dbo.funGetFeesRoleCodes(7,IID) as FeesRoleCodes from Tb_HSPR_RoomStateHis_Audit where commid = @CommID and RoomID = @RoomID and NewRoomState=@NewRoomState and UserCode=@UserCode and ChangeDate = @ChangeDate";
                DataTable dt = new DataTable();
                using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                {
                    dt = conn.ExecuteReader(sql, new { CommID, RoomID, NewRoomState = AppGlobal.StrToInt(NewRoomState), UserCode = Bp.LoginUserCode, ChangeDate }).ToDataSet().Tables[0];
                }
                if (dt.Rows.Count > 0)
                {
                    // Only an empty FeesRoleCodes value leads to direct approval; otherwise the
                    // audit record stays as written, and only the first returned record is
                    // examined.
                    if (string.IsNullOrEmpty(dt.Rows[0]["FeesRoleCodes"].ToString()))
                    {
                        long IID = AppGlobal.StrToLong(dt.Rows[0]["IID"].ToString());
                        if (IID != 0)
                        {
                            new VelneRo(Bp.LoginSQLConnStr).HSPR_RoomStateHis_Audit_Update(IID, 1, Bp.LoginUserCode, null);
                            AppGlobal.UpdateCust_RoomSign(AppGlobal.StrToInt(Bp.LoginCommID), AppGlobal.StrToLong(dt.Rows[0]["CustID"].ToString()), Bp.LoginSQLConnStr);
                        }
                        // Marks as audited, by the current user at the current time, the type 7
                        // fee-auditing rows whose SourceID is this audit record's IID and whose
                        // role code is empty.
                        string sql_audit = "update PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing set AuditUserCode='" + Bp.LoginUserCode + "',AuditDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',IsAudit='1' where SourceID='" + dt.Rows[0]["IID"].ToString() + "' and audittype='7' and rolecode='' ";
                        new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql_audit);
                    }
                }
                TbHSPRCustomerLive M = new TbHSPRCustomerLive();
                // The filter receives only a RoomID condition through SQLEx, so every residence
                // row of the room is returned, and each customer's room sign is refreshed with
                // this CommID.
                M.SQLEx = "and RoomID =" + RoomID + " ";
                DataTable Data = new VelneRo(Bp.LoginSQLConnStr).HSPR_CustomerLive_Base_Filter(ref M);
                if (Data.Rows.Count > 0)
                {
                    long CustID = 0;
                    for (int i = 0; i < Data.Rows.Count; i++)
                    {
                        CustID = AppGlobal.StrToLong(Data.Rows[i]["CustID"].ToString());
                        AppGlobal.UpdateCust_RoomSign(CommID, CustID, Bp.LoginSQLConnStr);
                    }
                }
                Data.Dispose();
            }
        }
        #endregion

        #region 启动房屋状态审核生成计算任务
        /// <summary>
        /// 启动房屋状态审核生成进度条
        /// </summary>
        private void CreateRoomStateProgress()
        {
            // Prepares one progress row per user and task name. When none exists, a new Tb_Task is
            // inserted with Amount 100, so Curr reads as a percentage. Otherwise the existing row
            // keeps its Id and StartDate, and only its progress, completion flag and message are
            // reset. This must run before UpdateRoomStateProgress, whose update matches on user
            // code and task name and changes nothing when no row exists.
            Tb_Task mode = new Tb_Task();
            mode.Id = Guid.NewGuid().ToString();
            mode.UserCode = Bp.LoginUserCode.ToString();    //用户编号
            mode.StartDate = DateTime.Now;
            mode.TaskName = "生成房屋状态审核";
            mode.MessageInfo = "初始化";
            mode.SqlEx = "";
            mode.Amount = 100; //总数
            mode.Curr = 0;  //当前进度为0
            mode.IsComplete = 0; //未完成
            IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main);
            conn.Open();
            // Looks up by the same task name literal that UpdateRoomStateProgress and
            // RoomStateTakeProgress use; all three must stay identical for them to share the row.
            DataTable Dt_Task = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + mode.UserCode.ToString() + "' AND TaskName='" + mode.TaskName.ToString() + "'").Tables[0];
            if (Dt_Task.Rows.Count <= 0)
            {
                conn.Insert<Tb_Task>(mode);
            }
            else
            {
                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // Re-reads the found row as a typed object so that Update writes back the same Id
                // with only the reset fields changed.
                Tb_Task Task_Mode = conn.Query<Tb_Task>(sql, new { Id = Dt_Task.Rows[0]["Id"].ToString() }).SingleOrDefault();
                Task_Mode.Curr = 0;  //当前进度为0
                Task_Mode.IsComplete = 0; //未完成
                Task_Mode.MessageInfo = "初始化报表";
                conn.Update(Task_Mode);
            }
            conn.Close();
            conn.Dispose();
        }

        /// <summary>
        /// 修改生成进度条
        /// </summary>
        /// <param name="RoomCount">房屋数量</param>
        /// <param name="AllCount">需要生成的房屋总数量</param>
        private void UpdateRoomStateProgress(int RoomCount, int AllCount)
        {
            string TaskName = "生成房屋状态审核";
            string userCode = Bp.LoginUserCode;
            // Integer percentage: 3 of 8 rooms gives 300 / 8 = 37. AllCount must be non-zero. The
            // value reaches 100, and the task is flagged complete, once RoomCount equals AllCount.
            int value = RoomCount * 100 / AllCount;
            int IsComplete = value == 100 ? 1 : 0;
            string Message = "正在创建第" + RoomCount + "个房屋审核,共" + AllCount + "个";
            using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                conn.Execute("Update Tb_Task set Curr=" + value + ",IsComplete=" + IsComplete + ",MessageInfo='" + Message + "' where UserCode='" + userCode + "' AND TaskName='" + TaskName + "'");

        }
        #endregion

        #region 获取房屋审核进度条
        /// <summary>
        /// 获取进度条
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string RoomStateTakeProgress(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            Tb_Task mode = new Tb_Task();
            mode.Id = Guid.NewGuid().ToString();
            mode.UserCode = Bp.LoginUserCode.ToString();    //用户编号
            mode.StartDate = DateTime.Now;
            mode.TaskName = "生成房屋状态审核";
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            // Reads from the same database the progress writers use, filtered by the current user
            // code and the shared task name, and returns every matching row as JSON.
            DataTable Dt_Task = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + mode.UserCode.ToString() + "' AND TaskName='" + mode.TaskName.ToString() + "'").Tables[0];
            return JSONHelper.FromDataTable(Dt_Task);
        }
        #endregion

        /// <summary>
        /// Fetches a room through the paged list helper with page 1 and page size 1, so at most one
        /// row comes back. A null or empty RoomID adds no RoomID condition, and a non-numeric one
        /// passes through StrToLong before entering the filter.
        /// </summary>
        private DataTable getRoomByID(string RoomID)
        {
            int pageCount, recordCount;
            int Page = 1, pageSize = 1;
            string sWhere = string.Empty;

            if (!string.IsNullOrEmpty(RoomID))
            {
                sWhere += " AND RoomID = " + AppGlobal.StrToLong(RoomID);
            }
            DataTable dtRet = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sWhere.ToString(), Page, pageSize, "RoomID", 0, "Tb_HSPR_Room", "RoomID").Tables[0];
            return dtRet;
        }

        #region 生成单元或楼层列表
        /// <summary>
        /// 生成单元或楼层列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetUnitOrFloorList(DataRow dr)
        {
            // SelType 0 lists units; any other value lists floors. Each group row carries its room
            // count from view_HSPR_Room_Filter and a display name. Region and building filters
            // apply to both lists, the unit filter only to floors, and the UnitSNum column is
            // optional in the request.
            int SelType = AppGlobal.StrToInt(dr["SelType"].ToString());
            string RegionSNum = dr["RegionSNum"].ToString();
            string BuildSNum = dr["BuildSNum"].ToString();
            string UnitSNum = "";
            if (dr.Table.Columns.Contains("UnitSNum"))
            {
                UnitSNum = dr["UnitSNum"].ToString();
            }

            string strRegionSNum = "";
            string strBuildSNum = "";
            string strUnitSNum = "";
            // Each comma-separated value is wrapped in single quotes, with embedded quotes
            // doubled, for the IN lists below: "1,2" becomes "'1','2'" and "A'B" becomes "'A''B'".
            // Empty or blank input adds no filter.
            if (!string.IsNullOrWhiteSpace(RegionSNum))
            {
                if (RegionSNum.IndexOf(',') > 0)
                {
                    foreach (string s in RegionSNum.Split(','))
                    {
                        strRegionSNum += "'" + s.Replace("'", "''") + "',";
                    }
                }
                else
                {
                    strRegionSNum = "'" + RegionSNum.Replace("'", "''") + "'";
                }
                // Removes the comma that the loop leaves after the last quoted value.
                strRegionSNum = strRegionSNum.Trim(',');
            }
            if (!string.IsNullOrWhiteSpace(BuildSNum))
            {
                if (BuildSNum.IndexOf(',') > 0)
                {
                    foreach (string s in BuildSNum.Split(','))
                    {
                        strBuildSNum += "'" + s.Replace("'", "''") + "',";
                    }
                }
                else
                {
                    strBuildSNum = "'" + BuildSNum.Replace("'", "''") + "'";
                }
                strBuildSNum = strBuildSNum.Trim(',');
            }

            if (!string.IsNullOrWhiteSpace(UnitSNum))
            {
                if (UnitSNum.IndexOf(',') > 0)
                {
                    foreach (string s in UnitSNum.Split(','))
                    {
                        strUnitSNum += "'" + s.Replace("'", "''") + "',";
                    }
                }
                else
                {
                    strUnitSNum = "'" + UnitSNum.Replace("'", "''") + "'";
                }
                strUnitSNum = strUnitSNum.Trim(',');
            }
            

            StringBuilder strSql = new StringBuilder();
            if (SelType == 0)//单元
            {                
                strSql.Clear();
                strSql.Append("SELECT *,");
                strSql.Append(" CASE WHEN LEN(ISNULL(UnitName,'')) > 0 THEN UnitName ");
                // Display name: UnitName when it is non-empty, otherwise the raw UnitSNum when it
                // is not numeric, otherwise the number with the '单元' suffix. UnitSNum 3 with no
                // name therefore shows as "3单元".
                strSql.Append(" ELSE CASE WHEN ISNUMERIC(CAST(UnitSNum AS VARCHAR(50)))=0 THEN UnitSNum ELSE ISNULL(CAST(UnitSNum AS VARCHAR(50)),'')+'单元' END ");
                strSql.Append(" END AS NewUnitName ");
                strSql.Append(" FROM( ");
                strSql.Append(" SELECT UnitSNum,UnitName,COUNT(1) AS RoomCount FROM view_HSPR_Room_Filter ");
                // The community filter is always applied, while region and building conditions are
                // added only when given, so an empty request lists all units of the community.
                strSql.AppendFormat(" WHERE CommID='{0}' ",Bp.LoginCommID);
                if (!string.IsNullOrEmpty(strRegionSNum))
                {
                    strSql.AppendFormat(" AND RegionSNum IN ({0}) ",strRegionSNum);
                }
                if (!string.IsNullOrEmpty(strBuildSNum))
                {
                    strSql.AppendFormat(" AND BuildSNum IN({0}) ",strBuildSNum);
                }
                strSql.Append(" GROUP BY UnitSNum,UnitName ");
                strSql.Append(" ) AS t");
            }
            else//楼层
            {
                strSql.Clear();
                strSql.Append("SELECT *,");
                strSql.Append(" CASE WHEN LEN(ISNULL(FloorName,'')) > 0 THEN FloorName ");
                // Floor display names fall back through FloorName and FloorSNum by the same rules
                // as unit names.
                strSql.Append(" ELSE CASE WHEN ISNUMERIC(CAST(FloorSNum AS VARCHAR(50)))=0 THEN FloorSNum ELSE ISNULL(CAST(FloorSNum AS VARCHAR(50)),'')+'单元' END ");
                strSql.Append(" END AS NewFloorName ");
                strSql.Append(" FROM( ");
                strSql.Append(" SELECT FloorSNum,FloorName,COUNT(1) AS RoomCount FROM view_HSPR_Room_Filter ");
                strSql.AppendFormat(" WHERE CommID='{0}' ", Bp.LoginCommID);
                if (!string.IsNullOrEmpty(strRegionSNum))
                {
                    strSql.AppendFormat(" AND RegionSNum IN ({0}) ", strRegionSNum);
                }
                if (!string.IsNullOrEmpty(strBuildSNum))
                {
                    strSql.AppendFormat(" AND BuildSNum IN({0}) ", strBuildSNum);
                }
                if (!string.IsNullOrEmpty(strUnitSNum))
                {
                    // Narrows floors to the selected units; the unit branch above never applies
                    // this filter.
                    strSql.AppendFormat(" AND UnitSNum IN({0}) ", strUnitSNum);
                }
                strSql.Append(" GROUP BY FloorSNum,FloorName ");
                strSql.Append(" ) AS t");
            }
            DataTable dt = new DataTable();
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                // Runs whichever of the two queries was built and returns its rows as EasyUI JSON.
                dt = conn.ExecuteReader(strSql.ToString()).ToDataSet().Tables[0];                
            }
            return JSONHelper.DataTableToEasyUiJson(dt);
        }
        #endregion

        /// <summary>
        /// Writes one customer log row with a new GUID and the database server's current time,
        /// tagged with the login community and user. Any exception is caught and discarded, so a
        /// logging failure never reaches the caller.
        /// </summary>
        private void SaveCustomerLog(string LogType,string LogMemo,string CustID)
        {
            try
            {
                string strSql = @" insert into TB_HSPR_Customer_Log 
                                                                (IID,LogType,CommID,LogTime,LogUserCode,LogMemo,CustID)
                                                                values
                                                                (newid(),@LogType,@CommID,getdate(),@LogUserCode,@LogMemo,@CustID)";
                int rows;
                using (IDbConnection conn = new SqlConnection(PubConstant.PrivateConnectionString))
                {
                    rows = conn.Execute(strSql, new { LogType, CommID = Bp.LoginCommID, LogUserCode = Bp.LoginUserCode, LogMemo, CustID });
                }
                   
            }
            catch
            {

            }

        }
    }
}
