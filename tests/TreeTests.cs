/*
 * Builds a three-node style map by hand and checks that Assign copies it node by node, that
 * self-assignment keeps it intact, and that Clear empties it. Each node has links at 0, 4 and 8, a
 * colour byte at 12, an int key at 16 and a style at 24. In the head node those links give the
 * leftmost node, the root and the rightmost node, and the map's element count sits at offset 4 of
 * the map.
 */
using Xunit;

public unsafe class TreeTests
{
    private static string Text(int node, int offset) => new string(Module1.CStringGetString((ATL.CSimpleStringW*)(node + offset)));

    /// <summary>A 248-byte style node under parent, its key at 16 and its style's text set.</summary>
    private static int StyleNode(int head, int parent, int key, string text, byte colour)
    {
        // Every byte is zeroed, and both child links point at head, which serves as the
        // empty-child marker.
        int node = (int)Module1.AllocateArray(1, 248, true);
        for (int i = 0; i < 248; i++)
        {
            *(byte*)(node + i) = 0;
        }

        *(int*)node = head;
        *(int*)(node + 4) = parent;
        *(int*)(node + 8) = head;
        *(byte*)(node + 12) = colour;
        *(int*)(node + 16) = key;
        fixed (char* p = text)
        {
            Module1.Style_SetText((EscGridStyle*)(node + 24), p);
        }

        return node;
    }

    [Fact]
    public void StyleMapCopiesNodeByNodeWithItsOwnStringsAndClears()
    {
        std.eg source, copy;
        Module1.TreeConstruct(&source);
        Module1.TreeConstruct(&copy);
        int head = *(int*)&source;
        // An empty tree's head links all point to itself, and the two bytes at 12 are both 1.
        Assert.Equal(new[] { head, head, head }, new[] { *(int*)head, *(int*)(head + 4), *(int*)(head + 8) });
        Assert.Equal(0x0101, *(ushort*)(head + 12));
        std.eh list;
        Module1.ListConstruct(&list);
        // An empty list's head links to itself.
        Assert.Equal(*(int*)&list, **(int**)&list);
        int root = StyleNode(head, head, 2, "two", 1);
        int left = StyleNode(head, root, 1, "one", 0);
        // Wires root (key 2, colour 1) to its two children, points head at leftmost, root and
        // rightmost, and sets the count to 3.
        int right = StyleNode(head, root, 3, "three", 0);
        *(int*)root = left;
        *(int*)(root + 8) = right;
        *(int*)head = left;
        *(int*)(head + 4) = root;
        *(int*)(head + 8) = right;
        *(int*)((int)&source + 4) = 3;
        Module1.Assign((std.StyleMap*)&copy, (std.StyleMap*)&source);
        int copyHead = *(int*)&copy;
        int copyRoot = *(int*)(copyHead + 4);
        Assert.Equal(3, *(int*)((int)&copy + 4));
        // The copy keeps the shape of the source: root under copyHead, leftmost key 1, rightmost
        // key 3, root colour 1, and the leftmost node's left link back at copyHead.
        Assert.Equal(copyHead, *(int*)(copyRoot + 4));
        Assert.Equal(1, *(int*)(*(int*)copyHead + 16));
        Assert.Equal(3, *(int*)(*(int*)(copyHead + 8) + 16));
        Assert.Equal(*(int*)copyRoot, *(int*)copyHead);
        Assert.Equal(copyRoot, *(int*)(*(int*)copyRoot + 4));
        Assert.Equal(copyHead, **(int**)copyHead);
        Assert.Equal(1, *(byte*)(copyRoot + 12));
        Assert.Equal("one", Text(*(int*)copyRoot, 44));
        Assert.Equal("three", Text(*(int*)(copyRoot + 8), 48));
        // Each copied node gets its own string, with a pointer that differs from the source's.
        Assert.NotEqual(*(int*)(root + 44), *(int*)(copyRoot + 44));
        // Assigning a map to itself must leave root's text intact.
        Module1.Assign((std.StyleMap*)&source, (std.StyleMap*)&source);
        Assert.Equal("two", Text(root, 44));
        Module1.Clear((std.StyleMap*)&source);
        Assert.Equal(0, *(int*)((int)&source + 4));
        // Clear sets the count to 0 and points the root link back at head, while the copy keeps
        // its "two".
        Assert.Equal(head, *(int*)(head + 4));
        Assert.Equal("two", Text(copyRoot, 48));
        // Assigning the now empty source empties the copy, so its root and leftmost links point
        // back at copyHead.
        Module1.Assign((std.StyleMap*)&copy, (std.StyleMap*)&source);
        Assert.Equal(copyHead, *(int*)(copyHead + 4));
        Assert.Equal(copyHead, *(int*)copyHead);
    }
}
