/*
 * Checks EscGridStyle setters and getters by reading raw byte offsets of the struct. A uint of
 * option bits sits at offset 28, and each setter is expected to set only its own bit and write a
 * nonzero value at its field's offset. Other tests check that text reads back as its leading
 * number, that borders copy a pen onto the chosen sides, that IsValid and the control type follow
 * the fields at 8, 12 and 72, and that the brush, font and properties assign functions copy their
 * fields.
 */
using System;
using Xunit;

public unsafe class StyleTests
{
    /// <summary>
    /// The same word at offset 28 is handed to SetBit as a std.bitset.
    /// </summary>
    private static uint Options(EscGridStyle* style) => *(uint*)((byte*)style + 28);

    private static void SetText(EscGridStyle* style, string text)
    {
        // Pinning a string gives a pointer to its characters, followed by a null terminator.
        fixed (char* p = text)
        {
            Module1.Style_SetText(style, p);
        }
    }

    [Fact]
    public void EverySetterStoresItsValueAndSetsOnlyItsOwnOptionBit()
    {
        EscGridPen* pen = stackalloc EscGridPen[1];
        EscGridBrush* brush = stackalloc EscGridBrush[1];
        EscGridFont* font = stackalloc EscGridFont[1];
        // The pen, brush and font get nonzero values, so a field copied from them reads nonzero.
        Module1.Pen_SetWidth(pen, 1);
        Module1.Brush_SetColor(brush, 0x123456);
        Module1.Font_SetSize(font, 9.5);
        // Each entry holds the option bit a setter should raise and the offset that should then be
        // nonzero. Back color appears twice, once by value and once from a brush, and both use bit
        // 2 and offset 40.
        var setters = new (int bit, int offset, Action<IntPtr> set)[]
        {
            (0, 32, s => Module1.Style_SetFirstOption((EscGridStyle*)s, 5)),
            (1, 36, s => Module1.Style_SetSecondOption((EscGridStyle*)s, 5)),
            (2, 40, s => Module1.Style_SetBackColor((EscGridStyle*)s, 5u)),
            (2, 40, s => Module1.Style_SetBackColor((EscGridStyle*)s, brush)),
            (3, 44, s => Module1.Style_SetTextColor((EscGridStyle*)s, 5u)),
            (4, 64, s => Module1.Style_SetTextFont((EscGridStyle*)s, font, default)),
            (8, 92, s => Module1.Style_SetBorder((EscGridStyle*)s, EGBorderType.Left, pen)),
            (9, 188, s => Module1.Style_SetAlignment((EscGridStyle*)s, 5u)),
            (10, 192, s => Module1.Style_SetVertAlignment((EscGridStyle*)s, 5u)),
            (11, 196, s => Module1.Style_SetControlType((EscGridStyle*)s, 1, 5)),
            (12, 200, s => Module1.Style_SetHotSpotStyle((EscGridStyle*)s, 5)),
            (13, 204, s => Module1.Style_SetZeroBaseDropdownListStyle((EscGridStyle*)s, 5)),
            (14, 208, s => Module1.Style_SetListBoxMultiSelect((EscGridStyle*)s, 5)),
            (15, 212, s => Module1.Style_SetPtr((EscGridStyle*)s, (void*)5)),
            (16, 216, s => Module1.Style_SetValType((EscGridStyle*)s, 5)),
        };
        // Each setter runs on a freshly zeroed style, so the options word must equal its single
        // bit. Eight bytes are read at the offset, so any nonzero byte there passes.
        foreach (var (bit, offset, set) in setters)
        {
            EscGridStyle style = default;
            set((IntPtr)(&style));
            Assert.Equal(1u << bit, Options(&style));
            Assert.NotEqual(0L, *(long*)((byte*)&style + offset));
        }

        EscGridStyle styled = default;
        Module1.Style_SetBackColor(&styled, brush);
        Module1.Style_SetTextFont(&styled, font, default);
        Module1.Style_SetPtr(&styled, (void*)0x40);
        // The brush's color 0x123456 lands at 40 and the font size 9.5 lands as a double at 64.
        Assert.Equal(0x123456, *(int*)((byte*)&styled + 40));
        Assert.Equal(9.5, *(double*)((byte*)&styled + 64));
        Assert.Equal(1, Module1.Style_HasPtr(&styled));
        Assert.True(Module1.Style_GetPtr(&styled) == (void*)0x40);
        // Clearing bit 15 makes HasPtr report 0 while the stored pointer stays, so HasPtr goes by
        // the bit.
        Module1.SetBit((std.bitset*)((byte*)&styled + 28), 15, false);
        Assert.Equal(0, Module1.Style_HasPtr(&styled));
        SetText(&styled, "7");
        // Text sets bit 5, and with bit 15 cleared the word holds bits 2, 4 and 5.
        Assert.Equal(1u << 2 | 1u << 4 | 1u << 5, Options(&styled));
        Module1.StyleDestroy(&styled);
        // Destroy leaves the ints at 20 and 24 zero, and 24 is the text string read back in the
        // theory below.
        Assert.Equal(0, *(int*)((byte*)&styled + 20) | *(int*)((byte*)&styled + 24));
    }

