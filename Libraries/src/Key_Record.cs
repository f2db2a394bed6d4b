/*
 * Lists, searches and saves key records, each tied to a key by KeyInfoID, for the table and view
 * named in the constructor. Both list methods build conditions with SqlHelper.GetSearchSql and
 * drop rows marked deleted; GetList also stores its SQL on bp for export. Save turns the client
 * row into a Tb_Key_Record, builds one SQL batch of inserts and key-info updates, and runs it in a
 * single ExecuteSql call. A replacement also creates a new key-info row and writes extra records
 * against the old and new keys.
 */
using System;
using System.Data;
using System.Web;
using ELBELIA.DBUtility;
using Model.SystemBase;
using ELBELIA.Model;
using Libraries.Old;
using Common;

/// <summary>
///  钥匙
/// </summary>
namespace Libraries
{
    public class Key_Record : BaseClass
    {
        /// <summary>
        /// Sets the table, view and key column that BaseClass uses.
        /// </summary>
        public Key_Record()
        {
            TableName = "Tb_Key_Record";
            TableView = "View_Tb_Key_Record";

            Key = "ID";
        }

        /// <summary>
        /// 获取基本资料对应的档案信息
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListDataTable(DataRow dr)
        {
            // Filters only by exact KeyInfoID.
            string StrSql = SqlHelper.GetSearchSql(dr, new string[,] {
                {"KeyInfoID","="}
            });
            StrSql += " AND ISNULL(IsDelete,0)=0";

            return GetListDataTable(StrSql, "", "");
        }


        public string GetList(DataRow dr)
        {
            // Each pair gives a column from the row and the comparison passed to GetSearchSql.
            string StrSql = SqlHelper.GetSearchSql(dr,
                new string[,] {
                    {"KeyInfoID","="}
                    ,{"DataType","="}
                    ,{"Type","="}
                    ,{"RecordState","="}
                    ,{"StartOptDate","date>="}
                    ,{"EndOptDate","date<="}
                    ,{"RecordState","="}
                    ,{"CommID","="}
                    ,{"CustID","="}
                    ,{"RoomID","="}

                    ,{"KeyTypeID","="}
                    ,{"KeyCode","like"}
                    ,{"RecordKeyCode","like"}
                    ,{"RegisterUserName","like"}
                    ,{"StartRegisterDate","date>="}
                    ,{"EndRegisterDate","date<="}
                    ,{"KeyName","="}
            });

            StrSql += "  AND ISNULL(IsDelete,0)=0 ";
            // Stores the finished search SQL on bp for a later Excel export.
            bp.LoginExcelSQL = StrSql; //记录程序检索条件.方便导出EXECL

            return GetList(dr, StrSql, "", "", 0, "", "");
        }


