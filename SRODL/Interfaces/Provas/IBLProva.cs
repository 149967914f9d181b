/*
 * Business contract for Prova: a current object, lookups by ID and by EstadoEtapaProvaEnum, and
 * ValidarProva, which returns a bool for an IParticipacaoProva rather than for the Prova.
 */
using System.Collections;
using SRODL.ClassDefinition.Provas;
using SRODL.Enums;

namespace SRODL.Interfaces.Provas
{
    /// <summary>
    /// Business operations on Prova.
    /// </summary>
    public interface IBLProva : IBLStructure
    {
        IProva Prova { get; set; }
        IProva GetProvaByID(int ProvaID);
        bool ValidarProva(IParticipacaoProva toValidate);
        ArrayList GetProvaByEstado(EstadoEtapaProvaEnum estado);
    }
}
