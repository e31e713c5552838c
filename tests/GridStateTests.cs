/*
 * Checks the grid object's setters and getters on a zeroed EscGridBase, reading its fields back at
 * their byte offsets. It also checks the pixel and twip conversions, which use a truncated
 * per-pixel ratio.
 */
using Xunit;

public unsafe class GridStateTests
{
    [Fact]
    public void GridKeepsItsStateAndParameters()
    {
        EscGridBase grid = default;
        EscGridBase* g = &grid;
        uint row, col;
        Module1.SetCurrentCell(g, 4, 7);
        Module1.GetCurrentCell(g, &row, &col);
        Assert.Equal((4u, 7u), (row, col));
        EscGridControl captured = default, editing = default;
        Module1.SetCapturedControl(g, &captured);
        Module1.SetEditingControl(g, &editing);
        Assert.True(Module1.GetCapturedControl(g) == &captured && Module1.GetEditingControl(g) == &editing);
        // These addresses are only stored, at words 464 and 468, and read back; they are never
        // dereferenced.
        Module1.SetGridWnd(g, (EscGridWnd*)0x100);
        Module1.SetGridView(g, (EscGridView*)0x200);
        Assert.Equal((0x100, 0x200), (*(int*)((byte*)g + 464), *(int*)((byte*)g + 468)));
        Module1.SetHighlight(g, 1, 0xFF);
        Module1.EnableCellTips(g, 1);
        // With the highlight on, the current cell (4, 7) answers the colour 0xFF and its neighbour
        // (4, 8) answers white, 0xFFFFFF.
        Assert.Equal(0xFFu, Module1.GetCellBackColor((int)g, 4, 7));
        Assert.Equal(0xFFFFFFu, Module1.GetCellBackColor((int)g, 4, 8));
        Assert.Equal(1, *(int*)((byte*)g + 356));
        *(int*)((byte*)g + 360) = 2;
        *(int*)((byte*)g + 364) = 3;
        *(int*)((byte*)g + 324) = 5;
        // The top-left cell comes from words 360 and 364, and the draw state comes from word 324.
        Assert.Equal(1, Module1.GetTopLeftCell(g, &row, &col, 0));
        Assert.Equal((2u, 3u), (row, col));
        Assert.Equal(5, Module1.GetDrawState(g));
        Assert.True(Module1.GetGridFont(g) == (CFont*)((byte*)g + 308));
        // On this zeroed grid the five answers must add up to 5.
        Assert.Equal(5, Module1.CanMoveCurrentCell(g) + Module1.CanStartEditing(g) + Module1.CanChangeSelection(g) + Module1.CanSortRows(g) + Module1.CanDoAction(g, 0));

        EscGridParam param = default, copy = default;
        *(int*)((byte*)&param + 4) = 11;
        *(int*)((byte*)&param + 8) = 12;
        Module1.ParamSetAction(&param, 13);
        Module1.ParamAssign(&copy, &param);
        Assert.Equal((11, 12, (ushort)13), (*(int*)((byte*)&copy + 4), *(int*)((byte*)&copy + 8), *(ushort*)((byte*)&copy + 12)));
        // SetParam copies into the grid's own param at offset 420. Passing null afterwards leaves
        // that copy as it was.
        Module1.SetParam(g, &copy, 0);
        EscGridParam* own = Module1.GetParam(g);
        Assert.True(own == (EscGridParam*)((byte*)g + 420));
        Module1.SetParam(g, null, 0);
        Assert.Equal((11, 12, (ushort)13), (*(int*)((byte*)own + 4), *(int*)((byte*)own + 8), *(ushort*)((byte*)own + 12)));
    }

    [Fact]
    public void TwipsAndPixelsUseTheTruncatedRatio()
    {
        // Word 300 holds 96 and word 304 holds 100. So 10 pixels are 10 × 15 = 150 twips across,
        // and 10 × 14 = 140 down, because 1440 / 100 = 14.4 is cut to 14. Going back, 153 twips
        // down give 153 / 14 = 10.9, which is cut to 10.
        EscGridBase grid = default;
        *(int*)((byte*)&grid + 300) = 96;
        *(int*)((byte*)&grid + 304) = 100;
        Assert.Equal(150, Module1.PixelsToTwipsX(&grid, 10));
        Assert.Equal(140, Module1.PixelsToTwipsY(&grid, 10));
        Assert.Equal(10, Module1.TwipsToPixelsX(&grid, 150));
        Assert.Equal(10, Module1.TwipsToPixelsY(&grid, 140));
        Assert.Equal(10, Module1.TwipsToPixelsY(&grid, 153));
    }
}
