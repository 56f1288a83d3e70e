namespace bririlin.unity.util { public partial class ThirdPartyPlatform {} }
namespace Assets.MonkeyScript { public partial class MonkeyGameLog {} }
public partial class NetSender {} public partial class CYReceiver {} public partial class Globals {} public partial class Singleton {} public partial class TalkingDataGA {} public partial class MonkeyData {} public partial class MonkeyForBanhao {} public partial class StreamingData {}
