internal unsafe partial class Module1
{
    /// <summary>
    /// Node links sit ahead of the value. Offset 0 is the left child, 4 the parent and 8 the right
    /// child, as bdr and the rotations use them, and the value starts at 12. On the head node,
    /// offset 0 holds the leftmost node.
    /// </summary>
    internal static unsafe std.jg._Node** agb(std.jg._Node* node) {
        return (std.jg._Node**)node;
    }

    /// <summary>
    /// Parent link. On the head it holds the root, which is why rotations rewrite the head's link
    /// when they move the root.
    /// </summary>
    internal static unsafe std.jg._Node** aiy(std.jg._Node* node) {
        return (std.jg._Node**)((nint)node + 4);
    }

    /// <summary>
    /// Right link. On the head it holds the rightmost node.
    /// </summary>
    internal static unsafe std.jg._Node** aiz(std.jg._Node* node) {
        return (std.jg._Node**)((nint)node + 8);
    }

    /// <summary>
    /// Colour byte, placed right after the 84-byte value that starts at 12 (12 + 84 = 96).
    /// </summary>
    internal static unsafe sbyte* aiw(std.jg._Node* node) {
        return (sbyte*)((nint)node + 96);
    }

    /// <summary>
    /// A nonzero value marks the head. New nodes point all three links at the head, so searches and
    /// walks stop when this byte is set.
    /// </summary>
    internal static unsafe sbyte* aix(std.jg._Node* node) {
        return (sbyte*)((nint)node + 97);
    }

    internal static unsafe std.jm._Node** agm(std.jm._Node* node) {
        return (std.jm._Node**)node;
    }

    internal static unsafe std.jm._Node** ajm(std.jm._Node* node) {
        return (std.jm._Node**)((nint)node + 4);
    }

    internal static unsafe std.jm._Node** ajn(std.jm._Node* node) {
        return (std.jm._Node**)((nint)node + 8);
    }

    /// <summary>
    /// Colour at 12 + 132 = 144 and head flag at 145. This is the same scheme as aiw and aix, for
    /// the larger jm value.
    /// </summary>
    internal static unsafe sbyte* ajk(std.jm._Node* node) {
        return (sbyte*)((nint)node + 144);
    }

    internal static unsafe sbyte* ajl(std.jm._Node* node) {
        return (sbyte*)((nint)node + 145);
    }

    internal static unsafe std.ju._Node** ahx(std.ju._Node* node) {
        return (std.ju._Node**)node;
    }

    internal static unsafe std.ju._Node** akd(std.ju._Node* node) {
        return (std.ju._Node**)((nint)node + 4);
    }

    internal static unsafe std.ju._Node** ake(std.ju._Node* node) {
        return (std.ju._Node**)((nint)node + 8);
    }

    /// <summary>
    /// Colour at 12 + 60 = 72 and head flag at 73 in a ju node.
    /// </summary>
    internal static unsafe sbyte* akb(std.ju._Node* node) {
        return (sbyte*)((nint)node + 72);
    }

    internal static unsafe sbyte* akc(std.ju._Node* node) {
        return (sbyte*)((nint)node + 73);
    }

    /// <summary>
    /// Follows right links until the next one is the head, returning the rightmost node under node.
    /// If node's right link already reaches the head, node is returned as it is.
    /// </summary>
    internal static unsafe std.jg._Node* aja(std.jg._Node* node) {
        while (*aix(*aiz(node)) == 0) {
            node = *aiz(node);
        }
        return node;
    }

    /// <summary>
    /// The allocator argument is not used. The request is _Count nodes of 100 bytes each, so a
    /// single node asks for 100 bytes.
    /// </summary>
    internal static unsafe std.jg._Node* ajd(std.ka* allocator, uint _Count) {
        return (std.jg._Node*)@new(_Count * 100u);
    }

    internal static unsafe std.jm._Node* ajp(std.jm._Node* node) {
        while (*ajl(*ajn(node)) == 0) {
            node = *ajn(node);
        }
        return node;
    }

    /// <summary>
    /// 148 bytes per jm node; the allocator is not used.
    /// </summary>
    internal static unsafe std.jm._Node* ajs(std.kb* allocator, uint _Count) {
        return (std.jm._Node*)@new(_Count * 148u);
    }

    internal static unsafe std.ju._Node* akf(std.ju._Node* node) {
        while (*akc(*ake(node)) == 0) {
            node = *ake(node);
        }
        return node;
    }

    /// <summary>
    /// 76 bytes per ju node; the allocator is not used.
    /// </summary>
    internal static unsafe std.ju._Node* aki(std.kc* allocator, uint _Count) {
        return (std.ju._Node*)@new(_Count * 76u);
    }

