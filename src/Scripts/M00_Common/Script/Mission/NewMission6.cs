/*
 * Runs a shop scene with three paths. Placing the item "M15DaZheBiaoQian" on goods twice wins, and
 * so does cutting the net line with "M1JianDao". Bare taps on the net line or the computer case
 * give one warning animation, and a second tap fails. Cabinet buttons only toggle images. The
 * DoFail branches place the man image at the same offsets their warning animations use. Succ does
 * not call Success and instead schedules the result window itself.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
	public class NewMission6 : MissionBase
	{
		public Image[] Cabinect;
		public Image[] PopSpecialOffer;
		public Image[] PopDiscount;
		public Image[] Price;
		public Image[] ManImage;
		public Image[] WomanImage;
		public Image ComputerScreen;
		public Image[] NetLine;
		public Image FastMan;
		/// <summary>
		/// Each counter records taps for its own button and is never reset. index records how many
		/// goods have been labelled and selects the PopSpecialOffer, PopDiscount and Price slots.
		/// </summary>
		int clickAddOpera;
		int index;
		int clickNetLine;
		int click;

		public void Btn_AddOpera()
		{
			// AddTipOperation fires on the second and every later tap, never on the first.
			clickAddOpera++;
			if (clickAddOpera > 1)
			{
				AddTipOperation("M6PickItem");
			}
		}

		/// <summary>
		/// The parameter hides the index field. Values 0, 1 and 2 toggle the pairs (0,1), (2,3) and
		/// (4,5), and any other value does nothing.
		/// </summary>
		public void Btn_Cabinet(int index)
		{
			switch (index)
			{
				case 0:
					if (Cabinect[0].isActiveAndEnabled)
					{
						Cabinect[0].SetActive(false);
						Cabinect[1].SetActive(true);
					}
					else
					{
						Cabinect[0].SetActive(true);
						Cabinect[1].SetActive(false);
					}

					break;
				case 1:
					if (Cabinect[2].isActiveAndEnabled)
					{
						Cabinect[2].SetActive(false);
						Cabinect[3].SetActive(true);
					}
					else
					{
						Cabinect[2].SetActive(true);
						Cabinect[3].SetActive(false);
					}

					break;
				case 2:
					if (Cabinect[4].isActiveAndEnabled)
					{
						Cabinect[4].SetActive(false);
						Cabinect[5].SetActive(true);
					}
					else
					{
						Cabinect[4].SetActive(true);
						Cabinect[5].SetActive(false);
					}

					break;
			}
		}

		/// <summary>
		/// Trace: the first use shows offer and discount 0, hides Price[0], shows Price[1] and sets
		/// index to 1. The second use does the same for slot 1, shows Price[2] and sets index to 2,
		/// which triggers Succ. Price therefore needs at least three entries.
		/// </summary>
		public void Btn_PopGoods()
		{
			if (Bag.IsSelect("M15DaZheBiaoQian"))
			{
				Bag.UseItem();
				PopSpecialOffer[index].SetActive(true);
				PopDiscount[index].SetActive(true);
				Price[index].SetActive(false);
				index++;
				Price[index].SetActive(true);
				if (index == 2)
				{
					Succ();
				}
			}
		}

		public void Btn_NetLine()
		{
			if (Bag.IsSelect("M1JianDao"))
			{
				Bag.UseItem();
				Succ();
			}
			else
			{
				// Only taps without the scissors selected are counted, so selecting the item first
				// always wins, whatever earlier taps there were.
				clickNetLine++;
				if (clickNetLine > 1)
				{
					DoFail("男主拔网线");
					return;
				}

				StartCoroutine("PullNetLine");
			}
		}

		IEnumerator PullNetLine()
		{
			ScreenTouch(true);
			// The position is set explicitly because ManImage[3] is the same image the fail branch
			// shows. ManImage[2] reuses this offset in that branch.
			ManImage[3].rectTransform.localPosition = new Vector2(-100, -40);
			ManImage[3].SetActive(true);
			yield return new WaitForSeconds(0.5f);
			ManImage[3].SetActive(false);
			NetLine[0].SetActive(false);
			NetLine[1].SetActive(true);
			yield return new WaitForSeconds(0.5f);
			WomanImage[0].SetActive(false);
			WomanImage[2].SetActive(true);
			yield return new WaitForSeconds(0.5f);
			WomanImage[0].SetActive(true);
			WomanImage[2].SetActive(false);
			NetLine[0].SetActive(true);
			NetLine[1].SetActive(false);

			yield return new WaitForSeconds(0.5f);
			ScreenTouch(false);
		}

		public void Btn_Case()
		{
			click++;
			if (click > 1)
			{
				DoFail("男主关机箱");
				return;
			}

			StartCoroutine("CloseComputer");
		}

		IEnumerator CloseComputer()
		{
			ScreenTouch(true);
			ManImage[0].rectTransform.localPosition = new Vector2(-33, -40);
			ManImage[0].SetActive(true);
			ComputerScreen.rectTransform.DOScaleY(0, 0.5f);
			yield return new WaitForSeconds(0.5f);
			ManImage[0].SetActive(false);
			yield return new WaitForSeconds(0.3f);
			WomanImage[0].SetActive(false);
			WomanImage[1].SetActive(true);
			yield return new WaitForSeconds(0.2f);
			ComputerScreen.rectTransform.DOScaleY(1, 0.5f);
			yield return new WaitForSeconds(0.5f);
			WomanImage[0].SetActive(true);
			WomanImage[1].SetActive(false);
			ScreenTouch(false);
		}

		public override void DoFail(string operationName)
		{
			base.DoFail(operationName);
			if (operationName == "男主拔网线")
			{
				ManImage[3].SetActive(true);
				WomanImage[0].SetActive(false);
				WomanImage[3].SetActive(true);
				SoundManager.Instance.PlayEffect(SoundName.effect_Impact);
				// ManImage[3] is shown at once and replaced by ManImage[2] after 0.5 s, which is
				// within the 1.5 passed to Fail.
				DelayStart(0.5f, () =>
				{
					ManImage[3].SetActive(false);
					ManImage[2].rectTransform.localPosition = new Vector2(-100, -40);
					ManImage[2].SetActive(true);
				});
				Fail(1.5f, operationName);
				AddStartCollect(1);
			}
			else if (operationName == "男主关机箱")
			{
				ManImage[0].SetActive(true);
				WomanImage[0].SetActive(false);
				WomanImage[3].SetActive(true);
				SoundManager.Instance.PlayEffect(SoundName.effect_Impact);
				DelayStart(0.5f, () =>
				{
					ManImage[0].SetActive(false);
					ManImage[2].rectTransform.localPosition = new Vector2(-35, -40);
					ManImage[2].SetActive(true);
				});
				Fail(1.5f, operationName);
				AddStartCollect(2);
			}
		}

		public override void Succ()
		{
			base.Succ();
			FastMan.SetActive(true);
			// Both timers are scheduled from this call. The slide starts at 1 s and lasts 1 s, the
			// woman swap runs when the tween completes, and the result window appears at 5 s.
			DelayStart(1, () =>
			{
				MissionManager.Instance.ClosePop();
				FastMan.rectTransform.DOAnchorPosX(-125, 1).SetEase(Ease.OutCubic).OnComplete(() =>
				{
					WomanImage[0].SetActive(false);
					WomanImage[4].SetActive(true);
				});
			});
			DelayStart(5, () =>
			{
				Window_Result.Succ();
			});
		}
	}
}
