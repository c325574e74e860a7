/*
 * Calls GeneralUtil.gettip by reflection from a temporary bin folder, with the tip file sds.sdf
 * and later tipconf.xml in the sibling help folder. One test checks that the marker line is
 * skipped, that each call moves to the next tip, that the index wraps from twenty to one, and that
 * a missing tip file gives a default text.
 */
using System;
using System.IO;
using Xunit;

namespace PingApps.Tests
{
    public class GeneralUtilTests
    {
        static string GetTip()
        {
            // GetMethod with only a name finds a public method, and Invoke with a null target
            // works only because gettip is static and takes no arguments.
            return (string)typeof(MainForm).Assembly.GetType("PingApps.GeneralUtil").GetMethod("gettip").Invoke(null, null);
        }

        [Fact]
        public void TheTipIndexStartsAtOneWrapsAfterTwentyAndFallsBackToTheDefault()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pingapps-tips-" + Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(folder, "help"));
            Directory.CreateDirectory(Path.Combine(folder, "bin"));
            string tips = Path.Combine(folder, "help", "sds.sdf");
            string[] lines = new string[21];
            lines[0] = "marker";
            for (int i = 1; i <= 20; i++)
                lines[i] = "tip " + i;
            File.WriteAllLines(tips, lines);
            string before = Environment.CurrentDirectory;
            // Tips are looked up from the working directory, so bin is made current and help sits
            // beside it.
            Environment.CurrentDirectory = Path.Combine(folder, "bin");
            try
            {
                // No stored index: the first tip, never the marker line.
                Assert.Equal("tip 1", GetTip());
                Assert.Equal("tip 2", GetTip());
                // A stored index of 20 makes the next call return tip 20, and the call after that
                // wraps to tip 1.
                File.WriteAllText(Path.Combine(folder, "help", "tipconf.xml"), "<tipsData><tipNumber>20</tipNumber></tipsData>");
                Assert.Equal("tip 20", GetTip());
                Assert.Equal("tip 1", GetTip());

                File.Delete(tips);
                Assert.StartsWith("You can download more free tools", GetTip());
            }
            finally
            {
                // The process-wide working directory is put back even when an assertion fails.
                Environment.CurrentDirectory = before;
            }
        }
    }
}
