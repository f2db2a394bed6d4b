/*
 * Runs a Windows service that pushes batch direct-debit requests to a payment gateway and moves
 * each batch row in Tb_HSPR_UnionPay through a status pipeline of three integer columns. OnStart
 * reads the configuration into static fields and starts four polling threads. The submit thread
 * sends batches with IsSubmitSuccess = 0 and sets the flag to 1, 2 or 3. The query thread polls
 * batches that were submitted and sets IsQuerySuccess to 1 or 2. The handle threads write the
 * outcome back to the item and bank-record tables and set IsHandleSuccess = 1. Outgoing messages
 * are GBK XML signed with a per-project PKCS#12 key.
 */
using UnionPayService;

using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Xml;
using System.Net;
using System.Net.Cache;
using System.Configuration;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Net.Security;
using System.Data;
using System.Data.SqlClient;
using BusinessRule;
using ELBELIA.DBUtility;
namespace UnionPayService
{
	/// <summary>
	/// Service host whose four worker loops talk only through database status columns, plus the
	/// static configuration loaded in OnStart.
	/// </summary>
	public class TwUnionPayService : ServiceBase
	{
		#region "Fields..."
		/// <summary>
		/// Unix epoch in UTC, used by currentTimeMillis to build a numeric request serial.
		/// </summary>
		private static DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		/// <summary>
		/// Gateway endpoint that both the submit and query requests are posted to; it stays empty
		/// until OnStart loads it.
		/// </summary>
		private static string SERVER_URL = string.Empty;
		/// <summary>
		/// Connection string for the batch and merchant tables; the status updates, the item
		/// updates and GetMerchantIDInfo all use it.
		/// </summary>
		private static string SQLContionString = string.Empty;
		/// <summary>
		/// Fallback connection string that GetDBConn returns when looking up a corp's database
		/// throws.
		/// </summary>
		private static string SQLHContionString = string.Empty;
		/// <summary>
		/// Connection string for the corp directory view that GetDBConn queries.
		/// </summary>
		private static string SQLTwContionString = string.Empty;
		/// <summary>
		/// Folder that holds the public key files; a project's PublicKeyFileName is joined to it
		/// with a backslash.
		/// </summary>
		private static string PublicKeyFileUrl = string.Empty;
		/// <summary>
		/// Folder that holds the PKCS#12 private key files that Sign loads for each project.
		/// </summary>
		private static string PrivateKeyFileUrl = string.Empty;

		/// <summary>
		/// Uppercase digits, so ByteToString writes signatures as uppercase hex.
		/// </summary>
		private static char[] hexDigits = {
			'0', '1', '2', '3', '4', '5', '6', '7',
			'8', '9', 'A', 'B', 'C', 'D', 'E', 'F'
			};

		/// <summary>
		/// Set by OnStop; each worker loop checks it only after its sleep, so a thread can take up
		/// to one full interval to finish.
		/// </summary>
		private bool IsStopThread;
		/// <summary>
		/// Per-loop busy flags that skip a polling pass while the previous pass is still marked as
		/// running; each flag is cleared on both the success path and the exception path.
		/// </summary>
		private bool IsRunUnionPayQuerySend;
		private bool IsRunUnionPaySubmitSend;
		private bool IsRunUnionPayHandle;
		private bool IsRunUnionPayNoHandle;
		/// <summary>
		/// Thread handles are kept but never joined; OnStop only raises the stop flag.
		/// </summary>
		private Thread ThrdUnionPayQuery;
		private Thread ThrdUnionPaySubmit;
		private Thread ThrdUnionPayHandle;
		private Thread ThrdUnionPayNoHandle;

		private System.ComponentModel.IContainer components = null;

		#endregion

		/// <summary>
		/// Sets ServiceName through InitializeComponent; all configuration waits until OnStart.
		/// </summary>
		public TwUnionPayService()
		{
			InitializeComponent();
		}

		// 此方法的代码执行服务启动时要执行的操作。
		protected override void OnStart(string[] args)
		{
			// Configuration must be in the static fields before any thread starts, because each
			// worker reads SERVER_URL and the connection strings on its first pass.
			new Logger().WriteLog("天问银联批量代扣", "服务启动");

			// The busy flags are reset here so that a restart in the same process does not inherit
			// a flag left true.
			IsStopThread = false;
			IsRunUnionPaySubmitSend = false;
			IsRunUnionPayQuerySend = false;
			IsRunUnionPayHandle = false;
			IsRunUnionPayNoHandle = false;

			SERVER_URL = this.GetWebSettings("SERVER_URL");
			SQLContionString = this.GetWebSettings("SQLContionString");
			SQLHContionString = this.GetWebSettings("SQLHContionString");
			SQLTwContionString = this.GetWebSettings("SQLTwContionString");
			PublicKeyFileUrl = this.GetWebSettings("PublicKeyFileUrl");
			PrivateKeyFileUrl = this.GetWebSettings("PrivateKeyFileUrl");

			// The four loops run on their own threads and do not coordinate with each other; a
			// batch moves between them only through its status columns.
			ThrdUnionPaySubmit = new Thread(new ThreadStart(this.DoUnionPaySubmit));
			ThrdUnionPaySubmit.Start();

			ThrdUnionPayQuery = new Thread(new ThreadStart(this.DoUnionPayQuery));
			ThrdUnionPayQuery.Start();

			ThrdUnionPayHandle = new Thread(new ThreadStart(this.DoUnionPayHandle));
			ThrdUnionPayHandle.Start();

			ThrdUnionPayNoHandle = new Thread(new ThreadStart(this.DoUnionPayNoHandle));
			ThrdUnionPayNoHandle.Start();
		}

		// 此方法的代码执行停止服务时要执行的操作。
		protected override void OnStop()
		{
			// Returns at once; running passes finish and each loop then exits after its current
			// sleep.
			IsStopThread = true;
			new Logger().WriteLog("天问银联批量代扣", "服务停止");
		}

		/// <summary>
		/// Loop for batches that ended badly: either the submit failed (IsSubmitSuccess = 2) or the
		/// submit worked and the query failed (IsQuerySuccess = 2).
		/// </summary>
		public void DoUnionPayNoHandle()
		{
			// Minutes between passes, refreshed from SleepTimeout on every pass.
			int iSleepTimeout = 1;
			do
			{
				this.ReadConfig(ref iSleepTimeout);

				if (IsRunUnionPayNoHandle == false)
				{
					IsRunUnionPayNoHandle = true;

					try
					{
						// Matches submit failures that were never queried, and query failures
						// after a good submit; in both cases IsHandleSuccess = 0 keeps a row from
						// being processed twice.
						string sql = " SELECT * FROM HM_UnionPay.[dbo].[Tb_HSPR_UnionPay] WHERE (IsSubmitSuccess = 2 AND IsQuerySuccess = 0 AND IsHandleSuccess = 0) OR (IsSubmitSuccess = 1 AND IsQuerySuccess = 2 AND IsHandleSuccess = 0)";
						DataTable dt = new DbHelperSQLP(SQLContionString).Query(sql).Tables[0];

						foreach (DataRow row in dt.Rows)
						{
							// A null or DBNull corpid falls back to corp id 1853; the value picks
							// which tenant database GetDBConn returns.
							int corpid = (row["corpid"] == null || row["corpid"] == DBNull.Value) ? 1853 : Convert.ToInt32(row["corpid"].ToString());
							// An exception in any row ends the whole pass, and the rows after it
							// wait for the next cycle.
							UnionPayNoHandle(row, GetDBConn(corpid));
						}
						IsRunUnionPayNoHandle = false;
					}
					catch (Exception ex)
					{
						new Logger().WriteLog("天问银联批量代扣", "提交失败数据处理失败" + ex?.ToString());
						IsRunUnionPayNoHandle = false;
					}

				}

				// The SleepTimeout value is in minutes, so a setting of 5 sleeps 300000 ms; a
				// setting of 0 gives Sleep(0), and the loop polls again at once.
				Thread.Sleep(60000 * iSleepTimeout);    //休息一下，不要让系统挂了     
			} while (IsStopThread == false);

		}

