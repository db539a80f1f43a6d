/*
 * Supported UI languages; None, at zero, is the default value.
 */
namespace DRABEVEX.Services.Enums
{
    public enum CultureInfoKey { None, EN, DE, FR, IT }
}
