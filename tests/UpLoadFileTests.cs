/*
 * Tests UpLoadFile by answering its modal dialog and any message box from a Windows Forms timer
 * whose ticks run during the modal loop. Each tick takes the newest open form and, if it has not
 * been answered yet, applies the next step.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Controls.FileManage;
using Xunit;

public class UpLoadFileTests
{
    // Answers each form that UpLoadFile opens (the dialog, then any message box) with the next step.
    static byte[] UpLoad(int maxSize, out string name, params Action<Form>[] steps)
    {
        int next = 0;
        // Remembers the last answered form so a form still open on later ticks is not answered
        // twice.
        Form answered = null;
        using (var timer = new Timer { Interval = 200 })
        {
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms[Application.OpenForms.Count - 1];
                if (form != answered && next < steps.Length)
                {
                    answered = form;
                    steps[next++](form);
                }
            };
            timer.Start();
            // Returns only after the dialog closes, and the timer keeps ticking meanwhile.
            return ClassFileManage.UpLoadFile(maxSize, out name);
        }
    }

    static Action<Form> Choose(string path)
    {
        return form =>
        {
            form.ActiveControl.Text = path;
            ((Button)form.AcceptButton).PerformClick();
        };
    }

    static string Write(int size)
    {
        // A fresh GUID name keeps tests from sharing a file.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".doc");
        var bytes = new byte[size];
        new Random().NextBytes(bytes);
        File.WriteAllBytes(path, bytes);
        return path;
    }

    [Fact]
    public void ReturnsChosenFileUnderLimit()
    {
        // With a limit of 1, 1023 bytes is expected to pass and 1024 to be refused.
        string path = Write(1023);
        string name;
        Assert.Equal(File.ReadAllBytes(path), UpLoad(1, out name, Choose(path)));
        Assert.Equal(path, name);
    }

    [Fact]
    public void RefusesFileAtLimitWithMessage()
    {
        bool shown = false;
        string name;
        byte[] bytes = UpLoad(1, out name, Choose(Write(1024)), box =>
        {
            shown = true;
            ((Button)box.AcceptButton).PerformClick();
        });
        Assert.True(shown);
        Assert.Null(bytes);
        Assert.Equal("", name);
    }

    [Fact]
    public void CancelGivesNothing()
    {
        string name;
        Assert.Null(UpLoad(1, out name, form => ((Button)form.CancelButton).PerformClick()));
        Assert.Equal("", name);
    }
}
