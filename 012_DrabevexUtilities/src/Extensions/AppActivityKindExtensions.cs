using Drabevex.Contracts.Enums;

namespace Drabevex.Utilities.Extensions;

/// <summary>
/// Upload, Download, Send and Receive are the only activities counted as traffic.
/// </summary>
public static class AppActivityKindExtensions
{
    /// <summary>
    /// Returns True if the operation is some kind of network traffic operation
    /// </summary>
    public static bool IsTraffic(this AppActivityKind activity) =>
        activity is
            AppActivityKind.Upload or
            AppActivityKind.Download or
            AppActivityKind.Send or
            AppActivityKind.Receive;
}
