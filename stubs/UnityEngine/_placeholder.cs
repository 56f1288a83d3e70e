namespace UnityEngine { public partial class Object {} public partial class Debug {} public partial class Application {} public partial class PlayerPrefs {} }
