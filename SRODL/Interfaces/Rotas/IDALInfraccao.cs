/*
 * Data access for Infraccao. Apart from the parameterless Insert, Delete, Update and
 * GetAllObjects, each member takes a prova ID and an etapa ID. BulkInsert takes one vehicle, one
 * TipoInfraccaoID and an ArrayList of entries. IBLInfraccao declares the remaining queries with
 * the same signatures.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;

namespace SRODL.Interfaces.Rotas
{
    /// <summary>
    /// Data access for infringements.
    /// </summary>
    public interface IDALInfraccao
    {
        void Insert();
        void Delete();
        void Update();
        ArrayList GetAllObjects();
        ArrayList GetInfraccaoByProvaID(int ProvaID, int EtapaID);
        void BulkInsert(int ProvaID, int EtapaID, int VeiculoID, int TipoInfraccaoID, ArrayList ListaInfraccoes);
        ArrayList GetInfraccoesByZonaParticipante(int ProvaID, int EtapaID, int ZonaID, int VeiculoID, int tipoInfraccao);
        ArrayList GetParticipacaoProvaComInfraccoes(int ProvaID, int EtapaID, int ZonaID);
        ArrayList GetInfraccaoByProvaIDAndTipoInfraccaoID(int ProvaID, int EtapaID, int TipoInfraccaoID);
    }
}
