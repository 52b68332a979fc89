/*
 * Drives the settings form through reflection on its private controls and its Save handler. It
 * then reads the saved values back through a fresh AppRegistry and a second form. A second test
 * checks that a piston area unit saved as mm² is still treated as mm after the display language
 * changes. Both tests change static state on FormDL4 and put it back in finally blocks.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DL4m;
using Xunit;

public class SettingsTests
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>
    /// Reads a private instance field of the object's runtime type; a wrong name makes GetField
    /// return null, so the cast call throws.
    /// </summary>
    static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, Private).GetValue(o);
    }

    [Fact]
    public void SettingsSavedAreReadByANewInstanceAndShownAgainAndSaveClearsParametersEntered()
    {
        // ParametersEntered starts at 1 so that the read-back can show Save reset it to 0.
        FormDL4.strDisplayLanguage = FormDL4.strUsersLanguage = "English";
        FormDL4.appRegistry.ParametersEntered = 1;
        try
        {
            using (FormSettings settings = new FormSettings())
            {
                // Show raises Load, so the controls are set only after the form has filled them
                // itself.
                settings.Show();
                Field<ComboBox>(settings, "comboBoxLanguages").Text = "Español";
                Field<CheckBox>(settings, "checkBoxAllowEnglishToggle").Checked = true;
                Field<RadioButton>(settings, "radioButtonKgcm2").Checked = true;
                Field<RadioButton>(settings, "radioButtonDegreesC").Checked = true;
                Field<CheckBox>(settings, "checkBoxMultipleTempPoints").Checked = true;
                typeof(FormSettings).GetMethod("menuItemSave_Click", Private).Invoke(settings, new object[] { null, EventArgs.Empty });
            }

            AppRegistry reg = new AppRegistry();
            // The pressure choice is stored as index 2 with its text kg/cm², and the temperature
            // choice as index 1 with °C.
            Assert.Equal(new object[] { "Español", "Español", true, 2, "kg/cm²", 1, "°C", true, 0 },
                new object[] { reg.strUsersLanguage, reg.strDisplayLanguage, reg.bAllowToggleToEnglish, reg.PressureUnitInx,
                    reg.PressureUnitText, reg.TempUnitInx, reg.TempUnitText, reg.bMultipleTemperaturePoints, reg.ParametersEntered });

            // A second form must fill its controls from what Save stored.
            using (FormSettings settings = new FormSettings())
            {
                settings.Show();
                Assert.Equal("Español", Field<ComboBox>(settings, "comboBoxLanguages").Text);
                Assert.True(Field<CheckBox>(settings, "checkBoxAllowEnglishToggle").Checked);
                Assert.True(Field<RadioButton>(settings, "radioButtonKgcm2").Checked);
                Assert.True(Field<RadioButton>(settings, "radioButtonDegreesC").Checked);
                Assert.True(Field<CheckBox>(settings, "checkBoxMultipleTempPoints").Checked);
            }
        }
        finally
        {
            FormDL4.strDisplayLanguage = FormDL4.strUsersLanguage = FormDL4.appRegistry.strDisplayLanguage = FormDL4.appRegistry.strUsersLanguage = "English";
            FormDL4.bAllowToggleToEnglish = FormDL4.appRegistry.bAllowToggleToEnglish = FormDL4.appRegistry.bMultipleTemperaturePoints = false;
            FormDL4.appRegistry.PressureUnitInx = FormDL4.appRegistry.TempUnitInx = 0;
        }
    }

    [Fact]
    public void PistonAreaInMmStaysMmAfterTheDisplayLanguageChanges()
    {
        FormDL4.strDisplayLanguage = "English";
        // The mm² text is taken while English is shown, and the language changes before a new
        // AppRegistry reads the unit back.
        FormDL4.appRegistry.PistonAreaUnit = FormDL4.mmSqDisplayedText();
        FormDL4.strDisplayLanguage = "Русский";
        try
        {
            // 3000 mm² is 4.65 in²: drag 30 psi + 75 psi * 20 in² / 4.65 in² = 352 psi (30 if taken as in²).
            int max, min, demo;
            new FusionCalc().RecommendedPressure("75", 0, "30", 20, "3000", new AppRegistry().PistonAreaUnit, 90, 60, out max, out min, out demo);
            Assert.Equal(352, demo);
        }
        finally
        {
            FormDL4.strDisplayLanguage = "English";
            FormDL4.appRegistry.PistonAreaUnit = FormDL4.InchSqDisplayedText();
        }
    }
}
