/*
 * Lists the two box kinds, DATAROOM and PRIVACY, used by ListBoxesItem.Type.
 */
namespace Drabevex.Api.ApiPublic;

internal enum BoxType
{
    DATAROOM,
    PRIVACY
}
