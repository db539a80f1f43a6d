/*
 * Exception type that carries an HRESULT, so callers can catch no-interface failures separately.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultNoInterfaceException : HResultErrorException
{
	public HResultNoInterfaceException(HRESULT result) : base(result) { }
}
