//==========================================================
/**
 * GameForm.AddMessage() のメッセージ色.
 */
//==========================================================
public static class MessageType
{
	/*通常(1 は警告の赤)*/
	public const int AbstractMessage = 0;
}