		/// <summary>
		/// Marks every item of a failed batch as failed, both in the tenant bank records and in the
		/// item table, then closes the batch.
		/// </summary>
		public void UnionPayNoHandle(DataRow row, string ConnectionStr)
		{

			// The label defaults to submit, and the loop changes it to query when IsSubmitSuccess
			// is 1; with no items the label stays at submit even in the log line.
			string sType = "提交";
			string sql1 = " SELECT * FROM HM_UnionPay.[dbo].[Tb_HSPR_UnionPay_Item] WHERE UnionPayID = @UnionPayID";
			// Items are read through the tenant connection string that was passed in, not through
			// SQLContionString.
			DataTable dt1 = new DbHelperSQLP(ConnectionStr).Query(sql1, new SqlParameter("@UnionPayID", row["ID"].ToString())).Tables[0];

			foreach (DataRow row1 in dt1.Rows)
			{
				// Each item is posted with result code "01" and its full AMOUNT in yuan; the
				// method is called before the item row is updated.
				new VelneRo(ConnectionStr).HSPR_BankRecordBatch_Deal(long.Parse(row["SurrID"].ToString()), Convert.ToInt32(row["CommID"].ToString()), row1["ACCOUNT_NO"].ToString(), Convert.ToDecimal(row1["AMOUNT"].ToString()), "01", "提交失败", "银联在线代扣", 0);
				if (int.Parse(row["IsSubmitSuccess"].ToString()) == 1) { sType = "查询"; }
				// The error text joins the label, SurrID, CommID, account and amount with no
				// separators.
				UpdateUnionPayItemByID(row1["ID"].ToString(), "0", "2222", sType + "失败" + row["SurrID"].ToString() + row["CommID"].ToString() + row1["ACCOUNT_NO"].ToString() + row1["AMOUNT"].ToString());//反写银联单据明细表中对应的代扣失败的状态，以便重新“批量处理”
			}

			// Called once per batch after all the items, with state 3 and a zero amount, the same
			// call that UnionPayHandle makes.
			new VelneRo(ConnectionStr).HSPR_BankSurr_UpdateState(long.Parse(row["SurrID"].ToString()), 3, 0, 0.00M);

			new Logger().WriteLog("天问银联批量代扣", string.Format("批量代扣返回数据处理成功  项目： {0} 提交人：{1} 流水号：{2} {3}失败，数据库反写成功", new object[] { row["CommID"].ToString(), row["CreatePerson"].ToString(), row["REQ_SN"].ToString(), sType }));

			// 修改IsHandleSuccess
			string sql3 = " UPDATE HM_UnionPay.DBO.Tb_HSPR_UnionPay SET IsHandleSuccess = 1 WHERE ID = @ID ";
			// This is the last step; if an earlier call throws, IsHandleSuccess stays 0 and the
			// batch is picked up again on the next pass.
			new ELBELIA.DBUtility.DbHelperSQLP(ConnectionStr).ExecuteSql(sql3, new SqlParameter("@ID", row["ID"].ToString()));
		}


		/// <summary>
		/// Loop for batches whose submit and query both succeeded, applying the gateway's per-item
		/// results.
		/// </summary>
		public void DoUnionPayHandle()
		{
			int iSleepTimeout = 1;
			do
			{
				this.ReadConfig(ref iSleepTimeout);

				if (IsRunUnionPayHandle == false)
				{
					IsRunUnionPayHandle = true;

					try
					{
						// Only rows with both earlier stages at 1 are handled, so UnionPayQuery
						// must have stored a QReturnXMLPath first.
						string sql = " SELECT * FROM HM_UnionPay.[dbo].[Tb_HSPR_UnionPay] WHERE IsSubmitSuccess = 1 AND IsQuerySuccess = 1 AND IsHandleSuccess = 0";
						DataTable dt = new DbHelperSQLP(SQLContionString).Query(sql).Tables[0];

						foreach (DataRow row in dt.Rows)
						{
							int corpid = (row["corpid"] == null || row["corpid"] == DBNull.Value) ? 1853 : Convert.ToInt32(row["corpid"].ToString());
							UnionPayHandle(row, GetDBConn(corpid));
						}
						IsRunUnionPayHandle = false;
					}
					catch (Exception ex)
					{
						new Logger().WriteLog("天问银联批量代扣", "返回数据处理失败" + ex?.ToString());
						IsRunUnionPayHandle = false;
					}

				}


				Thread.Sleep(60000 * iSleepTimeout);    //休息一下，不要让系统挂了     
			} while (IsStopThread == false);

		}

