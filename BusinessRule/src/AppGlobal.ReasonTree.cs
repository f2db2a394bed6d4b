/*
 * Looks up a region company's organisation name, turns a flat reason table into nested EasyUI tree
 * JSON, stores a query condition in the login session once per export operation, writes uploaded
 * bytes under the upload folder, and decrypts Base64 AES text with a key from appSettings. The
 * tree builder calls its private helper recursively, and each level filters the same table by code
 * prefix. The other methods each stand alone and depend only on configuration, the session and the
 * database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using BusinessRule;

/// <summary>
/// 公用函数（Libraries 的报表抬头、原因树、查询条件、上传文件、登录平台交来的密文）
/// </summary>
public static partial class AppGlobal
{
    /// <summary>
    /// 系统标题的尾部（报表抬头只取其前的公司名）
    /// </summary>
    public const string TailTitle = "物业管理系统";

    /// <summary>
    /// 区域公司名称：组织(Tb_Sys_Organ)中编号为 CorpRegionCode 的组织名称
    /// </summary>
    public static string GetCorpRegionCode(string CorpRegionCode, string SQLConnStr)
    {
        DBComTables.Sys.TbSysOrgan Item = new DBComTables.Sys.TbSysOrgan();
        // A null code becomes an empty string, so the filter item is never given null.
        Item.OrganCode = CorpRegionCode ?? "";
        DataTable dt = new VelneRo(SQLConnStr).Sys_Organ_Base_Filter(ref Item);
        // Only the first matching row's name is used; no match gives an empty string.
        if (dt.Rows.Count > 0)
        {
            return dt.Rows[0]["OrganName"].ToString();
        }
        return "";
    }

    /// <summary>
    /// 原因表(ReasonSortCode 为层级编号，InfoContent 为名称)转为 EasyUI 树的 JSON；
    /// ParentCode 为 null 时从顶层开始
    /// </summary>
    public static string FromDataTable(DataTable dt, string ParentCode)
    {
        return new JavaScriptSerializer().Serialize(TreeNodes(dt, ParentCode));
    }

    /// <summary>
    /// Returns the nodes one level under ParentCode, and builds each node's children by recursing
    /// on that node's code. A code is a child when it strictly extends ParentCode and no other
    /// non-empty code in the table lies between them. With codes 01, 0101 and 010101 and a null
    /// ParentCode: 01 is kept, 0101 is skipped because 01 is a shorter prefix, and recursing on 01
    /// yields 0101, then 010101. Rows that share a code each appear, each with the same children.
    /// </summary>
    private static List<Dictionary<string, object>> TreeNodes(DataTable dt, string ParentCode)
    {
        List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
        foreach (DataRow dr in dt.Rows)
        {
            string code = dr["ReasonSortCode"].ToString();
            // With a parent given, only longer codes that begin with it qualify. With null, every
            // non-empty code is a candidate before the directness check.
            if (code == "" || (ParentCode != null && (code.Length <= ParentCode.Length || !code.StartsWith(ParentCode))))
            {
                continue;
            }
            // 只取直接下级：与 ParentCode 之间没有其它节点
            bool direct = true;
            foreach (DataRow other in dt.Rows)
            {
                string oc = other["ReasonSortCode"].ToString();
                // A code lies between when it is a shorter prefix of this code and also longer
                // than ParentCode. When ParentCode is null, any shorter prefix counts.
                if (oc != "" && oc.Length < code.Length && code.StartsWith(oc) && (ParentCode == null || oc.Length > ParentCode.Length))
                {
                    direct = false;
                    break;
                }
            }
            if (!direct)
            {
                continue;
            }
            Dictionary<string, object> node = new Dictionary<string, object>();
            node["id"] = code;
            node["text"] = dr["InfoContent"].ToString();
            // A leaf node gets no children key at all, not an empty list.
            List<Dictionary<string, object>> children = TreeNodes(dt, code);
            if (children.Count > 0)
            {
                node["children"] = children;
            }
            list.Add(node);
        }
        return list;
    }

    /// <summary>
    /// 保存查询条件(Attribute)，供列出的各导出操作(以 , 分隔)读取：存于登录会话，每个操作一个值
    /// </summary>
    public static void SaveAttribute(string SQLConnStr, string UserCode, string OpTypes, string Attribute)
    {
        // Empty entries from doubled or trailing commas are dropped and names are trimmed. For
        // example, "A, B," writes the keys Attribute_A and Attribute_B.
        foreach (string OpType in OpTypes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            SetSessionValue("Attribute_" + OpType.Trim(), Attribute);
        }
    }

    /// <summary>
    /// 保存上传的文件到网站目录 UploadFiles/{Folder}/（appSettings UploadFilePath 可改根目录），Data 为相对路径
    /// </summary>
    public static Libraries.FileUploadResult FileUpload(byte[] FileBytes, string FileName, string Folder)
    {
        Libraries.FileUploadResult result = new Libraries.FileUploadResult();
        string root = System.Configuration.ConfigurationManager.AppSettings["UploadFilePath"];
        if (string.IsNullOrEmpty(root))
        {
            // An empty or missing UploadFilePath falls back to UploadFiles under the application
            // root, or under the AppDomain base directory when there is no web application path.
            root = Path.Combine(HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory, "UploadFiles");
        }
        string dir = Path.Combine(root, Folder);
        // CreateDirectory does nothing if the folder already exists. WriteAllBytes replaces any
        // file with the same name.
        Directory.CreateDirectory(dir);
        File.WriteAllBytes(Path.Combine(dir, FileName), FileBytes);
        result.Data = "UploadFiles/" + Folder + "/" + FileName;
        result.Result = true;
        return result;
    }

    /// <summary>
    /// 解密登录平台交来的 AES(CBC) 密文(Base64)：密钥为 appSettings AesdKey(16、24 或 32 字节)，向量为密钥的前 16 个字节；
    /// 未设密钥或解不开时为空串
    /// </summary>
    public static string AesdDecipher(string CipherText)
    {
        // With no AesdKey configured, decryption is not attempted.
        string keyText = System.Configuration.ConfigurationManager.AppSettings["AesdKey"];
        if (string.IsNullOrEmpty(keyText))
        {
            return "";
        }
        try
        {
            byte[] key = Encoding.UTF8.GetBytes(keyText);
            byte[] iv = new byte[16];
            // The IV is the first 16 bytes of the UTF-8 key. A key shorter than 16 bytes makes
            // Array.Copy throw ArgumentException, which the catch below turns into an empty
            // string.
            Array.Copy(key, iv, 16);
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(key, iv))
            {
                byte[] input = Convert.FromBase64String(CipherText);
                // Aes defaults to CBC with PKCS7 padding, and TransformFinalBlock removes the
                // padding before the bytes are read as UTF-8.
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(input, 0, input.Length));
            }
        }
        catch (Exception ex) when (ex is FormatException || ex is CryptographicException || ex is ArgumentException)
        {
            // Malformed Base64, a bad key or a padding failure end here. A null CipherText also
            // ends here, because ArgumentNullException is an ArgumentException. Any other
            // exception type propagates.
            return "";
        }
    }
}
