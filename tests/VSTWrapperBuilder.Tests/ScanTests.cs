/*
 * Scans files through the real window and checks the plugin list that each scan leaves in the
 * grid. A shell yields one item per sub-plugin and a plain plugin a single item, while a file that
 * fails shows one box and leaves the list empty.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace VSTWrapperBuilder.Tests
{
    public class ScanTests
    {
        [Fact]
        public void ScanListsAShellsSubPluginsOrASinglePlugin()
        {
            using (var driver = new FormDriver())
            {
                var shell = driver.Scan(Path.GetFullPath("VstShell.dll"));
                Assert.Equal(new[] { "Comp Mono", "Comp Stereo", "Verb Surround", "EQ 1/3 Oct" }, shell.Select(p => p.Name));
                Assert.Equal(new uint[] { 0x436d704d, 0x436d7053, 0x56726253, 0x4571334f }, shell.Select(p => p.Uid));
                Assert.Equal(new[] { 1, 2, 2, 2 }, shell.Select(p => p.NumInput));
                Assert.Equal(new[] { 1, 2, 6, 2 }, shell.Select(p => p.NumOutput));
                // Folders come from rules.cfg; EQ 1/3 Oct matches no prefix, so it keeps the
                // default mapping.
                Assert.Equal(new[] { "Dynamics", "Dynamics", "Reverb", "" }, shell.Select(p => p.Folder));
                Assert.All(shell, p => Assert.False(p.IsVsti));

                var synth = driver.Scan(Path.GetFullPath("VstSynth.dll")).Single();
                Assert.Equal("Vst Synth", synth.Name);
                Assert.Equal(0x53796e74u, synth.Uid);
                Assert.True(synth.IsVsti);

                Assert.Equal("Unnamed", driver.Scan(Path.GetFullPath("Unnamed.v1.dll")).Single().Name);
                // A successful scan shows no box, so all three scans leave Boxes empty.
                Assert.Empty(driver.Boxes);
            }
        }

        [Fact]
        public void ScanRefusesAFileThatIsNoLibraryOrHasNoMain()
        {
            using (var driver = new FormDriver())
            {
                string text = Path.Combine(Path.GetTempPath(), "NotALibrary.dll");
                File.WriteAllText(text, "not a library");
                // The text file named .dll gives the 32-bit box and the second file the not-a-VST
                // box, each leaving the grid bound to an empty list.
                Assert.Empty(driver.Scan(text));
                Assert.Empty(driver.Scan(Path.GetFullPath("libkernel32.so")));
                File.Delete(text);
                Assert.Equal(new[] { "This DLL is not a 32 bits VST", "This DLL is not a VST" }, driver.Boxes);
            }
        }
    }
}
