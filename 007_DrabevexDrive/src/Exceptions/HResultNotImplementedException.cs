/*
 * Exception type that carries an HRESULT, so callers can catch not-implemented failures
 * separately.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultNotImplementedException : HResultErrorException
{
	public HResultNotImplementedException(HRESULT result) : base(result) { }
}
