// Stand-in for MFC (and its Microsoft.VisualC.MFC WinForms hosting): the types the grid uses, and
// windows that are WinForms controls whose messages reach a class's handlers through its message
// map. Only what the grid calls is here.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal struct CObject { }
/// <summary>A window object: its window handle at word 32.</summary>
[StructLayout(LayoutKind.Sequential, Size = 128)] internal struct CWnd { }
internal struct CArchive { }
internal struct CDumpContext { }
internal struct CDataExchange { }
internal struct CDC { }
internal struct CFont { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CRect { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CPoint { }
/// <summary>A runtime class: its ANSI class name at 0, its object size at 4.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CRuntimeClass { }
/// <summary>A message map: {message, handler} word pairs closed by a zero message.</summary>
internal struct AFX_MSGMAP { }
internal struct tagCREATESTRUCTW { }
internal struct HWND__ { }

namespace Microsoft.VisualC.MFC
{
    /// <summary>A control site: the GCHandle of its events helper at 244.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 248)] internal struct CWinFormsControlSite { }

    /// <summary>The creation info of a managed control: a GCHandle at 4.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CControlCreationInfoEx { }

    /// <summary>A CWinFormsControl of a DataGridView: a CWnd, its site pointer at 116.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 128)] internal struct CWinFormsControl { }

    /// <summary>Holds the hosted control for its site.</summary>
    internal sealed class CWinFormsEventsHelper
    {
        internal System.Windows.Forms.Control m_pControl;
    }
}

/// <summary>
/// The window of a CWnd: its handle goes to the CWnd's word 32 and its WM_CREATE, WM_SIZE and
/// WM_MOUSEWHEEL go to the handlers the message map names.
/// </summary>
internal sealed unsafe class MfcWindow : Control
{
    private readonly CWnd* wnd;

    private readonly AFX_MSGMAP* map;

    internal MfcWindow(CWnd* wnd, AFX_MSGMAP* map)
    {
        this.wnd = wnd;
        this.map = map;
    }

    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        *(int*)((nint)wnd + 32) = (int)Handle;
        Dispatch(0x0001, 0, 0);
        Dispatch(0x0005, 0, ClientSize.Width | ClientSize.Height << 16);
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        if (IsHandleCreated)
        {
            Dispatch(0x0005, 0, ClientSize.Width | ClientSize.Height << 16);
        }
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
        base.OnMouseWheel(e);
        Dispatch(0x020A, (uint)(e.Delta << 16), e.X | e.Y << 16);
    }

    /// <summary>Calls the map's handler for msg with its parameters cracked; the rest get Default.</summary>
    internal void Dispatch(uint msg, uint wParam, int lParam)
    {
        for (int* entry = (int*)map; entry != null && *entry != 0; entry += 2)
        {
            if (*entry != msg)
            {
                continue;
            }

            switch (msg)
            {
                case 0x0001:
                    ((delegate*<CWnd*, tagCREATESTRUCTW*, int>)(void*)entry[1])(wnd, (tagCREATESTRUCTW*)lParam);
                    break;
                case 0x0005:
                    ((delegate*<CWnd*, uint, int, int, void>)(void*)entry[1])(wnd, wParam, lParam & 0xFFFF, lParam >> 16 & 0xFFFF);
                    break;
                case 0x020A:
                    CPoint point = default;
                    *(int*)&point = lParam & 0xFFFF;
                    *(int*)((nint)(&point) + 4) = lParam >> 16 & 0xFFFF;
                    ((delegate*<CWnd*, uint, short, CPoint, int>)(void*)entry[1])(wnd, wParam & 0xFFFF, (short)(wParam >> 16), point);
                    break;
            }

            return;
        }
    }
}

partial class Module1
{
    /// <summary>
    /// Creates the CWnd's window in parent at rect: a WinForms control whose messages go through
    /// map (null: none). WM_CREATE and a first WM_SIZE come as its handle is made.
    /// </summary>
    internal static unsafe void WndCreate(CWnd* self, AFX_MSGMAP* map, Control parent, Rectangle rect)
    {
        MfcWindow window = new MfcWindow(self, map) { Bounds = rect };
        parent.Controls.Add(window);
        // Reading the handle makes the window, and its parent's, as CreateWindow would.
        GC.KeepAlive(window.Handle);
    }

    /// <summary>
    /// Creates the DataGridView of a CWinFormsControl in the parent's window: the control is made
    /// through a creation info (released by ControlCreationInfoDestroy), and a new site's events
    /// helper holds it.
    /// </summary>
    internal static unsafe void CreateManagedControl(Microsoft.VisualC.MFC.CWinFormsControl* self, CWnd* parent)
    {
        Microsoft.VisualC.MFC.CControlCreationInfoEx* info = (Microsoft.VisualC.MFC.CControlCreationInfoEx*)@new(8);
        *(int*)((nint)info + 4) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(typeof(DataGridView)));
        Control control = (Control)Activator.CreateInstance((Type)GCHandle.FromIntPtr((IntPtr)(*(int*)((nint)info + 4))).Target);
        ControlCreationInfoDestroy(info);
        delete(info);
        byte* site = (byte*)@new(248);
        *(int*)(site + 244) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(new Microsoft.VisualC.MFC.CWinFormsEventsHelper { m_pControl = control }));
        *(int*)((nint)self + 116) = (int)site;
        WindowOf(*(int*)((nint)parent + 32)).Controls.Add(control);
        *(int*)((nint)self + 32) = (int)control.Handle;
    }

    /// <summary>CWnd::Default: 0, what the default procedure gives the grid's messages.</summary>
    internal static unsafe int WndDefault(CWnd* self)
    {
        return 0;
    }

    /// <summary>ShowWindow: shown for any nCmdShow but 0; a CWnd with no window is left alone.</summary>
    internal static unsafe void WndShowWindow(CWnd* self, int nCmdShow)
    {
        Control window = WindowOf(*(int*)((nint)self + 32));
        if (window != null)
        {
            window.Visible = nCmdShow != 0;
        }
    }

    /// <summary>MoveWindow.</summary>
    internal static unsafe void WndMoveWindow(CWnd* self, int x, int y, int nWidth, int nHeight, int bRepaint)
    {
        WindowOf(*(int*)((nint)self + 32)).Bounds = new Rectangle(x, y, nWidth, nHeight);
    }

    /// <summary>Invalidate, on the CWnd at address self.</summary>
    internal static unsafe void WndInvalidate(int self)
    {
        WindowOf(*(int*)(self + 32))?.Invalidate();
    }

    /// <summary>~CWnd: the window is destroyed and the handle word zeroed.</summary>
    internal static unsafe void WndDestroy(CWnd* self)
    {
        WindowOf(*(int*)((nint)self + 32))?.Dispose();
        *(int*)((nint)self + 32) = 0;
    }

    internal static void AfxThrowInvalidArgException()
    {
        throw new ArgumentException("invalid argument");
    }
}
