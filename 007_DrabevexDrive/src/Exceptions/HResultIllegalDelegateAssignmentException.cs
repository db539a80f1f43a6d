/*
 * Exception type that carries an HRESULT, so callers can catch illegal delegate assignments
 * separately.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultIllegalDelegateAssignmentException : HResultErrorException
{
	public HResultIllegalDelegateAssignmentException(HRESULT result) : base(result) { }
}
