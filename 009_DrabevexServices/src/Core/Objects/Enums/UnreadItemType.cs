/*
 * Kinds of unread box items, with fixed values 0 to 2.
 */
namespace DRABEVEX.Services.Core.Objects.Enums
{
    public enum UnreadItemType
    {
        Chat = 0,
        Note = 1,
        File = 2
    }
}
