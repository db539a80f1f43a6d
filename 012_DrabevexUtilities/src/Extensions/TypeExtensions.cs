namespace Drabevex.Utilities.Extensions;

public static class TypeExtensions
{
    /// <summary>
    /// Checks if a given <see cref="Type"/> is nullable or not.
    /// </summary>
    /// <param name="type">Any given <see cref="Type"/>.</param>
    /// <returns>True if the type is nullable. Else returns false.</returns>
    public static bool IsTypeNullable(Type type) => IsNullable(type);

    /// <summary>
    /// Reference types count as nullable. A value type counts only as Nullable&lt;T&gt;, so int is
    /// false, int? and string are true.
    /// </summary>
    public static bool IsNullable(this Type type) => !type.IsValueType || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);
}
