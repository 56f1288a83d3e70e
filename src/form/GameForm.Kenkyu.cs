/*
 * Computes research costs for building entries and applies rewards that raise the base yield or
 * unlock and expand buildings, announcing each change through AddMessage.
 */
using UnityEngine;

namespace form {
    public partial class GameForm : MyFormBase {

        public static int KenkyuCost(int TMode, int TIndex, int TPara) {
            int KenkyuBTemp = 0;

            // For TPara 0–3 the table value rises 6% per TownKenMax and is rounded down to a
            // multiple of 5; for example, 100 with TownKenMax 2 gives 112, then 110.
            if (TPara <= 3) {
                KenkyuBTemp = KentikuShort[TIndex][TPara] * (100 + GameForm.TownKenMax * 6) / 100;
                KenkyuBTemp = KenkyuBTemp / 5 * 5;
            } else if (TPara == 4) {
                // TPara 4 uses KentikuHiyou_ at 3% per TownKenMax and caps at 6000; a TPara above
                // 4 returns 0.
                KenkyuBTemp = GameForm.KentikuHiyou_(TIndex) * (100 + GameForm.TownKenMax * 3) / 100;
                KenkyuBTemp = KenkyuBTemp / 5 * 5;
                if (KenkyuBTemp >= 6000) {
                    KenkyuBTemp = 6000;
                }
            }
            if ((TPara <= 3) && (KenkyuBTemp > 999)) {
                KenkyuBTemp = 999;
            }
            if (KenkyuBTemp < 0) {
                KenkyuBTemp = 0;
            }

            return KenkyuBTemp;
        }

        public static void AddKiso(int t) {
            TownKokudakaKiso += t;
            AddMessage(0, 0, LT("藩の石高が <0> 増加!!", MyFormBase.YEN(string.Empty, t)));
        }

        public static void AddKenP(int TKenP) {
            // When the max is non-negative, the entry is set to 3, so the next check is skipped
            // and only the max-increase message appears.
            if (KentikuBillMax[KentikuPointIndex[TKenP]] >= 0) {
                KentikuEnabled[KentikuPointIndex[TKenP]] = 3;
                KentikuBillMax[KentikuPointIndex[TKenP]]++;
                AddMessage(0, 0, LT("<0>の最大数が増加!!", LT(KentikuName[KentikuPointIndex[TKenP]])));
            }
            if (KentikuEnabled[KentikuPointIndex[TKenP]] <= 2) {
                KentikuEnabled[KentikuPointIndex[TKenP]] = 3;
                AddMessage(0, 0, LT("<0>が追加されました!!", LT(KentikuName[KentikuPointIndex[TKenP]])));
            }
        }

        public void CheckGetOff(int t) { }
    }
}
