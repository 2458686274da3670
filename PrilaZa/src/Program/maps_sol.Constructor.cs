/*
 * Supplies the empty parameterless constructor of the partial class maps_sol.
 */
namespace PrilaZa.Program
{
    partial class maps_sol
    {
        public maps_sol()
        {
        }
    }
}
