/*
 * Runs the EscSortInfo vector functions of Module1 against an EscSortInfoArray that is cast to
 * std.SortInfoVector, checking each element only by its first int. Info builds an element whose
 * first int is chosen, and Firsts reads those ints back in order. The tests cover insert, resize,
 * copy, assign, move, swap, clear and destroy, inserting an element that already lives in the
 * vector, the growth rule, and the aligned block allocator with its stored raw pointer. The
 * assembly attribute runs all tests one after another.
 */
using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public unsafe class SortInfoTests
{
    private static EscSortInfo Info(int a)
    {
        // Starts from a zeroed record and writes a into its first four bytes, so every other byte
        // stays zero.
        EscSortInfo info = default;
        *(int*)&info = a;
        return info;
    }

    private static int[] Firsts(EscSortInfoArray* array)
    {
        // Size gives the length, and ElementAt gives the address of element i, whose first int is
        // read.
        std.SortInfoVector* v = (std.SortInfoVector*)array;
        int[] result = new int[Module1.Size(v)];
        for (uint i = 0; i < result.Length; i++)
        {
            result[i] = *(int*)Module1.ElementAt(v, i);
        }

        return result;
    }

    [Fact]
    public void SortInfoArrayInsertsCopiesAssignsAndMoves()
    {
        EscSortInfoArray a, b, c;
        Module1.SortInfoArrayConstruct(&a);
        std.SortInfoVector* v = (std.SortInfoVector*)&a;
        std.SortInfoIterator at;
        EscSortInfo one = Info(1), two = Info(2);
        // Puts two into the still empty vector, so the next insert at begin lands in front of it.
        Module1.Emplace(v, &at, default(std.SortInfoConstIterator), &two);
        std.SortInfoConstIterator begin;
        Module1.ConstBegin(v, &begin);
        // Inserts two copies of one at begin, which gives {1, 1, 2}.
        Module1.Insert(v, &at, begin, 2, &one);
        Assert.Equal(new[] { 1, 1, 2 }, Firsts(&a));
        // PopBack drops the 2, and growing to 4 appends elements whose first int is zero, which
        // gives {1, 1, 0, 0}.
        Module1.PopBack(v);
        Module1.SortInfoArrayResize(&a, 4);
        Assert.Equal(new[] { 1, 1, 0, 0 }, Firsts(&a));
        Module1.SortInfoArrayCopy(&b, &a);
        // The copy's leading field differs from the source's while its elements match, so b has
        // its own storage.
        Assert.NotEqual(*(int*)&a, *(int*)&b);
        Assert.Equal(Firsts(&a), Firsts(&b));
        Module1.SortInfoArrayConstruct(&c);
        Module1.SortInfoArrayAssign(&c, &b);
        Assert.Equal(Firsts(&a), Firsts(&c));
        // c is destroyed and then used as a move target, so the move builds into it and leaves b
        // empty.
        Module1.SortInfoArrayDestroy(&c);
        Module1.SortInfoArrayMove(&c, &b);
        Assert.True(Module1.Empty((std.SortInfoVector*)&b));
        Assert.Equal(4u, Module1.Size((std.SortInfoVector*)&c));
        // Size is already 4, so shrinking leaves the capacity at exactly 4.
        Module1.ShrinkToFit((std.SortInfoVector*)&c);
        Assert.Equal(4u, Module1.Capacity((std.SortInfoVector*)&c));
        // Swapping hands c's four elements to b, and clearing b then keeps its capacity of 4.
        Module1.SwapStorage((std.SortInfoVector*)&c, (std.SortInfoVector*)&b);
        Assert.Equal(4u, Module1.Size((std.SortInfoVector*)&b));
        Module1.ClearContents((std.SortInfoVector*)&b);
        Assert.True(Module1.Empty((std.SortInfoVector*)&b));
        Assert.Equal(4u, Module1.Capacity((std.SortInfoVector*)&b));
        Module1.SortInfoArrayMoveAssign(&c, &b);
        Module1.SortInfoArrayDestroy(&a);
        Module1.SortInfoArrayDestroy(&c);
        // After destroy, the leading field of c reads zero.
        Assert.Equal(0, *(int*)&c);
    }

    [Fact]
    public void InsertingAnElementOfTheVectorCopiesItBeforeAnyElementMoves()
    {
        EscSortInfoArray a;
        Module1.SortInfoArrayConstruct(&a);
        std.SortInfoVector* v = (std.SortInfoVector*)&a;
        EscSortInfo seven = Info(7);
        // Three sevens, with the middle one set to 8 and the last popped, leave {7, 8}.
        Module1.Construct(v, 3, &seven);
        *(int*)Module1.ElementAt(v, 1) = 8;
        Module1.PopBackCount(v, 1);
        std.SortInfoIterator at;
        std.SortInfoConstIterator begin;
        Module1.ConstBegin(v, &begin);
        // The source element 8 shifts one slot while the insert runs, and the result {8, 7, 8}
        // shows it was copied before any element moved.
        Module1.Insert(v, &at, begin, Module1.ElementAt(v, 1));
        Assert.Equal(new[] { 8, 7, 8 }, Firsts(&a));
        Module1.ConstBegin(v, &begin);
        // Element 1 is now 7, and two copies of it go in at begin.
        Module1.Insert(v, &at, begin, 2, Module1.ElementAt(v, 1));
        Assert.Equal(new[] { 7, 7, 8, 7, 8 }, Firsts(&a));
        Module1.SortInfoArrayDestroy(&a);
    }

    [Fact]
    public void GrowthIsHalfAgainButNeverBelowTheRequest()
    {
        EscSortInfoArray a;
        Module1.SortInfoArrayConstruct(&a);
        std.SortInfoVector* v = (std.SortInfoVector*)&a;
        // With 10 elements, half again gives 10 + 5 = 15 for a request of 11, while a request of
        // 20 exceeds 15 and is returned as is.
        Module1.Resize(v, 10);
        Assert.Equal(15u, Module1.CalculateGrowth(v, 11));
        Assert.Equal(20u, Module1.CalculateGrowth(v, 20));
        std.SortInfoIterator at;
        std.SortInfoConstIterator end;
        Module1.ConstEnd(v, &end);
        EscSortInfo one = Info(1);
        // Appending the 11th element reallocates to the 15 that the growth rule gives.
        Module1.Insert(v, &at, end, &one);
        Assert.Equal(15u, Module1.Capacity(v));
        Module1.SortInfoArrayDestroy(&a);
    }

    [Fact]
    public void BigBlocksAreAlignedAndDeallocateArrayRejectsDamagedPointers()
    {
        // Pointers are cast to int here, so these checks assume 32-bit addresses. 400 elements of
        // 12 bytes come back 32-byte aligned, with the raw block address stored in the int just
        // below.
        void* block = Module1.AllocateArray(400, 12, true);
        Assert.Equal(0, (int)block & 31);
        int raw = *(int*)((int)block - 4);
        Assert.InRange((int)block - raw, 4, 35);
        // A pointer moved by 4 no longer has its stored raw address below it, so freeing it
        // throws.
        Assert.ThrowsAny<Exception>(() => Module1.DeallocateArray((void*)((int)block + 4), 400, 12));
        *(int*)((int)block - 4) = (int)block;
        // A stored address equal to the block itself, at a distance of 0, is rejected.
        Assert.ThrowsAny<Exception>(() => Module1.DeallocateArray(block, 400, 12));
        *(int*)((int)block - 4) = (int)block - 64;
        // A stored address 64 bytes below is outside the accepted distance of 4 to 35, so freeing
        // throws.
        Assert.ThrowsAny<Exception>(() => Module1.DeallocateArray(block, 400, 12));
        *(int*)((int)block - 4) = raw;
        Module1.DeallocateArray(block, 400, 12);
        // uint.MaxValue / 12 + 1 elements of 12 bytes overflow a uint byte count, so both allocate
        // and free throw.
        Assert.ThrowsAny<Exception>(() => Module1.AllocateArray(uint.MaxValue / 12 + 1, 12, true));
        Assert.ThrowsAny<Exception>(() => Module1.DeallocateArray(null, uint.MaxValue / 12 + 1, 12));
        // A zero count allocates nothing and returns null.
        Assert.True(Module1.AllocateArray(0, 12, true) == null);
    }
}
