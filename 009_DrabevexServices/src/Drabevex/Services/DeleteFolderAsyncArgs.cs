/*
 * Outcome of a folder deletion: a bool Result and an Exception, both set by the constructor.
 */
using System;

namespace DRABEVEX.Services.Drabevex.Services
{
    public class DeleteFolderAsyncArgs
    {
        public bool Result { get; set; }
        public Exception Error { get; set; }

        public DeleteFolderAsyncArgs(bool result, Exception ex)
        {
            this.Result = result;
            this.Error = ex;
        }
    }
}
