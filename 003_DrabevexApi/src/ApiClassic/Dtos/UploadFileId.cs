/*
 * Holds two strings, Data and Id, with no behavior.
 */
#nullable disable
namespace Drabevex.Api.ApiClassic.Dtos;

public class UploadFileId
{
    public string Data { get; set; }
    public string Id { get; set; }
}
