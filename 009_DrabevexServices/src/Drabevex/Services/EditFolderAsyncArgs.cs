/*
 * Outcome of a folder edit: a bool Result and an Exception, both fixed at construction.
 */
using System;

namespace DRABEVEX.Services.Drabevex.Services
{
    public class EditFolderAsyncArgs
    {
        public bool Result { get; set; }
        public Exception Error { get; set; }

        public EditFolderAsyncArgs(bool result, Exception ex)
        {
            this.Error = ex;
            this.Result = result;
        }
    }
}
