/*
 * Declares the stage business calls over IBLStructure: stage lists by race, optionally filtered by
 * EstadoEtapaProvaEnum, and single-stage reads keyed by race, or by race and stage IDs.
 */
using System.Collections;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Business operations on Etapa.
    /// </summary>
    public interface IBLEtapa : IBLStructure
    {
        IEtapa Etapa { get; set; }
        ArrayList GetEtapasByProvaID(int ProvaID);
        ArrayList GetEtapasByProvaIDAndEstado(int ProvaID, EstadoEtapaProvaEnum estado);
        IEtapa GetEtapaVirtual(int ProvaID);
        IEtapa GetEtapaByID(int provaID, int etapaID);
    }
}
