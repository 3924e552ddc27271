/*
 * Loads a small rules file and checks lookups: shell names match ignoring case, prefixes are tried
 * in file order, and reloading a deleted file leaves no rules.
 */
using System.IO;
using Xunit;

namespace VSTWrapperBuilder.Tests
{
    public class ShellRenamingRulesTests
    {
        [Fact]
        public void RulesMatchTheShellIgnoringCaseAndTheFirstPrefixWins()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "; comment", "", "[Shell.dll]", "Comp=Dynamics", "Co=Other", "Verb=Reverb", "[Other.dll]", "EQ=Filters" });
            var rules = new ShellRenamingRulesContainer();
            rules.Load(file);
            File.Delete(file);

            Assert.True(rules.isShellDefined("SHELL.DLL"));
            Assert.False(rules.isShellDefined("Missing.dll"));
            Assert.Equal("Dynamics", rules.getFolder("shell.dll", "Comp Stereo"));
            // Cool fails Comp but begins with Co, so the second rule answers.
            Assert.Equal("Other", rules.getFolder("Shell.dll", "Cool"));
            // The EQ rule sits under Other.dll, so Shell.dll gives the default.
            Assert.Equal("", rules.getFolder("Shell.dll", "EQ 1/3 Oct"));
            Assert.Equal("", rules.getFolder("Missing.dll", "Comp Stereo"));

            rules.Load(file);
            Assert.False(rules.isShellDefined("Shell.dll"));
        }
    }
}
