using System;
using SRODL.ClassDefinition.Provas;
using SRODL.Interfaces.Provas;

namespace SRDAL.Provas
{
    /// <summary>
    /// Data access of the details of safety box configurations (table ConfigSBDetalhe).
    /// </summary>
    public class DALConfigSBDetalhe : DALBase, IDALConfigSBDetalhe
    {
        public DALConfigSBDetalhe(IConfigSBDetalhe configSBDetalhe)
            : base(configSBDetalhe, typeof(ConfigSBDetalhe), "ConfigSBDetalhe", "ConfigSBDetalheID")
        {
        }
    }
}
