/*
 * Exception type that carries an HRESULT, so callers can catch illegal method calls separately.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultIllegalMethodCallException : HResultErrorException
{
	public HResultIllegalMethodCallException(HRESULT result) : base(result) { }
}