        public string Save(DataRow dr)
        {
            ExecResult rst = new ExecResult();

            string StrSql = string.Empty;
            try
            {
                Tb_Key_Record mod = new Tb_Key_Record();

                // The client row fills the model first; later steps overwrite ID, user and time
                // fields.
                Common.Helper.DataRowToModel<Tb_Key_Record>(mod, dr);

                // 更新钥匙状态和带出时间带入时间
                string UpdateKeySql = "";
                Tb_Key_KeyInfo KeyInfo = new Tb_Key_KeyInfo();

                if (dr["OpType"].ToString() == "Add")
                {
                    KeyInfo.ID = mod.KeyInfoID;
                    // The key's new state is the record type after "已", so type "领取" gives state
                    // "已领取".
                    KeyInfo.State = "已" + mod.Type;

                    mod.ID = Guid.NewGuid().ToString();
                    mod.AddUserId = bp.LoginUserCode;
                    mod.AddTime = DateTime.Now;
                    mod.OptUserName = string.IsNullOrEmpty(mod.OptUserName) ? bp.LoginUserName : mod.OptUserName;

                    if (mod.Type == "更换")
                    {
                        // Loads the current key so its fields can be copied into the replacement
                        // key.
                        StrSql = "SELECT * FROM Tb_Key_KeyInfo WHERE ID='" + EscapeSql(mod.KeyInfoID) + "'";
                        DataTable _dt = new DbHelperSQLP(bp.LoginSQLConnStr).Query(StrSql).Tables[0];
                        Common.Helper.DataRowToModel<Tb_Key_KeyInfo>(KeyInfo, _dt.Rows[0]);

                        // The copied key gets a new ID, making it a separate key-info row.
                        KeyInfo.ID = Guid.NewGuid().ToString();
                        if (KeyInfo.State == "已回收")
                        {
                            KeyInfo.State = "已登记";
                        }
                        else if (KeyInfo.State == "已领取")
                        {
                            // If the old key was out, the new key receives its own "领取" record;
                            // KeyInfoID is set back to the old key afterwards for the records that
                            // follow.
                            mod.ID = Guid.NewGuid().ToString();
                            string tmp = mod.KeyInfoID;
                            mod.KeyInfoID = KeyInfo.ID;
                            mod.Type = "领取";
                            StrSql += SqlHelper.GetInsertSql<Tb_Key_Record>(mod);
                            mod.KeyInfoID = tmp;
                        }

                        // The new key-info row is inserted, then its ReceiveDate is set.
                        StrSql += SqlHelper.GetInsertSql<Tb_Key_KeyInfo>(KeyInfo);
                        UpdateKeySql = "ReceiveDate=GETDATE()";

                        StrSql += "UPDATE Tb_Key_KeyInfo SET " + UpdateKeySql + " WHERE ID='" + EscapeSql(KeyInfo.ID) + "';";


                        // From here on KeyInfo points at the old key again, which is marked "已损毁"
                        // by the State update appended later.
                        KeyInfo.ID = mod.KeyInfoID;
                        KeyInfo.State = "已损毁";

                        mod.ID = Guid.NewGuid().ToString();
                        // A "归还" record is written for the old key and its RecoveryDate set.
                        mod.Type = "归还";
                        StrSql += SqlHelper.GetInsertSql<Tb_Key_Record>(mod);

                        UpdateKeySql = "RecoveryDate=GETDATE()";
                        StrSql += "UPDATE Tb_Key_KeyInfo SET " + UpdateKeySql + " WHERE ID='" + EscapeSql(KeyInfo.ID) + "';";

                        // The request's own record is written below with type "更换" under another
                        // new ID, and the old key's ReplaceDate is set.
                        mod.ID = Guid.NewGuid().ToString();
                        mod.Type = "更换";

                        UpdateKeySql = "ReplaceDate=GETDATE()";
                        StrSql += "UPDATE Tb_Key_KeyInfo SET " + UpdateKeySql + " WHERE ID='" + EscapeSql(KeyInfo.ID) + "';";
                    }

                    StrSql += SqlHelper.GetInsertSql<Tb_Key_Record>(mod);
                    // Only the State column of KeyInfo is updated.
                    StrSql += SqlHelper.GetUpdateSql<Tb_Key_KeyInfo>(KeyInfo, new string[] { "State" });
                }
                else
                {
                    mod.UpdateUserId = bp.LoginUserCode;
                    mod.UpdateTime = DateTime.Now;
                    // An edit updates the existing record and changes no key state.
                    StrSql = SqlHelper.GetUpdateSql<Tb_Key_Record>(mod, null);
                }

                // An empty RecordState falls back to Type, which for a replacement is now "更换" and
                // so sets no date here.
                if (string.IsNullOrEmpty(mod.RecordState)) { mod.RecordState = mod.Type; }
                if (mod.RecordState == "领取") {
                    UpdateKeySql = "ReceiveDate=GETDATE()";
                } else if (mod.RecordState == "回收") {
                    UpdateKeySql = "ReturnDate=GETDATE()";
                } else if (mod.RecordState == "借用") {
                    UpdateKeySql = "BorrowDate=GETDATE()";
                } else if (mod.RecordState == "归还") {
                    UpdateKeySql = "RecoveryDate=GETDATE()";
                } else {
                    UpdateKeySql = string.Empty; 
                }
                if (!string.IsNullOrWhiteSpace(UpdateKeySql))
                {
                    // The date goes on mod.KeyInfoID, which in a replacement is the old key.
                    StrSql += "UPDATE Tb_Key_KeyInfo SET " + UpdateKeySql + " WHERE ID='" + EscapeSql(mod.KeyInfoID) + "';";
                }

                // The batch is run in one call; result is true when it reports more than zero
                // affected rows.
                rst.result = new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(StrSql) > 0;

            }
            catch (Exception ex)
            {
                // Any failure is returned to the caller as a message plus the exception text
                // rather than thrown.
                rst.msg = "程序异常!";
                rst.data = ex.ToString();
            }

            return Newtonsoft.Json.JsonConvert.SerializeObject(rst);
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; null is returned
        /// as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }
    }
}