		/// <summary>
		/// Reads the saved query response from disk, posts each returned detail to the bank records
		/// and the item table, then closes the batch.
		/// </summary>
		public void UnionPayHandle(DataRow row, string ConnectionStr)
		{
			// This path was stored by UnionPayQuery; if the file is missing, StreamReader throws
			// and the batch stays unhandled.
			string returnXmlPath = row["QReturnXMLPath"].ToString();
			String strLine = String.Empty;
			String strXML = String.Empty;
			int linenum = 0;
			// Only the second line of the file is taken as the XML; a file with fewer than two
			// lines leaves strXML empty, and LoadXml then throws.
			using (StreamReader reader = new StreamReader(returnXmlPath, System.Text.Encoding.UTF8))
			{
				while ((strLine = reader.ReadLine()) != null)
				{
					linenum++;
					if (linenum == 2)
					{
						strXML = strLine;
						break;
					}
				}
			}

			XmlDocument xmlDoc = new XmlDocument();
			// Turning off the resolver stops the parser from fetching external DTDs or entities
			// named in the response.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(strXML);


			// Every child of each RET_DETAILS node is treated as one detail record; if any of
			// RET_CODE, ERR_MSG, SN, ACCOUNT or AMOUNT is missing, SelectSingleNode returns null
			// and the pass throws.
			XmlNodeList xList = xmlDoc.SelectNodes("/GZELINK/BODY/RET_DETAILS");
			String sn = String.Empty;
			String retCode = String.Empty;
			String errMsg = String.Empty;
			String account = String.Empty;
			decimal dealMoney = 0.00M;

			for (int j = 0; j < xList.Count; j++)
			{
				XmlNodeList list = xList[j].ChildNodes;
				for (int jj = 0; jj < list.Count; jj++)
				{
					retCode = list[jj].SelectSingleNode("RET_CODE").InnerText;
					errMsg = list[jj].SelectSingleNode("ERR_MSG").InnerText;
					sn = list[jj].SelectSingleNode("SN").InnerText;
					account = list[jj].SelectSingleNode("ACCOUNT").InnerText;
					// The gateway amounts are in fen, so "1250" becomes 12.50.
					dealMoney = Convert.ToDecimal(((Convert.ToDecimal(list[jj].SelectSingleNode("AMOUNT").InnerText)) / 100));
					// Gateway code 0000 is mapped to "00" and every other code to "01" before it
					// is passed on, so the tenant side sees only these two values.
					if (retCode == "0000")
					{
						retCode = "00";
						new VelneRo(ConnectionStr).HSPR_BankRecordBatch_Deal(long.Parse(row["SurrID"].ToString()), Convert.ToInt32(row["CommID"].ToString()), account, dealMoney, retCode, errMsg, "银联在线代扣", 0);
						//执行成功，反写数据库
						UpdateUnionPayItem("1", retCode, errMsg, row["ID"].ToString(), sn);
					}
					else
					{
						retCode = "01";
						new VelneRo(ConnectionStr).HSPR_BankRecordBatch_Deal(long.Parse(row["SurrID"].ToString()), Convert.ToInt32(row["CommID"].ToString()), account, dealMoney, retCode, errMsg, "银联在线代扣", 0);
						//执行失败，反写数据库
						UpdateUnionPayItem("0", retCode, errMsg, row["ID"].ToString(), sn);
					}
				}
			}
			// The success log is written before the batch state and the IsHandleSuccess update, so
			// it can appear even when those later steps fail.
			new Logger().WriteLog("天问银联批量代扣", string.Format("批量代扣返回数据处理成功  项目： {0} 提交人：{1} 流水号：{2} 反写数据库成功", row["CommID"].ToString(), row["CreatePerson"].ToString(), row["REQ_SN"].ToString()));

			// State 3 is set on the surrogate record for the whole batch regardless of how many
			// items failed.
			new VelneRo(ConnectionStr).HSPR_BankSurr_UpdateState(long.Parse(row["SurrID"].ToString()), 3, 0, 0.00M);


			// 修改IsHandleSuccess
			string sql3 = " UPDATE HM_UnionPay.DBO.Tb_HSPR_UnionPay SET IsHandleSuccess = 1 WHERE ID = @ID ";
			new ELBELIA.DBUtility.DbHelperSQLP(ConnectionStr).ExecuteSql(sql3, new SqlParameter("@ID", row["ID"].ToString()));
		}


		/// <summary>
		/// Updates one item by its batch id and serial number SN, the key that ties a returned
		/// detail to the item that was sent.
		/// </summary>
		public void UpdateUnionPayItem(string isSuccess, string retCode, string errMsg, string unionPayID, string sn)
		{
			string sql4 = " UPDATE HM_UnionPay.DBO.Tb_HSPR_UnionPay_Item SET IsSuccess= @IsSuccess,RET_CODE = @RetCode,ERR_MSG= @ErrMsg WHERE UnionPayID = @UnionPayID AND SN = @SN ";
			new ELBELIA.DBUtility.DbHelperSQLP(SQLContionString).ExecuteSql(sql4,
				new SqlParameter("@IsSuccess", isSuccess),
				new SqlParameter("@RetCode", retCode),
				new SqlParameter("@ErrMsg", errMsg),
				new SqlParameter("@UnionPayID", unionPayID),
				new SqlParameter("@SN", sn));
		}
		/// <summary>
		/// Updates one item by its own primary key; UnionPayNoHandle uses it because failed batches
		/// have no gateway serials to match.
		/// </summary>
		public void UpdateUnionPayItemByID(string id, string isSuccess, string retCode, string errMsg)
		{
			string sql4 = " UPDATE HM_UnionPay.DBO.Tb_HSPR_UnionPay_Item SET IsSuccess= @IsSuccess,RET_CODE = @RetCode,ERR_MSG= @ErrMsg WHERE ID = @ID ";
			new ELBELIA.DBUtility.DbHelperSQLP(SQLContionString).ExecuteSql(sql4,
				new SqlParameter("@IsSuccess", isSuccess),
				new SqlParameter("@RetCode", retCode),
				new SqlParameter("@ErrMsg", errMsg),
				new SqlParameter("@ID", id));
		}


		/// <summary>
		/// Loop that sends every batch still at all-zero status.
		/// </summary>
		public void DoUnionPaySubmit()
		{
			int iSleepTimeout = 1;
			do
			{
				this.ReadConfig(ref iSleepTimeout);

				if (IsRunUnionPaySubmitSend == false)
				{
					IsRunUnionPaySubmitSend = true;

					try
					{
						// Rows that end at status 1, 2 or 3 leave this query, so each batch is
						// sent at most once unless something resets the flags.
						string sql = " SELECT * FROM HM_UnionPay.[dbo].[Tb_HSPR_UnionPay] WHERE IsSubmitSuccess = 0 AND IsQuerySuccess = 0 AND IsHandleSuccess = 0";
						DataTable dt = new DbHelperSQLP(SQLContionString).Query(sql).Tables[0];

						foreach (DataRow row in dt.Rows)
						{
							UnionPaySubmit(row);
						}
						IsRunUnionPaySubmitSend = false;
					}
					catch (Exception ex)
					{
						new Logger().WriteLog("天问银联批量代扣", "提交订单处理失败" + ex?.ToString());
						IsRunUnionPaySubmitSend = false;
					}

				}
				Thread.Sleep(60000 * iSleepTimeout);    //休息一下，不要让系统挂了     
			} while (IsStopThread == false);

		}


