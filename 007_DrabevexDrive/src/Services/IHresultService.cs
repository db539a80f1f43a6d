using Vanara.PInvoke;

namespace Drabevex.Drive.Services;

public interface IHresultService
{
	/// <summary>
	/// Subscribers get the HRESULT plus the caller's line, file and message; line defaults to -1.
	/// </summary>
	delegate void ThrowHResultHandler(HRESULT result, int? line, string file, string message);
	event ThrowHResultHandler HResultHandler;
	/// <summary>
	/// Throw an exception if the method result indicates an error
	/// </summary>
	/// <param name="result">The result of the method call</param>
	/// <returns>The result</returns>
	HRESULT Check_HResult(HRESULT result, int? line = -1, string file = null, string message = null);
}
