/*
 * Gives data access to vehicle categories through the shared base, and adds a lookup of one
 * category by its key.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.Pilotos;
using SRODL.Interfaces.Piloto;

namespace SRDAL.Pilotos
{
    /// <summary>
    /// Data access of vehicle categories (table Categoria).
    /// </summary>
    public class DALCategoria : DALBase, IDALCategoria
    {
        /// <summary>
        /// Passes the category, its class, the table name and the key column to the base.
        /// </summary>
        public DALCategoria(ICategoria categoria)
            : base(categoria, typeof(Categoria), "Categoria", "CategoriaID")
        {
        }

        public ICategoria GetCategoriaByID(int categoriaID)
        {
            return (ICategoria)Primeiro("SELECT * FROM Categoria WHERE CategoriaID = $1", categoriaID);
        }
    }
}
