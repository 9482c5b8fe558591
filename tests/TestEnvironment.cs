using System;
using System.Diagnostics;
using System.IO;
using CatCommon;
using CatCommon.CatRegistry;

namespace System.Runtime.CompilerServices
{
    /// <summary>Lets the compiler emit a module initializer on net48, which lacks this attribute.</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace CatSuite.Tests
{
    /// <summary>
    /// Prepares the test run before any test: an empty home folder (HOME set by the run settings that
    /// tests/CatSuite.Tests.csproj writes: tests/bin/home),
    /// the shipped data installed by scripts/install-data.sh into CatCommon's source data folder, then
    /// the programs' first start step, CatRegistry.Instance, which copies that data into the user's data
    /// folder and creates the registry keys.
    /// </summary>
    internal static class TestEnvironment
    {
        /// <summary>The process whose command line holds the text, waited for up to ten seconds; null if none starts.</summary>
        internal static Process WaitForProcess(string szCommandLinePart)
        {
            Process process = null;
            for (int i = 0; i < 100 && process == null; i++)
            {
                System.Threading.Thread.Sleep(100);
                process = Array.Find(Process.GetProcesses(), candidate =>
                {
                    try { return File.ReadAllText("/proc/" + candidate.Id + "/cmdline").Contains(szCommandLinePart); }
                    catch (Exception) { return false; }
                });
            }
            return process;
        }

        internal static readonly string TestHome = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "home");

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Start()
        {
            if (Path.GetFullPath(Environment.GetEnvironmentVariable("HOME") ?? "") == Path.GetFullPath(TestHome) && Directory.Exists(TestHome))
            {
                Directory.Delete(TestHome, true);
            }

            string szRoot = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(szRoot, "scripts", "install-data.sh")))
            {
                szRoot = Path.GetDirectoryName(szRoot.TrimEnd(Path.DirectorySeparatorChar));
            }

            using (Process install = Process.Start(new ProcessStartInfo("bash",
                       "\"" + Path.Combine(szRoot, "scripts", "install-data.sh") + "\" \"" + FileManagement.SourceDataDirectory + "\"")
                   { UseShellExecute = false }))
            {
                install.WaitForExit();

                // Without the source data folder the copy would stop at a Retry/Cancel message box
                // that nobody answers; the tests that need the data fail instead.
                if (install.ExitCode == 0)
                {
                    CatRegistry registry = CatRegistry.Instance;
                }
            }
        }
    }
}