    /// <summary>
    /// The value begins just past the three 4-byte links.
    /// </summary>
    internal static unsafe std.gv* ajo(std.jm._Node* _Pnode) {
        return (std.gv*)((nint)_Pnode + 12);
    }

    /// <summary>
    /// Makes a node with aoa, then arq copy-constructs _Val into the node's value at offset 12. The
    /// node is not linked into the tree yet, so the caller still has to insert it, as anz does.
    /// </summary>
    internal static unsafe std.jg._Node* apl(std.jh* tree, std.df* _Val) {
        std.jg._Node* node = aoa(tree);
        arq((std.jd*)((nint)tree + 13), (std.gs*)((nint)node + 12), _Val);
        return node;
    }

    /// <summary>
    /// Same for the ju tree: aoi makes the node and asd copies the 60-byte value into it.
    /// </summary>
    internal static unsafe std.ju._Node* apz(std.jv* tree, std.hc* _Val) {
        std.ju._Node* node = aoi(tree);
        asd((std.jr*)((nint)tree + 13), (std.hc*)((nint)node + 12), _Val);
        return node;
    }

    /// <summary>
    /// Inserts node by its key. _Where is only a hint: the descent from the root finds the same
    /// place. An equal key keeps the element already there, and node is destroyed and freed.
    /// </summary>
    internal static unsafe std.gr* anz(std.gq* tree, std.gr* result, std.bd _Where, std.jg._Node* node) {
        // Offset 4 of the tree holds the head node; bdr raises the element count at offset 8.
        std.jg._Node* head = *(std.jg._Node**)((nint)tree + 4);
        std.jg._Node* wherenode = head;
        bool addleft = true;
        // Descends from the root, going left when the new key is less than the node's key (amj on
        // the two keys) and right otherwise, so equal keys go right. If the root link is already
        // the head, the loop never runs and wherenode stays the head.
        for (std.jg._Node* trynode = *aiy(head); *aix(trynode) == 0; trynode = addleft ? *agb(trynode) : *aiz(trynode)) {
            wherenode = trynode;
            addleft = amj(ami((std.gs*)((nint)node + 12)), ami((std.gs*)((nint)trynode + 12)));
        }
        // Equal keys went right, so only the in-order predecessor of the insertion point can hold
        // an equal key. Example: with b at the root and d as its right child, inserting c ends
        // left of d; previous steps back to b, b < c, so c is linked. Inserting d again ends right
        // of d; previous is d, and since d < d fails, the insert is refused.
        std.jg._Node* previous = wherenode;
        if (addleft) {
            // If wherenode is the leftmost node, there is no predecessor and the key is a new
            // minimum, so it is linked without a check. For an empty tree this relies on the
            // head's left link being the head itself.
            if (wherenode == *agb(head)) {
                return bdr(tree, result, true, wherenode, node);
            }
            // Steps previous back to its in-order predecessor through the iterator decrement.
            aou((std.ji*)&previous);
        }
        // Only previous < node proves the key is new.
        if (amj(ami((std.gs*)((nint)previous + 12)), ami((std.gs*)((nint)node + 12)))) {
            return bdr(tree, result, addleft, wherenode, node);
        }
        // anf tears down the value copied into node, using the value allocator at tree + 13.
        // result then points at the element already stored, and the count is left unchanged.
        anf((std.jd*)((nint)tree + 13), (std.gs*)((nint)node + 12));
        delete(node);
        *(std.jg._Node**)result = previous;
        return result;
    }

