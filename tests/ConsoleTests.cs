/*
 * Runs the console program under mono, sends it one input line, then groups each printed "Item: "
 * value under the latest "--- Row ---" marker and checks all rows in order.
 */
namespace Tests
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using Xunit;

    public class ConsoleTests
    {
        [Fact]
        public void ConsolePrintsAlbumsThenPairsThenArtistsEachWithOnlyItsOwnRows()
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "Console.exe")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            List<string> rows = new List<string>();

            using (Process console = Process.Start(start))
            {
                // ReadToEnd returns only once the program closes its output, so the test waits for
                // it to finish.
                console.StandardInput.WriteLine();
                foreach (string line in console.StandardOutput.ReadToEnd().Split('\n'))
                {
                    if (line == "--- Row ---")
                    {
                        rows.Add(string.Empty);
                    }
                    else if (line.StartsWith("Item: "))
                    {
                        // Substring(6) drops the six-character "Item: " prefix, so "Item: 1" then
                        // "Item: Kind of Blue" build the row "|1|Kind of Blue".
                        rows[rows.Count - 1] += "|" + line.Substring(6);
                    }
                }
            }

            // Five album rows come first, then five artist-album pairs, then four artists; Chet
            // Baker appears only among artists, as no album has artist id 4.
            Assert.Equal(
                new[]
                {
                    "|1|Kind of Blue|1", "|2|Sketches of Spain|1", "|3|Pastel Blues|2", "|4|Blue Train|3", "|5|A Love Supreme|3",
                    "|Miles Davis|Kind of Blue", "|Miles Davis|Sketches of Spain", "|Nina Simone|Pastel Blues",
                    "|John Coltrane|Blue Train", "|John Coltrane|A Love Supreme",
                    "|1|Miles Davis", "|2|Nina Simone", "|3|John Coltrane", "|4|Chet Baker"
                },
                rows);
        }
    }
}
