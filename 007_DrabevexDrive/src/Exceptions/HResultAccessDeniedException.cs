/*
 * Exception type that carries an HRESULT, so callers can catch access-denied failures separately.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultAccessDeniedException : HResultErrorException
{
	public HResultAccessDeniedException(HRESULT result) : base(result) { }
}
