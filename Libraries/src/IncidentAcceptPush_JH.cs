/*
 * Private lookup helpers for the residential incident message push, written with Dapper: the
 * incident row, the community, room and region names, and three kinds of recipient mobile numbers.
 * Each helper takes an optional connection. When none is passed, it opens its own from
 * PubConstant.PrivateConnectionString and disposes it before returning, so one caller-owned
 * connection can be shared across several lookups. Recipients come from the building housekeepers
 * of a room, the user recorded on a region, or staff in roles assigned to an incident type.
 */
using DBComTables.TELTEVIA;
using Dapper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ELBELIA.DBUtility;
using System;

namespace Libraries
{
    /**住宅报事报修接收消息推送业务实现**/
    public partial class IncidentAcceptPush_JH
    {
        const string CONST_TEXT_COLOR = "#173177"; //消息值字体颜色
        const int CONST_TYPE_SUBSCRIPTION = 0;  //消息类型==公众号
        const int CONST_TYPE_SMALL_PROGRAM = 1; //消息类型==小程序

        /// <summary>
        /// 获取报事单信息
        /// </summary>
        private static TbHSPRIncidentAcceptNew GetIncidentInfo(string incidentId, IDbConnection db = null)
        {
            try
            {
                IDbConnection _db = db ?? new SqlConnection(PubConstant.PrivateConnectionString);
                // FirstOrDefault gives null when no incident has this ID, so the caller receives
                // null for a missing incident.
                var incident = _db.Query<TbHSPRIncidentAcceptNew>("SELECT * FROM Tb_HSPR_IncidentAccept WHERE IncidentID=@IncidentID", new { IncidentID = incidentId })?.FirstOrDefault();
                // Only a connection opened here is disposed; a connection passed in by the caller
                // stays open for its next query.
                if (db == null) _db.Dispose();
                return incident;
            }
            catch (Exception)
            {
            }
            // Any exception from the connection or the query ends here, so a failure and a missing
            // row both return null.
            return null;
        }

        /// <summary>
        /// 获取报事单关联信息
        /// </summary>
        /// <param name="commId">小区id</param>
        /// <param name="roomId">房间id,为0时可能为部位报事</param>
        /// <param name="RegionalID">部位id,为0时可能为房间报事</param>
        private static void GetIncidentAssociatedName(int commId, long roomId, long RegionalID, out string commName, out string roomName, out string regionName, IDbConnection db = null)
        {
            commName = "";
            roomName = "";
            regionName = "";
            IDbConnection _db = db ?? new SqlConnection(PubConstant.PrivateConnectionString);
            // The three statements come back as three result sets in this order. The Read calls
            // below must consume them in the same order: community, then room, then region.
            var reader = _db.QueryMultiple(@"SELECT CommName FROM Tb_HSPR_Community WHERE CommID=@CommID;
                                                SELECT RoomName FROM Tb_HSPR_Room WHERE RoomID=@RoomID;
                                                SELECT RegionalPlace FROM Tb_HSPR_IncidentRegional WHERE RegionalID=@RegionalID;",
                        new { CommID = commId, RoomID = roomId, RegionalID = RegionalID });
            // A set with no row yields an empty string rather than null. For example, a region
            // incident passed with roomId 0 leaves roomName empty when no room has ID 0.
            commName = reader.Read<string>(buffered: true)?.FirstOrDefault() ?? "";
            roomName = reader.Read<string>(buffered: true)?.FirstOrDefault() ?? "";
            regionName = reader.Read<string>(buffered: true)?.FirstOrDefault() ?? "";
            if (db == null) _db.Dispose();
        }

