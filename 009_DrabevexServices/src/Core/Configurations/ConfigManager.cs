/*
 * Static lookup of brand-dependent settings. AppClient fixes the product variant and Domain fixes
 * the environment key, and the getters turn those two values into titles, colors, INI section
 * names, server hosts, URLs, file names and registry names. Host getters walk a brand branch and
 * then an exact key match, returning an empty string when nothing matches, while the URL and name
 * getters always return text through a default arm. With AppClient set to SecureBox and Domain
 * returning sbb, each brand switch takes its SecureBox arm. Version is computed at runtime from
 * the assembly and cached once it yields text.
 */
using System;

namespace DRABEVEX.Services.Core.Configurations
{
    public class ConfigManager
    {
        /// <summary>
        /// Static readonly, so the brand cannot change after type initialization. Every AppClient
        /// test in this class follows this one value, though the two constants further down do not.
        /// </summary>
        public static readonly AppClientProductName AppClient = AppClientProductName.SecureBox;
        /// <summary>
        /// When true, DrabeVexDomain returns SamlDomain instead of the brand table.
        /// </summary>
        public static bool IsSAMLLoginEnabled = false;
        /// <summary>
        /// DrabeVexDomain hands this value back unchanged while IsSAMLLoginEnabled is true, so it
        /// has to hold the host before that flag is set; the other host getters never read it.
        /// </summary>
        public static string SamlDomain = "";
        /// <summary>
        /// Plain mutable statics with no brand logic; a value assigned at runtime is what later
        /// readers in the process get.
        /// </summary>
        public static bool DebugMode = false;
        public static string DecryptedFileExp = "~(secure)";
        public static string OfflinePassFile = "PTStore";
        public static string UserAgent = "Windows Productivity Tool App";

        /// <summary>
        /// Environment key that each host and URL table below matches, ignoring case. Being a
        /// getter over a literal it cannot be assigned, so switching environments means editing
        /// this literal.
        /// </summary>
        public static string Domain => "sbb";

        /// <summary>
        /// SecureBox takes its title from the AppOverlayIconKey constant instead of a literal, so
        /// changing that constant's value changes the title as well; unknown brands show the
        /// DRABEVEX title.
        /// </summary>
        public static string AppTitle
        {
            get
            {
                switch (AppClient)
                {
                    case AppClientProductName.DRABEVEX:
                        return "DRABEVEX";

                    case AppClientProductName.Brirenix:
                        return "Versiegelte Cloud";

                    case AppClientProductName.ucloud:
                        return "ucloud";

                    case AppClientProductName.SecureBox:
                        return AppOverlayIconKey;

                    default:
                        return "DRABEVEX";
                }
            }
        }
        /// <summary>
        /// Hex color strings: the DRABEVEX and default values have six digits and the other three
        /// have eight, so any parser of this value must accept both lengths.
        /// </summary>
        public static string AppColor
        {
            get
            {
                switch (AppClient)
                {
                    case AppClientProductName.DRABEVEX:
                        return "#00A82D";
                    case AppClientProductName.Brirenix:
                        return "#FFE20074";
                    case AppClientProductName.ucloud:
                        return "#FFB5152B";
                    case AppClientProductName.SecureBox:
                        return "#FF008FD3";
                    default:
                        return "#00A82D";
                }
            }
        }
        /// <summary>
        /// Brirenix keeps its own INI section names; every other brand shares the DRABEVEX ones, so
        /// renaming these breaks reading existing settings files.
        /// </summary>
        public static string IniHeaderGeneral
        {
            get
            {
                // For the fixed SecureBox brand this returns the IDGARD general section name.
                return (AppClient == AppClientProductName.Brirenix) ? "BRIRENIXGENERALSETTINGS" : "IDGARDGENERALSETTINGS";
            }
        }

        public static string IniHeaderProxy
        {
            get
            {
                // Uses the same brand test as IniHeaderGeneral, so both section names switch
                // together.
                return (AppClient == AppClientProductName.Brirenix) ? "BRIRENIXPROXYSETTINGS" : "IDGARDPROXYSETTINGS";
            }
        }

