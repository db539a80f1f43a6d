/*
 * Exception type that carries an HRESULT, so callers can catch cloud-file-not-found failures
 * separately.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultCloudFileNotFoundException : HResultErrorException
{
	public HResultCloudFileNotFoundException(HRESULT result) : base(result) { }
}
