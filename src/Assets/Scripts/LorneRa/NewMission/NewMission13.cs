/*
 * Runs a scene with three taps. Handing M4ZuoYeBen to the child succeeds, the strip always fails,
 * and the computer accepts M22HaiBao once; a second poster use, counted by click, fails. DoFail
 * plays the matching animation and calls Fail with its delay, while Succ animates the child and
 * calls Success(3).
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
namespace LorneRa
{
    public class NewMission13 : MissionBase
    {
        public Image[] ManImage;
        public Image[] WomanImage;
        public Image[] ChildImage;
        public Image Poster;

        /// <summary>
        /// Counts poster uses on the computer and is never reset, so only the first use plays the
        /// harmless animation; the second (click 2) fails.
        /// </summary>
        private int click;
  
        public void Btn_Child()
        {
            if (Bag.IsSelect(ItemName.M4ZuoYeBen))
            {
                Bag.UseItem(true);
                Succ();
            }
        }
        public void Btn_Computer()
        {
            if (Bag.IsSelect(ItemName.M22HaiBao))
            {
                click++;
                if(click>1)
                {
                    DoFail("频繁撕海报");
                    return;
                }
                // ScreenTouch is set true for the 1 s poster animation and back to false in its
                // callback.
                ScreenTouch(true);
                Poster.SetActive(true);
                WomanImage[0].SetActive(false);
                WomanImage[2].SetActive(true);
                DelayStart(1, () =>
                 {
                     Poster.SetActive(false);
                     WomanImage[2].SetActive(false);
                     WomanImage[0].SetActive(true);
                     ScreenTouch(false);
                 });
            }
        }
        public void Btn_Strip()
        {
            DoFail("插线板漏电");
        }

        public override void DoFail(string operationName)
        {
            base.DoFail(operationName);
            if(operationName=="频繁撕海报")
            {
                Poster.SetActive(true);
                WomanImage[0].SetActive(false);
                WomanImage[2].SetActive(true);
                DelayStart(1, () =>
                {
                    Poster.SetActive(false);
                    WomanImage[2].SetActive(false);
                    WomanImage[3].SetActive(true);
                    ManImage[1].SetActive(true);

                });
                // The image swap at 1 s finishes well before Fail's 2.5 s delay.
                Fail(2.5f, operationName);
                AddStartCollect(1);
            }
            else if (operationName == "插线板漏电")
            {
                ManImage[2].SetActive(true);
                // The spark frame shows for 0.3 s, then the sound and the shocked image follow;
                // Fail comes at 2 s.
                DelayStart(0.3f, () =>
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

            ChildImage[0].SetActive(false);
            ChildImage[1].SetActive(true);
            DelayStart(1, () =>
               {

                   ChildImage[1].SetActive(false);
                   ChildImage[2].SetActive(true);
                   WomanImage[0].SetActive(false);
                   WomanImage[1].SetActive(true);
                   ManImage[0].SetActive(true);
               });
      
         
            // Success(3) is called at once, not inside the 1 s callback above.
            Success(3);
          

        }
    }
}
