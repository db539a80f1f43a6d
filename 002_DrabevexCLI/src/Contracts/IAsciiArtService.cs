/*
 * Contract for a source of the current ASCII art text.
 */
namespace Drabevex.CLI.Contracts;

public interface IAsciiArtService
{
    string Current { get; }
}
