/*
 * Creates a new, uncompleted TaskCompletionSource of the requested result type.
 */
using Drabevex.Contracts.Services;

namespace Drabevex.Services.Utilities;

public class TaskCompletionSourceFactory : ITaskCompletionSourceFactory
{
	public TaskCompletionSource<T> Create<T>()
	{
		return new TaskCompletionSource<T>();
	}
}
