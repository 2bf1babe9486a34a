/*
 * Runs a chore scene with a running clock and a timed work bar. Giving the woman one of three
 * items walks her offscreen and shows the matching chore, while Update drains a fill bar; when the
 * bar empties she walks back. The mission timer is paused from the start of the walk out until the
 * walk back ends. A third chore of any kind fails the mission. The man succeeds only with item
 * M16LeiShenChui while the woman's idle image is active, that is, not while she is away. IsWork is
 * the flag shared by the chore coroutine, Update and DoFail.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
	public class NewMission16 : MissionBase
	{
		public RectTransform HourHand;
		public RectTransform MinuteHand;
		
		public RectTransform WomanWalk;
		public Image[] WomanImage;
		public Image[] WomanWork;   // 0晾衣服 1浇花 2打扫卫生
		public Image[] ManImage;
		
		public float DryClothesTime;
		public float WaterTime;
		public float SweepFloorTime;
		
		public Image[] ClothesHorse;
		public Image AirBubbles;
		public Image PowerOutages;
		public Image WorkArticle;
		public GameObject WorkArticleItem;
		
		/// <summary>
		/// Seconds of work left, counting down from WorkNeedTime.
		/// </summary>
		private float WorkBar;
		private float WorkNeedTime;
		private float WomanWorkTime;
		private bool IsWork;

		private int number;
		private int WorkNumber;
		/// <summary>
		/// Read by WomanGoWork to pick the chore image and its duration field.
		/// </summary>
		private int WhichWork;  // 1~3

		public void Btn_PickItem()
		{
			number++;

			// Third and later clicks set the PickItem operation.
			if (number > 2)
			{
				GameDataManager.SetOperation("PickItem");
			}
		}
		
		private void Start()
		{
			// In 60 s the hour hand turns 30 degrees and the minute hand a full turn, one clock
			// hour. FastBeyond360 is needed for -360, which would otherwise equal 0 and not move.
			HourHand.DOLocalRotate(new Vector3(0, 0, -30), 60.0f, RotateMode.Fast)
				.SetEase(Ease.Linear);
			
			MinuteHand.DOLocalRotate(new Vector3(0, 0, -360), 60.0f, RotateMode.FastBeyond360)
				.SetEase(Ease.Linear);
		}

		private float WorkNowTargetValue = 1;
		private float WorkSpeed = 1;
		
		private void Update()
		{
			if (IsWork)
			{
				// At WorkSpeed 1 the bar drains in WorkNeedTime seconds: with a 4 s chore, after 2
				// s the target is 2 / 4 = 0.5.
				WorkBar -= Time.deltaTime * WorkSpeed;
				WorkNowTargetValue = WorkBar / WorkNeedTime;
				// Moves the fill halfway to the target each frame, so it trails the target and
				// reaches 0 only once WorkBar has gone below zero.
				WorkArticle.fillAmount = Mathf.Lerp(WorkArticle.fillAmount, WorkNowTargetValue, 0.5f);
				
				if (WorkArticle.fillAmount <= 0)
				{
					// Cleared first so WomanBack runs once per chore.
					IsWork = false;
					
					WomanBack();   
				}
			}

		}

		public void Btn_Woman()
		{
			if (Bag.IsSelect("M14KeLiangYiFu"))
			{
				Bag.UseItem(true);
				WhichWork = 1;
				// One counter is shared by all three items, so the third chore of any kind fails;
				// the item is consumed even then.
				WorkNumber++;
				
				if (WorkNumber > 2)
				{
					DoFail("女主工作生气");
				}
				else
				{
					StartCoroutine("WomanGoWork");
				}
				
			}
			else if (Bag.IsSelect("M14HuaSao"))
			{
				Bag.UseItem(true);
				WhichWork = 2;
				WorkNumber++;
				
				if (WorkNumber > 2)
				{
					DoFail("女主工作生气");
				}
				else
				{
					StartCoroutine("WomanGoWork");
				}

			}
			else if (Bag.IsSelect("M13SaoBa"))
			{
				Bag.UseItem(true);
				WhichWork = 3;
				WorkNumber++;

				if (WorkNumber > 2)
				{
					DoFail("女主工作生气");
				}
				else
				{
					StartCoroutine("WomanGoWork");
				}

			}
		}
		
		IEnumerator WomanGoWork()
		{
			// Paused here and resumed only in WomanBack's completion callback.
			Bag.MissTime.TimePause();
			
			WomanImage[0].SetActive(false);
			
			WomanWalk.gameObject.SetActive(true);
			// Negative x scale mirrors the walk sprite for the trip right to x 630.
			WomanWalk.localScale = new Vector3(-1 * 100, 1 * 100, 1);
			WomanWalk.DOAnchorPosX(630, 1.5f).SetEase(Ease.Linear);
			yield return new WaitForSeconds(1.5f);
			WomanWalk.gameObject.SetActive(false);
			
			switch (WhichWork)
			{
				case 1:
					WomanWork[0].SetActive(true);
					// Only the clothes chore also swaps the clothes-horse image.
					ClothesHorse[0].SetActive(false);
					ClothesHorse[1].SetActive(true);
					WorkNeedTime = DryClothesTime;
					WorkBar = DryClothesTime;
					break;
				case 2:
					WomanWork[1].SetActive(true);
					WorkNeedTime = WaterTime;
					WorkBar = WaterTime;
					break;
				case 3:
					WomanWork[2].SetActive(true);
					WorkNeedTime = SweepFloorTime;
					WorkBar = SweepFloorTime;
					break;
			}

			// Set last, after WorkBar and WorkNeedTime are filled, so Update drains the new
			// chore's values.
			IsWork = true;
		}

		void WomanBack()
		{
			for (int i = 0; i < WomanWork.Length; i++)
			{
				WomanWork[i].SetActive(false);
			}
			
			WomanWalk.gameObject.SetActive(true);
			WomanWalk.localScale = new Vector3(1 * 100, 1 * 100, 1);
			// Walks back to x 250 unmirrored. The idle image returns only when the tween
			// completes, and that image is what Btn_Man checks.
			WomanWalk.DOAnchorPosX(250, 1.5f).SetEase(Ease.Linear).OnComplete(() =>
			{
				WomanWalk.gameObject.SetActive(false);
				WomanImage[0].SetActive(true);
				Bag.MissTime.TimePlay();
			});
		}

		public override void Btn_Man()
		{
			if (Bag.IsSelect("M16LeiShenChui") && WomanImage[0].isActiveAndEnabled)
			{
				Bag.UseItem(true);
				Succ();
			}
		}


		public override void DoFail(string operationName)
		{
			base.DoFail(operationName);
			// Stops the drain so a finishing chore cannot start WomanBack after a fail.
			IsWork = false;
			if (operationName == "女主工作生气")
			{
				Btn_Move(1);
				
				WomanImage[0].SetActive(false);
				WomanImage[1].SetActive(true);
				Fail(2.5f, operationName);
				AddStartCollect(1);
			}
		}



		public override void Succ()
		{
			base.Succ();
			// The ManSucc coroutine opens the result window itself instead of a Success call.
			StartCoroutine("ManSucc");
		}

		/// <summary>
		/// Plays man frames 1 to 3 at 0.25 s each with two thunder sounds, then bubbles and the
		/// power cut. It opens the result 2.5 s later, 3.5 s after the start.
		/// </summary>
		IEnumerator ManSucc() 
		{
			SoundManager.Instance.PlayEffect(SoundName.effect_打雷);
			ManImage[0].SetActive(false);
			ManImage[1].SetActive(true);
			yield return new WaitForSeconds(0.25f);
			ManImage[1].SetActive(false);
			
			ManImage[2].SetActive(true);
			yield return new WaitForSeconds(0.25f);
			SoundManager.Instance.PlayEffect(SoundName.effect_打雷);
			ManImage[2].SetActive(false);
			
			ManImage[3].SetActive(true);
			yield return new WaitForSeconds(0.25f);
			AirBubbles.SetActive(true);
			yield return new WaitForSeconds(0.25f);
			PowerOutages.SetActive(true);
			
			Btn_Move(1);
			
			yield return new WaitForSeconds(2.5f);
			Window_Result.Succ();
		}
		
	}
}
