using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public unsafe class SortInfoTests
{
    private static EscSortInfo Info(int a)
    {
        EscSortInfo info = default;
        *(int*)&info = a;
        return info;
    }

    private static int[] Firsts(EscSortInfoArray* array)
    {
        std.ee* v = (std.ee*)array;
        int[] result = new int[Module1.akr(v)];
        for (uint i = 0; i < result.Length; i++)
        {
            result[i] = *(int*)Module1.akm(v, i);
        }

        return result;
    }

    [Fact]
    public void SortInfoArrayInsertsCopiesAssignsAndMoves()
    {
        EscSortInfoArray a, b, c;
        Module1.SortInfoArrayConstruct(&a);
        std.ee* v = (std.ee*)&a;
        std.dk at;
        EscSortInfo one = Info(1), two = Info(2);
        Module1.bwh(v, &at, default(std.dj), &two);
        std.dj begin;
        Module1.akx(v, &begin);
        Module1.akf(v, &at, begin, 2, &one);
        Assert.Equal(new[] { 1, 1, 2 }, Firsts(&a));
        Module1.akh(v);
        Module1.SortInfoArrayResize(&a, 4);
        Assert.Equal(new[] { 1, 1, 0, 0 }, Firsts(&a));
        Module1.SortInfoArrayCopy(&b, &a);
        Assert.NotEqual(*(int*)&a, *(int*)&b);
        Assert.Equal(Firsts(&a), Firsts(&b));
        Module1.SortInfoArrayConstruct(&c);
        Module1.SortInfoArrayAssign(&c, &b);
        Assert.Equal(Firsts(&a), Firsts(&c));
        Module1.SortInfoArrayDestroy(&c);
        Module1.SortInfoArrayMove(&c, &b);
        Assert.True(Module1.akp((std.ee*)&b));
        Assert.Equal(4u, Module1.akr((std.ee*)&c));
        Module1.akt((std.ee*)&c);
        Assert.Equal(4u, Module1.alf((std.ee*)&c));
        Module1.SwapStorage((std.ee*)&c, (std.ee*)&b);
        Assert.Equal(4u, Module1.akr((std.ee*)&b));
        Module1.ClearContents((std.ee*)&b);
        Assert.True(Module1.akp((std.ee*)&b));
        Assert.Equal(4u, Module1.alf((std.ee*)&b));
        Module1.SortInfoArrayMoveAssign(&c, &b);
        Module1.SortInfoArrayDestroy(&a);
        Module1.SortInfoArrayDestroy(&c);
        Assert.Equal(0, *(int*)&c);
    }

    [Fact]
    public void InsertingAnElementOfTheVectorCopiesItBeforeAnyElementMoves()
    {
        EscSortInfoArray a;
        Module1.SortInfoArrayConstruct(&a);
        std.ee* v = (std.ee*)&a;
        EscSortInfo seven = Info(7);
        Module1.alj(v, 3, &seven);
        *(int*)Module1.akm(v, 1) = 8;
        Module1.akd(v, 1);
        std.dk at;
        std.dj begin;
        Module1.akx(v, &begin);
        Module1.akf(v, &at, begin, Module1.akm(v, 1));
        Assert.Equal(new[] { 8, 7, 8 }, Firsts(&a));
        Module1.akx(v, &begin);
        Module1.akf(v, &at, begin, 2, Module1.akm(v, 1));
        Assert.Equal(new[] { 7, 7, 8, 7, 8 }, Firsts(&a));
        Module1.SortInfoArrayDestroy(&a);
    }

    [Fact]
    public void GrowthIsHalfAgainButNeverBelowTheRequest()
    {
        EscSortInfoArray a;
        Module1.SortInfoArrayConstruct(&a);
        std.ee* v = (std.ee*)&a;
        Module1.aks(v, 10);
        Assert.Equal(15u, Module1.CalculateGrowth(v, 11));
        Assert.Equal(20u, Module1.CalculateGrowth(v, 20));
        std.dk at;
        std.dj end;
        Module1.akw(v, &end);
        EscSortInfo one = Info(1);
        Module1.akf(v, &at, end, &one);
        Assert.Equal(15u, Module1.alf(v));
        Module1.SortInfoArrayDestroy(&a);
    }

    [Fact]
    public void BigBlocksAreAlignedAndDeallocateArrayRejectsDamagedPointers()
    {
        void* block = Module1.AllocateArray(400, 12, true);
        Assert.Equal(0, (int)block & 31);
        int raw = *(int*)((int)block - 4);
        Assert.InRange((int)block - raw, 4, 35);
        Assert.ThrowsAny<Exception>(() => Module1.DeallocateArray((void*)((int)block + 4), 400, 12));
        *(int*)((int)block - 4) = (int)block;
        Assert.ThrowsAny<Exception>(() => Module1.DeallocateArray(block, 400, 12));
        *(int*)((int)block - 4) = (int)block - 64;
        Assert.ThrowsAny<Exception>(() => Module1.DeallocateArray(block, 400, 12));
        *(int*)((int)block - 4) = raw;
        Module1.DeallocateArray(block, 400, 12);
        Assert.ThrowsAny<Exception>(() => Module1.AllocateArray(uint.MaxValue / 12 + 1, 12, true));
        Assert.ThrowsAny<Exception>(() => Module1.DeallocateArray(null, uint.MaxValue / 12 + 1, 12));
        Assert.True(Module1.AllocateArray(0, 12, true) == null);
    }
}
