/*
 * Converts pipe size and wall thickness, typed as strings with a unit label, into inches, computes
 * the pipe wall's cross-sectional area, and fills a material drop-down. The OD from
 * GetPipeODinInches is needed by GetPipeWTinInches when the wall is given as DR, and both results
 * then feed CalculatePipeArea. Unit labels must match the case strings exactly. Empty, unparsable
 * or unknown input gives 0, and a 0 from either input makes the area 0 too, so zero acts as the
 * "no valid value" signal throughout.
 */
using System;
using System.Windows.Forms;

namespace DL4m
{
    public class PipeMaterial
    {
        public void LoadPipeMaterialList(ComboBox comboBoxMaterial)
        {
            // Items are added only while the list is empty, so calling this again does not
            // duplicate entries, but a list that already holds any item is left unchanged.
            if (comboBoxMaterial.Items.Count == 0) {

                comboBoxMaterial.Items.Add("EXEL");
                comboBoxMaterial.Items.Add("KPE");

                comboBoxMaterial.Items.Add("PA11");
                comboBoxMaterial.Items.Add("PA12");

                comboBoxMaterial.Items.Add("PE100");
                comboBoxMaterial.Items.Add("PE80");
                comboBoxMaterial.Items.Add("PE 2406");
                comboBoxMaterial.Items.Add("PE 2602");
                comboBoxMaterial.Items.Add("PE 2606");
                comboBoxMaterial.Items.Add("PE 2706");
                comboBoxMaterial.Items.Add("PE 2708");
                comboBoxMaterial.Items.Add("PE 3408");
                comboBoxMaterial.Items.Add("PE 3608");
                comboBoxMaterial.Items.Add("PE 3708");
                comboBoxMaterial.Items.Add("PE 3710");
                comboBoxMaterial.Items.Add("PE 4608");
                comboBoxMaterial.Items.Add("PE 4708");
                comboBoxMaterial.Items.Add("PE 4710");
                comboBoxMaterial.Items.Add("Unlisted");

            }
        }

        public double CalculatePipeArea(double WTinInches, double ODinInches)
        {
            // Guards against missing values, since the input methods return 0 for anything
            // invalid.
            if (WTinInches <= 0 || ODinInches <= 0) { return 0; }

            double IDinInches = ODinInches - 2.0 * WTinInches;
            // Annulus area (OD² − ID²)·π/4 with π taken as 3.1416. For example, OD 4.5 and WT 0.5
            // give ID 3.5, then (20.25 − 12.25) × 3.1416 / 4 = 6.2832 square inches.
            return (ODinInches * ODinInches - IDinInches * IDinInches) * 3.1416 / 4.0;
        }

        public double GetPipeWTinInches(string strWTvalue, string strWTunit, double ODinInches,
                int SpecStandard)
        {
            if (strWTvalue == "") { return 0; }

            double WTinInches = 0;
            try {
                WTinInches = Convert.ToDouble(strWTvalue);
            } catch {
                WTinInches = 0;
            }
            if (WTinInches <= 0) { return 0; }

            switch (strWTunit) {
                case "DR": //DR is ODinInches/WTinInches
                    // For this one standard, a DR entered as 17 is replaced by 17.6 before
                    // dividing.
                    if (SpecStandard == 6 && WTinInches == 17) { WTinInches = 17.6; }
                    // The entered number is a ratio here, so the wall is OD divided by it. For
                    // example, OD 4.5 with DR 11 gives a wall of about 0.409 inches.
                    return ODinInches / WTinInches;
                case "\" WT":
                    return WTinInches;
                case "mm WT":
                    // 25.4 mm per inch; 10 mm becomes about 0.3937 inches.
                    return WTinInches / 25.4;
            }
            return 0;
        }

        public double GetPipeODinInches(string strPipeSize, string strPipeSizeUnit)
        {
            if (strPipeSize == "") { return 0; }

            double pipeODinInches = 0;
            switch (strPipeSizeUnit) {
                case "\" IPS":
                    // Nominal sizes are looked up in fixed tables, not parsed as real diameters.
                    return GetPipeODfromIPS(strPipeSize);

                case "\" DIPS":
                    return GetPipeODfromDIPS(strPipeSize);

                case "\" OD":
                    try {
                        pipeODinInches = Convert.ToDouble(strPipeSize);
                    } catch {
                        pipeODinInches = 0;
                    }
                    return pipeODinInches;

                case "mm OD":
                    try {
                        // For example, 110 mm becomes 110 / 25.4 ≈ 4.331 inches.
                        pipeODinInches = Convert.ToDouble(strPipeSize) / 25.4;
                    } catch {
                        pipeODinInches = 0;
                    }
                    return pipeODinInches;

                case "mm JIS":
                    return GetPipeODfromJIS(strPipeSize);
                default:
                    break;
            }
            // Reached for any unit label not matched above.
            return 0;
        }

