using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The forms share files in the working folder and the device stand-in's links.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VW1404C.Tests
{
    /// <summary>
    /// Reaches the forms' own handlers and fields, and the windows their threads open. The
    /// device stand-in (stubs/device.py) runs in the working folder: serial link COM1, TCP
    /// 127.0.0.1:9760, MAC 020A35C47B1E.
    /// </summary>
    static class Forms
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        public static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, Any).Invoke(owner, args);
        }

        /// <summary>Clicks the form's check picture; returns the text of the message box it shows, or null.</summary>
        public static string Click(Form form)
        {
            return Message(() => Call(form, "Connect_Bn_Click", form, EventArgs.Empty));
        }

        /// <summary>
        /// Runs act while a watcher reads and closes the message box it shows (Mono's own
        /// MessageBoxForm), so that no test waits on a click; returns the message, or null.
        /// </summary>
        public static string Message(Action act)
        {
            string text = null;
            bool done = false;
            Thread watcher = new Thread(() =>
            {
                while (!done)
                {
                    try
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                        if (box != null)
                        {
                            text = (string)box.GetType().GetField("msgbox_text", Any).GetValue(box);
                            box.Invoke(new Action(box.Close));
                            return;
                        }
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    Thread.Sleep(100);
                }
            });
            watcher.IsBackground = true;
            watcher.Start();
            act();
            done = true;
            watcher.Join();
            return text;
        }

        /// <summary>The window of type T that another thread shows, once it has loaded.</summary>
        public static T WaitFor<T>(int seconds) where T : Form
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                try
                {
                    T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.IsHandleCreated && f.Visible);
                    if (form != null)
                    {
                        form.Invoke(new Action(() => { }));
                        return form;
                    }
                }
                catch (InvalidOperationException)
                {
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException(typeof(T).Name + " did not open");
        }

        /// <summary>Closes a window on its own thread and waits until the thread has disposed it.</summary>
        public static void Close(Form form)
        {
            form.Invoke(new Action(form.Close));
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!form.IsDisposed && DateTime.Now < end)
            {
                Thread.Sleep(100);
            }
            Assert.True(form.IsDisposed);
        }
    }
}
