/*
 * Looks up a kind of infringement by its ID in the TipoInfraccao table, which the base constructor
 * keys on TipoInfraccaoID.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Rotas;
using SRODL.Interfaces.Rotas;

namespace SRDAL.Rotas
{
    /// <summary>
    /// Data access of the kinds of infringement (table TipoInfraccao).
    /// </summary>
    public class DALTipoInfraccao : DALBase, IDALTipoInfraccao
    {
        public DALTipoInfraccao(ITipoInfraccao tipoInfraccao)
            : base(tipoInfraccao, typeof(TipoInfraccao), "TipoInfraccao", "TipoInfraccaoID")
        {
        }

        public ITipoInfraccao GetTipoInfraccaoByID(int TipoInfraccaoID)
        {
            // The ID is bound as parameter $1, and the row is cast to ITipoInfraccao.
            return (ITipoInfraccao)Primeiro("SELECT * FROM TipoInfraccao WHERE TipoInfraccaoID = $1", TipoInfraccaoID);
        }
    }
}
