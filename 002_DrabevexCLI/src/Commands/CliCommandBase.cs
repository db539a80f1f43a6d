using CommandLine;
using CommandLine.Text;
using Drabevex.CLI.Contracts;
using Drabevex.CLI.Services;

namespace Drabevex.CLI.Commands;

/// <summary>
/// Base of every verb: the parsed options object is handed to the host-built instance of the same
/// type, which runs it.
/// </summary>
public abstract class CliCommandBase<T> : ICliCommand where T : CliCommandBase<T>
{
    public int FuncRun(ICliCommand options, GlobalSwitches globalSwitches)
    {
        return Run((T)options, globalSwitches);
    }

    protected abstract int Run(T options, GlobalSwitches globalSwitches);

    /// <summary>
    /// The usage of one verb with its arguments and options; called by reflection for "verb --help".
    /// </summary>
    public static string GetHelpTextUsage(string verbName)
    {
        var result = new Parser(config => config.HelpWriter = null).ParseArguments<T>(["--help"]);
        return HelpText.AutoBuild(result, h =>
        {
            h.Heading = HelpTextService.GetHeadline();
            h.Copyright = string.Empty;
            h.AutoHelp = false;
            h.AutoVersion = false;
            h.AddPreOptionsLine($"{App.CliAppName} {verbName} [command-options]");
            return h;
        }, e => e).ToString() + Environment.NewLine;
    }
}
