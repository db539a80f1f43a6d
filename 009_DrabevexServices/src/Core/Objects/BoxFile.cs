/*
 * Display-ready views of a stored file. Raw fields are stored as they are set, and computed
 * properties derive the extension, a readable size and a local date string. DRFileStatus maps its
 * "option" text to the FileOptions enum and back.
 */
using System;
using DRABEVEX.Services.Core.Objects.Enums;
using FileOptions = DRABEVEX.Services.Core.Objects.Enums.FileOptions;
using System.Xml.Serialization;

namespace DRABEVEX.Services.Core.Objects
{
    public class BoxFile
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Author { get; set; }
        public string AuthorId { get; set; }
        public string ParentId { get; set; }
        public long CreateDateLong { get; set; }
        public string Size { get; set; }        
        public string NodeId { get; set; }
        public bool IsOwner { get; set; }
        public bool HasRead { get; set; }
        public string Path { get; set; }
        public string FileKey {get; set;}
        public string Iv {get; set;}
        public int AccessedCount { get; set; }
        public string Extension {
			get {
				// Takes the text after the last dot, so "a.tar.gz" gives "gz". A name without a
				// dot, or one that ends in a dot, gives an empty string, and a null Name throws.
				if (Name.LastIndexOf ('.') == -1)
					return string.Empty;
				else
					return Name.Substring (Name.LastIndexOf ('.') + 1);
			}
        }
		public string LengthFormatted {
			get {
				// Size must be numeric text. It is divided by 1024 until it drops below 1024 or
				// reaches GB: "1572864" becomes 1536, then 1.5, giving "1.5 MB".
				string[] sizes = {"B", "KB", "MB", "GB"};
				double len = double.Parse(Size);
				int order = 0;
				while (len >= 1024 && order + 1 < sizes.Length) {
					order ++;
					len = len/1024;
				}
				return String.Format("{0:0.##} {1}", len, sizes[order]);
			}
		}
		public string CreateDateFormatted{
			get{
				// CreateDateLong is read as milliseconds since the Unix epoch in UTC, then shifted
				// to the machine's local time zone.
				DateTime utcDateTime = new DateTime (1970,1,1,0,0,0,System.DateTimeKind.Utc);
				DateTime localDateTime = utcDateTime.AddMilliseconds (CreateDateLong).ToLocalTime ();

				System.Globalization.CultureInfo currentCulture = new System.Globalization.CultureInfo("pt-BR");
				return localDateTime.ToString("d", currentCulture) + "  " + localDateTime.ToString("HH:mm");
			}
		}
        public bool HasNotification { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class DRFileStatus
    {
        [System.Runtime.Serialization.DataMember(Name="convert")]
        public string ConverstionStatus { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "option")]        
        public string DROption {get;set;}

        public FileOptions Option {
            get {
                if(DROption == null)
                    return FileOptions.None;
                
                // Parses by enum name or numeric text, and an unknown name throws
                // ArgumentException. The setter writes the name back.
                return (FileOptions)Enum.Parse(typeof(FileOptions), DROption);
            }
            set {
                DROption = Convert.ToString(value);
            }

        }
    }
}
