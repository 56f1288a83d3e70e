using System.Collections.Generic;

using UnityEngine;

namespace form
{
    public partial class GameForm : MyFormBase
    {
        public void DoEvent()
        {
            int n;
            for(int itr_index = 0; itr_index < EventMode.Length; ++itr_index)
            {
                if (EventMode[itr_index] > 0 && ModeForm == 0 && MainMode == 0)
                {
                    this.EventSeitoMax = 0;
                    this.EventSuzi = EventTemp[itr_index];
                    this.EventSuzi2 = EventTemp2[itr_index];
                    
                    if (EventMode[itr_index] == 1)
                    {
                        string text = MyFormBase.LT("こんにちわ。/これから<0>のお手伝いを務める、<1>と申します。/ここは江戸にほど近い小さな領地です。これから城下町を発展させて、日本一の総石高をめざしていきましょう!!/ゲームで困ったことがあれば、いつでもメニューから「ｼｽﾃﾑ」の「遊び方」を開いてくださいね。/まずは住民を増やすために|メニューを開いて「建築」を選んでみましょう。", new string[]{
                                            TownName + "\t" + MyFormBase.LT("事情通の おひしょ")
                                        });
                        if (bririlin.common.cfg.Config.TRIAL_VERSION)
                        {
                            text += MyFormBase.LT("/なお、このLite版では<0>年の<1>月まで遊べます。どうぞお楽しみください。", new string[]{
                                                (this.TaikenEnd / 48 + 1) + "\t" + ((this.TaikenEnd - 1) / 4 % 12 + 1)
                                            });
                        }
                        this.AddKaiwa(text, 0);
                    }
                    
                    if (this.EventMode[itr_index] == 2)
                    {
                        this.HumanIndex = this.EventSuzi;
                        this.SoundPlay(1, 3);
                        int residentCount = 0;
                        n = 0;
                        while (n < this.HumanMax)
                        {
                            if (this.HumanEnabled[n] > 0 && this.HumanHome[n] >= 0 && this.KentikuMode[(int)this.BillKentiku[(int)this.HumanHome[n]]] == 1)
                            {
                                residentCount++;
                            }
                            n++;
                        }
                        if (this.ZyuminName[(int)this.HumanZyumin[this.HumanIndex]] == this.ZyuminNewName[(int)this.ZyuminSeibetu[0]])
                        {
                            this.isFirst = 0;
                        }
                        else
                        {
                            this.isFirst = 1;
                        }
                        this.AddKaiwa(MyFormBase.LT("<0>さんが入居|住民数が <1>人になりました", new string[]
                        {
                            this.ZyuminName[(int)this.HumanZyumin[this.HumanIndex]] + "\t" + residentCount
                        }), 0, 0, 14, 3);
                        this.EventStringCenter = -1;
                        this.EventActionMode = 1;
                        this.EventGraphic = 0;
                        this.EventGChange(4, this.EventGraphic);
                        this.EventGraphMode = 1;
                        this.ModeForm = 25;
                    }
                    
                    if (this.EventMode[itr_index] == 3)
                    {
                        this.TownZisinIndex = (sbyte)this.EventSuzi;
                        this.TownZisinTime = 0;
                        this.SoundPlay(1, 5);
                        if (this.TownZisinIndex % 10 >= 6)
                        {
                            string text = string.Empty;
                            if (this.TownZisinIndex <= 10)
                            {
                                text = MyFormBase.LT("た、大変です!!|大きな横揺れ地震が|発生しました!!");
                            }
                            else
                            {
                                text = MyFormBase.LT("た、大変です!!|大きな直下型地震が|発生しました!!");
                            }
                            this.AddKaiwa(text, 0, 0, 14, 3);
                            this.EventGraphic = 1;
                            this.EventGChange(4, this.EventGraphic);
                            this.ModeForm = 25;
                            this.TownZisinTime = 150;
                            this.AddMessageWait(0, 0, "だ、大地震が発生しています", 0, 35);
                        }
                        else
                        {
                            this.TownZisinTime = 100;
                            this.AddMessageWait(0, 0, "地震が発生しているようです", 0, 35);
                        }
                    }
                    
                    if (this.EventMode[itr_index] == 4)
                    {
                        int residentCount = 0;
                        n = 0;
                        while (n < this.HumanMax)
                        {
                            if (this.HumanEnabled[n] > 0 && this.HumanHome[n] >= 0 && this.KentikuMode[(int)this.BillKentiku[(int)this.HumanHome[n]]] == 1)
                            {
                                residentCount++;
                            }
                            n++;
                        }
                        string article = string.Empty;
                        if (this.EventSuzi == 0)
                        {
                            this.NewsTitle = MyFormBase.LT("かわら版 創刊号");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                        }
                        else if (this.EventSuzi == 1)
                        {
                            this.NewsTitle = MyFormBase.LT("地震が町を襲う");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                        }
                        else if (this.EventSuzi == 2)
                        {
                            this.NewsTitle = MyFormBase.LT("寺子屋の建築へ");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                            this.NewsNextShikin = 200;
                            this.NewsNextShikinMode = 6;
                            this.AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)this.NewsNextShikin)
                            }));
                        }
                        else if (this.EventSuzi == 3)
                        {
                            this.NewsTitle = MyFormBase.LT("相撲土俵あらわる");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                        }
                        else if (this.EventSuzi == 4)
                        {
                            this.NewsTitle = MyFormBase.LT("新鮮な野菜が豊富");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                        }
                        else if (this.EventSuzi == 5)
                        {
                            int kenkyuIndex = 0;
                            int points = 30;
                            this.NewsTitle = MyFormBase.LT("産業設備が整う");
                            article = MyFormBase.LT("　農村が広がっていた<0>へ移住してきた商人が問屋を誘致してくれました。|　これにより町の発展に欠かせない産業の基盤が整いました。|　商品問屋が出来たことで「活躍の場ができた」と職人達の間でも移住する人が出てくる可能性があります。|  これを祝い幕府から研究ポイントの『<1>』が<2>送られました。おめでとう。", new string[]
                            {
                                this.TownName + "\t" + this.KenkyuName[kenkyuIndex] + "\t" + points
                            });
                            this.KenkyuPoint[kenkyuIndex] += points;
                            this.AddMessage(0, 0, MyFormBase.LT("『<0>』<1>ﾎﾟｲﾝﾄ獲得!!", new string[]
                            {
                                MyFormBase.LT(this.KenkyuName[kenkyuIndex]) + "\t" + points
                            }));
                        }
                        else if (this.EventSuzi == 6)
                        {
                            this.NewsTitle = MyFormBase.LT("住民について");
                            article = "　幕府発表の住民に関する資料がまとまりました。中には住民の日常の行動が記載されていました。|　まず住民は自宅の周辺にあり道がつながっているお店や職場に行くようです。忠誠心が高いとよく働き立派な住宅へ改築することもあるようです。|　徒歩での移動距離は制限があるが、馬に乗れば遠くに行けるとの話も書かれています。|　今後の城下町の建築に役立ちそうな情報ですね。";
                        }
                        else if (this.EventSuzi == 7)
                        {
                            this.NewsTitle = MyFormBase.LT("5周年記念号");
                            article = MyFormBase.LT("　<0>と歩んだ、このかわら版もついに5周年を迎えました。|　城下町の住民は<1>人まで増えて、毎日活気のある生活を営んでいます。|　住民たちは「まだあっちのほうは未開拓なので、今後も頑張って耕したい」と熱意に燃えているようです。|　幕府からも記念に褒美金が送られてきており、今後のさらなる発展が期待されます。", new string[]
                            {
                                this.TownName + "\t" + residentCount
                            });
                            this.NewsNextShikin = 300;
                            this.NewsNextShikinMode = 6;
                            this.AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)this.NewsNextShikin)
                            }));
                        }
                        else if (this.EventSuzi == 8)
                        {
                            this.NewsTitle = MyFormBase.LT("8周年記念号");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                            this.NewsNextShikin = 500;
                            this.NewsNextShikinMode = 6;
                            this.AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)this.NewsNextShikin)
                            }));
                        }
                        else if (this.EventSuzi == 9)
                        {
                            this.NewsTitle = "12周年記念号";
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                            this.NewsNextShikin = 800;
                            this.NewsNextShikinMode = 6;
                            this.AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)this.NewsNextShikin)
                            }));
                        }
                        else if (this.EventSuzi == 10)
                        {
                            this.NewsTitle = MyFormBase.LT("20周年記念号");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                            this.NewsNextShikin = 2500;
                            this.NewsNextShikinMode = 6;
                            this.AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)this.NewsNextShikin)
                            }));
                        }
                        else if (this.EventSuzi == 11)
                        {
                            this.NewsTitle = MyFormBase.LT("50周年記念号");
                            article = MyFormBase.LT("　<0>がついに50周年を迎えました。|  住民は<1>人に増え、数々の工芸品も発見されて町並みも実に近代的になりました。|  「幕府を<0>にうつせばいいのに」という声も聞こえるほどの発展ぶりで、これには幕府の重鎮も怒りだし、残念ながら褒美金が減額されてしまったようです。", new string[]
                            {
                                this.TownName + "\t" + residentCount
                            });
                            this.NewsNextShikin = 15;
                            this.NewsNextShikinMode = 6;
                            this.AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)this.NewsNextShikin)
                            }));
                        }
                        else if (this.EventSuzi == 12)
                        {
                            this.NewsTitle = MyFormBase.LT("99周年記念号");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                            this.NewsNextShikin = 3000;
                            this.NewsNextShikinMode = 6;
                            this.AddMessage(0, 0, MyFormBase.LT("開発者からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)this.NewsNextShikin)
                            }));
                        }
                        else if (this.EventSuzi == 13)
                        {
                            this.NewsTitle = MyFormBase.LT("工芸品の誕生");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                            this.NewsNextShikin = 250;
                            this.NewsNextShikinMode = 6;
                            this.AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)this.NewsNextShikin)
                            }));
                        }
                        else if (this.EventSuzi == 14)
                        {
                            this.NewsTitle = MyFormBase.LT("湯上りの香");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                        }
                        else if (this.EventSuzi == 15)
                        {
                            this.HumanIndex = this.EventSuzi2;
                            this.NewsTitle = MyFormBase.LT("工芸品の発見!!");
                            article = MyFormBase.LT("　なんと、<0>が問屋で一仕事終えた際に、新しい工芸品の設計図が頭に浮かんだようです。|　当時を振り返り「ひらめきましたね、さっそく制作に挑戦してみたいです」と話していました。|　職人が問屋に入ると、能力によって新しい工芸品を考案することがあるようです。|　また、周囲の建物によって発見する特別な工芸品があるとの情報も入ってきています。", new string[]
                            {
                                this.Seibetu(this.HumanZyumin[this.HumanIndex])
                            });
                        }
                        else if (this.EventSuzi == 16)
                        {
                            this.BillIndex = this.EventSuzi2;
                            this.NewsTitle = MyFormBase.LT("石高が高い畑");
                            article = MyFormBase.LT("　建物や住宅の経済価値を示す『石高』ですが、<0>の町に石高が80を超える<1>が誕生しました。|　農民のひとりは「なんか収穫量が多いんですよ、収入も増えちゃいます」と喜んでいました。|　手軽に石高を上げるには建物の周りに森林を植えると良いですが、建物同士の秘密の相性によって大幅アップする場合もあるようです。", new string[]
                            {
                                this.TownName + "\t" + MyFormBase.LT(this.KentikuName[(int)this.BillKentiku[this.BillIndex]])
                            });
                        }
                        else if (this.EventSuzi == 17)
                        {
                            this.NewsTitle = MyFormBase.LT("お城が完成");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                        }
                        else if (this.EventSuzi == 18)
                        {
                            this.NewsTitle = MyFormBase.LT("石畳で石高ｱｯﾌﾟ");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                        }
                        else if (this.EventSuzi == 19)
                        {
                            this.NewsTitle = MyFormBase.LT("旅人の宿");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                        }
                        else if (this.EventSuzi == 20)
                        {
                            this.HumanIndex = this.EventSuzi2;
                            this.NewsTitle = MyFormBase.LT("馬にまたがる住民");
                            article = MyFormBase.LT("　<0>を営んでいる<1>が町で初めて馬を手に入れました。|「いままで一度は乗って見たいと思っていました。これで遠くの建物にも行けます」と笑顔で語ってくれました。|　駆け巡る馬を見て、他の住民たちにも「頑張って働いていつか馬を手に入れたい」と労働意欲が高まっているようです。", new string[]
                            {
                                MyFormBase.LT(this.JobName[(int)this.HumanJobIndex[this.HumanIndex]]) + "\t" + this.Seibetu(this.HumanZyumin[this.HumanIndex])
                            });
                        }
                        else if (this.EventSuzi == 21)
                        {
                            this.NewsTitle = MyFormBase.LT("問屋が不足");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                        }
                        else if (this.EventSuzi == 22)
                        {
                            this.NewsTitle = MyFormBase.LT("町の発展のために");
                            article = MyFormBase.LT("　最近町の規模がアップしないな…とお悩みの方に朗報が届きました。|　どうやら「横丁」を増やすと良いようです。|　横丁とは相性の良い建物が密集した地域に指定される名称で「ﾒﾆｭｰ」-「経済」から図鑑を見て、建築に挑戦してみると良いでしょう。|　石高アップに効果で商品価格まで上がることがあるようです。|　幕府からも横丁を推奨するため、各藩に褒美金が届けられるようです。");
                            this.NewsNextShikin = 500;
                            this.NewsNextShikinMode = 6;
                            this.AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)this.NewsNextShikin)
                            }));
                        }
                        else if (this.EventSuzi == 23)
                        {
                            this.HumanIndex = this.EventSuzi2;
                            this.NewsTitle = MyFormBase.LT("道を究める民");
                            article = MyFormBase.LT("　<0>が職業「<1>」のLv.5に達したことがわかりました。|　職業のレベルがあがるごとに、住民の石高や収入が多くなるようです。|　ひとつの職業を極めた後は転職をさせて違う道を歩ませてみるのも良いかもしれません。|　なお職業レベルは立ち寄ったお店との相性により、ちょっとずつ経験がつまれているそうです。", new string[]
                            {
                                this.Seibetu(this.HumanZyumin[this.HumanIndex]) + "\t" + MyFormBase.LT(this.JobName[(int)this.HumanJobIndex[this.HumanIndex]])
                            });
                        }
                        else if (this.EventSuzi == 24)
                        {
                            this.HumanIndex = this.EventSuzi2;
                            this.NewsTitle = MyFormBase.LT("賢くなる民");
                            article = MyFormBase.LT("　<0>の知恵が45を突破したことがわかりました。|「お店で買い物のついでに色々勉強しちゃうんです、そういう性格なのかな」と知的な笑みを浮かべていました。|　住民の能力が増えると新しい発見を行うなど、町の発展に効果的なようです。|　能力が上がるお店を住宅の近くに建てるのも良いかもしれませんね。", new string[]
                            {
                                this.Seibetu(this.HumanZyumin[this.HumanIndex])
                            });
                        }
                        else if (this.EventSuzi == 25)
                        {
                            this.HumanIndex = this.EventSuzi2;
                            this.NewsTitle = MyFormBase.LT("忠誠の効果");
                            article = MyFormBase.LT("　<0>の忠誠心が近頃高くなっていることがわかりました。|「なんだか真面目に働いて藩の発展に尽くしたい気分なんです」と内職の笠作りをしながら応えてくれました。|　忠誠が高いほどよく働き、財布の中身も増えて家も大きくなるようです。|　あまり働かない民には、家の近くに忠誠を上げる建物を作ると良いかもしれません。", new string[]
                            {
                                this.Seibetu(this.HumanZyumin[this.HumanIndex])
                            });
                        }
                        else if (this.EventSuzi == 26)
                        {
                            this.HumanIndex = this.EventSuzi2;
                            this.NewsTitle = MyFormBase.LT("魅力的な民");
                            article = MyFormBase.LT("　<0>の魅力がとても高いことが判明しました。|「どうも近頃人によく話しかけられると思ってました、モテすぎも困りますね…」と魅力的な語り口調でインタビューに答え、取材班も少し惚れてしまいました。", new string[]
                            {
                                this.Seibetu(this.HumanZyumin[this.HumanIndex])
                            });
                        }
                        else if (this.EventSuzi == 27)
                        {
                            this.HumanIndex = this.EventSuzi2;
                            this.NewsTitle = MyFormBase.LT("ひらめきの民");
                            article = MyFormBase.LT("　<0>の才能がとても高いことが住民の間で評判になっています。|「そうですね、よく寝るとアイデアがひらめくんですよ。おかげで昨日も仕事に遅刻しました」と眠たげな目で語ってくれました。|　才能が高いと工芸品の制作が成功しやすいため、職人が向いているかもしれませんね。", new string[]
                            {
                                this.Seibetu(this.HumanZyumin[this.HumanIndex])
                            });
                        }
                        else if (this.EventSuzi == 28)
                        {
                            this.HumanIndex = this.EventSuzi2;
                            this.NewsTitle = MyFormBase.LT("武士の登場");
                            article = MyFormBase.LT("　<0>の町に武士がいることがわかりました。|　武士の<1>は「おっと刀を抜くなよ、抜けば血の雨がふるぜ。ところで私たち武士はお城で働いて稼ぎますが…遠い場合は農作業で収入を得たりします」と語ってくれました。|　幕府からも武士誕生を祝い、多額の褒美金が払われるようです。", new string[]
                            {
                                this.TownName + "\t" + this.Seibetu(this.HumanZyumin[this.HumanIndex])
                            });
                            this.NewsNextShikin = 500;
                            this.NewsNextShikinMode = 6;
                            this.AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)this.NewsNextShikin)
                            }));
                        }
                        else if (this.EventSuzi == 29)
                        {
                            this.HumanIndex = this.EventSuzi2;
                            this.NewsTitle = MyFormBase.LT("お饅頭届く");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                            this.AddKiso(5000);
                        }
                        else if (this.EventSuzi == 30)
                        {
                            this.NewsTitle = MyFormBase.LT("石高ランク80位");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                            this.AddKenP(139);
                        }
                        else if (this.EventSuzi == 31)
                        {
                            this.NewsTitle = MyFormBase.LT("石高ランク50位");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                            this.AddKenP(140);
                        }
                        else if (this.EventSuzi == 32)
                        {
                            this.NewsTitle = MyFormBase.LT("石高ランク30位");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                            this.AddKenP(135);
                        }
                        else if (this.EventSuzi == 33)
                        {
                            this.NewsTitle = MyFormBase.LT("石高ランク10位");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                            this.AddKenP(133);
                        }
                        else if (this.EventSuzi == 34)
                        {
                            this.NewsTitle = MyFormBase.LT("ランキングトップ");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                            this.AddKenP(134);
                        }
                        else if (this.EventSuzi == PINCH_SACLE_PADDING)
                        {
                            
                            this.NewsTitle = MyFormBase.LT("じゃり道と家");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                            this.NewsNextShikin = 600;
                            this.NewsNextShikinMode = 6;
                            this.AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)this.NewsNextShikin)
                            }));
                        }
                        else if (this.EventSuzi == 41)
                        {
                            this.NewsTitle = MyFormBase.LT("蔵の建築へ");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                        }
                        else if (this.EventSuzi == 43)
                        {
                            this.NewsTitle = MyFormBase.LT("職人の多い町");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                            this.IzyuList[35] = 1;
                        }
                        else if (this.EventSuzi == 44)
                        {
                            this.NewsTitle = MyFormBase.LT("商人の多い町");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                            this.IzyuList[36] = 1;
                        }
                        else if (this.EventSuzi == 45)
                        {
                            this.NewsTitle = MyFormBase.LT("武士の多い町");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                            this.IzyuList[37] = 1;
                        }
                        else if (this.EventSuzi == 46)
                        {
                            this.NewsTitle = MyFormBase.LT("幕臣の多い町");
                            article = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                            this.IzyuList[38] = 1;
                        }
                        else if (this.EventSuzi == 47)
                        {
                            this.HumanIndex = this.EventSuzi2;
                            this.NewsTitle = MyFormBase.LT("白馬が駆ける");
                            article = MyFormBase.LT("　<0>の<1>が毛並みが整った白馬を入手したそうです。|「これは速い…武士になって良かった。とても遠くまで行けそうです」と馬上で語ってくれました。|　馬屋のご主人に話を聞いたところ「立派な武士の方におすそ分けすることがあります」とのことでした。", new string[]
                            {
                                MyFormBase.LT(this.JobName[(int)this.HumanJobIndex[this.HumanIndex]]) + "\t" + this.Seibetu(this.HumanZyumin[this.HumanIndex])
                            });
                        }
                        else if (this.EventSuzi == 48)
                        {
                            this.HumanIndex = this.EventSuzi2;
                            this.NewsTitle = MyFormBase.LT("文明の利器!?");
                            article = MyFormBase.LT("　な、なんと<0>の<1>が自動車を手に入れたことが判明しました。|「もう馬なんて時代遅れだよ、これが西洋文明の力さ」とパワーウィンドウを開けながら語ってくれました。|　馬屋のご主人に話を聞いたところ「なんか外国で発明されたらしいんだけど、乗り物だから馬屋で売ってもいいんじゃないかな」とでした。", new string[]
                            {
                                MyFormBase.LT(this.JobName[(int)this.HumanJobIndex[this.HumanIndex]]) + "\t" + this.Seibetu(this.HumanZyumin[this.HumanIndex])
                            });
                        }
                        else if (this.EventSuzi == 49)
                        {
                            this.HumanIndex = this.EventSuzi2;
                            this.NewsTitle = MyFormBase.LT("幕臣あらわる");
                            article = MyFormBase.LT("　<0>の町に武士を通り越して幕臣がいることがわかりました。|　幕臣の<1>は「ここまで育てて頂いて感謝でござる。私達は能力が高めなので、何か発見しちゃうかもしれませんよ」と語ってくれました。|　幕府からも幕臣誕生を祝い、多額の褒美金が払われるようです。", new string[]
                            {
                                this.TownName + "\t" + this.Seibetu(this.HumanZyumin[this.HumanIndex])
                            });
                            this.NewsNextShikin = 2000;
                            this.NewsNextShikinMode = 6;
                            this.AddMessage(0, 0, MyFormBase.LT("幕府からのご褒美 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)this.NewsNextShikin)
                            }));
                        }
                        else if (this.EventSuzi >= 50 && this.EventSuzi <= 55)
                        {
                            this.NewsTalk[this.EventSuzi] = 2;
                            if (this.EventSuzi == 50)
                            {
                                this.IzyuList[PINCH_SACLE_PADDING] = 1;
                                this.NewsTitle = MyFormBase.LT("森の妖精");
                                article = MyFormBase.LT("", new string[]
                                {
                                    this.TownName
                                });
                            }

                            else if (this.EventSuzi == 51)
                            {
                                this.IzyuList[41] = 1;
                                this.NewsTitle = MyFormBase.LT("優秀な助っ人");
                                article = "　";
                            }
                            
                            else if (this.EventSuzi == 52)
                            {
                                this.IzyuList[42] = 1;
                                this.NewsTitle = MyFormBase.LT("火星へ帰る旅");
                                article = "　";
                            }

                            else if (this.EventSuzi == 53)
                            {
                                this.IzyuList[43] = 1;
                                this.NewsTitle = MyFormBase.LT("悪代官を倒す");
                                article = "　";
                            }

                            else if (this.EventSuzi == 54)
                            {
                                this.IzyuList[44] = 1;
                                this.NewsTitle = MyFormBase.LT("ｹﾞｰﾑで遊びたい");
                                article = "　";
                            }

                            else if (this.EventSuzi == 55)
                            {
                                this.IzyuList[45] = 1;
                                this.NewsTitle = MyFormBase.LT("ﾊﾟｯﾁﾜｰｸ選手権");
                                article = "　";
                            }
                        }
                        else if (this.EventSuzi == 60)
                        {
                            this.NewsTitle = MyFormBase.LT("追加の築城へ");
                            article = MyFormBase.LT("　先日発表された全国総石高ランキングの60位に入った藩を中心に、幕府から築城許可が下りているようです。|　これには全国の藩主たちも喜んでおり「最初のお城は建てる場所を失敗した…次はもっと石高の多い城をめざそう!!」との声があがっています。");
                            this.AddKenP(26);
                            this.AddEvent(5, 1, (int)this.KentikuPointIndex[26]);
                        }
                        else if (this.EventSuzi == 61)
                        {
                            this.NewsTitle = MyFormBase.LT("更なる築城へ");
                            article = MyFormBase.LT("　今年の全国総石高ランキングの20位に入った藩を中心に、幕府から更なる築城許可が下りているようです。|　これには全国の藩主たちも感動しており「このお城をテコに全国1位を狙ってみせる…」と虎視眈々と語っていました。");
                            this.AddKenP(26);
                            this.AddEvent(5, 1, (int)this.KentikuPointIndex[26]);
                        }
                        else if (this.EventSuzi == 62)
                        {
                            this.KeyDown[5] = 0;
                            this.HumanIndex = this.EventSuzi2;
                            this.NewsTitle = MyFormBase.LT("わらぶき御殿へ");
                            article = MyFormBase.LT("　<0>の家が改築工事されたことがわかりました。|　本人へ取材したところ「町でも一番立派な家になると思います。腕の良い大工さんを紹介してもらったので、完成が楽しみです」とコメントをしてくれました。|　調べによると住民たちは貯金額が増えると自動的に立派な家に改築するようです。|　他の住民たちも、わらぶき御殿を目指して日々働いているようです。", new string[]
                            {
                                this.Seibetu(this.HumanZyumin[this.HumanIndex])
                            });
                        }
                        else
                        {
                            this.NewsTitle = string.Empty;
                            article = string.Empty;
                        }
                        this.AddKaiwa(article, 0, 0, 13, 6);
                        
                        this.ModeFormBack = 35;
                        this.ModeForm = 15;
                        this.ModeCaption = 5;
                    }
                    
                    if (this.EventMode[itr_index] == 5)
                    {
                        this.SoundPlay(1, 3);
                        this.KentikuIndex = this.EventSuzi2;
                        this.KentikuEnabled[this.KentikuIndex] = 3;
                        if (this.KentikuBillMax[this.KentikuIndex] == 0)
                        {
                            this.KentikuBillMax[this.KentikuIndex] = 1;
                        }
                        this.EventStringCenter = -1;
                        string text = string.Empty;
                        if (this.EventSuzi == 0)
                        {
                            text = MyFormBase.LT("研究が完了し、<0>が|", new string[]
                            {
                                MyFormBase.LT(this.KentikuName[this.KentikuIndex])
                            });
                            this.TownKenMax++;
                        }
                        else if (this.EventSuzi == 1)
                        {
                            text = MyFormBase.LT("<0>が|", new string[]
                            {
                                MyFormBase.LT(this.KentikuName[this.KentikuIndex])
                            });
                        }
                        if (this.KentikuMode[this.KentikuIndex] == 1)
                        {
                            text += MyFormBase.LT("敷けるようになりました!!");
                        }
                        else
                        {
                            text += MyFormBase.LT("建築できるようになりました!!");
                        }
                        this.AddKaiwa(text, 0, 0, 14, 3);
                        this.EventGraphic = 6;
                        this.EventGChange(4, this.EventGraphic);
                        this.EventGraphMode = 2;
                        this.ModeForm = 25;
                    }
                    
                    if (this.EventMode[itr_index] == 6)
                    {
                        this.SoundPlay(1, 0);
                        this.KentikuIndex = this.EventSuzi;
                        this.EventStringCenter = -1;
                        string text = MyFormBase.LT("<0>がLv.<1>に成長!!|商品価格や住民への影響が|パワーアップしました", new string[]
                        {
                            MyFormBase.LT(this.KentikuName[this.KentikuIndex]) + "\t" + this.KentikuLevel[this.KentikuIndex]
                        });
                        this.AddKaiwa(text, 0, 0, 14, 3);
                        this.EventGraphic = 6;
                        this.EventGChange(4, this.EventGraphic);
                        this.EventGraphMode = 2;
                        this.ModeForm = 25;
                    }
                    
                    if (this.EventMode[itr_index] == 7)
                    {
                        this.StatusX = 0;
                        this.StatusY = 0;
                        this.FormX = 0;
                        this.FormY = 0;
                        this.FormPageNow = 0;
                        this.ModeForm = 29;
                        this.CheckTown();
                        for (n = this.TownKakoKokudaka.Length - 1; n > 0; n--)
                        {
                            this.TownKakoKokudaka[n] = this.TownKakoKokudaka[n - 1];
                            this.TownKakoUriage[n] = this.TownKakoUriage[n - 1];
                        }
                        this.TownKakoKokudaka[0] = this.TownKokudaka;
                        this.TownKakoUriage[0] = 0;
                        for (n = 0; n <= 5; n++)
                        {
                            this.TownKakoUriage[0] += this.SyusiList[n][0][0];
                        }
                        n = 0;
                        while (n < this.SyusiList.Length)
                        {
                            this.SyusiList[n][0][0] = 0;
                            this.SyusiList[n][1][0] = 0;
                            n++;
                        }
                        n = 0;
                        while (n < this.BillMax)
                        {
                            if (this.BillEnabled[n] > 0)
                            {
                                this.BillRieki[n] = 0;
                                this.BillRaikyaku[n] = 0;
                            }
                            n++;
                        }
                        this.ListMax = 0;
                        n = 0;
                        while (n < this.KentikuMax)
                        {
                            if (this.KentikuMode[n] == 1 && this.KaishaPListMax[(int)this.KentikuPoint[n]] > 0)
                            {
                                this.List[this.ListMax++] = n;
                            }
                            n++;
                        }
                        this.NenguTotal = 0;
                        n = 0;
                        while (n < this.HumanMax)
                        {
                            if (this.HumanEnabled[n] > 0 && this.HumanHome[n] >= 0 && this.KentikuMode[(int)this.BillKentiku[(int)this.HumanHome[n]]] == 1)
                            {
                                this.NenguTotal += this.CallHumanKokudaka(n) * this.KentikuShort[(int)this.BillKentiku[(int)this.HumanHome[n]]][0] / 100;
                            }
                            n++;
                        }
                        this.AddKaiwa("今年度も無事に終了しました!!住民たちから土地の石高に応じた年貢が納められます。", this.ModeForm);
                    }
                    
                    if (this.EventMode[itr_index] == 8)
                    {
                        if (this.EventSuzi == 0)
                        {
                            if (this.TownStar < 5)
                            {
                                this.TownStar++;
                                this.SoundPlay(1, 3);
                                this.EventStringCenter = -1;
                                string text = MyFormBase.LT("城下町の規模が拡大し|『<0>』になりました!!|おめでとうございます!!", new string[]
                                {
                                    MyFormBase.LT(this.StarName[this.TownStar - 1])
                                });
                                this.AddKaiwa(text, 0, 0, 14, 3);
                                this.EventGraphic = 0;
                                this.EventActionMode = 2;
                                this.EventGChange(4, this.EventGraphic);
                                this.ModeForm = 25;
                            }
                        }
                        else if (this.EventSuzi == 1)
                        {
                            this.SoundPlay(1, 3);
                            int bonus = (int)this.EventKokudaka[(int)this.EventSuzi2][2];
                            int kokudaka = this.EventKokudaka[(int)this.EventSuzi2][0];
                            string text = MyFormBase.LT("<0>の総石高が|<1>石に到達しました!!|おめでとうございます", new string[]
                            {
                                this.TownName + "\t" + MyFormBase.YEN(string.Empty, kokudaka)
                            });
                            this.EventStringCenter = -1;
                            this.AddKaiwa(text, 0, 0, 14, 3);
                            this.EventGraphic = 0;
                            this.EventGChange(4, this.EventGraphic);
                            this.ModeForm = 25;
                            this.EventNextShikin = bonus;
                            this.EventNextShikinMode = 6;
                            this.AddMessage(0, 0, MyFormBase.LT("おめでとうボーナス +<0>", new string[]
                            {
                                MyFormBase.YEN((long)this.EventNextShikin)
                            }));
                        }
                        else if (this.EventSuzi == 2)
                        {
                            this.SoundPlay(1, 3);
                            this.BillIndex = this.EventSuzi2;
                            this.KentikuIndex = (int)this.BillKentiku[this.BillIndex];
                            string text = MyFormBase.LT("<0>が完成しました!!|おめでとうございます", new string[]
                            {
                                MyFormBase.LT(this.KentikuName[this.KentikuIndex])
                            });
                            this.EventStringCenter = -1;
                            this.AddKaiwa(text, 0, 0, 14, 3);
                            this.EventGraphic = 0;
                            this.EventGChange(4, this.EventGraphic);
                            this.ModeForm = 25;
                        }
                        else if (this.EventSuzi == 3)
                        {
                            this.SoundPlay(1, 3);
                            int amount = 100;
                            string text = string.Empty;
                            if (this.EventSuzi2 == 19)
                            {
                                amount = 500;
                                text = MyFormBase.LT("なんと蔵の中から古い|千両箱が発見されました!!/中を開けると|<0>が入っていました!!|おめでとうございます", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                });
                                this.AddMessage(0, 0, MyFormBase.LT("蔵の中から +<0>", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                }));
                            }
                            if (this.EventSuzi2 == 20)
                            {
                                amount = 800;
                                text = MyFormBase.LT("なんと蔵の中から古い|千両箱が発見されました!!/中を開けると|<0>が入っていました!!|おめでとうございます", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                });
                                this.AddMessage(0, 0, MyFormBase.LT("蔵の中から +<0>", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                }));
                            }
                            if (this.EventSuzi2 == 21)
                            {
                                amount = 1000;
                                text = MyFormBase.LT("なんと蔵の中から古い|千両箱が発見されました!!/中には、ちゃんと|<0>が入ってました!!|おめでとうございます", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                });
                                this.AddMessage(0, 0, MyFormBase.LT("蔵の中から +<0>", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                }));
                            }
                            if (this.EventSuzi2 == 22)
                            {
                                amount = 250;
                                text = MyFormBase.LT("畑で農作業中に|古いツボが発見されました!!/割ってみると|<0>が入っていました!!|おめでとうございます", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                });
                                this.AddMessage(0, 0, MyFormBase.LT("畑のツボから +<0>", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                }));
                            }
                            if (this.EventSuzi2 == 23)
                            {
                                amount = 400;
                                text = MyFormBase.LT("畑で農作業中に|古いツボが発見されました!!/割ってみると|<0>が入っていました!!|おめでとうございます", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                });
                                this.AddMessage(0, 0, MyFormBase.LT("畑のツボから +<0>", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                }));
                            }
                            if (this.EventSuzi2 == 24)
                            {
                                amount = 800;
                                text = MyFormBase.LT("畑で農作業中に|古いツボが発見されました!!/割ってみると|<0>が入っていました!!|おめでとうございます", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                });
                                this.AddMessage(0, 0, MyFormBase.LT("畑のツボから +<0>", new string[]
                                {
                                    MyFormBase.YEN((long)amount)
                                }));
                            }
                            this.EventStringCenter = -1;
                            this.AddKaiwa(text, 0, 0, 14, 3);
                            this.EventGraphic = 0;
                            this.EventGChange(4, this.EventGraphic);
                            this.ModeForm = 25;
                            this.EventNextShikin = amount;
                            this.EventNextShikinMode = 6;
                        }
                    }
                    
                    if (this.EventMode[itr_index] == 9)
                    {
                        this.RyokoIndex = this.EventSuzi;
                        this.RyokoBG = this.EventSuzi;
                        if (this.RyokoVisit[this.RyokoIndex] == 1)
                        {
                            this.AddKaiwa("旅行組合から新しい旅人が紹介されてきました!!", 0);
                            this.KaiwaNextAction = 7;
                        }
                    }
                    
                    if (this.EventMode[itr_index] == 10)
                    {
                        this.DebugCode = 11000;
                        this.HumanIndex = this.EventSuzi;
                        int gyoretuIndex = (int)this.HumanGyoretu[this.HumanIndex];
                        this.DebugCode = 11001;
                        this.RyokoIndex = (int)this.GyoretuRyoko[gyoretuIndex];
                        this.RyokoWait[this.RyokoIndex] = 20 + this.Rndm(5);
                        this.EventCall[29] = 5 + this.Rndm(3);
                        if (this.EventSuzi2 == 0)
                        {
                            this.DebugCode = 11003;
                            if (this.RyokoVisit[this.RyokoIndex] == 1)
                            {
                                this.HumanIndex = this.EventSuzi;
                                string text = MyFormBase.LT("", new string[]
                                {
                                    this.TownName
                                });
                                this.AddKaiwa(text, 0, 1, 14, 4, this.Seibetu(this.HumanZyumin[this.HumanIndex]), (int)this.HumanFace[this.HumanIndex], this.HumanBody(this.HumanIndex));
                            }
                            this.DebugCode = 11005;
                            this.AddMessage(0, 0, MyFormBase.LT("<0> が旅立ちました", new string[]
                            {
                                MyFormBase.LT(this.RyokoName[this.RyokoIndex])
                            }));
                        }
                        else if (this.EventSuzi2 == 1)
                        {
                            this.DebugCode = 11007;
                            this.HumanIndex = this.EventSuzi;
                            string text = MyFormBase.LT("ついに私達の旅の目的が達成されました!!/これもひとえに<0>のおかげさまです…!!/お礼に旅行中に発見した<1>をお城に献上いたします。", new string[]
                            {
                                this.TownName + "\t" + MyFormBase.LT(this.RyokoMemo[this.RyokoIndex][2])
                            });
                            if (this.EventCall[18] == 0)
                            {
                                this.EventCall[18] = 1;
                                text += MyFormBase.LT("/今後も懐かしくなったら、たまに旅行に来るかもしれません。その際はよろしくお願いします!!");
                            }
                            this.AddKiso(this.RyokoAddKokudaka[this.RyokoIndex]);
                            this.AddKaiwa(text, 0, 1, 14, 4, this.Seibetu(this.HumanZyumin[this.HumanIndex]), (int)this.HumanFace[this.HumanIndex], this.HumanBody(this.HumanIndex));
                            this.KaiwaNextAction = 1;
                        }
                        this.DebugCode = 11008;
                        n = 0;
                        while (n < (int)this.GyoretuMax[(int)this.HumanGyoretu[this.HumanIndex]])
                        {
                            this.DebugCode = 11009;
                            this.DelHuman((int)this.GyoretuHuman[(int)this.HumanGyoretu[this.HumanIndex]][n]);
                            n++;
                        }
                        this.GyoretuEnabled[gyoretuIndex] = 0;
                    }
                    
                    if (this.EventMode[itr_index] == 11)
                    {
                        if (this.EventSuzi == 0)
                        {
                            string text = MyFormBase.LT("さて<0>年間が経過しました。|いよいよエンディングまで残すところあと1年です!!/この後はハイスコアを狙って最後の追い込みをするのも良いかもしれませんね。", (long)(this.GameEndYear - 1));
                            this.AddKaiwa(text, 0);
                        }
                        else
                        {
                            string text = MyFormBase.LT("", (long)this.GameEndYear);
                            this.AddKaiwa(text, 30);
                            this.apdat_.sysSave_.ints[11] = 1;
                            this.FormX = 0;
                            this.FormTime = 0;
                            this.FormUnload = 0;
                            this.CheckTown();
                            this.HiScoreSave();
                            n = 0;
                            while (n < this.ClearPoint.Length)
                            {
                                this.ClearPoint[n] = 0;
                                this.ClearMax[n] = 0;
                                n++;
                            }
                            if (this.Shikin <= 30000L)
                            {
                                this.ClearPoint[0] = (int)(this.Shikin / 1L);
                            }
                            else
                            {
                                this.ClearPoint[0] = (int)(30000L + (this.Shikin - 30000L) / 4L);
                            }
                            if (this.ClearPoint[0] < 0)
                            {
                                this.ClearPoint[0] = 0;
                            }
                            n = 0;
                            while (n < this.HumanMax)
                            {
                                if (this.HumanEnabled[n] > 0 && this.HumanHome[n] >= 0 && this.KentikuMode[(int)this.BillKentiku[(int)this.HumanHome[n]]] == 1)
                                {
                                    this.ClearMax[1]++;
                                }
                                n++;
                            }
                            this.ClearPoint[1] = this.ClearMax[1] * 1000;
                            n = 0;
                            while (n < this.KentikuMax)
                            {
                                if (this.KentikuEnabled[n] >= 3)
                                {
                                    if (this.KentikuMode[n] == 2 || this.KentikuMode[n] == 8)
                                    {
                                        this.ClearMax[2]++;
                                        this.ClearMax[3] += (int)this.KentikuLevel[n];
                                    }
                                }
                                n++;
                            }
                            this.ClearPoint[2] = this.ClearMax[2] * 300;
                            this.ClearPoint[3] = this.ClearMax[3] * 30;
                            n = 0;
                            while (n < this.SenmonMax)
                            {
                                if (this.SenmonEnabled[n] >= 1 && this.SenmonPointList[(int)this.SenmonPoint[n]] > 0)
                                {
                                    this.ClearMax[4]++;
                                }
                                n++;
                            }
                            this.ClearPoint[4] = this.ClearMax[4] * 1000;
                            this.ClearMax[5] = this.TownKokudaka;
                            this.ClearPoint[5] = this.ClearMax[5] * 30 / 100;
                            n = 0;
                            while (n < this.HumanMax)
                            {
                                if (this.HumanEnabled[n] > 0 && this.HumanHome[n] >= 0 && this.KentikuMode[(int)this.BillKentiku[(int)this.HumanHome[n]]] == 1)
                                {
                                    this.ClearMax[6] += this.HumanChokin[n];
                                    if (this.HumanHaveCar[n][2] == 1)
                                    {
                                        this.ClearMax[9]++;
                                    }
                                }
                                n++;
                            }
                            this.ClearPoint[6] = this.ClearMax[6] * 5;
                            this.ClearPoint[9] = this.ClearMax[9] * 1000;
                            n = 0;
                            while (n < this.KougeiMax)
                            {
                                if (this.KougeiEnabled[n] >= 3)
                                {
                                    this.ClearMax[7]++;
                                }
                                n++;
                            }
                            this.ClearPoint[7] = this.ClearMax[7] * 500;
                            n = 0;
                            while (n < this.RyokoMax)
                            {
                                if (this.RyokoEnabled[n] > 0 && this.RyokoVisit[n] > 0)
                                {
                                    this.ClearMax[8]++;
                                }
                                n++;
                            }
                            this.ClearPoint[8] = this.ClearMax[8] * 1000;
                            for (n = 0; n < this.ClearPoint.Length; n++)
                            {
                                this.ClearPointTotal += this.ClearPoint[n];
                            }
                        }
                    }
                    
                    if (this.EventMode[itr_index] == 12)
                    {
                        if (this.EventSuzi == 0)
                        {
                            this.HumanIndex = this.EventSuzi2;
                            string text = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                            this.AddKaiwa(text, 0, 1, 14, 4, this.Seibetu(this.HumanZyumin[this.HumanIndex]), (int)this.HumanFace[this.HumanIndex], this.HumanBody(this.HumanIndex));
                            this.KaiwaNextAction = 2;
                        }
                        else if (this.EventSuzi == 1)
                        {
                            this.HumanIndex = this.EventSuzi2;
                            string text = MyFormBase.LT("こんにちわ。|職人をしている<0>と申します。/私たち職人は「工芸品」を扱う事ができ、今後の藩の石高アップに役立つこと間違いありません。/さっそくいくつか設計図がありますので、「ﾒﾆｭｰ」の「工芸」から制作に挑戦させて下さい。", new string[]
                            {
                                this.ZyuminName[(int)this.HumanZyumin[this.HumanIndex]]
                            });
                            this.AddKaiwa(text, 0, 1, 14, 4, this.Seibetu(this.HumanZyumin[this.HumanIndex]), (int)this.HumanFace[this.HumanIndex], this.HumanBody(this.HumanIndex));
                            this.KaiwaNextAction = 3;
                        }
                        else if (this.EventSuzi == 2)
                        {
                            if (this.EventCall[15] == 0)
                            {
                                this.EventCall[15] = 1;
                                string text = MyFormBase.LT("", new string[]
                                {
                                    this.TownName
                                });
                                this.AddKaiwa(text, 0);
                            }
                            this.AddMessage(0, 0, "『入居募集』が不足しています!!");
                        }
                        else if (this.EventSuzi == 3)
                        {
                            this.HumanIndex = this.EventSuzi2;
                            string text = MyFormBase.LT("こんにちわ。|<0>と申します。/どうも最近働こうとしても移動できる距離に職場がありません…/わたしは<1>をしていますので、", new string[]
                            {
                                this.ZyuminName[(int)this.HumanZyumin[this.HumanIndex]] + "\t" + MyFormBase.LT(this.JobName[(int)this.HumanJobIndex[this.HumanIndex]])
                            });
                            if (this.HumanJobIndex[this.HumanIndex] == 0)
                            {
                                text += MyFormBase.LT("近くに畑かお城があると働いて稼げます。");
                            }
                            else if (this.HumanJobIndex[this.HumanIndex] == 1)
                            {
                                text += MyFormBase.LT("近くに問屋かお城があると働いて稼げます。");
                            }
                            else if (this.HumanJobIndex[this.HumanIndex] == 2)
                            {
                                text += MyFormBase.LT("近くに問屋かお城があると働いて稼げます。");
                            }
                            else if (this.HumanJobIndex[this.HumanIndex] == 3)
                            {
                                text += MyFormBase.LT("近くにお城か畑があると働いて稼げます。");
                            }
                            else if (this.HumanJobIndex[this.HumanIndex] == 4)
                            {
                                text += MyFormBase.LT("近くのお城がないと働いて稼げません…");
                            }
                            text += MyFormBase.LT("/どうか今後は職場を増やしてくださると嬉しいです。");
                            this.AddKaiwa(text, 0, 1, 14, 4, this.Seibetu(this.HumanZyumin[this.HumanIndex]), (int)this.HumanFace[this.HumanIndex], this.HumanBody(this.HumanIndex));
                        }
                    }

                    if (this.EventMode[itr_index] == 13)
                    {
                        this.KougeiIndex = this.EventSuzi;
                        this.HumanIndex = this.EventSuzi2;
                        this.StatusX = 0;
                        this.StatusY = 0;
                        this.FormX = 0;
                        this.FormY = 0;
                        this.FormPageNow = 0;
                        this.EventGraphic = 6;
                        this.EventGChange(4, this.EventGraphic);
                        this.ChosenHiyou = 100;
                        this.ModeForm = 20;
                    }
                    
                    if (this.EventMode[itr_index] == 14)
                    {
                        string text = MyFormBase.LT("今年も総石高ランキングが発表されました。/");
                        if (this.HelpTalk[5] == 0)
                        {
                            this.HelpTalk[5] = 1;
                            text += MyFormBase.LT("このランキングは全国の藩の総石高を集計したもので、上位に食い込むとさまざまなボーナスがもらえます。/なお総石高をあげるためには、建物の周りに植物を植えたり、相性の良いお店を建てると良いようです。/さて");
                        }
                        text += MyFormBase.LT("今年の<0>の総石高を集計したところ <1>石でした。/全国ランキングは…", new string[]
                        {
                            this.TownName + "\t" + MyFormBase.YEN(string.Empty, this.TownKokudaka)
                        });
                        int rank = 101;
                        if (this.TownKokudaka >= 150000)
                        {
                            rank = 1;
                        }
                        else if (this.TownKokudaka >= 140000)
                        {
                            rank = 2;
                        }
                        else if (this.TownKokudaka >= 120000)
                        {
                            rank = 3;
                        }
                        else if (this.TownKokudaka >= 100000)
                        {
                            rank = 4;
                        }
                        else if (this.TownKokudaka >= 60000)
                        {
                            rank = 10 - (this.TownKokudaka - 60000) * 6 / 40000;
                        }
                        else if (this.TownKokudaka >= 30000)
                        {
                            rank = PINCH_SACLE_PADDING - (this.TownKokudaka - 30000) * 30 / 30000;
                        }
                        else if (this.TownKokudaka >= 10000)
                        {
                            rank = 80 - (this.TownKokudaka - 10000) * PINCH_SACLE_PADDING / 20000;
                        }
                        else if (this.TownKokudaka >= 5000)
                        {
                            rank = 100 - (this.TownKokudaka - 5000) * 20 / 5000;
                        }
                        this.TownRank[0] = rank;
                        this.AddKaiwa(text, 0);
                        this.KaiwaNextAction = 5;
                    }
                    
                    if (this.EventMode[itr_index] == 15)
                    {
                        this.EventCall[25]++;
                        this.EventCall[26] = 0;
                        if (this.EventCall[25] <= 2)
                        {
                            this.EventCall[26] = this.Rndm(7);
                        }
                        else
                        {
                            this.EventCall[26] = this.Rndm(8);
                        }
                        this.NewsTitle = "この夏の演目";
                        string text = string.Empty;
                        if (this.EventCall[26] == 0)
                        {
                            text = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                        }
                        else if (this.EventCall[26] == 6)
                        {
                            text = MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            });
                        }
                        this.AddKaiwa(text, 0, 0, 13, 6);
                        this.NewsNextMode = 1;
                        this.ModeFormBack = 35;
                        this.ModeForm = 15;
                        this.ModeCaption = 5;
                    }
                    
                    if (this.EventMode[itr_index] == 17)
                    {
                        if (this.EventSuzi == 0)
                        {
                            this.KaiwaNextShikin = 600;
                            this.KaiwaNextShikinMode = 6;
                            this.AddKaiwa(MyFormBase.LT("資金がだいぶ減ってしまいましたね…/しかし我が家に伝わる伝説の壺を割ったところ、<0>が入っていました!!/これを元手に更に町を発展させていきましょう。", new string[]
                            {
                                MyFormBase.YEN((long)this.KaiwaNextShikin)
                            }), 0);
                            this.AddMessage(0, 0, MyFormBase.LT("特別ボーナス +<0>", new string[]
                            {
                                MyFormBase.YEN((long)this.KaiwaNextShikin)
                            }));
                        }
                        else if (this.EventSuzi == 7)
                        {
                            if (this.KentikuEnabled[(int)this.KentikuPointIndex[26]] < 3)
                            {
                                this.KentikuEnabled[(int)this.KentikuPointIndex[26]] = 3;
                                this.KentikuBillMax[(int)this.KentikuPointIndex[26]]++;
                                this.AddKaiwa(MyFormBase.LT("", new string[]
                                {
                                    this.TownName
                                }), 0);
                                this.KaiwaNextShikin = 500;
                                this.KaiwaNextShikinMode = 6;
                                this.AddMessage(0, 0, MyFormBase.LT("お城建築 援助金 +<0>", new string[]
                                {
                                    MyFormBase.YEN((long)this.KaiwaNextShikin)
                                }));
                                this.KaiwaNextAction = 4;
                            }
                        }
                        else if (this.EventSuzi == 8)
                        {
                            this.KaiwaNextShikin = 300;
                            this.KaiwaNextShikinMode = 6;
                            this.AddKaiwa("なんと資金がマイナスになりました…/このままでは我が藩の先行きは真っ暗です…/しかし建物の撤去は行えますので、利益が低い建物は破壊してみるのも良いでしょう。/財政が再建されれば、きっとまた住民たちが頑張って黒字をもたらしてくれると思います!!/なお今回は特別に私の宝物のかんざしを質屋に入れてきたので、大切に使ってください。", 0);
                            this.AddMessage(0, 0, MyFormBase.LT("かんざしの売却費用 +<0>", new string[]
                            {
                                MyFormBase.YEN((long)this.KaiwaNextShikin)
                            }));
                        }
                        else if (this.EventSuzi == 11)
                        {
                            this.AddKaiwa(MyFormBase.LT("", new string[]
                            {
                                this.TownName
                            }), 0);
                        }
                        else if (this.EventSuzi == 28)
                        {
                            int senmonCount = 0;
                            n = 0;
                            while (n < this.SenmonMax)
                            {
                                if (this.SenmonPointList[n] > 0)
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
                                    this.TownName
                                });
                            }
                            else if (senmonCount <= 3)
                            {
                                text += MyFormBase.LT("", new string[]
                                {
                                    this.TownName
                                });
                            }
                            else
                            {
                                text += MyFormBase.LT("", new string[]
                                {
                                    this.TownName
                                });
                            }
                            this.AddKaiwa(text, 0);
                        }
                    }
                    
                    if (this.EventMode[itr_index] == 99)
                    {
                        this.AddKaiwa(MyFormBase.LT("おつかれさまでした。|ここでLite版は終了となります。/なお製品版では年数制限なく心ゆくまでゲームが遊べ、石高もグングン伸びるんですよ。/このあと正式版のサイトにアクセスすることが出来ます。/それではまた会いましょう。"), 0);
                        this.KaiwaNextAction = 99;
                    }
                    this.EventMode[itr_index] = 0;
                    this.EventMax = 0;
                    n = 0;
                    while (n < this.EventMode.Length)
                    {
                        if (this.EventMode[n] > 0)
                        {
                            this.EventMax++;
                        }
                        n++;
                    }
                    break;
                }
            }
        }
    }
}
