/*
 * Looks up per-slice results inside ultimate design results and checks slice positions with a
 * tolerance. It also keeps a managed object reachable from eg and eh pointers through a GCHandle
 * stored in their first 8 bytes, and provides placement new/delete, memcpy_s and string-manager
 * helpers. The remaining helpers turn message keys into formatted text blocks. The lookup helpers
 * walk SegmentResultsList or ShearConnectorSegmentResultsList, filter by runtime type and, for
 * column and left-beam stability, by SegmentType, then match SlicePosition exactly. The handle
 * helpers must be called in order: initialise, then assign or read, then clear once.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using RALNELIX.StructuralDesigners.CompositeColumnDesigner.DesignInterface;
using RALNELIX.StructuralDesigners.CompositeColumnDesigner.StructuralModel;
using RALNELIX.StructuralDesigners.CompositeColumnDesigner.StructuralModel.Input;
using RALNELIX.StructuralDesigners.CompositeColumnDesigner.StructuralModel.Output;

internal unsafe partial class Module1
{
    /// <summary>
    /// Returns the Column-type stability segment that owns a slice at exactly dSlicePos. If none
    /// matches, it returns whatever the last `as` cast produced. That can be a non-matching or
    /// non-Column stability segment, or null if the last list entry was not a
    /// CompColStabilitySegmentResults. Callers cannot tell a hit from a miss by null alone.
    /// </summary>
    internal static CompColStabilitySegmentResults stabilitySegmentResults(CAlrilixCcdDataXchanger* dataXchanger, UltimateDesignResults ultDesRes, double dSlicePos)
    {
        CompColStabilitySegmentResults segmentResults = null;

        if (ultDesRes != null)
        {
            foreach (RestraintSegmentResults restraintSegment in ultDesRes.SegmentResultsList)
            {
                // The cast result is kept in the variable that is returned, so it outlives the
                // loop when nothing matches.
                segmentResults = restraintSegment as CompColStabilitySegmentResults;

                if (segmentResults != null && segmentResults.SegmentType == RestraintSegmentType.Column)
                {
                    foreach (SegmentSliceResults slice in segmentResults.SegmentSliceResultsList)
                    {
                        CompColStabilitySliceResults sliceResults = slice as CompColStabilitySliceResults;

                        // Exact double equality with no tolerance, so 2.0 matches 2.0 but not
                        // 2.0000001; compareSlicePosition is the tolerant check.
                        if (sliceResults != null && sliceResults.SlicePosition.Equals(dSlicePos))
                        {
                            return segmentResults;
                        }
                    }
                }
            }
        }

        return segmentResults;
    }

    /// <summary>
    /// Searches every StrengthSegmentResults segment, of any SegmentType, for a
    /// CompColStrengthSliceResults at exactly dSlicePos. On a miss, the last slice's cast result is
    /// returned, which may be null or a slice at another position.
    /// </summary>
    internal static CompColStrengthSliceResults strengthSliceResults(CAlrilixCcdDataXchanger* dataXchanger, UltimateDesignResults ultDesRes, double dSlicePos)
    {
        CompColStrengthSliceResults sliceResults = null;

        if (ultDesRes != null)
        {
            foreach (RestraintSegmentResults restraintSegment in ultDesRes.SegmentResultsList)
            {
                StrengthSegmentResults segmentResults = restraintSegment as StrengthSegmentResults;

                if (segmentResults != null)
                {
                    foreach (SegmentSliceResults slice in segmentResults.SegmentSliceResultsList)
                    {
                        sliceResults = slice as CompColStrengthSliceResults;

                        // CompareTo(...) == 0 gives the same exact match as Equals here, with NaN
                        // matching NaN in both.
                        if (sliceResults != null && sliceResults.SlicePosition.CompareTo(dSlicePos) == 0)
                        {
                            return sliceResults;
                        }
                    }
                }
            }
        }

        // Reached when no slice matched or ultDesRes is null; in the null case this is still null.
        return sliceResults;
    }

    /// <summary>
    /// Same search as strengthSliceResults but over BeamLeft stability segments, returning the
    /// slice itself. A miss returns the last slice cast seen in a BeamLeft segment, or null.
    /// </summary>
    internal static CompColStabilitySliceResults compColStabilitySliceResults(CAlrilixCcdDataXchanger* dataXchanger, UltimateDesignResults ultDesRes, double dSlicePos)
    {
        CompColStabilitySliceResults sliceResults = null;

        if (ultDesRes != null)
        {
            foreach (RestraintSegmentResults restraintSegment in ultDesRes.SegmentResultsList)
            {
                CompColStabilitySegmentResults segmentResults = restraintSegment as CompColStabilitySegmentResults;

                // Only BeamLeft segments are searched, so slices held only in Column or other
                // segment types are never found here.
                if (segmentResults != null && segmentResults.SegmentType == RestraintSegmentType.BeamLeft)
                {
                    foreach (SegmentSliceResults slice in segmentResults.SegmentSliceResultsList)
                    {
                        sliceResults = slice as CompColStabilitySliceResults;

                        if (sliceResults != null && sliceResults.SlicePosition.Equals(dSlicePos))
                        {
                            return sliceResults;
                        }
                    }
                }
            }
        }

        return sliceResults;
    }

    /// <summary>
    /// Finds the BeamLeft stability segment that contains a slice at exactly dSlicePos. The miss
    /// behaviour matches stabilitySegmentResults, returning the last `as` cast result over all
    /// segments.
    /// </summary>
    internal static CompColStabilitySegmentResults compColStabilitySegmentResults(CAlrilixCcdDataXchanger* dataXchanger, UltimateDesignResults ultDesRes, double dSlicePos)
    {
        CompColStabilitySegmentResults segmentResults = null;

        if (ultDesRes != null)
        {
            foreach (RestraintSegmentResults restraintSegment in ultDesRes.SegmentResultsList)
            {
                segmentResults = restraintSegment as CompColStabilitySegmentResults;

                if (segmentResults != null && segmentResults.SegmentType == RestraintSegmentType.BeamLeft)
                {
                    foreach (SegmentSliceResults slice in segmentResults.SegmentSliceResultsList)
                    {
                        CompColStabilitySliceResults sliceResults = slice as CompColStabilitySliceResults;

                        if (sliceResults != null && sliceResults.SlicePosition.Equals(dSlicePos))
                        {
                            return segmentResults;
                        }
                    }
                }
            }
        }

        // May be a segment of any SegmentType, or null, when no position matched.
        return segmentResults;
    }

    /// <summary>
    /// Scans each shear connector segment and its slices for one at exactly dSlicePos. Unlike the
    /// `as` lookups above, a miss returns null rather than the last candidate.
    /// </summary>
    internal static CompColShearConnectorSliceResults compColShearConnectorSliceResults(CAlrilixCcdDataXchanger* dataXchanger, CompositeUltimateDesignResults ultDesRes, double dSlicePos)
    {
        if (ultDesRes != null)
        {
            foreach (CompositeShearConnectorSegmentResults segment in ultDesRes.ShearConnectorSegmentResultsList.Values)
            {
                // A direct cast, so an entry of another non-null type throws InvalidCastException
                // instead of being skipped; a null entry passes and is skipped by the check below.
                CompColShearConnectorSegmentResults segmentResults = (CompColShearConnectorSegmentResults) segment;

                if (segmentResults != null)
                {
                    foreach (CompositeShearConnectorSliceResults slice in segmentResults.ShearConnectorSliceResultsList)
                    {
                        // Same direct-cast rule as for segments: a wrong slice type throws, a null
                        // slice is skipped.
                        CompColShearConnectorSliceResults sliceResults = (CompColShearConnectorSliceResults) slice;

                        if (sliceResults != null && sliceResults.SlicePosition.Equals(dSlicePos))
                        {
                            return sliceResults;
                        }
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first non-null shear connector segment in the enumeration order of Values, or
    /// null when the collection is empty, holds only nulls or ultDesRes is null. A non-null entry
    /// of another type throws at the cast.
    /// </summary>
    internal static CompColShearConnectorSegmentResults compColShearConnectorSegmentResults(CAlrilixCcdDataXchanger* dataXchanger, CompositeUltimateDesignResults ultDesRes)
    {
        if (ultDesRes != null)
        {
            foreach (CompositeShearConnectorSegmentResults segment in ultDesRes.ShearConnectorSegmentResultsList.Values)
            {
                CompColShearConnectorSegmentResults segmentResults = (CompColShearConnectorSegmentResults) segment;

                if (segmentResults != null)
                {
                    return segmentResults;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Returns 1 when pos lies within [startPos, endPos] widened by 0.001 on each side, else 0.
    /// Example: start 2.0, end 3.0. A pos of 3.0005 gives 3.0005 - 3.0 = 0.0005 &lt; 0.001, so 1. A
    /// pos of 3.002 gives 0.002, so 0. A pos of 1.9995 gives -0.0005 &gt; -0.001, so 1. If startPos
    /// &gt; endPos, only positions within about 0.002 of both bounds pass.
    /// </summary>
    internal static int compareSlicePosition(CAlrilixCcdDataXchanger* dataXchanger, double pos, double startPos, double endPos)
    {
        // The tolerance is absolute, in whatever length unit the positions use, and strict at both
        // ends: a pos exactly 0.001 outside a bound gives 0.
        double epsilon = 0.001;

        // Both comparisons are strict, so a pos of NaN always yields 0.
        return (pos - startPos > -epsilon && pos - endPos < epsilon) ? 1 : 0;
    }

    /// <summary>
    /// Reads the designer held in the handle slot of j_this. The slot must already have been set by
    /// _InitializeCliHandle and not yet cleared.
    /// </summary>
    [SecuritySafeCritical]
    internal static IRalnelixDesigner ToCliObject(eg* j_this)
    {
        // Reads the GCHandle that _InitializeCliHandle stored in the first 8 bytes of the native
        // object. The cast throws if the target is not an IRalnelixDesigner, and a null target yields
        // null.
        GCHandle handle = (GCHandle) new IntPtr(*(long*) j_this);

        return (IRalnelixDesigner) handle.Target;
    }

    /// <summary>
    /// Same body as ToCliObject: reads the slot and casts the target, with the same preconditions
    /// and exceptions.
    /// </summary>
    [SecuritySafeCritical]
    internal static IRalnelixDesigner ToCliObjectReference(eg* j_this)
    {
        GCHandle handle = (GCHandle) new IntPtr(*(long*) j_this);

        return (IRalnelixDesigner) handle.Target;
    }

    /// <summary>
    /// Retargets the existing handle rather than allocating a new one, so the value stored in
    /// j_this does not change. Setting Target on the local GCHandle copy updates the shared handle
    /// that later reads will see. Returns j_this so calls can be chained.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static eg* _AssignCliObject(eg* j_this, IRalnelixDesigner designer)
    {
        GCHandle handle = (GCHandle) new IntPtr(*(long*) j_this);

        // Passing null detaches the designer while keeping the handle valid for a later
        // assignment.
        handle.Target = designer;

        return j_this;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. It must run exactly once per _InitializeCliHandle, or
    /// the handle leaks. After it runs, reads or assignments would convert a zero IntPtr to a
    /// GCHandle, which GCHandle rejects.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void _ClearCliHandle(eg* j_this)
    {
        GCHandle handle = (GCHandle) new IntPtr(*(long*) j_this);

        // Freeing releases the handle table entry, so the previously held designer is no longer
        // kept alive through it.
        handle.Free();
        *(long*) j_this = 0L;
    }

    /// <summary>
    /// Allocates a normal (strong) GCHandle with no target and writes its IntPtr as a 64-bit value
    /// into the first 8 bytes of j_this. The cast to long assumes pointer-sized handles fit in 8
    /// bytes.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static eg* _InitializeCliHandle(eg* j_this)
    {
        // Allocating with null lets the handle exist before any object is attached;
        // _AssignCliObject fills it in later.
        IntPtr handle = (IntPtr) GCHandle.Alloc(null);

        *(long*) j_this = handle.ToInt64();

        return j_this;
    }

    /// <summary>
    /// eh counterpart of ToCliObject(eg*), returning the Model stored in the handle slot; the cast
    /// throws if the target is not a Model.
    /// </summary>
    [SecuritySafeCritical]
    internal static Model ToCliObject(eh* j_this)
    {
        GCHandle handle = (GCHandle) new IntPtr(*(long*) j_this);

        return (Model) handle.Target;
    }

    /// <summary>
    /// Identical to ToCliObject(eh*): reads the slot and casts the target to Model.
    /// </summary>
    [SecuritySafeCritical]
    internal static Model ToCliObjectReference(eh* j_this)
    {
        GCHandle handle = (GCHandle) new IntPtr(*(long*) j_this);

        return (Model) handle.Target;
    }

    /// <summary>
    /// eh counterpart of _AssignCliObject: retargets the existing handle to model and returns
    /// j_this unchanged.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static eh* _AssignCliObject(eh* j_this, Model model)
    {
        GCHandle handle = (GCHandle) new IntPtr(*(long*) j_this);

        handle.Target = model;

        return j_this;
    }

    /// <summary>
    /// eh counterpart of _ClearCliHandle: frees the handle and zeroes the slot, once per
    /// initialisation.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void _ClearCliHandle(eh* j_this)
    {
        GCHandle handle = (GCHandle) new IntPtr(*(long*) j_this);

        handle.Free();
        *(long*) j_this = 0L;
    }

    /// <summary>
    /// eh counterpart of _InitializeCliHandle: allocates an empty strong handle and stores it in
    /// the first 8 bytes of j_this.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static eh* _InitializeCliHandle(eh* j_this)
    {
        IntPtr handle = (IntPtr) GCHandle.Alloc(null);

        *(long*) j_this = handle.ToInt64();

        return j_this;
    }

    /// <summary>
    /// Placement delete does nothing, because the storage given to placement new stays owned by
    /// whoever supplied it.
    /// </summary>
    internal static void delete(void* _1, void* _2, c.__clr_placement_new_t _3)
    {
    }

    /// <summary>
    /// Placement new ignores the size and returns _Where unchanged, so construction happens in
    /// caller-owned memory.
    /// </summary>
    internal static void* @new(ulong _1, void* _Where, c.__clr_placement_new_t _3)
    {
        void* result = _Where;

        return result;
    }

    /// <summary>
    /// Bounds-checked copy that returns 0 on success or an errno code: 22 (EINVAL) or 34 (ERANGE).
    /// On a null source or short destination, the destination is zeroed before returning, so no
    /// stale partial data is left. Example: destination size 4, source size 8, both non-null. The 4
    /// destination bytes are zeroed, errno is set to 34, and 34 is returned.
    /// </summary>
    internal static int memcpy_s(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
    {
        int result;

        // A zero-length copy succeeds before any pointer is checked, so null pointers are accepted
        // when _SourceSize is 0.
        if (_SourceSize == 0uL)
        {
            result = 0;
        }
        else if (_Destination == null)
        {
            *_errno() = 22;
            // With a null destination there is nothing to zero, so it only reports EINVAL through
            // errno and the invalid-parameter handler.
            _invalid_parameter_noinfo();

            result = 22;
        }
        else if (_Source == null || _DestinationSize < _SourceSize)
        {
            // Zeroes all _DestinationSize bytes, the destination's full capacity, not just the
            // requested length.
            memset(_Destination, 0, _DestinationSize);

            if (_Source == null)
            {
                *_errno() = 22;
                _invalid_parameter_noinfo();

                result = 22;
            }
            else if (_DestinationSize < _SourceSize)
            {
                *_errno() = 34;
                _invalid_parameter_noinfo();

                result = 34;
            }
            else
            {
                result = 22;
            }
        }
        else
        {
            // Reached only when both pointers are non-null and the destination holds at least
            // _SourceSize bytes.
            memcpy(_Destination, _Source, _SourceSize);

            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Returns the string manager from AfxGetStringManager unchanged.
    /// </summary>
    internal static ATL.IAtlStringMgr* getStringManager()
    {
        ATL.IAtlStringMgr* result = AfxGetStringManager();

        return result;
    }

    /// <summary>
    /// Appends text for general keys G0001 to G0003 when present in msgDictionary. Only key
    /// presence matters; the stored values are ignored. Each line is the text for id 1416 followed
    /// by the message text for the key, fetched through ayv. Entries appear in this fixed code
    /// order, not dictionary order. A null dictionary appends nothing; an empty one appends only
    /// the closing newline.
    /// </summary>
    internal static void appendGeneralMessages(CAlrilixCcdDataXchanger* dataXchanger, StringBuilder sIpFileGeneralMsg, Dictionary<string, string> msgDictionary)
    {
        if (msgDictionary != null)
        {
            if (msgDictionary.ContainsKey("G0001"))
            {
                // Message text and prefix are fetched for each key inside its own branch, so ayv
                // is called only for keys that are present.
                string message = ayv(dataXchanger, 1441);
                string prefix = ayv(dataXchanger, 1416);
                // G0001 puts a space between prefix and message, while G0002 and G0003 do not, so
                // the prefix text itself must supply any separator for them.
                sIpFileGeneralMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("G0002"))
            {
                string message = ayv(dataXchanger, 1409);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileGeneralMsg.AppendFormat("\n{0}{1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("G0003"))
            {
                string message = ayv(dataXchanger, 1410);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileGeneralMsg.AppendFormat("\n{0}{1}\n", prefix, message);
            }

            // AppendFormat with no arguments just adds a newline, ending the block with a blank
            // line.
            sIpFileGeneralMsg.AppendFormat("\n", new object[0]);
        }
    }

    /// <summary>
    /// Appends warning texts for keys W1001 to W1003, W0001 to W0003, W1004 to W1006, W0014 and
    /// W0015, in that code order, each prefixed with the id 1416 text. A null dictionary appends
    /// nothing, and unknown keys are ignored.
    /// </summary>
    internal static void appendWarningMessages(CAlrilixCcdDataXchanger* dataXchanger, StringBuilder sIpFileWarningMsg, Dictionary<string, string> msgDictionary)
    {
        if (msgDictionary != null)
        {
            if (msgDictionary.ContainsKey("W1001"))
            {
                string message = ayv(dataXchanger, 1402);
                string prefix = ayv(dataXchanger, 1416);
                // W1001, W1002, W1003, W0001 and W0002 use the no-space format; the remaining
                // warnings insert a space after the prefix.
                sIpFileWarningMsg.AppendFormat("\n{0}{1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W1002"))
            {
                string message = ayv(dataXchanger, 1403);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileWarningMsg.AppendFormat("\n{0}{1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W1003"))
            {
                string message = ayv(dataXchanger, 1404);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileWarningMsg.AppendFormat("\n{0}{1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W0001"))
            {
                string message = ayv(dataXchanger, 1413);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileWarningMsg.AppendFormat("\n{0}{1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W0002"))
            {
                string message = ayv(dataXchanger, 1414);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileWarningMsg.AppendFormat("\n{0}{1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W0003"))
            {
                string message = ayv(dataXchanger, 1447);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileWarningMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W1004"))
            {
                string message = ayv(dataXchanger, 1405);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileWarningMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W1005"))
            {
                string message = ayv(dataXchanger, 1406);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileWarningMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W1006"))
            {
                string message = ayv(dataXchanger, 1407);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileWarningMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W0014"))
            {
                string message = ayv(dataXchanger, 1425);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileWarningMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W0015"))
            {
                string message = ayv(dataXchanger, 1426);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileWarningMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            // Single trailing newline, like the general block; the strength, imperfection and
            // stability blocks end with two.
            sIpFileWarningMsg.AppendFormat("\n", new object[0]);
        }
    }

    /// <summary>
    /// Appends buckling warnings W0016 to W0021, each with the id 1416 prefix and a space. A null
    /// dictionary appends nothing; otherwise a trailing newline is always added.
    /// </summary>
    internal static void appendBucklingMessages(CAlrilixCcdDataXchanger* dataXchanger, StringBuilder sIpFileBucklingMsg, Dictionary<string, string> msgDictionary)
    {
        if (msgDictionary != null)
        {
            if (msgDictionary.ContainsKey("W0016"))
            {
                string message = ayv(dataXchanger, 1427);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileBucklingMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W0017"))
            {
                string message = ayv(dataXchanger, 1428);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileBucklingMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W0018"))
            {
                string message = ayv(dataXchanger, 1429);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileBucklingMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W0019"))
            {
                string message = ayv(dataXchanger, 1430);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileBucklingMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W0020"))
            {
                string message = ayv(dataXchanger, 1431);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileBucklingMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W0021"))
            {
                string message = ayv(dataXchanger, 1432);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileBucklingMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            // Added even when no buckling key matched, so a non-null dictionary always yields at
            // least one newline.
            sIpFileBucklingMsg.AppendFormat("\n", new object[0]);
        }
    }

    /// <summary>
    /// Appends the W0027 strength warning if present, then two newlines. The trailing newlines are
    /// added for any non-null dictionary, including an empty one.
    /// </summary>
    internal static void appendStrengthMessages(CAlrilixCcdDataXchanger* dataXchanger, StringBuilder sIpFileStrengthMsg, Dictionary<string, string> msgDictionary)
    {
        if (msgDictionary != null)
        {
            if (msgDictionary.ContainsKey("W0027"))
            {
                string message = ayv(dataXchanger, 1445);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileStrengthMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            sIpFileStrengthMsg.AppendFormat("\n\n", new object[0]);
        }
    }

    /// <summary>
    /// Appends the W0028 text if present, then two newlines. With a null dictionary nothing is
    /// appended.
    /// </summary>
    internal static void appendImperfectionMomentMessages(CAlrilixCcdDataXchanger* dataXchanger, StringBuilder sIpFileImperfectionMomentMsg, Dictionary<string, string> msgDictionary)
    {
        if (msgDictionary != null)
        {
            if (msgDictionary.ContainsKey("W0028"))
            {
                string message = ayv(dataXchanger, 1448);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileImperfectionMomentMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            sIpFileImperfectionMomentMsg.AppendFormat("\n\n", new object[0]);
        }
    }

    /// <summary>
    /// Appends stability warnings W0022 to W0026 in code order with the id 1416 prefix and a space,
    /// then two newlines. A null dictionary appends nothing.
    /// </summary>
    internal static void appendStabilityMessages(CAlrilixCcdDataXchanger* dataXchanger, StringBuilder sIpFileStabilityMsg, Dictionary<string, string> msgDictionary)
    {
        if (msgDictionary != null)
        {
            if (msgDictionary.ContainsKey("W0022"))
            {
                string message = ayv(dataXchanger, 1433);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileStabilityMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W0023"))
            {
                string message = ayv(dataXchanger, 1434);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileStabilityMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W0024"))
            {
                string message = ayv(dataXchanger, 1442);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileStabilityMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W0025"))
            {
                string message = ayv(dataXchanger, 1443);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileStabilityMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("W0026"))
            {
                string message = ayv(dataXchanger, 1444);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileStabilityMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            sIpFileStabilityMsg.AppendFormat("\n\n", new object[0]);
        }
    }

    /// <summary>
    /// Appends general keys G0004 to G0006 into the strength text, each with the id 1416 prefix and
    /// a space, then two newlines. Its G keys differ from those of appendGeneralMessages, so
    /// calling both adds no duplicate entries.
    /// </summary>
    internal static void appendStrengthGeneralMessages(CAlrilixCcdDataXchanger* dataXchanger, StringBuilder sIpFileStrengthMsg, Dictionary<string, string> msgDictionary)
    {
        if (msgDictionary != null)
        {
            if (msgDictionary.ContainsKey("G0004"))
            {
                string message = ayv(dataXchanger, 1411);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileStrengthMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("G0005"))
            {
                string message = ayv(dataXchanger, 1446);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileStrengthMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            if (msgDictionary.ContainsKey("G0006"))
            {
                string message = ayv(dataXchanger, 1412);
                string prefix = ayv(dataXchanger, 1416);
                sIpFileStrengthMsg.AppendFormat("\n{0} {1}\n", prefix, message);
            }

            sIpFileStrengthMsg.AppendFormat("\n\n", new object[0]);
        }
    }
}
