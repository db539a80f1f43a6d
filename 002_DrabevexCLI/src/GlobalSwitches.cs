using CommandLine;
using Drabevex.CLI.Utilities;

namespace Drabevex.CLI;

/// <summary>
/// Switches that apply to every verb. They are parsed and taken out of the arguments before the
/// verbs are parsed.
/// </summary>
public class GlobalSwitches
{
    [Option('l', "language")]
    public string? Language { get; set; }

    public static (ParserResult<GlobalSwitches> result, string[] remainingArgs) HandleGlobalSwitches(string[] args, out GlobalSwitches globalSwitches, out IEnumerable<Error> errors)
    {
        var parser = new Parser(config =>
        {
            // Verbs and their options are left for the verb parser.
            config.IgnoreUnknownArguments = true;
            config.AutoHelp = false;
            config.AutoVersion = false;
            config.HelpWriter = null;
        });
        var result = parser.ParseArguments<GlobalSwitches>(args);
        globalSwitches = result.Value ?? new GlobalSwitches();
        errors = result.Errors ?? [];
        // A switch without its value (for example "-l" as the last argument) sets nothing; the
        // arguments are then left as they are for the verb parser to report.
        return (result, globalSwitches.Language is null ? args : CliUtilities.RemoveParsedArgs<GlobalSwitches>(args));
    }
}
