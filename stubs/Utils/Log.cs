// Stand-in for the maker's Utils.Logs: appends a dated line for each message to a log file beside the
// program.
using System;
using System.IO;
using Utils.Misc;

namespace Utils.Logs
{
    public enum LogType
    {
        Critical,
        Error,
        EXCEPTION,
        LOG_ERROR
    }

    public class Log
    {
        private static readonly Log vInstance = new Log();
        private readonly object vLock = new object();

        public static Log Instance
        {
            get { return vInstance; }
        }

        private string FilePath
        {
            get { return Path.Combine(ApplicationPath.CommandPath, "Log.txt"); }
        }

        public void Write(string _Message, object _Source, LogType _Type)
        {
            string source = _Source is Type ? ((Type)_Source).FullName : _Source.GetType().FullName;
            lock (vLock)
                File.AppendAllText(FilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + _Type + "] "
                    + source + ": " + _Message + Environment.NewLine);
        }

        public void Write(Exception _Exception, object _Source, LogType _Type)
        {
            Write(_Exception.GetType().Name + ": " + _Exception.Message, _Source, _Type);
        }
    }
}
