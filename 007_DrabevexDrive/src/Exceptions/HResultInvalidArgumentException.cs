/*
 * Exception type that carries an HRESULT, so callers can catch invalid-argument failures
 * separately.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultInvalidArgumentException : HResultErrorException
{
	public HResultInvalidArgumentException(HRESULT result) : base(result) { }
}
