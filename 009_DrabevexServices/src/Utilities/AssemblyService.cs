using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Drabevex.Contracts.Services;

namespace Drabevex.Services.Utilities;

public class AssemblyService : IAssemblyService
{
  public Version GetAppVersion(Assembly assembly)
  {
    // An assembly without a version yields 0.0.0.0.
    return assembly.GetName().Version ?? new Version(0, 0, 0, 0);
  }

  public string GetAssemblyInformationalVersion(Assembly assembly)
  {
    try
    {
      // Indexing [0] throws when the attribute is missing, which lands in the catch below.
      var version = ((AssemblyInformationalVersionAttribute)assembly
        .GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false)[0]).InformationalVersion
        .Split('+');
      return version.FirstOrDefault()!; // 1.0.0 from 1.0.0+branch, ! since we use our given version, which does not have a plus
    }
    catch (Exception)
    {
      // The debugger stops only when one is attached; otherwise the fallback is returned without a
      // trace.
      if (Debugger.IsAttached)
        Debugger.Break();
      return "0.0.0.0";
    }
  }

  public string GetAssemblyCompanyAttribute(Assembly assembly)
  {
    try
    {
      return ((AssemblyCompanyAttribute)assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false)[0])
        .Company;
    }
    catch (Exception)
    {
      if (Debugger.IsAttached)
        Debugger.Break();
      return "Unknown AG";
    }
  }

  public string GetAssemblyCopyrightAttribute(Assembly assembly)
  {
    try
    {
      return ((AssemblyCopyrightAttribute)assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0])
        .Copyright;
    }
    catch (Exception)
    {
      if (Debugger.IsAttached)
        Debugger.Break();
      return "No Copyright";
    }
  }

  public string GetAssemblyMetadata(Assembly assembly, string key = "GitHash")
  {
    try
    {
      AssemblyMetadataAttribute? attribute =
        assembly.GetCustomAttributes<AssemblyMetadataAttribute>().FirstOrDefault(a => a.Key == key);
      return attribute?.Value!;
    }
    catch (Exception)
    {
      if (Debugger.IsAttached)
        Debugger.Break();
      return "DEFAULT-GITCOMMIT_SHORT_SHA";
    }
  }

  public Version GetCurrentExecutingAssemblyVersion()
  {
    return GetAppVersion(Assembly.GetExecutingAssembly());
  }

  public string GetParentDirectoryOfExecutingAssembly()
  {
    string? codeBase = typeof(AssemblyService).Assembly.Location;
    string? directoryPath = Path.GetDirectoryName(codeBase);
    return directoryPath!;
  }

  internal static string GetFullpathGitVersionFile()
  {
    var solutionDirectoryPath = string.Empty;

    var dir = new DirectoryInfo(AppContext.BaseDirectory);
    // The loop climbs to the file system root and overwrites the match each time, so the topmost
    // directory with a .sln file wins; if none has one, the first path segment stays empty.
    while (dir != null)
    {
      // doesn't work with debugger, starts search from somewhere else (application base directory)
      // debugger caches the current assembly version and doesn't update it with an actual innerloop rebuild

      if (dir.GetFiles("*.sln", SearchOption.TopDirectoryOnly).Length > 0)
      {
        solutionDirectoryPath = dir.FullName;
      }

      dir = dir.Parent!;
    }

    return Path.Join(solutionDirectoryPath, "Drabevex.Services", "git_short_hash.tmp");
  }
}
