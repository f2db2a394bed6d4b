/*
 * Runs the back-office side of a batch bank-payment flow: Operate dispatches an operation name to
 * merchant-setting methods, an audit step and a deduct step. The merchant-setting methods write,
 * list and delete rows of a merchant table in the PMS_UnionPay database, keyed by community ID.
 * The audit step needs a merchant row for the batch's community. It then copies an approved bank
 * batch and its detail rows into payment tables and marks the batch audited. The deduct step reads
 * a template XML file, stamps it with a millisecond request serial, signs it with a certificate's
 * RSA key and posts it to a configured server. It records the serial only when the reply code is
 * 0000.
 */
#region Using Define
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using DBComTables.Corp;
using ELBELIA.BLL.HSPR;
using ELBELIA.DBUtility;
using ELBELIA.Model.HSPR;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Security.Cryptography;

#endregion
namespace Libraries
{
    public class UnionPay:PubInfo {

        /// <summary>
        /// Returns "" for any OpType not listed below. Reading Rows[0] first means an empty table
        /// throws IndexOutOfRangeException even for UnionPayDeduct, which takes no data.
        /// </summary>
        public override string Operate(string OpType, DataTable Data) {

            string ret = "";
            
            DataRow dr = Data.Rows[0];

            switch (OpType) {
                case "UnionPayDeduct":
                    ret = UnionPayDeduct();
                    break;
                case "UnionPayAudit":
                    ret = UnionPayAudit(Data);
                    break;
                case "SetMerchant":     //设置商家参数
                    ret = SetMerchant(Data);
                    break;
                case "QueryMerchant":   //获取商标参数列表
                    ret = QueryMerchant(Data);
                    break;
                case "DeleteMerchant": //删除商家参数
                    ret = DeleteMerchant(Data);
                    break;
                case "CheckIsSeted":   //检测是否配置了商家
                    ret = CheckIsSeted(Data);
                    break;
                case "SetMerchantPro": //设置商户参数(和XML对应)
                    ret = SetMerchantPro(Data);
                    break;
            }

            return ret;
        }
        //存储过程设置
        public string SetMerchantPro(DataTable Data) {
            string result = "false";
            int RetCode;
            DataRow data = Data.Rows[0];
            // The sizes here bound what the procedure receives: CommIDs may be a long
            // comma-separated list (up to 8000 characters), while every other text field is capped
            // at 50.
            SqlParameter[] parameters ={
                new SqlParameter("@CommIDs", SqlDbType.VarChar, 8000),
                new SqlParameter("@MerchantID", SqlDbType.NVarChar,50),
                new SqlParameter("@BusinessCode", SqlDbType.NVarChar,50),
                new SqlParameter("@PublicKeyFileName", SqlDbType.NVarChar,50),
                new SqlParameter("@PrivateKeyFileName", SqlDbType.NVarChar,50),
                new SqlParameter("@PrivateKeyPassWord", SqlDbType.NVarChar,50),
                new SqlParameter("@MerchantAcount", SqlDbType.NVarChar,50),
                new SqlParameter("@MerchantPassWord", SqlDbType.NVarChar,50),
                new SqlParameter("@CreatePerson", SqlDbType.NVarChar,50),
                new SqlParameter("@CorpID",SqlDbType.Int)
             };
             // CommIDs goes to the procedure as one unsplit string, unlike SetMerchant, which
             // splits it and inserts one row per ID.
             parameters[0].Value = data["CommIDs"].ToString();       //社区ID
             parameters[1].Value = data["MerchantID"].ToString();    //商户ID
             parameters[2].Value = data["BusinessCode"].ToString();  //业务代码
             parameters[3].Value = data["PublicKeyFileName"].ToString();  //公钥
             parameters[4].Value = data["PrivateKeyFileName"].ToString(); //私钥
             parameters[5].Value = data["PrivateKeyPassWord"].ToString(); //私钥密码
             parameters[6].Value = data["MerchantAcount"].ToString();     //商户登陆名
             parameters[7].Value = data["MerchantPassWord"].ToString();  //商户登陆密码
             parameters[8].Value = Bp.LoginUserCode.ToString();         //创建人
             parameters[9].Value = Convert.ToInt32(Bp.LoginCorpID);     //管理机构ID

             ELBELIA.Model.Cost.Tb_CM_SupplierReview model = new ELBELIA.Model.Cost.Tb_CM_SupplierReview();

             DbHelperSQLP db = new DbHelperSQLP(PubConstant.PrivateConnectionString);

             string proc = "PMS_UnionPay..Proc_SetMerchant";

             System.Data.IDataParameter[] pms = parameters;

             // RetCode is the value returned through the helper's out parameter; only a positive
             // value is treated as success.
             db.RunProcedure(proc, pms, out RetCode);


             if (RetCode > 0) {
                 result = "true";
             }
            return result;
        }
        //检测是否设置了商家操作员
        public string CheckIsSeted(DataTable Data) {
            // The result is inverted relative to the name: "true" means no merchant row exists yet
            // for any of the given communities, and "false" means at least one does.
            string result = "true";
            string sql = " SELECT * FROM PMS_UnionPay.[dbo].[Tb_HSPR_UnionMerchantID] WHERE CommID IN ({0}) ";
            // SqlIdList drops every token that is not a whole number, so "12, x,34" becomes
            // "12,34" inside the IN list.
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(string.Format(sql, SqlIdList(Data.Rows[0]["CommIDs"]))).Tables[0];
            
            if (dt!=null && dt.Rows.Count > 0) {
                result = "false";
            }
            return result;
        }
        //删除商家设置
        public string DeleteMerchant(DataTable Data) {
            string result = "false";

            // The ID is a GUID string written by SetMerchant, so it is quoted as text with quotes
            // doubled rather than parsed as a number.
            string sql = " DELETE FROM PMS_UnionPay.[dbo].[Tb_HSPR_UnionMerchantID] WHERE ID = '" + SqlText(Data.Rows[0]["ID"]) + "'";

            int rn = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
            
            // Returns "true" only if at least one row was deleted; an unknown ID gives "false".
            if (rn > 0) {
                result = "true";
            }
            return result;
        }
        //设置商家参数
        public string SetMerchant(DataTable Data) {
            DataRow data = Data.Rows[0];
            string result = "false";
            
            string sql = " INSERT INTO PMS_UnionPay.[dbo].[Tb_HSPR_UnionMerchantID]" +Environment.NewLine + 
                         "([ID],[CommID],[MERCHANT_ID],[BUSINESS_CODE],[PublicKeyFileName],[PrivateKeyFileName],[PrivateKeyPassWord],[MerchantAcount]," +Environment.NewLine+ 
                         " [MerchantPassWord],[CreatePerson],[CorpID]) " +Environment.NewLine+ 
                         " VALUES ('{0}',{1},'{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}')";
            StringBuilder Builder = new StringBuilder();

            //一个一个插入
            foreach (var comm in data["CommIDs"].ToString().Split(',')) {
                Builder.AppendLine(
                     string.Format(sql, Guid.NewGuid().ToString(), 
                                     SqlIdList(comm),
                                     SqlText(data["MerchantID"]),
                                     SqlText(data["BusinessCode"]),
                                     SqlText(data["PublicKeyFileName"]),
                                     SqlText(data["PrivateKeyFileName"]),
                                     SqlText(data["PrivateKeyPassWord"]),
                                     SqlText(data["MerchantAcount"]),
                                     SqlText(data["MerchantPassWord"]),
                                     Bp.LoginUserCode,
                                     Bp.LoginCorpID
                    )
                 );
            }

            // All INSERT statements go to the database as one batch. Any positive affected-row
            // count from that call counts as success.
            int rn = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(Builder.ToString());

            if (rn > 0) {
                result = "true";
            }
            return result;
        }
        //查询商家参数
        public string QueryMerchant(DataTable Data) {
            OutHelper pOut;
            DataSet myDataSet = new DataSet();

            DataRow dr1 = Data.Rows[0];

            // Rows are limited to the caller's managing organisation. The page and rows fields of
            // the input row drive paging, sorted by CommID.
            string SQLWhere = " and CorpID=" + Bp.LoginCorpID;

            string listViewName="view_HSPR_UnionMerchant_Filter";

            myDataSet = BaseGetData.GetList(Bp.LoginSQLConnStr, out pOut.outCount, out pOut.outPages, SQLWhere, Convert.ToInt32(dr1["page"]), Convert.ToInt32(dr1["rows"].ToString()), "CommID", 0, listViewName, "ID");

            // The paged DataSet is serialised into the grid JSON shape expected by an EasyUI
            // datagrid.
            return JSONHelper.ToEasyUiGrid(myDataSet);
        }
        //接受财务审核,生成支付 
        public string UnionPayAudit(DataTable Data) {

            DataRow drdata = Data.Rows[0];
            
            string result = "false";
            

            // Without a SurrID nothing is read or written and "false" is returned.
            if (!string.IsNullOrEmpty(drdata["SurrID"].ToString())) {
               
                string BankCorpID = drdata["CorpID"].ToString();

                // This fixed database name is used whenever the request carries no CorpID;
                // otherwise GetDBName looks one up.
                string DBName="HM_wygl_new_1853";

                if (!string.IsNullOrEmpty(BankCorpID))
                {
                    DBName = GetDBName(AppGlobal.StrToInt(BankCorpID));
                }
                //1 生成支付接口表
                string Surrsql = " SELECT * FROM [" + DBName + "]..Tb_HSPR_BankSurr WHERE SurrID = " + SqlIdList(drdata["SurrID"]);

                DataTable Surr = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(Surrsql).Tables[0];

                string Mersql = "  SELECT * FROM [PMS_UnionPay].[dbo].Tb_HSPR_UnionMerchantID WHERE CommID =  " + SqlIdList(drdata["CommID"]);

                DataTable Merchant = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(Mersql).Tables[0];
 

                StringBuilder sb = new StringBuilder();

                // Both the bank batch and a merchant row for the community must exist. When
                // several merchant rows match, only the first one's MERCHANT_ID and BUSINESS_CODE
                // are used.
                if (Surr != null && Surr.Rows.Count > 0 && Merchant != null && Merchant.Rows.Count > 0) {

                    DataRow drSurr = Surr.Rows[0];
                    DataRow drMerchant = Merchant.Rows[0];
                    
                    // This GUID links the header row to every detail row inserted below through
                    // their UnionPayID column.
                    string UnionPayID = Guid.NewGuid().ToString();

                    string unionPayItemsql = " INSERT INTO [PMS_UnionPay].[dbo].[Tb_HSPR_UnionPay] " +
                                             " ([ID],[TrxID],[SurrID],[CommID],[REQ_SN],[IsAudit],[AuditPerson],[CreatePerson],[MerchantID],[TotalItem],[TotalSum],[BusinessCode],[CorpID]) " +
                                             " VALUES ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}',{12} )";
                    // The batch's OrderNo fills both TrxID and REQ_SN. The header is written
                    // already audited (IsAudit 1) with the current user as auditor, while
                    // CreatePerson comes from the batch's own UserCode.
                    sb.AppendLine(string.Format(unionPayItemsql, 
                                                 UnionPayID,
                                                 SqlText(drSurr["OrderNo"]),
                                                 SqlText(drSurr["SurrID"]),
                                                 SqlText(drdata["CommID"]),
                                                 SqlText(drSurr["OrderNo"]),
                                                 1,
                                                 Bp.LoginUserCode,
                                                 SqlText(drSurr["UserCode"]),
                                                 SqlText(drMerchant["MERCHANT_ID"]),
                                                 SqlText(drSurr["AllCounts1"]),
                                                 SqlText(drSurr["AllAmount1"]),
                                                 SqlText(drMerchant["BUSINESS_CODE"]),
                                                 Bp.LoginCorpID
                                                ));
 

                    string Itemsql = " SELECT * FROM [" + DBName + "]..Tb_HSPR_BankRecordBatch WHERE SurrID = " + SqlIdList(drdata["SurrID"]);

                    DataTable Item = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(Itemsql).Tables[0];

                    if (Item != null && Item.Rows.Count > 0) {
                        
                        // SN numbers the detail rows 1, 2, 3 in the order the query returns them,
                        // so three batch records get SN values 1 to 3.
                        int i = 0;

                        foreach (DataRow dr in Item.Rows) {

                            i = i + 1;
                            
                            string unionPayItemsql3 = "INSERT INTO [PMS_UnionPay].[dbo].[Tb_HSPR_UnionPay_Item] ([ID],[CommID],[UnionPayID],[TrxID],[SN],[BANK_CODE],[ACCOUNT_NO],[ACCOUNT_NAME],[AMOUNT],[CURRENCY],[PROVINCE],[CITY]) " +
                                                     "                               VALUES ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}')";
                            // Each bank record maps to one payment item. BankIDs fills
                            // ACCOUNT_NAME, ActAllDueAmount fills AMOUNT, and the currency is
                            // always CNY.
                            sb.AppendLine(string.Format(unionPayItemsql3,
                                                        Guid.NewGuid().ToString(),
                                                        SqlText(dr["CommID"]),
                                                        UnionPayID,
                                                        SqlText(drSurr["OrderNo"]),
                                                        i.ToString(),
                                                        SqlText(dr["BankCode"]),
                                                        SqlText(dr["BankAccount"]),
                                                        SqlText(dr["BankIDs"]),
                                                        SqlText(dr["ActAllDueAmount"]),
                                                        "CNY",
                                                        SqlText(dr["BankProvince"]),
                                                        SqlText(dr["BankCity"])
                                                    ));
                               
                        }
                    }

                    //执行插入操作
                    int rn = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sb.ToString());

                    //更新审核状态
                    if (rn > 0) {


                        // The source batch is marked audited only after the inserts report
                        // affected rows, and in a separate call. If this update fails, the payment
                        // rows are already written.
                        string updsql = " UPDATE [" + DBName + "]..Tb_HSPR_BankSurr SET IsAudit = 1 WHERE SurrID = " + SqlIdList(drdata["SurrID"]);

                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(updsql);

                        result = "true";
                    }
                } 
            }
            return result;
        }
        //生成支付
        public string UnionPayDeduct() {
            // The request serial is the current Unix time in milliseconds. It is stamped into the
            // template and later stored as the record's key.
            string strReqSN = currentTimeMillis().ToString() ?? "";

            XmlDocument doc = new XmlDocument();

            //加载xml数据
            doc.Load(HttpContext.Current.Server.MapPath("../UnionPay/UnionPayBatch.xml"));

            string strData = doc.InnerXml;

            // The template must contain an empty REQ_SN element exactly as written here, or the
            // serial is not inserted.
            strData = strData.Replace("<REQ_SN></REQ_SN>", "<REQ_SN>" + strReqSN + "</REQ_SN>");

            strData = Sign(strData);

            HttpWebRequest webRequest = null;

            Uri uri = new Uri(SERVER_URL);

            //ssl证书
            if (uri.Scheme == "https") {
                // This assignment changes certificate validation for every HTTPS request the
                // process makes afterwards, not just this one.
                ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
            }
            System.Net.Cache.HttpRequestCachePolicy noCachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.Revalidate);
            // The default cache policy is also process-wide. Revalidate makes cached responses be
            // checked with the server before reuse.
            System.Net.HttpWebRequest.DefaultCachePolicy = noCachePolicy;

