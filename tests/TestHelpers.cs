using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

// The tests share the archive folder, the settings file and the window system: they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the encoder stand-in of stubs/ on a pseudo-terminal linked at a /dev/ttyUSB name of its own.</summary>
public sealed class StandIn : IDisposable
{
    private static int next = 0;
    private readonly Process process;

    public string Port { get; }

    /// <summary>rpm sets the shaft's speed; without it the stand-in turns the shaft a full circle in each validation window.</summary>
    public StandIn(bool quadro = false, double? rpm = null)
    {
        Port = $"/dev/ttyUSB{Process.GetCurrentProcess().Id}{Interlocked.Increment(ref next)}";
        var root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "stubs", "encoder_standin.py")))
            root = Path.GetDirectoryName(root.TrimEnd('/'));
        process = Process.Start(new ProcessStartInfo("python3", $"{Path.Combine(root, "stubs", "encoder_standin.py")} {(quadro ? "--quadro " : "")}{(rpm == null ? "" : $"--rpm {rpm} ")}{Port}") { UseShellExecute = false });
        Helpers.WaitFor(() => File.Exists(Port), 5000);
    }

    public void Dispose()
    {
        if (process.HasExited)
            return;
        process.Kill();
        process.WaitForExit();
        File.Delete(Port);
    }
}

public static class Helpers
{
    /// <summary>Pumps the window messages until the condition holds or the time runs out; returns the condition.</summary>
    public static bool WaitFor(Func<bool> condition, int timeoutMs = 10000)
    {
        var sw = Stopwatch.StartNew();
        while (!condition() && sw.ElapsedMilliseconds < timeoutMs)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return condition();
    }

    /// <summary>Picks the port in the main window and presses Connect.</summary>
    public static void Connect(this JalteLio.MainForm form, string port)
    {
        form.Field<ComboBox>("comboBoxPorts").Text = port;
        form.Call("buttonConnect_Click", null, EventArgs.Empty);
    }

    /// <summary>A main window, shown and connected to the port.</summary>
    public static JalteLio.MainForm Connected(string port)
    {
        var form = new JalteLio.MainForm();
        form.Show();
        form.Connect(port);
        return form;
    }

    /// <summary>Where the main window archives an encoder's parameters.</summary>
    public static string Archive(string serial, string extension) =>
        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Dallerel Precision\EEC for TELTANOR\Archive\" + serial + extension;

    public static T Field<T>(this object target, string name) =>
        (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

    public static void Set(this object target, string name, object value) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);

    public static object Call(this object target, string name, params object[] args) =>
        target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
}

public static class Dialogs
{
    /// <summary>Runs the action and answers the first modal window it opens with the result given; returns that window's text.</summary>
    public static string Answer(DialogResult result, Action action)
    {
        string seen = null;
        Respond(action, dialog =>
        {
            seen = string.Join("\n", dialog.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(dialog))
                .Concat(dialog.Controls.Cast<Control>().Select(c => c.Text)).Prepend(dialog.Text));
            dialog.DialogResult = result;
        });
        return seen;
    }

    /// <summary>Runs the action and hands the first modal window it opens to respond, which closes it.</summary>
    public static void Respond(Action action, Action<Form> respond)
    {
        var before = Application.OpenForms.Cast<Form>().ToList();
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && !before.Contains(f));
            if (dialog == null) return;
            timer.Stop();
            respond(dialog);
        };
        timer.Start();
        action();
        timer.Dispose();
    }
}
