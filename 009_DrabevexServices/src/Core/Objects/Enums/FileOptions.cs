/*
 * File handling options; None is zero and therefore the default value.
 */
namespace DRABEVEX.Services.Core.Objects.Enums
{
    public enum FileOptions
    {
        None,
        WATERMARK,
        READONLY
    }
}
