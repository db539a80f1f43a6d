using System.Reflection;
using System.Text;
using CommandLine;
using Drabevex.L10N;

namespace Drabevex.CLI.Services;

/// <summary>
/// The texts of the help output. Static, because the minimal host that shows help registers no
/// services.
/// </summary>
public static class HelpTextService
{
    private static readonly Assembly CliAssembly = typeof(HelpTextService).Assembly;

    private static string L10N(TranslationKeysAsEnum key) => LocalizationResourceManager.GetL10NString(key);

    /// <summary>
    /// Name and version, separated by a space, so the version can be matched on its own.
    /// </summary>
    public static string GetHeadline()
    {
        // The file version is preferred, with the assembly version as fallback. With neither, the
        // headline is the app name followed by a trailing space.
        var version = CliAssembly.GetCustomAttribute<AssemblyFileVersionAttribute>()?.Version
                      ?? CliAssembly.GetName().Version?.ToString();
        return $"{App.CliAppName} {version}";
    }

    public static string GetCopyright()
    {
        return CliAssembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright ?? string.Empty;
    }

    public static string GetDescription()
    {
        return $"{L10N(TranslationKeysAsEnum.CLI_HELPDESCRIPTIONTITLE)}:{Environment.NewLine}  {L10N(TranslationKeysAsEnum.CLI_DESCRIPTION)}{Environment.NewLine}";
    }

    public static string GetUsage()
    {
        return $"{L10N(TranslationKeysAsEnum.CLI_HELPUSAGETITLE)}:{Environment.NewLine}  {App.CliAppName} [options] <command> [command-options]{Environment.NewLine}";
    }

    public static string GetAsciiArt(bool withHeadline)
    {
        var art = new AsciiArtService().Current;
        // The art and the headline are joined with no separator, so the headline begins exactly
        // where the art text ends.
        return withHeadline ? art + GetHeadline() : art;
    }

    public static string GetGlobalSwitches(ParserResult<GlobalSwitches> resultGlobal)
    {
        var sb = new StringBuilder();
        sb.AppendLine($"{L10N(TranslationKeysAsEnum.CLI_HELPOPTIONSTITLE)}:");
        sb.AppendLine($"  {L10N(TranslationKeysAsEnum.CLI_OPTION_LANGUAGE)}");
        // The alignment -12 pads the switch text to twelve characters so every description starts
        // in the same column; "--help" (6 characters) gets 6 spaces.
        sb.AppendLine($"  {L10N(TranslationKeysAsEnum.CLI_OPTION_VERSION_INFORMATION),-12}{L10N(TranslationKeysAsEnum.CLI_VERSIONOPTIONDESCRIPTION)}");
        sb.AppendLine($"  {"--help",-12}{L10N(TranslationKeysAsEnum.CLI_HELPOPTIONDESCRIPTION)}");
        return sb.ToString();
    }

    public static string GetCommandListVerbs<T>(ParserResult<T> result)
    {
        var sb = new StringBuilder();
        sb.AppendLine($"{L10N(TranslationKeysAsEnum.CLI_HELPCOMMANDSTITLE)}:");
        foreach (var verb in App.VerbCommandTypes.Select(t => t.GetCustomAttribute<VerbAttribute>()!))
        {
            // Verb names are padded to 16 characters, so "jump-to-web" (11 characters) gets 5
            // spaces before its help text.
            sb.AppendLine($"  {verb.Name,-16}{verb.HelpText}");
        }

        return sb.ToString();
    }
}
