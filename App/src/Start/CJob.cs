using System.IO;

namespace App.Start
{
    /// <summary>
    /// A job of the batch start: the program's own classes, created, fed from the input and run.
    /// Each job is found by reflection, so joining one needs only its class.
    /// </summary>
    public abstract class CJob
    {
        /// <summary>Name given on the command line.</summary>
        public abstract string Name { get; }

        /// <summary>Arguments after the name, for the usage line.</summary>
        public virtual string Usage
        {
            get { return Name + " INPUTFILE"; }
        }

        /// <summary>Runs the job and returns the exit code.</summary>
        public abstract int Run(string[] aArgs, TextWriter aOut);
    }
}
