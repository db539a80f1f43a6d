namespace DRABEVEX.Services.Core.DTO.Json
{
    /*BOX\n
     * 
        1 - create\n
        2 - delete\n
        3 - modifyUser\n
        4 - changeDefDataPermission\n
        5 - close\n
        6 - reopen\n
        7 - rename\n
        8 - togo - move to the deleted\n
        9 - download - last download or view event\n
        */
    public enum BoxEvent
    {
        /// <summary>
        /// Numeric values must match the server's box event codes.
        /// </summary>
        CREATE = 1,
        DELETE = 2,
        MODIFY_USER = 3,
        CHANGE_DEFAULT_PERM = 4,
        CLOSE = 5,
        REOPEN = 6,
        RENAME = 7,
        TO_DR = 8,
        DONWLOAD = 9,
        /// <summary>
        /// Value 10 is a generic box change event.
        /// </summary>
        CHANGE_GENERIC = 10
    }
}
