using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace App.Start
{
    /// <summary>
    /// The program's batch start: App.exe JOB ARGS... runs one job and writes its report to
    /// standard output.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            return Run(args, Console.Out);
        }

        public static IList<CJob> Jobs
        {
            get
            {
                // Each read builds new instances; every concrete CJob needs a public parameterless
                // constructor, or CreateInstance throws.
                return typeof(Program).Assembly.GetTypes()
                    .Where(t => t.IsSubclassOf(typeof(CJob)) && !t.IsAbstract)
                    .Select(t => (CJob)Activator.CreateInstance(t))
                    .OrderBy(j => j.Name, StringComparer.Ordinal)
                    .ToList();
            }
        }

        public static int Run(string[] aArgs, TextWriter aOut)
        {
            // Job names match case-sensitively.
            CJob job = aArgs.Length == 0 ? null : Jobs.FirstOrDefault(j => j.Name == aArgs[0]);
            if (job == null)
            {
                aOut.WriteLine("usage: App.exe JOB ARGS...");
                foreach (CJob j in Jobs)
                    aOut.WriteLine("  App.exe " + j.Usage);
                // 2 is a bad or missing job name, 1 an input error; other exceptions pass out of
                // Run.
                return 2;
            }
            try
            {
                return job.Run(aArgs.Skip(1).ToArray(), aOut);
            }
            catch (CInputException e)
            {
                aOut.WriteLine(e.Message);
                return 1;
            }
        }
    }
}
