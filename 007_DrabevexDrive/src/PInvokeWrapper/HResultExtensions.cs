using Drabevex.Drive.Services;
using Vanara.PInvoke;

namespace Drabevex.PInvokeWrapper;

public static class HResultExtensions
{
    /// <summary>
    /// Always throws the typed exception HresultService maps the result to.
    /// </summary>
    public static void Throw_HResultException(this HRESULT result) => HresultService.Throw_HResultException(result);
}
