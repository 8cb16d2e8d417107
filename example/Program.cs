/*
 * Passes the first two arguments to UpdatesAvailable.Show and prints its result.
 */
using System;
using TELRAVIK.UpdateWizard.Win8Util;

namespace TELRAVIK.UpdateWizard.Example
{
    public class Program
    {
        private static void Main(string[] args)
        {
            Console.WriteLine(new UpdatesAvailable().Show(args[0], args[1]));
        }
    }
}
