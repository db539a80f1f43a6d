/*
 * Builds Serilog loggers that split events into separate rolling files under one folder, and wraps
 * them and console/debug output as Microsoft.Extensions.Logging loggers. GetSerilogLogger caches
 * one Serilog logger per folder path, and SerilogLogger turns that cached instance into an
 * ILogger. Events are routed by the exact text of their message template, so callers must log the
 * API-call and traffic messages with those literal templates for them to reach api.txt or
 * traffic.txt.
 */
using System.Text;
using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Events;
using Serilog.Templates;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace Drabevex.Tray.Factories;

internal static class DrabevexLoggerFactory
{
    private const string DEFAULT_LOGGER_NAME = "DRABEVEX";

    private const string SERILOGGER_EXPRESSIONTEMPLATE_TIMESTAMP =
        "[{@t:yyyy-MM-dd HH:mm:ss.fff} {@l:u3}] ";
    /// <summary>
    /// Used for errors.txt, it writes the full exception, including its stack trace, on the line
    /// after the message, and prints the Scope property before the message only when that property
    /// exists.
    /// </summary>
    private const string SERILOGGER_EXPRESSIONTEMPLATE_ERROR_AND_DEBUG =
        "[{@t:yyyy-MM-dd HH:mm:ss.fff} {@l:u3}] {#if Scope is not null}{Scope} {#end}{@m:lj}{#if @x is not null}\n{@x}{#end}\n";
    /// <summary>
    /// Used for log.txt, it prints only the exception's type, so stack traces appear only in
    /// errors.txt.
    /// </summary>
    private const string SERILOGGER_EXPRESSIONTEMPLATE_LOG =
        "[{@t:yyyy-MM-dd HH:mm:ss.fff} {@l:u3}] {#if Scope is not null}{Scope} {#end}{@m:lj}{#if @x is not null}\nType of Exception: {TypeOf(@x)}{#end}\n";
    /// <summary>
    /// The PREFIX property that both routed templates carry is left out here, so api.txt lines
    /// start with the server.
    /// </summary>
    private const string SERILOGGER_EXPRESSIONTEMPLATE_REST_API_CALLS =
        "[{@t:yyyy-MM-dd HH:mm:ss.fff} {@l:u3}] {Server} {HttpVerb} {Endpoint}{Query} {DurationInMs}ms\n";
    /// <summary>
    /// Both traffic templates share this layout. Parts whose property is absent are dropped, so a
    /// FileId event prints "F:id" and no box, folder or name, while a box/folder event prints B:,
    /// D: and the quoted name.
    /// </summary>
    private const string SERILOGGER_EXPRESSIONTEMPLATE_SYNC_ACTIVITIES =
        "[{@t:yyyy-MM-dd HH:mm:ss.fff} {@l:u3}] {UserId} on {Server} {Direction} {#if BoxId is not null}B:{BoxId} {#end}{#if FolderId is not null}D:{FolderId} {#end}{#if FileName is not null}'{FileName}' {#end}{#if FileId is not null}F:{FileId} {#end}with {FileSizeInBytes}bytes\n";

    /// <summary>
    /// Keyed by the exact path string, so two spellings of one folder give two loggers writing the
    /// same files, which the shared: true sinks allow.
    /// </summary>
    private static readonly Dictionary<string, Serilog.Core.Logger> DictionaryLogger = [];

