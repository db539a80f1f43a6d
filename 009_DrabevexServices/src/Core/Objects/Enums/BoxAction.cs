namespace DRABEVEX.Services.Core.Objects.Enums
{
    public enum BoxAction
    {
        /// <summary>
        /// Folder Actions
        /// </summary>
        NEWFILE,
        NEWNOTE,
        CHANGES
    }
}
