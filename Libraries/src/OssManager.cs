/*
 * Keeps one OSS client per process, created on first use from the endpoint and credentials in app
 * settings. The bucket name is a fixed constant read by CommonHelp's upload and link helpers.
 */
using Aliyun.OpenServices.OpenStorageService;
using System.Configuration;

namespace Libraries
{
    public static class OssManager
    {
        private static OssClient ossClient = null;
        private static string _accessId = ConfigurationManager.AppSettings["BRATARENOssAccessId"];
        private static string _accessKey = ConfigurationManager.AppSettings["BRATARENOssAccessKey"];
        private static string _http= ConfigurationManager.AppSettings["BRATARENOssHttp"];
        public static string BucketName
        {
            get { return "brataren-erp-valvira"; }
        }
        public static OssClient GetInstance()
        {
            if (ossClient == null)
            {
                ossClient = new OssClient(_http, _accessId, _accessKey);
            }
            return ossClient;
        }
    }
}
