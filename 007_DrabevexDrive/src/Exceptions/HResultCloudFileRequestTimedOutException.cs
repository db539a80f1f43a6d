/*
 * Exception type that carries an HRESULT, so callers can catch timed-out cloud-file requests
 * separately.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultCloudFileRequestTimedOutException : HResultErrorException
{
	public HResultCloudFileRequestTimedOutException(HRESULT result) : base(result) { }
}
