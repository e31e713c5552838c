// The host's part: a form, a grid object and a grid window linked to each other, rows and
// columns, a highlighted current cell; shown until closed.
using System;
using System.Windows.Forms;

internal static unsafe class Program
{
    [STAThread]
    private static void Main()
    {
        var form = new Form { Text = "EscGrid", Width = 640, Height = 400 };
        EscGridBase gridObject = default;
        EscGridBaseWnd windowObject = default;
        byte* grid = (byte*)&gridObject;
        byte* window = (byte*)&windowObject;
        *(int*)(grid + 8) = (int)window;
        *(int*)(window + 136) = (int)grid;
        *(int*)(window + 792) = 1;
        Module1.SetHighlight((EscGridBase*)grid, 1, 0x0000D7FF);
        Module1.SetCurrentCell((EscGridBase*)grid, 3, 2);
        Module1.WndCreate((CWnd*)window, Module1.BaseWnd_GetMessageMap((EscGridBaseWnd*)window), form, form.ClientRectangle);
        Control.FromHandle((IntPtr)(*(int*)(window + 32))).Dock = DockStyle.Fill;
        DataGridView view = Module1.GetControl((Microsoft.VisualC.MFC.CWinFormsControl*)(window + 144));
        view.ColumnCount = 4;
        view.RowCount = 30;
        for (int row = 0; row < view.RowCount; row++)
        {
            for (int col = 0; col < view.ColumnCount; col++)
            {
                view.Rows[row].Cells[col].Value = $"R{row + 1}C{col + 1}";
            }
        }

        Application.Run(form);
    }
}
