using SRODL.ClassDefinition.Cartoes;

namespace SRODL.Interfaces.Cartoes
{
    /// <summary>
    /// Business layer of the SIM card states.
    /// </summary>
    public interface IBLEstadoCartao : IBLStructure
    {
        IEstadoCartaoSIM CardStatus { get; set; }
        IEstadoCartaoSIM GetEstadoCartaoByID(int ID);
    }
}