        public double GetPipeODfromIPS(string strPipeSize)
        {
            if (strPipeSize == "") { return 0; }

            double pipeSize = 0;
            try {
                pipeSize = Convert.ToDouble(strPipeSize);
            } catch {
                pipeSize = 0;
            }

            // Exact double comparison works because the listed sizes parse exactly, such as "2.5".
            // A size not listed, such as 7, falls through to 0. From 14 upward the OD equals the
            // nominal size.
            if (pipeSize == 2) return 2.375;
            if (pipeSize == 2.5) return 2.875;
            if (pipeSize == 3) return 3.5;
            if (pipeSize == 3.5) return 4.0;
            if (pipeSize == 4) return 4.5;
            if (pipeSize == 5) return 5.563;
            if (pipeSize == 6) return 6.625;
            if (pipeSize == 8) return 8.625;
            if (pipeSize == 10) return 10.75;
            if (pipeSize == 12) return 12.75;
            if (pipeSize == 14) return 14;
            if (pipeSize == 16) return 16;
            if (pipeSize == 18) return 18;
            if (pipeSize == 20) return 20;
            if (pipeSize == 22) return 22;
            if (pipeSize == 24) return 24;
            if (pipeSize == 26) return 26;
            if (pipeSize == 28) return 28;
            if (pipeSize == 30) return 30;
            if (pipeSize == 32) return 32;
            if (pipeSize == 34) return 34;
            if (pipeSize == 36) return 36;
            if (pipeSize == 42) return 42;
            if (pipeSize == 46) return 46;
            if (pipeSize == 48) return 48;
            if (pipeSize == 52) return 52;
            if (pipeSize == 54) return 54;
            if (pipeSize == 63) return 63;
            if (pipeSize == 65) return 65;
            return 0;
        }

        public double GetPipeODfromDIPS(string strPipeSize)
        {
            double pipeSize = 0.0;
            try {
                pipeSize = Convert.ToDouble(strPipeSize);
            } catch {
                pipeSize = 0;
            }

            if (pipeSize == 3) { return 3.96; }
            if (pipeSize == 4) { return 4.80; }
            if (pipeSize == 6) { return 6.90; }
            if (pipeSize == 8) { return 9.05; }
            if (pipeSize == 10) { return 11.10; }
            if (pipeSize == 12) { return 13.20; }
            if (pipeSize == 14) { return 15.30; }
            if (pipeSize == 16) { return 17.40; }
            if (pipeSize == 18) { return 19.50; }
            if (pipeSize == 20) { return 21.60; }
            if (pipeSize == 24) { return 25.80; }
            if (pipeSize == 30) { return 32.00; }
            if (pipeSize == 36) { return 38.30; }
            if (pipeSize == 42) { return 44.50; }
            if (pipeSize == 48) { return 50.80; }
            if (pipeSize == 54) { return 57.10; }
            if (pipeSize == 60) { return 61.61; }
            if (pipeSize == 64) { return 65.64; }
            return 0;
        }

        public double GetPipeODfromJIS(string strPipeSize)
        {
            double pipeSize = 0.0;
            try {
                pipeSize = Convert.ToDouble(strPipeSize);
            } catch {
                pipeSize = 0;
            }
            // Keys are nominal sizes in millimetres, but the returned OD is in inches, so no
            // further /25.4 conversion is applied by the caller.
            if (pipeSize == 20) return 1.06;
            if (pipeSize == 25) return 1.34;
            if (pipeSize == 30) return 1.65;
            if (pipeSize == 40) return 1.89;
            if (pipeSize == 50) return 2.36;
            if (pipeSize == 75) return 3.50;
            if (pipeSize == 100) return 4.49;
            if (pipeSize ==125) return 5.51;
            if (pipeSize == 150) return 6.49;
            if (pipeSize == 175) return 7.48;
            if (pipeSize == 200) return 8.50;
            if (pipeSize == 250) return 10.51;
            if (pipeSize == 300) return 12.52;
            if (pipeSize == 350) return 14.57;
            if (pipeSize == 400) return 16.54;
            return 0;
        }

    }
}
