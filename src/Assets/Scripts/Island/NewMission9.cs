/*
 * A mission scene with two goods in a shop. Good 1 always fails. Good 2 succeeds only when
 * IsDo("PriceSale") is true and fails otherwise. Every outcome closes all pops, calls Btn_Move(1),
 * and then through DelayStart slides FastMan to x = -210 over 0.8 seconds before swapping the
 * images for the result.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa {
    public class NewMission9 : MissionBase {
        public Image[] ManImage;
        public Image[] WomanImage;
        public Image[] ComputerGoods;
        public Image FastMan;
        public Image EmptyPurse;
        public Image ManHeadSwelling;      

        public void Btn_Shop(int index) {
            switch (index) {
                case 1:
                    ComputerGoods[0].SetActive(false);
                    DoFail("买假包被打");
                    break;
                case 2:
                    ComputerGoods[1].SetActive(false);
                    // Success depends on the "PriceSale" check passing before this click.
                    if (IsDo("PriceSale"))
                        Succ();
                    else
                        DoFail("买真包破产");
                    break;
            }
        }

        public override void DoFail(string operationName) {
            base.DoFail(operationName);
            switch (operationName) {
                case "买真包破产":
                    MissionManager.Instance.CloseAllPop();
                    Btn_Move(1);
                    DelayStart(() => {
                        FastMan.rectTransform
                        .DOAnchorPosX(-210, 0.8f)
                        .OnComplete(() => {
                            FastMan.SetActive(false);
                            WomanImage[0].SetActive(false);
                            WomanImage[2].SetActive(true); 
                            ManImage[0].SetActive(false);
                            ManImage[1].SetActive(true);
                            EmptyPurse.SetActive(true);
                        });
                        // In this case Fail runs inside the delayed callback, so its 3.5 is
                        // counted from after the delay.
                        Fail(3.5f, operationName);
                    });
                    AddStartCollect(1);
                    break;
                case "买假包被打":
                    MissionManager.Instance.CloseAllPop();
                    Btn_Move(1);
                    DelayStart(() => {
                        FastMan.rectTransform
                        .DOAnchorPosX(-210, 0.8f)
                        .OnComplete(() => {
                            FastMan.SetActive(false);
                            WomanImage[0].SetActive(false);
                            WomanImage[3].SetActive(true);
                            ManImage[0].SetActive(false);
                            ManImage[1].SetActive(true);
                            ManHeadSwelling.SetActive(true);
                        });
                    });
                    // Here Fail is called right away, outside DelayStart, unlike the other failure
                    // case.
                    Fail(4, operationName);
                    AddStartCollect(2);
                    break;                
            }
        }

        public override void Succ() {
            base.Succ();
            MissionManager.Instance.CloseAllPop();
            Btn_Move(1);
            DelayStart(() => {
                FastMan.rectTransform
                .DOAnchorPosX(-210, 0.8f)
                .OnComplete(() => {
                    FastMan.SetActive(false);
                    WomanImage[0].SetActive(false);
                    WomanImage[2].SetActive(true);
                });
            });
            Success(3);
        }
    }
}
