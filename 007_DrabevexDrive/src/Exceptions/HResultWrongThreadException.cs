/*
 * Exception type that carries an HRESULT, so callers can catch wrong-thread failures separately.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultWrongThreadException : HResultErrorException
{
	public HResultWrongThreadException(HRESULT result) : base(result) { }
}
