/*
 * Declares the stage state business calls over IBLStructure, with the lookup overloaded on
 * EstadoEtapaProvaEnum or a plain int ID.
 */
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Business operations on EstadoEtapaProva.
    /// </summary>
    public interface IBLEstadoEtapaProva : IBLStructure
    {
        IEstadoEtapaProva EstadoEtapaProva { get; set; }
        IEstadoEtapaProva GetEstadoEtapaProvaByID(EstadoEtapaProvaEnum estadoEtapaProvaID);
        IEstadoEtapaProva GetEstadoEtapaProvaByID(int estadoEtapaProvaID);
    }
}
