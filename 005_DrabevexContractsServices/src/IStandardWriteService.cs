/*
 * Exposes two get-only TextWriter targets, one named Out and one named Log.
 */
namespace Drabevex.Contracts.Services;

public interface IStandardWriteService
{
    TextWriter Out { get; }
    TextWriter Log { get; }
}
