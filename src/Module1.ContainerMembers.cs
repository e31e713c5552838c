using System.Linq;

partial class Module1
{
    /// <summary>
    /// Buys room for count elements of the EscSortInfo vector: first and last at the new block,
    /// end of storage count * 12 bytes past it. The vector must hold no block.
    /// </summary>
    internal static unsafe void Buy(std.SortInfoVector* self, uint count)
    {
        int first = (int)AllocateArray(count, 12, true);
        *(int*)self = first;
        *(int*)((nint)self + 4) = first;
        *(int*)((nint)self + 8) = first + unchecked((int)(count * 12));
    }

    /// <summary>
    /// Moves the elements into a new block of exactly count elements, count not below the size,
    /// and frees the old block.
    /// </summary>
    internal static unsafe void Reallocate(std.SortInfoVector* self, uint count)
    {
        EscSortInfo* first = (EscSortInfo*)AllocateArray(count, 12, true);
        EscSortInfo* last = CopyElements(*(EscSortInfo**)self, *(EscSortInfo**)((nint)self + 4), first);
        Tidy(self);
        *(int*)self = (int)first;
        *(int*)((nint)self + 4) = (int)last;
        *(int*)((nint)self + 8) = (int)first + unchecked((int)(count * 12));
    }

    /// <summary>
    /// Inserts count copies of *val before where and stores the first inserted position in
    /// retRef. val may point into the vector: it is copied before any element moves. When the
    /// spare capacity is too small, a block of CalculateGrowth(size + count) elements replaces
    /// the old one.
    /// </summary>
    internal static unsafe void InsertCopies(std.SortInfoVector* self, std.SortInfoIterator* retRef, std.SortInfoConstIterator @where, uint count, EscSortInfo* val)
    {
        EscSortInfo copy = *val;
        int offset = *(int*)&@where - *(int*)self;
        if (UnusedCapacity(self) < count)
        {
            EscSortInfo* oldFirst = *(EscSortInfo**)self;
            EscSortInfo* oldWhere = *(EscSortInfo**)&@where;
            EscSortInfo* oldLast = *(EscSortInfo**)((nint)self + 4);
            uint capacity = CalculateGrowth(self, Size(self) + count);
            EscSortInfo* first = (EscSortInfo*)AllocateArray(capacity, 12, true);
            CopyElements(oldFirst, oldWhere, first);
            EscSortInfo* last = CopyElements(oldWhere, oldLast, (EscSortInfo*)((nint)first + offset + (int)(count * 12)));
            Tidy(self);
            *(int*)self = (int)first;
            *(int*)((nint)self + 4) = (int)last;
            *(int*)((nint)self + 8) = (int)first + unchecked((int)(capacity * 12));
        }
        else
        {
            EscSortInfo* at = *(EscSortInfo**)&@where;
            *(int*)((nint)self + 4) = (int)CopyElements(at, *(EscSortInfo**)((nint)self + 4), (EscSortInfo*)((nint)at + (int)(count * 12)));
        }

        EscSortInfo* inserted = (EscSortInfo*)(*(int*)self + offset);
        UninitializedFill(self, inserted, count, &copy);
        *(int*)retRef = (int)inserted;
    }

    internal static unsafe void InsertOne(std.SortInfoVector* self, std.SortInfoIterator* retRef, std.SortInfoConstIterator @where, EscSortInfo* val)
    {
        InsertCopies(self, retRef, @where, 1, val);
    }

    /// <summary>
    /// Constructs count copies of *val in an empty vector; nothing is bought for count 0.
    /// </summary>
    internal static unsafe void ConstructCopies(std.SortInfoVector* self, uint count, EscSortInfo* val)
    {
        if (count != 0)
        {
            Buy(self, count);
            *(int*)((nint)self + 4) = (int)UninitializedFill(self, *(EscSortInfo**)self, count, val);
        }
    }

    /// <summary>
    /// Resizes to count elements. Elements past count are dropped; new elements are zeroed, in a
    /// block grown by CalculateGrowth when the capacity is too small.
    /// </summary>
    internal static unsafe void Resize(std.SortInfoVector* self, uint count)
    {
        uint size = Size(self);
        if (count > Capacity(self))
        {
            Reallocate(self, CalculateGrowth(self, count));
        }

        if (count > size)
        {
            EscSortInfo zero = default;
            UninitializedFill(self, *(EscSortInfo**)((nint)self + 4), count - size, &zero);
        }

        *(int*)((nint)self + 4) = *(int*)self + unchecked((int)(count * 12));
    }

