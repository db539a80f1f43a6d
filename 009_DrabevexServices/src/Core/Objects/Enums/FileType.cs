/*
 * Kinds of box items and file extensions. Values are implicit and run from 0 in declaration order,
 * so inserting a member renumbers every later one. NOTE carries the display name "BOX NOTE".
 */
using System.ComponentModel.DataAnnotations;

namespace DRABEVEX.Services.Core.Objects.Enums
{
    public enum FileType
    {
        FOLDER,
        [Display(Name = "BOX NOTE")] NOTE,
        PDF,
        EXE,
        ZIP,
        CSS,
        ISO,
        HTML,
        TXT,
        JS,
        XLS,
        XLSX,
        PPT,
        PPTX,
        DOC,
        DOCX,
        CPP,
        JAVA,
        XML,
        AVI,
        BMP,
        FLV,
        GIF,
        JPEG,
        JPG,
        MP3,
        MP4,
        MPG,
        PNG,
        PSD,
        RAR,
        WAV
    }
}
