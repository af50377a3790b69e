/*
 * Declares opaque layouts for the program's records and for the C++ standard-library containers
 * built from them. Each is given only its size, so code can allocate it and reach fields by byte
 * offset. Every offset assumes 4-byte pointers, as in a vector's pointers at 0, 4 and 8. Structs
 * declared without a size hold no state: the shown helpers ignore such allocator arguments, and
 * the tests pass null for them.
 */
using System.Runtime.InteropServices;

// The program's own records, reached only by byte offsets.
[StructLayout(LayoutKind.Sequential, Size = 144)] internal struct FontAssetMap { }
/// <summary>
/// 32 bytes, matching the two 16-byte vectors that follow the key in hc (28 + 32 = 60).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct FontAssetMaps { }
/// <summary>
/// Two 28-byte strings, matching what follows the key in gs (28 + 56 = 84).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 56)] internal struct LanguagePair { }
[StructLayout(LayoutKind.Sequential, Size = 56)] internal struct OnlineResourcePair { }
[StructLayout(LayoutKind.Sequential, Size = 56)] internal struct CopyResourcesManualPair { }
[StructLayout(LayoutKind.Sequential, Size = 88)] internal struct AssetMapOption { }
[StructLayout(LayoutKind.Sequential, Size = 292)] internal struct TextAssetMap { }
[StructLayout(LayoutKind.Sequential, Size = 104)] internal struct LanguagePairDic { }

namespace std
{
    // Strings: wide ct, narrow cj.
    [StructLayout(LayoutKind.Sequential, Size = 28)] internal struct ct { }
    /// <summary>
    /// cj keeps its length 16 bytes in, as aqs reads it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)] internal struct cj { }

    // Vectors of AssetMapOption, FontAssetMap, TextAssetMap, OnlineResourcePair, CopyResourcesManualPair,
    // their iterators, and the allocators of their elements and of ct.
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct db { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct gb { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct gw { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct dl { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct dm { }
    /// <summary>
    /// An iterator is a single 4-byte pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bb { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bc { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct be { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bf { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bg { }
    internal struct hj { }
    internal struct hn { }
    internal struct hp { }
    internal struct hr { }
    internal struct ht { }
    internal struct hh { }

    // map<ct, LanguagePair>, map<ct, LanguagePairDic>, map<ct, FontAssetMaps>, and their tree bases.
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct gq { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct gt { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ha { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct jh { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct jn { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct jv { }
    /// <summary>
    /// A node holds 12 bytes of links, the value, a colour byte and a head flag, rounded up to 4:
    /// 12 + 84 + 2 = 98 becomes 100.
    /// </summary>
    internal struct jg { [StructLayout(LayoutKind.Sequential, Size = 100)] internal struct _Node { } }
    /// <summary>
    /// 12 + 132 + 2 = 146, rounded up to 148.
    /// </summary>
    internal struct jm { [StructLayout(LayoutKind.Sequential, Size = 148)] internal struct _Node { } }
    /// <summary>
    /// 12 + 60 + 2 = 74, rounded up to 76.
    /// </summary>
    internal struct ju { [StructLayout(LayoutKind.Sequential, Size = 76)] internal struct _Node { } }

    // Values of the trees, their pair bases and the pairs handed to insert.
    [StructLayout(LayoutKind.Sequential, Size = 84)] internal struct gs { }
    [StructLayout(LayoutKind.Sequential, Size = 84)] internal struct kv { }
    [StructLayout(LayoutKind.Sequential, Size = 84)] internal struct df { }
    /// <summary>
    /// Key string at 0, then LanguagePairDic at 28.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 132)] internal struct gv { }
    [StructLayout(LayoutKind.Sequential, Size = 132)] internal struct kw { }
    [StructLayout(LayoutKind.Sequential, Size = 132)] internal struct di { }
    /// <summary>
    /// Key string at 0, then vectors at 28 and 44.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 60)] internal struct hc { }

    // Tree iterators (base, const_iterator, iterator) and pair<iterator, bool> with its base.
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ji { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bd { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gr { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct kd { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bk { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gu { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct jw { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bh { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct hb { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kh { }
    /// <summary>
    /// Iterator at 0, bool at 4, padded to 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ki { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ks { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kq { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kt { }

    // Node and value allocators of the trees, and the rest.
    internal struct ka { }
    internal struct kb { }
    internal struct kc { }
    internal struct jd { }
    internal struct jj { }
    internal struct jr { }
    internal struct hd { }
    internal struct hf { }
    internal struct _Container_base0 { }
    internal struct _Nonscalar_ptr_iterator_tag { }
}