    /// <summary>
    /// Copy construction: a block of exactly the source's size holds a copy of its elements.
    /// </summary>
    internal static unsafe std.SortInfoVector* CopyConstruct(std.SortInfoVector* self, std.SortInfoVector* right)
    {
        Construct(self);
        uint count = Size(right);
        if (count != 0)
        {
            Buy(self, count);
            *(int*)((nint)self + 4) = (int)CopyElements(*(EscSortInfo**)right, *(EscSortInfo**)((nint)right + 4), *(EscSortInfo**)self);
        }

        return self;
    }

    /// <summary>
    /// Copy assignment: the source's elements replace the contents, as AssignRange assigns a range.
    /// </summary>
    internal static unsafe std.SortInfoVector* Assign(std.SortInfoVector* self, std.SortInfoVector* right)
    {
        if (self != right)
        {
            AssignRange(self, *(EscSortInfo**)right, *(EscSortInfo**)((nint)right + 4), default);
        }

        return self;
    }

    /// <summary>Reverse begin: the position of last.</summary>
    internal static unsafe std.SortInfoReverseIterator* ReverseBeginConst(std.SortInfoVector* self, std.SortInfoReverseIterator* bRef)
    {
        *(int*)bRef = *(int*)((nint)self + 4);
        return bRef;
    }

    /// <summary>Reverse end: the position of first.</summary>
    internal static unsafe std.SortInfoReverseIterator* ReverseEndConst(std.SortInfoVector* self, std.SortInfoReverseIterator* bRef)
    {
        *(int*)bRef = *(int*)self;
        return bRef;
    }

    /// <summary>Writes count copies of *val from ptr on, 12 bytes apart.</summary>
    internal static unsafe void UninitializedFillN(EscSortInfo* ptr, uint count, EscSortInfo* val, std.fc* allocator, std.dw tag)
    {
        for (; count != 0; count--)
        {
            *ptr = *val;
            ptr = (EscSortInfo*)((nint)ptr + 12);
        }
    }

    /// <summary>Clears the vector: last goes back to first, the block stays.</summary>
    internal static unsafe void ClearContents(std.et* self)
    {
        *(int*)((nint)self + 4) = *(int*)self;
    }

    /// <summary>
    /// Buys a 12-byte list node linked to next and prev; with next 0 it is a head linked to
    /// itself.
    /// </summary>
    internal static unsafe std.RangePtrListNode* BuyNode(std.RangePtrListVal* self, int next, int prev)
    {
        std.RangePtrListNode* node = (std.RangePtrListNode*)AllocateArray(1, 12, true);
        if (next == 0)
        {
            next = (int)node;
            prev = (int)node;
        }

        *(int*)node = next;
        *(int*)((nint)node + 4) = prev;
        return node;
    }

    /// <summary>Frees every node but the head, which is linked to itself; the size becomes 0.</summary>
    internal static unsafe void ClearNodes(std.RangePtrList* self)
    {
        std.RangePtrListNode* head = *(std.RangePtrListNode**)self;
        std.RangePtrListNode* node = *(std.RangePtrListNode**)head;
        while (node != head)
        {
            std.RangePtrListNode* next = *(std.RangePtrListNode**)node;
            DeallocateArray(node, 1, 12);
            node = next;
        }

        *(int*)head = (int)head;
        *(int*)((nint)head + 4) = (int)head;
        *(int*)((nint)self + 4) = 0;
    }

    /// <summary>
    /// Stable sort by the stored range pointer, unsigned: equal pointers keep their order. The
    /// nodes are relinked, none is copied.
    /// </summary>
    internal static unsafe void Sort(std.RangePtrList* self, std.dq pred)
    {
        int head = *(int*)self;
        int[] nodes = new int[Size(self)];
        int node = *(int*)head;
        for (int i = 0; i < nodes.Length; i++, node = *(int*)node)
        {
            nodes[i] = node;
        }

        int prev = head;
        foreach (int sorted in nodes.OrderBy(n => unchecked((uint)*(int*)(n + 8))))
        {
            *(int*)prev = sorted;
            *(int*)(sorted + 4) = prev;
            prev = sorted;
        }

        *(int*)prev = head;
        *(int*)(head + 4) = prev;
    }

