using System;
using System.IO;
using System.Reflection;

namespace Ixvilix.Construction.Tests
{
    /// <summary>
    /// Runs the xunit console runner inside this process, so that the tests' own assembly is the entry assembly
    /// (SelriniaAssemblyInfo.EntryAssembly reads its attributes, as it reads the program's).
    /// Usage: mono Ixvilix.Construction.Tests.exe path/to/xunit.console.exe [runner options]
    /// </summary>
    public static class TestRunner
    {
        [STAThread]
        public static int Main(string[] args)
        {
            Assembly runner = Assembly.LoadFrom(args[0]);
            string[] runnerArgs = new string[args.Length + 2];
            runnerArgs[0] = Assembly.GetExecutingAssembly().Location;
            Array.Copy(args, 1, runnerArgs, 1, args.Length - 1);
            runnerArgs[args.Length] = "-appdomains";
            runnerArgs[args.Length + 1] = "denied";
            return (int)runner.EntryPoint.Invoke(null, new object[] { runnerArgs });
        }
    }
}
