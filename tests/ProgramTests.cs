/*
 * Calls Program.Main in-process with argument arrays and checks its exit code and text. Run sends
 * standard output and error to one writer, so each check sees both streams together. The tests
 * cover solving for each index, saving then reopening, the four conversions and two failures.
 */
using System;
using System.IO;
using Xunit;

namespace Sound_Power_Pressure_Calculator
{
    // One class, so the tests that swap Console's writers never run side by side.
    public class ProgramTests
    {
        /// <summary>
        /// Returns the exit code and all text written, error text included; the writers are not
        /// restored afterwards.
        /// </summary>
        static (int, string) Run(params string[] args)
        {
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            Console.SetError(output);
            return (Program.Main(args), output.ToString());
        }

        [Theory]
        [InlineData("0", "100", "1", "100", "Q = 12.566")]
        [InlineData("1", "2", "2", "90", "SWL = 104.002")]
        [InlineData("2", "1", "100", "89", "r = 1.0009")]
        [InlineData("3", "1", "100", "1", "SPL = 89.0079")]
        [InlineData("4", "1", "100", "1", "Q = 0, SWL = 0 dB, r = 0 m, SPL = 0 dB")]
        public void SolveWorksOutTheMissingValue(string index, string a, string b, string c, string expected)
        {
            (int code, string output) = Run("solve", index, a, b, c);
            Assert.Equal(0, code);
            Assert.Contains(expected, output);
        }

        [Fact]
        public void SolveSavesAFileThatOpensToTheSameLine()
        {
            string file = Path.GetTempFileName();
            (int code, string solved) = Run("solve", "3", "1", "100", "1", file);
            Assert.Equal(0, code);
            // The saved file is expected to be exactly 36 bytes.
            Assert.Equal(36, new FileInfo(file).Length);
            // Opening the saved file must give exit code 0 and exactly the same printed text as
            // the solve that wrote it.
            Assert.Equal((0, solved), Run("open", file));
            File.Delete(file);
        }

        [Theory]
        [InlineData("splToSp", "94", "1.00237446725455 Pa")]
        [InlineData("spToSpl", "1.00237446725455", "94 dB")]
        [InlineData("swlToSw", "120", "1 W")]
        [InlineData("swToSwl", "1", "120 dB")]
        public void ConvertsLevelsAndBack(string command, string value, string expected)
        {
            // Exact match including the newline, and each pair round-trips: 94 dB gives
            // 1.00237446725455 Pa and back, 120 dB gives 1 W and back.
            Assert.Equal((0, expected + Environment.NewLine), Run(command, value));
        }

        [Theory]
        [InlineData("spToSpl", "0")]
        [InlineData("open", "no such file")]
        public void FailuresReturnOne(string command, string value)
        {
            Assert.Equal(1, Run(command, value).Item1);
        }
    }
}