		/// <summary>
		/// Checks the project's merchant configuration and key files, builds and signs the batch
		/// XML, posts it, and stores the submit outcome with the paths of the logged messages.
		/// </summary>
		private void UnionPaySubmit(DataRow row)
		{
			String BUSINESS_CODE = String.Empty;
			String MERCHANT_ID = String.Empty;
			String PublicKeyFileName = String.Empty;
			String PrivateKeyFileName = String.Empty;
			String PrivateKeyPassWord = String.Empty;
			String MerchantAcount = String.Empty;
			String MerchantPassWord = String.Empty;
			bool IsHaveInfo = true;

			// Only the first merchant row is used when a CommID has more than one.
			var dt = GetMerchantIDInfo(row["CommID"].ToString());
			if (dt == null || dt.Rows.Count < 1)
			{
				new Logger().WriteLog("天问银联批量代扣", "错误 项目： " + row["CommID"].ToString() + " 未配置银联代扣相关信息！！！");
				IsHaveInfo = false;
			}
			else
			{
				DataRow Infodr = dt.Rows[0];
				MERCHANT_ID = Infodr["MERCHANT_ID"].ToString();
				BUSINESS_CODE = Infodr["BUSINESS_CODE"].ToString();
				PublicKeyFileName = Infodr["PublicKeyFileName"].ToString();
				PrivateKeyFileName = Infodr["PrivateKeyFileName"].ToString();
				PrivateKeyPassWord = Infodr["PrivateKeyPassWord"].ToString();
				MerchantAcount = Infodr["MerchantAcount"].ToString();
				MerchantPassWord = Infodr["MerchantPassWord"].ToString();

				// Every configuration check runs even after one fails, so each problem gets its
				// own log line before the batch is excluded.
				if (string.IsNullOrEmpty(MERCHANT_ID) || string.IsNullOrEmpty(BUSINESS_CODE) || string.IsNullOrEmpty(MerchantAcount) || string.IsNullOrEmpty(MerchantPassWord) || string.IsNullOrEmpty(PrivateKeyPassWord))
				{
					new Logger().WriteLog("天问银联批量代扣", "错误 项目： " + Infodr["CommID"].ToString() + " 银联代扣信息配置错误！！！");
					IsHaveInfo = false;
				}
				// The key file paths are built with a backslash separator and checked on disk
				// before anything is sent.
				if (!File.Exists(PublicKeyFileUrl + "\\" + PublicKeyFileName))
				{
					new Logger().WriteLog("天问银联批量代扣", "错误 项目： " + Infodr["CommID"].ToString() + " 银联代扣公钥地址配置错误！！！");
					IsHaveInfo = false;
				}
				if (!File.Exists(PrivateKeyFileUrl + "\\" + PrivateKeyFileName))
				{
					new Logger().WriteLog("天问银联批量代扣", "错误 项目： " + Infodr["CommID"].ToString() + " 银联代扣私钥地址配置错误！！！");
					IsHaveInfo = false;
				}

			}

			// IsSubmitSuccess = 3 removes the batch from the submit query, and no worker selects
			// status 3, so the batch stays out of the pipeline.
			if (!IsHaveInfo)
			{
				string sqlExcludeBatch = " UPDATE [HM_UnionPay]..Tb_HSPR_UnionPay SET IsSubmitSuccess = 3 WHERE ID = @ID";
				new ELBELIA.DBUtility.DbHelperSQLP(SQLContionString).ExecuteSql(sqlExcludeBatch, new SqlParameter("@ID", row["ID"].ToString()));
			}
			else
			{

				String PublicKey = PublicKeyFileUrl + "\\" + PublicKeyFileName;
				String PrivateKey = PrivateKeyFileUrl + "\\" + PrivateKeyFileName;

				StringBuilder XmlBuilder = new StringBuilder();
				// The declared GBK encoding matches the bytes produced later by
				// Encoding.GetEncoding("GBK").
				XmlBuilder.Append("<?xml version=\"1.0\" encoding=\"GBK\"?>");
				XmlBuilder.Append("<GZELINK>");
				XmlBuilder.Append("<INFO>");
				XmlBuilder.Append("<TRX_CODE>100001</TRX_CODE>");
				XmlBuilder.Append("<VERSION>05</VERSION>");
				XmlBuilder.Append("<DATA_TYPE>2</DATA_TYPE>");
				XmlBuilder.Append("<LEVEL>5</LEVEL>");
				XmlBuilder.Append("<USER_NAME>" + MerchantAcount + "</USER_NAME>");
				XmlBuilder.Append("<USER_PASS>" + MerchantPassWord + "</USER_PASS>");
				XmlBuilder.Append("<REQ_SN>" + row["REQ_SN"].ToString() + "</REQ_SN>");
				// Empty placeholder that Sign strips before hashing and then fills with the hex
				// signature.
				XmlBuilder.Append("<SIGNED_MSG></SIGNED_MSG>");
				XmlBuilder.Append("</INFO>");
				XmlBuilder.Append("<BODY>");
				XmlBuilder.Append("<TRANS_SUM>");
				// The BUSINESS_CODE and MERCHANT_ID elements take their values from the batch row,
				// not from the merchant settings read above.
				XmlBuilder.Append("<BUSINESS_CODE>" + row["BusinessCode"].ToString() + "</BUSINESS_CODE>");
				XmlBuilder.Append("<MERCHANT_ID>" + row["MerchantID"].ToString() + "</MERCHANT_ID>");
				XmlBuilder.Append("<TOTAL_ITEM>" + row["TotalItem"].ToString() + "</TOTAL_ITEM>");
				// Yuan are converted to fen, for example a TotalSum of 12.5 gives 1250.
				XmlBuilder.Append("<TOTAL_SUM>" + (Double.Parse(row["TotalSum"].ToString()) * 100).ToString() + "</TOTAL_SUM >");
				XmlBuilder.Append("</TRANS_SUM>");

				XmlBuilder.Append("<TRANS_DETAILS>");

				// 获取明细
				string sql3 = " SELECT * FROM HM_UnionPay.[dbo].[Tb_HSPR_UnionPay_Item] WHERE UnionPayID = @UnionPayID";
				DataTable dt3 = new ELBELIA.DBUtility.DbHelperSQLP(SQLContionString).Query(sql3, new SqlParameter("@UnionPayID", row["ID"].ToString())).Tables[0];
				DataTable Unionbank = new DataTable();
				// A batch with no items still sends an empty TRANS_DETAILS element.
				if (dt3 != null && dt3.Rows.Count > 0)
				{
					foreach (DataRow row3 in dt3.Rows)
					{
						XmlBuilder.Append("<TRANS_DETAIL>");
						XmlBuilder.Append("<SN>" + row3["SN"].ToString() + "</SN>");
						XmlBuilder.Append("<BANK_CODE>" + row3["BANK_CODE"].ToString() + "</BANK_CODE>");
						XmlBuilder.Append("<ACCOUNT_TYPE>00</ACCOUNT_TYPE>");
						XmlBuilder.Append("<ACCOUNT_NO>" + row3["ACCOUNT_NO"].ToString() + "</ACCOUNT_NO>");
						XmlBuilder.Append("<ACCOUNT_NAME>" + row3["ACCOUNT_NAME"].ToString() + "</ACCOUNT_NAME>");
						// PROVINCE and CITY are written only when both source fields are set and
						// the mapping table returns both gateway values; otherwise the two
						// elements are left out.
						if (!string.IsNullOrEmpty(row3["PROVINCE"].ToString()) && !string.IsNullOrEmpty(row3["CITY"].ToString()))
						{
							Unionbank = GetBankAddMapping(row3["PROVINCE"].ToString(), row3["CITY"].ToString());
							if (Unionbank != null && Unionbank.Rows.Count > 0)
							{
								if (!string.IsNullOrEmpty(Unionbank.Rows[0]["UnionProvince"].ToString()) && !string.IsNullOrEmpty(Unionbank.Rows[0]["UnionCity"].ToString()))
								{
									XmlBuilder.Append("<PROVINCE>" + Unionbank.Rows[0]["UnionProvince"].ToString() + "</PROVINCE>");
									XmlBuilder.Append("<CITY>" + Unionbank.Rows[0]["UnionCity"].ToString() + "</CITY>");
								}
							}
						}
						// Each item amount is scaled by 100 to fen, in the same way as the total.
						XmlBuilder.Append("<AMOUNT>" + (double.Parse(row3["AMOUNT"].ToString()) * 100).ToString() + "</AMOUNT>");
						XmlBuilder.Append("<CURRENCY>CNY</CURRENCY>");
						XmlBuilder.Append("</TRANS_DETAIL>");
					}
				}

				XmlBuilder.Append("</TRANS_DETAILS>");
				XmlBuilder.Append("</BODY>");
				XmlBuilder.Append("</GZELINK>");

				// Signs with the project's own PKCS#12 file and password from the merchant row.
				string rsp = Sign(XmlBuilder.ToString(), PrivateKey, PrivateKeyPassWord);
				HttpWebRequest httpWebRequest = null;

				Uri httpUrl = new Uri(SERVER_URL);
				// The callback is stored in the process-wide ServicePointManager, so it also
				// applies to any other HTTPS request the process makes.
				if (httpUrl.Scheme == "https")
				{
					ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
				}

				// Revalidate is set as the default policy for every HttpWebRequest in the process,
				// not only for this request.
				HttpRequestCachePolicy noCachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.Revalidate);
				HttpWebRequest.DefaultCachePolicy = noCachePolicy;

				httpWebRequest = (HttpWebRequest)WebRequest.Create(httpUrl);
				// Write buffering is off, so ContentLength has to be set before GetRequestStream
				// is called, as it is below.
				httpWebRequest.AllowAutoRedirect = false;
				httpWebRequest.AllowWriteStreamBuffering = false;
				httpWebRequest.Method = "POST";

				// The signed text is posted as raw GBK bytes, even though the content type says
				// form-urlencoded.
				byte[] bytesPara = Encoding.GetEncoding("GBK").GetBytes(rsp);

				httpWebRequest.ContentType = "application/x-www-form-urlencoded";
				httpWebRequest.ContentLength = bytesPara.Length;
				httpWebRequest.KeepAlive = false;
				httpWebRequest.Proxy = null;

				Stream newStream = httpWebRequest.GetRequestStream();

				// Send the data.
				newStream.Write(bytesPara, 0, bytesPara.Length);
				newStream.Close();

				string responseReturn = "";

				// Network and HTTP failures throw from here; the batch stays at status 0 and is
				// sent again on the next pass.
				HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();

				// get return data
				Stream stream = response.GetResponseStream();
				MemoryStream memoryStream = new MemoryStream();
				var buffer = new byte[4096];
				int bytesRead;

				// Copies the body in 4096-byte chunks, because the response length is not read
				// from a header.
				while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
				{
					memoryStream.Write(buffer, 0, bytesRead);
				}
				stream.Close();
				// Decodes with GBK, the same encoding used for the request.
				responseReturn = Encoding.GetEncoding("GBK").GetString(memoryStream.ToArray());

				// Only the text before the first comma in ERR_MSG reaches RetErrMsg, because the
				// code and the message are joined with a comma.
				String[] RetList = GetTransactionQueryRet(responseReturn).Split(',');
				String RetCode = RetList[0].ToString();
				String RetErrMsg = RetList[1].ToString();

				// Both the log folder and the date folder come from the XMLAdd setting and the
				// current local date; the request text itself is written through WriteRetTXT.
				String SendXMLPath = GetWebSettings("XMLAdd") + "\\" + row["CommID"].ToString() + "\\" + DateTime.Now.ToString("yyyyMMdd") + "\\提交报文" + row["REQ_SN"].ToString() + ".txt";
				new Logger().WriteRetTXT(row["CommID"].ToString(), "提交报文" + row["REQ_SN"].ToString(), rsp);

				// Only 0000 counts as accepted; any other code sets status 2, which sends the
				// batch to UnionPayNoHandle.
				if (RetCode == "0000")
				{
					// 成功提交 IsSubmitSuccess =1
					String SendReturnXMLPath = GetWebSettings("XMLAdd") + "\\" + row["CommID"].ToString() + "\\" + DateTime.Now.ToString("yyyyMMdd") + "\\提交成功返回报文" + row["REQ_SN"].ToString() + ".txt";

					new Logger().WriteLog("天问银联批量代扣", string.Format("批量代扣提交成功  项目： {0} 提交人：{1} 流水号：{2} 请求返回代码：{3} 请求返回信息：{4} ", new object[] { row["CommID"].ToString(), row["CreatePerson"].ToString(), row["REQ_SN"].ToString(), RetCode, RetErrMsg }));
					new Logger().WriteRetTXT(row["CommID"].ToString(), "提交成功返回报文" + row["REQ_SN"].ToString(), responseReturn);

					// 修改ISSubmitSuccess=1
					string sql4 = " UPDATE [HM_UnionPay]..Tb_HSPR_UnionPay SET IsSubmitSuccess = 1,SendXMLPath = @SendXMLPath,SendReturnXMLPath= @SendReturnXMLPath,SubmitReturnCode = @SubmitReturnCode,UpdateDate = GETDATE()  WHERE ID = @ID";
					new ELBELIA.DBUtility.DbHelperSQLP(SQLContionString).ExecuteSql(sql4,
						new SqlParameter("@SendXMLPath", SendXMLPath),
						new SqlParameter("@SendReturnXMLPath", SendReturnXMLPath),
						new SqlParameter("@SubmitReturnCode", RetCode),
						new SqlParameter("@ID", row["ID"].ToString()));
				}
				else
				{
					// 失败提交 IsSubmitSuccess =2
					String SendReturnXMLPath = GetWebSettings("XMLAdd") + "\\" + row["CommID"].ToString() + "\\" + DateTime.Now.ToString("yyyyMMdd") + "\\提交失败返回报文" + row["REQ_SN"].ToString() + ".txt";

					new Logger().WriteLog("天问银联批量代扣", string.Format("批量代扣提交失败  项目： {0} 提交人：{1} 流水号：{2} 请求返回代码：{3} 请求返回信息：{4} ", new object[] { row["CommID"].ToString(), row["CreatePerson"].ToString(), row["REQ_SN"].ToString(), RetCode, RetErrMsg }));
					new Logger().WriteRetTXT(row["CommID"].ToString(), "提交失败返回报文" + row["REQ_SN"].ToString(), responseReturn);

					// 修改ISSubmitSuccess=2
					string sql5 = " UPDATE [HM_UnionPay]..Tb_HSPR_UnionPay SET IsSubmitSuccess = 2,SendXMLPath = @SendXMLPath,SendReturnXMLPath= @SendReturnXMLPath,SubmitReturnCode = @SubmitReturnCode,UpdateDate = GETDATE()  WHERE ID = @ID";
					new ELBELIA.DBUtility.DbHelperSQLP(SQLContionString).ExecuteSql(sql5,
						new SqlParameter("@SendXMLPath", SendXMLPath),
						new SqlParameter("@SendReturnXMLPath", SendReturnXMLPath),
						new SqlParameter("@SubmitReturnCode", RetCode),
						new SqlParameter("@ID", row["ID"].ToString()));

				}
			}
		}

