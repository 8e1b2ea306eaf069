using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace CoordTool.Tests
{
    /// <summary>
    /// Drives the windows as a user would: clicks through their handlers, types into their boxes,
    /// answers the dialogs that open meanwhile and records the message boxes.
    /// </summary>
    static class Ui
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, All).GetValue(form);
        }

        public static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, All).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        public static void Type(object form, string box, string text)
        {
            Get<QUADATIA.CoordSetCE.QUADATIATextBox>(form, box).Text = text;
        }

        public static string Text(object form, string control)
        {
            return Get<Control>(form, control).Text;
        }

        /// <summary>
        /// Runs the action; each message box that opens is recorded and closed, each other modal
        /// window is handed to answer once.
        /// </summary>
        public static List<string> Run(Action action, Action<Form> answer = null)
        {
            List<string> messages = new List<string>();
            List<Form> answered = new List<Form>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(AllForms()))
                {
                    if (!f.Visible) continue;
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        messages.Add((string)f.GetType().GetField("msgbox_text", All).GetValue(f));
                        f.Close();
                    }
                    else if (f.Modal && answer != null && !answered.Contains(f))
                    {
                        // Answered from the message loop, not from this tick, so the message
                        // boxes the answer opens are closed by the next ticks.
                        answered.Add(f);
                        Form dialog = f;
                        f.BeginInvoke(new MethodInvoker(() => answer(dialog)));
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return messages;
        }

        /// <summary>
        /// Answers Mono's open-file dialog with a file and the filter's position (from 1).
        /// </summary>
        public static void OpenFile(Form dialog, string file, int filterIndex)
        {
            object owner = dialog.GetType().GetField("owner", All).GetValue(dialog);
            ((ComboBox)typeof(FileDialog).GetField("fileTypeComboBox", All).GetValue(owner)).SelectedIndex = filterIndex - 1;
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", All).GetValue(owner)).Text = Path.GetFullPath(file);
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", All).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        static IEnumerable<Form> AllForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }

        /// <summary>
        /// Writes CoordSettings.txt in the working folder in the layout Form1_Load reads.
        /// </summary>
        public static void Settings(int lang, int source, int target, string v11, string v12, string v13, string datum)
        {
            File.WriteAllLines("CoordSettings.txt", new string[] {
                "lang=" + lang, source.ToString(), target.ToString(), "0", "0", v11, v12, v13, "0", "0", "0", datum });
        }
    }
}