            webRequest = (HttpWebRequest)System.Net.HttpWebRequest.Create(uri);

            webRequest.AllowAutoRedirect = false;
            // With write buffering off, ContentLength has to be set before the request stream is
            // opened, which the order below keeps.
            webRequest.AllowWriteStreamBuffering = false;
            webRequest.Method = "POST";

            //获取要发送的数据包 
            byte[] byteArray = Encoding.GetEncoding("GBK").GetBytes(strData);

            webRequest.ContentType = "application/x-www-form-urlencoded";
            webRequest.ContentLength = byteArray.Length;
            webRequest.KeepAlive = false;
            webRequest.Proxy = null;

            Stream newStream = webRequest.GetRequestStream();
            newStream.Write(byteArray, 0, byteArray.Length);

            // Close the Stream object.     
            newStream.Close();

            string strResult = "";

            HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();

            // 要求HttpWebResponse或子类返回Stream用于读取数据。 
            Stream sResponseStream = response.GetResponseStream();
            MemoryStream stream = new MemoryStream();
            byte[] buffer = new byte[4096];
            int bytesRead;

            // The whole reply is collected into memory in 4096-byte chunks before decoding, so a
            // multi-byte GBK character split across chunks is still decoded correctly.
            while ((bytesRead = sResponseStream.Read(buffer, 0, buffer.Length)) > 0) {
                stream.Write(buffer, 0, bytesRead);
            }

