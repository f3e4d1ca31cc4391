/*
 * LogTrace has an empty body, so calls to it have no effect and neither argument is read.
 */
using Ralnelix.Tek.Interfaces;



namespace Ralnelix.Tek.Utilities
{
    public static class DebugTrace
    {

        public static void LogTrace(IStatusReporterService statusReporter, string message)
        {
        }


    }






}
