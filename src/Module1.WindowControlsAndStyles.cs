/*
 * Gives native grid-window, control, range, pen, brush, font and style objects their behaviour by
 * reading and writing fields at fixed byte offsets inside the native structures. DataGridView
 * event handlers take the native window pointer as their first argument; of these, the
 * column-added and row-pre-paint handlers change the grid's columns and painting. A small set of
 * helpers keeps one managed proxy object per native window behind a GCHandle slot: the slot must
 * be initialised before it is read or assigned, and freed last. Style setters record each value at
 * its own offset and set a matching bit in the option word at offset 28, which readers such as
 * Style_HasPtr test later.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using Microsoft.VisualC.MFC;
using ATL;
using msclr.delegate_map;
using std;
using BeldeNixCS;

internal unsafe partial class Module1
{
    internal static void BaseWnd_OnCellMouseLeave(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellEventArgs e)
    {
    }

    internal static void BaseWnd_OnCellParsing(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellParsingEventArgs e)
    {
    }

    internal static void BaseWnd_OnCellStateChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellStateChangedEventArgs e)
    {
    }

    internal static void BaseWnd_OnCellStyleChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellEventArgs e)
    {
    }

    internal static void BaseWnd_OnCellStyleContentChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellStyleContentChangedEventArgs e)
    {
    }

    internal static void BaseWnd_OnCellToolTipTextChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellEventArgs e)
    {
    }

    internal static void BaseWnd_OnCellToolTipTextNeeded(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellToolTipTextNeededEventArgs e)
    {
    }

    internal static void BaseWnd_OnCellValidated(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellEventArgs e)
    {
    }

    internal static void BaseWnd_OnCellValidating(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellValidatingEventArgs e)
    {
    }

    internal static void BaseWnd_OnCellValueChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellEventArgs e)
    {
    }

    internal static void BaseWnd_OnCellValueNeeded(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellValueEventArgs e)
    {
    }

    internal static void BaseWnd_OnCellValuePushed(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellValueEventArgs e)
    {
    }

    /// <summary>
    /// Receives each column the grid adds; the native window pointer is not read here.
    /// </summary>
    internal static void BaseWnd_OnColumnAdded(BeldeNixBaseWnd* wnd, object sender, DataGridViewColumnEventArgs e)
    {
        // DataGridView caps the sum of all column FillWeights at 65535, so the default weight of
        // 100 allows about 655 columns, while 0.1 allows far more before adding a column throws.
        e.Column.FillWeight = 0.1f;
        // Each column is made read-only as it arrives, so cells cannot be edited in place through
        // the grid.
        e.Column.ReadOnly = true;
    }

    internal static void BaseWnd_OnColumnContextMenuStripChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewColumnEventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnDataPropertyNameChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewColumnEventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnDefaultCellStyleChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewColumnEventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnDisplayIndexChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewColumnEventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnDividerDoubleClick(BeldeNixBaseWnd* wnd, object sender, DataGridViewColumnDividerDoubleClickEventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnDividerWidthChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewColumnEventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnHeaderCellChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewColumnEventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnHeaderMouseClick(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellMouseEventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnHeaderMouseDoubleClick(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellMouseEventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnHeadersBorderStyleChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnHeadersDefaultCellStyleChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnHeadersHeightChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnHeadersHeightSizeModeChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewAutoSizeModeEventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnMinimumWidthChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewColumnEventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnNameChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewColumnEventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnRemoved(BeldeNixBaseWnd* wnd, object sender, DataGridViewColumnEventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnSortModeChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewColumnEventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnStateChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewColumnStateChangedEventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnToolTipTextChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewColumnEventArgs e)
    {
    }

    internal static void BaseWnd_OnColumnWidthChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewColumnEventArgs e)
    {
    }

    internal static void BaseWnd_OnCurrentCellChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnCurrentCellDirtyStateChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnCursorChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnDataBindingComplete(BeldeNixBaseWnd* wnd, object sender, DataGridViewBindingCompleteEventArgs e)
    {
    }

    internal static void BaseWnd_OnDataError(BeldeNixBaseWnd* wnd, object sender, DataGridViewDataErrorEventArgs e)
    {
    }

    internal static void BaseWnd_OnDataMemberChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnDataSourceChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnDefaultCellStyleChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnDefaultValuesNeeded(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowEventArgs e)
    {
    }

    internal static void BaseWnd_OnEditModeChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnEditingControlShowing(BeldeNixBaseWnd* wnd, object sender, DataGridViewEditingControlShowingEventArgs e)
    {
    }

    internal static void BaseWnd_OnEnabledChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnEnter(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnFontChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnForeColorChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnGotFocus(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnGridColorChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnHandleCreated(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnHandleDestroyed(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnImeModeChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnKeyPress(BeldeNixBaseWnd* wnd, object sender, KeyPressEventArgs e)
    {
    }

    internal static void BaseWnd_OnKeyUp(BeldeNixBaseWnd* wnd, object sender, KeyEventArgs e)
    {
    }

    internal static void BaseWnd_OnLayout(BeldeNixBaseWnd* wnd, object sender, LayoutEventArgs e)
    {
    }

    internal static void BaseWnd_OnLeave(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnLostFocus(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnMouseClick(BeldeNixBaseWnd* wnd, object sender, MouseEventArgs e)
    {
    }

    internal static void BaseWnd_OnMouseDoubleClick(BeldeNixBaseWnd* wnd, object sender, MouseEventArgs e)
    {
    }

    internal static void BaseWnd_OnMouseDown(BeldeNixBaseWnd* wnd, object sender, MouseEventArgs e)
    {
    }

    internal static void BaseWnd_OnMouseEnter(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnMouseLeave(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnMouseMove(BeldeNixBaseWnd* wnd, object sender, MouseEventArgs e)
    {
    }

    internal static void BaseWnd_OnMouseUp(BeldeNixBaseWnd* wnd, object sender, MouseEventArgs e)
    {
    }

    internal static void BaseWnd_OnMouseWheel(BeldeNixBaseWnd* wnd, object sender, MouseEventArgs e)
    {
    }

    internal static void BaseWnd_OnMultiSelectChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnNewRowNeeded(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowEventArgs e)
    {
    }

    internal static void BaseWnd_OnPaint(BeldeNixBaseWnd* wnd, object sender, PaintEventArgs e)
    {
    }

    internal static void BaseWnd_OnReadOnlyChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnResize(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnRightToLeftChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnRowContextMenuStripChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowContextMenuStripNeeded(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowDefaultCellStyleChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowDirtyStateNeeded(BeldeNixBaseWnd* wnd, object sender, QuestionEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowDividerDoubleClick(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowDividerDoubleClickEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowDividerHeightChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowEnter(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowErrorTextChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowErrorTextNeeded(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowErrorTextNeededEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowHeaderCellChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowHeaderMouseClick(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellMouseEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowHeaderMouseDoubleClick(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellMouseEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowHeadersBorderStyleChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnRowHeadersDefaultCellStyleChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnRowHeadersWidthChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnRowHeadersWidthSizeModeChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewAutoSizeModeEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowHeightChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowHeightInfoNeeded(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowHeightInfoNeededEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowHeightInfoPushed(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowHeightInfoPushedEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowLeave(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowMinimumHeightChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowPostPaint(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowPostPaintEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowPrePaint(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowPrePaintEventArgs e)
    {
        // Clearing only the Focus flag keeps every other part of the row painting but stops the
        // grid drawing its dotted focus rectangle around the current cell.
        e.PaintParts &= ~DataGridViewPaintParts.Focus;
    }

    internal static void BaseWnd_OnRowsAdded(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowsAddedEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowsDefaultCellStyleChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnRowsRemoved(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowsRemovedEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowStateChanged(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowStateChangedEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowUnshared(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowValidated(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellEventArgs e)
    {
    }

    internal static void BaseWnd_OnRowValidating(BeldeNixBaseWnd* wnd, object sender, DataGridViewCellCancelEventArgs e)
    {
    }

    internal static void BaseWnd_OnSorted(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_OnUserAddedRow(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowEventArgs e)
    {
    }

    internal static void BaseWnd_OnUserDeletedRow(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowEventArgs e)
    {
    }

    internal static void BaseWnd_OnUserDeletingRow(BeldeNixBaseWnd* wnd, object sender, DataGridViewRowCancelEventArgs e)
    {
    }

    internal static void BaseWnd_OnValidating(BeldeNixBaseWnd* wnd, object sender, CancelEventArgs e)
    {
    }

    internal static void BaseWnd_OnVisibleChanged(BeldeNixBaseWnd* wnd, object sender, EventArgs e)
    {
    }

    internal static void BaseWnd_HideChildWindows(BeldeNixBaseWnd* wnd)
    {
        // The four child windows sit 128 bytes apart inside the native object, at offsets 272,
        // 400, 528 and 656, and each gets a show command of 0, which Win32 ShowWindow treats as
        // SW_HIDE.
        WndShowWindow((CWnd*)((byte*)wnd + 272), 0);
        WndShowWindow((CWnd*)((byte*)wnd + 400), 0);
        WndShowWindow((CWnd*)((byte*)wnd + 528), 0);
        WndShowWindow((CWnd*)((byte*)wnd + 656), 0);
    }

    internal static CWnd* BaseWnd_Wnd(BeldeNixBaseWnd* wnd)
    {
        // Returns the address of the CWnd embedded at offset 144, not a copy, so the result is
        // valid only while the native window object is alive.
        return (CWnd*)((byte*)wnd + 144);
    }

    internal static void BaseWnd_SetCurrentSortInfo(BeldeNixBaseWnd* wnd, RenbedorSortInfo* pCurrentSortInfo)
    {
        *(RenbedorSortInfo**)((byte*)wnd + 796) = pCurrentSortInfo;
    }

    internal static int BaseWnd_IsSecondChildVisible(BeldeNixBaseWnd* wnd)
    {
        // The control site pointer lives at offset 260 and may be null before the WinForms control
        // is hosted; both the null site and a null control give 0 instead of throwing.
        CWinFormsControlSite* site = *(CWinFormsControlSite**)((byte*)wnd + 260);
        Control control = null;
        if (site != null)
        {
            control = GetSiteControl(site);
        }
        if (control == null)
        {
            return 0;
        }
        // The hosted control must have at least two child controls here, because the
        // ControlCollection indexer throws ArgumentOutOfRangeException for index 1 otherwise.
        return control.Controls[1].Visible ? 1 : 0;
    }

    /// <summary>
    /// Returns the one proxy for the factory's slot, creating it on the first call and returning
    /// the same object on later calls.
    /// </summary>
    internal static BeldeNixBaseWnd.delegate_proxy_type BaseWnd_GetDelegateProxy(msclr.delegate_map.@internal.delegate_proxy_factory* map, BeldeNixBaseWnd* pNativeTarget)
    {
        // The GCHandle slot sits 4 bytes into the factory; ProxyHandleInit must have run on it
        // first, since GCHandle.FromIntPtr throws on a zero pointer.
        gcroot_delegate_proxy_type* handle = (gcroot_delegate_proxy_type*)((byte*)map + 4);
        if (ProxyHandleGet(handle) == null)
        {
            // The first call stores a new proxy bound to pNativeTarget; later calls with a
            // different target still get the proxy made for the first target.
            ProxyHandleAssign(handle, new BeldeNixBaseWnd.delegate_proxy_type(pNativeTarget));
        }
        return ProxyHandleGet(handle);
    }

    [SecuritySafeCritical]
    internal static BeldeNixBaseWnd.delegate_proxy_type ProxyHandleDeref(gcroot_delegate_proxy_type* handle)
    {
        // Reads the raw handle value stored in the slot and returns its target, which is null
        // until ProxyHandleAssign runs; it works the same way as ProxyHandleGet.
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
        return (BeldeNixBaseWnd.delegate_proxy_type)gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static BeldeNixBaseWnd.delegate_proxy_type ProxyHandleGet(gcroot_delegate_proxy_type* handle)
    {
        // Target is null for a slot just set up by ProxyHandleInit, which is how
        // BaseWnd_GetDelegateProxy detects that no proxy exists yet.
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
        return (BeldeNixBaseWnd.delegate_proxy_type)gcHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static gcroot_delegate_proxy_type* ProxyHandleAssign(gcroot_delegate_proxy_type* handle, BeldeNixBaseWnd.delegate_proxy_type target)
    {
        // Retargets the handle already held in the slot instead of allocating a new one, so the
        // slot's stored value stays the same and the new target is kept alive by it.
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
        gcHandle.Target = target;
        // Returns the slot itself so calls can be chained.
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ProxyHandleFree(gcroot_delegate_proxy_type* handle)
    {
        // Frees the handle and zeroes the slot; after this any Get, Deref, Assign or second Free
        // on the slot throws, because FromIntPtr rejects a zero pointer.
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
        gcHandle.Free();
        *(void**)handle = null;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static gcroot_delegate_proxy_type* ProxyHandleInit(gcroot_delegate_proxy_type* handle)
    {
        // Allocates a normal (strong) handle with a null target and stores its value in the slot,
        // so later Get calls succeed and return null until a proxy is assigned.
        IntPtr allocated = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(void**)handle = allocated.ToPointer();
        return handle;
    }

    internal static ushort GridControl_GetControlType(BeldeNixControl* control)
    {
        // The control type is a 16-bit value at offset 4; Style_GetControlType reads it through
        // the control pointer held by a style.
        return *(ushort*)((byte*)control + 4);
    }

    internal static void GridControl_SetText(BeldeNixControl* control, ATL.CStringW* str)
    {
    }

    internal static int GridControl_GetValue(BeldeNixControl* control, ATL.CStringW* rValue)
    {
        return 0;
    }

    internal static int GridControl_GetReadOnly(BeldeNixControl* control)
    {
        // The read-only flag is a 32-bit value at offset 12, returned as stored with no conversion
        // to 0 or 1.
        return *(int*)((byte*)control + 12);
    }

    internal static int GridControl_GetEnable(BeldeNixControl* control)
    {
        return 1;
    }

    /// <summary>
    /// Tests a Win32 virtual-key code and returns 1 for keys treated as input: letters 65 to 90,
    /// digits 48 to 57, numeric-keypad digits 96 to 105, OEM punctuation 186 to 192 and 219 to 223,
    /// space 32, page up 33 and the keypad operator keys 106 to 111.
    /// </summary>
    internal static int GridControl_CanProcessKey(BeldeNixControl* control, short sKeyCode)
    {
        bool isLetter = 65 <= sKeyCode && sKeyCode <= 90;
        bool isDigit = 48 <= sKeyCode && sKeyCode <= 57;
        bool isNumPadDigit = 96 <= sKeyCode && sKeyCode <= 105;
        bool isOemKey = (186 <= sKeyCode && sKeyCode <= 192) || (219 <= sKeyCode && sKeyCode <= 223);
        bool isOtherKey = sKeyCode == 32 || sKeyCode == 33 || sKeyCode == 189
            || (106 <= sKeyCode && sKeyCode <= 111);
        // For example 'A' (65) and keypad 5 (101) give 1, while Enter (13) and the arrow keys (37
        // to 40) give 0.
        return (isLetter || isDigit || isNumPadDigit || isOemKey || isOtherKey) ? 1 : 0;
    }

    internal static void EditControl_CreateOnInit(BeldeNixEditControl* control)
    {
    }

    internal static void EditControl_RefreshText(BeldeNixEditControl* control)
    {
    }

    internal static void StaticControl_Refresh(BeldeNixStaticControl* control, ATL.CStringW* str)
    {
    }

    internal static void PushBtnControl_GetResult(BeldeNixPushBtnControl* control, ATL.CStringW* strResult)
    {
    }

    internal static void PushBtnControl_Refresh(BeldeNixPushBtnControl* control, ATL.CStringW* str)
    {
    }

    internal static void PushBtnControl_OnLButtonUp(BeldeNixPushBtnControl* control, short Button, short Shift, int x, int y)
    {
    }

    internal static void ComboBoxControl_Refresh(BeldeNixComboBoxControl* control)
    {
    }

    internal static void ComboBoxControl_RestoreChoice(BeldeNixComboBoxControl* control)
    {
    }

    internal static void HotSpotControl_Refresh(BeldeNixHotSpotControl* control, ATL.CStringW* str)
    {
    }

    internal static void HotSpotControl_OnLButtonUp(BeldeNixHotSpotControl* control, short Button, short Shift, int x, int y)
    {
    }

    internal static int ListBoxControl_GetValue(BeldeNixListBoxControl* control, ATL.CStringW* rValue)
    {
        // The control keeps a pointer to its owner at offset 8; the owner must be non-null, as it
        // is dereferenced without a check.
        byte* owner = *(byte**)((byte*)control + 8);
        // Copies the owner's string at offset 76 into the caller's string and reports success with
        // 1.
        CStringAssign(rValue, (ATL.CStringW*)(owner + 76));
        return 1;
    }

    internal static void ListBoxControl_Refresh(BeldeNixListBoxControl* control)
    {
    }

    internal static void CheckBoxControl_OnLButtonDown(BeldeNixCheckBoxControl* control, uint nRow, uint nCol, short Button, short Shift, int x, int y, int* rbCapture)
    {
    }

    internal static void CheckBoxControl_OnLButtonUp(BeldeNixCheckBoxControl* control, short Button, short Shift, int x, int y)
    {
    }

    internal static void DropdownListControl_Refresh(BeldeNixDropdownListControl* control)
    {
    }

    internal static void ZeroBaseComboBoxControl_Refresh(BeldeNixZeroBaseComboBoxControl* control)
    {
    }

    internal static void DropdownListQuickControl_OnUserControlClicked(BeldeNixDropdownListQuickControl* control)
    {
    }

    /// <summary>
    /// Writes the vector's end value, its second 4-byte field, into the caller's iterator and
    /// returns that iterator, so the layout relies on 4-byte pointers.
    /// </summary>
    internal static std.CStringVectorIterator* StdIterator_End(std.CStringVector* container, std.CStringVectorIterator* result)
    {
        *(int*)result = *(int*)((byte*)container + 4);
        return result;
    }

    /// <summary>
    /// Writes the vector's first 4-byte field, its begin value, into the caller's iterator; a
    /// vector whose begin equals end has no elements.
    /// </summary>
    internal static std.CStringVectorIterator* StdIterator_Begin(std.CStringVector* container, std.CStringVectorIterator* result)
    {
        *(int*)result = *(int*)container;
        return result;
    }

    /// <summary>
    /// Makes the range a row range (type 1) covering one row by using the same value for the start
    /// row at offset 8 and the end row at offset 16; the flag at offset 24 is set to 1.
    /// </summary>
    internal static BeldeNixRange* Range_SetRows(BeldeNixRange* range, uint nRow)
    {
        *(int*)((byte*)range + 4) = 1;
        *(uint*)((byte*)range + 8) = nRow;
        *(uint*)((byte*)range + 16) = nRow;
        *(int*)((byte*)range + 24) = 1;
        return range;
    }

    /// <summary>
    /// Bounds are inclusive, so rows 3 to 7 match five rows; if nFromRow is greater than nToRow,
    /// Range_InRange matches no row.
    /// </summary>
    internal static BeldeNixRange* Range_SetRows(BeldeNixRange* range, uint nFromRow, uint nToRow)
    {
        *(int*)((byte*)range + 4) = 1;
        *(uint*)((byte*)range + 8) = nFromRow;
        *(uint*)((byte*)range + 16) = nToRow;
        *(int*)((byte*)range + 24) = 1;
        return range;
    }

    /// <summary>
    /// Makes the range a column range (type 2) for one column, with start and end columns at
    /// offsets 12 and 20; the row fields are left as they were.
    /// </summary>
    internal static BeldeNixRange* Range_SetColumns(BeldeNixRange* range, uint nCol)
    {
        *(int*)((byte*)range + 4) = 2;
        *(uint*)((byte*)range + 12) = nCol;
        *(uint*)((byte*)range + 20) = nCol;
        *(int*)((byte*)range + 24) = 1;
        return range;
    }

    /// <summary>
    /// Column counterpart of the two-row Range_SetRows, with inclusive bounds and no rows matched
    /// when nFromCol is greater than nToCol.
    /// </summary>
    internal static BeldeNixRange* Range_SetColumns(BeldeNixRange* range, uint nFromCol, uint nToCol)
    {
        *(int*)((byte*)range + 4) = 2;
        *(uint*)((byte*)range + 12) = nFromCol;
        *(uint*)((byte*)range + 20) = nToCol;
        *(int*)((byte*)range + 24) = 1;
        return range;
    }

    /// <summary>
    /// Type 0 needs both the row and the column inside their bounds, type 1 checks only rows, type
    /// 2 checks only columns, and any other type gives 0.
    /// </summary>
    internal static int Range_InRange(BeldeNixRange* range, uint nRow, uint nCol)
    {
        int rangeType = *(int*)((byte*)range + 4);
        uint fromRow = *(uint*)((byte*)range + 8);
        uint fromCol = *(uint*)((byte*)range + 12);
        uint toRow = *(uint*)((byte*)range + 16);
        uint toCol = *(uint*)((byte*)range + 20);
        bool rowInside = fromRow <= nRow && nRow <= toRow;
        bool colInside = fromCol <= nCol && nCol <= toCol;
        // After Range_SetRows(range, 3, 7), a call with row 5 and any column returns 1 and a call
        // with row 8 returns 0, because the column fields are ignored for type 1.
        if (rangeType == 0 && rowInside && colInside)
        {
            return 1;
        }
        if (rangeType == 1 && rowInside)
        {
            return 1;
        }
        if (rangeType == 2 && colInside)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// The pen stores style, width and colour at offsets 4, 8 and 12; Style_SetBorderSide copies
    /// exactly these three fields, so these offsets must match its copy.
    /// </summary>
    internal static BeldeNixPen* Pen_SetStyle(BeldeNixPen* pen, uint style)
    {
        *(uint*)((byte*)pen + 4) = style;
        return pen;
    }

    internal static BeldeNixPen* Pen_SetWidth(BeldeNixPen* pen, int width)
    {
        *(int*)((byte*)pen + 8) = width;
        return pen;
    }

    internal static BeldeNixPen* Pen_SetColor(BeldeNixPen* pen, uint clColor)
    {
        *(uint*)((byte*)pen + 12) = clColor;
        return pen;
    }

    /// <summary>
    /// The colour at offset 4 is what the brush overload of Style_SetBackColor reads.
    /// </summary>
    internal static BeldeNixBrush* Brush_SetColor(BeldeNixBrush* brush, uint clColor)
    {
        *(uint*)((byte*)brush + 4) = clColor;
        return brush;
    }

    /// <summary>
    /// Only this size at offset 8 is carried into a style, by Style_SetTextFont.
    /// </summary>
    internal static BeldeNixFont* Font_SetSize(BeldeNixFont* font, double size)
    {
        *(double*)((byte*)font + 8) = size;
        return font;
    }

    /// <summary>
    /// Writes the row and column that Style_IsValid checks against -1.
    /// </summary>
    internal static void Style_SetSubj(BeldeNixStyle* style, uint nRow, uint nCol)
    {
        *(uint*)((byte*)style + 8) = nRow;
        *(uint*)((byte*)style + 12) = nCol;
    }

    /// <summary>
    /// Returns 0 while the row or the column at offsets 8 and 12 is still -1. It returns 1 only
    /// after both hold real indices, as Style_SetSubj writes them.
    /// </summary>
    internal static int Style_IsValid(BeldeNixStyle* style)
    {
        if (*(int*)((byte*)style + 12) != -1 && *(int*)((byte*)style + 8) != -1)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Each style setter writes its value and then marks it in the option word at offset 28: bit 0
    /// first option, 1 second option, 2 back colour, 3 text colour, 4 font, 5 text, 8 border, 9
    /// alignment, 10 vertical alignment, 11 control type, 12 hot spot, 13 zero-base dropdown, 14
    /// multi-select, 15 pointer, 16 value type.
    /// </summary>
    internal static BeldeNixStyle* Style_SetFirstOption(BeldeNixStyle* style, int value)
    {
        *(int*)((byte*)style + 32) = value;
        SetBit((std.bitset*)((byte*)style + 28), 0u, true);
        return style;
    }

    internal static BeldeNixStyle* Style_SetSecondOption(BeldeNixStyle* style, int value)
    {
        *(int*)((byte*)style + 36) = value;
        SetBit((std.bitset*)((byte*)style + 28), 1u, true);
        return style;
    }

    internal static BeldeNixStyle* Style_SetBackColor(BeldeNixStyle* style, uint rgbColor)
    {
        *(uint*)((byte*)style + 40) = rgbColor;
        SetBit((std.bitset*)((byte*)style + 28), 2u, true);
        return style;
    }

    /// <summary>
    /// Takes the brush colour from offset 4 and shares bit 2 and offset 40 with the colour
    /// overload, so whichever is called last wins.
    /// </summary>
    internal static BeldeNixStyle* Style_SetBackColor(BeldeNixStyle* style, BeldeNixBrush* lb)
    {
        *(int*)((byte*)style + 40) = *(int*)((byte*)lb + 4);
        SetBit((std.bitset*)((byte*)style + 28), 2u, true);
        return style;
    }

    internal static BeldeNixStyle* Style_SetTextColor(BeldeNixStyle* style, uint rgbColor)
    {
        *(uint*)((byte*)style + 44) = rgbColor;
        SetBit((std.bitset*)((byte*)style + 28), 3u, true);
        return style;
    }

    internal static BeldeNixStyle* Style_SetTextFont(BeldeNixStyle* style, BeldeNixFont* font, EGModifyType mt)
    {
        *(double*)((byte*)style + 64) = *(double*)((byte*)font + 8);
        SetBit((std.bitset*)((byte*)style + 28), 4u, true);
        return style;
    }

    /// <summary>
    /// The pen block for each side keeps the same field order as BeldeNixPen, with style, width and
    /// colour 4 bytes apart.
    /// </summary>
    private static void Style_SetBorderSide(BeldeNixStyle* style, int flagOffset, int penOffset, BeldeNixPen* pen)
    {
        *(int*)((byte*)style + flagOffset) = 1;
        *(int*)((byte*)style + penOffset + 4) = *(int*)((byte*)pen + 4);
        *(int*)((byte*)style + penOffset + 8) = *(int*)((byte*)pen + 8);
        *(int*)((byte*)style + penOffset + 12) = *(int*)((byte*)pen + 12);
    }

    /// <summary>
    /// Each side has its own set flag (left 92, top 96, right 100, bottom 104) and a 16-byte pen
    /// block (left 124, top 140, right 156, bottom 172).
    /// </summary>
    internal static BeldeNixStyle* Style_SetBorder(BeldeNixStyle* style, EGBorderType border, BeldeNixPen* pen)
    {
        if (border == EGBorderType.All)
        {
            // All writes the four sides with the same pen; for example Top alone sets the flag at
            // 96 and copies the pen into offsets 144, 148 and 152.
            Style_SetBorderSide(style, 104, 172, pen);
            Style_SetBorderSide(style, 100, 156, pen);
            Style_SetBorderSide(style, 96, 140, pen);
            Style_SetBorderSide(style, 92, 124, pen);
        }
        else
        {
            switch (border)
            {
                case EGBorderType.Left:
                    Style_SetBorderSide(style, 92, 124, pen);
                    break;
                case EGBorderType.Top:
                    Style_SetBorderSide(style, 96, 140, pen);
                    break;
                case EGBorderType.Right:
                    Style_SetBorderSide(style, 100, 156, pen);
                    break;
                case EGBorderType.Bottom:
                    Style_SetBorderSide(style, 104, 172, pen);
                    break;
            }
        }
        // Bit 8 is set even when the border value matches none of the listed cases and no side was
        // written.
        SetBit((std.bitset*)((byte*)style + 28), 8u, true);
        return style;
    }

    internal static BeldeNixStyle* Style_SetAlignment(BeldeNixStyle* style, uint dwAlign)
    {
        *(uint*)((byte*)style + 188) = dwAlign;
        SetBit((std.bitset*)((byte*)style + 28), 9u, true);
        return style;
    }

    internal static BeldeNixStyle* Style_SetVertAlignment(BeldeNixStyle* style, uint dwAlign)
    {
        *(uint*)((byte*)style + 192) = dwAlign;
        SetBit((std.bitset*)((byte*)style + 28), 10u, true);
        return style;
    }

    internal static BeldeNixStyle* Style_SetControlType(BeldeNixStyle* style, ushort nID, char* pszValue)
    {
        return style;
    }

    /// <summary>
    /// Stores the value at offset 196 and marks bit 11.
    /// </summary>
    internal static BeldeNixStyle* Style_SetControlType(BeldeNixStyle* style, ushort nID, int nValue)
    {
        *(int*)((byte*)style + 196) = nValue;
        SetBit((std.bitset*)((byte*)style + 28), 11u, true);
        return style;
    }

    internal static BeldeNixStyle* Style_SetHotSpotStyle(BeldeNixStyle* style, int value)
    {
        *(int*)((byte*)style + 200) = value;
        SetBit((std.bitset*)((byte*)style + 28), 12u, true);
        return style;
    }

    internal static BeldeNixStyle* Style_SetZeroBaseDropdownListStyle(BeldeNixStyle* style, int value)
    {
        *(int*)((byte*)style + 204) = value;
        SetBit((std.bitset*)((byte*)style + 28), 13u, true);
        return style;
    }

    internal static BeldeNixStyle* Style_SetListBoxMultiSelect(BeldeNixStyle* style, int value)
    {
        *(int*)((byte*)style + 208) = value;
        SetBit((std.bitset*)((byte*)style + 28), 14u, true);
        return style;
    }

    /// <summary>
    /// Reads the option word directly, so bit 15 here must stay the same bit that Style_SetPtr sets
    /// through SetBit. For example, a word of 0x8000 returns 1.
    /// </summary>
    internal static int Style_HasPtr(BeldeNixStyle* style)
    {
        uint flags = *(uint*)((byte*)style + 28);
        return (int)((flags >> 15) & 1u);
    }

    /// <summary>
    /// Returns whatever is at offset 212 without testing bit 15, so a caller should check
    /// Style_HasPtr before trusting the result.
    /// </summary>
    internal static void* Style_GetPtr(BeldeNixStyle* style)
    {
        return *(void**)((byte*)style + 212);
    }

    /// <summary>
    /// Only the pointer value is stored; the memory it points to is not copied.
    /// </summary>
    internal static BeldeNixStyle* Style_SetPtr(BeldeNixStyle* style, void* pv)
    {
        *(void**)((byte*)style + 212) = pv;
        SetBit((std.bitset*)((byte*)style + 28), 15u, true);
        return style;
    }

    internal static BeldeNixStyle* Style_SetValType(BeldeNixStyle* style, int value)
    {
        *(int*)((byte*)style + 216) = value;
        SetBit((std.bitset*)((byte*)style + 28), 16u, true);
        return style;
    }

    /// <summary>
    /// The style refers to its control through the pointer at offset 72; a null pointer gives type
    /// 0.
    /// </summary>
    internal static ushort Style_GetControlType(BeldeNixStyle* style)
    {
        BeldeNixControl* control = *(BeldeNixControl**)((byte*)style + 72);
        if (control != null)
        {
            return GridControl_GetControlType(control);
        }
        return 0;
    }

    /// <summary>
    /// The same text goes into both strings at offsets 20 and 24, but the numeric getters below
    /// read only the one at offset 20.
    /// </summary>
    internal static BeldeNixStyle* Style_SetText(BeldeNixStyle* style, char* s)
    {
        CStringAssign((ATL.CStringW*)((byte*)style + 20), s);
        CStringAssign((ATL.CStringW*)((byte*)style + 24), s);
        SetBit((std.bitset*)((byte*)style + 28), 5u, true);
        return style;
    }

    internal static int Style_GetInt(BeldeNixStyle* style)
    {
        // _wtoi parses leading digits and returns 0 when there are none, so "12abc" gives 12 and
        // "abc" gives 0, the same as a real "0".
        return _wtoi(CStringGetString((ATL.CSimpleStringW*)((byte*)style + 20)));
    }

    internal static float Style_GetFloat(BeldeNixStyle* style)
    {
        // Parses as double and then narrows to float, so a text such as "0.1" loses precision;
        // text that isn't a number gives 0.
        return (float)_wtof(CStringGetString((ATL.CSimpleStringW*)((byte*)style + 20)));
    }

    internal static double Style_GetDouble(BeldeNixStyle* style)
    {
        // Parses the text at offset 20 with _wtof at full double precision; "3.5x" gives 3.5 and
        // non-numeric text gives 0.0.
        return _wtof(CStringGetString((ATL.CSimpleStringW*)((byte*)style + 20)));
    }
}
