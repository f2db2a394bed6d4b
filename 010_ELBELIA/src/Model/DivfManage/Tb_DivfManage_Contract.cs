// ELBELIA Model class: a row of Tb_DivfManage_Contract
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.DivfManage
{
    /// <summary>Row of table Tb_DivfManage_Contract.</summary>
    [Serializable]
    public class Tb_DivfManage_Contract
    {

    }
}