    /// <summary>
    /// Links node under _Wherenode, keeping the head's root, leftmost and rightmost links, then
    /// restores the red-black rules (red 0, black 1) from node up; the root ends black.
    /// </summary>
    internal static unsafe std.gr* bdr(std.gq* tree, std.gr* result, bool _Addleft, std.jg._Node* _Wherenode, std.jg._Node* node) {
        std.jg._Node* head = *(std.jg._Node**)((nint)tree + 4);
        // Raises the element count at tree + 8.
        ++*(uint*)((nint)tree + 8);
        *aiy(node) = _Wherenode;
        // The first node becomes the root and also both extremes recorded in the head.
        if (_Wherenode == head) {
            *aiy(head) = node;
            *agb(head) = node;
            *aiz(head) = node;
        } else if (_Addleft) {
            *agb(_Wherenode) = node;
            // A new left child of the leftmost node becomes the new leftmost; the mirrored test
            // below keeps the rightmost link current.
            if (_Wherenode == *agb(head)) {
                *agb(head) = node;
            }
        } else {
            *aiz(_Wherenode) = node;
            if (_Wherenode == *aiz(head)) {
                *aiz(head) = node;
            }
        }
        // Loops while the parent is red (colour 0). The root's parent is the head, so the head
        // must read as black for the loop to stop at the root. A red parent is never the root,
        // which ends black, so grandparent is always a real node.
        for (std.jg._Node* pnode = node; *aiw(*aiy(pnode)) == 0; ) {
            std.jg._Node* parent = *aiy(pnode);
            std.jg._Node* grandparent = *aiy(parent);
            bool left = parent == *agb(grandparent);
            std.jg._Node* uncle = left ? *aiz(grandparent) : *agb(grandparent);
            // Red uncle: recolour parent and uncle black and the grandparent red, then continue
            // two levels up. Empty children are the head and read as black, so they take the
            // rotation branch.
            if (*aiw(uncle) == 0) {
                *aiw(parent) = 1;
                *aiw(uncle) = 1;
                *aiw(grandparent) = 0;
                pnode = grandparent;
            } else {
                // Inner child: rotate at the parent first so the red pair lies on the outside.
                // pnode then becomes the former parent, now the lower of the two.
                if (pnode == (left ? *aiz(parent) : *agb(parent))) {
                    pnode = parent;
                    if (left) {
                        bds(tree, pnode);
                    } else {
                        bdt(tree, pnode);
                    }
                }
                *aiw(*aiy(pnode)) = 1;
                *aiw(grandparent) = 0;
                // Rotating the grandparent the other way lifts the now-black parent into its
                // place, so the loop condition fails on the next check.
                if (left) {
                    bdt(tree, grandparent);
                } else {
                    bds(tree, grandparent);
                }
            }
        }
        *aiw(*aiy(head)) = 1;
        *(std.jg._Node**)result = node;
        return result;
    }

    /// <summary>
    /// Left rotation at _Wherenode. Its right child pnode takes its place, _Wherenode becomes
    /// pnode's left child, and pnode's old left subtree moves across. In-order sequence is
    /// unchanged, so the head's leftmost and rightmost links stay valid.
    /// </summary>
    internal static unsafe void bds(std.gq* tree, std.jg._Node* _Wherenode) {
        std.jg._Node* head = *(std.jg._Node**)((nint)tree + 4);
        std.jg._Node* pnode = *aiz(_Wherenode);
        *aiz(_Wherenode) = *agb(pnode);
        // This step is skipped when the moved child is the head, because the head's parent link is
        // the root and must not be overwritten.
        if (*aix(*agb(pnode)) == 0) {
            *aiy(*agb(pnode)) = _Wherenode;
        }
        *aiy(pnode) = *aiy(_Wherenode);
        // Redirects whichever link referred to _Wherenode, either the head's root link or a child
        // link of its parent, to pnode.
        if (_Wherenode == *aiy(head)) {
            *aiy(head) = pnode;
        } else if (_Wherenode == *agb(*aiy(_Wherenode))) {
            *agb(*aiy(_Wherenode)) = pnode;
        } else {
            *aiz(*aiy(_Wherenode)) = pnode;
        }
        *agb(pnode) = _Wherenode;
        *aiy(_Wherenode) = pnode;
    }

    /// <summary>
    /// Right rotation, the mirror of bds: the left child rises and its right subtree moves across.
    /// </summary>
    internal static unsafe void bdt(std.gq* tree, std.jg._Node* _Wherenode) {
        std.jg._Node* head = *(std.jg._Node**)((nint)tree + 4);
        std.jg._Node* pnode = *agb(_Wherenode);
        *agb(_Wherenode) = *aiz(pnode);
        if (*aix(*aiz(pnode)) == 0) {
            *aiy(*aiz(pnode)) = _Wherenode;
        }
        *aiy(pnode) = *aiy(_Wherenode);
        if (_Wherenode == *aiy(head)) {
            *aiy(head) = pnode;
        } else if (_Wherenode == *agb(*aiy(_Wherenode))) {
            *agb(*aiy(_Wherenode)) = pnode;
        } else {
            *aiz(*aiy(_Wherenode)) = pnode;
        }
        *aiz(pnode) = _Wherenode;
        *aiy(_Wherenode) = pnode;
    }

