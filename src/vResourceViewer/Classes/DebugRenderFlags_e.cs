/*
 * Defines single-bit values for debug rendering features, so several can be combined with bitwise
 * OR and tested with AND. The lowest bit, value 1, is not used by any member.
 */
namespace vResourceViewer.Classes
{
    /// <summary>
    /// Constants for the debug rendering features
    /// </summary>
    public enum DebugRenderFlags_e
    {
        ObjectTriangleCount = 1 << 1,
        ObjectVisibilityBox = 1 << 2,
        ObjectVisibilityAssignment = 1 << 3,
        VisibilityObjects = 1 << 4,
        VisibilityZones = 1 << 5,
        Portals = 1 << 6,
        LightInfluenceBox = 1 << 7,
        TraceLines = 1 << 8,
        StencilShadowSilhouettes = 1 << 9,
        StencilShadowVolumes = 1 << 10,
        PolygonCount = 1 << 11,
        FrameRate = 1 << 12,
        PerformanceCounters = 1 << 13,
        ScriptStatistics = 1 << 14,
        ObjectRenderOrder = 1 << 15,
        ThreadWorkload = 1 << 16,
        StreamingZones = 1 << 17,
        ResourceStatistics = 1 << 18,
        MemoryStatistics = 1 << 19,
        /// <summary>
        /// The highest member uses bit 20, so every value fits in a 32-bit int.
        /// </summary>
        DX10Counters = 1 << 20,
    }
}
