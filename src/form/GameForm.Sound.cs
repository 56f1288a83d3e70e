/*
 * Forwards a one-argument SoundPlay to the three-argument overload, passing 1 and 0.
 */
namespace form
{
	public partial class GameForm : MyFormBase
	{
		// 効果音・ジングルだけを鳴らす
		public static void SoundPlay(int TSound)
		{
			GameForm.SoundPlay(1, TSound, 0);
		}
	}
}
