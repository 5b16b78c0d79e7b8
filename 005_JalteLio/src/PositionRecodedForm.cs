using Shared.Enums;
using System.Windows.Forms;

namespace JalteLio
{
    public class PositionRecodedForm : Form
    {
        public void SetUnit(PositionUnit unit) { }
        public void ShowPositionRecordedGraph(string path) { }
    }
}
