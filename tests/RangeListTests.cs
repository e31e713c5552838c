/*
 * Exercises the grid's list of ranges, a doubly linked list with a head node. Word 0 of the list
 * points at the head and word 4 counts the nodes; each node holds next at 0, prev at 4 and its
 * value at 8. The helpers append before the head, read values back while checking each back link
 * and the size, and turn an index into a const iterator, which is the node's address.
 */
using System.Collections.Generic;
using Xunit;

public unsafe class RangeListTests
{
    /// <summary>Links a node holding value before the head, as a host appends.</summary>
    private static void Push(EscGridRangeList* list, int value)
    {
        int head = *(int*)list;
        // The head's prev is the last node, so the node is bought with next = head and prev =
        // last. It is then linked after the last node and made the head's prev, and the size word
        // goes up by one.
        std.RangePtrListNode* node = Module1.BuyNode((std.RangePtrListVal*)list, head, *(int*)(head + 4));
        *(int*)((int)node + 8) = value;
        *(int*)*(int*)(head + 4) = (int)node;
        *(int*)(head + 4) = (int)node;
        *(int*)((int)list + 4) += 1;
    }

    private static EscGridRangeList* List(params int[] values)
    {
        // The eight bytes hold the head word and the size word.
        EscGridRangeList* list = (EscGridRangeList*)Module1.AllocateArray(1, 8, true);
        Module1.RangeListConstruct(list);
        foreach (int value in values)
        {
            Push(list, value);
        }

        return list;
    }

    /// <summary>The values from begin to end, checked against the prev links and the size.</summary>
    private static int[] Values(EscGridRangeList* list)
    {
        var values = new List<int>();
        std.RangePtrListConstIterator it, end;
        Module1.ConstBegin((std.RangePtrList*)list, &it);
        Module1.ConstEnd((std.RangePtrList*)list, &end);
        for (int node = *(int*)&it; node != *(int*)&end; node = *(int*)node)
        {
            // Following this node's prev link and then that node's next must lead back to this
            // node.
            Assert.Equal(node, **(int**)(node + 4));
            values.Add(*(int*)(node + 8));
        }

        // The size word must match the number of nodes walked.
        Assert.Equal((uint)values.Count, Module1.Size((std.RangePtrList*)list));
        return values.ToArray();
    }

    private static std.RangePtrListConstIterator At(EscGridRangeList* list, int index)
    {
        // The head's next is the first node, so index 0 is the first node and an index equal to
        // the size gives the head, which is the end.
        int node = **(int**)list;
        for (; index > 0; index--)
        {
            node = *(int*)node;
        }

        return *(std.RangePtrListConstIterator*)&node;
    }

    [Fact]
    public void SortIsStableUniqueDropsAdjacentRepeatsAndReverseTurnsTheList()
    {
        // The node holding the first 1 is kept. After sorting it comes first, so equal values keep
        // their order and the nodes themselves are relinked.
        EscGridRangeList* list = List(3, 1, 1, 3, 2);
        std.RangePtrListConstIterator one = At(list, 1);
        int firstOne = *(int*)&one;
        Module1.Sort((std.RangePtrList*)list);
        Assert.Equal(new[] { 1, 1, 2, 3, 3 }, Values(list));
        Assert.Equal(firstOne, **(int**)list);
        // Sorted 1, 1, 2, 3, 3 becomes 1, 2, 3.
        Module1.Unique((std.RangePtrList*)list);
        Assert.Equal(new[] { 1, 2, 3 }, Values(list));
        Module1.Reverse((std.RangePtrList*)list);
        Assert.Equal(new[] { 3, 2, 1 }, Values(list));
        std.RangePtrListReverseIterator rbegin, rend;
        Module1.ReverseBegin((std.RangePtrList*)list, &rbegin);
        Module1.ReverseEnd((std.RangePtrList*)list, &rend);
        // rbegin holds the head's address, and rend holds the first node, here the one holding 3.
        Assert.Equal(*(int*)list, *(int*)&rbegin);
        Assert.Equal(3, *(int*)(*(int*)&rend + 8));
        Module1.Clear((std.RangePtrList*)list);
        Assert.True(Module1.Empty((std.RangePtrList*)list));
        Assert.Empty(Values(list));
    }

