/*
 * Bridges a remote service and the local database. GetArea, GetBld, GetRoom and GetCustomer each
 * post a JSON body to MURL plus an action name and return the Package field of the reply after
 * BGYDES3.DecryptDES. That body carries CompanyID, ChannelID, the request content and the current
 * Unix timestamp, the last two passed through BGYDES3.EncryptDES. StartSynchronize and
 * CustomerSynchronize take rows posted back as JSON in a TbData column and store each one through
 * stored procedures, choosing between rooms and parking spaces by the roomsort value. Both return
 * a JSON object whose Result is 0 or 1, with a summary in Error. GetBuildByComm lists non-deleted
 * local buildings, and Operate dispatches among all of these by OpType.
 */
using System;
using System.Linq;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ELBELIA.DBUtility;
using Newtonsoft.Json;
using System.Data.SqlClient;
using Common;

namespace Libraries
{
public class RoomSynchronization : PubInfo
{
      /// <summary>
      /// These static fields are read once, when the type is first initialised. A missing app
      /// setting makes ToString throw, which surfaces as a TypeInitializationException on first use
      /// of the class.
      /// </summary>
      private static string CompanyID = ConfigurationManager.AppSettings["CompanyID"].ToString();
    private static string ChannelID = ConfigurationManager.AppSettings["ChannelID"].ToString();
    private static string KEY = ConfigurationManager.AppSettings["KEY"].ToString();
    private static string IV = ConfigurationManager.AppSettings["IV"].ToString();
    /// <summary>
    /// MURL is used as a plain prefix and the action name is appended with no separator. It must
    /// therefore already end where an action name can follow.
    /// </summary>
    private static string MURL = ConfigurationManager.AppSettings["MURL"].ToString();
    public override string Operate(string OpType, DataTable Attribute)
    {
        string ret = "";
        DataSet ds = new DataSet();
        // row is null when the table is empty. GetArea never touches it, but every other handler
        // dereferences it and would throw.
        DataRow row = Attribute.Rows.Count > 0 ? Attribute.Rows[0] : null;
        // An unmatched OpType leaves ret as "".
        switch (OpType)
        {
            case "GetArea"://获取期区
                ret = GetArea(row);
                break;
            case "GetBld":
                ret = GetBld(row);
                break;
            case "GetRoom":
                ret = GetRoom(row);
                break;
            case "GetCustomer":
                ret = GetCustomer(row);
                break;
            case "StartSynchronize"://同步
                ret = StartSynchronize(row);
                break;
            case "CustomerSynchronize"://同步
                ret = CustomerSynchronize(row);
                break;
            case "GetBuildByComm"://获取楼栋
                ret = GetBuildByComm(row);
                break;
                
        }
        
        return ret;
    }
    /// <summary>
    /// Computes the number of whole seconds since 1970-01-01 UTC. Convert.ToInt64 rounds the
    /// fractional TotalSeconds to the nearest integer, with ties going to the even value, so 1.5
    /// seconds becomes 2 and 2.5 becomes 2.
    /// </summary>
    public long GetTimeStamp()
    {
        //获取时间戳
        return Convert.ToInt64(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        
    }
    /// <summary>
    /// 获取期区
    /// </summary>
    public string GetArea(DataRow row)
    {
        // GetArea sends an empty content string, so the request carries no filter.
        string murl = MURL + "GetArea";
        string content = "";
        string encjson = BGYDES3.EncryptDES(content, KEY, IV);
        // This anonymous object is serialised with its property names as written: CompanyID,
        // ChannelID, EncJson and TimeStamp.
        var restBody = new
        {
            CompanyID = CompanyID,
            ChannelID = ChannelID,
            EncJson = BGYDES3.EncryptDES(content, KEY, IV),//加密
            TimeStamp = BGYDES3.EncryptDES(GetTimeStamp().ToString(), KEY, IV)
        };
        string restJson = JsonConvert.SerializeObject(restBody);
        // The raw reply is read as a BRATARENResult. Only Package is used; Ret and Err are not
        // checked before Package is decrypted and returned.
        string result = HttpUtil.HttpPost(murl, restJson);
        BRATARENResult ret = JsonConvert.DeserializeObject<BRATARENResult>(result);
        string recontent = BGYDES3.DecryptDES(ret.Package, KEY, IV);
        return recontent;
    }
    /// <summary>
    /// 获取楼栋
    /// </summary>
    public string GetBld(DataRow row)
    {
        // The areaid column must exist in the row, or this lookup throws.
        string AreaId = row["areaid"].ToString();
        string murl = MURL + "GetBld";
        // The content is built by concatenation with an unquoted key. An areaid of A01 yields
        // {areaid:"A01"}, and the value is inserted unescaped.
        string content = "{areaid:\"" + AreaId + "\"}";
        string encjson = BGYDES3.EncryptDES(content, KEY, IV);
        var restBody = new
        {
            CompanyID = CompanyID,
            ChannelID = ChannelID,
            EncJson = BGYDES3.EncryptDES(content, KEY, IV),//加密
            TimeStamp = BGYDES3.EncryptDES(GetTimeStamp().ToString(), KEY, IV)
        };
        string restJson = JsonConvert.SerializeObject(restBody);
        string result = HttpUtil.HttpPost(murl, restJson);
        BRATARENResult ret = JsonConvert.DeserializeObject<BRATARENResult>(result);
        string recontent = BGYDES3.DecryptDES(ret.Package, KEY, IV);
        return recontent;
    }
    /// <summary>
    /// 获取房屋
    /// </summary>
    public string GetRoom(DataRow row)
    {
        // The bid column from the row is sent under the key bldid.
        string bid = row["bid"].ToString();
        string murl = MURL + "GetRoom";
        string content = "{bldid:\"" + bid + "\"}";
        var restBody = new
        {
            CompanyID = CompanyID,
            ChannelID = ChannelID,
            EncJson = BGYDES3.EncryptDES(content, KEY, IV),//加密
            TimeStamp = BGYDES3.EncryptDES(GetTimeStamp().ToString(), KEY, IV)
        };
        string restJson = JsonConvert.SerializeObject(restBody);
        string result = HttpUtil.HttpPost(murl, restJson);
        BRATARENResult ret = JsonConvert.DeserializeObject<BRATARENResult>(result);
        string recontent = BGYDES3.DecryptDES(ret.Package, KEY, IV);
        return recontent;
    }
    /// <summary>
    /// 获取客户
    /// </summary>
    public string GetCustomer(DataRow row)
    {
        string bid = row["bid"].ToString();
        // The action name here is GetCustomers, with the same bldid payload as GetRoom.
        string murl = MURL + "GetCustomers";
        string content = "{bldid:\"" + bid + "\"}";
        var restBody = new
        {
            CompanyID = CompanyID,
            ChannelID = ChannelID,
            EncJson = BGYDES3.EncryptDES(content, KEY, IV),//加密
            TimeStamp = BGYDES3.EncryptDES(GetTimeStamp().ToString(), KEY, IV)
        };
        string restJson = JsonConvert.SerializeObject(restBody);
        string result = HttpUtil.HttpPost(murl, restJson);
        BRATARENResult ret = JsonConvert.DeserializeObject<BRATARENResult>(result);
        string recontent = BGYDES3.DecryptDES(ret.Package, KEY, IV);
        return recontent;
    }
    /// <summary>
    /// 同步房源
    /// </summary>
    public string StartSynchronize(DataRow row)
    {
        // Only an empty Bp.LoginCommID is rejected. The CommID actually written comes from the
        // posted row.
        if(Bp.LoginCommID=="")
        {
            var loginret=new{
                Result=1,
                Error="获取登陆信息失败,请重新登陆"
            };
            return JsonConvert.SerializeObject(loginret); 
        }
        // Without a TbData column nothing is written and Result 1 is returned.
        if(row.Table.Columns.Contains("TbData"))
        {
            string tbata = row["TbData"].ToString();
            //处理同步房源信息
            DataTable data = JsonConvert.DeserializeObject<System.Data.DataTable>(tbata);
            // count covers every posted row, including rows whose roomsort matches neither value.
            // fcount and fecount count the room and parking rows seen, ocount and pocount count
            // those the procedure accepted, and oecount and posecount count the duplicates it
            // reported.
            int count = data.Rows.Count;
            int fcount = 0;
            int ocount = 0;
            int oecount=0;
            int posecount=0;
            int fecount = 0;
            int pocount = 0;
            // One helper serves the whole loop. Rows are stored one procedure call at a time, and
            // a failure on one row does not stop the rest.
            DbHelperSQLP dbpHelper = new DbHelperSQLP(Bp.LoginSQLConnStr);
            foreach (DataRow row1 in data.Rows)
            {
                if (row1["roomsort"].ToString() == "房屋")//添加房号
                {
                    SqlParameter[] parameters = {
                        new SqlParameter("@CommID", SqlDbType.Int),
                        new SqlParameter("@MarketingID", SqlDbType.NVarChar), 
                        new SqlParameter("@RoomName", SqlDbType.NVarChar), 
                        new SqlParameter("@BuildSName", SqlDbType.NVarChar), 
                        new SqlParameter("@UnitSNum", SqlDbType.Int),
                        new SqlParameter("@FloorSNum", SqlDbType.Int),
                        new SqlParameter("@RoomSNum", SqlDbType.Int), 
                        new SqlParameter("@RoomModel", SqlDbType.NVarChar), 
                        new SqlParameter("@RoomType", SqlDbType.NVarChar), 
                        new SqlParameter("@PropertyRights", SqlDbType.NVarChar), 
                        new SqlParameter("@BuildArea", SqlDbType.Float),
                        new SqlParameter("@InteriorArea", SqlDbType.Float),
                        new SqlParameter("@CommonArea", SqlDbType.Float), 
                        new SqlParameter("@PropertyUses", SqlDbType.NVarChar), 
                        new SqlParameter("@UsesState", SqlDbType.SmallInt),
                        new SqlParameter("@FloorHeight", SqlDbType.NVarChar), 
                        new SqlParameter("@BuildStructure", SqlDbType.NVarChar), 
                        new SqlParameter("@PoolRatio", SqlDbType.Float), 
                        new SqlParameter("@IsSplitUnite", SqlDbType.SmallInt),
                        new SqlParameter("@GardenArea", SqlDbType.Float),
                        new SqlParameter("@YardArea", SqlDbType.Float),
                        new SqlParameter("@SaleState", SqlDbType.NVarChar),
                        new SqlParameter("@ContSubDate", SqlDbType.DateTime),
                        new SqlParameter("@ContractSign", SqlDbType.NVarChar),
                        new SqlParameter("@AreaId", SqlDbType.NVarChar),
                        new SqlParameter("@TimeStamp", SqlDbType.BigInt)
                    };
                    // CommID is taken from the request row, not from Bp.LoginCommID, and must be
                    // convertible to int for every row.
                    parameters[0].Value = Convert.ToInt32(row["CommID"]);
                    parameters[1].Value = row1["roomid"];
                    parameters[2].Value = row1["roomname"];
                    parameters[3].Value = row1["bldname"];
                    // Only the digits of the unit text are kept. An empty unit gives 0, and "12"
                    // gives 12. "U3" keeps "3", which differs from the text, so the stored value
                    // becomes 3+1=4. "A" has no digits and stays 0. "1-2" merges to "12" and
                    // becomes 13.
                    string unitnumstr = System.Text.RegularExpressions.Regex.Replace(row1["unit"].ToString(), @"[^0-9]+", "");
                    parameters[4].Value = row1["unit"].ToString() == "" ? 0 : Convert.ToInt32(unitnumstr == "" ? "0" : unitnumstr);
                    if (unitnumstr != row1["unit"].ToString())
                    {
                        if (unitnumstr != "")
                        {
                            parameters[4].Value = Convert.ToInt32(unitnumstr) + 1;//规则+1
                        }
                    }
                    // Floors follow the same rule as units. For example, "B2" becomes 3 and an
                    // empty stair gives 0.
                    string floornumstr = System.Text.RegularExpressions.Regex.Replace(row1["stair"].ToString(), @"[^0-9]+", "");
                    parameters[5].Value = row1["stair"].ToString() == "" ? 0:Convert.ToInt32(floornumstr == "" ? "0" : floornumstr);
                     if (floornumstr != row1["stair"].ToString())
                    {
                        if (floornumstr != "")
                        {
                            parameters[5].Value = Convert.ToInt32(floornumstr) + 1;
                        }
                    }
                    // Room numbers follow the same rule. For example, "0801" stays 801, while
                    // "801A" becomes 802.
                    string roomnostr = System.Text.RegularExpressions.Regex.Replace(row1["roomno"].ToString(), @"[^0-9]+", "");
                    parameters[6].Value = row1["roomno"].ToString() == "" ? 0 : Convert.ToInt32(roomnostr == "" ? "0" : roomnostr);
                     if (roomnostr != row1["roomno"].ToString())
                    {
                        if (roomnostr != "")
                        {
                            parameters[6].Value = Convert.ToInt32(roomnostr) + 1;
                        }
                    }
                    parameters[7].Value = row1["huxing"].ToString();
                    parameters[8].Value = row1["roomtype"];
                    parameters[9].Value = row1["ownershiptype"];
                    // Empty-string areas are sent as 0. Any other value is passed through as it
                    // came from the JSON.
                    parameters[10].Value = row1["cjarea"].ToString()==""?0:row1["cjarea"];
                    parameters[11].Value = row1["inarea"].ToString() == "" ? 0 : row1["inarea"];
                    parameters[12].Value = row1["gtarea"].ToString() == "" ? 0 : row1["gtarea"];
                    parameters[13].Value = row1["usenature"];
                    // UsesState and IsSplitUnite are always sent as 0. The remote usestate value
                    // goes into SaleState instead.
                    parameters[14].Value = 0;
                    parameters[15].Value = row1["cg"];
                    parameters[16].Value = row1["stru"];
                    parameters[17].Value = row1["gtb"].ToString() == "" ? 0 : row1["gtb"];
                    parameters[18].Value = 0;
                    parameters[19].Value = row1["hyscmj"].ToString() == "" ? 0 : row1["hyscmj"];
                    parameters[20].Value = row1["bjj_dxsarea"].ToString() == "" ? 0 : row1["bjj_dxsarea"];
                    parameters[21].Value = row1["usestate"];
                    parameters[22].Value = row1["htsldate"];
                    parameters[23].Value = row1["hycode"];

                    // AreaId is taken from the request row once per call, so every row in the
                    // batch is stored under the same area.
                    parameters[24].Value = row["AreaId"].ToString();
                    parameters[25].Value = row1["timestamp"];
                    try
                    {
                        // The procedure answers with a message in the first cell of its first
                        // table. Only the exact text "房屋编号已存在" counts as a duplicate; any other
                        // text counts as a success.
                        DataSet rawdataset= dbpHelper.RunProcedure("Proc_HSPR_MarketingRoom_Insert", parameters, "RetDataSet");
                        string cut = rawdataset.Tables[0].Rows[0][0].ToString();
                        if (cut == "房屋编号已存在")
                        {
                            oecount = oecount + 1;
                        }
                        else {
                            ocount = ocount + 1;
                        }
                    }
                    catch {

                    }
                    // An exception is swallowed, but the row still counts in fcount. It therefore
                    // appears in the summary under data errors, computed as fcount-ocount-oecount.
                    fcount = fcount + 1;
                }
                else if (row1["roomsort"].ToString() == "车位") //添加车位
                {
                    SqlParameter[] parameterspark = {
                        new SqlParameter("@CommID", SqlDbType.Int),
                        new SqlParameter("@MarketingID", SqlDbType.NVarChar), 
                        new SqlParameter("@ParkName", SqlDbType.NVarChar), 
                        new SqlParameter("@ParkArea", SqlDbType.Float),
                        new SqlParameter("@PropertyRights", SqlDbType.NVarChar), 
                        new SqlParameter("@PropertyUses", SqlDbType.NVarChar), 
                        new SqlParameter("@UsesState", SqlDbType.NVarChar), 
                        new SqlParameter("@ContSubDate", SqlDbType.DateTime), 
                        new SqlParameter("@AreaId", SqlDbType.NVarChar), 
                        new SqlParameter("@TimeStamp", SqlDbType.BigInt)
                    };
                    // Parking rows use the same request-row CommID and AreaId as rooms, but take
                    // their use state from the state column.
                    parameterspark[0].Value = Convert.ToInt32(row["CommID"]);
                    parameterspark[1].Value = row1["roomid"];
                    parameterspark[2].Value = row1["roomname"];
                    parameterspark[3].Value = row1["cjarea"].ToString()==""?0:row1["cjarea"];
                    parameterspark[4].Value = row1["ownershiptype"];
                    parameterspark[5].Value = row1["usenature"];
                    parameterspark[6].Value = row1["state"];
                    parameterspark[7].Value = row1["htsldate"];
                    parameterspark[8].Value = row["AreaId"].ToString();
                    parameterspark[9].Value = row1["timestamp"];
                    try
                    {
                        // Here the text "车位编号已存在" marks a duplicate and any other reply counts as
                        // stored. Exceptions are swallowed as for rooms.
                        DataSet rawdataset = dbpHelper.RunProcedure("Proc_HSPR_MarketingPark_Insert", parameterspark, "RetDataSet");
                        string cut = rawdataset.Tables[0].Rows[0][0].ToString();
                        if (cut == "车位编号已存在")
                        {
                            posecount = posecount + 1;
                        }
                        else
                        {
                            pocount = pocount + 1;
                        }
                    }
                    catch
                    { 
                    }

                    // fecount also rises when the procedure threw, which feeds the parking
                    // data-error figure.
                    fecount = fecount + 1;
                }
            }
            // Example: 10 rows, 6 of them rooms with 4 stored and 1 duplicate, and 3 parking rows
            // all stored. The summary reports room failures 2 (duplicate 1, data error 1) and
            // parking failures 0. The tenth row belongs to neither sort and appears only in the
            // total.
            var ret=new
            {
                Result=0,
                Error="同步已执行，总计："+count.ToString()+"，房屋："+fcount.ToString()+"，成功："+ocount.ToString()+",失败："+(fcount-ocount).ToString()+"(房屋编号已存在："+oecount.ToString()+"，数据异常："+(fcount - ocount-oecount).ToString()+")，车位："+fecount.ToString()+"，成功："+pocount.ToString()+",失败："+(fecount-pocount).ToString()+"(车位编号已存在："+posecount.ToString()+"，数据异常："+(fecount - pocount-posecount).ToString()+")"
            };
            return JsonConvert.SerializeObject(ret);
        }
        else
        {
            // Without a TbData column nothing is written and Result 1 is returned.
            var ret = new
            {
                Result = 1,
                Error = "获取列表数据失败，请重新获取"
            };
            return JsonConvert.SerializeObject(ret);
        }    
    }
    public string CustomerSynchronize(DataRow row)
    {
        // The login user code is required as well, because the staging rows below are keyed by it.
        if (Bp.LoginCommID == ""||Bp.LoginUserCode=="")
        {
            var loginret = new
            {
                Result = 1,
                Error = "获取登陆信息失败,请重新登陆"
            };
            return JsonConvert.SerializeObject(loginret);
        }
        if (row.Table.Columns.Contains("TbData"))
        {
            //错误记数
            int nocount=0;
            string tbata = row["TbData"].ToString();
            //处理同步房源信息
            DataTable data = JsonConvert.DeserializeObject<System.Data.DataTable>(tbata);
            DbHelperSQLP dbpHelper = new DbHelperSQLP(Bp.LoginSQLConnStr);
             // First clears this user's earlier rows from Temp_MarketingCustomer, so the final
             // procedure only sees the current batch. Single quotes are doubled to keep the SQL
             // literal intact.
             dbpHelper.ExecuteSql("delete from Temp_MarketingCustomer where LoginUserCode='"+Bp.LoginUserCode.Replace("'", "''")+"'");
            foreach (DataRow row1 in data.Rows)
            {
                // Room customers go to the staging procedure. A reply of exactly "房屋未同步"
                // increments nocount, and any exception is ignored.
                if (row1["roomsort"].ToString() == "房屋")
                {
                    //插入临时表
                    SqlParameter[] parameters = {
                        new SqlParameter("@CommID", SqlDbType.Int),
                        new SqlParameter("@LoginUserCode", SqlDbType.NVarChar),
                        new SqlParameter("@RoomSign", SqlDbType.NVarChar), 
                        new SqlParameter("@CustName", SqlDbType.NVarChar), 
                        new SqlParameter("@CardType", SqlDbType.NVarChar), 
                        new SqlParameter("@CardNO", SqlDbType.NVarChar),
                        new SqlParameter("@Sex", SqlDbType.NVarChar), 
                        new SqlParameter("@Tel", SqlDbType.NVarChar), 
                        new SqlParameter("@LinkPhone", SqlDbType.NVarChar),
                        new SqlParameter("@Address", SqlDbType.NVarChar),
                        new SqlParameter("@TimeStamp", SqlDbType.BigInt)
                    };
                    parameters[0].Value = Convert.ToInt32(row["CommID"]);
                    parameters[1].Value = Bp.LoginUserCode;
                    parameters[2].Value = row1["roomid"];
                    parameters[3].Value = row1["cstname"];
                    parameters[4].Value = row1["card"];
                    parameters[5].Value = row1["cardid"];
                    parameters[6].Value = row1["cstxb"];
                    parameters[7].Value = row1["csttel"];
                    parameters[8].Value = row1["csthandtel"];
                    parameters[9].Value = row1["cstaddr"];
                    parameters[10].Value = row1["timestamp"];
                    try
                    {
                        DataSet rawdataset = dbpHelper.RunProcedure("Proc_Temp_MarketingCustomer_Insert", parameters, "RetDataSet");
                        string cut = rawdataset.Tables[0].Rows[0][0].ToString();
                        if (cut == "房屋未同步")
                        {
                            nocount = nocount + 1;
                        }
                        else
                        {
                        }
                    }
                    catch
                    {

                    }
                    
                }
                else if (row1["roomsort"].ToString() == "车位")
                {
                    //车位客户临时
                    SqlParameter[] parameters1 = {
                        new SqlParameter("@CommID", SqlDbType.Int),
                        new SqlParameter("@LoginUserCode", SqlDbType.NVarChar),
                        new SqlParameter("@RoomSign", SqlDbType.NVarChar), 
                        new SqlParameter("@CustName", SqlDbType.NVarChar), 
                        new SqlParameter("@CardType", SqlDbType.NVarChar), 
                        new SqlParameter("@CardNO", SqlDbType.NVarChar),
                        new SqlParameter("@Sex", SqlDbType.NVarChar), 
                        new SqlParameter("@Tel", SqlDbType.NVarChar), 
                        new SqlParameter("@LinkPhone", SqlDbType.NVarChar),
                        new SqlParameter("@Address", SqlDbType.NVarChar),
                        new SqlParameter("@TimeStamp", SqlDbType.BigInt)
                    };
                    // Parking customers use the same column mapping but a different procedure. Its
                    // reply is read but not counted.
                    parameters1[0].Value = Convert.ToInt32(row["CommID"]);
                    parameters1[1].Value = Bp.LoginUserCode;
                    parameters1[2].Value = row1["roomid"];
                    parameters1[3].Value = row1["cstname"];
                    parameters1[4].Value = row1["card"];
                    parameters1[5].Value = row1["cardid"];
                    parameters1[6].Value = row1["cstxb"];
                    parameters1[7].Value = row1["csttel"];
                    parameters1[8].Value = row1["csthandtel"];
                    parameters1[9].Value = row1["cstaddr"];
                    parameters1[10].Value = row1["timestamp"];
                    try
                    {
                        DataSet rawdataset = dbpHelper.RunProcedure("Proc_MarketingParkingCustomer_Insert", parameters1, "RetDataSet");
                        string cut = rawdataset.Tables[0].Rows[0][0].ToString();
                        if (cut == "车位未同步")
                        {
                        }
                        else
                        {
                        }
                    }
                    catch
                    {

                    }
                }
            }
            // The final procedure runs only when at least one row was posted. It reads the staged
            // rows for this CommID and user and returns a count in column 0 and error text in
            // column 1.
            if (data.Rows.Count > 0)
            {
                SqlParameter[] krparas2 ={
                                            new SqlParameter("@CommID", SqlDbType.Int),
                                            new SqlParameter("@LoginUserCode", SqlDbType.NVarChar)
                                         };
                krparas2[0].Value = Convert.ToInt32(row["CommID"]);
                krparas2[1].Value = Bp.LoginUserCode;
                try
                {
                    DataSet rawdataset = dbpHelper.RunProcedure("Proc_HSPR_MarketingCustomer_Insert", krparas2, "RetDataSet");
                    string ccount = rawdataset.Tables[0].Rows[0][0].ToString();
                    string error = rawdataset.Tables[0].Rows[0][1].ToString();
                    string nocontent = "";
                    if (nocount > 0)
                    {
                        // For example, nocount 2 produces the prefix "未同步：2，". When nocount is 0
                        // the prefix is omitted.
                        nocontent = "未同步："+nocount.ToString() + "，";
                    }
                    var ret1 = new
                    {
                        Result = 0,
                        Error = "同步完成，"+nocontent+"重复同步房间编号数："+ccount+"，错误："+error
                    };
                    return JsonConvert.SerializeObject(ret1);
                }
                catch
                {
                    
                }
               
            }
            // Reached when no rows were posted or the final procedure threw. Both cases return
            // Result 1.
            var ret = new
            {
                Result = 1,
                Error = "同步失败"
            };
            return JsonConvert.SerializeObject(ret);
        }
        else
        {
            var ret = new
            {
                Result = 1,
                Error = "获取列表数据失败，请重新获取"
            };
            return JsonConvert.SerializeObject(ret);  
        }
    }
    /// <summary>
    /// 获取楼栋信息
    /// </summary>
    public string GetBuildByComm(DataRow Row)
    {
        DbHelperSQLP dbHelper = new DbHelperSQLP(Bp.LoginSQLConnStr);
        // CommID is converted to int before being concatenated, so only a number can reach the
        // SQL. Buildings marked IsDelete=1 are excluded.
        DataSet ds = dbHelper.Query("select BuildSNum,BuildName from Tb_HSPR_Building where CommID=" + Convert.ToInt32(Row["CommID"]) + " and IsDelete=0");
        if (ds.Tables.Count > 0)
        {
            // Each building is projected to BuildName and BuildSNum, so an empty result serialises
            // as "[]".
            var tables = ds.Tables[0].AsEnumerable().Select(p => new
            {
                BuildName = p["BuildName"],
                BuildSNum=p["BuildSNum"]
            });
            return JsonConvert.SerializeObject(tables);
        }
        else
        {
            // "" is returned only when the query produced no table at all.
            return "";
        }
    }
}
/// <summary>
/// Holds the remote reply as Ret, Err and Package, filled by Json.NET property matching. The
/// methods in this file only read Package.
/// </summary>
public class BRATARENResult
{
    private string _ret;

    public string Ret
    {
        get { return _ret; }
        set { _ret = value; }
    }
    private string _err;

    public string Err
    {
        get { return _err; }
        set { _err = value; }
    }
    private string _package;

    public string Package
    {
        get { return _package; }
        set { _package = value; }
    }
}
}
