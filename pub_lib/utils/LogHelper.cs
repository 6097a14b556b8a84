/*
 * Writes messages and exceptions through log4net, using a logger named after the type the caller
 * passes in.
 */
using System;

namespace pub_lib.utils
{
    public class LogHelper
    {
        public static void WriteLog(Type t, Exception ex)
        {
            log4net.ILog log = log4net.LogManager.GetLogger(t);
            // Exceptions are logged at Info level under the fixed message "Error".
            log.Info("Error",ex);
        }

        public static void WriteLog(Type t,String msg)
        {
            log4net.ILog log = log4net.LogManager.GetLogger(t);
            log.Info(msg);
        }
    }
}