    /// <summary>
    /// Unlinks [first, last) from right and links it before where. count moves from right's size
    /// to self's when they are two lists.
    /// </summary>
    internal static unsafe void SpliceNodes(std.RangePtrList* self, std.RangePtrListConstIterator where, std.RangePtrList* right, std.RangePtrListConstIterator first, std.RangePtrListConstIterator last, uint count)
    {
        if (self != right)
        {
            *(int*)((nint)self + 4) += unchecked((int)count);
            *(int*)((nint)right + 4) -= unchecked((int)count);
        }

        int at = *(int*)&where;
        int from = *(int*)&first;
        int to = *(int*)&last;
        int lastMoved = *(int*)(to + 4);
        int before = *(int*)(from + 4);
        *(int*)before = to;
        *(int*)(to + 4) = before;
        int atPrev = *(int*)(at + 4);
        *(int*)atPrev = from;
        *(int*)(from + 4) = atPrev;
        *(int*)lastMoved = at;
        *(int*)(at + 4) = lastMoved;
    }

    /// <summary>
    /// Splices [first, last) of right before where. Nothing moves for an empty range or, within
    /// one list, for where equal to last.
    /// </summary>
    internal static unsafe void SpliceRange(std.RangePtrList* self, std.RangePtrListConstIterator where, std.RangePtrList* right, std.RangePtrListConstIterator first, std.RangePtrListConstIterator last)
    {
        int from = *(int*)&first;
        int to = *(int*)&last;
        if (from != to && (self != right || *(int*)&where != to))
        {
            uint count = 0;
            for (int node = from; self != right && node != to; node = *(int*)node)
            {
                count++;
            }

            SpliceNodes(self, where, right, first, last, count);
        }
    }

    /// <summary>
    /// Splices the node at first of right before where; within one list nothing moves when where
    /// is that node or the one after it.
    /// </summary>
    internal static unsafe void SpliceOne(std.RangePtrList* self, std.RangePtrListConstIterator where, std.RangePtrList* right, std.RangePtrListConstIterator first)
    {
        std.RangePtrListConstIterator last;
        *(int*)&last = **(int**)&first;
        if (self != right || (*(int*)&where != *(int*)&first && *(int*)&where != *(int*)&last))
        {
            SpliceNodes(self, where, right, first, last, 1);
        }
    }

    /// <summary>Splices all of right before where, leaving right empty.</summary>
    internal static unsafe void SpliceAll(std.RangePtrList* self, std.RangePtrListConstIterator where, std.RangePtrList* right)
    {
        if (self != right && !Empty(right))
        {
            std.RangePtrListConstIterator first;
            std.RangePtrListConstIterator last;
            Begin(right, &first);
            End(right, &last);
            SpliceNodes(self, where, right, first, last, Size(right));
        }
    }

    /// <summary>Reverse begin: the head.</summary>
    internal static unsafe std.RangePtrListReverseIterator* ReverseBeginConst(std.RangePtrList* self, std.RangePtrListReverseIterator* bRef)
    {
        *(int*)bRef = *(int*)self;
        return bRef;
    }

    /// <summary>Reverse end: the first node.</summary>
    internal static unsafe std.RangePtrListReverseIterator* ReverseEndConst(std.RangePtrList* self, std.RangePtrListReverseIterator* bRef)
    {
        *(int*)bRef = **(int**)self;
        return bRef;
    }

    /// <summary>Begin: the first node, the head itself when the list is empty.</summary>
    internal static unsafe std.RangePtrListConstIterator* Begin(std.RangePtrList* self, std.RangePtrListConstIterator* retRef)
    {
        *(int*)retRef = **(int**)self;
        return retRef;
    }

    /// <summary>Copy assignment: self is cleared, then a node is bought for each of right's values.</summary>
    internal static unsafe std.RangePtrList* Assign(std.RangePtrList* self, std.RangePtrList* right)
    {
        if (self != right)
        {
            ClearNodes(self);
            int head = *(int*)self;
            for (int node = **(int**)right; node != *(int*)right; node = *(int*)node)
            {
                std.RangePtrListNode* copy = BuyNode((std.RangePtrListVal*)self, head, *(int*)(head + 4));
                *(int*)((nint)copy + 8) = *(int*)(node + 8);
                *(int*)(*(int*)(head + 4)) = (int)copy;
                *(int*)(head + 4) = (int)copy;
                *(int*)((nint)self + 4) += 1;
            }
        }

        return self;
    }

    internal static unsafe std.RangePtrList* CopyConstruct(std.RangePtrList* self, std.RangePtrList* right)
    {
        Construct(self);
        return Assign(self, right);
    }

