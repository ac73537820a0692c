/*
 * Tests FCMessageBox by showing it on a pool thread, where Show blocks until the box closes, while
 * the test thread finds the box through BoxView and reads or clicks it. FCPanel is tested by
 * drawing it to a bitmap and reading its border pixels.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using WorldClock;
using Xunit;

[Collection("Desktop")]
public class FCMessageBoxTests : IDisposable
{
    public void Dispose()
    {
        Ui.CloseAll();
    }

    [Fact]
    public async Task ShowReturnsTheButtonClickedAndRulesTheMarker()
    {
        // Show blocks until the box closes, so it runs on a pool thread; the using disposes the
        // form once Show returns.
        var shown = Task.Run(() =>
        {
            using (var form = new FCMessageBox(500))
            {
                // The "|~|" marker becomes a line of at least ten dashes between the two parts, as
                // the next asserts check.
                return form.Show("Disk check|~|All clear", "Status", FCMessageBox.Buttons.YesNoCancel);
            }
        });

        var box = BoxView.Wait();
        string[] lines = box.Message.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
        Assert.Equal("Disk check", lines[0]);
        Assert.Matches("^-{10,}$", lines[1]);
        Assert.Equal("All clear", lines[2]);
        box.Click("No");

        // The 10 s delay turns a box that never returns into a failure rather than a hang.
        Assert.Same(shown, await Task.WhenAny(shown, Task.Delay(10000)));
        Assert.Equal(DialogResult.No, await shown);
    }

    [Theory]
    [InlineData("One line")]
    [InlineData("First line\nSecond line\nThird line")]
    public async Task ATimeoutClosesItAndTheLabelHoldsEveryLine(string message)
    {
        // The room that the label leaves below its text, measured once Show has returned.
        var shown = Task.Run(() =>
        {
            using (var form = new FCMessageBox(500))
            {
                // The last argument, 300, is the timeout in milliseconds; "\n" is replaced with
                // NewLine so the label gets real line breaks.
                form.Show(message.Replace("\n", Environment.NewLine), "Status", FCMessageBox.Buttons.OK, FCMessageBox.Icons.Info, 300);
                var label = new BoxView(form).Part<Label>("labMessage");
                // The text is measured at the label's inner width with word breaks and no height
                // limit, so the result is the height that every line needs.
                var measured = TextRenderer.MeasureText(label.Text, label.Font, new Size(label.Width - label.Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
                // The timer ends with the box: while the thread goes on, it closes and disposes nothing.
                var watch = System.Diagnostics.Stopwatch.StartNew();
                // Messages are pumped for one second, well past the 300 ms timeout, to show that
                // the closed box's timer does not dispose the form later.
                while (watch.ElapsedMilliseconds < 1000) { Application.DoEvents(); }
                Assert.False(form.IsDisposed);
                // This is the spare height below the text; zero or more means the last line fits.
                return label.Height - label.Padding.Vertical - measured.Height;
            }
        });
        Assert.Same(shown, await Task.WhenAny(shown, Task.Delay(10000))); // Else the timeout did not close it.
        Assert.True(await shown >= 0, "the last line is cut off");
    }
}

[Collection("Desktop")]
public class FCPanelTests
{
    [Fact]
    public void DrawsOnlyTheSidesSwitchedOn()
    {
        // Only the left and bottom sides are switched on, each 2 px wide.
        using (var panel = new FCPanel { Size = new Size(20, 20), BackColor = Color.White, BorderColor = Color.Red, BorderSize = 2, BorderDrawLeft = true, BorderDrawBottom = true })
        using (var bitmap = new Bitmap(20, 20))
        {
            panel.DrawToBitmap(bitmap, new Rectangle(0, 0, 20, 20));
            Func<int, int, int> at = (x, y) => bitmap.GetPixel(x, y).ToArgb();
            int red = Color.Red.ToArgb(), white = Color.White.ToArgb();

            // At x = 0 and 1 the pixels are red and at x = 2 white, so the left border is exactly
            // 2 px wide.
            Assert.Equal(new[] { red, red, white }, new[] { at(0, 10), at(1, 10), at(2, 10) });      // left, 2 px
            Assert.Equal(new[] { red, red, white }, new[] { at(10, 19), at(10, 18), at(10, 17) });   // bottom, 2 px
            Assert.Equal(new[] { white, white }, new[] { at(10, 0), at(19, 10) });                   // top and right off
        }
    }
}
