// Stand-in for the publisher SDK's MonkeyData (copies the save to Android external storage): there is no such storage here, so nothing is copied.
public class MonkeyData
{
	public static void SaveDataToAndroidExternDir(byte[] data)
	{
	}
}
