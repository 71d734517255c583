using System;
using System.Windows.Forms;

namespace CivilProt
{
    /// <summary>
    /// Shows the wait cursor on the owner (or as the current cursor when owner is null) until
    /// disposed.
    /// </summary>
    public class WaitCursor : IDisposable
    {
        Control owner;
        Cursor oldCursor;

        public WaitCursor(Control owner)
        {
            this.owner = owner;
            if (owner != null)
            {
                oldCursor = owner.Cursor;
                owner.Cursor = Cursors.WaitCursor;
            }
            else
            {
                oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
            }
        }

        public void Dispose()
        {
            if (owner != null)
            {
                owner.Cursor = oldCursor;
            }
            else
            {
                Cursor.Current = oldCursor;
            }
        }
    }
}
