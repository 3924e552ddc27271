/*
 * Scans a chosen 32-bit VST DLL for the plugins it exposes, shows them in a grid, and writes one
 * copy of a wrapper DLL per plugin with the plugin's name, id, path and two flags stored as string
 * resources. Picking a DLL clears the plugin list and starts a background worker that loads the
 * DLL and calls its main entry with a small host callback. The worker adds one VSTPlugin per shell
 * sub-plugin, or one for a plain plugin, and the list is bound to the grid when it finishes. Build
 * reads that list and the destination folder to create wrappers under folders chosen by output
 * count and rules.cfg. Relocate walks the destination tree and rewrites the stored path in
 * wrappers that point to a file with the same name as the selected plugin.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace VSTWrapperBuilder
{
    public partial class VSTWrapperBuilder : Form
    {
        /// <summary>
        /// Shared between the scan and the build: the background worker fills it, the grid shows it
        /// once the worker has finished, and GenerateVSTPlugin makes one wrapper for each entry.
        /// </summary>
        private AdvancedList<VSTPlugin> plugins = new AdvancedList<VSTPlugin>();

        public VSTWrapperBuilder()
        {
            InitializeComponent();
        }

        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Path of the selected plugin DLL and the destination folder. They are set by the dialogs
        /// and text boxes and copied into the text boxes on Load, so they can be assigned before
        /// the form is shown.
        /// </summary>
        internal string pluginPath;
        internal string destPath;

        /// <summary>
        /// Signature of the exported "main" entry: cdecl, takes the host callback and returns a
        /// pointer to the plugin's AEffect structure, or zero if no plugin was created.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr PVSTMAIN([MarshalAs(UnmanagedType.FunctionPtr)]VstSdk.audioMasterCallback audioMaster);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int TestCallBackDelegate();
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int fnFakeVSTDelegate(TestCallBackDelegate callback);

        public int MyCallBack()
        {
            return 12;
        }

        /// <summary>
        /// Host callback handed to the plugin during the scan. It logs each opcode and answers only
        /// the version and canDo queries (2400 and 1); every other opcode gets zero.
        /// </summary>
        public IntPtr AudioMaster(ref VstSdk.AEffect effect, int opcode, int index, IntPtr value, IntPtr ptr, float opt)
        {
            Console.WriteLine("AudioMaster opcode:"+opcode);
            IntPtr ret = IntPtr.Zero;
            switch (opcode)
            {
                case VstSdk.audioMasterVersion:
                    ret = (IntPtr)2400;
                    break;
                case VstSdk.audioMasterCanDo:
                    ret = (IntPtr)1;
                    break;
            }

            return ret;
        }

        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern IntPtr BeginUpdateResource(string pFileName, [MarshalAs(UnmanagedType.Bool)]bool bDeleteExistingResources);
        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern bool EndUpdateResource(IntPtr hUpdate, bool fDiscard);
        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern bool UpdateResource(IntPtr hUpdate, string lpType, string lpName, UInt16 wLanguage, IntPtr lpData, UInt32 cbData);

        /// <summary>
        /// Stores value as a resource of type section and name key in the file opened by hUpdate.
        /// The text is ASCII-encoded with a trailing NUL added, so "abc" is written as 4 bytes.
        /// Characters outside ASCII become '?'.
        /// </summary>
        private bool InjectStringResource(IntPtr hUpdate, string section, string key, string value)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            var content = encoding.GetBytes(value + "\0");
            //allocate a pinned byte array so we can access the data without copying
            GCHandle gch = GCHandle.Alloc(content, GCHandleType.Pinned);
            IntPtr pptr = gch.AddrOfPinnedObject(); //get pointer to pinned byte array

            //apply resource
            bool result = UpdateResource(hUpdate,     //update resource handle
                                  section,     //type
                                  key,         //name
                                  0,           //Language identifier
                                  pptr,        //pointer to resource data
                                  (UInt32)content.Length);    //length of data
            gch.Free();
            return result;
        }


        [DllImport("User32.dll", SetLastError = true)]
        private static extern Int32 LoadString(IntPtr hInstance, uint uID, System.Text.StringBuilder lpBuffer, int nBufferMax);
        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern IntPtr FindResourceEx(IntPtr hModule, string lpType, string lpName, UInt16 wLanguage);
        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern int FormatMessage(int dwFlags, Int32 lpSource, Int32 dwMessageId, Int32 dwLanguageId, System.Text.StringBuilder lpBuffer, int nSize, Int32 Arguments);
        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern IntPtr LockResource(IntPtr hResData);
        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern IntPtr LoadResource(IntPtr hModule, IntPtr hResInfo);
        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern IntPtr FreeResource(IntPtr hglbResource);
        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern UInt32 SizeofResource(IntPtr hModule, IntPtr hResource);


        /// <summary>
        /// Reads back a string written by InjectStringResource from a loaded module. Returns null
        /// when the resource is missing or cannot be loaded or locked.
        /// </summary>
        private string GetStringResource(IntPtr hModule, string section, string key)
        {
            IntPtr ptr = FindResourceEx(hModule, //module handle
                                        section,       //type
                                        key, //resource name
                                        0);     //language id

            if (ptr != IntPtr.Zero)
            {
                IntPtr g = LoadResource(hModule, ptr);
                if (g != IntPtr.Zero)
                {
                    IntPtr p = LockResource(g);
                    if (p != IntPtr.Zero)
                    {
                        UInt32 dwSize = SizeofResource(hModule, ptr);
                        byte[] data=new byte[dwSize];
                        Marshal.Copy(p, data, 0, (int)dwSize);
                        FreeResource(g);

                        // Drops the last byte, which is the NUL that InjectStringResource
                        // appended; a 4-byte resource for "abc" gives back "abc".
                        return System.Text.Encoding.ASCII.GetString(data, 0, (int)dwSize - 1);
                    }
                    else FreeResource(g);
                }
                else return null;
            }
            return null;
        }

        private string GetLastError()
        {
            int err = Marshal.GetLastWin32Error();
            System.Text.StringBuilder lpBuffer = new System.Text.StringBuilder(1024);
            FormatMessage(0x1000, 0, err, 0, lpBuffer, lpBuffer.Capacity, 0);
            return lpBuffer.ToString();

        }

        /// <summary>
        /// Number of matching wrappers found by RelocateVSTPlugin. It is reset to 0 before each of
        /// the two relocate passes, and in the second pass it drives the progress bar.
        /// </summary>
        int CurrentRelocateCount;

        /// <summary>
        /// Loads one DLL, reads its SHELL resources, and treats it as a wrapper of the selected
        /// plugin when the stored path's file name equals the selected plugin's file name. For
        /// example, a stored C:\old\Shell.dll matches a selected D:\new\Shell.dll, and the wrapper
        /// is rewritten to point to D:\new\Shell.dll.
        /// </summary>
        private void RelocateVSTPlugin(string plugpath,bool countonly)
        {
            IntPtr h = LoadLibrary(plugpath);
            if (h != IntPtr.Zero)
            {
                string name = GetStringResource(h, "SHELL", "IDS_PLUG_NAME");
                string id = GetStringResource(h, "SHELL", "IDS_PLUG_ID");
                string path = GetStringResource(h, "SHELL", "IDS_PLUG_PATH");
                // All three strings are already copied into managed memory, so the module can be
                // released before the file is opened for update below.
                FreeLibrary(h);

                if (name != null)
                {
                    // The stored file name is compared with the selected plugin in pluginPath, not
                    // with plugpath, which is the wrapper being examined.
                    string fullpath=Path.GetFullPath(pluginPath);
                    string storedFile=Path.GetFileName(path);
                    string selectedFile=Path.GetFileName(fullpath);

                    if (storedFile == selectedFile)
                    {
                        CurrentRelocateCount++;
                        // In the counting pass matches are only counted; in the second pass the
                        // path resource is replaced and the progress bar advances.
                        if (!countonly)
                        {
                            Console.WriteLine("Relocate " + plugpath);
                            IntPtr up = BeginUpdateResource(plugpath, false);
                            InjectStringResource(up, "SHELL", "IDS_PLUG_PATH", fullpath);
                            EndUpdateResource(up, false);
                            progressBar1.Value = CurrentRelocateCount;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recursively visits every file with a .dll extension, compared case-insensitively, in dir
        /// and all its subfolders, files before subfolders.
        /// </summary>
        private void RelocateVSTPlugins(string dir,bool countOnly)
        {
            string[] files = Directory.GetFiles(dir);
            foreach (string file in files)
            {
                if (Path.GetExtension(file).ToLower().Equals(".dll"))
                {
                    RelocateVSTPlugin(file,countOnly);
                }
            }

            string[] dirs = Directory.GetDirectories(dir);
            foreach (string d in dirs)
            {
                RelocateVSTPlugins(d,countOnly);
            }
        }

        /// <summary>
        /// Folder of the running assembly; the wrapper template VSTWrapperPlugin.dll is expected
        /// there.
        /// </summary>
        public static string AppPath
        {
            get
            {
                string filepath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                return Path.GetDirectoryName(filepath);
            }
        }

        /// <summary>
        /// Writes one wrapper per entry in plugins. It checks that the template exists, that the
        /// destination folder exists and that the list is not empty, showing a message and stopping
        /// at the first failure.
        /// </summary>
        private void GenerateVSTPlugin(string destPath)
        {
            string wrapper = AppPath + "\\VSTWrapperPlugin.dll";


            if (!File.Exists(wrapper))
            {
                MessageBox.Show("Wrapper not found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!Directory.Exists(destPath))
            {
                MessageBox.Show("Destination folder does not exist", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (plugins.Count == 0)
            {
                MessageBox.Show("Plugin list is empty", "Error",MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Load rules.cfg
            ShellRenamingRulesContainer container = new ShellRenamingRulesContainer();
            // The rules file is passed as a relative name and is loaded again on every build.
            container.Load("rules.cfg");

            // The template is read once and the same bytes are written for every plugin.
            byte[] bindata = File.ReadAllBytes(wrapper);
            int rescount = 0;

            progressBar1.Minimum = 0;
            progressBar1.Maximum = plugins.Count;
            bool alerted = false;
            

            foreach (VSTPlugin p in plugins)
            {
                // The output count picks the folder: 1 gives mono, 2 stereo, more than 2 surround,
                // and 0 or less other.
                string category = "other";
                if (p.NumOutput == 1) category = "mono";
                else if (p.NumOutput == 2) category = "stereo";
                else if (p.NumOutput > 2) category = "surround";

                string shell = Path.GetFileName(p.Path);
                // At most one warning is shown per build, for the first plugin whose shell file
                // has no entry in the rules. Cancel returns before that plugin and all later ones
                // are written; wrappers already written stay.
                if (!alerted)
                {
                    if (!container.isShellDefined(shell))
                    {
                        if (MessageBox.Show("There is no entry defined in rules.cfg for this shell ["+shell+"]\nDefault mapping will be used.", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                            return;
                        alerted = true;
                    }
                }

                // Strips only the last extension: "Shell.x64.dll" gives "Shell.x64", and a name
                // with no dot is used as is.
                int n = shell.LastIndexOf('.');
                string shellname;
                if (n!=-1) shellname = shell.Substring(0, n);
                else shellname = shell;
                // For example, shell "Shell.dll", 2 outputs and a rules folder "Fx" give
                // Shell\stereo\Fx, which goes below destPath.
                category =  shellname+ "\\" + category + "\\" + container.getFolder(shell,p.Name);  
                

                // replace '/', '\' and the other characters a file name may not hold, to avoid
                // problems with directories
                var name = p.Name.Replace("/", "-"); 
                // Characters a file name may not hold become '-', so "A/B:C" is written as
                // "A-B-C.dll".
                foreach (char c in "\\:*?\"<>|") name = name.Replace(c, '-');


                // Instruments (IsVsti) go flat into destPath. Everything else goes into the
                // category subfolders, so two instruments with the same cleaned name write to the
                // same file.
                string vstpath = null;

                // flat tree or subfolders
                if (p.IsVsti) vstpath = destPath + "\\" + name + ".dll";
                else vstpath = destPath + "\\" + category + "\\" + name + ".dll";

                // Create directory if it doesn't exist
                Console.WriteLine(vstpath);
                // Creates the whole folder chain; an existing folder is left as it is.
                Directory.CreateDirectory(Path.GetDirectoryName(vstpath));

                // Copy wrapper to destination file
                File.WriteAllBytes(vstpath, bindata);

                // Open resources
                var hupdate = BeginUpdateResource(vstpath, false);

                // Opened without deleting existing resources, so the template's other resources
                // stay and these SHELL strings are added or replaced. Booleans are stored as
                // "True" or "False".
                InjectStringResource(hupdate, "SHELL", "IDS_PLUG_NAME",p.Name);
                InjectStringResource(hupdate, "SHELL", "IDS_PLUG_ID", p.Uid.ToString());
                InjectStringResource(hupdate, "SHELL", "IDS_PLUG_PATH", Path.GetFullPath(p.Path));

                InjectStringResource(hupdate, "SHELL", "IDS_OLD_BEHAVIOUR", p.OldBehaviour.ToString());
                InjectStringResource(hupdate, "SHELL", "IDS_SURROUND", p.Surround.ToString());

                EndUpdateResource(hupdate, false);

                rescount++;
                // The bar's maximum was set to plugins.Count, so it is full after the last plugin.
                progressBar1.Value = rescount;

            }

            MessageBox.Show("Done", "Build plugins", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Picks the destination folder; Cancel leaves destPath unchanged.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "Choose a destination folder";
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                destPath = folderBrowserDialog1.SelectedPath;
                tbDestFolder.Text = destPath;
            }
        }

        /// <summary>
        /// Picks the plugin DLL after a warning that Cancel aborts; a chosen file replaces
        /// pluginPath and starts a new scan.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Before selecting the plugin, be sure he's outside your VST folder\nto avoid conflicts with the wrappers in your DAW","Warning",MessageBoxButtons.OKCancel,MessageBoxIcon.Warning) == DialogResult.OK)
            {
                openFileDialog1.Title = "Choose a 32 bits VST plugin DLL.";
                openFileDialog1.Multiselect = false;
                openFileDialog1.FileName = "";
                openFileDialog1.Filter = "VST Shell (*.dll)|*.dll|All files (*.*)|*.*";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    pluginPath = openFileDialog1.FileName;
                    tbPluginPath.Text = pluginPath;
                    ScanVSTPlugin(pluginPath);
                }
            }
        }

        /// <summary>
        /// Same list as plugins; the worker adds to it and the grid binds to it.
        /// </summary>
        internal AdvancedList<VSTPlugin> Plugins
        {
            get { return plugins; }
            set { plugins = value; }
        }

        /// <summary>
        /// Shows any paths set before the form was loaded. Setting tbPluginPath.Text also runs its
        /// TextChanged handler.
        /// </summary>
        private void VSTWrapperBuilder_Load(object sender, EventArgs e)
        {
            
            this.Text = "VSTWrapperBuilder 32 bits";
            tbDestFolder.Text = destPath;
            tbPluginPath.Text = pluginPath;


        }

        /// <summary>
        /// Runs the build on the UI thread, with a wait cursor while it runs.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            GenerateVSTPlugin(destPath);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Relocation works in two passes over destPath: the first only counts matching wrappers so
        /// the progress bar's maximum is known, and the second rewrites them. Both need an existing
        /// destination folder and an existing plugin file.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("The destination folder will be scanned.\nEvery wrappers using the selected VST plugin will be updated to point to the right directory path.", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                return;


            if (!Directory.Exists(destPath))
            {
                MessageBox.Show("Destination folder does not exist", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!File.Exists(pluginPath))
            {
                MessageBox.Show("Plugin not found:" + pluginPath, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            Cursor = Cursors.WaitCursor;
            CurrentRelocateCount = 0;
            RelocateVSTPlugins(destPath, true);
            progressBar1.Minimum = 0;
            progressBar1.Maximum = CurrentRelocateCount;
            CurrentRelocateCount = 0;
            RelocateVSTPlugins(destPath, false);
            Cursor = Cursors.Default;
            MessageBox.Show("Done", "Relocate plugins", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Only text naming an existing file replaces pluginPath; the destination box, by contrast,
        /// accepts any text.
        /// </summary>
        private void tbPluginPath_TextChanged(object sender, EventArgs e)
        {
            if (File.Exists(tbPluginPath.Text))
                pluginPath = tbPluginPath.Text;
        }

        /// <summary>
        /// Returns the ASCII text before the first zero byte; the caller's buffer is zero-filled so
        /// a name written by the plugin ends there.
        /// </summary>
        private string ByteBufferToString(byte[] data)
        {
            int i = 0;
            while (data[i++] != 0) ;
            return System.Text.Encoding.ASCII.GetString(data, 0, i - 1);
        }

        /// <summary>
        /// Runs on the worker thread with the DLL path as its argument. It loads the DLL, calls
        /// "main" to create the plugin, checks its magic number and asks for its category. A shell
        /// is asked for sub-plugins until it returns id 0; any other category yields one entry.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            string filename = (string)e.Argument;

            // Load rules.cfg
            ShellRenamingRulesContainer container = new ShellRenamingRulesContainer();
            container.Load("rules.cfg");

            // Load Shell, get real plugins
            IntPtr hLibrary = LoadLibrary(filename);
            // A load failure is reported as a non-32-bit DLL, since only that case is reported
            // here.
            if (hLibrary == IntPtr.Zero)
            {
                MessageBox.Show("This DLL is not a 32 bits VST", "Error: Unable to load DLL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                // The finally block below frees the library on every return path after this point.
                IntPtr pAddressOfFunctionToCall = GetProcAddress(hLibrary, "main");
                if (pAddressOfFunctionToCall == IntPtr.Zero)
                {
                    MessageBox.Show("This DLL is not a VST", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                PVSTMAIN pMain = (PVSTMAIN)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(PVSTMAIN));
                // The delegate is held in a local so GC.KeepAlive below can keep it alive until
                // the plugin is released.
                VstSdk.audioMasterCallback audioMaster = new VstSdk.audioMasterCallback(AudioMaster);
                IntPtr pluginptr = pMain(audioMaster);
                if (pluginptr != IntPtr.Zero)
                {
                    VstSdk.AEffectWrapper wrapper=new VstSdk.AEffectWrapper();
                    wrapper.aeffect =(VstSdk.AEffect) Marshal.PtrToStructure(pluginptr, typeof(VstSdk.AEffect));

                    IntPtr vstVersion = wrapper.Dispatch(VstSdk.effGetVstVersion, 0, IntPtr.Zero, IntPtr.Zero, 0);

                    if (wrapper.aeffect.magic != VstSdk.VST_MAGIC)
                    {
                        MessageBox.Show("This DLL is not a VST (Bad magic number)", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    IntPtr category = wrapper.Dispatch(VstSdk.effGetPlugCategory, 0, IntPtr.Zero, IntPtr.Zero, 0);

                    string pluginName;
                    byte[] name = new byte[1024];
                    for (int i = 0; i < name.Length; i++) name[i] = 0;

                    // For a shell, each call writes the next sub-plugin's name into the buffer and
                    // returns its id. The AEffect is read again after each call so the input and
                    // output counts taken below reflect the structure at that moment.
                    if (category == (IntPtr)VstSdk.kPlugCategShell)
                    {
                        while (true)
                        {
                            IntPtr uid = IntPtr.Zero;
                            IntPtr n = IntPtr.Zero;
                            unsafe
                            {
                                fixed (byte* inp = &name[0])
                                {
                                    n = new IntPtr(inp);
                                    uid = wrapper.Dispatch(VstSdk.effShellGetNextPlugin, 0, IntPtr.Zero, n, 0);
                                    wrapper.aeffect = (VstSdk.AEffect)Marshal.PtrToStructure(pluginptr, typeof(VstSdk.AEffect));
                                }
                            }
                            if (uid == IntPtr.Zero) break;

                            pluginName = ByteBufferToString(name);

                            int inputs = wrapper.aeffect.numInputs;
                            int outputs = wrapper.aeffect.numOutputs;
                            VSTPlugin p = new VSTPlugin();
                            // Sub-plugins of a shell are never marked as instruments, so
                            // GenerateVSTPlugin puts them in category folders.
                            p.IsVsti = false;
                            p.VstVersion = (int)vstVersion;
                            p.Name = pluginName;
                            p.NumInput = inputs;
                            p.NumOutput = outputs;
                            p.Uid = (uint)uid;
                            p.Path = filename;
                            p.Folder=container.getFolder(Path.GetFileName(filename),p.Name);
                            Plugins.Add(p);
                        }

                    }
                    else // Not a shell
                    {
                        IntPtr n = IntPtr.Zero;
                        unsafe
                        {
                            fixed (byte* inp = &name[0])
                            {
                                n = new IntPtr(inp);
                                wrapper.Dispatch(VstSdk.effGetEffectName, 0, IntPtr.Zero, n, 0f);
                            }
                        }
                        pluginName = ByteBufferToString(name);

                        VSTPlugin p = new VSTPlugin();
                        p.Name = pluginName;
                        // Only the synth category counts as an instrument.
                        p.IsVsti = (category == (IntPtr)VstSdk.kPlugCategSynth);
                        p.VstVersion = (int)vstVersion;
                        p.NumInput = wrapper.aeffect.numInputs;
                        p.NumOutput = wrapper.aeffect.numOutputs;
                        p.Uid =(uint) wrapper.aeffect.uniqueID;
                        p.Path = filename;
                        p.Folder = container.getFolder(Path.GetFileName(filename), p.Name);
                        // With no effect name, the file name up to its first dot is used:
                        // "My.Synth.dll" gives "My".
                        if (p.Name.Length == 0)
                        {
                            p.Name = Path.GetFileName(p.Path);
                            p.Name=p.Name.Substring(0, p.Name.IndexOf("."));
                        }
                        Plugins.Add(p);
                    }

                }
                // The plugin may keep the callback and call it from any dispatcher call above, so
                // the delegate must not be collected before them.
                GC.KeepAlive(audioMaster);
            }
            finally
            {
                FreeLibrary(hLibrary);

            }
        }

        /// <summary>
        /// Starts a scan only when none is running; a request made during a scan is ignored. The
        /// wait cursor set here is cleared when the running scan completes.
        /// </summary>
        private void ScanVSTPlugin(string path)
        {
            Cursor = Cursors.WaitCursor;
            if (!backgroundWorker1.IsBusy)
            {
                // The grid is unbound before the list is cleared and refilled on the worker
                // thread; it is bound again only when the worker completes.
                dataGridView1.DataSource = null;
                plugins.Clear();
                backgroundWorker1.RunWorkerAsync(path);
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Columns are not generated from the list's properties, so only the designer columns
            // show, matched by their DataPropertyName.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = Plugins;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Takes any text; Build and Relocate check that the folder exists before using it.
        /// </summary>
        private void tbDestFolder_TextChanged(object sender, EventArgs e)
        {
            destPath = tbDestFolder.Text;
        }
    }
}
