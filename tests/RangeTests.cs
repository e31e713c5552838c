using Xunit;

public unsafe class RangeTests
{
    [Fact]
    public void RowAndColumnRangesMatchTheirCellsAndAssignKeepsTheFirstWord()
    {
        EscGridRange rows = default, cols = default, copy = default;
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
        Module1.RangeAssign(&copy, &rows);
        Assert.Equal(42, *(int*)&copy);
        Assert.Equal(1, Module1.Range_InRange(&copy, 4, 0));
        Assert.Equal(0, Module1.RangeIsCells(&copy));
        Assert.Equal(0, Module1.RangeIsTable(&copy));
    }
}
