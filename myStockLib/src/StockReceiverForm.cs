using System.Windows.Forms;

namespace myStockLib
{
    /// <summary>
    /// Never-shown window whose handle the quote driver sends its data messages to.
    /// </summary>
    public class StockReceiverForm : Form
    {
        private const int RCV_DATA_MSG = 0x8001;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == RCV_DATA_MSG)
            {
                StockReceiver.Instance.OnReceiveData(ref m);
                return;
            }
            base.WndProc(ref m);
        }
    }
}
