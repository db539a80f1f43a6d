/*
 * Exception type that carries an HRESULT, so callers can catch cloud-path-not-found failures
 * separately.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultCloudPathNotFoundException : HResultErrorException
{
	public HResultCloudPathNotFoundException(HRESULT result) : base(result) { }
}
