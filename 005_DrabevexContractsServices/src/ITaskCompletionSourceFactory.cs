/*
 * Declares a generic factory that returns a TaskCompletionSource for any result type T.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Drabevex.Contracts.Services;

public interface ITaskCompletionSourceFactory
{
    TaskCompletionSource<T> Create<T>();
}
