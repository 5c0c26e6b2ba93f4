using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SonPRG2M;
using Valtevik.Forms;
using Xunit;

// Every test that starts a stand-in shares the /dev/ttyUSB links, so none runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SonPRG2M.Tests
{
    /// <summary>
    /// One UI thread for the whole run, pumping messages as the program's own thread would. Tests
    /// call into it, post clicks that may open modal boxes, and answer those boxes from outside.
    /// </summary>
    public static class Gui
    {
        private static Control control_Marshal;

        static Gui()
        {
            // The thread must not touch this class's statics before the constructor has ended.
            var ready = new ManualResetEvent(false);
            Control control = null;
            var thread = new Thread(() =>
            {
                control = new Control();
                control.CreateControl();
                IntPtr handle = control.Handle;
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            control_Marshal = control;
        }

        public static T Run<T>(Func<T> function)
        {
            if (!control_Marshal.InvokeRequired)
                return function();
            T result = default(T);
            Exception error = null;
            var done = new ManualResetEvent(false);
            control_Marshal.BeginInvoke((MethodInvoker)delegate
            {
                try { result = function(); }
                catch (Exception exception) { error = exception; }
                done.Set();
            });
            if (!done.WaitOne(60000))
                throw new TimeoutException("the UI thread did not answer; open: " + string.Join(", ",
                    Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " '" + f.Text + "'")));
            if (error != null) throw new TargetInvocationException(error);
            return result;
        }

        public static void Run(Action action)
        {
            Run(() => { action(); return 0; });
        }

        /// <summary>Starts an action on the UI thread without waiting for it (it may open a modal box).</summary>
        public static Posted Post(Action action)
        {
            var posted = last_Posted = new Posted();
            control_Marshal.BeginInvoke((MethodInvoker)delegate
            {
                try { action(); }
                catch (Exception exception) { posted.Error = exception; }
                posted.Done.Set();
            });
            return posted;
        }

        private static Posted last_Posted;

        public class Posted
        {
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public Exception Error;

            public void Wait(int int_Seconds = 30)
            {
                Assert.True(Done.WaitOne(int_Seconds * 1000), "the action did not end");
                if (Error != null) throw new TargetInvocationException(Error);
            }
        }

        /// <summary>Waits until a visible form of type T (and the condition) is open, and returns it.</summary>
        public static T WaitForm<T>(Func<T, bool> condition = null, int int_Seconds = 20) where T : Form
        {
            DateTime end = DateTime.Now.AddSeconds(int_Seconds);
            while (DateTime.Now < end)
            {
                T form = Run(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (condition == null || condition(f))));
                if (form != null) return form;
                if (last_Posted != null && last_Posted.Done.WaitOne(0)) last_Posted.Wait();
                Thread.Sleep(50);
            }
            throw new TimeoutException("no " + typeof(T).Name + " opened");
        }

        /// <summary>Waits for the next message box, returns its title and text, and presses a button of it.</summary>
        public static string[] Answer(string str_Button = null, int int_Seconds = 20)
        {
            ValtevikMsgBox box = WaitForm<ValtevikMsgBox>(null, int_Seconds);
            return Run(() =>
            {
                string[] read = { box.Text, box.MsgText };
                Button button = Controls<Button>(box).First(b => str_Button == null || b.Text == str_Button);
                button.PerformClick();
                return read;
            });
        }

        public static bool BoxOpen()
        {
            return Run(() => Application.OpenForms.OfType<ValtevikMsgBox>().Any(f => f.Visible));
        }

        public static IEnumerable<T> Controls<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T) yield return (T)child;
                foreach (T grandChild in Controls<T>(child)) yield return grandChild;
            }
        }

        /// <summary>Lets the UI thread run what is queued (port events, timers) for a while.</summary>
        public static void Pump(int int_Milliseconds = 300)
        {
            Thread.Sleep(int_Milliseconds);
            Run(() => Application.DoEvents());
        }

        /// <summary>A key as the form's key handling receives it, shortcuts of its menus included (on the UI thread).</summary>
        public static bool Shortcut(Control control, Keys keys)
        {
            Message message = Message.Create(control.Handle, 0x100, (IntPtr)(keys & Keys.KeyCode), IntPtr.Zero);
            object[] args = { message, keys };
            MethodInfo method = typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
            return (bool)method.Invoke(control, args);
        }

        /// <summary>
        /// A real key press (xdotool's key names) on the form's X window. The form takes the focus
        /// first: with no window manager, nothing gives it back after a dialog has closed.
        /// </summary>
        public static void Key(Form form, string str_Keys)
        {
            long long_Window = Run(() => { form.Activate(); form.Focus(); return form.Handle.ToInt64(); });
            Process.Start("xdotool", "windowfocus --sync " + long_Window + " key " + str_Keys).WaitForExit();
        }

        public static T Field<T>(object target, string str_Name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(str_Name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (field != null) return (T)field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, str_Name);
        }

        public static void Call(object target, string str_Name, params object[] args)
        {
            target.GetType().GetMethod(str_Name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null,
                args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);
        }

        public static void Click(object form, string str_Button)
        {
            Run(() => Field<Button>(form, str_Button).PerformClick());
        }

        /// <summary>Waits for the file dialog to open, types the name into it and presses its Open or Save button.</summary>
        public static void FileDialog(FileDialog dialog, string str_FileName)
        {
            Until(() =>
            {
                Form form = Field<Form>(dialog, "form");
                return form != null && form.Visible;
            });
            Run(() =>
            {
                Field<ComboBox>(dialog, "fileNameComboBox").Text = str_FileName;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        public static void Until(Func<bool> condition, int int_Seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(int_Seconds);
            while (!Run(condition))
            {
                Assert.True(DateTime.Now < end, "the expected state did not come");
                Thread.Sleep(50);
            }
        }
    }

    /// <summary>The device stand-in of stubs/, on a /dev/ttyUSB link, for one test.</summary>
    public sealed class Device : IDisposable
    {
        public static readonly string str_Top = FindTop();
        private readonly Process process;
        public readonly string Link;

        public Device(string str_Model, int int_Number = 0)
        {
            Link = "/dev/ttyUSB" + int_Number;
            process = Process.Start(new ProcessStartInfo("python3", Path.Combine(str_Top, "stubs", "device.py") + " " + str_Model + " " + Link)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            Assert.Equal(Link, process.StandardOutput.ReadLine());
        }

        private static string FindTop()
        {
            string str_Dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(str_Dir, "stubs", "device.py")))
                str_Dir = Path.GetDirectoryName(str_Dir.TrimEnd('/'));
            return str_Dir;
        }

        /// <summary>Stops or lets go on the stand-in: while stopped, the port stays but nothing answers.</summary>
        public void Signal(string str_Signal)
        {
            Process.Start("kill", "-" + str_Signal + " " + process.Id).WaitForExit();
        }

        public void Dispose()
        {
            Signal("TERM");
            if (!process.WaitForExit(5000)) process.Kill();
        }
    }

    /// <summary>The program's main window, built by its constructor as Main builds it, then shown.</summary>
    public static class Program
    {

        public static Form_SonPRG2 Build()
        {
            // What a failed test left open must not stand in for this test's windows.
            Gui.Run(() =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    open.Hide();
            });
            CommPort.Description_PortIndex.Clear();
            CommPort.PortIndex_Response.Clear();
            CommPort.Response_Description.Clear();
            return Gui.Run(() => new Form_SonPRG2());
        }

        public static Form_SonPRG2 Start()
        {
            Form_SonPRG2 form = Build();
            Gui.Run(() => form.Show());
            return form;
        }

        /// <summary>A service window of the main window, opened by its shortcut.</summary>
        public static T Open<T>(Form_SonPRG2 form, Keys keys, string str_Field) where T : Form
        {
            Assert.True(Gui.Run(() => Gui.Shortcut(form, keys)));
            T window = Gui.Field<T>(form, str_Field);
            Gui.Until(() => window.Visible);
            return window;
        }

        public static void Stop(Form_SonPRG2 form)
        {
            Gui.Run(() =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToList())
                    open.Hide();
                form.Close();
                form.Dispose();
                // As at the program's end: the next start's register window is the first again.
                ValtevikDevice registerWindow = Gui.Field<ValtevikDevice>(form, "valtevikDevice_Work");
                if (registerWindow != null) registerWindow.Dispose();
            });
        }
    }
}
