// Stand-in for the maker's AbLog library: a log that appends its lines to a file.
using System;
using System.IO;

namespace AbLog.Commons.Abstractions
{
    public class FileLog
    {
        private readonly string _path;
        private readonly object _lock = new object();

        public FileLog(string path)
        {
            _path = path;
        }

        public void Error(string message)
        {
            lock (_lock)
            {
                File.AppendAllText(_path, DateTime.Now.ToString("s") + " ERROR " + message + Environment.NewLine);
            }
        }
    }
}
