/*
 * Drives the real window through FormDriver to build wrappers, then reads each wrapper's SHELL
 * strings back to check its name, id, plugin path and flags. Scan must come before Build, and
 * relocation reuses the folder that the last Build left in the destination box. One test moves
 * VSTWrapperPlugin.dll out of the working folder and must restore it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VSTWrapperBuilder.Tests
{
    public class BuildTests
    {
        [Fact]
        public void BuildWritesAWrapperPerPluginWithItsStrings()
        {
            using (var driver = new FormDriver())
            {
                string shell = Path.GetFullPath("VstShell.dll"), dest = FormDriver.NewFolder();
                driver.Scan(shell);
                // Row 2 is Verb Surround; its ticked Old cell must reach the item, so only that
                // wrapper says True.
                driver.Field<DataGridView>("dataGridView1").Rows[2].Cells["Old"].Value = true;
                Assert.Equal(new[] { "Done" }, driver.Build(dest));
                // One step per plugin: four.
                Assert.Equal(4, driver.Field<ProgressBar>("progressBar1").Value);

                // Paths run shell name, then mono, stereo or surround for the 1/1, 2/2 and 2/6
                // channel counts, then any rules folder; the '/' in EQ's name becomes '-' and its
                // empty folder adds no level. Ids are the decimal Uids: 1131245645 is 0x436d704d.
                var expected = new[]
                {
                    new[] { "VstShell/mono/Dynamics/Comp Mono.dll", "Comp Mono", "1131245645", "False" },
                    new[] { "VstShell/stereo/Dynamics/Comp Stereo.dll", "Comp Stereo", "1131245651", "False" },
                    new[] { "VstShell/surround/Reverb/Verb Surround.dll", "Verb Surround", "1450336851", "True" },
                    new[] { "VstShell/stereo/EQ 1-3 Oct.dll", "EQ 1/3 Oct", "1165046607", "False" },
                };
                foreach (var wrapper in expected)
                {
                    string file = Path.Combine(dest, wrapper[0]);
                    Assert.Equal(wrapper[1], driver.Read(file, "IDS_PLUG_NAME"));
                    Assert.Equal(wrapper[2], driver.Read(file, "IDS_PLUG_ID"));
                    // Every sub-plugin points at the shell file itself.
                    Assert.Equal(shell, driver.Read(file, "IDS_PLUG_PATH"));
                    Assert.Equal(wrapper[3], driver.Read(file, "IDS_OLD_BEHAVIOUR"));
                    // Surround is never ticked, so even the 2-in, 6-out wrapper writes False.
                    Assert.Equal("False", driver.Read(file, "IDS_SURROUND"));
                }
                Assert.Equal(4, Directory.GetFiles(dest, "*.dll", SearchOption.AllDirectories).Length);

                // An instrument skips the shell and channel folders and lands in the destination
                // itself.
                driver.Scan(Path.GetFullPath("VstSynth.dll"));
                string synthDest = FormDriver.NewFolder();
                driver.Build(synthDest);
                Assert.Equal("Vst Synth", driver.Read(Path.Combine(synthDest, "Vst Synth.dll"), "IDS_PLUG_NAME"));
            }
        }

        [Fact]
        public void RelocateRepointsTheWrappersOfTheMovedShellOnly()
        {
            using (var driver = new FormDriver())
            {
                // Both copies are named VstShell.dll, so the wrappers' folder stays dest/VstShell.
                string oldShell = Path.Combine(FormDriver.NewFolder(), "VstShell.dll");
                string newShell = Path.Combine(FormDriver.NewFolder(), "VstShell.dll");
                string synth = Path.GetFullPath("VstSynth.dll"), dest = FormDriver.NewFolder();
                File.Copy("VstShell.dll", oldShell);
                driver.Scan(oldShell);
                driver.Build(dest);
                // The instrument built into the same folder is a wrapper that relocation must
                // leave alone.
                driver.Scan(synth);
                driver.Build(dest);

                File.Copy(oldShell, newShell);
                // Relocation takes the new file from pluginPath and the folder from the
                // destination box, which still holds dest.
                driver.Form.pluginPath = newShell;
                driver.Scan(newShell);
                driver.Boxes.Clear();
                driver.Call("button2_Click", null, EventArgs.Empty);

                Assert.Equal("Done", driver.Boxes.Last());
                // Maximum counts the four shell wrappers only.
                Assert.Equal(4, driver.Field<ProgressBar>("progressBar1").Maximum);
                foreach (string wrapper in Directory.GetFiles(Path.Combine(dest, "VstShell"), "*.dll", SearchOption.AllDirectories))
                    Assert.Equal(newShell, driver.Read(wrapper, "IDS_PLUG_PATH"));
                Assert.Equal(4, Directory.GetFiles(Path.Combine(dest, "VstShell"), "*.dll", SearchOption.AllDirectories).Length);
                Assert.Equal(synth, driver.Read(Path.Combine(dest, "Vst Synth.dll"), "IDS_PLUG_PATH"));
            }
        }

        [Fact]
        public void BuildWarnsOfAShellWithoutRulesAndRefusesWhatItCannotBuild()
        {
            using (var driver = new FormDriver())
            {
                string dest = FormDriver.NewFolder(), missing = Path.Combine(dest, "missing");
                // Nothing is scanned yet, so the build stops at once.
                Assert.Equal(new[] { "Plugin list is empty" }, driver.Build(dest));

                string other = Path.Combine(FormDriver.NewFolder(), "OtherShell.dll");
                File.Copy("VstShell.dll", other);
                driver.Scan(other);
                // Cancelling the one warning about the undefined shell must write nothing.
                driver.Answer = DialogResult.Cancel;
                Assert.Single(driver.Build(dest));
                Assert.Empty(Directory.GetFileSystemEntries(dest));
                driver.Answer = DialogResult.OK;
                Assert.Equal("Done", driver.Build(dest).Last());
                // Without rules there is no category folder below the channel folder.
                Assert.True(File.Exists(Path.Combine(dest, "OtherShell/mono/Comp Mono.dll")));
                Assert.True(File.Exists(Path.Combine(dest, "OtherShell/surround/Verb Surround.dll")));

                Assert.Equal(new[] { "Destination folder does not exist" }, driver.Build(missing));
                driver.Boxes.Clear();
                // Relocation checks the destination the same way.
                driver.Call("button2_Click", null, EventArgs.Empty);
                Assert.Equal("Destination folder does not exist", driver.Boxes.Last());

                // Without VSTWrapperPlugin.dll the build refuses; the finally block restores it
                // for later tests.
                File.Move("VSTWrapperPlugin.dll", "VSTWrapperPlugin.away");
                try
                {
                    Assert.Equal(new[] { "Wrapper not found" }, driver.Build(dest));
                }
                finally
                {
                    File.Move("VSTWrapperPlugin.away", "VSTWrapperPlugin.dll");
                }

                driver.Form.pluginPath = missing;
                driver.Boxes.Clear();
                driver.Call("button2_Click", null, EventArgs.Empty);
                // The box names the path directly after the colon.
                Assert.Equal("Plugin not found:" + missing, driver.Boxes.Last());
            }
        }
    }
}
