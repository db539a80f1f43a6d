/*
 * Supplies a fixed ASCII-art banner through IAsciiArtService.Current, which always returns the
 * same constant string.
 */
using Drabevex.CLI.Contracts;

namespace Drabevex.CLI.Services;

public class AsciiArtService : IAsciiArtService
{
    /// <summary>
    /// Lines are joined with \r\n, and the text starts and ends with a line break, so it prints as
    /// a separate block.
    /// </summary>
    private const string Asciiart_drabevex_cli_big = "\r\n" +
        "  _     _                     _      _____ _      _____\r\n" +
        " (_)   | |                   | |    / ____| |    |_   _|\r\n" +
        "  _  __| | __ _  __ _ _ __ __| |   | |    | |      | |\r\n" +
        " | |/ _` |/ _` |/ _` | '__/ _` |   | |    | |      | |\r\n" +
        " | | (_| | (_| | (_| | | | (_| |   | |____| |____ _| |_\r\n" +
        " |_|\\__,_|\\__, |\\__,_|_|  \\__,_|    \\_____|______|_____|\r\n" +
        "           __/ |\r\n" +
        "          |___/\r\n";

    public string Current => Asciiart_drabevex_cli_big;
}
