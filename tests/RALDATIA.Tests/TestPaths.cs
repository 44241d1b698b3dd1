using System;
using System.IO;
using System.Linq;
using App.Start;

namespace RALDATIA.Tests
{
    /// <summary>
    /// Finds the repository's examples/ and runs a job through the program's start.
    /// </summary>
    public static class TestPaths
    {
        public static string Example(string aFileName)
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "examples")))
                dir = dir.Parent;
            if (dir == null)
                throw new DirectoryNotFoundException("examples/");
            return Path.Combine(dir.FullName, "examples", aFileName);
        }

        /// <summary>
        /// A copy of an example (or of another input file) without the lines that start with one of
        /// aDropped and with the lines aAdded; a value given again replaces the earlier one.
        /// </summary>
        public static string Variant(string aInput, string[] aDropped, params string[] aAdded)
        {
            string copy = Path.GetTempFileName();
            File.WriteAllLines(copy, File.ReadAllLines(File.Exists(aInput) ? aInput : Example(aInput))
                .Where(l => !aDropped.Any(l.StartsWith)).Concat(aAdded));
            return copy;
        }

        /// <summary>Runs App.exe JOB ARGS... and returns the exit code and the output.</summary>
        public static int RunJob(out string aOutput, params string[] aArgs)
        {
            StringWriter writer = new StringWriter();
            int code = Program.Run(aArgs, writer);
            aOutput = writer.ToString();
            return code;
        }
    }
}
