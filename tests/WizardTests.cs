/*
 * Walks the Setup wizard form by form: machine, pipe or fitting, parameters, operator and next
 * joint. It fills private controls by reflection, taps private handlers, and checks the StepCode
 * each form leaves and what it stores in FormDL4.appRegistry. FormPrepare's recommended pressures
 * are compared with FusionCalc.RecommendedPressure on the same inputs, and pipe areas with
 * PipeMaterial.CalculatePipeArea. Later forms read what earlier ones stored, through that shared
 * static state.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using DL4m;
using Xunit;

/// <summary>
/// The Setup wizard's forms, each shown with ShowDialog as menuItemSetup_Click and GetPipeParameters
/// show them (the same instance again where FormDL4 keeps one), filled once their own Load has run,
/// and left with their menu items; then FormPrepare computes from what they kept.
/// </summary>
public class WizardTests
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>
    /// xUnit builds a new instance for each test, so this resets the shared statics before every
    /// test: English, the first pressure and temperature units, nothing entered, and a drag
    /// pressure of 30.
    /// </summary>
    public WizardTests()
    {
        FormDL4.strDisplayLanguage = "English";
        FormDL4.appRegistry.PressureUnitInx = 0;
        FormDL4.appRegistry.TempUnitInx = 0;
        FormDL4.appRegistry.ParametersEntered = 0;
        FormDL4.strDragPressure = "30";
    }

    static T Get<T>(Form f, string field)
    {
        return (T)f.GetType().GetField(field, Private).GetValue(f);
    }

    /// <summary>
    /// The value picks the control: an int sets a combo box's SelectedIndex, another value for a
    /// comboBox field sets SelectedItem, which must match a listed item, and anything else is a
    /// text box's Text. So "\" IPS" selects that item, while 2 selects the third entry.
    /// </summary>
    static void Set(Form f, string field, object value)
    {
        if (value is int) Get<ComboBox>(f, field).SelectedIndex = (int)value;
        else if (field.StartsWith("comboBox")) Get<ComboBox>(f, field).SelectedItem = value;
        else Get<TextBox>(f, field).Text = (string)value;
    }

    /// <summary>Taps a menu item or button; no message box may open.</summary>
    static void Tap(Form f, string handler)
    {
        Assert.Empty(Ui.Answer(() => f.GetType().GetMethod(handler, Private).Invoke(f, new object[] { null, EventArgs.Empty })));
    }

    /// <summary>Shows the form modally and runs act once the form's own Load has set it up.</summary>
    static void Show(Form f, Action act)
    {
        // Errors from act are caught inside Load and the form is closed so that ShowDialog
        // returns; they are rethrown afterwards, wrapped with the form's type name.
        Exception error = null;
        EventHandler load = delegate { try { act(); } catch (Exception e) { error = e; f.Close(); } };
        // CANCEL is set first, so a NEXT or BACK found afterwards can only come from the handlers
        // tapped in act.
        FormDL4.StepCode = FormDL4.ActionCode.CANCEL;
        f.Load += load;
        // The handler is removed so that the same instance can be shown again later with another
        // act.
        try { f.ShowDialog(); } finally { f.Load -= load; }
        if (error != null) throw new Exception("in " + f.GetType().Name, error);
    }

    /// <summary>
    /// Enters a piston area of 3.14 in the first unit, which the first test expects to be stored as
    /// in², together with the given fusion type and specification indices.
    /// </summary>
    static void Machine(FormMachine machine, int fusionType, int specification)
    {
        Show(machine, () =>
        {
            Set(machine, "textBoxPistonArea", "3.14");
            Set(machine, "comboBoxPistonAreaUnit", 0);
            Set(machine, "comboBoxFusionType", fusionType);
            Set(machine, "comboBoxSpecification", specification);
            Tap(machine, "menuItemNext_Click");
        });
        Assert.Equal(FormDL4.ActionCode.NEXT, FormDL4.StepCode);
    }

    /// <summary>
    /// Optional ifps go to bead, soak, fuse and cool in that order; an empty string leaves that
    /// pressure blank, which FormPrepare then reports as "-----".
    /// </summary>
    static void Pipe(FormPipeButt pipe, string title, bool ifp, string size, params string[] ifps)
    {
        Show(pipe, () =>
        {
            Assert.Equal(title, pipe.Text);
            Assert.Equal(ifp, Get<Panel>(pipe, "panelIFP").Visible);
            Set(pipe, "comboBoxMaterial", "PE 4710");
            Set(pipe, "textBoxSize", size);
            Set(pipe, "comboBoxSizeUnit", "\" IPS");
            Set(pipe, "textBoxWallThickness", "11");
            Set(pipe, "comboBoxWallThicknessUnit", "DR");
            string[] boxes = { "textBoxBead", "textBoxSoak", "textBoxFuse", "textBoxCool" };
            for (int i = 0; i < ifps.Length; i++) Set(pipe, boxes[i], ifps[i]);
            Tap(pipe, "menuItemNext_Click");
        });
        Assert.Equal(FormDL4.ActionCode.NEXT, FormDL4.StepCode);
    }

    /// <summary>
    /// FormPrepare is closed from inside its own Load; the asserts after each call rely on the
    /// values it has stored by then.
    /// </summary>
    static void Prepare()
    {
        using (FormPrepare prepare = new FormPrepare())
            Show(prepare, () => prepare.Close());
    }

    /// <summary>
    /// Expected gauge pressure on a 3.14 in² piston with a drag of 30; the out values are dropped
    /// and only the returned string is compared.
    /// </summary>
    static string Recommended(string ifp, double area)
    {
        int max, min, demo;
        return new FusionCalc().RecommendedPressure(ifp, 0, "30", area, "3.14", "in²", 90, 60, out max, out min, out demo);
    }

    /// <summary>
    /// Area at DR 11, where the wall is the diameter divided by 11; 4.5 is the outside diameter of
    /// 4" IPS, as the ODinMM assert shows, and 8.625 that of 8" IPS.
    /// </summary>
    static double Area(double od)
    {
        return new PipeMaterial().CalculatePipeArea(od / 11, od);
    }

    [Fact]
    public void AstmButtFusionOf4InchIpsDr11ReachesPrepareWithItsGaugePressures()
    {
        // An interfacial pressure of 75 feeds both bead and fuse, and each comes out as 156.
        FormDL4.appRegistry.ASTM_IFPpsi = 75;
        using (FormMachine machine = new FormMachine())
        using (FormPipeButt pipe = new FormPipeButt())
        {
            Machine(machine, 0, 0);
            Assert.Equal(0, FormDL4.appRegistry.FusionTypeSpecCode);
            Assert.Equal("ASTM Standard F2620", FormDL4.appRegistry.FusionSpec);
            Assert.Equal("in²", FormDL4.appRegistry.PistonAreaUnit);

            FormDL4.appRegistry.DualContainmentPipeType = 0;
            Pipe(pipe, "Pipe", false, "4");
            Assert.Equal(Area(4.5), double.Parse(FormDL4.appRegistry.pipeAreaInInches), 9);
            Assert.Equal(4.5 * 25.4, double.Parse(FormDL4.appRegistry.ODinMM, CultureInfo.InvariantCulture), 9);
            Assert.Equal("PE 4710\r\n      4\" IPS DR 11", FormDL4.appRegistry.strPipeDataForReport);
            Assert.Equal(1, FormDL4.appRegistry.ParametersEntered);

            Prepare();
            Assert.Equal("156", Recommended("75", Area(4.5)));
            Assert.Equal("156", FormDL4.appRegistry.RecBeadpressure);
            Assert.Equal("156", FormDL4.appRegistry.RecFusepressure);
        }
    }

    [Fact]
    public void DualContainmentAsksInnerThenOuterPipeAndFusesBothAreas()
    {
        using (FormMachine machine = new FormMachine())
        using (FormPipeButt pipe = new FormPipeButt())
        {
            // Fusion type index 2 with the first specification stores code 8 and asks for an inner
            // and then an outer pipe.
            Machine(machine, 2, 0);
            Assert.Equal(8, FormDL4.appRegistry.FusionTypeSpecCode);

            // A heater temperature is set here so that the final assert can show FormPrepare
            // clearing it.
            FormDL4.appRegistry.MinSpecHeaterTemp = "400";
            FormDL4.appRegistry.DualContainmentPipeType = 1;
            Pipe(pipe, "Inner Pipe", false, "4");
            // Nothing counts as entered after the inner pipe; the outer pipe completes the entry,
            // and its area is the sum of both.
            Assert.Equal(0, FormDL4.appRegistry.ParametersEntered);

            FormDL4.appRegistry.DualContainmentPipeType = 2;
            Pipe(pipe, "Outer Pipe", true, "8", "20", "", "15", "");
            double area = Area(4.5) + Area(8.625);
            Assert.Equal(area, double.Parse(FormDL4.appRegistry.pipeAreaInInches), 9);
            Assert.Equal("Inner Pipe: PE 4710\r\n      4\" IPS DR 11\r\n      Outer Pipe: PE 4710\r\n      8\" IPS DR 11",
                FormDL4.appRegistry.strPipeDataForReport);
            Assert.Equal(1, FormDL4.appRegistry.ParametersEntered);

            Prepare();
            Assert.Equal(new[] { Recommended("20", area), "-----", Recommended("15", area), "-----" },
                new[] { FormDL4.appRegistry.RecBeadpressure, FormDL4.appRegistry.RecSoakpressure,
                    FormDL4.appRegistry.RecFusepressure, FormDL4.appRegistry.RecCoolpressure });
            Assert.Equal("", FormDL4.appRegistry.MinSpecHeaterTemp);
        }
    }

    [Fact]
    public void SidewallParametersFromTheFittingBaseOrFromTheLabel()
    {
        // Code 7 is set directly rather than through the machine form.
        FormDL4.appRegistry.FusionTypeSpecCode = 7;
        FormDL4.appRegistry.FittingBaseTypeInx = 0;
        FormDL4.appRegistry.PistonArea = "3.14";
        FormDL4.appRegistry.PistonAreaUnit = "in²";
        // A new machine: no material saved yet. Next keeps the first listed one; so it does after
        // a saved index of -1, with no listed main size unit saved.
        foreach (int inx in new[] { 0, -1 })
        {
            FormDL4.appRegistry.PipeMaterial = "";
            FormDL4.appRegistry.MaterialInx = inx;
            FormDL4.appRegistry.FittingMainUnit = inx == 0 ? "\" IPS" : "";
            using (FormFitting fitting = new FormFitting())
                Show(fitting, () => Tap(fitting, "menuItemNext_Click"));
            Assert.Equal(FormDL4.ActionCode.NEXT, FormDL4.StepCode);
            Assert.Equal("EXEL", FormDL4.appRegistry.PipeMaterial);
        }
        using (FormParameters parameters = new FormParameters())
        {
            FormDL4.appRegistry.EnterForceFromFittingLabel = false;
            Show(parameters, () =>
            {
                Assert.Equal("Fitting Base (in.)", Get<LinkLabel>(parameters, "linkLabelTitle").Text);
                Set(parameters, "textBoxODorLength", "6");
                Set(parameters, "textBoxHole", "2");
                Tap(parameters, "menuItemNext_Click");
            });
            // Ring of 6 in. outside and a 2 in. hole: (36 − 4) · 3.1416 / 4 = 25.1328 in².
            double area = (36 - 4) * 3.1416 / 4;
            Assert.Equal(area, double.Parse(FormDL4.appRegistry.pipeAreaInInches), 9);
            Assert.Equal(1, FormDL4.appRegistry.ParametersEntered);
            Prepare();
            Assert.Equal(new[] { Recommended("60", area), "30", Recommended("60", area), "490", "510" },
                new[] { FormDL4.appRegistry.RecBeadpressure, FormDL4.appRegistry.RecSoakpressure,
                    FormDL4.appRegistry.RecFusepressure, FormDL4.appRegistry.MinSpecHeaterTemp, FormDL4.appRegistry.MaxSpecMinSpecHeaterTemp });

            // The same instance is shown again; the bead, soak and fuse values typed in are kept
            // as entered, and cool, left blank, reads "-----".
            FormDL4.appRegistry.EnterForceFromFittingLabel = true;
            Show(parameters, () =>
            {
                Set(parameters, "textBoxBead", "500");
                Set(parameters, "textBoxSoak", "100");
                Set(parameters, "textBoxFuse", "400");
                Tap(parameters, "menuItemNext_Click");
            });
            Prepare();
            Assert.Equal(new[] { "500", "100", "400", "-----" },
                new[] { FormDL4.appRegistry.RecBeadpressure, FormDL4.appRegistry.RecSoakpressure,
                    FormDL4.appRegistry.RecFusepressure, FormDL4.appRegistry.RecCoolpressure });
        }
    }

    [Fact]
    public void OperatorEntriesAreKeptAndNextJointYesCountsUpNoEntersAgain()
    {
        using (FormOperator dlgOperator = new FormOperator())
        {
            Show(dlgOperator, () =>
            {
                Set(dlgOperator, "textBoxOperatorID", "Op7");
                Set(dlgOperator, "textBoxJobNumber", "J-12");
                Set(dlgOperator, "textBoxJointNumber", "41");
                Tap(dlgOperator, "menuItemNext_Click");
            });
        }
        Assert.Equal(new object[] { "Op7", "J-12", 41 },
            new object[] { FormDL4.appRegistry.OperatorID, FormDL4.appRegistry.JobNumber, FormDL4.appRegistry.JointNumber });

        foreach (string answer in new[] { "buttonYes_Click", "buttonNo_Click", "menuItemBack_Click" })
        {
            // Each answer starts with parameters entered, so the next asserts show that only No
            // clears them and only Back returns BACK.
            FormDL4.appRegistry.ParametersEntered = 1;
            using (FormNextJointParam next = new FormNextJointParam())
                Show(next, () => Tap(next, answer));
            Assert.Equal(answer == "menuItemBack_Click" ? FormDL4.ActionCode.BACK : FormDL4.ActionCode.NEXT, FormDL4.StepCode);
            Assert.Equal(answer == "buttonNo_Click" ? 0 : 1, FormDL4.appRegistry.ParametersEntered);
        }
        // 41 becomes 42 over the three answers, so the joint number rises by one in all.
        Assert.Equal(42, FormDL4.appRegistry.JointNumber);
    }

    [Fact]
    public void NextIsRefusedWithoutPistonAreaOrPipeAreaAndNothingIsKept()
    {
        // Known values are stored first, so the asserts after Back can show that the refused form
        // kept nothing.
        FormDL4.appRegistry.PistonArea = "2.5";
        FormDL4.appRegistry.FusionTypeSpecCode = 0;
        using (FormMachine machine = new FormMachine())
        {
            Show(machine, () =>
            {
                Set(machine, "textBoxPistonArea", "");
                Set(machine, "comboBoxFusionType", 1);
                // Where "." is the decimal separator, "," is refused, since "5,4" would be read as 54.
                CultureInfo culture = CultureInfo.CurrentCulture;
                CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
                try
                {
                    foreach (char key in ".,")
                    {
                        var press = new KeyPressEventArgs(key);
                        machine.GetType().GetMethod("textBoxPistonArea_KeyPress", Private).Invoke(machine, new object[] { null, press });
                        // Handled true means the key press is swallowed: "." gets through and ","
                        // does not.
                        Assert.Equal(key == ',', press.Handled);
                    }
                }
                finally { CultureInfo.CurrentCulture = culture; }
                // Next with an empty piston area must be refused with only this message; the form
                // stays open until Back is tapped.
                var seen = Ui.Answer(() => machine.GetType().GetMethod("menuItemNext_Click", Private).Invoke(machine, new object[] { null, EventArgs.Empty }), DialogResult.OK);
                Assert.Equal(new[] { "Machine|Piston Area: No Data" }, seen);
                Tap(machine, "menuItemBack_Click");
            });
        }
        Assert.Equal(FormDL4.ActionCode.BACK, FormDL4.StepCode);
        Assert.Equal("2.5", FormDL4.appRegistry.PistonArea);
        Assert.Equal(0, FormDL4.appRegistry.FusionTypeSpecCode);

        // A known pipe area is set first, so the final asserts can show that the refused pipe form
        // did not overwrite it.
        FormDL4.appRegistry.pipeAreaInInches = "7";
        FormDL4.appRegistry.DualContainmentPipeType = 0;
        using (FormPipeButt pipe = new FormPipeButt())
        {
            Show(pipe, () =>
            {
                // 5.5" is no IPS size.
                Set(pipe, "textBoxSize", "5.5");
                Set(pipe, "comboBoxSizeUnit", "\" IPS");
                var seen = Ui.Answer(() => pipe.GetType().GetMethod("menuItemNext_Click", Private).Invoke(pipe, new object[] { null, EventArgs.Empty }), DialogResult.OK);
                Assert.Equal(new[] { "Pipe|Pipe Area: 0" }, seen);
                Tap(pipe, "menuItemBack_Click");
            });
        }
        Assert.Equal(FormDL4.ActionCode.BACK, FormDL4.StepCode);
        Assert.Equal("7", FormDL4.appRegistry.pipeAreaInInches);
        Assert.Equal(0, FormDL4.appRegistry.ParametersEntered);
    }
}
