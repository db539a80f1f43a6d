namespace Drabevex.Contracts.Constants;

public static class ApplicationConstants
{
    /// <summary>
    /// Match timeout for regular expressions (the same second RestApiService uses).
    /// </summary>
    public static readonly TimeSpan DEFAULT_REGEX_TIMEOUT = TimeSpan.FromMilliseconds(1000);
}
