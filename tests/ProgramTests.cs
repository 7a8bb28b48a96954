/*
 * Runs the program's entry point with console output captured, then checks the single printed
 * result and the number of partition listings.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// NefProx.TnormMin is static and Main and Train write to the console.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CNefProx.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MainTrainsAndPrintsOutputAndPartitions()
        {
            var captured = new StringWriter();
            var original = Console.Out;
            Console.SetOut(captured);
            // Console.Out is restored in finally, so a throwing Main cannot leave later tests
            // writing into the captured buffer.
            try { NefProx.Main(new string[0]); }
            finally { Console.SetOut(original); }

            // Splitting on \n and trimming \r matches lines whether the newline is \n or \r\n.
            string[] lines = captured.ToString().Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
            string[] results = lines.Where(l => l.StartsWith("hasil output ")).ToArray();
            Assert.Single(results);
            Assert.InRange(double.Parse(results[0].Substring("hasil output ".Length)), 1.051655 - 0.01, 1.051655 + 0.01);
            Assert.Equal(4, lines.Count(l => l == "input partition"));
            Assert.Equal(1, lines.Count(l => l == "output partition"));
        }
    }
}
