/*
 * Implements, through raw pointer offsets, the operations of a few native container shapes and of
 * a window that hosts a grid. The vector of 12-byte elements keeps first, last and end-of-storage
 * pointers at offsets 0, 4 and 8, and most of its methods are arithmetic on those three words. The
 * list keeps a sentinel head at offset 0 and a count at 4, and its nodes hold next, prev and a
 * value pointer. Tree-shaped containers are torn down node by node, and a 4-byte string vector is
 * destroyed in place. The window part creates a hosted DataGridView, wires three of its events,
 * keeps it sized to the client area, turns wheel input into posted messages and colours cells from
 * a native lookup.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

partial class Module1
{
    /// <summary>
    /// The vector behind this group holds 12-byte EscSortInfo elements: first at offset 0, last at
    /// 4, end of storage at 8. PopBackCount drops the last count elements by moving last back
    /// count * 12 bytes. Nothing is checked, so count must not exceed the size.
    /// </summary>
    internal static unsafe void PopBackCount(std.SortInfoVector* self, uint count)
    {
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + unchecked((int)count * -12);
    }

    internal static unsafe std.SortInfoIterator* Insert(std.SortInfoVector* self, std.SortInfoIterator* retRef, std.SortInfoConstIterator @where, uint count, EscSortInfo* val)
    {
        InsertCopies(self, retRef, @where, count, val);
        return retRef;
    }

    /// <summary>
    /// Single-element insert. It is the counted overload with count fixed at 1, so growth and
    /// shifting follow the same InsertCopies path.
    /// </summary>
    internal static unsafe std.SortInfoIterator* Insert(std.SortInfoVector* self, std.SortInfoIterator* retRef, std.SortInfoConstIterator @where, EscSortInfo* val)
    {
        InsertCopies(self, retRef, @where, 1, val);
        return retRef;
    }

    /// <summary>
    /// Moves last back by one element (12 bytes) without any check, so calling it on an empty
    /// vector puts last before first and breaks Size and Empty.
    /// </summary>
    internal static unsafe void PopBack(std.SortInfoVector* self)
    {
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + -12;
    }

    /// <summary>
    /// Returns the first pointer itself. For an empty vector this equals last, so the result must
    /// not be dereferenced.
    /// </summary>
    internal static unsafe EscSortInfo* Front(std.SortInfoVector* self)
    {
        return *(EscSortInfo**)self;
    }

    internal static unsafe EscSortInfo* FrontConst(std.SortInfoVector* self)
    {
        return *(EscSortInfo**)self;
    }

    /// <summary>
    /// Computes first + pos * 12 with no bounds check. For example, pos 3 over a first of 0x1000
    /// gives 0x1024, which is valid only while Size is at least 4.
    /// </summary>
    internal static unsafe EscSortInfo* ElementAt(std.SortInfoVector* self, uint pos)
    {
        return (EscSortInfo*)(unchecked((int)(pos * 12)) + *(int*)self);
    }

    internal static unsafe EscSortInfo* ElementAtConst(std.SortInfoVector* self, uint pos)
    {
        return (EscSortInfo*)(unchecked((int)(pos * 12)) + *(int*)self);
    }

    internal static unsafe std.fe* GetAllocator(std.SortInfoVector* self, std.fe* retRef)
    {
        return retRef;
    }

    /// <summary>
    /// The U1 marshalling makes the result a one-byte bool for native callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool Empty(std.SortInfoVector* self)
    {
        // A vector is empty when first equals last. That holds both for a never-allocated vector,
        // where both are zero, and for one cleared to its storage.
        return *(int*)self == *(int*)((nint)self + 4);
    }

    internal static unsafe uint MaxSize(std.SortInfoVector* self)
    {
        // 357913941 is the largest count whose byte size, at 12 bytes per element, still fits in
        // 32 bits: 357913941 * 12 is 4294967292.
        return 357913941U;
    }

    internal static unsafe uint Size(std.SortInfoVector* self)
    {
        // Element count is the byte distance divided by 12. With first at 0x1000 and last at
        // 0x1024 it is 36 / 12 = 3.
        return unchecked((uint)((*(int*)((nint)self + 4) - *(int*)self) / 12));
    }

    internal static unsafe void ShrinkToFit(std.SortInfoVector* self)
    {
        // Trims spare capacity. Nothing happens when last already equals end of storage. An empty
        // vector goes to Tidy, otherwise Reallocate gets the current size.
        uint pb = unchecked((uint)*(int*)((nint)self + 4));
        if (*(int*)((nint)self + 8) != unchecked((int)pb))
        {
            uint pa = unchecked((uint)*(int*)self);
            if (pa == pb)
            {
                Tidy(self);
                return;
            }

            // Reallocate receives the live element count. With first at 0x1000 and last at 0x1018
            // it is asked for 24 / 12 = 2 elements, so capacity drops to exactly the size.
            Reallocate(self, unchecked((uint)((int)unchecked(pb - pa) / 12)));
        }
    }

    /// <summary>
    /// Fills the caller's reverse iterator through the const variant and returns the same pointer,
    /// matching the retRef pattern the other accessors use.
    /// </summary>
    internal static unsafe std.SortInfoReverseIterator* ReverseBegin(std.SortInfoVector* self, std.SortInfoReverseIterator* bRef)
    {
        ReverseBeginConst(self, bRef);
        return bRef;
    }

    internal static unsafe std.SortInfoReverseIterator* ReverseEnd(std.SortInfoVector* self, std.SortInfoReverseIterator* bRef)
    {
        ReverseEndConst(self, bRef);
        return bRef;
    }

    /// <summary>
    /// ConstEnd and ConstBegin reuse End and Begin, because both iterator kinds are the same single
    /// pointer word.
    /// </summary>
    internal static unsafe std.SortInfoConstIterator* ConstEnd(std.SortInfoVector* self, std.SortInfoConstIterator* retRef)
    {
        End(self, retRef);
        return retRef;
    }

    internal static unsafe std.SortInfoConstIterator* ConstBegin(std.SortInfoVector* self, std.SortInfoConstIterator* retRef)
    {
        Begin(self, retRef);
        return retRef;
    }

    /// <summary>
    /// The end iterator is the last pointer at offset 4, which is one past the final element, not
    /// the end of storage.
    /// </summary>
    internal static unsafe std.SortInfoConstIterator* End(std.SortInfoVector* self, std.SortInfoConstIterator* retRef)
    {
        *(int*)retRef = *(int*)((nint)self + 4);
        return retRef;
    }

    internal static unsafe std.SortInfoIterator* End(std.SortInfoVector* self, std.SortInfoIterator* retRef)
    {
        *(int*)retRef = *(int*)((nint)self + 4);
        return retRef;
    }

    internal static unsafe std.SortInfoConstIterator* Begin(std.SortInfoVector* self, std.SortInfoConstIterator* retRef)
    {
        *(int*)retRef = *(int*)self;
        return retRef;
    }

    internal static unsafe std.SortInfoIterator* Begin(std.SortInfoVector* self, std.SortInfoIterator* retRef)
    {
        *(int*)retRef = *(int*)self;
        return retRef;
    }

    /// <summary>
    /// Returns 1 when end of storage differs from last, so a push can proceed without growing, and
    /// 0 when the vector is full, including the zeroed vector.
    /// </summary>
    internal static unsafe uint HasUnusedCapacity(std.SortInfoVector* self)
    {
        return *(int*)((nint)self + 8) == *(int*)((nint)self + 4) ? 0U : 1U;
    }

    /// <summary>
    /// Spare slots are end of storage minus last, divided by 12. A vector with capacity 5 and size
    /// 3 reports 2.
    /// </summary>
    internal static unsafe uint UnusedCapacity(std.SortInfoVector* self)
    {
        return unchecked((uint)((*(int*)((nint)self + 8) - *(int*)((nint)self + 4)) / 12));
    }

    /// <summary>
    /// Capacity counts from first to end of storage, so it includes both the used slots and the
    /// spare ones.
    /// </summary>
    internal static unsafe uint Capacity(std.SortInfoVector* self)
    {
        return unchecked((uint)((*(int*)((nint)self + 8) - *(int*)self) / 12));
    }

    /// <summary>
    /// Destruction is exactly Tidy, which releases the storage and leaves all three pointers zero.
    /// </summary>
    internal static unsafe void Destroy(std.SortInfoVector* self)
    {
        Tidy(self);
    }

    /// <summary>
    /// Inserts a single element through InsertOne rather than InsertCopies, and like Insert returns
    /// the filled retRef.
    /// </summary>
    internal static unsafe std.SortInfoIterator* Emplace(std.SortInfoVector* self, std.SortInfoIterator* retRef, std.SortInfoConstIterator @where, EscSortInfo* val)
    {
        InsertOne(self, retRef, @where, val);
        return retRef;
    }

    /// <summary>
    /// Steals the three pointers and zeroes the source. The source then looks like a
    /// never-allocated vector, so destroying it later frees nothing twice.
    /// </summary>
    internal static unsafe void MoveFrom(std.SortInfoVector* self, std.SortInfoVector* right)
    {
        *(int*)self = *(int*)right;
        *(int*)((nint)self + 4) = *(int*)((nint)right + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)right + 8);
        *(int*)right = 0;
        *(int*)((nint)right + 4) = 0;
        *(int*)((nint)right + 8) = 0;
    }

    /// <summary>
    /// Same pointer theft as the untagged MoveFrom. The tag only selects the overload and is never
    /// read.
    /// </summary>
    internal static unsafe void MoveFrom(std.SortInfoVector* self, std.SortInfoVector* right, std.dw tag)
    {
        *(int*)self = *(int*)right;
        *(int*)((nint)self + 4) = *(int*)((nint)right + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)right + 8);
        *(int*)right = 0;
        *(int*)((nint)right + 4) = 0;
        *(int*)((nint)right + 8) = 0;
    }

    internal static unsafe void MoveFrom(std.SortInfoVector* self, std.SortInfoVector* right, std.dl tag)
    {
        *(int*)self = *(int*)right;
        *(int*)((nint)self + 4) = *(int*)((nint)right + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)right + 8);
        *(int*)right = 0;
        *(int*)((nint)right + 4) = 0;
        *(int*)((nint)right + 8) = 0;
    }

    internal static unsafe std.SortInfoVector* MoveAssign(std.SortInfoVector* self, std.SortInfoVector* right)
    {
        // Self-assignment is skipped. Otherwise Tidy would run on the source before its pointers
        // are taken.
        if (self != right)
        {
            Tidy(self);
            *(int*)self = *(int*)right;
            *(int*)((nint)self + 4) = *(int*)((nint)right + 4);
            *(int*)((nint)self + 8) = *(int*)((nint)right + 8);
            *(int*)right = 0;
            *(int*)((nint)right + 4) = 0;
            *(int*)((nint)right + 8) = 0;
        }

        return self;
    }

    /// <summary>
    /// Move-constructs while ignoring the allocator argument. The source is left zeroed as in
    /// MoveConstruct.
    /// </summary>
    internal static unsafe std.SortInfoVector* Construct(std.SortInfoVector* self, std.SortInfoVector* right, std.fe* allocator)
    {
        *(int*)self = *(int*)right;
        *(int*)((nint)self + 4) = *(int*)((nint)right + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)right + 8);
        *(int*)right = 0;
        *(int*)((nint)right + 4) = 0;
        *(int*)((nint)right + 8) = 0;
        return self;
    }

    internal static unsafe std.SortInfoVector* MoveConstruct(std.SortInfoVector* self, std.SortInfoVector* right)
    {
        *(int*)self = *(int*)right;
        *(int*)((nint)self + 4) = *(int*)((nint)right + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)right + 8);
        *(int*)right = 0;
        *(int*)((nint)right + 4) = 0;
        *(int*)((nint)right + 8) = 0;
        return self;
    }

    /// <summary>
    /// Starts from three zero pointers so ConstructCopies sees an empty vector, then fills count
    /// copies of *val. The allocator argument is not used.
    /// </summary>
    internal static unsafe std.SortInfoVector* Construct(std.SortInfoVector* self, uint count, EscSortInfo* val, std.fe* allocator)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        ConstructCopies(self, count, val);
        return self;
    }

    internal static unsafe std.SortInfoVector* Construct(std.SortInfoVector* self, uint count, EscSortInfo* val)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        ConstructCopies(self, count, val);
        return self;
    }

    /// <summary>
    /// Produces the empty state, all three words zero, which Empty, Size and Tidy all treat as a
    /// valid vector with no storage.
    /// </summary>
    internal static unsafe std.SortInfoVector* Construct(std.SortInfoVector* self, std.fe* allocator)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe std.SortInfoVector* Construct(std.SortInfoVector* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe void Destroy(std.bitset.reference* self)
    {
    }

    /// <summary>
    /// The list's element count lives at offset 4. This returns a pointer to it so callers can
    /// adjust the count in place.
    /// </summary>
    internal static unsafe uint* GetSize(std.RangePtrListVal* self)
    {
        return (uint*)((nint)self + 4);
    }

    internal static unsafe uint* GetSizeConst(std.RangePtrListVal* self)
    {
        return (uint*)((nint)self + 4);
    }

    /// <summary>
    /// The head slot at offset 0 holds the sentinel node. End iterators and list traversal both
    /// start from it.
    /// </summary>
    internal static unsafe std.RangePtrListNode** GetHead(std.RangePtrListVal* self)
    {
        return (std.RangePtrListNode**)self;
    }

    internal static unsafe std.RangePtrListNode** GetHeadConst(std.RangePtrListVal* self)
    {
        return (std.RangePtrListNode**)self;
    }

    /// <summary>
    /// The allocator accessors return self reinterpreted, because the allocator takes no storage of
    /// its own in this layout.
    /// </summary>
    internal static unsafe std.fm* GetAllocator(std.RangePtrListVal* self)
    {
        return (std.fm*)self;
    }

    internal static unsafe std.fm* GetAllocatorConst(std.RangePtrListVal* self)
    {
        return (std.fm*)self;
    }

    internal static unsafe std.fk* GetAllocatorRef(std.RangePtrListVal* self)
    {
        return (std.fk*)self;
    }

    internal static unsafe std.fk* GetAllocatorRefConst(std.RangePtrListVal* self)
    {
        return (std.fk*)self;
    }

    internal static unsafe void SwapProxies(std.RangePtrListVal* self, std.RangePtrListVal* right)
    {
    }

    internal static unsafe void OrphanAll(std.RangePtrListVal* self)
    {
    }

    /// <summary>
    /// List nodes are 12 bytes: next at 0, prev at 4 and the value pointer at 8, matching
    /// GetNodeNext, GetNodePrev and GetNodeValue.
    /// </summary>
    internal static unsafe void FreeNode(std.RangePtrListVal* self, std.RangePtrListNode* pnode)
    {
        DeallocateArray(pnode, 1, 12);
    }

    /// <summary>
    /// A head node is bought with zero links, and its value slot at offset 8 is never read as an
    /// element.
    /// </summary>
    internal static unsafe std.RangePtrListNode* BuyHeadNode(std.RangePtrListVal* self)
    {
        return BuyNode(self, 0, 0);
    }

    internal static unsafe void AllocateProxy(std.RangePtrListVal* self, std.fk* allocator)
    {
    }

    internal static unsafe void FreeProxy(std.RangePtrListVal* self, std.fk* allocator)
    {
    }

    /// <summary>
    /// Frees the sentinel stored at offset 0. The list must already have no other nodes, or their
    /// memory stays allocated.
    /// </summary>
    internal static unsafe void FreeHeadNode(std.RangePtrListVal* self)
    {
        DeallocateArray((void*)(*(int*)self), 1, 12);
    }

    /// <summary>
    /// List layout: offset 0 holds the sentinel head node from BuyNode, offset 4 the element count.
    /// Both are zeroed before BuyNode runs so the object is never half-set.
    /// </summary>
    internal static unsafe std.RangePtrListVal* Construct(std.RangePtrListVal* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = (int)BuyNode(self, 0, 0);
        return self;
    }

    internal static unsafe EscGridRange** GetNodeValue(std.RangePtrListNode* pnode)
    {
        return (EscGridRange**)((nint)pnode + 8);
    }

    internal static unsafe std.RangePtrListNode** GetNodePrev(std.RangePtrListNode* pnode)
    {
        return (std.RangePtrListNode**)((nint)pnode + 4);
    }

    internal static unsafe std.RangePtrListNode** GetNodeNext(std.RangePtrListNode* pnode)
    {
        return (std.RangePtrListNode**)pnode;
    }

    internal static unsafe void FreeNode(std.RangePtrListStorage* self, std.RangePtrListNode* pnode)
    {
        DeallocateArray(pnode, 1, 12);
    }

    /// <summary>
    /// Same construction as the list value: zero both words, then store a freshly bought sentinel
    /// at offset 0.
    /// </summary>
    internal static unsafe std.RangePtrListStorage* Construct(std.RangePtrListStorage* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = (int)BuyNode((std.RangePtrListVal*)self, 0, 0);
        return self;
    }

    internal static unsafe void Clear(std.RangePtrList* self)
    {
        ClearNodes(self);
    }

    internal static unsafe void Splice(std.RangePtrList* self, std.RangePtrListConstIterator where, std.RangePtrList* right, std.RangePtrListConstIterator first, std.RangePtrListConstIterator last, uint count)
    {
        SpliceNodes(self, where, right, first, last, count);
    }

    /// <summary>
    /// Reverses in place by swapping next and prev in every node, starting with the head. With
    /// nodes A then B, the head's next becomes B and its prev becomes A, so traversal from the head
    /// visits B first. next is read before each swap because the swap overwrites it.
    /// </summary>
    internal static unsafe void Reverse(std.RangePtrList* self)
    {
        std.RangePtrListNode* head = *(std.RangePtrListNode**)self;
        std.RangePtrListNode* next = *(std.RangePtrListNode**)head;
        *(int*)head = *(int*)((nint)head + 4);
        *(int*)((nint)head + 4) = (int)next;
        // A list whose head points to itself is empty; only the head's links are swapped, which
        // leaves them unchanged.
        if (next != head)
        {
            do
            {
                std.RangePtrListNode* node = next;
                next = *(std.RangePtrListNode**)next;
                *(int*)node = *(int*)((nint)node + 4);
                *(int*)((nint)node + 4) = (int)next;
            }
            while (next != head);
        }
    }

    /// <summary>
    /// Sorts with a default-constructed predicate passed to the predicate overload.
    /// </summary>
    internal static unsafe void Sort(std.RangePtrList* self)
    {
        std.dq pred = default;
        Sort(self, pred);
    }

    /// <summary>
    /// Removes consecutive duplicates using a default predicate; see the predicate overload for how
    /// equality is tested.
    /// </summary>
    internal static unsafe void Unique(std.RangePtrList* self)
    {
        std.dr pred = default;
        Unique(self, pred);
    }

    internal static unsafe void Splice(std.RangePtrList* self, std.RangePtrListConstIterator where, std.RangePtrList* right, std.RangePtrListConstIterator first, std.RangePtrListConstIterator last)
    {
        SpliceRange(self, where, right, first, last);
    }

    internal static unsafe void Splice(std.RangePtrList* self, std.RangePtrListConstIterator where, std.RangePtrList* right, std.RangePtrListConstIterator first)
    {
        SpliceOne(self, where, right, first);
    }

    internal static unsafe void Splice(std.RangePtrList* self, std.RangePtrListConstIterator where, std.RangePtrList* right)
    {
        SpliceAll(self, where, right);
    }

    /// <summary>
    /// Exchanges the sentinel heads and counts in constant time. No node is copied or relinked, so
    /// iterators keep pointing into the nodes they came from.
    /// </summary>
    internal static unsafe void Swap(std.RangePtrList* self, std.RangePtrList* right)
    {
        if (self != right)
        {
            std.RangePtrListNode* head = *(std.RangePtrListNode**)self;
            *(int*)self = *(int*)right;
            *(int*)right = (int)head;
            uint size = unchecked((uint)*(int*)((nint)self + 4));
            *(int*)((nint)self + 4) = *(int*)((nint)right + 4);
            *(int*)((nint)right + 4) = unchecked((int)size);
        }
    }

    internal static unsafe std.fn* GetAllocator(std.RangePtrList* self, std.fn* retRef)
    {
        return retRef;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool Empty(std.RangePtrList* self)
    {
        // Emptiness is read from the stored count, not from the head's links.
        return *(int*)((nint)self + 4) == 0;
    }

    internal static unsafe uint MaxSize(std.RangePtrList* self)
    {
        // Same bound as the vector: 12-byte nodes, so 357913941 is the most whose total bytes fit
        // in 32 bits.
        return 357913941U;
    }

    internal static unsafe uint Size(std.RangePtrList* self)
    {
        return unchecked((uint)(*(int*)((nint)self + 4)));
    }

    internal static unsafe std.RangePtrListReverseIterator* ReverseBegin(std.RangePtrList* self, std.RangePtrListReverseIterator* bRef)
    {
        ReverseBeginConst(self, bRef);
        return bRef;
    }

    internal static unsafe std.RangePtrListReverseIterator* ReverseEnd(std.RangePtrList* self, std.RangePtrListReverseIterator* bRef)
    {
        ReverseEndConst(self, bRef);
        return bRef;
    }

    internal static unsafe std.RangePtrListConstIterator* ConstEnd(std.RangePtrList* self, std.RangePtrListConstIterator* retRef)
    {
        End(self, retRef);
        return retRef;
    }

    internal static unsafe std.RangePtrListConstIterator* ConstBegin(std.RangePtrList* self, std.RangePtrListConstIterator* retRef)
    {
        Begin(self, retRef);
        return retRef;
    }

    /// <summary>
    /// End for a list is the sentinel head itself, which is why End and UncheckedEnd copy offset 0.
    /// </summary>
    internal static unsafe std.dn* UncheckedEnd(std.RangePtrList* self, std.dn* retRef)
    {
        *(int*)retRef = *(int*)self;
        return retRef;
    }

    internal static unsafe std.fq* UncheckedEnd(std.RangePtrList* self, std.fq* retRef)
    {
        *(int*)retRef = *(int*)self;
        return retRef;
    }

    internal static unsafe std.RangePtrListConstIterator* End(std.RangePtrList* self, std.RangePtrListConstIterator* retRef)
    {
        *(int*)retRef = *(int*)self;
        return retRef;
    }

    internal static unsafe std.ds* End(std.RangePtrList* self, std.ds* retRef)
    {
        *(int*)retRef = *(int*)self;
        return retRef;
    }

    /// <summary>
    /// The same head-and-count exchange as Swap but without the self check. Swapping a list with
    /// itself still leaves it unchanged.
    /// </summary>
    internal static unsafe void SwapValues(std.RangePtrList* self, std.RangePtrList* right)
    {
        std.RangePtrListNode* head = *(std.RangePtrListNode**)self;
        *(int*)self = *(int*)right;
        *(int*)right = (int)head;
        uint size = unchecked((uint)*(int*)((nint)self + 4));
        *(int*)((nint)self + 4) = *(int*)((nint)right + 4);
        *(int*)((nint)right + 4) = unchecked((int)size);
    }

    internal static unsafe std.RangePtrList* MoveAssign(std.RangePtrList* self, std.RangePtrList* right)
    {
        if (self != right)
        {
            // ClearNodes runs on self before the swap, so right ends up holding self's head after
            // ClearNodes.
            ClearNodes(self);
            std.RangePtrListNode* head = *(std.RangePtrListNode**)self;
            *(int*)self = *(int*)right;
            *(int*)right = (int)head;
            uint size = unchecked((uint)*(int*)((nint)self + 4));
            *(int*)((nint)self + 4) = *(int*)((nint)right + 4);
            *(int*)((nint)right + 4) = unchecked((int)size);
        }

        return self;
    }

    internal static unsafe std.RangePtrList* Construct(std.RangePtrList* self, std.fn* allocator)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = (int)BuyNode((std.RangePtrListVal*)self, 0, 0);
        return self;
    }

    internal static unsafe std.RangePtrList* Construct(std.RangePtrList* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = (int)BuyNode((std.RangePtrListVal*)self, 0, 0);
        return self;
    }

    /// <summary>
    /// Copies the first word of self into the iterator.
    /// </summary>
    internal static unsafe std.cw* TreeIteratorBegin(std.em* self, std.cw* retRef)
    {
        *(int*)retRef = *(int*)self;
        return retRef;
    }

    /// <summary>
    /// Each FreeHeldNode frees the node pointer stored at offset 0 of its holder. The byte size
    /// passed must match that node type: 28, 24 or 248 here.
    /// </summary>
    internal static unsafe void FreeHeldNode(std.fy* pnode)
    {
        DeallocateArray((void*)(*(int*)pnode), 1, 28);
    }

    internal static unsafe void FreeHeldNode(std.gd* pnode)
    {
        DeallocateArray((void*)(*(int*)pnode), 1, 24);
    }

    internal static unsafe void FreeHeldNode(std.gg* pnode)
    {
        DeallocateArray((void*)(*(int*)pnode), 1, 28);
    }

    internal static unsafe void FreeHeldNode(std.gk* pnode)
    {
        DeallocateArray((void*)(*(int*)pnode), 1, 28);
    }

    internal static unsafe void FreeHeldNode(std.gn* pnode)
    {
        DeallocateArray((void*)(*(int*)pnode), 1, 248);
    }

    internal static unsafe std.di* TreeIteratorBegin(std.StyleMap* self, std.di* retRef)
    {
        *(int*)retRef = *(int*)self;
        return retRef;
    }

    /// <summary>
    /// Copy-assigns a style map: self's nodes are cleared and right's contents copied in, so nodes
    /// that were in self are not reused.
    /// </summary>
    internal static unsafe std.StyleMap* Assign(std.StyleMap* self, std.StyleMap* right)
    {
        if (self != right)
        {
            // The self check keeps Clear from running on the source before Copy copies from it.
            Clear(self);
            std.StyleMap._Copy_tag tag = default;
            Copy(self, right, tag);
        }

        return self;
    }

    /// <summary>
    /// Destroys every 4-byte string from first up to last, then frees storage sized by end of
    /// storage. For example, 16 bytes between first and end of storage give a count of 16 &gt;&gt;
    /// 2 = 4. A vector whose first is zero has no storage and is left untouched.
    /// </summary>
    internal static unsafe void Tidy(std.CStringVector* self)
    {
        uint first = unchecked((uint)*(int*)self);
        if (first != 0)
        {
            ATL.CStringW* end = *(ATL.CStringW**)((nint)self + 4);
            for (ATL.CStringW* item = unchecked((ATL.CStringW*)first); item != end; item = (ATL.CStringW*)((nint)item + 4))
            {
                CStringDestroy(item);
            }

            // first is reloaded from the vector after the loop before it is used for the
            // deallocation.
            first = unchecked((uint)*(int*)self);
            DeallocateArray((void*)first, unchecked((uint)((int)((uint)*(int*)((nint)self + 8) - first) >> 2)), 4);
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    /// <summary>
    /// Destroys the strings but keeps the storage. Setting last back to first makes the size zero
    /// while capacity stays the same.
    /// </summary>
    internal static unsafe void Clear(std.CStringVector* self)
    {
        ATL.CStringW* end = *(ATL.CStringW**)((nint)self + 4);
        ATL.CStringW* item = *(ATL.CStringW**)self;
        if (item != end)
        {
            do
            {
                CStringDestroy(item);
                item = (ATL.CStringW*)((nint)item + 4);
            }
            while (item != end);
        }

        *(int*)((nint)self + 4) = *(int*)self;
    }

    internal static unsafe std.db* TreeIteratorBegin(std.en* self, std.db* retRef)
    {
        *(int*)retRef = *(int*)self;
        return retRef;
    }

    /// <summary>
    /// Nodes of this type are 24 bytes, the same size FreeHeldNode uses for its 24-byte holders.
    /// </summary>
    internal static unsafe void FreeNode(std.gd* self, std.fv* pnode)
    {
        DeallocateArray(pnode, 1, 24);
    }

    /// <summary>
    /// Frees a subtree by recursing into the pointer at offset 8 and looping along the pointer at
    /// offset 0. Recursion depth therefore follows one side only. A nonzero byte at offset 13 marks
    /// a node that ends the walk and is not freed.
    /// </summary>
    internal static unsafe void EraseSubtree(std.em* self, std.gr* rootnode)
    {
        std.gr* node = rootnode;
        std.gr* next;
        if (*(sbyte*)((nint)rootnode + 13) == 0)
        {
            do
            {
                EraseSubtree(self, *(std.gr**)((nint)node + 8));
                // The next node is read before this one is freed. Reading it after the free would touch
                // released memory.
                next = unchecked((std.gr*)(*(int*)node));
                DeallocateArray(rootnode, 1, 24);
                node = next;
                rootnode = next;
            }
            while (*(sbyte*)((nint)next + 13) == 0);
        }
    }

    internal static unsafe void EraseSubtree(std.en* self, std.gv* rootnode)
    {
        std.gv* node = rootnode;
        std.gv* next;
        if (*(sbyte*)((nint)rootnode + 13) == 0)
        {
            do
            {
                EraseSubtree(self, *(std.gv**)((nint)node + 8));
                next = unchecked((std.gv*)(*(int*)node));
                DeallocateArray(rootnode, 1, 28);
                node = next;
                rootnode = next;
            }
            while (*(sbyte*)((nint)next + 13) == 0);
        }
    }

    /// <summary>
    /// Like the other EraseSubtree overloads, except that the value at offset 16 is destroyed
    /// before its 28-byte node is released, because the value lives inside that node.
    /// </summary>
    internal static unsafe void EraseSubtree(std.ew* self, std.gf* rootnode)
    {
        std.gf* node = rootnode;
        std.gf* next;
        if (*(sbyte*)((nint)rootnode + 13) == 0)
        {
            do
            {
                EraseSubtree(self, *(std.gf**)((nint)node + 8));
                next = unchecked((std.gf*)(*(int*)node));
                DestroyValue((std.ev*)((nint)rootnode + 16), 0);
                DeallocateArray(rootnode, 1, 28);
                node = next;
                rootnode = next;
            }
            while (*(sbyte*)((nint)next + 13) == 0);
        }
    }

    internal static unsafe void EraseSubtree(std.dv* self, std.gi* rootnode)
    {
        std.gi* node = rootnode;
        std.gi* next;
        if (*(sbyte*)((nint)rootnode + 13) == 0)
        {
            do
            {
                EraseSubtree(self, *(std.gi**)((nint)node + 8));
                next = unchecked((std.gi*)(*(int*)node));
                DestroyValue((std.ez*)((nint)rootnode + 16), 0);
                DeallocateArray(rootnode, 1, 28);
                node = next;
                rootnode = next;
            }
            while (*(sbyte*)((nint)next + 13) == 0);
        }
    }

    /// <summary>
    /// Style map nodes are 248 bytes with the style at offset 24. StyleDestroy runs first so
    /// anything the style owns is released before the node memory.
    /// </summary>
    internal static unsafe void EraseSubtree(std.StyleMap* self, std.StyleMapNode* rootnode)
    {
        std.StyleMapNode* node = rootnode;
        std.StyleMapNode* next;
        if (*(sbyte*)((nint)rootnode + 13) == 0)
        {
            do
            {
                EraseSubtree(self, *(std.StyleMapNode**)((nint)node + 8));
                next = unchecked((std.StyleMapNode*)(*(int*)node));
                StyleDestroy((EscGridStyle*)((nint)rootnode + 24));
                DeallocateArray(rootnode, 1, 248);
                node = next;
                rootnode = next;
            }
            while (*(sbyte*)((nint)next + 13) == 0);
        }
    }

    internal static unsafe void EraseSubtree(std.eq* self, std.fv* rootnode)
    {
        std.fv* node = rootnode;
        std.fv* next;
        if (*(sbyte*)((nint)rootnode + 13) == 0)
        {
            do
            {
                EraseSubtree(self, *(std.fv**)((nint)node + 8));
                next = unchecked((std.fv*)(*(int*)node));
                DeallocateArray(rootnode, 1, 24);
                node = next;
                rootnode = next;
            }
            while (*(sbyte*)((nint)next + 13) == 0);
        }
    }

    /// <summary>
    /// Copies 36-byte covered cells from [first, last) to dest: the range at offset 4 through
    /// RangeAssign and the string at offset 32 through CStringAssign. The source range is reached
    /// as to plus the fixed distance first - dest, which equals from at every step. It returns one
    /// past the last written cell, so three cells return dest + 108.
    /// </summary>
    internal static unsafe EscGridCoveredCell* CopyCoveredCells(EscGridCoveredCell* first, EscGridCoveredCell* last, EscGridCoveredCell* dest)
    {
        EscGridCoveredCell* to = dest;
        EscGridCoveredCell* from = first;
        if (first != last)
        {
            int offset = unchecked((int)((nint)first - (nint)dest));
            do
            {
                RangeAssign((EscGridRange*)((nint)to + 4), (EscGridRange*)((nint)to + offset + 4));
                CStringAssign((ATL.CStringW*)((nint)to + 32), (ATL.CStringW*)((nint)from + 32));
                to = unchecked((EscGridCoveredCell*)((nint)to + 36));
                from = unchecked((EscGridCoveredCell*)((nint)from + 36));
            }
            while (from != last);
        }

        return to;
    }

    /// <summary>
    /// Removes each node whose value pointer at offset 8 equals its predecessor's, comparing
    /// pointer values rather than the ranges they point to. prev stays put after a removal, so A,
    /// A, A, B collapses to A, B and the count drops by 2. The pred argument is not consulted.
    /// </summary>
    internal static unsafe void Unique(std.RangePtrList* self, std.dr pred)
    {
        std.RangePtrListNode* node;
        std.RangePtrListNode* head = *(std.RangePtrListNode**)self;
        std.RangePtrListNode* prev = *(std.RangePtrListNode**)head;
        std.RangePtrListNode* next;
        for (node = *(std.RangePtrListNode**)prev; node != head; node = next)
        {
            if (*(int*)((nint)prev + 8) == *(int*)((nint)node + 8))
            {
                // The successor is read before the node is unlinked and freed, and the loop
                // continues from it.
                next = unchecked((std.RangePtrListNode*)(*(int*)node));
                *(int*)prev = unchecked((int)next);
                *(int*)((nint)next + 4) = (int)prev;
                DeallocateArray(node, 1, 12);
                *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + -1;
            }
            else
            {
                prev = node;
                next = unchecked((std.RangePtrListNode*)(*(int*)node));
            }
        }
    }

    internal static unsafe void ars(std.hc* self, std.gv** ptr)
    {
    }

    /// <summary>
    /// The control site pointer sits at offset 116. The result is null when no site exists yet or
    /// when the hosted control is not a DataGridView.
    /// </summary>
    internal static unsafe System.Windows.Forms.DataGridView GetControl(Microsoft.VisualC.MFC.CWinFormsControl* self)
    {
        Microsoft.VisualC.MFC.CWinFormsControlSite* site = *(Microsoft.VisualC.MFC.CWinFormsControlSite**)((nint)self + 116);
        System.Windows.Forms.Control control = null;
        if (site != null)
        {
            control = GetSiteControl(site);
        }

        return control as System.Windows.Forms.DataGridView;
    }

    /// <summary>
    /// Replaces the contents with [first, last). Storage is replaced only when capacity is too
    /// small, and the new capacity grows by half. For example, capacity 4 and count 10 give half 2
    /// and grown 6, so Buy gets max(6, 10) = 10. When adding half would pass MaxSize, grown is 0
    /// and the request falls back to count.
    /// </summary>
    internal static unsafe void AssignRange(std.SortInfoVector* self, EscSortInfo* first, EscSortInfo* last, std.forward_iterator_tag tag)
    {
        uint grown;
        uint half;
        uint count = unchecked((uint)(int)(((nint)last - (nint)first) / 12));
        int capacity = (*(int*)((nint)self + 8) - *(int*)self) / 12;
        if (unchecked((uint)capacity) < count)
        {
            uint oldCapacity = unchecked((uint)capacity);
            half = oldCapacity >> 1;
            if (MaxSize(self) - half < oldCapacity)
            {
                grown = 0U;
            }
            else
            {
                grown = half + oldCapacity;
            }

            // Tidy frees the old elements before Buy. That is only sound because the source range
            // is read after Buy and must not lie in this vector's old storage.
            Tidy(self);
            Buy(self, grown >= count ? grown : count);
        }

        // Copying always starts at the first slot, and the end CopyElements returns becomes the new
        // last pointer at offset 4.
        *(int*)((nint)self + 4) = (int)CopyElements(first, last, *(EscSortInfo**)self);
    }

    /// <summary>
    /// asu, asv, asw and asx each store the given pointer into the first word of self and return
    /// self.
    /// </summary>
    internal static unsafe std.hn* asu(std.hn* self, HWND__** hw)
    {
        *(int*)self = (int)hw;
        return self;
    }

    internal static unsafe std.ho* asv(std.ho* self, int* n)
    {
        *(int*)self = (int)n;
        return self;
    }

    internal static unsafe std.hp* asw(std.hp* self, uint* h)
    {
        *(int*)self = (int)h;
        return self;
    }

    internal static unsafe std.hq* asx(std.hq* self, uint* h)
    {
        *(int*)self = (int)h;
        return self;
    }

    /// <summary>
    /// These wrappers ignore their allocator argument and copy through CopyElements.
    /// </summary>
    internal static unsafe EscSortInfo* asz(EscSortInfo* first, EscSortInfo* last, EscSortInfo* dest, std.fc* allocator)
    {
        return CopyElements(first, last, dest);
    }

    /// <summary>
    /// Copies raw bytes with memmove, so overlapping source and destination are handled. It returns
    /// dest advanced by the byte count; three elements are 36 bytes, giving dest + 36.
    /// </summary>
    internal static unsafe EscSortInfo* CopyElements(EscSortInfo* first, EscSortInfo* last, EscSortInfo* dest)
    {
        uint size = unchecked((uint)(int)((nint)last - (nint)first));
        memmove(dest, first, size);
        return unchecked((EscSortInfo*)((nint)size + (nint)dest));
    }

    internal static unsafe EscSortInfo* atb(EscSortInfo* first, EscSortInfo* last, EscSortInfo* dest, std.fc* allocator)
    {
        return CopyElements(first, last, dest);
    }

    internal static unsafe EscSortInfo* atd(EscSortInfo* first, EscSortInfo* last, EscSortInfo* dest, std.fc* allocator)
    {
        return CopyElements(first, last, dest);
    }

    internal static unsafe void FreeHeldNode(std.gs* pnode)
    {
        DeallocateArray((void*)(*(int*)pnode), 1, 24);
    }

    /// <summary>
    /// Each DestroyNode tears down one node that is not linked into a tree: it destroys the value
    /// first, then frees the node, because the value's memory belongs to the node.
    /// </summary>
    internal static unsafe void DestroyNode(std.ew* self, std.gf* newnode)
    {
        DestroyValue((std.ev*)((nint)newnode + 16), 0);
        DeallocateArray(newnode, 1, 28);
    }

    internal static unsafe void DestroyNode(std.dv* self, std.gi* newnode)
    {
        DestroyValue((std.ez*)((nint)newnode + 16), 0);
        DeallocateArray(newnode, 1, 28);
    }

    internal static unsafe void DestroyNode(std.StyleMap* self, std.StyleMapNode* newnode)
    {
        StyleDestroy((EscGridStyle*)((nint)newnode + 24));
        DeallocateArray(newnode, 1, 248);
    }

    internal static unsafe int BaseWnd_OnCreate(CWnd* self, tagCREATESTRUCTW* createStruct)
    {
        // The hosted DataGridView is created in the control at offset 144, and the handlers with a
        // body are subscribed through the delegate proxy whose map sits at offset 784.
        Microsoft.VisualC.MFC.CWinFormsControl* hosted = (Microsoft.VisualC.MFC.CWinFormsControl*)((nint)self + 144);
        // The managed control must be created before GetControl. Until then the site at offset 116
        // is null and GetControl returns null, so the event subscriptions below would fail.
        CreateManagedControl(hosted, self);
        // The handle at offset 788 is prepared before the proxy factory at 784 produces the
        // delegate proxy that the three events are bound to.
        ProxyHandleInit((gcroot_delegate_proxy_type*)((nint)self + 788));
        EscGridBaseWnd.delegate_proxy_type proxy = BaseWnd_GetDelegateProxy((msclr.delegate_map.@internal.delegate_proxy_factory*)((nint)self + 784), (EscGridBaseWnd*)self);
        DataGridView grid = GetControl(hosted);
        grid.CellFormatting += proxy.CellFormatting;
        grid.ColumnAdded += proxy.ColumnAdded;
        grid.RowPrePaint += proxy.RowPrePaint;
        return WndDefault(self);
    }

    /// <summary>
    /// Releases the GCHandle kept as an int at offset 4 and zeroes the slot.
    /// </summary>
    internal static unsafe void ControlCreationInfoDestroy(Microsoft.VisualC.MFC.CControlCreationInfoEx* self)
    {
        int* handleSlot = (int*)((nint)self + 4);
        GCHandle handle = (GCHandle)(IntPtr)(*handleSlot);
        handle.Free();
        *handleSlot = 0;
    }

    internal static unsafe CRuntimeClass* BaseWnd_GetRuntimeClass()
    {
        return BaseWnd_GetThisClass();
    }

    internal static unsafe void WinFormsControlDestroy(Microsoft.VisualC.MFC.CWinFormsControl* self)
    {
        WndDestroy((CWnd*)self);
    }

    internal static unsafe AFX_MSGMAP* BaseWnd_GetMessageMap(EscGridBaseWnd* self)
    {
        return BaseWnd_GetThisMessageMap();
    }

    /// <summary>
    /// The hosted control's window handle is read at offset 32 of the child at offset 144; that
    /// window is only moved once it exists. It is stretched to the new client size from (0, 0), and
    /// the final 1 asks for a repaint.
    /// </summary>
    internal static unsafe void BaseWnd_OnSize(EscGridBaseWnd* self, uint type, int cx, int cy)
    {
        WndDefault((CWnd*)self);
        CWnd* child = (CWnd*)((nint)self + 144);
        if (IsWindow((child != null) ? (*(int*)((nint)child + 32)) : 0) != 0)
        {
            WndMoveWindow(child, 0, 0, cx, cy, 1);
        }
    }

    /// <summary>
    /// Acts only when the word at offset 792 is nonzero. Whole multiples of 120 become separate
    /// messages 277 posted to the handle at offset 176, which is the hosted child's handle read by
    /// BaseWnd_OnSize. For example, delta -240 gives two posts with wParam 1, while delta 60 rounds
    /// to zero steps and posts nothing. The default handler runs in either case.
    /// </summary>
    internal static unsafe int BaseWnd_OnWindowMouseWheel(EscGridBaseWnd* self, uint flags, short delta, CPoint point)
    {
        if (*(int*)((nint)self + 792) != 0)
        {
            int steps = delta / 120;
            bool up = true;
            if (steps < 0)
            {
                up = false;
                steps = -steps;
            }

            if (0 < steps)
            {
                int remaining = steps;
                do
                {
                    PostMessageW(*(int*)((nint)self + 176), 277, up ? 0u : 1u, 0);
                    remaining--;
                }
                while (remaining > 0);
            }
        }

        return WndDefault((CWnd*)self);
    }

    /// <summary>
    /// BaseWnd_OnCreate attaches only CellFormatting, ColumnAdded and RowPrePaint, so this handler
    /// and the empty ones after it get no grid events from there.
    /// </summary>
    internal static unsafe void awb(EscGridBaseWnd* self, object sender, EventArgs e)
    {
    }

    internal static unsafe void awc(EscGridBaseWnd* self, object sender, EventArgs e)
    {
    }

    internal static unsafe void awd(EscGridBaseWnd* self, object sender, EventArgs e)
    {
    }

    internal static unsafe void awe(EscGridBaseWnd* self, object sender, EventArgs e)
    {
    }

    internal static unsafe void awf(EscGridBaseWnd* self, object sender, EventArgs e)
    {
    }

    internal static unsafe void awg(EscGridBaseWnd* self, object sender, EventArgs e)
    {
    }

    internal static unsafe void awh(EscGridBaseWnd* self, object sender, EventArgs e)
    {
    }

    internal static unsafe void BaseWnd_OnAutoSizeColumnModeChanged(EscGridBaseWnd* self, object sender, DataGridViewAutoSizeColumnModeEventArgs e)
    {
    }

    internal static unsafe void BaseWnd_OnAutoSizeColumnsModeChanged(EscGridBaseWnd* self, object sender, DataGridViewAutoSizeColumnsModeEventArgs e)
    {
    }

    internal static unsafe void BaseWnd_OnAutoSizeRowsModeChanged(EscGridBaseWnd* self, object sender, DataGridViewAutoSizeModeEventArgs e)
    {
    }

    internal static unsafe void awl(EscGridBaseWnd* self, object sender, EventArgs e)
    {
    }

    internal static unsafe void awm(EscGridBaseWnd* self, object sender, EventArgs e)
    {
    }

    internal static unsafe void awn(EscGridBaseWnd* self, object sender, EventArgs e)
    {
    }

    internal static unsafe void BaseWnd_OnCancelRowEdit(EscGridBaseWnd* self, object sender, QuestionEventArgs e)
    {
    }

    internal static unsafe void awq(EscGridBaseWnd* self, object sender, EventArgs e)
    {
    }

    internal static unsafe void aws(EscGridBaseWnd* self, object sender, DataGridViewCellEventArgs e)
    {
    }

    internal static unsafe void awt(EscGridBaseWnd* self, object sender, DataGridViewCellEventArgs e)
    {
    }

    internal static unsafe void awu(EscGridBaseWnd* self, object sender, DataGridViewCellEventArgs e)
    {
    }

    internal static unsafe void BaseWnd_OnCellContextMenuStripNeeded(EscGridBaseWnd* self, object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
    {
    }

    internal static unsafe void awx(EscGridBaseWnd* self, object sender, DataGridViewCellEventArgs e)
    {
    }

    internal static unsafe void awy(EscGridBaseWnd* self, object sender, DataGridViewCellEventArgs e)
    {
    }

    internal static unsafe void awz(EscGridBaseWnd* self, object sender, DataGridViewCellEventArgs e)
    {
    }

    internal static unsafe void BaseWnd_OnCellErrorTextNeeded(EscGridBaseWnd* self, object sender, DataGridViewCellErrorTextNeededEventArgs e)
    {
    }

    /// <summary>
    /// Grid indexes start at 0 and the colour lookup's at 1, so row 0, column 2 is looked up as (1,
    /// 3). A header index of -1 becomes 0.
    /// </summary>
    internal static unsafe void BaseWnd_OnCellFormatting(EscGridBaseWnd* self, object sender, DataGridViewCellFormattingEventArgs e)
    {
        uint row = unchecked((uint)(e.RowIndex + 1));
        uint column = unchecked((uint)(e.ColumnIndex + 1));
        // The native source handle for the lookup is read from offset 136.
        uint colour = GetCellBackColor(*(int*)((nint)self + 136), row, column);
        // The red byte is the lowest. For example, colour 0x00FF8000 gives red 0x00, green 0x80
        // and blue 0xFF, with full alpha from FromArgb.
        Color backColor = Color.FromArgb((byte)colour, (byte)(colour >> 8), (byte)(colour >> 16));
        e.CellStyle.BackColor = backColor;
        // The selection background is set to the same colour, so selecting a cell does not hide
        // its looked-up colour.
        e.CellStyle.SelectionBackColor = backColor;
    }

    internal static unsafe void axc(EscGridBaseWnd* self, object sender, DataGridViewCellEventArgs e)
    {
    }

    internal static unsafe void axd(EscGridBaseWnd* self, object sender, DataGridViewCellMouseEventArgs e)
    {
    }

    internal static unsafe void axe(EscGridBaseWnd* self, object sender, DataGridViewCellMouseEventArgs e)
    {
    }

    internal static unsafe void axg(EscGridBaseWnd* self, object sender, DataGridViewCellEventArgs e)
    {
    }
}