		/// <summary>
		/// Loop that asks the gateway for the result of each batch that was accepted but has not
		/// yet been queried.
		/// </summary>
		public void DoUnionPayQuery()
		{
			int iSleepTimeout = 1;
			do
			{
				this.ReadConfig(ref iSleepTimeout);
				if (IsRunUnionPayQuerySend == false)
				{
					IsRunUnionPayQuerySend = true;

					try
					{
						// 以提交成功 & 未查询 & 未处理 为前提
						string sql = " SELECT * FROM HM_UnionPay.[dbo].[Tb_HSPR_UnionPay] WHERE IsSubmitSuccess = 1 AND IsQuerySuccess = 0 AND IsHandleSuccess = 0 ";
						// A batch that gets an unlisted return code keeps IsQuerySuccess = 0 and
						// is queried again on the next pass.
						DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(SQLContionString).Query(sql).Tables[0];

						foreach (DataRow row in dt.Rows)
						{
							UnionPayQuery(row);
						}
						IsRunUnionPayQuerySend = false;
					}
					catch (Exception ex)
					{
						new Logger().WriteLog("天问银联批量代扣", "查询订单处理失败" + ex?.ToString());

						IsRunUnionPayQuerySend = false;
					}
				}
				Thread.Sleep(60000 * iSleepTimeout);    //休息一下，不要让系统挂了     
			} while (IsStopThread == false);
		}