        /// <summary>
        /// 获取房间管家手机号
        /// </summary>
        private static List<string> GetHousekeeperMobiles(string corpId, int commId, long roomId, IDbConnection db = null)
        {
            IDbConnection _db = db ?? new SqlConnection(PubConstant.PrivateConnectionString);
            // The building number comes from the room, and every housekeeper of that building in
            // the community is selected. Users without a mobile number are filtered out, and a
            // missing room yields an empty list.
            string sql = @"SELECT MobileTel FROM Tb_Sys_User WHERE isnull(MobileTel,'')<>'' AND UserCode IN
                                (
                                    SELECT UserCode FROM Tb_HSPR_BuildHousekeeper WHERE CommID=@CommID AND BuildSNum=
                                        (SELECT BuildSNum FROM Tb_HSPR_Room WHERE RoomID=@RoomID)
                                )";
            if (corpId == "6008")//增加房间租赁客户通知
            {
                // For this corpId, UNION also adds the user code stored on the room itself.
                // Duplicate user codes collapse before the mobile numbers are read.
                sql = @"SELECT MobileTel FROM Tb_Sys_User WHERE isnull(MobileTel,'')<>'' AND UserCode IN
                            (
                                SELECT UserCode FROM Tb_HSPR_BuildHousekeeper WHERE CommID=@CommID AND BuildSNum=
                                    (SELECT BuildSNum FROM Tb_HSPR_Room WHERE RoomID=@RoomID)
                                UNION 
                                SELECT UserCode FROM Tb_HSPR_Room WHERE RoomID=@RoomID
                            )";
            }
            var mobileList = _db.Query<string>(sql, new { CommID = commId, RoomID = roomId })?.ToList();
            if (db == null) _db.Dispose();
            return mobileList;
        }
        /// <summary>
        /// 获取部位客服手机号
        /// </summary>
        private static List<string> GetRegionkeeperMobiles(int commId, long regionalId, IDbConnection db = null)
        {
            IDbConnection _db = db ?? new SqlConnection(PubConstant.PrivateConnectionString);
            // Selects the mobiles of the users recorded on the region row. Rows with a blank
            // MobileTel are excluded.
            string sql = @"SELECT MobileTel FROM Tb_Sys_User WHERE isnull(MobileTel,'')<>'' AND UserCode IN
                                (
                                    SELECT UserCode FROM Tb_HSPR_IncidentRegional WHERE CommID=@CommID AND RegionalID=@RegionalID
                                )";
            var mobileList = _db.Query<string>(sql, new { CommID = commId, RegionalID = regionalId })?.ToList();
            if (db == null) _db.Dispose();
            return mobileList;
        }

        /// <summary>
        /// 获取可被指派处理任务的人员手机号
        /// </summary>
        private static List<string> GetCanAssignUserMobiles(int commId, long typeId, IDbConnection db = null)
        {
            IDbConnection _db = db ?? new SqlConnection(PubConstant.PrivateConnectionString);
            List<string> mobileList = new List<string>();
            // This first query only checks that the incident type has at least one assigned
            // generic post. Its rows are not reused, because the second query repeats the same
            // lookup inside its subquery.
            string sql = @"SELECT RoleCode FROM Tb_HSPR_IncidentTypeAssignedPost WHERE CorpTypeID=@CorpTypeID";
            var roleCodes = _db.Query(sql, new { CorpTypeID = typeId })?.ToList();
            if (roleCodes.Count() > 0)
            {
                // Generic posts are mapped to their concrete roles through SysRoleCode, and each
                // view row holds a comma-separated MobileTels string for that role in the
                // community.
                sql = @"SELECT MobileTels FROM view_Sys_RoleData_Filter WHERE CommID=@CommID AND RoleCode IN
                                (SELECT RoleCode '通用岗位下具体岗位' FROM Tb_Sys_Role WHERE SysRoleCode IN
	                                (SELECT RoleCode AS '可分派通用岗位' FROM Tb_HSPR_IncidentTypeAssignedPost 
                                        WHERE CorpTypeID=@CorpTypeID))";
                var mobiles = _db.Query<string>(sql, new { CommID = commId, CorpTypeID = typeId });
                if (mobiles.Count() > 0)
                {
                    foreach (var mbs in mobiles)
                    {
                        if (!string.IsNullOrEmpty(mbs?.Trim()))
                        {
                            // For example, "138,,139" splits into "138" and "139", because
                            // RemoveEmptyEntries drops the gap between the commas.
                            mobileList.AddRange(mbs.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                        }
                    }
                    // Rows for different roles can list the same number, so Distinct leaves each
                    // number once.
                    mobileList = mobileList.Distinct().ToList();
                }
            }
            if (db == null) _db.Dispose();
            return mobileList;
        }

    }
}
