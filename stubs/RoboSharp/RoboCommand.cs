// Stand-in for RoboSharp (RoboCommand, its options and events): copies the folder tree itself with .NET's System.IO instead of running robocopy.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using RoboSharp.Interfaces;

namespace RoboSharp.Interfaces
{
    public interface IRoboCommand
    {
    }
}

namespace RoboSharp
{
    public class CopyOptions
    {
        public string Source { get; set; }
        public string Destination { get; set; }
        public bool CopySubdirectories { get; set; }
        public bool CopySubdirectoriesIncludingEmpty { get; set; }

        // Speed settings of robocopy (/J, /MT, /NOOFFLOAD): held, the copy needs none of them.
        public bool UseUnbufferedIo { get; set; }
        public int MultiThreadedCopiesCount { get; set; }
        public bool DoNotUseWindowsCopyOffload { get; set; }
    }

    public class RetryOptions
    {
        public int RetryCount { get; set; }

        /// <summary>
        /// Seconds to wait before a failed file is tried again.
        /// </summary>
        public int RetryWaitTime { get; set; }
    }

    public class LoggingOptions
    {
        public string AppendLogPath { get; set; }

        // The log gets no percentage lines either way.
        public bool NoProgress { get; set; }
    }

    public class ProcessedFileInfo
    {
        public string Name { get; set; }
    }

    public class FileProcessedEventArgs : EventArgs
    {
        public ProcessedFileInfo ProcessedFile { get; set; }
    }

    public class RoboCommandCompletedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Copies the files of Source that are missing or differ (size or last write time) at
    /// Destination, one log line and one OnFileProcessed per file, then raises OnCommandCompleted.
    /// </summary>
    public class RoboCommand : IRoboCommand
    {
        public delegate void FileProcessedHandler(IRoboCommand sender, FileProcessedEventArgs e);
        public delegate void CommandCompletedHandler(IRoboCommand sender, RoboCommandCompletedEventArgs e);

        public event FileProcessedHandler OnFileProcessed;
        public event CommandCompletedHandler OnCommandCompleted;

        public CopyOptions CopyOptions { get; } = new CopyOptions();
        public RetryOptions RetryOptions { get; } = new RetryOptions();
        public LoggingOptions LoggingOptions { get; } = new LoggingOptions();

        /// <summary>
        /// Starts the copy in the background; OnCommandCompleted is raised when it ends.
        /// </summary>
        public Task Start()
        {
            return Task.Run(() =>
            {
                try
                {
                    Copy();
                }
                finally
                {
                    OnCommandCompleted?.Invoke(this, new RoboCommandCompletedEventArgs());
                }
            });
        }

        private void Copy()
        {
            string source = Path.GetFullPath(CopyOptions.Source).TrimEnd(Path.DirectorySeparatorChar);
            string destination = Path.GetFullPath(CopyOptions.Destination).TrimEnd(Path.DirectorySeparatorChar);
            Directory.CreateDirectory(destination);
            Log("Started : " + DateTime.Now + "   Source : " + source + "   Dest : " + destination);
            try
            {
                bool subdirectories = CopyOptions.CopySubdirectories || CopyOptions.CopySubdirectoriesIncludingEmpty;
                SearchOption search = subdirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
                if (CopyOptions.CopySubdirectoriesIncludingEmpty)
                {
                    foreach (string folder in Directory.GetDirectories(source, "*", SearchOption.AllDirectories))
                    {
                        Directory.CreateDirectory(destination + folder.Substring(source.Length));
                    }
                }
                foreach (string file in Directory.GetFiles(source, "*", search))
                {
                    CopyFile(file, destination + file.Substring(source.Length));
                }
            }
            catch (Exception ex)
            {
                Log("ERROR : " + ex.Message);
            }
        }

        private void CopyFile(string file, string target)
        {
            FileInfo from = new FileInfo(file);
            FileInfo to = new FileInfo(target);
            // Times are compared to the millisecond: the copy's time may be stored less finely.
            double newer = to.Exists ? (from.LastWriteTimeUtc - to.LastWriteTimeUtc).TotalMilliseconds : 0;
            string status = !to.Exists ? "New File"
                : newer >= 1 ? "Newer"
                : newer <= -1 ? "Older"
                : from.Length != to.Length ? "Changed" : null;
            if (status == null)
            {
                return;
            }
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    Directory.CreateDirectory(to.DirectoryName);
                    File.Copy(file, target, true);
                    File.SetLastWriteTimeUtc(target, from.LastWriteTimeUtc);
                    Log(status + "\t" + from.Length + "\t" + file);
                    break;
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    if (attempt >= RetryOptions.RetryCount)
                    {
                        Log("ERROR : " + ex.Message + "\t" + file);
                        break;
                    }
                    Thread.Sleep(RetryOptions.RetryWaitTime * 1000);
                }
            }
            OnFileProcessed?.Invoke(this, new FileProcessedEventArgs { ProcessedFile = new ProcessedFileInfo { Name = from.Name } });
        }

        private void Log(string line)
        {
            if (!string.IsNullOrEmpty(LoggingOptions.AppendLogPath))
            {
                File.AppendAllText(LoggingOptions.AppendLogPath, line + Environment.NewLine);
            }
        }
    }
}
