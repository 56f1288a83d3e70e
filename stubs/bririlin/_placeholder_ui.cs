namespace bririlin.unity.ui { public partial class Canvas {} public partial class Dialog {} public partial class Font {} public partial class Forms { public class Form {} } public partial class Graphics {} public partial class IApplication {} public partial class Image { public enum Format { RGBA32, ARGB32 } public enum Filter { Point, Bilinear } } public partial class ResourceManager {} public partial class Seb {} public partial class TextLayout {} public partial class MeshManager {} public partial class SoundPlayer {} }
namespace bririlin.unity.surface { public partial class TouchEvent {} }
namespace bririlin.unity.graphics { public partial class Offscreen {} }
namespace bririlin.unity.graph { public partial class Graph {} }
namespace bririlin.unity.math { public partial class BririlinMath {} }
namespace bririlin.unity.m3d4.util3d { public partial class Vector3D {} }
namespace kfw.panel { public partial class MainPanel {} }
public partial class FormManager {}
