using System;
using System.Reflection;
using System.Windows.Forms;
using DL4m;
using Xunit;

public class ProgramTests
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, Private).GetValue(o);
    }

    static void Call(object o, string name)
    {
        o.GetType().GetMethod(name, Private).Invoke(o, new object[] { null, EventArgs.Empty });
    }

    static void UseLanguages(string display, string users)
    {
        FormDL4.strDisplayLanguage = display;
        FormDL4.strUsersLanguage = users;
        FormDL4.bAllowToggleToEnglish = true;
    }

    [Fact]
    public void MainWindowStartsWithTitleAndMenusAndExitAsksFirst()
    {
        FormDL4.appRegistry.strDisplayLanguage = "English";
        FormDL4 main = new FormDL4();
        main.Show();
        Assert.Equal("DL4m v1.1.4", ((Form)main).Text);
        Assert.Equal(new[] { "Menu", "Setup..." },
            new[] { main.Menu.MenuItems[0].Text, main.Menu.MenuItems[1].Text });
        Assert.Equal("Exit", Field<MenuItem>(main, "menuItemExit").Text);

        var seen = Ui.Answer(() => Call(main, "menuItemExit_Click"), DialogResult.No);
        Assert.Equal(new[] { "Exit|Please Confirm" }, seen);
        Assert.False(main.IsDisposed);

        Ui.Answer(() => Call(main, "menuItemExit_Click"), DialogResult.Yes);
        Assert.True(main.IsDisposed);
    }

    [Fact]
    public void AboutShowsItsTextsInEnglishAndAfterTheToggleInTheUsersLanguage()
    {
        UseLanguages("English", "Español");
        using (FormAbout about = new FormAbout())
        {
            Call(about, "FormAbout_Load");
            Assert.Equal("About", about.Text);
            Assert.Equal("More...", Field<MenuItem>(about, "menuItemMore").Text);
            Assert.Equal("Zero Pressure Offset...", Field<MenuItem>(about, "menuItemZeroPressure").Text);
            Assert.Contains("Firmware: ", Field<Label>(about, "labelCopyright").Text);

            Call(about, "pictureBoxLogo_Click");
            Assert.Equal("Acerca de", about.Text);
            Assert.Equal("Mas...", Field<MenuItem>(about, "menuItemMore").Text);
            Assert.Equal("<< Atrás", Field<MenuItem>(about, "menuItemBack").Text);
            Field<Timer>(about, "timerAbout").Enabled = false;
        }
    }

    [Fact]
    public void NotesShowsItsTextsInEnglishAndAfterTheToggleInTheUsersLanguage()
    {
        UseLanguages("English", "Español");
        FormDL4.appRegistry.Notes = "";
        using (FormNotes notes = new FormNotes())
        {
            Call(notes, "FormNotes_Load");
            Assert.Equal("Notes (Optional)", notes.Text);
            Assert.Equal("Next >>", Field<MenuItem>(notes, "menuItemNext").Text);
            Assert.Equal("Number of characters left: 200", Field<LinkLabel>(notes, "linkLabelCharCount").Text);

            Call(notes, "linkLabelCharCount_Click");
            Assert.Equal("Notas (Opcional)", notes.Text);
            Assert.Equal("Próximo >>", Field<MenuItem>(notes, "menuItemNext").Text);
            Assert.Equal("Se pueden adicionar mas caractéres despues de realizar la fusión.",
                Field<LinkLabel>(notes, "linkLabelMoreChar").Text);
        }
        UseLanguages("English", "English");
    }
}
