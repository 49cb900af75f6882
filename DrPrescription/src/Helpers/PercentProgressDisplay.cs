/*
 * Shows progress as a percentage on the console, rewriting one line in place when the console
 * allows cursor moves; otherwise it prints only the final line once the percentage reaches 100.
 */
using System;
using System.IO;
using System.Security;

namespace DrPrescription.Helpers
{
    class PercentProgressDisplay : IProgress<long>
    {
        private readonly bool _consoleCanReportProgress;
        private readonly long _fileSize;

        public PercentProgressDisplay(long fileSize)
        {
            _fileSize = fileSize;
            _consoleCanReportProgress = true;

            try
            {
                // Reading CursorTop throws when there is no usable console, for example when
                // output is redirected; either exception turns off in-place updates.
                _ = Console.CursorTop;
            }
            catch (SecurityException)
            {
                _consoleCanReportProgress = false;
            }
            catch (IOException)
            {
                _consoleCanReportProgress = false;
            }
        }

        public void Report(long value)
        {
            long percent = 0;

            if (_fileSize > 0)
            {
                // Integer division: a value of 4,000,000 out of 10,000,000 gives 40; a zero file
                // size leaves percent at 0, so no newline is ever written.
                percent = (100 * value) / _fileSize;
            }

            if (_consoleCanReportProgress)
            {
                Console.SetCursorPosition(0, Console.CursorTop);
                Console.Write($"{percent}% complete.");
            }

            if (percent >= 100)
            {
                if (!_consoleCanReportProgress)
                {
                    Console.Write($"{percent}% complete.");
                }

                Console.Write("\n");
            }
        }
    }
}
