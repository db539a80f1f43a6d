/*
 * Exception type that carries an HRESULT, so callers can catch already-exists failures separately.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultAlreadyExistsException : HResultErrorException
{
	public HResultAlreadyExistsException(HRESULT result) : base(result) { }
}
