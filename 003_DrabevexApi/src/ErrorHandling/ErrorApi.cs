/*
 * Classic error shape whose Error and Payload strings serve as IApiError's Status and Description.
 */
namespace Drabevex.Api.ErrorHandling;

internal class ErrorApi : IApiError
{
    public string Error { get; set; }
    public string Payload { get; set; }
    string IApiError.Status => Error;
    string IApiError.Description => Payload;

    public override string ToString()
    {
        return $@"{nameof(Error)}: '{Error}', {nameof(Payload)}: '{Payload}'";
    }
}
