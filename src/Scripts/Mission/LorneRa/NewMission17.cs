/*
 * Runs a sewing scene. Item M24ChuangLian on the sewing machine sets the SetM24ChuangLian flag and
 * shows the curtain. Only then does M24QunZiXinXi start a 1.5 s sewing animation that adds item
 * M24QunZi to the bag, and giving M24QunZi to the woman succeeds. Putting M24ChuangLian on the
 * woman instead sets SetWrongM24ChuangLian and shows a cape, after which M1JianDao on her fails.
 * These flags are kept as GameDataManager operations, so the steps must happen in this order.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
	public class NewMission17 : MissionBase
	{
		public Image[] ManImage;
        public Image[] WomanImage;
        public GameObject ManSign;
        public PlayFrameBySprites m_Anim;
        public Image[] ManSew;
        public Image[] Curtain;
        public Image WomanCape;
        public Image Courier;
        public Image EmptyPurse;

        private int clickMan;

        /// <summary>
        /// Third and later clicks add the M17PickItem tip operation.
        /// </summary>
        public void Btn_AddOpera()
        {
	        clickAddOpera++;

	        if (clickAddOpera > 2)
	        {
		        AddTipOperation("M17PickItem");
	        }
        }
        
        /// <summary>
        /// Man's step count: 0 and 1 move him, 2 leaves him in place.
        /// </summary>
        private int ManPos;
        private int clickAddOpera;
        
        public void Btn_SewingMachine()
        {
	        // The flag check stops the curtain being placed twice, and the second branch requires
	        // the flag.
	        if (Bag.IsSelect("M24ChuangLian") && !GameDataManager.GetOperation("SetM24ChuangLian"))
			{
				Bag.UseItem(true);
				GameDataManager.SetOperation("SetM24ChuangLian");
				
				for (int i = 0; i < Curtain.Length; i++)
				{
					Curtain[i].SetActive(true);
				}

			}
			else if (Bag.IsSelect("M24QunZiXinXi") && GameDataManager.GetOperation("SetM24ChuangLian"))
			{
				GameDataManager.SetOperation("GetSkirt");
				Bag.UseItem(true);
				
				// Touch stays blocked until the 1.5 s callback that adds M24QunZi.
				ScreenTouch(true);
				
				for (int i = 0; i < ManSew.Length; i++)
				{
					ManSew[i].SetActive(true);
				}

				m_Anim.Play();

				// Each part moves to its target and back every 0.4 s with endless Yoyo loops while
				// the frame animation plays.
				ManSew[1].rectTransform.DOAnchorPosX(577, 0.4f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
				ManSew[2].rectTransform.DOAnchorPosY(115, 0.4f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
				ManSew[3].rectTransform.DOAnchorPosY(-98, 0.4f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
				ManSew[4].rectTransform.DOAnchorPosY(-105, 0.4f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
				ManSew[5].rectTransform.DOAnchorPosY(116, 0.4f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
				
				Curtain[1].rectTransform.DOAnchorPosY(-60, 0.4f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
				Curtain[2].rectTransform.DOAnchorPosY(-33, 0.4f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
				
				DelayStart(1.5f, () =>
				{
					m_Anim.Stop();
					for (int i = 0; i < ManSew.Length; i++)
					{
						ManSew[i].SetActive(false);
					}
					
					for (int i = 0; i < Curtain.Length; i++)
					{
						Curtain[i].SetActive(false);
					}
					
					// Adds M24QunZi, the item Btn_Woman needs for success.
					Bag.PopAddItem("M24QunZi", true, true);
					
					ScreenTouch(false);
				});
			}
        }

        public override void Btn_Man()
        {
	        ScreenTouch(true);
	        
	        // The first press slides the man to x 60 and the second back to x 0; later presses
	        // only block touch briefly.
	        switch (ManPos)
	        {
		        case 0:
			        ManImage[0].rectTransform.DOAnchorPosX(60, 0.5f).SetEase(Ease.Linear);
			        ManPos++;
			        break;
		        case 1:
			        ManImage[0].rectTransform.DOAnchorPosX(0, 0.5f).SetEase(Ease.Linear);
			        ManPos++;
			        break;
		        case 2:
			        break;
	        }
	        
	        // Releases touch after 0.5 s, matching the move tween's length.
	        DelayStart(0.5f, () =>
	        {
		        ScreenTouch(false);
	        });
        }

        public void Btn_Woman()
        {
	        if (Bag.IsSelect("M24ChuangLian"))
	        {
		        Bag.UseItem(true);
		        GameDataManager.SetOperation("SetWrongM24ChuangLian");
		        WomanCape.SetActive(true);
	        }
	        else if (Bag.IsSelect("M1JianDao") && GameDataManager.GetOperation("SetWrongM24ChuangLian"))
	        {
		        DoFail("男主剪头");
	        }
	        else if (Bag.IsSelect("M24QunZi"))
	        {
		        Bag.UseItem(true);
		        Succ();
	        }
        }
        
        public override void DoFail(string operationName)
        {
	        base.DoFail(operationName);
	        if (operationName == "男主剪头") 
	        {
		        ManImage[0].SetActive(false);
		        ManImage[1].SetActive(true);
		        
		        // The man changes at once and the woman at 1 s. Both change again at 2 s with the
		        // angry sound, and Fail runs at 3 s after all of these.
		        DelayStart(1.0f, () =>
			        {
				        WomanImage[0].SetActive(false);
				        WomanImage[1].SetActive(true);
			        });

		        DelayStart(2.0f, () =>
			        {
				        WomanImage[1].SetActive(false);
				        WomanImage[2].SetActive(true);
				        
				        SoundManager.Instance.PlayEffect(SoundName.effect_WomanAngry);
				        
				        ManImage[1].SetActive(false);
				        ManImage[2].SetActive(true);
			        });
		        Fail(3.0f, operationName);
		        AddStartCollect(1);
	        }
        }



        public override void Succ()
        {
	        base.Succ();
	        WomanImage[0].SetActive(false);
	        WomanImage[3].SetActive(true);

	        // The man is replaced by ManSign at 0.8 s, before the 2 s Success.
	        DelayStart(0.8f, () =>
	        {
		        ManImage[0].SetActive(false);
		        ManSign.SetActive(true);
	        });
	        
	        Success(2f);
        }
	}
}
