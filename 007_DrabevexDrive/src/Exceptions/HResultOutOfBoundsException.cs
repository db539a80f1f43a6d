/*
 * Exception type that carries an HRESULT, so callers can catch out-of-bounds failures separately.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultOutOfBoundsException : HResultErrorException
{
	public HResultOutOfBoundsException(HRESULT result) : base(result) { }
}
