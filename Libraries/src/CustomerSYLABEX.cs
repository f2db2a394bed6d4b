/*
 * Reads integration settings once per instance and, for the SendCardInfo operation, pushes one
 * identity-card record to a remote HTTP endpoint, then returns the decrypted reply. Operate takes
 * the first row of the incoming table and hands it to SendCardInfo. SendCardInfo builds a JSON
 * package from that row and DES-encrypts it along with a Unix timestamp. It posts the result with
 * the company and channel IDs, logs the raw response, and decrypts the response's Package field.
 * The same KEY and IV fields are used for both encryption and decryption, so the remote side must
 * share them.
 */
using System;
using System.Data;
using Model;
using ELBELIA.DBUtility;
using BusinessRule;
using Common;
using Newtonsoft.Json;
using KernelDev;

namespace Libraries
{
    public class CustomerSYLABEX : PubInfo
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        string CompanyID = AppKDev.AppWebSettings("SYLABEXCompanyID").ToString();
        /// <summary>
        /// 渠道ID
        /// </summary>
        string ChannelID = AppKDev.AppWebSettings("SYLABEXChannelID").ToString();
        /// <summary>
        /// 隐私数据加解密所需DES密钥
        /// </summary>
        string KEY = AppKDev.AppWebSettings("FHHKEY").ToString();
        /// <summary>
        /// 隐私数据加解密所需DES密钥的IV
        /// </summary>
        string IV = AppKDev.AppWebSettings("FHHIV").ToString();
        /// <summary>
        /// MURL
        /// </summary>
        string MURL = AppKDev.AppWebSettings("FHHMURL").ToString();
        /// <summary>
        /// 数据传输
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Attribute"></param>
        /// <returns></returns>
        public override string Operate(string OpType, System.Data.DataTable Attribute)
        {
            string ReturnStr = "";
            // An empty table yields a null row instead of throwing here.
            DataRow row = Attribute.Rows.Count > 0 ? Attribute.Rows[0] : null;
            // Only "SendCardInfo" is handled; any other OpType falls through and returns an empty
            // string.
            switch (OpType)
            {
                case "SendCardInfo":
                    ReturnStr = SendCardInfo(row);
                    break;
            }
            return ReturnStr;
        }
        public long GetTimeStamp()
        {
            // Whole seconds since the Unix epoch in UTC. Convert.ToInt64 rounds the fractional
            // seconds to the nearest integer (ties to even) rather than truncating.
            return Convert.ToInt64((System.DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }
        /// <summary>
        /// 身份信息推送
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string SendCardInfo(DataRow row)
        {
            // The endpoint is formed by appending the method name directly to MURL, so MURL must
            // already end with whatever separator the service expects.
            string URL = MURL + "TPI_SaveIdCardInfo";
            //照片Base64 URL Encode
            string Photo = row["Photo"].ToString();
            // The replacement tokens contain only letters and underscores, so the order of the
            // three replacements does not matter; for example "ab+/=" becomes
            // "ab_plus__slash__equal_".
            Photo = Photo.Replace("/", "_slash_");
            Photo = Photo.Replace("=", "_equal_");
            Photo = Photo.Replace("+", "_plus_");
            //拼凑Package所需的明文JSON
            var Package = new
            {
                CardNo = row["CardNo"].ToString(),             //身份证号
                Name = row["Name"].ToString(),                 //姓名
                Sex = row["Sex"].ToString(),                   //性别
                Nation = row["Nation"].ToString(),             //民族
                Address = row["Address"].ToString(),           //地址
                Police = row["Police"].ToString(),             //签发机关
                BirthDay = row["BirthDay"].ToString(),          //生日
                Term = row["EffectedDate"].ToString() + "-" + row["ExpiredDate"].ToString(),//有效期
                Photo = Photo
            };
            string PackageJson = JsonConvert.SerializeObject(Package);
            var pk = new
            {
                CompanyID = CompanyID,
                ChannelID = ChannelID,
                Package = BGYDES3.EncryptDES(PackageJson, KEY, IV),
                TimeStamp = BGYDES3.EncryptDES(GetTimeStamp().ToString(), KEY, IV)
            };
            string jsonstr = JsonConvert.SerializeObject(pk);
            string HttpResponseStr = HttpUtil.HttpPost(URL, jsonstr);
            BRATARENResult result = JsonConvert.DeserializeObject<BRATARENResult>(HttpResponseStr);
            new Logger().WriteLog("云邻身份信息推送", HttpResponseStr);
            // The reply's Package is expected to be encrypted with the same KEY and IV as the
            // request, and its decrypted text is returned as-is to the caller of Operate.
            string PlainResult = BGYDES3.DecryptDES(result.Package, KEY, IV);
            return PlainResult;
        }
    }
}
