/*
 * Controls a computer popup whose opening and closing go through MissionManager. The shop and test
 * panels open and shut by tweening their Y scale between 0 and 1 over 0.25 seconds, with screen
 * input blocked until the tween completes. Btn_Print closes the popup and shows one of two printed
 * papers, and only the second records "M23Print". Once "GetM23DaYinShiJuan" is recorded, print
 * taps are ignored.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    public class M23PopComputer : PopBase
    {
        public RectTransform ShopPanel;
        public RectTransform TestPanel;
        public Image[] PrintPaper;

        public override void Btn_Open()
        {
            MissionManager.Instance.OpenPop(this);
        }

        public override void Btn_Close()
        {
            MissionManager.Instance.ClosePop();
        }

        public override void Close()
        {
            base.Close();
        }

        public void Btn_OpenShop()
        {
            ScreenTouch(true);
            ShopPanel.DOScaleY(1, 0.25f).SetEase(Ease.Linear).OnComplete(()=> {
                ScreenTouch(false);
            });
        }
        public void Btn_CloseShop()
        {
            ScreenTouch(true);
            ShopPanel.DOScaleY(0, 0.25f).SetEase(Ease.Linear).OnComplete(() => {
                ScreenTouch(false);
            });
        }
        public void Btn_OpenTest()
        {
            ScreenTouch(true);
            TestPanel.DOScaleY(1, 0.25f).SetEase(Ease.Linear).OnComplete(() => {
                ScreenTouch(false);
            });
        }
        public void Btn_CloseTest()
        {
            ScreenTouch(true);
            TestPanel.DOScaleY(0, 0.25f).SetEase(Ease.Linear).OnComplete(() => {
                ScreenTouch(false);
            });
        }

        /// <summary>
        /// Index 0 or 1 picks which paper shows and hides the other, so printing again replaces the
        /// earlier result; any other index does nothing.
        /// </summary>
        public void Btn_Print(int index)
        {
            if (GameDataManager.GetOperation("GetM23DaYinShiJuan"))
            {
                return;
            }
            switch (index)
            {
                case 0:
                    Btn_Close();
                    PrintPaper[0].SetActive(true);
                    PrintPaper[1].SetActive(false);
                    break;
                case 1:
                    Btn_Close();
                    PrintPaper[0].SetActive(false);
                    PrintPaper[1].SetActive(true);
                    GameDataManager.SetOperation("M23Print");
                    break;
                default:
                    break;
            }
        }

    }
}
