/*
 * Internal holder keeping the target PrivacyBox2 and BoxFolder, the BoxNote and its
 * CreateNoteAsyncCallback together as one object; the constructor takes the folder before the
 * note.
 */
using DRABEVEX.Services.Core.Objects;

namespace DRABEVEX.Services.Drabevex.Services
{
    internal class CreateNoteAsyncState
    {
        public PrivacyBox2 SelectedBox { get; set; }
        public BoxNote Note { get; set; }
        public CreateNoteAsyncCallback Callback { get; set; }
        public BoxFolder SelectedFolder { get; set; }

        public CreateNoteAsyncState(PrivacyBox2 selectedBox, BoxFolder selectedFolder, BoxNote note, CreateNoteAsyncCallback callback)
        {
            this.SelectedBox = selectedBox;
            this.Note = note;
            this.SelectedFolder = selectedFolder;
            this.Callback = callback;
        }
    }
}
