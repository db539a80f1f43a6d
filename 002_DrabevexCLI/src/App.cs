/*
 * Turns command-line arguments into one verb command run and returns its exit code. Global
 * switches are parsed first and stored statically. The UI culture is set from configuration or the
 * language switch. The remaining arguments are then parsed against the verb types, and the command
 * resolved for the parsed options type runs. On parse failure, DisplayHelp tries a chain of
 * handlers in order; each returns false once it has written output, which ends the chain, and
 * default error help prints only if none of them fired.
 */
using System.Globalization;
using CommandLine;
using CommandLine.Text;
using Drabevex.CLI.Commands;
using Drabevex.CLI.Contracts;
using Drabevex.CLI.Services;
using Drabevex.CLI.Utilities;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Drabevex.CLI;

internal class App
{
	private readonly ILogger<App> _logger;
	private readonly IConfiguration _appConfig;

	public const string CliAppName = "drabevex-cli";

	/// <summary>
	/// Set on every Run and handed to the command's FuncRun, so commands see the global switches.
	/// </summary>
	private static GlobalSwitches _globalSwitches;

	/// <summary>
	/// Used twice: as the parser's verb list, and scanned by HandleCliCommandHelp to match a verb
	/// name against the first argument.
	/// </summary>
	internal static readonly IEnumerable<Type> VerbCommandTypes = [
         typeof(DriveCleanupCommand),
         typeof(JumpToWebCommand)
     ];

	public App(ILogger<App> logger, IConfiguration appConfig)
	{
		_logger = logger;
		_appConfig = appConfig;
	}

	public int Run(string[] args)
	{
		// Setting up language
		var language = _appConfig.GetValue<string>("DOTNET_CLI_UI_LANGUAGE");
		// remainingArgs holds the input without the global switches; only it reaches the verb
		// parser and the help handlers.
		var (resultGlobal, remainingArgs) = GlobalSwitches.HandleGlobalSwitches(args, out _globalSwitches, out _);

		if (resultGlobal.Tag == ParserResultType.Parsed && resultGlobal.Value.Language is not null)
		{
			language = resultGlobal.Value.Language;
		}

		CultureInfo ci = CultureInfo.CurrentUICulture;

		try
		{
			if (!string.IsNullOrWhiteSpace(language))
			{
				ci = new CultureInfo(language);
			}

			// Applied after the configured or parsed language, so a non-empty switch value wins.
			// An unknown culture name throws, and the catch falls back to the current UI culture.
			if (!string.IsNullOrWhiteSpace(_globalSwitches.Language))
			{
				ci = new CultureInfo(_globalSwitches.Language);
			}
		}
		catch (Exception ex)
		{
			_logger.LogError(ex, "Miss-Configuration for the current CultureInfo!");
			ci = CultureInfo.CurrentUICulture;
		}

		CultureInfo.CurrentCulture = ci;
		CultureInfo.CurrentUICulture = ci;

		// Setting up the parser
		var parser = new Parser(config =>
		{
			config.EnableDashDash = true;
			config.AutoHelp = true;
			config.AutoVersion = true;
			config.ParsingCulture = ci;
			// Null stops the library printing its own help, leaving all output to DisplayHelp.
			config.HelpWriter = null;
		});

		var result = parser.ParseArguments(remainingArgs, [..VerbCommandTypes]);
		var ret = 0;

		result
		 .WithParsed
		 (obj =>
		 {
			 // The command is looked up by the parsed options type, and the parsed object is
			 // passed to it as its options.
			 var command = Program.Resolve<ICliCommand>(obj.GetType());
			 ret = command.FuncRun((ICliCommand)obj, _globalSwitches);
		 })
		 .WithNotParsed
		 (errs =>
		 {
			 DisplayHelp(parser, remainingArgs, resultGlobal, result, errs);
			 // No arguments ask for the overview, as help and version do.
			 ret = errs.IsHelp() || errs.IsVersion() || remainingArgs.Length == 0 ? 0 : 1;
		 });

		return ret;
	}