        /// <summary>
        /// Reads the version lazily from the assembly that defines ConfigManager and stores it in
        /// _version. A null or whitespace result is not kept, so the lookup runs again on the next
        /// read until it yields text.
        /// </summary>
        public static string Version { get {
            if (string.IsNullOrWhiteSpace(_version))
                _version = PT_Shared.PT_Utilities.GetAppVersion(System.Reflection.Assembly.GetAssembly(typeof(ConfigManager)));
            return _version;
        } }
        public static string DrabeVexDomain
        {
            get
            {
                // Checked before any brand table, so SAML overrides every brand and key; if
                // SamlDomain has not been filled in, the result is empty too.
                if (IsSAMLLoginEnabled)
                   return SamlDomain;
                                  


                // Stays empty when the brand has no entry for the current key, so callers receive
                // an empty host instead of an exception.
                string hostName = "";
                // Each key test is an exact match ignoring case, so live and live-privacy never
                // collide and the order of the else-if arms does not change the result.
                if (AppClient == AppClientProductName.DRABEVEX)
                {
                    if (Domain.Equals("live-privacy", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "portal.alpha.example";
                    }
                    else if (Domain.Equals("live", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my.vendor.example";
                    }
                    else if (Domain.Equals("qual", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-stage.vendor.example";
                    }
                    else if (Domain.Equals("qual-privacy", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "app-stage.alpha.example";
                    }
                    else if (Domain.Equals("test", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-test.vendor.example";
                    }
                    else if (Domain.Equals("test-privacy", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "app-test.alpha.example";
                    }
                }
                else if (AppClient == AppClientProductName.ucloud)
                {
                    // ucloud has no privacy keys, and its qual and test arms reuse the same stage
                    // and test hosts as DRABEVEX.
                    if (Domain.Equals("ucloud", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "app.beta.example";
                    }
                    else if (Domain.Equals("qual", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-stage.vendor.example";
                    }
                    else if (Domain.Equals("test", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-test.vendor.example";
                    }
                }
                else if (AppClient == AppClientProductName.Brirenix)
                {
                    // Brirenix adds its own production and tolly keys, and again its qual and test
                    // arms share the DRABEVEX stage and test hosts.
                    if (Domain.Equals("versiegelte-cloud", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "app.gamma.example";
                    }
                    else if (Domain.Equals("tolly", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "app-stage.gamma.example";
                    }
                    else if (Domain.Equals("qual", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-stage.vendor.example";
                    }
                    else if (Domain.Equals("test", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-test.vendor.example";
                    }
                }
                else if (AppClient == AppClientProductName.SecureBox)
                {
                    // SecureBox knows only sbb and bolly; with Domain fixed at sbb this is the arm
                    // that runs, giving the first host below.
                    if (Domain.Equals("sbb", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "app.delta.example";
                    }
                    else if (Domain.Equals("bolly", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "test.app.delta.example";
                    }
                }

                return hostName;
            }
        }

        /// <summary>
        /// Host for box events. It follows the same brand and Domain keys as DrabeVexDomain but
        /// some hosts differ, so the two tables must be edited separately.
        /// </summary>
        public static string BoxEventDomain
        {
            get
            {
                // This getter never reads IsSAMLLoginEnabled, so with SAML on, box events still go
                // to the brand table's host while DrabeVexDomain returns SamlDomain.
                string hostName = "";
                if (AppClient == AppClientProductName.DRABEVEX)
                {
                    // The six DRABEVEX keys give the same hosts as in DrabeVexDomain. The two
                    // tables differ only in the ucloud, Brirenix and SecureBox production, stage
                    // and test entries, never in the shared qual or test keys.
                    if (Domain.Equals("live-privacy", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "portal.alpha.example";
                    }
                    else if (Domain.Equals("live", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my.vendor.example";
                    }
                    else if (Domain.Equals("qual", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-stage.vendor.example";
                    }
                    else if (Domain.Equals("qual-privacy", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "app-stage.alpha.example";
                    }
                    else if (Domain.Equals("test", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-test.vendor.example";
                    }
                    else if (Domain.Equals("test-privacy", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "app-test.alpha.example";
                    }
                }
                else if (AppClient == AppClientProductName.ucloud)
                {
                    if (Domain.Equals("ucloud", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my.beta.example";
                    }
                    else if (Domain.Equals("qual", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-stage.vendor.example";
                    }
                    else if (Domain.Equals("test", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-test.vendor.example";
                    }
                }
                else if (AppClient == AppClientProductName.Brirenix)
                {
                    if (Domain.Equals("versiegelte-cloud", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "eventlog.gamma.example";
                    }
                    else if (Domain.Equals("tolly", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-stage.gamma.example";
                    }
                    else if (Domain.Equals("qual", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-stage.vendor.example";
                    }
                    else if (Domain.Equals("test", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-test.vendor.example";
                    }
                }
                else if (AppClient == AppClientProductName.SecureBox)
                {
                    // For SecureBox both sbb and bolly map to different hosts than in
                    // DrabeVexDomain, so the sbb run sends box events to a host other than its
                    // main one.
                    if (Domain.Equals("sbb", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "delta.example";
                    }
                    else if (Domain.Equals("bolly", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "test.delta.example";
                    }
                }

                return hostName;
            }
        }

        public static string WebSocketDomain
        {
            get
            {
                string hostName = string.Empty;
                if (AppClient == AppClientProductName.DRABEVEX)
                {
                    // These arms test live before live-privacy, the reverse of the other tables;
                    // because each match is exact, this ordering has no effect.
                    if (Domain.Equals("live", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "wss://my.vendor.example";
                    }
                    else if (Domain.Equals("live-privacy", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "wss://portal.alpha.example";
                    }
                    else if (Domain.Equals("qual", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "wss://my-stage.vendor.example";
                    }
                    else if (Domain.Equals("qual-privacy", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "wss://app-stage.alpha.example";
                    }
                    else if (Domain.Equals("test", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "wss://my-test.vendor.example";
                    }
                    else if (Domain.Equals("test-privacy", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "wss://app-test.alpha.example";
                    }
                }
                else if (AppClient == AppClientProductName.ucloud)
                {
                    if (Domain.Equals("ucloud", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "wss://my.beta.example";
                    }
                    else if (Domain.Equals("qual", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "wss://my-stage.vendor.example";
                    }
                    else if (Domain.Equals("test", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "wss://my-test.vendor.example";
                    }
                }
                else if (AppClient == AppClientProductName.Brirenix)
                {
                    if (Domain.Equals("versiegelte-cloud", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "wss://eventlog.gamma.example";
                    }
                    else if (Domain.Equals("tolly", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "wss://my-stage.gamma.example";
                    }
                    else if (Domain.Equals("qual", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "wss://my-stage.vendor.example";
                    }
                    else if (Domain.Equals("test", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "wss://my-test.vendor.example";
                    }
                }
                else if (AppClient == AppClientProductName.SecureBox)
                {
                    if (Domain.Equals("sbb", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "wss://delta.example";
                    }
                    else if (Domain.Equals("bolly", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "wss://test.delta.example";
                    }
                }

                return hostName;
            }
        }

        /// <summary>
        /// Matches BoxEventDomain for every brand and key except the Brirenix production key, which
        /// points to a different host. Like BoxEventDomain it ignores SAML and returns an empty
        /// string on no match.
        /// </summary>
        public static string ShareLinkDomain
        {
            get
            {
                string hostName = "";
                if (AppClient == AppClientProductName.DRABEVEX)
                {
                    // Values are bare host names with no scheme, unlike WebSocketDomain, so
                    // callers add the scheme themselves.
                    if (Domain.Equals("live", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my.vendor.example";
                    }
                    else if (Domain.Equals("live-privacy", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "portal.alpha.example";
                    }
                    else if (Domain.Equals("qual", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-stage.vendor.example";
                    }
                    else if (Domain.Equals("qual-privacy", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "app-stage.alpha.example";
                    }
                    else if (Domain.Equals("test", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-test.vendor.example";
                    }
                    else if (Domain.Equals("test-privacy", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "app-test.alpha.example";
                    }
                }
                else if (AppClient == AppClientProductName.ucloud)
                {
                    if (Domain.Equals("ucloud", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my.beta.example";
                    }
                    else if (Domain.Equals("qual", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-stage.vendor.example";
                    }
                    else if (Domain.Equals("test", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-test.vendor.example";
                    }
                }
                else if (AppClient == AppClientProductName.Brirenix)
                {
                    // This production host is the one entry where ShareLinkDomain and
                    // BoxEventDomain differ, and it is the value saml_helptext repeats for
                    // Brirenix.
                    if (Domain.Equals("versiegelte-cloud", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my.gamma.example";
                    }
                    else if (Domain.Equals("tolly", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-stage.gamma.example";
                    }
                    else if (Domain.Equals("qual", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-stage.vendor.example";
                    }
                    else if (Domain.Equals("test", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "my-test.vendor.example";
                    }
                }
                else if (AppClient == AppClientProductName.SecureBox)
                {
                    if (Domain.Equals("sbb", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "delta.example";
                    }
                    else if (Domain.Equals("bolly", StringComparison.OrdinalIgnoreCase))
                    {
                        hostName = "test.delta.example";
                    }
                }

                return hostName;
            }
        }

        /// <summary>
        /// Both out values are always assigned, with unknown brands falling back to the DRABEVEX
        /// pair.
        /// </summary>
        public static void SingleSignOnHelpText(out string sso_helptext, out string saml_helptext)
        {
            // Each saml_helptext equals the same brand's production entry in ShareLinkDomain, so a
            // change to one of those hosts needs the matching change here to keep them equal. With
            // AppClient at SecureBox the caller receives the securebox pair.
            switch (AppClient)
            {
                case AppClientProductName.DRABEVEX:
                    sso_helptext = "drabevex";
                    saml_helptext = "my.vendor.example";
                    break;
                case AppClientProductName.Brirenix:
                    sso_helptext = "vc";
                    saml_helptext = "my.gamma.example";
                    break;
                case AppClientProductName.ucloud:
                    sso_helptext = "ucloud";
                    saml_helptext = "my.beta.example";
                    break;
                case AppClientProductName.SecureBox:
                    sso_helptext = "securebox";
                    saml_helptext = "delta.example";
                    break;
                default:
                    sso_helptext = "drabevex";
                    saml_helptext = "my.vendor.example";
                    break;
            }
        }

        /// <summary>
        /// Full login address. DRABEVEX and the default case pick by Domain, and any key other than
        /// live or qual falls to the test host; SecureBox uses the test host for every key but sbb.
        /// </summary>
        public static string LogInUrl
        {
            // Each address is https, then a BoxEventDomain host for the same brand, then the same
            // login path. Because these are separate literals, a host edit there does not carry
            // over.
            get
            {
                switch (AppClient)
                {
                    case AppClientProductName.DRABEVEX:
                        if (Domain.Equals("live", StringComparison.OrdinalIgnoreCase))
                        {
                            return "https://my.vendor.example/notification-platform/login";
                        }
                        else if (Domain.Equals("qual", StringComparison.OrdinalIgnoreCase))
                        {
                            return "https://my-stage.vendor.example/notification-platform/login";
                        }
                        else
                        {
                            return "https://my-test.vendor.example/notification-platform/login";
                        }

                    // ucloud and Brirenix ignore Domain and always return one fixed address each.
                    case AppClientProductName.ucloud:
                        return "https://my.beta.example/notification-platform/login";

                    case AppClientProductName.Brirenix:
                        return "https://eventlog.gamma.example/notification-platform/login";

                    case AppClientProductName.SecureBox:
                        // With Domain sbb this returns the non-test address, and any other key,
                        // bolly included, goes to the test address. This differs from the host
                        // getters, which return empty for unknown keys.
                        if (Domain.Equals("sbb", StringComparison.OrdinalIgnoreCase))
                        {
                            return "https://delta.example/notification-platform/login";
                        }
                        else
                        {
                            return "https://test.delta.example/notification-platform/login";
                        }

                    default:
                        // The default arm repeats the DRABEVEX rules exactly, so an AppClient
                        // value outside the four named brands behaves as DRABEVEX.
                        if (Domain.Equals("live", StringComparison.OrdinalIgnoreCase))
                        {
                            return "https://my.vendor.example/notification-platform/login";
                        }
                        else if (Domain.Equals("qual", StringComparison.OrdinalIgnoreCase))
                        {
                            return "https://my-stage.vendor.example/notification-platform/login";
                        }
                        else
                        {
                            return "https://my-test.vendor.example/notification-platform/login";
                        }
                }
            }
        }
        /// <summary>
        /// Each value ends in a slash because DownloadServerUrlLatestVersionTxt appends a bare file
        /// name; without it the last folder and the file name would run together.
        /// </summary>
        public static string DownloadServerUrlWithTrailingSlash
        {
            get
            {
                switch (AppClient)
                {
                    case AppClientProductName.DRABEVEX:
                        return "https://download.vendor.example/extensions/pt/releases2/";
                    case AppClientProductName.Brirenix:
                        return "http://www.gamma-update.example/cloud-security/versiegelte-cloud/prod-werkzeug/";
                    case AppClientProductName.SecureBox:
                        return "https://www.delta.example/mam/tools/";
                    case AppClientProductName.ucloud:
                        return "http://www.beta.example/fileadmin/Downloadcenter/ucloud/ucloudsync/";
                    default:
                        return "https://download.vendor.example/extensions/pt/releases2/";
                }
            }
        }
        public static string DownloadServerUrlLatestVersionTxt
        {
            get
            {
                // DRABEVEX and any unlisted brand keep this default; the switch replaces it only
                // for the other three brands.
                string fileName = "version-pt.txt";  //so-called latest_version file
                switch (AppClient)
                {
                    case AppClientProductName.SecureBox:
                        fileName = "sbb_version.txt";
                        break;
                    case AppClientProductName.Brirenix:
                        fileName = "latest-version.txt";
                        break;
                    case AppClientProductName.ucloud:
                        fileName = "version-ucloud.txt";
                        break;
                }

                // Example: for SecureBox the result is the SecureBox download base followed
                // directly by sbb_version.txt, with the separator supplied by the base's trailing
                // slash.
                return DownloadServerUrlWithTrailingSlash + fileName;
            }
        }

        /// <summary>
        /// Per-brand value name, with unknown brands falling back to the DRABEVEX name; under the
        /// fixed brand the SecureBox arm is the one used.
        /// </summary>
        public static string RegistryAutoStartName
        {
            get
            {
                switch (AppClient)
                {
                    case AppClientProductName.DRABEVEX: return "DrabevexSync";
                    case AppClientProductName.SecureBox: return "SecureBoxSync";
                    case AppClientProductName.Brirenix: return "VersCloud";
                    case AppClientProductName.ucloud: return "UcloudSync";
                    default:
                        return "DrabevexSync";
                }
            }
        }

        /// <summary>
        /// Extensions carry their leading dot, so callers can append them straight to a file name;
        /// unknown brands use the DRABEVEX extension.
        /// </summary>
        public static string StorageExtenstion
        {
            get
            {
                switch (AppClient)
                {
                    case AppClientProductName.DRABEVEX: return ".drabevex";
                    case AppClientProductName.SecureBox: return ".securebox";
                    case AppClientProductName.Brirenix: return ".verscloud";
                    case AppClientProductName.ucloud: return ".ucloud";
                    default:
                        return ".drabevex";
                }
            }
        }

        /// <summary>
        /// These two constants do not follow AppClient: they hold the SecureBox values whatever
        /// brand is chosen, and AppTitle reads AppOverlayIconKey for its SecureBox arm.
        /// </summary>
        public const string AppWinRegistryKey = "SECUREBOX";
        public const string AppOverlayIconKey = "SecureBox";
        /// <summary>
        /// Shortcut file name for each brand, with unknown brands falling back to DRABEVEX.
        /// </summary>
        public static string LinksShortcut
        //for register/unregister links (.lnk)
        {
            get
            {
                switch (AppClient)
                {
                    case AppClientProductName.DRABEVEX:
                        return @"DRABEVEX.lnk";
                    case AppClientProductName.SecureBox:
                        return @"SECUREBOX.lnk";
                    case AppClientProductName.Brirenix:
                        return @"VERSCLOUD.lnk";
                    case AppClientProductName.ucloud:
                        return @"UCLOUD.lnk";
                    default:
                        return @"DRABEVEX.lnk";
                }
            }
        }

        /// <summary>
        /// Cache behind Version; it stays null until a read obtains non-blank text.
        /// </summary>
        private static string _version;
    }
}
