/*
 * Writes the system settings and records to a stream as a flat run of ints, strings, longs and
 * bytes with no field names, so Deserialize_sys must read them back in exactly this order. Adding,
 * removing or resizing any field shifts everything written after it.
 */
using bririlin.unity.util;


namespace form
{
	public partial class GameForm : MyFormBase
	{

		//---------- システムのセーブ (Deserialize_sys と同じ順番)

		public static void Serialize_sys( java.io.OutputStream os){
			StreamUtil.WriteInt( os, SaveVersion);

			StreamUtil.WriteInt( os, ResourceVersion);

			StreamUtil.WriteInt( os, KirokuLoad);

			StreamUtil.WriteInt( os, KidouKaisuu);

			StreamUtil.WriteInt( os, SoundVolume[0]);
			StreamUtil.WriteInt( os, SoundVolume[1]);

			StreamUtil.WriteString( os, KirokuName[0]);

			StreamUtil.WriteString( os, KirokuName[1]);

			for ( int i=0; i<KirokuTouroku.Length; i++){
				StreamUtil.WriteLong( os, KirokuSuzi[i]);
				StreamUtil.WriteByte( os, KirokuTouroku[i]);
			}

			StreamUtil.WriteInt( os, SenmonMax);
			for ( int i=0; i<SenmonEnabled.Length; i++){
				StreamUtil.WriteByte( os, SenmonEnabled[i]);
			}

			StreamUtil.WriteInt( os, KentikuMax);
			// KentikuMax is written just before this loop and also bounds it, so the stored count
			// equals the number of byte-and-int pairs that follow.
			for ( int i=0; i<KentikuMax; i++){
				StreamUtil.WriteByte( os, KentikuLevel[i]);
				StreamUtil.WriteInt( os, KentikuRaikyaku[i]);
			}

			StreamUtil.WriteInt( os, MapFieldMax);
			for ( int i=0; i<MapFieldMax; i++){
				StreamUtil.WriteInt( os, MapFieldClear[i]);
				StreamUtil.WriteInt( os, MapFieldToro[i]);
			}

			//----デバッグモード
			for ( int i=0; i<DM_On.Length; i++){
				StreamUtil.WriteInt( os, DM_On[i]);
			}
			StreamUtil.WriteInt( os, DebugMode[2]);
		}


	}
}
