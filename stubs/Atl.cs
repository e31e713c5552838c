// Stand-in for ATL's CStringW: one word pointing at a native, zero-ended UTF-16 text on the
// process heap; a zeroed word is an empty string.
using System.Runtime.InteropServices;

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CStringW { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CSimpleStringW { }
}

partial class Module1
{
    private static readonly unsafe char* emptyText = (char*)Marshal.StringToHGlobalUni("");

    /// <summary>Assigns a copy of text (null or empty leaves a zeroed word).</summary>
    internal static unsafe void CStringAssign(ATL.CStringW* str, char* text)
    {
        int copy = 0;
        if (text != null && *text != '\0')
        {
            copy = (int)Marshal.StringToHGlobalUni(new string(text));
        }

        CStringDestroy(str);
        *(int*)str = copy;
    }

    internal static unsafe void CStringAssign(ATL.CStringW* str, ATL.CStringW* other)
    {
        CStringAssign(str, CStringGetString((ATL.CSimpleStringW*)other));
    }

    /// <summary>Releases the text; the word is zeroed.</summary>
    internal static unsafe void CStringDestroy(ATL.CStringW* str)
    {
        Marshal.FreeHGlobal((System.IntPtr)(*(int*)str));
        *(int*)str = 0;
    }

    /// <summary>The text, never null.</summary>
    internal static unsafe char* CStringGetString(ATL.CSimpleStringW* str)
    {
        return *(int*)str != 0 ? (char*)*(int*)str : emptyText;
    }
}
