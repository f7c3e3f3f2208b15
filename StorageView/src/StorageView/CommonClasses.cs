using System;
using System.Windows.Forms;
using System.Drawing;

namespace StorageView
{
    public static class CommonClasses
    {
        /// converts a string to hex rtf.  used in exporting data to rtf.
        /// <param name="text">text to convert</param>
        /// <returns>rtf output</returns>
        public static string string2UnicodeRtf(string text)
        {
            String output = "";
            // A null input gives an empty string instead of throwing.
            if (text == null) return output;
            for (int i = 0; i < text.Length; ++i)
                output += "\\u" + (short)text[i] + "\\'3f"; /// '3f is question Mark
            return output;
        }

        /// this function and following three functions are used to draw color around panels
        /// these functions should be called on Paint event of the panel only
        /// <param name="graphics">graphics object</param>
        /// <param name="color">color which should be used for drawing</param>
        public static void drawAppBorder(Graphics graphics, Color color, System.Windows.Forms.Panel panel)
        {
            Rectangle rec;
            // Two one-pixel rings, one inside the other, give a two-pixel border along the panel
            // edge.
            rec = new Rectangle(0, 0, panel.Width, panel.Height);
            ControlPaint.DrawBorder(graphics, rec, color, ButtonBorderStyle.Solid);
            rec = new Rectangle(1, 1, panel.Width - 2, panel.Height - 2);
            ControlPaint.DrawBorder(graphics, rec, color, ButtonBorderStyle.Solid);
        }

        /// deletes a border
        /// <param name="graphics">graphics object</param>
        public static void clearAppBorder(Graphics graphics, System.Windows.Forms.Panel panel)
        {
            Rectangle rec = new Rectangle(0, 0, panel.Width, panel.Height);
            ControlPaint.DrawBorder(graphics, rec, panel.BackColor, ButtonBorderStyle.Solid);
            rec = new Rectangle(1, 1, panel.Width - 2, panel.Height - 2);
            ControlPaint.DrawBorder(graphics, rec, panel.BackColor, ButtonBorderStyle.Solid);
        }

        /// draws a border around textbox
        /// <param name="graphics">graphics object</param>
        /// <param name="color">color to use for the border</param>
        public static void drawTextBoxBorder(Graphics graphics, Color color, TextBox textBox)
        {
            Rectangle rec;

            // The graphics must belong to the textbox's parent, because the rectangle uses the
            // textbox's Left and Top. The ring reaches 8 pixels above and below the box but only 1
            // pixel to the sides.
            rec = new Rectangle(textBox.Left - 1, textBox.Top - 8, textBox.Width + 2, textBox.Height + 16);
            ControlPaint.DrawBorder(graphics, rec, color, ButtonBorderStyle.Solid);
            // Second ring one pixel further out, so the border is two pixels thick.
            rec = new Rectangle(textBox.Left - 2, textBox.Top - 9, textBox.Width + 4, textBox.Height + 18);
            ControlPaint.DrawBorder(graphics, rec, color, ButtonBorderStyle.Solid);
        }

        /// draws a border around combobox
        /// <param name="graphics">graphics object</param>
        /// <param name="color">color to use for the border</param>
        public static void drawComboBoxBorder(Graphics graphics, Color color, ComboBox comboBox)
        {
            Rectangle rec;

            // Same parent-coordinate rule as the textbox. The ring sits 1 pixel outside the
            // combobox on every side.
            rec = new Rectangle(comboBox.Left - 1, comboBox.Top - 1, comboBox.Width + 2, comboBox.Height + 2);
            ControlPaint.DrawBorder(graphics, rec, color, ButtonBorderStyle.Solid);
            rec = new Rectangle(comboBox.Left - 2, comboBox.Top - 2, comboBox.Width + 4, comboBox.Height + 4);
            ControlPaint.DrawBorder(graphics, rec, color, ButtonBorderStyle.Solid);
        }
    }
}
