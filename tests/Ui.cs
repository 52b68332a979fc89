using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Runs code that may open modal windows (message boxes, dialogs) and answers each one that
/// opens: a timer on the UI thread notes its caption and text and closes it with the answer given.
/// </summary>
public static class Ui
{
    public static List<string> Answer(Action action, params DialogResult[] answers)
    {
        var seen = new List<string>();
        var before = new HashSet<Form>();
        foreach (Form f in Application.OpenForms) before.Add(f);
        int next = 0;
        var timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            foreach (Form f in Application.OpenForms)
            {
                if (before.Contains(f) || !f.Visible) continue;
                string text = f.Text;
                var msg = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (msg != null) text += "|" + msg.GetValue(f);
                seen.Add(text);
                f.DialogResult = next < answers.Length ? answers[next++] : DialogResult.Cancel;
                f.Close();
                break;
            }
        };
        timer.Start();
        try { action(); } finally { timer.Stop(); timer.Dispose(); }
        return seen;
    }
}
