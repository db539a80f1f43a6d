/*
 * Looks up environment variables and a few system facts. Variable and folder lookups go through
 * replaceable delegates that fall back to the static Environment methods. GetVariable without a
 * scope searches Process, then User, then Machine, and stops at the first value that is not null
 * or whitespace. SetCustomConfiguration swaps in other delegates, and the Func properties pick
 * them up on every later call.
 */
using Drabevex.Contracts.Services;

namespace Drabevex.Utilities.System;

public class EnvironmentVariableService : IEnvironmentVariableService
{
    /// <summary>
    /// Stays null until SetCustomConfiguration supplies a delegate. FuncGetEnvironmentVariable
    /// reads it on each call, so a replacement takes effect at once.
    /// </summary>
    private Func<string, EnvironmentVariableTarget,string>? _funcGetEnvironmentVariable;

    private Func<Environment.SpecialFolder, string>? _funcGetFolderPath;

    // Custom method for testing purposes only
    internal void SetCustomConfiguration(
        Func<Environment.SpecialFolder, string>? getFolderPath = null,
        Func<string, EnvironmentVariableTarget,string>? getEnvironmentVariable = null)
    {
        // A null argument leaves the current delegate in place. This lets one delegate be replaced
        // without touching the other, and it also means null does not restore the Environment
        // default.
        if (getFolderPath != null)
        {
            _funcGetFolderPath = getFolderPath;
        }
        if (getEnvironmentVariable != null)
        {
            _funcGetEnvironmentVariable = getEnvironmentVariable;
        }
    }

    internal Func<string, EnvironmentVariableTarget, string> FuncGetEnvironmentVariable => _funcGetEnvironmentVariable ?? Environment.GetEnvironmentVariable;
    internal Func<Environment.SpecialFolder, string> FuncGetFolderPath => _funcGetFolderPath ?? Environment.GetFolderPath;

    public string? GetVariable(string variableName)
    {
        // Example: if the Process value is "  " and the User value is "x", whitespace counts as
        // missing and "x" is returned. If all three scopes are blank, the Machine result is
        // returned as it is, possibly null or blank.
        var value = FuncGetEnvironmentVariable.Invoke(variableName, EnvironmentVariableTarget.Process);

        if (string.IsNullOrWhiteSpace(value))
        {
            value = FuncGetEnvironmentVariable.Invoke(variableName, EnvironmentVariableTarget.User);
        }

        if (string.IsNullOrWhiteSpace(value))
        {
            value = FuncGetEnvironmentVariable.Invoke(variableName, EnvironmentVariableTarget.Machine);
        }

        return value;
    }

    public string? GetVariable(string variableName, EnvironmentVariableTarget scope)
    {
        return FuncGetEnvironmentVariable.Invoke(variableName, scope);
    }
    /// <summary>
    /// Builds one entry per EnvironmentVariableTarget value and uses no fallback between scopes. A
    /// scope where the variable is unset maps to null rather than being left out.
    /// </summary>
    public IDictionary<EnvironmentVariableTarget,string?> GetVariableByScope(string variableName)
    {
        var returnValue = new Dictionary<EnvironmentVariableTarget, string?>();

        foreach (EnvironmentVariableTarget target in Enum.GetValues(typeof(EnvironmentVariableTarget)))
        {
            returnValue.Add(target,GetVariable(variableName, target));
        }

        return returnValue;
    }

    public string GetFolderPath(Environment.SpecialFolder folder)
    {
        return FuncGetFolderPath.Invoke(folder);
    }

    /// <summary>
    /// These properties read Environment directly, so SetCustomConfiguration has no effect on them.
    /// </summary>
    public string UserName => Environment.UserName;
    public Version OSVersion => Environment.OSVersion.Version;
    public bool Is64BitOperatingSystem => Environment.Is64BitOperatingSystem;
    public string NewLine => Environment.NewLine;
}
