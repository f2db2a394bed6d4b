/*
 * Adds, updates, deletes and searches magazine types for the logged-in company, with request
 * fields taken from the first row of the DataTable. A model is built only for add and update.
 * Every branch answers "true" or "false", except search, which returns EasyUI grid JSON.
 */
using DBComTables.Corp;
using ELBELIA.DBUtility;
using Model;
using System;
using System.Data;
using KernelDev;
using Common;

namespace Libraries
{
	public class CorpMagazineTypeBrowse : PubInfo
	{
		#region 中间数据处理层
		/// <param name="OpType"></param>
		/// <param name="Data"></param>
		/// <returns></returns>
		public override string Operate(string OpType, DataTable Data)
		{
			string strResult = "";
            BusinessRule.VelneRo aBusinRule = new BusinessRule.VelneRo();
			DataSet aDataSet = new DataSet();
			DataRow aRow = Data.Rows[0];
			System.Text.StringBuilder WhereString = new System.Text.StringBuilder();

			int pageCount, dataCount;
            string typeCode = "";
            if (Data.Columns.Contains("TypeCode"))
			{
                // Only the delete branch uses TypeCode; when the column is absent, an empty code
                // is passed on.
                typeCode = aRow["TypeCode"].ToString();
			}

            TbCorpMagazineType dbModel = new TbCorpMagazineType();
            if (OpType == "add" || OpType == "update")
            {
                dbModel = BaseModel<TbCorpMagazineType>.ToModel(aRow);
                // CorpID is always taken from the login rather than the row, so added or updated
                // types belong to the current company.
                dbModel.CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            }

			switch (OpType)
			{
				case "add":
                    // The row's TypeCode is cleared before insertion, so a code sent by the client
                    // is not carried into the insert.
                    dbModel.TypeCode = null;
					try
					{
                        aBusinRule.Corp_MagazineType_Base_Insert(ref dbModel);
						strResult = "true";
					}
					catch
					{
                        strResult = "false";
					}
					break;
				case "update":
					try
					{
                        aBusinRule.Corp_MagazineType_Base_Update(ref dbModel);
						strResult = "true";
					}
					catch
					{
                        strResult = "false";
					}
					break;
                case "delete":
                    try
                    {
                        aBusinRule.Corp_MagazineType_Base_Delete(typeCode);
                        strResult = "true";
                    }
                    catch
                    {
                        strResult = "false";
                    }
                    break;
                case "search":
                    // TypeName narrows the search only when its column exists and is non-empty;
                    // the CorpID clause is added in every case.
                    if (aRow.Table.Columns.Contains("TypeName") &&
                        aRow["TypeName"].ToString() != "")
                    {
                        WhereString.Append(" And TypeName like '%" + AppGlobal.ChkStr(aRow["TypeName"].ToString()) + "%'");
                    }
                    WhereString.Append(" And CorpID = " + AppGlobal.StrToInt(Bp.LoginCorpID));
                    string tableName = "Tb_Corp_MagazineType";
                    // This list passes sort flag 0, where the other list calls in these files pass
                    // 1.
                    aDataSet = BaseGetData.GetList(AppKDev.AppWebSettings("SQLContionString").ToString(), out pageCount, out dataCount, WhereString.ToString(), Convert.ToInt32(aRow["page"]), Convert.ToInt32(aRow["rows"].ToString()), "TypeCode", 0, tableName, "TypeCode");
                    strResult = JSONHelper.ToEasyUiGrid(aDataSet);
                    break;
				default:
					break;
			}
			return strResult;
		}
		#endregion
	}
}
