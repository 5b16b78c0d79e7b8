/*
 * A Label used as a bordered panel: SetEmphasizeBorder draws its border in
 * Globals.PanelEmphasizeBorderColor, SetNormalBorder returns it to the plain border.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JalteLio
{
    public class ExtLabel : Label
    {
        private bool emphasizeBorder = false;

        public void SetEmphasizeBorder(bool emphasize = true)
        {
            emphasizeBorder = emphasize;
            Invalidate();
        }

        public void SetNormalBorder()
        {
            SetEmphasizeBorder(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (emphasizeBorder)
            {
                Color color = Globals.PanelEmphasizeBorderColor;
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, color, 3, ButtonBorderStyle.Solid, color, 3, ButtonBorderStyle.Solid,
                    color, 3, ButtonBorderStyle.Solid, color, 3, ButtonBorderStyle.Solid);
            }
        }
    }
}
