namespace DRABEVEX.Services.Core.DTO.Json
{
    /*BOX_FOLDER_FILE\n
     *      Event values:\n
        0 - Generic change event - This event indicates change, which is mixed (including several changes mentioned below)\n
        FOLDER\n
        1 - create folder\n
        2 - delete folder\n
        3 - rename folder\n
        4 - move folder\n
        5 - download of all files in the folder\n
        FILE\n
        11 - create file in folder\n
        12 - delete file in folder\n
        13 - rename file in folder\n
        14 - move file in folder\n
        15 - lock file in folder\n
        16 - unlock file in folder\n
        17 - change data room option in folder\n
        18 - download/view of a file in folder\n
        19 - replace a file in a folder\n
        NOTES \n
        31 - create note in box\n
        32 - delete note in box\n
        33 - move note in box\n
        34 - renamed note in box\n
        35 - view note in box\n
        CHAT\n
        41 - add chat message to box\n
        42 - delete chat message\n
        43 - view chat message\n
        JOURNAL\n
        55 - view of journal in data room\n
        
        UNKNOWN events - included only to avoid deserializer exception\n
        If the event is larger then 10 and less then 31 the server logs in box access log, so there is no need to report to box access log\n
        Otherwise report to boxaccesslog
    */
    public enum NodeEvent
    {
        /// <summary>
        /// Also used for codes the enum does not know, so deserialization does not fail.
        /// </summary>
        UNKNOWN = 0,

        FOLDER_CREATE = 1,
        FOLDER_DELETE = 2,
        FOLDER_RENAME = 3,
        FOLDER_MOVE = 4,
        FOLDER_DL = 5,

        /// <summary>
        /// Per the comment above, codes 11 to 30 are logged in the box access log by the server, so
        /// the client does not report them.
        /// </summary>
        FILE_CREATE = 11,
        FILE_DELETE = 12,
        FILE_RENAME = 13,
        FILE_MOVE = 14,
        FILE_LOCK = 15,
        FILE_UNLOCK = 16,
        FILE_CHANGE_DR_OPT = 17,
        FILE_DL_VIEW = 18,
        FILE_REPLACE = 19,

        /// <summary>
        /// Codes from 31 up are reported to the box access log by the client.
        /// </summary>
        NOTE_CREATE = 31,
        NOTE_DELETE = 32,
        NOTE_MOVE = 33,
        NOTE_RENAME = 34,
        NOTE_DL_VIEW = 35,

        CHAT_ADD = 41,
        CHAT_DELETE = 42,
        CHAT_DL_VIEW = 43,

        JOURNAL_DL_VIEW = 55,

        /// <summary>
        /// Generic change value used by this client, separate from code 0.
        /// </summary>
        CHANGE_GENERIC = 100
    }
}
