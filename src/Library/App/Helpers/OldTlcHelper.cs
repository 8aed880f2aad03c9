/*
 * Sets OLD_TLC to "1" for this process, so processes it starts inherit it, then logs it.
 */
using System;
using Serilog;

namespace App.Helpers
{
    public static class OldTlcHelper
    {
        public static void SetOldTlc(ILogger logger)
        {
            Environment.SetEnvironmentVariable("OLD_TLC", "1");
            logger.Information("{Variable} set", "OLD_TLC");
        }
    }
}
