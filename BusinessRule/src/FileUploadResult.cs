/*
 * Holds an upload outcome: a Data string and a Result flag, false until set.
 */
namespace Libraries
{
    public class FileUploadResult
    {
        public string Data { get; set; }


        public bool Result { get; set; } = false;
    }
}
