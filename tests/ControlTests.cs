/*
 * Drives the grid's control objects, key filter and window class through Module1, writing fields
 * at byte offsets into default structs and reading the answers back. The first test checks that
 * copies and moves carry the type, read-only and owner fields. The second sweeps every key code
 * from 0 to 255. The third reads the runtime class and message map before and after the exit
 * clean-up.
 */
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

public unsafe class ControlTests
{
    [Fact]
    public void ControlsAnswerTypeReadOnlyEnableAndValueAndCopyTheirFields()
    {
        byte* owner = stackalloc byte[80];
        *(int*)(owner + 76) = 0;
        fixed (char* text = "chosen")
        {
            Module1.CStringAssign((ATL.CStringW*)(owner + 76), text);
        }

        // Type 6 goes in the ushort at 4, the owner block's address in word 8 and 2 in word 12.
        // The asserts below read these back as type and read-only, and enable comes back as 1
        // although nothing set it.
        EscGridListBoxControl list = default, copy = default;
        *(ushort*)((byte*)&list + 4) = 6;
        *(int*)((byte*)&list + 8) = (int)owner;
        *(int*)((byte*)&list + 12) = 2;
        Module1.ListBoxControlAssign(&copy, &list);
        Assert.Equal(6, Module1.GridControl_GetControlType((EscGridControl*)&copy));
        Assert.Equal(2, Module1.GridControl_GetReadOnly((EscGridControl*)&copy));
        Assert.Equal(1, Module1.GridControl_GetEnable((EscGridControl*)&copy));
        ATL.CStringW value = default;
        Assert.Equal(0, Module1.GridControl_GetValue((EscGridControl*)&copy, &value));
        // The base GetValue answers 0, while the list-box one answers 1 and fills value from the
        // string at the owner's offset 76.
        Assert.Equal(1, Module1.ListBoxControl_GetValue(&copy, &value));
        Assert.Equal("chosen", new string(Module1.CStringGetString((ATL.CSimpleStringW*)&value)));
        // The string words differ, so value holds its own copy of the text.
        Assert.NotEqual(*(int*)(owner + 76), *(int*)&value);

        EscGridCheckBoxControl check = default, checkCopy = default;
        *(int*)((byte*)&check + 16) = 9;
        Module1.CheckBoxControlMoveAssign(&checkCopy, &check);
        Assert.Equal(9, *(int*)((byte*)&checkCopy + 16));
        EscGridEditControl edit = default, editCopy = default;
        *(ushort*)((byte*)&edit + 4) = 1;
        Module1.EditControlMoveAssign(&editCopy, &edit);
        Assert.Equal(1, Module1.GridControl_GetControlType((EscGridControl*)&editCopy));
        Module1.CheckBoxControlDestroy(&checkCopy);
        Module1.EditControlDestroy(&editCopy);
    }

    [Fact]
    public void KeyFilterTakesOnlyItsRanges()
    {
        int[] accepted = Enumerable.Range(0, 256).Where(k => Module1.GridControl_CanProcessKey(null, (short)k) == 1).ToArray();
        // The expected codes number 66 in all: 2 + 10 + 26 + 16 + 7 + 5.
        int[] expected = new[] { 32, 33 }.Concat(Enumerable.Range(48, 10)).Concat(Enumerable.Range(65, 26))
            .Concat(Enumerable.Range(96, 16)).Concat(Enumerable.Range(186, 7)).Concat(Enumerable.Range(219, 5)).ToArray();
        Assert.Equal(expected, accepted);
        // The low byte of -191 is 65, which lies inside the accepted 65 to 90 run, yet the answer
        // is still 0.
        Assert.Equal(0, Module1.GridControl_CanProcessKey(null, -191));
    }

    [Fact]
    public void WindowClassMessageMapAndExitCleanUp()
    {
        CRuntimeClass* runtimeClass = Module1.BaseWnd_GetRuntimeClass();
        // The runtime class gives an object size of 800 at word 4 and the address of its ANSI name
        // at word 0.
        Assert.Equal(800, *(int*)((byte*)runtimeClass + 4));
        Assert.Equal("EscGridBaseWnd", Marshal.PtrToStringAnsi((System.IntPtr)(*(int*)runtimeClass)));
        int* map = (int*)Module1.BaseWnd_GetMessageMap(null);
        // Messages sit at the even words of the {message, handler} pairs: WM_CREATE, WM_SIZE,
        // WM_MOUSEWHEEL, then the closing zero.
        Assert.Equal(new[] { 0x0001, 0x0005, 0x020A, 0 }, new[] { map[0], map[2], map[4], map[6] });
        // The class name and the message map can still be read after the exit clean-up.
        Module1.CleanUpAtExit();
        Assert.Equal("EscGridBaseWnd", Marshal.PtrToStringAnsi((System.IntPtr)(*(int*)Module1.BaseWnd_GetThisClass())));
        Assert.Equal(0x020A, ((int*)Module1.BaseWnd_GetThisMessageMap())[4]);
        void* block = Module1.@new(16);
        Module1.ObjectSerialize((CObject*)block, null);
        Module1.ObjectDelete(block);
    }
}