    [Fact]
    public void SpliceMovesARangeOneNodeOrAllAndKeepsTheSizes()
    {
        EscGridRangeList* a = List(1, 2, 3);
        EscGridRangeList* b = List(10, 20, 30, 40);
        // Nodes 20 and 30, from b's index 1 up to but not including index 3, move before a's 2.
        Module1.Splice((std.RangePtrList*)a, At(a, 1), (std.RangePtrList*)b, At(b, 1), At(b, 3));
        Assert.Equal(new[] { 1, 20, 30, 2, 3 }, Values(a));
        Assert.Equal(new[] { 10, 40 }, Values(b));
        // The single node 40 moves before a's first node.
        Module1.Splice((std.RangePtrList*)a, At(a, 0), (std.RangePtrList*)b, At(b, 1));
        Assert.Equal(new[] { 40, 1, 20, 30, 2, 3 }, Values(a));
        Assert.Equal(new[] { 10 }, Values(b));
        // Within one list, 40 and 1 move before the last node, 3.
        Module1.Splice((std.RangePtrList*)a, At(a, 5), (std.RangePtrList*)a, At(a, 0), At(a, 2));
        Assert.Equal(new[] { 20, 30, 2, 40, 1, 3 }, Values(a));
        // Moving a node to just before itself changes nothing.
        Module1.Splice((std.RangePtrList*)a, At(a, 1), (std.RangePtrList*)a, At(a, 1));
        Assert.Equal(new[] { 20, 30, 2, 40, 1, 3 }, Values(a));
        // At(b, 1) is b's end, since b holds one node, so all of a is appended to b.
        Module1.Splice((std.RangePtrList*)b, At(b, 1), (std.RangePtrList*)a);
        Assert.Equal(new[] { 10, 20, 30, 2, 40, 1, 3 }, Values(b));
        Assert.Empty(Values(a));
    }

    [Fact]
    public void CopyAssignMoveAndSwapKeepEachListItsOwnNodes()
    {
        EscGridRangeList* a = List(1, 2);
        EscGridRangeList* copy = (EscGridRangeList*)Module1.AllocateArray(1, 8, true);
        Module1.RangeListCopy(copy, a);
        Assert.Equal(new[] { 1, 2 }, Values(copy));
        // The first nodes differ, so the copy is built from new nodes.
        Assert.NotEqual(**(int**)a, **(int**)copy);
        EscGridRangeList* assigned = List(7, 8, 9);
        Module1.RangeListAssign(assigned, a);
        Assert.Equal(new[] { 1, 2 }, Values(assigned));
        // Assigning a list to itself keeps its values.
        Module1.RangeListAssign(assigned, assigned);
        Assert.Equal(new[] { 1, 2 }, Values(assigned));
        EscGridRangeList* moved = List(5);
        // Move-assign leaves the source empty; RangeListMove then builds copy from moved.
        Module1.RangeListMoveAssign(moved, copy);
        Assert.Equal(new[] { 1, 2 }, Values(moved));
        Assert.Empty(Values(copy));
        Module1.RangeListMove(copy, moved);
        Assert.Equal(new[] { 1, 2 }, Values(copy));
        Module1.Swap((std.RangePtrList*)copy, (std.RangePtrList*)a);
        // All three lists hold 1, 2 here, so the swaps are checked through the links and sizes
        // that Values walks.
        Module1.Swap((std.RangePtrList*)a, (std.RangePtrList*)assigned);
        Assert.Equal(new[] { 1, 2 }, Values(a));
        Module1.Clear((std.RangePtrList*)a);
        Module1.ReleaseStorage((std.RangePtrListStorage*)a);
    }
}
