/*
 * Rescales a form's sizes, positions and every nested control's font by the ratio of the requested
 * scale to the last one applied to that form.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace JalteLio
{
    public static class AppScaler
    {
        /// <summary>
        /// Holds the last scale applied through ScaleForm to each form; a form not yet scaled is at 1.0.
        /// </summary>
        public static readonly ConditionalWeakTable<Form, float[]> CurrentScale = new ConditionalWeakTable<Form, float[]>();

        public static void ScaleForm(Form form, float scale)
        {
            float[] currentScale = CurrentScale.GetValue(form, f => new[] { 1.0f });
            if (Math.Abs(scale - currentScale[0]) < 0.001f)
                return; // no scaling needed

            // The factor is relative to the last scale: going from 1.0 to 1.5 gives 1.5, and going
            // back to 1.0 then gives about 0.667.
            float factor = scale / currentScale[0];
            currentScale[0] = scale;

            // Temporarily suspend layout to prevent visual glitches
            form.SuspendLayout();

            // form.Scale scales the form's own size as well; the size adjusted below is the one before it.
            Size size = form.Size;

            // Scale the form (adjusts sizes and positions only)
            form.Scale(new SizeF(factor, factor));

            // Scale fonts explicitly across all controls
            ScaleFonts(form.Controls, factor);

            // Adjust form size to match new scale
            form.Width = (int)(size.Width * factor);
            form.Height = (int)(size.Height * factor);

            // Resume layout
            form.ResumeLayout();
            form.PerformLayout();
        }

        private static void ScaleFonts(Control.ControlCollection controls, float factor)
        {
            foreach (Control c in controls)
            {
                // Children first: a child that inherits its font still reads its parent's unscaled one.
                if (c.Controls.Count > 0)
                    ScaleFonts(c.Controls, factor);

                try
                {
                    // A new Font is built because a font's size cannot be changed in place; any
                    // failure is swallowed and that control keeps its old font.
                    c.Font = new Font(c.Font.FontFamily, c.Font.Size * factor, c.Font.Style);
                }
                catch { }
            }
        }
    }
}
