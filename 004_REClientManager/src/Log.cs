/*
 * Provides static error, warning, info and verbose logging over an Enterprise Library LogWriter
 * configured from the executing assembly's own .config file. The static constructor builds the
 * writer factory and reads the application's logging switch. The Writer property creates the
 * LogWriter lazily under a lock. Every public entry point funnels into LogMessage, which writes
 * only when that switch is on, or into LogMessageAlways, which ignores it. Both swallow any
 * exception raised while writing.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;

using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Instrumentation;
using Microsoft.Practices.EnterpriseLibrary.Common;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;

using REClientManager.Common;


namespace REClientManager
{
    static class Log
    {
        static LogWriterFactory factory;

        static Object sync = new Object();
        static LogWriter writer = null;
        static bool shouldLog = false;

        static Log()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Loading the logging assembly here puts it in the AppDomain's loaded list, where the
            // AssemblyResolve handler can later find it by simple name.
            Assembly.Load("Microsoft.Practices.EnterpriseLibrary.Logging");

            // First, configure from the assembly's config file...
            factory = new LogWriterFactory(new FileConfigurationSource(assembly.Location + ".config"));

            // Second, check Application Settings...
            try
            {
                // The factory is assigned before this block, so the catch below can already build
                // a writer and record the failure.
                REClientManager.Common.Configuration.Load();
                shouldLog = REClientManager.Common.Configuration.AppConfiguration.IsLoggingEnabled;
            }
            catch (Exception e)
            {
                // shouldLog is still false at this point, so only the always-variant can get this
                // entry out.
                Log.LogError("General", e, true);
            }
        }

        /// <summary>
        /// The LogWriter is created at most once, with a double check around the lock. If Create
        /// throws, writer stays null and the next access tries again.
        /// </summary>
        static LogWriter Writer
        {
            get
            {
                if (writer == null)
                {
                    lock (sync)
                    {
                        if (writer == null)
                        {
                            try
                            {
                                // The factory resolves types by name; inside an add-in host the
                                // probing path is the host's folder, so the handler maps requests
                                // onto assemblies already loaded here. It is removed once Create
                                // returns or throws.
                                AppDomain.CurrentDomain.AssemblyResolve +=
                                    new ResolveEventHandler(CurrentDomain_AssemblyResolve);
                                writer = factory.Create();
                            }
                            catch (ConfigurationErrorsException ce)
                            {
                                TryLogConfigurationFailure(ce);
                                // The configuration error is recorded first, then rethrown to the
                                // caller. Inside the LogMessage methods it ends up in their empty
                                // catch.
                                throw;
                            }
                            finally
                            {
                                // This removal matches the added handler because delegates compare
                                // equal when they have the same target and method.
                                AppDomain.CurrentDomain.AssemblyResolve -=
                                    new ResolveEventHandler(CurrentDomain_AssemblyResolve);
                            }
                        }
                    }
                }
                return writer;
            }
        }

        public static void LogError(string category, string message)
        {
            LogMessage(category, TraceEventType.Error, message);
        }

        public static void LogError(string category, string format, params object[] args)
        {
            LogMessage(category, TraceEventType.Error, format, args);
        }

        public static void LogError(string category, Exception e)
        {
            LogMessage(category , TraceEventType.Error, "{0}\nStack Trace: {1}", e.Message, e.StackTrace);
        }

        /// <summary>
        /// When always is true, the entry bypasses the shouldLog switch.
        /// </summary>
        public static void LogError(string category, Exception e, bool always)
        {
            if (!always)
            {
                LogMessage(category, TraceEventType.Error, "{0}\nStack Trace: {1}", e.Message, e.StackTrace);
            }
            else
            {
                LogMessageAlways(category, TraceEventType.Error,
                    String.Format("{0}\nStack Trace: {1}", e.Message, e.StackTrace));
            }
        }
        
        public static void LogWarning(string category, string message)
        {
            LogMessage(category, TraceEventType.Warning, message);
        }

        public static void LogWarning(string category, string format, params object[] args)
        {
            LogMessage(category, TraceEventType.Warning, format, args);
        }
        
        public static void LogInfo(string category, string message)
        {
            LogMessage(category, TraceEventType.Information, message);
        }

        public static void LogInfo(string category, string format, params object[] args)
        {
            LogMessage(category, TraceEventType.Information, format, args);
        }
        
        public static void LogVerbose(string category, string message)
        {
            LogMessage(category, TraceEventType.Verbose, message);
        }
        
        public static void LogVerbose(string category, string format, params object[] args)
        {
            LogMessage(category, TraceEventType.Verbose, format, args);
        }
        
        public static void LogMessage(string category, TraceEventType severity, string format, params object[] args)
        {
            // The text is formatted with the current culture before the enabled check, so
            // formatting runs even when logging is off.
            String message = String.Format(CultureInfo.CurrentCulture, format, args);
            LogMessage(category, severity, message);
        }
        
        public static void LogMessage(string category, TraceEventType severity, string message)
        {
            try
            {
                if (shouldLog)
                {
                    // Each entry carries exactly one category, with priority 1, event id 1, an
                    // empty title and no extended properties.
                    LogEntry entry = new LogEntry(message, new string[] { category }, 1, 1, severity, String.Empty, null);
                    Writer.Write(entry);
                }
            }
            catch {}
        }

        /// <summary>
        /// Writes regardless of shouldLog. Any failure, including a writer that cannot be created,
        /// is discarded.
        /// </summary>
        public static void LogMessageAlways(string category, TraceEventType severity, string message)
        {
            try
            {
                LogEntry entry = new LogEntry(message, new string[] { category }, 1, 1, severity, String.Empty, null);
                Writer.Write(entry);
            }
            catch { }
        }

        internal static void TryLogConfigurationFailure(ConfigurationErrorsException configurationException)
        {
            try
            {
                // Records the configuration error through Enterprise Library's default logging
                // event logger. Its own failures are swallowed, so the exception that Writer
                // rethrows is the one the caller sees.
                EnterpriseLibraryFactory.BuildUp<DefaultLoggingEventLogger>().LogConfigurationError(configurationException);
            }
            catch { }
        }
        private static Assembly CurrentDomain_AssemblyResolve
            (object sender, ResolveEventArgs args)
        {
            Assembly foundAssembly = null;
            string sAssemblyName = args.Name.Split(',')[0];
            Assembly[] loadedAssembliesArray =
             AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly asm in loadedAssembliesArray)
            {
                if (sAssemblyName == asm.FullName.Split(',')[0])
                {
                    foundAssembly = asm;
                    break;
                }
            }
            // Returns the first match in GetAssemblies order, or null when nothing matches, which
            // lets the resolve fail normally.
            return foundAssembly;
        }
    }
}
