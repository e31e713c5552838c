/*
 * Hosts a zeroed grid object and grid window in unmanaged memory, links each to the other, and
 * creates the window in a form through the window class's message map. WM_CREATE, WM_SIZE and
 * wheel messages therefore reach the grid's handlers, which place a DataGridView inside. The tests
 * drive that view through WinForms or Module1 calls and check its layout, painting, column setup,
 * scrolling, child windows, enabling and invalidation.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// A form with a zeroed grid object and grid window linked to each other, the window created in
/// the form through its message map, as a host does.
/// </summary>
public sealed unsafe class GridWindowHost : IDisposable
{
    public readonly Form Form = new Form { Width = 400, Height = 300 };
    /// <summary>
    /// Marshal.AllocHGlobal does not clear its block, so both objects are zeroed by hand before
    /// use.
    /// </summary>
    public readonly byte* Grid = Zeroed(sizeof(EscGridBase));
    public readonly byte* Window = Zeroed(sizeof(EscGridBaseWnd));

    public GridWindowHost()
    {
        *(int*)(Grid + 8) = (int)Window;
        *(int*)(Window + 136) = (int)Grid;
        // The constructor links grid word 8 and window word 136 just above. Creating the window
        // reads its handle, so WM_CREATE and the first WM_SIZE reach the map's handlers before the
        // form is shown.
        Module1.WndCreate((CWnd*)Window, Module1.BaseWnd_GetMessageMap((EscGridBaseWnd*)Window), Form, new Rectangle(0, 0, 300, 200));
        Form.Show();
        Application.DoEvents();
    }

    public Control Control => Control.FromHandle((IntPtr)(*(int*)(Window + 32)));

    /// <summary>
    /// The hosted DataGridView sits in the CWinFormsControl at offset 144 of the window object.
    /// </summary>
    public DataGridView View => Module1.GetControl((Microsoft.VisualC.MFC.CWinFormsControl*)(Window + 144));

    private static byte* Zeroed(int size)
    {
        byte* p = (byte*)Marshal.AllocHGlobal(size);
        for (int i = 0; i < size; i++)
        {
            p[i] = 0;
        }

        return p;
    }

    public void Dispose()
    {
        Form.Dispose();
    }
}

public unsafe class GridWindowTests
{
    [Fact]
    public void TheHostedDataGridViewFillsTheResizedWindow()
    {
        using var host = new GridWindowHost();
        // Resizing sends WM_SIZE through OnResize. The view must then fill the new client area and
        // stay the window's child.
        host.Control.Size = new Size(250, 180);
        Application.DoEvents();
        Assert.Equal(host.Control.ClientRectangle, host.View.Bounds);
        Assert.Same(host.Control, host.View.Parent);
    }

    [Fact]
    public void TheCurrentCellPaintsInTheHighlightColourOthersWhiteAndNoRowAFocusRectangle()
    {
        using var host = new GridWindowHost();
        // In the colour word the low byte is red, as the pixel check below expects 255, 0, 0.
        Module1.SetHighlight((EscGridBase*)host.Grid, 1, 0x000000FF);
        // Current cell (2, 2) is painted at view column 1, row 1, so the grid's numbers are one
        // past the view's zero-based indices.
        Module1.SetCurrentCell((EscGridBase*)host.Grid, 2, 2);
        host.View.ColumnCount = 3;
        host.View.RowCount = 3;
        host.View.ClearSelection();
        DataGridViewPaintParts painted = DataGridViewPaintParts.All;
        // ANDing keeps only the paint parts that every painted row asks for.
        host.View.RowPrePaint += (s, e) => painted &= e.PaintParts;
        using var bitmap = new Bitmap(host.View.Width, host.View.Height);
        host.View.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
        Rectangle current = host.View.GetCellDisplayRectangle(1, 1, false);
        Rectangle other = host.View.GetCellDisplayRectangle(2, 2, false);
        // Pixels are sampled 3 inside each cell so they stay off its border.
        Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), bitmap.GetPixel(current.X + 3, current.Y + 3).ToArgb());
        Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(other.X + 3, other.Y + 3).ToArgb());
        Assert.Equal(DataGridViewPaintParts.All & ~DataGridViewPaintParts.Focus, painted);
        Module1.SetHighlight((EscGridBase*)host.Grid, 0, 0x000000FF);
        // With the highlight off, the current cell answers white like the rest.
        Assert.Equal(0x00FFFFFFu, Module1.GetCellBackColor((int)host.Grid, 2, 2));
    }

    [Fact]
    public void AddedColumnsAreReadOnlyWithFillWeightATenth()
    {
        using var host = new GridWindowHost();
        host.View.ColumnCount = 2;
        // Every added column is expected to be read-only with a fill weight of 0.1.
        Assert.All(host.View.Columns.Cast<DataGridViewColumn>(), c => Assert.True(c.ReadOnly));
        Assert.All(host.View.Columns.Cast<DataGridViewColumn>(), c => Assert.Equal(0.1f, c.FillWeight));
    }

    [Fact]
    public void WheelNotchesScrollARowEachOnlyWhileTheFlagIsOn()
    {
        using var host = new GridWindowHost();
        host.View.ColumnCount = 1;
        host.View.RowCount = 50;
        int handle = *(int*)(host.Window + 32);
        // Posts WM_MOUSEWHEEL with the delta in the high word. The first DoEvents runs the posted
        // dispatch, and the second lets any message the handler queues run as well.
        void Wheel(int delta)
        {
            Module1.PostMessageW(handle, 0x020A, (uint)(delta << 16), 0);
            Application.DoEvents();
            Application.DoEvents();
        }

        // While word 792 of the window is 0, wheeling leaves the view at its first row.
        Wheel(-240);
        Assert.Equal(0, host.View.FirstDisplayedScrollingRowIndex);
        *(int*)(host.Window + 792) = 1;
        // With word 792 at 1, -240 is two notches of 120 and moves the first row from 0 to 2. Then
        // -60 is less than a notch and moves nothing, and +120 moves back up one row.
        Wheel(-240);
        Assert.Equal(2, host.View.FirstDisplayedScrollingRowIndex);
        Wheel(-60);
        Assert.Equal(2, host.View.FirstDisplayedScrollingRowIndex);
        Wheel(120);
        Assert.Equal(1, host.View.FirstDisplayedScrollingRowIndex);
    }

    [Fact]
    public void ChildWindowsHideAndTheScrollBarShowsOnlyWhenRowsOverflow()
    {
        using var host = new GridWindowHost();
        // A second CWnd, at offset 400 of the window object, is made inside the window with no
        // message map.
        Module1.WndCreate((CWnd*)(host.Window + 400), null, host.Control, new Rectangle(0, 0, 10, 10));
        Control child = Control.FromHandle((IntPtr)(*(int*)(host.Window + 400 + 32)));
        Assert.True(child.Visible);
        Module1.BaseWnd_HideChildWindows((EscGridBaseWnd*)host.Window);
        Assert.False(child.Visible);
        host.View.ColumnCount = 1;
        host.View.RowCount = 2;
        Application.DoEvents();
        // Going by the test's name, the second child is the scroll bar: hidden with 2 rows and
        // shown with 100.
        Assert.Equal(0, Module1.BaseWnd_IsSecondChildVisible((EscGridBaseWnd*)host.Window));
        host.View.RowCount = 100;
        Application.DoEvents();
        Assert.Equal(1, Module1.BaseWnd_IsSecondChildVisible((EscGridBaseWnd*)host.Window));
    }

    [Fact]
    public void TheGridReachesItsWindowToEnableAndInvalidateIt()
    {
        using var host = new GridWindowHost();
        CWnd* hosted = Module1.GetGridWindow((EscGridBase*)host.Grid);
        // The grid's window is the CWinFormsControl at offset 144, so enabling or disabling it
        // acts on the DataGridView.
        Assert.True(hosted == (CWnd*)(host.Window + 144));
        Module1.WndDisable(hosted);
        Assert.False(host.View.Enabled);
        Module1.WndEnable(hosted);
        Assert.True(host.View.Enabled);
        int invalidated = 0;
        host.View.Invalidated += (s, e) => invalidated++;
        host.Control.Invalidated += (s, e) => invalidated++;
        Module1.InvalidateGridWindows((EscGridBase*)host.Grid);
        // The count of 2 is one invalidation each of the view and the grid window.
        Assert.Equal(2, invalidated);
        // Word 260 is 144 + 116, the site pointer of the hosted control, and the site's control is
        // the view.
        Assert.Same(host.View, Module1.GetSiteControl(*(Microsoft.VisualC.MFC.CWinFormsControlSite**)(host.Window + 260)));
    }
}
