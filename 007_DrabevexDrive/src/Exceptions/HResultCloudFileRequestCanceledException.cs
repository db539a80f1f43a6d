/*
 * Exception type that carries an HRESULT, so callers can catch canceled cloud-file requests
 * separately.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultCloudFileRequestCanceledException : HResultErrorException
{
	public HResultCloudFileRequestCanceledException(HRESULT result) : base(result) { }
}
