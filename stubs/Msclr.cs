// Stand-in for msclr (the C++/CLI support library): the native holders of GCHandles that the
// delegate map and the control site keep.
using System.Runtime.InteropServices;

namespace msclr.delegate_map.@internal
{
    /// <summary>A delegate map: its proxy's GCHandle word at 4.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct delegate_proxy_factory { }
}

/// <summary>gcroot of the delegate proxy: one GCHandle word.</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot_delegate_proxy_type { }

/// <summary>gcroot of a site's events helper: one GCHandle word.</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot_CWinFormsEventsHelper { }
