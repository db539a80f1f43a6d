/*
 * Exception type that carries an HRESULT, so callers can catch changed-state failures separately.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultChangedStateException : HResultErrorException
{
	public HResultChangedStateException(HRESULT result) : base(result) { }
}
