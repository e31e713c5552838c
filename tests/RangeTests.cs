/*
 * Checks row and column ranges and covered cells, setting their fields by byte offset and reading
 * back what the Module1 calls answer.
 */
using Xunit;

public unsafe class RangeTests
{
    [Fact]
    public void RowAndColumnRangesMatchTheirCellsAndAssignKeepsTheFirstWord()
    {
        EscGridRange rows = default, cols = default, copy = default;
        // The row range 2 to 4 holds any column: row 3 at column 99 is in and row 5 is out. The
        // column range 7 holds any row, but only column 7.
        Module1.Range_SetRows(&rows, 2, 4);
        Assert.Equal(1, Module1.RangeIsRows(&rows));
        Assert.Equal(1, Module1.RangeIsValid(&rows));
        Assert.Equal(1, Module1.Range_InRange(&rows, 3, 99));
        Assert.Equal(0, Module1.Range_InRange(&rows, 5, 0));
        Module1.Range_SetColumns(&cols, 7);
        Assert.Equal(1, Module1.RangeIsCols(&cols));
        Assert.Equal(1, Module1.Range_InRange(&cols, 1000, 7));
        Assert.Equal(0, Module1.Range_InRange(&cols, 7, 8));
        *(int*)&copy = 42;
        // RangeAssign leaves word 0 at 42 and copies the rest, so the copy covers row 4.
        Module1.RangeAssign(&copy, &rows);
        Assert.Equal(42, *(int*)&copy);
        Assert.Equal(1, Module1.Range_InRange(&copy, 4, 0));
        Assert.Equal(0, Module1.RangeIsCells(&copy));
        Assert.Equal(0, Module1.RangeIsTable(&copy));
    }

    [Fact]
    public void CoveredCellsAnswerOnlyAtTheirFirstCellAndCopyAsARun()
    {
        EscGridCoveredCell* cells = stackalloc EscGridCoveredCell[4];
        // Each covered cell gets rows i + 1 to i + 3 at offset 4, the column 6 that
        // CoveredCellIsAt matches at word 16, and its own text at 32.
        for (int i = 0; i < 2; i++)
        {
            Module1.Range_SetRows((EscGridRange*)((byte*)(cells + i) + 4), (uint)i + 1, (uint)i + 3);
            *(int*)((byte*)(cells + i) + 16) = 6;
            fixed (char* text = "cover" + i)
            {
                Module1.CStringAssign((ATL.CStringW*)((byte*)(cells + i) + 32), text);
            }
        }

        Assert.Equal(1, Module1.CoveredCellIsAt(cells, 1, 6));
        // Row 2 lies in the first cell's rows, yet only its first row, 1, answers.
        Assert.Equal(0, Module1.CoveredCellIsAt(cells, 2, 6));
        // The run of two is copied to cells + 2, and its end, cells + 4, is returned.
        Assert.True(Module1.CopyCoveredCells(cells, cells + 2, cells + 2) == cells + 4);
        Module1.CoveredCellAssign(cells + 2, cells + 1);
        Assert.Equal(1, Module1.CoveredCellIsAt(cells + 3, 2, 6));
        Assert.Equal(1, Module1.CoveredCellIsAt(cells + 2, 2, 6));
        Assert.Equal(1, Module1.RangeIsRows((EscGridRange*)((byte*)(cells + 3) + 4)));
        // The copy's string word differs from its source's but holds the same text.
        Assert.NotEqual(*(int*)((byte*)(cells + 1) + 32), *(int*)((byte*)(cells + 3) + 32));
        Assert.Equal("cover1", new string(Module1.CStringGetString((ATL.CSimpleStringW*)((byte*)(cells + 3) + 32))));
    }
}
