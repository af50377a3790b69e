/*
 * Provides size, copy and destroy helpers for vectors laid out as three 4-byte pointers (first
 * element, last element, end of storage) with the element allocator at offset 12. It also has
 * construct and destroy routines for the elements they hold. Elements that contain strings or
 * nested vectors (FontAssetMap, OnlineResourcePair, CopyResourcesManualPair) are copied one by one
 * through per-element construct calls, while AssetMapOption and TextAssetMap ranges are copied as
 * raw bytes. A vector copy allocates exactly the source's size, so the new vector has no spare
 * capacity. Destroying a vector destroys its elements before the storage is released.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Element count is the bytes between first and last divided by the 88-byte element; three
    /// elements span 264 bytes, giving 3.
    /// </summary>
    internal static unsafe uint xp(std.db* vector) {
        return (uint)((*(nint*)((nint)vector + 4) - *(nint*)vector) / 88);
    }

    /// <summary>
    /// Capacity uses the same division, measured from first to end.
    /// </summary>
    internal static unsafe uint afg(std.db* vector) {
        return (uint)((*(nint*)((nint)vector + 8) - *(nint*)vector) / 88);
    }

    /// <summary>
    /// No checked iterators are kept, so there is nothing to orphan.
    /// </summary>
    internal static unsafe void axu(std._Container_base0* vector) {
    }

    /// <summary>
    /// Destroys every element, then sets last back to first; the storage and capacity stay.
    /// </summary>
    internal static unsafe void arn(std.db* vector) {
        afi(vector, *(AssetMapOption**)vector, *(AssetMapOption**)((nint)vector + 4));
        *(AssetMapOption**)((nint)vector + 4) = *(AssetMapOption**)vector;
    }

    /// <summary>
    /// Obtains storage for _Capacity elements, with last at first and end at its end; no storage
    /// for 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aau(std.db* vector, uint _Capacity) {
        // A capacity of zero gives null first, last and end and returns false. bdo relies on this
        // to reset the vector to empty.
        AssetMapOption* first = _Capacity == 0u ? null : (AssetMapOption*)@new(_Capacity * 88u);
        *(AssetMapOption**)vector = first;
        *(AssetMapOption**)((nint)vector + 4) = first;
        *(AssetMapOption**)((nint)vector + 8) = (AssetMapOption*)((nint)first + (nint)(_Capacity * 88u));
        return first != null;
    }

    internal static unsafe void afi(std.db* vector, AssetMapOption* _First, AssetMapOption* _Last) {
        amp(_First, _Last, (std.hj*)((nint)vector + 12));
    }

    /// <summary>
    /// Releases the block; the element count is not needed.
    /// </summary>
    internal static unsafe void afl(std.hj* _Al, AssetMapOption* _Ptr, uint _Count) {
        delete(_Ptr);
    }

    /// <summary>
    /// count is in bytes, not elements, and the result is the end of the copied range in _Dest.
    /// </summary>
    internal static unsafe AssetMapOption* atd(AssetMapOption* _First, AssetMapOption* _Last, AssetMapOption* _Dest) {
        long count = (nint)_Last - (nint)_First;
        Buffer.MemoryCopy(_First, _Dest, count, count);
        return (AssetMapOption*)((nint)_Dest + (nint)count);
    }

    /// <summary>
    /// The allocator, pointer and tag arguments are not used: AssetMapOption ranges go through
    /// atd's byte copy.
    /// </summary>
    internal static unsafe AssetMapOption* ash(AssetMapOption* _First, AssetMapOption* _Last, AssetMapOption* _Dest, std.hj* _Al, AssetMapOption* pointer, std._Nonscalar_ptr_iterator_tag tag) {
        return atd(_First, _Last, _Dest);
    }

    internal static unsafe void asi(std.hj* _Al, AssetMapOption* _Ptr) {
    }

    /// <summary>
    /// Allocates storage for exactly _Right's size, then amo fills it and its return value becomes
    /// last. An empty _Right gets no storage, and aau's false skips the copy.
    /// </summary>
    internal static unsafe std.db* bdn(std.db* vector, std.db* _Right) {
        if (aau(vector, xp(_Right))) {
            *(AssetMapOption**)((nint)vector + 4) = amo(vector, *(AssetMapOption**)_Right, *(AssetMapOption**)((nint)_Right + 4), *(AssetMapOption**)vector);
        }
        return vector;
    }

    /// <summary>
    /// Destroys the elements and releases storage only when storage exists, then aau(0) sets all
    /// three pointers to null.
    /// </summary>
    internal static unsafe void bdo(std.db* vector) {
        AssetMapOption* first = *(AssetMapOption**)vector;
        if (first != null) {
            afi(vector, first, *(AssetMapOption**)((nint)vector + 4));
            afl((std.hj*)((nint)vector + 12), first, afg(vector));
        }
        aau(vector, 0u);
    }

    /// <summary>
    /// The byte span of _Right is allocated directly, so two elements ask for 288 bytes. amr's
    /// returned end sets both last and end.
    /// </summary>
    internal static unsafe std.gb* bdp(std.gb* vector, std.gb* _Right) {
        FontAssetMap* rightFirst = *(FontAssetMap**)_Right;
        FontAssetMap* rightLast = *(FontAssetMap**)((nint)_Right + 4);
        FontAssetMap* first = rightFirst == rightLast ? null : (FontAssetMap*)@new((uint)((nint)rightLast - (nint)rightFirst));
        *(FontAssetMap**)vector = first;
        *(FontAssetMap**)((nint)vector + 4) = amr(vector, rightFirst, rightLast, first);
        *(FontAssetMap**)((nint)vector + 8) = *(FontAssetMap**)((nint)vector + 4);
        return vector;
    }

    /// <summary>
    /// Destroys each FontAssetMap with amh, releases the block, and leaves all three pointers null.
    /// </summary>
    internal static unsafe void bdq(std.gb* vector) {
        FontAssetMap* first = *(FontAssetMap**)vector;
        amh(first, *(FontAssetMap**)((nint)vector + 4), (std.hn*)((nint)vector + 12));
        delete(first);
        *(FontAssetMap**)vector = null;
        *(FontAssetMap**)((nint)vector + 4) = null;
        *(FontAssetMap**)((nint)vector + 8) = null;
    }

    /// <summary>
    /// Copy-constructs every field of a FontAssetMap, as are assigns them.
    /// </summary>
    internal static unsafe void aqs(FontAssetMap* _Ptr, FontAssetMap* _Val) {
        bdh((std.ct*)_Ptr, aak((std.ct*)_Val), xc((std.ct*)_Val));
        // Copies the three narrow strings at 28, 56 and 84, each from its characters (bdj) and the
        // length stored 16 bytes into it.
        for (int offset = 28; offset <= 84; offset += 28) {
            std.cj* text = (std.cj*)((nint)_Val + offset);
            bdl((std.cj*)((nint)_Ptr + offset), bdj(text), *(uint*)((nint)text + 16));
        }
        *(byte*)((nint)_Ptr + 112) = *(byte*)((nint)_Val + 112);
        bdn((std.db*)((nint)_Ptr + 116), (std.db*)((nint)_Val + 116));
        *(long*)((nint)_Ptr + 136) = *(long*)((nint)_Val + 136);
    }

    /// <summary>
    /// The vector at 116 is freed first, the narrow strings go in rising order from 28 to 84, and
    /// the key string at 0 goes last.
    /// </summary>
    internal static unsafe void ati(std.hn* _Al, FontAssetMap* _Ptr) {
        bdo((std.db*)((nint)_Ptr + 116));
        for (int offset = 28; offset <= 84; offset += 28) {
            bdm((std.cj*)((nint)_Ptr + offset));
        }
        bdi((std.ct*)_Ptr);
    }

    internal static unsafe FontAssetMap* asj(FontAssetMap* pointer) {
        return null;
    }

    /// <summary>
    /// Copy-constructs each 144-byte record with anx and returns the end of the written range; the
    /// pointer argument is not used.
    /// </summary>
    internal static unsafe FontAssetMap* ask(FontAssetMap* _First, FontAssetMap* _Last, FontAssetMap* _Dest, std.hn* _Al, FontAssetMap* pointer, std._Nonscalar_ptr_iterator_tag tag) {
        while (_First != _Last) {
            anx(_Al, _Dest, _First);
            _Dest = (FontAssetMap*)((nint)_Dest + 144);
            _First = (FontAssetMap*)((nint)_First + 144);
        }
        return _Dest;
    }

    internal static unsafe FontAssetMap* arw(FontAssetMap* _First, FontAssetMap* _Last, FontAssetMap* _Dest, std.hn* _Al, std._Nonscalar_ptr_iterator_tag tag) {
        return ask(_First, _Last, _Dest, _Al, asj(_First), tag);
    }

    /// <summary>
    /// Moves the TextAssetMap range into raw storage at _Ptr; they are plain data, so their bytes
    /// move. It returns the end of the written range.
    /// </summary>
    internal static unsafe TextAssetMap* apv(std.be _First, std.be _Last, TextAssetMap* _Ptr, std.hp* _Al) {
        // The span is in bytes, 292 per element.
        long count = (nint)(*(TextAssetMap**)&_Last) - (nint)(*(TextAssetMap**)&_First);
        Buffer.MemoryCopy(*(TextAssetMap**)&_First, _Ptr, count, count);
        return (TextAssetMap*)((nint)_Ptr + (nint)count);
    }

    internal static unsafe void asm(std.hp* _Al, TextAssetMap* _Ptr) {
    }

    /// <summary>
    /// Copies the two strings at 0 and 28 that make up the 56-byte pair.
    /// </summary>
    internal static unsafe void aof(std.hr* _Alval, OnlineResourcePair* _Pdest, OnlineResourcePair* _Src) {
        bdh((std.ct*)_Pdest, aak((std.ct*)_Src), xc((std.ct*)_Src));
        bdh((std.ct*)((nint)_Pdest + 28), aak((std.ct*)((nint)_Src + 28)), xc((std.ct*)((nint)_Src + 28)));
    }

    /// <summary>
    /// Destroys in reverse order: the second string, then the first.
    /// </summary>
    internal static unsafe void asp(std.hr* _Al, OnlineResourcePair* _Ptr) {
        bdi((std.ct*)((nint)_Ptr + 28));
        bdi((std.ct*)_Ptr);
    }

    internal static unsafe OnlineResourcePair* asn(OnlineResourcePair* pointer) {
        return null;
    }

    /// <summary>
    /// Copies element by element through alz, stepping 56 bytes each time.
    /// </summary>
    internal static unsafe OnlineResourcePair* aso(OnlineResourcePair* _First, OnlineResourcePair* _Last, OnlineResourcePair* _Dest, std.hr* _Al, OnlineResourcePair* pointer, std._Nonscalar_ptr_iterator_tag tag) {
        while (_First != _Last) {
            alz(_Al, _Dest, _First);
            _Dest = (OnlineResourcePair*)((nint)_Dest + 56);
            _First = (OnlineResourcePair*)((nint)_First + 56);
        }
        return _Dest;
    }

    /// <summary>
    /// Unwraps the 4-byte iterators to element pointers and hands the range to aqh.
    /// </summary>
    internal static unsafe OnlineResourcePair* apw(std.bf _First, std.bf _Last, OnlineResourcePair* _Ptr, std.hr* _Al) {
        return aqh(*(OnlineResourcePair**)&_First, *(OnlineResourcePair**)&_Last, _Ptr, _Al);
    }

    /// <summary>
    /// Same two-string copy as aof.
    /// </summary>
    internal static unsafe void aog(std.ht* _Alval, CopyResourcesManualPair* _Pdest, CopyResourcesManualPair* _Src) {
        bdh((std.ct*)_Pdest, aak((std.ct*)_Src), xc((std.ct*)_Src));
        bdh((std.ct*)((nint)_Pdest + 28), aak((std.ct*)((nint)_Src + 28)), xc((std.ct*)((nint)_Src + 28)));
    }

    internal static unsafe void ass(std.ht* _Al, CopyResourcesManualPair* _Ptr) {
        bdi((std.ct*)((nint)_Ptr + 28));
        bdi((std.ct*)_Ptr);
    }

    internal static unsafe CopyResourcesManualPair* asq(CopyResourcesManualPair* pointer) {
        return null;
    }

    internal static unsafe CopyResourcesManualPair* asr(CopyResourcesManualPair* _First, CopyResourcesManualPair* _Last, CopyResourcesManualPair* _Dest, std.ht* _Al, CopyResourcesManualPair* pointer, std._Nonscalar_ptr_iterator_tag tag) {
        while (_First != _Last) {
            amd(_Al, _Dest, _First);
            _Dest = (CopyResourcesManualPair*)((nint)_Dest + 56);
            _First = (CopyResourcesManualPair*)((nint)_First + 56);
        }
        return _Dest;
    }

    /// <summary>
    /// Unwraps the iterators and hands the range to aqj, as apw does with aqh.
    /// </summary>
    internal static unsafe CopyResourcesManualPair* apx(std.bg _First, std.bg _Last, CopyResourcesManualPair* _Ptr, std.ht* _Al) {
        return aqj(*(CopyResourcesManualPair**)&_First, *(CopyResourcesManualPair**)&_Last, _Ptr, _Al);
    }

    internal static unsafe void atg(std.hh* _Al, std.ct* _Ptr) {
        bdi(_Ptr);
    }
}
