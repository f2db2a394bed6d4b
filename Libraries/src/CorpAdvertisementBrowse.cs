/*
 * Handles add, update, delete and paged search of advertisements for the logged-in corp. Every
 * call, search and delete included, maps the first row to a TbCorpAdvertisement, sets CorpID from
 * LoginCorpID and forces AdvsType to "1001" before the switch picks the operation. Write cases
 * return "true" or "false" depending on whether the VelneRo call threw. Search returns EasyUI grid
 * JSON read through the SQLContionString setting.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 企业广告
    /// </summary>
    public class CorpAdvertisementBrowse : PubInfo
    {

        public override string Operate(string OpType, DataTable Data)
        {

            string strReturn = String.Empty; 
            EasyUiTree tree = new EasyUiTree();
            DataSet DS = new DataSet();
            DataRow Dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            string AdvsID = String.Empty; 
            string AdvsName = String.Empty;  
            int pageCount = 0;
            int total = 0;

            if (Data.Columns.Contains("AdvsID"))
            {
                AdvsID = Dr["AdvsID"].ToString();
            }
            if (Data.Columns.Contains("AdvsName"))
            {
                AdvsName = Dr["AdvsName"].ToString();
            }

            DBComTables.Corp.TbCorpAdvertisement Mo = new DBComTables.Corp.TbCorpAdvertisement();
            // The mapping runs for every OpType, so the row's columns feed the model even when
            // only delete or search follows.
            Mo = BaseModel<DBComTables.Corp.TbCorpAdvertisement>.ToModel(Data.Rows[0]); 
            // CorpID always comes from the login rather than the row, so inserts and updates carry
            // the caller's corp.
            Mo.CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);

            //针对新增加广告类型信息，为老的数据全部增加了一种区分类型，确保没有数据为空 
            Mo.AdvsType = "1001";

            switch (OpType)
            {
                case "add":
                    try
                    {
                        new BusinessRule.VelneRo().Corp_Advertisement_Base_Insert(ref Mo); 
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
                        new BusinessRule.VelneRo().Corp_Advertisement_Base_Update(ref Mo); 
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
                        // Delete uses only the AdvsID value; without that column an empty string
                        // is handed to StrToLong.
                        new BusinessRule.VelneRo().Corp_Advertisement_Base_Delete(AppGlobal.StrToLong( AdvsID) );
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "search":
                    // Search is restricted to the caller's CorpID, and a non-blank AdvsName adds a
                    // trimmed contains match.
                    strWhere.Append(String.Format(" AND CorpID = {0} ", AppGlobal.StrToInt(Bp.LoginCorpID) ));
                    if (AdvsName.ToString().Trim() != String.Empty)
                    {
                        strWhere.Append(" And AdvsName like '%" + AppGlobal.ChkStr(AdvsName.ToString().Trim()) + "%'");
                    }
                    string FunID = "Tb_Corp_Advertisement";

                    // The connection comes from the SQLContionString web setting; AdvsID is both
                    // order and key column, and page and rows must convert to integers.
                    DS = BaseGetData.GetList(KernelDev.AppKDev.AppWebSettings("SQLContionString").ToString(), out pageCount,out  total, strWhere.ToString(), Convert.ToInt32(Dr["page"])
                        , Convert.ToInt32(Dr["rows"].ToString())
                        , "AdvsID", 1, FunID, "AdvsID");

                    strReturn = JSONHelper.ToEasyUiGrid(DS);
                    break;
                default:
                    break;
            }

            return strReturn;
        }
    }
}
