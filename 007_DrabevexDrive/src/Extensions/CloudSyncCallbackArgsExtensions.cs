/*
 * Adds ToJson to callback event args; it returns the args' ToString() result unchanged.
 */
using System.Text.Json;
using Drabevex.Drive.Services;

namespace Drabevex.Drive.Extensions;

public static class CloudSyncCallbackArgsExtensions
{
	public static string ToJson<T>(this CloudSyncCallbackEventArgs<T> args) where T : struct =>
		args.ToString();
}
