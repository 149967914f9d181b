using SRODL.ClassDefinition.Cartoes;

namespace SRODL.Interfaces.Cartoes
{
    /// <summary>
    /// Business layer of the operator groups.
    /// </summary>
    public interface IBLGrupoOperador : IBLStructure
    {
        IGrupoOperador GrupoOperador { get; set; }
        IGrupoOperador GetGrupoOperadorByID(int ID);
    }
}
