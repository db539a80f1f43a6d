namespace Drabevex.CLI.Contracts;

/// <summary>
/// A verb: CommandLineParser fills one instance with the parsed options, and the instance of the
/// same type that the host builds runs it.
/// </summary>
public interface ICliCommand
{
    int FuncRun(ICliCommand options, GlobalSwitches globalSwitches);
}
