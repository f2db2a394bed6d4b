/*
 * Sends form posts, downloads a URL to a local PDF file, and uploads or links objects in OSS
 * storage. The OSS helpers use the shared client from OssManager: upload returns an object key,
 * and OssGetUrl turns that key into a presigned link.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Aliyun.OpenServices.OpenStorageService;

namespace Libraries
{
    public class CommonHelp
    {
        public static byte[] SendUploadValues(string http, NameValueCollection entity)
        {
            // Posts the collection as form fields, encoded as UTF-8, and returns the raw response
            // bytes. Request failures propagate as WebException.
            WebClient wc = new WebClient();
            wc.Encoding = Encoding.UTF8;
            Byte[] pageData = wc.UploadValues(http, "POST", entity);
            return pageData;
        }

        /// <summary>
        /// 文件下载
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string DownLoad(string url)
        {
            // A missing app setting concatenates as "", which turns the folder into a relative
            // path.
            var directoryPath = ConfigurationManager.AppSettings["BRATARENFilesPath"] + "SYLABEX\\"; //物理路径
            // Each call writes a new file named with 32 hex digits from the Guid "N" format. The
            // extension is .pdf whatever the content, and the full local path is returned.
            var fileName = directoryPath + Guid.NewGuid().ToString("N") + ".pdf";
            WebClient wc = new WebClient();
            if (!Directory.Exists(directoryPath))//判断是否存在文件夹，不存在则创建
            {
                Directory.CreateDirectory(directoryPath);
            }
            wc.DownloadFile(url, fileName);
            return fileName;
        }

        /// <summary>
        /// Oss文件上传
        /// </summary>
        /// <param name="paramFileByte"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string OssFileUpload(byte[] paramFileByte, string filePath)
        {
            byte[] fileBuffer = new byte[0];
            string shortName = Guid.NewGuid().ToString("N");
            // A non-empty filePath takes priority: its bytes are read from disk and its extension
            // is lower-cased, so Scan.JPG becomes <guid>.jpg. Otherwise paramFileByte is uploaded
            // under a .pdf name. A null filePath throws here.
            if (filePath.Length > 0)
            {
                shortName += Path.GetExtension(filePath).ToLower();
                fileBuffer = File.ReadAllBytes(filePath);
            }
            else
            {
                shortName += ".pdf";
                fileBuffer = paramFileByte;
            }
            var client = OssManager.GetInstance();
            var streamObj = new MemoryStream(fileBuffer, 0, fileBuffer.Length);
            var result = client.PutObject(OssManager.BucketName, shortName, streamObj);
            // Returns only the object key, not a URL. Pass it to OssGetUrl to get a link.
            return shortName;
        }
        /// <summary>
        /// 获取Url
        /// </summary>
        /// <param name="fullName"></param>
        /// <returns></returns>
        public static string OssGetUrl(string fullName)
        {
            var client = OssManager.GetInstance();
            // Signs a GET request for the key in the fixed bucket, so the link works without
            // exposing the credentials.
            var uri = client.GeneratePresignedUri(new GeneratePresignedUriRequest(OssManager.BucketName, fullName, SignHttpMethod.Get));
            return uri.AbsoluteUri;
        }
    }

    public class ResultMsg
    {
        public int code { get; set; }
        public string msg { get; set; }
    }
}
