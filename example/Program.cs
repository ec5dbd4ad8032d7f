/*
 * Logs the first command-line argument, passing the second, parsed as an integer, as the entry
 * type when given.
 */
namespace Listener_Service
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length > 1)
                Log.log(args[0], int.Parse(args[1]));
            else
                Log.log(args[0]);
        }
    }
}
