/*
 * DoEvent takes the first pending slot in the EventMode queue and runs the handler chosen by its
 * mode value. It then clears that slot and recounts the slots still pending into EventMax. It acts
 * only while both ModeForm and MainMode are 0, and the break at the end of the loop limits it to
 * one event per call, so the rest of the queue waits for later calls. Each handler reads its two
 * parameters, copied from the parallel arrays EventTemp and EventTemp2 into EventSuzi and
 * EventSuzi2, and queues dialogue with AddKaiwa or short notices with AddMessage. Most handlers
 * then hand control to another screen by setting ModeForm. Money rewards are not added to Shikin
 * in this method: the amount is stored in NewsNextShikin, EventNextShikin or KaiwaNextShikin with
 * a mode value of 6, while a few branches change other state at once (KenkyuPoint, AddKiso,
 * AddKenP, IzyuList).
 */
using System.Collections.Generic;

using UnityEngine;

namespace form
{
    public partial class GameForm : MyFormBase
    {
        public void DoEvent()
        {
            // n is one shared counter for every counting loop below and for the final EventMax
            // recount, which is why each loop sets it back to 0 before use.
            int n;
            // Slots are scanned in index order, so when several are pending the lowest index is
            // handled first. The guard is tested per slot, and once one slot has been handled the
            // break at the end stops the scan.
            for(int itr_index = 0; itr_index < EventMode.Length; ++itr_index)
            {
                // A slot is pending when its mode is above 0. If ModeForm or MainMode is non-zero,
                // no slot qualifies, the call does nothing and the queue stays as it is until a
                // later call.
                if (EventMode[itr_index] > 0 && ModeForm == 0 && MainMode == 0)
                {
                    // EventSeitoMax is cleared before every event. Copying the slot's two
                    // parameters into EventSuzi and EventSuzi2 lets every handler, and the methods
                    // it calls, read them from fields instead of indexing the arrays.
                    EventSeitoMax = 0;
                    EventSuzi = EventTemp[itr_index];
                    EventSuzi2 = EventTemp2[itr_index];
                    
                    // Mode 1 shows the opening dialogue. TownName and a second localized label
                    // travel as one tab-separated string that supplies the <0> and <1>
                    // placeholders.
                    if (EventMode[itr_index] == 1)
                    {
                        string text = MyFormBase.LT("こんにちわ。/これから<0>のお手伝いを務める、<1>と申します。/ここは江戸にほど近い小さな領地です。これから城下町を発展させて、日本一の総石高をめざしていきましょう!!/ゲームで困ったことがあれば、いつでもメニューから「ｼｽﾃﾑ」の「遊び方」を開いてくださいね。/まずは住民を増やすために|メニューを開いて「建築」を選んでみましょう。", new string[]{
                                            TownName + "\t" + MyFormBase.LT("事情通の おひしょ")
                                        });
                        // In a trial build only, TaikenEnd is turned into a year and a month with
                        // 48 units per year and 4 per month. For TaikenEnd 96 the year is 96/48+1
                        // = 3 and the month is (95/4)%12+1 = 23%12+1 = 12.
                        if (bririlin.common.cfg.Config.TRIAL_VERSION)
                        {
                            text += MyFormBase.LT("/なお、このLite版では<0>年の<1>月まで遊べます。どうぞお楽しみください。", new string[]{
                                                (TaikenEnd / 48 + 1) + "\t" + ((TaikenEnd - 1) / 4 % 12 + 1)
                                            });
                        }
                        // Mode 1 leaves ModeForm untouched, unlike the handlers that open their
                        // own screen.
                        AddKaiwa(text, 0);
                    }
                    
                    // Mode 2 announces a new resident. EventSuzi is that resident's index in the
                    // Human arrays and is stored in HumanIndex for the screen opened below.
                    if (EventMode[itr_index] == 2)
                    {
                        HumanIndex = EventSuzi;
                        SoundPlay(1, 3);
                        // A resident is counted when enabled, when HumanHome is not negative, and
                        // when the home's building type has KentikuMode 1. The HumanHome test
                        // comes before the lookup, so && short-circuiting keeps a negative home
                        // from ever indexing BillKentiku. Modes 4, 7 and 11 use the same rule.
                        int residentCount = 0;
                        n = 0;
                        while (n < HumanMax)
                        {
                            if (HumanEnabled[n] > 0 && HumanHome[n] >= 0 && KentikuMode[BillKentiku[HumanHome[n]]] == 1)
                            {
                                residentCount++;
                            }
                            n++;
                        }
                        // isFirst becomes 0 when the resident's name equals the ZyuminNewName
                        // entry selected by ZyuminSeibetu[0], and 1 otherwise. Nothing in this
                        // method reads it afterwards.
                        if (ZyuminName[HumanZyumin[HumanIndex]] == ZyuminNewName[ZyuminSeibetu[0]])
                        {
                            isFirst = 0;
                        }
                        else
                        {
                            isFirst = 1;
                        }
                        // The resident's name and the count computed above fill <0> and <1> in one
                        // tab-separated value. The count includes whoever has a qualifying home at
                        // this moment.
                        AddKaiwa(MyFormBase.LT("<0>さんが入居|住民数が <1>人になりました", new string[]
                        {
                            ZyuminName[HumanZyumin[HumanIndex]] + "\t" + residentCount
                        }), 0, 0, 14, 3);
                        // These presentation fields are all set before ModeForm changes.
                        // EventGChange gets the value just stored in EventGraphic, so the field
                        // and the call agree.
                        EventStringCenter = -1;
                        EventActionMode = 1;
                        EventGraphic = 0;
                        EventGChange(4, EventGraphic);
                        EventGraphMode = 1;
                        // A non-zero ModeForm also stops later DoEvent calls from acting until
                        // something sets it back to 0, because of the guard at the top of the
                        // loop.
                        ModeForm = 25;
                    }
                    
                    // Mode 3 starts an earthquake. EventSuzi is narrowed to sbyte, so a value
                    // outside -128 to 127 wraps before it is stored.
                    if (EventMode[itr_index] == 3)
                    {
                        TownZisinIndex = (sbyte)EventSuzi;
                        TownZisinTime = 0;
                        SoundPlay(1, 5);
                        // The last decimal digit sets the strength: 6 to 9 gives the large quake
                        // with dialogue and a duration of 150, and 0 to 5 gives only a timed
                        // message and 100. The whole value then picks the wording: 10 or less uses
                        // the first text, above 10 the second. For example, 7 is large with the
                        // first wording, 16 is large with the second, and 12 is small.
                        if (TownZisinIndex % 10 >= 6)
                        {
                            string text = string.Empty;
                            if (TownZisinIndex <= 10)
                            {
                                text = MyFormBase.LT("た、大変です!!|大きな横揺れ地震が|発生しました!!");
                            }
                            else
                            {
                                text = MyFormBase.LT("た、大変です!!|大きな直下型地震が|発生しました!!");
                            }
                            AddKaiwa(text, 0, 0, 14, 3);
                            EventGraphic = 1;
                            EventGChange(4, EventGraphic);
                            ModeForm = 25;
                            // TownZisinTime was set to 0 at the start of this mode, but each
                            // branch writes its own duration, so the 0 never survives.
                            TownZisinTime = 150;
                            AddMessageWait(0, 0, "だ、大地震が発生しています", 0, 35);
                        }
                        else
                        {
                            TownZisinTime = 100;
                            AddMessageWait(0, 0, "地震が発生しているようです", 0, 35);
                        }
                    }
                    
                    // Mode 4 builds one news item. Each EventSuzi value sets NewsTitle and an
                    // article, and some values also grant a reward. The resident count is taken
                    // first for the articles that print it, values 7 and 11.
                    if (EventMode[itr_index] == 4)
                    {
                        int residentCount = 0;
                        n = 0;
                        while (n < HumanMax)
                        {
                            if (HumanEnabled[n] > 0 && HumanHome[n] >= 0 && KentikuMode[BillKentiku[HumanHome[n]]] == 1)
                            {
                                residentCount++;
                            }
                            n++;
                        }
                        // article starts empty, so a branch that assigns nothing still passes a
                        // defined string to AddKaiwa at the shared exit.
                        string article = string.Empty;
                        if (EventSuzi == 0)
                        {
                            NewsTitle = MyFormBase.LT("かわら版 創刊号");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                        }
                        else if (EventSuzi == 1)
                        {
                            NewsTitle = MyFormBase.LT("地震が町を襲う");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                        }
                        else if (EventSuzi == 2)
                        {
                            NewsTitle = MyFormBase.LT("寺子屋の建築へ");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                            // The reward branches all follow this pattern: the amount goes into
                            // NewsNextShikin with NewsNextShikinMode 6, and AddMessage shows the
                            // same amount formatted by YEN. Changing one without the other makes
                            // the notice disagree with the stored reward. Amounts are 200 for 2,
                            // 300 for 7, 500 for 8, 800 for 9, 2500 for 10, 15 for 11, 3000 for
                            // 12, 250 for 13, 500 for 22 and 28, 600 for 40 and 2000 for 49.
                            NewsNextShikin = 200;
                            NewsNextShikinMode = 6;
                            AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)NewsNextShikin)
                            }));
                        }
                        else if (EventSuzi == 3)
                        {
                            NewsTitle = MyFormBase.LT("相撲土俵あらわる");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                        }
                        else if (EventSuzi == 4)
                        {
                            NewsTitle = MyFormBase.LT("新鮮な野菜が豊富");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                        }
                        else if (EventSuzi == 5)
                        {
                            // Value 5 grants research points at once instead of staging them. 30
                            // points go straight into KenkyuPoint[0], and the same kenkyuIndex and
                            // points variables feed the article, the addition and the notice, so
                            // all three agree if one is edited.
                            int kenkyuIndex = 0;
                            int points = 30;
                            NewsTitle = MyFormBase.LT("産業設備が整う");
                            article = MyFormBase.LT("　農村が広がっていた<0>へ移住してきた商人が問屋を誘致してくれました。|　これにより町の発展に欠かせない産業の基盤が整いました。|　商品問屋が出来たことで「活躍の場ができた」と職人達の間でも移住する人が出てくる可能性があります。|  これを祝い幕府から研究ポイントの『<1>』が<2>送られました。おめでとう。", new string[]
                            {
                                TownName + "\t" + KenkyuName[kenkyuIndex] + "\t" + points
                            });
                            KenkyuPoint[kenkyuIndex] += points;
                            AddMessage(0, 0, MyFormBase.LT("『<0>』<1>ﾎﾟｲﾝﾄ獲得!!", new string[]
                            {
                                MyFormBase.LT(KenkyuName[kenkyuIndex]) + "\t" + points
                            }));
                        }
                        else if (EventSuzi == 6)
                        {
                            NewsTitle = MyFormBase.LT("住民について");
                            // Value 6 assigns a fixed literal with no placeholders to fill.
                            article = "　幕府発表の住民に関する資料がまとまりました。中には住民の日常の行動が記載されていました。|　まず住民は自宅の周辺にあり道がつながっているお店や職場に行くようです。忠誠心が高いとよく働き立派な住宅へ改築することもあるようです。|　徒歩での移動距離は制限があるが、馬に乗れば遠くに行けるとの話も書かれています。|　今後の城下町の建築に役立ちそうな情報ですね。";
                        }
                        else if (EventSuzi == 7)
                        {
                            NewsTitle = MyFormBase.LT("5周年記念号");
                            // TownName and the resident count from the start of this mode fill the
                            // two placeholders of this anniversary article.
                            article = MyFormBase.LT("　<0>と歩んだ、このかわら版もついに5周年を迎えました。|　城下町の住民は<1>人まで増えて、毎日活気のある生活を営んでいます。|　住民たちは「まだあっちのほうは未開拓なので、今後も頑張って耕したい」と熱意に燃えているようです。|　幕府からも記念に褒美金が送られてきており、今後のさらなる発展が期待されます。", new string[]
                            {
                                TownName + "\t" + residentCount
                            });
                            NewsNextShikin = 300;
                            NewsNextShikinMode = 6;
                            AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)NewsNextShikin)
                            }));
                        }
                        else if (EventSuzi == 8)
                        {
                            NewsTitle = MyFormBase.LT("8周年記念号");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                            NewsNextShikin = 500;
                            NewsNextShikinMode = 6;
                            AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)NewsNextShikin)
                            }));
                        }
                        else if (EventSuzi == 9)
                        {
                            NewsTitle = "12周年記念号";
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                            NewsNextShikin = 800;
                            NewsNextShikinMode = 6;
                            AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)NewsNextShikin)
                            }));
                        }
                        else if (EventSuzi == 10)
                        {
                            NewsTitle = MyFormBase.LT("20周年記念号");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                            NewsNextShikin = 2500;
                            NewsNextShikinMode = 6;
                            AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)NewsNextShikin)
                            }));
                        }
                        else if (EventSuzi == 11)
                        {
                            NewsTitle = MyFormBase.LT("50周年記念号");
                            // <0> appears twice in this text, so the single TownName value fills
                            // both places. <1> is the resident count.
                            article = MyFormBase.LT("　<0>がついに50周年を迎えました。|  住民は<1>人に増え、数々の工芸品も発見されて町並みも実に近代的になりました。|  「幕府を<0>にうつせばいいのに」という声も聞こえるほどの発展ぶりで、これには幕府の重鎮も怒りだし、残念ながら褒美金が減額されてしまったようです。", new string[]
                            {
                                TownName + "\t" + residentCount
                            });
                            NewsNextShikin = 15;
                            NewsNextShikinMode = 6;
                            AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)NewsNextShikin)
                            }));
                        }
                        else if (EventSuzi == 12)
                        {
                            NewsTitle = MyFormBase.LT("99周年記念号");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                            NewsNextShikin = 3000;
                            NewsNextShikinMode = 6;
                            AddMessage(0, 0, MyFormBase.LT("開発者からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)NewsNextShikin)
                            }));
                        }
                        else if (EventSuzi == 13)
                        {
                            NewsTitle = MyFormBase.LT("工芸品の誕生");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                            NewsNextShikin = 250;
                            NewsNextShikinMode = 6;
                            AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)NewsNextShikin)
                            }));
                        }
                        else if (EventSuzi == 14)
                        {
                            NewsTitle = MyFormBase.LT("湯上りの香");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                        }
                        else if (EventSuzi == 15)
                        {
                            // Branches that describe one resident first set HumanIndex to
                            // EventSuzi2, then read that resident through HumanZyumin and, in some
                            // branches, through HumanJobIndex into JobName. HumanIndex keeps this
                            // value after the method returns.
                            HumanIndex = EventSuzi2;
                            NewsTitle = MyFormBase.LT("工芸品の発見!!");
                            article = MyFormBase.LT("　なんと、<0>が問屋で一仕事終えた際に、新しい工芸品の設計図が頭に浮かんだようです。|　当時を振り返り「ひらめきましたね、さっそく制作に挑戦してみたいです」と話していました。|　職人が問屋に入ると、能力によって新しい工芸品を考案することがあるようです。|　また、周囲の建物によって発見する特別な工芸品があるとの情報も入ってきています。", new string[]
                            {
                                Seibetu(HumanZyumin[HumanIndex])
                            });
                        }
                        else if (EventSuzi == 16)
                        {
                            // Value 16 treats EventSuzi2 as a BillIndex and prints the localized
                            // KentikuName of that bill's building type.
                            BillIndex = EventSuzi2;
                            NewsTitle = MyFormBase.LT("石高が高い畑");
                            article = MyFormBase.LT("　建物や住宅の経済価値を示す『石高』ですが、<0>の町に石高が80を超える<1>が誕生しました。|　農民のひとりは「なんか収穫量が多いんですよ、収入も増えちゃいます」と喜んでいました。|　手軽に石高を上げるには建物の周りに森林を植えると良いですが、建物同士の秘密の相性によって大幅アップする場合もあるようです。", new string[]
                            {
                                TownName + "\t" + MyFormBase.LT(KentikuName[BillKentiku[BillIndex]])
                            });
                        }
                        else if (EventSuzi == 17)
                        {
                            NewsTitle = MyFormBase.LT("お城が完成");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                        }
                        else if (EventSuzi == 18)
                        {
                            NewsTitle = MyFormBase.LT("石畳で石高ｱｯﾌﾟ");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                        }
                        else if (EventSuzi == 19)
                        {
                            NewsTitle = MyFormBase.LT("旅人の宿");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                        }
                        else if (EventSuzi == 20)
                        {
                            HumanIndex = EventSuzi2;
                            NewsTitle = MyFormBase.LT("馬にまたがる住民");
                            article = MyFormBase.LT("　<0>を営んでいる<1>が町で初めて馬を手に入れました。|「いままで一度は乗って見たいと思っていました。これで遠くの建物にも行けます」と笑顔で語ってくれました。|　駆け巡る馬を見て、他の住民たちにも「頑張って働いていつか馬を手に入れたい」と労働意欲が高まっているようです。", new string[]
                            {
                                MyFormBase.LT(JobName[HumanJobIndex[HumanIndex]]) + "\t" + Seibetu(HumanZyumin[HumanIndex])
                            });
                        }
                        else if (EventSuzi == 21)
                        {
                            NewsTitle = MyFormBase.LT("問屋が不足");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                        }
                        else if (EventSuzi == 22)
                        {
                            NewsTitle = MyFormBase.LT("町の発展のために");
                            article = MyFormBase.LT("　最近町の規模がアップしないな…とお悩みの方に朗報が届きました。|　どうやら「横丁」を増やすと良いようです。|　横丁とは相性の良い建物が密集した地域に指定される名称で「ﾒﾆｭｰ」-「経済」から図鑑を見て、建築に挑戦してみると良いでしょう。|　石高アップに効果で商品価格まで上がることがあるようです。|　幕府からも横丁を推奨するため、各藩に褒美金が届けられるようです。");
                            NewsNextShikin = 500;
                            NewsNextShikinMode = 6;
                            AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)NewsNextShikin)
                            }));
                        }
                        else if (EventSuzi == 23)
                        {
                            HumanIndex = EventSuzi2;
                            NewsTitle = MyFormBase.LT("道を究める民");
                            article = MyFormBase.LT("　<0>が職業「<1>」のLv.5に達したことがわかりました。|　職業のレベルがあがるごとに、住民の石高や収入が多くなるようです。|　ひとつの職業を極めた後は転職をさせて違う道を歩ませてみるのも良いかもしれません。|　なお職業レベルは立ち寄ったお店との相性により、ちょっとずつ経験がつまれているそうです。", new string[]
                            {
                                Seibetu(HumanZyumin[HumanIndex]) + "\t" + MyFormBase.LT(JobName[HumanJobIndex[HumanIndex]])
                            });
                        }
                        else if (EventSuzi == 24)
                        {
                            HumanIndex = EventSuzi2;
                            NewsTitle = MyFormBase.LT("賢くなる民");
                            article = MyFormBase.LT("　<0>の知恵が45を突破したことがわかりました。|「お店で買い物のついでに色々勉強しちゃうんです、そういう性格なのかな」と知的な笑みを浮かべていました。|　住民の能力が増えると新しい発見を行うなど、町の発展に効果的なようです。|　能力が上がるお店を住宅の近くに建てるのも良いかもしれませんね。", new string[]
                            {
                                Seibetu(HumanZyumin[HumanIndex])
                            });
                        }
                        else if (EventSuzi == 25)
                        {
                            HumanIndex = EventSuzi2;
                            NewsTitle = MyFormBase.LT("忠誠の効果");
                            article = MyFormBase.LT("　<0>の忠誠心が近頃高くなっていることがわかりました。|「なんだか真面目に働いて藩の発展に尽くしたい気分なんです」と内職の笠作りをしながら応えてくれました。|　忠誠が高いほどよく働き、財布の中身も増えて家も大きくなるようです。|　あまり働かない民には、家の近くに忠誠を上げる建物を作ると良いかもしれません。", new string[]
                            {
                                Seibetu(HumanZyumin[HumanIndex])
                            });
                        }
                        else if (EventSuzi == 26)
                        {
                            HumanIndex = EventSuzi2;
                            NewsTitle = MyFormBase.LT("魅力的な民");
                            article = MyFormBase.LT("　<0>の魅力がとても高いことが判明しました。|「どうも近頃人によく話しかけられると思ってました、モテすぎも困りますね…」と魅力的な語り口調でインタビューに答え、取材班も少し惚れてしまいました。", new string[]
                            {
                                Seibetu(HumanZyumin[HumanIndex])
                            });
                        }
                        else if (EventSuzi == 27)
                        {
                            HumanIndex = EventSuzi2;
                            NewsTitle = MyFormBase.LT("ひらめきの民");
                            article = MyFormBase.LT("　<0>の才能がとても高いことが住民の間で評判になっています。|「そうですね、よく寝るとアイデアがひらめくんですよ。おかげで昨日も仕事に遅刻しました」と眠たげな目で語ってくれました。|　才能が高いと工芸品の制作が成功しやすいため、職人が向いているかもしれませんね。", new string[]
                            {
                                Seibetu(HumanZyumin[HumanIndex])
                            });
                        }
                        else if (EventSuzi == 28)
                        {
                            HumanIndex = EventSuzi2;
                            NewsTitle = MyFormBase.LT("武士の登場");
                            article = MyFormBase.LT("　<0>の町に武士がいることがわかりました。|　武士の<1>は「おっと刀を抜くなよ、抜けば血の雨がふるぜ。ところで私たち武士はお城で働いて稼ぎますが…遠い場合は農作業で収入を得たりします」と語ってくれました。|　幕府からも武士誕生を祝い、多額の褒美金が払われるようです。", new string[]
                            {
                                TownName + "\t" + Seibetu(HumanZyumin[HumanIndex])
                            });
                            NewsNextShikin = 500;
                            NewsNextShikinMode = 6;
                            AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)NewsNextShikin)
                            }));
                        }
                        else if (EventSuzi == 29)
                        {
                            HumanIndex = EventSuzi2;
                            NewsTitle = MyFormBase.LT("お饅頭届く");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                            // Value 29 calls AddKiso with 5000 immediately, on top of showing the
                            // article.
                            AddKiso(5000);
                        }
                        else if (EventSuzi == 30)
                        {
                            NewsTitle = MyFormBase.LT("石高ランク80位");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                            // Values 30 to 34 each call AddKenP with a fixed id: 139, 140, 135,
                            // 133 and 134 in that order.
                            AddKenP(139);
                        }
                        else if (EventSuzi == 31)
                        {
                            NewsTitle = MyFormBase.LT("石高ランク50位");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                            AddKenP(140);
                        }
                        else if (EventSuzi == 32)
                        {
                            NewsTitle = MyFormBase.LT("石高ランク30位");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                            AddKenP(135);
                        }
                        else if (EventSuzi == 33)
                        {
                            NewsTitle = MyFormBase.LT("石高ランク10位");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                            AddKenP(133);
                        }
                        else if (EventSuzi == 34)
                        {
                            NewsTitle = MyFormBase.LT("ランキングトップ");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                            AddKenP(134);
                        }
                        else if (EventSuzi == 40)
                        {
                            
                            NewsTitle = MyFormBase.LT("じゃり道と家");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                            NewsNextShikin = 600;
                            NewsNextShikinMode = 6;
                            AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)NewsNextShikin)
                            }));
                        }
                        else if (EventSuzi == 41)
                        {
                            NewsTitle = MyFormBase.LT("蔵の建築へ");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                        }
                        else if (EventSuzi == 43)
                        {
                            NewsTitle = MyFormBase.LT("職人の多い町");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                            // Values 43 to 46 each switch on one IzyuList flag, entries 35 to 38
                            // in order.
                            IzyuList[35] = 1;
                        }
                        else if (EventSuzi == 44)
                        {
                            NewsTitle = MyFormBase.LT("商人の多い町");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                            IzyuList[36] = 1;
                        }
                        else if (EventSuzi == 45)
                        {
                            NewsTitle = MyFormBase.LT("武士の多い町");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                            IzyuList[37] = 1;
                        }
                        else if (EventSuzi == 46)
                        {
                            NewsTitle = MyFormBase.LT("幕臣の多い町");
                            article = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                            IzyuList[38] = 1;
                        }
                        else if (EventSuzi == 47)
                        {
                            HumanIndex = EventSuzi2;
                            NewsTitle = MyFormBase.LT("白馬が駆ける");
                            article = MyFormBase.LT("　<0>の<1>が毛並みが整った白馬を入手したそうです。|「これは速い…武士になって良かった。とても遠くまで行けそうです」と馬上で語ってくれました。|　馬屋のご主人に話を聞いたところ「立派な武士の方におすそ分けすることがあります」とのことでした。", new string[]
                            {
                                MyFormBase.LT(JobName[HumanJobIndex[HumanIndex]]) + "\t" + Seibetu(HumanZyumin[HumanIndex])
                            });
                        }
                        else if (EventSuzi == 48)
                        {
                            HumanIndex = EventSuzi2;
                            NewsTitle = MyFormBase.LT("文明の利器!?");
                            article = MyFormBase.LT("　な、なんと<0>の<1>が自動車を手に入れたことが判明しました。|「もう馬なんて時代遅れだよ、これが西洋文明の力さ」とパワーウィンドウを開けながら語ってくれました。|　馬屋のご主人に話を聞いたところ「なんか外国で発明されたらしいんだけど、乗り物だから馬屋で売ってもいいんじゃないかな」とでした。", new string[]
                            {
                                MyFormBase.LT(JobName[HumanJobIndex[HumanIndex]]) + "\t" + Seibetu(HumanZyumin[HumanIndex])
                            });
                        }
                        else if (EventSuzi == 49)
                        {
                            HumanIndex = EventSuzi2;
                            NewsTitle = MyFormBase.LT("幕臣あらわる");
                            article = MyFormBase.LT("　<0>の町に武士を通り越して幕臣がいることがわかりました。|　幕臣の<1>は「ここまで育てて頂いて感謝でござる。私達は能力が高めなので、何か発見しちゃうかもしれませんよ」と語ってくれました。|　幕府からも幕臣誕生を祝い、多額の褒美金が払われるようです。", new string[]
                            {
                                TownName + "\t" + Seibetu(HumanZyumin[HumanIndex])
                            });
                            NewsNextShikin = 2000;
                            NewsNextShikinMode = 6;
                            AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)NewsNextShikin)
                            }));
                        }
                        else if (EventSuzi >= 50 && EventSuzi <= 55)
                        {
                            // Values 50 to 55 first set NewsTalk at an index equal to the value
                            // itself, so NewsTalk needs at least 56 entries. Each then sets
                            // IzyuList at the value minus 10: 50 sets 40 and 55 sets 45.
                            NewsTalk[EventSuzi] = 2;
                            if (EventSuzi == 50)
                            {
                                IzyuList[40] = 1;
                                NewsTitle = MyFormBase.LT("森の妖精");
                                article = MyFormBase.LT("", new string[]
                                {
                                    TownName
                                });
                            }

                            else if (EventSuzi == 51)
                            {
                                IzyuList[41] = 1;
                                NewsTitle = MyFormBase.LT("優秀な助っ人");
                                article = "　";
                            }
                            
                            else if (EventSuzi == 52)
                            {
                                IzyuList[42] = 1;
                                NewsTitle = MyFormBase.LT("火星へ帰る旅");
                                article = "　";
                            }

                            else if (EventSuzi == 53)
                            {
                                IzyuList[43] = 1;
                                NewsTitle = MyFormBase.LT("悪代官を倒す");
                                article = "　";
                            }

                            else if (EventSuzi == 54)
                            {
                                IzyuList[44] = 1;
                                NewsTitle = MyFormBase.LT("ｹﾞｰﾑで遊びたい");
                                article = "　";
                            }

                            else if (EventSuzi == 55)
                            {
                                IzyuList[45] = 1;
                                NewsTitle = MyFormBase.LT("ﾊﾟｯﾁﾜｰｸ選手権");
                                article = "　";
                            }
                        }
                        else if (EventSuzi == 60)
                        {
                            NewsTitle = MyFormBase.LT("追加の築城へ");
                            article = MyFormBase.LT("　先日発表された全国総石高ランキングの60位に入った藩を中心に、幕府から築城許可が下りているようです。|　これには全国の藩主たちも喜んでおり「最初のお城は建てる場所を失敗した…次はもっと石高の多い城をめざそう!!」との声があがっています。");
                            // Values 60 and 61 both call AddKenP(26) and pass
                            // KentikuPointIndex[26] to AddEvent. Any event this adds to the queue
                            // is handled by a later call, because this call breaks after the
                            // current slot.
                            AddKenP(26);
                            AddEvent(5, 1, KentikuPointIndex[26]);
                        }
                        else if (EventSuzi == 61)
                        {
                            NewsTitle = MyFormBase.LT("更なる築城へ");
                            article = MyFormBase.LT("　今年の全国総石高ランキングの20位に入った藩を中心に、幕府から更なる築城許可が下りているようです。|　これには全国の藩主たちも感動しており「このお城をテコに全国1位を狙ってみせる…」と虎視眈々と語っていました。");
                            AddKenP(26);
                            AddEvent(5, 1, KentikuPointIndex[26]);
                        }
                        else if (EventSuzi == 62)
                        {
                            // Value 62 also clears KeyDown[5] before setting up its resident
                            // article.
                            KeyDown[5] = 0;
                            HumanIndex = EventSuzi2;
                            NewsTitle = MyFormBase.LT("わらぶき御殿へ");
                            article = MyFormBase.LT("　<0>の家が改築工事されたことがわかりました。|　本人へ取材したところ「町でも一番立派な家になると思います。腕の良い大工さんを紹介してもらったので、完成が楽しみです」とコメントをしてくれました。|　調べによると住民たちは貯金額が増えると自動的に立派な家に改築するようです。|　他の住民たちも、わらぶき御殿を目指して日々働いているようです。", new string[]
                            {
                                Seibetu(HumanZyumin[HumanIndex])
                            });
                        }
                        else
                        {
                            // A value with no branch, such as 35 to 39, 42, 56 to 59 or anything
                            // above 62, leaves both title and article empty, and the news screen
                            // still opens with them.
                            NewsTitle = string.Empty;
                            article = string.Empty;
                        }
                        // All news items share this exit. The article is queued, ModeFormBack is
                        // set to 35, and ModeForm becomes 15 with ModeCaption 5. Mode 15 below
                        // ends with the same three values.
                        AddKaiwa(article, 0, 0, 13, 6);
                        
                        ModeFormBack = 35;
                        ModeForm = 15;
                        ModeCaption = 5;
                    }
                    
                    // Mode 5 unlocks the building type given by EventSuzi2. KentikuEnabled becomes
                    // 3, and KentikuBillMax is raised to 1 only if it was 0, so a larger existing
                    // limit is kept.
                    if (EventMode[itr_index] == 5)
                    {
                        SoundPlay(1, 3);
                        KentikuIndex = EventSuzi2;
                        KentikuEnabled[KentikuIndex] = 3;
                        if (KentikuBillMax[KentikuIndex] == 0)
                        {
                            KentikuBillMax[KentikuIndex] = 1;
                        }
                        EventStringCenter = -1;
                        string text = string.Empty;
                        // EventSuzi picks the opening wording. Value 0 also adds one to TownKenMax
                        // and value 1 does not; any other value leaves the text empty, so only the
                        // suffix below is shown.
                        if (EventSuzi == 0)
                        {
                            text = MyFormBase.LT("研究が完了し、<0>が|", new string[]
                            {
                                MyFormBase.LT(KentikuName[KentikuIndex])
                            });
                            TownKenMax++;
                        }
                        else if (EventSuzi == 1)
                        {
                            text = MyFormBase.LT("<0>が|", new string[]
                            {
                                MyFormBase.LT(KentikuName[KentikuIndex])
                            });
                        }
                        // The suffix depends on the unlocked type: KentikuMode 1 gets the first
                        // ending and every other mode the second.
                        if (KentikuMode[KentikuIndex] == 1)
                        {
                            text += MyFormBase.LT("敷けるようになりました!!");
                        }
                        else
                        {
                            text += MyFormBase.LT("建築できるようになりました!!");
                        }
                        AddKaiwa(text, 0, 0, 14, 3);
                        EventGraphic = 6;
                        EventGChange(4, EventGraphic);
                        EventGraphMode = 2;
                        ModeForm = 25;
                    }
                    
                    // Mode 6 reports a building level-up, with EventSuzi as the building type
                    // index. The number shown is whatever KentikuLevel holds when the event is
                    // handled.
                    if (EventMode[itr_index] == 6)
                    {
                        SoundPlay(1, 0);
                        KentikuIndex = EventSuzi;
                        EventStringCenter = -1;
                        string text = MyFormBase.LT("<0>がLv.<1>に成長!!|商品価格や住民への影響が|パワーアップしました", new string[]
                        {
                            MyFormBase.LT(KentikuName[KentikuIndex]) + "\t" + KentikuLevel[KentikuIndex]
                        });
                        AddKaiwa(text, 0, 0, 14, 3);
                        EventGraphic = 6;
                        EventGChange(4, EventGraphic);
                        EventGraphMode = 2;
                        ModeForm = 25;
                    }
                    
                    // Mode 7 closes a year. It resets the form position fields, opens ModeForm 29,
                    // calls CheckTown, rolls the yearly history, clears this year's counters,
                    // rebuilds List and works out NenguTotal.
                    if (EventMode[itr_index] == 7)
                    {
                        StatusX = 0;
                        StatusY = 0;
                        FormX = 0;
                        FormY = 0;
                        FormPageNow = 0;
                        ModeForm = 29;
                        // CheckTown runs before TownKokudaka is copied into the history, so any
                        // value it recomputes is the one stored.
                        CheckTown();
                        // Both history arrays shift one place toward the end, walking from the
                        // last index down to 1 so that no entry is overwritten before it is
                        // copied, and the oldest value drops off. With three entries [a,b,c] the
                        // result before refilling is [a,a,b]. The loop bound comes from
                        // TownKakoKokudaka, so TownKakoUriage must be at least that long.
                        for (n = TownKakoKokudaka.Length - 1; n > 0; n--)
                        {
                            TownKakoKokudaka[n] = TownKakoKokudaka[n - 1];
                            TownKakoUriage[n] = TownKakoUriage[n - 1];
                        }
                        TownKakoKokudaka[0] = TownKokudaka;
                        TownKakoUriage[0] = 0;
                        // Sales entry 0 is the sum of rows 0 to 5 of SyusiList at [0][0]. This
                        // must run before the clearing loop below, which zeroes those same cells.
                        for (n = 0; n <= 5; n++)
                        {
                            TownKakoUriage[0] += SyusiList[n][0][0];
                        }
                        n = 0;
                        // The current-year cells [n][0][0] and [n][1][0] are cleared in every
                        // SyusiList row, including rows past 5 that were not summed.
                        while (n < SyusiList.Length)
                        {
                            SyusiList[n][0][0] = 0;
                            SyusiList[n][1][0] = 0;
                            n++;
                        }
                        n = 0;
                        // BillRieki and BillRaikyaku restart at 0, but only for enabled bills;
                        // disabled bills keep their old values.
                        while (n < BillMax)
                        {
                            if (BillEnabled[n] > 0)
                            {
                                BillRieki[n] = 0;
                                BillRaikyaku[n] = 0;
                            }
                            n++;
                        }
                        // List is rebuilt with each building type whose KentikuMode is 1 and whose
                        // KaishaPListMax entry at its KentikuPoint is positive. ListMax ends as
                        // the count, so List must have room for up to KentikuMax entries.
                        ListMax = 0;
                        n = 0;
                        while (n < KentikuMax)
                        {
                            if (KentikuMode[n] == 1 && KaishaPListMax[KentikuPoint[n]] > 0)
                            {
                                List[ListMax++] = n;
                            }
                            n++;
                        }
                        // For each counted resident, NenguTotal adds CallHumanKokudaka times the
                        // first KentikuShort value of the home's type, divided by 100. The
                        // division happens per resident, so fractions are lost each time: 250 at a
                        // rate of 45 gives 112, and ten such residents give 1120, not 1125.
                        NenguTotal = 0;
                        n = 0;
                        while (n < HumanMax)
                        {
                            if (HumanEnabled[n] > 0 && HumanHome[n] >= 0 && KentikuMode[BillKentiku[HumanHome[n]]] == 1)
                            {
                                NenguTotal += CallHumanKokudaka(n) * KentikuShort[BillKentiku[HumanHome[n]]][0] / 100;
                            }
                            n++;
                        }
                        // This dialogue is given ModeForm, now 29, as its second argument, where
                        // most calls pass 0.
                        AddKaiwa("今年度も無事に終了しました!!住民たちから土地の石高に応じた年貢が納められます。", ModeForm);
                    }
                    
                    // Mode 8 covers the congratulation popups, chosen by EventSuzi.
                    if (EventMode[itr_index] == 8)
                    {
                        if (EventSuzi == 0)
                        {
                            // Value 0 raises TownStar only while it is below 5. The name is read
                            // from StarName[TownStar - 1] after the increment, so stars 1 to 5 use
                            // entries 0 to 4. At 5 nothing is shown, but the slot is still cleared
                            // below.
                            if (TownStar < 5)
                            {
                                TownStar++;
                                SoundPlay(1, 3);
                                EventStringCenter = -1;
                                string text = MyFormBase.LT("城下町の規模が拡大し|『<0>』になりました!!|おめでとうございます!!", new string[]
                                {
                                    MyFormBase.LT(StarName[TownStar - 1])
                                });
                                AddKaiwa(text, 0, 0, 14, 3);
                                EventGraphic = 0;
                                EventActionMode = 2;
                                EventGChange(4, EventGraphic);
                                ModeForm = 25;
                            }
                        }
                        else if (EventSuzi == 1)
                        {
                            SoundPlay(1, 3);
                            // Value 1 reads row EventSuzi2 of EventKokudaka: column 0 is the total
                            // printed and column 2 the bonus staged in EventNextShikin with mode
                            // 6.
                            int bonus = EventKokudaka[EventSuzi2][2];
                            int kokudaka = EventKokudaka[EventSuzi2][0];
                            string text = MyFormBase.LT("<0>の総石高が|<1>石に到達しました!!|おめでとうございます", new string[]
                            {
                                TownName + "\t" + MyFormBase.YEN(string.Empty, kokudaka)
                            });
                            EventStringCenter = -1;
                            AddKaiwa(text, 0, 0, 14, 3);
                            EventGraphic = 0;
                            EventGChange(4, EventGraphic);
                            ModeForm = 25;
                            EventNextShikin = bonus;
                            EventNextShikinMode = 6;
                            AddMessage(0, 0, MyFormBase.LT("おめでとうボーナス +<0>", new string[]
                            {
                                MyFormBase.YEN((long)EventNextShikin)
                            }));
                        }
                        else if (EventSuzi == 2)
                        {
                            SoundPlay(1, 3);
                            // Value 2 treats EventSuzi2 as a bill index and names that bill's
                            // building type.
                            BillIndex = EventSuzi2;
                            KentikuIndex = BillKentiku[BillIndex];
                            string text = MyFormBase.LT("<0>が完成しました!!|おめでとうございます", new string[]
                            {
                                MyFormBase.LT(KentikuName[KentikuIndex])
                            });
                            EventStringCenter = -1;
                            AddKaiwa(text, 0, 0, 14, 3);
                            EventGraphic = 0;
                            EventGChange(4, EventGraphic);
                            ModeForm = 25;
                        }
                        else if (EventSuzi == 3)
                        {
                            SoundPlay(1, 3);
                            // Value 3 takes the amount from EventSuzi2: 19 gives 500, 20 gives
                            // 800, 21 gives 1000, 22 gives 250, 23 gives 400 and 24 gives 800.
                            // Values 19 to 21 share one story and 22 to 24 another. Any other
                            // value keeps 100 with an empty text and no notice.
                            int amount = 100;
                            string text = string.Empty;
                            if (EventSuzi2 == 19)
                            {
                                amount = 500;
                                text = MyFormBase.LT("なんと蔵の中から古い|千両箱が発見されました!!/中を開けると|<0>が入っていました!!|おめでとうございます", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                });
                                AddMessage(0, 0, MyFormBase.LT("蔵の中から +<0>", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                }));
                            }
                            if (EventSuzi2 == 20)
                            {
                                amount = 800;
                                text = MyFormBase.LT("なんと蔵の中から古い|千両箱が発見されました!!/中を開けると|<0>が入っていました!!|おめでとうございます", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                });
                                AddMessage(0, 0, MyFormBase.LT("蔵の中から +<0>", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                }));
                            }
                            if (EventSuzi2 == 21)
                            {
                                amount = 1000;
                                text = MyFormBase.LT("なんと蔵の中から古い|千両箱が発見されました!!/中には、ちゃんと|<0>が入ってました!!|おめでとうございます", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                });
                                AddMessage(0, 0, MyFormBase.LT("蔵の中から +<0>", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                }));
                            }
                            if (EventSuzi2 == 22)
                            {
                                amount = 250;
                                text = MyFormBase.LT("畑で農作業中に|古いツボが発見されました!!/割ってみると|<0>が入っていました!!|おめでとうございます", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                });
                                AddMessage(0, 0, MyFormBase.LT("畑のツボから +<0>", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                }));
                            }
                            if (EventSuzi2 == 23)
                            {
                                amount = 400;
                                text = MyFormBase.LT("畑で農作業中に|古いツボが発見されました!!/割ってみると|<0>が入っていました!!|おめでとうございます", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                });
                                AddMessage(0, 0, MyFormBase.LT("畑のツボから +<0>", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                }));
                            }
                            if (EventSuzi2 == 24)
                            {
                                amount = 800;
                                text = MyFormBase.LT("畑で農作業中に|古いツボが発見されました!!/割ってみると|<0>が入っていました!!|おめでとうございます", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                });
                                AddMessage(0, 0, MyFormBase.LT("畑のツボから +<0>", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                }));
                            }
                            EventStringCenter = -1;
                            AddKaiwa(text, 0, 0, 14, 3);
                            EventGraphic = 0;
                            EventGChange(4, EventGraphic);
                            ModeForm = 25;
                            // The chosen amount, or the default of 100, is staged in
                            // EventNextShikin whichever sub-case ran.
                            EventNextShikin = amount;
                            EventNextShikinMode = 6;
                        }
                    }
                    
                    // Mode 9 stores EventSuzi as both RyokoIndex and RyokoBG, and shows dialogue
                    // only when RyokoVisit for that index is 1. For any other visit value the slot
                    // is simply cleared.
                    if (EventMode[itr_index] == 9)
                    {
                        RyokoIndex = EventSuzi;
                        RyokoBG = EventSuzi;
                        if (RyokoVisit[RyokoIndex] == 1)
                        {
                            AddKaiwa("旅行組合から新しい旅人が紹介されてきました!!", 0);
                            // KaiwaNextAction 7 is set only together with that dialogue.
                            KaiwaNextAction = 7;
                        }
                    }
                    
                    // Mode 10 ends a travelling group. EventSuzi is one member, its HumanGyoretu
                    // entry gives the group, and the group's GyoretuRyoko entry gives the Ryoko
                    // index. DebugCode is updated at each stage, so its last value records how far
                    // the handler got.
                    if (EventMode[itr_index] == 10)
                    {
                        DebugCode = 11000;
                        HumanIndex = EventSuzi;
                        // gyoretuIndex is saved before the members are deleted, so the group slot
                        // can still be freed at the end.
                        int gyoretuIndex = HumanGyoretu[HumanIndex];
                        DebugCode = 11001;
                        RyokoIndex = GyoretuRyoko[gyoretuIndex];
                        // The next wait for this Ryoko and EventCall[29] are both reset to a fixed
                        // base, 20 and 5, plus a random offset from Rndm.
                        RyokoWait[RyokoIndex] = 20 + Rndm(5);
                        EventCall[29] = 5 + Rndm(3);
                        // EventSuzi2 0 is a departure. The farewell dialogue appears only when
                        // RyokoVisit is 1, but the departure notice is shown in either case.
                        if (EventSuzi2 == 0)
                        {
                            DebugCode = 11003;
                            if (RyokoVisit[RyokoIndex] == 1)
                            {
                                HumanIndex = EventSuzi;
                                string text = MyFormBase.LT("", new string[]
                                {
                                    TownName
                                });
                                AddKaiwa(text, 0, 1, 14, 4, Seibetu(HumanZyumin[HumanIndex]), HumanFace[HumanIndex], HumanBody(HumanIndex));
                            }
                            DebugCode = 11005;
                            AddMessage(0, 0, MyFormBase.LT("<0> が旅立ちました", new string[]
                            {
                                MyFormBase.LT(RyokoName[RyokoIndex])
                            }));
                        }
                        else if (EventSuzi2 == 1)
                        {
                            // EventSuzi2 1 marks the goal reached. The text names RyokoMemo entry
                            // 2 of this Ryoko, and the extra closing sentence is added only the
                            // first time, guarded by EventCall[18]. AddKiso receives this Ryoko's
                            // RyokoAddKokudaka.
                            DebugCode = 11007;
                            HumanIndex = EventSuzi;
                            string text = MyFormBase.LT("ついに私達の旅の目的が達成されました!!/これもひとえに<0>のおかげさまです…!!/お礼に旅行中に発見した<1>をお城に献上いたします。", new string[]
                            {
                                TownName + "\t" + MyFormBase.LT(RyokoMemo[RyokoIndex][2])
                            });
                            if (EventCall[18] == 0)
                            {
                                EventCall[18] = 1;
                                text += MyFormBase.LT("/今後も懐かしくなったら、たまに旅行に来るかもしれません。その際はよろしくお願いします!!");
                            }
                            AddKiso(RyokoAddKokudaka[RyokoIndex]);
                            AddKaiwa(text, 0, 1, 14, 4, Seibetu(HumanZyumin[HumanIndex]), HumanFace[HumanIndex], HumanBody(HumanIndex));
                            KaiwaNextAction = 1;
                        }
                        DebugCode = 11008;
                        // Every member of the group is deleted by walking GyoretuHuman for
                        // GyoretuMax entries. This runs for any EventSuzi2, including values other
                        // than 0 and 1.
                        n = 0;
                        while (n < GyoretuMax[HumanGyoretu[HumanIndex]])
                        {
                            DebugCode = 11009;
                            DelHuman(GyoretuHuman[HumanGyoretu[HumanIndex]][n]);
                            n++;
                        }
                        // The group slot is freed last, after its members are gone.
                        GyoretuEnabled[gyoretuIndex] = 0;
                    }
                    
                    // Mode 11 is the ending sequence. EventSuzi 0 is the one-year warning, showing
                    // GameEndYear - 1 as the years passed; any other value runs the final scoring.
                    if (EventMode[itr_index] == 11)
                    {
                        if (EventSuzi == 0)
                        {
                            string text = MyFormBase.LT("さて<0>年間が経過しました。|いよいよエンディングまで残すところあと1年です!!/この後はハイスコアを狙って最後の追い込みをするのも良いかもしれませんね。", (long)(GameEndYear - 1));
                            AddKaiwa(text, 0);
                        }
                        else
                        {
                            string text = MyFormBase.LT("", (long)GameEndYear);
                            AddKaiwa(text, 30);
                            // The final branch writes 1 into ints[11] of the system save, resets
                            // the form position, timer and unload fields, and calls CheckTown and
                            // HiScoreSave before the scores below are computed.
                            apdat_.sysSave_.ints[11] = 1;
                            FormX = 0;
                            FormTime = 0;
                            FormUnload = 0;
                            CheckTown();
                            HiScoreSave();
                            // ClearPoint and ClearMax are zeroed in one loop bounded by
                            // ClearPoint, so ClearMax must be at least that long.
                            n = 0;
                            while (n < ClearPoint.Length)
                            {
                                ClearPoint[n] = 0;
                                ClearMax[n] = 0;
                                n++;
                            }
                            // Money scores one point per unit up to 30000 and a quarter point per
                            // unit above it: Shikin 50000 gives 30000 + 20000/4 = 35000. A
                            // negative Shikin gives a negative score, which the next check raises
                            // to 0.
                            if (Shikin <= 30000L)
                            {
                                ClearPoint[0] = (int)(Shikin / 1L);
                            }
                            else
                            {
                                ClearPoint[0] = (int)(30000L + (Shikin - 30000L) / 4L);
                            }
                            if (ClearPoint[0] < 0)
                            {
                                ClearPoint[0] = 0;
                            }
                            // ClearMax[1] counts residents by the same rule used elsewhere in this
                            // method, at 1000 points each, so 12 residents score 12000.
                            n = 0;
                            while (n < HumanMax)
                            {
                                if (HumanEnabled[n] > 0 && HumanHome[n] >= 0 && KentikuMode[BillKentiku[HumanHome[n]]] == 1)
                                {
                                    ClearMax[1]++;
                                }
                                n++;
                            }
                            ClearPoint[1] = ClearMax[1] * 1000;
                            n = 0;
                            // Among types unlocked to 3 or more, those with KentikuMode 2 or 8 add
                            // one to ClearMax[2] and their level to ClearMax[3]. Five such types
                            // with levels summing to 14 score 1500 and 420.
                            while (n < KentikuMax)
                            {
                                if (KentikuEnabled[n] >= 3)
                                {
                                    if (KentikuMode[n] == 2 || KentikuMode[n] == 8)
                                    {
                                        ClearMax[2]++;
                                        ClearMax[3] += KentikuLevel[n];
                                    }
                                }
                                n++;
                            }
                            ClearPoint[2] = ClearMax[2] * 300;
                            ClearPoint[3] = ClearMax[3] * 30;
                            n = 0;
                            // A Senmon entry counts when enabled and when its SenmonPointList
                            // entry, looked up through SenmonPoint, is positive. Each one scores
                            // 1000.
                            while (n < SenmonMax)
                            {
                                if (SenmonEnabled[n] >= 1 && SenmonPointList[SenmonPoint[n]] > 0)
                                {
                                    ClearMax[4]++;
                                }
                                n++;
                            }
                            ClearPoint[4] = ClearMax[4] * 1000;
                            // TownKokudaka is scored at 30 percent with integer division: 40000
                            // gives 12000 and 333 gives 99.
                            ClearMax[5] = TownKokudaka;
                            ClearPoint[5] = ClearMax[5] * 30 / 100;
                            n = 0;
                            // A further resident pass adds HumanChokin into ClearMax[6], at 5
                            // points per unit. It also counts residents whose HumanHaveCar entry
                            // [2] is 1 into ClearMax[9], at 1000 each.
                            while (n < HumanMax)
                            {
                                if (HumanEnabled[n] > 0 && HumanHome[n] >= 0 && KentikuMode[BillKentiku[HumanHome[n]]] == 1)
                                {
                                    ClearMax[6] += HumanChokin[n];
                                    if (HumanHaveCar[n][2] == 1)
                                    {
                                        ClearMax[9]++;
                                    }
                                }
                                n++;
                            }
                            ClearPoint[6] = ClearMax[6] * 5;
                            ClearPoint[9] = ClearMax[9] * 1000;
                            n = 0;
                            // Kougei entries at 3 or more score 500 each. The following loop
                            // scores Ryoko entries that are both enabled and visited at 1000 each.
                            while (n < KougeiMax)
                            {
                                if (KougeiEnabled[n] >= 3)
                                {
                                    ClearMax[7]++;
                                }
                                n++;
                            }
                            ClearPoint[7] = ClearMax[7] * 500;
                            n = 0;
                            while (n < RyokoMax)
                            {
                                if (RyokoEnabled[n] > 0 && RyokoVisit[n] > 0)
                                {
                                    ClearMax[8]++;
                                }
                                n++;
                            }
                            ClearPoint[8] = ClearMax[8] * 1000;
                            // Each ClearPoint is added onto ClearPointTotal. This method does not
                            // reset ClearPointTotal, so the sum builds on whatever it already
                            // held.
                            for (n = 0; n < ClearPoint.Length; n++)
                            {
                                ClearPointTotal += ClearPoint[n];
                            }
                        }
                    }
                    
                    // Mode 12 shows resident dialogues. Values 0, 1 and 3 take the resident from
                    // EventSuzi2 and pass the name, HumanFace and HumanBody to AddKaiwa as the
                    // speaker arguments.
                    if (EventMode[itr_index] == 12)
                    {
                        if (EventSuzi == 0)
                        {
                            HumanIndex = EventSuzi2;
                            string text = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                            AddKaiwa(text, 0, 1, 14, 4, Seibetu(HumanZyumin[HumanIndex]), HumanFace[HumanIndex], HumanBody(HumanIndex));
                            // Value 0 sets KaiwaNextAction 2 and value 1 sets 3. Value 3 sets no
                            // follow-up action.
                            KaiwaNextAction = 2;
                        }
                        else if (EventSuzi == 1)
                        {
                            HumanIndex = EventSuzi2;
                            string text = MyFormBase.LT("こんにちわ。|職人をしている<0>と申します。/私たち職人は「工芸品」を扱う事ができ、今後の藩の石高アップに役立つこと間違いありません。/さっそくいくつか設計図がありますので、「ﾒﾆｭｰ」の「工芸」から制作に挑戦させて下さい。", new string[]
                            {
                                ZyuminName[HumanZyumin[HumanIndex]]
                            });
                            AddKaiwa(text, 0, 1, 14, 4, Seibetu(HumanZyumin[HumanIndex]), HumanFace[HumanIndex], HumanBody(HumanIndex));
                            KaiwaNextAction = 3;
                        }
                        else if (EventSuzi == 2)
                        {
                            // Value 2 shows its dialogue only once, tracked by EventCall[15], but
                            // shows the shortage notice every time.
                            if (EventCall[15] == 0)
                            {
                                EventCall[15] = 1;
                                string text = MyFormBase.LT("", new string[]
                                {
                                    TownName
                                });
                                AddKaiwa(text, 0);
                            }
                            AddMessage(0, 0, "『入居募集』が不足しています!!");
                        }
                        else if (EventSuzi == 3)
                        {
                            HumanIndex = EventSuzi2;
                            string text = MyFormBase.LT("こんにちわ。|<0>と申します。/どうも最近働こうとしても移動できる距離に職場がありません…/わたしは<1>をしていますので、", new string[]
                            {
                                ZyuminName[HumanZyumin[HumanIndex]] + "\t" + MyFormBase.LT(JobName[HumanJobIndex[HumanIndex]])
                            });
                            // The advice suffix depends on HumanJobIndex 0 to 4, and 1 and 2 share
                            // one text. Any other index gets no suffix before the closing
                            // sentence.
                            if (HumanJobIndex[HumanIndex] == 0)
                            {
                                text += MyFormBase.LT("近くに畑かお城があると働いて稼げます。");
                            }
                            else if (HumanJobIndex[HumanIndex] == 1)
                            {
                                text += MyFormBase.LT("近くに問屋かお城があると働いて稼げます。");
                            }
                            else if (HumanJobIndex[HumanIndex] == 2)
                            {
                                text += MyFormBase.LT("近くに問屋かお城があると働いて稼げます。");
                            }
                            else if (HumanJobIndex[HumanIndex] == 3)
                            {
                                text += MyFormBase.LT("近くにお城か畑があると働いて稼げます。");
                            }
                            else if (HumanJobIndex[HumanIndex] == 4)
                            {
                                text += MyFormBase.LT("近くのお城がないと働いて稼げません…");
                            }
                            text += MyFormBase.LT("/どうか今後は職場を増やしてくださると嬉しいです。");
                            AddKaiwa(text, 0, 1, 14, 4, Seibetu(HumanZyumin[HumanIndex]), HumanFace[HumanIndex], HumanBody(HumanIndex));
                        }
                    }

                    // Mode 13 takes KougeiIndex from EventSuzi and HumanIndex from EventSuzi2,
                    // resets the form position fields, sets ChosenHiyou to 100 and opens ModeForm
                    // 20.
                    if (EventMode[itr_index] == 13)
                    {
                        KougeiIndex = EventSuzi;
                        HumanIndex = EventSuzi2;
                        StatusX = 0;
                        StatusY = 0;
                        FormX = 0;
                        FormY = 0;
                        FormPageNow = 0;
                        EventGraphic = 6;
                        EventGChange(4, EventGraphic);
                        ChosenHiyou = 100;
                        ModeForm = 20;
                    }
                    
                    // Mode 14 announces the yearly ranking. The explanation in the middle is added
                    // only the first time, tracked by HelpTalk[5].
                    if (EventMode[itr_index] == 14)
                    {
                        string text = MyFormBase.LT("今年も総石高ランキングが発表されました。/");
                        if (HelpTalk[5] == 0)
                        {
                            HelpTalk[5] = 1;
                            text += MyFormBase.LT("このランキングは全国の藩の総石高を集計したもので、上位に食い込むとさまざまなボーナスがもらえます。/なお総石高をあげるためには、建物の周りに植物を植えたり、相性の良いお店を建てると良いようです。/さて");
                        }
                        text += MyFormBase.LT("今年の<0>の総石高を集計したところ <1>石でした。/全国ランキングは…", new string[]
                        {
                            TownName + "\t" + MyFormBase.YEN(string.Empty, TownKokudaka)
                        });
                        // Rank comes from TownKokudaka through fixed steps and linear bands with
                        // integer division. 150000 and up is 1, 140000 is 2, 120000 is 3 and
                        // 100000 is 4. From 60000 to 99999 the rank runs from 10 down to 5, from
                        // 30000 to 59999 from 40 to 11, from 10000 to 29999 from 80 to 41, and
                        // from 5000 to 9999 from 100 to 81. Below 5000 it stays 101. For example,
                        // 80000 gives 10 - 20000*6/40000 = 7 and 45000 gives 40 - 15 = 25.
                        int rank = 101;
                        if (TownKokudaka >= 150000)
                        {
                            rank = 1;
                        }
                        else if (TownKokudaka >= 140000)
                        {
                            rank = 2;
                        }
                        else if (TownKokudaka >= 120000)
                        {
                            rank = 3;
                        }
                        else if (TownKokudaka >= 100000)
                        {
                            rank = 4;
                        }
                        else if (TownKokudaka >= 60000)
                        {
                            rank = 10 - (TownKokudaka - 60000) * 6 / 40000;
                        }
                        else if (TownKokudaka >= 30000)
                        {
                            rank = 40 - (TownKokudaka - 30000) * 30 / 30000;
                        }
                        else if (TownKokudaka >= 10000)
                        {
                            rank = 80 - (TownKokudaka - 10000) * 40 / 20000;
                        }
                        else if (TownKokudaka >= 5000)
                        {
                            rank = 100 - (TownKokudaka - 5000) * 20 / 5000;
                        }
                        // The rank is stored only in TownRank[0]; it is not placed into the text.
                        // KaiwaNextAction 5 is set after the dialogue is queued.
                        TownRank[0] = rank;
                        AddKaiwa(text, 0);
                        KaiwaNextAction = 5;
                    }
                    
                    // Mode 15 picks a summer programme. EventCall[25] counts how many times this
                    // mode has run. The first two draws use Rndm(7) and later ones Rndm(8), so the
                    // wider draw applies from the third run on.
                    if (EventMode[itr_index] == 15)
                    {
                        EventCall[25]++;
                        EventCall[26] = 0;
                        if (EventCall[25] <= 2)
                        {
                            EventCall[26] = Rndm(7);
                        }
                        else
                        {
                            EventCall[26] = Rndm(8);
                        }
                        NewsTitle = "この夏の演目";
                        string text = string.Empty;
                        // Only draws 0 and 6 assign text in this handler; other draws leave it
                        // empty.
                        if (EventCall[26] == 0)
                        {
                            text = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                        }
                        else if (EventCall[26] == 6)
                        {
                            text = MyFormBase.LT("", new string[]
                            {
                                TownName
                            });
                        }
                        AddKaiwa(text, 0, 0, 13, 6);
                        // NewsNextMode is set to 1 here, followed by the same news-screen exit
                        // that mode 4 uses.
                        NewsNextMode = 1;
                        ModeFormBack = 35;
                        ModeForm = 15;
                        ModeCaption = 5;
                    }
                    
                    // Mode 17 holds one-off helper dialogues chosen by EventSuzi. Value 0 stages
                    // 600 in KaiwaNextShikin with mode 6 and shows the amount through AddMessage;
                    // value 8 does the same with 300.
                    if (EventMode[itr_index] == 17)
                    {
                        if (EventSuzi == 0)
                        {
                            KaiwaNextShikin = 600;
                            KaiwaNextShikinMode = 6;
                            AddKaiwa(MyFormBase.LT("資金がだいぶ減ってしまいましたね…/しかし我が家に伝わる伝説の壺を割ったところ、<0>が入っていました!!/これを元手に更に町を発展させていきましょう。", new string[]
                            {
                                MyFormBase.YEN((long)KaiwaNextShikin)
                            }), 0);
                            AddMessage(0, 0, MyFormBase.LT("特別ボーナス +<0>", new string[]
                            {
                                MyFormBase.YEN((long)KaiwaNextShikin)
                            }));
                        }
                        else if (EventSuzi == 7)
                        {
                            // Value 7 acts only while the type at KentikuPointIndex[26] is enabled
                            // below 3. It then unlocks that type, adds one to its KentikuBillMax,
                            // stages 500 and sets KaiwaNextAction 4. If the type is already
                            // unlocked, nothing happens.
                            if (KentikuEnabled[KentikuPointIndex[26]] < 3)
                            {
                                KentikuEnabled[KentikuPointIndex[26]] = 3;
                                KentikuBillMax[KentikuPointIndex[26]]++;
                                AddKaiwa(MyFormBase.LT("", new string[]
                                {
                                    TownName
                                }), 0);
                                KaiwaNextShikin = 500;
                                KaiwaNextShikinMode = 6;
                                AddMessage(0, 0, MyFormBase.LT("お城建築 援助金 +<0>", new string[]
                                {
                                    MyFormBase.YEN((long)KaiwaNextShikin)
                                }));
                                KaiwaNextAction = 4;
                            }
                        }
                        else if (EventSuzi == 8)
                        {
                            KaiwaNextShikin = 300;
                            KaiwaNextShikinMode = 6;
                            AddKaiwa("なんと資金がマイナスになりました…/このままでは我が藩の先行きは真っ暗です…/しかし建物の撤去は行えますので、利益が低い建物は破壊してみるのも良いでしょう。/財政が再建されれば、きっとまた住民たちが頑張って黒字をもたらしてくれると思います!!/なお今回は特別に私の宝物のかんざしを質屋に入れてきたので、大切に使ってください。", 0);
                            AddMessage(0, 0, MyFormBase.LT("かんざしの売却費用 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)KaiwaNextShikin)
                            }));
                        }
                        else if (EventSuzi == 11)
                        {
                            AddKaiwa(MyFormBase.LT("", new string[]
                            {
                                TownName
                            }), 0);
                        }
                        else if (EventSuzi == 28)
                        {
                            // Value 28 counts the positive SenmonPointList entries over the first
                            // SenmonMax indexes. The count picks one of three follow-ups: none, 1
                            // to 3, or 4 and more.
                            int senmonCount = 0;
                            n = 0;
                            while (n < SenmonMax)
                            {
                                if (SenmonPointList[n] > 0)
                                {
                                    senmonCount++;
                                }
                                n++;
                            }
                            string text = MyFormBase.LT("だいぶ建築できる建物が増えてきましたね。/");
                            if (senmonCount <= 0)
                            {
                                text += MyFormBase.LT("", new string[]
                                {
                                    TownName
                                });
                            }
                            else if (senmonCount <= 3)
                            {
                                text += MyFormBase.LT("", new string[]
                                {
                                    TownName
                                });
                            }
                            else
                            {
                                text += MyFormBase.LT("", new string[]
                                {
                                    TownName
                                });
                            }
                            AddKaiwa(text, 0);
                        }
                    }
                    
                    // Mode 99 shows the trial-end dialogue and sets KaiwaNextAction 99 as the
                    // follow-up.
                    if (EventMode[itr_index] == 99)
                    {
                        AddKaiwa(MyFormBase.LT("おつかれさまでした。|ここでLite版は終了となります。/なお製品版では年数制限なく心ゆくまでゲームが遊べ、石高もグングン伸びるんですよ。/このあと正式版のサイトにアクセスすることが出来ます。/それではまた会いましょう。"), 0);
                        KaiwaNextAction = 99;
                    }
                    // The handled slot is cleared before the recount, so EventMax ends as the
                    // number of slots still pending. It is recounted over the whole array rather
                    // than decremented.
                    EventMode[itr_index] = 0;
                    EventMax = 0;
                    n = 0;
                    while (n < EventMode.Length)
                    {
                        if (EventMode[n] > 0)
                        {
                            EventMax++;
                        }
                        n++;
                    }
                    // The scan stops after this one event, even when later slots are still
                    // pending.
                    break;
                }
            }
        }
    }
}
