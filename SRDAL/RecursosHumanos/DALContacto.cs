/*
 * Gives data access to the contacts of persons through the shared base, and lists one person's
 * contacts.
 */
using System;
using System.Collections;
using SRODL.ClassDefinition.RecursosHumanos;
using SRODL.Interfaces.RecursosHumanos;

namespace SRDAL.RecursosHumanos
{
    /// <summary>
    /// Data access of the contacts of persons (table Contacto).
    /// </summary>
    public class DALContacto : DALBase, IDALContacto
    {
        public DALContacto(IContacto contacto)
            : base(contacto, typeof(Contacto), "Contacto", "ContactoID")
        {
        }

        public ArrayList GetContactosByPessoaID(int pessoaID)
        {
            // The person's contacts come in ContactoID order, matched by PessoaID.
            return Lista("SELECT * FROM Contacto WHERE PessoaID = $1 ORDER BY ContactoID", pessoaID);
        }
    }
}
