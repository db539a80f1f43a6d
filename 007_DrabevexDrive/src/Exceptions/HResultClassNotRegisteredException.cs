/*
 * Exception type that carries an HRESULT, so callers can catch class-not-registered failures
 * separately.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultClassNotRegisteredException : HResultErrorException
{
	public HResultClassNotRegisteredException(HRESULT result) : base(result) { }
}
