/*
 * Writes a Categoria, a MarcaVeiculo and a Veiculo through their BL classes, then prints every
 * vehicle that BLVeiculo.GetAllObjects yields. The vehicle takes its category and brand from IDs
 * read off the first two objects after their Insert calls, so those inserts must run first. A
 * DBException ends the run with exit code 1 and its message on standard error. Any other exception
 * is not caught here.
 */
using System;
using SRBL.Pilotos;
using SRODL.ClassDefinition.Pilotos;
using SRODL.Exceptions.DAL;

namespace SRBL.Example
{
    /// <summary>
    /// Registers a category, a brand and a vehicle through the business layer, then lists the
    /// vehicles.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            try
            {
                Categoria categoria = new Categoria();
                categoria.Descricao = "Todo-o-terreno";
                new BLCategoria(categoria).Insert();

                MarcaVeiculo marca = new MarcaVeiculo();
                marca.MarcaValue = "Land Rover";
                new BLMarcaVeiculo(marca).Insert();

                Veiculo veiculo = new Veiculo();
                veiculo.Categoria = categoria.CategoriaID;
                veiculo.Marca = marca.MarcaVeiculoID;
                new BLVeiculo(veiculo).Insert();
                Console.WriteLine("Registered vehicle {0}: category {1} ({2}), brand {3} ({4})",
                    veiculo.VeiculoID, categoria.CategoriaID, categoria.Descricao, marca.MarcaVeiculoID, marca.MarcaValue);

                Console.WriteLine("Vehicles:");
                foreach (IVeiculo v in new BLVeiculo().GetAllObjects())
                {
                    Console.WriteLine("  vehicle {0}: category {1}, brand {2}", v.VeiculoID, v.Categoria, v.Marca);
                }
                // Exit code 0 is reached only when every insert and the whole listing finished
                // without throwing.
                return 0;
            }
            catch (DBException ex)
            {
                Console.Error.WriteLine("Database error: " + ex.Message);
                return 1;
            }
        }
    }
}
