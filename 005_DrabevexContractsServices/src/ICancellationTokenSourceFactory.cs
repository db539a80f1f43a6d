/*
 * Creates cancellation token sources, either without a timeout or with a given one.
 */
namespace Drabevex.Contracts.Services;

public interface ICancellationTokenSourceFactory
{
    CancellationTokenSource Create();

    CancellationTokenSource Create(TimeSpan timeout);
}
