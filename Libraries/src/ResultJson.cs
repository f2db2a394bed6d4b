/*
 * Result envelope returned to callers, with Code 200 for a handled outcome and 500 for an
 * exception.
 */
namespace Libraries
{
   public class ResultJson
    {
       public ResultJson()
       { }
       public ResultJson(bool isSuccess, string msg, object data = null)
       {
           this.Code = 200;
           this.IsSuccess = isSuccess;
           this.Message = msg;
           this.Data = data;
       }
       /// <summary>
       /// IsSuccess stays false, Message holds a fixed text and ErrorMessage holds the exception
       /// text.
       /// </summary>
       public ResultJson(string errMsg)
       {
           this.Code = 500;
           this.Message = "程序异常！";
           this.ErrorMessage = errMsg;
       }

       public int Code { get; set; }
       public bool IsSuccess { get; set; }
       public object Data { get; set; }
       public string Message { get; set; }
       public string ErrorMessage { get; set; }
    }
}
