/*
 * Exception type that carries an HRESULT, so callers can catch illegal-state failures separately.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultIllegalStateException : HResultErrorException
{
	public HResultIllegalStateException(HRESULT result) : base(result) { }
}
