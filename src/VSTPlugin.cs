namespace VSTWrapperBuilder
{
    /// <summary>
    /// One plugin found by a scan: one row of the grid and one wrapper of a build.
    /// </summary>
    public class VSTPlugin
    {
        public string Name { get; set; }
        /// <summary>The file the plugin was scanned from (the shell, for a sub-plugin).</summary>
        public string Path { get; set; }
        public uint Uid { get; set; }
        public int NumInput { get; set; }
        public int NumOutput { get; set; }
        public int VstVersion { get; set; }
        /// <summary>An instrument is built flat into the destination folder.</summary>
        public bool IsVsti { get; set; }
        /// <summary>The sub-folder that rules.cfg gives, "" for the default mapping.</summary>
        public string Folder { get; set; }
        public bool OldBehaviour { get; set; }
        public bool Surround { get; set; }
    }
}
