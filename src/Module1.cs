/*
 * Implements the member functions of a grid component's native types over raw pointers and fixed
 * byte offsets. It covers window enabling, copies of range and style values, grid-base field
 * accessors, storage for a vector of sort-info entries, and array allocation with an aligned path
 * for large blocks. Every function takes its object as a self pointer and reads or writes fields
 * at hard-coded offsets, with pointers held as 32-bit ints, so these offsets and the structure
 * layouts must change together. Assignment helpers copy fields from other into self and return
 * self so calls can be chained. The vector helpers share one three-word layout: first element,
 * last element, and end of storage. DeallocateArray expects any block of 4096 bytes or more to
 * come from AllocateArray's aligned path, which stores the raw address just before the returned
 * pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

internal partial class Module1
{
	internal unsafe static void ObjectSerialize(CObject* self, CArchive* ar)
	{
	}

	internal unsafe static void ObjectDelete(void* p)
	{
		Module1.delete(p);
	}

	internal unsafe static void ObjectAssertValid(CObject* self)
	{
	}

	internal unsafe static void ObjectDump(CObject* self, CDumpContext* dc)
	{
	}

	internal unsafe static void RegisterAtExitHelper()
	{
		// Hands CleanUpAtExit to _atexit_m as a function pointer so that it runs when the process
		// shuts down.
		Module1._atexit_m((delegate*<void>)(&CleanUpAtExit));
	}

	internal unsafe static void WndDoDataExchange(CWnd* self, CDataExchange* pDX)
	{
	}

	internal unsafe static void WndDisable(CWnd* self)
	{
		// The int at offset 32 of the window object is passed to EnableWindow as the window
		// handle; 0 disables it, and WndEnable passes 1 to enable the same handle.
		Module1.EnableWindow(*(int*)((IntPtr)self + 32), 0);
	}

	internal unsafe static void WndEnable(CWnd* self)
	{
		Module1.EnableWindow(*(int*)((IntPtr)self + 32), 1);
	}

	internal unsafe static void delete(void* pointer, void* place)
	{
	}

	internal unsafe static void ObjectDestroy(CObject* self)
	{
	}

	/// <summary>
	/// Allocates _Count elements of _Sz bytes each. A zero count returns null without calling new.
	/// _Sz must be nonzero because it is the divisor in the overflow test.
	/// </summary>
	internal unsafe static void* AllocateArray(uint _Count, uint _Sz, [MarshalAs(UnmanagedType.U1)] bool _Try_aligned_allocation)
	{
		void* result;
		if (_Count == 0U)
		{
			result = null;
		}
		else
		{
			// Dividing instead of multiplying catches overflow before it happens: with _Sz 12, any
			// _Count above uint.MaxValue / 12 would wrap the product, so the call throws instead.
			if (uint.MaxValue / _Sz < _Count)
			{
				Module1._Throw_bad_array_new_length();
			}
			uint size = _Count * _Sz;
			void* block;
			// Only requests of 4096 bytes or more with the flag set take the aligned path.
			// DeallocateArray uses the same 4096 threshold to decide whether to unwrap a stored
			// raw address.
			if (_Try_aligned_allocation && size >= 4096U)
			{
				// Adds 35 bytes: up to 31 to reach the next 32-byte boundary, plus 4 to store the
				// raw address. If the sum wraps past uint.MaxValue it is no longer larger than
				// size, and the request is rejected.
				uint paddedSize = size + 35U;
				if (paddedSize <= size)
				{
					Module1._Throw_bad_array_new_length();
				}
				// The raw address is handled as a uint. A zero result ends in
				// _invalid_parameter_noinfo_noreturn rather than returning null.
				uint rawBlock = (uint)Module1.@new(paddedSize);
				if (rawBlock == 0U)
				{
					Module1._invalid_parameter_noinfo_noreturn();
				}
				// Adding 35 and clearing the low five bits gives the first 32-byte boundary at
				// least 4 bytes past the raw block. For example, raw 1000 becomes 1035, which
				// rounds down to 1024, and 1000 is written at 1020 for DeallocateArray to recover.
				block = (void*)(rawBlock + 35U & 4294967264U);
				*(int*)((IntPtr)block - 4) = (int)rawBlock;
			}
			else
			{
				// Blocks from this branch have no stored raw address; DeallocateArray frees them
				// directly only when their total size is under 4096.
				block = (void*)Module1.@new(size);
				if (block == null)
				{
					Module1._invalid_parameter_noinfo_noreturn();
				}
			}
			result = block;
		}
		return result;
	}

	/// <summary>
	/// Frees a block from AllocateArray and must be given the same count and element size used to
	/// allocate it, because the total size decides whether a stored raw address is unwrapped.
	/// </summary>
	internal unsafe static void DeallocateArray(void* _Ptr, uint _Count, uint _Sz)
	{
		if (_Count > uint.MaxValue / _Sz)
		{
			Module1._invalid_parameter_noinfo_noreturn();
		}
		// For large blocks, the checks confirm that the pointer is 32-byte aligned, that the word
		// before it holds a lower address, and that the gap is 4 to 35 bytes, the range
		// AllocateArray can produce. In the 1024/1000 example the gap is 24, and the raw 1000 is
		// what gets deleted.
		if (_Count * _Sz >= 4096U)
		{
			if (((int)_Ptr & 31) != 0)
			{
				Module1._invalid_parameter_noinfo_noreturn();
			}
			uint rawBlock = (uint)(*(int*)((IntPtr)_Ptr - 4));
			if (rawBlock >= (uint)_Ptr)
			{
				Module1._invalid_parameter_noinfo_noreturn();
			}
			uint offset = (uint)((int)_Ptr - (int)rawBlock);
			if (offset < 4U)
			{
				Module1._invalid_parameter_noinfo_noreturn();
			}
			if (offset > 35U)
			{
				Module1._invalid_parameter_noinfo_noreturn();
			}
			_Ptr = (void*)rawBlock;
		}
		Module1.delete(_Ptr);
	}

	/// <summary>
	/// The int at offset 4 holds the range kind, which the four tests read as 0 cells, 1 rows, 2
	/// columns and 3 table; each test returns 1 or 0.
	/// </summary>
	internal unsafe static int RangeIsRows(EscGridRange* self)
	{
		return *(int*)((IntPtr)self + 4) == 1 ? 1 : 0;
	}

	internal unsafe static int RangeIsCols(EscGridRange* self)
	{
		return *(int*)((IntPtr)self + 4) == 2 ? 1 : 0;
	}

	internal unsafe static int RangeIsCells(EscGridRange* self)
	{
		return *(int*)((IntPtr)self + 4) == 0 ? 1 : 0;
	}

	internal unsafe static int RangeIsTable(EscGridRange* self)
	{
		return *(int*)((IntPtr)self + 4) == 3 ? 1 : 0;
	}

	internal unsafe static int RangeIsValid(EscGridRange* self)
	{
		// Returns the int at offset 24 exactly as stored, so any nonzero value counts as valid,
		// not just 1.
		return *(int*)((IntPtr)self + 24);
	}

	/// <summary>
	/// Copies the six ints at offsets 4 through 24, including the kind and the validity word; the
	/// word at offset 0 of self is left as it was.
	/// </summary>
	internal unsafe static EscGridRange* RangeAssign(EscGridRange* self, EscGridRange* other)
	{
		*(int*)((IntPtr)self + 4) = *(int*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		*(int*)((IntPtr)self + 16) = *(int*)((IntPtr)other + 16);
		*(int*)((IntPtr)self + 20) = *(int*)((IntPtr)other + 20);
		*(int*)((IntPtr)self + 24) = *(int*)((IntPtr)other + 24);
		return self;
	}

	internal unsafe static void ReleaseStorage(std.RangePtrListStorage* self)
	{
		// Frees the single 12-byte block whose address is the first word; 12 bytes is under 4096,
		// so DeallocateArray deletes it directly.
		Module1.DeallocateArray((void*)(*(int*)self), 1U, 12U);
	}

	/// <summary>
	/// Both words are zeroed before the head returned by BuyNode is stored in the first word.
	/// </summary>
	internal unsafe static EscGridRangeList* RangeListConstruct(EscGridRangeList* self)
	{
		*(int*)self = 0;
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)self = (int)Module1.BuyNode((std.RangePtrListVal*)self, 0, 0);
		return self;
	}

	[SpecialName]
	internal unsafe static EscGridRangeList* RangeListAssign(EscGridRangeList* self, EscGridRangeList* other)
	{
		Module1.Assign((std.RangePtrList*)self, (std.RangePtrList*)other);
		return self;
	}

	internal unsafe static EscGridRangeList* RangeListMoveAssign(EscGridRangeList* self, EscGridRangeList* other)
	{
		Module1.MoveAssign((std.RangePtrList*)self, (std.RangePtrList*)other);
		return self;
	}

	internal unsafe static EscGridRangeList* RangeListCopy(EscGridRangeList* self, EscGridRangeList* other)
	{
		Module1.CopyConstruct((std.RangePtrList*)self, (std.RangePtrList*)other);
		return self;
	}

	internal unsafe static EscGridRangeList* RangeListMove(EscGridRangeList* self, EscGridRangeList* other)
	{
		Module1.MoveAssign((std.RangePtrList*)self, (std.RangePtrList*)other);
		return self;
	}

	/// <summary>
	/// Copies the three ints at offsets 4, 8 and 12; as in the brush and font copies below, the
	/// first word of self is not touched.
	/// </summary>
	internal unsafe static EscGridPen* PenAssign(EscGridPen* self, EscGridPen* other)
	{
		*(int*)((IntPtr)self + 4) = *(int*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		return self;
	}

	internal unsafe static EscGridBrush* BrushAssign(EscGridBrush* self, EscGridBrush* other)
	{
		*(int*)((IntPtr)self + 4) = *(int*)((IntPtr)other + 4);
		return self;
	}

	internal unsafe static EscGridFont* FontAssign(EscGridFont* self, EscGridFont* other)
	{
		*(double*)((IntPtr)self + 8) = *(double*)((IntPtr)other + 8);
		return self;
	}

	internal unsafe static void ControlInit(EscGridControl* self)
	{
	}

	internal unsafe static void ControlOnLButtonDown(EscGridControl* self, uint nRow, uint nCol, short Button, short Shift, int x, int y, int* rbCapture)
	{
	}

	internal unsafe static void ControlOnMouseMove(EscGridControl* self, short Button, short Shift, int x, int y)
	{
	}

	internal unsafe static void ControlOnLButtonUp(EscGridControl* self, short Button, short Shift, int x, int y)
	{
	}

	internal unsafe static void ControlOnKeyDown(EscGridControl* self, short* KeyCode, short Shift)
	{
	}

	internal unsafe static void ControlOnSetFocus(EscGridControl* self)
	{
	}

	internal unsafe static void ControlOnKillFocus(EscGridControl* self)
	{
	}

	internal unsafe static void ControlOnStartEdit(EscGridControl* self)
	{
	}

	internal unsafe static int ControlDraw(EscGridControl* self, uint nRow, uint nCol, CDC* pDC, CRect rectCell)
	{
		return 0;
	}

	internal unsafe static void ControlOnEndEdit(EscGridControl* self)
	{
	}

	internal unsafe static void ControlOnCancelEdit(EscGridControl* self)
	{
	}

	internal unsafe static void ControlShow(EscGridControl* self)
	{
	}

	internal unsafe static void ControlHide(EscGridControl* self)
	{
	}

	internal unsafe static void ControlRefresh(EscGridControl* self)
	{
	}

	internal unsafe static void ControlOnChar(EscGridControl* self)
	{
	}

	internal unsafe static void ControlOnDblClick(EscGridControl* self)
	{
	}

	internal unsafe static void ControlOnGridSize(EscGridControl* self)
	{
	}

	internal unsafe static void ControlOnGridScroll(EscGridControl* self)
	{
	}

	internal unsafe static void ControlStore(EscGridControl* self)
	{
	}

	internal unsafe static void ControlLoad(EscGridControl* self)
	{
	}

	internal unsafe static void ControlReset(EscGridControl* self)
	{
	}

	/// <summary>
	/// Copies a 16-bit value at offset 4 and ints at 8 and 12. The edit, static, combo box, list
	/// box, dropdown, zero-base combo and quick dropdown copies below use exactly this set. The
	/// push button, hot spot and check box copies also copy the int at offset 16.
	/// </summary>
	internal unsafe static EscGridControl* ControlAssign(EscGridControl* self, EscGridControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		return self;
	}

	internal unsafe static void EditControlDestroy(EscGridEditControl* self)
	{
		// Each derived destroy routine casts to the base control type and runs ControlDestroy, and
		// does nothing else.
		Module1.ControlDestroy((EscGridControl*)self);
	}

	internal unsafe static EscGridEditControl* EditControlAssign(EscGridEditControl* self, EscGridEditControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		return self;
	}

	/// <summary>
	/// The move versions copy the same fields as the copy versions and leave other unchanged.
	/// </summary>
	internal unsafe static EscGridEditControl* EditControlMoveAssign(EscGridEditControl* self, EscGridEditControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		return self;
	}

	internal unsafe static void StaticControlDestroy(EscGridStaticControl* self)
	{
		Module1.ControlDestroy((EscGridControl*)self);
	}

	internal unsafe static EscGridStaticControl* StaticControlAssign(EscGridStaticControl* self, EscGridStaticControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		return self;
	}

	internal unsafe static EscGridStaticControl* StaticControlMoveAssign(EscGridStaticControl* self, EscGridStaticControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		return self;
	}

	internal unsafe static void PushBtnControlDestroy(EscGridPushBtnControl* self)
	{
		Module1.ControlDestroy((EscGridControl*)self);
	}

	internal unsafe static EscGridPushBtnControl* PushBtnControlAssign(EscGridPushBtnControl* self, EscGridPushBtnControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		*(int*)((IntPtr)self + 16) = *(int*)((IntPtr)other + 16);
		return self;
	}

	internal unsafe static EscGridPushBtnControl* PushBtnControlMoveAssign(EscGridPushBtnControl* self, EscGridPushBtnControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		*(int*)((IntPtr)self + 16) = *(int*)((IntPtr)other + 16);
		return self;
	}

	internal unsafe static void ComboBoxControlDestroy(EscGridComboBoxControl* self)
	{
		Module1.ControlDestroy((EscGridControl*)self);
	}

	internal unsafe static EscGridComboBoxControl* ComboBoxControlAssign(EscGridComboBoxControl* self, EscGridComboBoxControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		return self;
	}

	internal unsafe static EscGridComboBoxControl* ComboBoxControlMoveAssign(EscGridComboBoxControl* self, EscGridComboBoxControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		return self;
	}

	internal unsafe static void HotSpotControlDestroy(EscGridHotSpotControl* self)
	{
		Module1.ControlDestroy((EscGridControl*)self);
	}

	internal unsafe static EscGridHotSpotControl* HotSpotControlAssign(EscGridHotSpotControl* self, EscGridHotSpotControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		*(int*)((IntPtr)self + 16) = *(int*)((IntPtr)other + 16);
		return self;
	}

	internal unsafe static EscGridHotSpotControl* HotSpotControlMoveAssign(EscGridHotSpotControl* self, EscGridHotSpotControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		*(int*)((IntPtr)self + 16) = *(int*)((IntPtr)other + 16);
		return self;
	}

	internal unsafe static void ListBoxControlDestroy(EscGridListBoxControl* self)
	{
		Module1.ControlDestroy((EscGridControl*)self);
	}

	internal unsafe static EscGridListBoxControl* ListBoxControlAssign(EscGridListBoxControl* self, EscGridListBoxControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		return self;
	}

	internal unsafe static EscGridListBoxControl* ListBoxControlMoveAssign(EscGridListBoxControl* self, EscGridListBoxControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		return self;
	}

	internal unsafe static void CheckBoxControlDestroy(EscGridCheckBoxControl* self)
	{
		Module1.ControlDestroy((EscGridControl*)self);
	}

	internal unsafe static EscGridCheckBoxControl* CheckBoxControlAssign(EscGridCheckBoxControl* self, EscGridCheckBoxControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		*(int*)((IntPtr)self + 16) = *(int*)((IntPtr)other + 16);
		return self;
	}

	internal unsafe static EscGridCheckBoxControl* CheckBoxControlMoveAssign(EscGridCheckBoxControl* self, EscGridCheckBoxControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		*(int*)((IntPtr)self + 16) = *(int*)((IntPtr)other + 16);
		return self;
	}

	internal unsafe static void DropdownListControlDestroy(EscGridDropdownListControl* self)
	{
		Module1.ControlDestroy((EscGridControl*)self);
	}

	internal unsafe static EscGridDropdownListControl* DropdownListControlAssign(EscGridDropdownListControl* self, EscGridDropdownListControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		return self;
	}

	internal unsafe static EscGridDropdownListControl* DropdownListControlMoveAssign(EscGridDropdownListControl* self, EscGridDropdownListControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		return self;
	}

	internal unsafe static void ZeroBaseComboBoxControlDestroy(EscGridZeroBaseComboBoxControl* self)
	{
		Module1.ControlDestroy((EscGridControl*)self);
	}

	internal unsafe static EscGridZeroBaseComboBoxControl* ZeroBaseComboBoxControlAssign(EscGridZeroBaseComboBoxControl* self, EscGridZeroBaseComboBoxControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		return self;
	}

	internal unsafe static EscGridZeroBaseComboBoxControl* ZeroBaseComboBoxControlMoveAssign(EscGridZeroBaseComboBoxControl* self, EscGridZeroBaseComboBoxControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		return self;
	}

	internal unsafe static void DropdownListQuickControlDestroy(EscGridDropdownListQuickControl* self)
	{
		Module1.ControlDestroy((EscGridControl*)self);
	}

	internal unsafe static EscGridDropdownListQuickControl* DropdownListQuickControlAssign(EscGridDropdownListQuickControl* self, EscGridDropdownListQuickControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		return self;
	}

	internal unsafe static EscGridDropdownListQuickControl* DropdownListQuickControlMoveAssign(EscGridDropdownListQuickControl* self, EscGridDropdownListQuickControl* other)
	{
		*(ushort*)((IntPtr)self + 4) = *(ushort*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(int*)((IntPtr)self + 12) = *(int*)((IntPtr)other + 12);
		return self;
	}

	internal unsafe static EscGridProperties* PropertiesAssign(EscGridProperties* self, EscGridProperties* other)
	{
		// Only the wide string at offset 4 is copied, through CStringAssign rather than a raw word
		// copy.
		Module1.CStringAssign((ATL.CStringW*)((IntPtr)self + 4), (ATL.CStringW*)((IntPtr)other + 4));
		return self;
	}

	/// <summary>
	/// Copies the ints at 4 and 8 and the 16-bit action at 12, the same set SetParam copies into
	/// the grid's embedded parameter block.
	/// </summary>
	internal unsafe static EscGridParam* ParamAssign(EscGridParam* self, EscGridParam* other)
	{
		*(int*)((IntPtr)self + 4) = *(int*)((IntPtr)other + 4);
		*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)other + 8);
		*(ushort*)((IntPtr)self + 12) = *(ushort*)((IntPtr)other + 12);
		return self;
	}

	/// <summary>
	/// The embedded range sits at offset 4, and the second member at offset 32 is copied through
	/// CStringAssign.
	/// </summary>
	internal unsafe static EscGridCoveredCell* CoveredCellAssign(EscGridCoveredCell* self, EscGridCoveredCell* other)
	{
		Module1.RangeAssign((EscGridRange*)((IntPtr)self + 4), (EscGridRange*)((IntPtr)other + 4));
		Module1.CStringAssign((ATL.CStringW*)((IntPtr)self + 32), (ATL.CStringW*)((IntPtr)other + 32));
		return self;
	}

	internal unsafe static void SortInfoArrayResize(EscSortInfoArray* self, uint n)
	{
		Module1.Resize((std.SortInfoVector*)self, n);
	}

	/// <summary>
	/// Zeroing first, last and end of storage gives an empty array with no buffer, which Tidy
	/// recognises by a zero first word and skips.
	/// </summary>
	internal unsafe static EscSortInfoArray* SortInfoArrayConstruct(EscSortInfoArray* self)
	{
		*(int*)self = 0;
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)((IntPtr)self + 8) = 0;
		return self;
	}

	internal unsafe static void SortInfoArrayDestroy(EscSortInfoArray* self)
	{
		// Tidy frees the buffer and zeroes all three words, so running it on an already empty
		// array does nothing more.
		Module1.Tidy((std.SortInfoVector*)self);
	}

	[SpecialName]
	internal unsafe static EscSortInfoArray* SortInfoArrayAssign(EscSortInfoArray* self, EscSortInfoArray* other)
	{
		Module1.Assign((std.SortInfoVector*)self, (std.SortInfoVector*)other);
		return self;
	}

	internal unsafe static EscSortInfoArray* SortInfoArrayMoveAssign(EscSortInfoArray* self, EscSortInfoArray* other)
	{
		Module1.MoveConstruct((std.SortInfoVector*)self, (std.SortInfoVector*)other);
		return self;
	}

	internal unsafe static EscSortInfoArray* SortInfoArrayCopy(EscSortInfoArray* self, EscSortInfoArray* other)
	{
		Module1.CopyConstruct((std.SortInfoVector*)self, (std.SortInfoVector*)other);
		return self;
	}

	internal unsafe static EscSortInfoArray* SortInfoArrayMove(EscSortInfoArray* self, EscSortInfoArray* other)
	{
		Module1.MoveAssign((std.SortInfoVector*)self, (std.SortInfoVector*)other);
		return self;
	}

	/// <summary>
	/// The row and column live at offsets 16 and 20; they are written here unchecked and read back
	/// by GetCurrentCell.
	/// </summary>
	internal unsafe static void SetCurrentCell(EscGridBase* self, uint nRow, uint nCol)
	{
		*(int*)((IntPtr)self + 16) = (int)nRow;
		*(int*)((IntPtr)self + 20) = (int)nCol;
	}

	internal unsafe static void GetCurrentCell(EscGridBase* self, uint* rnRow, uint* rnCol)
	{
		*(int*)rnRow = *(int*)((IntPtr)self + 16);
		*(int*)rnCol = *(int*)((IntPtr)self + 20);
	}

	/// <summary>
	/// The control pointer is kept as a 32-bit int at offset 24 and converted back by
	/// GetCapturedControl; a null pointer is stored as 0.
	/// </summary>
	internal unsafe static void SetCapturedControl(EscGridBase* self, EscGridControl* pCpturedControl)
	{
		*(int*)((IntPtr)self + 24) = (int)pCpturedControl;
	}

	internal unsafe static EscGridControl* GetCapturedControl(EscGridBase* self)
	{
		return (EscGridControl*)(*(int*)((IntPtr)self + 24));
	}

	/// <summary>
	/// The editing control uses the same int-held pointer scheme at offset 28, read back by
	/// GetEditingControl.
	/// </summary>
	internal unsafe static void SetEditingControl(EscGridBase* self, EscGridControl* pEditingControl)
	{
		*(int*)((IntPtr)self + 28) = (int)pEditingControl;
	}

	internal unsafe static CFont* GetGridFont(EscGridBase* self)
	{
		// Returns the address of the font embedded at offset 308, not a stored pointer, so it
		// stays usable only as long as self does.
		return (CFont*)((IntPtr)self + 308);
	}

	internal unsafe static EscGridControl* GetEditingControl(EscGridBase* self)
	{
		return (EscGridControl*)(*(int*)((IntPtr)self + 28));
	}

	/// <summary>
	/// The window and view pointers are stored at offsets 464 and 468; nothing in these functions
	/// reads them back.
	/// </summary>
	internal unsafe static void SetGridWnd(EscGridBase* self, EscGridWnd* pGridWnd)
	{
		*(int*)((IntPtr)self + 464) = (int)pGridWnd;
	}

	internal unsafe static void SetGridView(EscGridBase* self, EscGridView* pGridView)
	{
		*(int*)((IntPtr)self + 468) = (int)pGridView;
	}

	internal unsafe static Control GetSiteControl(Microsoft.VisualC.MFC.CWinFormsControlSite* self)
	{
		// The control site sits 244 bytes into the object, and its first word holds the GC handle
		// of the events helper.
		Microsoft.VisualC.MFC.CWinFormsControlSite* site = (Microsoft.VisualC.MFC.CWinFormsControlSite*)((IntPtr)self + 244);
		Control control = Module1.GetEventsHelper((gcroot_CWinFormsEventsHelper*)site)?.m_pControl;
		// The helper is fetched a second time for the null check. If either the helper or its
		// control is null, AfxThrowInvalidArgException is raised instead of returning null.
		if (Module1.GetEventsHelperChecked((gcroot_CWinFormsEventsHelper*)site) == null || control == null)
		{
			Module1.AfxThrowInvalidArgException();
		}
		return control;
	}

	internal unsafe static void PropertiesSetColor(EscGridProperties* self, int nIndex, uint rgbColor)
	{
	}

	internal unsafe static void PropertiesSetStyle(EscGridProperties* self, ushort nID, EscGridStyle* style)
	{
	}

	internal unsafe static void ParamSetValue(EscGridParam* self, int value)
	{
	}

	internal unsafe static void ParamSetUpdateFlags(EscGridParam* self, uint wFlags)
	{
	}

	internal unsafe static void ParamSetStyleFlags(EscGridParam* self, ushort wFlags)
	{
	}

	/// <summary>
	/// Writes the 16-bit action at offset 12, the same field that ParamAssign and SetParam copy.
	/// </summary>
	internal unsafe static void ParamSetAction(EscGridParam* self, ushort nAction)
	{
		*(ushort*)((IntPtr)self + 12) = nAction;
	}

	internal unsafe static void ParamSetSelectionFlags(EscGridParam* self, uint wFlags)
	{
	}

	internal unsafe static void ParamSetSortFlags(EscGridParam* self, uint wFlags)
	{
	}

	internal unsafe static void ParamEnableUndo(EscGridParam* self, int bEnable)
	{
	}

	internal unsafe static EscGridProperties* ParamGetProperties(EscGridParam* self)
	{
		return null;
	}

	internal unsafe static int CoveredCellIsAt(EscGridCoveredCell* self, uint nRow, uint nCol)
	{
		// Offsets 12 and 16 of the covered cell are offsets 8 and 12 of the range embedded at 4.
		// The function returns 1 only when both of those fields equal nRow and nCol exactly.
		if (*(int*)((IntPtr)self + 12) == (int)nRow && *(int*)((IntPtr)self + 16) == (int)nCol)
		{
			return 1;
		}
		return 0;
	}

	internal unsafe static CWnd* GetGridWindow(EscGridBase* self)
	{
		// The int at offset 8 is treated as a pointer to the base window object, and BaseWnd_Wnd
		// turns it into its CWnd.
		return Module1.BaseWnd_Wnd((EscGridBaseWnd*)(*(int*)((IntPtr)self + 8)));
	}

	internal unsafe static int PixelsToTwipsX(EscGridBase* self, int nPixel)
	{
		// Divides 1440 by the int at offset 300 before multiplying. With 96 there, 1440 / 96 = 15,
		// so 10 pixels give 150 twips. With 100 the quotient truncates to 14, and a zero there
		// makes the division throw.
		return 1440 / *(int*)((IntPtr)self + 300) * nPixel;
	}

	internal unsafe static int PixelsToTwipsY(EscGridBase* self, int nPixel)
	{
		// Same conversion as the X version, but using the int at offset 304.
		return 1440 / *(int*)((IntPtr)self + 304) * nPixel;
	}

	internal unsafe static int TwipsToPixelsX(EscGridBase* self, int nTwip)
	{
		// The inverse uses the same truncated quotient: with 96, 150 twips give 150 / 15 = 10
		// pixels, and 155 twips also give 10.
		return nTwip / (1440 / *(int*)((IntPtr)self + 300));
	}

	internal unsafe static int TwipsToPixelsY(EscGridBase* self, int nTwip)
	{
		return nTwip / (1440 / *(int*)((IntPtr)self + 304));
	}

	internal unsafe static int GetTopLeftCell(EscGridBase* self, uint* nRow, uint* nCol, int bIgnorePrint)
	{
		*(int*)nRow = *(int*)((IntPtr)self + 360);
		*(int*)nCol = *(int*)((IntPtr)self + 364);
		return 1;
	}

	internal unsafe static int GetDrawState(EscGridBase* self)
	{
		return *(int*)((IntPtr)self + 324);
	}

	internal unsafe static EGDrawingTechnique SetDrawingTechnique(EscGridBase* self, EGDrawingTechnique t)
	{
		return default(EGDrawingTechnique);
	}

	internal unsafe static EscGridParam* GetParam(EscGridBase* self)
	{
		// Returns the address of the parameter block embedded at offset 420, not a copy; SetParam
		// writes into this same block.
		return (EscGridParam*)((IntPtr)self + 420);
	}

	internal unsafe static void SetParam(EscGridBase* self, EscGridParam* pParam, int bMustDelete)
	{
		// A null pParam leaves the block unchanged. Otherwise the fields at 4, 8 and 12 are copied
		// into the block at 420, and pParam itself is not kept.
		if (pParam != null)
		{
			*(int*)((IntPtr)self + 420 + 4) = *(int*)((IntPtr)pParam + 4);
			*(int*)((IntPtr)self + 420 + 8) = *(int*)((IntPtr)pParam + 8);
			*(ushort*)((IntPtr)self + 420 + 12) = *(ushort*)((IntPtr)pParam + 12);
		}
	}

	internal unsafe static int CanMoveCurrentCell(EscGridBase* self)
	{
		return 1;
	}

	internal unsafe static int CanStartEditing(EscGridBase* self)
	{
		return 1;
	}

	internal unsafe static int CanChangeSelection(EscGridBase* self)
	{
		return 1;
	}

	internal unsafe static int CanSortRows(EscGridBase* self)
	{
		return 1;
	}

	internal unsafe static int CanDoAction(EscGridBase* self, int value)
	{
		return 1;
	}

	internal unsafe static void SetScrollBarMode(EscGridBase* self, int nBar, int nSetting, int bRedraw)
	{
	}

	/// <summary>
	/// The enable flag goes to offset 348 and the colour to 352, both stored as given.
	/// </summary>
	internal unsafe static void SetHighlight(EscGridBase* self, int bEnable, uint color)
	{
		*(int*)((IntPtr)self + 348) = bEnable;
		*(int*)((IntPtr)self + 352) = (int)color;
	}

	internal unsafe static void EnableCellTips(EscGridBase* self, int bEnable)
	{
		*(int*)((IntPtr)self + 356) = bEnable;
	}

	internal unsafe static void InvalidateGridWindows(EscGridBase* self)
	{
		// Invalidates the object whose pointer is held at offset 8, then the address 144 bytes
		// into that same object.
		Module1.WndInvalidate(*(int*)((IntPtr)self + 8));
		Module1.WndInvalidate(*(int*)((IntPtr)self + 8) + 144);
	}

	internal unsafe static void OnGridInitialUpdate(EscGridBase* self)
	{
	}

	[SecuritySafeCritical]
	internal unsafe static Microsoft.VisualC.MFC.CWinFormsEventsHelper GetEventsHelper(gcroot_CWinFormsEventsHelper* self)
	{
		// The first word of the gcroot holds a GCHandle as an int; converting it back yields the
		// managed helper. The checked variant below does exactly the same.
		IntPtr value = new IntPtr(*(int*)self);
		return (Microsoft.VisualC.MFC.CWinFormsEventsHelper)((GCHandle)value).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static Microsoft.VisualC.MFC.CWinFormsEventsHelper GetEventsHelperChecked(gcroot_CWinFormsEventsHelper* self)
	{
		IntPtr value = new IntPtr(*(int*)self);
		return (Microsoft.VisualC.MFC.CWinFormsEventsHelper)((GCHandle)value).Target;
	}

	/// <summary>
	/// These iterator helpers fill the caller's iterator e with one word of the container and
	/// return e. Begin uses the first word; the vector end uses the second.
	/// </summary>
	internal unsafe static std.er* ListIteratorBegin(std.eq* self, std.er* e)
	{
		*(int*)e = *(int*)self;
		return e;
	}

	internal unsafe static std.es* VectorIteratorEnd(std.et* self, std.es* e)
	{
		*(int*)e = *(int*)((IntPtr)self + 4);
		return e;
	}

	internal unsafe static std.es* VectorIteratorBegin(std.et* self, std.es* e)
	{
		*(int*)e = *(int*)self;
		return e;
	}

	internal unsafe static void VectorClear(std.et* self)
	{
		Module1.ClearContents(self);
	}

	internal unsafe static std.dd* TreeIteratorBegin(std.ew* self, std.dd* e)
	{
		*(int*)e = *(int*)self;
		return e;
	}

	internal unsafe static std.dg* ArrayIteratorBegin(std.dv* self, std.dg* e)
	{
		*(int*)e = *(int*)self;
		return e;
	}

	/// <summary>
	/// Zeroes both words so the container is in a defined empty state while BuyHeadNode runs. The
	/// head node's address then becomes the first word, and the second stays 0.
	/// </summary>
	internal unsafe static std.eh* ListConstruct(std.eh* self)
	{
		*(int*)self = 0;
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)self = (int)Module1.BuyHeadNode((std.gk*)self);
		return self;
	}

	/// <summary>
	/// Built the same way as ListConstruct, with the tree's own head node.
	/// </summary>
	internal unsafe static std.eg* TreeConstruct(std.eg* self)
	{
		*(int*)self = 0;
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)self = (int)Module1.BuyHeadNode((std.gn*)self);
		return self;
	}

	/// <summary>
	/// The vector value keeps three 32-bit words: first element at 0, last at 4 and end of storage
	/// at 8. The const and non-const accessors return the same addresses.
	/// </summary>
	internal unsafe static EscSortInfo** GetEndOfStorage(std.SortInfoVectorVal* self)
	{
		return (EscSortInfo**)((IntPtr)self + 8);
	}

	internal unsafe static EscSortInfo** GetEndOfStorageConst(std.SortInfoVectorVal* self)
	{
		return (EscSortInfo**)((IntPtr)self + 8);
	}

	internal unsafe static EscSortInfo** GetLastElement(std.SortInfoVectorVal* self)
	{
		return (EscSortInfo**)((IntPtr)self + 4);
	}

	internal unsafe static EscSortInfo** GetLastElementConst(std.SortInfoVectorVal* self)
	{
		return (EscSortInfo**)((IntPtr)self + 4);
	}

	internal unsafe static EscSortInfo** GetFirstElement(std.SortInfoVectorVal* self)
	{
		return (EscSortInfo**)self;
	}

	internal unsafe static EscSortInfo** GetFirstElementConst(std.SortInfoVectorVal* self)
	{
		return (EscSortInfo**)self;
	}

	/// <summary>
	/// The allocator accessors return self reinterpreted as the allocator type.
	/// </summary>
	internal unsafe static std.fd* GetAllocator(std.SortInfoVectorVal* self)
	{
		return (std.fd*)self;
	}

	internal unsafe static std.fd* GetAllocatorConst(std.SortInfoVectorVal* self)
	{
		return (std.fd*)self;
	}

	internal unsafe static std.fc* GetAllocatorRef(std.SortInfoVectorVal* self)
	{
		return (std.fc*)self;
	}

	internal unsafe static std.fc* GetAllocatorRefConst(std.SortInfoVectorVal* self)
	{
		return (std.fc*)self;
	}

	internal unsafe static void SwapProxies(std.SortInfoVectorVal* self, std.SortInfoVectorVal* _Right)
	{
	}

	internal unsafe static void OrphanAll(std.SortInfoVectorVal* self)
	{
	}

	internal unsafe static void AllocateProxy(std.SortInfoVectorVal* self, std.fc* _Al)
	{
	}

	internal unsafe static void FreeProxy(std.SortInfoVectorVal* self, std.fc* _Al)
	{
	}

	/// <summary>
	/// Zeroes all three words, giving the same empty state SortInfoArrayConstruct makes.
	/// </summary>
	internal unsafe static std.SortInfoVectorVal* VectorValConstruct(std.SortInfoVectorVal* self)
	{
		*(int*)self = 0;
		*(int*)((IntPtr)self + 4) = 0;
		*(int*)((IntPtr)self + 8) = 0;
		return self;
	}

	internal unsafe static void DestroyElements(std.SortInfoVector* self, EscSortInfo* first, EscSortInfo* last)
	{
	}

	internal unsafe static EscSortInfo* UninitializedFill(std.SortInfoVector* self, EscSortInfo* _Ptr, uint _Count, EscSortInfo* _Pval)
	{
		std.dw tag = default(std.dw);
		Module1.UninitializedFillN(_Ptr, _Count, _Pval, (std.fc*)self, tag);
		// Returns the address one past the filled range: for _Count 3, that is _Ptr plus 36 bytes,
		// since each element is 12 bytes.
		return (EscSortInfo*)((IntPtr)_Ptr + (int)(_Count * 12U));
	}

	internal unsafe static void Tidy(std.SortInfoVector* self)
	{
		uint first = (uint)(*(int*)self);
		if (first != 0U)
		{
			// Capacity is (end of storage minus first) / 12, so a 10-element buffer spanning 120
			// bytes is freed as 10 × 12. From 342 elements (4104 bytes) upward, DeallocateArray
			// expects the aligned header.
			Module1.DeallocateArray((void*)first, (uint)((*(int*)((IntPtr)self + 8) - (int)first) / 12), 12U);
			*(int*)self = 0;
			*(int*)((IntPtr)self + 4) = 0;
			*(int*)((IntPtr)self + 8) = 0;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsInside(std.SortInfoVector* self, EscSortInfo* _Ptr)
	{
		// The range is half-open from first to last, so a pointer into spare capacity past last
		// counts as outside.
		return (EscSortInfo*)(*(int*)self) <= _Ptr && _Ptr < (EscSortInfo*)(*(int*)((IntPtr)self + 4));
	}

	internal unsafe static uint CalculateGrowth(std.SortInfoVector* self, uint _Count)
	{
		uint capacity = (uint)((*(int*)((IntPtr)self + 8) - *(int*)self) / 12);
		// Capacity is measured up to end of storage, not last, and the candidate adds half of it.
		// A capacity of 10 gives 15; a request of 20 then wins, while a request of 12 gets 15.
		uint half = capacity >> 1;
		uint growth;
		// MaxSize is uint.MaxValue / 12, the most 12-byte elements a 32-bit size can hold. When
		// adding half would pass it, growth becomes 0 and the requested _Count wins.
		if (Module1.MaxSize(self) - half < capacity)
		{
			growth = 0U;
		}
		else
		{
			growth = half + capacity;
		}
		return growth >= _Count ? growth : _Count;
	}

	internal unsafe static void DestroyRange(std.SortInfoVector* self, EscSortInfo* _First, EscSortInfo* _Last)
	{
	}

	internal unsafe static void SwapStorage(std.SortInfoVector* self, std.SortInfoVector* _Right)
	{
		// Swapping a vector with itself is skipped. Otherwise first, last and end of storage are
		// exchanged pairwise, so the buffers change owner without any element being copied.
		if (self != _Right)
		{
			EscSortInfo* first = (EscSortInfo*)(*(int*)self);
			*(int*)self = *(int*)_Right;
			*(int*)_Right = (int)first;
			EscSortInfo* last = (EscSortInfo*)(*(int*)((IntPtr)self + 4));
			*(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
			*(int*)((IntPtr)_Right + 4) = (int)last;
			EscSortInfo* end = (EscSortInfo*)(*(int*)((IntPtr)self + 8));
			*(int*)((IntPtr)self + 8) = *(int*)((IntPtr)_Right + 8);
			*(int*)((IntPtr)_Right + 8) = (int)end;
		}
	}

	/// <summary>
	/// Moving last back to first empties the vector but keeps its buffer and capacity, which Tidy
	/// still frees later.
	/// </summary>
	internal unsafe static void ClearContents(std.SortInfoVector* self)
	{
		*(int*)((IntPtr)self + 4) = *(int*)self;
	}
}
