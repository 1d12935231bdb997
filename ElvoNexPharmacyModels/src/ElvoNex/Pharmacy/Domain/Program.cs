/*
 * Empty console entry point; running it does nothing.
 */
namespace ElvoNex.Pharmacy.Domain
{
    class Program
    {
        static void Main(string[] args)
        {
        }
    }
}