    /// <summary>The head node of list eh: 28 bytes, linked to itself.</summary>
    internal static unsafe std.gk* BuyHeadNode(std.gk* self)
    {
        std.gk* head = (std.gk*)AllocateArray(1, 28, true);
        *(int*)head = (int)head;
        *(int*)((nint)head + 4) = (int)head;
        return head;
    }

    /// <summary>
    /// The head node of map eg: 248 bytes, left, parent and right linked to itself, black (1) and
    /// nil.
    /// </summary>
    internal static unsafe std.gn* BuyHeadNode(std.gn* self)
    {
        std.gn* head = (std.gn*)AllocateArray(1, 248, true);
        *(int*)head = (int)head;
        *(int*)((nint)head + 4) = (int)head;
        *(int*)((nint)head + 8) = (int)head;
        *(byte*)((nint)head + 12) = 1;
        *(byte*)((nint)head + 13) = 1;
        return head;
    }

    /// <summary>Erases every node of the style map; the head is left linked to itself.</summary>
    internal static unsafe void Clear(std.StyleMap* self)
    {
        int head = *(int*)self;
        EraseSubtree(self, *(std.StyleMapNode**)(head + 4));
        *(int*)head = head;
        *(int*)(head + 4) = head;
        *(int*)(head + 8) = head;
        *(int*)((nint)self + 4) = 0;
    }

    /// <summary>
    /// Copies right's nodes into the empty map self, keeping the tree's shape and colours, and
    /// points the head at the new root and its leftmost and rightmost nodes.
    /// </summary>
    internal static unsafe void Copy(std.StyleMap* self, std.StyleMap* right, std.StyleMap._Copy_tag tag)
    {
        int head = *(int*)self;
        int root = CopyStyleNodes(head, *(int*)(*(int*)right + 4), head);
        *(int*)(head + 4) = root;
        int leftmost = root;
        int rightmost = root;
        while (*(byte*)(leftmost + 13) == 0 && *(byte*)(*(int*)leftmost + 13) == 0)
        {
            leftmost = *(int*)leftmost;
        }

        while (*(byte*)(rightmost + 13) == 0 && *(byte*)(*(int*)(rightmost + 8) + 13) == 0)
        {
            rightmost = *(int*)(rightmost + 8);
        }

        *(int*)head = leftmost;
        *(int*)(head + 8) = rightmost;
        *(int*)((nint)self + 4) = *(int*)((nint)right + 4);
    }

    /// <summary>
    /// Copies a subtree of 248-byte style nodes under parent; the nil node maps to head. The
    /// style's strings at 20 and 24 (node offsets 44 and 48) are duplicated, not shared.
    /// </summary>
    private static unsafe int CopyStyleNodes(int head, int node, int parent)
    {
        if (*(byte*)(node + 13) != 0)
        {
            return head;
        }

        int copy = (int)AllocateArray(1, 248, true);
        memmove((void*)copy, (void*)node, 248);
        *(int*)(copy + 44) = 0;
        *(int*)(copy + 48) = 0;
        CStringAssign((ATL.CStringW*)(copy + 44), (ATL.CStringW*)(node + 44));
        CStringAssign((ATL.CStringW*)(copy + 48), (ATL.CStringW*)(node + 48));
        *(int*)(copy + 4) = parent;
        *(int*)copy = CopyStyleNodes(head, *(int*)node, copy);
        *(int*)(copy + 8) = CopyStyleNodes(head, *(int*)(node + 8), copy);
        return copy;
    }

    /// <summary>
    /// Destroys the 12-byte value of a map ew node: its 8-byte cell key, then the string at 8,
    /// which is released.
    /// </summary>
    internal static unsafe void DestroyValue(std.ev* self, uint flags)
    {
        CStringDestroy((ATL.CStringW*)((nint)self + 8));
    }

    /// <summary>Destroys the 12-byte value of a map dv node, as it does for a map ew node.</summary>
    internal static unsafe void DestroyValue(std.ez* self, uint flags)
    {
        CStringDestroy((ATL.CStringW*)((nint)self + 8));
    }

    /// <summary>Sets (value true) or clears bit pos of the 32-bit option word.</summary>
    internal static unsafe std.bitset* SetBit(std.bitset* self, uint pos, bool value)
    {
        if (value)
        {
            *(uint*)self |= 1u << (int)pos;
        }
        else
        {
            *(uint*)self &= ~(1u << (int)pos);
        }

        return self;
    }
}
