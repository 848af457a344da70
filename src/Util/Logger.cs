using System;
using System.IO;

namespace Retail.Util
{
    /// <summary>
    /// 날짜별 log 파일에 한 줄씩 기록한다.
    /// </summary>
    public class Logger
    {
        public Logger(string logpath)
        {
            LogPath = logpath;
        }

        /// <summary>log 파일을 둘 폴더</summary>
        public string LogPath { get; set; }

        public void WriteLog(string message)
        {
            Directory.CreateDirectory(LogPath);
            File.AppendAllText(Path.Combine(LogPath, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                DateTime.Now.ToString("HH:mm:ss") + " " + message + Environment.NewLine);
        }
    }
}
