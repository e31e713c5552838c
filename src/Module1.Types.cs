// The grid's native types: structs with no fields, sized for the offsets Module1 reads and writes.
// Module1.WindowControlsAndStyles.cs names several of them BeldeNix*; those names are aliases of
// the EscGrid* types.
global using BeldeNixBaseWnd = EscGridBaseWnd;
global using BeldeNixStyle = EscGridStyle;
global using BeldeNixRange = EscGridRange;
global using BeldeNixPen = EscGridPen;
global using BeldeNixBrush = EscGridBrush;
global using BeldeNixFont = EscGridFont;
global using BeldeNixControl = EscGridControl;
global using BeldeNixEditControl = EscGridEditControl;
global using BeldeNixStaticControl = EscGridStaticControl;
global using BeldeNixPushBtnControl = EscGridPushBtnControl;
global using BeldeNixComboBoxControl = EscGridComboBoxControl;
global using BeldeNixHotSpotControl = EscGridHotSpotControl;
global using BeldeNixListBoxControl = EscGridListBoxControl;
global using BeldeNixCheckBoxControl = EscGridCheckBoxControl;
global using BeldeNixDropdownListControl = EscGridDropdownListControl;
global using BeldeNixZeroBaseComboBoxControl = EscGridZeroBaseComboBoxControl;
global using BeldeNixDropdownListQuickControl = EscGridDropdownListQuickControl;
global using RenbedorSortInfo = EscSortInfo;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BeldeNixCS { }

/// <summary>
/// Module1 reads this block at fixed offsets. GetCellBackColor takes the current cell's row at 16
/// and column at 20, the highlight flag at 348 and the highlight colour at 352. Program stores the
/// window's address at 8. The largest offset read, 352 plus 4, fits in the 472 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 472)] internal struct EscGridBase { }
/// <summary>
/// Program stores the grid's address at 136 and a 1 at 792. It reads the word at 32 as a window
/// handle and treats offset 144 as the CWinFormsControl. BaseWnd_GetThisClass records sizeof, 800,
/// as the object size. Addresses are stored as 4-byte ints, so these offsets hold only where
/// pointers are 32 bits.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 800)] internal unsafe struct EscGridBaseWnd
{
    /// <summary>
    /// The managed side of the window: the DataGridView's events are subscribed to its methods,
    /// and each calls the window's handler with the native window it was built with.
    /// </summary>
    internal sealed class delegate_proxy_type
    {
        /// <summary>
        /// This is a raw address, so the native window must stay where it is while DataGridView
        /// events can still reach this proxy. In Program the window is a local of Main, which lives
        /// until Application.Run returns.
        /// </summary>
        private readonly EscGridBaseWnd* window;

        /// <summary>
        /// The pointer is stored as given and is not checked for null.
        /// </summary>
        internal delegate_proxy_type(EscGridBaseWnd* window)
        {
            this.window = window;
        }

        /// <summary>
        /// Sender and event data pass on unchanged, so anything the handler sets on e, such as a
        /// formatted value, reaches the grid.
        /// </summary>
        internal void CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            Module1.BaseWnd_OnCellFormatting(window, sender, e);
        }

        internal void ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            Module1.BaseWnd_OnColumnAdded(window, sender, e);
        }

        /// <summary>
        /// The handler's changes to e apply to the row paint that is about to happen.
        /// </summary>
        internal void RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            Module1.BaseWnd_OnRowPrePaint(window, sender, e);
        }
    }
}
/// <summary>
/// With no Size given, this empty struct has a sizeof of 1, and no offsets are laid over it here.
/// </summary>
internal struct EscGridWnd { }
internal struct EscGridView { }
/// <summary>
/// A range-pointer list node holds the address of one of these at its offset 8. Sort and Assign
/// read and copy only that word, never the 28 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct EscGridRange { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct EscGridRangeList { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct EscGridPen { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct EscGridBrush { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct EscGridFont { }
/// <summary>
/// StyleDestroy releases the strings at 20 and 24. Inside a 248-byte style map node the style
/// starts at 24, after the 16-byte node header and 8 more bytes: 24 + 224 = 248. That is why
/// CopyStyleNodes duplicates the strings at node offsets 44 and 48.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 224)] internal struct EscGridStyle { }
/// <summary>
/// ControlDestroy passes this straight to ObjectDestroy as a CObject.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct EscGridControl { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct EscGridEditControl { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct EscGridStaticControl { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct EscGridPushBtnControl { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct EscGridComboBoxControl { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct EscGridHotSpotControl { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct EscGridListBoxControl { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct EscGridCheckBoxControl { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct EscGridDropdownListControl { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct EscGridZeroBaseComboBoxControl { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct EscGridDropdownListQuickControl { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct EscGridProperties { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct EscGridParam { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct EscGridCoveredCell { }
/// <summary>
/// Vector code steps 12 bytes per element. For Buy with count 5, end of storage is 60 bytes past
/// first.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct EscSortInfo { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct EscSortInfoArray { }

