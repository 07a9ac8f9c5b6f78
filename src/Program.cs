/*
 * Runs a sound level calculator from the command line: the first argument picks a command, which
 * either builds an equation (solved from an index and three numbers, or read from a file) and
 * prints its Q, SWL, r and SPL, or converts one value and prints it with its unit. Success returns
 * 0 and any exception returns 1.
 */
using System;

namespace Sound_Power_Pressure_Calculator
{
    static class Program
    {
        internal static int Main(string[] args)
        {
            try
            {
                // An index past the end of args or text double.Parse rejects throws, and the catch
                // below reports it with the usage line.
                double Number(int i) => double.Parse(args[i]);
                // Only the conversion commands use this placeholder built with index 4 and zeros;
                // solve and open replace it.
                equation calc = new equation(4, 0, 0, 0);
                switch (args[0])
                {
                    case "solve":
                        calc = new equation(int.Parse(args[1]), Number(2), Number(3), Number(4));
                        // The optional sixth argument is a file path, and saving happens before
                        // the values are printed.
                        if (args.Length > 5) calc.Save(args[5]);
                        break;
                    case "open":
                        calc = new equation(args[1]);
                        break;
                    case "splToSp": Console.WriteLine(calc.splToSp(Number(1)) + " Pa"); return 0;
                    case "spToSpl": Console.WriteLine(calc.spToSpl(Number(1)) + " dB"); return 0;
                    case "swlToSw": Console.WriteLine(calc.swlToSw(Number(1)) + " W"); return 0;
                    case "swToSwl": Console.WriteLine(calc.swToSwl(Number(1)) + " dB"); return 0;
                    default: throw new ArgumentException("Unknown command: " + args[0]);
                }
                Console.WriteLine($"Q = {calc.Q}, SWL = {calc.SWL} dB, r = {calc.r} m, SPL = {calc.SPL} dB");
                return 0;
            }
            catch (Exception e)
            {
                // Missing arguments, bad numbers, unreadable files and unknown commands all end
                // here with exit code 1.
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine("Usage: solve INDEX A B C [FILE] | open FILE | splToSp DB | spToSpl PA | swlToSw DB | swToSwl W");
                return 1;
            }
        }
    }
}
