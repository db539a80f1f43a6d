/*
 * Pairs a BoxStatus with an Exception so a box query hands back its status and any error in one
 * object.
 */
using System;
using DRABEVEX.Services.Core.Objects;

namespace DRABEVEX.Services.Drabevex.Services
{
    public class QueryBoxAsyncArgs
    {
        public BoxStatus BoxStatus { get; set; }
        public Exception Error { get; set; }

        public QueryBoxAsyncArgs(BoxStatus boxStatus, Exception error)
        {
            this.BoxStatus = boxStatus;
            this.Error = error;
        }
    }
}
