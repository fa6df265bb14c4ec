using System;
using System.IO;

namespace ExchangeClient
{
    public class Logger
    {
        // Appends the message as a line to ErrorLog.txt in the folder LogPath.
        public void WriteErrorLog(string message, string LogPath)
        {
            Directory.CreateDirectory(LogPath);
            System.IO.File.AppendAllText(Path.Combine(LogPath, "ErrorLog.txt"), message + Environment.NewLine);
        }
    }
}
