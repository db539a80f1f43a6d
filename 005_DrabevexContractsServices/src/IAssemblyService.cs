using System.Reflection;


namespace Drabevex.Contracts.Services; 

public interface IAssemblyService
{
    Version GetAppVersion(Assembly assembly);
    string GetAssemblyInformationalVersion(Assembly assembly);
    string GetAssemblyCompanyAttribute(Assembly assembly);
    string GetAssemblyCopyrightAttribute(Assembly assembly);
    /// <summary>
    /// The metadata key defaults to "GitHash" when the caller omits it.
    /// </summary>
    string GetAssemblyMetadata(Assembly assembly, string key = "GitHash");
    Version GetCurrentExecutingAssemblyVersion();
    string GetParentDirectoryOfExecutingAssembly();
}
