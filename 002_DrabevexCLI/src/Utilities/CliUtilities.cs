/*
 * Strips already-handled CommandLineParser options from an argument array by reading the
 * OptionAttribute on the public instance properties of an options type T.
 * GetOptionAttributeArgsArray turns each attribute into dash-prefixed short and long forms.
 * RemoveParsedArgs then deletes those tokens, plus the following value for non-bool options.
 */
using System.Reflection;
using CommandLine;

namespace Drabevex.CLI.Utilities;

public static class CliUtilities
{
    public static string[] RemoveParsedArgs<T>(string[] args)
    {
        var props = GetOptionAttributeArgsArray<T>();
        var listOfArgs = new List<string>(args);
        foreach (var (_, itemType, shortName, longName) in props)
        {
            var arr = new List<string>();
            if (!string.IsNullOrEmpty(shortName))
                arr.Add(shortName);
            if (!string.IsNullOrEmpty(longName))
                arr.Add(longName);

            foreach (var itemCommand in arr)
            {
                // Example: with a string option whose long name is "path" and a bool option
                // "force", ["--path", "x", "--force", "rest"] becomes ["rest"]. Only exact tokens
                // match, so "--path=x" stays, and only the first occurrence of each form is
                // removed.
                var index = listOfArgs.IndexOf(itemCommand);
                if (index != -1)
                    listOfArgs.RemoveRange(index, itemType == typeof(bool) ? 1 : 2);
            }
        }

        return listOfArgs.ToArray();
    }

    public static (string propertyName, Type type, string shortName, string longName)[] GetOptionAttributeArgsArray<T>()
    {
        var outputProps = new List<(string propertyName, Type type, string shortName, string longName)>();

        var props = GetPropertiesWithAttribute<T, OptionAttribute>();
        foreach (var propertyInfo in props)
        {
            var attr = propertyInfo.GetCustomAttribute<OptionAttribute>();
            if (attr != null)
                outputProps.Add((
                    propertyInfo.Name,
                    propertyInfo.PropertyType,
                    string.IsNullOrEmpty(attr.ShortName) ? string.Empty : "-" + attr.ShortName,
                    string.IsNullOrEmpty(attr.LongName) ? string.Empty : "--" + attr.LongName));
        }

        // Sorting by property name fixes the order in which removals happen.
        return outputProps.OrderBy(p => p.propertyName).ToArray();
    }

    private static IEnumerable<PropertyInfo> GetPropertiesWithAttribute<TClass, TAttribute>()
        where TAttribute : Attribute
    {
        return typeof(TClass).GetProperties(BindingFlags.Instance | BindingFlags.Public)
            .Where(p => p.GetCustomAttributes(typeof(TAttribute), true).Length > 0);
    }
}
