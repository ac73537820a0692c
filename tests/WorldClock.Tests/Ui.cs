using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>The tests that open windows or use the data folder run one at a time.</summary>
[CollectionDefinition("Desktop", DisableParallelization = true)]
public class DesktopCollection { }

/// <summary>Finds the pop-ups that the code opens.</summary>
static class Ui
{
    public static bool WaitUntil(Func<bool> condition, int milliseconds = 10000)
    {
        var watch = Stopwatch.StartNew();
        while (!condition())
        {
            if (watch.ElapsedMilliseconds > milliseconds) { return false; }
            Thread.Sleep(50);
        }
        return true;
    }

    public static Form[] OpenForms()
    {
        try { return Application.OpenForms.Cast<Form>().ToArray(); }
        catch (InvalidOperationException) { return new Form[0]; } // Changed while listed.
    }

    public static T WaitForForm<T>() where T : Form
    {
        T form = null;
        Assert.True(WaitUntil(() => (form = OpenForms().OfType<T>().FirstOrDefault(f => f.IsHandleCreated && f.Visible)) != null), "no " + typeof(T).Name + " opened");
        return form;
    }

    /// <summary>Closes what a failed test left open, so that no pop-up outlives its test.</summary>
    public static void CloseAll()
    {
        foreach (var form in OpenForms())
        {
            try { form.Invoke((Action)form.Close); }
            catch (InvalidOperationException) { } // Closed meanwhile.
        }
        WaitUntil(() => OpenForms().Length == 0, 5000);
    }

    public static bool Closed(Form form)
    {
        return !OpenForms().Contains(form);
    }
}

/// <summary>An open FCMessageBox, read and clicked on its own thread through Invoke.</summary>
class BoxView
{
    public readonly Form Form;

    public BoxView(Form form) { Form = form; }

    public static BoxView Wait() { return new BoxView(Ui.WaitForForm<WorldClock.FCMessageBox>()); }

    public T Part<T>(string field)
    {
        return (T)typeof(WorldClock.FCMessageBox).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
    }

    public T Read<T>(Func<T> read) { return (T)Form.Invoke(read); }

    public string Title { get { return Read(() => Part<Label>("labTitle").Text); } }
    public string Message { get { return Read(() => Part<Label>("labMessage").Text); } }
    public Bitmap Icon { get { return Read(() => new Bitmap(Part<PictureBox>("pbIcon").Image)); } }
    public string[] Buttons { get { return Read(() => Part<FlowLayoutPanel>("flpButtons").Controls.Cast<Control>().Select(c => c.Text).ToArray()); } }

    public void Click(string button)
    {
        Form.Invoke((Action)(() => Part<FlowLayoutPanel>("flpButtons").Controls.Cast<Button>().First(b => b.Text == button).PerformClick()));
    }

    /// <summary>Whether two images hold the same pixels.</summary>
    public static bool Same(Bitmap a, Bitmap b)
    {
        if (a.Size != b.Size) { return false; }
        for (int x = 0; x < a.Width; x++)
            for (int y = 0; y < a.Height; y++)
                if (a.GetPixel(x, y) != b.GetPixel(x, y)) { return false; }
        return true;
    }
}