    internal static Serilog.Core.Logger GetSerilogLogger(string pathToLogFolder)
    {
        // Returning the cached logger keeps repeated calls from building new sinks over files that
        // are already open.
        if (DictionaryLogger.TryGetValue(pathToLogFolder, out var storedLogger))
            return storedLogger;

        var pathToDebugLogfile = Path.Join(pathToLogFolder, "debug.txt");
        var pathToMainLogfile = Path.Join(pathToLogFolder, "log.txt");
        var pathToErrorLogfile = Path.Join(pathToLogFolder, "errors.txt");
        var pathToApiLogfile = Path.Join(pathToLogFolder, "api.txt");
        var pathToSyncLogfile = Path.Join(pathToLogFolder, "traffic.txt");

        // Routing works as follows. log.txt gets Information and above, minus the three API and
        // traffic templates. errors.txt has no filter, so an Error event with any template lands
        // there too. api.txt rolls monthly and traffic.txt keeps 365 files, where the others keep
        // 99. Every file also rolls at 5 MB.
        var logger = new LoggerConfiguration()
            .WriteTo.Logger(lc =>
                lc.Filter.ByExcluding((LogEvent le) => MessageTemplate_Equals(le, "{PREFIX} {Server} {HttpVerb} {Endpoint}{Query} {DurationInMs}ms") || MessageTemplate_Equals(le, "{PREFIX} {UserId} on {Server} {Direction} B:{BoxId} D:{FolderId} F:'{FileName}' with {FileSizeInBytes}bytes") || MessageTemplate_Equals(le, "{PREFIX} {UserId} on {Server} {Direction} {FileId} with {FileSizeInBytes}bytes"))
                .WriteTo.File(
                    new ExpressionTemplate(
                        template: SERILOGGER_EXPRESSIONTEMPLATE_LOG),
                    path: pathToMainLogfile,
                    restrictedToMinimumLevel: LogEventLevel.Information,
                    fileSizeLimitBytes: (1024 * 1024 * 5), // 5 MB
                    shared: true,
                    rollOnFileSizeLimit: true,
                    retainedFileCountLimit: 99,
                    rollingInterval: RollingInterval.Day,
                    encoding: Encoding.UTF8)
            )
            .WriteTo.File(
                new ExpressionTemplate(
                    template: SERILOGGER_EXPRESSIONTEMPLATE_ERROR_AND_DEBUG),
                path: pathToErrorLogfile,
                restrictedToMinimumLevel: LogEventLevel.Error,
                fileSizeLimitBytes: (1024 * 1024 * 5), // 5 MB
                shared: true,
                rollOnFileSizeLimit: true,
                retainedFileCountLimit: 99,
                rollingInterval: RollingInterval.Day,
                encoding: Encoding.UTF8)
            .WriteTo.Logger((lc) =>
                lc.Filter.ByIncludingOnly((LogEvent le) => MessageTemplate_Equals(le, "{PREFIX} {Server} {HttpVerb} {Endpoint}{Query} {DurationInMs}ms"))
                    .WriteTo.File(
                        new ExpressionTemplate(
                            template: SERILOGGER_EXPRESSIONTEMPLATE_REST_API_CALLS),
                        path: pathToApiLogfile,
                        restrictedToMinimumLevel: LogEventLevel.Information,
                        fileSizeLimitBytes: (1024 * 1024 * 5), // 5 MB
                        shared: true,
                        rollOnFileSizeLimit: true,
                        retainedFileCountLimit: 99,
                        rollingInterval: RollingInterval.Month,
                        encoding: Encoding.UTF8))
            .WriteTo.Logger((lc) =>
                lc.Filter.ByIncludingOnly((LogEvent le) => MessageTemplate_Equals(le, "{PREFIX} {UserId} on {Server} {Direction} B:{BoxId} D:{FolderId} F:'{FileName}' with {FileSizeInBytes}bytes") || MessageTemplate_Equals(le, "{PREFIX} {UserId} on {Server} {Direction} {FileId} with {FileSizeInBytes}bytes"))
                    .WriteTo.File(
                        new ExpressionTemplate(
                            template: SERILOGGER_EXPRESSIONTEMPLATE_SYNC_ACTIVITIES),
                        path: pathToSyncLogfile,
                        restrictedToMinimumLevel: LogEventLevel.Information,
                        fileSizeLimitBytes: (1024 * 1024 * 5), // 5 MB
                        shared: true,
                        rollOnFileSizeLimit: true,
                        retainedFileCountLimit: 365,
                        rollingInterval: RollingInterval.Day,
                        encoding: Encoding.UTF8))
            .CreateLogger();

        DictionaryLogger.TryAdd(pathToLogFolder, logger);
        return logger;
    }
    /// <summary>
    /// Each call creates a new factory with Information as the minimum level, one-line console
    /// output with colours and debug output, under the DRABEVEX category.
    /// </summary>
    internal static ILogger SimpleConsoleLogger()
    {
        return LoggerFactory
            .Create(builder => builder
                .SetMinimumLevel(LogLevel.Information)
                .AddSimpleConsole(options =>
                {
                    /// <summary>
                    /// timestamp here is not the same as
                    /// in logs to file. The time value is not displayed in
                    /// the console but rather in the log to file. Leave the
                    /// timestamp option as is.
                    /// </summary>
                    options.SingleLine = true;
                    options.UseUtcTimestamp = true;
                    options.TimestampFormat = "yyyy-MM-dd HH:mm:ss:fff ";
                    options.IncludeScopes = false;
                    // Enabled forces colour escape codes even when console output is redirected.
                    options.ColorBehavior = Microsoft.Extensions.Logging.Console.LoggerColorBehavior.Enabled;
                })
                .AddDebug())
            .CreateLogger(DEFAULT_LOGGER_NAME);
    }

