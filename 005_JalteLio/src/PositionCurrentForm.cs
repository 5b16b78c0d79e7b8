using BackendJalteLio;
using Shared.Enums;
using System.Windows.Forms;

namespace JalteLio
{
    public class PositionCurrentForm : Form
    {
        internal BackendTeltanorEECendpoints teltanorNCP;
        public void SetResolution(int resolution) { }
        public void SetUnit(PositionUnit unit) { }
        public void StartReadingPosition() { }
        public void StopReadingPosition() { }
        public void StartReadingWithRecordingPosition(string path) { }
    }
}
