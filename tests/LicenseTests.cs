using System;
using System.Reflection;
using System.Windows.Forms;
using DL4m;
using Xunit;

public class LicenseTests
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    static void Call(object o, string name)
    {
        o.GetType().GetMethod(name, Private).Invoke(o, new object[] { null, EventArgs.Empty });
    }

    // The main window as the program starts it, with no license stored.
    static FormDL4 StartUnlicensed()
    {
        FormDL4.appRegistry.strDisplayLanguage = "English";
        FormDL4 main = new FormDL4();
        FormDL4.appRegistry.strSoftwareLicense = "";
        return main;
    }

    [Fact]
    public void WrongAndEmptyKeysAreRefusedAndNothingIsKept()
    {
        using (FormDL4 main = StartUnlicensed())
        {
            // '0' is never a key character, so "00000..." is wrong whatever the serial number.
            foreach (string group in new[] { "00000", "" })
            {
                using (FormGetSwLicense dlg = new FormGetSwLicense())
                {
                    dlg.strSerialNum = FormDL4.strReconSerialNumber;
                    dlg.Show();
                    for (int i = 1; i <= 4; i++)
                        ((TextBox)typeof(FormGetSwLicense).GetField("textBoxLicense" + i, Private).GetValue(dlg)).Text = group;

                    var seen = Ui.Answer(() => Call(dlg, "menuItemNext_Click"), DialogResult.OK);

                    Assert.Equal(new[] { "Error|Enter the 20-character license key in groups of 5 characters below:" }, seen);
                    Assert.Equal("", FormDL4.appRegistry.strSoftwareLicense);
                    Assert.True(dlg.Visible);
                }
            }
        }
    }

    [Fact]
    public void SetupDoesNotStartTheWizardWhenTheLicenseFormIsLeft()
    {
        using (FormDL4 main = StartUnlicensed())
        {
            var seen = Ui.Answer(() => Call(main, "menuItemSetup_Click"), DialogResult.Cancel);

            Assert.Equal(new[] { "Software License" }, seen);
            Assert.Equal("", FormDL4.appRegistry.strSoftwareLicense);
        }
    }
}
