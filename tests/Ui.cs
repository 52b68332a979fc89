using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Runs code that may open modal windows (message boxes, dialogs) and answers each one that
/// opens: a timer on the UI thread notes its caption and text and closes it with the answer given,
/// or hands it to an Action&lt;Form&gt; answer, which acts on it (e.g. taps a list item).
/// </summary>
public static class Ui
{
    public static List<string> Answer(Action action, params object[] answers)
    {
        var seen = new List<string>();
        var before = new HashSet<Form>();
        foreach (Form f in Application.OpenForms) before.Add(f);
        int next = 0;
        var timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)    // the newest window first
            {
                Form f = Application.OpenForms[i];
                if (before.Contains(f) || !f.Visible) continue;
                string text = f.Text;
                var msg = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (msg != null) text += "|" + msg.GetValue(f);
                seen.Add(text);
                object answer = next < answers.Length ? answers[next++] : DialogResult.Cancel;
                if (answer is Action<Form>) { ((Action<Form>)answer)(f); break; }
                f.DialogResult = (DialogResult)answer;
                f.Close();
                break;
            }
        };
        timer.Start();
        try { action(); } finally { timer.Stop(); timer.Dispose(); }
        return seen;
    }
}
