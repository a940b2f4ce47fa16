using System;
using System.Globalization;
using System.IO;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace Ixtador.Framework.Logging
{
  /// <summary>
  /// Opens its inner FileLogListener lazily on the first Log call and replaces it after each
  /// rollover, so the file name and mode are read when a file is opened.
  /// </summary>
  public sealed class RollingFileLogListener : IDisposable, ILogListener
  {
    private FileLogListener listener;
    private string fileName;
    private bool flushImmediately;
    private RollingMode rollingMode;
    private int maximumFileSize;
    private int maximumBackupCount;
    private Collection<ILogFilter> filters;
    private LoggingFields loggingFields;

    public RollingFileLogListener()
    {
      this.rollingMode = RollingMode.Size;
      // 0x100000 bytes is 1,048,576, compared against the stream position when deciding to roll
      // and against the file length when the file is opened.
      this.maximumFileSize = 0x100000; // 1 MB
      this.maximumBackupCount = 10;
      this.fileName = @"C:\IXTADOR\Log\linux_com.txt";
      this.filters = new Collection<ILogFilter>();
    }

    /// <summary>
    /// Gets or sets the name of the log file.
    /// </summary>
    /// <value>the name of the log file.</value>
    public string FileName
    {
      get { return this.fileName; }
      set { this.fileName = value; }
    }

    /// <summary>
    /// Gets or sets the rolling mode used to replace log files.
    /// </summary>
    /// <value>the rolling mode.</value>
    public RollingMode RollingMode
    {
      get { return this.rollingMode; }
      set { this.rollingMode = value; }
    }

    public ICollection<ILogFilter> Filters
    {
      get { return this.filters; }
    }
    public LoggingFields FieldsToUpdate
    {
      get { return this.loggingFields; }
      set { this.loggingFields = value; }
    }

    /// <summary>
    /// Gets or sets the maximum number of backup files.
    /// </summary>
    /// <value>the number of backup files to keep when the log is rolled.</value>
    public int MaximumBackupCount
    {
      get { return this.maximumBackupCount; }
      // Clamped to 1..1000, so zero or negative becomes 1 and 5000 becomes 1000; this keeps the
      // backup index format in GetBackupFileName between D0 and D3.
      set { this.maximumBackupCount = Math.Min(Math.Max(value, 1), 1000); }
    }

    /// <summary>
    /// Gets or sets the maximum size of the log file.
    /// </summary>
    /// <value>the maximum size, in bytes, of the log file.</value>
    public int MaximumFileSize
    {
      get { return this.maximumFileSize; }
      set { this.maximumFileSize = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to flush the stream after each call to Log.  
    /// Set this value to true to ensure that all log messages are written to the file immediately.
    /// </summary>
    /// <value>If true, each call to Log will cause the file buffer to be flushed; otherwise 
    /// the buffer is flushed manually.</value>
    public bool FlushImmediately
    {
      get { return this.flushImmediately; }
      set { this.flushImmediately = value; }
    }

    /// <summary>
    /// Logs the specifed log entry.
    /// </summary>
    /// <param name="logEntry">the log entry to log.</param>
    public void Log(LogEntry logEntry)
    {
      // The first call has no listener yet, so it always goes through RollOver, which checks any
      // file left from an earlier run before opening it.
      if (this.listener != null)
      {
        if (this.NeedsRollover())
        {
          // The current file is shut down before RollOver so it can be moved or renamed.
          this.listener.Shutdown();
          this.RollOver();
        }
      }
      else
      {
        this.RollOver();
      }

      // Every path above leaves a listener assigned, because RollOver always creates one.
      this.listener.Log(logEntry);
    }

    /// <summary>
    /// Shuts down this instance; any further records to this instance will probably 
    /// cause an exception.
    /// </summary>
    public void Shutdown()
    {
      if (this.listener != null)
      {
        this.listener.Shutdown();
      }
    }

    /// <summary>
    /// Moves the specified source file to the specified target file, if the source exists;
    /// fails silently.
    /// </summary>
    /// <param name="sourceFileName">the source file.</param>
    /// <param name="targetFileName">the target file.</param>
    private static void MoveFile(string sourceFileName, string targetFileName)
    {
      // A missing source is not an error: during the shift, gaps in the numbered backups are
      // skipped.
      if (File.Exists(sourceFileName))
      {
        try
        {
          File.Move(sourceFileName, targetFileName);
        }
        catch (IOException)
        {
          //ignore
        }
      }
    }

    /// <summary>
    /// Gets the file name.
    /// </summary>
    /// <returns>A non-relative path to the configured file name</returns>
    private string GetFileName()
    {
      string name;
      // Relative names are resolved against the application base directory, not the current
      // working directory.
      if (Path.IsPathRooted(this.FileName))
      {
        name = this.FileName;
      }
      else
      {
        name = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, this.FileName);
      }

      string directoryName = Path.GetDirectoryName(name);
      // Creates the log directory on demand so the first write does not fail on a fresh machine.
      if (!Directory.Exists(directoryName))
      {
        Directory.CreateDirectory(directoryName);
      }

      return name;
    }

    /// <summary>
    /// Deletes the specified file, if it exists; fails silently.
    /// </summary>
    /// <param name="filePath">the file to delete.</param>
    private static void DeleteFileIfExists(string filePath)
    {
      if (File.Exists(filePath))
      {
        try
        {
          File.Delete(filePath);

        }
        catch (IOException)
        {
          //ignore
        }
      }
    }
    /// <summary>
    /// Gets a backup file name.
    /// </summary>
    /// <param name="path">a full path to the base log file.</param>
    /// <param name="index">the number of the file.</param>
    /// <returns>the path to the backup file with the specified index.</returns>
    private string GetBackupFileName(string path, int index)
    {
      string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(path);
      string extension = Path.GetExtension(path);
      string directoryName = Path.GetDirectoryName(path);

      string prefix = "D";
      // The padding width comes from the backup count: 10 gives "D1", 100 gives "D2", 1000 gives
      // "D3", so with 100 backups index 5 of log.txt becomes log.txt.05.
      string format = prefix + Math.Ceiling(Math.Log10(this.maximumBackupCount)).ToString(CultureInfo.InvariantCulture);
      string secondPart = string.Format(CultureInfo.InvariantCulture, "{0}{1}.{2}", fileNameWithoutExtension, extension, index.ToString(format, CultureInfo.InvariantCulture));

      return Path.Combine(directoryName, secondPart);
    }

    /// <summary>
    /// Gets the name of a file that reflects a specific creation date.
    /// </summary>
    /// <param name="path">the base log file path.</param>
    /// <param name="creationDate">the creation date to stamp the file with.</param>
    /// <param name="format">the date format to use when stamping the file.</param>
    /// <returns>the path of the stamped file.</returns>
    private static string GetBackupFileNameByCreationDate(string path, DateTime creationDate, string format)
    {
      string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(path);
      string extension = Path.GetExtension(path);
      string directoryName = Path.GetDirectoryName(path);
      // The date goes before the extension, so log.txt created in March 2024 becomes
      // log.202403.txt in monthly mode.
      string secondPart = string.Format(CultureInfo.InvariantCulture, "{0}.{1}{2}",
          fileNameWithoutExtension,
          creationDate.ToString(format, CultureInfo.InvariantCulture),
          extension);

      return Path.Combine(directoryName, secondPart);
    }

    /// <summary>
    /// Determines if the log file needs to roll over the existing file (or files).
    /// </summary>
    /// <returns>if the log file needs to roll over, true; otherwise false.</returns>
    private bool NeedsRollover()
    {
      DateTime now = DateTime.Now;

      switch (this.rollingMode)
      {
        case RollingMode.Once:
          {
            // never roll while the listener is open
            return false;
          }
        case RollingMode.Size:
          {
            // roll when the file gets too big
            if (this.listener.GetWriter().BaseStream.Position > this.maximumFileSize)
            {
              return true;
            }
          }
          break;
        case RollingMode.Daily:
          {
            // roll at midnight - check whether the file was created on another day.
            DateTime creationTime = File.GetCreationTime(this.listener.FileName);
            DateTime dt = creationTime.Date;

            // Compares calendar dates in local time, so the first entry after midnight triggers
            // the roll.
            if (dt != now.Date)
            {
              return true;
            }
          }
          break;
        case RollingMode.Monthly:
          {
            // roll each month - check whether the file was created in another month.
            DateTime creationTime = File.GetCreationTime(this.listener.FileName);
            DateTime dt = creationTime.Date;

            if ((dt.Year != DateTime.Now.Year) || (dt.Month != DateTime.Now.Month))
            {
              return true;
            }
          }
          break;
      }

      // Any mode not handled above never rolls while the listener is open.
      return false;
    }
    /// <summary>
    /// Rolls over the existing rolling file list.
    /// </summary>
    private void RollOver()
    {
      string name = this.GetFileName();

      switch (this.rollingMode)
      {
        case RollingMode.Once:
          {
            // delete the oldest backup file
            DeleteFileIfExists(this.GetBackupFileName(name, this.MaximumBackupCount));

            // move each file in turn
            for (int i = this.MaximumBackupCount; i >= 2; i--)
            {
              MoveFile(this.GetBackupFileName(name, i - 1), this.GetBackupFileName(name, i));
            }

            // move the source file
            MoveFile(name, this.GetBackupFileName(name, 1));
          }
          break;
        case RollingMode.Size:
          {
            // check size
            if (File.Exists(name))
            {
              FileInfo fi = new FileInfo(name);
              // Checked only when the listener is opened; while it runs, NeedsRollover uses the
              // stream position instead.
              if (fi.Length >= this.maximumFileSize)
              {
                // delete the oldest backup file
                DeleteFileIfExists(this.GetBackupFileName(name, this.MaximumBackupCount));

                // move each file in turn
                for (int i = this.MaximumBackupCount; i >= 2; i--)
                {
                  MoveFile(this.GetBackupFileName(name, i - 1), this.GetBackupFileName(name, i));
                }

                // move the source file
                MoveFile(name, this.GetBackupFileName(name, 1));
              }
            }
          }
          break;
        case RollingMode.Daily:
          {
            if (File.Exists(name))
            {
              // check creation time
              DateTime creationTime = File.GetCreationTime(name);

              // is it not today
              if (creationTime.Date != DateTime.Now.Date)
              {
                // move the file
                MoveFile(name, GetBackupFileNameByCreationDate(name, File.GetCreationTime(name), "yyyyMMdd"));

                // re-create it
                File.WriteAllText(name, string.Empty);
                // The creation time is set explicitly after the rewrite so the next date check
                // sees today rather than a creation time the file system may keep from the moved
                // file.
                File.SetCreationTime(name, DateTime.Now);
              }
            }
          }
          break;
        case RollingMode.Monthly:
          {
            if (File.Exists(name))
            {
              // check creation time
              DateTime creationTime = File.GetCreationTime(name);
              DateTime dt = creationTime.Date;

              // is it not this month
              if ((dt.Year != DateTime.Now.Year) || (dt.Month != DateTime.Now.Month))
              {
                // move the file
                MoveFile(name, GetBackupFileNameByCreationDate(name, dt, "yyyyMM"));

                // re-create it
                File.WriteAllText(name, string.Empty);
                // Same reason as in daily mode: the new file must report this month as its
                // creation time.
                File.SetCreationTime(name, DateTime.Now);
              }
            }
          }
          break;
      }

      // recreate the file listener
      this.listener = new FileLogListener();
      // Append is set so an existing file that was not rolled keeps its earlier entries.
      this.listener.Append = true;
      this.listener.FileName = name;
      this.listener.FlushImmediately = this.FlushImmediately;
      // The inner listener writes the extra fields that LogManager fills in for this one.
      this.listener.FieldsToUpdate = this.FieldsToUpdate;
    }

    /// <summary>
    /// Shutdown runs first so buffered entries are flushed before the listener is disposed.
    /// </summary>
    public void Dispose()
    {
      // flush log
      this.Shutdown();

      // destroy any resources
      if (this.listener != null)
      {
        this.listener.Dispose();
      }
    }
  }
}
