/*
 * This is the base exception for the HRESULT subtypes here. It keeps the failing HRESULT in the
 * init-only Hresult property, where catch handlers can inspect it.
 */
using Vanara.PInvoke;

namespace Drabevex.Drive.Exceptions;

public class HResultErrorException : Exception
{
	/// <summary>
	/// See https://learn.microsoft.com/en-us/windows/win32/cfapi/error-handling
	/// and https://learn.microsoft.com/en-us/windows/win32/api/cfapi/
	/// </summary>
	public HResultErrorException(HRESULT result)
	{
		Hresult = result;
	}

	public HRESULT Hresult
	{
		get;
		init;
	}
}
