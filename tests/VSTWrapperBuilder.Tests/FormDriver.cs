using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VSTWrapperBuilder.Tests
{
    /// <summary>
    /// Drives the real form as a user would: shows it, calls its handlers and answers each
    /// message box it opens, keeping the boxes' texts.
    /// </summary>
    sealed class FormDriver : IDisposable
    {
        public readonly VSTWrapperBuilder Form = new VSTWrapperBuilder();
        public readonly List<string> Boxes = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        private readonly Timer timer = new Timer { Interval = 50 };

        public FormDriver()
        {
            // As the README starts it: from the folder that holds rules.cfg and the stand-ins.
            Environment.CurrentDirectory = VSTWrapperBuilder.AppPath;
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (box == Form || !box.Visible) continue;
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Boxes.Add(text != null ? (string)text.GetValue(box) : box.Text);
                    box.DialogResult = Answer;
                }
            };
            timer.Start();
            Form.Show();
            Application.DoEvents();
        }

        public object Call(string method, params object[] args)
        {
            return typeof(VSTWrapperBuilder).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args);
        }

        /// <summary>
        /// Scans the file as "VST Plugin:" does once it is picked, and waits for the grid.
        /// </summary>
        public AdvancedList<VSTPlugin> Scan(string file)
        {
            var grid = Field<DataGridView>("dataGridView1");
            Call("ScanVSTPlugin", file);
            for (int i = 0; i < 400 && grid.DataSource == null; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.NotNull(grid.DataSource);
            return Form.Plugins;
        }

        /// <summary>
        /// Builds the scanned list into the folder, as "Build" does, and gives the boxes it showed.
        /// </summary>
        public List<string> Build(string destination)
        {
            Field<TextBox>("tbDestFolder").Text = destination;
            Boxes.Clear();
            Call("button1_Click", null, EventArgs.Empty);
            return Boxes;
        }

        /// <summary>
        /// A wrapper's SHELL string, read back through the form's own GetStringResource.
        /// </summary>
        public string Read(string wrapper, string key)
        {
            IntPtr module = VSTWrapperBuilder.LoadLibrary(wrapper);
            Assert.NotEqual(IntPtr.Zero, module);
            string value = (string)Call("GetStringResource", module, "SHELL", key);
            VSTWrapperBuilder.FreeLibrary(module);
            return value;
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        public T Field<T>(string name)
        {
            return (T)typeof(VSTWrapperBuilder).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public void Dispose()
        {
            timer.Stop();
            Form.Close();
            Form.Dispose();
        }
    }
}
