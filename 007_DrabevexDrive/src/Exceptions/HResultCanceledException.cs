/*
 * Exception type that carries an HRESULT, so callers can catch canceled operations separately.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultCanceledException : HResultErrorException
{
	public HResultCanceledException(HRESULT result) : base(result) { }
}
