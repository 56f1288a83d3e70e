// Stand-in for the publisher SDK's MonkeyForBanhao (state the licence-review build reports): whether the record store was made.
public class MonkeyForBanhao
{
	public static bool IsCreateRecordStoreOK = false;
}
