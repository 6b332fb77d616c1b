// Replacement for Enterprise Library Logging: LogWriter writes each entry as a line to the file the configuration names.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;

using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public partial class LogEntry
    {
        /// <summary>
        /// Unlike Enterprise Library's LogEntry, which keeps priority, event id, title and
        /// properties on the entry, this stub ignores them.
        /// </summary>
        public LogEntry(object message, ICollection<string> categories, int priority, int eventId,
            TraceEventType severity, string title, IDictionary<string, object> properties)
        {
            Message = message == null ? String.Empty : message.ToString();
            Categories = categories;
            Severity = severity;
            TimeStamp = DateTime.Now;
        }

        public string Message { get; set; }

        public ICollection<string> Categories { get; set; }

        public TraceEventType Severity { get; set; }

        public DateTime TimeStamp { get; set; }

        public override string ToString()
        {
            return String.Format("{0:yyyy-MM-dd HH:mm:ss} {1} [{2}] {3}",
                TimeStamp, Severity, String.Join(", ", Categories ?? new string[0]), Message);
        }
    }

    public partial class LogWriter
    {
        private static readonly object sync = new object();
        private readonly string fileName;

        public LogWriter(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// This stub appends straight to one file under a lock shared by all writers. Unlike
        /// Enterprise Library's LogWriter, it routes nothing through category filters or trace
        /// listeners.
        /// </summary>
        public void Write(LogEntry entry)
        {
            lock (sync)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(this.fileName));
                File.AppendAllText(this.fileName, entry.ToString() + Environment.NewLine);
            }
        }
    }

    public partial class LogWriterFactory
    {
        private readonly IConfigurationSource configurationSource;

        public LogWriterFactory(IConfigurationSource configurationSource)
        {
            this.configurationSource = configurationSource;
        }

        /// <summary>Throws ConfigurationErrorsException when the configuration names no log file.</summary>
        public LogWriter Create()
        {
            return new LogWriter(this.configurationSource.GetLogFileName());
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Instrumentation
{
    public partial class DefaultLoggingEventLogger
    {
        public void LogConfigurationError(ConfigurationErrorsException configurationException)
        {
            Trace.WriteLine("Logging configuration error: " + configurationException.Message);
        }
    }
}
