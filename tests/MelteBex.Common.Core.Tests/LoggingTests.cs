/*
 * Tests how the Logger singleton hands messages to its observers, and what TextFileLogger writes
 * to disk. RecordingLogger turns each call into one string, so a test can compare a whole sequence
 * of delivered messages. LoggerTests clears the singleton's observers before and after every test,
 * because xUnit builds a new class instance per test and disposes it afterwards.
 * TextFileLoggerTests gives each test a fresh temporary path, disposes the logger and then reads
 * the file back line by line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using MelteBex.Common.Core.Logging;
using Xunit;

namespace MelteBex.Common.Core.Tests
{
    /// <summary>
    /// An observer that records what it is handed.
    /// </summary>
    internal sealed class RecordingLogger : ILogger, IDisposable
    {
        /// <summary>
        /// Each entry is the message type followed by the other arguments, joined by single spaces,
        /// e.g. "Warning two obj"; a logged object is printed through its ToString.
        /// </summary>
        public readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Set by Dispose, so tests can see that unregistering an observer disposes it.
        /// </summary>
        public bool IsDisposed;

        public void LogMessage(string message, LogMessageType messageType)
        {
            Messages.Add(messageType + " " + message);
        }

        public void LogMessage(string message, LogMessageType messageType, object loggedObject)
        {
            Messages.Add(messageType + " " + message + " " + loggedObject);
        }

        /// <summary>
        /// Only the exception's Message is kept, not its stack trace, so expected strings such as
        /// "Error obj boom" stay fixed.
        /// </summary>
        public void LogMessage(LogMessageType messageType, object loggedObject, Exception exception)
        {
            Messages.Add(messageType + " " + loggedObject + " " + exception.Message);
        }

        public void LogMessage(string message, LogMessageType messageType, object loggedObject, Exception exception)
        {
            Messages.Add(messageType + " " + message + " " + loggedObject + " " + exception.Message);
        }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }

    /// <summary>
    /// Every test that uses the Logger singleton stays in this class, so none runs in parallel
    /// with another, and each leaves the logger with no observers.
    /// </summary>
    public class LoggerTests : IDisposable
    {
        /// <summary>
        /// Runs before each test: drops observers left by earlier tests and sets the Debug level,
        /// under which the tests expect Debug, Information, Warning and Error messages all to be
        /// delivered.
        /// </summary>
        public LoggerTests()
        {
            Logger.Instance.UnregisterAllObservers();
            Logger.Instance.SetLoggingLevel(LogDetailLevel.Debug);
        }

        public void Dispose()
        {
            Logger.Instance.UnregisterAllObservers();
        }

        [Fact]
        public void EachOverloadReachesEveryObserverOnce()
        {
            var first = new RecordingLogger();
            var second = new RecordingLogger();
            var exception = new InvalidOperationException("boom");

            Logger.Instance.RegisterObserver(first);
            // Registering the same observer twice must still deliver each message to it once, as
            // the expected list for first shows.
            Logger.Instance.RegisterObserver(first);
            Logger.Instance.RegisterObserver(second);
            Logger.Instance.LogMessage("one", LogMessageType.Information);
            Logger.Instance.LogMessage("two", LogMessageType.Warning, "obj");
            Logger.Instance.LogMessage(LogMessageType.Error, "obj", exception);
            Logger.Instance.LogMessage("four", LogMessageType.Debug, "obj", exception);

            // The overload without a message yields "Error obj boom": the type, the logged object,
            // then the exception's Message.
            var expected = new[] { "Information one", "Warning two obj", "Error obj boom", "Debug four obj boom" };
            Assert.Equal(expected, first.Messages);
            Assert.Equal(expected, second.Messages);
        }

        [Fact]
        public void DetailLevelFiltersMessageTypes()
        {
            var observer = new RecordingLogger();
            Logger.Instance.RegisterObserver(observer);

            // At Standard the Information message is dropped, while Warning and Error pass.
            Logger.Instance.SetLoggingLevel(LogDetailLevel.Standard);
            Logger.Instance.LogMessage("info", LogMessageType.Information);
            Logger.Instance.LogMessage("warning", LogMessageType.Warning);
            Logger.Instance.LogMessage("error", LogMessageType.Error);
            Assert.Equal(new[] { "Warning warning", "Error error" }, observer.Messages);

            observer.Messages.Clear();
            Logger.Instance.SetLoggingLevel(LogDetailLevel.Debug);
            Logger.Instance.LogMessage("debug", LogMessageType.Debug);
            Logger.Instance.LogMessage("info", LogMessageType.Information);
            Assert.Equal(new[] { "Debug debug", "Information info" }, observer.Messages);
        }

        [Fact]
        public void UnregisteringRemovesAndDisposesObservers()
        {
            var first = new RecordingLogger();
            var second = new RecordingLogger();
            var third = new RecordingLogger();
            Logger.Instance.RegisterObserver(first);
            Logger.Instance.RegisterObserver(second);
            Logger.Instance.RegisterObserver(third);

            Logger.Instance.UnregisterObserver(first);
            // The Error message reaches second and third but not first, which has already been
            // disposed.
            Logger.Instance.LogMessage("after one", LogMessageType.Error);
            Assert.True(first.IsDisposed);
            Assert.Empty(first.Messages);
            Assert.Single(second.Messages);

            // Unregistering all disposes the rest, and the later message reaches nobody, so each
            // list keeps its single earlier entry.
            Logger.Instance.UnregisterAllObservers();
            Logger.Instance.LogMessage("after all", LogMessageType.Error);
            Assert.True(second.IsDisposed && third.IsDisposed);
            Assert.Single(second.Messages);
            Assert.Single(third.Messages);
        }
    }

    public class TextFileLoggerTests
    {
        /// <summary>
        /// Every file line is expected to start with a space, then an ISO-style date and time to
        /// the second with a T, then another space.
        /// </summary>
        private const string Stamp = @"^ \d{4}-\d{2}-\d{2}T\d{2}:\d{2}:\d{2} ";

        private static string NewPath()
        {
            // The GUID folder keeps tests apart, and the "sub" folder under it does not exist yet,
            // so the logger must create missing folders.
            return Path.Combine(Path.GetTempPath(), "MelteBexTests", Guid.NewGuid().ToString(), "sub", "test.log");
        }

        [Fact]
        public void WritesEachOverloadIntoMissingFolderOnDispose()
        {
            var path = NewPath();
            var exception = new InvalidOperationException("boom");

            // The file is read only after the using block ends, because lines are expected to be
            // written on disposal.
            using (var logger = new TextFileLogger(path))
            {
                logger.LogMessage("one", LogMessageType.Information);
                logger.LogMessage("two", LogMessageType.Warning, "obj");
                logger.LogMessage(LogMessageType.Error, "obj", exception);
                logger.LogMessage(LogMessageType.Debug, "obj", exception);
                logger.LogMessage("five", LogMessageType.Error, "obj", exception);
                logger.LogMessage("six", LogMessageType.Debug, null, exception);
            }

            var lines = File.ReadAllLines(path);
            Assert.Equal(6, lines.Length);
            Assert.Matches(Stamp + @"\[Information\] : one$", lines[0]);
            Assert.Matches(Stamp + @"\[Warning\] : two obj$", lines[1]);
            // An Error line without a message holds the exception's Message, the object and a
            // trailing space; the Debug line below puts the exception's full ToString text in that
            // last slot.
            Assert.Matches(Stamp + @"\[Error\] : boom obj $", lines[2]);
            Assert.Matches(Stamp + @"\[Debug\] : boom obj " + Regex.Escape(exception.ToString()) + "$", lines[3]);
            Assert.Matches(Stamp + @"\[Error\] : five obj boom$", lines[4]);
            // A null logged object leaves an empty slot, hence the two spaces between "six" and
            // the exception text.
            Assert.Matches(Stamp + @"\[Debug\] : six  " + Regex.Escape(exception.ToString()) + "$", lines[5]);
        }

        [Fact]
        public void AppendKeepsEarlierLinesAndCreateStartsAfresh()
        {
            var path = NewPath();

            // Create starts the file empty, the default mode then appends a second line, and a
            // later Create leaves only "third".
            using (var logger = new TextFileLogger(path, FileMode.Create))
            {
                logger.LogMessage("first", LogMessageType.Error);
            }

            using (var logger = new TextFileLogger(path))
            {
                logger.LogMessage("second", LogMessageType.Error);
            }

            Assert.Equal(2, File.ReadAllLines(path).Length);

            using (var logger = new TextFileLogger(path, FileMode.Create))
            {
                logger.LogMessage("third", LogMessageType.Error);
            }

            Assert.EndsWith("third", Assert.Single(File.ReadAllLines(path)));
        }

        [Fact]
        public void DeniedPathFallsBackToDefaultFolder()
        {
            var deniedPath = Path.Combine(Path.GetTempPath(), "MelteBexTests", Guid.NewGuid() + ".log");
            // A directory sitting at the log file's path means the file cannot be opened there,
            // which forces the fallback.
            Directory.CreateDirectory(deniedPath);

            // Start as on a first run, before the default log folder exists.
            if (Directory.Exists(Logger.DefaultLogFileFolderPath) && Directory.GetFileSystemEntries(Logger.DefaultLogFileFolderPath).Length == 0)
            {
                // The default folder is removed only when it is empty, so the logger must create
                // it and no existing logs are lost.
                Directory.Delete(Logger.DefaultLogFileFolderPath);
            }

            // There is no using block here: Dispose is called explicitly, so LogFilePath can still
            // be read afterwards, where it names the fallback file.
            var logger = new TextFileLogger(deniedPath);
            logger.LogMessage("fallback", LogMessageType.Error);
            logger.Dispose();

            try
            {
                Assert.Equal(Logger.DefaultLogFileFolderPath, Path.GetDirectoryName(logger.LogFilePath));
                Assert.EndsWith("fallback", Assert.Single(File.ReadAllLines(logger.LogFilePath)));
            }
            finally
            {
                // The fallback file is deleted even when an assertion fails, since it sits in the
                // shared default folder.
                File.Delete(logger.LogFilePath);
            }
        }
    }
}
