using System;
using System.Runtime.InteropServices;
using System.Text;

partial class Module1
{
    private static unsafe AFX_MSGMAP* messageMap;

    private static unsafe CRuntimeClass* runtimeClass;

    /// <summary>
    /// The back colour of cell (row, col) as a COLORREF: the highlight colour at 352 on the
    /// current cell at 16 and 20 while highlighting at 348 is on, else window white.
    /// </summary>
    internal static unsafe uint GetCellBackColor(int grid, uint row, uint col)
    {
        if (*(int*)(grid + 348) != 0 && *(uint*)(grid + 16) == row && *(uint*)(grid + 20) == col)
        {
            return *(uint*)(grid + 352);
        }

        return 0x00FFFFFF;
    }

    /// <summary>The style's destructor: its strings at 20 and 24 are released.</summary>
    internal static unsafe void StyleDestroy(EscGridStyle* self)
    {
        CStringDestroy((ATL.CStringW*)((nint)self + 20));
        CStringDestroy((ATL.CStringW*)((nint)self + 24));
    }

    /// <summary>The control's destructor. A control owns nothing of its own.</summary>
    internal static unsafe void ControlDestroy(EscGridControl* self)
    {
        ObjectDestroy((CObject*)self);
    }

    /// <summary>
    /// The grid window's message map, built once: WM_CREATE to BaseWnd_OnCreate, WM_SIZE to
    /// BaseWnd_OnSize and WM_MOUSEWHEEL to BaseWnd_OnWindowMouseWheel, as {message, handler} word
    /// pairs closed by a zero message.
    /// </summary>
    internal static unsafe AFX_MSGMAP* BaseWnd_GetThisMessageMap()
    {
        if (messageMap == null)
        {
            int* entries = (int*)@new(32);
            entries[0] = 0x0001;
            entries[1] = (int)(void*)(delegate*<CWnd*, tagCREATESTRUCTW*, int>)&BaseWnd_OnCreate;
            entries[2] = 0x0005;
            entries[3] = (int)(void*)(delegate*<EscGridBaseWnd*, uint, int, int, void>)&BaseWnd_OnSize;
            entries[4] = 0x020A;
            entries[5] = (int)(void*)(delegate*<EscGridBaseWnd*, uint, short, CPoint, int>)&BaseWnd_OnWindowMouseWheel;
            entries[6] = 0;
            entries[7] = 0;
            RegisterOnce();
            messageMap = (AFX_MSGMAP*)entries;
        }

        return messageMap;
    }

    /// <summary>
    /// The grid window's runtime class, built once: its ANSI class name at 0 and object size at 4.
    /// </summary>
    internal static unsafe CRuntimeClass* BaseWnd_GetThisClass()
    {
        if (runtimeClass == null)
        {
            byte[] name = Encoding.ASCII.GetBytes("EscGridBaseWnd\0");
            int* info = (int*)@new(8);
            info[0] = (int)@new((uint)name.Length);
            Marshal.Copy(name, 0, (IntPtr)info[0], name.Length);
            info[1] = sizeof(EscGridBaseWnd);
            RegisterOnce();
            runtimeClass = (CRuntimeClass*)info;
        }

        return runtimeClass;
    }

    /// <summary>Registers CleanUpAtExit the first time the module builds its static state.</summary>
    private static unsafe void RegisterOnce()
    {
        if (messageMap == null && runtimeClass == null)
        {
            RegisterAtExitHelper();
        }
    }

    /// <summary>The exit-time clean-up: frees the message map and the runtime class.</summary>
    internal static unsafe void CleanUpAtExit()
    {
        delete(messageMap);
        messageMap = null;
        if (runtimeClass != null)
        {
            delete((void*)*(int*)runtimeClass);
            delete(runtimeClass);
            runtimeClass = null;
        }
    }
}
