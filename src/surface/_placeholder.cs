namespace surface { public partial class GamePad {} public partial class GameView {} public partial class SurfaceManager {} public partial class TouchEffect {} public partial class TouchEffectManager {} }
namespace cfg { public partial class MyConfig {} }
namespace form { public partial class SpForm {} public partial class LanguageForm {} public partial class RecordStoreResume {} }
public partial class GameDefines {} public partial class BririlinText {} public partial class EventType {} public partial class MessageType {}
