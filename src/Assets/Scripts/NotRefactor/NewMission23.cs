/*
 * Runs one mission scene: the printer must be given the M23ChaTou item before the computer pop-up
 * will open, and giving the child the M23DaYinShiJuan item wins. Btn_Printer records the operation
 * "SetM23ChaTou", and Btn_Computer checks it with IsDo, so these two buttons must be used in that
 * order. Btn_Strip and Btn_PrinterPaper go straight to DoFail, which picks the failure images and
 * the AddStartCollect number by the operation name string.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace LorneRa
{
    public class NewMission23 : MissionBase
    {
        public Image[] ManImage;
        public Image[] WomanImage;
        public Image[] ChildImage;
        public Image[] PrintButton;
        public Image[] Printer;
        public PopBase Computer;


        public void Btn_Child()
        {
            if (Bag.IsSelect("M23DaYinShiJuan"))
            {
                Bag.UseItem();
                Succ();
            }
        }

        public void Btn_Strip()
        {
            DoFail("插线板漏电");
        }


        public void Btn_Computer()
        {
            // IsDo reads the flag that Btn_Printer sets with GameDataManager.SetOperation, so
            // tapping the computer before the printer has the item does nothing.
            if (IsDo("SetM23ChaTou"))
            {
                Computer.Btn_Open();
            }
        }

        public void Btn_Printer()
        {
            if (Bag.IsSelect("M23ChaTou"))
            {
                Bag.UseItem();
                for (var i = 0; i < PrintButton.Length; i++)
                {
                    PrintButton[i].SetActive(true);
                }
                // Disabling the Button component on Printer[0] stops later taps from reaching this
                // handler again. Printer needs at least four entries.
                Printer[0].GetComponent<Button>().enabled = false;
                Printer[1].SetActive(false);
                Printer[2].SetActive(true);
                // Two yoyo loops of a one-second fade bring Printer[3] up to full alpha and back
                // down, about two seconds in all.
                Printer[3].DOFade(1f, 1f).SetLoops(2, LoopType.Yoyo).SetEase(Ease.Linear);
               
                GameDataManager.SetOperation("SetM23ChaTou");
            }
        }

        public void Btn_PrinterPaper()
        {
            DoFail("印制错误");
        }

        public override void DoFail(string operationName)
        {
            base.DoFail(operationName);
            // Only these two names get their own images, and any other name runs base.DoFail
            // alone. In the second branch, ManImage[2] shows first and the 0.3 callback swaps it
            // for ManImage[3] along with the sound.
            if (operationName == "印制错误")
            {
                ManImage[0].SetActive(true);

                Fail(1.5f, operationName);
                AddStartCollect(1);
            }
            else if (operationName == "插线板漏电")
            {
                ManImage[2].SetActive(true);
                DelayStart(0.3f,()=> 
                {
                    SoundManager.Instance.PlayEffect(SoundName.effect_电流声);
                    ManImage[2].SetActive(false);
                    ManImage[3].SetActive(true);
                });
                Fail(2f, operationName);
                AddStartCollect(2);
            }
        }

        public override void Succ()
        {
            base.Succ();
            // Child image 0 switches to 1 at once. The 1.0 callback moves the child to image 2,
            // switches the woman to image 1 and shows ManImage[1]. Success is then given 2.5.
            ChildImage[0].SetActive(false);
            ChildImage[1].SetActive(true);
            DelayStart(1.0f, () => 
            {
                ChildImage[1].SetActive(false);
                ChildImage[2].SetActive(true);
                WomanImage[0].SetActive(false);
                WomanImage[1].SetActive(true);
                ManImage[1].SetActive(true);
            });
            Success(2.5f);
        }
        
    }
}