    /// <summary>
    /// Same insert as anz, for the ju tree.
    /// </summary>
    internal static unsafe std.hb* aoh(std.ha* tree, std.hb* result, std.bh _Where, std.ju._Node* node) {
        std.ju._Node* head = *(std.ju._Node**)((nint)tree + 4);
        std.ju._Node* wherenode = head;
        bool addleft = true;
        for (std.ju._Node* trynode = *akd(head); *akc(trynode) == 0; trynode = addleft ? *ahx(trynode) : *ake(trynode)) {
            wherenode = trynode;
            // Same descent as anz, with keys taken through aml.
            addleft = amj(aml((std.hc*)((nint)node + 12)), aml((std.hc*)((nint)trynode + 12)));
        }
        std.ju._Node* previous = wherenode;
        if (addleft) {
            if (wherenode == *ahx(head)) {
                return bdu(tree, result, true, wherenode, node);
            }
            apb((std.jw*)&previous);
        }
        if (amj(aml((std.hc*)((nint)previous + 12)), aml((std.hc*)((nint)node + 12)))) {
            return bdu(tree, result, addleft, wherenode, node);
        }
        // For a duplicate, anp tears down the 60-byte value, including both of its vectors, before
        // the node is freed.
        anp((std.jr*)((nint)tree + 13), (std.hc*)((nint)node + 12));
        delete(node);
        *(std.ju._Node**)result = previous;
        return result;
    }

    /// <summary>
    /// Same linking and rebalancing as bdr, for the ju tree.
    /// </summary>
    internal static unsafe std.hb* bdu(std.ha* tree, std.hb* result, bool _Addleft, std.ju._Node* _Wherenode, std.ju._Node* node) {
        std.ju._Node* head = *(std.ju._Node**)((nint)tree + 4);
        ++*(uint*)((nint)tree + 8);
        *akd(node) = _Wherenode;
        if (_Wherenode == head) {
            *akd(head) = node;
            *ahx(head) = node;
            *ake(head) = node;
        } else if (_Addleft) {
            *ahx(_Wherenode) = node;
            if (_Wherenode == *ahx(head)) {
                *ahx(head) = node;
            }
        } else {
            *ake(_Wherenode) = node;
            if (_Wherenode == *ake(head)) {
                *ake(head) = node;
            }
        }
        // Same fix-up as bdr, with colour at offset 72.
        for (std.ju._Node* pnode = node; *akb(*akd(pnode)) == 0; ) {
            std.ju._Node* parent = *akd(pnode);
            std.ju._Node* grandparent = *akd(parent);
            bool left = parent == *ahx(grandparent);
            std.ju._Node* uncle = left ? *ake(grandparent) : *ahx(grandparent);
            if (*akb(uncle) == 0) {
                *akb(parent) = 1;
                *akb(uncle) = 1;
                *akb(grandparent) = 0;
                pnode = grandparent;
            } else {
                if (pnode == (left ? *ake(parent) : *ahx(parent))) {
                    pnode = parent;
                    if (left) {
                        bdv(tree, pnode);
                    } else {
                        bdw(tree, pnode);
                    }
                }
                *akb(*akd(pnode)) = 1;
                *akb(grandparent) = 0;
                if (left) {
                    bdw(tree, grandparent);
                } else {
                    bdv(tree, grandparent);
                }
            }
        }
        *akb(*akd(head)) = 1;
        *(std.ju._Node**)result = node;
        return result;
    }

    /// <summary>
    /// Left rotation on the ju tree, as bds.
    /// </summary>
    internal static unsafe void bdv(std.ha* tree, std.ju._Node* _Wherenode) {
        std.ju._Node* head = *(std.ju._Node**)((nint)tree + 4);
        std.ju._Node* pnode = *ake(_Wherenode);
        *ake(_Wherenode) = *ahx(pnode);
        if (*akc(*ahx(pnode)) == 0) {
            *akd(*ahx(pnode)) = _Wherenode;
        }
        *akd(pnode) = *akd(_Wherenode);
        if (_Wherenode == *akd(head)) {
            *akd(head) = pnode;
        } else if (_Wherenode == *ahx(*akd(_Wherenode))) {
            *ahx(*akd(_Wherenode)) = pnode;
        } else {
            *ake(*akd(_Wherenode)) = pnode;
        }
        *ahx(pnode) = _Wherenode;
        *akd(_Wherenode) = pnode;
    }

    /// <summary>
    /// Right rotation on the ju tree, as bdt.
    /// </summary>
    internal static unsafe void bdw(std.ha* tree, std.ju._Node* _Wherenode) {
        std.ju._Node* head = *(std.ju._Node**)((nint)tree + 4);
        std.ju._Node* pnode = *ahx(_Wherenode);
        *ahx(_Wherenode) = *ake(pnode);
        if (*akc(*ake(pnode)) == 0) {
            *akd(*ake(pnode)) = _Wherenode;
        }
        *akd(pnode) = *akd(_Wherenode);
        if (_Wherenode == *akd(head)) {
            *akd(head) = pnode;
        } else if (_Wherenode == *ahx(*akd(_Wherenode))) {
            *ahx(*akd(_Wherenode)) = pnode;
        } else {
            *ake(*akd(_Wherenode)) = pnode;
        }
        *ake(pnode) = _Wherenode;
        *akd(_Wherenode) = pnode;
    }

