/*
 * Converts an object to a requested type. It prefers the target type's own TryParse when one
 * accepts the source type, and otherwise falls back to a plain cast. The TryParse lookup uses
 * reflection once per pair of target and source type. The result is cached in a concurrent
 * dictionary, null included, so later calls for the same pair skip the search.
 */
using System.Collections.Concurrent;
using System.Reflection;

namespace Drabevex.Utilities.System;

public static class TypeCastUtilities
{
    private static readonly ConcurrentDictionary<(Type TypeTarget, Type TypeSource), MethodInfo?> TryParseCache = new();
    public static T SafeCast<T>(object parameter)
    {
        ArgumentNullException.ThrowIfNull(parameter, nameof(parameter));
        T returnValue;

        var tryParse = GetTryParseMethod(typeof(T), parameter.GetType());
        if (tryParse != null)
        {
            // args[1] is the slot for the out parameter. Invoke writes the parsed value back into
            // this array, which is why the value is read from args after the call.
            var args = new[] { parameter, null };
            bool success = tryParse.Invoke(null, args) is true;
            if (success is not true)
            {
                throw new InvalidOperationException($"The type '{typeof(T)}' offers a TryParse method but the input parameter of type '{parameter.GetType()}' does not return a valid object!");
            }
            returnValue = (T)args[1]!;
        }
        else
        {
            // With no matching TryParse this is an ordinary cast or unboxing, so incompatible
            // types throw InvalidCastException. For example, a boxed int requested as long fails
            // here.
            returnValue = (T)parameter;
        }
        return returnValue;
    }
        
    private static MethodInfo? GetTryParseMethod(Type typeTarget, Type typeSource)
    {
        return TryParseCache.GetOrAdd((typeTarget, typeSource), mi =>
        {
            foreach (var method in mi.TypeTarget.GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.Name == "TryParse" && m.ReturnType == typeof(bool)))
            {
                var parameters = method.GetParameters();
                // A method matches only if it has exactly two parameters: the first must be
                // exactly the source type and the second an out parameter of the target type. For
                // example, int.TryParse(string, out int) matches for a string input, while
                // overloads with format or provider parameters are skipped.
                if (parameters.Length == 2 && parameters[0].ParameterType == mi.TypeSource && parameters[1].IsOut && parameters[1].ParameterType == mi.TypeTarget.MakeByRefType())
                {
                    return method;
                }
            }
            return null;
        });
    }
}
