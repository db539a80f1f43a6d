/*
 * Exception type that carries an HRESULT, so callers can catch class-not-available failures
 * separately.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultClassNotAvailableException : HResultErrorException
{
	public HResultClassNotAvailableException(HRESULT result) : base(result) { }
}
