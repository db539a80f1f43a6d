/*
 * Event payload reporting upload progress by upload ID. The short constructor sets only Progess
 * and UploadID; the long one also sets the box ID, a Type, bytes transferred and a nullable total.
 */
using System;

namespace DRABEVEX.Services.CoreEventArgs
{
    public class UploadProgressEventArgs : EventArgs
    {
        /// <summary>
        /// The setter is internal, so handlers outside this assembly can read the value but not
        /// change it.
        /// </summary>
        public int Progess { get; internal set; }
        public string UploadID { get; set; }
        public string BoxID { get; set; }
        public Type type { get; set; }
        public long byteTransfer { get; set; }
        public long? totalTransfer { get; set; }

        public UploadProgressEventArgs(int Progress, string UploadID)
        {
            this.Progess = Progress;
            this.UploadID = UploadID;
        }

        public UploadProgressEventArgs(int Progress, string UploadID, string boxID, Type type, long byteTransfer, long? totalTransfer)
        {
            this.Progess = Progress;
            this.UploadID = UploadID;
            this.BoxID = boxID;
            this.type = type;
            this.byteTransfer = byteTransfer;
            this.totalTransfer = totalTransfer;
        }
    }
}