            // Close the Stream object.   
            sResponseStream.Close();

            strResult = Encoding.GetEncoding("GBK").GetString(stream.ToArray());


            // The result is "code,message". A comma inside the message splits it further, and only
            // its first piece reaches retMsg.
            string[] AfterRetArr = GetTransactionQueryRet(strResult).Split(',');

            string retCode = AfterRetArr[0].ToString();

            string retMsg = AfterRetArr[1].ToString();


            if (retCode == "0000") {
                // The recorded path combines the XMLAdd setting, the login community, today's date
                // as yyyyMMdd and a fixed prefix plus the serial, for example
                // ...\\12\\20240101\\<prefix>1700000000000.txt. Nothing here writes that file.
                string XMLAdd = new UnionPayService.TwUnionPayService().GetWebSettings("XMLAdd") + "\\" + Bp.LoginCommID + "\\" + System.DateTime.Now.ToString("yyyyMMdd")+ "\\提交报文" + strReqSN + ".txt";
                new Bll_Tb_HSPR_UnionPay().Add(Convert.ToInt32(Bp.LoginCommID), strReqSN, Bp.LoginUserCode.ToString(), XMLAdd);
            }
            else {

            }


        

            // The caller gets the raw reply code and message even when no record was added.
            return retCode + "," + retMsg;
        }

        //签名
        private string Sign(string strData) {
            // The certificate file's password comes from the P12USER_PASS application setting.
            string certfile = HttpContext.Current.Server.MapPath("../UnionPay/ORA@TEST1.p12");

            X509Certificate2 cer = new X509Certificate2(certfile, System.Configuration.ConfigurationManager.AppSettings["P12USER_PASS"]);

            RSACryptoServiceProvider p = (RSACryptoServiceProvider)cer.PrivateKey;

            // The signature covers the message with the empty SIGNED_MSG element removed entirely.
            // The receiver must strip that element the same way before verifying.
            string strdataStr = strData.Replace("<SIGNED_MSG></SIGNED_MSG>", "");
            byte[] bbstr;
            string str = "";

            try {

                bbstr = Encoding.GetEncoding("GBK").GetBytes(strdataStr);

                // This computes an RSA PKCS#1 v1.5 signature over the SHA-1 hash of the GBK bytes.
                var bb = p.SignData(bbstr, "SHA1");
                str = ByteToString(bb);

            } catch { }

            return strData.Replace("<SIGNED_MSG></SIGNED_MSG>", "<SIGNED_MSG>" + str + "</SIGNED_MSG>");
        }

        /// <summary>
        /// Splits one byte into its two nibbles, high first. For example 171 gives 171&gt;&gt;4 =
        /// 10 -&gt; 'A' and 171&amp;0x0f = 11 -&gt; 'B', so "AB".
        /// </summary>
        private string GetHexText(byte b) {

            string result = "";
            char hexChar1 = hexDigits[b >> 4];
            char hexChar2 = hexDigits[b & 0x0f];

            result = hexChar1 + "" + hexChar2;
            return result;

        }

        /// <summary>
        /// Produces uppercase hex, two characters per byte, so a 128-byte RSA signature becomes 256
        /// characters.
        /// </summary>
        private string ByteToString(byte[] bytes) {
            string resultStr = "";
            foreach (var byt in bytes)
                resultStr += GetHexText(byt);

            return resultStr;
        }

        private static bool CheckValidationResult(object sender,
        X509Certificate certificate,
        X509Chain chain,
        SslPolicyErrors sslPolicyErrors) {

            // Any chain, name or availability error throws instead of returning false, so the
            // HTTPS request fails with an exception rather than a rejected-certificate status.
            if (sslPolicyErrors == SslPolicyErrors.None) {
                return true; //Good certificate. 
            }
            else
                throw new Exception("SSL验证失败");
        }

        private static string SqlText(object value) {
            // A DBNull value is not null but its ToString is empty, so database nulls also become
            // "". Doubling single quotes keeps the value inside the quoted SQL literal.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Each token is trimmed and parsed as a long and re-printed, so " 007" becomes "7". Null,
        /// empty or all-invalid input gives "".
        /// </summary>
        private static string SqlIdList(object value) {
            List<string> ids = new List<string>();
            foreach (var item in (value == null ? "" : value.ToString()).Split(',')) {
                long id;
                if (long.TryParse(item.Trim(), out id)) {
                    ids.Add(id.ToString());
                }
            }
            return string.Join(",", ids);
        }

        private static DateTime Jan1st1970 = new DateTime
(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Measured from the Unix epoch in UTC, so the value does not depend on the server's time
        /// zone.
        /// </summary>
        public long currentTimeMillis() {
            return (long)(DateTime.UtcNow - Jan1st1970)
          .TotalMilliseconds;
        }

        //服务器地址
        static string SERVER_URL = System.Configuration.ConfigurationManager.AppSettings["UnionPayProcessServletUrl"];



        static char[] hexDigits = {'0', '1', '2', '3', '4',
'5', '6', '7', '8', '9',
'A', 'B', 'C', 'D', 'E',
'F'};



        /// <summary>
        /// 10 and 9 are the lengths of the "&lt;RET_CODE&gt;" and "&lt;ERR_MSG&gt;" opening tags.
        /// If either tag is absent, IndexOf returns -1 and Substring throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string GetTransactionQueryRet(string returnXml)
        {
            int RetCodeBeginPos = returnXml.IndexOf("<RET_CODE>");
            int RetCodeEndPos = returnXml.IndexOf("</RET_CODE>");


            string retCode = returnXml.Substring(RetCodeBeginPos + 10, RetCodeEndPos - RetCodeBeginPos-10);


            int ErrMsgBeginPos = returnXml.IndexOf("<ERR_MSG>");
            int ErrMsgEndPos = returnXml.IndexOf("</ERR_MSG>");


            string retMsg = returnXml.Substring(ErrMsgBeginPos + 9, ErrMsgEndPos - ErrMsgBeginPos-9);

            return retCode+ ","+retMsg;

        }


        //获取数据库名
        /// <summary>
        /// 根据传入的管理机构获取数据库名
        /// </summary>
        /// <param name="CorpID">管理机构ID</param>
        /// <returns>数据库名：HM_wygl_new_1853</returns>
        private string GetDBName(int CorpID)
        {
            // This default is returned when CorpID is zero or negative, or when no undeleted
            // organisation row matches.
            string DBName = "[HM_wygl_new_1853]";
            if (CorpID > 0)
            {
                // Only organisations not flagged as deleted are matched. The first matching row
                // supplies the name, passed through ClearLogStr before use.
                string SQLWhere = " and IsDelete = 0 and CorpID = " +CorpID.ToString()+ " ";
                TbSystemCorp Model = new TbSystemCorp();
                Model.SQLEx = SQLWhere;
                DataTable tb = new BusinessRule.VelneRo().System_Corp_Base_Filter(ref Model);
                if (tb.Rows.Count > 0)
                {
                    DataRow data = tb.Rows[0];
                    DBName = new BusinessRule.VelneRo().ClearLogStr(data["DBName"].ToString());
                }
            }
            return DBName;
        }

    } 
}