    /// <summary>
    /// Writes a pair&lt;iterator, bool&gt; with the 4-byte node pointer at 0 and the flag at 4, and
    /// returns pair itself.
    /// </summary>
    internal static unsafe std.kr* aov(std.kr* pair, std.gr* _Val1, bool* _Val2) {
        *(std.gr*)pair = *_Val1;
        *(bool*)((nint)pair + 4) = *_Val2;
        return pair;
    }

    /// <summary>
    /// Same layout, holding a jm tree iterator.
    /// </summary>
    internal static unsafe std.ks* aoy(std.ks* pair, std.gu* _Val1, bool* _Val2) {
        *(std.gu*)pair = *_Val1;
        *(bool*)((nint)pair + 4) = *_Val2;
        return pair;
    }

    internal static unsafe std.kt* aph(std.kt* pair, std.hb* _Val1, bool* _Val2) {
        *(std.hb*)pair = *_Val1;
        *(bool*)((nint)pair + 4) = *_Val2;
        return pair;
    }

    /// <summary>
    /// Copy-constructs the three strings of an 84-byte value in order at offsets 0, 28 and 56. Each
    /// copy uses the source's characters (aak) and length (xc); the allocator is not used.
    /// </summary>
    internal static unsafe void ast(std.jd* _Alval, std.gs* _Pdest, std.gs* _Src) {
        for (int offset = 0; offset <= 56; offset += 28) {
            std.ct* text = (std.ct*)((nint)_Src + offset);
            bdh((std.ct*)((nint)_Pdest + offset), aak(text), xc(text));
        }
    }

    /// <summary>
    /// df has the same 84-byte layout, so it is copied as a gs.
    /// </summary>
    internal static unsafe void atn(std.jd* _Alval, std.gs* _Pdest, std.df* _Src) {
        ast(_Alval, _Pdest, (std.gs*)_Src);
    }

    /// <summary>
    /// Copies the key string at 0, then the 104-byte LanguagePairDic at 28 as raw bytes (28 + 104 =
    /// 132).
    /// </summary>
    internal static unsafe void asu(std.jj* _Alval, std.gv* _Pdest, std.gv* _Src) {
        bdh((std.ct*)_Pdest, aak((std.ct*)_Src), xc((std.ct*)_Src));
        *(LanguagePairDic*)((nint)_Pdest + 28) = *(LanguagePairDic*)((nint)_Src + 28);
    }

    internal static unsafe void ato(std.jj* _Alval, std.gv* _Pdest, std.di* _Src) {
        asu(_Alval, _Pdest, (std.gv*)_Src);
    }

    /// <summary>
    /// The 60-byte value holds a key string at 0, then two vectors at 28 and 44, each copied
    /// element by element through bdp.
    /// </summary>
    internal static unsafe void asv(std.jr* _Alval, std.hc* _Pdest, std.hc* _Src) {
        bdh((std.ct*)_Pdest, aak((std.ct*)_Src), xc((std.ct*)_Src));
        bdp((std.gb*)((nint)_Pdest + 28), (std.gb*)((nint)_Src + 28));
        bdp((std.gb*)((nint)_Pdest + 44), (std.gb*)((nint)_Src + 44));
    }

    /// <summary>
    /// Destroys the three strings in reverse order of construction: 56, then 28, then 0.
    /// </summary>
    internal static unsafe void ark(std.kv* _Ptr) {
        for (int offset = 56; offset >= 0; offset -= 28) {
            bdi((std.ct*)((nint)_Ptr + offset));
        }
    }

    /// <summary>
    /// Only the key string needs destroying, because the LanguagePairDic bytes were copied raw by
    /// asu.
    /// </summary>
    internal static unsafe void arl(std.kw* _Ptr) {
        bdi((std.ct*)_Ptr);
    }

    /// <summary>
    /// Reverse of asv: the second vector, then the first vector, then the key.
    /// </summary>
    internal static unsafe void zy(std.hc* _Ptr) {
        bdq((std.gb*)((nint)_Ptr + 44));
        bdq((std.gb*)((nint)_Ptr + 28));
        bdi((std.ct*)_Ptr);
    }
}
