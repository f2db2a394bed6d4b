/*
 * Takes a community's project code from Tb_HSPR_Community, fetches that project's device list from
 * a remote HTTP service and finds the device whose DeviceCode equals a given equipment id.
 * updateDeviceInfo posts the matched device back to an update endpoint, GetDeviceID returns its id
 * with the project code appended, and GetprojectCode returns only the code. All three read the
 * database through Query with CommID as a parameter, and the two remote callers turn the reply's
 * data array into Device objects with GetHandWriteList. Each remote reply is written to the log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Linq.Expressions;


namespace Libraries
{
    public class HJ_EBA
    {
        /// <summary>
        /// 更新设备
        /// </summary>
        /// <param name="ConnStr"></param>
        /// <param name="CommId"></param>
        /// <param name="EqId"></param>
        public static void updateDeviceInfo(string ConnStr, string CommId, string EqId)
        {


            // Stays empty unless a device matches, and that decides whether the update is posted.
            string jsonData = "";
            // Rows count only when both EABProject and EABProjectCode are non-null; otherwise
            // nothing is fetched or posted.
            string sql = "select EABProjectCode,CommID from Tb_HSPR_Community where EABProject is not null and EABProjectCode is not null  and CommID=@CommID";

            DataTable dt = Query(sql, ConnStr, new SqlParameter("@CommID", CommId)).Tables[0];
            if (dt.Rows.Count > 0)
            {
                string projectCode = dt.Rows[0]["EABProjectCode"].ToString();


                string rinfo = HttpHelper.Post("http://webapi.eegrid.com/device/get?AccessToken=<ACCESS_TOKEN>", "ProjectCode=" + projectCode);
                new Common.Logger().WriteLog("所有设备", rinfo);
                // Removes every space before parsing, including spaces inside values, so a
                // DeviceName "Pump A" becomes "PumpA"; a reply that is not a JSON object makes
                // Parse throw.
                JObject o = JObject.Parse(rinfo.Replace(" ", ""));
                if (o != null)
                {
                    // A missing data property gives null and so an empty list; a data value that
                    // is not an array makes the cast throw.
                    JArray jarr = (JArray)o["data"];
                    List<Device> list = GetHandWriteList(jarr);

                    foreach (var item in list)
                    {
                        // The comparison is ordinal and case-sensitive, and the first match wins.
                        if (item.DeviceCode == EqId)
                        {
                            // DeviceID is written unquoted and EqId quoted; for DeviceID 15 and
                            // EqId "A1" this gives [{"DeviceID":15,"DeviceCode":"A1"}].
                            jsonData = "[{\"DeviceID\":" + item.DeviceID + ",\"DeviceCode\":\"" + EqId + "\"}]";
                            break;
                        }
                    }
                    if (jsonData != "")
                    {
                        // The JSON is placed in the form body without URL encoding.
                        string result = HttpHelper.Post("http://webapi.eegrid.com/device/archives/update?AccessToken=<ACCESS_TOKEN>", "ProjectCode=" + projectCode + "&Data=" + jsonData);
                        new Common.Logger().WriteLog("示例EBA设备同步接口", result);
                    }

                }
            }
        }
        /// <summary>
        /// 获取设备Id
        /// </summary>
        /// <param name="CommId"></param>
        /// <param name="EqId"></param>
        /// <returns></returns>
        public static string GetDeviceID(string ConnStr, string CommId, string EqId)
        {
            string deviceId = "";
            string sql = "select EABProjectCode,CommID from Tb_HSPR_Community where EABProject is not null and EABProjectCode is not null  and CommID=@CommID";

            DataTable dt = Query(sql, ConnStr, new SqlParameter("@CommID", CommId)).Tables[0];
            if (dt.Rows.Count > 0)
            {
                string projectCode = dt.Rows[0]["EABProjectCode"].ToString();


                string rinfo = HttpHelper.Post("http://webapi.eegrid.com/device/get?AccessToken=<ACCESS_TOKEN>", "ProjectCode=" + projectCode);
                new Common.Logger().WriteLog("所有设备", rinfo);
                JObject o = JObject.Parse(rinfo.Replace(" ", ""));
                if (o != null)
                {
                    JArray jarr = (JArray)o["data"];
                    List<Device> list = GetHandWriteList(jarr);

                    foreach (var item in list)
                    {
                        if (item.DeviceCode == EqId)
                        {
                            deviceId = item.DeviceID;
                            break;
                        }
                    }
                    // Appended even when no device matched, so an id 15 with code P01 gives
                    // "15&pcode=P01", and no match gives "&pcode=P01"; a community without a row
                    // returns "".
                    deviceId = deviceId + "&pcode=" + projectCode;
                }
            }
            return deviceId;
        }
        /// <summary>
        /// 获取小区ProjectId
        /// </summary>
        /// <param name="ConnStr"></param>
        /// <param name="CommId"></param>
        /// <returns></returns>
        public static string GetprojectCode(string ConnStr, string CommId)
        {
            string projectCode = "";
            string sql = "select EABProjectCode,CommID from Tb_HSPR_Community where EABProject is not null and EABProjectCode is not null  and CommID=@CommID";
            DataTable dt = Query(sql, ConnStr, new SqlParameter("@CommID", CommId)).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Takes the first row only; a community that does not qualify gives "".
                projectCode = dt.Rows[0]["EABProjectCode"].ToString();

            }
            return projectCode;
        }
        /// <summary>
        /// 手动写入序列化
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        public static List<Device> GetHandWriteList(JArray jarr)
        {
            // A null or empty array gives an empty list; otherwise every element yields one
            // Device, even one whose fields are all empty.
            List<Device> lst = new List<Device>();
            JArray tjarr = jarr;
            if (tjarr != null && tjarr.Count > 0)
            {
                foreach (JToken item in tjarr)
                {
                    Device device = new Device();
                    // A missing key makes item["TypeID"] null, so ToString throws; a JSON null or
                    // empty value gives "", and the property is then left null.
                    if (!string.IsNullOrEmpty(item["TypeID"].ToString()))
                    {
                        device.TypeID = item["TypeID"].ToString();

                    }
                    if (!string.IsNullOrEmpty(item["TypeName"].ToString()))
                    {
                        device.TypeName = item["TypeName"].ToString();

                    }
                    if (!string.IsNullOrEmpty(item["NavName"].ToString()))
                    {
                        device.NavName = item["NavName"].ToString();

                    }
                    if (!string.IsNullOrEmpty(item["DeviceCode"].ToString()))
                    {
                        device.DeviceCode = item["DeviceCode"].ToString();

                    }
                    if (!string.IsNullOrEmpty(item["DeviceID"].ToString()))
                    {
                        device.DeviceID = item["DeviceID"].ToString();

                    }
                    if (!string.IsNullOrEmpty(item["DeviceName"].ToString()))
                    {
                        device.DeviceName = item["DeviceName"].ToString();

                    }
                    if (!string.IsNullOrEmpty(item["IsDisplay"].ToString()))
                    {
                        device.IsDisplay = item["IsDisplay"].ToString();

                    }
                    lst.Add(device);
                }
            }
            return lst;
        }
 

        /// <summary>
        /// Fills a DataSet with one table named "ds", which callers read as Tables[0]; the using
        /// block closes the connection even when Fill fails.
        /// </summary>
        protected static DataSet Query(string SQLString, string conn, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(conn))
            {
                DataSet ds = new DataSet();
                try
                {
                    connection.Open();
                    SqlDataAdapter command = new SqlDataAdapter(SQLString, connection);
                    // A null parameter array just runs the SQL without parameters.
                    if (cmdParms != null)
                    {
                        command.SelectCommand.Parameters.AddRange(cmdParms);
                    }
                    command.Fill(ds, "ds");
                }
                catch (SqlException ex)
                {
                    // Only the message is kept; the SqlException type, its error number and the
                    // original stack trace are lost.
                    throw new Exception(ex.Message);
                }
                return ds;
            }
        }
        

    }
    /// <summary>
    /// Holds one device from the remote list with every field as a string, so a numeric DeviceID is
    /// kept as text.
    /// </summary>
    public class Device
    {
        public string TypeID { get; set; }
        public string TypeName { get; set; }
        public string NavName { get; set; }
        public string DeviceCode { get; set; }
        public string DeviceID { get; set; }
        public string DeviceName { get; set; }
        public string IsDisplay { get; set; }

    }
    
}
