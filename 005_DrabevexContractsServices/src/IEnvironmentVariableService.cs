/*
 * Wraps environment access: reading a variable from the default or a given target, and reading one
 * variable across targets as a dictionary. It also resolves special folders and exposes the user
 * name, OS version, bitness and newline.
 */
namespace Drabevex.Contracts.Services;

public interface IEnvironmentVariableService
{
    string GetVariable(string variableName);
    string GetVariable(string variableName, EnvironmentVariableTarget scope);
    /// <summary>
    /// Returns the variable's value per target as a dictionary keyed by EnvironmentVariableTarget.
    /// </summary>
    IDictionary<EnvironmentVariableTarget, string> GetVariableByScope(string variableName);
    string GetFolderPath(Environment.SpecialFolder folder);
    
    string UserName { get; }
    Version OSVersion { get; }
    bool Is64BitOperatingSystem { get; }
    string NewLine { get; }
}
