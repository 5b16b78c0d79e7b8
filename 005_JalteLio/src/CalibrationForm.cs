using BackendJalteLio;
using System.Windows.Forms;

namespace JalteLio
{
    public class CalibrationForm : Form
    {
        internal BackendTeltanorEECendpoints teltanorNCP;
        public void StopProcess() { }
        public void ShowEmphasizeBorder(bool show) { }
    }
}
