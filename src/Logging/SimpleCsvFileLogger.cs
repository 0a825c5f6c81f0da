using System;
using System.ComponentModel;
using System.IO;

namespace SelectiveColorAdjust.Logging
{
    /// <summary>
    /// A simple file logger that writes lines in the format of LogLevel,TimeStamp,Message.
    /// </summary>
    class SimpleCsvFileLogger : INotifyPropertyChanged
    {
        /// <summary>
        /// File name lock object.
        /// </summary>
        private readonly object fileLocker = new object();
        /// <summary>
        /// Levels lock object.
        /// </summary>
        private readonly object levelLocker = new object();
        /// <summary>
        /// Holds the filename of the filename of the log file.
        /// </summary>
        private string _sLogFileName = string.Empty;
        /// <summary>
        /// Gets or Sets the filename of the log file.
        /// </summary>
        public string Filename
        {
            get
            {
                return _sLogFileName;
            }
            set
            {
                // The comparison ignores case, so changing only the casing of the name neither
                // updates the field nor raises PropertyChanged.
                if (string .Compare (_sLogFileName ,value ,StringComparison.InvariantCultureIgnoreCase)!= 0)
                {
                    // The name is set under fileLocker so it cannot change while doLogging is
                    // appending.
                    lock (fileLocker)
                    {
                        _sLogFileName = value;
                        OnPropertyChanged("Filename");
                    }
                }
            }
        }
        /// <summary>
        /// Holds whether the logging is enabled.
        /// </summary>
        private bool? _isEnabled;
        /// <summary>
        /// Gets or Sets whether the logging is enabled.
        /// </summary>
        public bool? IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                // A null value means logging has not been configured. doLogging treats null
                // differently from false.
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }
        /// <summary>
        /// Holds the logger's log level.
        /// </summary>
        private LogPriority _logThreshold = LogPriority.Debug;
        /// <summary>
        /// Gets or Sets the logger's log level.
        /// </summary>
        public LogPriority LogThreshold
        {
            get
            {
                return _logThreshold;
            }
            set
            {
                lock (levelLocker)
                {
                    if (_logThreshold != value)
                    {
                        _logThreshold = value;
                        OnPropertyChanged("LogThreshold");
                    }
                }
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public SimpleCsvFileLogger()
        {
        }
        /// <summary>
        /// Constructor that takes in a filename.
        /// </summary>
        /// <param name="filename">The log file's filename.</param>
        public SimpleCsvFileLogger(string filename)
        {
            Filename = filename;
        }

        /// <summary>
        /// Log a message.
        /// </summary>
        /// <param name="message">Message to log.</param>
        /// <param name="messageLevel">Log level.</param>
        /// <returns>true if logging was successful; false, otherwise.</returns>
        public bool doLogging(string message, LogPriority messageLevel)
        {
            // Messages whose numeric level is above the threshold are dropped and still reported
            // as success.
            if (messageLevel > this.LogThreshold)
                return true; // nothing to do

            // These checks apply only when IsEnabled has a value. In that case, false or no file
            // name skip logging and return true. A log file that does not exist yet is created.
            if (IsEnabled.HasValue && (IsEnabled == false || string.IsNullOrWhiteSpace(Filename)))
                return true; // logging disabled or setup is not yet complete

            lock (fileLocker)
            {
                // The name is checked again inside the lock, because Filename may have changed
                // since the first check.
                if (string.IsNullOrWhiteSpace(Filename))
                    return false;

                // Line format is the numeric level, local time as "yyyy-MM-ddTHH:mm:ss", then the
                // message. The message is quoted, with its quotes doubled, so commas and line
                // breaks in it stay in its one field.
                var logEntry = string.Format("{0},{1},\"{2}\"", (int)messageLevel, DateTime.Now.ToString("s"), (message ?? "").Replace("\"", "\"\""));

                try
                {
                    var folder = Path.GetDirectoryName(Filename);
                    // A bare file name has no folder part; it is written to the current folder.
                    if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder) == false)
                    {
                        Directory.CreateDirectory(folder);
                    }
                    // Each call opens the file, appends one line and closes it again.
                    File.AppendAllLines(Filename, new[] { logEntry });
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Log an error message.
        /// </summary>
        /// <param name="message">Message to log.</param>
        /// <returns>true if logging was successful; false, otherwise.</returns>
        public bool ErrorLog(string message)
        {
            return doLogging(message, LogPriority.Error);
        }

        /// <summary>
        /// Log a warning message.
        /// </summary>
        /// <param name="message">Message to log.</param>
        /// <returns>true if logging was successful; false, otherwise.</returns>
        public bool WarningLog(string message)
        {
            return doLogging(message, LogPriority.Warning);
        }

        /// <summary>
        /// Log an informational message.
        /// </summary>
        /// <param name="message">Message to log.</param>
        /// <returns>true if logging was successful; false, otherwise.</returns>
        public bool InfoLog(string message)
        {
            return doLogging(message, LogPriority.Info);
        }

        /// <summary>
        /// Log a verbose message.
        /// </summary>
        /// <param name="message">Message to log.</param>
        /// <returns>true if logging was successful; false, otherwise.</returns>
        public bool VerboseLog(string message)
        {
            return doLogging(message, LogPriority.Verbose);
        }

        /// <summary>
        /// Log a debug message.
        /// </summary>
        /// <param name="message">Message to log.</param>
        /// <returns>true if logging was successful; false, otherwise.</returns>
        public bool DebugLog(string message)
        {
            return doLogging(message, LogPriority.Debug);
        }

        /// <summary>
        /// Event handler for PropertyChanged event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Notify all the consumers of the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property that change.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
