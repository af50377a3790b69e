/*
 * Implements two string layouts over unmanaged memory: wide strings keep 7 chars inline and narrow
 * strings keep 15 bytes inline. Both keep the inline buffer or a heap pointer at offset 0, the
 * length at 16 and the capacity at 20. bdh and bdl set up fresh memory and then assign through bdg
 * and bdk. bdf and bdd copy the contents of another string, and bdi and bdm release heap storage
 * and reset a string to empty.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    internal static unsafe void* @new(uint _Size) {
        // AllocHGlobal does not zero its memory, so the fields in a new block hold garbage until
        // they are set.
        return (void*)Marshal.AllocHGlobal((int)_Size);
    }

    internal static unsafe void delete(void* _Ptr) {
        Marshal.FreeHGlobal((IntPtr)_Ptr);
    }

    /// <summary>
    /// The characters of a wide string: inline at offset 0 while the capacity at offset 20 is below
    /// 8, else on the heap through the pointer at offset 0.
    /// </summary>
    internal static unsafe char* aak(std.ct* text) {
        return *(uint*)((nint)text + 20) < 8u ? (char*)text : *(char**)text;
    }

    internal static unsafe uint xc(std.ct* text) {
        return *(uint*)((nint)text + 16);
    }

    /// <summary>
    /// The first differing UTF-16 unit decides the result; it does not stop at terminators.
    /// </summary>
    internal static unsafe int uj(char* _First1, char* _First2, uint _Count) {
        for (; _Count != 0u; --_Count, ++_First1, ++_First2) {
            if (*_First1 != *_First2) {
                return *_First1 < *_First2 ? -1 : 1;
            }
        }
        return 0;
    }

    internal static unsafe void aey(std.ct* text) {
        // This throws every time, whatever the string holds.
        throw new ArgumentOutOfRangeException(null, "invalid string position");
    }

    internal static unsafe std.ct* bdf(std.ct* text, std.ct* _Right) {
        return text == _Right ? text : bdg(text, aak(_Right), xc(_Right));
    }

    /// <summary>
    /// Assigns _Count characters. When they exceed the capacity, heap storage of capacity
    /// _Count | 7 (and a terminator) replaces the old storage.
    /// </summary>
    internal static unsafe std.ct* bdg(std.ct* text, char* _Ptr, uint _Count) {
        // For capacity 7 and _Count 10, this allocates (15+1)*2 = 32 bytes and the capacity
        // becomes 15. For _Count 7, the inline storage is reused, and its 8th char takes the
        // terminator.
        char* chars = *(uint*)((nint)text + 20) < _Count ? (char*)@new(((_Count | 7u) + 1u) * 2u) : aak(text);
        Buffer.MemoryCopy(_Ptr, chars, _Count * 2u, _Count * 2u);
        chars[_Count] = '\0';
        if (chars != aak(text)) {
            // bdi has to run before the new pointer is stored, because it writes '\0' over offset
            // 0.
            bdi(text);
            *(char**)text = chars;
            *(uint*)((nint)text + 20) = _Count | 7u;
        }
        *(uint*)((nint)text + 16) = _Count;
        return text;
    }

    internal static unsafe std.ct* bdh(std.ct* text, char* _Ptr, uint _Count) {
        *(uint*)((nint)text + 20) = 7u;
        bdi(text);
        return bdg(text, _Ptr, _Count);
    }

    internal static unsafe void bdi(std.ct* text) {
        // Only a capacity above the inline limit means offset 0 holds a heap pointer.
        if (7u < *(uint*)((nint)text + 20)) {
            delete(*(void**)text);
        }
        *(uint*)((nint)text + 20) = 7u;
        *(uint*)((nint)text + 16) = 0u;
        *(char*)text = '\0';
    }

    internal static unsafe std.cj* bdd(std.cj* text, std.cj* _Right) {
        return text == _Right ? text : bdk(text, bdj(_Right), *(uint*)((nint)_Right + 16));
    }

    internal static unsafe sbyte* bdj(std.cj* text) {
        return *(uint*)((nint)text + 20) < 16u ? (sbyte*)text : *(sbyte**)text;
    }

    internal static unsafe std.cj* bdk(std.cj* text, sbyte* _Ptr, uint _Count) {
        // For _Count 20, this allocates (20|15)+1 = 32 bytes and the capacity becomes 31.
        sbyte* chars = *(uint*)((nint)text + 20) < _Count ? (sbyte*)@new((_Count | 15u) + 1u) : bdj(text);
        Buffer.MemoryCopy(_Ptr, chars, _Count, _Count);
        chars[_Count] = 0;
        if (chars != bdj(text)) {
            bdm(text);
            *(sbyte**)text = chars;
            *(uint*)((nint)text + 20) = _Count | 15u;
        }
        *(uint*)((nint)text + 16) = _Count;
        return text;
    }

    internal static unsafe std.cj* bdl(std.cj* text, sbyte* _Ptr, uint _Count) {
        *(uint*)((nint)text + 20) = 15u;
        bdm(text);
        return bdk(text, _Ptr, _Count);
    }

    internal static unsafe void bdm(std.cj* text) {
        if (15u < *(uint*)((nint)text + 20)) {
            delete(*(void**)text);
        }
        *(uint*)((nint)text + 20) = 15u;
        *(uint*)((nint)text + 16) = 0u;
        *(sbyte*)text = 0;
    }
}
