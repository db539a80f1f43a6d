/*
 * Pairs an uploaded Item with the reply's correlation id.
 */
#nullable disable
namespace Drabevex.Api.ApiPublic;

internal class UploadItemResponse
{
    public string CorrelationId { get; set; }
    public Item Item { get; set; }
}
