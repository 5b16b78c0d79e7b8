/*
 * Rescales a form's sizes, positions and every nested control's font by the ratio of the requested
 * scale to the last one applied. That last scale lives in one static value shared by all forms.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalteLio
{
    public static class AppScaler
    {
        /// <summary>
        /// Holds the last scale applied through ScaleForm, and every form shares this one value.
        /// </summary>
        public static float CurrentScale = 1.0f;

        public static void ScaleForm(Form form, float scale)
        {
            if (Math.Abs(scale - CurrentScale) < 0.001f)
                return; // no scaling needed

            // The factor is relative to the last scale: going from 1.0 to 1.5 gives 1.5, and going
            // back to 1.0 then gives about 0.667.
            float factor = scale / CurrentScale;
            CurrentScale = scale;

            // Temporarily suspend layout to prevent visual glitches
            form.SuspendLayout();

            // Scale the form (adjusts sizes and positions only)
            form.Scale(new SizeF(factor, factor));

            // Scale fonts explicitly across all controls
            ScaleFonts(form.Controls, factor);

            // Adjust form size to match new scale
            form.Width = (int)(form.Width * factor);
            form.Height = (int)(form.Height * factor);

            // Resume layout
            form.ResumeLayout();
            form.PerformLayout();
        }

        private static void ScaleFonts(Control.ControlCollection controls, float factor)
        {
            foreach (Control c in controls)
            {
                try
                {
                    // A new Font is built because a font's size cannot be changed in place; any
                    // failure is swallowed and that control keeps its old font.
                    c.Font = new Font(c.Font.FontFamily, c.Font.Size * factor, c.Font.Style);
                }
                catch { }

                if (c.Controls.Count > 0)
                    ScaleFonts(c.Controls, factor);
            }
        }
    }
}
