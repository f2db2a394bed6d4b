using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_TrainFiles.</summary>
    [Serializable]
    public class Tb_Pm_TrainFiles
    {
        public string FilesId { get; set; }
        public int? IsDelete { get; set; }
    }
}