    /// <summary>
    /// Each call creates a factory that passes every level down to Trace and prints entries over
    /// several lines with their scopes, under the Tracer category.
    /// </summary>
    internal static ILogger TracerLogger()
    {
        return LoggerFactory
            .Create(builder => builder
                .SetMinimumLevel(LogLevel.Trace)
                .AddSimpleConsole(options =>
                {
                    /// <summary>
                    /// timestamp here is not the same as
                    /// in logs to file. The time value is not displayed in
                    /// the console but rather in the log to file. Leave the
                    /// timestamp option as is.
                    /// </summary>
                    options.SingleLine = false;
                    options.UseUtcTimestamp = true;
                    options.TimestampFormat = "INVALID_INVALID ";
                    options.IncludeScopes = true;
                    options.ColorBehavior = Microsoft.Extensions.Logging.Console.LoggerColorBehavior.Enabled;
                })
                .AddDebug()
            )
             .CreateLogger("Tracer");
    }

    /// <summary>
    /// Each call builds a new LoggerFactory, but the Serilog logger under it is the cached one for
    /// that folder, so every wrapper writes to the same files.
    /// </summary>
    internal static ILogger SerilogLogger(string pathToLogFolder)
    {
        return new LoggerFactory().AddSerilog(GetSerilogLogger(pathToLogFolder)).CreateLogger(DEFAULT_LOGGER_NAME);
    }


    /// <summary>
    /// This compares the template text, not the rendered message, so property values never affect
    /// routing. Logging "{PREFIX} {Server} {HttpVerb} {Endpoint}{Query} {DurationInMs}ms" with any
    /// arguments matches the API filter, but the same text with one more space does not, because
    /// the comparison is an exact ordinal equality.
    /// </summary>
    private static bool MessageTemplate_Equals(LogEvent logEvent, string expectedText)
    {
        return logEvent.MessageTemplate.Text != null && logEvent.MessageTemplate.Text == expectedText;
    }

    /// <summary>
    /// StartsWith(string) compares using the current culture, unlike the ordinal equality check
    /// above.
    /// </summary>
    private static bool MessageTemplate_StartWith(LogEvent logEvent, string prefix)
    {
        return logEvent.MessageTemplate.Text != null && logEvent.MessageTemplate.Text.StartsWith(prefix);
    }

    /// <summary>
    /// EndsWith(string) also compares using the current culture. Like the other helpers, it returns
    /// false for a null template text instead of throwing.
    /// </summary>
    private static bool MessageTemplate_EndsWith(LogEvent logEvent, string postfix)
    {
        return logEvent.MessageTemplate.Text != null && logEvent.MessageTemplate.Text.EndsWith(postfix);
    }
}
