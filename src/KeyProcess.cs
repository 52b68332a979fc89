using System;
using System.Windows.Forms;

namespace DL4m
{
	/// <summary>
	/// Key filters for entry boxes. Setting Handled to true drops the key before it reaches the
	/// box.
	/// </summary>
	public class KeyProcess
	{
        public void RemoveReturnKey(KeyPressEventArgs e)
        {
            // Char 13 is Enter. Dropping it keeps single-line boxes from beeping or taking a
            // newline.
            if (e.KeyChar == Convert.ToChar(13)) { e.Handled = true; }
        }

        /// <summary>
        /// Allows digits, Backspace (8) and one decimal separator. A separator is accepted only if
        /// the current culture parses a sample number written with it as 5.4.
        /// </summary>
        public void NumericAndBackKeysOnly(string text, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(46))  //46 is "."
            {
                //accepts 1 decimal period only
                if (text.IndexOf(".") > -1) //if a decimal already exists
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    // check whether 5.4 can be converted to double,
                    // if not then exception will be raised by application
                    //CE5 will catch it if comma is used for decimal instead.
                    try {
                        // Parses a sample number with a period. If the culture rejects it, or reads
                        // the period as a group separator (54), the period key is dropped.
                        if (Convert.ToDouble("5.4") != 5.4) e.Handled = true;
                    } catch (Exception) {
                        e.Handled = true;
                    }
                }
            }
            else if (e.KeyChar == Convert.ToChar(44))  //44 is ","
            {
                if (text.IndexOf(",") > -1) //if a comma already exists
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    //CE5 will catch it if period is used for comma instead.
                    try {
                        // Same check for a comma, so only the separator the culture accepts can be
                        // typed.
                        if (Convert.ToDouble("5,4") != 5.4) e.Handled = true;
                    } catch (Exception) {
                        e.Handled = true;
                    }
                }
            }
            else if (Char.IsDigit(e.KeyChar) || e.KeyChar == Convert.ToChar(8) ) { e.Handled = false; }
            else { e.Handled = true; }
        }

        /// <summary>
        /// Allows only digits and Backspace, so no separator or sign can be entered.
        /// </summary>
        public void DigitKeysOnly(KeyPressEventArgs e)
        {
            // Check for a naughty character in the KeyPress event.
            if (Char.IsDigit(e.KeyChar) || e.KeyChar == Convert.ToChar(8) ) { e.Handled = false; }
            else { e.Handled = true; }
        }
    }
}