		/// <summary>
		/// Fills a query template with a fresh serial, the merchant credentials and the original
		/// REQ_SN, then posts it signed and sorts the return code into success, failure or retry.
		/// </summary>
		private void UnionPayQuery(DataRow row)
		{
			// 1.请求参数组织
			string sReqSN = this.currentTimeMillis().ToString() ?? "";

			// The template is resolved two folders above the application base directory, and a
			// missing file throws to the loop.
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, @"../../UnionQuery.xml"));
			string QueryXMLSTR = xmlDoc.InnerXml;

			// Unlike UnionPaySubmit, this takes the first merchant row without checking, so a
			// project with no merchant row throws IndexOutOfRange.
			DataRow dr = GetMerchantIDInfo(row["CommID"].ToString()).Rows[0];
			string PrivateKeyFile = PrivateKeyFileUrl + "\\" + dr["PrivateKeyFileName"].ToString();
			string PrivateKeyPassWord = dr["PrivateKeyPassWord"].ToString();

			//修改Request 报文
			QueryXMLSTR = QueryXMLSTR.Replace("<REQ_SN></REQ_SN>", "<REQ_SN>" + sReqSN + "</REQ_SN>");//请求流水号
			// Each Replace expects the empty element pair exactly as it is written in the
			// template; if the template differs, the value is not set.
			QueryXMLSTR = QueryXMLSTR.Replace("<USER_NAME></USER_NAME>", "<USER_NAME>" + dr["MerchantAcount"].ToString() + "</USER_NAME>");//管理员账号
			QueryXMLSTR = QueryXMLSTR.Replace("<USER_PASS></USER_PASS>", "<USER_PASS>" + dr["MerchantPassWord"].ToString() + "</USER_PASS>"); ;//管理员密码
			QueryXMLSTR = QueryXMLSTR.Replace("<QUERY_SN></QUERY_SN>", "<QUERY_SN>" + row["REQ_SN"].ToString() + "</QUERY_SN>");//原交易流水号

			// Signing covers the filled template, so the Replace calls must all happen first.
			string rsp = Sign(QueryXMLSTR, PrivateKeyFile, PrivateKeyPassWord);
			HttpWebRequest httpWebRequest = null;

			Uri httpUrl = new Uri(SERVER_URL);
			if (httpUrl.Scheme == "https")
			{
				ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
			}

			HttpRequestCachePolicy noCachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.Revalidate);
			HttpWebRequest.DefaultCachePolicy = noCachePolicy;

			httpWebRequest = (HttpWebRequest)WebRequest.Create(httpUrl);
			httpWebRequest.AllowAutoRedirect = false;
			httpWebRequest.AllowWriteStreamBuffering = false;
			httpWebRequest.Method = "POST";

			byte[] bytesPara = Encoding.GetEncoding("GBK").GetBytes(rsp);

			httpWebRequest.ContentType = "application/x-www-form-urlencoded";
			httpWebRequest.ContentLength = bytesPara.Length;
			httpWebRequest.KeepAlive = false;
			httpWebRequest.Proxy = null;

			Stream newStream = httpWebRequest.GetRequestStream();

			// Send the data.
			newStream.Write(bytesPara, 0, bytesPara.Length);
			newStream.Close();

			string responseReturn = "";

			HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();

			// get return data

			Stream stream = response.GetResponseStream();
			MemoryStream memoryStream = new MemoryStream();
			var buffer = new byte[4096];
			int bytesRead;

			while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
			{
				memoryStream.Write(buffer, 0, bytesRead);
			}
			stream.Close();
			responseReturn = Encoding.GetEncoding("GBK").GetString(memoryStream.ToArray());

			// The same RET_CODE and ERR_MSG extraction as in the submit path, applied to the query
			// response.
			String[] RetList = GetTransactionQueryRet(responseReturn).Split(',');
			String RetCode = RetList[0].ToString();
			String RetErrMsg = RetList[1].ToString();


			// Code 0000 stores the path of the logged response, which UnionPayHandle later opens
			// as QReturnXMLPath.
			if (RetCode == "0000")
			{
				// 查询成功 & 银联处理完成 IsQuerySuccess =1
				String QReturnXMLPath = GetWebSettings("XMLAdd") + "\\" + row["CommID"].ToString() + "\\" + DateTime.Now.ToString("yyyyMMdd") + "\\查询成功返回报文" + row["REQ_SN"].ToString() + ".txt";

				new Logger().WriteLog("天问银联批量代扣", row["CommID"].ToString() + "项目批量代扣查询 查询成功 银联处理完成 流水号" + row["REQ_SN"].ToString());
				new Logger().WriteRetTXT(row["CommID"].ToString(), "查询成功返回报文" + row["REQ_SN"].ToString(), responseReturn);

				// 修改IsQuerySuccess =1
				string sql4 = " UPDATE HM_UnionPay.[dbo].[Tb_HSPR_UnionPay] SET IsQuerySuccess = 1,QReturnXMLPath= @QReturnXMLPath,UpdateDate = GETDATE() WHERE ID = @ID";
				new ELBELIA.DBUtility.DbHelperSQLP(SQLContionString).ExecuteSql(sql4,
					new SqlParameter("@QReturnXMLPath", QReturnXMLPath),
					new SqlParameter("@ID", row["ID"].ToString()));


			}
			else
			{
				// The six listed codes are final failures that set IsQuerySuccess = 2; every other
				// code is logged and left for another query.
				switch (RetCode)
				{
					case "0001"://0001 系统处理失败 保持状态
						UnionPayQueryFail(row["ID"].ToString(), row["CommID"].ToString(), row["REQ_SN"].ToString(), responseReturn, row["CreatePerson"].ToString(), RetCode, "系统处理失败");
						break;
					case "2002":
						UnionPayQueryFail(row["ID"].ToString(), row["CommID"].ToString(), row["REQ_SN"].ToString(), responseReturn, row["CreatePerson"].ToString(), RetCode, "商户审核不通过");
						break;
					case "2004"://银联网络不通过 受理
						UnionPayQueryFail(row["ID"].ToString(), row["CommID"].ToString(), row["REQ_SN"].ToString(), responseReturn, row["CreatePerson"].ToString(), RetCode, "银联网络不通过受理");
						break;
					case "2006"://银联网络不通过 复核
						UnionPayQueryFail(row["ID"].ToString(), row["CommID"].ToString(), row["REQ_SN"].ToString(), responseReturn, row["CreatePerson"].ToString(), RetCode, "银联网络不通过复核");
						break;
					case "1000":
						UnionPayQueryFail(row["ID"].ToString(), row["CommID"].ToString(), row["REQ_SN"].ToString(), responseReturn, row["CreatePerson"].ToString(), RetCode, RetErrMsg);
						break;
					case "1001":
						UnionPayQueryFail(row["ID"].ToString(), row["CommID"].ToString(), row["REQ_SN"].ToString(), responseReturn, row["CreatePerson"].ToString(), RetCode, RetErrMsg);
						break;
					// This branch changes nothing in the database, which is what makes the batch
					// eligible for a retry.
					default:
						new Logger().WriteLog("天问银联批量代扣", string.Format("{0}批量代扣查询 未处理完成，继续查询 提交人：{1} 流水号：{2} 请求返回代码：{3} 请求返回信息：{4} ", new object[] { row["CommID"].ToString(), row["CreatePerson"].ToString(), row["REQ_SN"].ToString(), RetCode, RetErrMsg }));
						break;
				}
			}
		}

		/// <summary>
		/// Logs the failure, saves the raw response and sets IsQuerySuccess = 2 with its path, so
		/// that UnionPayNoHandle picks the batch up.
		/// </summary>
		private void UnionPayQueryFail(string ID, string CommID, string REQ_SN, string RespText, string CreatePerson, string RespCode, string ErrMsg)
		{
			String QReturnXMLPath = GetWebSettings("XMLAdd") + "\\" + CommID + "\\" + DateTime.Now.ToString("yyyyMMdd") + "\\查询失败返回报文" + REQ_SN + ".txt";

			new Logger().WriteLog("天问银联批量代扣", string.Format("{0}批量代扣查询 查询失败 提交人：{1} 流水号：{2} 请求返回代码：{3} 请求返回信息：{4} ", new object[] { CommID, CreatePerson, REQ_SN, RespCode, ErrMsg }));
			new Logger().WriteRetTXT(CommID, "查询失败返回报文" + REQ_SN, RespText);

			// 查询失败 IsQuerySuccess = 2
			string sql4 = " UPDATE HM_UnionPay.[dbo].[Tb_HSPR_UnionPay] SET IsQuerySuccess = 2,QReturnXMLPath= @QReturnXMLPath,UpdateDate = GETDATE() WHERE ID = @ID";
			new ELBELIA.DBUtility.DbHelperSQLP(SQLContionString).ExecuteSql(sql4,
				new SqlParameter("@QReturnXMLPath", QReturnXMLPath),
				new SqlParameter("@ID", ID));


		}



		#region "XML signature..."

		/// <summary>
		/// Variant that loads the certificate from the P12Add and P12USER_PASS settings instead of
		/// a project's own key.
		/// </summary>
		private String Sign(String strData)
		{
			//声明证书文件路径
			String P12Add;
			//证书文件路径配置
			P12Add = GetWebSettings("P12Add");

			X509Certificate2 cert2 = null;
			cert2 = new X509Certificate2(P12Add, GetWebSettings("P12USER_PASS"));

			// The cast works only when the private key is exposed as an RSACryptoServiceProvider;
			// any other key type throws here, outside the try.
			RSACryptoServiceProvider rsaCsp = (RSACryptoServiceProvider)cert2.PrivateKey;

			// The hash is taken over the message without the placeholder, so the receiver can
			// check it by removing the filled element.
			string str = strData.Replace("<SIGNED_MSG></SIGNED_MSG>", "");
			byte[] byteToSign;
			string strSignedData = "";
			// If SignData throws, the exception is caught and not rethrown, and the element is
			// filled with an empty string.
			try
			{

				byteToSign = Encoding.GetEncoding("GBK").GetBytes(str);
				byte[] sign = rsaCsp.SignData(byteToSign, "SHA1");
				strSignedData = ByteToString(sign);
			}
			catch (Exception)
			{
			}
			// The placeholder is replaced in the original text, keeping the element in its
			// position.
			return strData.Replace("<SIGNED_MSG></SIGNED_MSG>", "<SIGNED_MSG>" + strSignedData + "</SIGNED_MSG>");
		}

		/// <summary>
		/// Signs with an RSA key loaded from the given PKCS#12 file: a SHA-1 signature over the GBK
		/// bytes, with the placeholder removed, written in uppercase hex into SIGNED_MSG.
		/// </summary>
		private String Sign(String strData, String strPrivateKeyFileUrl, String strPrivateKeyPassWord)
		{
			X509Certificate2 cert2 = null;
			cert2 = new X509Certificate2(strPrivateKeyFileUrl, strPrivateKeyPassWord);

			RSACryptoServiceProvider rsaCsp = (RSACryptoServiceProvider)cert2.PrivateKey;

			string str = strData.Replace("<SIGNED_MSG></SIGNED_MSG>", "");
			byte[] byteToSign;
			string strSignedData = "";
			try
			{

				byteToSign = Encoding.GetEncoding("GBK").GetBytes(str);
				byte[] sign = rsaCsp.SignData(byteToSign, "SHA1");
				strSignedData = ByteToString(sign);
			}
			catch (Exception)
			{
			}

			return strData.Replace("<SIGNED_MSG></SIGNED_MSG>", "<SIGNED_MSG>" + strSignedData + "</SIGNED_MSG>");
		}


		/// <summary>
		/// Milliseconds since the Unix epoch in UTC; UnionPayQuery uses it as the request serial,
		/// so two queries in the same millisecond get the same serial.
		/// </summary>
		public long currentTimeMillis()
		{
			return (long)(DateTime.UtcNow - Jan1st1970).TotalMilliseconds;
		}

		/// <summary>
		/// Pulls the first RET_CODE and ERR_MSG out of a response by index search and joins them as
		/// "code,message".
		/// </summary>
		private string GetTransactionQueryRet(string returnXml)
		{

			int startIndex1 = returnXml.IndexOf("<RET_CODE>");
			int endIndex1 = returnXml.IndexOf("</RET_CODE>");
			// 10 is the length of "<RET_CODE>", so "<RET_CODE>0000</RET_CODE>" yields "0000"; a
			// missing tag gives -1 and Substring throws.
			string RetCode = returnXml.Substring(startIndex1 + 10, endIndex1 - startIndex1 - 10);
			int startIndex2 = returnXml.IndexOf("<ERR_MSG>");
			int endIndex2 = returnXml.IndexOf("</ERR_MSG>");
			// 9 is the length of "<ERR_MSG>", so the same search by offset gives the message text.
			string ErrMsg = returnXml.Substring(startIndex2 + 9, endIndex2 - startIndex2 - 9);
			return RetCode + "," + ErrMsg;
		}
		#endregion

		/// <summary>
		/// Reads a string from the appSettings section; a missing key makes AppSettingsReader
		/// throw.
		/// </summary>
		public string GetWebSettings(string Key)
		{
			AppSettingsReader reader = new AppSettingsReader();
			string strKey = "";
			return Convert.ToString(reader.GetValue(Key, strKey.GetType()));
		}

		/// <summary>
		/// Reloads the poll interval on every pass, so changing SleepTimeout takes effect without a
		/// restart.
		/// </summary>
		private void ReadConfig(ref int iSleepTimeout)
		{
			try
			{
				// A missing or non-numeric value falls back to 1 minute through the catch.
				iSleepTimeout = Convert.ToInt32(GetWebSettings("SleepTimeout"));
			}
			catch
			{
				iSleepTimeout = 1;
			}
		}

		/// <summary>
		/// Turns one byte into two uppercase hex characters, for example 171 gives 'A' (171
		/// &gt;&gt; 4 = 10) and 'B' (171 &amp; 0x0f = 11).
		/// </summary>
		private string GetHexText(byte b)
		{
			string result = "";
			char hight = hexDigits[b >> 4];
			char low = hexDigits[b & 0x0f];
			result = hight.ToString() + low.ToString();
			return result;
		}

		/// <summary>
		/// Joins the hex of every byte in order, so a 128-byte RSA signature becomes 256
		/// characters.
		/// </summary>
		private string ByteToString(byte[] bytes)
		{
			string res = "";
			foreach (byte b in bytes)
			{
				res += GetHexText(b);
			}
			return res;
		}

		/// <summary>
		/// Certificate callback: it throws when the server sends no certificate and otherwise
		/// accepts only a certificate with no policy errors.
		/// </summary>
		private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNotAvailable) == SslPolicyErrors.RemoteCertificateNotAvailable)
				throw new Exception("SSL验证失败");

			return sslPolicyErrors == SslPolicyErrors.None;
		}


		#region "Utils..."
		/// <summary>
		/// DataTable转换为XML
		/// </summary>
		/// <param name="xmlDS"></param>
		/// <returns></returns>
		private string ConvertDataTableToXML(DataTable xmlDS)
		{
			// Returns String.Empty on any failure; closing the writer in finally also closes the
			// memory stream.
			MemoryStream stream = null;
			XmlTextWriter writer = null;
			try
			{
				stream = new MemoryStream();
				writer = new XmlTextWriter(stream, Encoding.Default);
				xmlDS.WriteXml(writer);
				int count = (int)stream.Length;
				byte[] arr = new byte[count];
				stream.Seek(0, SeekOrigin.Begin);
				stream.Read(arr, 0, count);
				UTF8Encoding utf = new UTF8Encoding();
				return utf.GetString(arr).Trim();
			}
			catch
			{
				return String.Empty;
			}
			finally
			{
				if (writer != null) writer.Close();
			}
		}

		/// <summary>
		/// XML转换为DataSet
		/// </summary>
		/// <param name="xmlData"></param>
		/// <returns></returns>
		private DataSet ConvertXMLToDataSet(string xmlData)
		{

			// Returns null on any read failure; with the resolver set to null, no external
			// resources are fetched.
			StringReader stream = null;
			XmlTextReader reader = null;
			try
			{
				DataSet xmlDS = new DataSet();
				stream = new StringReader(xmlData);
				//从stream装载到XmlTextReader
				reader = new XmlTextReader(stream);
				reader.XmlResolver = null;
				xmlDS.ReadXml(reader);
				return xmlDS;
			}
			catch (Exception)
			{
				return null;
			}
			finally
			{
				if (reader != null) reader.Close();
			}
		}

		/// <summary>
		/// DataRow转换为DataTable
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		private DataTable DataRowToDataTable(DataRow row)
		{
			// Clone copies only the schema, so the result is an empty table with the row's columns
			// and the row itself is not added.
			if (row == null)
				return null;
			else
			{
				return row.Table.Clone();
			}
		}

		/// <summary>
		/// 获取代扣服务商信息
		/// </summary>
		/// <returns></returns>
		private DataTable GetMerchantIDInfo(string CommID)
		{
			// Merchant settings per project; callers use only the first matching row.
			string sql = " SELECT * FROM [dbo].[Tb_HSPR_UnionMerchantID] WHERE CommID = @CommID ";
			return new DbHelperSQLP(SQLContionString).Query(sql, new SqlParameter("@CommID", CommID)).Tables[0];
		}

		/// <summary>
		/// 获取省市的映射
		/// </summary>
		/// <param name="Province"></param>
		/// <param name="City"></param>
		/// <returns></returns>
		private DataTable GetBankAddMapping(string Province, string City)
		{
			// Maps a stored province and city to the gateway's own names; TOP 1 means duplicate
			// mappings make no difference.
			string sql = " SELECT TOP 1 UnionProvince,UnionCity FROM[dbo].[Tb_HSPR_UnoinBankAddMapping]  WHERE Province = @Province AND City = @City";
			return new ELBELIA.DBUtility.DbHelperSQLP(SQLContionString).Query(sql,
				new SqlParameter("@Province", Province),
				new SqlParameter("@City", City)).Tables[0];
		}

		/// <summary>
		/// Builds a tenant connection string from the corp directory row for CorpID; it returns an
		/// empty string when no active row exists and the fallback string when the lookup throws.
		/// </summary>
		private string GetDBConn(int CorpID)
		{
			try
			{
				string conn = "";
				string sql1 = " SELECT *  FROM view_System_Corp_Filter  WHERE (1 > 0)";
				sql1 += @" and IsDelete = 0 and CorpID = " + CorpID + " ";

				DataTable dt = new DbHelperSQLP(SQLTwContionString).Query(sql1).Tables[0];
				if (dt.Rows.Count > 0)
				{
					DataRow dr = dt.Rows[0];

					string server = dr["DBServer"].ToString();
					string dbName = ClearLogStr(dr["DBName"].ToString());
					string dbUser = dr["DBUser"].ToString();
					string dbPwd = dr["DBPwd"].ToString();

					// Placeholder {2} takes the user and {3} the password, following the order of
					// the argument array.
					conn = string.Format("Connect Timeout=100;Connection Lifetime=60;Max Pool Size=1000;Min Pool Size=0;Pooling=true;data source={0};initial catalog={1};PWD={3};persist security info=False;user id={2};packet size=4096", new object[] { server, dbName, dbUser, dbPwd });
				}
				dt.Dispose();
				return conn;
			}
			catch (Exception)
			{
				return SQLHContionString;
			}
		}

		/// <summary>
		/// 清空INFO的方括号
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public string ClearLogStr(string str)
		{
			// Strips one pair of outer square brackets from a database name, for example "[Db1]"
			// becomes "Db1"; names without both brackets are returned unchanged.
			if (str.StartsWith("[") && str.EndsWith("]"))
			{
				string dbName = str.Trim();
				dbName = dbName.Substring(0, dbName.Length - 1);
				dbName = dbName.Substring(1);
				return dbName;
			}
			return str;
		}

		#endregion

		/// <summary>
		/// Frees the designer container along with the base service resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the registered service name to "Service1".
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.ServiceName = "Service1";
		}
	}
}
