/*
 * Process-wide flag; when false, BLLogComunicacao skips Insert, Update and Delete.
 */
namespace SRBL
{
    public static class LogManager
    {
        public static bool Enabled = true;
    }
}
