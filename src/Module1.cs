/*
 * Helpers over packed native memory: they copy, assign, destroy and step through ranges of
 * fixed-size records by raw byte offsets, and walk node-based trees. Public-facing wrappers mostly
 * forward their arguments through identity helpers and add an empty tag value from a helper such
 * as apq, which only selects the tag-taking overload that does the work. Vector-shaped objects are
 * read as three element pointers at offsets 0, 4 and 8, and the pointer passed as the allocator
 * sits 12 bytes in. Tree nodes are created with all three links pointing at the tree's head node,
 * and iterators advance by following those links.
 */
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Builds the apl value from _Val, which apk passes through unchanged, and hands it to anz with
    /// the _Where hint. The outcome is written into the caller-supplied result, and that same
    /// pointer is returned.
    /// </summary>
    internal static unsafe std.gr* alt(std.gq* tree, std.gr* result, std.bd _Where, std.df* _Val) {
        anz(tree, result, _Where, apl((std.jh*)tree, apk(_Val)));
        return result;
    }

    /// <summary>
    /// Identity forwarder. The pointer comes back unchanged and nothing is read or copied.
    /// </summary>
    internal static unsafe LanguagePairDic* alu(LanguagePairDic* _Arg) {
        return _Arg;
    }

    internal static unsafe TextAssetMap* alv(std.gw* vector, std.be _First, std.be _Last, TextAssetMap* _Ptr) {
        // Hands the range to apv. The fourth argument is the address 12 bytes into the vector,
        // typed as the allocator pointer apv expects.
        return apv(_First, _Last, _Ptr, (std.hp*)((nint)vector + 12));
    }

    internal static unsafe OnlineResourcePair* alw(std.dl* vector, std.bf _First, std.bf _Last, OnlineResourcePair* _Ptr) {
        return apw(_First, _Last, _Ptr, (std.hr*)((nint)vector + 12));
    }

    internal static unsafe OnlineResourcePair* alx(OnlineResourcePair* _Val) {
        return _Val;
    }

    internal static unsafe OnlineResourcePair* aly(OnlineResourcePair* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Routes _Src through the identity helper aly before aof builds or assigns into _Pdest with
    /// the given allocator.
    /// </summary>
    internal static unsafe void alz(std.hr* _Alval, OnlineResourcePair* _Pdest, OnlineResourcePair* _Src) {
        aof(_Alval, _Pdest, aly(_Src));
    }

    /// <summary>
    /// Same layout rule as alv: the allocator argument is the vector's base address plus 12.
    /// </summary>
    internal static unsafe CopyResourcesManualPair* ama(std.dm* vector, std.bg _First, std.bg _Last, CopyResourcesManualPair* _Ptr) {
        return apx(_First, _Last, _Ptr, (std.ht*)((nint)vector + 12));
    }

    internal static unsafe CopyResourcesManualPair* amb(CopyResourcesManualPair* _Val) {
        return _Val;
    }

    internal static unsafe CopyResourcesManualPair* amc(CopyResourcesManualPair* _Arg) {
        return _Arg;
    }

    internal static unsafe void amd(std.ht* _Alval, CopyResourcesManualPair* _Pdest, CopyResourcesManualPair* _Src) {
        aog(_Alval, _Pdest, amc(_Src));
    }

    /// <summary>
    /// Same shape as alt, but for the std.ha tree. apy forwards _Val unchanged, apz builds from it,
    /// and aoh writes into result.
    /// </summary>
    internal static unsafe std.hb* ame(std.ha* tree, std.hb* result, std.bh _Where, std.hc* _Val) {
        aoh(tree, result, _Where, apz((std.jv*)tree, apy(_Val)));
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool amf(std.hd* _Left, std.hd* _Right) {
        // aqa always returns true, so this always returns false whatever the two arguments hold.
        return !aqa(_Left, _Right);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool amg(std.hf* _Left, std.hf* _Right) {
        // Same as amf: aqb always returns true, so the result is always false.
        return !aqb(_Left, _Right);
    }

    internal static unsafe void amh(FontAssetMap* _First, FontAssetMap* _Last, std.hn* _Al) {
        // apq yields a default tag, and passing it selects the four-argument amh overload that
        // visits every element.
        amh(_First, _Last, _Al, apq(_First, _Last));
    }

    internal static unsafe std.ct* ami(std.gs* _Val) {
        // Reinterprets the pointer as std.ct* without converting or copying the data.
        return (std.ct*)_Val;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool amj(std.ct* _Left, std.ct* _Right) {
        // The ordering test: true only when the anv comparison of _Left against _Right is
        // negative, so equal texts give false.
        return anv(_Left, _Right) < 0;
    }

    internal static unsafe LanguagePair* amk(LanguagePair* _Arg) {
        return _Arg;
    }

    internal static unsafe std.ct* aml(std.hc* _Val) {
        return (std.ct*)_Val;
    }

    internal static unsafe FontAssetMaps* amm(FontAssetMaps* _Arg) {
        return _Arg;
    }

    internal static unsafe void amn(std.ct* _First, std.ct* _Last, std.hh* _Al) {
        // Dispatches through the tag from aqc to the loop overload that uses a 28-byte stride.
        amn(_First, _Last, _Al, aqc(_First, _Last));
    }

    internal static unsafe AssetMapOption* amo(std.db* vector, AssetMapOption* _First, AssetMapOption* _Last, AssetMapOption* _Ptr) {
        // Passes the source range and destination to aqd, with the allocator taken from the
        // vector's base address plus 12.
        return aqd(_First, _Last, _Ptr, (std.hj*)((nint)vector + 12));
    }

    internal static unsafe void amp(AssetMapOption* _First, AssetMapOption* _Last, std.hj* _Al) {
        amp(_First, _Last, _Al, aqe(_First, _Last));
    }

    internal static unsafe FontAssetMap* amr(std.gb* vector, FontAssetMap* _First, FontAssetMap* _Last, FontAssetMap* _Ptr) {
        // Same forwarding as amo, for 144-byte FontAssetMap elements, ending in aqf.
        return aqf(_First, _Last, _Ptr, (std.hn*)((nint)vector + 12));
    }

    internal static unsafe FontAssetMap* ams(FontAssetMap* _First, FontAssetMap* _Last, FontAssetMap* _Dest) {
        // The tag from apq picks the four-argument ams. Only the tag's type matters here, not its
        // value.
        return ams(_First, _Last, _Dest, apq(_First, _Dest));
    }

    internal static unsafe void amu(TextAssetMap* _First, TextAssetMap* _Last, std.hp* _Al) {
        amu(_First, _Last, _Al, aqg(_First, _Last));
    }

    internal static unsafe OnlineResourcePair* amw(std.dl* vector, OnlineResourcePair* _First, OnlineResourcePair* _Last, OnlineResourcePair* _Ptr) {
        return aqh(_First, _Last, _Ptr, (std.hr*)((nint)vector + 12));
    }

    internal static unsafe void amx(OnlineResourcePair* _First, OnlineResourcePair* _Last, std.hr* _Al) {
        amx(_First, _Last, _Al, aqi(_First, _Last));
    }

    internal static unsafe CopyResourcesManualPair* amz(std.dm* vector, CopyResourcesManualPair* _First, CopyResourcesManualPair* _Last, CopyResourcesManualPair* _Ptr) {
        return aqj(_First, _Last, _Ptr, (std.ht*)((nint)vector + 12));
    }

    internal static unsafe void ana(CopyResourcesManualPair* _First, CopyResourcesManualPair* _Last, std.ht* _Al) {
        ana(_First, _Last, _Al, aqk(_First, _Last));
    }

    internal static unsafe std.gs* ane(std.gs* _Val) {
        return _Val;
    }

    internal static unsafe void anf(std.jd* _Alval, std.gs* _Pdest) {
        aob(_Alval, _Pdest);
    }

    internal static unsafe std.ka* anh(std.ka* allocator, std.jd* other) {
        // Returns its own allocator unchanged and ignores other, so the result never depends on
        // the second argument.
        return allocator;
    }

    internal static unsafe std.gv* anj(std.gv* _Val) {
        return _Val;
    }

    internal static unsafe void ank(std.jj* _Alval, std.gv* _Pdest) {
        aoe(_Alval, _Pdest);
    }

    internal static unsafe std.kb* anm(std.kb* allocator, std.jj* other) {
        return allocator;
    }

    internal static unsafe std.hc* ano(std.hc* _Val) {
        return _Val;
    }

    internal static unsafe void anp(std.jr* _Alval, std.hc* _Pdest) {
        aoj(_Alval, _Pdest);
    }

    internal static unsafe std.kc* anr(std.kc* allocator, std.jr* other) {
        return allocator;
    }

    internal static unsafe int anv(std.ct* text, std.ct* _Right) {
        // Compares the whole of text against _Right. It starts at offset 0 and uses the length
        // stored 16 bytes into text, taking aak(_Right) as the character pointer and xc(_Right) as
        // the count.
        return anv(text, 0u, *(uint*)((nint)text + 16), aak(_Right), xc(_Right));
    }

    internal static unsafe void anx(std.hn* allocator, FontAssetMap* _Ptr, FontAssetMap* _Val) {
        // The allocator argument is ignored; the assignment is done by aqs alone.
        aqs(_Ptr, _Val);
    }

    internal static unsafe std.jg._Node* aoa(std.jh* tree) {
        // Requests one node from the allocator stored 12 bytes into the tree.
        std.jg._Node* node = ajd((std.ka*)((nint)tree + 12), 1u);
        // The tree's head node pointer sits 4 bytes in. The new node's three links are set to it
        // so that it starts detached, and its two flag fields are cleared.
        std.jg._Node* head = *(std.jg._Node**)((nint)tree + 4);
        *agb(node) = head;
        *aiy(node) = head;
        *aiz(node) = head;
        *aiw(node) = 0;
        *aix(node) = 0;
        return node;
    }

    internal static unsafe void aob(std.jd* allocator, std.gs* _Ptr) {
        // The allocator is not used. The object is destroyed in place through aqu and its memory
        // is not released.
        aqu(_Ptr);
    }

    internal static unsafe std.jm._Node* aod(std.jn* tree) {
        // Same node setup as aoa, for the std.jn tree: one node from the allocator at offset 12,
        // with links aimed at the head read from offset 4.
        std.jm._Node* node = ajs((std.kb*)((nint)tree + 12), 1u);
        std.jm._Node* head = *(std.jm._Node**)((nint)tree + 4);
        *agm(node) = head;
        *ajm(node) = head;
        *ajn(node) = head;
        *ajk(node) = 0;
        *ajl(node) = 0;
        return node;
    }

    internal static unsafe void aoe(std.jj* allocator, std.gv* _Ptr) {
        aqx(_Ptr);
    }

    internal static unsafe std.ju._Node* aoi(std.jv* tree) {
        // Same node setup again, for the std.jv tree, using the accessors for its node type.
        std.ju._Node* node = aki((std.kc*)((nint)tree + 12), 1u);
        std.ju._Node* head = *(std.ju._Node**)((nint)tree + 4);
        *ahx(node) = head;
        *akd(node) = head;
        *ake(node) = head;
        *akb(node) = 0;
        *akc(node) = 0;
        return node;
    }

    internal static unsafe void aoj(std.jr* allocator, std.hc* _Ptr) {
        aqy(_Ptr);
    }

    internal static unsafe int anv(std.ct* text, uint _Off, uint _N0, char* _Ptr, uint _Count) {
        // The stored length of text is read from byte offset 16.
        uint size = *(uint*)((nint)text + 16);
        // An offset past the end goes to aey. The code below still relies on size - _Off not
        // wrapping around.
        if (size < _Off) {
            aey(text);
        }
        // Clamps _N0 so that the compared span does not run past the end of text.
        if (size - _Off < _N0) {
            _N0 = size - _Off;
        }
        // Only the shorter of the two lengths is passed to uj; the lengths themselves decide the
        // result when that prefix matches.
        uint compareCount = _N0 < _Count ? _N0 : _Count;
        int compared = uj(aak(text) + _Off, _Ptr, compareCount);
        if (compared != 0) {
            return compared;
        }
        // Example: size 10, _Off 3, _N0 20 is clamped to 7. With _Count 5, compareCount is 5; if
        // uj returns 0, 7 is neither less than nor equal to 5, so the result is 1.
        if (_N0 < _Count) {
            return -1;
        }
        return _N0 == _Count ? 0 : 1;
    }

    internal static unsafe std.gr* aok(std.gr* iterator) {
        // Advances the iterator in place by treating it as std.bd and calling aol, then returns
        // the same pointer.
        aol((std.bd*)iterator);
        return iterator;
    }

    internal static unsafe std.bd* age(std.bd* iterator) {
        // Resets the iterator so that its node pointer becomes null.
        aje((std.ji*)iterator);
        return iterator;
    }

    internal static unsafe std.bd* aol(std.bd* iterator) {
        aou((std.ji*)iterator);
        return iterator;
    }

    internal static unsafe std.kh* aom(std.kh* pair, std.gr* _Val1, bool* _Val2) {
        // Stores the iterator and the bool, each forwarded unchanged, into the pair through aov.
        aov((std.kr*)pair, aqz(_Val1), ara(_Val2));
        return pair;
    }

    internal static unsafe std.ct* aoo(std.jm._Node* _Pnode) {
        // Returns the value held by the node as std.ct*. ajo reaches the value and aqv
        // reinterprets it.
        return aqv(ajo(_Pnode));
    }

    internal static unsafe std.gu* aop(std.gu* iterator) {
        aox((std.bk*)iterator);
        return iterator;
    }

    internal static unsafe std.ki* aoq(std.ki* pair, std.gu* _Val1, bool* _Val2) {
        // Same as aom, for the std.ki pair and the std.gu iterator, through aoy.
        aoy((std.ks*)pair, arb(_Val1), ara(_Val2));
        return pair;
    }

    internal static unsafe std.bh* aia(std.bh* iterator) {
        akj((std.jw*)iterator);
        return iterator;
    }

    internal static unsafe std.bh* aos(std.bh* iterator) {
        apb((std.jw*)iterator);
        return iterator;
    }

    internal static unsafe uint aot(std.gq* tree) {
        // The std.jd* handed to apd is the address 13 bytes into the tree, so the result is apd's
        // fixed limit. apd ignores that argument.
        return apd((std.jd*)((nint)tree + 13));
    }

    internal static unsafe std.ji* aje(std.ji* iterator) {
        *(std.jg._Node**)iterator = null;
        return iterator;
    }

    internal static unsafe std.ji* aou(std.ji* iterator) {
        // In-order successor step. A nonzero aix flag marks a boundary node that the walk must not
        // descend into.
        std.jg._Node** current = (std.jg._Node**)iterator;
        // If the current node itself has the flag set, the walk simply moves along its aiz link.
        if (*aix(*current) != 0) {
            *current = *aiz(*current);
        } else if (*aix(*agb(*current)) == 0) {
            *current = aja(*agb(*current));
        } else {
            std.jg._Node* parent;
            // Otherwise the walk climbs through aiy parents as long as it came up from the agb
            // side and the parent is not a flagged node.
            while (*aix(parent = *aiy(*current)) == 0 && *current == *agb(parent)) {
                *current = parent;
            }
            // current entered this branch unflagged and only ever takes unflagged parents, so this
            // check holds and the walk ends on the parent where the climb stopped.
            if (*aix(*current) == 0) {
                *current = parent;
            }
        }
        return iterator;
    }

    internal static unsafe uint aow(std.gt* tree) {
        // Same as aot: the limit comes from ape, and the argument is the tree address plus 13.
        return ape((std.jj*)((nint)tree + 13));
    }

    internal static unsafe std.bk* aox(std.bk* iterator) {
        // Steps the iterator to its successor with apf and returns the same pointer.
        apf((std.kd*)iterator);
        return iterator;
    }

    internal static unsafe uint aoz(std.ha* tree) {
        // Returns apg's fixed limit. The argument is the tree address plus 13.
        return apg((std.jr*)((nint)tree + 13));
    }

    internal static unsafe std.hb* apa(std.hb* iterator) {
        aos((std.bh*)iterator);
        return iterator;
    }

    internal static unsafe std.jw* akj(std.jw* iterator) {
        *(std.ju._Node**)iterator = null;
        return iterator;
    }

    internal static unsafe std.jw* apb(std.jw* iterator) {
        // Same successor logic as aou, for std.ju nodes: akc is the flag, ake the link taken from
        // a flagged node, ahx the side whose neighbor akf descends into, and akd the climb link.
        std.ju._Node** current = (std.ju._Node**)iterator;
        if (*akc(*current) != 0) {
            *current = *ake(*current);
        } else if (*akc(*ahx(*current)) == 0) {
            *current = akf(*ahx(*current));
        } else {
            std.ju._Node* parent;
            while (*akc(parent = *akd(*current)) == 0 && *current == *ahx(parent)) {
                *current = parent;
            }
            if (*akc(*current) == 0) {
                *current = parent;
            }
        }
        return iterator;
    }

    internal static unsafe std.kq* apc(std.kq* pair, std.hb* _Val1, bool* _Val2) {
        // Same pair construction as aom, for std.kq, through aph.
        aph((std.kt*)pair, ard(_Val1), ara(_Val2));
        return pair;
    }

    /// <summary>
    /// Upper bound on how many tree nodes can be allocated. The fixed value corresponds to the
    /// largest 32-bit byte count divided by the 84-byte size of a value, and the guard never lets it
    /// fall below 1.
    /// </summary>
    internal static unsafe uint apd(std.jd* allocator) {
        uint maxCount = 51130563u;
        return 0u < maxCount ? maxCount : 1u;
    }

    internal static unsafe uint ape(std.jj* allocator) {
        // Same shape as apd with a different fixed constant. The 1 fallback only applies if the
        // constant is zero, so the constant is what gets returned.
        uint maxCount = 32537631u;
        return 0u < maxCount ? maxCount : 1u;
    }

    internal static unsafe std.kd* apf(std.kd* iterator) {
        // Successor step for std.jm nodes, mirroring aou: ajl is the flag, ajn the link taken from
        // a flagged node, agm the side ajp descends into, and ajm the climb link.
        std.jm._Node** current = (std.jm._Node**)iterator;
        if (*ajl(*current) != 0) {
            *current = *ajn(*current);
        } else if (*ajl(*agm(*current)) == 0) {
            *current = ajp(*agm(*current));
        } else {
            std.jm._Node* parent;
            while (*ajl(parent = *ajm(*current)) == 0 && *current == *agm(parent)) {
                *current = parent;
            }
            if (*ajl(*current) == 0) {
                *current = parent;
            }
        }
        return iterator;
    }

    internal static unsafe uint apg(std.jr* allocator) {
        // Same guarded-constant pattern as apd and ape.
        uint maxCount = 71582788u;
        return 0u < maxCount ? maxCount : 1u;
    }

    internal static unsafe std.ct* api(std.ct* _Arg) {
        return _Arg;
    }

    internal static unsafe LanguagePair* apj(LanguagePair* _Arg) {
        return _Arg;
    }

    internal static unsafe std.df* apk(std.df* _Arg) {
        return _Arg;
    }

    internal static unsafe std.di* apm(std.di* _Arg) {
        return _Arg;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag apq(FontAssetMap* first, FontAssetMap* second) {
        // Returns an empty tag. Callers use it only for its type, to reach an overload.
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe FontAssetMap* alo(FontAssetMap* _First, FontAssetMap* _Last, FontAssetMap* _Dest, std._Nonscalar_ptr_iterator_tag tag) {
        // Copy-assigns each source element onto an existing destination element, stepping both by
        // 144 bytes. Example: 3 elements leave _Dest 432 bytes past where it began.
        while (_First != _Last) {
            are(_Dest, _First);
            _Dest = (FontAssetMap*)((nint)_Dest + 144);
            _First = (FontAssetMap*)((nint)_First + 144);
        }
        // The returned pointer is one past the last element written; an empty range returns _Dest
        // unchanged.
        return _Dest;
    }

    internal static unsafe FontAssetMap* apr(FontAssetMap* _First, FontAssetMap* _Last, FontAssetMap* _Dest, std.hn* _Al) {
        // Forwards to arw with the allocator and the tag from apq.
        return arw(_First, _Last, _Dest, _Al, apq(_First, _Dest));
    }

    internal static unsafe FontAssetMap* aps(FontAssetMap* _Arg) {
        return _Arg;
    }

    internal static unsafe FontAssetMap* apu(FontAssetMap* _Arg) {
        return _Arg;
    }

    internal static unsafe std.hc* apy(std.hc* _Arg) {
        return _Arg;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aqa(std.hd* first, std.hd* second) {
        // Ignores both arguments and always reports true.
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aqb(std.hf* first, std.hf* second) {
        return true;
    }

    internal static unsafe void amh(FontAssetMap* _First, FontAssetMap* _Last, std.hn* _Al, std._Nonscalar_ptr_iterator_tag tag) {
        // Hands every 144-byte element in the range to ase with the allocator. Nothing happens
        // when _First equals _Last.
        while (_First != _Last) {
            ase(_Al, _First);
            _First = (FontAssetMap*)((nint)_First + 144);
        }
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag aqc(std.ct* first, std.ct* second) {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe void amn(std.ct* _First, std.ct* _Last, std.hh* _Al, std._Nonscalar_ptr_iterator_tag tag) {
        // Same visit loop with a 28-byte stride, calling asf on each element.
        while (_First != _Last) {
            asf(_Al, _First);
            _First = (std.ct*)((nint)_First + 28);
        }
    }

    internal static unsafe AssetMapOption* aqd(AssetMapOption* _First, AssetMapOption* _Last, AssetMapOption* _Dest, std.hj* _Al) {
        // Passes asg(_First), which is always null, and the tag from aqe along to ash.
        return ash(_First, _Last, _Dest, _Al, asg(_First), aqe(_First, _Dest));
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag aqe(AssetMapOption* first, AssetMapOption* second) {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe void amp(AssetMapOption* _First, AssetMapOption* _Last, std.hj* _Al, std._Nonscalar_ptr_iterator_tag tag) {
        // Visits each AssetMapOption in 88-byte steps, calling asi on it.
        while (_First != _Last) {
            asi(_Al, _First);
            _First = (AssetMapOption*)((nint)_First + 88);
        }
    }

    internal static unsafe FontAssetMap* aqf(FontAssetMap* _First, FontAssetMap* _Last, FontAssetMap* _Dest, std.hn* _Al) {
        // Forwards to ask with asj(_First) and the apq tag.
        return ask(_First, _Last, _Dest, _Al, asj(_First), apq(_First, _Dest));
    }

    /// <summary>
    /// Same assignment loop as alo, but each source element is passed through aps first.
    /// </summary>
    internal static unsafe FontAssetMap* ams(FontAssetMap* _First, FontAssetMap* _Last, FontAssetMap* _Dest, std._Nonscalar_ptr_iterator_tag tag) {
        while (_First != _Last) {
            are(_Dest, aps(_First));
            _Dest = (FontAssetMap*)((nint)_Dest + 144);
            _First = (FontAssetMap*)((nint)_First + 144);
        }
        return _Dest;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag aqg(TextAssetMap* first, TextAssetMap* second) {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe void amu(TextAssetMap* _First, TextAssetMap* _Last, std.hp* _Al, std._Nonscalar_ptr_iterator_tag tag) {
        // Visits each TextAssetMap in 292-byte steps, calling asm on it.
        while (_First != _Last) {
            asm(_Al, _First);
            _First = (TextAssetMap*)((nint)_First + 292);
        }
    }

    internal static unsafe OnlineResourcePair* aqh(OnlineResourcePair* _First, OnlineResourcePair* _Last, OnlineResourcePair* _Dest, std.hr* _Al) {
        // Forwards to aso with asn(_First) and the aqi tag.
        return aso(_First, _Last, _Dest, _Al, asn(_First), aqi(_First, _Dest));
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag aqi(OnlineResourcePair* first, OnlineResourcePair* second) {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe void amx(OnlineResourcePair* _First, OnlineResourcePair* _Last, std.hr* _Al, std._Nonscalar_ptr_iterator_tag tag) {
        // Visits each OnlineResourcePair in 56-byte steps, calling asp on it.
        while (_First != _Last) {
            asp(_Al, _First);
            _First = (OnlineResourcePair*)((nint)_First + 56);
        }
    }

    internal static unsafe CopyResourcesManualPair* aqj(CopyResourcesManualPair* _First, CopyResourcesManualPair* _Last, CopyResourcesManualPair* _Dest, std.ht* _Al) {
        // Forwards to asr with asq(_First) and the aqk tag.
        return asr(_First, _Last, _Dest, _Al, asq(_First), aqk(_First, _Dest));
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag aqk(CopyResourcesManualPair* first, CopyResourcesManualPair* second) {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe void ana(CopyResourcesManualPair* _First, CopyResourcesManualPair* _Last, std.ht* _Al, std._Nonscalar_ptr_iterator_tag tag) {
        // Visits each CopyResourcesManualPair in 56-byte steps, calling ass on it.
        while (_First != _Last) {
            ass(_Al, _First);
            _First = (CopyResourcesManualPair*)((nint)_First + 56);
        }
    }

    internal static unsafe sbyte* aql(sbyte* _Arg) {
        return _Arg;
    }

    internal static unsafe std.gs* aqm(std.gs* _Arg) {
        return _Arg;
    }

    internal static unsafe void aqn(std.jd* _Alval, std.gs* _Pdest, std.gs* _Src) {
        // Assigns or constructs into _Pdest through ast, with _Src forwarded unchanged by aqm.
        ast(_Alval, _Pdest, aqm(_Src));
    }

    internal static unsafe std.gv* aqo(std.gv* _Arg) {
        return _Arg;
    }

    internal static unsafe void aqp(std.jj* _Alval, std.gv* _Pdest, std.gv* _Src) {
        // Same forwarding as aqn, for std.gv through asu.
        asu(_Alval, _Pdest, aqo(_Src));
    }

    internal static unsafe std.hc* aqq(std.hc* _Arg) {
        return _Arg;
    }

    internal static unsafe void aqr(std.jr* _Alval, std.hc* _Pdest, std.hc* _Src) {
        // Same forwarding for std.hc through asv.
        asv(_Alval, _Pdest, aqq(_Src));
    }

    internal static unsafe std.kh* aqt(std.kh* pair, std.gr* _Val1, bool* _Val2) {
        // Same body as aom.
        aov((std.kr*)pair, aqz(_Val1), ara(_Val2));
        return pair;
    }

    internal static unsafe void aqu(std.gs* _Ptr) {
        // Passing flags 0 means arf destroys the object in place and does not free it.
        arf(_Ptr, 0u);
    }

    internal static unsafe std.ct* aqv(std.gv* _Val) {
        return (std.ct*)_Val;
    }

    internal static unsafe std.ki* aqw(std.ki* pair, std.gu* _Val1, bool* _Val2) {
        // Same body as aoq.
        aoy((std.ks*)pair, arb(_Val1), ara(_Val2));
        return pair;
    }

    internal static unsafe void aqx(std.gv* _Ptr) {
        // Destroys in place with flags 0, so arg does not delete the memory.
        arg(_Ptr, 0u);
    }

    internal static unsafe void aqy(std.hc* _Ptr) {
        // Destroys in place with flags 0, so arh does not delete the memory.
        arh(_Ptr, 0u);
    }

    internal static unsafe std.gr* aqz(std.gr* _Arg) {
        return _Arg;
    }

    internal static unsafe bool* ara(bool* _Arg) {
        return _Arg;
    }

    internal static unsafe std.gu* arb(std.gu* _Arg) {
        return _Arg;
    }

    internal static unsafe std.kq* arc(std.kq* pair, std.hb* _Val1, bool* _Val2) {
        // Same body as apc.
        aph((std.kt*)pair, ard(_Val1), ara(_Val2));
        return pair;
    }

    internal static unsafe std.hb* ard(std.hb* _Arg) {
        return _Arg;
    }

    internal static unsafe FontAssetMap* are(FontAssetMap* map, FontAssetMap* source) {
        // Assigns field by field in the 144-byte layout. The leading std.ct is assigned through
        // bdf.
        bdf((std.ct*)map, (std.ct*)source);
        // Three std.cj members at offsets 28, 56 and 84 are assigned through bdd.
        bdd((std.cj*)((nint)map + 28), (std.cj*)((nint)source + 28));
        bdd((std.cj*)((nint)map + 56), (std.cj*)((nint)source + 56));
        bdd((std.cj*)((nint)map + 84), (std.cj*)((nint)source + 84));
        *(byte*)((nint)map + 112) = *(byte*)((nint)source + 112);
        // The AssetMapOption vector at offset 116 is assigned element-wise through arm.
        arm((std.db*)((nint)map + 116), (std.db*)((nint)source + 116));
        *(long*)((nint)map + 136) = *(long*)((nint)source + 136);
        return map;
    }

    /// <summary>
    /// Destroys the object. The low bit of flags also frees its memory; callers here pass 0, so they
    /// destroy in place only.
    /// </summary>
    internal static unsafe void* arf(std.gs* target, uint flags) {
        ari(target);
        if ((flags & 1u) != 0u) {
            delete(target);
        }
        return target;
    }

    internal static unsafe void* arg(std.gv* target, uint flags) {
        // Same destroy-then-maybe-delete pattern as arf, with arj doing the destruction.
        arj(target);
        if ((flags & 1u) != 0u) {
            delete(target);
        }
        return target;
    }

    internal static unsafe void* arh(std.hc* target, uint flags) {
        // Same pattern as arf, with zy called first.
        zy(target);
        if ((flags & 1u) != 0u) {
            delete(target);
        }
        return target;
    }

    internal static unsafe void ari(std.gs* target) {
        // Reinterprets the object as std.kv and passes it to ark.
        ark((std.kv*)target);
    }

    internal static unsafe void arj(std.gv* target) {
        // Reinterprets the object as std.gv's counterpart std.kw and passes it to arl.
        arl((std.kw*)target);
    }

    internal static unsafe std.db* arm(std.db* vector, std.db* _Right) {
        // Assigning a vector to itself is a no-op.
        if (vector != _Right) {
            // The vector is read as three AssetMapOption pointers at offsets 0, 4 and 8. The
            // elements are 88 bytes wide, which is the scale used below.
            AssetMapOption** first = (AssetMapOption**)vector;
            AssetMapOption** last = (AssetMapOption**)((nint)vector + 4);
            AssetMapOption** end = (AssetMapOption**)((nint)vector + 8);
            AssetMapOption** rightFirst = (AssetMapOption**)_Right;
            AssetMapOption** rightLast = (AssetMapOption**)((nint)_Right + 4);
            axu((std._Container_base0*)vector);
            // When xp gives 0 for _Right, everything goes to arn and no element is copied.
            if (xp(_Right) == 0u) {
                arn(vector);
            } else if (xp(_Right) <= xp(vector)) {
                // If xp(_Right) is not larger than xp(vector), atd assigns _Right's elements over
                // the front of the existing storage. afi receives the leftover tail, and last is
                // set to first plus count × 88. Example: 5 held and 3 incoming gives afi two
                // elements and moves last to first + 264.
                AssetMapOption* newLast = atd(*rightFirst, *rightLast, *first);
                afi(vector, newLast, *last);
                *last = (AssetMapOption*)((nint)(*first) + (nint)(xp(_Right) * 88u));
            } else if (xp(_Right) <= afg(vector)) {
                // If the incoming count exceeds xp(vector) but not afg(vector), the first
                // xp(vector) elements are assigned in place and amo builds the remainder starting
                // at *last. Example: 2 held and 5 incoming with afg 8 puts middle 176 bytes into
                // _Right.
                AssetMapOption* middle = (AssetMapOption*)((nint)(*rightFirst) + (nint)(xp(vector) * 88u));
                atd(*rightFirst, middle, *first);
                *last = amo(vector, middle, *rightLast, *last);
            } else {
                // Otherwise, any existing storage is passed to afi and then to afl. The count
                // given to afl is the span from first to end divided by 88.
                if (*first != null) {
                    afi(vector, *first, *last);
                    afl((std.hj*)((nint)vector + 12), *first, (uint)(((nint)(*end) - (nint)(*first)) / 88));
                }
                // Elements are built from _Right only when aau reports success for the requested
                // count.
                if (aau(vector, xp(_Right))) {
                    *last = amo(vector, *rightFirst, *rightLast, *first);
                }
            }
        }
        return vector;
    }

    internal static unsafe void arq(std.jd* _Alval, std.gs* _Pdest, std.df* _Src) {
        // Forwards the std.df source, unchanged by apk, to atn.
        atn(_Alval, _Pdest, apk(_Src));
    }

    internal static unsafe void arr(std.jj* _Alval, std.gv* _Pdest, std.di* _Src) {
        // Forwards the std.di source, unchanged by apm, to ato.
        ato(_Alval, _Pdest, apm(_Src));
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag ars(std.bb* iterator, AssetMapOption** pointer) {
        // Returns an empty tag for a vector iterator and element pointer. ars through asb differ
        // only in their parameter types.
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag aru(std.bc* iterator, FontAssetMap** pointer) {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag arx(std.be* iterator, TextAssetMap** pointer) {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag arz(std.bf* iterator, OnlineResourcePair** pointer) {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag asb(std.bg* iterator, CopyResourcesManualPair** pointer) {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe void asd(std.jr* _Alval, std.hc* _Pdest, std.hc* _Src) {
        // Same as aqr, except that the source goes through apy.
        asv(_Alval, _Pdest, apy(_Src));
    }

    internal static unsafe void ase(std.hn* _Alval, FontAssetMap* _Pdest) {
        // Forwards the element to ati with the allocator.
        ati(_Alval, _Pdest);
    }

    internal static unsafe void asf(std.hh* _Alval, std.ct* _Pdest) {
        // Forwards the element to atg with the allocator.
        atg(_Alval, _Pdest);
    }

    internal static unsafe AssetMapOption* asg(AssetMapOption* pointer) {
        // Always null, whatever pointer it is given.
        return null;
    }
}