    /// <summary>
    /// Parsing stops at the first character that does not fit. "-3.5e1" gives the int -3 and the
    /// double -35, "+.25" gives the int 0, the 11-digit value saturates to int.MaxValue, and empty
    /// or non-numeric text gives zero.
    /// </summary>
    [Theory]
    [InlineData("42", 42, 42.0)]
    [InlineData("  -3.5e1 cm", -3, -35.0)]
    [InlineData("+.25", 0, 0.25)]
    [InlineData("99999999999", int.MaxValue, 99999999999.0)]
    [InlineData("", 0, 0.0)]
    [InlineData("abc", 0, 0.0)]
    public void TextReadsBackAsTheLeadingNumber(string text, int asInt, double asDouble)
    {
        EscGridStyle style = default;
        SetText(&style, text);
        Assert.Equal(asInt, Module1.Style_GetInt(&style));
        Assert.Equal(asDouble, Module1.Style_GetDouble(&style));
        // The float is expected to equal the double narrowed to float.
        Assert.Equal((float)asDouble, Module1.Style_GetFloat(&style));
        Assert.Equal(text, new string(Module1.CStringGetString((ATL.CSimpleStringW*)((byte*)&style + 24))));
        Module1.StyleDestroy(&style);
    }

    [Fact]
    public void BordersTakeThePenOnTheirSidesOnly()
    {
        EscGridPen pen = default, copy = default;
        // Style 2, width 3 and color 0xFF are read at +4, +8 and +12 of each side's pen record.
        Module1.Pen_SetStyle(&pen, 2);
        Module1.Pen_SetWidth(&pen, 3);
        Module1.Pen_SetColor(&pen, 0xFF);
        Module1.PenAssign(&copy, &pen);
        // Side flags are four ints apart from 92, and pen records are 16 bytes apart from 124, in
        // side order.
        int[] flags = { 92, 96, 100, 104 };
        int[] pens = { 124, 140, 156, 172 };
        // The test takes sides 0 to 3 as Left, Top, Right and Bottom, and value 7 is expected to
        // set a side only if it equals All.
        foreach (EGBorderType border in new[] { EGBorderType.Left, EGBorderType.Top, EGBorderType.Right, EGBorderType.Bottom, EGBorderType.All, (EGBorderType)7 })
        {
            EscGridStyle style = default;
            Module1.Style_SetBorder(&style, border, &copy);
            // Bit 8 is raised for every border value, whether or not a side took the pen.
            Assert.Equal(1u << 8, Options(&style));
            for (int side = 0; side < 4; side++)
            {
                bool set = border == EGBorderType.All || (int)border == side;
                Assert.Equal(set ? 1 : 0, *(int*)((byte*)&style + flags[side]));
                Assert.Equal(set ? 2 : 0, *(int*)((byte*)&style + pens[side] + 4));
                Assert.Equal(set ? 3 : 0, *(int*)((byte*)&style + pens[side] + 8));
                Assert.Equal(set ? 0xFF : 0, *(int*)((byte*)&style + pens[side] + 12));
            }
        }
    }

    [Fact]
    public void SubjectControlTypeAndTheAssignFunctionsCopyTheirFields()
    {
        // Setting the ints at 8 and 12 to -1 makes the style invalid, and SetSubj(4, 5) makes it
        // valid again.
        EscGridStyle style = default;
        *(int*)((byte*)&style + 8) = -1;
        *(int*)((byte*)&style + 12) = -1;
        Assert.Equal(0, Module1.Style_IsValid(&style));
        Module1.Style_SetSubj(&style, 4, 5);
        Assert.Equal(1, Module1.Style_IsValid(&style));
        Assert.Equal(0, Module1.Style_GetControlType(&style));
        // With a null pointer at 72 the control type is 0, and once 72 points to a control, the
        // ushort at that control's offset 4 is returned.
        EscGridControl control = default;
        *(ushort*)((byte*)&control + 4) = 9;
        *(int*)((byte*)&style + 72) = (int)&control;
        Assert.Equal(9, Module1.Style_GetControlType(&style));
        EscGridBrush brush = default, brushCopy = default;
        Module1.Brush_SetColor(&brush, 0xABC);
        Module1.BrushAssign(&brushCopy, &brush);
        // The brush color is at offset 4 and the font size at 8.
        Assert.Equal(0xABC, *(int*)((byte*)&brushCopy + 4));
        EscGridFont font = default, fontCopy = default;
        Module1.Font_SetSize(&font, 11.0);
        Module1.FontAssign(&fontCopy, &font);
        Assert.Equal(11.0, *(double*)((byte*)&fontCopy + 8));
        EscGridProperties properties = default, propertiesCopy = default;
        fixed (char* text = "caption")
        {
            Module1.CStringAssign((ATL.CStringW*)((byte*)&properties + 4), text);
        }

        Module1.PropertiesAssign(&propertiesCopy, &properties);
        // The copied properties hold a different string pointer at 4, yet the same text.
        Assert.NotEqual(*(int*)((byte*)&properties + 4), *(int*)((byte*)&propertiesCopy + 4));
        Assert.Equal("caption", new string(Module1.CStringGetString((ATL.CSimpleStringW*)((byte*)&propertiesCopy + 4))));
    }
}
