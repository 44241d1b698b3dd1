/*
 * Declares two callback contracts for reporting progress as integers, messages or typed values.
 */
using System;

namespace RALDATIA.Library.Helper
{
    public interface IProgressReporter
    {
        void ReportProgress(int value);

        void ReportProgress(string message);
    }

    public interface IProgress<T>
    {
        void Report(T value);
    }
}
