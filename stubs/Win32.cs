// Stand-in for the Win32 calls the grid makes, on WinForms handles: a window handle is the
// handle of a WinForms control, as Control.FromHandle finds it.
using System;
using System.Windows.Forms;

partial class Module1
{
    internal static Control WindowOf(int hWnd)
    {
        return hWnd == 0 ? null : Control.FromHandle((IntPtr)hWnd);
    }

    internal static void EnableWindow(int hWnd, int bEnable)
    {
        WindowOf(hWnd).Enabled = bEnable != 0;
    }

    internal static int IsWindow(int hWnd)
    {
        return WindowOf(hWnd) != null ? 1 : 0;
    }

    /// <summary>
    /// Queues the message on the window's thread. A window made by WndCreate gets it through its
    /// message map; a DataGridView takes WM_VSCROLL with line up (0) or line down (1) as a move of
    /// its first displayed row by one.
    /// </summary>
    internal static int PostMessageW(int hWnd, uint msg, uint wParam, int lParam)
    {
        Control window = WindowOf(hWnd);
        if (window == null)
        {
            return 0;
        }

        window.BeginInvoke((Action)(() =>
        {
            DataGridView grid = window as DataGridView;
            if (window is MfcWindow mfc)
            {
                mfc.Dispatch(msg, wParam, lParam);
            }
            else if (grid != null && msg == 0x0115 && grid.RowCount > 0)
            {
                int row = grid.FirstDisplayedScrollingRowIndex + ((wParam & 0xFFFF) == 1 ? 1 : (wParam & 0xFFFF) == 0 ? -1 : 0);
                grid.FirstDisplayedScrollingRowIndex = Math.Max(0, Math.Min(grid.RowCount - 1, row));
            }
        }));
        return 1;
    }
}
