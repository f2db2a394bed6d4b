/*
 * Builds the tree JSON of organizations that the logged-in user may enter, and reads the
 * corporation's version. OrganList loads rows through VelneRo's Sys_Organ_GetEntryNodes for the
 * LoginUserCode session value on the LoginSQLConnStr connection. It then passes OrganCode,
 * OrganName and PrentOrganCode with an empty value to FrameTree.GetTreeJsonByTable. GetSysVersion
 * follows the same steps as LeftMenu.GetSysVersion.
 */
using System;
using System.Web;
using System.Data;
using BusinessRule;
using Common;

namespace Libraries
{
    public class SwitchOrgan
    {
        public SwitchOrgan(){ }       

        /// <summary>
        /// 构建系统有权限的组织结构树
        /// </summary>
        /// <returns>String</returns>
        public static string OrganList()
        {
            DataTable dt = (new VelneRo(SessionManage.Get<string>("LoginSQLConnStr").ToString())).Sys_Organ_GetEntryNodes(SessionManage.Get<string>("LoginUserCode"));
            FrameTree frameTree = new FrameTree();
            string json = frameTree.GetTreeJsonByTable(dt, "OrganCode", "OrganName", "PrentOrganCode", (object)"");
            return json;
        }

        /// <summary>
        /// 获取系统授权版本（获取1：旗舰版(complete)，2：标准版(standard)，3：集团版(group))
        /// </summary>
        ///  <param name="CorpID"> 集团id</param>
        /// <returns>String</returns>
        /// <remarks>2013-03-25</remarks>
        public static string GetSysVersion(int CorpID)
        {
            // No row, an empty SysVersion or DBNull all fall back to "standard".
            string tmpSysVersion = "";
            DataTable dt = new VelneRo().System_Corp_GetVersion(CorpID);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                tmpSysVersion = dr["SysVersion"].ToString();
            }
            dt.Dispose();
            if (tmpSysVersion == "")
            {
                tmpSysVersion = "standard";
            }
            return tmpSysVersion;
        }
    }
}
