// Stand-in for the part of the .NET runtime that Mono lacks: Mono's SerialPort never raises its
// DataReceived event (its internal OnDataReceived is never called), so PortCom never takes in a
// driver's replies. This launcher runs Config.exe unchanged in an application domain of its own,
// with Config's folder as its base and Config.exe.config as its settings (data/ and the server
// setting stay Config's), and on a thread of its own raises DataReceived for each open serial
// port of the main window (Program.iUI) with bytes waiting, as .NET does. The tests pump through
// the same Pump.
// Usage: mono MonoLauncher.exe path/to/Config.exe
using System;
using System.Collections;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Config
{
    public static class MonoLauncher
    {
        [STAThread]
        static void Main(string[] args)
        {
            string exe = Path.GetFullPath(args[0]);
            if (AppDomain.CurrentDomain.FriendlyName != "Config")
            {
                AppDomainSetup setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(exe) + Path.DirectorySeparatorChar, ConfigurationFile = exe + ".config" };
                AppDomain.CreateDomain("Config", null, setup).ExecuteAssembly(typeof(MonoLauncher).Assembly.Location, args);
                return;
            }
            Assembly config = Assembly.LoadFrom(exe);
            FieldInfo iUI = config.GetType("Config.Program").GetField("iUI");
            new Thread(() =>
            {
                for (;;)
                {
                    Form fm = (Form)iUI.GetValue(null);
                    if (fm != null) Pump(fm);
                    Thread.Sleep(100);
                }
            }) { IsBackground = true }.Start();
            config.EntryPoint.Invoke(null, null);
        }

        /// <summary>
        /// Until the form is disposed, raises DataReceived for each open port of its PortCom list
        /// (lcom) with bytes waiting.
        /// </summary>
        public static void Pump(Form fm)
        {
            MethodInfo raise = typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);
            object[] chars = { Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { SerialData.Chars }, null) };
            FieldInfo lcom = fm.GetType().GetField("lcom", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo port = lcom.FieldType.GetGenericArguments()[0].GetMethod("getSerialPort");
            while (!fm.IsDisposed)
            {
                try
                {
                    foreach (object pc in new ArrayList((ICollection)lcom.GetValue(fm)))
                    {
                        SerialPort sp = (SerialPort)port.Invoke(pc, null);
                        if (sp.IsOpen && sp.BytesToRead > 0) raise.Invoke(sp, chars);
                    }
                }
                catch (Exception) { } // a port closing meanwhile
                Thread.Sleep(5);
            }
        }
    }
}
