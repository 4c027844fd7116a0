/*
 * Delegate and event arguments that pass one Stock, fixed at construction and exposed read-only,
 * to handlers of a selection event.
 */
using System;

namespace myStockLib
{
    public delegate void FormKeySelectedEventHandler(object sender, FormKeySelectedEventArgs e);

    public class FormKeySelectedEventArgs : EventArgs
    {
        private Stock m_Stock;

        public Stock Stock { get { return m_Stock; } }

        public FormKeySelectedEventArgs(Stock stock)
        {
            m_Stock = stock;
        }
    }
}
