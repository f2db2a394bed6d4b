// Stands in for Aliyun.OpenServices.OpenStorageService (Aliyun object storage client): only the members the
// program calls. Buckets are folders and objects files under a local root folder, read from the appSettings
// key OssStandInFolder (default: <temp>/oss-standin); presigned URIs are file URIs of the stored objects.
using System;
using System.Configuration;
using System.IO;

namespace Aliyun.OpenServices.OpenStorageService
{
    public enum SignHttpMethod { Get, Put }

    public class PutObjectResult
    {
        public string ETag { get; set; }
    }

    public class GeneratePresignedUriRequest
    {
        public GeneratePresignedUriRequest(string bucketName, string key, SignHttpMethod method)
        {
            BucketName = bucketName; Key = key; Method = method;
        }
        public string BucketName { get; private set; }
        public string Key { get; private set; }
        public SignHttpMethod Method { get; private set; }
    }

    public class OssClient
    {
        private readonly string root;

        public OssClient(string endpoint, string accessId, string accessKey)
        {
            root = ConfigurationManager.AppSettings["OssStandInFolder"];
            if (string.IsNullOrEmpty(root)) root = Path.Combine(Path.GetTempPath(), "oss-standin");
        }

        private string PathOf(string bucketName, string key)
        {
            return Path.Combine(root, bucketName, key.Replace('\\', '/').TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
        }

        public PutObjectResult PutObject(string bucketName, string key, Stream content)
        {
            string path = PathOf(bucketName, key);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var f = File.Create(path)) content.CopyTo(f);
            return new PutObjectResult { ETag = File.GetLastWriteTimeUtc(path).Ticks.ToString("x") };
        }

        public Uri GeneratePresignedUri(GeneratePresignedUriRequest request)
        {
            return new Uri(Path.GetFullPath(PathOf(request.BucketName, request.Key)));
        }
    }
}