	/// <summary>
	/// Order matters: for example, "verb -h" passes the version and no-args checks, then is
	/// answered by HandleCliCommandHelp before root help is considered.
	/// </summary>
	internal static void DisplayHelp<T>(Parser parser, string[] args, ParserResult<GlobalSwitches> resultGlobal, ParserResult<T> result, IEnumerable<Error> errs)
	{
		// Handle --version
		if (!HandleCliVersion(errs)) return;

		// Handle no args (show global options and verbs)
		if (!HandleCliInfo(args, result)) return;

		// Handle cmd -h
		if (!HandleCliCommandHelp(args, errs)) return;

		// Handle root --help
		if (!HandleCliHelp(args, resultGlobal, result, errs)) return;

		// Default fallback
		var helpText = HelpText.AutoBuild(result, h =>
		{
			h.Copyright = string.Empty;
			h.AutoHelp = parser.Settings.AutoHelp;
			h.AutoVersion = parser.Settings.AutoVersion;
			return HelpText.DefaultParsingErrorsHandler(result, h);
		}, e => e);

		Console.Out.WriteLine(helpText);
	}

	private static bool HandleCliVersion(IEnumerable<Error> errs)
	{
		if (errs.Any(e => e.Tag == ErrorType.VersionRequestedError))
		{
			var header = HelpTextService.GetHeadline();
			Console.Out.WriteLine(header);
			// The full headline goes to standard output, and the part matched by the version
			// pattern goes to standard error.
			Console.Error.WriteLine(RegExGenerated.RegExVersion().Match(header));
			return false;
		}

		return true;
	}

	private static bool HandleCliInfo<T>(string[] args, ParserResult<T> result)
	{
		if (args.Length != 0) return true;

		var helpText = HelpText.AutoBuild(result, h =>
		{
			h.AutoHelp = false;
			h.AutoVersion = false;
			h.AdditionalNewLineAfterOption = false;
			h.AddPreOptionsLine(HelpTextService.GetAsciiArt(false));
			h.AddPreOptionsLine(Environment.NewLine);
			h.AddPreOptionsLine(HelpTextService.GetUsage());
			return HelpText.DefaultParsingErrorsHandler(result, h);
		}, e => e);

		Console.Out.WriteLine(helpText);
		return false;
	}

	private static bool HandleCliCommandHelp(string[] args, IEnumerable<Error> errs)
	{
		foreach (var verbCommandType in VerbCommandTypes)
		{
			var verbName = verbCommandType.GetCustomAttribute<VerbAttribute>()?.Name;

			// args[0] is safe within DisplayHelp, because HandleCliInfo has already handled empty
			// arguments.
			if (verbName != args[0])
			{
				continue;
			}

			// Verb help fires on a help request, or when the verb is the only argument and help
			// was asked for. Otherwise the loop stops and root help is checked.
			if (!(errs.Any(e => e.Tag == ErrorType.HelpRequestedError)
				|| (args.Length == 1 && (errs.Any(e => e.Tag == ErrorType.HelpVerbRequestedError) || errs.IsHelp())))
			)
			{
				break;
			}

			var baseType = typeof(CliCommandBase<>).MakeGenericType(verbCommandType);
			// Called as a static method on the closed generic base for this verb, with the verb
			// name as its argument.
			var helpText = baseType.GetMethod("GetHelpTextUsage")?.Invoke(null, [verbName]);
			Console.Out.Write(helpText);
			return false;
		}

		return true;
	}

	private static bool HandleCliHelp<T>(string[] args, ParserResult<GlobalSwitches> resultGlobal, ParserResult<T> result, IEnumerable<Error> errs)
	{
		// Same test as verb help. It is reached when no verb matched the first argument or that
		// verb's help test failed.
		if (!(errs.Any(e => e.Tag == ErrorType.HelpRequestedError) || (args.Length == 1 && (errs.Any(e => e.Tag == ErrorType.HelpVerbRequestedError) || errs.IsHelp()))))
		{
			return true;
		}

		var rootHelp = new StringBuilder();
		rootHelp.AppendLine(HelpTextService.GetHeadline());
		rootHelp.AppendLine(HelpTextService.GetCopyright());
		rootHelp.AppendLine();
		rootHelp.AppendLine(HelpTextService.GetDescription());
		rootHelp.AppendLine(HelpTextService.GetUsage());

		if (resultGlobal is not null)
		{
			rootHelp.AppendLine(HelpTextService.GetGlobalSwitches(resultGlobal));
		}

		rootHelp.AppendLine(HelpTextService.GetCommandListVerbs(result));

		Console.Out.Write(rootHelp.ToString());
		return false;
	}

}
