// Stand-in for the C runtime functions the grid calls: the heap (on the process heap through
// Marshal), memmove, _wtoi and _wtof with the C rules for a leading number, the invalid-parameter
// and bad-length handlers (both throw) and _atexit_m (runs the function at process exit).
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

partial class Module1
{
    internal static unsafe void* @new(uint size)
    {
        return (void*)Marshal.AllocHGlobal((IntPtr)size);
    }

    internal static unsafe void delete(void* p)
    {
        Marshal.FreeHGlobal((IntPtr)p);
    }

    /// <summary>Copies front to back or back to front, so the two ranges may overlap.</summary>
    internal static unsafe void memmove(void* dest, void* src, uint size)
    {
        byte* to = (byte*)dest;
        byte* from = (byte*)src;
        if (to < from)
        {
            for (uint i = 0; i < size; i++)
            {
                to[i] = from[i];
            }
        }
        else
        {
            for (uint i = size; i > 0; i--)
            {
                to[i - 1] = from[i - 1];
            }
        }
    }

    /// <summary>The longest leading [white space][sign]digits, clamped to the int range; else 0.</summary>
    internal static unsafe int _wtoi(char* text)
    {
        Match m = Regex.Match(new string(text), @"^[ \t\n\v\f\r]*([+-]?[0-9]+)");
        return m.Success ? (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, decimal.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture))) : 0;
    }

    /// <summary>The longest leading [white space][sign]decimal number with its exponent; else 0.</summary>
    internal static unsafe double _wtof(char* text)
    {
        Match m = Regex.Match(new string(text), @"^[ \t\n\v\f\r]*([+-]?([0-9]+\.?[0-9]*|\.[0-9]+)([eE][+-]?[0-9]+)?)");
        return m.Success ? double.Parse(m.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture) : 0;
    }

    internal static void _invalid_parameter_noinfo_noreturn()
    {
        throw new ArgumentException("invalid parameter");
    }

    internal static void _Throw_bad_array_new_length()
    {
        throw new OverflowException("bad array new length");
    }

    internal static unsafe int _atexit_m(delegate*<void> function)
    {
        IntPtr pointer = (IntPtr)function;
        AppDomain.CurrentDomain.ProcessExit += (sender, e) => ((delegate*<void>)pointer)();
        return 0;
    }
}
