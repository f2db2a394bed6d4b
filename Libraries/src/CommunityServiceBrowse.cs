/*
 * Manages community service posts and their uploaded attachments through add, update, delete and a
 * paged, scope-filtered search, each driven by the first row of Data. Before the switch, any
 * FileURL value is parsed into UpLoadFileInfo items whose paths get a year-month folder prefix
 * under AppGlobal.RoomFilePath. Add and update map the row to a TbCommonCommunityService, stamp
 * organ, department and user codes, and save it. They then hand the file list to SaveAdjunct,
 * which rewrites the attachment rows for that record. Write cases return "true" or "false", and
 * search returns EasyUI grid JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using BusinessRule;
using TypeRule;
using DBComTables;
using DBComTables.Common;
using ELBELIA.DBUtility;
using System.Web.Services.Description;
using System.Web.Script.Serialization;
namespace Libraries
{
    /// <summary>
    /// 小区服务
    /// </summary>
    public class CommunityServiceBrowse : PubInfo
    {

        public override string Operate(string OpType, DataTable Data)
        {
            string strReturn = "";
            DataSet DS = new DataSet();
            DataRow Dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            int pageCount = 0;
            int total = 0;
            string InfoId = "";
            // InfoId stays empty unless the column exists and has a value; add later replaces it
            // with the key read back from the inserted model.
            if (Dr.Table.Columns.Contains("InfoId") && Dr["InfoId"].ToString() != "")
            {
                InfoId = Dr["InfoId"].ToString();
            }


            //文件解析
            List<UpLoadFileInfo> fileList = new List<UpLoadFileInfo>();
            // The folder is the year followed by the month padded to two digits, so month 3
            // becomes "03" and the path ends in a backslash.
            string strURL = AppGlobal.RoomFilePath + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + "\\";
            if (Data.Columns.Contains("FileURL"))
            {
                string str = Dr["FileURL"].ToString();
                if (str != "")
                {
                    // The first character is dropped and the rest is wrapped in brackets, so a
                    // value such as ,{...},{...} becomes the JSON array [{...},{...}].
                    str = "[" + str.Substring(1, str.Length - 1) + "]";
                    JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
                    fileList = jsonSerializer.Deserialize<List<UpLoadFileInfo>>(str);
                    // Each FilPath arrives relative; the folder prefix is added here, before add
                    // or update stores it.
                    fileList.ForEach(i => { i.FilPath = strURL + i.FilPath; });
                }
            }


            BusinessRule.VelneRo TWBL = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
            DBComTables.Common.TbCommonCommunityService model = new DBComTables.Common.TbCommonCommunityService();
            if (OpType == "add" || OpType == "update")
            {
                model = BaseModel<DBComTables.Common.TbCommonCommunityService>.ToModel(Dr);
                // Falls back to GardaLio.BlocCode when LoginOrganCode is empty.
                string OrganCode = Bp.LoginOrganCode;
                if (OrganCode == "") OrganCode = GardaLio.BlocCode;
                model.OrganCode = OrganCode;
                model.DepCode = Bp.LoginProjectID;
                model.UserCode = Bp.LoginUserCode;
                // Content is taken from the xxgg column, which must be present for add and update
                // because the indexer runs outside any try.
                model.Content = Dr["xxgg"].ToString();
            }

            switch (OpType)
            {
                case "add":
                    try
                    {
                        TWBL.Common_CommunityService_Insert(ref model);
                        // The key read back from model after the ref insert is the one the
                        // attachments are linked to.
                        InfoId = model.InfoId.ToString();
                        // With a FileURL column present, SaveAdjunct runs even when the list is
                        // empty, so the delete step still runs for the new key.
                        if (Data.Columns.Contains("FileURL"))
                        {
                            SaveAdjunct(InfoId, fileList);
                        }
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "update":
                    try
                    {
                        TWBL.Common_CommunityService_Update(ref model);
                        if (Data.Columns.Contains("FileURL"))
                        {
                            // On update, an empty FileURL skips SaveAdjunct and leaves existing
                            // attachments untouched; only a non-empty value rewrites them.
                            if (Dr["FileURL"].ToString() != "")
                            {
                                SaveAdjunct(InfoId, fileList);
                            }
                        }
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "delete":
                    try
                    {
                        TWBL.Common_CommunityService_Delete(AppGlobal.StrToLong(InfoId));
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "search":
                    // Scope depends on login type: parent and filiale companies see every
                    // OrganCode that starts with theirs, and a management office sees only its own
                    // DepCode. Other login types get no scope condition.
                    if (Bp.LoginFunType == TWEntryType.ParentCompany || Bp.LoginFunType == TWEntryType.FilialeCompany)
                    {
                        strWhere.Append(" and (OrganCode LIKE '" + AppGlobal.ChkStr(Bp.LoginOrganCode) + "%')");

                    }
                    if (Bp.LoginFunType == TWEntryType.ManagementOffice)
                    {
                        strWhere.Append(" and (DepCode='" + AppGlobal.ChkStr(Bp.LoginProjectID) + "')");
                    }

                    if (Dr.Table.Columns.Contains("InfoTypeName") && Dr["InfoTypeName"].ToString() != "")
                    {
                        strWhere.Append(" And InfoTypeName = '" + AppGlobal.ChkStr(Dr["InfoTypeName"].ToString() ) + "' ");
                    }
                    if (Dr.Table.Columns.Contains("Title") && Dr["Title"].ToString() != "")
                    {
                        strWhere.Append(" And Title like '%" + AppGlobal.ChkStr(Dr["Title"].ToString()) + "%'");
                    }
                    // Soft-deleted rows are hidden; a null IsDelete counts as not deleted.
                    strWhere.Append(" AND ISNULL(IsDelete,0) = 0 ");
                    string FunID = "view_Common_CommunityService_Filter";

                    // page and rows must convert to integers; results are ordered on infoid, which
                    // is also the key column.
                    DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out total, strWhere.ToString(), Convert.ToInt32(Dr["page"])
                        , Convert.ToInt32(Dr["rows"].ToString()), "infoid", 1, FunID, "infoid");
                    strReturn = JSONHelper.ToEasyUiGrid(DS);
                    break;
                default:
                    break;
            }

            return strReturn;
        }


        private void SaveAdjunct(string nIID, List<UpLoadFileInfo> listFile)
        {
            // DeleteFilter runs first with the same IID and type code that the inserts below use,
            // so the list passed in is written after whatever that call removes.
            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).OAPublicWork_FilesAdjunct_DeleteFilter(AppGlobal.StrToInt(nIID), "0002");

            listFile.ForEach(i =>
            {
                DBComTables.Common.TbCommonFilesAdjunct Model = new TbCommonFilesAdjunct();
                Model.IID = AppGlobal.StrToInt(nIID);
                Model.TypeCode = "0002";
                Model.AdjunctName = i.AdjunctName;
                Model.UserFilesCode = Bp.LoginUserCode.ToString();
                Model.FilPath = i.FilPath;
                // The extension keeps its dot: "plan.v2.pdf" gives ".pdf", and a name with no dot
                // gives an empty string.
                Model.FileExName = i.AdjunctName.LastIndexOf('.') >= 0 ? i.AdjunctName.Substring(i.AdjunctName.LastIndexOf('.')) : "";
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Common_FilesAdjunct_Base_Insert(ref Model);
            });
        }
    }
}
