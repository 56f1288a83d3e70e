namespace bririlin.unity.secure { public partial class XInt {} }
namespace bririlin.unity.io { public partial class Http {} public partial class RecordStore {} public partial class ScratchPad {} public partial class Storage {} public partial class AssetReader {} }
namespace bririlin.unity.util { public partial class BitUtil {} public partial class FastVector {} public partial class Log {} public partial class Property {} public partial class SecureLong {} public partial class StreamUtil {} public partial class StringUtil {} public partial class TextFormat {} public partial class Language {} public partial class Encrypter {} }
namespace bririlin.common.cfg { public partial class Config {} }
