using System;
using System.IO;
using ModuleSimulator;

namespace IPconfigTool.Tests
{
    static class ModuleStandIn
    {
        /// <summary>
        /// Starts the stand-in with a fresh copy of its sample modules.
        /// </summary>
        public static Simulator Start()
        {
            Simulator simulator = new Simulator();
            simulator.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "modules.txt"));
            simulator.Start();
            return simulator;
        }
    }
}
