/*
 * Runs the module stand-in, a stand-in for real modules, with the modules of the text file named
 * on the command line, until the process is stopped.
 */
using System;
using System.Threading;

namespace ModuleSimulator
{
    static class Program
    {
        static void Main(string[] args)
        {
            Simulator simulator = new Simulator();
            simulator.Load(args[0]);
            simulator.Start();
            Console.WriteLine($"Module stand-in on 127.0.0.1, ports 1460 and 50001: {simulator.BinaryModules.Count + simulator.WizModules.Count} modules.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