/// <summary>The sides in the order of Style_SetBorder's offsets, then all four.</summary>
internal enum EGBorderType { Left, Top, Right, Bottom, All }
/// <summary>
/// This enum has no named members; its values come only from casts, and its default is 0.
/// </summary>
internal enum EGModifyType { }
internal enum EGDrawingTechnique { }

// The standard containers the files use. Vectors: first 0, last 4, end of storage 8. Lists: head
// node 0, size 4. Maps: head node 0, size 4; a map node holds left 0, parent 4, right 8, colour
// byte 12, nil byte 13 and its value from 16.
namespace std
{
    // vector<EscSortInfo> and its value holder; vector et, vector of CString
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct SortInfoVector { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct SortInfoVectorVal { }
    /// <summary>
    /// ClearContents treats this with the vector layout, moving last back to first and keeping the
    /// block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct et { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CStringVector { }
    // list<EscGridRange*>, its value holders and its node
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct RangePtrList { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct RangePtrListVal { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct RangePtrListStorage { }
    /// <summary>
    /// Next is at 0, prev at 4 and the range pointer at 8. BuyNode allocates exactly these 12
    /// bytes, and a head node uses only the first two words.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct RangePtrListNode { }
    // list eh and its node
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct eh { }
    /// <summary>
    /// BuyHeadNode allocates 28 bytes and links next and prev to the node itself, so an empty
    /// list's head points at itself both ways.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)] internal struct gk { }
    // maps and their nodes
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct StyleMap { internal struct _Copy_tag { } }
    [StructLayout(LayoutKind.Sequential, Size = 248)] internal struct StyleMapNode { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct eg { }
    /// <summary>
    /// BuyHeadNode sets the colour byte and the nil byte to 1. CopyStyleNodes and Copy stop walking
    /// at any node whose byte 13 is nonzero.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 248)] internal struct gn { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ew { }
    [StructLayout(LayoutKind.Sequential, Size = 28)] internal struct gf { }
    /// <summary>
    /// DestroyValue releases only the string at 8; the first 8 bytes hold plain words. A 28-byte
    /// node fits the 16-byte header plus this 12-byte value.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ev { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct dv { }
    [StructLayout(LayoutKind.Sequential, Size = 28)] internal struct gi { }
    /// <summary>
    /// This value has the same layout as ev, and its DestroyValue releases the same string at 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ez { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct em { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct gr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct en { }
    [StructLayout(LayoutKind.Sequential, Size = 28)] internal struct gv { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct eq { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct fv { }
    // bitset<32>
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bitset { internal struct reference { } }
    // node holders, iterators and wrappers: one word
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gd { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gs { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gg { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct fy { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct cw { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct db { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct dd { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct dg { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct di { }
    /// <summary>
    /// This holds an element's address. InsertCopies turns it into a byte offset from first: where
    /// at first + 24 gives offset 24, which is element 2.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct SortInfoConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct SortInfoIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct dn { }
    /// <summary>
    /// This holds a node's address; Begin gives the head's next node, so an empty list's begin is
    /// the head itself.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct RangePtrListConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ds { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct er { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct es { }
    /// <summary>
    /// ReverseBeginConst stores last here, and ReverseEndConst stores first.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct SortInfoReverseIterator { }
    /// <summary>
    /// ReverseBeginConst stores the head, and ReverseEndConst stores the first node.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct RangePtrListReverseIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct fq { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct hc { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct hn { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ho { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct hp { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct hq { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CStringVectorIterator { }
    // allocators, predicates and tags
    internal struct fc { }
    internal struct fd { }
    internal struct fe { }
    internal struct fk { }
    internal struct fm { }
    internal struct fn { }
    internal struct dq { }
    internal struct dr { }
    internal struct dl { }
    internal struct dw { }
    internal struct forward_iterator_tag { }
}
